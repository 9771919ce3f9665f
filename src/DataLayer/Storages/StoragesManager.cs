/*
 * Keeps the list of known storages and persists it as Storages.xml in the process's current
 * directory. Load reads the file and appends a Storage for each storage element that has a
 * connection child; Save rewrites the whole file from the list's current contents. Being a
 * List<Storage> itself, it lets callers add and remove entries directly between Load and Save.
 */
using System;
using System.Collections.Generic;

using System.IO;
using System.Xml;

namespace Welvevio.DataLayerGenerator.DataLayer.Storages
{
    public sealed class StoragesManager : List<Storage>
    {
        #region Variables

        private const string FILE_NAME = "Storages.xml";
        private const string SELECT_XPATH = "//storage";
        private const string STORAGES = "storages";
        private const string STORAGE = "storage";
        private const string CONNECTION = "connection";

        private string _path;

        #endregion

        #region Constructors

        public StoragesManager()
        {
            // The path is fixed at construction, so later changes to the current directory do not
            // move the file.
            _path = Path.Combine(Environment.CurrentDirectory, FILE_NAME);
        }

        #endregion

        #region Methods

        public void Load()
        {
            // A missing file leaves the list unchanged, and so does an unreadable or malformed
            // one, since the load exception is swallowed below.
            if (!File.Exists(_path))
                return;

            XmlDocument xmlDocument = new XmlDocument();
            // With no resolver, external resources such as DTDs are not fetched while parsing.
            xmlDocument.XmlResolver = null;
            
            try
            {
                xmlDocument.Load(_path);
            }
            catch
            {
                return;
            }

            XmlNodeList nodeList = xmlDocument.SelectNodes(SELECT_XPATH);

            // Entries are appended without clearing, so calling Load twice duplicates them.
            foreach (XmlNode storageNode in nodeList)
            {
                Storage storage = GetStorage(storageNode);

                if (storage != null)
                    Add(storage);
            }
        }

        private Storage GetStorage(XmlNode storageNode)
        {
            string connectionString = null;
            foreach (XmlNode node in storageNode.ChildNodes)
            {
                switch (node.Name)
                {
                    // If a storage element has several connection children the last one wins; one
                    // with none yields null and is skipped by Load.
                    case CONNECTION: connectionString = node.InnerText; break;
                }
            }

            if (connectionString != null)
                return new Storage(connectionString);
            else
                return null;
        }

        #region Save

        public void Save()
        {
            XmlDocument xmlDocument = new XmlDocument();

            XmlElement storagesNode = xmlDocument.CreateElement(STORAGES);
            xmlDocument.AppendChild(storagesNode);

            foreach (Storage storage in this)
            {
                XmlElement storageNode = xmlDocument.CreateElement(STORAGE);
                storagesNode.AppendChild(storageNode);

                XmlElement connectionNode = xmlDocument.CreateElement(CONNECTION);
                storageNode.AppendChild(connectionNode);

                connectionNode.AppendChild(xmlDocument.CreateTextNode(storage.ConnectionString));
            }

            // File.CreateText replaces any existing file, and the output has no XML declaration
            // because none was added to the document.
            using(TextWriter writer = File.CreateText(_path))
            {
                writer.Write(xmlDocument.OuterXml);
            }
        }

        #endregion
        #endregion
    }
}
