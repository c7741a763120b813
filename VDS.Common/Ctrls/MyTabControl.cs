using System.Drawing;
using System.Windows.Forms;

namespace VDS
{
    /// <summary>
    /// TabControl whose page area is moved and grown by DisplayAdjust (left, top, width, height),
    /// so the pages can cover the control's own border.
    /// </summary>
    public class MyTabControl : TabControl
    {
        public Padding DisplayAdjust { get; set; }

        public override Rectangle DisplayRectangle
        {
            get
            {
                Rectangle r = base.DisplayRectangle;
                return new Rectangle(r.Left + DisplayAdjust.Left, r.Top + DisplayAdjust.Top,
                    r.Width + DisplayAdjust.Right, r.Height + DisplayAdjust.Bottom);
            }
        }
    }
}
