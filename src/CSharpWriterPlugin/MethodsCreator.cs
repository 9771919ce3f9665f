/*
 * Generates the methods section of the data access class by filling XML method templates with
 * table, field, index and relation data. CreateMethods fills the public region from the public and
 * static method templates, then one method per relation with this table as parent, per non-key
 * unique index and per relation with this table as child; the private region comes from the
 * private templates. Each method is built alike: variables, parameters, execution statement and
 * return value are joined into a body, wrapped by the declaration template and prefixed with the
 * formatted comments template.
 */
using System;
using System.Text;
using System.Xml;
using Welvevio.DataLayerGenerator.BusinessLayer;
using Welvevio.DataLayerGenerator.CSharpWriterPlugin.Properties;
using Welvevio.DataLayerGenerator.DataLayer.Storages;


namespace Welvevio.DataLayerGenerator.CSharpWriterPlugin
{
	/// <summary>
	/// Creates the methods of the data access class.
	/// </summary>
	public sealed class MethodsCreator
	{
		#region Private Fields
		/// <summary>
		/// Matched exactly and case-sensitively against each template's paramsToUse text; a value
		/// matching no case adds no parameter lines.
		/// </summary>
		private const string PARAMS_USE_ALL_EXCEPT_PK_ONLY_DEFAULT = "USE_ALL_EXCEPT_PK_ONLY_DEFAULT";
		private const string PARAMS_USE_ALL_EXCEPT_PK = "USE_ALL_EXCEPT_PK";
		private const string PARAMS_USE_ALL = "USE_ALL";
		private const string PARAMS_USE_PK = "USE_PK";
		private const string PARAMS_USE_NONE = "NONE";
		private const string PARAMS_USE_ALL_RELATIONS = "USE_ALL_RELATIONS";

		private Template _template;
		private Settings _settings;
		#endregion

		#region Table Field




		
		private Table _table;

		#endregion

		public MethodsCreator(Settings settings, Table table, Template template )
		{
			if(template == null)
			{
				throw new ArgumentNullException("template","Template is null.");
			}
			if(settings == null)
			{
				throw new ArgumentNullException("setting","setting is null.");
			}
			if(table == null)
			{
				throw new ArgumentNullException("table","Table is null.");
			}

			_template = template;
			_settings = settings;
			_table = table;
		}


