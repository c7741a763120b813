/*
 * Event arguments naming a UI language and whether the VCI supports it. The language defaults to
 * an empty string and VCI support defaults to true, and both stay settable after construction.
 */
namespace TELDAREL.Messaging.Results.Feedback
{
    public class FeedbackEventLanguageConfig : System.EventArgs
    {
        /// <summary>
        /// A single shared instance with an empty language and LanguageSupportedByVCI left true.
        /// </summary>
        public static readonly FeedbackEventLanguageConfig Empty = new FeedbackEventLanguageConfig();

        private string _language = string.Empty;

        private bool _languageSupportedByVCI = true;

        public FeedbackEventLanguageConfig()
        {
        }

        /// <summary>
        /// LanguageSupportedByVCI keeps its default of true in this overload.
        /// </summary>
        public FeedbackEventLanguageConfig(string language)
        {
            Language = language;
        }

        public FeedbackEventLanguageConfig(string language, bool vciSupport)
        {
            Language = language;
            LanguageSupportedByVCI = vciSupport;
        }

        public string Language
        {
            get { return _language; }
            set { _language = value; }
        }

        public bool LanguageSupportedByVCI
        {
            get { return _languageSupportedByVCI; }
            set { _languageSupportedByVCI = value; }
        }
    }
}
