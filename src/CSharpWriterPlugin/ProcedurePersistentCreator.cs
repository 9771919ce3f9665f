/*
 * Builds the source text of a class of stored-procedure wrapper methods from XML template
 * fragments. GetPersistent first calls GetStoredProcedureMethods, which walks the procedures of
 * the settings' storage schema and calls GetStoredProcedureMethod for each one marked Generate.
 * Each method is assembled from a variables block, one body line per parameter, an execution
 * statement and a return value, wrapped in a declaration and preceded by a comment block. The
 * joined methods then fill the persistent template together with a timestamp and the namespace.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Xml;

using Welvevio.DataLayerGenerator.DataLayer.Storages;
using Welvevio.DataLayerGenerator.BusinessLayer;

using Welvevio.DataLayerGenerator.CSharpWriterPlugin.Properties;

namespace Welvevio.DataLayerGenerator.CSharpWriterPlugin
{
    public sealed class ProcedurePersistentCreator : IPersistentCreator
    {

        #region Variables

        private Template _template = null;
        private List<StoredProcedure> _procedures = null;
        private Settings _settings;

        #endregion


        #region Constructors

        /// <summary>
        /// All three arguments are required; a null one throws ArgumentNullException before any
        /// field is set.
        /// </summary>
        public ProcedurePersistentCreator(Settings Settings, List<StoredProcedure> procedures, Template template)
        {
            if (template == null)
                throw new ArgumentNullException("template", "Template is null.");

            if(procedures == null)
                throw new ArgumentNullException("procedures", "Procedures is null.");

            if (Settings == null)
                throw new ArgumentNullException("Settings ", "Settings is null.");

            _template = template;
            _settings = Settings;
            _procedures = procedures;
        }

        #endregion


        #region Methods

        public string GetPersistent()
        {
            string procedureMethods = GetStoredProcedureMethods();

            string persistent = _template.GetValue("//ProcedureClassTemplate/persistent");
            // The persistent template gets {0} as the current time in the current culture's
            // format, {1} as the namespace and {2} as the method text, so any literal brace in it
            // must be doubled or string.Format throws FormatException.
            persistent = string.Format(persistent, DateTime.Now.ToString(), _settings.Namespace, procedureMethods);

            return persistent;
        }

        private string GetStoredProcedureMethods()
        {
            string procedureMethod = string.Empty;

            StringBuilder methods = new StringBuilder();

            StoredProcedure proc = null;
            // Looping by index lets the last schema position be recognised: a separator follows a
            // method unless x is the final index, so if the last procedure is not generated, the
            // method before it still gets a trailing "\r\n".
            for (int x = 0; x < _settings.StorageSchema.Procedures.Count; x++)
            {
                proc = _settings.StorageSchema.Procedures[x];
                if (proc.Generate)
                {
                    procedureMethod = GetStoredProcedureMethod(_settings.StorageSchema.Procedures[x]);
                    methods.Append(procedureMethod);

                    if (x < (_settings.StorageSchema.Procedures.Count - 1))
                        methods.Append("\r\n");
                }
            }

            return methods.ToString();
        }

        private string GetStoredProcedureMethod(StoredProcedure procedure)
        {
            string procedureMethod = string.Empty;
            string methodName = string.Empty;

            string methodParams = string.Empty, documentation = string.Empty; 
            string methodBody = string.Empty;

            // Each piece is read by a relative XPath under this node; a missing piece gives null
            // from SelectSingleNode and a NullReferenceException on InnerText.
            XmlNode methodTemplate = _template.Document.SelectSingleNode("//ProcedureClassTemplate/method");
            methodBody += methodTemplate.SelectSingleNode("./body/variables").InnerText;
            methodBody += "\r\n";

            ProcedureParam param = null;
            for (int x = 0; x < procedure.Parameters.Count; x++)
            {
                param = procedure.Parameters[x];
                // Input parameters add to the signature, the parameter documentation and the body;
                // output parameters add only a body line, so they never appear in the method
                // signature.
                if (!param.IsOut)
                {
                    // A comma goes only between parameters, e.g. inputs a and b give "{a}, {b}"
                    // after template formatting.
                    if (methodParams != string.Empty)
                        methodParams += ", ";
                    
                    methodParams += string.Format(methodTemplate.SelectSingleNode("./body/methodParameter").InnerText, param.MethodParamName);
                    
                    if(documentation != "")
                        documentation += "\r\n";

                    documentation += string.Format(methodTemplate.SelectSingleNode("./inputparameterComment").InnerText, param.MethodParamName, param.ParamType);

                    methodBody += string.Format(methodTemplate.SelectSingleNode("./body/inputParameter").InnerText, param.MethodParamName);
                }
                else
                {
                    methodBody += string.Format(methodTemplate.SelectSingleNode("./body/outputParameter").InnerText, param.MethodParamName);
                }

                methodBody += "\r\n";
            }

            // With no input parameters the documentation slot still gets a bare "\t\t///" line
            // rather than empty text.
            if (documentation == string.Empty)
                documentation = "\t\t///";

            methodBody += string.Format(methodTemplate.SelectSingleNode("./body/executionStatement").InnerText, procedure.Name);
            methodBody += methodTemplate.SelectSingleNode("./body/returnValue").InnerText;

            // The declaration template takes {0} as the method name, {1} as the parameters and {2}
            // as the body; the comment block is then inserted at position 0 so it comes before the
            // declaration, with {0} name, {1} documentation and {2} timestamp.
            procedureMethod = string.Format(methodTemplate.SelectSingleNode("./body/declaration").InnerText, procedure.PersistentName, methodParams, methodBody);
            procedureMethod = procedureMethod.Insert(0, string.Format(methodTemplate.SelectSingleNode("./comments").InnerText, procedure.PersistentName, documentation, DateTime.Now.ToString()));
            // Together with the separator added in GetStoredProcedureMethods, consecutive methods
            // end up with an empty line between them.
            procedureMethod += "\r\n";

            return procedureMethod;
        }

        #endregion

    }
}
