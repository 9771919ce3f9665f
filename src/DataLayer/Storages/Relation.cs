using System;
using System.Collections.Generic;

namespace Welvevio.DataLayerGenerator.DataLayer.Storages
{
	/// <summary>
	/// Represents a relational link between two tables
	/// </summary>
	public sealed class Relation
	{		
		#region Variables

		/// <summary>
		/// The parent table in the relation
		/// </summary>
		private Table _parentTable; 

		/// <summary>
		/// The child table in the relation
		/// </summary>
		private Table _childTable;

        /// <summary>
        /// The (optional) weak table in the relation
        /// </summary>
        private Table _weakTable;

		/// <summary>
		/// The type of relation
		/// </summary>
		private RelationTypes _relationType;

		/// <summary>
		/// The declared relations
		/// </summary>
		private List<RelationItem> _relations = new List<RelationItem>();
        
        /// <summary>
        /// The declared relations for the weak table
        /// </summary>
        private List<RelationItem> _weakRelations = new List<RelationItem>();

		/// <summary>
		/// True if methods to create child entities should be made in the parent class
		/// </summary>
		private bool _createInParentPersistent = true;

		/// <summary>
		/// True if methods to create child entities should be made in the child class
		/// </summary>
		private bool _createInChildPersistent = true;

		private string _childProperty;

		private string _parentProperty;

        private bool _generate = true;

        private PersistBehaviours _persistBehaviour;

		#endregion

		#region Properties

		/// <summary>
		/// The parent table in the relation. Must be assigned.
		/// </summary>
		public Table ParentTable
		{
			get
			{
				return _parentTable;
			}
			set
			{
				if(value == null)
					throw new ArgumentNullException("value", "Value is null.");

				_parentTable = value;
			}
		}
        
		/// <summary>
		/// The child table in the relation. Must be assigned.
		/// </summary>
		public Table ChildTable
		{
			get
			{
				return _childTable;
			}
			set 
			{
				if(value == null)
					throw new ArgumentNullException("value", "Value is null.");

				_childTable = value;
			}
		}

        /// <summary>
        /// The (optional) weak table in the relation
        /// </summary>
        public Table WeakTable
        {
            get
            {
                return _weakTable;
            }
            set
            {
                _weakTable = value;
            }
        }

		/// <summary>
		/// The type of realtion there is between the two tables
		/// </summary>
		public RelationTypes RelationType
		{
			get
			{
				return _relationType;
			}
			set
			{
				_relationType = value;
			}
		}

		/// <summary>
		/// True if methods to create child entities should be made in the parent class
		/// </summary>
		public bool CreateInParentPersistent
		{
			get
			{
				return _createInParentPersistent;
			}
			set
			{
				_createInParentPersistent = value;
			}
		}

		/// <summary>
		/// True if methods to create child entities should be made in the child class
		/// </summary>
		public bool CreateInChildPersistent
		{
			get
			{
				return _createInChildPersistent;
			}
			set
			{
				_createInChildPersistent = value;
			}
		}

		/// <summary>
		/// The declared relations.
		/// </summary>
		/// <returns>A Collection of <see cref="RelationItem"/></returns>
		public List<RelationItem> Relations
		{
			get
			{
				return _relations;
			}
		}

        /// <summary>
        /// Collection of definitions for the weak relationship
        /// </summary>
        public List<RelationItem> WeakRelations
        {
            get
            {
                return _weakRelations;
            }
        }

		public string ChildProperty
		{
			get { return _childProperty; }
			set { _childProperty = value; }
		}

		public string ParentProperty
		{
			get { return _parentProperty; }
			set { _parentProperty = value; }
		}

		#endregion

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

        public PersistBehaviours PersistBehaviour
        {
            get
            {
                return _persistBehaviour;
            }
            set
            {
                _persistBehaviour = value;
            }
        }

        public string PersistentName
        {
            get
            {
                return string.Format("{0}s", ChildTable.PersistentName);
            }
        }

		#region Constructors

		public Relation()
		{
		}
		#endregion
	}
}
