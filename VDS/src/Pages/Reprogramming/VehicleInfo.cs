/*
 * A user control that shows vehicle and control-unit identifiers in a two-column table, with
 * captions on the left and text boxes on the right. The constructor builds the layout, then
 * replaces the designer's captions with strings looked up from VdsString. Callers read and write
 * each value through string properties. Getters read Text directly, while setters go through
 * ThreadSafetyUIHelper. ReadOnly, the visibility flags, BackColor and Margin pass through to the
 * inner boxes or the table panel.
 */
using VDS.Common.Forms;
using VDS.Dico;
using VDS.Utils;
using VDS.UILib.Controls;
using System.Drawing;
using System.Windows.Forms;

namespace VDS.Pages.Reprogramming
{
    public class VehicleInfo : BaseUserControl
    {
        private System.ComponentModel.IContainer components;
        private MyTableLayoutPanel myTableLayoutPanel5;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labelVIN;
        private System.Windows.Forms.Label labelFK;
        private System.Windows.Forms.Label labelHardwareNumber;
        private System.Windows.Forms.Label labelNetworkNumber;
        private System.Windows.Forms.TextBox textBoxVIN;
        private System.Windows.Forms.TextBox textBoxFK;
        private System.Windows.Forms.TextBox textBoxHardwareNumber;
        private System.Windows.Forms.TextBox textBoxNetworkNumber;
        private System.Windows.Forms.Label lblCaliNo;
        private System.Windows.Forms.TextBox textBoxCaliNumber;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBoxSoftwareNumber;
        private System.Windows.Forms.Label lblSoftWareNo;

        public VehicleInfo()
        {
            // This must run first, because the labels that SetLableInfo writes to are created here
            // and are null until then.
            InitializeComponent();
            SetLableInfo();
        }

        /// <summary>
        /// Only the four field captions get ":" appended; the two headings, label1 and label2, are
        /// left bare.
        /// </summary>
        public void SetLableInfo()
        {
            this.label1.Text = VdsString.GetVdsString(1236);
            this.labelHardwareNumber.Text = VdsString.GetVdsString(873) + ":";
            this.labelNetworkNumber.Text = VdsString.GetVdsString(874) + ":";
            this.label2.Text = VdsString.GetVdsString(1237);
            this.lblCaliNo.Text = VdsString.GetVdsString(1238) + ":";
            this.lblSoftWareNo.Text = VdsString.GetVdsString(2172) + ":";
        }

        /// <summary>
        /// 改写文字（采用修改过的电控信息读取）
        /// </summary>
        public void SetLableInfoMBBCSM()
        {
            // This matches SetLableInfo except for the "(MBB/CSM)", "(CSM)" and "(MBB)" tags.
            // Calling SetLableInfo again restores the plain captions.
            this.label1.Text = VdsString.GetVdsString(1236);
            this.labelHardwareNumber.Text = VdsString.GetVdsString(873) + "(MBB/CSM):";
            this.labelNetworkNumber.Text = VdsString.GetVdsString(874) + ":";
            this.label2.Text = VdsString.GetVdsString(1237);
            this.lblCaliNo.Text = VdsString.GetVdsString(1238) + "(CSM):";
            this.lblSoftWareNo.Text = VdsString.GetVdsString(2172) + "(MBB):";
        }

        /// <summary>
        /// VIN
        /// </summary>
        public string VIN
        {
            get
            {
                return textBoxVIN.Text;
            }
            set
            {
                // Every value setter in this class uses ChangeControlText, unlike the getters,
                // which read Text directly.
                ThreadSafetyUIHelper.ChangeControlText(textBoxVIN, value);
            }
        }

        /// <summary>
        /// FK
        /// </summary>
        public string FK
        {
            get
            {
                return textBoxFK.Text;
            }
            set
            {
                ThreadSafetyUIHelper.ChangeControlText(textBoxFK, value);
            }
        }

        /// <summary>
        /// Hardware Number
        /// </summary>
        public string HardwareNumber
        {
            get
            {
                return textBoxHardwareNumber.Text;
            }
            set
            {
                ThreadSafetyUIHelper.ChangeControlText(textBoxHardwareNumber, value);
            }
        }

        /// <summary>
        /// Network Number
        /// </summary>
        public string NetworkNumber
        {
            get
            {
                return textBoxNetworkNumber.Text;
            }
            set
            {
                ThreadSafetyUIHelper.ChangeControlText(textBoxNetworkNumber, value);
            }
        }

        /// <summary>
        /// Cali Number
        /// </summary>
        public string CaliNumber
        {
            get
            {
                return textBoxCaliNumber.Text;
            }
            set
            {
                ThreadSafetyUIHelper.ChangeControlText(textBoxCaliNumber, value);
            }
        }

