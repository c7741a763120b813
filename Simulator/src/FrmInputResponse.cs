/*
 * A modal dialog that lets the user choose how the simulator answers one request from one module.
 * The choices are a typed positive response, a typed negative response, no reply, a repeated
 * reply, or replies taken from an imported log. The constructor shows the request with a byte
 * ruler, seeds the response boxes and checks the radio button named by the caller. Importing a log
 * groups Tx/Rx line pairs into ImportLog entries and keeps the one that matches this request.
 * After the dialog closes, the caller reads the result with GetMessage; OK will not close in log
 * mode until a matching entry with responses exists.
 */
namespace Simulator
{
    using LogAnalyse;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Globalization;
    using System.Linq;
    using System.Windows.Forms;

    public class FrmInputResponse : Form
    {
        /// <summary>
        /// Entry from the last import whose key matches this module and request; it stays null
        /// until a match is found, and OK needs it in log mode.
        /// </summary>
        private ImportLog importLog;
        private IContainer components;
        private string ecu = string.Empty;
        /// <summary>
        /// Guard set while code rewrites a response box, so the shared TextChanged handler skips
        /// that change instead of reformatting its own output again.
        /// </summary>
        private bool isTextChanged;
        private System.Windows.Forms.Label lblEcu;
        private System.Windows.Forms.Label lblLogFileName;
        private System.Windows.Forms.Label lblRequest;
        private System.Windows.Forms.Label lblRequestLbl;
        private System.Windows.Forms.Label lblRequestMask;
        private List<LogInfo> LogInfos;
        public Form mainForm;
        private string Request = string.Empty;
        private string Respone = string.Empty;
        private Button btnImportLog;
        private Button btnOk;
        private CheckBox cbxNotShow;
        private GroupBox gpbOption;
        /// <summary>
        /// Every request/response group from the last import; each import replaces the list.
        /// </summary>
        public List<ImportLog> importLogs = new List<ImportLog>();
        private RadioButton rdbInput;
        private RadioButton rdbLog;
        private RadioButton rdbNormal;
        private RadioButton rdbRepeat;
        private TabControl tclRespone;
        private TabPage tabNegative;
        private TabPage tabPositive;
        private TabPage tabTimeout;
        private TableLayoutPanel tableLayoutPanel1;
        private TextBox txtNegative;
        private TextBox txtNegativeMask;
        private TextBox txtPositive;
        private TextBox txtPositiveMask;
        private MaskedTextBox txtRepeatCount;

        public FrmInputResponse()
        {
            this.InitializeComponent();
        }

        public FrmInputResponse(string Request, string ecu, string Respone, string ResponseType, string RepeatCount)
        {
            this.InitializeComponent();
            this.ecu = ecu;
            // Spaces are removed so the byte count and the comparison with log data both work on
            // raw hex.
            this.Request = Request.Replace(" ", "");
            this.lblRequestLbl.Text = "本次请求报文";
            this.lblEcu.Text = "本次请求模块:" + ecu;
            this.lblRequest.Text = BackgroundSimulatorSyrinex.StringAddBlank(this.Request);
            this.lblLogFileName.Text = "log文件名称：";
            // The byte count rounds up, e.g. 7 characters "22F1900" give 4 bytes and the ruler "01
            // 02 03 04 ".
            int length = this.Request.Length;
            int byteCount = length / 2;
            if ((length % 2) == 1)
            {
                byteCount++;
            }
            this.lblRequestMask.Text = "";
            for (int i = 1; i <= byteCount; i++)
            {
                this.lblRequestMask.Text = this.lblRequestMask.Text + i.ToString("00") + " ";
            }
            this.Respone = Respone;
            this.txtRepeatCount.Text = RepeatCount;
            // A previous response starting with 7F opens the negative tab, any other the positive
            // tab. Both setters only fill an empty box, so a second call from the tab-change
            // handler leaves the text unchanged.
            if ((Respone.Length >= 2) && Respone.StartsWith("7F"))
            {
                this.tclRespone.SelectedIndex = 1;
                this.SetNegativeText();
            }
            else
            {
                this.tclRespone.SelectedIndex = 0;
                this.SetPositiveText();
            }
            // "Normal" or empty checks Normal; null or an unknown value checks nothing, which
            // GetMessage still treats as Normal.
            string responseType = ResponseType;
            if (responseType != null)
            {
                if (!(responseType == "Normal") && !(responseType == ""))
                {
                    if (responseType == "Log")
                    {
                        this.rdbLog.Checked = true;
                    }
                    else if (responseType == "Input")
                    {
                        this.rdbInput.Checked = true;
                    }
                    else if (responseType == "Repeat")
                    {
                        this.rdbRepeat.Checked = true;
                    }
                }
                else
                {
                    this.rdbNormal.Checked = true;
                }
            }
            // Called directly so the option controls are set even when no radio button was checked
            // above.
            this.SetResponseOption();
        }

