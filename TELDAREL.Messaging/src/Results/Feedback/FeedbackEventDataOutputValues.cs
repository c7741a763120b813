/*
 * Feedback data that pairs a list of output byte values with the responses a user may give. The
 * identifier goes to the base constructor, and both lists are kept by reference, so later changes
 * by the caller show through the getters.
 */
using System.Collections.Generic;

namespace TELDAREL.Messaging.Results.Feedback
{
    public class FeedbackEventDataOutputValues : FeedbackEventData
    {
        private List<byte> _outputValues;

        private List<FeedbackEventResponse> _validResponses;

        public FeedbackEventDataOutputValues(string feedbackIdentifier, List<FeedbackEventResponse> validResponses, List<byte> outputValues)
            : base(feedbackIdentifier)
        {
            _outputValues = outputValues;
            _validResponses = validResponses;
        }

        public List<byte> OutputValues
        {
            get { return _outputValues; }
        }

        public List<FeedbackEventResponse> ValidResponses
        {
            get { return _validResponses; }
        }
    }
}
