/*
 * Shows a modal editor for one Relation object: its type, its parent, child and weak tables, its
 * property names, its persist flags and two lists of field pairs. The constructor fills the combo
 * boxes from the schema and, in edit mode, copies the relation's values into the controls. Add,
 * edit and remove on the two list tabs open RelationsItemDialog or a confirmation box and change
 * _relation.Relations or _relation.WeakRelations directly, keeping each list view row at the same
 * index as its item. When the form closes with OK, CheckControls validates the input and
 * PopulateObject writes the general-tab values back; a failed check cancels the close.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Welvevio.DataLayerGenerator.DataLayer.Storages;
using Welvevio.DataLayerGenerator.DataLayer;

namespace Welvevio.DataLayerGenerator.UI
{
	/// <summary>
	/// Edits the Relation passed to the constructor in place rather than building a new one, so the
	/// object that was passed in holds the result.
	/// </summary>
	public class RelationDialog : FormBase
	{
        /// <summary>
        /// Display texts for the relation type combo box; SelectRelationType and
        /// GetSelectedRelationType map their position in that list, not these strings, to
        /// RelationTypes.
        /// </summary>
        private const string ONE_TO_ONE = "One-To-One";
        private const string ONE_TO_MANY = "One-To-Many";
        private const string MANY_TO_MANY = "Many-To-Many";

        /// <summary>
        /// The relation being edited; it is set once in the constructor and never reassigned. The
        /// two item lists are changed on it directly while the dialog is open.
        /// </summary>
        private Welvevio.DataLayerGenerator.DataLayer.Storages.Relation _relation;
		/// <summary>
		/// Holds designer components such as the image list so that Dispose can release them.
		/// </summary>
		private System.ComponentModel.IContainer components;
        private ComboBox relationTypeComboBox;
        private Label label1;
        private TabControl tabControl1;
        private TabPage generalTabPage;
        private TabPage relationsTabPage;
        private PictureBox pictureBox1;
        private CheckBox createInChildCheckBox;
        private CheckBox createInParentCheckBox;
        private GroupBox groupBox1;
        private ComboBox weakObjectsComboBox;
        private Label label4;
        private ComboBox childObjectsComboBox;
        private Label label3;
        private ComboBox parentObjectsComboBox;
        private Label label2;
        private Label label7;
        private TabPage weakRelationsTabPage;
        private Button deleteRelationButton;
        private Button addRelationButton;
        private Button editRelationButton;
        private ListView relationsListView;
        private ColumnHeader parentFieldColumnHeader;
        private ColumnHeader childFieldColumnHeader;
        private ImageList imageList;
        private Label label5;
        private Label label6;
        private Button deleteWeakRelationButton;
        private Button addWeakRelationButton;
        private Button editWeakRelationButton;
        private ListView weakRelationsListView;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private TextBox childPropertyTextBox;
        private Label label9;
        private TextBox parentPropertyTextBox;
        private Label label8;
        private GroupBox groupBox2;
        private CheckBox dontUpdateCheckBox;
        private CheckBox dontInsertCheckBox;
        private Panel panel2;
        protected Button cancelBtn;
        protected Button okBtn;
        private Panel panel1;
        private Panel panel3;
        protected Button button1;
        protected Button button2;

		/// <summary>
		/// mode decides only the title and whether the controls are filled from relation; in New
		/// mode they keep the designer defaults and the first combo entries.
		/// </summary>
		public RelationDialog( DialogModes mode, Relation relation )
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            if(relation == null)
            {
                throw new ArgumentNullException("relation", "Relation is null.");
            }
            _relation = relation;
			// Setting index 0 here raises relationTypeComboBox_SelectedIndexChanged, which sets
			// the enabled state of the weak-table controls and the list buttons before any values
			// are loaded. This is why InitializeComponent must run first.
			PopulateRelationTypeComboBox();
            PopulatePersistentComboBoxes();

            if (mode == DialogModes.New)
            {
                this.Text = Properties.Resources.NewRelationDialogTitle;
            }
            else
            {
                this.Text = Properties.Resources.EditRelationDialogTitle;
                PopulateControls();
            }
        }

		/// <summary>
		/// Fills the parent, child and weak combo boxes with the same schema tables. Tables are
		/// matched by PersistentName, not by reference. A table the relation points to that has no
		/// name match in the schema is appended to its own combo box only, so
		/// SelectInObjectComboBox can still select it. Example: schema tables A and B with a
		/// ParentTable named C gives parent items A, B, C, while child and weak keep A, B.
		/// </summary>
		private void PopulatePersistentComboBoxes()
		{
			weakObjectsComboBox.Items.Clear();
            parentObjectsComboBox.Items.Clear();
            childObjectsComboBox.Items.Clear();

            bool isChildObjectInList = false;
            bool isParentObjectInList = false;
            bool isWeakObjectInList = false;
            foreach (Table t in _StorageSchema.Tables)
            {
                if (_relation.ParentTable != null && t.PersistentName == _relation.ParentTable.PersistentName)
                {
                    isParentObjectInList = true;
                }
                if (_relation.ChildTable != null && t.PersistentName == _relation.ChildTable.PersistentName)
                {
                    isChildObjectInList = true;
                }
                if (_relation.WeakTable != null && t.PersistentName == _relation.WeakTable.PersistentName)
                {
                    isWeakObjectInList = true;
                }
                weakObjectsComboBox.Items.Add(t);
                parentObjectsComboBox.Items.Add(t);
                childObjectsComboBox.Items.Add(t);
			}

            if (_relation.ParentTable != null && !isParentObjectInList)
            {
                parentObjectsComboBox.Items.Add(_relation.ParentTable);
            }
            if (_relation.ChildTable != null && !isChildObjectInList)
            {
                childObjectsComboBox.Items.Add(_relation.ChildTable);
            }
            if (_relation.WeakTable != null && !isWeakObjectInList)
            {
                weakObjectsComboBox.Items.Add(_relation.WeakTable);
            }

            // The combo boxes are sorted, so index 0 is the first entry in sorted order; in edit
            // mode PopulateControls moves the selection afterwards. With no tables at all the
            // index stays -1, which CheckControls reports.
            if (weakObjectsComboBox.Items.Count > 0) weakObjectsComboBox.SelectedIndex = 0;
            if (parentObjectsComboBox.Items.Count > 0) parentObjectsComboBox.SelectedIndex = 0;
            if (childObjectsComboBox.Items.Count > 0) childObjectsComboBox.SelectedIndex = 0;
		}

		/// <summary>
		/// The add order fixes the index mapping used by SelectRelationType and
		/// GetSelectedRelationType: 0 One-To-Many, 1 One-To-One, 2 Many-To-Many. Reordering these
		/// lines means changing both methods to match.
		/// </summary>
		private void PopulateRelationTypeComboBox()
		{
			this.relationTypeComboBox.Items.Clear();
			this.relationTypeComboBox.Items.Add(ONE_TO_MANY);
			this.relationTypeComboBox.Items.Add(ONE_TO_ONE);
			this.relationTypeComboBox.Items.Add(MANY_TO_MANY);
			this.relationTypeComboBox.SelectedIndex = 0;
		}

		/// <summary>
		/// Copies the relation into the controls. Persist flags are tested bit by bit, so a
		/// PersistBehaviour of DontInsert | DontUpdate checks both boxes. The weak table and the
		/// weak relations list are loaded only for Many-To-Many; for other types the weak combo
		/// keeps its first entry and the weak list stays empty.
		/// </summary>
		private void PopulateControls()
		{
            createInChildCheckBox.Checked = _relation.CreateInChildPersistent;
            createInParentCheckBox.Checked = _relation.CreateInParentPersistent;
            parentPropertyTextBox.Text = _relation.ParentProperty;
            childPropertyTextBox.Text = _relation.ChildProperty;

            dontInsertCheckBox.Checked = (_relation.PersistBehaviour & PersistBehaviours.DontInsert) != 0;
            dontUpdateCheckBox.Checked = (_relation.PersistBehaviour & PersistBehaviours.DontUpdate) != 0;

            // If the type differs from One-To-Many, this raises the change event, which enables
            // the weak controls and relabels the child column.
            SelectRelationType();
			SelectInObjectComboBox(parentObjectsComboBox, _relation.ParentTable);
			SelectInObjectComboBox(childObjectsComboBox, _relation.ChildTable);
			if (_relation.RelationType == RelationTypes.ManyToMany)
			{
                SelectInObjectComboBox(weakObjectsComboBox, _relation.WeakTable);
                PopulateRelationsListView(_relation.WeakRelations, weakRelationsListView);
			}
            PopulateRelationsListView(_relation.Relations, relationsListView);

		}

        /// <summary>
        /// Rebuilds listView from relations in list order. The row index must equal the item index,
        /// because GetSelectedRelationItem and GetSelectedWeakRelationItem look items up by the
        /// selected row's index.
        /// </summary>
        private void PopulateRelationsListView(List<RelationItem> relations, ListView listView)
        {
            listView.Items.Clear();
            foreach (RelationItem ri in relations)
            {
                ListViewItem item = new ListViewItem();
                PopulateRelationListViewItem(ri, item);
                listView.Items.Add(item);
            }
        }

		/// <summary>
		/// Sets a row's texts from ri: the parent field property name in the first column and the
		/// child field property name in the second. Sub-items are cleared first so that the same
		/// call can refresh an existing row after an edit without adding more columns. Every row
		/// uses image 0 of the shared image list.
		/// </summary>
		private void PopulateRelationListViewItem(RelationItem ri, ListViewItem item)
		{
			// clear sub items.
			item.SubItems.Clear();

			// Add image
			item.ImageIndex = 0;

			// Add text
			item.Text = ri.ParentField.PropertyName;
			item.SubItems.Add( ri.ChildField.PropertyName );
        }
        
        /// <summary>
        /// Selects the first entry whose PersistentName equals the table's; with no match, the
        /// current selection is left unchanged.
        /// </summary>
        private void SelectInObjectComboBox(ComboBox combobox, Table table)
		{
			for(int i=0; i < combobox.Items.Count; i++)
			{
				Table t = (Table) combobox.Items[i];
				if(t.PersistentName == table.PersistentName)
				{
					combobox.SelectedIndex = i;
					return;
				}
			}
        }

        #region Get/Set
		/// <summary>
		/// Maps the relation's type to the combo index set up in PopulateRelationTypeComboBox; any
		/// other RelationTypes value leaves the selection as it is.
		/// </summary>
		private void SelectRelationType()
		{
			switch(_relation.RelationType)
			{
				case RelationTypes.OneToMany :
					relationTypeComboBox.SelectedIndex = 0;
					break;
				case RelationTypes.OneToOne :
					relationTypeComboBox.SelectedIndex = 1;
					break;
				case RelationTypes.ManyToMany : 
					relationTypeComboBox.SelectedIndex = 2;
					break;
			}
		}

		/// <summary>
		/// Reverse of SelectRelationType. Any index other than 1 or 2, including -1 when nothing is
		/// selected, yields OneToMany.
		/// </summary>
		private RelationTypes GetSelectedRelationType()
		{
			if( relationTypeComboBox.SelectedIndex == 2)
			{
				return RelationTypes.ManyToMany;
			}
			if( relationTypeComboBox.SelectedIndex == 1)
			{
				return RelationTypes.OneToOne;
			}
			if( relationTypeComboBox.SelectedIndex == 0 )
			{
				return RelationTypes.OneToMany;
			}
			return RelationTypes.OneToMany;
        }
        #endregion

        /// <summary>
        /// Keeps the weak-table controls usable only for Many-To-Many. In that case the relations
        /// tab pairs the parent table with the weak table, as addRelationButton_Click does, so the
        /// second column header gets the weak-persistent resource text.
        /// </summary>
        private void relationTypeComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            RelationTypes relationType = GetSelectedRelationType();
            weakObjectsComboBox.Enabled = (relationType == RelationTypes.ManyToMany);

            weakRelationsListView.Enabled = (relationType == RelationTypes.ManyToMany);
            addWeakRelationButton.Enabled = (relationType == RelationTypes.ManyToMany);

            if (relationType != RelationTypes.ManyToMany)
            {
                childFieldColumnHeader.Text = Properties.Resources.PropertyInChildPersistent;
            }
            else
            {
                childFieldColumnHeader.Text = Properties.Resources.PropertyInWeakPersistent;
            }

            UpdateControlsState();

        }

        private void relationsListView_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            UpdateControlsState();
        }

        /// <summary>
        /// Edit and remove need a selected row. The weak buttons also need Many-To-Many, so
        /// switching the type away disables them even while a weak row stays selected.
        /// </summary>
        private void UpdateControlsState()
        {
            editRelationButton.Enabled = (relationsListView.SelectedItems.Count > 0);
            deleteRelationButton.Enabled = (relationsListView.SelectedItems.Count > 0);

            RelationTypes relationType = GetSelectedRelationType();
            editWeakRelationButton.Enabled = (weakRelationsListView.SelectedItems.Count > 0 && (relationType == RelationTypes.ManyToMany));
            deleteWeakRelationButton.Enabled = (weakRelationsListView.SelectedItems.Count > 0 && (relationType == RelationTypes.ManyToMany));
        }

        /// <summary>
        /// Creates a new item and opens RelationsItemDialog for the two tables it connects: parent
        /// and child, or parent and weak for Many-To-Many. If either combo has no selection,
        /// nothing happens. Only on OK are the row and the item added, to the list view and to
        /// _relation.Relations in the same order, which keeps their indices aligned.
        /// </summary>
        private void addRelationButton_Click(object sender, System.EventArgs e)
        {
            RelationItem ri = new RelationItem();
            Table parentTable = (Table)parentObjectsComboBox.SelectedItem;
            if (parentTable == null)
            {
                return;
            }

            Table childTable = null;
            if (GetSelectedRelationType() == RelationTypes.ManyToMany)
            {
                childTable = (Table)weakObjectsComboBox.SelectedItem;
            }
            else
            {
                childTable = (Table)childObjectsComboBox.SelectedItem;
            }
            if (childTable == null)
            {
                return;
            }

            RelationsItemDialog dialog = new RelationsItemDialog(DialogModes.New, ri, parentTable, childTable);
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                ListViewItem item = new ListViewItem();
                PopulateRelationListViewItem(ri, item);
                relationsListView.Items.Add(item);
                _relation.Relations.Add(ri);
            }
            // Disposed here because a form shown with ShowDialog is not disposed when it closes.
            dialog.Dispose();
        }

        /// <summary>
        /// Chooses the tables the same way as adding. The dialog is given the existing item; after
        /// OK the selected row is rebuilt from it, and the item keeps its index in
        /// _relation.Relations.
        /// </summary>
        private void editRelationButton_Click(object sender, System.EventArgs e)
        {
            RelationItem ri = GetSelectedRelationItem();
            if (ri == null)
            {
                return;
            }

            Table parentTable = (Table)parentObjectsComboBox.SelectedItem;
            if (parentTable == null)
            {
                return;
            }

            Table childTable = null;
            if (GetSelectedRelationType() == RelationTypes.ManyToMany)
            {
                childTable = (Table)weakObjectsComboBox.SelectedItem;
            }
            else
            {
                childTable = (Table)childObjectsComboBox.SelectedItem;
            }
            if (childTable == null)
            {
                return;
            }

            RelationsItemDialog dialog = new RelationsItemDialog(DialogModes.Edit, ri, parentTable, childTable);
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                PopulateRelationListViewItem(ri, relationsListView.SelectedItems[0]);
            }
            dialog.Dispose();
        }

        /// <summary>
        /// Returns null when nothing is selected. Relies on MultiSelect being off, so at most one
        /// row is selected, and on the rows matching _relation.Relations index for index.
        /// </summary>
        private RelationItem GetSelectedRelationItem()
        {
            if (relationsListView.SelectedItems.Count == 0)
            {
                return null;
            }

            return _relation.Relations[relationsListView.SelectedIndices[0]];
        }

        /// <summary>
        /// After a Yes answer the item is removed from the relation first and then its row, which
        /// keeps both lists in the same order. Any other answer changes nothing.
        /// </summary>
        private void deleteRelationButton_Click(object sender, System.EventArgs e)
        {
            RelationItem ri = GetSelectedRelationItem();
            if (ri == null)
            {
                return;
            }

            DialogResult result = MessageBox.Show(Properties.Resources.DeleteRelationItemText, Properties.Resources.ProgramName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.Yes)
            {
                _relation.Relations.Remove(ri);
                relationsListView.Items.Remove(relationsListView.SelectedItems[0]);
            }
        }

        /// <summary>
        /// Weak relations connect the weak table, passed as the parent side, with the child table;
        /// the button itself is enabled only for Many-To-Many.
        /// </summary>
        private void addWeakRelationButton_Click(object sender, System.EventArgs e)
        {
            RelationItem ri = new RelationItem();
            Table parentTable = (Table)weakObjectsComboBox.SelectedItem;
            if (parentTable == null)
            {
                return;
            }

            Table childTable = (Table)childObjectsComboBox.SelectedItem;
            if (childTable == null)
            {
                return;
            }

            RelationsItemDialog dialog = new RelationsItemDialog(DialogModes.New, ri, parentTable, childTable);
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                ListViewItem item = new ListViewItem();
                PopulateRelationListViewItem(ri, item);
                weakRelationsListView.Items.Add(item);
                _relation.WeakRelations.Add(ri);
            }
            dialog.Dispose();
        }

        /// <summary>
        /// Same flow as editRelationButton_Click, but on the weak list and _relation.WeakRelations,
        /// with the weak table as the parent side and the child table as the child side.
        /// </summary>
        private void editWeakRelationButton_Click(object sender, System.EventArgs e)
        {
            RelationItem ri = GetSelectedWeakRelationItem();
            if (ri == null)
            {
                return;
            }

            Table parentTable = (Table)weakObjectsComboBox.SelectedItem;
            if (parentTable == null)
            {
                return;
            }

            Table childTable = (Table)childObjectsComboBox.SelectedItem;
            if (childTable == null)
            {
                return;
            }

            RelationsItemDialog dialog = new RelationsItemDialog(DialogModes.Edit, ri, parentTable, childTable);
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                PopulateRelationListViewItem(ri, weakRelationsListView.SelectedItems[0]);
            }
            dialog.Dispose();
        }

        /// <summary>
        /// Index lookup into _relation.WeakRelations; the same row-to-item alignment as in
        /// GetSelectedRelationItem applies.
        /// </summary>
        private RelationItem GetSelectedWeakRelationItem()
        {
            if (weakRelationsListView.SelectedItems.Count == 0)
            {
                return null;
            }

            return _relation.WeakRelations[weakRelationsListView.SelectedIndices[0]];
        }

        /// <summary>
        /// Mirror of deleteRelationButton_Click for the weak list and _relation.WeakRelations.
        /// </summary>
        private void deleteWeakRelationButton_Click(object sender, System.EventArgs e)
        {
            RelationItem ri = GetSelectedWeakRelationItem();
            if (ri == null)
            {
                return;
            }

            DialogResult result = MessageBox.Show(Properties.Resources.DeleteRelationItemText, Properties.Resources.ProgramName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.Yes)
            {
                _relation.WeakRelations.Remove(ri);
                weakRelationsListView.Items.Remove(weakRelationsListView.SelectedItems[0]);
            }

        }

        /// <summary>
        /// Only an OK result is validated; Cancel or the close box close the dialog without checks
        /// or write-back. When PopulateObject returns false, setting Cancel keeps the dialog open
        /// so the user can correct the error shown.
        /// </summary>
        private void RelationDialog_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            if (this.DialogResult == DialogResult.OK)
            {
                e.Cancel = !PopulateObject(); 
            }
        }

        /// <summary>
        /// Writes the general-tab values into _relation only after CheckControls passes, so a
        /// failed check changes nothing here. The item lists are not touched, because the add, edit
        /// and remove handlers have already changed them.
        /// </summary>
        private bool PopulateObject()
        {
            if (!CheckControls())
            {
                return false;
            }

            _relation.ChildProperty = childPropertyTextBox.Text;
            _relation.ChildTable = (Table)childObjectsComboBox.SelectedItem;
            _relation.CreateInChildPersistent = createInChildCheckBox.Checked;
            _relation.CreateInParentPersistent = createInParentCheckBox.Checked;
            _relation.ParentProperty = parentPropertyTextBox.Text;
            _relation.ParentTable = (Table)parentObjectsComboBox.SelectedItem;

            RelationTypes relationType = GetSelectedRelationType();
            _relation.RelationType = relationType;
            // WeakTable is cleared for the other types, while WeakRelations is left as it is.
            if (relationType == RelationTypes.ManyToMany)
            {
                _relation.WeakTable = (Table)weakObjectsComboBox.SelectedItem;
            }
            else
            {
                _relation.WeakTable = null;
            }
            // Rebuilds the flags from None, so clearing a box removes its flag. Example: with only
            // DontUpdate checked the result is exactly PersistBehaviours.DontUpdate.
            _relation.PersistBehaviour = PersistBehaviours.None;
            if (dontInsertCheckBox.Checked)
            {
                _relation.PersistBehaviour |= PersistBehaviours.DontInsert;
            }
            if (dontUpdateCheckBox.Checked)
            {
                _relation.PersistBehaviour |= PersistBehaviours.DontUpdate;
            }

            return true;
        }

        /// <summary>
        /// Runs the checks in a fixed order and stops at the first failure, which switches to the
        /// tab holding the faulty input and shows an error box. A property name is needed only when
        /// its create check box is checked, and Trim makes a name of only spaces count as missing.
        /// The weak table and weak relations are required only for Many-To-Many.
        /// </summary>
        private bool CheckControls()
        {
            // general
            if (createInParentCheckBox.Checked && parentPropertyTextBox.Text.Trim().Length == 0)
            {
                tabControl1.SelectedTab = generalTabPage;
                MessageBox.Show(Properties.Resources.MissingParentPropertyText, Properties.Resources.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (createInChildCheckBox.Checked && childPropertyTextBox.Text.Trim().Length == 0)
            {
                tabControl1.SelectedTab = generalTabPage;
                MessageBox.Show(Properties.Resources.MissingChildPropertyText, Properties.Resources.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // A combo box is at -1 only when it has no entries, since PopulatePersistentComboBoxes
            // selects index 0 whenever there is one.
            if (parentObjectsComboBox.SelectedIndex == -1)
            {
                tabControl1.SelectedTab = generalTabPage;
                MessageBox.Show(Properties.Resources.MissingParentPersistentText, Properties.Resources.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (childObjectsComboBox.SelectedIndex == -1)
            {
                tabControl1.SelectedTab = generalTabPage;
                MessageBox.Show(Properties.Resources.MissingChildPersistentText, Properties.Resources.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (weakObjectsComboBox.SelectedIndex == -1 && GetSelectedRelationType() == RelationTypes.ManyToMany)
            {
                tabControl1.SelectedTab = generalTabPage;
                MessageBox.Show(Properties.Resources.MissingWeakPersistentText, Properties.Resources.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }


            // relations tab
            if (relationsListView.Items.Count == 0)
            {
                // Every relation type needs at least one field pair on the relations tab.
                tabControl1.SelectedTab = relationsTabPage;
                MessageBox.Show(Properties.Resources.MissingRelationText, Properties.Resources.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (weakRelationsListView.Items.Count == 0 && GetSelectedRelationType() == RelationTypes.ManyToMany)
            {
                tabControl1.SelectedTab = weakRelationsTabPage;
                MessageBox.Show(Properties.Resources.MissingRelationText, Properties.Resources.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            
            return true;
        }

        /// <summary>
        /// The property name box is editable only while its create check box is checked, which
        /// matches the rule in CheckControls.
        /// </summary>
        private void createInParentCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            parentPropertyTextBox.Enabled = createInParentCheckBox.Checked;
        }

        private void createInChildCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            childPropertyTextBox.Enabled = createInChildCheckBox.Checked;
        }

        private void weakRelationsListView_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            UpdateControlsState();
        }

        private void button2_Click(object sender, EventArgs e)
        {

        }

        private void button1_Click(object sender, EventArgs e)
        {

        }

        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			// Designer components are released only on an explicit Dispose, not on the finalizer
			// path.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose (disposing);
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RelationDialog));
            this.relationTypeComboBox = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.generalTabPage = new System.Windows.Forms.TabPage();
            this.childPropertyTextBox = new System.Windows.Forms.TextBox();
            this.parentPropertyTextBox = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.createInParentCheckBox = new System.Windows.Forms.CheckBox();
            this.createInChildCheckBox = new System.Windows.Forms.CheckBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.dontUpdateCheckBox = new System.Windows.Forms.CheckBox();
            this.dontInsertCheckBox = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.parentObjectsComboBox = new System.Windows.Forms.ComboBox();
            this.childObjectsComboBox = new System.Windows.Forms.ComboBox();
            this.weakObjectsComboBox = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.relationsTabPage = new System.Windows.Forms.TabPage();
            this.relationsListView = new System.Windows.Forms.ListView();
            this.parentFieldColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.childFieldColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.label5 = new System.Windows.Forms.Label();
            this.deleteRelationButton = new System.Windows.Forms.Button();
            this.addRelationButton = new System.Windows.Forms.Button();
            this.editRelationButton = new System.Windows.Forms.Button();
            this.weakRelationsTabPage = new System.Windows.Forms.TabPage();
            this.weakRelationsListView = new System.Windows.Forms.ListView();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.label6 = new System.Windows.Forms.Label();
            this.deleteWeakRelationButton = new System.Windows.Forms.Button();
            this.addWeakRelationButton = new System.Windows.Forms.Button();
            this.editWeakRelationButton = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.cancelBtn = new System.Windows.Forms.Button();
            this.okBtn = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.tabControl1.SuspendLayout();
            this.generalTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.relationsTabPage.SuspendLayout();
            this.weakRelationsTabPage.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // relationTypeComboBox
            // 
            this.relationTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.relationTypeComboBox.FormattingEnabled = true;
            this.relationTypeComboBox.Location = new System.Drawing.Point(192, 17);
            this.relationTypeComboBox.Name = "relationTypeComboBox";
            this.relationTypeComboBox.Size = new System.Drawing.Size(284, 21);
            this.relationTypeComboBox.TabIndex = 0;
            this.relationTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.relationTypeComboBox_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(70, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(86, 13);
            this.label1.TabIndex = 101;
            this.label1.Text = "Relation type:";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.generalTabPage);
            this.tabControl1.Controls.Add(this.relationsTabPage);
            this.tabControl1.Controls.Add(this.weakRelationsTabPage);
            this.tabControl1.ImageList = this.imageList;
            this.tabControl1.Location = new System.Drawing.Point(12, 7);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(516, 256);
            this.tabControl1.TabIndex = 0;
            // 
            // generalTabPage
            // 
            this.generalTabPage.Controls.Add(this.relationTypeComboBox);
            this.generalTabPage.Controls.Add(this.childPropertyTextBox);
            this.generalTabPage.Controls.Add(this.parentPropertyTextBox);
            this.generalTabPage.Controls.Add(this.label9);
            this.generalTabPage.Controls.Add(this.label8);
            this.generalTabPage.Controls.Add(this.createInParentCheckBox);
            this.generalTabPage.Controls.Add(this.createInChildCheckBox);
            this.generalTabPage.Controls.Add(this.pictureBox1);
            this.generalTabPage.Controls.Add(this.label1);
            this.generalTabPage.Controls.Add(this.groupBox2);
            this.generalTabPage.Controls.Add(this.groupBox1);
            this.generalTabPage.ImageIndex = 1;
            this.generalTabPage.Location = new System.Drawing.Point(4, 23);
            this.generalTabPage.Name = "generalTabPage";
            this.generalTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.generalTabPage.Size = new System.Drawing.Size(508, 229);
            this.generalTabPage.TabIndex = 0;
            this.generalTabPage.Text = "General";
            this.generalTabPage.UseVisualStyleBackColor = true;
            // 
            // childPropertyTextBox
            // 
            this.childPropertyTextBox.Location = new System.Drawing.Point(200, 399);
            this.childPropertyTextBox.Name = "childPropertyTextBox";
            this.childPropertyTextBox.Size = new System.Drawing.Size(284, 20);
            this.childPropertyTextBox.TabIndex = 4;
            this.childPropertyTextBox.Visible = false;
            // 
            // parentPropertyTextBox
            // 
            this.parentPropertyTextBox.Location = new System.Drawing.Point(192, 55);
            this.parentPropertyTextBox.Name = "parentPropertyTextBox";
            this.parentPropertyTextBox.Size = new System.Drawing.Size(284, 20);
            this.parentPropertyTextBox.TabIndex = 2;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(85, 383);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(269, 13);
            this.label9.TabIndex = 108;
            this.label9.Text = "Object(Set)Holder property in child persistent:";
            this.label9.Visible = false;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(70, 58);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(95, 13);
            this.label8.TabIndex = 106;
            this.label8.Text = "property Name:";
            // 
            // createInParentCheckBox
            // 
            this.createInParentCheckBox.Checked = true;
            this.createInParentCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.createInParentCheckBox.Location = new System.Drawing.Point(88, 318);
            this.createInParentCheckBox.Name = "createInParentCheckBox";
            this.createInParentCheckBox.Size = new System.Drawing.Size(414, 30);
            this.createInParentCheckBox.TabIndex = 1;
            this.createInParentCheckBox.Text = "Create in parent persistent: This relation is created in the parent object. Usuall" +
                "y the parent object don\'t hold the foreign key.";
            this.createInParentCheckBox.UseVisualStyleBackColor = true;
            this.createInParentCheckBox.CheckedChanged += new System.EventHandler(this.createInParentCheckBox_CheckedChanged);
            // 
            // createInChildCheckBox
            // 
            this.createInChildCheckBox.Location = new System.Drawing.Point(88, 350);
            this.createInChildCheckBox.Name = "createInChildCheckBox";
            this.createInChildCheckBox.Size = new System.Drawing.Size(414, 30);
            this.createInChildCheckBox.TabIndex = 3;
            this.createInChildCheckBox.Text = "Create in child persistent: This relation is created in the child object. The chi" +
                "ld object does usually hold the foreign key.";
            this.createInChildCheckBox.UseVisualStyleBackColor = true;
            this.createInChildCheckBox.Visible = false;
            this.createInChildCheckBox.CheckedChanged += new System.EventHandler(this.createInChildCheckBox_CheckedChanged);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(12, 17);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(50, 47);
            this.pictureBox1.TabIndex = 102;
            this.pictureBox1.TabStop = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.dontUpdateCheckBox);
            this.groupBox2.Controls.Add(this.dontInsertCheckBox);
            this.groupBox2.Location = new System.Drawing.Point(47, 241);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(447, 71);
            this.groupBox2.TabIndex = 109;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Behaviour during persist";
            this.groupBox2.Visible = false;
            // 
            // dontUpdateCheckBox
            // 
            this.dontUpdateCheckBox.Location = new System.Drawing.Point(33, 44);
            this.dontUpdateCheckBox.Name = "dontUpdateCheckBox";
            this.dontUpdateCheckBox.Size = new System.Drawing.Size(396, 19);
            this.dontUpdateCheckBox.TabIndex = 10;
            this.dontUpdateCheckBox.Text = "\"PersistBehaviours.DontUpdate\": Don\'t include the relation during update.";
            this.dontUpdateCheckBox.UseVisualStyleBackColor = true;
            // 
            // dontInsertCheckBox
            // 
            this.dontInsertCheckBox.Location = new System.Drawing.Point(33, 20);
            this.dontInsertCheckBox.Name = "dontInsertCheckBox";
            this.dontInsertCheckBox.Size = new System.Drawing.Size(396, 18);
            this.dontInsertCheckBox.TabIndex = 9;
            this.dontInsertCheckBox.Text = "\"PersistBehaviours.DontInsert\": Don\'t include the relation during insert.";
            this.dontInsertCheckBox.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.parentObjectsComboBox);
            this.groupBox1.Controls.Add(this.childObjectsComboBox);
            this.groupBox1.Controls.Add(this.weakObjectsComboBox);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Location = new System.Drawing.Point(47, 81);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(447, 135);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Relation Details";
            // 
            // parentObjectsComboBox
            // 
            this.parentObjectsComboBox.DisplayMember = "PersistentName";
            this.parentObjectsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.parentObjectsComboBox.FormattingEnabled = true;
            this.parentObjectsComboBox.Location = new System.Drawing.Point(145, 23);
            this.parentObjectsComboBox.Name = "parentObjectsComboBox";
            this.parentObjectsComboBox.Size = new System.Drawing.Size(284, 21);
            this.parentObjectsComboBox.Sorted = true;
            this.parentObjectsComboBox.TabIndex = 0;
            // 
            // childObjectsComboBox
            // 
            this.childObjectsComboBox.DisplayMember = "PersistentName";
            this.childObjectsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.childObjectsComboBox.FormattingEnabled = true;
            this.childObjectsComboBox.Location = new System.Drawing.Point(145, 50);
            this.childObjectsComboBox.Name = "childObjectsComboBox";
            this.childObjectsComboBox.Size = new System.Drawing.Size(284, 21);
            this.childObjectsComboBox.Sorted = true;
            this.childObjectsComboBox.TabIndex = 1;
            // 
            // weakObjectsComboBox
            // 
            this.weakObjectsComboBox.DisplayMember = "PersistentName";
            this.weakObjectsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.weakObjectsComboBox.Enabled = false;
            this.weakObjectsComboBox.FormattingEnabled = true;
            this.weakObjectsComboBox.Location = new System.Drawing.Point(145, 77);
            this.weakObjectsComboBox.Name = "weakObjectsComboBox";
            this.weakObjectsComboBox.Size = new System.Drawing.Size(284, 21);
            this.weakObjectsComboBox.Sorted = true;
            this.weakObjectsComboBox.TabIndex = 2;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(142, 101);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(287, 26);
            this.label7.TabIndex = 110;
            this.label7.Text = "In Many-To-Many relations a weak persistent is required. Corresponds to the weak e" +
                "ntity in the storage.";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(23, 80);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(125, 13);
            this.label4.TabIndex = 107;
            this.label4.Text = "Weak (Bridge) Table:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(23, 53);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(71, 13);
            this.label3.TabIndex = 105;
            this.label3.Text = "Child Table:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(23, 26);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(82, 13);
            this.label2.TabIndex = 103;
            this.label2.Text = "Parent Table:";
            // 
            // relationsTabPage
            // 
            this.relationsTabPage.Controls.Add(this.relationsListView);
            this.relationsTabPage.Controls.Add(this.label5);
            this.relationsTabPage.Controls.Add(this.deleteRelationButton);
            this.relationsTabPage.Controls.Add(this.addRelationButton);
            this.relationsTabPage.Controls.Add(this.editRelationButton);
            this.relationsTabPage.ImageIndex = 0;
            this.relationsTabPage.Location = new System.Drawing.Point(4, 23);
            this.relationsTabPage.Name = "relationsTabPage";
            this.relationsTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.relationsTabPage.Size = new System.Drawing.Size(508, 229);
            this.relationsTabPage.TabIndex = 1;
            this.relationsTabPage.Text = "Relations";
            this.relationsTabPage.UseVisualStyleBackColor = true;
            // 
            // relationsListView
            // 
            this.relationsListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.parentFieldColumnHeader,
            this.childFieldColumnHeader});
            this.relationsListView.FullRowSelect = true;
            this.relationsListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.relationsListView.HideSelection = false;
            this.relationsListView.Location = new System.Drawing.Point(6, 65);
            this.relationsListView.MultiSelect = false;
            this.relationsListView.Name = "relationsListView";
            this.relationsListView.Size = new System.Drawing.Size(492, 122);
            this.relationsListView.SmallImageList = this.imageList;
            this.relationsListView.TabIndex = 0;
            this.relationsListView.UseCompatibleStateImageBehavior = false;
            this.relationsListView.View = System.Windows.Forms.View.Details;
            this.relationsListView.SelectedIndexChanged += new System.EventHandler(this.relationsListView_SelectedIndexChanged);
            // 
            // parentFieldColumnHeader
            // 
            this.parentFieldColumnHeader.Name = "parentFieldColumnHeader";
            this.parentFieldColumnHeader.Text = "Property in parent persistent";
            this.parentFieldColumnHeader.Width = 230;
            // 
            // childFieldColumnHeader
            // 
            this.childFieldColumnHeader.Name = "childFieldColumnHeader";
            this.childFieldColumnHeader.Text = "Property in child persistent";
            this.childFieldColumnHeader.Width = 207;
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "");
            this.imageList.Images.SetKeyName(1, "branch.png");
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(5, 8);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(506, 63);
            this.label5.TabIndex = 12;
            this.label5.Text = resources.GetString("label5.Text");
            // 
            // deleteRelationButton
            // 
            this.deleteRelationButton.Enabled = false;
            this.deleteRelationButton.Location = new System.Drawing.Point(142, 193);
            this.deleteRelationButton.Name = "deleteRelationButton";
            this.deleteRelationButton.Size = new System.Drawing.Size(60, 23);
            this.deleteRelationButton.TabIndex = 3;
            this.deleteRelationButton.Text = "&Remove";
            this.deleteRelationButton.UseVisualStyleBackColor = true;
            this.deleteRelationButton.Click += new System.EventHandler(this.deleteRelationButton_Click);
            // 
            // addRelationButton
            // 
            this.addRelationButton.Location = new System.Drawing.Point(10, 193);
            this.addRelationButton.Name = "addRelationButton";
            this.addRelationButton.Size = new System.Drawing.Size(60, 23);
            this.addRelationButton.TabIndex = 1;
            this.addRelationButton.Text = "A&dd...";
            this.addRelationButton.UseVisualStyleBackColor = true;
            this.addRelationButton.Click += new System.EventHandler(this.addRelationButton_Click);
            // 
            // editRelationButton
            // 
            this.editRelationButton.Enabled = false;
            this.editRelationButton.Location = new System.Drawing.Point(76, 193);
            this.editRelationButton.Name = "editRelationButton";
            this.editRelationButton.Size = new System.Drawing.Size(60, 23);
            this.editRelationButton.TabIndex = 2;
            this.editRelationButton.Text = "&Edit...";
            this.editRelationButton.UseVisualStyleBackColor = true;
            this.editRelationButton.Click += new System.EventHandler(this.editRelationButton_Click);
            // 
            // weakRelationsTabPage
            // 
            this.weakRelationsTabPage.Controls.Add(this.weakRelationsListView);
            this.weakRelationsTabPage.Controls.Add(this.label6);
            this.weakRelationsTabPage.Controls.Add(this.deleteWeakRelationButton);
            this.weakRelationsTabPage.Controls.Add(this.addWeakRelationButton);
            this.weakRelationsTabPage.Controls.Add(this.editWeakRelationButton);
            this.weakRelationsTabPage.ImageIndex = 0;
            this.weakRelationsTabPage.Location = new System.Drawing.Point(4, 23);
            this.weakRelationsTabPage.Name = "weakRelationsTabPage";
            this.weakRelationsTabPage.Size = new System.Drawing.Size(508, 229);
            this.weakRelationsTabPage.TabIndex = 2;
            this.weakRelationsTabPage.Text = "Weak Relations";
            this.weakRelationsTabPage.UseVisualStyleBackColor = true;
            // 
            // weakRelationsListView
            // 
            this.weakRelationsListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader3,
            this.columnHeader2});
            this.weakRelationsListView.Enabled = false;
            this.weakRelationsListView.FullRowSelect = true;
            this.weakRelationsListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.weakRelationsListView.HideSelection = false;
            this.weakRelationsListView.Location = new System.Drawing.Point(6, 65);
            this.weakRelationsListView.MultiSelect = false;
            this.weakRelationsListView.Name = "weakRelationsListView";
            this.weakRelationsListView.Size = new System.Drawing.Size(492, 122);
            this.weakRelationsListView.SmallImageList = this.imageList;
            this.weakRelationsListView.TabIndex = 0;
            this.weakRelationsListView.UseCompatibleStateImageBehavior = false;
            this.weakRelationsListView.View = System.Windows.Forms.View.Details;
            this.weakRelationsListView.SelectedIndexChanged += new System.EventHandler(this.weakRelationsListView_SelectedIndexChanged);
            // 
            // columnHeader3
            // 
            this.columnHeader3.Name = "columnHeader3";
            this.columnHeader3.Text = "Property in weak persistent (connected with child persistent)";
            this.columnHeader3.Width = 266;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Name = "columnHeader2";
            this.columnHeader2.Text = "Property in child persistent";
            this.columnHeader2.Width = 206;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(5, 8);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(494, 41);
            this.label6.TabIndex = 17;
            this.label6.Text = resources.GetString("label6.Text");
            // 
            // deleteWeakRelationButton
            // 
            this.deleteWeakRelationButton.Enabled = false;
            this.deleteWeakRelationButton.Location = new System.Drawing.Point(141, 193);
            this.deleteWeakRelationButton.Name = "deleteWeakRelationButton";
            this.deleteWeakRelationButton.Size = new System.Drawing.Size(60, 23);
            this.deleteWeakRelationButton.TabIndex = 3;
            this.deleteWeakRelationButton.Text = "&Remove";
            this.deleteWeakRelationButton.UseVisualStyleBackColor = true;
            this.deleteWeakRelationButton.Click += new System.EventHandler(this.deleteWeakRelationButton_Click);
            // 
            // addWeakRelationButton
            // 
            this.addWeakRelationButton.Enabled = false;
            this.addWeakRelationButton.Location = new System.Drawing.Point(9, 193);
            this.addWeakRelationButton.Name = "addWeakRelationButton";
            this.addWeakRelationButton.Size = new System.Drawing.Size(60, 23);
            this.addWeakRelationButton.TabIndex = 1;
            this.addWeakRelationButton.Text = "A&dd...";
            this.addWeakRelationButton.UseVisualStyleBackColor = true;
            this.addWeakRelationButton.Click += new System.EventHandler(this.addWeakRelationButton_Click);
            // 
            // editWeakRelationButton
            // 
            this.editWeakRelationButton.Enabled = false;
            this.editWeakRelationButton.Location = new System.Drawing.Point(75, 193);
            this.editWeakRelationButton.Name = "editWeakRelationButton";
            this.editWeakRelationButton.Size = new System.Drawing.Size(60, 23);
            this.editWeakRelationButton.TabIndex = 2;
            this.editWeakRelationButton.Text = "&Edit...";
            this.editWeakRelationButton.UseVisualStyleBackColor = true;
            this.editWeakRelationButton.Click += new System.EventHandler(this.editWeakRelationButton_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.cancelBtn);
            this.panel2.Controls.Add(this.okBtn);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel2.Location = new System.Drawing.Point(87, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(176, 43);
            this.panel2.TabIndex = 99;
            // 
            // cancelBtn
            // 
            this.cancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelBtn.Location = new System.Drawing.Point(91, 11);
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.Size = new System.Drawing.Size(75, 23);
            this.cancelBtn.TabIndex = 3;
            this.cancelBtn.Text = "&Cancel";
            // 
            // okBtn
            // 
            this.okBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okBtn.Location = new System.Drawing.Point(10, 11);
            this.okBtn.Name = "okBtn";
            this.okBtn.Size = new System.Drawing.Size(75, 23);
            this.okBtn.TabIndex = 2;
            this.okBtn.Text = "&OK";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 272);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(537, 43);
            this.panel1.TabIndex = 100;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.button1);
            this.panel3.Controls.Add(this.button2);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel3.Location = new System.Drawing.Point(361, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(176, 43);
            this.panel3.TabIndex = 99;
            // 
            // button1
            // 
            this.button1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button1.Location = new System.Drawing.Point(91, 11);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 3;
            this.button1.Text = "&Cancel";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button2.Location = new System.Drawing.Point(10, 11);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 2;
            this.button2.Text = "&OK";
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // RelationDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(537, 315);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.tabControl1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "RelationDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "RelationDialog";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.RelationDialog_FormClosing);
            this.tabControl1.ResumeLayout(false);
            this.generalTabPage.ResumeLayout(false);
            this.generalTabPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.relationsTabPage.ResumeLayout(false);
            this.weakRelationsTabPage.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
