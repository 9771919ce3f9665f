/*
 * Holds the generator's options and the loaded storage schema, saves part of those options to a
 * "settings" XML element and reads them back, and turns them into naming strings. Serialize builds
 * an element that the caller must attach to its own document. Deserialize expects the parent node
 * of that element. The table and field lookups search StorageSchema, so it must be set before they
 * run. GetFieldPrefix and GetCollectionName compare the integer CodeStyle and StronglyTypeNaming
 * values with the constants below to choose prefixes and suffixes.
 */
using System;
using Welvevio.DataLayerGenerator.DataLayer.Storages;
using System.Collections.Generic;
using System.Xml;
using System.Data.OleDb;

namespace Welvevio.DataLayerGenerator.BusinessLayer
{
	[Serializable]
    public sealed class Settings
    {
        /// <summary>
        /// Values held by CodeStyle; GetFieldPrefix treats any other value like Pascal.
        /// </summary>
        public const int CODING_STYLE_HUNGARIAN = 0;
        public const int CODING_STYLE_PASCAL = 1;

        /// <summary>
        /// Values held by StronglyTypeNaming; GetCollectionName treats any other value like plural.
        /// </summary>
        public const int COLLECTION_NAMING_PLURAL = 0;
        public const int COLLECTION_NAMING_WORD_COLLECION = 1;

        private string _nameSpace;
        private string _classPrefix;
	    private int _codeStyle = CODING_STYLE_PASCAL;
	    private int _stronglyTypeNaming;
		private string _storedProcedurePrefix = "sp_";
		private bool _generateStoredProcedure = true;
		private bool _generateCSharpClasses = true;
		private bool _saveStoredProcedureSQLFile = true;
		private bool _generateBaseClassesOnly;
		private bool _createSingleSQLFile;
		private bool _generateStoredProcedureCSharpClass;
		/// <summary>
		/// Callers register plugins through the WriterPlugin getter, which returns this same list.
		/// </summary>
		private List<IWriterPlugin> _writerPlugin = new List<IWriterPlugin>();
        private string _outputDirectory = @"C:\WelvevioTemp";
		private int _removefirstchars;
		private bool _renameItemsToSingular = true;

		private StorageSchema _storageSchema;
		private TypeConverter _typeconverter = new TypeConverter();

		public bool bCSPluginAdded = false;
		public bool bSQLPluginAdded = false;

		private string _dbConnectionString = string.Empty;
		public OleDbConnection Connection;

		/// <summary>
		/// Writes only these nine values as child elements; output directory, plugins, connection
		/// string and the other options are not persisted. Bools are written as "True"/"False",
		/// which bool.Parse in Deserialize accepts.
		/// </summary>
		public XmlNode Serialize(XmlDocument xml)
		{
			XmlElement element = xml.CreateElement("settings");
			element.AppendChild(this.CreateXmlElement(xml, "NameSpace", _nameSpace.ToString()));
			element.AppendChild(this.CreateXmlElement(xml, "CodeStyle", _codeStyle.ToString()));
			element.AppendChild(this.CreateXmlElement(xml, "ClassPrefix", _classPrefix.ToString()));
			element.AppendChild(this.CreateXmlElement(xml, "StronglyTypeNaming", _stronglyTypeNaming.ToString()));
			element.AppendChild(this.CreateXmlElement(xml, "StoredProcedurePrefix", _storedProcedurePrefix.ToString()));
			element.AppendChild(this.CreateXmlElement(xml, "GenerateStoredProcedure", _generateStoredProcedure.ToString()));
			element.AppendChild(this.CreateXmlElement(xml, "GenerateCSharpClasses", _generateCSharpClasses.ToString()));
			element.AppendChild(this.CreateXmlElement(xml, "SaveStoredProcedureSQLFile", _saveStoredProcedureSQLFile.ToString()));
			element.AppendChild(this.CreateXmlElement(xml, "GenerateStoredProcedureCSharpClass", _generateStoredProcedureCSharpClass.ToString()));

			return element;
		}

		/// <summary>
		/// Does nothing when node has no "settings" child, leaving every field as it was.
		/// </summary>
		public void Deserialize(XmlDocument xml, XmlNode node)
		{
			XmlNode n = node.SelectSingleNode("./settings");

			if (n != null)
			{
				try
				{
					// A missing child element makes SelectSingleNode return null, and the
					// InnerText access then throws; non-numeric or non-boolean text throws in
					// Parse. Fields are set in order, so values read before the failure stay
					// applied.
					this._nameSpace = n.SelectSingleNode("./NameSpace").InnerText;
					this._codeStyle = int.Parse(n.SelectSingleNode("./CodeStyle").InnerText);
					this._classPrefix = n.SelectSingleNode("./ClassPrefix").InnerText;
					this._stronglyTypeNaming = int.Parse(n.SelectSingleNode("./StronglyTypeNaming").InnerText);
					this._storedProcedurePrefix = n.SelectSingleNode("./StoredProcedurePrefix").InnerText;
					this._generateStoredProcedure = bool.Parse(n.SelectSingleNode("./GenerateStoredProcedure").InnerText);
					this._generateCSharpClasses = bool.Parse(n.SelectSingleNode("./GenerateCSharpClasses").InnerText);
					this._saveStoredProcedureSQLFile = bool.Parse(n.SelectSingleNode("./SaveStoredProcedureSQLFile").InnerText);
					this._generateStoredProcedureCSharpClass = bool.Parse(n.SelectSingleNode("./GenerateStoredProcedureCSharpClass").InnerText);
				}
				catch (Exception ex)
				{
					// Every failure is rethrown as XmlException with the original as inner
					// exception.
					throw new XmlException("The settings could not be read: " + ex.Message, ex);
				}
			}
		}

