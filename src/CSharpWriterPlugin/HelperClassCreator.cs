/*
 * Returns the source of one helper class. It picks the template entry whose path ends with the
 * text of the given type value, then fills it with the namespace and the current time. The
 * constructor checks the template and the settings for null and stores them with the type.
 */
using System;

using Welvevio.DataLayerGenerator.BusinessLayer;

namespace Welvevio.DataLayerGenerator.CSharpWriterPlugin
{
    public sealed class HelperClassCreator : IPersistentCreator
    {
        #region Private vars

        private Template _template;

        private HelperClassType _type;

        private Settings _settings;

        #endregion

        #region Class constructor

        public HelperClassCreator(Settings Settings, HelperClassType type, Template template)
        {
            if (template == null)
            {
                throw new ArgumentNullException("template", "Template is null.");
            }
            if (Settings == null)
            {
                throw new ArgumentNullException("Settings ", "Settings is null.");
            }

            _template = template;
            _settings = Settings;
            _type = type;
        }

        #endregion

        #region IPersistentCreator Members

        public string GetPersistent()
        {
            // The path segment is whatever _type.ToString() returns, so each distinct type value
            // needs a matching element under HelperClassTemplate.
            string content = _template.GetValue(string.Format("//HelperClassTemplate/{0}", _type));
            // Here {0} is the namespace and {1} is the current local time in the current culture.
            return string.Format(content, _settings.Namespace, DateTime.Now.ToString());
        }

        #endregion
    }
}
