/*
 * Bundles the look of one curve panel: background, padding around the plot, base-point and
 * base-line options, line styles for zoom and boundary drawing, three button styles and four label
 * styles. The constructor fills every member except Parameter and Size, which stay null and an
 * empty size until a caller sets them. Clone returns a shallow copy for each curve.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace VDS.RTDComponent
{
	internal class CurveProperty : ICurveProperty
	{
		public CurveProperty()
		{
			// Padding takes left, top, right and bottom in that order, so the right margin of 80
			// is the widest side.
			this.Padding = new Padding(50, 35, 80, 35);
			this.BackColor = Color.White;
			this.MoveOffset = 2;
			this.ShowBasePoint = false;
			this.BasePointStyle = new PointStyle(6, Color.Red);
			this.ShowBaseLine = true;
			this.BaseLineStyle = new LineStyle(1, Color.Blue, DashStyle.Solid);
			this.ZoomLineStyle = new LineStyle(2, Color.Red, DashStyle.Solid);
			this.BoundaryLineStyle = new LineStyle(1, Color.Black, DashStyle.Solid);
			this.ActiveBoundaryLineStyle = new LineStyle(3, Color.Black, DashStyle.Solid);
			// Each button style gets its own new Font instance, and only the maximise button has
			// empty text.
			this.MaxButtonStyle = new ButtonStyle(new Font("宋体", 9), "", new Padding(4), Color.White);
			this.LookBackButtonStyle = new ButtonStyle(new Font("宋体", 9), "回看", new Padding(0, 12, 4, 12), Color.White);
			this.ViewAllButtonStyle = new ButtonStyle(new Font("宋体", 9), "查看全部", new Padding(0, 12, 4, 12), Color.White);
			this.TitleStyle = new LabelStyle(SystemFonts.DefaultFont, Color.Black);
			this.UnitStyle = new LabelStyle(SystemFonts.DefaultFont, Color.Black);
			this.ValueStyle = new LabelStyle(SystemFonts.DefaultFont, Color.Black);
			this.TipStyle = new LabelStyle(SystemFonts.DefaultFont, Color.Yellow);
		}

		/// <summary>
		/// Padding, Size and BackColor are value types and are copied. Parameter and every style
		/// object stay shared with the original, so mutating one of them in the clone changes both.
		/// </summary>
		public ICurveProperty Clone()
		{
			return (ICurveProperty)this.MemberwiseClone();
		}

		public IParameter Parameter { get; set; }

		public Color BackColor { get; set; }

		public int MoveOffset { get; set; }

		public Size Size { get; set; }

		public Padding Padding { get; set; }

		public bool ShowBasePoint { get; set; }

		public PointStyle BasePointStyle { get; set; }

		public bool ShowBaseLine { get; set; }

		public LineStyle BaseLineStyle { get; set; }

		public LineStyle ZoomLineStyle { get; set; }

		public LineStyle BoundaryLineStyle { get; set; }

		public LineStyle ActiveBoundaryLineStyle { get; set; }

		public ButtonStyle MaxButtonStyle { get; set; }

		public ButtonStyle LookBackButtonStyle { get; set; }

		public ButtonStyle ViewAllButtonStyle { get; set; }

		public LabelStyle TitleStyle { get; set; }

		public LabelStyle UnitStyle { get; set; }

		public LabelStyle ValueStyle { get; set; }

		public LabelStyle TipStyle { get; set; }
	}
}
