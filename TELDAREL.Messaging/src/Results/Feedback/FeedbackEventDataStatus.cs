namespace TELDAREL.Messaging.Results.Feedback
{
    /// <summary>
    /// TELDAREL Function status value.
    /// </summary>
    public class FeedbackEventDataStatus : FeedbackEventData
    {
        private int _statusValue;

        /// <summary>
        /// Status has no feedback identifier, and its value stays writable after construction.
        /// </summary>
        public FeedbackEventDataStatus(int statusValue)
        {
            _statusValue = statusValue;
        }

        /// <summary>
        /// data value specifying which status to show
        /// </summary>
        public int StatusValue
        {
            get { return _statusValue; }
            set { _statusValue = value; }
        }
    }
}
