/*
 * Holds the axis, time-range and line-style settings for one curve's coordinate system. The
 * constructor pre-fills a 5 by 10 grid, a 0 to 40 time axis with a default span of 40, both update
 * times at -1, and black grid, axis and data line styles. Clone gives a copy that callers can
 * adjust for each curve.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace VDS.RTDComponent
{
	internal class CoordinatesProperty : ICoordinatesProperty
	{
		public CoordinatesProperty()
		{
			this.Rows = 5;
			this.Columns = 10;
			this.MinValue = 0;
			this.MaxValue = 0;
			this.TimeUint = "";
			this.TimeStyle = new LabelStyle(SystemFonts.DefaultFont, Color.Black);
			this.MinTime = 0;
			this.MaxTime = 40;
			this.DefaultTimeSpan = 40;
			this.FirstUpdateTime = -1;
			this.LastUpdateTime = -1;
			this.RecordTimeText = "";
			this.GridLineStyle = new LineStyle(1, Color.Black, DashStyle.Dash);
			this.CoordinateLineStyle = new LineStyle(2, Color.Black, DashStyle.Solid);
			this.DataLineStyle = new LineStyle(1, Color.Black, DashStyle.Solid);
			try
			{
				// Point width is derived from the data line width: the default width 1 times 2
				// gives 2. A later change to DataLineStyle.Width does not update it.
				this.DataPointWidth = Convert.ToInt32(this.DataLineStyle.Width * 2);
			}
			catch (System.Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// MemberwiseClone copies only references for the LineStyle and LabelStyle members.
		/// Changing the clone's GridLineStyle.Width, for example, also changes the original, so
		/// assign a new style object instead.
		/// </summary>
		public ICoordinatesProperty Clone()
		{
			return (ICoordinatesProperty)this.MemberwiseClone();
		}

		public int Rows { get; set; }

		public int Columns { get; set; }

		public double MinValue { get; set; }

		public double MaxValue { get; set; }

		public string TimeUint { get; set; }

		public LabelStyle TimeStyle { get; set; }

		public long MinTime { get; set; }

		public long MaxTime { get; set; }

		public long DefaultTimeSpan { get; set; }

		public long FirstUpdateTime { get; set; }

		public long LastUpdateTime { get; set; }

		public string RecordTimeText { get; set; }

		public LineStyle GridLineStyle { get; set; }

		public LineStyle CoordinateLineStyle { get; set; }

		public LineStyle DataLineStyle { get; set; }

		public int DataPointWidth { get; set; }
	}
}
