/*
 * Runs the SQL and C# writer plugins directly on the sample catalog's schema and checks their
 * output. Each SQL script must parse as T-SQL and create the expected procedures, the generated C#
 * must compile in memory, and every procedure the C# calls must be one that the SQL creates. The
 * constructor connects, loads the schema and sends output to a fresh out folder, with procedure
 * creation off unless a test turns it on. Helper methods add a custom one-to-many relation and a
 * many-to-many relation through OrderDetails.
 */
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Data.OleDb;
using System.IO;
using System.Text.RegularExpressions;
using Microsoft.CSharp;
using Microsoft.SqlServer.TransactSql.ScriptDom;
using Welvevio.DataLayerGenerator.BusinessLayer;
using Welvevio.DataLayerGenerator.DataLayer.Storages;
using Xunit;

namespace Welvevio.DataLayerGenerator.Tests
{
	public class WriterTests : Catalog
	{
		private readonly Settings _settings = new Settings();
		private readonly string _output;

		public WriterTests()
		{
			OleDbConnection connection = null;
			Open("localhost", "NorthWind", ref connection);
			_settings.Connection = connection;
			_settings.StorageSchema = Load(connection);
			_settings.Namespace = "NorthWind.Data";
			_settings.DBConnectionString = "Data Source=localhost;Initial Catalog=NorthWind;Integrated Security=True";
			_settings.GenerateStoredProcedure = false;
			_output = _settings.OutputDirectoy = Path.Combine(Folder, "out");
			Directory.CreateDirectory(_output);
		}

		private List<string> Generate(IWriterPlugin plugin)
		{
			List<string> failures = new List<string>();
			// Failures are reported through the GeneratedObject event, not thrown, so the
			// exception text of each failed object is gathered; an empty list means every object
			// succeeded.
			plugin.GeneratedObject += (sender, e) => { if (!e.Success) failures.Add(e.Exception.ToString()); };
			Settings settings = _settings;
			// InitializeDefaults takes the settings by ref, so a local variable is passed, and
			// that local is what GenerateObjects receives.
			plugin.InitializeDefaults(ref settings);
			plugin.GenerateObjects(settings);
			return failures;
		}

		private string GenerateSql()
		{
			Assert.Empty(Generate(new SQLWriterPlugin.WriterPluginImplementor()));
			string sql = "";
			foreach (string file in Directory.GetFiles(_output, "*.sql"))
				sql += File.ReadAllText(file);
			return sql;
		}

		private static void AssertParses(string sql)
		{
			IList<ParseError> errors;
			new TSql150Parser(true).Parse(new StringReader(sql), out errors);
			Assert.Empty(errors);
		}

		private static HashSet<string> CreatedProcedures(string sql)
		{
			HashSet<string> names = new HashSet<string>();
			// The lazy match stops at the first closing bracket, so a name with a space, such as
			// sp_Product Log_Insert, is captured whole.
			foreach (Match match in Regex.Matches(sql, @"CREATE PROCEDURE \[(.+?)\]"))
				names.Add(match.Groups[1].Value);
			return names;
		}

		private CompilerResults CompileCSharp()
		{
			string[] files = Directory.GetFiles(_output, "*.cs");
			// Only framework assemblies are referenced, so the generated classes must compile
			// without any of the program's own code.
			CompilerParameters parameters = new CompilerParameters(new[] { "System.dll", "System.Data.dll", "System.Xml.dll", "System.Configuration.dll" });
			parameters.GenerateInMemory = true;
			return new CSharpCodeProvider().CompileAssemblyFromFile(parameters, files);
		}

		private void AddCustomRelation()
		{
			Relation relation = new Relation();
			relation.ParentTable = Find(_settings.StorageSchema, "Categories");
			relation.ChildTable = Find(_settings.StorageSchema, "ProductList");
			relation.ParentProperty = "ListedProducts";
			RelationItem item = new RelationItem();
			item.ParentField = relation.ParentTable.Fields[1];
			// Field 1 of Categories is paired with field 2 of ProductList, and ParentProperty
			// names the member the parent class gets, ListedProducts.
			item.ChildField = relation.ChildTable.Fields[2];
			relation.Relations.Add(item);
			_settings.StorageSchema.CustomRelations.Add(relation);
		}

