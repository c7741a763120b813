using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace VDS
{
    /// <summary>
    /// TableLayoutPanel that can draw a border around itself, with rounded top and/or bottom corners.
    /// </summary>
    public class MyTableLayoutPanel : TableLayoutPanel
    {
        private const int Radius = 8;

        public bool MyShowBorder { get; set; }

        public bool RoundCornerTop { get; set; }

        public bool RoundCornerBottom { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!MyShowBorder)
            {
                return;
            }
            Rectangle r = new Rectangle(0, 0, Width - 1, Height - 1);
            int top = RoundCornerTop ? Radius : 0;
            int bottom = RoundCornerBottom ? Radius : 0;
            using (GraphicsPath path = new GraphicsPath())
            {
                if (top > 0) path.AddArc(r.Left, r.Top, top * 2, top * 2, 180, 90);
                path.AddLine(r.Left + top, r.Top, r.Right - top, r.Top);
                if (top > 0) path.AddArc(r.Right - top * 2, r.Top, top * 2, top * 2, 270, 90);
                path.AddLine(r.Right, r.Top + top, r.Right, r.Bottom - bottom);
                if (bottom > 0) path.AddArc(r.Right - bottom * 2, r.Bottom - bottom * 2, bottom * 2, bottom * 2, 0, 90);
                path.AddLine(r.Right - bottom, r.Bottom, r.Left + bottom, r.Bottom);
                if (bottom > 0) path.AddArc(r.Left, r.Bottom - bottom * 2, bottom * 2, bottom * 2, 90, 90);
                path.CloseFigure();
                e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                e.Graphics.DrawPath(Pens.Gray, path);
            }
        }
    }
}
