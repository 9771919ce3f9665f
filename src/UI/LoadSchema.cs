/*
 * Shows progress while a database schema is read over an OLE DB connection. LoadSchemaShow sets
 * the wait cursor and delegates to GetStorageSchema, which creates a schema handler, subscribes to
 * its table, relation and procedure events and runs the read synchronously on the calling thread.
 * Each event handler writes the found item into the status label and pumps the message loop, so
 * the form repaints during the read.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data.OleDb;
using Welvevio.DataLayerGenerator.DataLayer.Handlers;
using Welvevio.DataLayerGenerator.UI.Properties;
using Welvevio.DataLayerGenerator.DataLayer.Storages;

namespace Welvevio.DataLayerGenerator.UI
{
    public class LoadSchema : Form
    {
        #region Private Variables

        private bool _retrievedSchema = false;

        private System.ComponentModel.IContainer components;

        private Label lblfetched;

        private Label label1;

        #endregion

        public LoadSchema()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The result comes back through the ref parameter and is null when the read fails.
        /// </summary>
        public void LoadSchemaShow(OleDbConnection OleDbConnection, ref StorageSchema schema)
        {
            Cursor.Current = Cursors.WaitCursor;
            lblfetched.Text = string.Empty;
            schema = GetStorageSchema(OleDbConnection);
            Cursor.Current = Cursors.Default;
        }

        private StorageSchema GetStorageSchema(OleDbConnection connection) 
        {
            SQLSchemaHandler schemaReader = new SQLSchemaHandler(connection);
            schemaReader.FetchedRelation += new EventHandler<FetchedRelationEventArgs>(schemaReader_FetchedRelation);
            schemaReader.FetchedTable += new EventHandler<FetchedTableEventArgs>(schemaReader_FetchedTable);
            schemaReader.FetchedProcedure += new EventHandler<FetchedProcedureEventArgs>(schemaReader_FetchedProcedure);
            _retrievedSchema = false;

            StorageSchema schema = null;
            
            try
            {
                schema = schemaReader.GetSchema();
                // Close is reached only when GetSchema returns without throwing. On failure the
                // form stays open and the error is shown instead.
                this.Close();
                return schema;
            }
            catch(Exception ex) 
            {
                // Replace turns literal backslash-r-backslash-n sequences in the resource text
                // into real line breaks.
                MessageBox.Show(string.Format(Resources.CouldNotLoadSchema, ex.Message, ex.StackTrace).Replace(@"\r\n", "\r\n"),
                                 "Error",
                                 MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }

        }

        private void schemaReader_FetchedRelation(object sender, FetchedRelationEventArgs e)
        {
            lblfetched.Text = string.Format(Resources.RelationFound, e.Relation.ParentTable.TableName, e.Relation.ChildTable.TableName);
            Application.DoEvents();
        }

        private void schemaReader_FetchedTable(object sender, FetchedTableEventArgs e)
        {
            lblfetched.Text = string.Format(Resources.TableFound, e.Table.TableName);
            // Refresh repaints the label immediately, before DoEvents processes the rest of the
            // pending messages.
            lblfetched.Refresh();
            Application.DoEvents();
        }

        private void schemaReader_FetchedProcedure(object sender, FetchedProcedureEventArgs e)
        {
            lblfetched.Text = string.Format(Resources.ProcedureFound, e.Procedure.Name);
            Application.DoEvents();
        }

        private void InitializeComponent()
        {
            this.lblfetched = new Label();
            this.label1 = new Label();
            this.SuspendLayout();
            // 
            // lblfetched
            // 
            this.lblfetched.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblfetched.Location = new Point(12, 36);
            this.lblfetched.Name = "lblfetched";
            this.lblfetched.Size = new Size(551, 29);
            this.lblfetched.TabIndex = 7;
            this.lblfetched.Text = "###";
            this.lblfetched.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label1
            // 
            this.label1.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new Size(551, 27);
            this.label1.TabIndex = 5;
            this.label1.Text = "Loading schema - Please wait ...";
            this.label1.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // LoadSchema
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(572, 68);
            this.ControlBox = false;
            this.Controls.Add(this.lblfetched);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LoadSchema";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Loading Schema ....";
            this.ResumeLayout(false);
        }

    }


}
