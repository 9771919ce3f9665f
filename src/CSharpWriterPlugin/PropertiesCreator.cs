/*
 * Generates C# property declarations for a table's fields from template snippets. CreateProperties
 * walks the fields marked for generation and renders each one through CreateIdentifier or
 * CreateProperty, which build their accessor bodies with CreateGetAccessor and CreateSetAccessor.
 * In full mode it also appends relation and custom relation properties. The joined text is then
 * wrapped in the template's properties region.
 */
using System;

using Welvevio.DataLayerGenerator.BusinessLayer;
using Welvevio.DataLayerGenerator.DataLayer.Storages;

namespace Welvevio.DataLayerGenerator.CSharpWriterPlugin
{
    public sealed class PropertiesCreator
    {

        #region Private vars

        private Template _template;

        private Settings _settings;

        private Table _table;

        #endregion

        #region Class constructor

        public PropertiesCreator(Settings settings, Table table, Template template)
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

        #endregion

        public string CreateProperties()
        {
            return CreateProperties(false);
        }

        public string CreateProperties(bool onlyPK)
        {

            string col = string.Empty;

            foreach (Field field in _table.Fields)
            {
                if (!(field.Generate)) continue;
                    
                // In key-only mode non-identifier fields are dropped; if the table has no
                // identifiers, the region wraps an empty string.
                if (onlyPK && !(field.Identifier)) continue;

                // The separator goes before every entry except the first, which leaves a blank
                // line between properties and none at the start.
                if (col.Length > 0)
                {
                    col += "\r\n\r\n";
                }

                // Identifiers get the identifier rendering only in full mode; in key-only mode
                // every kept field is an identifier and still goes through CreateProperty.
                if (!(onlyPK) && (field.Identifier))
                {
                    col += CreateIdentifier(field);
                }
                else
                {
                    col += CreateProperty(field);
                }

            }

            if (!(onlyPK))
            {
                string relationProperties = new RelationsCreator(_settings, _table, _template).CreateRelationProperties();
                // An empty result adds nothing, so no stray blank lines appear.
                if (relationProperties != "")
                {
                    col += "\r\n\r\n" + relationProperties;
                }

                string customrelationProperties = new CustomRelationsCreator(_settings, _table, _template).CreateRelationProperties();
                if (customrelationProperties != "")
                {
                    col += "\r\n\r\n" + customrelationProperties;
                }

            }

            return string.Format(_template.GetValue("//propertiesRegion"), col);
        }

        private string CreateProperty(Field field)
        {
            string region = _template.GetValue("//properties/property");
            string comment = null;
            string modifier = null;

            // Foreign key fields get a fixed comment and skip the mandatory and length notes built
            // below.
            if (IsForeignKeyInRelation(field))
            {
                modifier = _template.GetValue("//public");
                comment = _template.GetValue("//foreignKeyComment");
            }
            else
            {

                modifier = _template.GetValue("//public");

                string strMandatory = string.Empty;
                string strLengthComment = string.Empty;

                if (!(field.AllowDBNull))
                {
                    strMandatory = _template.GetValue("//mandatoryComment");
                }

                // Only string fields get a length note; for a string column of length 50, the
                // lengthComment pattern is filled with 50.
                if (field.Type == typeof(string))
                {
                    strLengthComment = string.Format(_template.GetValue("//lengthComment"), field.Length);
                }

                // The DB comment pattern takes the description as a fourth slot; otherwise the
                // shorter pattern is used.
                if (field.Description != null)
                {
                    comment = string.Format(_template.GetValue("//propertyDBComment"), field.FieldName, strLengthComment, strMandatory, field.Description);

                }
                else
                {
                    comment = string.Format(_template.GetValue("//propertyComment"), field.FieldName, strLengthComment, strMandatory);
                }


            }

            string setAccessor = CreateSetAccessor(field, string.Empty);

            // Slots: comment, modifier, an empty third slot, the type text from the type converter
            // (given "{0}?" as its pattern), property name, an opening brace, get accessor, set
            // accessor and a closing brace. The braces are passed as arguments so the template can
            // hold them as slots.
            return string.Format(region, comment, modifier, null, _settings.TypeConverter.GetFormattedTypeForNodDefault(Properties.Resources.LanguageName, field, "{0}?"), field.PropertyName, @"{", CreateGetAccessor(field), setAccessor, @"}");
        }

