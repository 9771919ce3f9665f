/*
 * Lets the user pick a SQL Server database, either from saved connection strings or by building
 * one from server, instance, catalog and optional credentials, then test it and move on to table
 * selection or code generation. Every input handler writes the candidate string into
 * labelConnectionString. Clicking or changing a control in one group switches the pair of radio
 * buttons to that group. The test button opens the shared _connection through ConnectionHandler,
 * saves a new string to the stored list, reloads _manager and loads the schema into
 * _StorageSchema. The navigation handlers require that connection to be open, copy the label text
 * into _settings and hide this form.
 */
using System;
using System.Windows.Forms;
using Welvevio.DataLayerGenerator.DataLayer.Handlers;

namespace Welvevio.DataLayerGenerator.UI
{
    public partial class PickDatabase : FormBase
    {

        public PickDatabase()
        {
            InitializeComponent();

            // Application.ProductVersion is read from the assembly's version information, so the
            // label follows the built version.
            lblVersion.Text = "Version " + Application.ProductVersion;
        }

        /// <summary>
        /// Gate used before leaving this form: it returns true only when _connection exists and is
        /// in the Open state. A null connection and a connection that is not open both show the
        /// same message and return false.
        /// </summary>
        private bool CheckConnection()
        {
            if (_connection != null)
            {
                if (_connection.State != System.Data.ConnectionState.Open)
                {
                    MessageBox.Show("Please set up the database connection before proceeding", "Connection Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);

                    return false;
                }
            }
            else
            {
                MessageBox.Show("Please set up the database connection before proceeding", "Connection Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);

                return false;
            }
            return true;
        }

        private void DatabindConnectionBuilder()
        {
            // Binding the server list can change the selected server and fire the builder
            // handlers; instances are then listed for whatever server text the combo shows after
            // binding.
            cboServers.DataSource = ConnectionHandler.ListServers();

            ListInstances(cboServers.Text);

        }

        /// <summary>
        /// Replaces the instance combo's data with ConnectionHandler's table for the given server,
        /// displayed by its InstanceName column. DisplayMember is set before DataSource, so the
        /// items use that column from the first bind.
        /// </summary>
        private void ListInstances(string servername)
        {
            System.Data.DataTable instanceTable = ConnectionHandler.ListInstances(servername);

            cboInstances.DisplayMember = "InstanceName";

            cboInstances.DataSource = instanceTable;

        }

        /// <summary>
        /// Collects the distinct ServerName values of the table in row order; for example, rows A,
        /// B, A give [A, B]. Contains compares with object equality.
        /// </summary>
        private System.Collections.ArrayList ListServers(System.Data.DataTable table)
        {
            System.Collections.ArrayList servers = new System.Collections.ArrayList();

            foreach (System.Data.DataRow row in table.Rows)
            {
                if (!servers.Contains(row["ServerName"]))
                {
                    servers.Add(row["ServerName"]);
                }
            }
            return servers;
        }

        /// <summary>
        /// Rebuilds the saved-connections list from _manager by index. The items are the Storage
        /// objects themselves, shown through the designer's DisplayMember of connectionString.
        /// </summary>
        private void DatabindStorages(bool selectFirst)
        {
            comboBoxSavedConnections.Items.Clear();

            for (int i = 0; i < _manager.Count; i++)
            {
                DataLayer.Storages.Storage storage = _manager[i];
                comboBoxSavedConnections.Items.Add(storage);
            }

            // After Clear nothing is selected, so when selectFirst is set and at least one entry
            // is stored, the first entry is selected. This fires SelectedIndexChanged and switches
            // the form to connection-string mode.
            if (selectFirst && comboBoxSavedConnections.SelectedIndex == -1 && comboBoxSavedConnections.Items.Count > 0)
            {
                comboBoxSavedConnections.SelectedIndex = 0;
            }

        }

        private void FillSettings()
        {
            // Navigation calls this just before opening the next form, copying the label's
            // candidate string into the shared settings.
            _settings.DBConnectionString = labelConnectionString.Text;
        }

        private void PickDatabase_Load(object sender, EventArgs e)
        {
            // The splash stays up while stored connections and servers load, and the finally
            // closes it even if loading throws.
            SplashScreen splash = new SplashScreen();
            try
            {
                splash.Show(this);
                // Integrated security is the starting mode, so the credential boxes start disabled
                // to match the unchecked box.
                cbxDontUseIntegrated.Checked = false;
                textBoxUserName.Enabled = false;
                textBoxPassword.Enabled = false;

                // _manager is created and loaded only when it is null; an existing manager is
                // reused as is.
                if (_manager == null)
                {
                    _manager = new DataLayer.Storages.StoragesManager();
                    _manager.Load();
                }

                DatabindStorages(true);

                DatabindConnectionBuilder();
            }
            finally
            {
                if (splash != null) splash.Close();
            }

        }

        #region Connection builder events

        /// <summary>
        /// Instances are re-listed for the new server before the string is rebuilt, so
        /// cboInstances.Text reflects the new server's list.
        /// </summary>
        private void cboServers_SelectedIndexChanged(object sender, EventArgs e)
        {
            rdbConnectionBuilder.Checked = true;

            ListInstances(cboServers.Text);

            labelConnectionString.Text = ConnectionHandler.BuildConnectionString(cboServers.Text, cboInstances.Text, txtCatalog.Text, textBoxUserName.Text, textBoxPassword.Text, !cbxDontUseIntegrated.Checked);

        }

        private void cboInstances_SelectedIndexChanged(object sender, EventArgs e)
        {
            rdbConnectionBuilder.Checked = true;

            labelConnectionString.Text = ConnectionHandler.BuildConnectionString(cboServers.Text, cboInstances.Text, txtCatalog.Text, textBoxUserName.Text, textBoxPassword.Text, !cbxDontUseIntegrated.Checked);
        }

        /// <summary>
        /// Mouse clicks on builder controls only switch the mode; the rdbConnectionBuilder handler
        /// rebuilds the string when the radio's value actually changes.
        /// </summary>
        private void txtCatalog_MouseClick(object sender, MouseEventArgs e)
        {
            rdbConnectionBuilder.Checked = true;
        }

        private void txtCatalog_TextChanged(object sender, EventArgs e)
        {
            labelConnectionString.Text = ConnectionHandler.BuildConnectionString(cboServers.Text, cboInstances.Text, txtCatalog.Text, textBoxUserName.Text, textBoxPassword.Text, !cbxDontUseIntegrated.Checked);
        }

        private void cboServers_MouseClick(object sender, MouseEventArgs e)
        {
            rdbConnectionBuilder.Checked = true;
        }

        private void cboInstances_MouseClick(object sender, MouseEventArgs e)
        {
            rdbConnectionBuilder.Checked = true;
        }

        private void textBoxUserName_MouseClick(object sender, MouseEventArgs e)
        {
            rdbConnectionBuilder.Checked = true;
        }

        private void textBoxPassword_MouseClick(object sender, MouseEventArgs e)
        {
            rdbConnectionBuilder.Checked = true;
        }

        private void textBoxUserName_TextChanged(object sender, EventArgs e)
        {
            labelConnectionString.Text = ConnectionHandler.BuildConnectionString(cboServers.Text, cboInstances.Text, txtCatalog.Text, textBoxUserName.Text, textBoxPassword.Text, false);
        }

        private void textBoxPassword_TextChanged(object sender, EventArgs e)
        {
            labelConnectionString.Text = ConnectionHandler.BuildConnectionString(cboServers.Text, cboInstances.Text, txtCatalog.Text, textBoxUserName.Text, textBoxPassword.Text, false);
        }

        /// <summary>
        /// Enables the user name and password boxes only while integrated security is turned off,
        /// then rebuilds the string with the new security flag.
        /// </summary>
        private void cbxDontUseIntegrated_CheckedChanged(object sender, EventArgs e)
        {
            rdbConnectionBuilder.Checked = true;

            if (cbxDontUseIntegrated.Checked == true)
            {
                textBoxUserName.Enabled = true;
                textBoxPassword.Enabled = true;
            }
            else
            {
                textBoxUserName.Enabled = false;
                textBoxPassword.Enabled = false;
            }

            labelConnectionString.Text = ConnectionHandler.BuildConnectionString(cboServers.Text, cboInstances.Text, txtCatalog.Text, textBoxUserName.Text, textBoxPassword.Text, !cbxDontUseIntegrated.Checked);
        }

        #endregion Connection builder events

        #region connection String events

        /// <summary>
        /// Choosing a saved entry switches to connection-string mode and shows that entry's display
        /// text as the candidate string.
        /// </summary>
        private void comboBoxSavedConnections_SelectedIndexChanged(object sender, EventArgs e)
        {
            rdbConnectionString.Checked = true;

            labelConnectionString.Text = comboBoxSavedConnections.Text;
        }

        /// <summary>
        /// Typed text counts as a connection string too, so strings that are not in the list still
        /// reach the label.
        /// </summary>
        private void comboBoxSavedConnections_TextChanged(object sender, EventArgs e)
        {
            rdbConnectionString.Checked = true;

            labelConnectionString.Text = comboBoxSavedConnections.Text;
        }

        private void cboServers_TextChanged(object sender, EventArgs e)
        {
            labelConnectionString.Text = ConnectionHandler.BuildConnectionString(cboServers.Text, cboInstances.Text, txtCatalog.Text, textBoxUserName.Text, textBoxPassword.Text, !cbxDontUseIntegrated.Checked);
        }

        private void cboInstances_TextChanged(object sender, EventArgs e)
        {
            labelConnectionString.Text = ConnectionHandler.BuildConnectionString(cboServers.Text, cboInstances.Text, txtCatalog.Text, textBoxUserName.Text, textBoxPassword.Text, !cbxDontUseIntegrated.Checked);
        }

        private void comboBoxSavedConnections_MouseClick(object sender, MouseEventArgs e)
        {
            rdbConnectionString.Checked = true;
        }

        #endregion connection String events

        private void cmdTestConnect_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            try
            {
                // Any open connection is closed before the test. TestConnectionString receives
                // _connection by ref and may replace it.
                if (_connection != null)
                {
                    if (_connection.State == System.Data.ConnectionState.Open)
                    {
                        _connection.Close();
                    }
                }

                string connectionstring = "";
                if (rdbConnectionString.Checked == true)
                {
                    // From storages
                    System.Data.SqlClient.SqlConnectionStringBuilder builder;
                    try
                    {
                        // Parsing the saved or typed text with SqlConnectionStringBuilder rejects
                        // malformed strings before any connection attempt. The parsed parts are
                        // then passed back through ConnectionHandler with an empty instance name.
                        builder = new System.Data.SqlClient.SqlConnectionStringBuilder(comboBoxSavedConnections.Text);
                    }
                    catch (Exception exp)
                    {
                        MessageBox.Show(
                            "The attempt to connect to the database was not successful. Please check your connection settings and try again." + "\n\n" + exp.Message, "Connection Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return;
                    }
                    connectionstring = ConnectionHandler.GetConnectionString(builder.DataSource, "", builder.InitialCatalog, builder.UserID, builder.Password, builder.IntegratedSecurity);
                }
                else if (rdbConnectionBuilder.Checked == true)
                {
                    // From Connection Builder
                    connectionstring =
                        ConnectionHandler.GetConnectionString(cboServers.Text, cboInstances.Text, txtCatalog.Text,
                                                      textBoxUserName.Text, textBoxPassword.Text,
                                                      !cbxDontUseIntegrated.Checked);
                }

                // An empty error message means the test succeeded; any other text is shown to the
                // user in the else branch.
                string errormessage = ConnectionHandler.TestConnectionString(connectionstring, ref _connection);

                if (errormessage == "")
                {

                    // A connection whose string has no Initial Catalog key is rejected and closed.
                    // The check is a plain substring search of the opened connection's string.
                    if (_connection.ConnectionString.IndexOf("Initial Catalog") == -1)
                    {
                        MessageBox.Show("Please Enter a valid Initial Catalog", "Connection Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);

                        try
                        {
                            _connection.Close();
                        }
                        catch
                        {
                        }
                        return;
                    }

                    // Add connectionstring to xml if it hasnt been added from the storages class
                    string stringtoadd = labelConnectionString.Text.Trim();
                    // FindStringExact matches the displayed text of the list items, so the trimmed
                    // label text is saved only when no saved entry shows exactly the same string.
                    int index = comboBoxSavedConnections.FindStringExact(stringtoadd);
                    if (index < 0)
                    {
                        string saveerror = ConnectionHandler.AddConnectionStringToXML(stringtoadd);
                        if (saveerror != "")
                        {
                            MessageBox.Show("The connection could not be saved." + "\n\n" + saveerror, "Connection Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                        // The list is reloaded from storage after the save attempt, and false
                        // skips auto-selecting the first entry.
                        _manager = new DataLayer.Storages.StoragesManager();
                        _manager.Load();
                        DatabindStorages(false);
                    }
                    label7.Visible = true;
                    lblLiveConnection.Visible = true;

                    System.Drawing.Graphics g = lblLiveConnection.CreateGraphics();

                    System.Drawing.SizeF sz = g.MeasureString(connectionstring, lblLiveConnection.Font);
                    g.Dispose();

                    // Height is the number of wrapped lines times the text height. For example,
                    // text measuring 900 pixels in a 446-pixel-wide label gives 900/446 = 2.01,
                    // truncated to 2, plus 1 gives 3 lines; times a 13-pixel height this is 39
                    // pixels.
                    lblLiveConnection.Height = (int)(((int)(sz.Width / lblLiveConnection.Width) + 1) * sz.Height);
                    lblLiveConnection.Text = connectionstring;

                    cmdViewMetaData.Visible = true;

                    // The window title gains the name of the database the connection opened.
                    Text = String.Format("Welvevio Software - Data Layer Generator - {0}", _connection.Database);

                    MessageBox.Show("Test Connection Succeeded");

                    #region Schema Retrieval
                    // Load up schema for later
                    LoadSchema ls = new LoadSchema();
                    // The schema loader is shown owned by this form and fills _StorageSchema
                    // through the ref argument, using the connection just opened.
                    ls.Show(this);
                    ls.LoadSchemaShow(_connection, ref _StorageSchema);
                    #endregion
                }
                else
                {
                    MessageBox.Show(
                        "The attempt to connect to the database was not successful. Please check your connection settings and try again." + "\n\n" + errormessage, "Connection Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            finally
            {
                // The finally restores the cursor on every exit path, including the early returns
                // for a bad string or a missing catalog.
                System.Windows.Forms.Cursor.Current = Cursors.Default;
            }
        }

        private void tabPageConnection_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Table selection opens only with an open connection. This form is hidden, not closed; if
        /// it is closed later while hidden, FormClosing skips the exit prompt.
        /// </summary>
        private void tabPageTables_Click(object sender, EventArgs e)
        {
            if (CheckConnection())
            {
                FillSettings();

                SelectTables tables = new SelectTables();
                tables.Show();
                this.Hide();
            }
        }

        /// <summary>
        /// Uses the same gate and hand-off as the tables button, opening the code generation form
        /// instead.
        /// </summary>
        private void tabPageGenerate_Click(object sender, EventArgs e)
        {
            if (CheckConnection())
            {
                FillSettings();

                GenerateCode generate = new GenerateCode();
                generate.Show();
                this.Hide();
            }
        }

        /// <summary>
        /// Uses the connection string ConnectionHandler currently reports, not the label, and
        /// requires it to be non-empty. The viewer is modal and disposed afterwards, because
        /// ShowDialog does not dispose a form when it closes.
        /// </summary>
        private void cmdViewMetaData_Click(object sender, EventArgs e)
        {
            DataLayer.Storages.Storage storage = new DataLayer.Storages.Storage(ConnectionHandler.CurrentConnectionString);

            if (storage.ConnectionString == String.Empty)
            {
                MessageBox.Show("Please set up the database connection before proceeding", "Connection Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);

                return;
            }

            MetadataViewer meta = new MetadataViewer(storage, _connection);
            meta.ShowDialog(this);
            meta.Dispose();
        }

        /// <summary>
        /// Reuses the tables button's click handling, including its connection check.
        /// </summary>
        private void cmdNext_Click(object sender, EventArgs e)
        {
            tabPageTables.PerformClick();
        }

        private void cmdExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The exit prompt appears only while this form is visible, and answering No cancels the
        /// close.
        /// </summary>
        private void PickDatabase_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.Visible)
            {
                if (MessageBox.Show("Are you sure you want to exit", Application.ProductName,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// The two radio handlers keep exactly one mode checked and rewrite the label for the newly
        /// chosen mode. The mutual updates stop because setting Checked to its current value raises
        /// no CheckedChanged.
        /// </summary>
        private void rdbConnectionString_CheckedChanged(object sender, EventArgs e)
        {
            if (rdbConnectionString.Checked == true)
            {
                labelConnectionString.Text = comboBoxSavedConnections.Text;

                rdbConnectionBuilder.Checked = false;
            }
            else
            {
                rdbConnectionBuilder.Checked = true;
            }
        }

        private void rdbConnectionBuilder_CheckedChanged(object sender, EventArgs e)
        {
            if (rdbConnectionBuilder.Checked == true)
            {
                // With the box checked, the string is built without integrated security; otherwise
                // it is built with it. This is the same flag as !cbxDontUseIntegrated.Checked in
                // the other builder handlers.
                labelConnectionString.Text = cbxDontUseIntegrated.Checked ? ConnectionHandler.BuildConnectionString(cboServers.Text, cboInstances.Text, txtCatalog.Text, textBoxUserName.Text, textBoxPassword.Text, false) : ConnectionHandler.BuildConnectionString(cboServers.Text, cboInstances.Text, txtCatalog.Text, textBoxUserName.Text, textBoxPassword.Text, true);

                rdbConnectionString.Checked = false;
            }
            else
            {
                rdbConnectionString.Checked = true;
            }
        }

        /// <summary>
        /// Copies the candidate string shown in labelConnectionString, not the live string shown
        /// after a test.
        /// </summary>
        private void lnkCopyConnectionString_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Clipboard.SetText(labelConnectionString.Text);
        }
    }
}
