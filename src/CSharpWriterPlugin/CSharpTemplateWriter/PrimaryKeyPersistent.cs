/*
 * Wraps one table as the primary-key class output. Its name is the table's PersistentName with
 * "PrimaryKey" appended, so "Order" gives "OrderPrimaryKey". GetPersistentCreator passes the
 * table, with the caller's settings and template, to a PrimaryKeyCreator, which renders the file
 * content.
 */
using System;

using Welvevio.DataLayerGenerator.BusinessLayer;
using Welvevio.DataLayerGenerator.DataLayer.Storages;

namespace Welvevio.DataLayerGenerator.CSharpWriterPlugin
{
    internal class PrimaryKeyPersistent : IGeneratedObject
    {

        #region Private vars

        private Table _table;
        private string _id = Guid.NewGuid().ToString();
        #endregion

        #region Class constructor

        public PrimaryKeyPersistent(Table table)
        {
            if (table == null)
            {
                throw new ArgumentNullException("table", "Table is null.");
            }

            _table = table;

        }

        #endregion

        #region Public vars

        public Table Table
        {
            get { return _table; }
        }
        #endregion

        #region IGeneratedObject Members

        public bool Generate
        {
            get { return _table.Generate; }
            // Changes the table's own flag, so sibling outputs for the same table follow it.
            set { _table.Generate = value; }
        }

        public string ID
        {
            get { return _id; }
        }

        public string Name
        {
            get { return string.Format("{0}PrimaryKey", _table.PersistentName); }
        }


        public IPersistentCreator GetPersistentCreator(Settings Settings, Template template)
        {
            return new PrimaryKeyCreator(Settings, _table, template);
        }


        #endregion
    }
}
