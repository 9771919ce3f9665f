/*
 * Drives the program's pages and dialogs without a user. Each test shows a form, reaches its
 * private controls by name through Pages, clicks or sets them, and checks the shared schema, the
 * files written and the message boxes caught. The constructor opens the sample catalog and hands
 * the connection and schema to the shared page state, so the pages work on the same schema object
 * that the assertions inspect. Timers in MessageBoxes and Dialogs close modal windows so that the
 * calls that opened them can return.
 */
using System;
using System.Data.OleDb;
using System.IO;
using System.Windows.Forms;
using Welvevio.DataLayerGenerator.DataLayer.Storages;
using Welvevio.DataLayerGenerator.UI;
using Xunit;

namespace Welvevio.DataLayerGenerator.Tests
{
	public class PageTests : Catalog
	{
		private readonly OleDbConnection _connection;
		private readonly StorageSchema _schema;

		public PageTests()
		{
			Open("localhost", "NorthWind", ref _connection);
			_schema = Load(_connection);
			Pages.Use(_connection, _schema);
		}

		[Fact]
		public void ConnectionPageTestsTheConnectionSavesItAndLoadsTheSchema()
		{
			// Clearing the shared state makes the page start with no connection or schema, as on a
			// first launch.
			Pages.Use(null, null);
			PickDatabase page = new PickDatabase();
			using (MessageBoxes messages = new MessageBoxes())
			{
				page.Show();
				Assert.StartsWith("Version ", Pages.Control<Label>(page, "lblVersion").Text);
				Assert.Equal("localhost", Pages.Control<ComboBox>(page, "cboServers").Text);
				Assert.Equal("(Local)", Pages.Control<ComboBox>(page, "cboInstances").Text);

				Pages.Control<Button>(page, "cmdTestConnect").PerformClick();
				// The first click must leave exactly one message, the success text, before the
				// second click adds the failure.
				Assert.Equal(new[] { "Test Connection Succeeded" }, messages.Shown);

				// A bare "Data Source" typed into the saved-connections box is expected to fail
				// the second test with the program's failure message.
				Pages.Control<ComboBox>(page, "comboBoxSavedConnections").Text = "Data Source";
				Pages.Control<Button>(page, "cmdTestConnect").PerformClick();
				Assert.StartsWith("The attempt to connect to the database was not successful.", messages.Shown[1]);
			}
			// The successful test loaded a schema into the shared state and saved the connection
			// to Storages.xml in the test folder, and the failed string is not added as a second
			// item.
			Assert.Equal(7, Pages.Schema.Tables.Count);
			Assert.Contains("Initial Catalog=NorthWind", File.ReadAllText(Path.Combine(Folder, "Storages.xml")));
			Assert.Single(Pages.Control<ComboBox>(page, "comboBoxSavedConnections").Items);
			Pages.Close(page);
		}

		[Fact]
		public void TablesPageListsTablesAndViewsAndUncheckingLeavesATableOut()
		{
			SelectTables page = new SelectTables();
			page.Show();
			ListView tables = Pages.Control<ListView>(page, "tablesListView");
			Assert.Equal(7, tables.Items.Count);
			Assert.Single(tables.Groups[1].Items);

			// List items follow the schema's order: unchecking item 2 clears Generate on table 2,
			// and checking procedure 1 sets Generate on procedure 1.
			tables.Items[2].Checked = false;
			Assert.False(_schema.Tables[2].Generate);
			Pages.Control<CheckedListBox>(page, "proceduresListBox").SetItemChecked(1, true);
			Assert.True(_schema.Procedures[1].Generate);

			// Dialogs closes the relations page as soon as it is visible, so the modal click
			// returns; IsDisposed shows that the program disposed the page after it closed.
			using (Dialogs<RelationsPage> relations = new Dialogs<RelationsPage>())
			{
				Pages.Control<Button>(page, "relationsButton").PerformClick();
				Assert.True(relations.Shown.IsDisposed);
			}
			Pages.Close(page);
		}

