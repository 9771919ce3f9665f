using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Welvevio.DataLayerGenerator.BusinessLayer;
using Welvevio.DataLayerGenerator.DataLayer.Storages;

namespace Welvevio.DataLayerGenerator.CSharpWriterPlugin
{
    /// <summary>
    /// Represents a plug-in that implements the C# writer.
    /// </summary>
    public sealed class WriterPluginImplementor : IWriterPlugin
    {

        #region Generation Methods

        /// <summary>
        /// Must equal the manifest resource name of the embedded template.
        /// GetManifestResourceStream returns null when no resource has this name.
        /// </summary>
        private const string TEMPLATE_NAME = "Welvevio.DataLayerGenerator.CSharpWriterPlugin.XMLs.Welvevio.CSharpWriterPlugin.Template.xml";

        private List<IGeneratedObject> _persistents;

        /// <summary>
        /// Each call loads a new Template from the resource stream, so every generated object gets
        /// its own instance.
        /// </summary>
        private Template LoadTemplate()
        {
            Stream templateStream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(TEMPLATE_NAME);

            return new Template(templateStream);
        }

        /// <summary>
        /// ProcessStorage must run first, because until then _persistents is null.
        /// </summary>
        public void GenerateObjects(Settings settings)
        {
            foreach (IGeneratedObject persistent in _persistents)
            {
                if (persistent.Generate)
                {
                    // GeneratingObject fires before each enabled object. GeneratedObject then
                    // fires exactly once, with the exception if one occurred. A failure does not
                    // stop the remaining objects.
                    OnGeneratingObject(new GeneratingObjectEventArgs(persistent.ID));

                    try
                    {
                        IPersistentCreator persistentCreator = persistent.GetPersistentCreator(_settings, LoadTemplate());
                        string sPersistent = persistentCreator.GetPersistent();

                        // The config file name is used as it stands. Every other object gets ".cs"
                        // appended.
                        string fileName = persistent is ConfigFilePersistent ? persistent.Name : persistent.Name + ".cs";
                        // WriteAllText replaces any existing file with the same name.
                        File.WriteAllText(Path.Combine(settings.OutputDirectoy, fileName), sPersistent);

                        OnGeneratedObject(new GeneratedObjectEventArgs(persistent.ID));
                    }
                    catch (Exception ex)
                    {
                        OnGeneratedObject(new GeneratedObjectEventArgs(persistent.ID, ex));
                    }
                }
            }
        }
        #endregion

        #region IWriterPlugin Members

        public event EventHandler<GeneratingObjectEventArgs> GeneratingObject;

        public event EventHandler<GeneratedObjectEventArgs> GeneratedObject;

        /// <summary>
        /// Gets the name of the writer plug-in.
        /// </summary>
        public string Name
        {
            get { return Properties.Resources.Name; }
        }
        /// <summary>
        /// Gets the description of the plug-in.
        /// </summary>
        public string Description
        {
            get { return Properties.Resources.Description; }
        }
        /// <summary>
        /// Gets a list containing the generated objects.
        /// </summary>
        /// <returns>The list of generated objects.</returns>
        public List<IGeneratedObject> GetObjectsList()
        {
            // Reflects each object's Generate flag at the time of the call.
            List<IGeneratedObject> list = new List<IGeneratedObject>();

            foreach (IGeneratedObject persistent in _persistents)
            {
                if (persistent.Generate)
                {
                    list.Add(persistent);
                }
            }

            return list;
        }

        /// <summary>
        /// Gets the version of the plug-in assembly.
        /// </summary>
        public string Version
        {
            get { return this.GetType().Assembly.GetName().Version.ToString(); }
        }
        /// <summary>
        /// Processes the storage schema.
        /// </summary>
        /// <param name="Settings">The <see cref="Settings"/> that defines the storage model and 
        /// the output settings.</param>
        public void ProcessStorage(Settings Settings)
        {
            // Rebuilds the list from scratch. For each generated table the order is: data-access
            // class, base class, collection, then the primary key class (only when the table has a
            // PK). After the tables come the helpers, the config file and the optional procedures
            // class.
            _persistents = new List<IGeneratedObject>();
            _settings = Settings;

            foreach (Table table in _settings.StorageSchema.Tables)
            {
                if (table.Generate)
                {
                    // This setting skips only the derived data-access class. The base class,
                    // collection and PK class are still produced.
                    if (!_settings.GenerateBaseClassesOnly)
                    {
                        _persistents.Add(new DALFilePersistent(table));
                    }
                    _persistents.Add(new DALBaseFilePersistent(table));
                    _persistents.Add(new CollectionPersistent(table, _settings));
                    if (table.HasPK)
                    {
                        _persistents.Add(new PrimaryKeyPersistent(table));
                    }
                }
            }

            // One helper class for every value of HelperClassType.
            foreach (HelperClassType type in Enum.GetValues(typeof(HelperClassType)))
            {
                _persistents.Add(new HelperClassPersistent(type));
            }
            _persistents.Add(new ConfigFilePersistent());

            if (_settings.GenerateStoredProcedureCSharpClass)
            {
                _persistents.Add(new ProcedurePersistent(_settings.StorageSchema.Procedures));
            }
        }

        /// <summary>
        /// Initializes the settings with the plug-in pre-defined type conversions.
        /// </summary>
        /// <param name="Settings">The settings to be initialized.</param>
        public void InitializeDefaults(ref Settings Settings)
        {
            ProcessStorage(Settings);

            // Each type node needs targetType, prefix and initializer children, or InnerText fails
            // on null. The base type is taken from the node's first attribute by position.
            XmlNodeList nodes = LoadTemplate().Document.SelectNodes("//types/type");

            foreach (XmlNode node in nodes)
            {
                TypeConversionPair pair = new TypeConversionPair(node.Attributes[0].Value, node.SelectSingleNode("./targetType").InnerText);
                pair.Language = Properties.Resources.LanguageName;
                pair.Prefix = node.SelectSingleNode("./prefix").InnerText;
                pair.Initializer = node.SelectSingleNode("./initializer").InnerText;
                // AppendPair ignores pairs already present, so running this again does not add the
                // same defaults twice.
                _settings.TypeConverter.AppendPair(pair);
            }

            // Hands back the plug-in's own Settings instance through the ref parameter.
            Settings = _settings;
        }

        /// <summary>
        /// Deserializes a specified node from the provided XML document.
        /// </summary>
        /// <param name="xml">The root XML document.</param>
        /// <param name="node">The XML node to de deserialized.</param>
        public void Deserialize(XmlDocument xml, XmlNode node)
        {
            _settings.Deserialize(xml, node);
        }
        /// <summary>
        /// Serializes the settings within an XMLDocument.
        /// </summary>
        /// <param name="xml">The XML to be filled with the serialized values.</param>
        /// <param name="node">The node to be serialized.</param>
        public void Serialize(XmlDocument xml, XmlNode node)
        {
            node.AppendChild(_settings.Serialize(xml));
        }
        #endregion

        #region Private Methods

        private void OnGeneratingObject(GeneratingObjectEventArgs e)
        {
            // Skips raising the event when nothing is subscribed.
            if (GeneratingObject != null)
                GeneratingObject(this, e);
        }

        private void OnGeneratedObject(GeneratedObjectEventArgs e)
        {
            if (GeneratedObject != null)
                GeneratedObject(this, e);
        }
        #endregion

        Settings _settings = new Settings();

    }
}
