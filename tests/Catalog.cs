/*
 * Gives each test class built on it a fresh temporary folder that holds a copy of the sample
 * catalog script and serves as the current directory for that test, then deletes the folder
 * afterwards. Static helpers open a connection the way the program does and load its schema.
 * Parallel runs are switched off for the assembly because every test changes the process-wide
 * current directory.
 */
using System;
using System.Data.OleDb;
using System.IO;
using Welvevio.DataLayerGenerator.DataLayer.Handlers;
using Welvevio.DataLayerGenerator.DataLayer.Storages;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Welvevio.DataLayerGenerator.Tests
{
	/// <summary>
	/// Runs a test in a folder of its own that holds the sample catalog, connected to it as the program connects.
	/// </summary>
	public class Catalog : IDisposable
	{
		/// <summary>
		/// xUnit creates one instance per test, and the new GUID keeps each test's folder apart
		/// from the others.
		/// </summary>
		public readonly string Folder = Path.Combine(Path.GetTempPath(), "dlg-" + Guid.NewGuid().ToString("N"));
		private readonly string _previous = Environment.CurrentDirectory;

		public Catalog()
		{
			Directory.CreateDirectory(Folder);
			File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "NorthWind.sql"), Path.Combine(Folder, "NorthWind.sql"));
			Environment.CurrentDirectory = Folder;
		}

		public static string ConnectionString(string server, string catalog)
		{
			return ConnectionHandler.GetConnectionString(server, "(Local)", catalog, "", "", true);
		}

		public static string Open(string server, string catalog, ref OleDbConnection connection)
		{
			if (connection != null)
				connection.Close();
			return ConnectionHandler.TestConnectionString(ConnectionString(server, catalog), ref connection);
		}

		public static StorageSchema Load(OleDbConnection connection)
		{
			return new SQLSchemaHandler(connection).GetSchema();
		}

		public static Table Find(StorageSchema schema, string name)
		{
			return schema.Tables.Find(t => t.TableName == name);
		}

		public void Dispose()
		{
			Environment.CurrentDirectory = _previous;
			Directory.Delete(Folder, true);
		}
	}
}
