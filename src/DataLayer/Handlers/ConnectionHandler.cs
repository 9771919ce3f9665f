using System;
using System.Collections;
using System.Data;
using System.IO;

using System.Data.Common;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Xml;


namespace Welvevio.DataLayerGenerator.DataLayer.Handlers
{
    /// <summary>
    /// Lists SQL Server instances and builds, tests and stores connection strings.
    /// </summary>
    public class ConnectionHandler
    {        
        private DbConnection objConnection;

        /// <summary>
        /// Both statics are created once, at type initialization, for the SqlClient provider; every
        /// call reuses the same enumerator.
        /// </summary>
        static DbProviderFactory _myFactory = DbProviderFactories.GetFactory("System.Data.SqlClient");

        static DbDataSourceEnumerator _instance = _myFactory.CreateDataSourceEnumerator();

        /// <summary>
        /// Starts empty, so ListInstances finds nothing until ListServers has filled it.
        /// </summary>
        static DataTable _instancesTable = new DataTable();

        public static ArrayList ListServers()
        {
            // The enumeration result is kept in the static table so that ListInstances can reuse
            // it.
            _instancesTable = _instance.GetDataSources();

            ArrayList Result = new ArrayList();

            foreach (DataRow row in _instancesTable.Rows)
            {
                // A server with several instances has one row per instance, so it is added only
                // the first time it is seen.
                if (!Result.Contains(row["ServerName"]))
                    Result.Add(row["ServerName"]);
            }

            return Result;
        }

        public static DataTable ListInstances(string servername)
        {
            DataTable Result = new DataTable();

            DataColumn col = new DataColumn();
            col.ColumnName = "InstanceName";

            Result.Columns.Add(col);

            foreach (DataRow row in _instancesTable.Rows)
            {
                // Case-sensitive match on the name exactly as ListServers returned it.
                if (row["ServerName"].ToString().Equals(servername))
                {
                    DataRow newrow = Result.NewRow();
                    // An empty instance name is the default instance. It is shown as "(Local)",
                    // which the connection string builders treat as having no instance suffix.
                    newrow["InstanceName"] = (row["InstanceName"].ToString().Equals(string.Empty) ? "(Local)" : row["InstanceName"].ToString());

                    Result.Rows.Add(newrow);
                }
            }

            return Result;
        }

        /// <summary>
        /// Creates a SQL Connection string from the supplied parameters.
        /// </summary>
        /// <param name="ServerName">The name of the server.</param>
        /// <param name="InstanceName">The name of the instance.</param>
        /// <param name="InitialCatalog">The database name.</param>
        /// <param name="UserName">The username if InetegratedSecurity = false.</param>
        /// <param name="UserPassword">The userpassword if InetegratedSecurity = false.</param>
        /// <param name="InetegratedSecurity">True if the user should be connected through Windows Authentification.</param>
        /// <returns>A SQL Client connection string with pooling enabled.</returns>
        public static string BuildConnectionString(string ServerName, string InstanceName, string InitialCatalog, string UserName, string UserPassword, bool InetegratedSecurity)
        {
            SqlConnectionStringBuilder Result = new SqlConnectionStringBuilder();

            Result.DataSource = ServerName;

            // InstanceName must not be null, because Trim would throw.
            InstanceName = InstanceName.Trim();
            // Empty, "local" or "(local)", in any case, means the default instance. Example:
            // "DBSRV" with "SQLEXPRESS" gives "DBSRV\SQLEXPRESS", and "DBSRV" with "(Local)" gives
            // "DBSRV".
            if (InstanceName != "" && InstanceName.ToLower() != "local" && InstanceName.ToLower() != "(local)")
            {
                Result.DataSource += "\\" + InstanceName;
            }

            if (InetegratedSecurity)
            {
                // With SSPI no user name or password is written to the string.
                Result["Integrated Security"] = "SSPI";
            }
            else
            {
                Result["User ID"] = UserName;
                Result["Password"] = UserPassword;
            }

            // When the catalog is empty the key is left out.
            if (InitialCatalog != string.Empty)
                Result["Initial Catalog"] = InitialCatalog;

            Result.Pooling = true;

            return Result.ConnectionString;
        }

