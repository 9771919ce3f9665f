/*
 * Builds the C# field declarations for one table as a single string, using a template entry, and
 * then appends relation fields from RelationsCreator. Each column that has Generate set gives two
 * declarations: one named after the column and set to its default value, and a second with the
 * "NonDefault" suffix that always starts as null. Settings supply the name prefix, the naming
 * style and the nullable type text. Declarations are joined with CRLF, and relation fields follow
 * after a blank line.
 */
using System;

using Welvevio.DataLayerGenerator.DataLayer.Storages;
using Welvevio.DataLayerGenerator.DataLayer;
using Welvevio.DataLayerGenerator.BusinessLayer;

using Welvevio.DataLayerGenerator.CSharpWriterPlugin.Properties;

namespace Welvevio.DataLayerGenerator.CSharpWriterPlugin
{
    public sealed class FieldsCreator
    {
        #region Variables

        private Template _template;

        private Table _table;

        private Settings _settings = null;
        #endregion

        #region Constructors

        /// <summary>
        /// The arguments are checked in the order template, table, settings, so a call with several
        /// nulls reports the template first.
        /// </summary>
        public FieldsCreator(Settings settings, Table table, Template template)
        {
            if (template == null)
                throw new ArgumentNullException("template", "Template is null.");

            if(table == null)
                throw new ArgumentNullException("table", "Table is null.");

            if(settings == null)
                throw new ArgumentNullException("settings", "settings is null.");

            _template = template;
            _table = table;
            _settings = settings;
        }
        #endregion

        #region Methods

        public string CreateFields()
        {
            return CreateFields(false);
        }

        /// <summary>
        /// When onlyPK is true, only Identifier columns are emitted and relation fields are left
        /// out entirely.
        /// </summary>
        public string CreateFields(bool onlyPK)
        {
            string fields = string.Empty;

            foreach (Field column in _table.Fields)
            {
                if (column.Generate)
                {
                        if (!onlyPK || column.Identifier)
                        {
                            // The separator goes in only before the second and later columns, so
                            // the result has no leading line break.
                            if (fields.Length > 0)
                                fields += "\r\n";

                            string defaultValue = column.GetDefaultValue();
                            string objDefValue = string.Empty;
                            // GetDefaultValue returns "" for blank defaults, server-evaluated
                            // functions and unmapped bool values, so those columns start as null
                            // here.
                            if (defaultValue == string.Empty)
                                defaultValue = "= null";

                            objDefValue = "= null";

                            string objFieldName = string.Empty;
                            string prefix = _settings.GetFieldPrefix(Resources.LanguageName, column);

                            // The Pascal style takes ObjectFieldName and any other style takes
                            // PropertyName; both are prefixed on the next step.
                            string fName = _settings.CodeStyle == Settings.CODING_STYLE_PASCAL ? column.ObjectFieldName : column.PropertyName;

                            fName = prefix + fName;
                            
                            objFieldName = string.Format("{0}{1}", fName, "NonDefault");

                            // Names are padded to 25 characters to line up the generated columns,
                            // and longer names are kept whole rather than cut. For example, "_id"
                            // becomes "_id" followed by 22 spaces.
                            fName = fName.PadRight(25, ' ');
                            
                            objFieldName = objFieldName.PadRight(25, ' ');
                            // The type text is built with the "{0}?" pattern and padded to 15
                            // characters for alignment.
                            string defType = _settings.TypeConverter.GetFormattedTypeForNodDefault(Resources.LanguageName, column, "{0}?").PadRight(15, ' ');
                            // Template placeholders: {0} is the type, {1} the padded name, {2} the
                            // initialiser and {3} the prefix.
                            fields += string.Format(_template.GetValue("//properties/field"), defType, fName, defaultValue, prefix);
                            fields += "\r\n";
                            fields += string.Format(_template.GetValue("//properties/field"), defType, objFieldName, objDefValue, prefix);
                        }
                }
            }

            if (!onlyPK)
            {
                // Relation fields are produced by a separate creator that shares the same
                // settings, table and template.
                string relationFields = new RelationsCreator(_settings, _table, _template).CreateRelationFields();

                if (relationFields != "")
                    fields = fields + "\r\n" + "\r\n" + relationFields;

            }
            return fields;
        }

        #endregion
    }
}
