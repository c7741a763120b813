using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using VDS.Utils;

namespace VDS.Forms
{
    /// <summary>
    /// Layout shared by the message boxes: the message on top, an optional input line, and a
    /// row of buttons at the bottom right.
    /// </summary>
    public class MessageBoxBase : Form
    {
        protected readonly Label labelMessage;
        protected readonly FlowLayoutPanel buttonPanel;

        public MessageBoxBase(string message)
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(480, 220);
            BackColor = Color.White;
            Font = new Font("Microsoft YaHei", 12F, FontStyle.Regular, GraphicsUnit.Point, 134);
            labelMessage = new Label { Text = message, Dock = DockStyle.Fill, Padding = new Padding(16), TextAlign = ContentAlignment.MiddleCenter };
            buttonPanel = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 48, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(8) };
            Controls.Add(labelMessage);
            Controls.Add(buttonPanel);
        }

        protected Button AddButton(string text, EventHandler click)
        {
            Button button = new Button { Text = text, Size = new Size(100, 32) };
            button.Click += click;
            buttonPanel.Controls.Add(button);
            return button;
        }
    }

    /// <summary>Asks the user to confirm; IsTrue of the ValueBox tells the answer.</summary>
    public class MyMessageBox1 : MessageBoxBase
    {
        public Button buttonConfirm;
        public Button buttonCancel;
        private readonly ValueBox valueBox;
        private readonly TextBox textInput;

        public MyMessageBox1(string message, ValueBox valueBox)
            : base(message)
        {
            this.valueBox = valueBox;
            valueBox.IsTrue = false;
            buttonCancel = AddButton("取消", (s, e) => Answer(false));
            buttonConfirm = AddButton("确定", (s, e) => Answer(true));
        }

        /// <summary>With input, the text the user enters is also returned as the ValueBox's Value.</summary>
        public MyMessageBox1(string message, ValueBox valueBox, bool input)
            : this(message, valueBox)
        {
            if (input)
            {
                textInput = new TextBox { Dock = DockStyle.Bottom };
                Controls.Add(textInput);
                textInput.BringToFront();
                labelMessage.SendToBack();
            }
        }

        public MyMessageBox1(string message, ValueBox valueBox, string confirmText, string cancelText)
            : this(message, valueBox)
        {
            buttonConfirm.Text = confirmText;
            buttonCancel.Text = cancelText;
        }

        private void Answer(bool yes)
        {
            valueBox.IsTrue = yes;
            if (yes && textInput != null)
            {
                valueBox.Value = textInput.Text;
            }
            DialogResult = yes ? DialogResult.OK : DialogResult.Cancel;
            Close();
        }
    }

    /// <summary>Confirmation asked before a key is taken away or a step is repeated.</summary>
    public class MyMessageBox6 : MyMessageBox1
    {
        public MyMessageBox6(string message, ValueBox valueBox)
            : base(message, valueBox)
        {
        }
    }

    public class MyMessageBox6_1 : MyMessageBox1
    {
        public MyMessageBox6_1(string message, ValueBox valueBox)
            : base(message, valueBox)
        {
        }
    }

    /// <summary>A confirmation for long texts.</summary>
    public class MyMessageBox6_Biger : MyMessageBox1
    {
        public MyMessageBox6_Biger(string message, ValueBox valueBox)
            : base(message, valueBox)
        {
            ClientSize = new Size(720, 420);
        }
    }

    /// <summary>The configuration import/modify confirmation: the ValueBox comes first.</summary>
    public class MyMessageBox1_1 : MyMessageBox1
    {
        public MyMessageBox1_1(ValueBox valueBox, string message)
            : base(message, valueBox)
        {
        }
    }

    /// <summary>Shows the three identifiers read from a unit (e.g. battery ID, code, PTC ID).</summary>
    public class MyMessageBoxID : MyMessageBox2
    {
        public MyMessageBoxID(string id1, string id2, string id3)
            : base(id1 + Environment.NewLine + id2 + Environment.NewLine + id3)
        {
        }
    }

    /// <summary>Tells the user something; closes with the confirm button.</summary>
    public class MyMessageBox2 : MessageBoxBase
    {
        public Button buttonConfirm;

        public MyMessageBox2(string message)
            : base(message)
        {
            buttonConfirm = AddButton("确定", (s, e) => { DialogResult = DialogResult.OK; Close(); });
        }
    }

    public class MyMessageBoxConfirm : MyMessageBox2
    {
        public MyMessageBoxConfirm(string message)
            : base(message)
        {
        }
    }

    /// <summary>A message box for long texts.</summary>
    public class MyBigMessageBox2 : MyMessageBox2
    {
        public MyBigMessageBox2(string message)
            : base(message)
        {
            ClientSize = new Size(720, 420);
            labelMessage.TextAlign = ContentAlignment.MiddleLeft;
        }
    }

    /// <summary>
    /// Shows the message while the work runs on another thread, and closes when it is done.
    /// </summary>
    public class MyMessageBox3 : MessageBoxBase
    {
        private readonly MethodInvoker work;

        public MyMessageBox3(string message, MethodInvoker work)
            : base(message)
        {
            this.work = work;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            new Thread(() =>
            {
                try
                {
                    work();
                }
                finally
                {
                    // A dialog the work showed leaves this box disabled under Mono, and a disabled form ignores Close.
                    BeginInvoke(new MethodInvoker(() => { Enabled = true; Close(); }));
                }
            }) { IsBackground = true }.Start();
        }
    }

    /// <summary>
    /// Shows the message with a time label. Given a countdown, it runs it on another thread and
    /// keeps the confirm button off until the countdown enables it.
    /// </summary>
    public class MyMessageBox8 : MessageBoxBase
    {
        public Label lblTime;
        public Button btnConfirm;
        private readonly MethodInvoker countDown;

        public MyMessageBox8()
            : this(string.Empty)
        {
        }

        public MyMessageBox8(string message)
            : base(message)
        {
            lblTime = new Label { Dock = DockStyle.Bottom, Height = 40, TextAlign = ContentAlignment.MiddleCenter, Font = new Font(Font.FontFamily, 18F, FontStyle.Bold) };
            Controls.Add(lblTime);
            lblTime.BringToFront();
            labelMessage.SendToBack();
            btnConfirm = AddButton("确定", (s, e) => { DialogResult = DialogResult.OK; Close(); });
        }

        public MyMessageBox8(string message, MethodInvoker countDown)
            : this(message)
        {
            this.countDown = countDown;
            btnConfirm.Enabled = false;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (countDown != null)
            {
                new Thread(() => countDown()) { IsBackground = true }.Start();
            }
        }
    }

    /// <summary>
    /// Counts the given seconds down and closes; given work, it runs it on another thread and
    /// closes when the work is done or the time is up, whichever comes first.
    /// </summary>
    public class MyWaitForm : MessageBoxBase
    {
        private readonly Label labelTime;
        private readonly System.Windows.Forms.Timer timer;
        private int seconds;
        private readonly MethodInvoker work;

        public MyWaitForm(string message, int seconds)
            : base(message)
        {
            this.seconds = seconds;
            labelTime = new Label { Dock = DockStyle.Bottom, Height = 40, TextAlign = ContentAlignment.MiddleCenter, Text = seconds.ToString() };
            Controls.Add(labelTime);
            timer = new System.Windows.Forms.Timer { Interval = 1000 };
            timer.Tick += (s, e) =>
            {
                this.seconds--;
                labelTime.Text = this.seconds.ToString();
                if (this.seconds <= 0)
                {
                    Close();
                }
            };
        }

        public MyWaitForm(string message, int seconds, MethodInvoker work)
            : this(message, seconds)
        {
            this.work = work;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            timer.Start();
            if (work != null)
            {
                new Thread(() =>
                {
                    try
                    {
                        work();
                    }
                    finally
                    {
                        BeginInvoke(new MethodInvoker(Close));
                    }
                }) { IsBackground = true }.Start();
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            timer.Stop();
            base.OnFormClosed(e);
        }
    }
}
