using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VDS.Common.Forms;
using VDS.Ctrls;

namespace VDS.Pages_Shortcut
{
    public partial class StudyAdjust : BaseUserControl
    {
        /// <summary>
        /// Lays out the erase-selection, prompt and TCM display pages; prompt OK runs the exit
        /// handler.
        /// </summary>
        private void InitializeComponentPart18()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(StudyAdjust));
            this.lblAtStdyAcmltorTitle.ForeColor = Color.White;
            this.lblAtStdyAcmltorTitle.Location = new Point(3, 1);
            this.lblAtStdyAcmltorTitle.Margin = new Padding(3, 1, 3, 0);
            this.lblAtStdyAcmltorTitle.Name = "lblAtStdyAcmltorTitle";
            this.lblAtStdyAcmltorTitle.Size = new Size(201, 20);
            this.lblAtStdyAcmltorTitle.TabIndex = 2;
            this.lblAtStdyAcmltorTitle.Text = "自动变速器模块重置学习值";
            this.lblAtStdyAcmltorTitle.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // tpAtStdyDelTCMData
            // 
            this.tpAtStdyDelTCMData.BackColor = Color.Transparent;
            this.tpAtStdyDelTCMData.Controls.Add(this.tableLayoutPanel8);
            this.tpAtStdyDelTCMData.Location = new Point(0, 20);
            this.tpAtStdyDelTCMData.Name = "tpAtStdyDelTCMData";
            this.tpAtStdyDelTCMData.Padding = new Padding(3);
            this.tpAtStdyDelTCMData.Size = new Size(703, 606);
            this.tpAtStdyDelTCMData.TabIndex = 12;
            this.tpAtStdyDelTCMData.Text = "擦除TCM数据";
            this.tpAtStdyDelTCMData.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel8
            // 
            this.tableLayoutPanel8.ColumnCount = 1;
            this.tableLayoutPanel8.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel8.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel8.Controls.Add(this.myTableLayoutPanel270, 0, 1);
            this.tableLayoutPanel8.Controls.Add(this.myTableLayoutPanel269, 0, 0);
            this.tableLayoutPanel8.Dock = DockStyle.Fill;
            this.tableLayoutPanel8.Location = new Point(3, 3);
            this.tableLayoutPanel8.Margin = new Padding(0);
            this.tableLayoutPanel8.Name = "tableLayoutPanel8";
            this.tableLayoutPanel8.RowCount = 2;
            this.tableLayoutPanel8.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel8.RowStyles.Add(new RowStyle(SizeType.Absolute, 64F));
            this.tableLayoutPanel8.Size = new Size(697, 600);
            this.tableLayoutPanel8.TabIndex = 1;
            // 
            // myTableLayoutPanel270
            // 
            this.myTableLayoutPanel270.BackColor = SystemColors.Control;
            this.myTableLayoutPanel270.ColumnCount = 2;
            this.myTableLayoutPanel270.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.myTableLayoutPanel270.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.myTableLayoutPanel270.Controls.Add(this.btnAtStdyDelTCMDataExit, 0, 0);
            this.myTableLayoutPanel270.Controls.Add(this.btnAtStdyDelTCMDataNext, 1, 0);
            this.myTableLayoutPanel270.Dock = DockStyle.Fill;
            this.myTableLayoutPanel270.Location = new Point(8, 544);
            this.myTableLayoutPanel270.Margin = new Padding(8);
            this.myTableLayoutPanel270.MyShowBorder = false;
            this.myTableLayoutPanel270.Name = "myTableLayoutPanel270";
            this.myTableLayoutPanel270.RoundCornerBottom = true;
            this.myTableLayoutPanel270.RoundCornerTop = true;
            this.myTableLayoutPanel270.RowCount = 1;
            this.myTableLayoutPanel270.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.myTableLayoutPanel270.Size = new Size(681, 48);
            this.myTableLayoutPanel270.TabIndex = 11;
            // 
            // btnAtStdyDelTCMDataExit
            // 
            this.btnAtStdyDelTCMDataExit.Anchor = AnchorStyles.Left;
            this.btnAtStdyDelTCMDataExit.FlatAppearance.BorderSize = 0;
            this.btnAtStdyDelTCMDataExit.FlatStyle = FlatStyle.Flat;
            this.btnAtStdyDelTCMDataExit.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btnAtStdyDelTCMDataExit.ForeColor = SystemColors.Window;
            this.btnAtStdyDelTCMDataExit.ImageIndex = 0;
            this.btnAtStdyDelTCMDataExit.ImageList = this.imageListButton;
            this.btnAtStdyDelTCMDataExit.Location = new Point(3, 6);
            this.btnAtStdyDelTCMDataExit.Name = "btnAtStdyDelTCMDataExit";
            this.btnAtStdyDelTCMDataExit.Size = new Size(124, 35);
            this.btnAtStdyDelTCMDataExit.TabIndex = 2;
            this.btnAtStdyDelTCMDataExit.Text = "退出";
            this.btnAtStdyDelTCMDataExit.UseVisualStyleBackColor = true;
            this.btnAtStdyDelTCMDataExit.Click += new System.EventHandler(this.btnAtStdyExit_Click);
            // 
            // btnAtStdyDelTCMDataNext
            // 
            this.btnAtStdyDelTCMDataNext.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnAtStdyDelTCMDataNext.FlatAppearance.BorderSize = 0;
            this.btnAtStdyDelTCMDataNext.FlatStyle = FlatStyle.Flat;
            this.btnAtStdyDelTCMDataNext.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btnAtStdyDelTCMDataNext.ForeColor = SystemColors.Window;
            this.btnAtStdyDelTCMDataNext.ImageIndex = 0;
            this.btnAtStdyDelTCMDataNext.ImageList = this.imageListButton;
            this.btnAtStdyDelTCMDataNext.Location = new Point(554, 10);
            this.btnAtStdyDelTCMDataNext.Name = "btnAtStdyDelTCMDataNext";
            this.btnAtStdyDelTCMDataNext.Size = new Size(124, 35);
            this.btnAtStdyDelTCMDataNext.TabIndex = 1;
            this.btnAtStdyDelTCMDataNext.Text = "下一步";
            this.btnAtStdyDelTCMDataNext.UseVisualStyleBackColor = true;
            this.btnAtStdyDelTCMDataNext.Click += new System.EventHandler(this.btnAtStdyDelTCMDataNext_Click);
            // 
            // myTableLayoutPanel269
            // 
            this.myTableLayoutPanel269.BackColor = Color.FromArgb(240, 240, 212);
            this.myTableLayoutPanel269.ColumnCount = 1;
            this.myTableLayoutPanel269.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.myTableLayoutPanel269.Controls.Add(this.tableLayoutPanel9, 0, 1);
            this.myTableLayoutPanel269.Controls.Add(this.myTableLayoutPanel271, 0, 0);
            this.myTableLayoutPanel269.Dock = DockStyle.Fill;
            this.myTableLayoutPanel269.Location = new Point(0, 0);
            this.myTableLayoutPanel269.Margin = new Padding(0);
            this.myTableLayoutPanel269.MyShowBorder = true;
            this.myTableLayoutPanel269.Name = "myTableLayoutPanel269";
            this.myTableLayoutPanel269.RoundCornerBottom = true;
            this.myTableLayoutPanel269.RoundCornerTop = true;
            this.myTableLayoutPanel269.RowCount = 2;
            this.myTableLayoutPanel269.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.myTableLayoutPanel269.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.myTableLayoutPanel269.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.myTableLayoutPanel269.Size = new Size(697, 536);
            this.myTableLayoutPanel269.TabIndex = 10;
            // 
            // tableLayoutPanel9
            // 
            this.tableLayoutPanel9.ColumnCount = 2;
            this.tableLayoutPanel9.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 40F));
            this.tableLayoutPanel9.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 60F));
            this.tableLayoutPanel9.Controls.Add(this.lblAtStdyDelTCMDataSelectContent, 1, 0);
            this.tableLayoutPanel9.Controls.Add(this.rdoTCMClearClutch00, 1, 2);
            this.tableLayoutPanel9.Controls.Add(this.rdoTCMClearOilPump05, 1, 6);
            this.tableLayoutPanel9.Controls.Add(this.rdoTCMClearELectronCtrlHydraulicPrsrUnit01, 1, 3);
            this.tableLayoutPanel9.Controls.Add(this.rdoTCMClearDerailleur02, 1, 4);
            this.tableLayoutPanel9.Controls.Add(this.rdoTCMClearTransformSpeedPole03, 1, 5);
            this.tableLayoutPanel9.Controls.Add(this.rdoTCMClearAccumulator06, 1, 7);
            this.tableLayoutPanel9.Controls.Add(this.rdoTCMClearOilPumpRelay07, 1, 8);
            this.tableLayoutPanel9.Controls.Add(this.rdoTCMClearRecloser08, 1, 9);
            this.tableLayoutPanel9.Controls.Add(this.rdoTCMClearModeSwitch09, 1, 10);
            this.tableLayoutPanel9.Controls.Add(this.rdoTCMClearRstStatisticalData0A, 1, 11);
            this.tableLayoutPanel9.Controls.Add(this.rdoDelAllCount, 1, 1);
            this.tableLayoutPanel9.Dock = DockStyle.Fill;
            this.tableLayoutPanel9.Location = new Point(3, 28);
            this.tableLayoutPanel9.Name = "tableLayoutPanel9";
            this.tableLayoutPanel9.RowCount = 13;
            this.tableLayoutPanel9.RowStyles.Add(new RowStyle(SizeType.Percent, 40F));
            this.tableLayoutPanel9.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanel9.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanel9.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanel9.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanel9.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanel9.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanel9.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanel9.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanel9.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanel9.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanel9.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanel9.RowStyles.Add(new RowStyle(SizeType.Percent, 60F));
            this.tableLayoutPanel9.Size = new Size(691, 505);
            this.tableLayoutPanel9.TabIndex = 2;
            // 
            // lblAtStdyDelTCMDataSelectContent
            // 
            this.lblAtStdyDelTCMDataSelectContent.Dock = DockStyle.Fill;
            this.lblAtStdyDelTCMDataSelectContent.Location = new Point(279, 0);
            this.lblAtStdyDelTCMDataSelectContent.Name = "lblAtStdyDelTCMDataSelectContent";
            this.lblAtStdyDelTCMDataSelectContent.Size = new Size(409, 70);
            this.lblAtStdyDelTCMDataSelectContent.TabIndex = 0;
            this.lblAtStdyDelTCMDataSelectContent.Text = "请选择需要擦除的计数器组：";
            this.lblAtStdyDelTCMDataSelectContent.TextAlign = ContentAlignment.BottomLeft;
            // 
            // rdoTCMClearClutch00
            // 
            this.rdoTCMClearClutch00.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.rdoTCMClearClutch00.AutoSize = true;
            this.rdoTCMClearClutch00.Location = new Point(279, 103);
            this.rdoTCMClearClutch00.Name = "rdoTCMClearClutch00";
            this.rdoTCMClearClutch00.Size = new Size(71, 24);
            this.rdoTCMClearClutch00.TabIndex = 2;
            this.rdoTCMClearClutch00.Text = "离合器组";
            this.rdoTCMClearClutch00.UseVisualStyleBackColor = true;
            this.rdoTCMClearClutch00.CheckedChanged += new System.EventHandler(this.RdoAtStdyDelTcmData_CheckedChange);
            // 
            // rdoTCMClearOilPump05
            // 
            this.rdoTCMClearOilPump05.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.rdoTCMClearOilPump05.AutoSize = true;
            this.rdoTCMClearOilPump05.Location = new Point(279, 223);
            this.rdoTCMClearOilPump05.Name = "rdoTCMClearOilPump05";
            this.rdoTCMClearOilPump05.Size = new Size(59, 24);
            this.rdoTCMClearOilPump05.TabIndex = 6;
            this.rdoTCMClearOilPump05.Text = "油泵组";
            this.rdoTCMClearOilPump05.UseVisualStyleBackColor = true;
            this.rdoTCMClearOilPump05.CheckedChanged += new System.EventHandler(this.RdoAtStdyDelTcmData_CheckedChange);
            // 
            // rdoTCMClearELectronCtrlHydraulicPrsrUnit01
            // 
            this.rdoTCMClearELectronCtrlHydraulicPrsrUnit01.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.rdoTCMClearELectronCtrlHydraulicPrsrUnit01.AutoSize = true;
            this.rdoTCMClearELectronCtrlHydraulicPrsrUnit01.Location = new Point(279, 133);
            this.rdoTCMClearELectronCtrlHydraulicPrsrUnit01.Name = "rdoTCMClearELectronCtrlHydraulicPrsrUnit01";
            this.rdoTCMClearELectronCtrlHydraulicPrsrUnit01.Size = new Size(107, 24);
            this.rdoTCMClearELectronCtrlHydraulicPrsrUnit01.TabIndex = 3;
            this.rdoTCMClearELectronCtrlHydraulicPrsrUnit01.Text = "电控液压单元组";
            this.rdoTCMClearELectronCtrlHydraulicPrsrUnit01.UseVisualStyleBackColor = true;
            this.rdoTCMClearELectronCtrlHydraulicPrsrUnit01.CheckedChanged += new System.EventHandler(this.RdoAtStdyDelTcmData_CheckedChange);
            // 
            // rdoTCMClearDerailleur02
            // 
            this.rdoTCMClearDerailleur02.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.rdoTCMClearDerailleur02.AutoSize = true;
            this.rdoTCMClearDerailleur02.Location = new Point(279, 163);
            this.rdoTCMClearDerailleur02.Name = "rdoTCMClearDerailleur02";
            this.rdoTCMClearDerailleur02.Size = new Size(71, 24);
            this.rdoTCMClearDerailleur02.TabIndex = 4;
            this.rdoTCMClearDerailleur02.Text = "变速器组";
            this.rdoTCMClearDerailleur02.UseVisualStyleBackColor = true;
            this.rdoTCMClearDerailleur02.CheckedChanged += new System.EventHandler(this.RdoAtStdyDelTcmData_CheckedChange);
            // 
            // rdoTCMClearTransformSpeedPole03
            // 
            this.rdoTCMClearTransformSpeedPole03.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.rdoTCMClearTransformSpeedPole03.AutoSize = true;
            this.rdoTCMClearTransformSpeedPole03.Location = new Point(279, 193);
            this.rdoTCMClearTransformSpeedPole03.Name = "rdoTCMClearTransformSpeedPole03";
            this.rdoTCMClearTransformSpeedPole03.Size = new Size(71, 24);
            this.rdoTCMClearTransformSpeedPole03.TabIndex = 5;
            this.rdoTCMClearTransformSpeedPole03.Text = "换挡杆组";
            this.rdoTCMClearTransformSpeedPole03.UseVisualStyleBackColor = true;
            this.rdoTCMClearTransformSpeedPole03.CheckedChanged += new System.EventHandler(this.RdoAtStdyDelTcmData_CheckedChange);
            // 
            // rdoTCMClearAccumulator06
            // 
            this.rdoTCMClearAccumulator06.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.rdoTCMClearAccumulator06.AutoSize = true;
            this.rdoTCMClearAccumulator06.Location = new Point(279, 253);
            this.rdoTCMClearAccumulator06.Name = "rdoTCMClearAccumulator06";
            this.rdoTCMClearAccumulator06.Size = new Size(59, 24);
            this.rdoTCMClearAccumulator06.TabIndex = 7;
            this.rdoTCMClearAccumulator06.Text = "蓄能器";
            this.rdoTCMClearAccumulator06.UseVisualStyleBackColor = true;
            this.rdoTCMClearAccumulator06.CheckedChanged += new System.EventHandler(this.RdoAtStdyDelTcmData_CheckedChange);
            // 
            // rdoTCMClearOilPumpRelay07
            // 
            this.rdoTCMClearOilPumpRelay07.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.rdoTCMClearOilPumpRelay07.AutoSize = true;
            this.rdoTCMClearOilPumpRelay07.Location = new Point(279, 283);
            this.rdoTCMClearOilPumpRelay07.Name = "rdoTCMClearOilPumpRelay07";
            this.rdoTCMClearOilPumpRelay07.Size = new Size(83, 24);
            this.rdoTCMClearOilPumpRelay07.TabIndex = 8;
            this.rdoTCMClearOilPumpRelay07.Text = "油泵继电器";
            this.rdoTCMClearOilPumpRelay07.UseVisualStyleBackColor = true;
            this.rdoTCMClearOilPumpRelay07.CheckedChanged += new System.EventHandler(this.RdoAtStdyDelTcmData_CheckedChange);
            // 
            // rdoTCMClearRecloser08
            // 
            this.rdoTCMClearRecloser08.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.rdoTCMClearRecloser08.AutoSize = true;
            this.rdoTCMClearRecloser08.Location = new Point(279, 313);
            this.rdoTCMClearRecloser08.Name = "rdoTCMClearRecloser08";
            this.rdoTCMClearRecloser08.Size = new Size(71, 24);
            this.rdoTCMClearRecloser08.TabIndex = 9;
            this.rdoTCMClearRecloser08.Text = "自动开关";
            this.rdoTCMClearRecloser08.UseVisualStyleBackColor = true;
            this.rdoTCMClearRecloser08.CheckedChanged += new System.EventHandler(this.RdoAtStdyDelTcmData_CheckedChange);
            // 
            // rdoTCMClearModeSwitch09
            // 
            this.rdoTCMClearModeSwitch09.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.rdoTCMClearModeSwitch09.AutoSize = true;
            this.rdoTCMClearModeSwitch09.Location = new Point(279, 343);
            this.rdoTCMClearModeSwitch09.Name = "rdoTCMClearModeSwitch09";
            this.rdoTCMClearModeSwitch09.Size = new Size(71, 24);
            this.rdoTCMClearModeSwitch09.TabIndex = 10;
            this.rdoTCMClearModeSwitch09.Text = "模式开关";
            this.rdoTCMClearModeSwitch09.UseVisualStyleBackColor = true;
            this.rdoTCMClearModeSwitch09.CheckedChanged += new System.EventHandler(this.RdoAtStdyDelTcmData_CheckedChange);
            // 
            // rdoTCMClearRstStatisticalData0A
            // 
            this.rdoTCMClearRstStatisticalData0A.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.rdoTCMClearRstStatisticalData0A.AutoSize = true;
            this.rdoTCMClearRstStatisticalData0A.Location = new Point(279, 373);
            this.rdoTCMClearRstStatisticalData0A.Name = "rdoTCMClearRstStatisticalData0A";
            this.rdoTCMClearRstStatisticalData0A.Size = new Size(95, 24);
            this.rdoTCMClearRstStatisticalData0A.TabIndex = 11;
            this.rdoTCMClearRstStatisticalData0A.Text = "重置统计数据";
            this.rdoTCMClearRstStatisticalData0A.UseVisualStyleBackColor = true;
            this.rdoTCMClearRstStatisticalData0A.CheckedChanged += new System.EventHandler(this.RdoAtStdyDelTcmData_CheckedChange);
            // 
            // rdoDelAllCount
            // 
            this.rdoDelAllCount.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.rdoDelAllCount.AutoSize = true;
            this.rdoDelAllCount.Checked = true;
            this.rdoDelAllCount.Location = new Point(279, 73);
            this.rdoDelAllCount.Name = "rdoDelAllCount";
            this.rdoDelAllCount.Size = new Size(119, 24);
            this.rdoDelAllCount.TabIndex = 12;
            this.rdoDelAllCount.TabStop = true;
            this.rdoDelAllCount.Text = "清除全部计数器组";
            this.rdoDelAllCount.UseVisualStyleBackColor = true;
            this.rdoDelAllCount.CheckedChanged += new System.EventHandler(this.RdoAtStdyDelTcmData_CheckedChange);
            // 
            // myTableLayoutPanel271
            // 
            this.myTableLayoutPanel271.BackColor = Color.FromArgb(203, 189, 128);
            this.myTableLayoutPanel271.ColumnCount = 1;
            this.myTableLayoutPanel271.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.myTableLayoutPanel271.Controls.Add(this.lblAtStdyDelTCMDataTitle, 0, 0);
            this.myTableLayoutPanel271.Dock = DockStyle.Fill;
            this.myTableLayoutPanel271.Location = new Point(0, 0);
            this.myTableLayoutPanel271.Margin = new Padding(0);
            this.myTableLayoutPanel271.MyShowBorder = false;
            this.myTableLayoutPanel271.Name = "myTableLayoutPanel271";
            this.myTableLayoutPanel271.RoundCornerBottom = false;
            this.myTableLayoutPanel271.RoundCornerTop = true;
            this.myTableLayoutPanel271.RowCount = 1;
            this.myTableLayoutPanel271.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.myTableLayoutPanel271.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.myTableLayoutPanel271.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.myTableLayoutPanel271.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.myTableLayoutPanel271.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.myTableLayoutPanel271.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.myTableLayoutPanel271.Size = new Size(697, 25);
            this.myTableLayoutPanel271.TabIndex = 1;
            // 
            // lblAtStdyDelTCMDataTitle
            // 
            this.lblAtStdyDelTCMDataTitle.AutoSize = true;
            this.lblAtStdyDelTCMDataTitle.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.lblAtStdyDelTCMDataTitle.ForeColor = Color.White;
            this.lblAtStdyDelTCMDataTitle.Location = new Point(3, 1);
            this.lblAtStdyDelTCMDataTitle.Margin = new Padding(3, 1, 3, 0);
            this.lblAtStdyDelTCMDataTitle.Name = "lblAtStdyDelTCMDataTitle";
            this.lblAtStdyDelTCMDataTitle.Size = new Size(201, 20);
            this.lblAtStdyDelTCMDataTitle.TabIndex = 2;
            this.lblAtStdyDelTCMDataTitle.Text = "自动变速器模块重置学习值";
            this.lblAtStdyDelTCMDataTitle.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // tpAtStdyPrompt
            // 
            this.tpAtStdyPrompt.BackColor = Color.Transparent;
            this.tpAtStdyPrompt.Controls.Add(this.tableLayoutPanel17);
            this.tpAtStdyPrompt.Location = new Point(0, 20);
            this.tpAtStdyPrompt.Name = "tpAtStdyPrompt";
            this.tpAtStdyPrompt.Padding = new Padding(3);
            this.tpAtStdyPrompt.Size = new Size(703, 606);
            this.tpAtStdyPrompt.TabIndex = 13;
            this.tpAtStdyPrompt.Text = "提示";
            this.tpAtStdyPrompt.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel17
            // 
            this.tableLayoutPanel17.ColumnCount = 1;
            this.tableLayoutPanel17.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel17.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel17.Controls.Add(this.myTableLayoutPanel272, 0, 1);
            this.tableLayoutPanel17.Controls.Add(this.myTableLayoutPanel273, 0, 0);
            this.tableLayoutPanel17.Dock = DockStyle.Fill;
            this.tableLayoutPanel17.Location = new Point(3, 3);
            this.tableLayoutPanel17.Margin = new Padding(0);
            this.tableLayoutPanel17.Name = "tableLayoutPanel17";
            this.tableLayoutPanel17.RowCount = 2;
            this.tableLayoutPanel17.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel17.RowStyles.Add(new RowStyle(SizeType.Absolute, 64F));
            this.tableLayoutPanel17.Size = new Size(697, 600);
            this.tableLayoutPanel17.TabIndex = 1;
            // 
            // myTableLayoutPanel272
            // 
            this.myTableLayoutPanel272.BackColor = SystemColors.Control;
            this.myTableLayoutPanel272.ColumnCount = 2;
            this.myTableLayoutPanel272.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.myTableLayoutPanel272.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.myTableLayoutPanel272.Controls.Add(this.btnAtStdyPromptExit, 0, 0);
            this.myTableLayoutPanel272.Controls.Add(this.btnAtStdyPromptOk, 1, 0);
            this.myTableLayoutPanel272.Dock = DockStyle.Fill;
            this.myTableLayoutPanel272.Location = new Point(8, 544);
            this.myTableLayoutPanel272.Margin = new Padding(8);
            this.myTableLayoutPanel272.MyShowBorder = false;
            this.myTableLayoutPanel272.Name = "myTableLayoutPanel272";
            this.myTableLayoutPanel272.RoundCornerBottom = true;
            this.myTableLayoutPanel272.RoundCornerTop = true;
            this.myTableLayoutPanel272.RowCount = 1;
            this.myTableLayoutPanel272.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.myTableLayoutPanel272.Size = new Size(681, 48);
            this.myTableLayoutPanel272.TabIndex = 11;
            // 
            // btnAtStdyPromptExit
            // 
            this.btnAtStdyPromptExit.Anchor = AnchorStyles.Left;
            this.btnAtStdyPromptExit.FlatAppearance.BorderSize = 0;
            this.btnAtStdyPromptExit.FlatStyle = FlatStyle.Flat;
            this.btnAtStdyPromptExit.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btnAtStdyPromptExit.ForeColor = SystemColors.Window;
            this.btnAtStdyPromptExit.ImageIndex = 0;
            this.btnAtStdyPromptExit.ImageList = this.imageListButton;
            this.btnAtStdyPromptExit.Location = new Point(3, 6);
            this.btnAtStdyPromptExit.Name = "btnAtStdyPromptExit";
            this.btnAtStdyPromptExit.Size = new Size(124, 35);
            this.btnAtStdyPromptExit.TabIndex = 2;
            this.btnAtStdyPromptExit.Text = "退出";
            this.btnAtStdyPromptExit.UseVisualStyleBackColor = true;
            this.btnAtStdyPromptExit.Click += new System.EventHandler(this.btnAtStdyExit_Click);
            // 
            // btnAtStdyPromptOk
            // 
            this.btnAtStdyPromptOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnAtStdyPromptOk.FlatAppearance.BorderSize = 0;
            this.btnAtStdyPromptOk.FlatStyle = FlatStyle.Flat;
            this.btnAtStdyPromptOk.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btnAtStdyPromptOk.ForeColor = SystemColors.Window;
            this.btnAtStdyPromptOk.ImageIndex = 0;
            this.btnAtStdyPromptOk.ImageList = this.imageListButton;
            this.btnAtStdyPromptOk.Location = new Point(554, 10);
            this.btnAtStdyPromptOk.Name = "btnAtStdyPromptOk";
            this.btnAtStdyPromptOk.Size = new Size(124, 35);
            this.btnAtStdyPromptOk.TabIndex = 1;
            this.btnAtStdyPromptOk.Text = "确定";
            this.btnAtStdyPromptOk.UseVisualStyleBackColor = true;
            this.btnAtStdyPromptOk.Click += new System.EventHandler(this.btnAtStdyExit_Click);
            // 
            // myTableLayoutPanel273
            // 
            this.myTableLayoutPanel273.BackColor = Color.FromArgb(240, 240, 212);
            this.myTableLayoutPanel273.ColumnCount = 1;
            this.myTableLayoutPanel273.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.myTableLayoutPanel273.Controls.Add(this.myTableLayoutPanel274, 0, 0);
            this.myTableLayoutPanel273.Controls.Add(this.tableLayoutPanel18, 0, 1);
            this.myTableLayoutPanel273.Dock = DockStyle.Fill;
            this.myTableLayoutPanel273.Location = new Point(0, 0);
            this.myTableLayoutPanel273.Margin = new Padding(0);
            this.myTableLayoutPanel273.MyShowBorder = true;
            this.myTableLayoutPanel273.Name = "myTableLayoutPanel273";
            this.myTableLayoutPanel273.RoundCornerBottom = true;
            this.myTableLayoutPanel273.RoundCornerTop = true;
            this.myTableLayoutPanel273.RowCount = 2;
            this.myTableLayoutPanel273.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.myTableLayoutPanel273.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.myTableLayoutPanel273.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.myTableLayoutPanel273.Size = new Size(697, 536);
            this.myTableLayoutPanel273.TabIndex = 10;
            // 
            // myTableLayoutPanel274
            // 
            this.myTableLayoutPanel274.BackColor = Color.FromArgb(203, 189, 128);
            this.myTableLayoutPanel274.ColumnCount = 1;
            this.myTableLayoutPanel274.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.myTableLayoutPanel274.Controls.Add(this.lblAtStdyPromptTitle, 0, 0);
            this.myTableLayoutPanel274.Dock = DockStyle.Fill;
            this.myTableLayoutPanel274.Location = new Point(0, 0);
            this.myTableLayoutPanel274.Margin = new Padding(0);
            this.myTableLayoutPanel274.MyShowBorder = false;
            this.myTableLayoutPanel274.Name = "myTableLayoutPanel274";
            this.myTableLayoutPanel274.RoundCornerBottom = false;
            this.myTableLayoutPanel274.RoundCornerTop = true;
            this.myTableLayoutPanel274.RowCount = 1;
            this.myTableLayoutPanel274.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.myTableLayoutPanel274.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.myTableLayoutPanel274.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.myTableLayoutPanel274.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.myTableLayoutPanel274.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.myTableLayoutPanel274.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.myTableLayoutPanel274.Size = new Size(697, 25);
            this.myTableLayoutPanel274.TabIndex = 1;
            // 
            // lblAtStdyPromptTitle
            // 
            this.lblAtStdyPromptTitle.AutoSize = true;
            this.lblAtStdyPromptTitle.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.lblAtStdyPromptTitle.ForeColor = Color.White;
            this.lblAtStdyPromptTitle.Location = new Point(3, 1);
            this.lblAtStdyPromptTitle.Margin = new Padding(3, 1, 3, 0);
            this.lblAtStdyPromptTitle.Name = "lblAtStdyPromptTitle";
            this.lblAtStdyPromptTitle.Size = new Size(201, 20);
            this.lblAtStdyPromptTitle.TabIndex = 2;
            this.lblAtStdyPromptTitle.Text = "自动变速器模块重置学习值";
            this.lblAtStdyPromptTitle.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // tableLayoutPanel18
            // 
            this.tableLayoutPanel18.ColumnCount = 3;
            this.tableLayoutPanel18.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 40F));
            this.tableLayoutPanel18.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 40F));
            this.tableLayoutPanel18.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20F));
            this.tableLayoutPanel18.Controls.Add(this.lblAtStdyPromptContent, 1, 0);
            this.tableLayoutPanel18.Dock = DockStyle.Fill;
            this.tableLayoutPanel18.Location = new Point(3, 28);
            this.tableLayoutPanel18.Name = "tableLayoutPanel18";
            this.tableLayoutPanel18.RowCount = 1;
            this.tableLayoutPanel18.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel18.Size = new Size(691, 505);
            this.tableLayoutPanel18.TabIndex = 9;
            // 
            // lblAtStdyPromptContent
            // 
            this.lblAtStdyPromptContent.Dock = DockStyle.Fill;
            this.lblAtStdyPromptContent.Font = new Font("微软雅黑", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.lblAtStdyPromptContent.Location = new Point(279, 5);
            this.lblAtStdyPromptContent.Margin = new Padding(3, 5, 3, 5);
            this.lblAtStdyPromptContent.Name = "lblAtStdyPromptContent";
            this.lblAtStdyPromptContent.Size = new Size(270, 495);
            this.lblAtStdyPromptContent.TabIndex = 3;
            this.lblAtStdyPromptContent.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // tpAtStdyTCMDisplay
            // 
            this.tpAtStdyTCMDisplay.BackColor = Color.Transparent;
            this.tpAtStdyTCMDisplay.Controls.Add(this.tableLayoutPanel7);
            this.tpAtStdyTCMDisplay.Location = new Point(0, 20);
            this.tpAtStdyTCMDisplay.Name = "tpAtStdyTCMDisplay";
            this.tpAtStdyTCMDisplay.Padding = new Padding(3);
            this.tpAtStdyTCMDisplay.Size = new Size(703, 606);
            this.tpAtStdyTCMDisplay.TabIndex = 14;
            this.tpAtStdyTCMDisplay.Text = "展示TCM数据";
            this.tpAtStdyTCMDisplay.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel7
            // 
            this.tableLayoutPanel7.ColumnCount = 1;
            this.tableLayoutPanel7.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel7.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel7.Controls.Add(this.myTableLayoutPanel266, 0, 1);
            this.tableLayoutPanel7.Controls.Add(this.myTableLayoutPanel267, 0, 0);
            this.tableLayoutPanel7.Dock = DockStyle.Fill;
            this.tableLayoutPanel7.Location = new Point(3, 3);
            this.tableLayoutPanel7.Margin = new Padding(0);
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            this.tableLayoutPanel7.RowCount = 2;
            this.tableLayoutPanel7.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel7.RowStyles.Add(new RowStyle(SizeType.Absolute, 64F));
            this.tableLayoutPanel7.Size = new Size(697, 600);
            this.tableLayoutPanel7.TabIndex = 1;
            // 
            // myTableLayoutPanel266
            // 
            this.myTableLayoutPanel266.BackColor = SystemColors.Control;
            this.myTableLayoutPanel266.ColumnCount = 2;
            this.myTableLayoutPanel266.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.myTableLayoutPanel266.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.myTableLayoutPanel266.Controls.Add(this.btnAtStdyTCMDisplayOk, 1, 0);
            this.myTableLayoutPanel266.Dock = DockStyle.Fill;
            this.myTableLayoutPanel266.Location = new Point(8, 544);
            this.myTableLayoutPanel266.Margin = new Padding(8);
            this.myTableLayoutPanel266.MyShowBorder = false;
            this.myTableLayoutPanel266.Name = "myTableLayoutPanel266";
            this.myTableLayoutPanel266.RoundCornerBottom = true;
            this.myTableLayoutPanel266.RoundCornerTop = true;
            this.myTableLayoutPanel266.RowCount = 1;
            this.myTableLayoutPanel266.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.myTableLayoutPanel266.Size = new Size(681, 48);
            this.myTableLayoutPanel266.TabIndex = 11;
            // 
            // btnAtStdyTCMDisplayOk
            // 
            this.btnAtStdyTCMDisplayOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnAtStdyTCMDisplayOk.FlatAppearance.BorderSize = 0;
            this.btnAtStdyTCMDisplayOk.FlatStyle = FlatStyle.Flat;
            this.btnAtStdyTCMDisplayOk.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btnAtStdyTCMDisplayOk.ForeColor = SystemColors.Window;
            this.btnAtStdyTCMDisplayOk.ImageIndex = 0;
            this.btnAtStdyTCMDisplayOk.ImageList = this.imageListButton;
            this.btnAtStdyTCMDisplayOk.Location = new Point(554, 10);
            this.btnAtStdyTCMDisplayOk.Name = "btnAtStdyTCMDisplayOk";
            this.btnAtStdyTCMDisplayOk.Size = new Size(124, 35);
            this.btnAtStdyTCMDisplayOk.TabIndex = 1;
            this.btnAtStdyTCMDisplayOk.Text = "确定";
            this.btnAtStdyTCMDisplayOk.UseVisualStyleBackColor = true;
            this.btnAtStdyTCMDisplayOk.Click += new System.EventHandler(this.btnAtStdyTCMDisplayOk_Click);
            // 
            // myTableLayoutPanel267
            // 
            this.myTableLayoutPanel267.BackColor = Color.FromArgb(240, 240, 212);
            this.myTableLayoutPanel267.ColumnCount = 1;
            this.myTableLayoutPanel267.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.myTableLayoutPanel267.Controls.Add(this.myTableTable, 0, 3);
            this.myTableLayoutPanel267.Controls.Add(this.myTableHeader, 0, 2);
            this.myTableLayoutPanel267.Controls.Add(this.myTableLayoutPanel268, 0, 0);
            this.myTableLayoutPanel267.Dock = DockStyle.Fill;
            this.myTableLayoutPanel267.Location = new Point(0, 0);
            this.myTableLayoutPanel267.Margin = new Padding(0);
            this.myTableLayoutPanel267.MyShowBorder = true;
            this.myTableLayoutPanel267.Name = "myTableLayoutPanel267";
            this.myTableLayoutPanel267.RoundCornerBottom = true;
            this.myTableLayoutPanel267.RoundCornerTop = true;
            this.myTableLayoutPanel267.RowCount = 4;
            this.myTableLayoutPanel267.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.myTableLayoutPanel267.RowStyles.Add(new RowStyle(SizeType.Absolute, 10F));
            this.myTableLayoutPanel267.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.myTableLayoutPanel267.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.myTableLayoutPanel267.Size = new Size(697, 536);
            this.myTableLayoutPanel267.TabIndex = 10;
            // 
            // myTableTable
            // 
            this.myTableTable.AutoScroll = true;
            this.myTableTable.AutoSize = true;
            this.myTableTable.BackColor = Color.FromArgb(240, 240, 212);
            this.myTableTable.ColumnCount = 5;
            this.myTableTable.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 24F));
            this.myTableTable.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 28F));
            this.myTableTable.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 16F));
            this.myTableTable.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 16F));
            this.myTableTable.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 16F));
            this.myTableTable.Dock = DockStyle.Fill;
            this.myTableTable.ExcessContextDisplay = default(ExcessContextDisplay);
            this.myTableTable.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.myTableTable.LastMultiIndex = -1;
            this.myTableTable.Location = new Point(0, 60);
            this.myTableTable.Margin = new Padding(0);
            this.myTableTable.MultiSelectEnable = false;
            this.myTableTable.MyBackColorEvenRow = Color.FromArgb(233, 230, 177);
            this.myTableTable.MyBackColorHeader = Color.FromArgb(203, 189, 128);
            this.myTableTable.MyBackColorOddRow = Color.White;
            this.myTableTable.MyBackColorSelected = Color.FromArgb(133, 121, 21);
            this.myTableTable.MyRowHeight = 25;
            this.myTableTable.MyShowBorder = false;
            this.myTableTable.MyShowHeader = false;
            this.myTableTable.MyShowSeperator = true;
            this.myTableTable.Name = "myTableTable";
            this.myTableTable.RoundCornerBottom = true;
            this.myTableTable.RoundCornerTop = false;
            this.myTableTable.RowCount = 20;
            this.myTableTable.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.myTableTable.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.myTableTable.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.myTableTable.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.myTableTable.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.myTableTable.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.myTableTable.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.myTableTable.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.myTableTable.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.myTableTable.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.myTableTable.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.myTableTable.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.myTableTable.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.myTableTable.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.myTableTable.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.myTableTable.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.myTableTable.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.myTableTable.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.myTableTable.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.myTableTable.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.myTableTable.SelectedIndex = -1;
            this.myTableTable.SelectedIndexs = ((List<int>)(resources.GetObject("myTableTable.SelectedIndexs")));
            this.myTableTable.SelectEnable = false;
            this.myTableTable.Size = new Size(697, 476);
            this.myTableTable.TabIndex = 5;
            // 
            // myTableHeader
            // 
            this.myTableHeader.AutoScroll = true;
            this.myTableHeader.AutoSize = true;
            this.myTableHeader.BackColor = Color.FromArgb(240, 240, 212);
            this.myTableHeader.ColumnCount = 6;
            this.myTableHeader.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 24F));
            this.myTableHeader.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 28F));
            this.myTableHeader.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 16F));
            this.myTableHeader.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 16F));
            this.myTableHeader.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 16F));
            this.myTableHeader.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 22F));
            this.myTableHeader.Controls.Add(this.lblHead2, 1, 0);
            this.myTableHeader.Controls.Add(this.lblHead1, 0, 0);
            this.myTableHeader.Controls.Add(this.lblHead3, 2, 0);
            this.myTableHeader.Controls.Add(this.lblHead4, 3, 0);
            this.myTableHeader.Controls.Add(this.lblHead5, 4, 0);
            this.myTableHeader.Dock = DockStyle.Fill;
            this.myTableHeader.ExcessContextDisplay = default(ExcessContextDisplay);
            this.myTableHeader.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.myTableHeader.LastMultiIndex = -1;
            this.myTableHeader.Location = new Point(0, 35);
            this.myTableHeader.Margin = new Padding(0);
            this.myTableHeader.MultiSelectEnable = false;
            this.myTableHeader.MyBackColorEvenRow = Color.FromArgb(233, 230, 177);
            this.myTableHeader.MyBackColorHeader = Color.FromArgb(203, 189, 128);
            this.myTableHeader.MyBackColorOddRow = Color.White;
            this.myTableHeader.MyBackColorSelected = Color.FromArgb(133, 121, 21);
            this.myTableHeader.MyRowHeight = 25;
            this.myTableHeader.MyShowBorder = true;
            this.myTableHeader.MyShowHeader = true;
            this.myTableHeader.MyShowSeperator = true;
            this.myTableHeader.Name = "myTableHeader";
            this.myTableHeader.RoundCornerBottom = false;
            this.myTableHeader.RoundCornerTop = true;
            this.myTableHeader.RowCount = 1;
            this.myTableHeader.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.myTableHeader.SelectedIndex = -1;
            this.myTableHeader.SelectedIndexs = ((List<int>)(resources.GetObject("myTableHeader.SelectedIndexs")));
            this.myTableHeader.SelectEnable = false;
            this.myTableHeader.Size = new Size(697, 25);
            this.myTableHeader.TabIndex = 4;
            // 
            // lblHead2
            // 
            this.lblHead2.Anchor = AnchorStyles.None;
            this.lblHead2.AutoSize = true;
            this.lblHead2.BackColor = Color.Transparent;
            this.lblHead2.Font = new Font("宋体", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.lblHead2.ForeColor = Color.White;
            this.lblHead2.Location = new Point(230, 4);
            this.lblHead2.Name = "lblHead2";
            this.lblHead2.Size = new Size(53, 16);
            this.lblHead2.TabIndex = 1;
            this.lblHead2.Text = "text2";
            this.lblHead2.Visible = false;
            // 
            // lblHead1
            // 
            this.lblHead1.Anchor = AnchorStyles.None;
            this.lblHead1.AutoSize = true;
            this.lblHead1.BackColor = Color.Transparent;
            this.lblHead1.Font = new Font("宋体", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.lblHead1.ForeColor = Color.White;
            this.lblHead1.Location = new Point(54, 4);
            this.lblHead1.Name = "lblHead1";
            this.lblHead1.Size = new Size(53, 16);
            this.lblHead1.TabIndex = 0;
            this.lblHead1.Text = "text1";
            this.lblHead1.TextAlign = ContentAlignment.MiddleCenter;
            this.lblHead1.Visible = false;
            // 
            // lblHead3
            // 
            this.lblHead3.Anchor = AnchorStyles.None;
            this.lblHead3.AutoSize = true;
            this.lblHead3.BackColor = Color.Transparent;
            this.lblHead3.Font = new Font("宋体", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.lblHead3.ForeColor = Color.White;
            this.lblHead3.Location = new Point(378, 4);
            this.lblHead3.Name = "lblHead3";
        }
    }
}
