/*
 * Builds the T-SQL script of stored procedures for one table from the procedure nodes of an XML
 * template and the schema held in the settings. CreateStoredProcedures is the entry point: it
 * reads five node groups in a fixed order and concatenates what each creator returns. For each
 * node, the plain, foreign-key, child-of-parent and unique-index creators build parameter
 * declarations, column lists, value lists and WHERE clauses through GetParameterInformation or
 * GetChildSPParameterInformation. They then fill the node's format strings and put the comment
 * header and the drop statement in front. The three fields are set once in the constructor and
 * only read after that.
 */
using System;
using System.Data.SqlClient;
using System.Text;
using System.Xml;

using Welvevio.DataLayerGenerator.BusinessLayer;
using Welvevio.DataLayerGenerator.DataLayer.Storages;
using Welvevio.DataLayerGenerator.SQLWriterPlugin.Properties;

namespace Welvevio.DataLayerGenerator.SQLWriterPlugin
{
    /// <summary>
    /// Description of StoredProcedureCreator.
    /// </summary>
    internal class StoredProcedureCreator
    {
        /// <summary>
        /// Source of the XPath node lists and of every format string that shapes the generated SQL.
        /// </summary>
        private Welvevio.DataLayerGenerator.BusinessLayer.Template _template;
        /// <summary>
        /// Supplies the procedure prefix, the type converter, the storage schema with its relations
        /// and the connection whose server version is checked.
        /// </summary>
        private Welvevio.DataLayerGenerator.BusinessLayer.Settings _settings;

        /// <summary>
        /// The table the procedures are generated for; any relation or index is compared against
        /// its name.
        /// </summary>
        private Table _table;
        /// <summary>
        /// Values matched exactly, with case, against the text of a node's body/paramsToUse element
        /// to choose which fields become parameters.
        /// </summary>
        private const string PARAMS_USE_ALL_EXCEPT_PK_ONLY_DEFAULT = "USE_ALL_EXCEPT_PK_ONLY_DEFAULT";
        private const string PARAMS_USE_ALL_EXCEPT_PK = "USE_ALL_EXCEPT_PK";
        private const string PARAMS_USE_ALL = "USE_ALL";
        private const string PARAMS_USE_PK = "USE_PK";
        private const string PARAMS_USE_NONE = "NONE";
        private const string PARAMS_USE_ALL_RELATIONS = "USE_ALL_RELATIONS";

        /// <summary>
        /// Values matched against a node's body/statementType text; they decide whether fields go
        /// into a SET list, a column/value list or an EXEC argument list.
        /// </summary>
        private const string STATEMENT_TYPE_INSERT = "INSERT";
        private const string STATEMENT_TYPE_UPDATE = "UPDATE";
        private const string STATEMENT_TYPE_DELETE = "DELETE";
        private const string STATEMENT_TYPE_SELECT = "SELECT";
        private const string STATEMENT_TYPE_EXEC = "EXEC";

        /// <summary>
        /// All three arguments are required, and each null one throws ArgumentNullException before
        /// any field is assigned.
        /// </summary>
        public StoredProcedureCreator(Settings settings, Table table, Welvevio.DataLayerGenerator.BusinessLayer.Template template)
        {
            if (template == null)
            {
                throw new ArgumentNullException("template", "Template is null.");
            }
            if (settings == null)
            {
                throw new ArgumentNullException("setting", "setting is null.");
            }
            if (table == null)
            {
                throw new ArgumentNullException("table", "Table is null.");
            }

            _template = template;
            _settings = settings;
            _table = table;
        }

