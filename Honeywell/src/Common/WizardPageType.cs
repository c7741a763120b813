namespace Honeywell.Common
{

    /// <summary>
    /// The different types of wizard pages
    /// </summary>
    public enum WizardPageType
    {
        /// <summary>
        /// Start is 0 and is the default for an unset page type.
        /// </summary>
        Start,
        Intermediate,
        Stop
    }
}