		/// <summary>
		/// Create Methods  Region.
		/// </summary>
		/// <returns></returns>
		public string CreateMethods()
		{
			
			string methods = string.Empty;
			StringBuilder methodsContainer = new StringBuilder();

			// XPath lookups in the template; an empty node list simply yields no methods for that
			// group.
			XmlNodeList methodNodeList = _template.GetList("//DALBaseFileTemplate/publicMethods/method");
			methods = GetMethods(methodNodeList);

			//Add static methods
			methodNodeList =  _template.GetList("//DALBaseFileTemplate/staticMethods/method");

			methods += GetMethods(methodNodeList);
			
			// The order of these calls fixes the order of the generated methods inside the public
			// region.
			methods += GetFKMethods();
			methods += GetUniqueConstraintMethods();
			methods += GetForiegnKeysMethods();

			// The region template receives all public method text as {0}; braces inside that text
			// are not reparsed because it is passed as an argument.
			methodsContainer.Append(string.Format(_template.GetValue("//publicMethodsRegion"),methods));

			// methods is overwritten here, since the public text is already appended to the
			// container.
			methodNodeList = _template.GetList("//DALBaseFileTemplate/privateMethods/method");
			methods = GetPrivateMethods(methodNodeList);

			methodsContainer.Append(string.Format(_template.GetValue("//privateMethodsRegion"),methods));
			return methodsContainer.ToString();

		}

		
		/// <summary>
		/// Gets the methods.
		/// </summary>
		/// <param name="list">The list.</param>
		/// <returns></returns>
		private string GetMethods(XmlNodeList list)
		{
			// Each template node yields at most one method; a node is skipped when it needs a
			// primary key the table lacks, when it is USE_ALL and every field is a key, or when it
			// is an all-fields kind on a view without full rights.
			string methodString = string.Empty;
			string commentString = string.Empty;
			string methodType = string.Empty;
			string methodName = string.Empty;

			XmlNode method = null;


			for(int i= 0; i < list.Count; i++)
			{
				commentString = string.Empty;
				method = list[i];

				// Without a methodName element the lookup fails and is ignored, so methodName
				// keeps the value from the previous node, or empty for the first.
				try{ methodName = method.SelectSingleNode("./methodName").InnerText; } catch {}

				commentString += string.Format(method.SelectSingleNode("./body/variables").InnerText, commentString);
				commentString += "\r\n";

				// An empty paramsToUse stops generation with ArgumentNullException instead of
				// emitting a method.
				methodType = method.SelectSingleNode("./body/paramsToUse").InnerText;

				if(methodType == null || methodType == "")
				{
					throw new ArgumentNullException("paramsToUse","paramsToUse in template xml file is null.");
				}

				// requiresPK must hold text Convert.ToBoolean accepts, such as true or false; any
				// other text throws FormatException.
				bool requiresPK = Convert.ToBoolean(method.SelectSingleNode("./requiresPK").InnerText);
				
				if( (!requiresPK) || _table.HasPK)
				{
					// Only USE_ALL is dropped for a table with no non-key field; the two EXCEPT_PK
					// kinds are still generated.
					if(methodType == PARAMS_USE_ALL && !_table.HasNonPK)
					{
						continue;
					}
					if(methodType != null)
					{
						switch(methodType)
						{
							case PARAMS_USE_ALL_EXCEPT_PK_ONLY_DEFAULT:
							case PARAMS_USE_ALL_EXCEPT_PK:
							case PARAMS_USE_ALL:
                                // A view without full rights gets none of the three all-fields
                                // methods, while its key-only and NONE methods are still made.
                                if (_table.IsView && _table.Rights != PersistentRights.All)
                                {
                                    continue;
                                }
								foreach(Field field in _table.Fields)
								{
									if(field.Generate)
									{
										// Only USE_ALL_EXCEPT_PK leaves out fields that are both
										// identifier and auto-number. Example: with auto-number
										// key Id and fields Name and Age, USE_ALL_EXCEPT_PK gives
										// parameters for Name and Age, while USE_ALL and
										// USE_ALL_EXCEPT_PK_ONLY_DEFAULT give all three.
										if( !(methodType == PARAMS_USE_ALL_EXCEPT_PK && field.Identifier && field.AutoNumber))
										{
											string prefix = _settings.GetFieldPrefix(Resources.LanguageName, field);
											// Pascal style uses the object field name as the
											// parameter name, otherwise the property name; {0} is
											// the property name and {2} the language prefix.
											string name = _settings.CodeStyle == Settings.CODING_STYLE_PASCAL ? field.ObjectFieldName : field.PropertyName;
													
											commentString += string.Format(method.SelectSingleNode("./body/inputParameterComment").InnerText,field.PropertyName, name, prefix);
											// For the method named InsertWithDefaultValues the
											// parameter name gets a NonDefault suffix, so Name
											// becomes NameNonDefault, while its comment line keeps
											// the plain name.
											commentString += string.Format(method.SelectSingleNode("./body/inputParameter").InnerText,field.PropertyName, methodName.Equals("InsertWithDefaultValues") ? name + "NonDefault" : name, prefix);
										}
									}
								}
								break;

							case PARAMS_USE_PK:
								foreach(Field field in _table.Fields)
								{
									// Every identifier field becomes a parameter here, whether or
									// not Generate is set.
									if(field.Identifier )
									{
										string prefix = _settings.GetFieldPrefix(Resources.LanguageName, field);
										string name = _settings.CodeStyle == Settings.CODING_STYLE_PASCAL ? field.ObjectFieldName : field.PropertyName;

										commentString += string.Format(method.SelectSingleNode("./body/inputParameterComment").InnerText,field.PropertyName, name, prefix);
										commentString += string.Format(method.SelectSingleNode("./body/inputParameter").InnerText,field.PropertyName, name, prefix);
									}
								}
								break;

							case PARAMS_USE_NONE:
								// NONE templates supply their parameter text as it stands, with no
								// formatting.
								commentString += method.SelectSingleNode("./body/inputParameterComment").InnerText;
								commentString += method.SelectSingleNode("./body/inputParameter").InnerText;
								break;
						}
					}

					commentString += method.SelectSingleNode("./body/outputParameterComment").InnerText;
					commentString += method.SelectSingleNode("./body/outputParameter").InnerText;
					commentString += "\r\n";

					// The execution statement gets the table name as {0} and the stored procedure
					// prefix as {1}.
					commentString += string.Format(method.SelectSingleNode("./body/executionStatement").InnerText,_table.TableName, _settings.StoredProcedurePrefix);
					// Argument {1} of the return value is always empty; {2} is the collection
					// name.
					commentString += string.Format(method.SelectSingleNode("./body/returnValue").InnerText,_table.PersistentName, string.Empty , _settings.GetCollectionName( _table.PersistentName ) );

					// All text so far becomes {0} of the declaration, so only the declaration
					// template itself is parsed for placeholders.
					commentString = string.Format(method.SelectSingleNode("./body/declaration").InnerText,commentString, _table.PersistentName, _settings.GetCollectionName( _table.PersistentName ));

					// The comments are formatted last and inserted at the front so they precede
					// the declaration; {2} is the current local time, so output differs between
					// runs.
					commentString = commentString.Insert(0, string.Format(method.SelectSingleNode("./comments").InnerText,_table.PersistentName, _settings.GetCollectionName( _table.PersistentName ),DateTime.Now.ToString()));
					commentString += "\r\n";

					methodString += commentString;
					methodString += "\r\n";
				}
			}

			return methodString;

		}

