using System.Windows.Forms;
using VDS.Utils;

namespace VDS.Pages_New
{
    /// <summary>
    /// ThreadSafetyUIHelper's control changes called on the control itself (lbl.ChangeControlText(...)),
    /// as the module replacement flows of ReplaceECU call them.
    /// </summary>
    static class ControlChangeExtensions
    {
        public static void ChangeControlText(this Control control, object txt)
        {
            ThreadSafetyUIHelper.ChangeControlText(control, txt);
        }

        public static void ChangeControlEnable(this Control control, object bEnable)
        {
            ThreadSafetyUIHelper.ChangeControlEnable(control, bEnable);
        }

        public static void ChangeControlVisible(this Control control, object bVisible)
        {
            ThreadSafetyUIHelper.ChangeControlVisible(control, bVisible);
        }

        public static void SelectTabPageByName(this TabControl tabControl, string pageName)
        {
            ThreadSafetyUIHelper.SelectTabPageByName(tabControl, pageName);
        }
    }
}
