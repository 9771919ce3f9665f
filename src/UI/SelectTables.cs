/*
 * Lets the user choose which tables, views and stored procedures to generate. Check boxes mirror
 * each schema object's Generate flag. On load it fills a grouped list view and a checked list box
 * from _StorageSchema. The check events write straight back to the schema objects, so there is no
 * separate save step. Buttons check or uncheck everything, open the relations dialog, or switch to
 * the connection or generate page.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Welvevio.DataLayerGenerator.DataLayer.Storages;
using Welvevio.DataLayerGenerator.UI.Properties;

namespace Welvevio.DataLayerGenerator.UI
{
    /// <summary>
    /// The Tables page: the tables, views and stored procedures to generate, and the custom relations.
    /// </summary>
    public class SelectTables : FormBase
    {
        #region Private Variables

        private Button tabPageConnection;

        private Button tabPageTables;

        private Button tabPageGenerate;

        private ListView tablesListView;

        private ColumnHeader nameColumnHeader;

        private Label lblProcedures;

        private CheckedListBox proceduresListBox;

        private Button checkAllButton;

        private Button unCheckAllButton;

        private Button relationsButton;

        #endregion

        public SelectTables()
        {
            InitializeComponent();
        }

        private void SelectTables_Load(object sender, EventArgs e)
        {
            // With no schema loaded both lists stay empty, so the check handlers below never fire.
            if (_StorageSchema == null)
                return;

            ListViewGroup tablesGroup = tablesListView.Groups.Add("Tables", Resources.TablesGroupName);
            ListViewGroup viewsGroup = tablesListView.Groups.Add("Views", Resources.ViewsGroupName);

            foreach (Table table in _StorageSchema.Tables)
            {
                ListViewItem item = new ListViewItem(table.TableName, table.IsView ? viewsGroup : tablesGroup);
                // The Tag holds the Table itself, which tablesListView_ItemChecked casts back to
                // set its Generate flag.
                item.Tag = table;
                item.Checked = table.Generate;
                tablesListView.Items.Add(item);
            }

            foreach (StoredProcedure procedure in _StorageSchema.Procedures)
            {
                // Procedures are added in schema order, so a list-box index equals an index into
                // _StorageSchema.Procedures. proceduresListBox_ItemCheck relies on this, and
                // sorting the list box would break it.
                proceduresListBox.Items.Add(procedure.Name, procedure.Generate);
            }
        }

        private void tablesListView_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            ((Table)e.Item.Tag).Generate = e.Item.Checked;
        }

        private void proceduresListBox_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // ItemCheck fires before the item's state changes, so the new state is taken from
            // e.NewValue; Indeterminate counts as not generated.
            _StorageSchema.Procedures[e.Index].Generate = (e.NewValue == CheckState.Checked);
        }

        /// <summary>
        /// Setting the controls raises their check events, and those events update every Generate
        /// flag.
        /// </summary>
        private void CheckAll(bool check)
        {
            foreach (ListViewItem item in tablesListView.Items)
            {
                item.Checked = check;
            }
            for (int i = 0; i < proceduresListBox.Items.Count; i++)
            {
                proceduresListBox.SetItemChecked(i, check);
            }
        }

        private void checkAllButton_Click(object sender, EventArgs e)
        {
            CheckAll(true);
        }

        private void unCheckAllButton_Click(object sender, EventArgs e)
        {
            CheckAll(false);
        }

        private void relationsButton_Click(object sender, EventArgs e)
        {
            if (_StorageSchema == null)
                return;

            RelationsPage relations = new RelationsPage();
            relations.ShowDialog(this);
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here.
            relations.Dispose();
        }

        private void tabPageConnection_Click(object sender, EventArgs e)
        {
            ShowPage(ConnectionPage);
        }

        private void tabPageGenerate_Click(object sender, EventArgs e)
        {
            // A new GenerateCode page is built on each visit, whereas the connection page reuses
            // ConnectionPage.
            ShowPage(new GenerateCode());
        }

        private void SelectTables_FormClosing(object sender, FormClosingEventArgs e)
        {
            ExitOnClosing(e);
        }

        private void InitializeComponent()
        {
            this.tabPageConnection = new Button();
            this.tabPageTables = new Button();
            this.tabPageGenerate = new Button();
            this.tablesListView = new ListView();
            this.nameColumnHeader = new ColumnHeader();
            this.lblProcedures = new Label();
            this.proceduresListBox = new CheckedListBox();
            this.checkAllButton = new Button();
            this.unCheckAllButton = new Button();
            this.relationsButton = new Button();
            this.SuspendLayout();
            // 
            // tabPageConnection
            // 
            this.tabPageConnection.Location = new Point(12, 12);
            this.tabPageConnection.Name = "tabPageConnection";
            this.tabPageConnection.Size = new Size(184, 30);
            this.tabPageConnection.Text = "Connection";
            this.tabPageConnection.Click += new EventHandler(this.tabPageConnection_Click);
            // 
            // tabPageTables
            // 
            this.tabPageTables.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.tabPageTables.Location = new Point(202, 12);
            this.tabPageTables.Name = "tabPageTables";
            this.tabPageTables.Size = new Size(223, 30);
            this.tabPageTables.Text = "Tables";
            // 
            // tabPageGenerate
            // 
            this.tabPageGenerate.Location = new Point(431, 12);
            this.tabPageGenerate.Name = "tabPageGenerate";
            this.tabPageGenerate.Size = new Size(146, 30);
            this.tabPageGenerate.Text = "Generate";
            this.tabPageGenerate.Click += new EventHandler(this.tabPageGenerate_Click);
            // 
            // tablesListView
            // 
            this.tablesListView.CheckBoxes = true;
            this.tablesListView.Columns.AddRange(new ColumnHeader[] { this.nameColumnHeader });
            this.tablesListView.Location = new Point(12, 54);
            this.tablesListView.Name = "tablesListView";
            this.tablesListView.Size = new Size(380, 400);
            this.tablesListView.View = View.Details;
            this.tablesListView.ItemChecked += new ItemCheckedEventHandler(this.tablesListView_ItemChecked);
            // 
            // nameColumnHeader
            // 
            this.nameColumnHeader.Text = "Name";
            this.nameColumnHeader.Width = 350;
            // 
            // lblProcedures
            // 
            this.lblProcedures.Location = new Point(404, 54);
            this.lblProcedures.Name = "lblProcedures";
            this.lblProcedures.Size = new Size(200, 16);
            this.lblProcedures.Text = "Stored procedures:";
            // 
            // proceduresListBox
            // 
            this.proceduresListBox.CheckOnClick = true;
            this.proceduresListBox.Location = new Point(404, 74);
            this.proceduresListBox.Name = "proceduresListBox";
            this.proceduresListBox.Size = new Size(268, 380);
            this.proceduresListBox.ItemCheck += new ItemCheckEventHandler(this.proceduresListBox_ItemCheck);
            // 
            // checkAllButton
            // 
            this.checkAllButton.Location = new Point(12, 466);
            this.checkAllButton.Name = "checkAllButton";
            this.checkAllButton.Size = new Size(90, 23);
            this.checkAllButton.Text = "Check all";
            this.checkAllButton.Click += new EventHandler(this.checkAllButton_Click);
            // 
            // unCheckAllButton
            // 
            this.unCheckAllButton.Location = new Point(108, 466);
            this.unCheckAllButton.Name = "unCheckAllButton";
            this.unCheckAllButton.Size = new Size(90, 23);
            this.unCheckAllButton.Text = "Uncheck all";
            this.unCheckAllButton.Click += new EventHandler(this.unCheckAllButton_Click);
            // 
            // relationsButton
            // 
            this.relationsButton.Location = new Point(582, 466);
            this.relationsButton.Name = "relationsButton";
            this.relationsButton.Size = new Size(90, 23);
            this.relationsButton.Text = "Relations...";
            this.relationsButton.Click += new EventHandler(this.relationsButton_Click);
            // 
            // SelectTables
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(684, 501);
            this.Controls.Add(this.tabPageConnection);
            this.Controls.Add(this.tabPageTables);
            this.Controls.Add(this.tabPageGenerate);
            this.Controls.Add(this.tablesListView);
            this.Controls.Add(this.lblProcedures);
            this.Controls.Add(this.proceduresListBox);
            this.Controls.Add(this.checkAllButton);
            this.Controls.Add(this.unCheckAllButton);
            this.Controls.Add(this.relationsButton);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "SelectTables";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Welvevio Software - Data Layer Generator - Tables";
            this.FormClosing += new FormClosingEventHandler(this.SelectTables_FormClosing);
            this.Load += new EventHandler(this.SelectTables_Load);
            this.ResumeLayout(false);
        }
    }
}
