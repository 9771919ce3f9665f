using System;
using Welvevio.DataLayerGenerator.BusinessLayer;
using Welvevio.DataLayerGenerator.DataLayer.Storages;

namespace Welvevio.DataLayerGenerator.CSharpWriterPlugin
{
	/// <summary>
	/// Summary description for DALFilePersistent.
	/// </summary>
	internal class DALFilePersistent: IGeneratedObject
	{
		/// <summary>
		/// The ID is a new GUID per instance, so two wrappers around the same table report
		/// different IDs.
		/// </summary>
		private Table _table;
		/// <summary>
		/// ID of the object
		/// </summary>
		private string _id = Guid.NewGuid().ToString();

		/// <summary>
		/// Initializes a new instance of the <see cref="DALFilePersistent"/> class.
		/// </summary>
		/// <param name="table">The table.</param>
		public DALFilePersistent(Table table)
		{
			if(table == null)
			{
				throw new ArgumentNullException("table", "Table is null.");
			}

			_table = table;
		}
		/// <summary>
		/// Gets the Table object.
		/// </summary>
		/// <value>A Table</value>
		public Table Table
		{
			
			get{ return _table;}
		}
		/// <summary>
		/// Gets or sets a value indicating whether to generate the Persistent file.
		/// </summary>
		/// <value><c>true</c> if generate; otherwise, <c>false</c>.</value>
		public bool Generate
		{
			// Writes straight through to the Table, so every other holder of the same table sees
			// the change.
			get{ return _table.Generate; }
			set{ _table.Generate = value;}
		}
		
		/// <summary>
		/// Gets the id of the file.
		/// </summary>
		/// <value></value>
		public string ID{get{ return _id;}}

		/// <summary>
		/// Gets the Name of the Persistent.
		/// </summary>
		/// <value></value>
		public string Name{get{ return _table.PersistentName;}}

		/// <summary>
		/// Gets the persistent creator.
		/// </summary>
		/// <param name="Settings">The settings.</param>
		/// <param name="template">The template.</param>
		/// <returns></returns>
		public IPersistentCreator GetPersistentCreator(Settings Settings, Template template)
		{
			// A fresh creator is returned on each call. The table is fixed at construction;
			// settings and template come from the caller.
			return new DALFileCreator(Settings,_table, template);
		}
		
	}
}
