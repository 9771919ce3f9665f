using System;

namespace Welvevio.DataLayerGenerator.BusinessLayer
{
    #region OBJECT GENERATION ARGUMENTS

    /// <summary>
    /// Defines methods to start generating new element based on a table scheme and a element template.
    /// </summary>
    public sealed class GeneratingObjectEventArgs: EventArgs
    {
        /// <summary>
        /// Starts false, so generation goes ahead unless a handler sets Cancel.
        /// </summary>
        private bool _cancel;
        private string _objectID;

        /// <summary>
        /// Default object constructor.
        /// </summary>
        /// <param name="objectID">String containing the object path and name.</param>
        public GeneratingObjectEventArgs(string objectID)
        {
            // Only null is rejected; an empty ID is accepted.
            if (objectID == null)
            {
                throw new ArgumentNullException("objectID", "ObjectID is null.");
            }

            _objectID = objectID;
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
        /// Gets or Sets if the system must cancel generating the element.
        /// </summary>
        public bool Cancel
        {
            get
            {
                return _cancel;
            }

            // All handlers of one event share this instance, so a later handler can set Cancel
            // back to false.
            set 
            {
                _cancel = value;
            }
        }
    }
    #endregion
}
