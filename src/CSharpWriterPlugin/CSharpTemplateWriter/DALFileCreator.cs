/*
 * Builds the persistent data-access text for one table by formatting the template entry at
 * //DALFileTemplate/persistent with table names, the current time and the settings namespace.
 * Arguments are validated once in the constructor and held for each GetPersistent call.
 */
using System;

using Welvevio.DataLayerGenerator.BusinessLayer;
using Welvevio.DataLayerGenerator.DataLayer.Storages;

namespace Welvevio.DataLayerGenerator.CSharpWriterPlugin
{
    public sealed class DALFileCreator:IPersistentCreator
	{
		#region Private variables
		
        /// <summary>
        /// Braces are passed in as format arguments {3} and {4} so the template can emit literal
        /// braces without escaping them as {{ and }}.
        /// </summary>
        public const string OPENING_BRACKETS = "{";
		
        public const string CLOSING_BRACKETS = "}";

		public const string TRUE = "true";

		public const string FALSE = "false";

        private Template _template;
		
        private Table _table;
		
        private Settings _settings;
		
        #endregion

		#region Class constructor
		
        public DALFileCreator(Settings Settings, Table table, Template template)
		{
            if (template == null)
            {
                throw new ArgumentNullException("template", "Template is null.");
            }
            if (table == null)
            {
                throw new ArgumentNullException("table", "Table is null.");
            }
            if (Settings == null)
            {
                throw new ArgumentNullException("Settings ", "Settings is null.");
            }

            _template = template;
            _settings = Settings;
            _table = table;

		}

		#endregion
		
        #region IPersistentCreator Members
		
        public string GetPersistent()
		{

			string content = _template.GetValue("//DALFileTemplate/persistent");

            // Placeholders map as {0} and {6} persistent name, {1} local time, {2} namespace and
            // {5} table name.
            return string.Format(content, _table.PersistentName, DateTime.Now.ToString(),
                                 _settings.Namespace, OPENING_BRACKETS, CLOSING_BRACKETS,
                                _table.TableName, _table.PersistentName);


		}
		
        #endregion
	}
}