		[Fact]
		public void RelationsPageListsTheCustomRelationsThatTheRelationDialogEdits()
		{
			Relation relation = new Relation();
			RelationDialog dialog = new RelationDialog(DialogModes.New, relation);
			Assert.Equal(7, Pages.Control<ComboBox>(dialog, "parentObjectsComboBox").Items.Count);
			dialog.Show();
			using (Dialogs<RelationsItemDialog> items = new Dialogs<RelationsItemDialog>())
			{
				// The add button's handler is private, so it is invoked through reflection with
				// the dialog as sender.
				dialog.GetType().GetMethod("addRelationButton_Click", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
					.Invoke(dialog, new object[] { dialog, EventArgs.Empty });
				Assert.True(items.Shown.IsDisposed);
			}
			Pages.Close(dialog);

			// Once a Categories-to-Products relation is in the custom relations, the relations
			// page lists it, and its first row reads Category.
			relation.ParentTable = Find(_schema, "Categories");
			relation.ChildTable = Find(_schema, "Products");
			_schema.CustomRelations.Add(relation);
			RelationsPage page = new RelationsPage();
			page.Show();
			Assert.Equal("Category", Pages.Control<ListView>(page, "relationsListView").Items[0].Text);
			Pages.Close(page);
		}

		[Fact]
		public void RelationItemDialogSetsBothFieldsOrSaysSo()
		{
			RelationItem item = new RelationItem();
			Table categories = Find(_schema, "Categories");
			Table products = Find(_schema, "Products");
			RelationsItemDialog dialog = new RelationsItemDialog(DialogModes.New, item, categories, products);
			// Closing with OK and no fields chosen must cancel the close and show one message.
			// After both fields are picked, the same handler lets the close proceed and stores the
			// fields in the item.
			FormClosingEventArgs closing = new FormClosingEventArgs(CloseReason.UserClosing, false);
			dialog.DialogResult = DialogResult.OK;

			using (MessageBoxes messages = new MessageBoxes())
			{
				dialog.GetType().GetMethod("RelationsItemDialog_FormClosing", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
					.Invoke(dialog, new object[] { dialog, closing });
				Assert.True(closing.Cancel);
				Assert.Single(messages.Shown);
			}

			// Index 0 and index 2 select field 0 of Categories and field 2 of Products, as the
			// Same checks below confirm.
			Pages.Control<ComboBox>(dialog, "parentFieldComboBox").SelectedIndex = 0;
			Pages.Control<ComboBox>(dialog, "childFieldComboBox").SelectedIndex = 2;
			closing = new FormClosingEventArgs(CloseReason.UserClosing, false);
			dialog.GetType().GetMethod("RelationsItemDialog_FormClosing", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
				.Invoke(dialog, new object[] { dialog, closing });
			Assert.False(closing.Cancel);
			Assert.Same(categories.Fields[0], item.ParentField);
			Assert.Same(products.Fields[2], item.ChildField);
		}

		[Fact]
		public void MetadataViewerShowsTheColumns()
		{
			MetadataViewer viewer = new MetadataViewer(new Storage("Data Source=localhost"), _connection);
			viewer.Show();
			Assert.Equal("Data Source=localhost", Pages.Control<Label>(viewer, "lblConnectionString").Text);
			Assert.True(Pages.Control<DataGridView>(viewer, "metadataGrid").Rows.Count > 20);
			Pages.Close(viewer);
		}

		private GenerateCode ShowGeneratePage(string nameSpace, string output)
		{
			GenerateCode page = new GenerateCode();
			page.Show();
			Pages.Control<TextBox>(page, "txtNamespace").Text = nameSpace;
			Pages.Control<TextBox>(page, "txtOutputDirectory").Text = output;
			// Procedure creation is unchecked so that generation writes only files.
			Pages.Control<CheckBox>(page, "chkCreateProcedures").Checked = false;
			return page;
		}

		[Fact]
		public void GeneratePageWritesTheFilesAndTheLog()
		{
			string output = Path.Combine(Folder, "out");
			Find(_schema, "Orders").Generate = false;
			GenerateCode page = ShowGeneratePage("NorthWind.Data", output);
			Pages.Control<Button>(page, "cmdGenerate").PerformClick();

			ListView objects = Pages.Control<ListView>(page, "objectsListView");
			// Orders is left out, so six tables are generated plus 27 other objects, and every one
			// of them must report Successful, which gives the total of 33.
			Assert.Equal(6 + 27, objects.Items.Count);
			foreach (ListViewItem item in objects.Items)
				Assert.Equal("Successful", item.SubItems[1].Text);
			Assert.Equal("Generated: 33", Pages.Control<Label>(page, "lblSucceeded").Text);
			Assert.True(File.Exists(Path.Combine(output, "Categories.sql")));
			Assert.True(File.Exists(Path.Combine(output, "CategoryBase.cs")));
			Assert.False(File.Exists(Path.Combine(output, "Orders.sql")));
			Assert.False(File.Exists(Path.Combine(output, "Order.cs")));
			Assert.Contains("Generated CategoryBase.", File.ReadAllText(Path.Combine(output, "Welvevio.DataLayerGenerator.log")));
			Pages.Close(page);

			// A second run into a new folder must generate the same 33 objects from the same
			// shared state.
			page = ShowGeneratePage("NorthWind.Data", Path.Combine(Folder, "again"));
			Pages.Control<Button>(page, "cmdGenerate").PerformClick();
			Assert.Equal("Generated: 33", Pages.Control<Label>(page, "lblSucceeded").Text);
			Pages.Close(page);
		}

		[Fact]
		public void GeneratePageAsksForTheNamespaceAndTheOutputDirectory()
		{
			string output = Path.Combine(Folder, "out");
			using (MessageBoxes messages = new MessageBoxes())
			{
				GenerateCode page = ShowGeneratePage("", output);
				Pages.Control<Button>(page, "cmdGenerate").PerformClick();
				Pages.Control<TextBox>(page, "txtNamespace").Text = "NorthWind.Data";
				Pages.Control<TextBox>(page, "txtOutputDirectory").Text = "";
				Pages.Control<Button>(page, "cmdGenerate").PerformClick();
				Pages.Close(page);
				// Each missing value shows one message and stops generation, so the output folder
				// is never created.
				Assert.Equal(new[] { "Please enter the namespace of the generated classes.", "Please enter the output directory." }, messages.Shown);
			}
			Assert.False(Directory.Exists(output));
		}
	}
}
