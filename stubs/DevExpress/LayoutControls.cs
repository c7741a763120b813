// Stand-in for DevExpress's layout control and simple button (not served): a panel and a button
// with the names the program's pages look for.
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class SimpleButton : Button
    {
    }
}

namespace DevExpress.XtraLayout
{
    public class LayoutControl : Panel
    {
    }
}