        /// <summary>
        /// The result is the sections in this order: plain procedures, FK procedures,
        /// child-of-parent procedures, custom-relation procedures, unique-index procedures. A
        /// newline follows only the first three sections, so the last two are joined directly.
        /// </summary>
        public string CreateStoredProcedures()
        {
            string storedProcedure = System.String.Empty;
            StringBuilder spScript = new StringBuilder();
            XmlNodeList procedureList = null;

            // One procedure per node, built from the table's own fields.
            procedureList = _template.GetList("//procedures/procedure");
            storedProcedure = this.CreateStoredProcedure(procedureList);
            spScript.Append(storedProcedure);
            spScript.Append("\n");

            // One procedure per node and per relation in which this table is the parent.
            procedureList = _template.GetList("//procedures/FKProcedures/procedure");
            storedProcedure = this.CreateFKStoredProcedure(procedureList);
            spScript.Append(storedProcedure);
            spScript.Append("\n");
           
            // One procedure per node and per relation in which this table is the child of a
            // different table.
            procedureList = _template.GetList("//procedures/SelectBrotherChildsProcedures/procedure");
            storedProcedure = this.CreateBrotherChildsStoredProcedure(procedureList);
            spScript.Append(storedProcedure);
            spScript.Append("\n");


            // One block per node and per custom relation whose parent is this table.
            procedureList = _template.GetList("//procedures/CRProcedures/procedure");
            storedProcedure = this.CreateCRStoredProcedure(procedureList);
            spScript.Append(storedProcedure);


            // One procedure per node and per unique index that is not the primary key.
            procedureList = _template.GetList("//procedures/UniqueConstraintProcedures/procedure");
            storedProcedure = this.CreateUniqueConstraintStoredProcedure(procedureList);
            spScript.Append(storedProcedure);
            
                      

            return spScript.ToString();
        }

        /// <summary>
        /// Returns the SQL type text for a field's parameter; fields longer than 8000 bypass the
        /// type converter entirely.
        /// </summary>
        private string GetParamType(Field fld)
        {
            // return null word in first case.
            if (fld.Length > 8000)
            {
                // A byte-array field maps to image; every other long field, strings included, maps
                // to text.
                if (fld.Type == typeof(byte[]))
                {
                    return "image";
                }
                else
                {
                    return "text";
                }
            }

            // GetFormattedType with the format "{0}" gives the bare target type whether or not the
            // field is nullable, and "unknown" when no pair matches. The outer Format then puts
            // the length into any {0} in that type, so a target of "varchar({0})" with length 50
            // gives "varchar(50)". A type without a placeholder is unchanged.
            return string.Format(_settings.TypeConverter.GetFormattedType(Resources.LanguageName, fld, "{0}"), fld.Length);
        }

