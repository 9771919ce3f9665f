/*
 * Event data carrying one StoredProcedure; the constructor rejects null and the property is
 * read-only, so Procedure is never null on a constructed instance.
 */
using System;

namespace Welvevio.DataLayerGenerator.DataLayer.Storages
{
    public sealed class FetchedProcedureEventArgs: EventArgs
    {
        #region Variables

        private StoredProcedure _procedure;

        #endregion

        #region Constructors

        public FetchedProcedureEventArgs(StoredProcedure procedure)
            : base()
        {
            if(procedure == null)
                throw new ArgumentNullException("procedure", "Procedure is null.");

            _procedure = procedure;
        }
        #endregion

        #region Properties

        public StoredProcedure Procedure
        {
            get { return _procedure; }
        }

        #endregion
    }
}
