/*
 * A modal countdown dialog for a CountDownStep. It shows the step's resolved information text and
 * a running hh:mm:ss counter, and enables the Next button only when the count reaches zero. When
 * the form is first shown, the delay is read from the step, the counter is drawn at once, and a
 * one-second timer then decrements it. Next closes the dialog with OK, while the Quit handler logs
 * a cancel message and sets Cancel.
 */
using SIPS.UserControlBase;
using System;
using System.Windows.Forms;
using SYRINEX.Commons;
using SYRINEX.ProcessConfiguration.PC;
using SIPS.ProcessConfiguration;
using EventBus;

namespace BaseSentences
{
    /// <summary>
    /// 倒计时窗体
    /// </summary>
    public class FrmCountDown : FrmDialog
    {
        #region 字段
        private CountDownStep _ThisCountDownStep = null;

        private string _InformationResource = "";

        private int _DelayTime = 0;
        #endregion

        #region 属性
        private CountDownStep ThisCountDownStep
        {
            set { _ThisCountDownStep = value; }
            get { return _ThisCountDownStep; }
        }

        public string InformationResource
        {
            set
            {
                _InformationResource = value;
                // An empty key blanks the label; any other key is looked up through the step's
                // root, so the step must already be set, as the constructor does.
                if (_InformationResource.Length == 0)
                {
                    lblInformation.Text = "";
                }
                else
                {
                    lblInformation.Text = _ThisCountDownStep.RootStep.GetResourceString(_InformationResource);
                }
            }
            get { return _InformationResource; }
        }

        public int DelayTime
        {
            set { _DelayTime = value; }
            get { return _DelayTime; }
        }
        #endregion
        #region 设计器变量
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Label lblCount;
        private System.Windows.Forms.Timer timDown;
        private System.Windows.Forms.PictureBox ptbIcon;
        private System.Windows.Forms.Label lblHead;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Label lblInformation;
        #endregion


        #region 构造
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="_ThisCountDownStep"></param>
        public FrmCountDown(CountDownStep _ThisCountDownStep)
        {
            InitializeComponent();
          
            // The window title is whatever the ShowName event returns, converted with ToString.
            lblTitle.Text = Mediator.Publish("SYRINEX/EcuFunction/ShowName", "").ToString();

            this.ThisCountDownStep = _ThisCountDownStep;
            if (ThisCountDownStep.InformationResource.Length == 0)
            {
                lblInformation.Text = "";
            }
            else
            {
                lblInformation.Text = _ThisCountDownStep.RootStep.GetResourceString(ThisCountDownStep.InformationResource);
            }
            this.lblHead.Text = CommonEvent.GetString("Soft_CountDown");
            this.btnClose.Text = CommonEvent.GetString("Soft_Quit");
            this.btnNext.Text = CommonEvent.GetString("Soft_Next");
            // The OK button inherited from FrmDialog is hidden; Next takes its place once the
            // countdown ends.
            this.btnOK.Visible = false;
        } 
        #endregion
        #region 下一步按钮
        private void btnNext_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            Close();
        } 
        #endregion
        #region 退出按钮(记录流程打印日志)
        /// <summary>
        /// 退出按钮(记录流程打印日志)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            // The displayed line uses the localized strings and the logged line uses the English
            // ones; both include the current information label text.
            string log = CommonEvent.GetString("Soft_CountDown")+" " +this.lblInformation.Text+":" + CommonEvent.GetString("Soft_User Press Cancel");
            string logEn = CommonEvent.GetStringEn("Soft_CountDown") + this.lblInformation.Text + ":" + CommonEvent.GetStringEn("Soft_User Press Cancel");

            Mediator.Publish(EventStrings.SYRINEX_DataDefine_LogTrace, log);

            CommonEvent.WriteLog(0, logEn, LogKind.System);

