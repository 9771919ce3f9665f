/*
 * Holds one database connection string; the constructor and the setter both reject null, so
 * ConnectionString is never null, though an empty string is accepted.
 */
using System;

namespace Welvevio.DataLayerGenerator.DataLayer.Storages
{
    public sealed class Storage
    {
        #region Variables
        /// <summary>
        /// Kept exactly as given; nothing here parses or checks its format.
        /// </summary>
        private string _connectionString;

        #endregion

        #region Constructors

        public Storage(string connectionString)
        {
            if (connectionString == null)
                throw new ArgumentNullException("connectionString", "ConnectionString is null.");

            _connectionString = connectionString;
        }
        #endregion

        #region Properties

        public string ConnectionString
        {
            get
            {
                return _connectionString;
            }
            set
            {
                if (value == null)
                    throw new ArgumentNullException("value", "ConnectionString is null.");

                _connectionString = value;
            }
        }
        #endregion

    }
}
