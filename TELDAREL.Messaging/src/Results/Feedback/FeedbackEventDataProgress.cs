namespace TELDAREL.Messaging.Results.Feedback
{
    /// <summary>
    /// Progress payload. The source name lets several progress indications run side by side.
    /// </summary>
    public class FeedbackEventDataProgress : FeedbackEventData
    {
        /// <summary>
        /// Simple constructor.  No source
        /// </summary>
        public FeedbackEventDataProgress(bool sourceBusy, int percentComplete, string message)
            : this(sourceBusy, "", percentComplete, message)
        {
        }

        /// <summary>
        /// Fully featured constrctor. Specifies a source name for multiple progress bars.
        /// </summary>
        public FeedbackEventDataProgress(bool sourceBusy, string sourceName, int percentComplete, string message)
        {
            // PercentComplete is stored without clamping, so values outside 0 to 100 pass through
            // unchanged.
            busy = sourceBusy;
            // The simple constructor passes an empty string here, so an empty Source means no
            // named source.
            source = sourceName;
            complete = percentComplete;
            msg = message;
        }

        /// <summary>
        /// Is source busy generating the progress indication.
        /// </summary>
        public bool Busy
        {
            get { return busy; }
        }

        /// <summary>
        /// Name of generating object.  Used to specify multile progress bars.
        /// </summary>
        public string Source
        {
            get { return source; }
        }

        /// <summary>
        /// Percent Complete
        /// </summary>
        public int PercentComplete
        {
            get { return complete; }
        }

        /// <summary>
        /// A message that can be used to describe what is currently happening.
        /// </summary>
        public string Message
        {
            get { return msg; }
        }

        #region private properties

        /// <summary>
        /// Is busy?
        /// </summary>
        private bool busy;

        /// <summary>
        /// Progress source (if multiple bars)
        /// </summary>
        private string source;

        /// <summary>
        /// Percentage complete
        /// </summary>
        private int complete;

        /// <summary>
        /// Descriptive message
        /// </summary>
        private string msg;

        #endregion private properties
    }
}
