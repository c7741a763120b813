/*
 * Feedback data that offers a message together with a list of allowed responses. Both are stored
 * by reference as passed, and the identifier goes to the base FeedbackEventData constructor.
 */
using System.Collections.Generic;

namespace TELDAREL.Messaging.Results.Feedback
{
    public class FeedbackEventDataListSelect : FeedbackEventData
    {
        private List<FeedbackEventResponse> _validResponses;
        private string _msg;

        public FeedbackEventDataListSelect(string feedbackIdentifier, List<FeedbackEventResponse> validResponses, string msg)
            : base(feedbackIdentifier)
        {
            _msg = msg;
            _validResponses = validResponses;
        }

        public string Message
        {
            get { return _msg; }
        }

        public List<FeedbackEventResponse> ValidResponses
        {
            get { return _validResponses; }
        }
    }
}