		private void AddManyToManyRelation()
		{
			Relation relation = new Relation();
			// Relations links Products field 0 to OrderDetails field 1, and WeakRelations links
			// OrderDetails field 0 to Orders field 0, so the relation passes through the weak
			// table.
			relation.RelationType = RelationTypes.ManyToMany;
			relation.ParentTable = Find(_settings.StorageSchema, "Products");
			relation.ChildTable = Find(_settings.StorageSchema, "Orders");
			relation.WeakTable = Find(_settings.StorageSchema, "OrderDetails");
			relation.ParentProperty = "OrderedIn";
			RelationItem item = new RelationItem();
			item.ParentField = relation.ParentTable.Fields[0];
			item.ChildField = relation.WeakTable.Fields[1];
			relation.Relations.Add(item);
			RelationItem weakItem = new RelationItem();
			weakItem.ParentField = relation.WeakTable.Fields[0];
			weakItem.ChildField = relation.ChildTable.Fields[0];
			relation.WeakRelations.Add(weakItem);
			_settings.StorageSchema.CustomRelations.Add(relation);
		}

		[Fact]
		public void SqlScriptOfEveryTableParses()
		{
			string sql = GenerateSql();

			// There is one script per table or view, seven in all, each named after its table even
			// when the name holds a space.
			Assert.Equal(7, Directory.GetFiles(_output, "*.sql").Length);
			Assert.True(File.Exists(Path.Combine(_output, "Product Log.sql")));
			AssertParses(sql);
			HashSet<string> procedures = CreatedProcedures(sql);
			Assert.Contains("sp_Categories_GetProductsByCategoryID", procedures);
			Assert.Contains("sp_Shipments_SelectByOrderDetails", procedures);
			Assert.Contains("sp_Categories_SelectByIX_Categories_CategoryName", procedures);
		}

		[Fact]
		public void TableWithoutKeyAndViewGetOnlyTheirProcedures()
		{
			HashSet<string> procedures = CreatedProcedures(GenerateSql());

			Assert.Contains("sp_Product Log_Insert", procedures);
			Assert.Contains("sp_Product Log_SelectAll", procedures);
			// A table without a primary key gets no update and no keyed select, and a view gets
			// only reads.
			Assert.DoesNotContain("sp_Product Log_Update", procedures);
			Assert.DoesNotContain("sp_Product Log_Select", procedures);
			Assert.DoesNotContain("sp_ProductList_Insert", procedures);
			Assert.DoesNotContain("sp_ProductList_Update", procedures);
			Assert.DoesNotContain("sp_ProductList_Delete", procedures);
			Assert.Contains("sp_ProductList_SelectAll", procedures);
		}

		[Fact]
		public void SingleFileHoldsAllTablesAndAnExistingFileIsRefused()
		{
			_settings.CreateSingleSQLFile = true;
			string sql = GenerateSql();
			Assert.Equal(new[] { Path.Combine(_output, "SQLScript.sql") }, Directory.GetFiles(_output, "*.sql"));
			Assert.Contains("sp_Shipments_Insert", CreatedProcedures(sql));
			// A second run in single-file mode succeeds and produces the same script.
			Assert.Equal(sql, GenerateSql());

			File.Delete(Path.Combine(_output, "SQLScript.sql"));
			_settings.CreateSingleSQLFile = false;
			// An empty Orders.sql already in place makes exactly one object fail with a
			// file-exists message.
			File.WriteAllText(Path.Combine(_output, "Orders.sql"), "");
			List<string> failures = Generate(new SQLWriterPlugin.WriterPluginImplementor());
			Assert.Single(failures);
			Assert.Contains("File already exists", failures[0]);
		}

		[Fact]
		public void CreatedProceduresAreInTheSchemaOfANewConnection()
		{
			_settings.GenerateStoredProcedure = true;
			_settings.SaveStoredProcedureSQLFile = false;
			Assert.Empty(Generate(new SQLWriterPlugin.WriterPluginImplementor()));
			// The second run must also succeed, because each script drops an existing procedure
			// before creating it again; the Single check below then shows there are no duplicates.
			Assert.Empty(Generate(new SQLWriterPlugin.WriterPluginImplementor()));

			OleDbConnection connection = null;
			Open("localhost", "NorthWind", ref connection);
			StorageSchema schema = Load(connection);
			StoredProcedure insert = schema.Procedures.Find(p => p.Name == "sp_Categories_Insert");
			// Insert takes every column except the autonumber key CategoryID, plus the output
			// parameter RowsAffected.
			Assert.Equal(new[] { "CategoryName", "Description", "RowsAffected" }, insert.Parameters.ConvertAll(p => p.ParamName));
			Assert.Equal("nvarchar", insert.Parameters[0].ParamType);
			Assert.True(insert.Parameters[2].IsOut);
			Assert.Single(schema.Procedures, p => p.Name == "sp_Products_SelectAll");
			// Procedures that were already in the catalog, such as SalesByCategory, remain beside
			// the generated ones.
			Assert.Contains(schema.Procedures, p => p.Name == "SalesByCategory");
		}

