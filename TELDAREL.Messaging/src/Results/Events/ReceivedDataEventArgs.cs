using System;
using TELDAREL.Messaging.Comms;

namespace TELDAREL.Messaging.Results.Events
{
    /// <summary>
    /// Event Class to store and pass message event objects.
    /// </summary>
    public class ReceivedDataEventArgs : EventArgs
    {
        /// <summary>
        /// CommsMessage object containing received messages event data.
        /// </summary>
        public CommsMessage ReceivedData
        {
            get { return _receivedData; }
        }

        #region Private Members

        /// <summary>
        /// CommsMessage object containing received messages event data.
        /// </summary>
        private CommsMessage _receivedData = CommsMessage.Empty;

        #endregion Private Members

        /// <summary>
        /// Constructor to initialise received data message
        /// </summary>
        /// <param name="receivedData">Received data message</param>
        public ReceivedDataEventArgs(CommsMessage receivedData)
        {
            _receivedData = receivedData;
        }
    }
}