        /// <summary>
        /// Like GetParameterInformation, but it takes parameters from the parent table of a
        /// relation. Each WHERE term compares a column of this (child) table with a parent key
        /// parameter. It returns false when the node's requirements are not met by the parent
        /// table. All four ref strings are reset first, so callers can reuse them across
        /// iterations.
        /// </summary>
        private bool GetChildSPParameterInformation(Relation currentRelation, Table parentTable, XmlNode node, ref string inputparamDeclarations, ref string parameters, ref string paramValues, ref string whereClause)
        {
            string paramsToUse = string.Empty;
            string statementType = string.Empty;
            string inputParameter = string.Empty;
            string paramType = string.Empty;

            // The outputs are reset before the early returns below, so a false result always
            // leaves them empty rather than holding the previous node's values.
            inputparamDeclarations = System.String.Empty;
            parameters = System.String.Empty;
            paramValues = System.String.Empty;
            whereClause = System.String.Empty;
            paramsToUse = node.SelectSingleNode("./body/paramsToUse").InnerText;
            statementType = node.SelectSingleNode("./body/statementType").InnerText;
            inputParameter = node.SelectSingleNode("./body/inputParameter").InnerText;

            // An empty paramsToUse throws, because no branch could then pick fields. A missing
            // element makes SelectSingleNode return null, and InnerText then throws before this
            // check.
            if (paramsToUse == null || paramsToUse == "")
            {
                throw new ArgumentNullException("paramsToUse", "paramsToUse in template xml file is null.");
            }

            // Convert.ToBoolean accepts only "true" or "false" in any casing; any other text
            // throws FormatException.
            bool reqPK = System.Convert.ToBoolean(node.SelectSingleNode("./requiresPK").InnerText);

            // Nodes that need a primary key or non-key columns are skipped, not failed, when the
            // table lacks them.
            if (reqPK && !parentTable.HasPK)
            {
                return false;
            }
            if (paramsToUse == PARAMS_USE_ALL && !parentTable.HasNonPK)
            {
                return false;
            }

                // The paramsToUse value is not switched on here: every generated parent field is
                // visited, and only identifier fields produce declarations and WHERE terms.
                foreach (Field fld in parentTable.Fields)
                {
                    if (fld.Generate)
                    {
                        // Under USE_ALL_EXCEPT_PK an auto-numbered key is left out entirely, so it
                        // gets neither a declaration nor a WHERE term.
                        if (paramsToUse == PARAMS_USE_ALL_EXCEPT_PK
                            && fld.Identifier && fld.AutoNumber)
                            continue;


                        paramType = GetParamType(fld);
                        if (inputparamDeclarations != "" && !inputparamDeclarations.EndsWith("\r\n"))
                        {
                            inputparamDeclarations += "\r\n";
                        }
                        // Under USE_ALL_EXCEPT_PK_ONLY_DEFAULT every parameter defaults to null.
                        // Otherwise only nullable columns do.
                        if(paramsToUse.Equals(PARAMS_USE_ALL_EXCEPT_PK_ONLY_DEFAULT))
                        {
                            paramType += " = null";
                        }
                        else if (fld.AllowDBNull)
                        {
                            paramType += " = null";
                        }
                        // inputParameter is a format string: {0} is the property name and {1} the
                        // SQL type with any default, for example "@{0} {1}," giving "@Id int,".
                        if (fld.Identifier)
                        {
                            inputparamDeclarations += string.Format(inputParameter, fld.PropertyName, paramType);
                        }
                        // A composite relation gives several terms joined by a newline and AND.
                        // Each term maps a child column onto the parent's property name, such as
                        // "[OrderId] = @Id" when the parent Id links to the child OrderId.
                        if (fld.Identifier)
                        {
                            if (whereClause != string.Empty)
                            {
                                whereClause += "\nAND ";
                            }
                            // Only relation items whose parent field is this field add a term, so
                            // a key field that is not part of the relation still adds the AND
                            // separator but no comparison.
                            foreach (RelationItem item in currentRelation.Relations)
                            {
                                if (item.ParentField.FieldName.Equals(fld.FieldName))
                                    whereClause += string.Format("[{0}] = @{1}", item.ChildField.FieldName, fld.PropertyName);
                            }
                        }                            
                    }
                }
                // The selected columns come from this table, not the parent, because the procedure
                // returns rows of this table.
                foreach (Field fieldSelect in _table.Fields)
                {
                    if (statementType == STATEMENT_TYPE_SELECT)
                    {
                        parameters += string.Format("[{0}],", fieldSelect.FieldName);
                    }
                }

                //remove "," at the end
                parameters = parameters.TrimEnd(",".ToCharArray());
                // TrimEnd takes a set of characters, not a suffix, and strips every trailing
                // quote, comma, space and plus. For example "...,'Default') + ''', ''' +" is cut
                // back to "...,'Default')".
                if (paramsToUse.Equals(PARAMS_USE_ALL_EXCEPT_PK_ONLY_DEFAULT))
                {
                    //remove "','" at the end and isnull(convert(varchar(max) 
                    paramValues = paramValues.TrimEnd("'', ''' +".ToCharArray());
                }
                else
                {
                    //remove "," at the end
                    paramValues = paramValues.TrimEnd(",".ToCharArray());
                }

            return true;
        }

