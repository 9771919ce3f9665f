/*
 * Wraps a HelperClassType so it can be handled like any other generated object, with a
 * per-instance GUID as its ID and the enum member's name as its Name; GetPersistentCreator passes
 * the type, settings and template on to a HelperClassCreator.
 */
using System;

using Welvevio.DataLayerGenerator.BusinessLayer;

namespace Welvevio.DataLayerGenerator.CSharpWriterPlugin
{
    internal class HelperClassPersistent : IGeneratedObject
    {
        #region Variables
        private HelperClassType _type;
        /// <summary>
        /// Created once per instance, so two wrappers for the same type still get different IDs.
        /// </summary>
        private string _id = Guid.NewGuid().ToString();
        #endregion

        #region Constructors

        public HelperClassPersistent(HelperClassType type)
        {
            _type = type;
        }
        #endregion

        #region Properties

        public HelperClassType Type
        {
            get { return _type; }
        }

        #endregion

        #region IGeneratedObject Members

        public bool Generate
        {
            get { return true; }
            // Assignments are discarded, so Generate reads true whatever is set.
            set {  }
        }

        public string ID
        {
            get { return _id; }
        }

        public string Name
        {
            get { return _type.ToString(); }
        }

        public IPersistentCreator GetPersistentCreator(Settings Settings, Template template)
        {
            return new HelperClassCreator(Settings, _type, template);
        }

        #endregion

    }
}
