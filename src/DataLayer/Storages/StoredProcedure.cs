/*
 * Describes one stored procedure: its database name, the name used for generated code, a flag
 * choosing it for generation, and its parameter list, which starts empty.
 */
using System.Collections.Generic;

namespace Welvevio.DataLayerGenerator.DataLayer.Storages
{
    public sealed class StoredProcedure
    {

        private string _name = string.Empty;
        private string _persistentName = string.Empty;
        /// <summary>
        /// Starts false, so a new procedure is not generated until the flag is set.
        /// </summary>
        private bool _generate;
        private List<ProcedureParam> _parameters = new List<ProcedureParam>();

    

        public StoredProcedure()
        { }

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

        public List<ProcedureParam> Parameters
        {
            get { return _parameters; }
            set { _parameters = value; }
        }
    }


}
