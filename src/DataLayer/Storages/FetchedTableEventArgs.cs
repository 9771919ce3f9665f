/*
 * Event data carrying one Table; construction rejects null and Table offers no setter, so it stays
 * the table given.
 */
using System;

namespace Welvevio.DataLayerGenerator.DataLayer.Storages
{
    public sealed class FetchedTableEventArgs : EventArgs
    {
        #region Variables

        private Table _table;

        #endregion

        #region Constructors

        public FetchedTableEventArgs(Table table)
            : base()
        {
            if (table == null)
                throw new ArgumentNullException("table", "Table is null.");

            _table = table;
        }
        #endregion

        #region Properties

        public Table Table
        {
            get { return _table; }
        }

        #endregion
    }
}