		/// <summary>
		/// Gets the private methods.
		/// </summary>
		/// <param name="list">The list.</param>
		/// <returns></returns>
		private string GetPrivateMethods(XmlNodeList list)
		{
			// Builds private methods the same way as GetMethods but with no primary key or view
			// checks; here paramsToUse may be USE_ALL, NONE or USE_ALL_RELATIONS.
			string methodString = string.Empty;
			string commentString = string.Empty;
			string methodType = string.Empty;
			string methodName = string.Empty;

			XmlNode method = null;

			string executionStatement= "";
			string propertyName = "";
            
            for(int i= 0; i < list.Count; i++)
			{
				commentString = string.Empty;
				method = list[i];

				commentString += string.Format(method.SelectSingleNode("./body/variables").InnerText,_table.PersistentName, _settings.GetCollectionName( _table.PersistentName ) );
				commentString += "\r\n";

				methodType = method.SelectSingleNode("./body/paramsToUse").InnerText;

				if(methodType == null || methodType == "")
				{
					throw new ArgumentNullException("paramsToUse","paramsToUse in template xml file is null.");
				}
				if(methodType != null)
				{					
					switch(methodType)
					{
						case PARAMS_USE_ALL:
							foreach(Field field in _table.Fields)
							{
								if(field.Generate)
								{
                                    
									// The type converter gives the data reader method that reads
									// this field's type.
									methodName = _settings.TypeConverter.GetPair( Resources.LanguageName, field).MethodForDataReader;
									// Fields that allow database nulls use the
									// executionStatementForNullable template instead of the plain
									// one.
									if (!field.AllowDBNull)
									{
										executionStatement = method.SelectSingleNode("./body/executionStatement").InnerText;										
									}
									else
									{
										executionStatement = method.SelectSingleNode("./body/executionStatementForNullable").InnerText;
									}
									propertyName = field.PropertyName;
                                    string typeConversion = ""; //do not do any conversion
									// Only the generic GetValue accessor gets an explicit cast;
									// for a field of type Guid, {4} becomes "(Guid)".
									if (methodName.ToLower() == "getvalue")
									{
										typeConversion = String.Format("({0})", field.Type);
									}
									else // all the other type converions are handled in the method name
									{
										typeConversion = "";
									}
									if (methodName.ToLower() == "getvalueofdouble")
									{
										commentString += String.Format(
                                                executionStatement,
                                                field.PropertyName,
                                                methodName.Replace("getvalueofdouble", "GetValue"),
                                                _table.PersistentName,
                                                propertyName,
                                                typeConversion,
                                                "Convert.ToDouble(",
                                                ")");
									}
									else
									{
										commentString += String.Format(
                                                executionStatement,
                                                field.PropertyName,
                                                methodName, 
                                                _table.PersistentName,
                                                propertyName,
                                                typeConversion,
                                                string.Empty,
                                                string.Empty);
									}

									commentString += "\r\n";
								}
							}
							break;

						case PARAMS_USE_NONE:
                            string paramName = "";
							// NONE passes an empty string as {1}, between the persistent name and
							// the collection name.
							commentString += string.Format(method.SelectSingleNode("./body/executionStatement").InnerText,_table.PersistentName, paramName, _settings.GetCollectionName( _table.PersistentName ));
							break;
									
						case PARAMS_USE_ALL_RELATIONS:
							// Adds one line per relation with this table as parent, giving the
							// child's persistent name and this table's collection name.
							foreach(Relation relation in _settings.StorageSchema.Relations)
							{
								if(relation.ParentTable.Equals(_table) )
								{
									commentString += string.Format(method.SelectSingleNode("./body/executionStatement").InnerText, relation.ChildTable.PersistentName, _settings.GetCollectionName( _table.PersistentName ));
									commentString += "\r\n";
								}
							}
							break;

						
					}
				}
				// Unlike the public path, the return value is appended without formatting.
				commentString += method.SelectSingleNode("./body/returnValue").InnerText;

				commentString = string.Format(method.SelectSingleNode("./body/declaration").InnerText,commentString, _table.PersistentName, _settings.GetCollectionName( _table.PersistentName ));

				// Private comments get the table name as {0}, where the public ones get the
				// persistent name.
				commentString = commentString.Insert(0, string.Format(method.SelectSingleNode("./comments").InnerText,_table.TableName, _settings.GetCollectionName( _table.PersistentName ),DateTime.Now.ToString()));

				commentString += "\r\n";

				methodString += commentString;
				methodString += "\r\n";

			}

			return methodString;

		}

