namespace Honeywell.Common
{

    /// <summary>
    /// The different wizard image positions
    /// </summary>
    public enum WizardImagePosition
    {
        /// <summary>
        /// Left, Center and Right are horizontal, while Top, Middle and Bottom are vertical.
        /// </summary>
        Left,
        Center,
        Right,
        Top,
        Middle,
        Bottom
    }
}
