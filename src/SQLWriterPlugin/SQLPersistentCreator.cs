/*
 * Renders the SQL text for one table. GetPersistent first has a StoredProcedureCreator build the
 * procedures, then fills the template's "//persistent" entry with the table name, the current time
 * and that procedure text.
 */
using System;
using Welvevio.DataLayerGenerator.BusinessLayer;
using Welvevio.DataLayerGenerator.DataLayer.Storages;

namespace Welvevio.DataLayerGenerator.SQLWriterPlugin
{
    public sealed class SQLPersistentCreator : IPersistentCreator
    {

        private Template _template;

        private Table _table;

        private Settings _settings;

        /// <summary>
        /// Null arguments are rejected here, so GetPersistent can use all three without further
        /// checks.
        /// </summary>
        public SQLPersistentCreator(Settings Settings, Table table, Template template)
        {
            if (template == null)
                throw new System.ArgumentNullException("template", "Template is null.");

            if (table == null)
                throw new System.ArgumentNullException("table", "Table is null.");

            if (Settings == null)
                throw new System.ArgumentNullException("Settings ", "Settings is null.");

            _template = template;
            _settings = Settings;
            _table = table;
                     
        }

        public string GetPersistent()
        {

            StoredProcedureCreator cr = new StoredProcedureCreator(_settings, _table, _template);
            string storedProcedures = cr.CreateStoredProcedures();
            
            string Procedurepersistent = _template.GetValue("//persistent");
            // Placeholders {0}, {1} and {2} receive the table name, the local time and the
            // procedures; a placeholder index above 2 makes string.Format throw FormatException.
            return string.Format(Procedurepersistent,_table.TableName, DateTime.Now.ToString(), storedProcedures);
           
        }
    }
}
