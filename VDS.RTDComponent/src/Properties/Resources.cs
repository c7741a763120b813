using System.Drawing;

namespace VDS.RTDComponent.Properties
{
    /// <summary>
    /// Images of the curve's maximise button. The art is missing, so both are blank 24x24
    /// placeholders (the button's size).
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap MaxButton
        {
            get { return new Bitmap(24, 24); }
        }

        internal static Bitmap NormalButton
        {
            get { return new Bitmap(24, 24); }
        }
    }
}
