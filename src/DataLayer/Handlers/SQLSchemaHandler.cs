/*
 * Reads the structure of a database through an OLE DB connection and builds a StorageSchema from
 * it, holding tables and views with their fields and indexes, foreign-key relations, and stored
 * procedures with their parameters. GetSchema runs three phases in a fixed order, because the
 * relation phase finds its tables and fields by name among those the table phase already
 * collected. Every table, view, relation and procedure is announced through an event as soon as it
 * is added, and the Windows message queue is pumped after each one. The fetch methods open the
 * shared connection when it is closed but never close it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Windows.Forms;
using Welvevio.DataLayerGenerator.DataLayer.Storages;

namespace Welvevio.DataLayerGenerator.DataLayer.Handlers
{
	public sealed class SQLSchemaHandler
	{
		/// <summary>
		/// Shared by every query here; opened on demand by the fetch methods and left open, so
		/// closing it stays with the caller that passed it in.
		/// </summary>
		private OleDbConnection _connection;


		public SQLSchemaHandler(OleDbConnection connection)
		{
            if (connection == null)
                throw new ArgumentNullException("connection", "Connection is null.");
            
            _connection = connection;
		}

        public event EventHandler<FetchedTableEventArgs> FetchedTable;
        public event EventHandler<FetchedRelationEventArgs> FetchedRelation;
        public event EventHandler<FetchedProcedureEventArgs> FetchedProcedure;

        
        /// <summary>
        /// Tables must be filled before relations: GetRelations looks up parent and child tables by
        /// name in schema.Tables, and a table missing from that list yields a null table and null
        /// fields.
        /// </summary>
        public StorageSchema GetSchema()
		{
            StorageSchema schema = new StorageSchema();
            
			GetTablesAndColumns(schema.Tables);
			GetRelations(schema.Tables, schema.Relations);
            GetProcedures(schema.Procedures);

            return schema;
		}

        private void GetTablesAndColumns(List<Table> tables)
        {
            if (_connection.State == ConnectionState.Closed)
                _connection.Open();

            // The four restriction values follow the OLE DB Tables rowset order (catalog, schema,
            // table name, table type), so only base tables of type TABLE are returned here.
            DataTable dataTable = _connection.GetOleDbSchemaTable(OleDbSchemaGuid.Tables,
                new object[] { null, null, null, "TABLE" });

            foreach (DataRow row in dataTable.Rows)
            {
                string tableName = row["TABLE_NAME"].ToString();
                // Only NUL characters are removed from the ends, e.g. "Orders\0" becomes "Orders";
                // spaces are kept.
                tableName = tableName.Trim(new char[] { '\0' });

                Table table = GetTable(tableName);

                if (table != null)
                {
                    tables.Add(table);
                    OnFetchedTable(new FetchedTableEventArgs(table));
                }
            }

            dataTable = _connection.GetOleDbSchemaTable(OleDbSchemaGuid.Tables,
                new object[] { null, null, null, "VIEW" });

            // When the provider lists views in the Tables rowset, they are loaded with load-only
            // rights; otherwise the Views rowset is asked, which carries IS_UPDATABLE.
            if (dataTable.Rows.Count > 0)
            {
                foreach (DataRow row in dataTable.Rows)
                {
                    GetView(tables, row, false);
                }
            }
            else
            {
                try
                {
                    // This branch runs only when the row count is zero, so restrictions stay null
                    // and the Views rowset is requested without restrictions.
                    object[] restrictions = null;
                    if (dataTable.Rows.Count > 0)
                    {
                        restrictions = new object[] { dataTable.Rows[0]["TABLE_CATALOG"], 
                        dataTable.Rows[0]["TABLE_SCHEMA"], null };
                    }
                    dataTable = _connection.GetOleDbSchemaTable(OleDbSchemaGuid.Views, restrictions);

                    foreach (DataRow row in dataTable.Rows)
                    {
                        GetView(tables, row, true);
                    }
                }
                catch { }
            }
        }

        private void GetView(List<Table> tables, DataRow row, bool checkIfIsUpdatable)
        {
            string tableName = row["TABLE_NAME"].ToString();
            Table table = GetTable(tableName);

            if (table != null)
            {
                table.IsView = true;
                // Load is the default; only a row whose IS_UPDATABLE text parses as true gets all
                // four rights, e.g. "True" gives Delete, Insert, Load and Update, while an empty
                // or unparsable value leaves Load.
                table.Rights = PersistentRights.Load;

                if (checkIfIsUpdatable)
                {
                    bool isUpdatable = false;
                    bool.TryParse(row["IS_UPDATABLE"].ToString(), out isUpdatable);
                    table.Rights = isUpdatable ? PersistentRights.Delete | PersistentRights.Insert | PersistentRights.Load | PersistentRights.Update : PersistentRights.Load;
                }

                tables.Add(table);
                OnFetchedTable(new FetchedTableEventArgs(table));
            }
        }

        /// <summary>
        /// Builds a table by running SELECT * with SchemaOnly, which returns column metadata
        /// without reading rows, and KeyInfo, which fills key and base-table columns; it then adds
        /// indexes and column defaults.
        /// </summary>
        private Table GetTable(string tableName)
        {
            Table table = new Table();
            table.TableName = tableName;
            
            table.PersistentName = NameUtility.GetPersistentName(tableName, true);

            OleDbCommandBuilder builder = new OleDbCommandBuilder();
            // QuoteIdentifier gets the connection so the provider's own quote characters are used
            // around the table name.
            string sql = string.Format("select * from {0}", builder.QuoteIdentifier(tableName, _connection));

            OleDbCommand command = new OleDbCommand(sql);
            command.Connection = _connection;

            using (OleDbDataReader dataReader = 
                          command.ExecuteReader(CommandBehavior.SchemaOnly | CommandBehavior.KeyInfo))
            {
                DataTable schemaTable = dataReader.GetSchemaTable();
                DataRow schemaRow = null;


                // Only the visible fields are read, so hidden key columns that KeyInfo may append
                // to the schema table are not turned into fields.
                for (int i = 0; i < dataReader.VisibleFieldCount; i++)
                {
                    schemaRow = schemaTable.Rows[i];
                    Field field = GetField(schemaRow);

                    if (field != null)
                    {
                        table.Fields.Add(field);
                    }
                }

                // The Indexes collection covers the whole database and is reloaded for every
                // table, then narrowed by name with a DataTable.Select filter expression.
                DataTable tableIndexes = _connection.GetSchema("Indexes");

                foreach (DataRow schemaIndex in tableIndexes.Select(
                    String.Format("TABLE_NAME='{0}'", tableName)))
                {
                    AddIndex(table.Indexes, table.Fields, schemaIndex);
                }

                // Defaults come from the Columns collection restricted by table name; the first
                // row matching a field name wins, and a field with no match keeps its default
                // value.
                DataTable columnsTable = _connection.GetSchema("Columns", new String[] { null, null, tableName });
                foreach (Field field in table.Fields)
                {
                    DataRow[] columnRows = columnsTable.Select(
                        string.Format("COLUMN_NAME='{0}'", field.FieldName));

                    if (columnRows.Length > 0)
                    {
                        field.DefaultValue = columnRows[0]["COLUMN_DEFAULT"];                         
                    }
                }
            }

            return table;
        }

        /// <summary>
        /// The index rowset has one row per column per index, so rows with the same INDEX_NAME
        /// merge into one Index: a primary key over (OrderId, LineNo) arrives as two rows and ends
        /// as one Index with two fields.
        /// </summary>
        private void AddIndex(List<Index> indexes, List<Field> fields, DataRow row)
        {
            Index index = null;
            String indexName = (String)row["INDEX_NAME"];

            foreach (Index i in indexes)
            {
                if (i.Name==indexName)
                {
                    index = i;
                    break;
                }
            }

            if (index==null)
            {
                index = new Index(indexName);
                // Uniqueness is read only from the first row that creates the index.
                index.IsUnique = Convert.ToBoolean(row["UNIQUE"]);

                indexes.Add(index);
            }

            // PrimaryKey is overwritten by every row of the index, so the last row's value stands.
            index.PrimaryKey = (Boolean)row["PRIMARY_KEY"];

            String fieldName = (String)row["COLUMN_NAME"];

            // A column name with no matching field is skipped, leaving the index without that
            // column.
            foreach (Field f in fields)
            {
                if (f.FieldName==fieldName)
                {
                    index.Fields.Add(f);
                    break;
                }
            
            }
        }

        /// <summary>
        /// Fills a field from one row of the reader's schema table, then, when the column has a
        /// base table, reads the Columns collection to replace AllowDBNull with IS_NULLABLE and to
        /// read the description.
        /// </summary>
        private Field GetField(DataRow row)
        {
            String fieldName = (string)row["ColumnName"];

			Field field = new Field();
            field.FieldName = fieldName;
			field.ObjectFieldName = NameUtility.GetObjectFieldName(fieldName);
			field.PropertyName = NameUtility.GetPropertyName(fieldName);
			field.AllowDBNull = (bool)row["AllowDBNull"];
			field.AutoNumber= (bool)row["IsAutoIncrement"];
			field.Identifier = (bool)row["IsKey"];
			field.Type = (Type)row["DataType"];
			field.Length = (int)row["ColumnSize"];

            object tableName = row["BaseTableName"];
            if ((tableName!=DBNull.Value))
            {
                // Catalog and schema stay null, so the lookup matches on table and column name
                // only.
                string[] restrictions = new string[] { null, null, (string)tableName, fieldName };
                DataTable restrictedTable = _connection.GetSchema("Columns", restrictions);

                if (restrictedTable.Rows.Count>0)
                {
                    field.AllowDBNull = (bool)restrictedTable.Rows[0]["IS_NULLABLE"];
                    field.Description = restrictedTable.Rows[0]["DESCRIPTION"].ToString();
                }
            }
			
			return field;
        }

        /// <summary>
        /// The Foreign_Keys rowset has one row per column pair; a row with ORDINAL 1 starts a new
        /// Relation and each later row adds a RelationItem to the current one, so a two-column key
        /// with ordinals 1 and 2 becomes one Relation with two items.
        /// </summary>
        private void GetRelations(List<Table> tables, List<Relation> relations)
		{

			if (_connection.State == ConnectionState.Closed)
				_connection.Open();

            DataTable dataTable = _connection.GetOleDbSchemaTable(OleDbSchemaGuid.Foreign_Keys, null);

            Relation relation = null;

            for(int i=0; i<dataTable.Rows.Count; i++)
			{
                string parentTableName = (string)dataTable.Rows[i]["PK_TABLE_NAME"];
                string childTableName = (string)dataTable.Rows[i]["FK_TABLE_NAME"];

                Table parentTable = GetRelationTable(tables, parentTableName);
                Table childTable = GetRelationTable(tables, childTableName);

                Field parentField = GetRelationField(parentTable, (string)dataTable.Rows[i]["PK_COLUMN_NAME"]);
                Field childField = GetRelationField(childTable, (string)dataTable.Rows[i]["FK_COLUMN_NAME"]);

                Int64 ordinal = (Int64)dataTable.Rows[i]["ORDINAL"];

                // This relies on the rows of each foreign key arriving together, with ordinal 1
                // first; a row with a higher ordinal is appended to whatever relation came before
                // it.
                if (relation == null || ordinal == 1L)
                {
                    relation = new Relation();
                    // The property names are taken from the first column pair only.
                    relation.ParentProperty = NameUtility.GetPersistentName(parentField.FieldName, false);
                    relation.ChildProperty = NameUtility.GetPersistentName(childField.FieldName, false);
                    relation.ParentTable = parentTable;
			        relation.ChildTable = childTable;
                    
                    relations.Add(relation);
                    OnFetchedRelation(new FetchedRelationEventArgs(relation));
                }

                RelationItem item = new RelationItem();
                item.ParentField = parentField;
                item.ChildField = childField;

                relation.Relations.Add(item);
			}	
		}

        /// <summary>
        /// Linear search with exact, case-sensitive name comparison; returns null when no table
        /// matches.
        /// </summary>
        private Table GetRelationTable(List<Table> tables, string tableName)
        {
            foreach (Table table in tables)
            {
                if (table.TableName == tableName)
                {
                    return table;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns null for a null table or an unknown field name, matching case-sensitively.
        /// </summary>
        private Field GetRelationField(Table table, string fieldName)
        {
            if (table == null)
            {
                return null;
            }

            foreach (Field field in table.Fields)
            {
                if (field.FieldName == fieldName)
                {
                    return field;
                }
            }
            return null;
        }


        private void GetProcedures(List<StoredProcedure> procedures)
        {

            if (_connection.State == ConnectionState.Closed)
                _connection.Open();

            DataTable dataTable = _connection.GetOleDbSchemaTable(OleDbSchemaGuid.Procedures, null);

            foreach (DataRow row in dataTable.Rows)
            {

                // Procedures in the SYS or SYSTEM schema are skipped; ToUpper makes the comparison
                // case-insensitive, so "sys" is skipped too.
                if ((row["PROCEDURE_SCHEMA"].ToString().ToUpper() == "SYS") 
                    || (row["PROCEDURE_SCHEMA"].ToString().ToUpper() == "SYSTEM"))
                    continue;

                string procedureName = row["PROCEDURE_NAME"].ToString();
                // Removes NUL characters from the ends and every ";1" in the name, e.g.
                // "GetOrders;1" becomes "GetOrders".
                procedureName = procedureName.Trim(new char[] { '\0' }).Replace(";1","");
                
                StoredProcedure procedure = GetProcedure(procedureName);

                if (procedure != null)
                {
                    procedures.Add(procedure);
                    OnFetchedProcedure(new FetchedProcedureEventArgs(procedure));
                }
            }

        }

        /// <summary>
        /// Lists the parameters of one procedure by querying the SQL Server system tables
        /// syscolumns and systypes for the object id of the name; each returned row becomes one
        /// parameter, in reader order.
        /// </summary>
        private StoredProcedure GetProcedure(string procedureName)
        {
            StoredProcedure procedure = new StoredProcedure();
            procedure.Name = procedureName;
            // The persistent name is the raw procedure name, unlike tables, which pass through
            // NameUtility.
            procedure.PersistentName = procedureName;
     
            OleDbCommandBuilder builder = new OleDbCommandBuilder();
            string sql = @"select  s.name, t.name as [type], t.length,isoutparam
				 from  syscolumns s
				 inner join systypes t
				 on s.xusertype = t.xusertype 
				 where id = object_id(?)";

            OleDbCommand command = new OleDbCommand(sql);
            command.Connection = _connection;
            // OLE DB binds parameters by position to the "?" marker, so the "@name" label has no
            // effect; the value sent is the quoted procedure name.
            command.Parameters.AddWithValue("@name", builder.QuoteIdentifier(procedureName, _connection));

            using (IDataReader dataReader = command.ExecuteReader())
            {

                while (dataReader.Read())
                {
                    ProcedureParam param = new ProcedureParam();

                    // Leading "@" characters are removed, e.g. "@CustomerId" becomes "CustomerId".
                    param.ParamName = dataReader.GetString(dataReader.GetOrdinal("name")).TrimStart("@".ToCharArray());
                    param.ParamType = dataReader.GetString(dataReader.GetOrdinal("type"));
                    // isoutparam 1 marks an output parameter; any other value gives an input
                    // parameter.
                    param.IsOut = dataReader.GetInt32(dataReader.GetOrdinal("isoutparam")) == 1;

                    procedure.Parameters.Add(param);

                }
            }

            return procedure;
        }


        private void OnFetchedTable(FetchedTableEventArgs e)
        {
            if (FetchedTable != null)
                FetchedTable(this, e);

            // Pumps the Windows message queue after each item so the user interface keeps
            // redrawing during a long schema read; event handlers can therefore run while the
            // schema is still being built.
            Application.DoEvents();

        }

        private void OnFetchedRelation(FetchedRelationEventArgs e)
        {
            if (FetchedRelation != null)
                FetchedRelation(this, e);

            Application.DoEvents();

        }

        private void OnFetchedProcedure(FetchedProcedureEventArgs e)
        {
            if (FetchedProcedure != null)
                FetchedProcedure(this, e);

            Application.DoEvents();
        }

        

    }
}
