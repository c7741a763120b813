// Stand-in for DevExpress's XtraUserControl (not served): a plain WinForms user control.
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class XtraUserControl : UserControl
    {
    }
}
