/*
 * Lets the user pick a parent field and a child field for one RelationItem from the fields of the
 * two tables. In edit mode the item's current fields are preselected. The item is changed only
 * when the dialog closes with OK and both lists have a selection. Otherwise closing is refused
 * with an error message, and closing with any other result leaves the item untouched.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Welvevio.DataLayerGenerator.DataLayer.Storages;
using Welvevio.DataLayerGenerator.UI.Properties;

namespace Welvevio.DataLayerGenerator.UI
{
    /// <summary>
    /// Edits one pair of linked fields of a relation: a field of the parent table and a field of the child table.
    /// </summary>
    public class RelationsItemDialog : Form
    {
        #region Private Variables

        private RelationItem _item;

        private Label label1;

        private Label label2;

        private ComboBox parentFieldComboBox;

        private ComboBox childFieldComboBox;

        private Button okBtn;

        private Button cancelBtn;

        #endregion

        public RelationsItemDialog(DialogModes mode, RelationItem item, Table parentTable, Table childTable)
        {
            if (item == null)
                throw new ArgumentNullException("item", "Item is null.");

            InitializeComponent();

            _item = item;
            label1.Text = string.Format("Field of the parent table {0}:", parentTable.TableName);
            label2.Text = string.Format("Field of the child table {0}:", childTable.TableName);
            parentFieldComboBox.Items.AddRange(parentTable.Fields.ToArray());
            childFieldComboBox.Items.AddRange(childTable.Fields.ToArray());

            if (mode == DialogModes.New)
            {
                this.Text = Resources.NewRelationItemDialogTitle;
            }
            else
            {
                this.Text = Resources.EditRelationItemDialogTitle;
                // SelectedItem finds the item with Equals. A field that is not in the table's list
                // therefore leaves the selection at -1, and OK is then refused until the user
                // chooses one.
                parentFieldComboBox.SelectedItem = item.ParentField;
                childFieldComboBox.SelectedItem = item.ChildField;
            }
        }

        private void RelationsItemDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancel and the close box give a result other than OK, so they skip validation and
            // never write to the item.
            if (this.DialogResult != DialogResult.OK)
                return;

            if (parentFieldComboBox.SelectedIndex == -1 || childFieldComboBox.SelectedIndex == -1)
            {
                MessageBox.Show(Resources.BothPropertiesNeedBeingCompiledText, Resources.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Cancelling the close keeps the dialog open so the user can finish the choice.
                e.Cancel = true;
                return;
            }

            // The lists hold only the Field objects added in the constructor, so the casts always
            // match.
            _item.ParentField = (Field)parentFieldComboBox.SelectedItem;
            _item.ChildField = (Field)childFieldComboBox.SelectedItem;
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.label2 = new Label();
            this.parentFieldComboBox = new ComboBox();
            this.childFieldComboBox = new ComboBox();
            this.okBtn = new Button();
            this.cancelBtn = new Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new Point(12, 12);
            this.label1.Name = "label1";
            this.label1.Size = new Size(360, 16);
            // 
            // parentFieldComboBox
            // 
            this.parentFieldComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.parentFieldComboBox.Location = new Point(12, 31);
            this.parentFieldComboBox.Name = "parentFieldComboBox";
            this.parentFieldComboBox.Size = new Size(360, 21);
            this.parentFieldComboBox.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.Location = new Point(12, 62);
            this.label2.Name = "label2";
            this.label2.Size = new Size(360, 16);
            // 
            // childFieldComboBox
            // 
            this.childFieldComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.childFieldComboBox.Location = new Point(12, 81);
            this.childFieldComboBox.Name = "childFieldComboBox";
            this.childFieldComboBox.Size = new Size(360, 21);
            this.childFieldComboBox.TabIndex = 1;
            // 
            // okBtn
            // 
            this.okBtn.DialogResult = DialogResult.OK;
            this.okBtn.Location = new Point(216, 118);
            this.okBtn.Name = "okBtn";
            this.okBtn.Size = new Size(75, 23);
            this.okBtn.TabIndex = 2;
            this.okBtn.Text = "&OK";
            // 
            // cancelBtn
            // 
            this.cancelBtn.DialogResult = DialogResult.Cancel;
            this.cancelBtn.Location = new Point(297, 118);
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.Size = new Size(75, 23);
            this.cancelBtn.TabIndex = 3;
            this.cancelBtn.Text = "&Cancel";
            // 
            // RelationsItemDialog
            // 
            this.AcceptButton = this.okBtn;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.cancelBtn;
            this.ClientSize = new Size(384, 153);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.parentFieldComboBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.childFieldComboBox);
            this.Controls.Add(this.okBtn);
            this.Controls.Add(this.cancelBtn);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RelationsItemDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.FormClosing += new FormClosingEventHandler(this.RelationsItemDialog_FormClosing);
            this.ResumeLayout(false);
        }
    }
}
