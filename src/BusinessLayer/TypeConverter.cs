using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text.RegularExpressions;
using Welvevio.DataLayerGenerator.DataLayer.Storages;
using System.Data.SqlClient;

namespace Welvevio.DataLayerGenerator.BusinessLayer
{
    /// <summary>
    /// A collection of type pairs that map database int values to the appropriate C# &amp; SQL types.
    /// </summary>
    public class TypeConverter
    {
        /// <summary>
        /// Pairs are kept in insertion order, and lookups return the first match, so earlier pairs
        /// win over later ones with the same language and base type.
        /// </summary>
        private List<TypeConversionPair> _list = new List<TypeConversionPair>();

        /// <summary>
        /// Default TypeConverter constructor.
        /// </summary>
        public TypeConverter()
        {}
        
        #region Type Conversion Pair Things
        /// <summary>
        /// Adds a global type conversion pair to the base conversion pair.
        /// </summary>
        /// <param name="pair">An instance of TypeConversionPair class representing the new specific type conversion pair to be registered.</param>
        public void AppendPair(TypeConversionPair pair)
        {
            // A pair is dropped when Compare finds it equal to one already registered. Because
            // Compare ignores Initializer and NameCondition when the new pair's own value is null,
            // such a pair counts as a duplicate of an existing pair that differs only in those
            // fields.
            foreach(TypeConversionPair item in _list)
            {
                if(pair.Compare(item) )
                {
                    return;
                }
            }

            _list.Add(pair);
        }

        /// <summary>
        /// Returns the first matching type conversion pair for the given language and field element.
        /// </summary>
        /// <param name="language">The language to fetch.</param>
        /// <param name="field">The database field that is being cross-referenced.</param>
        /// <param name="onlynamed">Only return named-base-type matches.</param>
        private TypeConversionPair SearchMatchingPair(string language, Field field, bool onlynamed)
        {

            // List order decides between several pairs that match; the first hit is returned.
            foreach(TypeConversionPair item in _list)
            {
                // first match the base type and language.
                if(item.Language == language && item.BaseType == field.Type.ToString())
                {
                    // second match any name conditioning, if able
                    if (!onlynamed || (item.NameCondition != null && item.NameCondition.Length > 0))
                    {
                        if (item.NameCondition != null && item.NameCondition.Length > 0)
                        {
                            // The Regex is built on every lookup. An invalid NameCondition pattern
                            // makes the Regex constructor throw ArgumentException here.
                            Regex tmpMatch;
                            if (item.IgnoreCase)
                            {
                                tmpMatch = new Regex(item.NameCondition, RegexOptions.Singleline | RegexOptions.IgnoreCase);
                            }
                            else
                            {
                                tmpMatch = new Regex(item.NameCondition, RegexOptions.Singleline);
                            }
                            if (!tmpMatch.IsMatch(field.FieldName))
                            {
                                continue;
                            }
                        }
                        return item;
                    }
                }
            }

            // if none found, return null
            return null;
        }

        /// <summary>
        /// Returns the <see cref="TypeConversionPair"/> representing the language, database type pair.
        /// </summary>
        /// <param name="language">The name of the language requested.</param>
        /// <param name="field">An instance of a <see cref="Field"/> representing the database type</param>
        /// <returns>A <see cref="TypeConversionPair"/> object holding the all the type information about the data.</returns>
        public TypeConversionPair GetPair(string language, Field field)
        {
            // Two passes let a pair whose name condition matches win over a general pair, even
            // when the general pair comes first in the list.
            TypeConversionPair pair;
            // first, pass in including the name string    
            pair = SearchMatchingPair(language, field, true);

            if (pair == null)
            {
                // second, exclude the name string
                pair = SearchMatchingPair(language, field, false);
            }
            
            // Null when no pair exists for this language and base type.
            return pair;
        }

        /// <summary>
        /// Returns the name flagged with the initializer property.
        /// </summary>
        /// <param name="language">The name of the language requested</param>
        /// <param name="field">A <see cref="Field"/> representing the database type to convert from.</param>
        /// <returns>String containing the name that represents the initialization method from the given language.</returns>
        public string GetTypeInitializer(string language, Field field)
        {
            TypeConversionPair pair = GetPair(language, field);

            if (pair != null)
            {
                return pair.Initializer;
            }

            // A literal "unknown" is returned instead of null, so callers always get a string to
            // place in generated code.
            return "unknown";
        }

        /// <summary>
        /// Returns the type based on the language and field given.
        /// </summary>
        /// <param name="language">The name of the language requested</param>
        /// <param name="field">A <see cref="Field"/> representing the database type to convert from.</param>
        /// <returns>A string containing the target type for the given field in the given language.</returns>
        public string GetType(string language, Field field)
        {
            TypeConversionPair pair = GetPair(language, field);

            if (pair != null)
            {
                return pair.TargetType;
            }

            return "unknown";
        }

        /// <summary>
        /// The format is applied only to nullable fields. For example, format "{0}?" turns "int"
        /// into "int?" when IsNullable is set, and leaves it "int" otherwise.
        /// </summary>
        public string GetFormattedType(string language, Field field, string format)
        {
            string type = GetType(language, field);

            if (field.IsNullable)
            {
                return String.Format(format, type);
            }
            else
            {
                return type;
            }
        }

        /// <summary>
        /// Every type except exactly "string" gets the format, whether or not the field is
        /// nullable. For example, "int" becomes "int?", while "string" stays as it is. "unknown"
        /// also becomes "unknown?".
        /// </summary>
        public string GetFormattedTypeForNodDefault(string language, Field field, string format)
        {
            string type = GetType(language, field);

            if (type.Equals("string"))
                return type;

            return String.Format(format, type);
        }

