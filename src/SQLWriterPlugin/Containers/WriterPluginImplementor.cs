/*
 * Turns the tables of a storage schema into SQL scripts and, depending on the settings, writes
 * them to files and runs them against a SQL Server database. ProcessStorage, also called by
 * InitializeDefaults, must run first: it stores the settings and wraps every table marked for
 * generation, filling the list that GenerateObjects and GetObjectsList walk. GenerateObjects
 * builds each script from the embedded XML template, then saves and executes it, raising
 * GeneratingObject before and GeneratedObject after each object, with the exception attached on
 * failure. Serialize and Deserialize pass straight through to the stored settings.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Xml;
using Welvevio.DataLayerGenerator.BusinessLayer;
using System.Data.SqlClient;



namespace Welvevio.DataLayerGenerator.SQLWriterPlugin
{
    /// <summary>
    /// Represents a plug-in that implements the SQL writer.
    /// </summary>
    public sealed class WriterPluginImplementor : IWriterPlugin
    {
        
        #region Generation Methods

        /// <summary>
        /// Filled only by ProcessStorage; until then it is null, and GenerateObjects and
        /// GetObjectsList throw when they walk it.
        /// </summary>
        private List<IGeneratedObject> _persistents;
        /// <summary>
        /// The object name goes into the placeholder, e.g. "Customers" gives "Customers.sql".
        /// </summary>
        private const string GENERATED_FILE_NAME= "{0}.sql";

        
        private string TemplateDirectory
        {
            get
            {
                // Points at an "XMLs" folder beside the plug-in assembly on disk.
                return Path.Combine(
                    Path.GetDirectoryName(Assembly.GetAssembly(this.GetType()).Location), @"XMLs");
            }
        }

        /// <summary>
        /// Runs a script batch by batch, splitting at lines that hold only "GO" and surrounding
        /// whitespace, all over one new connection that is closed afterwards.
        /// </summary>
        private void CreateProcedures(string script)
        {

            SqlCommand command = new SqlCommand();

            try
            {

                command.Connection = new SqlConnection(_settings.DBConnectionString);

                command.Connection.Open();

                int separatorIndex = 0;

                while (script != "")
                {

                    // The match is case-sensitive, so a line reading "go" is not a separator and
                    // stays inside the batch.
                    Match separator = Regex.Match(script, @"^\s*GO\s*$", RegexOptions.Multiline);
                    // Without a separator the whole remaining script is the last batch; the failed
                    // match has length zero, so the next Substring leaves an empty script and the
                    // loop ends.
                    separatorIndex = separator.Success ? separator.Index : script.Length;

                    command.CommandText = script.Substring(0, separatorIndex).Trim();

                    command.ExecuteNonQuery();

                    // Tracing "A\nGO\nB": GO is found at index 2, "A" runs, the rest trims to "B",
                    // which then runs as the final batch.
                    script = script.Substring(separatorIndex + separator.Length).Trim();

                }

 

            }
            finally
            {
                // Closes the connection whether the batches succeeded or one threw; an exception
                // from ExecuteNonQuery still propagates after this runs.
                if ((command != null) && (command.Connection != null))
                {
                    if (command.Connection.State != ConnectionState.Closed)
                    {
                        command.Connection.Close();
                    }
                    command.Connection = null;
                }
                command = null;

            }

        }

        /// <summary>
        /// The file mode comes from the stored settings, while the output directory comes from the
        /// argument.
        /// </summary>
        private void WritePersistentFile(string persistent, Settings settings,string persistentName)
        {
            string filePath = "";
            
            if (!_settings.CreateSingleSQLFile)
            {
                filePath = Path.Combine(settings.OutputDirectoy, string.Format(GENERATED_FILE_NAME, persistentName));
                
                // In per-object mode an existing file stops that object with an exception, which
                // GenerateObjects reports through GeneratedObject.
                if (File.Exists(filePath))
                    throw  new NotSupportedException("File already exists. Please delete the existing file frist.");
                
            }
            else
            {
                // In single-file mode every object is appended to SQLScript.sql in the output
                // directory.
                filePath = Path.Combine(settings.OutputDirectoy, string.Format(GENERATED_FILE_NAME, "SQLScript"));
            }

                using (TextWriter tw = File.AppendText(filePath))
                {
                    
                    tw.WriteLine(persistent); 
                }

             

        }

        public void GenerateObjects(Settings settings)
        {
            // The single file holds the scripts of this run only
            if (_settings.SaveStoredProcedureSQLFile && _settings.CreateSingleSQLFile)
            {
                // File.Delete does nothing when the file is missing, so a first run needs no
                // check.
                File.Delete(Path.Combine(settings.OutputDirectoy, string.Format(GENERATED_FILE_NAME, "SQLScript")));
            }

            foreach (IGeneratedObject persistent in _persistents)
            {
                if (persistent.Generate)
                {
                    OnGeneratingObject(new GeneratingObjectEventArgs(persistent.ID));

                    try
                    {
                        // The template is reloaded from the embedded resource for every object, so
                        // each creator gets a fresh Template.
                        Stream templateStream = System.Reflection.Assembly.GetExecutingAssembly().
                        GetManifestResourceStream("Welvevio.DataLayerGenerator.SQLWriterPlugin.XMLs.Welvevio.SQLWriterPlugin.Template.xml");


                        Template template = new Template(templateStream);
                        
                        IPersistentCreator persistentCreator = persistent.GetPersistentCreator(_settings,template);
                        string sPersistent = persistentCreator.GetPersistent();

                        if (_settings.SaveStoredProcedureSQLFile)
                        {
                           WritePersistentFile(sPersistent, settings, persistent.Name); 
                        }
                        
                        // Saving and executing are independent flags; with both off, the script is
                        // built and then discarded.
                        if (_settings.GenerateStoredProcedure)
                        {
                            CreateProcedures(sPersistent);
                        }

                        OnGeneratedObject(new GeneratedObjectEventArgs(persistent.ID));
                    }
                    catch (Exception ex)
                    {
                        // A failure is reported with its exception and the loop moves on to the
                        // next object.
                        OnGeneratedObject(new GeneratedObjectEventArgs(persistent.ID, ex));
                    }

                }//if
            }//foreach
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
            // Returns a new list, so callers can change it without touching the internal list.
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
            // Rebuilds the list on every call, so objects from an earlier schema are dropped.
            _persistents = new List<IGeneratedObject>();
            _settings = Settings;

            foreach (DataLayer.Storages.Table table in _settings.StorageSchema.Tables)
            {
                if (table.Generate)
                {
                    _persistents.Add(new SQLPersistent(table));
                }
            }
        }

        /// <summary>
        /// Initializes the settings with the plug-in pre-defined type conversions.
        /// </summary>
        /// <param name="Settings">The settings to be initialized.</param>
        public void InitializeDefaults(ref Settings Settings)
        {
            // Sets _settings and the object list before the type pairs are added to those
            // settings.
            ProcessStorage(Settings);

            Stream templateStream = System.Reflection.Assembly.GetExecutingAssembly().
                GetManifestResourceStream("Welvevio.DataLayerGenerator.SQLWriterPlugin.XMLs.Welvevio.SQLWriterPlugin.Template.xml");

            Template templateObject = new Template(templateStream);

            XmlNodeList nodes = templateObject.Document.SelectNodes("//types/type");

           foreach(XmlNode node in nodes)
           {
               // The source type is the value of the first attribute of each type node, whatever
               // its name.
               string sourceType = node.Attributes[0].Value;
               string targetType = node.SelectSingleNode("./targetType").InnerText ;

               TypeConversionPair pair = new TypeConversionPair(sourceType, targetType);
                pair.Language = Properties.Resources.LanguageName;
                _settings.TypeConverter.AppendPair(pair);

                // Passes the stored settings back through the ref argument; with no type nodes,
                // the argument is not reassigned.
                Settings = _settings;
                
           }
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
            if (GeneratingObject != null)
                GeneratingObject(this, e);
        }

        private void OnGeneratedObject(GeneratedObjectEventArgs e)
        {
            if (GeneratedObject != null)
                GeneratedObject(this, e);
        }        
        #endregion

        /// <summary>
        /// Starts as a new Settings, so Serialize and Deserialize have an object to work on before
        /// ProcessStorage replaces it.
        /// </summary>
        Settings _settings = new Settings();
       
    }
}
