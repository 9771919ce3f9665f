/*
 * Wraps one Table as a generated object. Name and Generate read and write straight through to that
 * table, and GetPersistentCreator hands the table to an SQLPersistentCreator that renders its SQL.
 */
using Welvevio.DataLayerGenerator.BusinessLayer;
using Welvevio.DataLayerGenerator.DataLayer.Storages;

namespace Welvevio.DataLayerGenerator.SQLWriterPlugin
{
    /// <summary>
    ///  Represents a persistent class
    /// </summary>
    class SQLPersistent : IGeneratedObject
    {
        Table _table;
        /// <summary>
        /// Each instance gets a new GUID, so two wrappers around the same table still have
        /// different IDs.
        /// </summary>
        string _id = System.Guid.NewGuid().ToString();

        public SQLPersistent(Table table)
        {
            if (table == null)
                throw new System.ArgumentNullException("table", "Table is null.");
            
            _table = table;
        }

        public Table Table
        {
            get { return _table; }
        }

        public bool Generate
        {
            get { return _table.Generate; }
            // The flag is stored on the table itself, so anything else holding that table sees the
            // change.
            set { _table.Generate = value; }
        }

        public string ID
        {
            get { return _id; }
        }

        public string Name
        {
            get { return _table.TableName; }
        }
        
        public IPersistentCreator GetPersistentCreator(Settings Settings, Template template)
        {
            return new SQLPersistentCreator(Settings, _table, template);
        }
    }
}
