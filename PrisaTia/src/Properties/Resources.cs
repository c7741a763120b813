using System.Drawing;

namespace PrisaTia.Properties
{
    /// <summary>
    /// The buttons of the special tool rows (picture, video, 3D model); blank placeholders.
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap button_img
        {
            get { return new Bitmap(24, 24); }
        }

        internal static Bitmap button_vdo
        {
            get { return new Bitmap(24, 24); }
        }

        internal static Bitmap button_jt
        {
            get { return new Bitmap(24, 24); }
        }
    }
}
