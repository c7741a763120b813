using System.Drawing;

namespace BaseSentences.Properties
{
    /// <summary>
    /// Button and icon images of the dialogs; the art is missing, so these are blank placeholders.
    /// </summary>
    internal class Resources
    {
        internal static Bitmap back
        {
            get { return new Bitmap(24, 24); }
        }

        internal static Bitmap note
        {
            get { return new Bitmap(48, 48); }
        }

        internal static Bitmap Exclamation
        {
            get { return new Bitmap(48, 48); }
        }
    }
}
