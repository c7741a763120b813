/*
 * Feedback data holding a message type and a timeout. It uses the base parameterless constructor,
 * so unlike the list-based feedback types no identifier is passed.
 */
namespace TELDAREL.Messaging.Results.Feedback
{
    public class FeedbackEventDataMsg : FeedbackEventData
    {
        private FeedbackEventDataMsgType _msgType;
        private int _timeout;

        public FeedbackEventDataMsg(FeedbackEventDataMsgType msgType, int timeout)
        {
            _msgType = msgType;
            _timeout = timeout;
        }

        public FeedbackEventDataMsgType MsgType
        {
            get { return _msgType; }
        }

        public int Timeout
        {
            get { return _timeout; }
        }
    }
}
