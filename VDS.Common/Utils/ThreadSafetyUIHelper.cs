using System.Windows.Forms;

namespace VDS.Common.Utils
{
    public delegate void Callback1(object control, object parameter);

    /// <summary>
    /// Changes a control from any thread: a call from another thread is posted to the control's
    /// own thread and re-entered there.
    /// </summary>
    public static class ThreadSafetyUIHelper
    {
        public static void ChangeControlText(object control, object txt)
        {
            Control ctrl = (Control)control;
            if (ctrl.InvokeRequired)
            {
                ctrl.BeginInvoke(new Callback1(ChangeControlText), new object[] { control, txt });
                return;
            }
            ctrl.Text = txt == null ? "" : txt.ToString();
        }

        public static void ChangeControlEnable(object control, object bEnable)
        {
            Control ctrl = (Control)control;
            if (ctrl.InvokeRequired)
            {
                ctrl.BeginInvoke(new Callback1(ChangeControlEnable), new object[] { control, bEnable });
                return;
            }
            ctrl.Enabled = (bool)bEnable;
        }

        public static void ChangeControlVisible(object control, object bVisible)
        {
            Control ctrl = (Control)control;
            if (ctrl.InvokeRequired)
            {
                ctrl.BeginInvoke(new Callback1(ChangeControlVisible), new object[] { control, bVisible });
                return;
            }
            ctrl.Visible = (bool)bVisible;
        }
    }
}