		/// <summary>
		/// Wraps value in a text node, so XML special characters are escaped by the DOM.
		/// </summary>
		private XmlNode CreateXmlElement(XmlDocument xml, string name, string value)
		{
			XmlElement element = xml.CreateElement(name);
			element.AppendChild(xml.CreateTextNode(value));

			return element;
		}

        public string Namespace
		{
			get
			{
				return this._nameSpace;
			}
			set
			{
				this._nameSpace = value;
			}
		}

		public StorageSchema StorageSchema
		{
			get
			{
				return this._storageSchema;
			}
			set
			{
				this._storageSchema = value;
			}
		}

		public int RemoveFirstChars
		{
			get
			{
				return _removefirstchars;
			}
			set 
			{
				_removefirstchars = value;
			}
		}

        public string OutputDirectoy
        {
			get
			{
				return _outputDirectory;
			}
			set
			{
				_outputDirectory = value;
			}
        }

        public int CodeStyle
        {
			get
			{
				return this._codeStyle;
			}
			set
			{
				this._codeStyle = value;
			}
        }

        public string ClassPrefix
        {
			get
			{
				return this._classPrefix;
			}
			set
			{
				this._classPrefix = value;
			}
        }

        public bool RenameItemsToSingular
        {
			get { return _renameItemsToSingular; } 
			set 
			{
				this._renameItemsToSingular = value;
			}
        }

        /// <summary>
        /// Read-only; the same converter instance is shared by all callers.
        /// </summary>
        public TypeConverter TypeConverter
		{
			get
			{
				return this._typeconverter;
			}
		}

        public int StronglyTypeNaming
        {
			get
			{
				return this._stronglyTypeNaming;
			}
			set
			{
				this._stronglyTypeNaming = value;
			}
        }

        public string StoredProcedurePrefix
        {
			get
			{
				return this._storedProcedurePrefix;
			}
			set
			{
				this._storedProcedurePrefix = value;
			}
        }

        public bool GenerateStoredProcedure
        {
			get
			{
				return this._generateStoredProcedure;
			}
			set
			{
				this._generateStoredProcedure = value;
			}
        }

        public bool GenerateCSharpClasses
        {
			get
			{
				return this._generateCSharpClasses;
			}
			set
			{
				this._generateCSharpClasses = value;
			}
        }

        public bool GenerateBaseClassesOnly
        {
			get
			{
				return this._generateBaseClassesOnly;
			}
			set
			{
				this._generateBaseClassesOnly = value;
			}
        }

        public bool SaveStoredProcedureSQLFile
        {
			get
			{
				return this._saveStoredProcedureSQLFile;
			}
			set
			{
				this._saveStoredProcedureSQLFile = value;
			}
        }

        public bool CreateSingleSQLFile
        {
			get
			{
				return this._createSingleSQLFile;
			}
			set
			{
				this._createSingleSQLFile = value;
			}
        }

        public bool GenerateStoredProcedureCSharpClass
        {
			get
			{
				return this._generateStoredProcedureCSharpClass;
			}
			set
			{
				this._generateStoredProcedureCSharpClass = value;
			}
        }

		public string DBConnectionString
		{
			get
			{
				return this._dbConnectionString;
			}
			set
			{
				this._dbConnectionString = value;
			}
		}
        public List<IWriterPlugin> WriterPlugin
		{
			get
			{
				return this._writerPlugin;
			}
        }

        /// <summary>
        /// Linear scan with exact, case-sensitive comparison; returns the first match or null.
        /// </summary>
        public Table GetTableByName(string tablename)
		{
			foreach(Table t in this._storageSchema.Tables)
			{
				if (t.TableName == tablename) return t;
			}
			return null;
		}

        /// <summary>
        /// Returns null both when the table is missing and when the field is missing.
        /// </summary>
        public Field GetFieldByName(string tablename, string fieldname)
		{
			Table t = this.GetTableByName(tablename);
			if (t != null)
			{
				foreach(Field f in t.Fields)
				{
					if (f.FieldName == fieldname) return f;
				}
			}
			return null;
		}

        /// <summary>
        /// Hungarian style takes the type-specific prefix from the TypeConverter pair for the
        /// language, or "obj" when no field is given. Every other style returns "_".
        /// </summary>
        public string GetFieldPrefix(string language, Field field)
		{
			if (this.CodeStyle == Settings.CODING_STYLE_HUNGARIAN)
			{
				if (field != null)
				{
					return this.TypeConverter.GetPair(language, field).Prefix;
				}
				else
				{
					return "obj";
				}
			}
			else if (this.CodeStyle == Settings.CODING_STYLE_PASCAL)
			{
				return "_";
			}
			else
			{
				return "_";
			}
		}

		/// <summary>
		/// Plural style replaces a trailing y (checked case-insensitively) with "ies", e.g.
		/// "Category" becomes "Categor" + "ies" = "Categories", and otherwise appends "s"; an empty
		/// name gives "s". Collection style gives "CategoryCollection".
		/// </summary>
		public string GetCollectionName(string name)
		{
			if (this.StronglyTypeNaming == Settings.COLLECTION_NAMING_PLURAL)
			{
				if (name.ToLower().EndsWith("y"))
				{
					return name.Substring(0, name.Length - 1) + "ies";
				}
				else
				{
					return name + "s";
				}
			}
			else if (this.StronglyTypeNaming == Settings.COLLECTION_NAMING_WORD_COLLECION)
			{
				return name + "Collection";
			}
			else
			{
				return name + "s";
			}
		}
    }
}
