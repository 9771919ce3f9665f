using System;
using System.Collections.Generic;

using Welvevio.DataLayerGenerator.DataLayer;

namespace Welvevio.DataLayerGenerator.DataLayer.Storages
{
	/// <summary>
	/// The representation of a database table.
	/// </summary>
	public sealed class Table
	{
		#region Variables

		private string _tableName;
		private string _persistentName;
		private string _baseclass;

        private int _poolSize = -1;
        private bool _noPool = true;

        private PersistentRights _rights = PersistentRights.All;
                
		/// <summary>
		/// The declared <see cref="Field">Fields</see>.
		/// </summary>
		private List<Field> _fields = new List<Field>();

        /// <summary>
        /// The declared <see cref="Index">Indexes</see>.
        /// </summary>
        private List<Index> _indexes = new List<Index>();

        private bool _generate = true;

        private bool _isview = false;
		#endregion

		#region Properties

		/// <summary>
		/// The name of the database table
		/// </summary>
		public string TableName
		{
			get
			{
				return _tableName;
			}
			set
			{
				if(value == null)
					throw new ArgumentNullException("value", "TableName is null.");

				if(value.Length == 0)
					throw new ArgumentException("Tablename is 0 characters long. Not allowed.");

				_tableName = value;
			}
		}

		/// <summary>
		/// The name to use for the persistent class
		/// </summary>
		public string PersistentName
		{
			get
			{
				return _persistentName;
			}
			set
			{
				if(value == null)
					throw new ArgumentNullException("persistentName", "PersistentName is null.");

				if(value.Length == 0)
					throw new ArgumentException("PersistentName is 0 characters long. Not allowed.");

				_persistentName = value;
			}
		}

		/// <summary>
		/// The descendant persistent class to use.
		/// </summary>
		public string BaseClass
		{
			get
			{
				return _baseclass;
			}
			set
			{
				_baseclass = value;
			}
		}

        public int PoolSize
        {
            get { return _poolSize; }
            set { _poolSize = value; }
        }

        public bool NoPool
        {
            get { return _noPool; }
            set { _noPool = value; }
        }

        public PersistentRights Rights
        {
            get { return _rights; }
            set { _rights = value; }
        }

		/// <summary>
		/// The declared <see cref="Field">Fields</see>
		/// </summary>
		public List<Field> Fields
		{
			get
			{
				return _fields;
			}
		}

        /// <summary>
        /// The declared <see cref="Index">Indexes</see>
        /// </summary>
        public List<Index> Indexes
        {
            get
            {
                return _indexes;
            }
        }

        public bool Generate
        {
            get
            {
                return _generate;
            }
            set
            {
                _generate = value;
            }
        }

        public bool IsView
        {
            get
            {
                return _isview;
            }
            set
            {
                _isview = value;
            }
        }

        /// <summary>
        /// True if this table has one or more Primary Keys.
        /// </summary>
        public bool HasPK
        {
            get
            {
                foreach (Field field in _fields)
                {
                    if (field.Identifier)
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Returns the number of primary key fields in this table that should be generated.
        /// </summary>
        public int PKCount
        {
            get
            {
                int count = 0;
                foreach (Field field in _fields)
                {
                    if (field.Generate && field.Identifier)
                        count++;
                }
                return count;
            }
        }

        /// <summary>
        /// Gets the primary key field, assuming there is one, which generates.
        /// </summary>
        public Field PKField
        {
            get
            {
                foreach (Field field in _fields)
                {
                    if (field.Generate && field.Identifier)
                        return field;
                }
                return null;
            }
        }

        /// <summary>
        /// True if this table has one or more fields that are not Primary Keys.
        /// </summary>
        public bool HasNonPK
        {
            get
            {
                foreach (Field field in _fields)
                {
                    if (!field.Identifier)
                        return true;
                }
                return false;
            }
        }

		#endregion

		#region Constructors

		/// <summary>
		/// Default Constructor
		/// </summary>
		public Table()
		{
		}
		
		#endregion
    }
}
