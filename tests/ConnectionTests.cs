/*
 * Checks the connection handler against the sample catalog: listing the local server and its
 * default instance, opening a connection and loading its tables, views, keys, indexes, defaults,
 * relations and procedures, refusing a wrong server or catalog, and saving a tested connection
 * string to the storage list. The Catalog base class gives each test a fresh folder, so the saved
 * list starts empty.
 */
using System.Data.OleDb;
using System.IO;
using Welvevio.DataLayerGenerator.DataLayer.Handlers;
using Welvevio.DataLayerGenerator.DataLayer.Storages;
using Xunit;

namespace Welvevio.DataLayerGenerator.Tests
{
	public class ConnectionTests : Catalog
	{
		[Fact]
		public void ListsThisMachineWithItsDefaultInstance()
		{
			Assert.Contains("localhost", ConnectionHandler.ListServers().ToArray());
			Assert.Equal("(Local)", ConnectionHandler.ListInstances("localhost").Rows[0]["InstanceName"]);
		}

		[Fact]
		public void TestConnectionLoadsTheSchema()
		{
			OleDbConnection connection = null;
			// An empty string from Open means success, and any other string is the failure
			// message.
			Assert.Equal("", Open("localhost", "NorthWind", ref connection));
			Assert.Equal("NorthWind", connection.Database);
			// Testing the string of the connection that is already open must succeed as well.
			Assert.Equal("", ConnectionHandler.TestConnectionString(connection.ConnectionString, ref connection));

			StorageSchema schema = Load(connection);
			// The seven tables include views, because ProductList is found among them and flagged
			// as a view.
			Assert.Equal(7, schema.Tables.Count);
			Table view = Find(schema, "ProductList");
			Assert.True(view.IsView);
			Assert.Equal(PersistentRights.Load, view.Rights);

			Table categories = Find(schema, "Categories");
			Assert.True(categories.Fields[0].Identifier && categories.Fields[0].AutoNumber);
			Assert.False(categories.Fields[1].AllowDBNull);
			Assert.True(categories.Fields[2].AllowDBNull);
			Index unique = categories.Indexes.Find(i => i.Name == "IX_Categories_CategoryName");
			Assert.True(unique.IsUnique && !unique.PrimaryKey);
			Assert.Equal("CategoryName", unique.FieldsName);

			Index key = Find(schema, "OrderDetails").Indexes.Find(i => i.PrimaryKey);
			Assert.Equal("OrderID,ProductID", key.FieldsName);
			Assert.False(Find(schema, "Product Log").HasPK);
			Assert.Equal("'UK'", Find(schema, "Orders").Fields[3].DefaultValue);
			Assert.Equal("getdate()", Find(schema, "Orders").Fields[2].DefaultValue);

			Assert.Equal(4, schema.Relations.Count);
			Relation composite = schema.Relations.Find(r => r.ChildTable.TableName == "Shipments");
			Assert.Equal("OrderDetails", composite.ParentTable.TableName);
			// The Shipments relation has two field pairs because it points at the composite
			// OrderID,ProductID key of OrderDetails checked above.
			Assert.Equal(2, composite.Relations.Count);
			Assert.Equal("ProductID", composite.Relations[1].ChildField.FieldName);

			StoredProcedure count = schema.Procedures.Find(p => p.Name == "ProductCountByCategory");
			Assert.Equal(2, schema.Procedures.Count);
			Assert.Single(schema.Procedures.Find(p => p.Name == "SalesByCategory").Parameters);
			Assert.Equal("CategoryID", count.Parameters[0].ParamName);
			Assert.Equal("int", count.Parameters[0].ParamType);
			Assert.False(count.Parameters[0].IsOut);
			Assert.True(count.Parameters[1].IsOut);
		}

		[Fact]
		public void WrongServerOrCatalogFailsToOpen()
		{
			OleDbConnection connection = null;
			Assert.NotEqual("", Open("otherhost", "NorthWind", ref connection));
			Assert.NotEqual("", Open("localhost", "Missing", ref connection));

			// With an empty catalog the connection still opens, and the built string leaves
			// Initial Catalog out entirely.
			Assert.Equal("", Open("localhost", "", ref connection));
			Assert.Equal(-1, connection.ConnectionString.IndexOf("Initial Catalog"));
		}

		[Fact]
		public void TestedConnectionIsSavedAndListedAgain()
		{
			string connectionString = ConnectionHandler.BuildConnectionString("localhost", "(Local)", "NorthWind", "", "", true);
			ConnectionHandler.AddConnectionStringToXML(connectionString);

			StoragesManager manager = new StoragesManager();
			manager.Load();
			Assert.Single(manager);
			Assert.Equal(connectionString, manager[0].ConnectionString);

			// Overwriting the list with unclosed XML makes the next save fail, and the failure
			// comes back as a non-empty message rather than an exception.
			File.WriteAllText("Storages.xml", "<storages>");
			Assert.NotEqual("", ConnectionHandler.AddConnectionStringToXML(connectionString));
		}
	}
}