        /// <summary>
        /// Shows the log viewer modally and, after it closes, reads its static LogInfos. For a line
        /// such as "Tx: [7E0] 22 F1 90", the channel is "7E0" (5 is the length of "Tx: [") and the
        /// data is "22F190".
        /// </summary>
        private void btnImportLog_Click(object sender, EventArgs e)
        {
            LogAnalyse analyse = new LogAnalyse();
            analyse.ShowDialog();
            // Cleared so a match from an earlier import does not survive a new one.
            this.importLog = null;
            this.LogInfos = LogAnalyse.LogInfos;
            this.importLogs = new List<ImportLog>();
            string lastDirection = string.Empty;
            string txChannel = string.Empty;
            string txData = string.Empty;
            foreach (LogInfo info in this.LogInfos)
            {
                string message = info.message;
                string channel = string.Empty;
                if (message.Contains("Tx: ["))
                {
                    int index = message.IndexOf("Tx: [");
                    int endIndex = message.IndexOf("]");
                    if ((index >= 0) && (endIndex >= index))
                    {
                        int length = (endIndex - index) - 5;
                        channel = message.Substring(index + 5, length);
                        lastDirection = "Tx:";
                        txChannel = channel;
                        txData = message.Substring(endIndex + 1).Replace(" ", "");
                    }
                }
                else if (message.Contains("Rx: [") && (lastDirection == "Tx:"))
                {
                    int rxIndex = message.IndexOf("Rx: [");
                    int rxEndIndex = message.IndexOf("]");
                    if ((rxIndex >= 0) && (rxEndIndex >= rxIndex))
                    {
                        int rxLength = (rxEndIndex - rxIndex) - 5;
                        channel = message.Substring(rxIndex + 5, rxLength);
                        if (txChannel == channel)
                        {
                            // lastDirection stays "Tx:", so the next Rx on the same channel also
                            // pairs with this request.
                            lastDirection = "Tx:";
                            string ecuFamily = BackgroundSimulatorSyrinex.GetEcuFamily(channel.Replace("[", "").Replace("]", ""));
                            string ecuReaueat = BackgroundSimulatorSyrinex.JoinEcuAndRequest(ecuFamily, txData);
                            // Reusing an existing key makes repeated occurrences of a request
                            // gather their responses in one entry.
                            ImportLog log = Enumerable.FirstOrDefault<ImportLog>(Enumerable.Where<ImportLog>(this.importLogs, p => p.key == ecuReaueat));
                            if (log == null)
                            {
                                log = new ImportLog();
                                log.key = ecuReaueat;
                                this.importLogs.Add(log);
                            }
                            string respone = message.Substring(rxEndIndex + 1).Replace(" ", "");
                            log.AddRespone(respone);
                            // Matches on the module passed to the constructor and on the
                            // space-stripped request.
                            if ((ecuFamily == this.ecu) && (txData == this.Request))
                            {
                                this.importLog = log;
                            }
                        }
                    }
                }
            }
            analyse.Dispose();
            this.lblLogFileName.Text = LogAnalyse.FileName;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // In log mode, a missing match or a match with no responses shows a message and keeps
            // the dialog open.
            if (this.rdbLog.Checked && ((this.importLog == null) || !this.importLog.HaveRespone()))
            {
                MessageBox.Show("选择有效的log文件，并且log文件中包括本次请求");
                return;
            }
            base.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the result from the current controls. Status starts as Timeout with an empty
        /// message, which log mode keeps.
        /// </summary>
        public InputMessage GetMessage()
        {
            InputMessage message = new InputMessage();
            message.MessageStatus = Message.Message_Status.Timeout;
            message.ReceiveMessage = string.Empty;
            if (this.rdbLog.Checked)
            {
                message.ResponseType = InputMessage.EumResponseType.Log;
                message.ImportLog = this.importLog;
                message.ImportLogs = this.importLogs;
                string erroInfo = string.Empty;
                // ReceiveMessage gets whatever GetRespone leaves in erroInfo; its return value is
                // not used. importLog is only known to be set if OK's check has run.
                this.importLog.GetRespone(ref erroInfo);
                message.ReceiveMessage = erroInfo;
            }
            else
            {
                // The tab index picks the status: 0 positive, 1 negative, anything else (the
                // no-reply tab) Timeout with an empty message.
                switch (this.tclRespone.SelectedIndex)
                {
                    case 0:
                        message.MessageStatus = Message.Message_Status.Positive;
                        // Display spaces are stripped so the message carries raw hex.
                        message.ReceiveMessage = this.txtPositive.Text.Trim().Replace(" ", "");
                        break;

                    case 1:
                        message.MessageStatus = Message.Message_Status.Negative;
                        message.ReceiveMessage = this.txtNegative.Text.Trim().Replace(" ", "");
                        break;

                    default:
                        message.MessageStatus = Message.Message_Status.Timeout;
                        message.ReceiveMessage = string.Empty;
                        break;
                }
                if (this.rdbRepeat.Checked)
                {
                    message.ResponseType = InputMessage.EumResponseType.Repeat;
                    // The masked box accepts at most 14 digits; StrToInt converts the text.
                    message.RepeatCount = BackgroundSimulatorSyrinex.StrToInt(this.txtRepeatCount.Text);
                }
                else if (this.rdbInput.Checked)
                {
                    message.ResponseType = InputMessage.EumResponseType.Input;
                }
                else
                {
                    message.ResponseType = InputMessage.EumResponseType.Normal;
                }
            }
            message.NotShowInput = this.cbxNotShow.Checked;
            return message;
        }

        private void InitializeComponent()
        {
            this.lblRequestLbl = new System.Windows.Forms.Label();
            this.lblEcu = new System.Windows.Forms.Label();
            this.lblRequest = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lblRequestMask = new System.Windows.Forms.Label();
            this.tclRespone = new System.Windows.Forms.TabControl();
            this.tabPositive = new System.Windows.Forms.TabPage();
            this.txtPositiveMask = new System.Windows.Forms.TextBox();
            this.txtPositive = new System.Windows.Forms.TextBox();
            this.tabNegative = new System.Windows.Forms.TabPage();
            this.txtNegativeMask = new System.Windows.Forms.TextBox();
            this.txtNegative = new System.Windows.Forms.TextBox();
            this.tabTimeout = new System.Windows.Forms.TabPage();
            this.gpbOption = new System.Windows.Forms.GroupBox();
            this.lblLogFileName = new System.Windows.Forms.Label();
            this.btnImportLog = new System.Windows.Forms.Button();
            this.txtRepeatCount = new System.Windows.Forms.MaskedTextBox();
            this.rdbNormal = new System.Windows.Forms.RadioButton();
            this.rdbInput = new System.Windows.Forms.RadioButton();
            this.rdbRepeat = new System.Windows.Forms.RadioButton();
            this.rdbLog = new System.Windows.Forms.RadioButton();
            this.btnOk = new System.Windows.Forms.Button();
            this.cbxNotShow = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanel1.SuspendLayout();
            this.tclRespone.SuspendLayout();
            this.tabPositive.SuspendLayout();
            this.tabNegative.SuspendLayout();
            this.gpbOption.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblRequestLbl
            // 
            this.lblRequestLbl.AutoSize = true;
            this.lblRequestLbl.Location = new System.Drawing.Point(27, 22);
            this.lblRequestLbl.Name = "lblRequestLbl";
            this.lblRequestLbl.Size = new System.Drawing.Size(77, 12);
            this.lblRequestLbl.TabIndex = 0;
            this.lblRequestLbl.Text = "本次请求报文";
            // 
            // lblEcu
            // 
            this.lblEcu.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.lblEcu.AutoSize = true;
            this.lblEcu.Location = new System.Drawing.Point(740, 22);
            this.lblEcu.Name = "lblEcu";
            this.lblEcu.Size = new System.Drawing.Size(77, 12);
            this.lblEcu.TabIndex = 1;
            this.lblEcu.Text = "本次请求模块";
            // 
            // lblRequest
            // 
            this.lblRequest.AutoSize = true;
            this.lblRequest.Location = new System.Drawing.Point(4, 11);
            this.lblRequest.Margin = new System.Windows.Forms.Padding(3, 10, 3, 0);
            this.lblRequest.Name = "lblRequest";
            this.lblRequest.Size = new System.Drawing.Size(77, 12);
            this.lblRequest.TabIndex = 2;
            this.lblRequest.Text = "本次请求报文";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.lblRequestMask, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblRequest, 0, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(24, 44);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(946, 62);
            this.tableLayoutPanel1.TabIndex = 3;
            // 
            // lblRequestMask
            // 
            this.lblRequestMask.AutoSize = true;
            this.lblRequestMask.Location = new System.Drawing.Point(4, 41);
            this.lblRequestMask.Margin = new System.Windows.Forms.Padding(3, 10, 3, 0);
            this.lblRequestMask.Name = "lblRequestMask";
            this.lblRequestMask.Size = new System.Drawing.Size(77, 12);
            this.lblRequestMask.TabIndex = 3;
            this.lblRequestMask.Text = "本次请求报文";
            // 
            // tclRespone
            // 
            this.tclRespone.Controls.Add(this.tabPositive);
            this.tclRespone.Controls.Add(this.tabNegative);
            this.tclRespone.Controls.Add(this.tabTimeout);
            this.tclRespone.Location = new System.Drawing.Point(28, 128);
            this.tclRespone.Name = "tclRespone";
            this.tclRespone.SelectedIndex = 0;
            this.tclRespone.Size = new System.Drawing.Size(946, 100);
            this.tclRespone.TabIndex = 4;
            this.tclRespone.SelectedIndexChanged += new System.EventHandler(this.tclRespone_SelectedIndexChanged);
            // 
            // tabPositive
            // 
            this.tabPositive.Controls.Add(this.txtPositiveMask);
            this.tabPositive.Controls.Add(this.txtPositive);
            this.tabPositive.Location = new System.Drawing.Point(4, 21);
            this.tabPositive.Name = "tabPositive";
            this.tabPositive.Padding = new System.Windows.Forms.Padding(3);
            this.tabPositive.Size = new System.Drawing.Size(938, 75);
            this.tabPositive.TabIndex = 0;
            this.tabPositive.Text = "正响应";
            this.tabPositive.UseVisualStyleBackColor = true;
            // 
            // txtPositiveMask
            // 
            this.txtPositiveMask.Location = new System.Drawing.Point(14, 39);
            this.txtPositiveMask.Name = "txtPositiveMask";
            this.txtPositiveMask.ReadOnly = true;
            this.txtPositiveMask.Size = new System.Drawing.Size(919, 21);
            this.txtPositiveMask.TabIndex = 1;
            this.txtPositiveMask.Text = "01";
            // 
            // txtPositive
            // 
            this.txtPositive.Location = new System.Drawing.Point(14, 7);
            this.txtPositive.Name = "txtPositive";
            this.txtPositive.Size = new System.Drawing.Size(919, 21);
            this.txtPositive.TabIndex = 0;
            this.txtPositive.TextChanged += new System.EventHandler(this.txtPositive_TextChanged);
            // 
            // tabNegative
            // 
            this.tabNegative.Controls.Add(this.txtNegativeMask);
            this.tabNegative.Controls.Add(this.txtNegative);
            this.tabNegative.Location = new System.Drawing.Point(4, 21);
            this.tabNegative.Name = "tabNegative";
            this.tabNegative.Padding = new System.Windows.Forms.Padding(3);
            this.tabNegative.Size = new System.Drawing.Size(938, 75);
            this.tabNegative.TabIndex = 1;
            this.tabNegative.Text = "负相应";
            this.tabNegative.UseVisualStyleBackColor = true;
            // 
            // txtNegativeMask
            // 
            this.txtNegativeMask.Location = new System.Drawing.Point(14, 43);
            this.txtNegativeMask.Name = "txtNegativeMask";
            this.txtNegativeMask.ReadOnly = true;
            this.txtNegativeMask.Size = new System.Drawing.Size(1123, 21);
            this.txtNegativeMask.TabIndex = 3;
            // 
            // txtNegative
            // 
            this.txtNegative.Location = new System.Drawing.Point(14, 11);
            this.txtNegative.Name = "txtNegative";
            this.txtNegative.Size = new System.Drawing.Size(1123, 21);
            this.txtNegative.TabIndex = 2;
            this.txtNegative.TextChanged += new System.EventHandler(this.txtPositive_TextChanged);
            // 
            // tabTimeout
            // 
            this.tabTimeout.Location = new System.Drawing.Point(4, 21);
            this.tabTimeout.Name = "tabTimeout";
            this.tabTimeout.Padding = new System.Windows.Forms.Padding(3);
            this.tabTimeout.Size = new System.Drawing.Size(938, 75);
            this.tabTimeout.TabIndex = 2;
            this.tabTimeout.Text = "无回复";
            this.tabTimeout.UseVisualStyleBackColor = true;
            // 
            // gpbOption
            // 
            this.gpbOption.Controls.Add(this.lblLogFileName);
            this.gpbOption.Controls.Add(this.btnImportLog);
            this.gpbOption.Controls.Add(this.txtRepeatCount);
            this.gpbOption.Controls.Add(this.rdbNormal);
            this.gpbOption.Controls.Add(this.rdbInput);
            this.gpbOption.Controls.Add(this.rdbRepeat);
            this.gpbOption.Controls.Add(this.rdbLog);
            this.gpbOption.Location = new System.Drawing.Point(28, 256);
            this.gpbOption.Name = "gpbOption";
            this.gpbOption.Size = new System.Drawing.Size(778, 136);
            this.gpbOption.TabIndex = 5;
            this.gpbOption.TabStop = false;
            this.gpbOption.Text = "选项";
            // 
            // lblLogFileName
            // 
            this.lblLogFileName.AutoSize = true;
            this.lblLogFileName.Location = new System.Drawing.Point(22, 91);
            this.lblLogFileName.Name = "lblLogFileName";
            this.lblLogFileName.Size = new System.Drawing.Size(83, 12);
            this.lblLogFileName.TabIndex = 7;
            this.lblLogFileName.Text = "log文件名称：";
            // 
            // btnImportLog
            // 
            this.btnImportLog.Location = new System.Drawing.Point(22, 51);
            this.btnImportLog.Name = "btnImportLog";
            this.btnImportLog.Size = new System.Drawing.Size(75, 23);
            this.btnImportLog.TabIndex = 6;
            this.btnImportLog.Text = "导入log.csv";
            this.btnImportLog.UseVisualStyleBackColor = true;
            this.btnImportLog.Click += new System.EventHandler(this.btnImportLog_Click);
            // 
            // txtRepeatCount
            // 
            this.txtRepeatCount.Location = new System.Drawing.Point(212, 51);
            this.txtRepeatCount.Mask = "00000000000000";
            this.txtRepeatCount.Name = "txtRepeatCount";
            this.txtRepeatCount.PromptChar = ' ';
            this.txtRepeatCount.Size = new System.Drawing.Size(100, 21);
            this.txtRepeatCount.TabIndex = 5;
            // 
            // rdbNormal
            // 
            this.rdbNormal.AutoSize = true;
            this.rdbNormal.Location = new System.Drawing.Point(616, 21);
            this.rdbNormal.Name = "rdbNormal";
            this.rdbNormal.Size = new System.Drawing.Size(71, 16);
            this.rdbNormal.TabIndex = 4;
            this.rdbNormal.TabStop = true;
            this.rdbNormal.Tag = "Input";
            this.rdbNormal.Text = "自动回复";
            this.rdbNormal.UseVisualStyleBackColor = true;
            this.rdbNormal.CheckedChanged += new System.EventHandler(this.rdbLog_CheckedChanged);
            // 
            // rdbInput
            // 
            this.rdbInput.AutoSize = true;
            this.rdbInput.Location = new System.Drawing.Point(420, 20);
            this.rdbInput.Name = "rdbInput";
            this.rdbInput.Size = new System.Drawing.Size(95, 16);
            this.rdbInput.TabIndex = 3;
            this.rdbInput.TabStop = true;
            this.rdbInput.Tag = "Input";
            this.rdbInput.Text = "每次手工输入";
            this.rdbInput.UseVisualStyleBackColor = true;
            this.rdbInput.CheckedChanged += new System.EventHandler(this.rdbLog_CheckedChanged);
            // 
            // rdbRepeat
            // 
            this.rdbRepeat.AutoSize = true;
            this.rdbRepeat.Location = new System.Drawing.Point(212, 20);
            this.rdbRepeat.Name = "rdbRepeat";
            this.rdbRepeat.Size = new System.Drawing.Size(107, 16);
            this.rdbRepeat.TabIndex = 1;
            this.rdbRepeat.TabStop = true;
            this.rdbRepeat.Tag = "Repeat";
            this.rdbRepeat.Text = "需要重复(次数)";
            this.rdbRepeat.UseVisualStyleBackColor = true;
            this.rdbRepeat.CheckedChanged += new System.EventHandler(this.rdbLog_CheckedChanged);
            // 
            // rdbLog
            // 
            this.rdbLog.AutoSize = true;
            this.rdbLog.Location = new System.Drawing.Point(22, 21);
            this.rdbLog.Name = "rdbLog";
            this.rdbLog.Size = new System.Drawing.Size(89, 16);
            this.rdbLog.TabIndex = 0;
            this.rdbLog.TabStop = true;
            this.rdbLog.Tag = "Log";
            this.rdbLog.Text = "使用log文件";
            this.rdbLog.UseVisualStyleBackColor = true;
            this.rdbLog.CheckedChanged += new System.EventHandler(this.rdbLog_CheckedChanged);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(829, 347);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 6;
            this.btnOk.Text = "确认";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // cbxNotShow
            // 
            this.cbxNotShow.AutoSize = true;
            this.cbxNotShow.Location = new System.Drawing.Point(829, 292);
            this.cbxNotShow.Name = "cbxNotShow";
            this.cbxNotShow.Size = new System.Drawing.Size(108, 16);
            this.cbxNotShow.TabIndex = 7;
            this.cbxNotShow.Text = "不再显示此窗口";
            this.cbxNotShow.UseVisualStyleBackColor = true;
            // 
            // FrmInputResponse
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(984, 404);
            this.ControlBox = false;
            this.Controls.Add(this.cbxNotShow);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.gpbOption);
            this.Controls.Add(this.tclRespone);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.lblEcu);
            this.Controls.Add(this.lblRequestLbl);
            this.Name = "FrmInputResponse";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "输入仿真响应";
            this.Load += new System.EventHandler(this.FrmInputResponse_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tclRespone.ResumeLayout(false);
            this.tabPositive.ResumeLayout(false);
            this.tabPositive.PerformLayout();
            this.tabNegative.ResumeLayout(false);
            this.tabNegative.PerformLayout();
            this.gpbOption.ResumeLayout(false);
            this.gpbOption.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Shared by all four radio buttons and fired for both the unchecked and the checked one.
        /// That is harmless because SetResponseOption reads only the current state.
        /// </summary>
        private void rdbLog_CheckedChanged(object sender, EventArgs e)
        {
            this.SetResponseOption();
        }

        private void SetNegativeText()
        {
            // Only an empty box is filled, so user edits survive tab switches.
            if (this.txtNegative.Text.Length <= 0)
            {
                string text = this.Respone;
                // If the previous response is not negative, it builds "7F" plus the request's
                // first byte, e.g. request "22F190" gives "7F22".
                if (((this.Respone.Length < 2) || !this.Respone.StartsWith("7F")) && (this.Request.Length >= 2))
                {
                    text = "7F";
                    text = text + this.Request.Substring(0, 2);
                }
                this.isTextChanged = true;
                this.txtNegative.Text = BackgroundSimulatorSyrinex.StringAddBlank(text) + " ";
                this.isTextChanged = false;
            }
        }

        private void SetPositiveText()
        {
            if (this.txtPositive.Text.Length <= 0)
            {
                string text = this.Respone;
                // If the previous response is short or starts with 7F, it derives one by adding 4
                // to the request's first hex digit, e.g. "22F190" gives "62F190".
                if (((this.Respone.Length < 2) || !(this.Respone.Substring(0, 2) != "7F")) && (this.Request.Length >= 2))
                {
                    int firstNibble = int.Parse(this.Request.Substring(0, 1), NumberStyles.HexNumber);
                    firstNibble += 4;
                    text = firstNibble.ToString("X");
                    text = text + this.Request.Substring(1);
                }
                this.isTextChanged = true;
                this.txtPositive.Text = BackgroundSimulatorSyrinex.StringAddBlank(text) + " ";
                this.isTextChanged = false;
            }
        }

        /// <summary>
        /// Both option controls start disabled and only the one for the checked option is enabled,
        /// so Normal and Input leave both off.
        /// </summary>
        private void SetResponseOption()
        {
            this.txtRepeatCount.Enabled = false;
            this.btnImportLog.Enabled = false;
            if (this.rdbRepeat.Checked)
            {
                this.txtRepeatCount.Enabled = true;
            }
            else if (this.rdbLog.Checked)
            {
                this.btnImportLog.Enabled = true;
            }
        }

        private void tclRespone_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The no-reply tab has no text to seed.
            if (this.tclRespone.SelectedIndex == 0)
            {
                this.SetPositiveText();
            }
            else if (this.tclRespone.SelectedIndex == 1)
            {
                this.SetNegativeText();
            }
        }

