/*
 * Builds the enumeration of the table's generated fields: one template line per field with
 * Generate set, carrying the property name and the column name, wrapped in the enum body template
 * and preceded by the enum comment block.
 */
using System;
using Welvevio.DataLayerGenerator.BusinessLayer;
using Welvevio.DataLayerGenerator.DataLayer.Storages;


namespace Welvevio.DataLayerGenerator.CSharpWriterPlugin
{
    /// <summary>
    /// Creates the enumeration of the table fields.
    /// </summary>
    public sealed class EnumCreator
    {
        private Template _template;
        private Settings _settings;
        private Table _table;

        public EnumCreator(Settings settings, Table table,Template template)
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
        /// Create Enumerations.
        /// </summary>
        /// <returns></returns>
        public string CreateEnumeration()
        {
            //Add the fields
            string fields = string.Empty;
            foreach(Field field in _table.Fields)
            {
                if(field.Generate)
                {
                    if(fields.Length > 0) fields += "\r\n";

                    // The property name is padded to 25 characters so the column names line up;
                    // PadRight never shortens, so a 30-character name stays whole and pushes its
                    // own line out.
                    fields += string.Format(_template.GetValue("//DALBaseFileTemplate/enum/field"),field.PropertyName.PadRight(25,' '),field.FieldName);
                }
            }
            // The body receives the joined lines as {0} and the persistent name as {1}; with no
            // generated field {0} is empty and the enumeration has no members.
            fields = string.Format(_template.GetValue("//DALBaseFileTemplate/enum/enumBody"), fields, _table.PersistentName);
            // Inserted at position 0 with no separator added, so any line break between comment
            // and body must come from the template text.
            fields = fields.Insert(0,_template.GetValue("//DALBaseFileTemplate/enum/enumComment"));
            return fields;
        }
    }
}