        /// <summary>
        /// Software Number
        /// </summary>
        public string SoftwareNumber
        {
            get
            {
                return textBoxSoftwareNumber.Text;
            }
            set
            {
                ThreadSafetyUIHelper.ChangeControlText(textBoxSoftwareNumber, value);
            }
        }

        /// <summary>
        /// 是否只读
        /// </summary>
        public bool ReadOnly
        {
            get
            {
                // This reports only the VIN box, so it can disagree with the hardware box after
                // HardNumberReadOnly has been set.
                return textBoxVIN.ReadOnly;
            }
            set
            {
                // All six boxes are set together, which overrides any earlier HardNumberReadOnly
                // value.
                textBoxVIN.ReadOnly = value;
                textBoxFK.ReadOnly = value;
                textBoxHardwareNumber.ReadOnly = value;
                textBoxNetworkNumber.ReadOnly = value;
                textBoxCaliNumber.ReadOnly = value;
                textBoxSoftwareNumber.ReadOnly = value;
            }
        }

        /// <summary>
        /// This property is write-only and affects only the hardware number box.
        /// </summary>
        public bool HardNumberReadOnly
        {
            set
            {
                textBoxHardwareNumber.ReadOnly = value;
            }
        }

        /// <summary>
        /// 数据库软件号隐藏
        /// </summary>
        public bool ShowSoftwareNumber
        {
            get { return textBoxSoftwareNumber.Visible; }
            set
            {
                // The caption is hidden along with its box. The row has an absolute height, so the
                // 38-pixel gap remains.
                ThreadSafetyUIHelper.ChangeControlVisible(textBoxSoftwareNumber, value);
                ThreadSafetyUIHelper.ChangeControlVisible(lblSoftWareNo, value);
            }
        }

        /// <summary>
        /// 数据库标定号隐藏
        /// </summary>
        public bool ShowCaliNumber
        {
            get { return textBoxCaliNumber.Visible; }
            set
            {
                // As with the software number, the label and box are toggled together, and row 9
                // keeps its fixed height.
                ThreadSafetyUIHelper.ChangeControlVisible(textBoxCaliNumber, value);
                ThreadSafetyUIHelper.ChangeControlVisible(lblCaliNo, value);
            }
        }

        /// <summary>
        /// 设置背景色
        /// </summary>
        public override Color BackColor
        {
            get
            {
                // The panel fills the control, so the visible background is the panel's. The
                // control's own BackColor is left unchanged.
                return this.myTableLayoutPanel5.BackColor;
            }
            set
            {
                this.myTableLayoutPanel5.BackColor = value;
            }
        }

        /// <summary>
        /// 设置Margin
        /// </summary>
        public new Padding Margin
        {
            // "new" hides the base member, so this redirect only applies through a
            // VehicleInfo-typed reference. Through a Control reference, the base Margin is used.
            get { return this.myTableLayoutPanel5.Margin; }
            set { this.myTableLayoutPanel5.Margin = value; }
        }