        /// <summary>
        /// Fills the four ref strings for a procedure on this table according to the node's
        /// paramsToUse and statementType. Declarations are joined by CRLF, WHERE terms by a newline
        /// and AND, and columns and values by commas that are trimmed at the end. It returns false
        /// when the node needs a primary key, non-key columns or write rights the table lacks;
        /// callers use that to skip the node.
        /// </summary>
        private bool GetParameterInformation(XmlNode node, ref string inputparamDeclarations, ref string parameters, ref string paramValues, ref string whereClause)
        {
            string paramsToUse = string.Empty;
            string statementType = string.Empty;
            string inputParameter = string.Empty;
            string paramType = string.Empty;
            inputparamDeclarations = System.String.Empty;
            parameters = System.String.Empty;
            paramValues = System.String.Empty;
            whereClause = System.String.Empty;
            paramsToUse = node.SelectSingleNode("./body/paramsToUse").InnerText;
            statementType = node.SelectSingleNode("./body/statementType").InnerText;
            inputParameter = node.SelectSingleNode("./body/inputParameter").InnerText;

            if (paramsToUse == null || paramsToUse == "")
            {
                throw new ArgumentNullException("paramsToUse", "paramsToUse in template xml file is null.");
            }

            bool reqPK = System.Convert.ToBoolean(node.SelectSingleNode("./requiresPK").InnerText);

            if (reqPK && !_table.HasPK)
            {
                return false;
            }
            if (paramsToUse == PARAMS_USE_ALL && !_table.HasNonPK)
            {
                return false;
            }

            // An unrecognised paramsToUse value falls to default and still returns true with empty
            // lists.
            switch (paramsToUse)
            {
                case PARAMS_USE_ALL_EXCEPT_PK_ONLY_DEFAULT:
                case PARAMS_USE_ALL_EXCEPT_PK:
                case PARAMS_USE_ALL:
                    // A view gets these write-style procedures only when its rights are All; any
                    // other rights skip the node.
                    if (_table.IsView && _table.Rights != PersistentRights.All)
                        return false;
                    foreach (Field fld in _table.Fields)
                    {
                        if (fld.Generate)
                        {
                            if (paramsToUse == PARAMS_USE_ALL_EXCEPT_PK
                                && fld.Identifier && fld.AutoNumber)
                                continue;


                            paramType = GetParamType(fld);
                            if (inputparamDeclarations != "" && !inputparamDeclarations.EndsWith("\r\n"))
                            {
                                inputparamDeclarations += "\r\n";
                            }
                            if (paramsToUse.Equals(PARAMS_USE_ALL_EXCEPT_PK_ONLY_DEFAULT))
                            {
                                paramType += " = null";
                            }
                            else if (fld.AllowDBNull)
                            {
                                paramType += " = null";
                            }
                            inputparamDeclarations += string.Format(inputParameter, fld.PropertyName, paramType);
                            // Non-key columns feed the SET list for UPDATE and the column/value
                            // lists for every other statement type.
                            if (!fld.Identifier)
                            {
                                // Gives lines such as "\t[Name] = @Name" joined by " ,\r\n", ready
                                // to follow SET.
                                if (statementType == STATEMENT_TYPE_UPDATE)
                                {
                                    if (parameters != string.Empty)
                                    {
                                        parameters += " ,\r\n";
                                    }
                                    parameters += string.Format("\t[{0}] = @{1}", fld.FieldName, fld.PropertyName);
                                }
                                else
                                {
                                    // Column and value lists are built in step, so the nth column
                                    // always pairs with the nth value.
                                    parameters += string.Format("[{0}],", fld.FieldName);
                                    if (paramsToUse.Equals(PARAMS_USE_ALL_EXCEPT_PK_ONLY_DEFAULT))
                                    {
                                        // In this mode each value is the parameter turned to
                                        // varchar, with 'Default' when it is null, joined by ''',
                                        // ''' +. The result is one string expression that lists
                                        // every value in quotes rather than a plain value list.
                                        paramValues += string.Format("isnull(convert(varchar(max),@{0}),'Default') + ''', ''' +", fld.PropertyName);
                                    }
                                    else
                                    {
                                        paramValues += string.Format("@{0},", fld.PropertyName);
                                    }
                                }
                            }
                            else
                            {
                                // A key column that is not auto-numbered must be supplied on
                                // INSERT, so it goes into the column/value lists. In every other
                                // case the key becomes a WHERE term, which UPDATE and DELETE
                                // statements use to find the row.
                                if (statementType == STATEMENT_TYPE_INSERT && !fld.AutoNumber)
                                {
                                    parameters += string.Format("[{0}],", fld.FieldName);
                                    if (paramsToUse.Equals(PARAMS_USE_ALL_EXCEPT_PK_ONLY_DEFAULT))
                                    {
                                        paramValues += string.Format("isnull(convert(varchar(max),@{0}),'Default') + ''', ''' +", fld.PropertyName);
                                    }
                                    else
                                    {
                                        paramValues += string.Format("@{0},", fld.PropertyName);
                                    }
                                }
                                else
                                {
                                    // The separator is added only between terms, so one key gives
                                    // "[Id] = @Id" and two give "[A] = @A\nAND [B] = @B".
                                    if (whereClause != string.Empty)
                                    {
                                        whereClause += "\nAND ";
                                    }
                                    whereClause += string.Format("[{0}] = @{1}", fld.FieldName, fld.PropertyName);
                                }
                            }
                        }
                    }
                    break;
                // Key fields are used here whether or not they are marked to generate.
                case PARAMS_USE_PK:
                    foreach (Field fld in _table.Fields)
                    {
                        // Each key field becomes a declaration and a WHERE term, and for EXEC also
                        // a named argument.
                        if (fld.Identifier == true)
                        {
                            paramType = GetParamType(fld);
                            if (inputparamDeclarations != "" && !inputparamDeclarations.EndsWith("\r\n"))
                            {
                                inputparamDeclarations += "\r\n";
                            }
                            if (fld.AllowDBNull)
                            {
                                paramType += " = null";
                            }
                            inputparamDeclarations += string.Format(inputParameter, fld.PropertyName, paramType);
                            if (whereClause != string.Empty)
                            {
                                whereClause += "\nAND ";
                            }
                            whereClause += string.Format("[{0}] = @{1}", fld.FieldName, fld.PropertyName);
                            // Builds arguments such as "@Id = @Id," that pass this procedure's
                            // parameters by name to the executed procedure.
                            if (statementType == STATEMENT_TYPE_EXEC)
                            {
                                parameters += string.Format("@{0} = @{1},", fld.PropertyName, fld.PropertyName);
                            }
                        }
                        // For SELECT every column is listed, not just key columns, since this
                        // check sits outside the identifier test.
                        if (statementType == STATEMENT_TYPE_SELECT)
                        {
                            parameters += string.Format("[{0}],", fld.FieldName);
                        }
                    }
                    break;
                // No parameters are declared; only a SELECT column list is built.
                case PARAMS_USE_NONE:
                        foreach (Field fld in _table.Fields)
                        {
                            if (statementType == STATEMENT_TYPE_SELECT)
                            {
                                parameters += string.Format("[{0}],", fld.FieldName);
                            }
                        }                    
                    break;
                // Unknown modes build nothing but still count as generated.
                default:
                    break;
            }

            //remove "," at the end
            parameters = parameters.TrimEnd(",".ToCharArray());
            // Same trimming as in GetChildSPParameterInformation: a character set is stripped from
            // the end, so the quoted-list tail and the trailing commas go away.
            if (paramsToUse.Equals(PARAMS_USE_ALL_EXCEPT_PK_ONLY_DEFAULT))
            {
                //remove "','" at the end and isnull(convert(varchar(max) 
                paramValues = paramValues.TrimEnd("'', ''' +".ToCharArray());
            }
            else
            {
                //remove "," at the end
                paramValues = paramValues.TrimEnd(",".ToCharArray());
            }

            return true;
        }

