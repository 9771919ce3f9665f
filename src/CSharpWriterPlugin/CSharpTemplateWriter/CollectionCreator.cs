/*
 * Fills the template's "//CollectionTemplate/persistent" text with values for one table and
 * returns the source of its collection class. The constructor rejects null arguments and stores
 * all three. GetPersistent reads them again on each call, so it can be called repeatedly and
 * always gives a fresh timestamp.
 */
using System;

using Welvevio.DataLayerGenerator.BusinessLayer;
using Welvevio.DataLayerGenerator.DataLayer.Storages;

namespace Welvevio.DataLayerGenerator.CSharpWriterPlugin
{
    public sealed class CollectionCreator : IPersistentCreator
    {
        #region Private vars

        private Template _template;

        private Table _table;

        private Settings _settings;

        #endregion

        #region Class constructor

        public CollectionCreator(Settings Settings, Table table, Template template)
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
            string content = _template.GetValue("//CollectionTemplate/persistent");
            // The placeholders are {0} for the collection name derived by the settings from the
            // persistent name, {1} for the persistent name, {2} for the namespace and {3} for the
            // current local time. The time is formatted with the current culture. A template that
            // uses {4} or a higher index makes string.Format throw a FormatException.
            return string.Format(content, _settings.GetCollectionName(_table.PersistentName), _table.PersistentName,
                                 _settings.Namespace, DateTime.Now.ToString());
        }

        #endregion
    }
}
