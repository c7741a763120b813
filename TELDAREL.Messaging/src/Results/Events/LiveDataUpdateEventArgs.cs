using System;
using System.Collections.Generic;

namespace TELDAREL.Messaging.Results.Events
{
    /// <summary>
    /// Event Arguments class for passing live data change notification to subscribers of event.
    /// </summary>
    public class LiveDataUpdateEventArgs : EventArgs
    {
        /// <summary>
        /// Collection of live data span of the available data span data that has been updated.
        /// </summary>
        private List<LiveDataItem> _dataItems;

        /// <summary>
        /// Simple constructor
        /// </summary>
        public LiveDataUpdateEventArgs()
        {
        }

        /// <summary>
        /// Gget/Set a list of data items
        /// </summary>
        public List<LiveDataItem> DataItems
        {
            get { return _dataItems; }
            set { _dataItems = value; }
        }
    }
}
