using System;
using System.Windows.Forms;

namespace VDS.Utils
{
    public static class WindowHelper
    {
        /// <summary>Brings the window with this handle to the front and gives it the focus.</summary>
        public static void SetForegroundWindow(IntPtr handle)
        {
            Control control = Control.FromHandle(handle);
            Form form = control == null ? null : control.FindForm();
            if (form != null)
            {
                form.Activate();
            }
        }
    }
}
