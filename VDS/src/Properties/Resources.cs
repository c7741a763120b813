using System.Drawing;

namespace VDS.Properties
{
    /// <summary>
    /// The images the program's forms are drawn with. The art is missing, so each is a blank
    /// placeholder of the size its name gives (RightEmpty: the 20x25 of the arrow images beside it).
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap Dlg600X450 { get { return new Bitmap(600, 450); } }

        internal static Bitmap Dlg857X688 { get { return new Bitmap(857, 688); } }

        internal static Bitmap Dlg1000X688 { get { return new Bitmap(1000, 688); } }

        internal static Bitmap AcitveImg507X242 { get { return new Bitmap(507, 242); } }

        internal static Bitmap BlueL20X25 { get { return new Bitmap(20, 25); } }

        internal static Bitmap BlueM20X25 { get { return new Bitmap(20, 25); } }

        internal static Bitmap BlueR20X25 { get { return new Bitmap(20, 25); } }

        internal static Bitmap RightEmpty { get { return new Bitmap(20, 25); } }

        /// <summary>The logos of the title bar (200x43).</summary>
        internal static Bitmap MG_UK_Logo_for_VDS { get { return new Bitmap(200, 43); } }

        internal static Bitmap GALBERA_Logo_for_VDS { get { return new Bitmap(200, 43); } }
    }
}
