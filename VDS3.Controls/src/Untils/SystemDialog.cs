using System;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using VDS3.Controls.Entity;

namespace VDS3.Controls.Untils
{
    /// <summary>
    /// Shows a modal error MessageBox and ends it from a thread-pool thread once a timeout passes.
    /// </summary>
    public class SystemDialog
    {
        /// <summary>
        /// 获取窗体句柄
        /// </summary>
        /// <param name="lpClassName">窗体类名 如果该参数说指定则为null</param>
        /// <param name="lpWindowName">窗体标题 如果该参数说指定则为null</param>
        /// <returns>返回对应窗体句柄</returns>
        [DllImport("user32.dll", SetLastError = true)]
        static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        /// <summary>
        /// 终止对话框
        /// </summary>
        /// <param name="hDlg">窗体句柄</param>
        /// <returns>true or false</returns>
        [DllImport("user32.dll")]
        static extern bool EndDialog(IntPtr hDlg, out IntPtr nResult);

        /// <summary>
        /// 显示对话框
        /// </summary>
        /// <param name="text">正文</param>
        /// <param name="caption">标题</param>
        /// <param name="buttons">按钮</param>
        /// <param name="timeout">超时时间 ： 1000 = 1秒</param>
        public void ShowMessageBoxTimeout(string text, string caption, MessageBoxButtons buttons, int timeout)
        {
            // 关闭消息
            ThreadPool.QueueUserWorkItem(new WaitCallback(CloseMessageBox), new CloseState(caption, timeout));

            // 显示对话框
            MessageBox.Show(text, caption, buttons, MessageBoxIcon.Error);
        }

        /// <summary>
        ///  关闭 消息框
        /// </summary>
        private void CloseMessageBox(object state)
        {
            // The state is always a CloseState queued by ShowMessageBoxTimeout; any other object
            // would make data null and throw below.
            CloseState data = state as CloseState;
            // 超时时间
            Thread.Sleep(data.Timeout);

            // Searches top-level windows by caption only, so another window with the same title
            // can be found instead; when the user has already closed the box this finds nothing or
            // something unrelated.
            IntPtr windowHandle = FindWindow(null, data.Caption);
            if (windowHandle != IntPtr.Zero)
            {
                // EndDialog is called from a thread that does not own the dialog; its return value
                // and result are ignored.
                EndDialog(windowHandle, out IntPtr nResult);
            }
        }
    }
}