        /// <summary>
        /// A <see cref="List{TypeConversionPair}"/> of the type conversion pairs available.
        /// </summary>
        [ReadOnly(true)]
        [CategoryAttribute("Sources")]
        [DescriptionAttribute("A collection of type conversion pairs that instruct the system how to treat the type information from the database given the destination language.")]
        public List<TypeConversionPair> TypeConversionPairs 
        { 
            // This is the live list, so adding through this property bypasses the duplicate check
            // in AppendPair.
            get { return _list; }
        }

        /// <summary>
        /// A list of the base types that this Type Converter understands.
        /// </summary>
        public List<string> BaseTypes
        {
            get 
            {
                // Distinct base types in first-seen order. Contains is a linear scan, so this
                // costs O(n²) in the number of pairs.
                List<string> list = new List<string>();

                foreach (TypeConversionPair p in _list)
                {
                    if (!(list.Contains(p.BaseType)))
                    {
                        list.Add(p.BaseType);
                    }
                }

                return list;
            }
        }

        /// <summary>
        /// A list of the languages that this Type Converter understands.
        /// </summary>
        public List<string> Languages
        {
            get
            {
                // Distinct languages in first-seen order, built the same way as BaseTypes.
                List<string> list = new List<string>();

                foreach (TypeConversionPair p in _list)
                {
                    if (!(list.Contains(p.Language)))
                    {
                        list.Add(p.Language);
                    }
                }

                return list;
            }
        }

        #endregion
    }

    /// <summary>
    /// Mapping details between data type and source language.
    /// </summary>
    public class TypeConversionPair
    {
        private string _namecondition;
        private string _language;
        private string _initializer;
        private string _targettype;
        private string _basetype;
        private string _prefix;
        /// <summary>
        /// Defaults to true, so name conditions match case-insensitively unless turned off.
        /// </summary>
        private bool _ignorecase = true;

        /// <summary>
        /// Default Type Conversion Pair constructor.
        /// </summary>
        public TypeConversionPair()
        { }

        public TypeConversionPair(string basetype, string targettype) : this()
        {
            _basetype = basetype;
            _targettype = targettype;
        }

        /// <summary>
        /// String containing the language.
        /// </summary>
        public string Language
        {
            get { return _language; }
            set { _language = value; }
        }

        /// <summary>
        /// String containing the plugin-specific database type name.
        /// </summary>
        public string BaseType
        {
            get { return _basetype; }
            set { _basetype = value; }
        }

        /// <summary>
        /// String containing the equivalent data type in the target language.
        /// </summary>
        public string TargetType
        {
            get { return _targettype; }
            set { _targettype = value; }
        }

        /// <summary>
        /// String containing how to initialize this table element using base on data types.
        /// </summary>
        public string Initializer
        {
            get { return _initializer; }
            set { _initializer = value; }
        }

        /// <summary>
        /// A regular expression that provides narrow matching to column names based on these rules.
        /// </summary>
        public string NameCondition
        {
            get { return _namecondition; }
            set { _namecondition = value; }
        }

        /// <summary>
        /// If true, the name-based conditioning uses case-insensitive matches. (Default is TRUE.)
        /// </summary>
        public bool IgnoreCase
        {
            get { return _ignorecase; }
            set { _ignorecase = value; }
        }

        /// <summary>
        /// Derives the data-reader method name from BaseType. Byte arrays and objects use GetValue,
        /// and System.Single uses GetFloat. Decimal and double return the marker
        /// "getvalueofdouble", which MethodsCreator expands. Any other type turns "System.X" into
        /// "GetX"; for example, "System.Int32" becomes "GetInt32". That Replace is case-sensitive,
        /// unlike the lower-cased checks above. A null BaseType throws at ToLower.
        /// </summary>
        public string MethodForDataReader
        {
            get
            {
                string content = _basetype.ToLower(); 
                string method;

                if(content == "system.byte[]" || content == "system.object")
                {
                    method = "GetValue";
                }
                else if(content == "system.single")
                {
                    method = "GetFloat";
                }
                else if (content == "system.decimal")
                {
                    method = "getvalueofdouble";
                }
                else if (content == "system.double")
                {
                    method = "getvalueofdouble";
                }
                else
                {
                    method = _basetype.Replace("System.", "Get");
                }
                return method;
            }
        }

        public string Prefix
        {
            get { return _prefix; }
            set { _prefix = value; }
        }

        /// <summary>
        /// Language, BaseType, TargetType, IgnoreCase and Prefix must be equal. Initializer and
        /// NameCondition are compared only when this instance's value is non-null, so a.Compare(b)
        /// can differ from b.Compare(a).
        /// </summary>
        public bool Compare(TypeConversionPair pair)
        {
            if (this._language != pair.Language)
            {
                return false;
            }
            if (this._basetype != pair.BaseType)
            {
                return false;
            }
            if (this._targettype != pair.TargetType)
            {
                return false;
            }
            if (this._initializer != null && this._initializer != pair.Initializer)
            {
                return false;
            }
            if (this._namecondition != null && this._namecondition != pair.NameCondition)
            {
                return false;
            }
            if (this._ignorecase != pair.IgnoreCase)
            {
                return false;
            }
            if (this._prefix != pair.Prefix)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Overwrites all seven settable properties of the target.
        /// </summary>
        public void CopyTo(TypeConversionPair pair)
        {
            pair.Language = this.Language;
            pair.BaseType = this.BaseType;
            pair.TargetType = this.TargetType;
            pair.Initializer = this.Initializer;
            pair.NameCondition = this.NameCondition;
            pair.IgnoreCase = this.IgnoreCase;
            pair.Prefix = this.Prefix;                        
        }
    }
}