		/// <summary>
		/// Gets the FK methods.
		/// </summary>
		/// <returns></returns>
		private string GetFKMethods()
		{
            
			// Builds one method per relation whose parent has the same table name as this table;
			// this loop matches by TableName, the other relation loops use Equals.
			string methodString = string.Empty;
			string commentString = string.Empty;

			// One template node serves every relation, so the template must contain it whenever
			// any relation matches.
			XmlNode method = _template.Document.SelectSingleNode("//DALBaseFileTemplate/FKMethods/method");

			foreach(Relation relation in _settings.StorageSchema.Relations)
			{
				if(relation.ParentTable.TableName != _table.TableName)	continue;
		
				commentString = string.Empty;
				commentString += string.Format(method.SelectSingleNode("./body/variables").InnerText, _table.PersistentName);
				commentString += "\r\n";

				//Create the comment params
				commentString += method.SelectSingleNode("./body/inputParameterComment").InnerText;
				commentString += method.SelectSingleNode("./body/inputParameter").InnerText;
				commentString += "\r\n";
				commentString += method.SelectSingleNode("./body/outputParameterComment").InnerText;
				commentString += method.SelectSingleNode("./body/outputParameter").InnerText;
				commentString += "\r\n";

				// The execution statement receives table name, procedure prefix, child table name
				// and child property as {0} to {3}.
				commentString += string.Format(method.SelectSingleNode("./body/executionStatement").InnerText,_table.TableName, _settings.StoredProcedurePrefix, relation.ChildTable.TableName,relation.ChildProperty);

				//Create the dynamic name 
				string collectionName = _settings.GetCollectionName(relation.ChildTable.PersistentName);
				// The return value is built around the child's collection name, with the child
				// persistent name, namespace and this persistent name as {1} to {3}.
				commentString += string.Format(method.SelectSingleNode("./body/returnValue").InnerText,collectionName,relation.ChildTable.PersistentName ,_settings.Namespace ,_table.PersistentName);

				commentString = string.Format(method.SelectSingleNode("./body/declaration").InnerText, commentString, _table.PersistentName,  _table.TableName, relation.ChildTable.TableName,relation.ChildProperty);

				// These comments receive only the table name and the current time.
				commentString = commentString.Insert(0, string.Format(method.SelectSingleNode("./comments").InnerText,_table.TableName,DateTime.Now.ToString()));

				commentString += "\r\n";

				methodString += commentString;
				methodString += "\r\n";

			}

			return methodString;
		}


