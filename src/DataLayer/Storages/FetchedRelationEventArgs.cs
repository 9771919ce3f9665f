/*
 * Event data carrying one Relation; a null relation is rejected at construction and the reference
 * cannot be replaced afterwards.
 */
using System;

namespace Welvevio.DataLayerGenerator.DataLayer.Storages
{
    public sealed class FetchedRelationEventArgs : EventArgs
    {
        #region Variables

        private Relation _relation;

        #endregion

        #region Constructors

        public FetchedRelationEventArgs(Relation relation)
            : base()
        {
            if (relation == null)
                throw new ArgumentNullException("relation", "Relation is null.");

            _relation = relation;
        }

        #endregion

        #region Properties

        public Relation Relation
        {
            get { return _relation; }
        }

        #endregion

    }
}
