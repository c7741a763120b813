// Stand-in for DevExpress's SimpleButton and LayoutControl (not served): a plain button, and a
// container that lays its controls out in a row.
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class SimpleButton : Button
    {
    }
}

namespace DevExpress.XtraLayout
{
    public class LayoutControl : FlowLayoutPanel
    {
    }
}
