/*
 * Provides the Generate page of the wizard, which copies the generation options between its
 * controls and the shared settings and then runs the writer plug-ins. Generate first checks the
 * namespace and the output directory and stores the form values. It then marks itself as the page
 * that receives plug-in events and registers each of the two plug-ins in the settings once. For
 * each enabled plug-in, it lists that plug-in's objects as pending and then asks the plug-in to
 * generate them. The plug-ins report the start and end of each object by object ID. The handlers
 * update the matching row, the counters and the log, and pump messages so the window repaints
 * during the synchronous run.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Welvevio.DataLayerGenerator.BusinessLayer;
using Welvevio.DataLayerGenerator.UI.Properties;

namespace Welvevio.DataLayerGenerator.UI
{
    /// <summary>
    /// The Generate page: the settings that the writer plug-ins read, and the generation of their objects.
    /// </summary>
    public class GenerateCode : FormBase
    {
        #region Private Variables

        /// <summary>
        /// The log lives in the output directory and gets a new OutputLogger on every Generate.
        /// </summary>
        private const string LOG_FILE_NAME = "Welvevio.DataLayerGenerator.log";

        // The page whose Generate runs: the plug-ins stay in the shared settings, and report to it.
        private static GenerateCode _generatingPage;

        /// <summary>
        /// Maps each generated object's ID to its list row so the event handlers can find it. A
        /// repeated ID replaces the earlier mapping, which leaves the earlier row stuck at pending.
        /// An unknown ID makes the handlers throw KeyNotFoundException.
        /// </summary>
        private Dictionary<string, ListViewItem> _items = new Dictionary<string, ListViewItem>();
        private OutputLogger _logger;
        /// <summary>
        /// The success and failure counts are reset to zero at the start of each Generate.
        /// </summary>
        private int _succeeded;
        private int _failed;

        private Button tabPageConnection;
        private Button tabPageTables;
        private Button tabPageGenerate;
        private Label lblNamespace;
        private TextBox txtNamespace;
        private Label lblOutputDirectory;
        private TextBox txtOutputDirectory;
        private Button cmdBrowse;
        private Label lblCodeStyle;
        private ComboBox cboCodeStyle;
        private Label lblCollectionNaming;
        private ComboBox cboCollectionNaming;
        private Label lblPrefix;
        private TextBox txtPrefix;
        private CheckBox chkGenerateCSharpClasses;
        private CheckBox chkBaseClassesOnly;
        private CheckBox chkProcedureClass;
        private CheckBox chkSaveSQLFile;
        private CheckBox chkSingleSQLFile;
        private CheckBox chkCreateProcedures;
        private Button cmdGenerate;
        private ListView objectsListView;
        private ColumnHeader objectColumnHeader;
        private ColumnHeader stateColumnHeader;
        private Label lblSucceeded;
        private Label lblFailed;

        #endregion

        public GenerateCode()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A stored index must be -1, 0 or 1, because each combo box has two items. Any other value
        /// makes the SelectedIndex setter throw ArgumentOutOfRangeException.
        /// </summary>
        private void GenerateCode_Load(object sender, EventArgs e)
        {
            txtNamespace.Text = _settings.Namespace;
            txtOutputDirectory.Text = _settings.OutputDirectoy;
            cboCodeStyle.SelectedIndex = _settings.CodeStyle;
            cboCollectionNaming.SelectedIndex = _settings.StronglyTypeNaming;
            txtPrefix.Text = _settings.StoredProcedurePrefix;
            chkGenerateCSharpClasses.Checked = _settings.GenerateCSharpClasses;
            chkBaseClassesOnly.Checked = _settings.GenerateBaseClassesOnly;
            chkProcedureClass.Checked = _settings.GenerateStoredProcedureCSharpClass;
            chkSaveSQLFile.Checked = _settings.SaveStoredProcedureSQLFile;
            chkSingleSQLFile.Checked = _settings.CreateSingleSQLFile;
            chkCreateProcedures.Checked = _settings.GenerateStoredProcedure;
        }

        /// <summary>
        /// Does the reverse of the Load handler. Text values are trimmed, and combo choices are
        /// stored as their indexes.
        /// </summary>
        private void FillSettings()
        {
            _settings.Namespace = txtNamespace.Text.Trim();
            _settings.OutputDirectoy = txtOutputDirectory.Text.Trim();
            _settings.CodeStyle = cboCodeStyle.SelectedIndex;
            _settings.StronglyTypeNaming = cboCollectionNaming.SelectedIndex;
            _settings.StoredProcedurePrefix = txtPrefix.Text.Trim();
            _settings.GenerateCSharpClasses = chkGenerateCSharpClasses.Checked;
            _settings.GenerateBaseClassesOnly = chkBaseClassesOnly.Checked;
            _settings.GenerateStoredProcedureCSharpClass = chkProcedureClass.Checked;
            _settings.SaveStoredProcedureSQLFile = chkSaveSQLFile.Checked;
            _settings.CreateSingleSQLFile = chkSingleSQLFile.Checked;
            _settings.GenerateStoredProcedure = chkCreateProcedures.Checked;
        }

        /// <summary>
        /// The delegates forward through the static page rather than capturing this instance. A
        /// plug-in registered once therefore reports to whichever page started the current run.
        /// </summary>
        private void AddPlugin(IWriterPlugin plugin)
        {
            plugin.GeneratingObject += delegate(object sender, GeneratingObjectEventArgs e) { _generatingPage.plugin_GeneratingObject(sender, e); };
            plugin.GeneratedObject += delegate(object sender, GeneratedObjectEventArgs e) { _generatingPage.plugin_GeneratedObject(sender, e); };
            _settings.WriterPlugin.Add(plugin);
        }

        private void cmdGenerate_Click(object sender, EventArgs e)
        {
            if (txtNamespace.Text.Trim().Length == 0)
            {
                MessageBox.Show(Resources.MissingNamespaceText, Resources.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (txtOutputDirectory.Text.Trim().Length == 0)
            {
                MessageBox.Show(Resources.MissingOutputDirectoryText, Resources.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            FillSettings();
            // Must be set before any plug-in is added or run, because every event is forwarded
            // through it.
            _generatingPage = this;
            // CreateDirectory also creates missing parent folders and does nothing when the folder
            // already exists.
            Directory.CreateDirectory(_settings.OutputDirectoy);
            _settings.StorageSchema = _StorageSchema;
            _settings.Connection = _connection;

            // The flags live in the shared settings so that a second click, or another page, does
            // not register a plug-in twice. A double registration would generate its objects
            // twice.
            if (!_settings.bSQLPluginAdded)
            {
                AddPlugin(new SQLWriterPlugin.WriterPluginImplementor());
                _settings.bSQLPluginAdded = true;
            }
            if (!_settings.bCSPluginAdded)
            {
                AddPlugin(new CSharpWriterPlugin.WriterPluginImplementor());
                _settings.bCSPluginAdded = true;
            }

            Cursor.Current = Cursors.WaitCursor;
            objectsListView.Items.Clear();
            _items.Clear();
            _succeeded = 0;
            _failed = 0;
            _logger = new OutputLogger(Path.Combine(_settings.OutputDirectoy, LOG_FILE_NAME));

            foreach (IWriterPlugin plugin in _settings.WriterPlugin)
            {
                // The SQL plug-in runs when either SQL option is checked. Every other plug-in runs
                // only with GenerateCSharpClasses checked. For example, if only "Create the stored
                // procedures" is checked, only the SQL plug-in runs.
                bool generate = plugin is SQLWriterPlugin.WriterPluginImplementor
                    ? _settings.SaveStoredProcedureSQLFile || _settings.GenerateStoredProcedure
                    : _settings.GenerateCSharpClasses;
                if (!generate)
                    continue;

                // The settings are passed by ref, so the plug-in may replace the object, and later
                // plug-ins and this page then see the replacement.
                plugin.InitializeDefaults(ref _settings);
                // Each plug-in's rows are added before it generates, so its events find them. Rows
                // for later plug-ins appear only after the earlier plug-ins have finished.
                foreach (IGeneratedObject generatedObject in plugin.GetObjectsList())
                {
                    ListViewItem item = objectsListView.Items.Add(generatedObject.Name);
                    item.SubItems.Add(Resources.GeneratingObjectPending);
                    _items[generatedObject.ID] = item;
                }
                ShowTotals();
                plugin.GenerateObjects(_settings);
            }
            Cursor.Current = Cursors.Default;
        }

        private void plugin_GeneratingObject(object sender, GeneratingObjectEventArgs e)
        {
            // SubItems[1] is the State column added as pending. DoEvents lets the row repaint
            // while generation holds the UI thread.
            _items[e.ObjectID].SubItems[1].Text = Resources.GeneratingObjectInProgress;
            Application.DoEvents();
        }

        private void plugin_GeneratedObject(object sender, GeneratedObjectEventArgs e)
        {
            // On failure, the exception from the event arguments goes into the log with the
            // object's name.
            ListViewItem item = _items[e.ObjectID];
            if (e.Success)
            {
                _succeeded++;
                item.SubItems[1].Text = Resources.GeneratingObjectSuccessful;
                _logger.AddToLog(string.Format(Resources.LogGeneratedObjectSucessfully, item.Text));
            }
            else
            {
                _failed++;
                item.SubItems[1].Text = Resources.GeneratingObjectError;
                _logger.AddToLog(string.Format(Resources.LogGeneratedObjectProblem, item.Text), e.Exception);
            }
            ShowTotals();
            Application.DoEvents();
        }

        private void ShowTotals()
        {
            lblSucceeded.Text = string.Format(Resources.GeneratedObjectsOKLabel, _succeeded);
            lblFailed.Text = string.Format(Resources.GeneratedObjectsFailedLabel, _failed);
        }

        /// <summary>
        /// The dialog opens at the folder currently typed in the box, and the box changes only on
        /// OK.
        /// </summary>
        private void cmdBrowse_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog dialog = new FolderBrowserDialog();
            dialog.SelectedPath = txtOutputDirectory.Text;
            if (dialog.ShowDialog(this) == DialogResult.OK)
                txtOutputDirectory.Text = dialog.SelectedPath;
        }

        private void tabPageConnection_Click(object sender, EventArgs e)
        {
            ShowPage(ConnectionPage);
        }

        private void tabPageTables_Click(object sender, EventArgs e)
        {
            ShowPage(new SelectTables());
        }

        private void GenerateCode_FormClosing(object sender, FormClosingEventArgs e)
        {
            ExitOnClosing(e);
        }

        /// <summary>
        /// Sets the name, position and size of a control. A null text leaves the control's Text
        /// unchanged, which suits text boxes, combo boxes, the list and the counter labels.
        /// </summary>
        private static void Place(Control control, string name, int x, int y, int width, int height, string text)
        {
            control.Name = name;
            control.Location = new Point(x, y);
            control.Size = new Size(width, height);
            if (text != null)
                control.Text = text;
        }

        /// <summary>
        /// The order of the combo box items fixes the numbers stored in the settings: Hungarian is
        /// 0 and Pascal is 1, Plural is 0 and Collection is 1.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabPageConnection = new Button();
            this.tabPageTables = new Button();
            this.tabPageGenerate = new Button();
            this.lblNamespace = new Label();
            this.txtNamespace = new TextBox();
            this.lblOutputDirectory = new Label();
            this.txtOutputDirectory = new TextBox();
            this.cmdBrowse = new Button();
            this.lblCodeStyle = new Label();
            this.cboCodeStyle = new ComboBox();
            this.lblCollectionNaming = new Label();
            this.cboCollectionNaming = new ComboBox();
            this.lblPrefix = new Label();
            this.txtPrefix = new TextBox();
            this.chkGenerateCSharpClasses = new CheckBox();
            this.chkBaseClassesOnly = new CheckBox();
            this.chkProcedureClass = new CheckBox();
            this.chkSaveSQLFile = new CheckBox();
            this.chkSingleSQLFile = new CheckBox();
            this.chkCreateProcedures = new CheckBox();
            this.cmdGenerate = new Button();
            this.objectsListView = new ListView();
            this.objectColumnHeader = new ColumnHeader();
            this.stateColumnHeader = new ColumnHeader();
            this.lblSucceeded = new Label();
            this.lblFailed = new Label();
            this.SuspendLayout();
            Place(this.tabPageConnection, "tabPageConnection", 12, 12, 184, 30, "Connection");
            this.tabPageConnection.Click += new EventHandler(this.tabPageConnection_Click);
            Place(this.tabPageTables, "tabPageTables", 202, 12, 223, 30, "Tables");
            this.tabPageTables.Click += new EventHandler(this.tabPageTables_Click);
            Place(this.tabPageGenerate, "tabPageGenerate", 431, 12, 146, 30, "Generate");
            this.tabPageGenerate.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            Place(this.lblNamespace, "lblNamespace", 12, 57, 150, 16, "Namespace:");
            Place(this.txtNamespace, "txtNamespace", 168, 54, 300, 20, null);
            Place(this.lblOutputDirectory, "lblOutputDirectory", 12, 83, 150, 16, "Output directory:");
            Place(this.txtOutputDirectory, "txtOutputDirectory", 168, 80, 300, 20, null);
            Place(this.cmdBrowse, "cmdBrowse", 474, 78, 30, 23, "...");
            this.cmdBrowse.Click += new EventHandler(this.cmdBrowse_Click);
            Place(this.lblCodeStyle, "lblCodeStyle", 12, 109, 150, 16, "Coding style:");
            Place(this.cboCodeStyle, "cboCodeStyle", 168, 106, 150, 21, null);
            this.cboCodeStyle.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboCodeStyle.Items.AddRange(new object[] { "Hungarian", "Pascal" });
            Place(this.lblCollectionNaming, "lblCollectionNaming", 12, 136, 150, 16, "Collection naming:");
            Place(this.cboCollectionNaming, "cboCollectionNaming", 168, 133, 150, 21, null);
            this.cboCollectionNaming.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboCollectionNaming.Items.AddRange(new object[] { "Plural", "Collection" });
            Place(this.lblPrefix, "lblPrefix", 12, 163, 150, 16, "Stored procedure prefix:");
            Place(this.txtPrefix, "txtPrefix", 168, 160, 150, 20, null);
            Place(this.chkGenerateCSharpClasses, "chkGenerateCSharpClasses", 12, 190, 280, 20, "Generate C# classes");
            Place(this.chkBaseClassesOnly, "chkBaseClassesOnly", 12, 212, 280, 20, "Generate base classes only");
            Place(this.chkProcedureClass, "chkProcedureClass", 12, 234, 280, 20, "Generate the stored procedure C# class");
            Place(this.chkSaveSQLFile, "chkSaveSQLFile", 300, 190, 300, 20, "Save the stored procedure SQL file");
            Place(this.chkSingleSQLFile, "chkSingleSQLFile", 300, 212, 300, 20, "One SQL file for all tables");
            Place(this.chkCreateProcedures, "chkCreateProcedures", 300, 234, 300, 20, "Create the stored procedures in the database");
            Place(this.cmdGenerate, "cmdGenerate", 582, 264, 90, 23, "&Generate");
            this.cmdGenerate.Click += new EventHandler(this.cmdGenerate_Click);
            Place(this.objectsListView, "objectsListView", 12, 293, 660, 220, null);
            this.objectsListView.Columns.AddRange(new ColumnHeader[] { this.objectColumnHeader, this.stateColumnHeader });
            this.objectsListView.View = View.Details;
            this.objectColumnHeader.Text = "Object";
            this.objectColumnHeader.Width = 460;
            this.stateColumnHeader.Text = "State";
            this.stateColumnHeader.Width = 170;
            Place(this.lblSucceeded, "lblSucceeded", 12, 520, 200, 16, null);
            Place(this.lblFailed, "lblFailed", 218, 520, 200, 16, null);
            // 
            // GenerateCode
            // 
            this.AcceptButton = this.cmdGenerate;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(684, 545);
            this.Controls.AddRange(new Control[] { this.tabPageConnection, this.tabPageTables, this.tabPageGenerate,
                this.lblNamespace, this.txtNamespace, this.lblOutputDirectory, this.txtOutputDirectory, this.cmdBrowse,
                this.lblCodeStyle, this.cboCodeStyle, this.lblCollectionNaming, this.cboCollectionNaming, this.lblPrefix,
                this.txtPrefix, this.chkGenerateCSharpClasses, this.chkBaseClassesOnly, this.chkProcedureClass,
                this.chkSaveSQLFile, this.chkSingleSQLFile, this.chkCreateProcedures, this.cmdGenerate,
                this.objectsListView, this.lblSucceeded, this.lblFailed });
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "GenerateCode";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Welvevio Software - Data Layer Generator - Generate";
            this.FormClosing += new FormClosingEventHandler(this.GenerateCode_FormClosing);
            this.Load += new EventHandler(this.GenerateCode_Load);
            this.ResumeLayout(false);
        }
    }
}
