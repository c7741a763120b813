/*
 * Plain holder for table layout and colours: row and column counts, column headers, foreground and
 * background colour arrays, and grid line colour and width. Nothing ties the array lengths to
 * ColumnCount or RowCount. The arrays are stored by reference, so a caller that later edits its
 * array changes these settings too. A new instance has null arrays, zero counts and width, and a
 * default colour.
 */
using System.Drawing;
namespace VDS.RTDComponent
{
	class TableProperty:ITableProperty
	{
		private int rowcount;
		private int columncount;
		private string[] columnheader;
		private Color[] forntgroundcolor;
		private Color[] backgroundcolor;
		private Color gridlinecolor;
		private int gridlinewidth;
		public int RowCount
		{
			get
			{
				return rowcount;
			}
			set
			{
				this.rowcount = value;
			}
		}
		public int ColumnCount
		{
			get
			{
				return this.columncount;
			}
			set
			{
				this.columncount = value;
			}
		}
		public string[] Columnheader
		{
			get
			{
				return this.columnheader;
			}
			set
			{
				this.columnheader = value;
			}
		}
		public Color[] ForntgroundColor
		{
			get
			{
				return this.forntgroundcolor;
			}
			set
			{
				this.forntgroundcolor = value;
			}
		}
		public Color[] BackgroundColor
		{
			get
			{
				return this.backgroundcolor;
			}
			set
			{
				this.backgroundcolor = value;
			}
		}

		public Color GridLineColor
		{
			get
			{
				return this.gridlinecolor;
			}
			set
			{
				this.gridlinecolor = value;
			}
		}
		public int GridLineWidth
		{
			get
			{
				return this.gridlinewidth;
			}
			set
			{
				this.gridlinewidth = value;
			}
		}
		public TableProperty()
		{ }


    }
}