        /// <summary>
        /// Builds the table's own procedures. Each node's text is assembled from the inside out:
        /// the body first, then the declaration that wraps it, then the comment header and the drop
        /// statement placed in front. The final order is drop, comments, declaration.
        /// </summary>
        private string CreateStoredProcedure(XmlNodeList list)
        {
            string storedProcedure = System.String.Empty;
            string scriptComments = System.String.Empty;
            XmlNode currentNode = null;
            string inputparamDeclarations = System.String.Empty;
            string outputparamDeclarations = System.String.Empty;
            string parameters = System.String.Empty;
            string paramValues = System.String.Empty;
            string whereClause = System.String.Empty;
            string outputparam = System.String.Empty;
            string prefix = _settings.StoredProcedurePrefix;

            for (int i = 0; i < list.Count; i++)
            {
                scriptComments = System.String.Empty;
                currentNode = list[i];

                // The four ref strings are reassigned for every node, so nothing carries over from
                // the previous procedure.
                bool genSP = GetParameterInformation(currentNode, ref inputparamDeclarations, ref parameters, ref paramValues, ref whereClause);
                if (genSP)
                {
                    // Placeholders in executionStatement: {0} table name, {1} column or SET list,
                    // {2} value list, {3} WHERE clause.
                    scriptComments += string.Format(currentNode.SelectSingleNode("./body/executionStatement").InnerText,
                                    _table.TableName, parameters, paramValues, whereClause);
                    scriptComments += "\r\n";
                    scriptComments += currentNode.SelectSingleNode("./body/returnValue").InnerText;
                    outputparam = currentNode.SelectSingleNode("./body/outputParameter").InnerText;
                    outputparamDeclarations = currentNode.SelectSingleNode("./body/declaration").InnerText;
                    // The declaration template wraps everything built so far: {0} table, {1} input
                    // declarations, {2} output parameter, {3} body, {4} prefix.
                    scriptComments = string.Format(outputparamDeclarations, _table.TableName, inputparamDeclarations, outputparam, scriptComments, prefix);


                    // Copies the declarations for the header by removing every comma and indenting
                    // each line with two tabs, so "@Id int,\r\n@Name int" becomes "\t\t@Id
                    // int\r\n\t\t@Name int".
                    string formattedParameters = "\t\t" + inputparamDeclarations.Replace(",", "").Replace("\n", "\n\t\t");

                    // Header placeholders: {0} prefix, {1} table, {2} current year, {3} current
                    // date and time, {4} indented parameter list.
                    scriptComments = scriptComments.Insert(0, string.Format(currentNode.SelectSingleNode("./comments").InnerText,
                                    _settings.StoredProcedurePrefix, _table.TableName, DateTime.Today.Year, DateTime.Now, formattedParameters));


                    // Inserted at position zero after the header, so the drop statement ends up
                    // first in the script.
                    scriptComments = scriptComments.Insert(0, string.Format(currentNode.SelectSingleNode("./dropStatement").InnerText, _table.TableName, prefix));
                    
                    //Solving the incompatibility error with SQL 2005 | SQL 2000 and earlier
                    if(_settings.Connection.ServerVersion.Substring(0,2).Equals("08")){
                        // Removes the literal text wherever it appears in the assembled procedure.
                        // Substring(0, 2) throws if the server version string is shorter than two
                        // characters.
                        scriptComments = scriptComments.Replace("OUTPUT Inserted.*","");
                    }
                    storedProcedure += scriptComments;
                    storedProcedure += "\r\n";
                }
            }
            return storedProcedure;
        }

