/*
 * Builds nested tab pages for a startup menu and four step-by-step flows, wiring button handlers.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using VDS.Common.Forms;

namespace VDS.Pages.PDI
{
    public partial class PDI : BaseUserControl
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PDI));
            this.imageListButton = new System.Windows.Forms.ImageList(this.components);
            this.label8 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.labelMaintainTitle2 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tabControlPDI = new VDS.MyTabControl();
            this.tabPageStartup = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel1 = new VDS.MyTableLayoutPanel();
            this.myTableLayoutPanel21 = new VDS.MyTableLayoutPanel();
            this.btnNext = new VDS.Ctrls.VdsButton();
            this.tableLayoutPanel2 = new VDS.MyTableLayoutPanel();
            this.btnIPKStepoverMileage = new VDS.Ctrls.LongButton();
            this.longButtonGroup1 = new VDS.Ctrls.LongButtonGroup(this.components);
            this.btnDTC = new VDS.Ctrls.LongButton();
            this.btnPowerMode = new VDS.Ctrls.LongButton();
            this.btnMaintain = new VDS.Ctrls.LongButton();
            this.label4 = new System.Windows.Forms.Label();
            this.tabPageMaintain = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel4 = new VDS.MyTableLayoutPanel();
            this.myTableLayoutPanel3 = new VDS.MyTableLayoutPanel();
            this.btnMaintainExit = new VDS.Ctrls.VdsButton();
            this.btnMaintainNext = new VDS.Ctrls.VdsButton();
            this.tabControlMaintain = new VDS.MyTabControl();
            this.tabPageMaintain1 = new System.Windows.Forms.TabPage();
            this.myTableLayoutPanel1 = new VDS.MyTableLayoutPanel();
            this.myTableLayoutPanel2 = new VDS.MyTableLayoutPanel();
            this.label13 = new System.Windows.Forms.Label();
            this.labelMaintain1 = new System.Windows.Forms.Label();
            this.tabPageMaintain2 = new System.Windows.Forms.TabPage();
            this.myTableLayoutPanel22 = new VDS.MyTableLayoutPanel();
            this.myTableLayoutPanel23 = new VDS.MyTableLayoutPanel();
            this.label17 = new System.Windows.Forms.Label();
            this.labelMaintain2 = new System.Windows.Forms.Label();
            this.tabPageMaintain3 = new System.Windows.Forms.TabPage();
            this.myTableLayoutPanel5 = new VDS.MyTableLayoutPanel();
            this.myTableLayoutPanel6 = new VDS.MyTableLayoutPanel();
            this.labelMaintainTitle3 = new System.Windows.Forms.Label();
            this.labelMaintain3 = new System.Windows.Forms.Label();
            this.tabPagePower = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel5 = new VDS.MyTableLayoutPanel();
            this.myTableLayoutPanel24 = new VDS.MyTableLayoutPanel();
            this.btnPowerExit = new VDS.Ctrls.VdsButton();
            this.btnPowerNext = new VDS.Ctrls.VdsButton();
            this.tabControlPower = new VDS.MyTabControl();
            this.tabPagePower1 = new System.Windows.Forms.TabPage();
            this.myTableLayoutPanel13 = new VDS.MyTableLayoutPanel();
            this.tableLayoutPanel11 = new VDS.MyTableLayoutPanel();
            this.labelPower1_1 = new System.Windows.Forms.Label();
            this.labelPower1_2 = new System.Windows.Forms.Label();
            this.tableLayoutPanel12 = new VDS.MyTableLayoutPanel();
            this.labelCurrentMode = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton3 = new System.Windows.Forms.RadioButton();
            this.myTableLayoutPanel14 = new VDS.MyTableLayoutPanel();
            this.label10 = new System.Windows.Forms.Label();
            this.tabPagePower2 = new System.Windows.Forms.TabPage();
            this.myTableLayoutPanel9 = new VDS.MyTableLayoutPanel();
            this.myTableLayoutPanel10 = new VDS.MyTableLayoutPanel();
            this.label12 = new System.Windows.Forms.Label();
            this.labelPowerSuccessful = new System.Windows.Forms.Label();
            this.tabPagePower3 = new System.Windows.Forms.TabPage();
            this.myTableLayoutPanel11 = new VDS.MyTableLayoutPanel();
            this.myTableLayoutPanel12 = new VDS.MyTableLayoutPanel();
            this.label15 = new System.Windows.Forms.Label();
            this.labelPowerFailed = new System.Windows.Forms.Label();
            this.tabPageDTC = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel6 = new VDS.MyTableLayoutPanel();
            this.myTableLayoutPanel25 = new VDS.MyTableLayoutPanel();
            this.btnDTCExit = new VDS.Ctrls.VdsButton();
            this.btnDTCNext = new VDS.Ctrls.VdsButton();
            this.tabControlDTC = new VDS.MyTabControl();
            this.tabPageDTC1 = new System.Windows.Forms.TabPage();
            this.myTableLayoutPanel15 = new VDS.MyTableLayoutPanel();
            this.myTableLayoutPanel16 = new VDS.MyTableLayoutPanel();
            this.label19 = new System.Windows.Forms.Label();
            this.labelDTC1 = new System.Windows.Forms.Label();
            this.tabPageDTC2 = new System.Windows.Forms.TabPage();
            this.myTableLayoutPanel17 = new VDS.MyTableLayoutPanel();
            this.myTableLayoutPanel18 = new VDS.MyTableLayoutPanel();
            this.label22 = new System.Windows.Forms.Label();
            this.tableLayoutPanel10 = new VDS.MyTableLayoutPanel();
            this.label23 = new System.Windows.Forms.Label();
            this.labelDTCCount = new System.Windows.Forms.Label();
            this.myTableLayoutPanel26 = new VDS.MyTableLayoutPanel();
            this.myTableLayoutPanelDTC = new VDS.Ctrls.MyTable();
            this.tabPageDTC3 = new System.Windows.Forms.TabPage();
            this.myTableLayoutPanel19 = new VDS.MyTableLayoutPanel();
            this.myTableLayoutPanel20 = new VDS.MyTableLayoutPanel();
            this.label25 = new System.Windows.Forms.Label();
            this.labelDTCFailed = new System.Windows.Forms.Label();
            this.tabPageIPKSM = new System.Windows.Forms.TabPage();
            this.myTableLayoutPanel34 = new VDS.MyTableLayoutPanel();
            this.myTabControl3 = new VDS.MyTabControl();
            this.tabPageMileage1 = new System.Windows.Forms.TabPage();
            this.myTableLayoutPanel27 = new VDS.MyTableLayoutPanel();
            this.label20 = new System.Windows.Forms.Label();
            this.myTableLayoutPanel28 = new VDS.MyTableLayoutPanel();
            this.lblMielage4 = new System.Windows.Forms.Label();
            this.lblMileage3 = new System.Windows.Forms.Label();
            this.lblMileage2 = new System.Windows.Forms.Label();
            this.myTableLayoutPanel29 = new VDS.MyTableLayoutPanel();
            this.lblMileage5 = new System.Windows.Forms.Label();
            this.txtMileage = new System.Windows.Forms.TextBox();
            this.label36 = new System.Windows.Forms.Label();
            this.tabPageMileage2 = new System.Windows.Forms.TabPage();
            this.myTableLayoutPanel30 = new VDS.MyTableLayoutPanel();
            this.label26 = new System.Windows.Forms.Label();
            this.myTableLayoutPanel50 = new VDS.MyTableLayoutPanel();
            this.label27 = new System.Windows.Forms.Label();
            this.lblValue2 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.lblValue1 = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.tabPageMileage3 = new System.Windows.Forms.TabPage();
            this.myTableLayoutPanel31 = new VDS.MyTableLayoutPanel();
            this.myTableLayoutPanel46 = new VDS.MyTableLayoutPanel();
            this.lblErrorMileage = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.myTableLayoutPanel33 = new VDS.MyTableLayoutPanel();
            this.vdsButtonMileage = new VDS.Ctrls.VdsButton();
            this.vdsButtonExit = new VDS.Ctrls.VdsButton();
            this.myTableLayoutPanel7 = new VDS.MyTableLayoutPanel();
            this.myTableLayoutPanel8 = new VDS.MyTableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.myTableLayoutPanel4 = new VDS.MyTableLayoutPanel();
            this.vdsButton1 = new VDS.Ctrls.VdsButton();
            this.vdsButton2 = new VDS.Ctrls.VdsButton();
            this.myTableTable = new VDS.Ctrls.MyTable();
            this.myTable1 = new VDS.Ctrls.MyTable();
            this.myTableLayoutPanel32 = new VDS.MyTableLayoutPanel();
            this.vdsButtonMileageNext = new VDS.Ctrls.VdsButton();
            this.vdsButtonMileageExit = new VDS.Ctrls.VdsButton();
            this.tabControlPDI.SuspendLayout();
            this.tabPageStartup.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.myTableLayoutPanel21.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tabPageMaintain.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.myTableLayoutPanel3.SuspendLayout();
            this.tabControlMaintain.SuspendLayout();
            this.tabPageMaintain1.SuspendLayout();
            this.myTableLayoutPanel1.SuspendLayout();
            this.myTableLayoutPanel2.SuspendLayout();
            this.tabPageMaintain2.SuspendLayout();
            this.myTableLayoutPanel22.SuspendLayout();
            this.myTableLayoutPanel23.SuspendLayout();
            this.tabPageMaintain3.SuspendLayout();
            this.myTableLayoutPanel5.SuspendLayout();
            this.myTableLayoutPanel6.SuspendLayout();
            this.tabPagePower.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.myTableLayoutPanel24.SuspendLayout();
            this.tabControlPower.SuspendLayout();
            this.tabPagePower1.SuspendLayout();
            this.myTableLayoutPanel13.SuspendLayout();
            this.tableLayoutPanel11.SuspendLayout();
            this.tableLayoutPanel12.SuspendLayout();
            this.myTableLayoutPanel14.SuspendLayout();
            this.tabPagePower2.SuspendLayout();
            this.myTableLayoutPanel9.SuspendLayout();
            this.myTableLayoutPanel10.SuspendLayout();
            this.tabPagePower3.SuspendLayout();
            this.myTableLayoutPanel11.SuspendLayout();
            this.myTableLayoutPanel12.SuspendLayout();
            this.tabPageDTC.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            this.myTableLayoutPanel25.SuspendLayout();
            this.tabControlDTC.SuspendLayout();
            this.tabPageDTC1.SuspendLayout();
            this.myTableLayoutPanel15.SuspendLayout();
            this.myTableLayoutPanel16.SuspendLayout();
            this.tabPageDTC2.SuspendLayout();
            this.myTableLayoutPanel17.SuspendLayout();
            this.myTableLayoutPanel18.SuspendLayout();
            this.tableLayoutPanel10.SuspendLayout();
            this.myTableLayoutPanel26.SuspendLayout();
            this.tabPageDTC3.SuspendLayout();
            this.myTableLayoutPanel19.SuspendLayout();
            this.myTableLayoutPanel20.SuspendLayout();
            this.tabPageIPKSM.SuspendLayout();
            this.myTableLayoutPanel34.SuspendLayout();
            this.myTabControl3.SuspendLayout();
            this.tabPageMileage1.SuspendLayout();
            this.myTableLayoutPanel27.SuspendLayout();
            this.myTableLayoutPanel28.SuspendLayout();
            this.myTableLayoutPanel29.SuspendLayout();
            this.tabPageMileage2.SuspendLayout();
            this.myTableLayoutPanel30.SuspendLayout();
            this.myTableLayoutPanel50.SuspendLayout();
            this.tabPageMileage3.SuspendLayout();
            this.myTableLayoutPanel31.SuspendLayout();
            this.myTableLayoutPanel46.SuspendLayout();
            this.myTableLayoutPanel33.SuspendLayout();
            this.myTableLayoutPanel7.SuspendLayout();
            this.myTableLayoutPanel8.SuspendLayout();
            this.myTableLayoutPanel32.SuspendLayout();
            this.SuspendLayout();
            this.VisibleChanged += new System.EventHandler(this.PDI_VisibleChanged);
            // 
            // imageListButton
            // 
            this.imageListButton.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListButton.ImageStream")));
            this.imageListButton.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListButton.Images.SetKeyName(0, "bottom_right_btn_normal.bmp");
            this.imageListButton.Images.SetKeyName(1, "bottom_right_btn_over.bmp");
            this.imageListButton.Images.SetKeyName(2, "bottom_right_btn_click.bmp");
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label8.Location = new System.Drawing.Point(168, 111);
            this.label8.Name = "label8";
            this.label8.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label8.Size = new System.Drawing.Size(489, 25);
            this.label8.TabIndex = 1;
            this.label8.Text = "请打开点火开关至运行档（位置2），确保发动机处于熄火状态";
            this.label8.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label6
            // 
            this.label6.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label6.Location = new System.Drawing.Point(44, 125);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(745, 128);
            this.label6.TabIndex = 2;
            this.label6.Text = "此功能用于仪表间隔重置\\r\\n请打开点火开关至运行档（位置2），确保发动机处于熄火状态";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelMaintainTitle2
            // 
            this.labelMaintainTitle2.AutoSize = true;
            this.labelMaintainTitle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelMaintainTitle2.ForeColor = System.Drawing.Color.White;
            this.labelMaintainTitle2.Location = new System.Drawing.Point(3, 5);
            this.labelMaintainTitle2.Name = "labelMaintainTitle2";
            this.labelMaintainTitle2.Size = new System.Drawing.Size(42, 20);
            this.labelMaintainTitle2.TabIndex = 1;
            this.labelMaintainTitle2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(3, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(55, 5);
            this.label2.TabIndex = 0;
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tabControlPDI
            // 
            this.tabControlPDI.Controls.Add(this.tabPageStartup);
            this.tabControlPDI.Controls.Add(this.tabPageMaintain);
            this.tabControlPDI.Controls.Add(this.tabPagePower);
            this.tabControlPDI.Controls.Add(this.tabPageDTC);
            this.tabControlPDI.Controls.Add(this.tabPageIPKSM);
            this.tabControlPDI.DisplayAdjust = new System.Windows.Forms.Padding(-4, -5, 4, 4);
            this.tabControlPDI.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPDI.ItemSize = new System.Drawing.Size(20, 21);
            this.tabControlPDI.Location = new System.Drawing.Point(0, 0);
            this.tabControlPDI.Margin = new System.Windows.Forms.Padding(0);
            this.tabControlPDI.Name = "tabControlPDI";
            this.tabControlPDI.SelectedIndex = 0;
            this.tabControlPDI.Size = new System.Drawing.Size(866, 553);
            this.tabControlPDI.TabIndex = 0;
            // 
            // tabPageStartup
            // 
            this.tabPageStartup.BackColor = System.Drawing.Color.Transparent;
            this.tabPageStartup.Controls.Add(this.tableLayoutPanel1);
            this.tabPageStartup.Location = new System.Drawing.Point(0, 20);
            this.tabPageStartup.Name = "tabPageStartup";
            this.tabPageStartup.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageStartup.Size = new System.Drawing.Size(866, 533);
            this.tabPageStartup.TabIndex = 0;
            this.tabPageStartup.Text = "tabPageStartup";
            this.tabPageStartup.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.SystemColors.Control;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.myTableLayoutPanel21, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.MyShowBorder = false;
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RoundCornerBottom = false;
            this.tableLayoutPanel1.RoundCornerTop = false;
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(860, 527);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // myTableLayoutPanel21
            // 
            this.myTableLayoutPanel21.BackColor = System.Drawing.SystemColors.Control;
            this.myTableLayoutPanel21.ColumnCount = 2;
            this.myTableLayoutPanel21.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel21.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel21.Controls.Add(this.btnNext, 1, 0);
            this.myTableLayoutPanel21.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel21.Location = new System.Drawing.Point(8, 475);
            this.myTableLayoutPanel21.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel21.MyShowBorder = false;
            this.myTableLayoutPanel21.Name = "myTableLayoutPanel21";
            this.myTableLayoutPanel21.RoundCornerBottom = true;
            this.myTableLayoutPanel21.RoundCornerTop = true;
            this.myTableLayoutPanel21.RowCount = 1;
            this.myTableLayoutPanel21.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel21.Size = new System.Drawing.Size(844, 44);
            this.myTableLayoutPanel21.TabIndex = 18;
            // 
            // btnNext
            // 
            this.btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNext.Enabled = false;
            this.btnNext.FlatAppearance.BorderSize = 0;
            this.btnNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNext.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnNext.ImageIndex = 0;
            this.btnNext.ImageList = this.imageListButton;
            this.btnNext.Location = new System.Drawing.Point(717, 6);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(124, 35);
            this.btnNext.TabIndex = 1;
            this.btnNext.Text = "下一步";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.btnIPKStepoverMileage, 0, 4);
            this.tableLayoutPanel2.Controls.Add(this.btnDTC, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this.btnPowerMode, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.btnMaintain, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.label4, 0, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel2.MyShowBorder = true;
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RoundCornerBottom = true;
            this.tableLayoutPanel2.RoundCornerTop = true;
            this.tableLayoutPanel2.RowCount = 5;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 78F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 78F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 78F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 78F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 78F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 18F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(860, 467);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // btnIPKStepoverMileage
            // 
            this.btnIPKStepoverMileage.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnIPKStepoverMileage.ButtonGroup = this.longButtonGroup1;
            this.btnIPKStepoverMileage.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnIPKStepoverMileage.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnIPKStepoverMileage.ForeColor = System.Drawing.Color.Black;
            this.btnIPKStepoverMileage.Location = new System.Drawing.Point(186, 315);
            this.btnIPKStepoverMileage.Name = "btnIPKStepoverMileage";
            this.btnIPKStepoverMileage.Selected = false;
            this.btnIPKStepoverMileage.Size = new System.Drawing.Size(487, 59);
            this.btnIPKStepoverMileage.TabIndex = 21;
            this.btnIPKStepoverMileage.Text = "组合仪表制造里程偏置";
            this.btnIPKStepoverMileage.UseVisualStyleBackColor = true;
            this.btnIPKStepoverMileage.Click += new System.EventHandler(this.btnMaintain_Click);
            // 
            // longButtonGroup1
            // 
            this.longButtonGroup1.SelectButton = null;
            // 
            // btnDTC
            // 
            this.btnDTC.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnDTC.ButtonGroup = this.longButtonGroup1;
            this.btnDTC.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDTC.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDTC.ForeColor = System.Drawing.Color.Black;
            this.btnDTC.Location = new System.Drawing.Point(186, 242);
            this.btnDTC.Name = "btnDTC";
            this.btnDTC.Selected = false;
            this.btnDTC.Size = new System.Drawing.Size(487, 61);
            this.btnDTC.TabIndex = 20;
            this.btnDTC.Text = "整车故障码删除";
            this.btnDTC.UseVisualStyleBackColor = true;
            this.btnDTC.Click += new System.EventHandler(this.btnMaintain_Click);
            // 
            // btnPowerMode
            // 
            this.btnPowerMode.AllowDrop = true;
            this.btnPowerMode.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnPowerMode.ButtonGroup = this.longButtonGroup1;
            this.btnPowerMode.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPowerMode.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPowerMode.ForeColor = System.Drawing.Color.Black;
            this.btnPowerMode.Location = new System.Drawing.Point(186, 163);
            this.btnPowerMode.Name = "btnPowerMode";
            this.btnPowerMode.Selected = false;
            this.btnPowerMode.Size = new System.Drawing.Size(487, 63);
            this.btnPowerMode.TabIndex = 19;
            this.btnPowerMode.Text = "电源模式";
            this.btnPowerMode.UseVisualStyleBackColor = true;
            this.btnPowerMode.Click += new System.EventHandler(this.btnMaintain_Click);
            // 
            // btnMaintain
            // 
            this.btnMaintain.AllowDrop = true;
            this.btnMaintain.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnMaintain.ButtonGroup = this.longButtonGroup1;
            this.btnMaintain.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMaintain.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnMaintain.ForeColor = System.Drawing.Color.Black;
            this.btnMaintain.Location = new System.Drawing.Point(186, 85);
            this.btnMaintain.Name = "btnMaintain";
            this.btnMaintain.Selected = false;
            this.btnMaintain.Size = new System.Drawing.Size(487, 63);
            this.btnMaintain.TabIndex = 22;
            this.btnMaintain.Text = "保养间隔重置";
            this.btnMaintain.UseVisualStyleBackColor = true;
            this.btnMaintain.Click += new System.EventHandler(this.btnMaintain_Click);
            // 
            // label4
            // 
            this.label4.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(345, 28);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(170, 21);
            this.label4.TabIndex = 23;
            this.label4.Text = "请选择所要执行的操作\r\n";
            // 
            // tabPageMaintain
            // 
            this.tabPageMaintain.BackColor = System.Drawing.Color.Transparent;
            this.tabPageMaintain.Controls.Add(this.tableLayoutPanel4);
            this.tabPageMaintain.Location = new System.Drawing.Point(0, 20);
            this.tabPageMaintain.Name = "tabPageMaintain";
            this.tabPageMaintain.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageMaintain.Size = new System.Drawing.Size(866, 533);
            this.tabPageMaintain.TabIndex = 1;
            this.tabPageMaintain.Text = "tabPageMaintain";
            this.tabPageMaintain.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.tableLayoutPanel4.ColumnCount = 1;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.Controls.Add(this.myTableLayoutPanel3, 0, 1);
            this.tableLayoutPanel4.Controls.Add(this.tabControlMaintain, 0, 0);
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel4.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel4.Margin = new System.Windows.Forms.Padding(8);
            this.tableLayoutPanel4.MyShowBorder = false;
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RoundCornerBottom = true;
            this.tableLayoutPanel4.RoundCornerTop = true;
            this.tableLayoutPanel4.RowCount = 2;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 64F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(860, 527);
            this.tableLayoutPanel4.TabIndex = 0;
            // 
            // myTableLayoutPanel3
            // 
            this.myTableLayoutPanel3.BackColor = System.Drawing.SystemColors.Control;
            this.myTableLayoutPanel3.ColumnCount = 2;
            this.myTableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel3.Controls.Add(this.btnMaintainExit, 0, 0);
            this.myTableLayoutPanel3.Controls.Add(this.btnMaintainNext, 1, 0);
            this.myTableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel3.Location = new System.Drawing.Point(8, 471);
            this.myTableLayoutPanel3.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel3.MyShowBorder = false;
            this.myTableLayoutPanel3.Name = "myTableLayoutPanel3";
            this.myTableLayoutPanel3.RoundCornerBottom = true;
            this.myTableLayoutPanel3.RoundCornerTop = true;
            this.myTableLayoutPanel3.RowCount = 1;
            this.myTableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel3.Size = new System.Drawing.Size(844, 48);
            this.myTableLayoutPanel3.TabIndex = 4;
            // 
            // btnMaintainExit
            // 
            this.btnMaintainExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.btnMaintainExit.FlatAppearance.BorderSize = 0;
            this.btnMaintainExit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMaintainExit.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnMaintainExit.ForeColor = System.Drawing.SystemColors.Window;
            this.btnMaintainExit.ImageIndex = 0;
            this.btnMaintainExit.ImageList = this.imageListButton;
            this.btnMaintainExit.Location = new System.Drawing.Point(3, 6);
            this.btnMaintainExit.Name = "btnMaintainExit";
            this.btnMaintainExit.Size = new System.Drawing.Size(124, 35);
            this.btnMaintainExit.TabIndex = 2;
            this.btnMaintainExit.Text = "退出";
            this.btnMaintainExit.UseVisualStyleBackColor = true;
            this.btnMaintainExit.Click += new System.EventHandler(this.btnMaintainExit_Click);
            // 
            // btnMaintainNext
            // 
            this.btnMaintainNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnMaintainNext.FlatAppearance.BorderSize = 0;
            this.btnMaintainNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMaintainNext.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnMaintainNext.ForeColor = System.Drawing.SystemColors.Window;
            this.btnMaintainNext.ImageIndex = 0;
            this.btnMaintainNext.ImageList = this.imageListButton;
            this.btnMaintainNext.Location = new System.Drawing.Point(717, 10);
            this.btnMaintainNext.Name = "btnMaintainNext";
            this.btnMaintainNext.Size = new System.Drawing.Size(124, 35);
            this.btnMaintainNext.TabIndex = 1;
            this.btnMaintainNext.Text = "下一步";
            this.btnMaintainNext.UseVisualStyleBackColor = true;
            this.btnMaintainNext.Click += new System.EventHandler(this.btnMaintainNext_Click);
            // 
            // tabControlMaintain
            // 
            this.tabControlMaintain.Controls.Add(this.tabPageMaintain1);
            this.tabControlMaintain.Controls.Add(this.tabPageMaintain2);
            this.tabControlMaintain.Controls.Add(this.tabPageMaintain3);
            this.tabControlMaintain.DisplayAdjust = new System.Windows.Forms.Padding(-4, -5, 4, 4);
            this.tabControlMaintain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlMaintain.ItemSize = new System.Drawing.Size(20, 21);
            this.tabControlMaintain.Location = new System.Drawing.Point(0, 0);
            this.tabControlMaintain.Margin = new System.Windows.Forms.Padding(0);
            this.tabControlMaintain.Name = "tabControlMaintain";
            this.tabControlMaintain.SelectedIndex = 0;
            this.tabControlMaintain.Size = new System.Drawing.Size(860, 463);
            this.tabControlMaintain.TabIndex = 3;
            // 
            // tabPageMaintain1
            // 
            this.tabPageMaintain1.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageMaintain1.Controls.Add(this.myTableLayoutPanel1);
            this.tabPageMaintain1.Location = new System.Drawing.Point(0, 20);
            this.tabPageMaintain1.Name = "tabPageMaintain1";
            this.tabPageMaintain1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageMaintain1.Size = new System.Drawing.Size(860, 443);
            this.tabPageMaintain1.TabIndex = 0;
            this.tabPageMaintain1.Text = "tabPageMaintain1";
            // 
            // myTableLayoutPanel1
            // 
            this.myTableLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel1.ColumnCount = 1;
            this.myTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel1.Controls.Add(this.myTableLayoutPanel2, 0, 0);
            this.myTableLayoutPanel1.Controls.Add(this.labelMaintain1, 0, 1);
            this.myTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel1.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel1.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel1.MyShowBorder = true;
            this.myTableLayoutPanel1.Name = "myTableLayoutPanel1";
            this.myTableLayoutPanel1.RoundCornerBottom = true;
            this.myTableLayoutPanel1.RoundCornerTop = true;
            this.myTableLayoutPanel1.RowCount = 2;
            this.myTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            this.myTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel1.Size = new System.Drawing.Size(854, 437);
            this.myTableLayoutPanel1.TabIndex = 9;
            // 
            // myTableLayoutPanel2
            // 
            this.myTableLayoutPanel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.myTableLayoutPanel2.ColumnCount = 1;
            this.myTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.myTableLayoutPanel2.Controls.Add(this.label13, 0, 0);
            this.myTableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.myTableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.myTableLayoutPanel2.MyShowBorder = false;
            this.myTableLayoutPanel2.Name = "myTableLayoutPanel2";
            this.myTableLayoutPanel2.RoundCornerBottom = false;
            this.myTableLayoutPanel2.RoundCornerTop = true;
            this.myTableLayoutPanel2.RowCount = 1;
            this.myTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            this.myTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            this.myTableLayoutPanel2.Size = new System.Drawing.Size(854, 21);
            this.myTableLayoutPanel2.TabIndex = 1;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.BackColor = System.Drawing.Color.Transparent;
            this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label13.ForeColor = System.Drawing.Color.White;
            this.label13.Location = new System.Drawing.Point(3, 1);
            this.label13.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(41, 20);
            this.label13.TabIndex = 2;
            this.label13.Text = "保养";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelMaintain1
            // 
            this.labelMaintain1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelMaintain1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelMaintain1.Location = new System.Drawing.Point(155, 115);
            this.labelMaintain1.Name = "labelMaintain1";
            this.labelMaintain1.Size = new System.Drawing.Size(543, 227);
            this.labelMaintain1.TabIndex = 2;
            this.labelMaintain1.Text = "保养里程重置失败，原因为：";
            this.labelMaintain1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tabPageMaintain2
            // 
            this.tabPageMaintain2.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageMaintain2.Controls.Add(this.myTableLayoutPanel22);
            this.tabPageMaintain2.Location = new System.Drawing.Point(0, 20);
            this.tabPageMaintain2.Name = "tabPageMaintain2";
            this.tabPageMaintain2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageMaintain2.Size = new System.Drawing.Size(860, 443);
            this.tabPageMaintain2.TabIndex = 1;
            this.tabPageMaintain2.Text = "tabPageMaintain2";
            // 
            // myTableLayoutPanel22
            // 
            this.myTableLayoutPanel22.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel22.ColumnCount = 1;
            this.myTableLayoutPanel22.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel22.Controls.Add(this.myTableLayoutPanel23, 0, 0);
            this.myTableLayoutPanel22.Controls.Add(this.labelMaintain2, 0, 1);
            this.myTableLayoutPanel22.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel22.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel22.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel22.MyShowBorder = true;
            this.myTableLayoutPanel22.Name = "myTableLayoutPanel22";
            this.myTableLayoutPanel22.RoundCornerBottom = true;
            this.myTableLayoutPanel22.RoundCornerTop = true;
            this.myTableLayoutPanel22.RowCount = 2;
            this.myTableLayoutPanel22.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel22.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel22.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel22.Size = new System.Drawing.Size(854, 437);
            this.myTableLayoutPanel22.TabIndex = 9;
            // 
            // myTableLayoutPanel23
            // 
            this.myTableLayoutPanel23.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.myTableLayoutPanel23.ColumnCount = 1;
            this.myTableLayoutPanel23.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.myTableLayoutPanel23.Controls.Add(this.label17, 0, 0);
            this.myTableLayoutPanel23.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel23.Location = new System.Drawing.Point(0, 0);
            this.myTableLayoutPanel23.Margin = new System.Windows.Forms.Padding(0);
            this.myTableLayoutPanel23.MyShowBorder = false;
            this.myTableLayoutPanel23.Name = "myTableLayoutPanel23";
            this.myTableLayoutPanel23.RoundCornerBottom = false;
            this.myTableLayoutPanel23.RoundCornerTop = true;
            this.myTableLayoutPanel23.RowCount = 1;
            this.myTableLayoutPanel23.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel23.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel23.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel23.Size = new System.Drawing.Size(854, 25);
            this.myTableLayoutPanel23.TabIndex = 1;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label17.ForeColor = System.Drawing.Color.White;
            this.label17.Location = new System.Drawing.Point(3, 1);
            this.label17.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(41, 20);
            this.label17.TabIndex = 2;
            this.label17.Text = "保养";
            this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelMaintain2
            // 
            this.labelMaintain2.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.labelMaintain2.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelMaintain2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelMaintain2.Location = new System.Drawing.Point(155, 117);
            this.labelMaintain2.Name = "labelMaintain2";
            this.labelMaintain2.Size = new System.Drawing.Size(543, 227);
            this.labelMaintain2.TabIndex = 2;
            this.labelMaintain2.Text = "保养里程重置失败，原因为：";
            this.labelMaintain2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tabPageMaintain3
            // 
            this.tabPageMaintain3.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageMaintain3.Controls.Add(this.myTableLayoutPanel5);
            this.tabPageMaintain3.Location = new System.Drawing.Point(0, 20);
            this.tabPageMaintain3.Name = "tabPageMaintain3";
            this.tabPageMaintain3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageMaintain3.Size = new System.Drawing.Size(860, 443);
            this.tabPageMaintain3.TabIndex = 2;
            this.tabPageMaintain3.Text = "tabPageMaintain3";
            // 
            // myTableLayoutPanel5
            // 
            this.myTableLayoutPanel5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel5.ColumnCount = 1;
            this.myTableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel5.Controls.Add(this.myTableLayoutPanel6, 0, 0);
            this.myTableLayoutPanel5.Controls.Add(this.labelMaintain3, 0, 1);
            this.myTableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel5.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel5.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel5.MyShowBorder = true;
            this.myTableLayoutPanel5.Name = "myTableLayoutPanel5";
            this.myTableLayoutPanel5.RoundCornerBottom = true;
            this.myTableLayoutPanel5.RoundCornerTop = true;
            this.myTableLayoutPanel5.RowCount = 2;
            this.myTableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel5.Size = new System.Drawing.Size(854, 437);
            this.myTableLayoutPanel5.TabIndex = 8;
            // 
            // myTableLayoutPanel6
            // 
            this.myTableLayoutPanel6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.myTableLayoutPanel6.ColumnCount = 1;
            this.myTableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.myTableLayoutPanel6.Controls.Add(this.labelMaintainTitle3, 0, 0);
            this.myTableLayoutPanel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel6.Location = new System.Drawing.Point(0, 0);
            this.myTableLayoutPanel6.Margin = new System.Windows.Forms.Padding(0);
            this.myTableLayoutPanel6.MyShowBorder = false;
            this.myTableLayoutPanel6.Name = "myTableLayoutPanel6";
            this.myTableLayoutPanel6.RoundCornerBottom = false;
            this.myTableLayoutPanel6.RoundCornerTop = true;
            this.myTableLayoutPanel6.RowCount = 1;
            this.myTableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel6.Size = new System.Drawing.Size(854, 25);
            this.myTableLayoutPanel6.TabIndex = 1;
            // 
            // labelMaintainTitle3
            // 
            this.labelMaintainTitle3.AutoSize = true;
            this.labelMaintainTitle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelMaintainTitle3.ForeColor = System.Drawing.Color.White;
            this.labelMaintainTitle3.Location = new System.Drawing.Point(3, 1);
            this.labelMaintainTitle3.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.labelMaintainTitle3.Name = "labelMaintainTitle3";
            this.labelMaintainTitle3.Size = new System.Drawing.Size(41, 20);
            this.labelMaintainTitle3.TabIndex = 2;
            this.labelMaintainTitle3.Text = "保养";
            this.labelMaintainTitle3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelMaintain3
            // 
            this.labelMaintain3.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelMaintain3.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelMaintain3.Location = new System.Drawing.Point(155, 117);
            this.labelMaintain3.Name = "labelMaintain3";
            this.labelMaintain3.Size = new System.Drawing.Size(543, 227);
            this.labelMaintain3.TabIndex = 2;
            this.labelMaintain3.Text = "保养里程重置失败，原因为：";
            this.labelMaintain3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tabPagePower
            // 
            this.tabPagePower.BackColor = System.Drawing.Color.Transparent;
            this.tabPagePower.Controls.Add(this.tableLayoutPanel5);
            this.tabPagePower.Location = new System.Drawing.Point(0, 20);
            this.tabPagePower.Name = "tabPagePower";
            this.tabPagePower.Size = new System.Drawing.Size(866, 533);
            this.tabPagePower.TabIndex = 2;
            this.tabPagePower.Text = "tabPagePower";
            this.tabPagePower.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.tableLayoutPanel5.ColumnCount = 1;
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel5.Controls.Add(this.myTableLayoutPanel24, 0, 1);
            this.tableLayoutPanel5.Controls.Add(this.tabControlPower, 0, 0);
            this.tableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel5.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel5.Margin = new System.Windows.Forms.Padding(8);
            this.tableLayoutPanel5.MyShowBorder = false;
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.RoundCornerBottom = true;
            this.tableLayoutPanel5.RoundCornerTop = true;
            this.tableLayoutPanel5.RowCount = 2;
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableLayoutPanel5.Size = new System.Drawing.Size(866, 533);
            this.tableLayoutPanel5.TabIndex = 1;
            // 
            // myTableLayoutPanel24
            // 
            this.myTableLayoutPanel24.BackColor = System.Drawing.SystemColors.Control;
            this.myTableLayoutPanel24.ColumnCount = 2;
            this.myTableLayoutPanel24.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel24.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel24.Controls.Add(this.btnPowerExit, 0, 0);
            this.myTableLayoutPanel24.Controls.Add(this.btnPowerNext, 1, 0);
            this.myTableLayoutPanel24.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel24.Location = new System.Drawing.Point(8, 481);
            this.myTableLayoutPanel24.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel24.MyShowBorder = false;
            this.myTableLayoutPanel24.Name = "myTableLayoutPanel24";
            this.myTableLayoutPanel24.RoundCornerBottom = true;
            this.myTableLayoutPanel24.RoundCornerTop = true;
            this.myTableLayoutPanel24.RowCount = 1;
            this.myTableLayoutPanel24.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel24.Size = new System.Drawing.Size(850, 44);
            this.myTableLayoutPanel24.TabIndex = 5;
            // 
            // btnPowerExit
            // 
            this.btnPowerExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.btnPowerExit.FlatAppearance.BorderSize = 0;
            this.btnPowerExit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPowerExit.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPowerExit.ImageIndex = 0;
            this.btnPowerExit.ImageList = this.imageListButton;
            this.btnPowerExit.Location = new System.Drawing.Point(3, 4);
            this.btnPowerExit.Name = "btnPowerExit";
            this.btnPowerExit.Size = new System.Drawing.Size(124, 35);
            this.btnPowerExit.TabIndex = 2;
            this.btnPowerExit.Text = "下一步";
            this.btnPowerExit.UseVisualStyleBackColor = true;
            this.btnPowerExit.Click += new System.EventHandler(this.btnPowerExit_Click);
            // 
            // btnPowerNext
            // 
            this.btnPowerNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPowerNext.FlatAppearance.BorderSize = 0;
            this.btnPowerNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPowerNext.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPowerNext.ImageIndex = 0;
            this.btnPowerNext.ImageList = this.imageListButton;
            this.btnPowerNext.Location = new System.Drawing.Point(723, 6);
            this.btnPowerNext.Name = "btnPowerNext";
            this.btnPowerNext.Size = new System.Drawing.Size(124, 35);
            this.btnPowerNext.TabIndex = 1;
            this.btnPowerNext.Text = "下一步";
            this.btnPowerNext.UseVisualStyleBackColor = true;
            this.btnPowerNext.Click += new System.EventHandler(this.btnPowerNext_Click);
            // 
            // tabControlPower
            // 
            this.tabControlPower.Controls.Add(this.tabPagePower1);
            this.tabControlPower.Controls.Add(this.tabPagePower2);
            this.tabControlPower.Controls.Add(this.tabPagePower3);
            this.tabControlPower.DisplayAdjust = new System.Windows.Forms.Padding(-4, -5, 4, 4);
            this.tabControlPower.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPower.ItemSize = new System.Drawing.Size(20, 21);
            this.tabControlPower.Location = new System.Drawing.Point(0, 0);
            this.tabControlPower.Margin = new System.Windows.Forms.Padding(0);
            this.tabControlPower.Name = "tabControlPower";
            this.tabControlPower.SelectedIndex = 0;
            this.tabControlPower.Size = new System.Drawing.Size(866, 473);
            this.tabControlPower.TabIndex = 4;
            // 
            // tabPagePower1
            // 
            this.tabPagePower1.BackColor = System.Drawing.SystemColors.Control;
            this.tabPagePower1.Controls.Add(this.myTableLayoutPanel13);
            this.tabPagePower1.Location = new System.Drawing.Point(0, 20);
            this.tabPagePower1.Name = "tabPagePower1";
            this.tabPagePower1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPagePower1.Size = new System.Drawing.Size(866, 453);
            this.tabPagePower1.TabIndex = 0;
            this.tabPagePower1.Text = "tabPagePower1";
            // 
            // myTableLayoutPanel13
            // 
            this.myTableLayoutPanel13.BackColor = System.Drawing.Color.Transparent;
            this.myTableLayoutPanel13.ColumnCount = 1;
            this.myTableLayoutPanel13.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel13.Controls.Add(this.tableLayoutPanel11, 0, 1);
            this.myTableLayoutPanel13.Controls.Add(this.myTableLayoutPanel14, 0, 0);
            this.myTableLayoutPanel13.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel13.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel13.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel13.MyShowBorder = true;
            this.myTableLayoutPanel13.Name = "myTableLayoutPanel13";
            this.myTableLayoutPanel13.RoundCornerBottom = true;
            this.myTableLayoutPanel13.RoundCornerTop = true;
            this.myTableLayoutPanel13.RowCount = 2;
            this.myTableLayoutPanel13.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel13.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel13.Size = new System.Drawing.Size(860, 447);
            this.myTableLayoutPanel13.TabIndex = 11;
            // 
            // tableLayoutPanel11
            // 
            this.tableLayoutPanel11.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.tableLayoutPanel11.ColumnCount = 3;
            this.tableLayoutPanel11.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tableLayoutPanel11.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 80F));
            this.tableLayoutPanel11.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tableLayoutPanel11.Controls.Add(this.labelPower1_1, 1, 1);
            this.tableLayoutPanel11.Controls.Add(this.labelPower1_2, 1, 2);
            this.tableLayoutPanel11.Controls.Add(this.tableLayoutPanel12, 1, 3);
            this.tableLayoutPanel11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel11.Location = new System.Drawing.Point(8, 33);
            this.tableLayoutPanel11.Margin = new System.Windows.Forms.Padding(8);
            this.tableLayoutPanel11.MyShowBorder = false;
            this.tableLayoutPanel11.Name = "tableLayoutPanel11";
            this.tableLayoutPanel11.RoundCornerBottom = true;
            this.tableLayoutPanel11.RoundCornerTop = true;
            this.tableLayoutPanel11.RowCount = 5;
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 11.11111F));
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 11.11111F));
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 44.44445F));
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tableLayoutPanel11.Size = new System.Drawing.Size(844, 406);
            this.tableLayoutPanel11.TabIndex = 13;
            // 
            // labelPower1_1
            // 
            this.labelPower1_1.AutoSize = true;
            this.labelPower1_1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelPower1_1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPower1_1.Location = new System.Drawing.Point(87, 67);
            this.labelPower1_1.Name = "labelPower1_1";
            this.labelPower1_1.Size = new System.Drawing.Size(669, 45);
            this.labelPower1_1.TabIndex = 0;
            this.labelPower1_1.Text = "该流程将完成一下内容：更改车身控制模块的电源模式。";
            this.labelPower1_1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelPower1_2
            // 
            this.labelPower1_2.AutoSize = true;
            this.labelPower1_2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelPower1_2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPower1_2.Location = new System.Drawing.Point(87, 112);
            this.labelPower1_2.Name = "labelPower1_2";
            this.labelPower1_2.Size = new System.Drawing.Size(669, 45);
            this.labelPower1_2.TabIndex = 1;
            this.labelPower1_2.Text = "请打开点火开关至运行档（位置2），确保发动机处于熄火状态";
            this.labelPower1_2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // tableLayoutPanel12
            // 
            this.tableLayoutPanel12.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.tableLayoutPanel12.ColumnCount = 2;
            this.tableLayoutPanel12.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 35F));
            this.tableLayoutPanel12.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 65F));
            this.tableLayoutPanel12.Controls.Add(this.labelCurrentMode, 1, 0);
            this.tableLayoutPanel12.Controls.Add(this.label29, 1, 1);
            this.tableLayoutPanel12.Controls.Add(this.radioButton1, 1, 2);
            this.tableLayoutPanel12.Controls.Add(this.radioButton2, 1, 3);
            this.tableLayoutPanel12.Controls.Add(this.radioButton3, 1, 4);
            this.tableLayoutPanel12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel12.Location = new System.Drawing.Point(92, 165);
            this.tableLayoutPanel12.Margin = new System.Windows.Forms.Padding(8);
            this.tableLayoutPanel12.MyShowBorder = false;
            this.tableLayoutPanel12.Name = "tableLayoutPanel12";
            this.tableLayoutPanel12.RoundCornerBottom = true;
            this.tableLayoutPanel12.RoundCornerTop = true;
            this.tableLayoutPanel12.RowCount = 5;
            this.tableLayoutPanel12.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 21.79487F));
            this.tableLayoutPanel12.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 21.15385F));
            this.tableLayoutPanel12.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 28.57143F));
            this.tableLayoutPanel12.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 28.57143F));
            this.tableLayoutPanel12.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel12.Size = new System.Drawing.Size(659, 164);
            this.tableLayoutPanel12.TabIndex = 2;
            // 
            // labelCurrentMode
            // 
            this.labelCurrentMode.AutoSize = true;
            this.labelCurrentMode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelCurrentMode.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelCurrentMode.Location = new System.Drawing.Point(233, 0);
            this.labelCurrentMode.Name = "labelCurrentMode";
            this.labelCurrentMode.Size = new System.Drawing.Size(423, 27);
            this.labelCurrentMode.TabIndex = 0;
            this.labelCurrentMode.Text = "当前模式：";
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label29.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label29.Location = new System.Drawing.Point(233, 27);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(423, 26);
            this.label29.TabIndex = 1;
            this.label29.Text = "更改模式：";
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.radioButton1.Location = new System.Drawing.Point(233, 56);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(211, 21);
            this.radioButton1.TabIndex = 2;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "MANUFACTURING(生产模式)";
            this.radioButton1.UseVisualStyleBackColor = true;
            this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.radioButton2.Location = new System.Drawing.Point(233, 91);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(169, 21);
            this.radioButton2.TabIndex = 3;
            this.radioButton2.TabStop = true;
            this.radioButton2.Text = "TRANSIT（运输模式）";
            this.radioButton2.UseVisualStyleBackColor = true;
            this.radioButton2.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // radioButton3
            // 
            this.radioButton3.AutoSize = true;
            this.radioButton3.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.radioButton3.Location = new System.Drawing.Point(233, 126);
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.Size = new System.Drawing.Size(155, 21);
            this.radioButton3.TabIndex = 4;
            this.radioButton3.TabStop = true;
            this.radioButton3.Text = "Normal（正常模式）";
            this.radioButton3.UseVisualStyleBackColor = true;
            this.radioButton3.Visible = false;
            this.radioButton3.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // myTableLayoutPanel14
            // 
            this.myTableLayoutPanel14.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.myTableLayoutPanel14.ColumnCount = 1;
            this.myTableLayoutPanel14.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel14.Controls.Add(this.label10, 0, 0);
            this.myTableLayoutPanel14.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel14.Location = new System.Drawing.Point(0, 0);
            this.myTableLayoutPanel14.Margin = new System.Windows.Forms.Padding(0);
            this.myTableLayoutPanel14.MyShowBorder = true;
            this.myTableLayoutPanel14.Name = "myTableLayoutPanel14";
            this.myTableLayoutPanel14.RoundCornerBottom = false;
            this.myTableLayoutPanel14.RoundCornerTop = true;
            this.myTableLayoutPanel14.RowCount = 1;
            this.myTableLayoutPanel14.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel14.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel14.Size = new System.Drawing.Size(860, 25);
            this.myTableLayoutPanel14.TabIndex = 12;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label10.ForeColor = System.Drawing.Color.White;
            this.label10.Location = new System.Drawing.Point(3, 1);
            this.label10.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(73, 20);
            this.label10.TabIndex = 2;
            this.label10.Text = "电源模式";
            // 
            // tabPagePower2
            // 
            this.tabPagePower2.Controls.Add(this.myTableLayoutPanel9);
            this.tabPagePower2.Location = new System.Drawing.Point(0, 20);
            this.tabPagePower2.Name = "tabPagePower2";
            this.tabPagePower2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPagePower2.Size = new System.Drawing.Size(866, 453);
            this.tabPagePower2.TabIndex = 1;
            this.tabPagePower2.Text = "tabPagePower2";
            this.tabPagePower2.UseVisualStyleBackColor = true;
            // 
            // myTableLayoutPanel9
            // 
            this.myTableLayoutPanel9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel9.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.myTableLayoutPanel9.ColumnCount = 1;
            this.myTableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel9.Controls.Add(this.myTableLayoutPanel10, 0, 0);
            this.myTableLayoutPanel9.Controls.Add(this.labelPowerSuccessful, 0, 1);
            this.myTableLayoutPanel9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel9.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel9.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel9.MyShowBorder = true;
            this.myTableLayoutPanel9.Name = "myTableLayoutPanel9";
            this.myTableLayoutPanel9.RoundCornerBottom = true;
            this.myTableLayoutPanel9.RoundCornerTop = true;
            this.myTableLayoutPanel9.RowCount = 2;
            this.myTableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel9.Size = new System.Drawing.Size(860, 447);
            this.myTableLayoutPanel9.TabIndex = 8;
            // 
            // myTableLayoutPanel10
            // 
            this.myTableLayoutPanel10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.myTableLayoutPanel10.ColumnCount = 1;
            this.myTableLayoutPanel10.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.myTableLayoutPanel10.Controls.Add(this.label12, 0, 0);
            this.myTableLayoutPanel10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel10.Location = new System.Drawing.Point(0, 0);
            this.myTableLayoutPanel10.Margin = new System.Windows.Forms.Padding(0);
            this.myTableLayoutPanel10.MyShowBorder = true;
            this.myTableLayoutPanel10.Name = "myTableLayoutPanel10";
            this.myTableLayoutPanel10.RoundCornerBottom = false;
            this.myTableLayoutPanel10.RoundCornerTop = true;
            this.myTableLayoutPanel10.RowCount = 1;
            this.myTableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel10.Size = new System.Drawing.Size(860, 25);
            this.myTableLayoutPanel10.TabIndex = 1;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label12.ForeColor = System.Drawing.Color.White;
            this.label12.Location = new System.Drawing.Point(3, 1);
            this.label12.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(73, 20);
            this.label12.TabIndex = 2;
            this.label12.Text = "电源模式";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelPowerSuccessful
            // 
            this.labelPowerSuccessful.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelPowerSuccessful.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPowerSuccessful.Location = new System.Drawing.Point(57, 172);
            this.labelPowerSuccessful.Name = "labelPowerSuccessful";
            this.labelPowerSuccessful.Size = new System.Drawing.Size(745, 128);
            this.labelPowerSuccessful.TabIndex = 2;
            this.labelPowerSuccessful.Text = "电源模式更改成功，更改后的模式是：...";
            this.labelPowerSuccessful.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tabPagePower3
            // 
            this.tabPagePower3.Controls.Add(this.myTableLayoutPanel11);
            this.tabPagePower3.Location = new System.Drawing.Point(0, 20);
            this.tabPagePower3.Name = "tabPagePower3";
            this.tabPagePower3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPagePower3.Size = new System.Drawing.Size(866, 453);
            this.tabPagePower3.TabIndex = 2;
            this.tabPagePower3.Text = "tabPagePower3";
            this.tabPagePower3.UseVisualStyleBackColor = true;
            // 
            // myTableLayoutPanel11
            // 
            this.myTableLayoutPanel11.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel11.ColumnCount = 1;
            this.myTableLayoutPanel11.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel11.Controls.Add(this.myTableLayoutPanel12, 0, 0);
            this.myTableLayoutPanel11.Controls.Add(this.labelPowerFailed, 0, 1);
            this.myTableLayoutPanel11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel11.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel11.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel11.MyShowBorder = true;
            this.myTableLayoutPanel11.Name = "myTableLayoutPanel11";
            this.myTableLayoutPanel11.RoundCornerBottom = true;
            this.myTableLayoutPanel11.RoundCornerTop = true;
            this.myTableLayoutPanel11.RowCount = 2;
            this.myTableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel11.Size = new System.Drawing.Size(860, 447);
            this.myTableLayoutPanel11.TabIndex = 9;
            // 
            // myTableLayoutPanel12
            // 
            this.myTableLayoutPanel12.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.myTableLayoutPanel12.ColumnCount = 1;
            this.myTableLayoutPanel12.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.myTableLayoutPanel12.Controls.Add(this.label15, 0, 0);
            this.myTableLayoutPanel12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel12.Location = new System.Drawing.Point(0, 0);
            this.myTableLayoutPanel12.Margin = new System.Windows.Forms.Padding(0);
            this.myTableLayoutPanel12.MyShowBorder = true;
            this.myTableLayoutPanel12.Name = "myTableLayoutPanel12";
            this.myTableLayoutPanel12.RoundCornerBottom = false;
            this.myTableLayoutPanel12.RoundCornerTop = true;
            this.myTableLayoutPanel12.RowCount = 1;
            this.myTableLayoutPanel12.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel12.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel12.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel12.Size = new System.Drawing.Size(860, 25);
            this.myTableLayoutPanel12.TabIndex = 1;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label15.ForeColor = System.Drawing.Color.White;
            this.label15.Location = new System.Drawing.Point(3, 1);
            this.label15.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(73, 20);
            this.label15.TabIndex = 2;
            this.label15.Text = "电源模式";
            this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelPowerFailed
            // 
            this.labelPowerFailed.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelPowerFailed.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPowerFailed.Location = new System.Drawing.Point(158, 122);
            this.labelPowerFailed.Name = "labelPowerFailed";
            this.labelPowerFailed.Size = new System.Drawing.Size(543, 227);
            this.labelPowerFailed.TabIndex = 2;
            this.labelPowerFailed.Text = "模式更改失败，原因为：";
            this.labelPowerFailed.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tabPageDTC
            // 
            this.tabPageDTC.Controls.Add(this.tableLayoutPanel6);
            this.tabPageDTC.Location = new System.Drawing.Point(0, 20);
            this.tabPageDTC.Name = "tabPageDTC";
            this.tabPageDTC.Size = new System.Drawing.Size(866, 533);
            this.tabPageDTC.TabIndex = 3;
            this.tabPageDTC.Text = "tabPageDTC";
            this.tabPageDTC.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel6
            // 
            this.tableLayoutPanel6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.tableLayoutPanel6.ColumnCount = 1;
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel6.Controls.Add(this.myTableLayoutPanel25, 0, 1);
            this.tableLayoutPanel6.Controls.Add(this.tabControlDTC, 0, 0);
            this.tableLayoutPanel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel6.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel6.Margin = new System.Windows.Forms.Padding(8);
            this.tableLayoutPanel6.MyShowBorder = false;
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            this.tableLayoutPanel6.RoundCornerBottom = true;
            this.tableLayoutPanel6.RoundCornerTop = true;
            this.tableLayoutPanel6.RowCount = 2;
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableLayoutPanel6.Size = new System.Drawing.Size(866, 533);
            this.tableLayoutPanel6.TabIndex = 1;
            // 
            // myTableLayoutPanel25
            // 
            this.myTableLayoutPanel25.BackColor = System.Drawing.SystemColors.Control;
            this.myTableLayoutPanel25.ColumnCount = 2;
            this.myTableLayoutPanel25.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel25.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel25.Controls.Add(this.btnDTCExit, 0, 0);
            this.myTableLayoutPanel25.Controls.Add(this.btnDTCNext, 1, 0);
            this.myTableLayoutPanel25.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel25.Location = new System.Drawing.Point(8, 481);
            this.myTableLayoutPanel25.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel25.MyShowBorder = false;
            this.myTableLayoutPanel25.Name = "myTableLayoutPanel25";
            this.myTableLayoutPanel25.RoundCornerBottom = true;
            this.myTableLayoutPanel25.RoundCornerTop = true;
            this.myTableLayoutPanel25.RowCount = 1;
            this.myTableLayoutPanel25.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel25.Size = new System.Drawing.Size(850, 44);
            this.myTableLayoutPanel25.TabIndex = 6;
            // 
            // btnDTCExit
            // 
            this.btnDTCExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.btnDTCExit.FlatAppearance.BorderSize = 0;
            this.btnDTCExit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDTCExit.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDTCExit.ImageIndex = 0;
            this.btnDTCExit.ImageList = this.imageListButton;
            this.btnDTCExit.Location = new System.Drawing.Point(3, 4);
            this.btnDTCExit.Name = "btnDTCExit";
            this.btnDTCExit.Size = new System.Drawing.Size(124, 35);
            this.btnDTCExit.TabIndex = 2;
            this.btnDTCExit.Text = "下一步";
            this.btnDTCExit.UseVisualStyleBackColor = true;
            this.btnDTCExit.Click += new System.EventHandler(this.btnDTCExit_Click);
            // 
            // btnDTCNext
            // 
            this.btnDTCNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDTCNext.FlatAppearance.BorderSize = 0;
            this.btnDTCNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDTCNext.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDTCNext.ImageIndex = 0;
            this.btnDTCNext.ImageList = this.imageListButton;
            this.btnDTCNext.Location = new System.Drawing.Point(723, 6);
            this.btnDTCNext.Name = "btnDTCNext";
            this.btnDTCNext.Size = new System.Drawing.Size(124, 35);
            this.btnDTCNext.TabIndex = 1;
            this.btnDTCNext.Text = "下一步";
            this.btnDTCNext.UseVisualStyleBackColor = true;
            this.btnDTCNext.Click += new System.EventHandler(this.btnDTCNext_Click);
            // 
            // tabControlDTC
            // 
            this.tabControlDTC.Controls.Add(this.tabPageDTC1);
            this.tabControlDTC.Controls.Add(this.tabPageDTC2);
            this.tabControlDTC.Controls.Add(this.tabPageDTC3);
            this.tabControlDTC.DisplayAdjust = new System.Windows.Forms.Padding(-4, -5, 4, 4);
            this.tabControlDTC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlDTC.ItemSize = new System.Drawing.Size(20, 21);
            this.tabControlDTC.Location = new System.Drawing.Point(0, 0);
            this.tabControlDTC.Margin = new System.Windows.Forms.Padding(0);
            this.tabControlDTC.Name = "tabControlDTC";
            this.tabControlDTC.SelectedIndex = 0;
            this.tabControlDTC.Size = new System.Drawing.Size(866, 473);
            this.tabControlDTC.TabIndex = 4;
            // 
            // tabPageDTC1
            // 
            this.tabPageDTC1.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageDTC1.Controls.Add(this.myTableLayoutPanel15);
            this.tabPageDTC1.Location = new System.Drawing.Point(0, 20);
            this.tabPageDTC1.Name = "tabPageDTC1";
            this.tabPageDTC1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageDTC1.Size = new System.Drawing.Size(866, 453);
            this.tabPageDTC1.TabIndex = 0;
            this.tabPageDTC1.Text = "tabPageDTC1";
            // 
            // myTableLayoutPanel15
            // 
            this.myTableLayoutPanel15.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel15.ColumnCount = 1;
            this.myTableLayoutPanel15.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel15.Controls.Add(this.myTableLayoutPanel16, 0, 0);
            this.myTableLayoutPanel15.Controls.Add(this.labelDTC1, 0, 1);
            this.myTableLayoutPanel15.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel15.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel15.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel15.MyShowBorder = true;
            this.myTableLayoutPanel15.Name = "myTableLayoutPanel15";
            this.myTableLayoutPanel15.RoundCornerBottom = true;
            this.myTableLayoutPanel15.RoundCornerTop = true;
            this.myTableLayoutPanel15.RowCount = 2;
            this.myTableLayoutPanel15.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel15.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel15.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel15.Size = new System.Drawing.Size(860, 447);
            this.myTableLayoutPanel15.TabIndex = 8;
            // 
            // myTableLayoutPanel16
            // 
            this.myTableLayoutPanel16.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.myTableLayoutPanel16.ColumnCount = 1;
            this.myTableLayoutPanel16.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.myTableLayoutPanel16.Controls.Add(this.label19, 0, 0);
            this.myTableLayoutPanel16.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel16.Location = new System.Drawing.Point(0, 0);
            this.myTableLayoutPanel16.Margin = new System.Windows.Forms.Padding(0);
            this.myTableLayoutPanel16.MyShowBorder = true;
            this.myTableLayoutPanel16.Name = "myTableLayoutPanel16";
            this.myTableLayoutPanel16.RoundCornerBottom = false;
            this.myTableLayoutPanel16.RoundCornerTop = true;
            this.myTableLayoutPanel16.RowCount = 1;
            this.myTableLayoutPanel16.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel16.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel16.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel16.Size = new System.Drawing.Size(860, 25);
            this.myTableLayoutPanel16.TabIndex = 1;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label19.ForeColor = System.Drawing.Color.White;
            this.label19.Location = new System.Drawing.Point(3, 1);
            this.label19.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(89, 20);
            this.label19.TabIndex = 2;
            this.label19.Text = "故障码删除";
            this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelDTC1
            // 
            this.labelDTC1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelDTC1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelDTC1.Location = new System.Drawing.Point(57, 172);
            this.labelDTC1.Name = "labelDTC1";
            this.labelDTC1.Size = new System.Drawing.Size(745, 128);
            this.labelDTC1.TabIndex = 2;
            this.labelDTC1.Text = "该功能将逐个删除全车所有控制器中存在的故障码";
            this.labelDTC1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tabPageDTC2
            // 
            this.tabPageDTC2.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageDTC2.Controls.Add(this.myTableLayoutPanel17);
            this.tabPageDTC2.Location = new System.Drawing.Point(0, 20);
            this.tabPageDTC2.Name = "tabPageDTC2";
            this.tabPageDTC2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageDTC2.Size = new System.Drawing.Size(866, 453);
            this.tabPageDTC2.TabIndex = 1;
            this.tabPageDTC2.Text = "tabPageDTC2";
            // 
            // myTableLayoutPanel17
            // 
            this.myTableLayoutPanel17.BackColor = System.Drawing.Color.Transparent;
            this.myTableLayoutPanel17.ColumnCount = 1;
            this.myTableLayoutPanel17.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel17.Controls.Add(this.myTableLayoutPanel18, 0, 0);
            this.myTableLayoutPanel17.Controls.Add(this.tableLayoutPanel10, 0, 1);
            this.myTableLayoutPanel17.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel17.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel17.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel17.MyShowBorder = true;
            this.myTableLayoutPanel17.Name = "myTableLayoutPanel17";
            this.myTableLayoutPanel17.RoundCornerBottom = true;
            this.myTableLayoutPanel17.RoundCornerTop = true;
            this.myTableLayoutPanel17.RowCount = 2;
            this.myTableLayoutPanel17.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel17.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel17.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel17.Size = new System.Drawing.Size(860, 447);
            this.myTableLayoutPanel17.TabIndex = 9;
            // 
            // myTableLayoutPanel18
            // 
            this.myTableLayoutPanel18.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.myTableLayoutPanel18.ColumnCount = 1;
            this.myTableLayoutPanel18.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.myTableLayoutPanel18.Controls.Add(this.label22, 0, 0);
            this.myTableLayoutPanel18.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel18.Location = new System.Drawing.Point(0, 0);
            this.myTableLayoutPanel18.Margin = new System.Windows.Forms.Padding(0);
            this.myTableLayoutPanel18.MyShowBorder = true;
            this.myTableLayoutPanel18.Name = "myTableLayoutPanel18";
            this.myTableLayoutPanel18.RoundCornerBottom = false;
            this.myTableLayoutPanel18.RoundCornerTop = true;
            this.myTableLayoutPanel18.RowCount = 1;
            this.myTableLayoutPanel18.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel18.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel18.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel18.Size = new System.Drawing.Size(860, 25);
            this.myTableLayoutPanel18.TabIndex = 1;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label22.ForeColor = System.Drawing.Color.White;
            this.label22.Location = new System.Drawing.Point(3, 1);
            this.label22.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(89, 20);
            this.label22.TabIndex = 2;
            this.label22.Text = "故障码删除";
            this.label22.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tableLayoutPanel10
            // 
            this.tableLayoutPanel10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.tableLayoutPanel10.ColumnCount = 1;
            this.tableLayoutPanel10.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel10.Controls.Add(this.label23, 0, 0);
            this.tableLayoutPanel10.Controls.Add(this.labelDTCCount, 0, 2);
            this.tableLayoutPanel10.Controls.Add(this.myTableLayoutPanel26, 0, 1);
            this.tableLayoutPanel10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel10.Location = new System.Drawing.Point(0, 25);
            this.tableLayoutPanel10.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel10.MyShowBorder = false;
            this.tableLayoutPanel10.Name = "tableLayoutPanel10";
            this.tableLayoutPanel10.RoundCornerBottom = true;
            this.tableLayoutPanel10.RoundCornerTop = true;
            this.tableLayoutPanel10.RowCount = 3;
            this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel10.Size = new System.Drawing.Size(860, 422);
            this.tableLayoutPanel10.TabIndex = 2;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label23.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.label23.ForeColor = System.Drawing.Color.Red;
            this.label23.Location = new System.Drawing.Point(2, 2);
            this.label23.Margin = new System.Windows.Forms.Padding(2);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(856, 46);
            this.label23.TabIndex = 0;
            this.label23.Text = "故障码清除完毕";
            this.label23.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelDTCCount
            // 
            this.labelDTCCount.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.labelDTCCount.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelDTCCount.Location = new System.Drawing.Point(620, 391);
            this.labelDTCCount.Name = "labelDTCCount";
            this.labelDTCCount.Size = new System.Drawing.Size(237, 21);
            this.labelDTCCount.TabIndex = 3;
            this.labelDTCCount.Text = "故障码总数：——";
            // 
            // myTableLayoutPanel26
            // 
            this.myTableLayoutPanel26.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel26.ColumnCount = 1;
            this.myTableLayoutPanel26.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel26.Controls.Add(this.myTableLayoutPanelDTC, 0, 0);
            this.myTableLayoutPanel26.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel26.Location = new System.Drawing.Point(8, 58);
            this.myTableLayoutPanel26.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel26.MyShowBorder = false;
            this.myTableLayoutPanel26.Name = "myTableLayoutPanel26";
            this.myTableLayoutPanel26.RoundCornerBottom = true;
            this.myTableLayoutPanel26.RoundCornerTop = true;
            this.myTableLayoutPanel26.RowCount = 1;
            this.myTableLayoutPanel26.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel26.Size = new System.Drawing.Size(844, 316);
            this.myTableLayoutPanel26.TabIndex = 4;
            // 
            // myTableLayoutPanelDTC
            // 
            this.myTableLayoutPanelDTC.AutoScroll = true;
            this.myTableLayoutPanelDTC.AutoSize = true;
            this.myTableLayoutPanelDTC.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanelDTC.ColumnCount = 1;
            this.myTableLayoutPanelDTC.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50.31446F));
            this.myTableLayoutPanelDTC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanelDTC.ExcessContextDisplay = VDS.Ctrls.ExcessContextDisplay.Ellipsis;
            this.myTableLayoutPanelDTC.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.myTableLayoutPanelDTC.LastMultiIndex = -1;
            this.myTableLayoutPanelDTC.Location = new System.Drawing.Point(1, 0);
            this.myTableLayoutPanelDTC.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this.myTableLayoutPanelDTC.MultiSelectEnable = false;
            this.myTableLayoutPanelDTC.MyBackColorEvenRow = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanelDTC.MyBackColorHeader = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanelDTC.MyBackColorOddRow = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanelDTC.MyBackColorSelected = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanelDTC.MyRowHeight = 25;
            this.myTableLayoutPanelDTC.MyShowBorder = false;
            this.myTableLayoutPanelDTC.MyShowHeader = false;
            this.myTableLayoutPanelDTC.MyShowSeperator = false;
            this.myTableLayoutPanelDTC.Name = "myTableLayoutPanelDTC";
            this.myTableLayoutPanelDTC.Padding = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this.myTableLayoutPanelDTC.RoundCornerBottom = false;
            this.myTableLayoutPanelDTC.RoundCornerTop = false;
            this.myTableLayoutPanelDTC.RowCount = 13;
            this.myTableLayoutPanelDTC.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanelDTC.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanelDTC.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanelDTC.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanelDTC.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanelDTC.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanelDTC.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanelDTC.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanelDTC.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanelDTC.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanelDTC.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanelDTC.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanelDTC.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanelDTC.SelectedIndex = -1;
            this.myTableLayoutPanelDTC.SelectedIndexs = null;
            this.myTableLayoutPanelDTC.SelectEnable = false;
            this.myTableLayoutPanelDTC.Size = new System.Drawing.Size(842, 316);
            this.myTableLayoutPanelDTC.TabIndex = 2;
            // 
            // tabPageDTC3
            // 
            this.tabPageDTC3.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageDTC3.Controls.Add(this.myTableLayoutPanel19);
            this.tabPageDTC3.Location = new System.Drawing.Point(0, 20);
            this.tabPageDTC3.Name = "tabPageDTC3";
            this.tabPageDTC3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageDTC3.Size = new System.Drawing.Size(866, 453);
            this.tabPageDTC3.TabIndex = 2;
            this.tabPageDTC3.Text = "tabPageDTC3";
            // 
            // myTableLayoutPanel19
            // 
            this.myTableLayoutPanel19.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel19.ColumnCount = 1;
            this.myTableLayoutPanel19.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel19.Controls.Add(this.myTableLayoutPanel20, 0, 0);
            this.myTableLayoutPanel19.Controls.Add(this.labelDTCFailed, 0, 1);
            this.myTableLayoutPanel19.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel19.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel19.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel19.MyShowBorder = true;
            this.myTableLayoutPanel19.Name = "myTableLayoutPanel19";
            this.myTableLayoutPanel19.RoundCornerBottom = true;
            this.myTableLayoutPanel19.RoundCornerTop = true;
            this.myTableLayoutPanel19.RowCount = 2;
            this.myTableLayoutPanel19.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel19.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel19.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel19.Size = new System.Drawing.Size(860, 447);
            this.myTableLayoutPanel19.TabIndex = 9;
            // 
            // myTableLayoutPanel20
            // 
            this.myTableLayoutPanel20.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.myTableLayoutPanel20.ColumnCount = 1;
            this.myTableLayoutPanel20.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.myTableLayoutPanel20.Controls.Add(this.label25, 0, 0);
            this.myTableLayoutPanel20.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel20.Location = new System.Drawing.Point(0, 0);
            this.myTableLayoutPanel20.Margin = new System.Windows.Forms.Padding(0);
            this.myTableLayoutPanel20.MyShowBorder = true;
            this.myTableLayoutPanel20.Name = "myTableLayoutPanel20";
            this.myTableLayoutPanel20.RoundCornerBottom = false;
            this.myTableLayoutPanel20.RoundCornerTop = true;
            this.myTableLayoutPanel20.RowCount = 1;
            this.myTableLayoutPanel20.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel20.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel20.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel20.Size = new System.Drawing.Size(860, 25);
            this.myTableLayoutPanel20.TabIndex = 1;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label25.ForeColor = System.Drawing.Color.White;
            this.label25.Location = new System.Drawing.Point(3, 1);
            this.label25.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(89, 20);
            this.label25.TabIndex = 2;
            this.label25.Text = "故障码删除";
            this.label25.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelDTCFailed
            // 
            this.labelDTCFailed.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelDTCFailed.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelDTCFailed.Location = new System.Drawing.Point(57, 143);
            this.labelDTCFailed.Name = "labelDTCFailed";
            this.labelDTCFailed.Size = new System.Drawing.Size(745, 186);
            this.labelDTCFailed.TabIndex = 2;
            this.labelDTCFailed.Text = "故障码清除失败，原因为：";
            this.labelDTCFailed.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tabPageIPKSM
            // 
            this.tabPageIPKSM.Controls.Add(this.myTableLayoutPanel34);
            this.tabPageIPKSM.Location = new System.Drawing.Point(0, 20);
            this.tabPageIPKSM.Name = "tabPageIPKSM";
            this.tabPageIPKSM.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageIPKSM.Size = new System.Drawing.Size(866, 533);
            this.tabPageIPKSM.TabIndex = 4;
            this.tabPageIPKSM.Text = "tabPageIPKSM";
            this.tabPageIPKSM.UseVisualStyleBackColor = true;
            // 
            // myTableLayoutPanel34
            // 
            this.myTableLayoutPanel34.BackColor = System.Drawing.SystemColors.Control;
            this.myTableLayoutPanel34.ColumnCount = 1;
            this.myTableLayoutPanel34.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel34.Controls.Add(this.myTabControl3, 0, 0);
            this.myTableLayoutPanel34.Controls.Add(this.myTableLayoutPanel33, 0, 1);
            this.myTableLayoutPanel34.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel34.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel34.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel34.MyShowBorder = false;
            this.myTableLayoutPanel34.Name = "myTableLayoutPanel34";
            this.myTableLayoutPanel34.RoundCornerBottom = false;
            this.myTableLayoutPanel34.RoundCornerTop = false;
            this.myTableLayoutPanel34.RowCount = 2;
            this.myTableLayoutPanel34.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel34.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.myTableLayoutPanel34.Size = new System.Drawing.Size(860, 527);
            this.myTableLayoutPanel34.TabIndex = 1;
            // 
            // myTabControl3
            // 
            this.myTabControl3.Controls.Add(this.tabPageMileage1);
            this.myTabControl3.Controls.Add(this.tabPageMileage2);
            this.myTabControl3.Controls.Add(this.tabPageMileage3);
            this.myTabControl3.DisplayAdjust = new System.Windows.Forms.Padding(-4, -5, 4, 4);
            this.myTabControl3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTabControl3.ItemSize = new System.Drawing.Size(0, 20);
            this.myTabControl3.Location = new System.Drawing.Point(0, 0);
            this.myTabControl3.Margin = new System.Windows.Forms.Padding(0);
            this.myTabControl3.Name = "myTabControl3";
            this.myTabControl3.SelectedIndex = 0;
            this.myTabControl3.Size = new System.Drawing.Size(860, 467);
            this.myTabControl3.TabIndex = 2;
            // 
            // tabPageMileage1
            // 
            this.tabPageMileage1.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageMileage1.Controls.Add(this.myTableLayoutPanel27);
            this.tabPageMileage1.Location = new System.Drawing.Point(0, 19);
            this.tabPageMileage1.Name = "tabPageMileage1";
            this.tabPageMileage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageMileage1.Size = new System.Drawing.Size(860, 448);
            this.tabPageMileage1.TabIndex = 0;
            this.tabPageMileage1.Text = "欢迎界面";
            // 
            // myTableLayoutPanel27
            // 
            this.myTableLayoutPanel27.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel27.ColumnCount = 1;
            this.myTableLayoutPanel27.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel27.Controls.Add(this.label20, 0, 0);
            this.myTableLayoutPanel27.Controls.Add(this.myTableLayoutPanel28, 0, 2);
            this.myTableLayoutPanel27.Controls.Add(this.label36, 0, 1);
            this.myTableLayoutPanel27.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel27.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel27.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel27.MyShowBorder = true;
            this.myTableLayoutPanel27.Name = "myTableLayoutPanel27";
            this.myTableLayoutPanel27.RoundCornerBottom = true;
            this.myTableLayoutPanel27.RoundCornerTop = true;
            this.myTableLayoutPanel27.RowCount = 3;
            this.myTableLayoutPanel27.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel27.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.myTableLayoutPanel27.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel27.Size = new System.Drawing.Size(854, 442);
            this.myTableLayoutPanel27.TabIndex = 0;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.label20.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label20.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label20.ForeColor = System.Drawing.SystemColors.Window;
            this.label20.Location = new System.Drawing.Point(1, 1);
            this.label20.Margin = new System.Windows.Forms.Padding(1, 1, 1, 0);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(852, 19);
            this.label20.TabIndex = 1;
            this.label20.Text = "里程偏置";
            // 
            // myTableLayoutPanel28
            // 
            this.myTableLayoutPanel28.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel28.ColumnCount = 2;
            this.myTableLayoutPanel28.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 42.3588F));
            this.myTableLayoutPanel28.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 57.6412F));
            this.myTableLayoutPanel28.Controls.Add(this.lblMielage4, 1, 2);
            this.myTableLayoutPanel28.Controls.Add(this.lblMileage3, 1, 1);
            this.myTableLayoutPanel28.Controls.Add(this.lblMileage2, 1, 0);
            this.myTableLayoutPanel28.Controls.Add(this.myTableLayoutPanel29, 1, 3);
            this.myTableLayoutPanel28.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel28.Location = new System.Drawing.Point(1, 91);
            this.myTableLayoutPanel28.Margin = new System.Windows.Forms.Padding(1);
            this.myTableLayoutPanel28.MyShowBorder = false;
            this.myTableLayoutPanel28.Name = "myTableLayoutPanel28";
            this.myTableLayoutPanel28.RoundCornerBottom = true;
            this.myTableLayoutPanel28.RoundCornerTop = true;
            this.myTableLayoutPanel28.RowCount = 5;
            this.myTableLayoutPanel28.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.myTableLayoutPanel28.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.myTableLayoutPanel28.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.myTableLayoutPanel28.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.myTableLayoutPanel28.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.myTableLayoutPanel28.Size = new System.Drawing.Size(852, 350);
            this.myTableLayoutPanel28.TabIndex = 2;
            // 
            // lblMielage4
            // 
            this.lblMielage4.AutoSize = true;
            this.lblMielage4.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblMielage4.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblMielage4.Location = new System.Drawing.Point(363, 119);
            this.lblMielage4.Margin = new System.Windows.Forms.Padding(3);
            this.lblMielage4.Name = "lblMielage4";
            this.lblMielage4.Size = new System.Drawing.Size(92, 52);
            this.lblMielage4.TabIndex = 3;
            this.lblMielage4.Text = "可偏置范围：\r\n";
            this.lblMielage4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblMileage3
            // 
            this.lblMileage3.AutoSize = true;
            this.lblMileage3.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblMileage3.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblMileage3.Location = new System.Drawing.Point(363, 61);
            this.lblMileage3.Margin = new System.Windows.Forms.Padding(3);
            this.lblMileage3.Name = "lblMileage3";
            this.lblMileage3.Size = new System.Drawing.Size(106, 52);
            this.lblMileage3.TabIndex = 2;
            this.lblMileage3.Text = "当前已偏置量：\r\n";
            this.lblMileage3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblMileage2
            // 
            this.lblMileage2.AutoSize = true;
            this.lblMileage2.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblMileage2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblMileage2.Location = new System.Drawing.Point(363, 3);
            this.lblMileage2.Margin = new System.Windows.Forms.Padding(3);
            this.lblMileage2.Name = "lblMileage2";
            this.lblMileage2.Size = new System.Drawing.Size(134, 52);
            this.lblMileage2.TabIndex = 1;
            this.lblMileage2.Text = "当前仪表显示里程：\r\n";
            this.lblMileage2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // myTableLayoutPanel29
            // 
            this.myTableLayoutPanel29.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel29.ColumnCount = 2;
            this.myTableLayoutPanel29.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.myTableLayoutPanel29.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel29.Controls.Add(this.lblMileage5, 0, 0);
            this.myTableLayoutPanel29.Controls.Add(this.txtMileage, 1, 0);
            this.myTableLayoutPanel29.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel29.Location = new System.Drawing.Point(360, 182);
            this.myTableLayoutPanel29.Margin = new System.Windows.Forms.Padding(0, 8, 8, 8);
            this.myTableLayoutPanel29.MyShowBorder = false;
            this.myTableLayoutPanel29.Name = "myTableLayoutPanel29";
            this.myTableLayoutPanel29.RoundCornerBottom = true;
            this.myTableLayoutPanel29.RoundCornerTop = true;
            this.myTableLayoutPanel29.RowCount = 1;
            this.myTableLayoutPanel29.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel29.Size = new System.Drawing.Size(484, 42);
            this.myTableLayoutPanel29.TabIndex = 4;
            // 
            // lblMileage5
            // 
            this.lblMileage5.AutoSize = true;
            this.lblMileage5.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblMileage5.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblMileage5.Location = new System.Drawing.Point(3, 3);
            this.lblMileage5.Margin = new System.Windows.Forms.Padding(3);
            this.lblMileage5.Name = "lblMileage5";
            this.lblMileage5.Size = new System.Drawing.Size(134, 36);
            this.lblMileage5.TabIndex = 1;
            this.lblMileage5.Text = "请输入目标里程数：";
            // 
            // txtMileage
            // 
            this.txtMileage.Location = new System.Drawing.Point(153, 3);
            this.txtMileage.Name = "txtMileage";
            this.txtMileage.Size = new System.Drawing.Size(184, 21);
            this.txtMileage.TabIndex = 2;
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label36.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label36.Location = new System.Drawing.Point(2, 22);
            this.label36.Margin = new System.Windows.Forms.Padding(2);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(850, 66);
            this.label36.TabIndex = 3;
            this.label36.Text = "\r\n该功能可以偏置与制造相关的行驶里程，累计最大偏置量为255KM\r\n请打开点火开关至运行档（位置2），确保发动机处于熄火状态";
            this.label36.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tabPageMileage2
            // 
            this.tabPageMileage2.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageMileage2.Controls.Add(this.myTableLayoutPanel30);
            this.tabPageMileage2.Location = new System.Drawing.Point(0, 19);
            this.tabPageMileage2.Name = "tabPageMileage2";
            this.tabPageMileage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageMileage2.Size = new System.Drawing.Size(860, 448);
            this.tabPageMileage2.TabIndex = 1;
            this.tabPageMileage2.Text = "成功界面";
            // 
            // myTableLayoutPanel30
            // 
            this.myTableLayoutPanel30.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel30.ColumnCount = 1;
            this.myTableLayoutPanel30.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel30.Controls.Add(this.label26, 0, 0);
            this.myTableLayoutPanel30.Controls.Add(this.myTableLayoutPanel50, 0, 1);
            this.myTableLayoutPanel30.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel30.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel30.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel30.MyShowBorder = true;
            this.myTableLayoutPanel30.Name = "myTableLayoutPanel30";
            this.myTableLayoutPanel30.RoundCornerBottom = true;
            this.myTableLayoutPanel30.RoundCornerTop = true;
            this.myTableLayoutPanel30.RowCount = 2;
            this.myTableLayoutPanel30.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel30.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel30.Size = new System.Drawing.Size(854, 442);
            this.myTableLayoutPanel30.TabIndex = 0;
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.label26.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label26.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label26.ForeColor = System.Drawing.SystemColors.Window;
            this.label26.Location = new System.Drawing.Point(1, 1);
            this.label26.Margin = new System.Windows.Forms.Padding(1, 1, 1, 0);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(852, 19);
            this.label26.TabIndex = 2;
            this.label26.Text = "里程偏置";
            // 
            // myTableLayoutPanel50
            // 
            this.myTableLayoutPanel50.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel50.ColumnCount = 2;
            this.myTableLayoutPanel50.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 44.04762F));
            this.myTableLayoutPanel50.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 55.95238F));
            this.myTableLayoutPanel50.Controls.Add(this.label27, 1, 0);
            this.myTableLayoutPanel50.Controls.Add(this.lblValue2, 1, 2);
            this.myTableLayoutPanel50.Controls.Add(this.label32, 0, 1);
            this.myTableLayoutPanel50.Controls.Add(this.lblValue1, 1, 1);
            this.myTableLayoutPanel50.Controls.Add(this.label34, 0, 2);
            this.myTableLayoutPanel50.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel50.Location = new System.Drawing.Point(2, 22);
            this.myTableLayoutPanel50.Margin = new System.Windows.Forms.Padding(2);
            this.myTableLayoutPanel50.MyShowBorder = false;
            this.myTableLayoutPanel50.Name = "myTableLayoutPanel50";
            this.myTableLayoutPanel50.RoundCornerBottom = true;
            this.myTableLayoutPanel50.RoundCornerTop = true;
            this.myTableLayoutPanel50.RowCount = 3;
            this.myTableLayoutPanel50.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.myTableLayoutPanel50.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 15.28239F));
            this.myTableLayoutPanel50.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 51.49502F));
            this.myTableLayoutPanel50.Size = new System.Drawing.Size(850, 418);
            this.myTableLayoutPanel50.TabIndex = 3;
            // 
            // label27
            // 
            this.label27.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label27.AutoSize = true;
            this.label27.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label27.Location = new System.Drawing.Point(377, 122);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(470, 17);
            this.label27.TabIndex = 0;
            this.label27.Text = "里程偏置成功\r\n";
            this.label27.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblValue2
            // 
            this.lblValue2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblValue2.Location = new System.Drawing.Point(377, 205);
            this.lblValue2.Margin = new System.Windows.Forms.Padding(3);
            this.lblValue2.Name = "lblValue2";
            this.lblValue2.Size = new System.Drawing.Size(324, 150);
            this.lblValue2.TabIndex = 2;
            this.lblValue2.Text = "label30";
            // 
            // label32
            // 
            this.label32.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label32.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label32.Location = new System.Drawing.Point(218, 179);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(153, 23);
            this.label32.TabIndex = 3;
            this.label32.Text = "当前仪表显示里程：";
            // 
            // lblValue1
            // 
            this.lblValue1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblValue1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblValue1.Location = new System.Drawing.Point(377, 179);
            this.lblValue1.Name = "lblValue1";
            this.lblValue1.Size = new System.Drawing.Size(324, 23);
            this.lblValue1.TabIndex = 1;
            this.lblValue1.Text = "label28";
            // 
            // label34
            // 
            this.label34.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label34.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label34.Location = new System.Drawing.Point(222, 205);
            this.label34.Margin = new System.Windows.Forms.Padding(3);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(149, 210);
            this.label34.TabIndex = 4;
            this.label34.Text = "当前已偏置量：";
            // 
            // tabPageMileage3
            // 
            this.tabPageMileage3.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageMileage3.Controls.Add(this.myTableLayoutPanel31);
            this.tabPageMileage3.Location = new System.Drawing.Point(0, 19);
            this.tabPageMileage3.Name = "tabPageMileage3";
            this.tabPageMileage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageMileage3.Size = new System.Drawing.Size(860, 448);
            this.tabPageMileage3.TabIndex = 2;
            this.tabPageMileage3.Text = "错误界面";
            // 
            // myTableLayoutPanel31
            // 
            this.myTableLayoutPanel31.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel31.ColumnCount = 1;
            this.myTableLayoutPanel31.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel31.Controls.Add(this.myTableLayoutPanel46, 0, 1);
            this.myTableLayoutPanel31.Controls.Add(this.label30, 0, 0);
            this.myTableLayoutPanel31.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel31.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel31.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel31.MyShowBorder = true;
            this.myTableLayoutPanel31.Name = "myTableLayoutPanel31";
            this.myTableLayoutPanel31.RoundCornerBottom = true;
            this.myTableLayoutPanel31.RoundCornerTop = true;
            this.myTableLayoutPanel31.RowCount = 2;
            this.myTableLayoutPanel31.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel31.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel31.Size = new System.Drawing.Size(854, 442);
            this.myTableLayoutPanel31.TabIndex = 0;
            // 
            // myTableLayoutPanel46
            // 
            this.myTableLayoutPanel46.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel46.ColumnCount = 1;
            this.myTableLayoutPanel46.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel46.Controls.Add(this.lblErrorMileage, 0, 1);
            this.myTableLayoutPanel46.Controls.Add(this.label28, 0, 0);
            this.myTableLayoutPanel46.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel46.Location = new System.Drawing.Point(2, 22);
            this.myTableLayoutPanel46.Margin = new System.Windows.Forms.Padding(2);
            this.myTableLayoutPanel46.MyShowBorder = false;
            this.myTableLayoutPanel46.Name = "myTableLayoutPanel46";
            this.myTableLayoutPanel46.RoundCornerBottom = true;
            this.myTableLayoutPanel46.RoundCornerTop = true;
            this.myTableLayoutPanel46.RowCount = 2;
            this.myTableLayoutPanel46.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel46.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel46.Size = new System.Drawing.Size(850, 418);
            this.myTableLayoutPanel46.TabIndex = 4;
            // 
            // lblErrorMileage
            // 
            this.lblErrorMileage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblErrorMileage.AutoSize = true;
            this.lblErrorMileage.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblErrorMileage.Location = new System.Drawing.Point(3, 209);
            this.lblErrorMileage.Name = "lblErrorMileage";
            this.lblErrorMileage.Size = new System.Drawing.Size(844, 17);
            this.lblErrorMileage.TabIndex = 4;
            this.lblErrorMileage.Text = "程序成功";
            this.lblErrorMileage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label28
            // 
            this.label28.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.label28.AutoSize = true;
            this.label28.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label28.Location = new System.Drawing.Point(358, 192);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(134, 17);
            this.label28.TabIndex = 3;
            this.label28.Text = "程序失败，原因为：";
            this.label28.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.label30.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label30.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label30.ForeColor = System.Drawing.SystemColors.Window;
            this.label30.Location = new System.Drawing.Point(1, 1);
            this.label30.Margin = new System.Windows.Forms.Padding(1, 1, 1, 0);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(852, 19);
            this.label30.TabIndex = 3;
            this.label30.Text = "里程偏置";
            // 
            // myTableLayoutPanel33
            // 
            this.myTableLayoutPanel33.BackColor = System.Drawing.SystemColors.Control;
            this.myTableLayoutPanel33.ColumnCount = 2;
            this.myTableLayoutPanel33.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel33.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel33.Controls.Add(this.vdsButtonMileage, 1, 0);
            this.myTableLayoutPanel33.Controls.Add(this.vdsButtonExit, 0, 0);
            this.myTableLayoutPanel33.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel33.Location = new System.Drawing.Point(8, 475);
            this.myTableLayoutPanel33.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel33.MyShowBorder = false;
            this.myTableLayoutPanel33.Name = "myTableLayoutPanel33";
            this.myTableLayoutPanel33.RoundCornerBottom = true;
            this.myTableLayoutPanel33.RoundCornerTop = true;
            this.myTableLayoutPanel33.RowCount = 1;
            this.myTableLayoutPanel33.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel33.Size = new System.Drawing.Size(844, 44);
            this.myTableLayoutPanel33.TabIndex = 1;
            // 
            // vdsButtonMileage
            // 
            this.vdsButtonMileage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vdsButtonMileage.FlatAppearance.BorderSize = 0;
            this.vdsButtonMileage.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.vdsButtonMileage.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.vdsButtonMileage.ForeColor = System.Drawing.SystemColors.ControlText;
            this.vdsButtonMileage.ImageIndex = 0;
            this.vdsButtonMileage.ImageList = this.imageListButton;
            this.vdsButtonMileage.Location = new System.Drawing.Point(717, 6);
            this.vdsButtonMileage.Name = "vdsButtonMileage";
            this.vdsButtonMileage.Size = new System.Drawing.Size(124, 35);
            this.vdsButtonMileage.TabIndex = 3;
            this.vdsButtonMileage.Text = "下一步";
            this.vdsButtonMileage.UseVisualStyleBackColor = true;
            this.vdsButtonMileage.Click += new System.EventHandler(this.vdsButtonMileage_Click);
            // 
            // vdsButtonExit
            // 
            this.vdsButtonExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vdsButtonExit.FlatAppearance.BorderSize = 0;
            this.vdsButtonExit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.vdsButtonExit.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.vdsButtonExit.ForeColor = System.Drawing.SystemColors.ControlText;
            this.vdsButtonExit.ImageIndex = 0;
            this.vdsButtonExit.ImageList = this.imageListButton;
            this.vdsButtonExit.Location = new System.Drawing.Point(3, 6);
            this.vdsButtonExit.Name = "vdsButtonExit";
            this.vdsButtonExit.Size = new System.Drawing.Size(124, 35);
            this.vdsButtonExit.TabIndex = 2;
            this.vdsButtonExit.Text = "退出";
            this.vdsButtonExit.UseVisualStyleBackColor = true;
            this.vdsButtonExit.Click += new System.EventHandler(this.vdsButtonExit_Click);
            // 
            // myTableLayoutPanel7
            // 
            this.myTableLayoutPanel7.BackColor = System.Drawing.Color.Transparent;
            this.myTableLayoutPanel7.ColumnCount = 1;
            this.myTableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel7.Controls.Add(this.myTableLayoutPanel8, 0, 0);
            this.myTableLayoutPanel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel7.Location = new System.Drawing.Point(0, 0);
            this.myTableLayoutPanel7.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel7.MyShowBorder = false;
            this.myTableLayoutPanel7.Name = "myTableLayoutPanel7";
            this.myTableLayoutPanel7.RoundCornerBottom = true;
            this.myTableLayoutPanel7.RoundCornerTop = true;
            this.myTableLayoutPanel7.RowCount = 3;
            this.myTableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel7.Size = new System.Drawing.Size(200, 100);
            this.myTableLayoutPanel7.TabIndex = 0;
            // 
            // myTableLayoutPanel8
            // 
            this.myTableLayoutPanel8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.myTableLayoutPanel8.ColumnCount = 1;
            this.myTableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.myTableLayoutPanel8.Controls.Add(this.label1, 0, 0);
            this.myTableLayoutPanel8.Controls.Add(this.label5, 0, 1);
            this.myTableLayoutPanel8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel8.Location = new System.Drawing.Point(0, 0);
            this.myTableLayoutPanel8.Margin = new System.Windows.Forms.Padding(0);
            this.myTableLayoutPanel8.MyShowBorder = false;
            this.myTableLayoutPanel8.Name = "myTableLayoutPanel8";
            this.myTableLayoutPanel8.RoundCornerBottom = false;
            this.myTableLayoutPanel8.RoundCornerTop = true;
            this.myTableLayoutPanel8.RowCount = 1;
            this.myTableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel8.Size = new System.Drawing.Size(200, 20);
            this.myTableLayoutPanel8.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(52, 1);
            this.label1.TabIndex = 0;
            this.label1.Text = "VIN号";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label5.ForeColor = System.Drawing.Color.White;
            this.label5.Location = new System.Drawing.Point(3, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(41, 20);
            this.label5.TabIndex = 1;
            this.label5.Text = "保养";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // myTableLayoutPanel4
            // 
            this.myTableLayoutPanel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.myTableLayoutPanel4.ColumnCount = 1;
            this.myTableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.myTableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel4.Location = new System.Drawing.Point(0, 0);
            this.myTableLayoutPanel4.Margin = new System.Windows.Forms.Padding(0);
            this.myTableLayoutPanel4.MyShowBorder = false;
            this.myTableLayoutPanel4.Name = "myTableLayoutPanel4";
            this.myTableLayoutPanel4.RoundCornerBottom = false;
            this.myTableLayoutPanel4.RoundCornerTop = true;
            this.myTableLayoutPanel4.RowCount = 1;
            this.myTableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel4.Size = new System.Drawing.Size(854, 25);
            this.myTableLayoutPanel4.TabIndex = 1;
            // 
            // vdsButton1
            // 
            this.vdsButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.vdsButton1.FlatAppearance.BorderSize = 0;
            this.vdsButton1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.vdsButton1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.vdsButton1.ImageIndex = 0;
            this.vdsButton1.ImageList = this.imageListButton;
            this.vdsButton1.Location = new System.Drawing.Point(3, 4);
            this.vdsButton1.Name = "vdsButton1";
            this.vdsButton1.Size = new System.Drawing.Size(124, 35);
            this.vdsButton1.TabIndex = 2;
            this.vdsButton1.Text = "下一步";
            this.vdsButton1.UseVisualStyleBackColor = true;
            // 
            // vdsButton2
            // 
            this.vdsButton2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vdsButton2.FlatAppearance.BorderSize = 0;
            this.vdsButton2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.vdsButton2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.vdsButton2.ImageIndex = 0;
            this.vdsButton2.ImageList = this.imageListButton;
            this.vdsButton2.Location = new System.Drawing.Point(709, 6);
            this.vdsButton2.Name = "vdsButton2";
            this.vdsButton2.Size = new System.Drawing.Size(124, 35);
            this.vdsButton2.TabIndex = 1;
            this.vdsButton2.Text = "下一步";
            this.vdsButton2.UseVisualStyleBackColor = true;
            // 
            // myTableTable
            // 
            this.myTableTable.AutoScroll = true;
            this.myTableTable.AutoSize = true;
            this.myTableTable.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableTable.ColumnCount = 2;
            this.myTableTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50.31446F));
            this.myTableTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableTable.ExcessContextDisplay = VDS.Ctrls.ExcessContextDisplay.Ellipsis;
            this.myTableTable.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.myTableTable.LastMultiIndex = -1;
            this.myTableTable.Location = new System.Drawing.Point(0, 0);
            this.myTableTable.Margin = new System.Windows.Forms.Padding(8);
            this.myTableTable.MultiSelectEnable = false;
            this.myTableTable.MyBackColorEvenRow = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(230)))), ((int)(((byte)(177)))));
            this.myTableTable.MyBackColorHeader = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.myTableTable.MyBackColorOddRow = System.Drawing.Color.White;
            this.myTableTable.MyBackColorSelected = System.Drawing.Color.FromArgb(((int)(((byte)(133)))), ((int)(((byte)(121)))), ((int)(((byte)(21)))));
            this.myTableTable.MyRowHeight = 25;
            this.myTableTable.MyShowBorder = true;
            this.myTableTable.MyShowHeader = false;
            this.myTableTable.MyShowSeperator = true;
            this.myTableTable.Name = "myTableTable";
            this.myTableTable.RoundCornerBottom = true;
            this.myTableTable.RoundCornerTop = true;
            this.myTableTable.RowCount = 4;
            this.myTableTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableTable.SelectedIndex = -1;
            this.myTableTable.SelectedIndexs = ((System.Collections.Generic.List<int>)(resources.GetObject("myTableTable.SelectedIndexs")));
            this.myTableTable.SelectEnable = false;
            this.myTableTable.Size = new System.Drawing.Size(200, 100);
            this.myTableTable.TabIndex = 0;
            // 
            // myTable1
            // 
            this.myTable1.AutoScroll = true;
            this.myTable1.AutoSize = true;
            this.myTable1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTable1.ColumnCount = 2;
            this.myTable1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50.31446F));
            this.myTable1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTable1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTable1.ExcessContextDisplay = VDS.Ctrls.ExcessContextDisplay.Ellipsis;
            this.myTable1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.myTable1.LastMultiIndex = -1;
            this.myTable1.Location = new System.Drawing.Point(0, 0);
            this.myTable1.Margin = new System.Windows.Forms.Padding(8);
            this.myTable1.MultiSelectEnable = false;
            this.myTable1.MyBackColorEvenRow = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(230)))), ((int)(((byte)(177)))));
            this.myTable1.MyBackColorHeader = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.myTable1.MyBackColorOddRow = System.Drawing.Color.White;
            this.myTable1.MyBackColorSelected = System.Drawing.Color.FromArgb(((int)(((byte)(133)))), ((int)(((byte)(121)))), ((int)(((byte)(21)))));
            this.myTable1.MyRowHeight = 25;
            this.myTable1.MyShowBorder = true;
            this.myTable1.MyShowHeader = false;
            this.myTable1.MyShowSeperator = true;
            this.myTable1.Name = "myTable1";
            this.myTable1.RoundCornerBottom = true;
            this.myTable1.RoundCornerTop = true;
            this.myTable1.RowCount = 4;
            this.myTable1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTable1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTable1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTable1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTable1.SelectedIndex = -1;
            this.myTable1.SelectedIndexs = ((System.Collections.Generic.List<int>)(resources.GetObject("myTable1.SelectedIndexs")));
            this.myTable1.SelectEnable = false;
            this.myTable1.Size = new System.Drawing.Size(200, 100);
            this.myTable1.TabIndex = 0;
            // 
            // myTableLayoutPanel32
            // 
            this.myTableLayoutPanel32.BackColor = System.Drawing.SystemColors.Control;
            this.myTableLayoutPanel32.ColumnCount = 2;
            this.myTableLayoutPanel32.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel32.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel32.Controls.Add(this.vdsButtonMileageNext, 1, 0);
            this.myTableLayoutPanel32.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel32.Location = new System.Drawing.Point(0, 0);
            this.myTableLayoutPanel32.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel32.MyShowBorder = true;
            this.myTableLayoutPanel32.Name = "myTableLayoutPanel32";
            this.myTableLayoutPanel32.RoundCornerBottom = true;
            this.myTableLayoutPanel32.RoundCornerTop = true;
            this.myTableLayoutPanel32.RowCount = 1;
            this.myTableLayoutPanel32.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel32.Size = new System.Drawing.Size(200, 100);
            this.myTableLayoutPanel32.TabIndex = 0;
            // 
            // vdsButtonMileageNext
            // 
            this.vdsButtonMileageNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vdsButtonMileageNext.FlatAppearance.BorderSize = 0;
            this.vdsButtonMileageNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.vdsButtonMileageNext.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.vdsButtonMileageNext.ForeColor = System.Drawing.SystemColors.ControlText;
            this.vdsButtonMileageNext.ImageIndex = 0;
            this.vdsButtonMileageNext.ImageList = this.imageListButton;
            this.vdsButtonMileageNext.Location = new System.Drawing.Point(103, 59);
            this.vdsButtonMileageNext.Name = "vdsButtonMileageNext";
            this.vdsButtonMileageNext.Size = new System.Drawing.Size(94, 38);
            this.vdsButtonMileageNext.TabIndex = 3;
            this.vdsButtonMileageNext.Text = "下一步";
            this.vdsButtonMileageNext.UseVisualStyleBackColor = true;
            // 
            // vdsButtonMileageExit
            // 
            this.vdsButtonMileageExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vdsButtonMileageExit.FlatAppearance.BorderSize = 0;
            this.vdsButtonMileageExit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.vdsButtonMileageExit.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.vdsButtonMileageExit.ForeColor = System.Drawing.SystemColors.ControlText;
            this.vdsButtonMileageExit.ImageIndex = 0;
            this.vdsButtonMileageExit.ImageList = this.imageListButton;
            this.vdsButtonMileageExit.Location = new System.Drawing.Point(3, 67);
            this.vdsButtonMileageExit.Name = "vdsButtonMileageExit";
            this.vdsButtonMileageExit.Size = new System.Drawing.Size(124, 38);
            this.vdsButtonMileageExit.TabIndex = 2;
            this.vdsButtonMileageExit.Text = "退出";
            this.vdsButtonMileageExit.UseVisualStyleBackColor = true;
            // 
            // PDI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.tabControlPDI);
            this.Name = "PDI";
            this.Size = new System.Drawing.Size(866, 553);
            this.tabControlPDI.ResumeLayout(false);
            this.tabPageStartup.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.myTableLayoutPanel21.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tabPageMaintain.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.myTableLayoutPanel3.ResumeLayout(false);
            this.tabControlMaintain.ResumeLayout(false);
            this.tabPageMaintain1.ResumeLayout(false);
            this.myTableLayoutPanel1.ResumeLayout(false);
            this.myTableLayoutPanel2.ResumeLayout(false);
            this.myTableLayoutPanel2.PerformLayout();
            this.tabPageMaintain2.ResumeLayout(false);
            this.myTableLayoutPanel22.ResumeLayout(false);
            this.myTableLayoutPanel23.ResumeLayout(false);
            this.myTableLayoutPanel23.PerformLayout();
            this.tabPageMaintain3.ResumeLayout(false);
            this.myTableLayoutPanel5.ResumeLayout(false);
            this.myTableLayoutPanel6.ResumeLayout(false);
            this.myTableLayoutPanel6.PerformLayout();
            this.tabPagePower.ResumeLayout(false);
            this.tableLayoutPanel5.ResumeLayout(false);
            this.myTableLayoutPanel24.ResumeLayout(false);
            this.tabControlPower.ResumeLayout(false);
            this.tabPagePower1.ResumeLayout(false);
            this.myTableLayoutPanel13.ResumeLayout(false);
            this.tableLayoutPanel11.ResumeLayout(false);
            this.tableLayoutPanel11.PerformLayout();
            this.tableLayoutPanel12.ResumeLayout(false);
            this.tableLayoutPanel12.PerformLayout();
            this.myTableLayoutPanel14.ResumeLayout(false);
            this.myTableLayoutPanel14.PerformLayout();
            this.tabPagePower2.ResumeLayout(false);
            this.myTableLayoutPanel9.ResumeLayout(false);
            this.myTableLayoutPanel10.ResumeLayout(false);
            this.myTableLayoutPanel10.PerformLayout();
            this.tabPagePower3.ResumeLayout(false);
            this.myTableLayoutPanel11.ResumeLayout(false);
            this.myTableLayoutPanel12.ResumeLayout(false);
            this.myTableLayoutPanel12.PerformLayout();
            this.tabPageDTC.ResumeLayout(false);
            this.tableLayoutPanel6.ResumeLayout(false);
            this.myTableLayoutPanel25.ResumeLayout(false);
            this.tabControlDTC.ResumeLayout(false);
            this.tabPageDTC1.ResumeLayout(false);
            this.myTableLayoutPanel15.ResumeLayout(false);
            this.myTableLayoutPanel16.ResumeLayout(false);
            this.myTableLayoutPanel16.PerformLayout();
            this.tabPageDTC2.ResumeLayout(false);
            this.myTableLayoutPanel17.ResumeLayout(false);
            this.myTableLayoutPanel18.ResumeLayout(false);
            this.myTableLayoutPanel18.PerformLayout();
            this.tableLayoutPanel10.ResumeLayout(false);
            this.tableLayoutPanel10.PerformLayout();
            this.myTableLayoutPanel26.ResumeLayout(false);
            this.myTableLayoutPanel26.PerformLayout();
            this.tabPageDTC3.ResumeLayout(false);
            this.myTableLayoutPanel19.ResumeLayout(false);
            this.myTableLayoutPanel20.ResumeLayout(false);
            this.myTableLayoutPanel20.PerformLayout();
            this.tabPageIPKSM.ResumeLayout(false);
            this.myTableLayoutPanel34.ResumeLayout(false);
            this.myTabControl3.ResumeLayout(false);
            this.tabPageMileage1.ResumeLayout(false);
            this.myTableLayoutPanel27.ResumeLayout(false);
            this.myTableLayoutPanel27.PerformLayout();
            this.myTableLayoutPanel28.ResumeLayout(false);
            this.myTableLayoutPanel28.PerformLayout();
            this.myTableLayoutPanel29.ResumeLayout(false);
            this.myTableLayoutPanel29.PerformLayout();
            this.tabPageMileage2.ResumeLayout(false);
            this.myTableLayoutPanel30.ResumeLayout(false);
            this.myTableLayoutPanel30.PerformLayout();
            this.myTableLayoutPanel50.ResumeLayout(false);
            this.myTableLayoutPanel50.PerformLayout();
            this.tabPageMileage3.ResumeLayout(false);
            this.myTableLayoutPanel31.ResumeLayout(false);
            this.myTableLayoutPanel31.PerformLayout();
            this.myTableLayoutPanel46.ResumeLayout(false);
            this.myTableLayoutPanel46.PerformLayout();
            this.myTableLayoutPanel33.ResumeLayout(false);
            this.myTableLayoutPanel7.ResumeLayout(false);
            this.myTableLayoutPanel8.ResumeLayout(false);
            this.myTableLayoutPanel8.PerformLayout();
            this.myTableLayoutPanel32.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
