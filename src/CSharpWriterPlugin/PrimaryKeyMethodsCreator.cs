/*
 * Builds the constructor and the methods of a primary key class from entries under
 * PrimaryKeyFileTemplate in the template document. Both public methods fill a declaration format
 * with the persistent name as {0} and a field list as {1}. GetFieldsList builds that list by
 * formatting one template fragment for each field that is both generated and an identifier. The
 * constructor joins its assignment fragments with CR LF so each one gets its own line. Each method
 * joins its field fragments with a comma and a space.
 */
using System;
using System.Xml;

using Welvevio.DataLayerGenerator.BusinessLayer;
using Welvevio.DataLayerGenerator.DataLayer.Storages;

namespace Welvevio.DataLayerGenerator.CSharpWriterPlugin
{
    /// <summary>
    /// Creates the constructor and the methods of the primary key class.
    /// </summary>
    public sealed class PrimaryKeyMethodsCreator
    {
        #region Private Fields

        private Template _template;
        private Settings _settings;
        private Table _table;

        #endregion

        public PrimaryKeyMethodsCreator(Settings settings, Table table, Template template)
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

        /// <summary>
        /// Creates the constructor that takes the key of a persistent.
        /// </summary>
        public string CreateConstructorMethod()
        {
            // SelectSingleNode returns null when nothing matches. A template without a
            // constructor, declaration or assignment node therefore fails with a
            // NullReferenceException on the next line.
            XmlNode constructor = _template.Document.SelectSingleNode("//PrimaryKeyFileTemplate/constructor");
            return string.Format(constructor.SelectSingleNode("./declaration").InnerText, _table.PersistentName,
                                 GetFieldsList(constructor.SelectSingleNode("./assignment").InnerText, "\r\n"));
        }

        /// <summary>
        /// Creates the methods of the primary key class.
        /// </summary>
        public string CreateMethods()
        {
            string methods = string.Empty;

            // Declarations come out in the order the method nodes appear in the document, each
            // followed by CR LF. The result therefore ends with a line break, and it is empty when
            // there are no method nodes.
            foreach (XmlNode method in _template.GetList("//PrimaryKeyFileTemplate/methods/method"))
            {
                methods += string.Format(method.SelectSingleNode("./declaration").InnerText, _table.PersistentName,
                                         GetFieldsList(method.SelectSingleNode("./field").InnerText, ", "));
                methods += "\r\n";
            }

            return methods;
        }

        /// <summary>
        /// The separator goes only between matches, so there is none at the start or end. For
        /// example, with fields Id (identifier), Name (not an identifier) and Code (identifier), a
        /// template "{0}" and ", " gives "Id, Code". When no field qualifies, the result is an
        /// empty string.
        /// </summary>
        private string GetFieldsList(string fieldTemplate, string separator)
        {
            string fields = string.Empty;

            foreach (Field field in _table.Fields)
            {
                if (field.Generate && field.Identifier)
                {
                    if (fields.Length > 0)
                        fields += separator;

                    fields += string.Format(fieldTemplate, field.PropertyName);
                }
            }

            return fields;
        }
    }
}