        /// <summary>
        /// For each node, adds one block per custom relation whose parent is this table. The block
        /// uses only the prefix and dates, not the relation's tables or fields, so three matching
        /// relations give three identical copies.
        /// </summary>
        private string CreateCRStoredProcedure(XmlNodeList list)
        {
            string storedProcedure = System.String.Empty;
            string scriptComments = System.String.Empty;
            XmlNode currentNode = null;
            string inputparamDeclarations = System.String.Empty;
            string outputparamDeclarations = System.String.Empty;
            string parameters = System.String.Empty;
            string paramValues = System.String.Empty;
            string whereClause = System.String.Empty;
            string outputparam = System.String.Empty;
            string prefix = _settings.StoredProcedurePrefix;

            for (int i = 0; i < list.Count; i++)
            {
                    // Parent tables are matched by name, so tables with the same name are treated
                    // as the same table.
                    foreach (Relation relation in this._settings.StorageSchema.CustomRelations)
                    {
                        if(relation.ParentTable.TableName != this._table.TableName)
                            continue;
                        scriptComments = System.String.Empty;
                        currentNode = list[i];

                        // Body placeholders: {0} prefix, {1} year, {2} date and time. The drop
                        // statement gets only the prefix.
                        scriptComments += string.Format(currentNode.SelectSingleNode("./body").InnerText, prefix, DateTime.Today.Year, DateTime.Now);
                        scriptComments = scriptComments.Insert(0, string.Format(currentNode.SelectSingleNode("./dropStatement").InnerText, prefix));
                        storedProcedure += scriptComments;
                        storedProcedure += "\r\n";
                    }
            }
            return storedProcedure;
        }

