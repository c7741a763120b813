namespace PrisaTia.Common
{
    // The Chinese localizers that Chinese makes active, one per DevExpress localizer.
    public class XtraEditors_CN : DevExpress.XtraEditors.Controls.Localizer { }
    public class XtraGrid_CN : DevExpress.XtraGrid.Localization.GridLocalizer { }
    public class XtraBar_CN : DevExpress.XtraBars.Localization.BarLocalizer { }
    public class XtraNavBar_CN : DevExpress.XtraNavBar.NavBarLocalizer { }
    public class XtraPrinting_CN : DevExpress.XtraPrinting.Localization.PreviewLocalizer { }
    public class XtraReports_CN : DevExpress.XtraReports.Localization.ReportLocalizer { }
    public class XtraTreeList_CN : DevExpress.XtraTreeList.Localization.TreeListLocalizer { }
    public class XtraVerticalGrid_CN : DevExpress.XtraVerticalGrid.Localization.VGridLocalizer { }
}
