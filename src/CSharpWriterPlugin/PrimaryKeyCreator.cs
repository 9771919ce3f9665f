/*
 * Renders the primary-key class file for one table. GetPersistent builds the pieces in order:
 * fields (requested with a true flag), properties restricted to identifier fields, then a
 * constructor and methods from one PrimaryKeyMethodsCreator. It then pours them all into the
 * template's primary-key file pattern. All three constructor arguments are required and are
 * null-checked before any of them is stored.
 */
using System;

using Welvevio.DataLayerGenerator.BusinessLayer;
using Welvevio.DataLayerGenerator.DataLayer.Storages;

namespace Welvevio.DataLayerGenerator.CSharpWriterPlugin
{
    public sealed class PrimaryKeyCreator : IPersistentCreator
    {
        #region Private vars

        private Template _template;

        private Table _table;

        private Settings _settings;

        #endregion

        #region Class constructor

        public PrimaryKeyCreator(Settings Settings, Table table, Template template)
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
            string fields = new FieldsCreator(_settings, _table, _template).CreateFields(true);
            // Passing true limits the output to identifier fields and leaves out relation
            // properties.
            string properties = new PropertiesCreator(_settings, _table, _template).CreateProperties(true);

            PrimaryKeyMethodsCreator methodsCreator = new PrimaryKeyMethodsCreator(_settings, _table, _template);

            string constructor = methodsCreator.CreateConstructorMethod();
            string methods = methodsCreator.CreateMethods();

            // The pattern takes positional slots {0} to {6}: the table's PersistentName, the
            // current local time as text, the namespace, fields, constructor, properties and
            // methods. Reordering the arguments would put the generated sections in the wrong
            // places.
            string content = _template.GetValue("//PrimaryKeyFileTemplate/persistent");
            return string.Format(content, _table.PersistentName, DateTime.Now.ToString(),
                                 _settings.Namespace, fields, constructor,
                                 properties, methods);

        }

        #endregion
    }
}
