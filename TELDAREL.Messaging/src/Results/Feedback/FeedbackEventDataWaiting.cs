/*
 * Feedback data holding a wait reason and a show flag; the reason is exposed through the property
 * named Message.
 */
namespace TELDAREL.Messaging.Results.Feedback
{
    public class FeedbackEventDataWaiting : FeedbackEventData
    {
        private WaitReason _waitReason;
        private bool _show;

        public FeedbackEventDataWaiting(WaitReason waitReason, bool show)
        {
            _waitReason = waitReason;
            _show = show;
        }

        public WaitReason Message
        {
            get { return _waitReason; }
        }

        public bool Show
        {
            get { return _show; }
        }
    }
}
