/*
 * Shows a storage's connection string above a read-only grid of the "Columns" schema collection
 * read from the given OleDb connection.
 */
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using Welvevio.DataLayerGenerator.DataLayer.Storages;

namespace Welvevio.DataLayerGenerator.UI
{
    /// <summary>
    /// Shows the columns of the database behind the live connection.
    /// </summary>
    public class MetadataViewer : Form
    {
        #region Private Variables

        private Label lblConnectionString;

        private DataGridView metadataGrid;

        private Button cmdClose;

        #endregion

        public MetadataViewer(Storage storage, OleDbConnection connection)
        {
            InitializeComponent();

            lblConnectionString.Text = storage.ConnectionString;
            // GetSchema needs an open connection and throws InvalidOperationException on a closed
            // one. The grid binds directly to the returned table.
            metadataGrid.DataSource = connection.GetSchema("Columns");
        }

        private void InitializeComponent()
        {
            this.lblConnectionString = new Label();
            this.metadataGrid = new DataGridView();
            this.cmdClose = new Button();
            this.SuspendLayout();
            // 
            // lblConnectionString
            // 
            this.lblConnectionString.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblConnectionString.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblConnectionString.Location = new Point(12, 9);
            this.lblConnectionString.Name = "lblConnectionString";
            this.lblConnectionString.Size = new Size(760, 20);
            // 
            // metadataGrid
            // 
            this.metadataGrid.AllowUserToAddRows = false;
            this.metadataGrid.AllowUserToDeleteRows = false;
            this.metadataGrid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.metadataGrid.Location = new Point(12, 32);
            this.metadataGrid.Name = "metadataGrid";
            this.metadataGrid.ReadOnly = true;
            this.metadataGrid.Size = new Size(760, 480);
            // 
            // cmdClose
            // 
            this.cmdClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.cmdClose.DialogResult = DialogResult.OK;
            this.cmdClose.Location = new Point(697, 522);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new Size(75, 23);
            this.cmdClose.Text = "&Close";
            // 
            // MetadataViewer
            // 
            this.AcceptButton = this.cmdClose;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.cmdClose;
            this.ClientSize = new Size(784, 557);
            this.Controls.Add(this.lblConnectionString);
            this.Controls.Add(this.metadataGrid);
            this.Controls.Add(this.cmdClose);
            this.MinimizeBox = false;
            this.Name = "MetadataViewer";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Database Metadata";
            this.ResumeLayout(false);
        }
    }
}
