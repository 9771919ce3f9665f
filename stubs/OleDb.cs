// Stand-in for System.Data.OleDb and SQL Server, which Mono does not have: the OLE DB members that this
// program calls, serving a catalog from the SQL script "<Initial Catalog>.sql" in the current directory,
// loaded into an in-memory SQLite database (Mono.Data.Sqlite). The schema rowsets are read from the
// engine's own schema; stored procedures are described by the script in the catalog tables sysobjects,
// syscolumns and systypes, which this stand-in keeps with an object_id function. The procedures that the
// SqlClient stand-in (SqlClient.cs) creates or drops are kept in "<Initial Catalog>.procedures.sql", which
// replaces the catalog's procedures after the script is loaded.
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
	/// <summary>
	/// Only four rowset GUIDs exist here, while the real OleDbSchemaGuid defines many more.
	/// </summary>
	public sealed class OleDbSchemaGuid
	{
		public static readonly Guid Tables = new Guid("c8b52229-5cf3-11ce-ade5-00aa0044773d");
		public static readonly Guid Views = new Guid("c8b5222d-5cf3-11ce-ade5-00aa0044773d");
		public static readonly Guid Foreign_Keys = new Guid("c8b522c4-5cf3-11ce-ade5-00aa0044773d");
		public static readonly Guid Procedures = new Guid("c8b522da-5cf3-11ce-ade5-00aa0044773d");
	}

	public sealed class OleDbConnectionStringBuilder : DbConnectionStringBuilder
	{
		public OleDbConnectionStringBuilder() { }

		public OleDbConnectionStringBuilder(string connectionString) { ConnectionString = connectionString; }

		public string Provider
		{
			get { return Get("Provider"); }
			set { this["Provider"] = value; }
		}

		public string DataSource
		{
			get { return Get("Data Source"); }
			set { this["Data Source"] = value; }
		}

		internal string Get(string key)
		{
			object value;
			return TryGetValue(key, out value) ? value.ToString() : string.Empty;
		}
	}

	public sealed class OleDbConnection : IDisposable
	{
		private static readonly string[] LocalServers = { "localhost", "(local)", ".", "127.0.0.1", Environment.MachineName.ToLower() };
		private const string CatalogTables = @"
CREATE TEMP TABLE sysobjects (id int PRIMARY KEY, name nvarchar(128) NOT NULL, xtype char(2) NOT NULL);
CREATE TEMP TABLE syscolumns (id int NOT NULL, name nvarchar(128) NOT NULL, xtype int NOT NULL, xusertype int NOT NULL, length int NOT NULL, colid int NOT NULL, isoutparam int NOT NULL DEFAULT 0);
CREATE TEMP TABLE systypes (xtype int NOT NULL, name nvarchar(128) NOT NULL, length int NOT NULL, xusertype int);
INSERT INTO systypes (xtype, name, length) VALUES (34, 'image', 16), (35, 'text', 16), (36, 'uniqueidentifier', 16), (48, 'tinyint', 1),
 (52, 'smallint', 2), (56, 'int', 4), (59, 'real', 4), (60, 'money', 8), (61, 'datetime', 8), (62, 'float', 8), (104, 'bit', 1),
 (106, 'decimal', 17), (127, 'bigint', 8), (165, 'varbinary', 8000), (167, 'varchar', 8000), (175, 'char', 8000),
 (231, 'nvarchar', 8000), (239, 'nchar', 8000);
UPDATE systypes SET xusertype = xtype;
INSERT INTO systypes VALUES (231, 'sysname', 256, 256);";

		// The catalog's objects by name when the running command started, for object_id: a query of the engine
		// from inside a function deadlocks when the finalizer of another command's statement runs meanwhile.
		[ThreadStatic]
		internal static Dictionary<string, object> Objects;

		private SqliteConnection _engine;
		private string _connectionString = string.Empty;
		private string _database = string.Empty;
		private string _procedures;

		static OleDbConnection()
		{
			SqliteFunction.RegisterFunction(typeof(ObjectIdFunction));
		}

		public OleDbConnection() { }

		public string ConnectionString
		{
			get { return _connectionString; }
			set
			{
				if (State == ConnectionState.Open)
					throw new InvalidOperationException("Not allowed to change the 'ConnectionString' property. The connection's current state is open.");
				_connectionString = value ?? string.Empty;
			}
		}

		public string Database { get { return _database; } }

		/// <summary>
		/// Gives the SQLite engine's version, not the SQL Server version string the real property
		/// reports.
		/// </summary>
		public string ServerVersion { get { return Engine.ServerVersion; } }

		public ConnectionState State { get { return _engine == null ? ConnectionState.Closed : _engine.State; } }

		internal SqliteConnection Engine
		{
			get
			{
				if (State != ConnectionState.Open)
					throw new InvalidOperationException("The connection is not open.");
				return _engine;
			}
		}

		/// <summary>
		/// Unlike the real OleDbConnection, this ignores the Provider keyword, which the real class
		/// requires. It also does not throw InvalidOperationException when called on an open
		/// connection.
		/// </summary>
		public void Open()
		{
			OleDbConnectionStringBuilder builder = new OleDbConnectionStringBuilder(_connectionString);
			string server = builder.DataSource.Split('\\')[0].Trim().ToLower();
			// Any server outside LocalServers is refused, even one the real provider could reach.
			// The part after a backslash is dropped, so "localhost\SQLEXPRESS" passes.
			if (Array.IndexOf(LocalServers, server) < 0)
				throw new InvalidOperationException(string.Format("[DBNETLIB][ConnectionOpen (Connect()).]SQL Server '{0}' does not exist or access denied.", builder.DataSource));

			string catalog = builder.Get("Initial Catalog");
			string script = null;
			if (catalog.Length > 0)
			{
				string path = Path.Combine(Environment.CurrentDirectory, catalog + ".sql");
				if (!File.Exists(path))
					throw new InvalidOperationException(string.Format("Cannot open database \"{0}\" requested by the login. The login failed.", catalog));
				script = File.ReadAllText(path);
				_procedures = Path.Combine(Environment.CurrentDirectory, catalog + ".procedures.sql");
				if (File.Exists(_procedures))
					script += "\n" + File.ReadAllText(_procedures);
			}

			SqliteConnection engine = new SqliteConnection("Data Source=:memory:");
			engine.Open();
			Execute(engine, CatalogTables);
			if (script != null)
				Execute(engine, script);

			_engine = engine;
			_database = catalog;
		}

		private static void Execute(SqliteConnection engine, string sql)
		{
			using (SqliteCommand command = new SqliteCommand(sql, engine))
				command.ExecuteNonQuery();
		}

		/// <summary>
		/// Keeps the catalog's stored procedures, as they are now, in the file that Open loads after the script.
		/// </summary>
		internal void SaveProcedures()
		{
			const string sql = @"SELECT 'DELETE FROM sysobjects; DELETE FROM syscolumns;'
 || ifnull((SELECT char(10) || 'INSERT INTO sysobjects VALUES ' || group_concat(printf('(%d, %Q, %Q)', id, name, xtype), ', ') || ';' FROM sysobjects), '')
 || ifnull((SELECT char(10) || 'INSERT INTO syscolumns VALUES ' || group_concat(printf('(%d, %Q, %d, %d, %d, %d, %d)', id, name, xtype, xusertype, length, colid, isoutparam), ', ') || ';' FROM syscolumns), '')";
			using (SqliteCommand command = new SqliteCommand(sql, Engine))
				File.WriteAllText(_procedures, (string)command.ExecuteScalar() + "\n");
		}

		public void Close()
		{
			if (_engine != null)
				_engine.Dispose();
			_engine = null;
		}

		public void Dispose()
		{
			Close();
		}

		public DataTable GetSchema(string collectionName)
		{
			return GetSchema(collectionName, null);
		}

		public DataTable GetSchema(string collectionName, string[] restrictions)
		{
			// Other collections come straight from Mono.Data.Sqlite, with its column names rather
			// than the OLE DB ones the real GetSchema returns.
			if (collectionName != "Indexes")
				return Engine.GetSchema(collectionName, restrictions);

			// OLE DB lists one row per index column, and marks the index of the primary key. Mono.Data.Sqlite
			// adds an index for a rowid key, which a table whose key has an index of its own does not have.
			DataTable indexes = Engine.GetSchema("Indexes");
			DataTable result = indexes.Clone();
			foreach (DataRow column in Engine.GetSchema("IndexColumns").Rows)
			{
				string table = (string)column["TABLE_NAME"];
				string name = (string)column["INDEX_NAME"];
				string primaryKeyIndex = PrimaryKeyIndex(table);
				if (primaryKeyIndex != null && name.StartsWith("sqlite_master_PK_"))
					continue;

				DataRow index = indexes.Select(string.Format("TABLE_NAME='{0}' AND INDEX_NAME='{1}'",
					table.Replace("'", "''"), name.Replace("'", "''")))[0];
				DataRow row = result.Rows.Add(index.ItemArray);
				row["COLUMN_NAME"] = column["COLUMN_NAME"];
				row["PRIMARY_KEY"] = primaryKeyIndex == null ? index["PRIMARY_KEY"] : name == primaryKeyIndex;
			}
			return result;
		}

		private string PrimaryKeyIndex(string table)
		{
			using (SqliteCommand command = new SqliteCommand("SELECT name FROM pragma_index_list(?) WHERE origin = 'pk'", Engine))
			{
				command.Parameters.AddWithValue("@table", table);
				return command.ExecuteScalar() as string;
			}
		}

		public DataTable GetOleDbSchemaTable(Guid schema, object[] restrictions)
		{
			DataTable result = new DataTable();
			if (schema == OleDbSchemaGuid.Tables)
			{
				// Only the fourth restriction, the table type, is applied, and only two columns
				// are returned. The real rowset has more columns and applies every restriction.
				string type = restrictions != null && restrictions.Length > 3 ? restrictions[3] as string : null;
				result.Columns.Add("TABLE_NAME");
				result.Columns.Add("TABLE_TYPE");
				if (type == null || type == "TABLE")
					foreach (DataRow row in Engine.GetSchema("Tables").Select("TABLE_TYPE='table'"))
						result.Rows.Add(row["TABLE_NAME"], "TABLE");
				if (type == null || type == "VIEW")
					foreach (DataRow row in Engine.GetSchema("Views").Rows)
						result.Rows.Add(row["TABLE_NAME"], "VIEW");
			}
			else if (schema == OleDbSchemaGuid.Views)
			{
				return Engine.GetSchema("Views");
			}
			else if (schema == OleDbSchemaGuid.Foreign_Keys)
			{
				result.Columns.Add("PK_TABLE_NAME");
				result.Columns.Add("PK_COLUMN_NAME");
				result.Columns.Add("FK_TABLE_NAME");
				result.Columns.Add("FK_COLUMN_NAME");
				result.Columns.Add("ORDINAL", typeof(Int64));
				// Restrictions are ignored here and for procedures, so every row is returned.
				foreach (DataRow row in Engine.GetSchema("ForeignKeys").Rows)
					result.Rows.Add(row["FKEY_TO_TABLE"], row["FKEY_TO_COLUMN"], row["TABLE_NAME"], row["FKEY_FROM_COLUMN"],
						Convert.ToInt64(row["FKEY_FROM_ORDINAL_POSITION"]) + 1);
			}
			else if (schema == OleDbSchemaGuid.Procedures)
			{
				result.Columns.Add("PROCEDURE_SCHEMA");
				result.Columns.Add("PROCEDURE_NAME");
				// Every procedure is given schema "dbo", whatever its owner.
				using (SqliteCommand command = new SqliteCommand("SELECT name FROM sysobjects WHERE xtype = 'P' ORDER BY name", Engine))
				using (SqliteDataReader reader = command.ExecuteReader())
					while (reader.Read())
						result.Rows.Add("dbo", reader.GetString(0) + ";1");
			}
			else
			{
				throw new NotSupportedException("Schema rowset " + schema + " is not supported.");
			}
			return result;
		}

		[SqliteFunction(Name = "object_id", Arguments = 1, FuncType = FunctionType.Scalar)]
		private sealed class ObjectIdFunction : SqliteFunction
		{
			public override object Invoke(object[] args)
			{
				string name = Convert.ToString(args[0]).Trim().TrimStart('[').TrimEnd(']');
				object id;
				return Objects.TryGetValue(name, out id) ? id : null;
			}
		}
	}

	public sealed class OleDbCommandBuilder
	{
		public string QuoteIdentifier(string unquotedIdentifier, OleDbConnection connection)
		{
			// The connection is ignored and brackets are always used, while the real builder takes
			// its quote characters from the provider; "a]b" becomes "[a]]b]".
			return "[" + unquotedIdentifier.Replace("]", "]]") + "]";
		}
	}

	public sealed class OleDbParameterCollection
	{
		private readonly SqliteCommand _command;

		internal OleDbParameterCollection(SqliteCommand command) { _command = command; }

		/// <summary>
		/// Returns a SqliteParameter, not the OleDbParameter the real collection returns.
		/// </summary>
		public SqliteParameter AddWithValue(string parameterName, object value)
		{
			return _command.Parameters.AddWithValue(parameterName, value);
		}
	}

	public sealed class OleDbCommand : IDisposable
	{
		private readonly SqliteCommand _command = new SqliteCommand();
		private OleDbConnection _connection;

		public OleDbCommand(string cmdText)
		{
			_command.CommandText = cmdText;
			Parameters = new OleDbParameterCollection(_command);
		}

		public OleDbConnection Connection
		{
			get { return _connection; }
			set { _connection = value; }
		}

		public OleDbParameterCollection Parameters { get; private set; }

		public OleDbDataReader ExecuteReader()
		{
			return ExecuteReader(CommandBehavior.Default);
		}

		public OleDbDataReader ExecuteReader(CommandBehavior behavior)
		{
			// With no Connection set this throws NullReferenceException, where the real command
			// throws InvalidOperationException.
			_command.Connection = _connection.Engine;
			OleDbConnection.Objects = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
			using (SqliteCommand objects = new SqliteCommand("SELECT name, id FROM sysobjects", _connection.Engine))
			using (SqliteDataReader reader = objects.ExecuteReader())
				while (reader.Read())
					OleDbConnection.Objects[reader.GetString(0)] = reader.GetValue(1);
			return new OleDbDataReader(_command.ExecuteReader(behavior));
		}

		public void Dispose()
		{
			_command.Dispose();
		}
	}

	public sealed class OleDbDataReader : DbDataReader
	{
		private readonly DbDataReader _reader;

		internal OleDbDataReader(DbDataReader reader) { _reader = reader; }

		public override DataTable GetSchemaTable() { return _reader.GetSchemaTable(); }
		public override void Close() { _reader.Close(); }
		public override int Depth { get { return _reader.Depth; } }
		public override int FieldCount { get { return _reader.FieldCount; } }
		public override int VisibleFieldCount { get { return _reader.VisibleFieldCount; } }
		public override bool HasRows { get { return _reader.HasRows; } }
		public override bool IsClosed { get { return _reader.IsClosed; } }
		public override int RecordsAffected { get { return _reader.RecordsAffected; } }
		public override object this[int ordinal] { get { return _reader[ordinal]; } }
		public override object this[string name] { get { return _reader[name]; } }
		public override bool GetBoolean(int ordinal) { return _reader.GetBoolean(ordinal); }
		public override byte GetByte(int ordinal) { return _reader.GetByte(ordinal); }
		public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length) { return _reader.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length); }
		public override char GetChar(int ordinal) { return _reader.GetChar(ordinal); }
		public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length) { return _reader.GetChars(ordinal, dataOffset, buffer, bufferOffset, length); }
		public override string GetDataTypeName(int ordinal) { return _reader.GetDataTypeName(ordinal); }
		public override DateTime GetDateTime(int ordinal) { return _reader.GetDateTime(ordinal); }
		public override decimal GetDecimal(int ordinal) { return _reader.GetDecimal(ordinal); }
		public override double GetDouble(int ordinal) { return _reader.GetDouble(ordinal); }
		public override Collections.IEnumerator GetEnumerator() { return _reader.GetEnumerator(); }
		public override Type GetFieldType(int ordinal) { return _reader.GetFieldType(ordinal); }
		public override float GetFloat(int ordinal) { return _reader.GetFloat(ordinal); }
		public override Guid GetGuid(int ordinal) { return _reader.GetGuid(ordinal); }
		public override short GetInt16(int ordinal) { return _reader.GetInt16(ordinal); }
		public override int GetInt32(int ordinal) { return _reader.GetInt32(ordinal); }
		public override long GetInt64(int ordinal) { return _reader.GetInt64(ordinal); }
		public override string GetName(int ordinal) { return _reader.GetName(ordinal); }
		public override int GetOrdinal(string name) { return _reader.GetOrdinal(name); }
		public override string GetString(int ordinal) { return _reader.GetString(ordinal); }
		public override object GetValue(int ordinal) { return _reader.GetValue(ordinal); }
		public override int GetValues(object[] values) { return _reader.GetValues(values); }
		public override bool IsDBNull(int ordinal) { return _reader.IsDBNull(ordinal); }
		public override bool NextResult() { return _reader.NextResult(); }
		public override bool Read() { return _reader.Read(); }
	}
}
