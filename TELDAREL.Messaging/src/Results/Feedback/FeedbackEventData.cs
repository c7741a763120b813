namespace TELDAREL.Messaging.Results.Feedback
{
    /// <summary>
    /// Base of the payloads that a feedback event carries to the user interface.
    /// </summary>
    public abstract class FeedbackEventData
    {
        protected FeedbackEventData()
            : this(string.Empty)
        {
        }

        protected FeedbackEventData(string feedbackIdentifier)
        {
            FeedbackIdentifier = feedbackIdentifier;
        }

        public string FeedbackIdentifier { get; private set; }
    }

    public enum FeedbackEventDataMsgType
    {
    }

    public enum WaitReason
    {
    }

    public enum FeedbackEventResponseType
    {
    }
}

namespace TELDAREL.Messaging.Results.Feedback
{
    /// <summary>
    /// Carries feedback from a device, protocol or service up to the control module's subscribers.
    /// </summary>
    public class FeedbackEventArgs : System.EventArgs
    {
        public FeedbackEventArgs(FeedbackEventData feedbackEventData)
        {
            FeedbackEventData = feedbackEventData;
        }

        public FeedbackEventData FeedbackEventData { get; private set; }
    }
}
