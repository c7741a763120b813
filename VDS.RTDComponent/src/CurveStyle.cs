/*
 * Defines the style holders used by the curve and coordinate settings, plus the event argument
 * that carries a CurveStyle change. The holders are mutable classes, so one instance assigned to
 * several properties is shared, and a change to it shows up everywhere it is used.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace VDS.RTDComponent
{
	public class PointStyle
	{
		#region PointStyle property

		public int Size { get; set; }

		public Color Color { get; set; }

		#endregion PointStyle property

		public PointStyle(int size, Color color)
		{
			this.Size = size;
			this.Color = color;
		}
	}

	public class LineStyle
	{
		#region LineStyle property

		public int Width { get; set; }

		public Color Color { get; set; }

		public DashStyle DashStyle { get; set; }
		#endregion LineStyle property

		public LineStyle(int width, Color color, DashStyle dashStyle)
		{
			this.Width = width;
			this.Color = color;
			this.DashStyle = dashStyle;
		}
	}

	public class LabelStyle
	{
		public Font Font { get; set; }

		public Color FontColor { get; set; }

		public LabelStyle(Font font, Color fontColor)
		{
			this.Font = font;
			this.FontColor = fontColor;
		}
	}

	public class ButtonStyle
	{
		public Font Font { get; set; }

		public string Text { get; set; }

		public Padding Padding { get; set; }

		public Color BackColor { get; set; }

		public ButtonStyle(Font font, string text, Padding padding, Color backColor)
		{
			this.Font = font;
			this.Text = text;
			this.Padding = padding;
			this.BackColor = backColor;
		}
	}

	public class CurveStyleEventArgs : EventArgs
	{
		/// <summary>
		/// Public field rather than a property. GraphicDisplay passes the same argument object on
		/// to its own subscribers unchanged.
		/// </summary>
		public CurveStyle Style;

		public CurveStyleEventArgs(CurveStyle style)
		{
			this.Style = style;
		}
	}
}
