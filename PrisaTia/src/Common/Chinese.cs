/*
 * Points each listed DevExpress component family at its *_CN localizer class. The Active
 * properties are static, so constructing one instance changes strings application-wide, and the
 * object itself keeps no state.
 */
namespace PrisaTia.Common
{
	public class Chinese
	{
		public Chinese()
		{			
			DevExpress.XtraEditors.Controls.Localizer.Active = new XtraEditors_CN();
			DevExpress.XtraGrid.Localization.GridLocalizer.Active=new XtraGrid_CN();
			DevExpress.XtraBars.Localization.BarLocalizer.Active=new XtraBar_CN();
			DevExpress.XtraNavBar.NavBarLocalizer.Active=new XtraNavBar_CN();
			DevExpress.XtraPrinting.Localization.PreviewLocalizer.Active=new XtraPrinting_CN();
			DevExpress.XtraReports.Localization.ReportLocalizer.Active=new XtraReports_CN();
			DevExpress.XtraTreeList.Localization.TreeListLocalizer.Active=new XtraTreeList_CN();
			DevExpress.XtraVerticalGrid.Localization.VGridLocalizer.Active=new XtraVerticalGrid_CN();			
		}
	}
}
