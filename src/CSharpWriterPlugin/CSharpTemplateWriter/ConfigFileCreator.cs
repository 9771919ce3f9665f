/*
 * Produces the persistent configuration text. The template entry at
 * //ConfigFileTemplate/persistent is used as a format string, and its {0} placeholder is filled
 * with the connection string from the settings given at construction.
 */
using System;

using Welvevio.DataLayerGenerator.BusinessLayer;

namespace Welvevio.DataLayerGenerator.CSharpWriterPlugin
{
    public sealed class ConfigFileCreator:IPersistentCreator
	{
		#region Private vars
		
        private Template _template;
		
        private Settings _settings;
		
        #endregion

		#region Class constructor
		
        /// <summary>
        /// Both arguments are required. Template is checked first, so when both are null the
        /// exception names template.
        /// </summary>
        public ConfigFileCreator(Settings Settings,Template template)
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
		}

		#endregion
		
        #region IPersistentCreator Members

        public string GetPersistent()
        {
            string content = _template.GetValue("//ConfigFileTemplate/persistent");
            return string.Format(content, _settings.DBConnectionString);
        }
        
        #endregion
	}
}