            // Setting DialogResult ends a modal ShowDialog call with Cancel, and both buttons are
            // disabled so neither can be pressed again.
            this.DialogResult = DialogResult.Cancel;
            btnClose.Enabled = false;
            btnNext.Enabled = false;
        } 
        #endregion
        #region 倒计时
        /// <summary>
        /// 倒计时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timDown_Tick(object sender, EventArgs e)
        {
            // Splits the remaining seconds for display: 3725 gives second 5, minute 62, minuteAtan
            // 2 and hour 1, shown as 01:02:05. Hours are not wrapped, so 100 hours still shows as
            // 100.
            int second = DelayTime % 60;
            int minute = DelayTime / 60;

            int minuteAtan = minute % 60;

            int hour = minute / 60;


            lblCount.Text = hour.ToString("00") + ":" + minuteAtan.ToString("00") + ":" + second.ToString("00");

            if (DelayTime == 0)
            {
                btnNext.Enabled = true;
                btnNext.Focus();
            }


            // At zero the counter stays at zero and the timer keeps ticking, re-enabling and
            // focusing Next each second.
            if (DelayTime > 0)
            {
                DelayTime -= 1;
            }
        }

        private void FrmCountDown_Shown(object sender, EventArgs e)
        {
            DelayTime = DOPStep.ConvertToInt32(ThisCountDownStep.DelayTime);
            // Calling the tick handler directly draws the starting time immediately instead of
            // after the first 1000 ms interval; that call also decrements the count once.
            timDown_Tick(null, null);
            timDown.Start();
        }
        #endregion

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region 窗体初始化
        /// <summary>
        /// 窗体初始化
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnNext = new System.Windows.Forms.Button();
            this.lblCount = new System.Windows.Forms.Label();
            this.timDown = new System.Windows.Forms.Timer(this.components);
            this.ptbIcon = new System.Windows.Forms.PictureBox();
            this.lblHead = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.lblInformation = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.ptbIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // btnNext
            // 
            this.btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNext.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnNext.Enabled = false;
            this.btnNext.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnNext.ForeColor = System.Drawing.Color.White;
            this.btnNext.Image = global::BaseSentences.Properties.Resources.back;
            this.btnNext.Location = new System.Drawing.Point(317, 223);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(75, 28);
            this.btnNext.TabIndex = 5;
            this.btnNext.Text = "下一步";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // lblCount
            // 
            this.lblCount.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCount.Font = new System.Drawing.Font("宋体", 36F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCount.ForeColor = System.Drawing.Color.Black;
            this.lblCount.Location = new System.Drawing.Point(6, 111);
            this.lblCount.Name = "lblCount";
            this.lblCount.Size = new System.Drawing.Size(386, 66);
            this.lblCount.TabIndex = 7;
            this.lblCount.Text = "label1";
            this.lblCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // timDown
            // 
            this.timDown.Interval = 1000;
            this.timDown.Tick += new System.EventHandler(this.timDown_Tick);
            // 
            // ptbIcon
            // 
            this.ptbIcon.Image = global::BaseSentences.Properties.Resources.Exclamation;
            this.ptbIcon.Location = new System.Drawing.Point(148, 45);
            this.ptbIcon.Name = "ptbIcon";
            this.ptbIcon.Size = new System.Drawing.Size(31, 34);
            this.ptbIcon.TabIndex = 9;
            this.ptbIcon.TabStop = false;
            // 
            // lblHead
            // 
            this.lblHead.AutoSize = true;
            this.lblHead.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblHead.Location = new System.Drawing.Point(182, 55);
            this.lblHead.Name = "lblHead";
            this.lblHead.Size = new System.Drawing.Size(44, 12);
            this.lblHead.TabIndex = 10;
            this.lblHead.Text = "倒计时";
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnClose.ForeColor = System.Drawing.Color.White;
            this.btnClose.Image = global::BaseSentences.Properties.Resources.back;
            this.btnClose.Location = new System.Drawing.Point(236, 223);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 28);
            this.btnClose.TabIndex = 43;
            this.btnClose.Text = "退出";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Visible = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lblInformation
            // 
            this.lblInformation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblInformation.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblInformation.Location = new System.Drawing.Point(5, 91);
            this.lblInformation.Name = "lblInformation";
            this.lblInformation.Size = new System.Drawing.Size(387, 29);
            this.lblInformation.TabIndex = 44;
            this.lblInformation.Text = "Information";
            this.lblInformation.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FrmCountDown
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(400, 254);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.lblInformation);
            this.Controls.Add(this.lblHead);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.ptbIcon);
            this.Controls.Add(this.lblCount);
            this.MinimizeBox = false;
            this.Name = "FrmCountDown";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Shown += new System.EventHandler(this.FrmCountDown_Shown);
            this.Controls.SetChildIndex(this.btnOK, 0);
            this.Controls.SetChildIndex(this.lblCount, 0);
            this.Controls.SetChildIndex(this.ptbIcon, 0);
            this.Controls.SetChildIndex(this.btnNext, 0);
            this.Controls.SetChildIndex(this.lblHead, 0);
            this.Controls.SetChildIndex(this.lblInformation, 0);
            this.Controls.SetChildIndex(this.lblTitle, 0);
            this.Controls.SetChildIndex(this.btnPrint, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            ((System.ComponentModel.ISupportInitialize)(this.ptbIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        } 
        #endregion

        #endregion

       
    }


}
