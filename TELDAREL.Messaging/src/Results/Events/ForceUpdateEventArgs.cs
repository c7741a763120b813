using System.Collections.Generic;

namespace TELDAREL.Messaging.Results.Events
{
    /// <summary>
    /// Event Arguments class for passing Force data change notification to subscribers of event.
    /// </summary>
    public class ForceUpdateEventArgs
    {
        /// <summary>
        /// Collection of Force data span of the available data span data that has been updated.
        /// </summary>
        private List<ForceDataItem> _dataItems;

        /// <summary>
        /// Simple constructor
        /// </summary>
        public ForceUpdateEventArgs()
        {
        }

        /// <summary>
        /// Get/Set a list of data items
        /// </summary>
        public List<ForceDataItem> DataItems
        {
            get { return _dataItems; }
            set { _dataItems = value; }
        }
    }
}