        /// <summary>
        /// Returns a string used to connect to an MSSQL Database.
        /// </summary>
        /// <param name="ServerName">The name of the server.</param>
        /// <param name="InstanceName">The name of the instance (SQLExpress etc).</param>
        /// <param name="InitialCatalog">The database name.</param>
        /// <param name="UserName">The username if InetegratedSecurity = false.</param>
        /// <param name="UserPassword">The userpassword if InetegratedSecurity = false.</param>
        /// <param name="InetegratedSecurity">True if the user should be connected through Windows Authentification.</param>
        /// <returns>A string to connect to a MSSQL Database.</returns>        
        public static string GetConnectionString(string ServerName, string InstanceName, string InitialCatalog, string UserName, string UserPassword, bool InetegratedSecurity)
        {
            // Same rules as BuildConnectionString, but for the sqloledb OLE DB provider and
            // without a pooling setting.
            OleDbConnectionStringBuilder Result = new OleDbConnectionStringBuilder();

            Result.Provider = "sqloledb";

            Result.DataSource = ServerName;

            InstanceName = InstanceName.Trim();
            if (InstanceName != "" && InstanceName.ToLower() != "local" && InstanceName.ToLower() != "(local)")
            {
                Result.DataSource += "\\" + InstanceName;
            }

            if (InetegratedSecurity)
            {
                Result["Integrated Security"] = "SSPI";
            }
            else
            {
                Result["User ID"] = UserName;
                Result["Password"] = UserPassword;
            }
            if (InitialCatalog != string.Empty)
                Result["Initial Catalog"] = InitialCatalog;

            return Result.ConnectionString;
        }

        /// <summary>
        /// One connection shared by every TestConnectionString call.
        /// </summary>
        static private OleDbConnection _OleDbConnection = new OleDbConnection();
        public static string CurrentConnectionString = string.Empty;

        /// <summary>
        /// Test is a connection can be made to the MSSQL Database using the supplied connectionstring.
        /// </summary>
        /// <param name="ConnectionString">The connectionstring used to connect to a MS SQL Database.</param>
        /// <returns>String.Empty if the connection could be made, otherwise a string with the error message.</returns>
        public static string TestConnectionString(string ConnectionString, ref OleDbConnection CurrOleDbConnection)
        {
            try
            {
                // A connection string can only be changed while the connection is closed. Close
                // does nothing on a connection that is already closed.
                _OleDbConnection.Close();
                _OleDbConnection.ConnectionString = ConnectionString;
                _OleDbConnection.Open();

                // The caller receives the shared instance itself, so the next test closes it. On
                // failure the ref argument and CurrentConnectionString keep their earlier values,
                // although the shared connection has already been closed and given the new string.
                CurrOleDbConnection = _OleDbConnection;
                CurrentConnectionString = ConnectionString;

                return "";
            }
            catch (Exception exp)
            {
                return exp.Message;
            }
        }

        /// <summary>
        /// Adds the connection string to the storages file.
        /// </summary>
        /// <returns>String.Empty if the connection string was saved, otherwise a string with the error message.</returns>
        public static string AddConnectionStringToXML(string ConnectionString)
        {
            // Empty input counts as success and writes nothing. Null throws here, outside the try.
            if (ConnectionString.Equals(string.Empty)) return "";

            // Resolved against the process's current working directory.
            string XMLPath = Path.Combine(Environment.CurrentDirectory, "Storages.xml");

            // Seeds an empty root so that Load finds a document element. Errors here throw instead
            // of being returned as a message.
            if (!File.Exists(XMLPath))
            {
                using (TextWriter w = File.AppendText(XMLPath))
                {
                    w.WriteLine("<storages></storages>");
                }
            }

            try
            {
                //Open the storages file, append a storage element holding the connection and save it
                XmlDocument objXmlDocument = new XmlDocument();
                // No external resources are resolved while loading.
                objXmlDocument.XmlResolver = null;
                objXmlDocument.Load(XMLPath);

                XmlNode storagesNode = objXmlDocument.DocumentElement;

                XmlElement storageNode = objXmlDocument.CreateElement("storage");
                // There is no duplicate check, so saving the same string twice adds two storage
                // elements.
                storagesNode.AppendChild(storageNode);

                XmlElement connectionNode = objXmlDocument.CreateElement("connection");
                storageNode.AppendChild(connectionNode);

                // As a text node, characters such as & and < are escaped on save.
                connectionNode.AppendChild(objXmlDocument.CreateTextNode(ConnectionString));

                objXmlDocument.Save(XMLPath);

                return "";
            }
            catch (Exception exp)
            {
                return exp.Message;
            }
        }

    }

}
