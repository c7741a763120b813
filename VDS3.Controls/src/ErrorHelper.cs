/*
 * Static entry points that show VDS3 messages either as a sliding-up Notification toast or as an
 * error MessageBox that SystemDialog closes after 3000 ms. Every method creates and shows its
 * window inside the same static lock, so concurrent callers run one at a time. For SystemDiag the
 * lock stays held until the message box is dismissed or timed out, because MessageBox.Show blocks,
 * so other calls wait meanwhile.
 */
using System.Windows.Forms;
using VDS3.Controls.Forms;
using VDS3.Controls.Untils;
using static VDS3.Controls.Untils.FormAnimator;

namespace VDS3.Controls
{
    /// <summary>
    /// VDS3消息提示处理器
    /// </summary>
    public class ErrorHelper
    {
        /// <summary>
        /// 线程锁
        /// </summary>
        private static readonly object locker = new object();

        /// <summary>
        /// 动画
        /// </summary>
        private static AnimationMethod slide = AnimationMethod.Slide;

        /// <summary>
        /// 上升
        /// </summary>
        private static AnimationDirection up = AnimationDirection.Up;

        /// <summary>
        /// Toast消息 弹出消息3秒钟
        /// </summary>
        /// <param name="textBody">显示的消息</param>
        public static void Toast(object textBody)
        {
            // A string argument binds to the string overload; this one handles other objects.
            // ToString throws on null inside the lock, and the lock statement still releases it.
            lock (locker)
            {
                Notification notify = new Notification("VDS3系统提示", textBody.ToString(), 3, slide, up);
                notify.Show();
            }
        }
        /// <summary>
        /// Toast消息 弹出消息3秒钟
        /// </summary>
        /// <param name="textBody">显示的消息</param>
        public static void Toast(string textBody)
        {
            // ToString on a string gives the same text, but a null textBody still throws here.
            lock (locker)
            {
                Notification notify = new Notification("VDS3系统提示", textBody.ToString(), 3, slide, up);
                notify.Show();
            }
        }

        /// <summary>
        /// Toast消息 弹出消息3秒钟
        /// </summary>
        /// <param name="textBody">显示的消息</param>
        public static void Toast(string textBody, string textTitle)
        {
            lock (locker)
            {
                // Title and body are passed unchanged, so a null reaches Notification as is.
                Notification notify = new Notification(textTitle, textBody, 3, slide, up);
                notify.Show();
            }
        }
        /// <summary>
        /// 系统对话框
        /// </summary>
        /// <param name="textBody">正文内容</param>
        public static void SystemDiag(string textBody)
        {
            lock (locker)
            {
                SystemDialog sd = new SystemDialog();
                // SystemDialog finds the box to close by this caption, so the title shown and the
                // title searched for are the same value.
                sd.ShowMessageBoxTimeout(textBody, "VDS3系统提示", MessageBoxButtons.OK, 3000);
            }
        }

        /// <summary>
        /// 系统对话框
        /// </summary>
        /// <param name="textBody">正文内容</param>
        public static void SystemDiag(string textBody, string textTitle)
        {
            lock (locker)
            {
                SystemDialog sd = new SystemDialog();
                sd.ShowMessageBoxTimeout(textBody, textTitle, MessageBoxButtons.OK, 3000);
            }
        }
    }
}
