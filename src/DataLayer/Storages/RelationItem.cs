using System;

namespace Welvevio.DataLayerGenerator.DataLayer.Storages
{
	/// <summary>
	/// Represents a the linked data fields between two <see cref="Relation">relations</see>
	/// </summary>
    [Serializable]
    public sealed class RelationItem
    {
        #region Variables

        /// <summary>
        /// The <see cref="Field"/> in the parent table
        /// </summary>
        private Field _parentField;

        /// <summary>
        /// The <see cref="Field"/> in the child table
        /// </summary>
        private Field _childField;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the parent field. The parent field is the primary key in the parent entity.
        /// </summary>
        /// <value>The parent field.</value>
        public Field ParentField
        {
            get
            {
                return _parentField;
            }
            set
            {
                if (value == null)
                    throw new ArgumentNullException("value", "ParentField is null.");

                if (value.Length == 0)
                    throw new ArgumentException("ParentField is 0 characters long. Not allowed.");

                _parentField = value;
            }
        }

        /// <summary>
        /// Gets or sets the child field. The child field is the foreign key in the child entity.
        /// </summary>
        /// <value>The child field.</value>
        public Field ChildField
        {
            get
            {
                return _childField;
            }
            set
            {
                if (value == null)
                    throw new ArgumentNullException("value", "ChildField is null.");

                if (value.Length == 0)
                    throw new ArgumentException("ChildField is 0 characters long. Not allowed.");

                _childField = value;
            }
        }

        #endregion
    }
}