		/// <summary>
		/// Gets the get by Unique Constraint methods.
		/// </summary>
		/// <returns></returns>
		private string GetUniqueConstraintMethods()
		{
			// Builds one lookup method per unique index that is not the primary key; the index's
			// fields, in index order, become the method's parameters.
			string methodString = string.Empty;
			string commentString = string.Empty;

			XmlNode method = _template.Document.SelectSingleNode("//DALBaseFileTemplate/UniqueConstraintMethods/method");

			// Generate for every unique index that is not the Primary Key
			foreach(Index index in _table.Indexes)
			{
				if(index.PrimaryKey)		continue; // skip PK indexes

				if(!index.IsUnique)			continue; // skip non-unique

				commentString = string.Empty;
				commentString += method.SelectSingleNode("./body/variables").InnerText;
				commentString += "\r\n";

				// This is a comma-separated argument list with their types.
				string columnInputParameter = "";
				
				string columnName = "";

				string fieldPrefix = "";
				
				// contains the parameters ready for
				// Xml-doc generation.
				string columnInputParameterComment = "";

				// holds the type of the field associated with this iteration.
				string colFieldFormattedType ="";

				foreach(Field field in index.Fields)
				{
					fieldPrefix = _settings.GetFieldPrefix(Resources.LanguageName, field);
					fieldPrefix = string.Empty; // this leaves it blank for use inside the function body.
					columnName = (_settings.CodeStyle == Settings.CODING_STYLE_PASCAL ? field.ObjectFieldName : field.PropertyName);			

					// The converter receives the pattern {0}? and its result is used both in the
					// signature and in the parameter comments.
					colFieldFormattedType = _settings.TypeConverter.GetFormattedType(Resources.LanguageName, field,"{0}?");

					commentString += string.Format(
        								method.SelectSingleNode("./body/inputParameterComment").InnerText,
        								field.PropertyName,
        								columnName,
        								fieldPrefix);
					commentString += string.Format(
						       		        			method.SelectSingleNode("./body/inputParameter").InnerText,
						       		        			field.PropertyName, 
						       		        			columnName,
						       		        			fieldPrefix );
					
					commentString += "\r\n";
					
					// column parameters in function sig ("bool a, string b, int c")
					if(columnInputParameter != "") columnInputParameter +=",";
					
					// Entries are joined by a comma with no space, e.g. two fields give "T1 a,T2
					// b", and this list becomes {4} of the declaration.
					columnInputParameter += string.Format( "{0} {1}{2}", colFieldFormattedType, fieldPrefix, columnName);
					
					
					// These lines come from the method-level inputParameterComment element, not
					// the body one, and later become {1} of the comments template.
					if(columnInputParameterComment!="") columnInputParameterComment+="\r\n";
					// prefix, fieldname, typename
					columnInputParameterComment += string.Format(
													method.SelectSingleNode("./inputParameterComment").InnerText,
													fieldPrefix,
													columnName,
													colFieldFormattedType);
				}

				commentString += method.SelectSingleNode("./body/outputParameterComment").InnerText;
				commentString += method.SelectSingleNode("./body/outputParameter").InnerText;
				commentString += "\r\n";

				// The index name is {2}, which keeps the procedure names apart when a table has
				// several unique indexes.
				commentString += string.Format(
									method.SelectSingleNode("./body/executionStatement").InnerText,
									_table.TableName,
									_settings.StoredProcedurePrefix,
									index.Name);
				
				// *** Return Values.
				commentString += method.SelectSingleNode("./body/returnValue").InnerText.Replace("{0}",_table.PersistentName);

				// The declaration gets the body, persistent name, table name, index name and the
				// signature list as {0} to {4}.
				commentString = string.Format(
									method.SelectSingleNode("./body/declaration").InnerText,
									commentString,
									_table.PersistentName, 
									_table.TableName,
									index.Name,
									columnInputParameter);

				commentString = commentString.Insert(0, string.Format(
															method.SelectSingleNode("./comments").InnerText,
															_table.TableName,
															columnInputParameterComment,
															DateTime.Now.ToString()));

				commentString += "\r\n";

				methodString += commentString;
				methodString += "\r\n";
			}

			return methodString;
		}