        protected override void Dispose(bool disposing)
        {
            // components is disposed only when disposing is true and the container exists.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The table has 11 fixed-height rows. Rows 1 and 7 hold the headings, rows 2–5 hold VIN,
        /// FK, hardware and network, and row 8 holds the software number above calibration in row
        /// 9. The columns are split about 22.6% to 77.4%. The Chinese texts set here are
        /// overwritten by SetLableInfo during construction.
        /// </summary>
        private void InitializeComponent()
        {
            this.myTableLayoutPanel5 = new VDS.MyTableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.labelVIN = new System.Windows.Forms.Label();
            this.labelFK = new System.Windows.Forms.Label();
            this.labelHardwareNumber = new System.Windows.Forms.Label();
            this.labelNetworkNumber = new System.Windows.Forms.Label();
            this.lblCaliNo = new System.Windows.Forms.Label();
            this.lblSoftWareNo = new System.Windows.Forms.Label();
            this.textBoxVIN = new System.Windows.Forms.TextBox();
            this.textBoxFK = new System.Windows.Forms.TextBox();
            this.textBoxHardwareNumber = new System.Windows.Forms.TextBox();
            this.textBoxNetworkNumber = new System.Windows.Forms.TextBox();
            this.textBoxCaliNumber = new System.Windows.Forms.TextBox();
            this.textBoxSoftwareNumber = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.myTableLayoutPanel5.SuspendLayout();
            this.SuspendLayout();
            // 
            // myTableLayoutPanel5
            // 
            this.myTableLayoutPanel5.BackColor = System.Drawing.Color.Transparent;
            this.myTableLayoutPanel5.ColumnCount = 2;
            this.myTableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 22.57576F));
            this.myTableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 77.42424F));
            this.myTableLayoutPanel5.Controls.Add(this.label1, 0, 1);
            this.myTableLayoutPanel5.Controls.Add(this.labelVIN, 0, 2);
            this.myTableLayoutPanel5.Controls.Add(this.labelFK, 0, 3);
            this.myTableLayoutPanel5.Controls.Add(this.labelHardwareNumber, 0, 4);
            this.myTableLayoutPanel5.Controls.Add(this.labelNetworkNumber, 0, 5);
            this.myTableLayoutPanel5.Controls.Add(this.lblCaliNo, 0, 9);
            this.myTableLayoutPanel5.Controls.Add(this.lblSoftWareNo, 0, 8);
            this.myTableLayoutPanel5.Controls.Add(this.textBoxVIN, 1, 2);
            this.myTableLayoutPanel5.Controls.Add(this.textBoxFK, 1, 3);
            this.myTableLayoutPanel5.Controls.Add(this.textBoxHardwareNumber, 1, 4);
            this.myTableLayoutPanel5.Controls.Add(this.textBoxNetworkNumber, 1, 5);
            this.myTableLayoutPanel5.Controls.Add(this.textBoxCaliNumber, 1, 9);
            this.myTableLayoutPanel5.Controls.Add(this.textBoxSoftwareNumber, 1, 8);
            this.myTableLayoutPanel5.Controls.Add(this.label2, 0, 7);
            this.myTableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel5.Location = new System.Drawing.Point(0, 0);
            this.myTableLayoutPanel5.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel5.MyShowBorder = false;
            this.myTableLayoutPanel5.Name = "myTableLayoutPanel5";
            this.myTableLayoutPanel5.RoundCornerBottom = false;
            this.myTableLayoutPanel5.RoundCornerTop = false;
            this.myTableLayoutPanel5.RowCount = 11;
            this.myTableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.myTableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
            this.myTableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.myTableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.myTableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.myTableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.myTableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 17F));
            this.myTableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.myTableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 38F));
            this.myTableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 38F));
            this.myTableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 17F));
            this.myTableLayoutPanel5.Size = new System.Drawing.Size(613, 316);
            this.myTableLayoutPanel5.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Dock = System.Windows.Forms.DockStyle.Right;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(29, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(106, 31);
            this.label1.TabIndex = 0;
            this.label1.Text = "当前车辆信息";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelVIN
            // 
            this.labelVIN.AutoSize = true;
            this.labelVIN.Dock = System.Windows.Forms.DockStyle.Right;
            this.labelVIN.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labelVIN.Location = new System.Drawing.Point(80, 46);
            this.labelVIN.Name = "labelVIN";
            this.labelVIN.Size = new System.Drawing.Size(55, 35);
            this.labelVIN.TabIndex = 1;
            this.labelVIN.Text = "VIN：";
            this.labelVIN.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelFK
            // 
            this.labelFK.AutoSize = true;
            this.labelFK.Dock = System.Windows.Forms.DockStyle.Right;
            this.labelFK.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labelFK.Location = new System.Drawing.Point(90, 81);
            this.labelFK.Name = "labelFK";
            this.labelFK.Size = new System.Drawing.Size(45, 35);
            this.labelFK.TabIndex = 2;
            this.labelFK.Text = "FK：";
            this.labelFK.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelHardwareNumber
            // 
            this.labelHardwareNumber.AutoSize = true;
            this.labelHardwareNumber.Dock = System.Windows.Forms.DockStyle.Right;
            this.labelHardwareNumber.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labelHardwareNumber.Location = new System.Drawing.Point(61, 116);
            this.labelHardwareNumber.Name = "labelHardwareNumber";
            this.labelHardwareNumber.Size = new System.Drawing.Size(74, 35);
            this.labelHardwareNumber.TabIndex = 3;
            this.labelHardwareNumber.Text = "硬件号：";
            this.labelHardwareNumber.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelNetworkNumber
            // 
            this.labelNetworkNumber.AutoSize = true;
            this.labelNetworkNumber.Dock = System.Windows.Forms.DockStyle.Right;
            this.labelNetworkNumber.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labelNetworkNumber.Location = new System.Drawing.Point(61, 151);
            this.labelNetworkNumber.Name = "labelNetworkNumber";
            this.labelNetworkNumber.Size = new System.Drawing.Size(74, 35);
            this.labelNetworkNumber.TabIndex = 4;
            this.labelNetworkNumber.Text = "网络号：";
            this.labelNetworkNumber.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCaliNo
            // 
            this.lblCaliNo.AutoSize = true;
            this.lblCaliNo.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblCaliNo.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblCaliNo.Location = new System.Drawing.Point(61, 276);
            this.lblCaliNo.Name = "lblCaliNo";
            this.lblCaliNo.Size = new System.Drawing.Size(74, 38);
            this.lblCaliNo.TabIndex = 6;
            this.lblCaliNo.Text = "标定号：";
            this.lblCaliNo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSoftWareNo
            // 
            this.lblSoftWareNo.AutoSize = true;
            this.lblSoftWareNo.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblSoftWareNo.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblSoftWareNo.Location = new System.Drawing.Point(61, 238);
            this.lblSoftWareNo.Name = "lblSoftWareNo";
            this.lblSoftWareNo.Size = new System.Drawing.Size(74, 38);
            this.lblSoftWareNo.TabIndex = 14;
            this.lblSoftWareNo.Text = "软件号：";
            this.lblSoftWareNo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxVIN
            // 
            this.textBoxVIN.Dock = System.Windows.Forms.DockStyle.Left;
            this.textBoxVIN.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.textBoxVIN.Location = new System.Drawing.Point(141, 49);
            this.textBoxVIN.Margin = new System.Windows.Forms.Padding(3, 3, 20, 3);
            this.textBoxVIN.Name = "textBoxVIN";
            this.textBoxVIN.Size = new System.Drawing.Size(432, 29);
            this.textBoxVIN.TabIndex = 7;
            // 
            // textBoxFK
            // 
            this.textBoxFK.Dock = System.Windows.Forms.DockStyle.Left;
            this.textBoxFK.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.textBoxFK.Location = new System.Drawing.Point(141, 84);
            this.textBoxFK.Margin = new System.Windows.Forms.Padding(3, 3, 20, 3);
            this.textBoxFK.Name = "textBoxFK";
            this.textBoxFK.Size = new System.Drawing.Size(432, 29);
            this.textBoxFK.TabIndex = 8;
            // 
            // textBoxHardwareNumber
            // 
            this.textBoxHardwareNumber.AcceptsReturn = true;
            this.textBoxHardwareNumber.Dock = System.Windows.Forms.DockStyle.Left;
            this.textBoxHardwareNumber.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.textBoxHardwareNumber.Location = new System.Drawing.Point(141, 119);
            this.textBoxHardwareNumber.Margin = new System.Windows.Forms.Padding(3, 3, 20, 3);
            this.textBoxHardwareNumber.Name = "textBoxHardwareNumber";
            this.textBoxHardwareNumber.Size = new System.Drawing.Size(432, 29);
            this.textBoxHardwareNumber.TabIndex = 9;
            // 
            // textBoxNetworkNumber
            // 
            this.textBoxNetworkNumber.Dock = System.Windows.Forms.DockStyle.Left;
            this.textBoxNetworkNumber.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.textBoxNetworkNumber.Location = new System.Drawing.Point(141, 154);
            this.textBoxNetworkNumber.Margin = new System.Windows.Forms.Padding(3, 3, 20, 3);
            this.textBoxNetworkNumber.Name = "textBoxNetworkNumber";
            this.textBoxNetworkNumber.Size = new System.Drawing.Size(432, 29);
            this.textBoxNetworkNumber.TabIndex = 10;
            // 
            // textBoxCaliNumber
            // 
            this.textBoxCaliNumber.Dock = System.Windows.Forms.DockStyle.Left;
            this.textBoxCaliNumber.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.textBoxCaliNumber.Location = new System.Drawing.Point(141, 279);
            this.textBoxCaliNumber.Margin = new System.Windows.Forms.Padding(3, 3, 20, 3);
            this.textBoxCaliNumber.Name = "textBoxCaliNumber";
            this.textBoxCaliNumber.Size = new System.Drawing.Size(432, 29);
            this.textBoxCaliNumber.TabIndex = 11;
            // 
            // textBoxSoftwareNumber
            // 
            this.textBoxSoftwareNumber.Dock = System.Windows.Forms.DockStyle.Left;
            this.textBoxSoftwareNumber.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.textBoxSoftwareNumber.Location = new System.Drawing.Point(141, 241);
            this.textBoxSoftwareNumber.Margin = new System.Windows.Forms.Padding(3, 3, 20, 3);
            this.textBoxSoftwareNumber.Name = "textBoxSoftwareNumber";
            this.textBoxSoftwareNumber.Size = new System.Drawing.Size(432, 29);
            this.textBoxSoftwareNumber.TabIndex = 13;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Dock = System.Windows.Forms.DockStyle.Right;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.Location = new System.Drawing.Point(13, 203);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(122, 35);
            this.label2.TabIndex = 12;
            this.label2.Text = "可用目标标定文件";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // VehicleInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.myTableLayoutPanel5);
            this.Name = "VehicleInfo";
            this.Size = new System.Drawing.Size(613, 316);
            this.myTableLayoutPanel5.ResumeLayout(false);
            this.myTableLayoutPanel5.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
