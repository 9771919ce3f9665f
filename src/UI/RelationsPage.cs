/*
 * Shows the storage schema's custom relations in a checkbox list view and lets the user add, edit
 * and remove them through RelationDialog. Load takes the list from _StorageSchema.CustomRelations,
 * and each row is kept at the same index as its relation in _pageAddedRelations, because selection
 * lookups index the list by row position. Each row's Tag also holds its Relation. On closing with
 * OK, the list is assigned back to the schema and each row's check state is copied into that
 * relation's Generate flag.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Serialization;

using Welvevio.DataLayerGenerator.DataLayer.Storages;
using Welvevio.DataLayerGenerator.UI.Properties;

namespace Welvevio.DataLayerGenerator.UI
{
    public class RelationsPage : FormBase
    {
        #region Controls and properties        
        private System.ComponentModel.IContainer components;
       
        private System.Windows.Forms.Button checkAllButton;
        private System.Windows.Forms.Button unCheckAllButton;
        private System.Windows.Forms.ListView relationsListView;
        private System.Windows.Forms.ColumnHeader parentMembersColumnHeader;
        private System.Windows.Forms.ColumnHeader childMembersColumnHeader;
        private System.Windows.Forms.ColumnHeader parentPersistentColumnHeader;
        private System.Windows.Forms.ColumnHeader childPersistentColumnHeader;
        private System.Windows.Forms.ColumnHeader weakPersistentColumnHeader;
        private System.Windows.Forms.ImageList imageList;
        private Button deleteButton;
        private Button addButton;
        private Button editButton;
        protected Button button2;

        /// <summary>
        /// Relations shown on this page, in row order. It stays null until Load runs; in that case
        /// the list view is left empty.
        /// </summary>
        private List<Relation> _pageAddedRelations;
        #endregion
        #region Constructors and destructors / IDisposable implementation
        /// <summary>
        /// Disposing the components container also releases the imageList created with it.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion
        #region InitializeComponent
        /// <summary>
        /// Edit and Remove start disabled until UpdateControlsState sees a selection. button2
        /// carries DialogResult.OK, which FormClosing checks before saving.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RelationsPage));
            this.checkAllButton = new System.Windows.Forms.Button();
            this.unCheckAllButton = new System.Windows.Forms.Button();
            this.relationsListView = new System.Windows.Forms.ListView();
            this.parentPersistentColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.parentMembersColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.childPersistentColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.childMembersColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.weakPersistentColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.deleteButton = new System.Windows.Forms.Button();
            this.addButton = new System.Windows.Forms.Button();
            this.editButton = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // checkAllButton
            // 
            this.checkAllButton.Location = new System.Drawing.Point(394, 376);
            this.checkAllButton.Name = "checkAllButton";
            this.checkAllButton.Size = new System.Drawing.Size(75, 23);
            this.checkAllButton.TabIndex = 6;
            this.checkAllButton.Text = "Check all";
            this.checkAllButton.UseVisualStyleBackColor = true;
            this.checkAllButton.Click += new System.EventHandler(this.checkAllButton_Click);
            // 
            // unCheckAllButton
            // 
            this.unCheckAllButton.Location = new System.Drawing.Point(475, 376);
            this.unCheckAllButton.Name = "unCheckAllButton";
            this.unCheckAllButton.Size = new System.Drawing.Size(75, 23);
            this.unCheckAllButton.TabIndex = 7;
            this.unCheckAllButton.Text = "Uncheck all";
            this.unCheckAllButton.UseVisualStyleBackColor = true;
            this.unCheckAllButton.Click += new System.EventHandler(this.unCheckAllButton_Click);
            // 
            // relationsListView
            // 
            this.relationsListView.CheckBoxes = true;
            this.relationsListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.parentPersistentColumnHeader,
            this.parentMembersColumnHeader,
            this.childPersistentColumnHeader,
            this.childMembersColumnHeader,
            this.weakPersistentColumnHeader});
            this.relationsListView.FullRowSelect = true;
            this.relationsListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.relationsListView.HideSelection = false;
            this.relationsListView.Location = new System.Drawing.Point(11, 6);
            this.relationsListView.MultiSelect = false;
            this.relationsListView.Name = "relationsListView";
            this.relationsListView.Size = new System.Drawing.Size(539, 363);
            this.relationsListView.SmallImageList = this.imageList;
            this.relationsListView.TabIndex = 4;
            this.relationsListView.UseCompatibleStateImageBehavior = false;
            this.relationsListView.View = System.Windows.Forms.View.Details;
            this.relationsListView.SelectedIndexChanged += new System.EventHandler(this.relationsListView_SelectedIndexChanged);
            // 
            // parentPersistentColumnHeader
            // 
            this.parentPersistentColumnHeader.Name = "parentPersistentColumnHeader";
            this.parentPersistentColumnHeader.Text = "Parent persistent";
            this.parentPersistentColumnHeader.Width = 110;
            // 
            // parentMembersColumnHeader
            // 
            this.parentMembersColumnHeader.Name = "parentMembersColumnHeader";
            this.parentMembersColumnHeader.Text = "...member(s)";
            this.parentMembersColumnHeader.Width = 100;
            // 
            // childPersistentColumnHeader
            // 
            this.childPersistentColumnHeader.Name = "childPersistentColumnHeader";
            this.childPersistentColumnHeader.Text = "Child persistent";
            this.childPersistentColumnHeader.Width = 110;
            // 
            // childMembersColumnHeader
            // 
            this.childMembersColumnHeader.Name = "childMembersColumnHeader";
            this.childMembersColumnHeader.Text = "... member(s)";
            this.childMembersColumnHeader.Width = 100;
            // 
            // weakPersistentColumnHeader
            // 
            this.weakPersistentColumnHeader.Name = "weakPersistentColumnHeader";
            this.weakPersistentColumnHeader.Text = "Weak persistent";
            this.weakPersistentColumnHeader.Width = 100;
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "branch.png");
            // 
            // deleteButton
            // 
            this.deleteButton.Enabled = false;
            this.deleteButton.Location = new System.Drawing.Point(143, 376);
            this.deleteButton.Name = "deleteButton";
            this.deleteButton.Size = new System.Drawing.Size(60, 23);
            this.deleteButton.TabIndex = 10;
            this.deleteButton.Text = "Remove";
            this.deleteButton.UseVisualStyleBackColor = true;
            this.deleteButton.Click += new System.EventHandler(this.deleteButton_Click);
            // 
            // addButton
            // 
            this.addButton.Location = new System.Drawing.Point(11, 376);
            this.addButton.Name = "addButton";
            this.addButton.Size = new System.Drawing.Size(60, 23);
            this.addButton.TabIndex = 8;
            this.addButton.Text = "Add...";
            this.addButton.UseVisualStyleBackColor = true;
            this.addButton.Click += new System.EventHandler(this.addButton_Click);
            // 
            // editButton
            // 
            this.editButton.Enabled = false;
            this.editButton.Location = new System.Drawing.Point(77, 376);
            this.editButton.Name = "editButton";
            this.editButton.Size = new System.Drawing.Size(60, 23);
            this.editButton.TabIndex = 9;
            this.editButton.Text = "Edit...";
            this.editButton.UseVisualStyleBackColor = true;
            this.editButton.Click += new System.EventHandler(this.editButton_Click);
            // 
            // button2
            // 
            this.button2.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button2.Location = new System.Drawing.Point(313, 376);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 11;
            this.button2.Text = "&OK";
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // RelationsPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(555, 401);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.deleteButton);
            this.Controls.Add(this.addButton);
            this.Controls.Add(this.editButton);
            this.Controls.Add(this.checkAllButton);
            this.Controls.Add(this.unCheckAllButton);
            this.Controls.Add(this.relationsListView);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximumSize = new System.Drawing.Size(563, 428);
            this.MinimumSize = new System.Drawing.Size(563, 428);
            this.Name = "RelationsPage";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.RelationsPage_FormClosing);
            this.Load += new System.EventHandler(this.RelationsPage_Load);
            this.ResumeLayout(false);

        }
        #endregion
        #region Public constructors
        public RelationsPage()
		{
			InitializeComponent();
		}
		#endregion
        #region Private methods
        /// <summary>
        /// Rebuilds every row from _pageAddedRelations in list order, so row i always shows
        /// relation i. When the list is null it returns after clearing, without updating the
        /// buttons.
        /// </summary>
        private void PopulateRelationsListView()
        {
            relationsListView.Items.Clear();

            if (_pageAddedRelations == null)
                return;

            relationsListView.SuspendLayout();
            try
            {
                foreach (Relation relation in _pageAddedRelations)
                {
                    ListViewItem item = new ListViewItem();
                    PopulateListViewItem(relation, item);
                    relationsListView.Items.Add(item);
                }
            }
            finally
            {
                relationsListView.ResumeLayout();
            }

            UpdateControlsState();
        }

        /// <summary>
        /// Fills the columns in header order: parent persistent, parent members, child persistent,
        /// child members, then weak persistent only when WeakTable is set. Clearing the sub-items
        /// first lets an existing row be refilled after an edit.
        /// </summary>
        private void PopulateListViewItem(Relation relation, ListViewItem item)
        {
            item.SubItems.Clear();

            // Make the item reference the relation
            item.Tag = relation;

            item.Text = relation.ParentTable.PersistentName;
            item.ImageIndex = 0;
            item.Checked = relation.Generate;

            item.SubItems.Add(CreateMember(relation, true));
            item.SubItems.Add(relation.ChildTable.PersistentName);
            item.SubItems.Add(CreateMember(relation, false));

            if (relation.WeakTable != null)
                item.SubItems.Add(relation.WeakTable.PersistentName);
        }

        /// <summary>
        /// Joins the parent or child property names of every relation item with ";". For example,
        /// items mapping Id and Code give "Id;Code". A relation with no items gives an empty
        /// string.
        /// </summary>
        private string CreateMember(Relation relation, bool parent)
        {
            string text = string.Empty;
            foreach (RelationItem item in relation.Relations)
            {
                if (text.Length > 0)
                    text += ";";

                if (parent)
                    text += item.ParentField.PropertyName;
                else
                    text += item.ChildField.PropertyName;
            }
            return text;
        }

        private void relationsListView_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            UpdateControlsState();
        }

        private void UpdateControlsState()
        {
            editButton.Enabled = (relationsListView.SelectedItems.Count > 0);
            deleteButton.Enabled = (relationsListView.SelectedItems.Count > 0);
        }

        /// <summary>
        /// Relies on row index matching list index. An add or remove that touched only one of the
        /// two would return the wrong relation.
        /// </summary>
        private Relation GetSelectedRelation()
        {
            if (relationsListView.SelectedItems.Count == 0)
                return null;

            return _pageAddedRelations[relationsListView.SelectedIndices[0]];
        }

        /// <summary>
        /// Loops over the list's count and assumes the list view has exactly as many rows.
        /// </summary>
        private void unCheckAllButton_Click(object sender, System.EventArgs e)
        {
            for (int i = 0; i < _pageAddedRelations.Count; i++)
            {
                relationsListView.Items[i].Checked = false;
            }
        }

        private void checkAllButton_Click(object sender, System.EventArgs e)
        {
            for (int i = 0; i < _pageAddedRelations.Count; i++)
            {
                relationsListView.Items[i].Checked = true;
            }
        }

        /// <summary>
        /// The dialog edits the relation object in place. On OK only the selected row is redrawn.
        /// The dialog is disposed whether or not the edit is accepted.
        /// </summary>
        private void editButton_Click(object sender, System.EventArgs e)
        {
            Relation relation = GetSelectedRelation();
            if (relation == null)
                return;

            RelationDialog dialog = new RelationDialog(DialogModes.Edit, relation);
            if (dialog.ShowDialog(this) == DialogResult.OK)
                PopulateListViewItem(relation, relationsListView.SelectedItems[0]);
            dialog.Dispose();
        }

        /// <summary>
        /// The row and the list entry are appended together so their indices stay aligned. If the
        /// dialog is cancelled, nothing is added.
        /// </summary>
        private void addButton_Click(object sender, System.EventArgs e)
        {
            Relation relation = new Relation();
            // This is a manual added relation, so it must be generated!!
            relation.Generate = true;

            RelationDialog dialog = new RelationDialog(DialogModes.New, relation);
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                ListViewItem item = new ListViewItem();
                PopulateListViewItem(relation, item);
                relationsListView.Items.Add(item);
                _pageAddedRelations.Add(relation);
            }
            dialog.Dispose();
        }

        /// <summary>
        /// After confirmation, removes the relation from both the list and the view so their
        /// indices stay aligned.
        /// </summary>
        private void deleteButton_Click(object sender, System.EventArgs e)
        {
            Relation relation = GetSelectedRelation();
            if (relation == null)
                return;

            // are you sure?
            if (MessageBox.Show(Resources.DeleteRelationText, Resources.ProgramName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                _pageAddedRelations.Remove(relation);
                relationsListView.Items.Remove(relationsListView.SelectedItems[0]);
            }
        }

        # region Form events
        private void RelationsPage_Load(object sender, System.EventArgs e)
        {
            this.Text = Resources.RelationsPageHeaderTitle;
            _pageAddedRelations = _StorageSchema.CustomRelations;
            PopulateRelationsListView();
        }

        /// <summary>
        /// Saves nothing unless the form is closing with OK. Check states are read from the rows
        /// through Tag, so a relation's Generate flag is updated only when it has a row.
        /// </summary>
        private void RelationsPage_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.DialogResult != DialogResult.OK)
                return;

            _StorageSchema.CustomRelations = this._pageAddedRelations;

            foreach (ListViewItem item in this.relationsListView.Items)
            {
                Relation r = (Relation)item.Tag;
                r.Generate = item.Checked;
            }
        }
        #endregion

        /// <summary>
        /// Because button2's DialogResult is OK, this close reaches FormClosing with OK and the
        /// changes are saved.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            Close();
        }
		#endregion
	}
}
