/*
 * Holds one stored-procedure parameter: its name, its type text and whether it is an output
 * parameter, plus a camel-cased name derived for generated method arguments.
 */
using System;

using System.Data.SqlTypes;

namespace Welvevio.DataLayerGenerator.DataLayer.Storages
{
    public sealed class ProcedureParam
    {
        #region Variables

        private string _paramName = string.Empty;
        private string _paramType = string.Empty;
        /// <summary>
        /// Defaults to input; ProcedurePersistentCreator keeps output parameters out of the
        /// generated method signature.
        /// </summary>
        private bool _isOut = false;

        #endregion

        #region Constructors

        public ProcedureParam()
        { }
        #endregion

        #region Properties

        public string ParamName
        {
            get
            {
                return _paramName;
            }
            set
            {
                _paramName = value;
            }
        }

        public string MethodParamName
        {
            // Lower-cases only the first character, e.g. "OrderId" becomes "orderId"; an empty
            // name makes Substring throw ArgumentOutOfRangeException.
            get { return _paramName.Substring(0, 1).ToLower() + _paramName.Substring(1); }
        }

        public string ParamType
        {
            get
            {
                return _paramType;
            }
            set
            {
                _paramType = value;
            }
        }

        public bool IsOut
        {
            get
            {
                return _isOut;
            }
            set
            {
                _isOut = value;
            }
        }
        #endregion
    }
}
