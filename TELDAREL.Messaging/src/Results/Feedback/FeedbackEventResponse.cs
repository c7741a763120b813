/*
 * Describes one response a user may choose: a response type and a caption, both fixed after
 * construction.
 */
namespace TELDAREL.Messaging.Results.Feedback
{
    public class FeedbackEventResponse
    {
        private FeedbackEventResponseType _responseType;
        private string _caption;

        public FeedbackEventResponseType ResponseType
        {
            get
            {
                return _responseType;
            }
        }

        public string Caption
        {
            get
            {
                return _caption;
            }
        }

        public FeedbackEventResponse(FeedbackEventResponseType responseType, string caption)
        {
            _responseType = responseType;
            _caption = caption;
        }

        /// <summary>
        /// Caption becomes string.Empty rather than null when no caption is given.
        /// </summary>
        public FeedbackEventResponse(FeedbackEventResponseType responseType)
        {
            _responseType = responseType;
            _caption = string.Empty;
        }
    }
}
