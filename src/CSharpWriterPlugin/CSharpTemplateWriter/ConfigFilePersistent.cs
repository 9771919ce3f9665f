/*
 * Represents the single configuration file output, which has a fixed file name and no backing
 * table; its content comes from a ConfigFileCreator built from the settings and template passed
 * in.
 */
using System;
using Welvevio.DataLayerGenerator.BusinessLayer;

namespace Welvevio.DataLayerGenerator.CSharpWriterPlugin
{
    internal class ConfigFilePersistent : IGeneratedObject
    {

        #region Private vars
        private string _id = Guid.NewGuid().ToString();
        #endregion

        #region Class constructor

        public ConfigFilePersistent()
        {
        }

        #endregion

        #region IGeneratedObject Members

        public bool Generate
        {
            get { return true; }
            // The setter ignores the value, so this output cannot be switched off.
            set { }
        }

        public string ID
        {
            get { return _id; }
        }

        public string Name
        {
            get { return "Welvevio.DataLayer.config"; }
        }

        public IPersistentCreator GetPersistentCreator(Settings Settings, Template template)
        {
            return new ConfigFileCreator(Settings, template);
        }


        #endregion
    }
}
