/*
 * Feedback data that wraps a single response under an identifier passed to the base constructor;
 * the response is read-only after construction.
 */
namespace TELDAREL.Messaging.Results.Feedback
{
    public class FeedbackEventStatusLed : FeedbackEventData
    {
        private FeedbackEventResponse _listResponse;

        public FeedbackEventStatusLed(string feedbackIdentifier, FeedbackEventResponse listActionResponse)
            : base(feedbackIdentifier)
        {
            _listResponse = listActionResponse;
        }

        public FeedbackEventResponse ListActionResponse
        {
            get
            {
                return _listResponse;
            }
        }
    }
}
