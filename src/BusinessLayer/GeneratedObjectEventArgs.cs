using System;

namespace Welvevio.DataLayerGenerator.BusinessLayer
{
    #region OBJECT GENERATED ARGUMENTS

    /// <summary>
    /// Defines methods to generate new element based on a table scheme and a element template.
    /// </summary>
    public sealed class GeneratedObjectEventArgs: EventArgs
    {
        private bool _success;
        private string _objectID;
        private Exception _exception;

        /// <summary>
        /// Default object constructor.
        /// </summary>
        /// <param name="objectID">String containing the object name.</param>
        public GeneratedObjectEventArgs(string objectID)
        {
            // Only null is rejected; an empty ID is accepted.
            if (objectID == null)
            {
                throw new ArgumentNullException("objectID", "ObjectID is null.");
            }

            _objectID = objectID;
            // Success is assumed here; only the constructor taking an exception turns it off, so
            // Exception stays null whenever Success is true.
            _success = true;
        }

        /// <summary>
        /// Named object constructor.
        /// </summary>
        /// <param name="objectID">String containing the object path and name.</param>
        /// <param name="exception">Exception thrown while trying to generate the object.</param>
        public GeneratedObjectEventArgs(string objectID, Exception exception) : this(objectID)
        {
            // The chained constructor has already run, so a null objectID is reported before a
            // null exception is checked.
            if (exception == null)
            {
                throw new ArgumentNullException("exception", "Exception is null.");
            }

            // Overrides the true set by the chained constructor.
            _success = false;
            _exception = exception;
        }

        /// <summary>
        /// Gets the object ID.
        /// </summary>
        public string ObjectID
        {
            get
            {
                return _objectID;
            }
        }

        /// <summary>
        /// Gets if the system generated the object successfully.
        /// </summary>
        public bool Success
        {
            get
            {
                return _success;
            }
        }

        /// <summary>
        /// Gets the exception the system threw.
        /// </summary>
        public Exception Exception
        {
            get
            {
                return _exception;
            }
        }
    }
    #endregion
}
