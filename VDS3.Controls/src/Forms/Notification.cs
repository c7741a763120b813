using System;
using System.Drawing;
using System.Windows.Forms;
using static VDS3.Controls.Untils.FormAnimator;

namespace VDS3.Controls.Forms
{
    /// <summary>
    /// 屏幕右下角弹出的提示消息，显示指定秒数后自动关闭
    /// </summary>
    public class Notification : Form
    {
        private readonly Timer lifeTimer = new Timer();

        /// <param name="duration">显示时间（秒）</param>
        public Notification(string title, string body, int duration, AnimationMethod animation, AnimationDirection direction)
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.Manual;
            ShowInTaskbar = false;
            TopMost = true;
            Size = new Size(300, 100);
            Text = title;
            Label labelBody = new Label { Text = body, Dock = DockStyle.Fill };
            Label labelTitle = new Label { Text = title, Dock = DockStyle.Top, Height = 24, Font = new Font(Font, FontStyle.Bold) };
            Controls.Add(labelBody);
            Controls.Add(labelTitle);
            lifeTimer.Interval = duration * 1000;
            lifeTimer.Tick += (sender, e) => Close();
            new VDS3.Controls.Untils.FormAnimator(this, animation, direction, 500);
        }

        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }

        protected override void OnLoad(EventArgs e)
        {
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            Location = new Point(area.Right - Width, area.Bottom - Height);
            lifeTimer.Start();
            base.OnLoad(e);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            lifeTimer.Dispose();
            base.OnFormClosed(e);
        }
    }
}
