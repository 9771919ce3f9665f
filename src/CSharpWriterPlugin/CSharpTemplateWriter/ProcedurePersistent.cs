/*
 * Groups a list of stored procedures into one output with the fixed name "StoredProcedure" that is
 * always marked for generation. The list is held by reference, not copied, so changes the caller
 * makes to it before GetPersistentCreator runs reach the ProcedurePersistentCreator.
 */
using System;
using System.Collections.Generic;
using Welvevio.DataLayerGenerator.BusinessLayer;
using Welvevio.DataLayerGenerator.DataLayer.Storages;

namespace Welvevio.DataLayerGenerator.CSharpWriterPlugin
{
    internal class ProcedurePersistent : IGeneratedObject
    {

        #region Private vars
        List<StoredProcedure> _procedures;
        private string _id = Guid.NewGuid().ToString();
        #endregion

        #region Class constructor

        public ProcedurePersistent(List<StoredProcedure> procedures)
        {
            if (procedures == null)
            {
                throw new ArgumentNullException("procedures", "Procedures is null.");
            }
            // An empty list passes the null check and is accepted.
            _procedures = procedures;
        }

        #endregion
    
        #region Public vars

        public List<StoredProcedure> procedures
        {
            get { return _procedures; }
        }
        #endregion

        #region IGeneratedObject Members

        public bool Generate
        {
            get { return true; }
            // The value is ignored; this output cannot be deselected.
            set { }
        }

        public string ID
        {
            get { return _id; }
        }

        public string Name
        {
            get { return "StoredProcedure"; }
        }


        public IPersistentCreator GetPersistentCreator(Settings Settings, Template template)
        {
            return new ProcedurePersistentCreator(Settings, _procedures, template);
        }


        #endregion
    }
}
