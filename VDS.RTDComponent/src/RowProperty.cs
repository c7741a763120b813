/*
 * Plain holder for one row's parameter and font settings, with FontStyle kept as an int. A new
 * instance has a null parameter and font name and zero size and style.
 */
using System.Drawing;
namespace VDS.RTDComponent
{
	class RowProperty:IRowProperty
	{
		private IParameter parameter;
		private string fontname;
		private int fontsize;
		private int fontstyle;
		public IParameter Parameter
		{
			get
			{
				return this.parameter;
			}
			set
			{
				this.parameter = value;
			}
		}
		public string FontName
		{
			get
			{
				return this.fontname;
			}
			set
			{
				this.fontname = value;
			}
		}
		public int FontSize
		{
			get
			{
				return this.fontsize;
			}
			set
			{
				this.fontsize = value;
			}
		}
		public int FontStyle
		{
			get
			{
				return this.fontstyle;
			}
			set
			{
				this.fontstyle = value;
			}
		}
		public RowProperty()
		{ }
	}
}
