// Stand-in for the DevExpress localizers (not served): each holds the active localizer that the
// program sets for its language. The controls these stand-ins replace have no texts to localize.
namespace DevExpress.Utils.Localization
{
    public class XtraLocalizer<T> where T : XtraLocalizer<T>
    {
        public static T Active { get; set; }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public class Localizer : DevExpress.Utils.Localization.XtraLocalizer<Localizer> { }
}

namespace DevExpress.XtraGrid.Localization
{
    public class GridLocalizer : DevExpress.Utils.Localization.XtraLocalizer<GridLocalizer> { }
}

namespace DevExpress.XtraBars.Localization
{
    public class BarLocalizer : DevExpress.Utils.Localization.XtraLocalizer<BarLocalizer> { }
}

namespace DevExpress.XtraNavBar
{
    public class NavBarLocalizer : DevExpress.Utils.Localization.XtraLocalizer<NavBarLocalizer> { }
}

namespace DevExpress.XtraPrinting.Localization
{
    public class PreviewLocalizer : DevExpress.Utils.Localization.XtraLocalizer<PreviewLocalizer> { }
}

namespace DevExpress.XtraReports.Localization
{
    public class ReportLocalizer : DevExpress.Utils.Localization.XtraLocalizer<ReportLocalizer> { }
}

namespace DevExpress.XtraTreeList.Localization
{
    public class TreeListLocalizer : DevExpress.Utils.Localization.XtraLocalizer<TreeListLocalizer> { }
}

namespace DevExpress.XtraVerticalGrid.Localization
{
    public class VGridLocalizer : DevExpress.Utils.Localization.XtraLocalizer<VGridLocalizer> { }
}