        /// <summary>
        /// Builds one procedure per node and per relation whose parent is this table. The child
        /// table name and the relation's child property become extra placeholders, so each relation
        /// gets a distinct procedure.
        /// </summary>
        private string CreateFKStoredProcedure(XmlNodeList list)
        {
            string storedProcedure = System.String.Empty;
            string scriptComments = System.String.Empty;
            XmlNode currentNode = null;
            string inputparamDeclarations = System.String.Empty;
            string outputparamDeclarations = System.String.Empty;
            string parameters = System.String.Empty;
            string paramValues = System.String.Empty;
            string whereClause = System.String.Empty;
            string outputparam = System.String.Empty;
            string prefix = _settings.StoredProcedurePrefix;

            for (int i = 0; i < list.Count; i++)
            {
                // A table that is parent in no relation produces an empty section.
                foreach (Relation relation in this._settings.StorageSchema.Relations)
                {
                    if (relation.ParentTable.TableName != _table.TableName)
                        continue;

                    scriptComments = System.String.Empty;
                    currentNode = list[i];

                    // The boolean result is ignored, so the procedure is still emitted with the
                    // emptied lists when the node's requirements are not met.
                    GetParameterInformation(currentNode, ref inputparamDeclarations, ref parameters, ref paramValues, ref whereClause);

                    // The argument order differs from the plain procedures: {0} table, {1} prefix,
                    // {2} parameters, {3} child table name.
                    scriptComments += string.Format(currentNode.SelectSingleNode("./body/executionStatement").InnerText,
                                    _table.TableName, prefix, parameters, relation.ChildTable.TableName);
                    scriptComments += "\r\n";
                    scriptComments += currentNode.SelectSingleNode("./body/returnValue").InnerText;
                    outputparam = currentNode.SelectSingleNode("./body/outputParameter").InnerText;
                    outputparamDeclarations = currentNode.SelectSingleNode("./body/declaration").InnerText;
                    // Declaration placeholders extend the plain set with {5} child table and {6}
                    // child property. The header and drop templates get the same extras in their
                    // own positions.
                    scriptComments = string.Format(outputparamDeclarations, _table.TableName, inputparamDeclarations, outputparam, scriptComments, prefix, relation.ChildTable.TableName, relation.ChildProperty);

                    string formattedParameters = "\t\t" + inputparamDeclarations.Replace(",", "").Replace("\n", "\n\t\t");

                    scriptComments = scriptComments.Insert(0, string.Format(currentNode.SelectSingleNode("./comments").InnerText,
                                    _settings.StoredProcedurePrefix, _table.TableName, DateTime.Today.Year, DateTime.Now, formattedParameters, relation.ChildTable.TableName, relation.ChildProperty));
                    // Drop placeholders: {0} table, {1} prefix, {2} child table, {3} child
                    // property.
                    scriptComments = scriptComments.Insert(0, string.Format(currentNode.SelectSingleNode("./dropStatement").InnerText, _table.TableName, prefix, relation.ChildTable.TableName, relation.ChildProperty));
                    storedProcedure += scriptComments;
                    storedProcedure += "\r\n";
                }
            }
            return storedProcedure;
        }

        /// <summary>
        /// Builds one procedure per node and per relation where this table is the child of another
        /// table. Parameters come from the parent's keys and the WHERE clause filters this table by
        /// the related columns. The parent table name is placeholder {5} in the declaration and
        /// header and {2} in the drop statement.
        /// </summary>
        private string CreateBrotherChildsStoredProcedure(XmlNodeList list)
        {
            string storedProcedure = System.String.Empty;
            string scriptComments = System.String.Empty;
            XmlNode currentNode = null;
            string inputparamDeclarations = System.String.Empty;
            string outputparamDeclarations = System.String.Empty;
            string parameters = System.String.Empty;
            string paramValues = System.String.Empty;
            string whereClause = System.String.Empty;
            string outputparam = System.String.Empty;
            string prefix = _settings.StoredProcedurePrefix;

            for (int i = 0; i < list.Count; i++)
            {
                foreach (Relation relation in this._settings.StorageSchema.Relations)
                {
                    // Self-relations are skipped, and so are relations where this table is not the
                    // child.
                    if (relation.ParentTable.TableName == _table.TableName || !relation.ChildTable.TableName.Equals(_table.TableName))
                        continue;

                    scriptComments = System.String.Empty;
                    currentNode = list[i];

                    // When the parent lacks what the node needs, this relation is skipped and the
                    // others continue.
                    if (!GetChildSPParameterInformation(relation, relation.ParentTable, currentNode, ref inputparamDeclarations, ref parameters, ref paramValues, ref whereClause))
                        continue; 

                    scriptComments += string.Format(currentNode.SelectSingleNode("./body/executionStatement").InnerText,
                                    _table.TableName, parameters, paramValues, whereClause);
                    scriptComments += "\r\n";
                    scriptComments += currentNode.SelectSingleNode("./body/returnValue").InnerText;
                    outputparam = currentNode.SelectSingleNode("./body/outputParameter").InnerText;
                    outputparamDeclarations = currentNode.SelectSingleNode("./body/declaration").InnerText;
                    // The first five placeholders match the plain procedures; {5} is the parent
                    // table name.
                    scriptComments = string.Format(outputparamDeclarations, _table.TableName, inputparamDeclarations, outputparam, scriptComments, prefix, relation.ParentTable.TableName);

                    string formattedParameters = "\t\t" + inputparamDeclarations.Replace(",", "").Replace("\n", "\n\t\t");

                    scriptComments = scriptComments.Insert(0, string.Format(currentNode.SelectSingleNode("./comments").InnerText,
                                    _settings.StoredProcedurePrefix, _table.TableName, DateTime.Today.Year, DateTime.Now, formattedParameters, relation.ParentTable.TableName));

                    // The drop statement gets {0} table, {1} prefix and {2} parent table name.
                    scriptComments = scriptComments.Insert(0, string.Format(currentNode.SelectSingleNode("./dropStatement").InnerText, _table.TableName, prefix, relation.ParentTable.TableName));

                    //Solving the incompatibility error with SQL 2005 | SQL 2000 and earlier
                    if (_settings.Connection.ServerVersion.Substring(0, 2).Equals("08"))
                    {
                        scriptComments = scriptComments.Replace("OUTPUT Inserted.*", "");
                    }
                    storedProcedure += scriptComments;
                    storedProcedure += "\r\n";
                }
            }
            return storedProcedure;
        }

