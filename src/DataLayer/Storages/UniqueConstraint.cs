/*
 * Describes a unique constraint by its name, persistent name and fields; Generate starts false,
 * unlike Index, which starts true.
 */
using System.Collections.Generic;

namespace Welvevio.DataLayerGenerator.DataLayer.Storages
{
    public sealed class UniqueConstraint
    {
        #region Variables
        private string _name = string.Empty;
        private string _persistentName = string.Empty;
        /// <summary>
        /// Starts as an empty list, but the setter accepts any list, including null.
        /// </summary>
        private List<Field> _fields = new List<Field>();
        private bool _generate = false;
        #endregion

        #region Constructors

        public UniqueConstraint()
        {

        }
        #endregion

        #region Properties

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string PersistentName
        {
            get { return _persistentName; }
            set { _persistentName = value; }
        }

        public bool Generate
        {
            get { return _generate; }
            set { _generate = value; }
        }

        public List<Field> Fields
        {
            get { return _fields; }
            set { _fields = value; }
        }

        #endregion
    }
}
