using VDS.Common.Forms;

namespace VDS.Pages
{
    /// <summary>
    /// The data-management tab's log export page; the main window only hosts it and nothing in the
    /// program says which logs it exports, so it is shown empty.
    /// </summary>
    public class LogFileExportPage : BaseUserControl
    {
    }
}
