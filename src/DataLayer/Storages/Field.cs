/*
 * Holds the metadata for one database column (names, key and nullability flags, CLR type, length
 * and default) and turns the stored SQL default expression into C# initialiser text. The name
 * setters reject null or empty strings. IsNullable combines the type and flags to decide whether a
 * generated member needs a nullable form. GetDefaultValue strips the parentheses from the stored
 * expression and maps it by its shape and the column Type.
 */
using System;
using Welvevio.DataLayerGenerator.DataLayer;


namespace Welvevio.DataLayerGenerator.DataLayer.Storages
{
	/// <summary>
	/// Represents a database table column.
	/// </summary>
    [Serializable]
    public sealed class Field
    {
        #region Variables

        /// <summary>
        /// The name of the database column.
        /// </summary>
        private string _fieldName;

        private string _objFieldName;

        /// <summary>
        /// The name which to use for the persistent property.
        /// </summary>
        private string _propertyName;

        /// <summary>
        /// True if the column is an identifier.
        /// </summary>
        private bool _identifier;

        private bool _autonumber;

        /// <summary>
        /// True if the Column is nullable.
        /// </summary>
        private bool _allowDBNull = true;

        /// <summary>
        /// The C# Type of the column.
        /// </summary>
        private Type _type;
        /// <summary>
        /// The length/range of the field.
        /// </summary>
        private int _length = -1;

        private string _description;

        /// <summary>
        /// Defaults to true, so a column is included unless it is switched off; FieldsCreator skips
        /// columns where this is false.
        /// </summary>
        private bool _generate = true;

        private PersistBehaviours _persistBehaviour;
        /// <summary>
        /// Holds the raw default expression as read from the database. A null value means there is
        /// no default, and GetDefaultValue interprets everything else.
        /// </summary>
        private object _defaultValue;
        #endregion

        #region Constructors

        /// <summary>
        /// Default Constructor.
        /// </summary>
        public Field()
        { }
        #endregion

        #region Members

        /// <summary>
        /// The name of the database column in the database.
        /// </summary>
        public string FieldName
        {
            get
            {
                return _fieldName;
            }
            set
            {
                if (value == null)
                    throw new ArgumentNullException("value", "FieldName is null.");

                if (value.Length == 0)
                    throw new ArgumentException("FieldName is 0 characters long. Not allowed.");

                _fieldName = value;
            }
        }
        public string ObjectFieldName
        {
            get
            {
                return _objFieldName;
            }
            set
            {
                if (value == null)
                    throw new ArgumentNullException("objectFieldName", "ObjectFieldName is null.");

                if (value.Length == 0)
                    throw new ArgumentException("ObjectFieldName is 0 characters long. Not allowed.");

                _objFieldName = value;
            }
        }
        /// <summary>
        /// The name of which class property or index to use for this column in the corresponding persistnet class.
        /// </summary>
        public string PropertyName
        {
            get
            {
                return _propertyName;
            }
            set
            {
                if (value == null)
                    throw new ArgumentNullException("propertyName", "PropertyName is null.");

                if (value.Length == 0)
                    throw new ArgumentException("PropertyName is 0 characters long. Not allowed.");

                _propertyName = value;
            }
        }

        /// <summary>
        /// True if the Column is nullable
        /// </summary>
        public bool AllowDBNull
        {
            get
            {
                return _allowDBNull;
            }
            set
            {
                _allowDBNull = value;
            }
        }

        /// <summary>
        /// True if the Column is an identifier
        /// </summary>
        public bool Identifier
        {
            get
            {
                return _identifier;
            }
            set
            {
                _identifier = value;
            }
        }

        public bool AutoNumber
        {
            get
            {
                return _autonumber;
            }
            set
            {
                _autonumber = value;
            }
        }

        public Type Type
        {
            get
            {
                return _type;
            }
            set
            {
                _type = value;
            }
        }

        /// <summary>
        /// The description of the field.
        /// </summary>
        public string Description
        {
            get
            {
                return _description;
            }
            set
            {
                _description = value;
            }
        }

        public bool Generate
        {
            get { return _generate; }
            set { _generate = value; }
        }

        #endregion