        /// <summary>
        /// Builds a lookup procedure for each unique index that is not the primary key.
        /// GetParameterInformation acts as a gate and supplies the column and value lists. The
        /// WHERE clause and declarations are then rebuilt from the index's own fields.
        /// </summary>
        private string CreateUniqueConstraintStoredProcedure(XmlNodeList list)
        {
            string storedProcedure = System.String.Empty;
            string scriptComments = System.String.Empty;
            XmlNode currentNode = null;
            string inputparamDeclarations = System.String.Empty;
            string parameters = System.String.Empty;
            string paramValues = System.String.Empty;
            string whereClause = System.String.Empty;
            string outputparamDeclarations = System.String.Empty;
            string outputparam = System.String.Empty;
            string prefix = _settings.StoredProcedurePrefix;

            for (int i = 0; i < list.Count; i++)
            {
                foreach (Index index in _table.Indexes)
                {
                    // The primary key index is left out, as it is covered by the procedures that
                    // take key parameters.
                    if (index.PrimaryKey == false && index.IsUnique == true)
                    {
                        scriptComments = System.String.Empty;
                        currentNode = list[i];
                        // A node whose requirements the table fails is skipped for every index,
                        // since the check does not depend on the index.
                        bool genSP = GetParameterInformation(currentNode, ref inputparamDeclarations, ref parameters, ref paramValues, ref whereClause);
                        if (genSP)
                        {
                            // The key-based WHERE and declarations from the call above are
                            // discarded and replaced by ones built from the index columns.
                            whereClause = "";
                            inputparamDeclarations = "";
                            string inputParameter = currentNode.SelectSingleNode("./body/inputParameter").InnerText;
                            string paramType = "";
                            // Parameters here never get a null default, even for nullable columns.
                            // A two-column index gives "[A] = @A\r\n AND [B] = @B".
                            foreach (Field field in index.Fields)
                            {
                                paramType = GetParamType(field);
                                if (whereClause != "")
                                {
                                    whereClause += "\r\n AND ";
                                }
                                whereClause += string.Format("[{0}] = @{1}", field.FieldName, field.PropertyName);
                                if (inputparamDeclarations != "")
                                {
                                    inputparamDeclarations += "\r\n";
                                }
                                inputparamDeclarations += string.Format(inputParameter, field.PropertyName, paramType);
                            }
                            scriptComments += string.Format(currentNode.SelectSingleNode("./body/executionStatement").InnerText,
                                            _table.TableName, parameters, paramValues, whereClause);
                            scriptComments += "\r\n";
                            scriptComments += currentNode.SelectSingleNode("./body/returnValue").InnerText;
                            outputparam = currentNode.SelectSingleNode("./body/outputParameter").InnerText;
                            outputparamDeclarations = currentNode.SelectSingleNode("./body/declaration").InnerText;
                            // The index name is placeholder {5} in the declaration and header and
                            // {2} in the drop statement, which keeps procedures for different
                            // indexes distinct.
                            scriptComments = string.Format(outputparamDeclarations, _table.TableName, inputparamDeclarations, outputparam, scriptComments, prefix, index.Name);

                            string formattedParameters = "\t\t" + inputparamDeclarations.Replace(",", "").Replace("\n", "\n\t\t");

                            scriptComments = scriptComments.Insert(0, string.Format(currentNode.SelectSingleNode("./comments").InnerText,
                                            _settings.StoredProcedurePrefix, _table.TableName, DateTime.Today.Year, DateTime.Now, formattedParameters, index.Name));


                            scriptComments = scriptComments.Insert(0, string.Format(currentNode.SelectSingleNode("./dropStatement").InnerText, _table.TableName, prefix, index.Name));
                            storedProcedure += scriptComments;
                            storedProcedure += "\r\n";
                        }
                    }
                }
            }
            return storedProcedure;
        }
    }

}