		[Theory]
		[InlineData(Settings.CODING_STYLE_PASCAL, Settings.COLLECTION_NAMING_PLURAL)]
		[InlineData(Settings.CODING_STYLE_HUNGARIAN, Settings.COLLECTION_NAMING_WORD_COLLECION)]
		public void GeneratedClassesCompile(int codeStyle, int collectionNaming)
		{
			_settings.CodeStyle = codeStyle;
			_settings.StronglyTypeNaming = collectionNaming;
			_settings.GenerateStoredProcedureCSharpClass = true;
			AddCustomRelation();
			AddManyToManyRelation();

			Assert.Empty(Generate(new CSharpWriterPlugin.WriterPluginImplementor()));
			CompilerResults results = CompileCSharp();
			Assert.Empty(results.Errors);
			// The many-to-many member OrderedIn on the product class is expected to build its
			// result by looping over OrderDetailBase links.
			Assert.Matches(@"OrderedIn\s+\{\s+get\s+\{\s+\w+ result = new \w+\(\);\s+foreach \(OrderDetailBase link", File.ReadAllText(Path.Combine(_output, "ProductBase.cs")));
			Assert.NotNull(results.CompiledAssembly.GetType("NorthWind.Data.CategoryPrimaryKey"));
			Assert.Contains("= \"UK\";", File.ReadAllText(Path.Combine(_output, "OrderBase.cs")));
			Assert.Contains("Initial Catalog=NorthWind", File.ReadAllText(Path.Combine(_output, "Welvevio.DataLayer.config")));
		}

		[Fact]
		public void RelationMembersAndProcedureMethodsAppear()
		{
			AddCustomRelation();
			_settings.GenerateStoredProcedureCSharpClass = true;
			// Only procedure 0 is marked, so StoredProcedure.cs must hold a method for it and
			// nothing named after procedure 1.
			_settings.StorageSchema.Procedures[0].Generate = true;
			Assert.Empty(Generate(new CSharpWriterPlugin.WriterPluginImplementor()));

			string category = File.ReadAllText(Path.Combine(_output, "CategoryBase.cs"));
			Assert.Contains("public Products Products", category);
			Assert.Contains("public ProductLists ListedProducts", category);
			Assert.Contains("public System.Collections.IList GetProductsByCategoryID()", category);
			Assert.Contains("public static Products SelectByCategories(", File.ReadAllText(Path.Combine(_output, "ProductBase.cs")));
			// The custom relation adds its member to the parent class only.
			Assert.DoesNotContain("ListedProducts", File.ReadAllText(Path.Combine(_output, "ProductBase.cs")));

			string procedures = File.ReadAllText(Path.Combine(_output, "StoredProcedure.cs"));
			Assert.Contains("public static DataTable " + _settings.StorageSchema.Procedures[0].Name + "(", procedures);
			Assert.DoesNotContain(_settings.StorageSchema.Procedures[1].Name, procedures);
		}

		[Fact]
		public void EveryCalledProcedureIsCreated()
		{
			AddCustomRelation();
			HashSet<string> created = CreatedProcedures(GenerateSql());
			Assert.Empty(Generate(new CSharpWriterPlugin.WriterPluginImplementor()));

			int calls = 0;
			foreach (string file in Directory.GetFiles(_output, "*.cs"))
			{
				// Each DatabaseHelper call names its procedure in brackets, and every such name
				// must be one the SQL scripts create; requiring more than thirty calls ensures the
				// pattern actually matched.
				foreach (Match match in Regex.Matches(File.ReadAllText(file), @"DatabaseHelper\.Execute\w+\(""\[(.+?)\]"""))
				{
					Assert.Contains(match.Groups[1].Value, created);
					calls++;
				}
			}
			Assert.True(calls > 30);
		}
	}
}