        /// <summary>
        /// The length/range of the field.
        /// </summary>
        public int Length
        {
            get
            {
                return _length;
            }
            set
            {
                _length = value;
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

        public object DefaultValue
        {
            get
            {
                return _defaultValue;
            }
            set
            {
                _defaultValue = value;
            }
        }

        /// <summary>
        /// Returns PropertyName, which stays null until that property is assigned.
        /// </summary>
        public override string ToString()
        {
            return _propertyName;
        }

        /// <summary>
        /// True only for value-like types that allow DB nulls and are not keys. For example, a
        /// nullable int column that is not an identifier gives true, while a string column gives
        /// false whatever its flags are.
        /// </summary>
        public bool IsNullable
        {
            get
            {
                return Type != typeof(string) && Type != typeof(byte[]) && Type != typeof(object) && AllowDBNull && !Identifier;
            }
        }

        /// <summary>
        /// Returns an initialiser that starts with "= ", or "" when no literal can be written; a
        /// null stored default gives "= null".
        /// </summary>
        public string GetDefaultValue()
        {
            if (_defaultValue == null)
                return "= null";

            // A blank or whitespace-only default produces no initialiser.
            if (_defaultValue.ToString().Trim() == "")
                return "";

            // Strips every leading "(" and every trailing ")". For example, "((0))" becomes "0",
            // and "(getdate())" becomes "getdate(" because both closing parentheses go, which is
            // why the cases below end with "(".
            string defaultValue = _defaultValue.ToString().Trim().TrimStart("(".ToCharArray()).TrimEnd(")".ToCharArray());

            switch (defaultValue.ToLower())
            {
                // These functions are evaluated by the server at insert time and have no literal
                // equivalent, so no initialiser is written.
                case "newsequentialid(": return "";
                case "newid(": return "";
                case "getdate(": return "";
                case "getutcdate(": return "";
                case "suser_sname(": return "";
                case "app_name(": return "";
            }

            if (defaultValue.ToLower().StartsWith("n'"))
            {
                // Drops the N' prefix and the closing quote. For example, "N'it''s'" becomes
                // "it''s", then "it's" after collapsing doubled quotes, giving = "it's"; double
                // quotes are escaped for C#.
                defaultValue = defaultValue.Substring(2, defaultValue.Length - 3);
                defaultValue = defaultValue.Replace("''", "'").Replace("\"", "\\\"");
                return string.Format("= \"{0}\"", defaultValue);
            }

            if (defaultValue.StartsWith("'"))
            {
                // A plain quoted literal is handled the same way: the outer single quotes are
                // removed, doubled quotes are collapsed and double quotes are escaped.
                defaultValue = defaultValue.Substring(1, defaultValue.Length - 2);
                defaultValue = defaultValue.Replace("''", "'").Replace("\"", "\\\"");
                return string.Format("= \"{0}\"", defaultValue);
            }

            if (Type == typeof(bool))
            {
                // Only "0" and "1" map to bool literals; any other bool default falls through to
                // the final return "".
                if (defaultValue.Trim() == "0")
                    return "= false";
                if (defaultValue.Trim() == "1")
                    return "= true";
            }
            else if (Type == typeof(decimal) ||
                     Type == typeof(float) ||
                     Type == typeof(double))
            {
                // Only float gets a suffix, so "1.5" gives "= 1.5f", while decimal and double keep
                // the number as it is.
                string suffix = Type == typeof(float) ? "f" : "";
                return "= " + defaultValue + suffix;
            }
            else if (Type == typeof(DateTime))
            {
                // Any parentheses left inside the value are removed before it is wrapped in a
                // DateTime.Parse call.
                defaultValue = defaultValue.Replace("(", "").Replace(")", "");
                return "= " + string.Format("DateTime.Parse(\"{0}\")", defaultValue);
            }
            else
            {
                int number;
                // A value that parses as an int is written as a bare number, so "42" gives "= 42";
                // anything else becomes a quoted string.
                if(int.TryParse(defaultValue, out number))
                    return "= " + number.ToString();

                return string.Format("= \"{0}\"", defaultValue);
            }

            // Reached only from the bool branch when the value is neither "0" nor "1".
            return "";
        }
    }
}