		/// <summary>
		/// Gets the get by foriegn keys methods.
		/// </summary>
		/// <returns></returns>
		private string GetForiegnKeysMethods()
		{
			
			//Implement the foreign keys method only for child tables 
			
			string methodString = string.Empty;

			// Builds one method per relation with this table as child; methods after the first get
			// an extra blank line before them.
			foreach(Relation relation in _settings.StorageSchema.Relations)
			{
				if(relation.ChildTable.Equals(_table) )
				{
					
					// to take care of enters between the methods
					if(methodString.Length  > 0) methodString += "\r\n\r\n"; 

					string commentString = string.Empty;
					
					// The template node is read again for each matching relation.
					XmlNode method = _template.Document.SelectSingleNode("//DALBaseFileTemplate/SelectForeignKeyMethods/ForeignKeySelectMethod");

					// The child here is this table, so the collection name is this table's own.
					string collectionName = _settings.GetCollectionName(relation.ChildTable.PersistentName);

					commentString += string.Format(method.SelectSingleNode("./body/variables").InnerText,collectionName);
					commentString += "\r\n";

					commentString += method.SelectSingleNode("./body/inputParameterComment").InnerText;
					commentString += method.SelectSingleNode("./body/inputParameter").InnerText;
					commentString += "\r\n";
					commentString += method.SelectSingleNode("./body/outputParameterComment").InnerText;
					commentString += method.SelectSingleNode("./body/outputParameter").InnerText;
					commentString += "\r\n";
					
					// The execution statement receives the parent table name as {2}, after table
					// name and prefix.
					commentString += string.Format(method.SelectSingleNode("./body/executionStatement").InnerText,_table.TableName, _settings.StoredProcedurePrefix, relation.ParentTable.TableName);

					commentString += string.Format(method.SelectSingleNode("./body/returnValue").InnerText, collectionName, _table.PersistentName);

					commentString = string.Format(method.SelectSingleNode("./body/declaration").InnerText, commentString,collectionName, 
						relation.ParentTable.TableName);

					// These comments get collection name, time and parent table name, an order
					// unlike the other method kinds.
					commentString = commentString.Insert(0, string.Format(method.SelectSingleNode("./comments").InnerText,collectionName, DateTime.Now.ToString(), relation.ParentTable.TableName));
					commentString += "\r\n";

					methodString += commentString;
					methodString += "\r\n";
				}
			}

			return methodString;
		}
	
	}
}
