/*
 * Describes a table index: its name, whether it is a primary key or unique, the ordered fields it
 * covers, and whether it is generated; FieldsName joins the fields' property names with commas.
 */
using System;
using System.Collections.Generic;

namespace Welvevio.DataLayerGenerator.DataLayer.Storages
{
    [Serializable]
    public sealed class Index
    {
        #region Variables
        private string _name;
        private bool _primarykey;
        private bool _unique;
        /// <summary>
        /// Starts as an empty list, but the setter accepts any list, including null.
        /// </summary>
        private List<Field> _fields = new List<Field>();
        /// <summary>
        /// New indexes default to generated.
        /// </summary>
        private bool _generate = true;
        #endregion

        #region Constructors
        public Index() { }
        public Index(string name) : this() { _name = name; }
        #endregion

        #region Properties

        public bool Generate
        {
            get { return _generate; }
            set { _generate = value; }
        }

        public bool PrimaryKey
        {
            get { return _primarykey; }
            set { _primarykey = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public List<Field> Fields
        {
            get { return _fields; }
            set { _fields = value; }
        }

        public bool IsUnique
        {
            get { return _unique; }
            set { _unique = value; }
        }

        public string FieldsName
        {
            get
            {
                // Starting from null lets the first name go in without a leading comma: fields Id
                // and Code give "Id,Code", while an index with no fields returns null rather than
                // an empty string.
                string fieldlist = null;
                foreach (Field field in _fields)
                {
                    fieldlist += string.Format((fieldlist == null ? "{0}" : ",{0}"), field.PropertyName);
                }
                return fieldlist;
            }
        }
        #endregion
    }
}
