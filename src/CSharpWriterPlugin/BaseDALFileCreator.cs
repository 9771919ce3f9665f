/*
 * Builds the source text of the base data access class for one table by running five section
 * builders (fields, properties, constructors, methods, enumeration) over the same settings, table
 * and template, then filling the template's persistent skeleton with their output. The constructor
 * rejects a null template, table or settings, so the later steps use all three without further
 * checks. GetPersistent creates new builders on each call, so every call rebuilds the text from
 * the current table and stamps the current local time. GetRights turns the table's access flags
 * into a rights clause whose words all come from the template.
 */
using System;
using Welvevio.DataLayerGenerator.BusinessLayer;
using Welvevio.DataLayerGenerator.CSharpWriterPlugin.Properties;
using Welvevio.DataLayerGenerator.DataLayer.Storages;

namespace Welvevio.DataLayerGenerator.CSharpWriterPlugin
{
    /// <summary>
    /// Creates the base data access class file.
    /// </summary>
    public sealed class BaseDALFileCreator : IPersistentCreator
    {
        /// <summary>
        /// Passed to the skeleton as arguments {3} and {4}, so the template can write code braces
        /// as placeholders instead of escaping them for String.Format.
        /// </summary>
        public const string OPENING_BRACKETS = "{";
        public const string CLOSING_BRACKETS = "}";
        public const string TRUE = "true";
        public const string FALSE = "false";

        #region Private Fields

        private Template _template;

        #endregion
        #region Table Field


        private Table _table;
        private Settings _settings;

        #endregion

        /// <summary>
        /// The checks run in the order template, table, settings, and the first null found decides
        /// which ArgumentNullException is thrown.
        /// </summary>
        public BaseDALFileCreator(Settings Settings, Table table, Template template)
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

        /// <summary>
        /// Gets the persistent string.
        /// </summary>
        /// <returns></returns>
        public string GetPersistent()
        {

            // The five sections are built before the skeleton is read and become arguments {7} to
            // {11} of the format call below.
            string fields = new FieldsCreator(_settings, _table, _template).CreateFields();
            string properties = new PropertiesCreator(_settings, _table, _template).CreateProperties();
            string constructors = new ConstructorsCreator(_settings, _table, _template).CreateConstructors();
            string methods = new MethodsCreator(_settings, _table, _template).CreateMethods();
            string enumerations = new EnumCreator(_settings, _table, _template).CreateEnumeration();

            // The skeleton may use placeholders {0} to {11} only, since a higher index makes
            // String.Format throw FormatException; {0} and {6} both carry the persistent name.
            String persistent = _template.GetValue("//DALBaseFileTemplate/persistent");
            return String.Format(persistent,
                // {0}  - Persistent Type name
                _table.PersistentName,
                // {1}  - date/time 
                DateTime.Now.ToString(),
                // {2}  - namespace
                _settings.Namespace,
                // {3}  - opening bracket
                OPENING_BRACKETS,
                // {4}  - closing bracket
                CLOSING_BRACKETS,
                // {5}  - TableName
                _table.TableName,
                // {6}  - Persistent Type name
                _table.PersistentName,
                // {7}  - fields  
                fields,
                // {8}  - Constructors
                constructors,
                // {9}  - Class Properties
                properties,
                // {10} - Methods
                methods,
                // {11} - Enumeration
                enumerations
                );
        }
        /// <summary>
        /// Returns an empty string when the table has every right, so no clause is written;
        /// otherwise it starts with ", R = ", where R is the template's rights text, and appends
        /// the template word for each set flag in the order Delete, Insert, Load, Update, joined by
        /// " |". Example: Delete and Load set gives ", R = " + delete + " |" + load.
        /// </summary>
        private string GetRights()
        {
            if (_table.Rights == PersistentRights.All)
            {
                return string.Empty;
            }

            string rights = string.Format(
                                ", {0} = ", _template.GetValue("//rights"));

            // Despite its name, first becomes true once any flag has been appended; it chooses the
            // separator and, if still false at the end, the fallback word.
            bool first = false;

            if ((_table.Rights & PersistentRights.Delete) != 0)
            {
                rights += _template.GetValue("//persistentRights/delete");
                first = true;
            }
            if ((_table.Rights & PersistentRights.Insert) != 0)
            {
                if (first)
                {
                    rights += " |";
                }
                rights += _template.GetValue("//persistentRights/insert");
                first = true;
            }
            if ((_table.Rights & PersistentRights.Load) != 0)
            {
                if (first)
                {
                    rights += " |";
                }
                rights += _template.GetValue("//persistentRights/load");
                first = true;
            }
            if ((_table.Rights & PersistentRights.Update) != 0)
            {
                if (first)
                {
                    rights += " |";
                }

                rights += _template.GetValue("//persistentRights/update");
                first = true;
            }

            // Reached when none of the four flags is set, so the clause still ends with a value,
            // the template's none word.
            if (!first)
            {
                rights += _template.GetValue("//persistentRights/none");
            }

            return rights;
        }

    }
}