        private string CreateIdentifier(Field field)
        {
            string region = _template.GetValue("//properties/property");
            string comment = null;
            string modifier = null;
            string visibilityPublic = _template.GetValue("//visibility/public");

            // Both branches build the same set accessor; only the comment differs between
            // auto-numbered and other identifiers.
            if (field.AutoNumber)
            {
                comment = _template.GetValue("//autoNumberComment");
                modifier = CreateSetAccessor(field, string.Empty);
            }
            else
            {
                comment = _template.GetValue("//identifierComment");
                modifier = CreateSetAccessor(field, string.Empty);
            }

            string strMandatory = string.Empty;

            // Uses the same property pattern as CreateProperty, with the visibility snippet in the
            // modifier slot and the set accessor built above in the set slot.
            return string.Format(region, comment, visibilityPublic, strMandatory, _settings.TypeConverter.GetFormattedTypeForNodDefault(Properties.Resources.LanguageName, field, "{0}?"), field.PropertyName, @"{", CreateGetAccessor(field), modifier, @"}");
        }

        private string CreateGetAccessor(Field field)
        {

            string prefix = _settings.GetFieldPrefix(Properties.Resources.LanguageName,field);
            // In Pascal style the accessor refers to ObjectFieldName, otherwise to PropertyName;
            // the settings' prefix fills slot 3.
            string name = (_settings.CodeStyle == Settings.CODING_STYLE_PASCAL) ? field.ObjectFieldName : field.PropertyName;
            string region = _template.GetValue("//getAccessor");
            return string.Format(region, "{", name, "}", prefix);

        }

        private string CreateSetAccessor(Field field, string modifier)
        {

            string region = _template.GetValue("//setAccessor");
            string argumentNullException = string.Empty;
            string argumentException = string.Empty;
            string outOfRangeException = string.Empty;
            string prefix = _settings.GetFieldPrefix(Properties.Resources.LanguageName,field);
            string name = (_settings.CodeStyle == Settings.CODING_STYLE_PASCAL) ? field.ObjectFieldName : field.PropertyName;

            // Non-nullable string columns get the null-check snippet; nullable ones do not.
            if ((field.Type == typeof(string)) && !(field.AllowDBNull))
            {
                argumentNullException = _template.GetValue("//argumentNullException");
            }

            // Every string column gets a length check filled with its length and property name;
            // other types get no checks, and the range slot stays empty.
            if (field.Type == typeof(string))
            {
                argumentException = string.Format(_template.GetValue("//argumentException"), field.Length, field.PropertyName);
            }

            return string.Format(region, modifier, "{", argumentNullException, argumentException, name, outOfRangeException, "}", prefix);
        }

        /// <summary>
        /// Reports whether the field is a child field of a relation whose child table is this
        /// table, or a parent field in the weak relations of a relation whose weak table is this
        /// table. Matching is by name, and the first match ends the search.
        /// </summary>
        private bool IsForeignKeyInRelation(Field field)
        {
            foreach (Relation relation in _settings.StorageSchema.Relations)
            {
                if (relation.ChildTable.TableName == _table.TableName)
                {
                    foreach (RelationItem relationItem in relation.Relations)
                    {
                        if (relationItem.ChildField.FieldName == field.FieldName)
                        {
                            return true;
                        }
                    }
                }

                // WeakTable may be null, so it is checked before its name is read.
                if (relation.WeakTable != null && relation.WeakTable.TableName == _table.TableName)
                {
                    foreach (RelationItem relationItem in relation.WeakRelations)
                    {
                        if (relationItem.ParentField.FieldName == field.FieldName)
                        {
                            return true;
                        }
                    }
                }

            }

            return false;
        }

    }
}