        /// <summary>
        /// Shared by the positive and negative boxes. It uppercases and reformats the text, then
        /// puts the caret after the reformatted text that came before it.
        /// </summary>
        private void txtPositive_TextChanged(object sender, EventArgs e)
        {
            if (!this.isTextChanged)
            {
                try
                {
                    this.isTextChanged = true;
                    TextBox textBox = sender as TextBox;
                    int selectionStart = textBox.SelectionStart;
                    string text = textBox.Text.Trim().ToUpper();
                    // If Trim makes the text shorter than the caret position, Substring throws.
                    // The empty catch then leaves this keystroke unformatted, and the guard is
                    // still reset below.
                    string textBeforeCursor = text.Substring(0, selectionStart);
                    textBox.Text = BackgroundSimulatorSyrinex.StringAddBlank(text).ToUpper();
                    // The caret is moved only when formatting changed the length of the text
                    // before it, or when reassigning Text moved it.
                    if ((textBeforeCursor.Length != BackgroundSimulatorSyrinex.StringAddBlank(textBeforeCursor).Length) || (selectionStart != textBox.SelectionStart))
                    {
                        selectionStart = BackgroundSimulatorSyrinex.StringAddBlank(textBeforeCursor).Length;
                        // Clamped so SelectionStart never exceeds the new text length.
                        if (selectionStart > textBox.Text.Length)
                        {
                            selectionStart = textBox.Text.Length;
                        }
                        textBox.SelectionLength = 0;
                        textBox.SelectionStart = selectionStart;
                        textBox.SelectionLength = 0;
                    }
                }
                catch
                {
                }
                this.isTextChanged = false;
            }
        }

        /// <summary>
        /// Replaces the designer's "01" with a ruler from 01 to 50, shared by both mask boxes so
        /// each byte lines up under the response text.
        /// </summary>
        private void FrmInputResponse_Load(object sender, EventArgs e)
        {
            this.txtPositiveMask.Text = "";
            for (int i = 1; i <= 50; i++)
            {
                this.txtPositiveMask.Text = this.txtPositiveMask.Text + i.ToString("00") + " ";
            }
            this.txtNegativeMask.Text = this.txtPositiveMask.Text;
        }

    }
}
