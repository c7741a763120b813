/*
 * Borderless, top-most dialog that shows a message and, in counting mode, a one-second countdown
 * that closes the form and sets Correct to true when it reaches zero. The constructor fills the
 * localized title and head text, shows or hides the OK button, and either starts the timer or
 * hides the counter. OK closes the form with Correct left false. The print button hands the form
 * to a print subscriber over the event bus. ReadKeyOpen is a separate blocking poll that closes
 * the form when Read differs from _KeyStatu.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using SYRINEX.Commons;
using EventBus;

namespace BaseSentences
{
    public class FireLoopDg : Form
    {
        private bool _IsForcible;
        private int _Cycle;
        private int _LoopTime;
        private bool _TipOrCount;
        private string _TipInfomation;
        private bool _KeyStatu;

        private Button Printf;
        private Button OK;
        private Label lblInformation;
        private Label lblHead;
        private PictureBox ptbIcon;
        private Label lblCount;
        private System.Windows.Forms.Timer timer;
        private Label Title;

        /// <summary>
        /// Only the countdown expiring sets this to true; OK leaves it false and ReadKeyOpen sets
        /// it false, so after the dialog closes a caller can tell a timed-out close from the
        /// others.
        /// </summary>
        public bool Correct = false;

        private System.ComponentModel.IContainer components = null;

        public FireLoopDg(int LoopTime, string TipInfomation, bool IsOk, bool TipOrCount)
        {

            InitializeComponent();
            Title = SYRINEX.CommonUI.InitLabel(Title);
            Title.Text = CommonEvent.GetString(SYRINEX.Commons.FireLoopDialog.FireLoopDialog_Title);
            lblHead.Text = CommonEvent.GetString(SYRINEX.Commons.FireLoopDialog.FireLoopDialog_Head);
            _LoopTime = LoopTime;
            _TipInfomation = TipInfomation;
            lblInformation.Text = _TipInfomation;
            if (IsOk)
            {
                OK.Visible = true;
            }
            else
            {
                OK.Visible = false;
            }
            // TipOrCount false selects counting mode: the counter label is shown and the timer
            // starts at once, so the first tick comes after the 1000 ms interval.
            if (!TipOrCount)
            {
                lblCount.Visible = true;
                StartTimer();
            }
            else
            {
                lblCount.Visible = false;
            }
        }

        /// <summary>
        /// 启动键盘状态读取,返回false时为1,为true时为0
        /// </summary>
        public void ReadKeyOpen()
        {
            // Blocks the calling thread, polling Read every _Cycle milliseconds, until it returns
            // a value different from _KeyStatu; then the form is closed and Correct is false.
            while (true)
            {
                bool fi = Read();
                if (Read() != _KeyStatu)
                {
                    this.Close();
                    Correct = false;
                    break;
                }
                Thread.Sleep(_Cycle);
            }
        }

        /// <summary>
        /// 读取高低电平
        /// </summary>
        /// <returns></returns>
        public bool Read()
        {
            //返回结果
            return true;
        }

        public void StartTimer()
        {
            timer.Enabled = true;
            timer.Start();
        }

        public void StopTimer()
        {
            timer.Stop();
            timer.Enabled = false;
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            // The label shows the value before it is decremented, so LoopTime 3 displays 3, 2, 1,
            // 0 and closes on the fourth tick, about four seconds after start. A LoopTime of zero
            // or less closes on the first tick.
            lblCount.Text = _LoopTime.ToString();
            if (_LoopTime <= 0)
            {
                StopTimer();
                Correct = true;
                this.Close();
            }
            _LoopTime--;
        }

        private void OK_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void Printf_Click(object sender, EventArgs e)
        {
            // Sends the localized report title and a one-element array holding this form, for
            // whichever subscriber handles the print topic.
            Mediator.PublishOne("SYRINEX/Print",
               new object[] { CommonEvent.GetString("Soft_PrintReport"), new Form[] { this } });
        }

        private void FireLoopDg_Paint(object sender, PaintEventArgs e)
        {
            //画窗体
            Pen p = new Pen(Color.FromArgb(178, 196, 211));
            // Draws a one-pixel outline in place of the border removed by FormBorderStyle.None.
            // The -2 keeps the right and bottom edges inside the client area, and the pen is
            // released right after drawing.
            e.Graphics.DrawRectangle(p, 0, 0, this.Width - 2, this.Height - 2);
            p.Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The timer is created inside components, so Dispose releases it, and its 1000 ms interval
        /// is the countdown's one-second step.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.Printf = new Button();
            this.OK = new Button();
            this.lblInformation = new Label();
            this.lblHead = new Label();
            this.ptbIcon = new PictureBox();
            this.lblCount = new Label();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.Title = new Label();
            ((System.ComponentModel.ISupportInitialize)(this.ptbIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // Printf
            // 
            this.Printf.Image = BaseSentences.Properties.Resources.back;
            this.Printf.Location = new Point(12, 180);
            this.Printf.Name = "Printf";
            this.Printf.Size = new Size(75, 28);
            this.Printf.TabIndex = 0;
            this.Printf.Text = "打印";
            this.Printf.UseVisualStyleBackColor = true;
            this.Printf.Click += new EventHandler(this.Printf_Click);
            // 
            // OK
            // 
            this.OK.Image = BaseSentences.Properties.Resources.back;
            this.OK.Location = new Point(288, 180);
            this.OK.Name = "OK";
            this.OK.Size = new Size(75, 28);
            this.OK.TabIndex = 1;
            this.OK.Text = "确定";
            this.OK.UseVisualStyleBackColor = true;
            this.OK.Click += new EventHandler(this.OK_Click);
            // 
            // lblInformation
            // 
            this.lblInformation.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblInformation.Font = new Font("宋体", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.lblInformation.Location = new Point(12, 87);
            this.lblInformation.Name = "lblInformation";
            this.lblInformation.Size = new Size(360, 29);
            this.lblInformation.TabIndex = 48;
            this.lblInformation.Text = "Information";
            this.lblInformation.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblHead
            // 
            this.lblHead.AutoSize = true;
            this.lblHead.Font = new Font("宋体", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.lblHead.Location = new Point(176, 51);
            this.lblHead.Name = "lblHead";
            this.lblHead.Size = new Size(44, 12);
            this.lblHead.TabIndex = 47;
            this.lblHead.Text = "倒计时";
            // 
            // ptbIcon
            // 
            this.ptbIcon.Image = BaseSentences.Properties.Resources.note;
            this.ptbIcon.Location = new Point(142, 41);
            this.ptbIcon.Name = "ptbIcon";
            this.ptbIcon.Size = new Size(31, 34);
            this.ptbIcon.TabIndex = 46;
            this.ptbIcon.TabStop = false;
            // 
            // lblCount
            // 
            this.lblCount.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblCount.Font = new Font("宋体", 36F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.lblCount.ForeColor = Color.Black;
            this.lblCount.Location = new Point(12, 107);
            this.lblCount.Name = "lblCount";
            this.lblCount.Size = new Size(360, 66);
            this.lblCount.TabIndex = 45;
            this.lblCount.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // timer
            // 
            this.timer.Interval = 1000;
            this.timer.Tick += new EventHandler(this.timer_Tick);
            // 
            // Title
            // 
            this.Title.Dock = DockStyle.Top;
            this.Title.Location = new Point(0, 0);
            this.Title.Name = "Title";
            this.Title.Size = new Size(384, 12);
            this.Title.TabIndex = 49;
            this.Title.Text = "Title";
            // 
            // FireLoopDg
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(384, 215);
            this.Controls.Add(this.Title);
            this.Controls.Add(this.lblInformation);
            this.Controls.Add(this.lblHead);
            this.Controls.Add(this.ptbIcon);
            this.Controls.Add(this.lblCount);
            this.Controls.Add(this.OK);
            this.Controls.Add(this.Printf);
            this.FormBorderStyle = FormBorderStyle.None;
            this.MinimizeBox = false;
            this.Name = "FireLoopDg";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "FireLoopDg";
            this.TopMost = true;
            this.Paint += new PaintEventHandler(this.FireLoopDg_Paint);
            ((System.ComponentModel.ISupportInitialize)(this.ptbIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
