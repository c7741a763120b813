using VDS.Common.Forms;

namespace VDS.Pages
{
    /// <summary>
    /// The data-management tab's replay page for recordings other than live data; the main window
    /// only hosts it and nothing in the program says what it lists, so it is shown empty.
    /// </summary>
    public class CartoonReplayPage : BaseUserControl
    {
    }
}
