namespace VDS
{
using AX;
using A5;
using System.Management;
using VDS.Business;
using Honeywell;
using System.Messaging;
using System;
using System.Drawing;
using System.Windows.Forms;
using VDS.Common;
using VDS.Common.Resources;
using GALBERA.Exceptions;
    using LibUsbDotNet.Main;

    public partial class VDSForm : VDS.Common.Forms.BaseFormDev
    {
        void InitializeComponentPart6()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VDSForm));
            this.tableLayoutPanel16.Name = "tableLayoutPanel16";
            this.tableLayoutPanel16.RowCount = 2;
            this.tableLayoutPanel16.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 43F));
            this.tableLayoutPanel16.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel16.Size = new System.Drawing.Size(804, 506);
            this.tableLayoutPanel16.TabIndex = 1;
            // 
            // tableLayoutPanel16
            // 
            this.tableLayoutPanel16.ColumnCount = 1;
            this.tableLayoutPanel16.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel16.Controls.Add(this.flowLayoutPanel15, 0, 0);
            this.tableLayoutPanel16.Controls.Add(this.myTabControlDataManagement, 0, 1);
            this.tableLayoutPanel16.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel16.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel16.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel16.Name = "tableLayoutPanel16";
            this.tableLayoutPanel16.RowCount = 2;
            this.tableLayoutPanel16.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 43F));
            this.tableLayoutPanel16.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel16.Size = new System.Drawing.Size(804, 506);
            this.tableLayoutPanel16.TabIndex = 1;
            // 
            // flowLayoutPanel15
            // 
            this.flowLayoutPanel15.ColumnCount = 4;
            this.flowLayoutPanel15.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 126F));
            this.flowLayoutPanel15.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 126F));
            this.flowLayoutPanel15.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 126F));
            this.flowLayoutPanel15.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.flowLayoutPanel15.Controls.Add(this.myButtonRealtimeDataReplay, 0, 0);
            this.flowLayoutPanel15.Controls.Add(this.myButtonVedioReplay, 1, 0);
            this.flowLayoutPanel15.Controls.Add(this.myButtonLogfileOutput, 2, 0);
            this.flowLayoutPanel15.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel15.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel15.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel15.Name = "flowLayoutPanel15";
            this.flowLayoutPanel15.RowCount = 1;
            this.flowLayoutPanel15.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.flowLayoutPanel15.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 43F));
            this.flowLayoutPanel15.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 43F));
            this.flowLayoutPanel15.Size = new System.Drawing.Size(804, 43);
            this.flowLayoutPanel15.TabIndex = 0;
            // 
            // myButtonRealtimeDataReplay
            // 
            this.myButtonRealtimeDataReplay.BackColor = System.Drawing.SystemColors.Control;
            this.myButtonRealtimeDataReplay.Backworking = false;
            this.myButtonRealtimeDataReplay.ButtonGroup = this.buttonGroup6;
            this.myButtonRealtimeDataReplay.Fake = false;
            this.myButtonRealtimeDataReplay.FlatAppearance.BorderSize = 0;
            this.myButtonRealtimeDataReplay.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.myButtonRealtimeDataReplay.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.myButtonRealtimeDataReplay.ForeColor = System.Drawing.Color.Black;
            this.myButtonRealtimeDataReplay.ImageIndex = 0;
            this.myButtonRealtimeDataReplay.ImageList = this.imageListLeft;
            this.myButtonRealtimeDataReplay.Location = new System.Drawing.Point(0, 0);
            this.myButtonRealtimeDataReplay.Margin = new System.Windows.Forms.Padding(0);
            this.myButtonRealtimeDataReplay.Name = "myButtonRealtimeDataReplay";
            this.myButtonRealtimeDataReplay.Selected = false;
            this.myButtonRealtimeDataReplay.SelectEnable = false;
            this.myButtonRealtimeDataReplay.ShortcutKey = ((System.Windows.Forms.Keys)((((System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.ShiftKey)
            | System.Windows.Forms.Keys.Space)
            | System.Windows.Forms.Keys.Control)));
            this.myButtonRealtimeDataReplay.Size = new System.Drawing.Size(126, 41);
            this.myButtonRealtimeDataReplay.TabIndex = 0;
            this.myButtonRealtimeDataReplay.Text = "实时数据回放";
            this.myButtonRealtimeDataReplay.UseVisualStyleBackColor = true;
            this.myButtonRealtimeDataReplay.Click += new System.EventHandler(this.myButtonRealtimeDataReplay_Click);
            // 
            // buttonGroup6
            // 
            this.buttonGroup6.SelectButton = this.myButtonRealtimeDataReplay;
            // 
            // myButtonVedioReplay
            // 
            this.myButtonVedioReplay.BackColor = System.Drawing.SystemColors.Control;
            this.myButtonVedioReplay.Backworking = false;
            this.myButtonVedioReplay.ButtonGroup = this.buttonGroup6;
            this.myButtonVedioReplay.Fake = false;
            this.myButtonVedioReplay.FlatAppearance.BorderSize = 0;
            this.myButtonVedioReplay.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.myButtonVedioReplay.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.myButtonVedioReplay.ForeColor = System.Drawing.Color.White;
            this.myButtonVedioReplay.ImageIndex = 2;
            this.myButtonVedioReplay.ImageList = this.imageListMiddle;
            this.myButtonVedioReplay.Location = new System.Drawing.Point(126, 0);
            this.myButtonVedioReplay.Margin = new System.Windows.Forms.Padding(0);
            this.myButtonVedioReplay.Name = "myButtonVedioReplay";
            this.myButtonVedioReplay.Selected = true;
            this.myButtonVedioReplay.SelectEnable = true;
            this.myButtonVedioReplay.ShortcutKey = ((System.Windows.Forms.Keys)((((System.Windows.Forms.Keys.RButton | System.Windows.Forms.Keys.ShiftKey)
            | System.Windows.Forms.Keys.Space)
            | System.Windows.Forms.Keys.Control)));
            this.myButtonVedioReplay.Size = new System.Drawing.Size(126, 41);
            this.myButtonVedioReplay.TabIndex = 1;
            this.myButtonVedioReplay.Text = "动画回放";
            this.myButtonVedioReplay.UseVisualStyleBackColor = true;
            this.myButtonVedioReplay.Click += new System.EventHandler(this.myButtonVedioReplay_Click);
            // 
            // myButtonLogfileOutput
            // 
            this.myButtonLogfileOutput.BackColor = System.Drawing.SystemColors.Control;
            this.myButtonLogfileOutput.Backworking = false;
            this.myButtonLogfileOutput.ButtonGroup = this.buttonGroup6;
            this.myButtonLogfileOutput.Fake = false;
            this.myButtonLogfileOutput.FlatAppearance.BorderSize = 0;
            this.myButtonLogfileOutput.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.myButtonLogfileOutput.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.myButtonLogfileOutput.ForeColor = System.Drawing.Color.Black;
            this.myButtonLogfileOutput.ImageIndex = 0;
            this.myButtonLogfileOutput.ImageList = this.imageListRight;
            this.myButtonLogfileOutput.Location = new System.Drawing.Point(252, 0);
            this.myButtonLogfileOutput.Margin = new System.Windows.Forms.Padding(0);
            this.myButtonLogfileOutput.Name = "myButtonLogfileOutput";
            this.myButtonLogfileOutput.Selected = false;
            this.myButtonLogfileOutput.SelectEnable = true;
            this.myButtonLogfileOutput.ShortcutKey = ((System.Windows.Forms.Keys)(((((System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.RButton)
            | System.Windows.Forms.Keys.ShiftKey)
            | System.Windows.Forms.Keys.Space)
            | System.Windows.Forms.Keys.Control)));
            this.myButtonLogfileOutput.Size = new System.Drawing.Size(126, 41);
            this.myButtonLogfileOutput.TabIndex = 2;
            this.myButtonLogfileOutput.Text = "LOGFILE导出";
            this.myButtonLogfileOutput.UseVisualStyleBackColor = true;
            this.myButtonLogfileOutput.Click += new System.EventHandler(this.myButtonLogfileOutput_Click);
            // 
            // myTabControlDataManagement
            // 
            this.myTabControlDataManagement.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.myTabControlDataManagement.Controls.Add(this._realtimeDataReplay);
            this.myTabControlDataManagement.Controls.Add(this._vedioReplay);
            this.myTabControlDataManagement.Controls.Add(this.LogfileOutput);
            this.myTabControlDataManagement.DisplayAdjust = new System.Windows.Forms.Padding(-4, -5, 4, 4);
            this.myTabControlDataManagement.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTabControlDataManagement.ItemSize = new System.Drawing.Size(80, 20);
            this.myTabControlDataManagement.Location = new System.Drawing.Point(0, 43);
            this.myTabControlDataManagement.Margin = new System.Windows.Forms.Padding(0);
            this.myTabControlDataManagement.Name = "myTabControlDataManagement";
            this.myTabControlDataManagement.SelectedIndex = 1;
            this.myTabControlDataManagement.Size = new System.Drawing.Size(804, 463);
            this.myTabControlDataManagement.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.myTabControlDataManagement.TabIndex = 1;
            // 
            // _realtimeDataReplay
            // 
            this._realtimeDataReplay.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(18)))), ((int)(((byte)(19)))));
            this._realtimeDataReplay.Controls.Add(this.tableLayoutPanel17);
            this._realtimeDataReplay.Location = new System.Drawing.Point(0, 19);
            this._realtimeDataReplay.Margin = new System.Windows.Forms.Padding(0);
            this._realtimeDataReplay.Name = "_realtimeDataReplay";
            this._realtimeDataReplay.Size = new System.Drawing.Size(804, 444);
            this._realtimeDataReplay.TabIndex = 0;
            this._realtimeDataReplay.Text = "实时数据回放";
            this._realtimeDataReplay.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel17
            // 
            this.tableLayoutPanel17.BackColor = System.Drawing.SystemColors.Control;
            this.tableLayoutPanel17.ColumnCount = 1;
            this.tableLayoutPanel17.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel17.Controls.Add(this.realtimeReplayPage1, 0, 0);
            this.tableLayoutPanel17.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel17.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel17.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel17.Name = "tableLayoutPanel17";
            this.tableLayoutPanel17.RowCount = 1;
            this.tableLayoutPanel17.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel17.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 444F));
            this.tableLayoutPanel17.Size = new System.Drawing.Size(804, 444);
            this.tableLayoutPanel17.TabIndex = 0;
            // 
            // realtimeReplayPage1
            // 
            this.realtimeReplayPage1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.realtimeReplayPage1.Location = new System.Drawing.Point(8, 8);
            this.realtimeReplayPage1.Margin = new System.Windows.Forms.Padding(8);
            this.realtimeReplayPage1.Name = "realtimeReplayPage1";
            this.realtimeReplayPage1.RtdDataReplayPage = null;
            this.realtimeReplayPage1.Size = new System.Drawing.Size(788, 428);
            this.realtimeReplayPage1.TabIndex = 0;
            // 
            // _vedioReplay
            // 
            this._vedioReplay.BackColor = System.Drawing.Color.Transparent;
            this._vedioReplay.Controls.Add(this.tableLayoutPanel63);
            this._vedioReplay.Location = new System.Drawing.Point(0, 19);
            this._vedioReplay.Margin = new System.Windows.Forms.Padding(0);
            this._vedioReplay.Name = "_vedioReplay";
            this._vedioReplay.Size = new System.Drawing.Size(804, 444);
            this._vedioReplay.TabIndex = 1;
            this._vedioReplay.Text = "动画回放";
            this._vedioReplay.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel63
            // 
            this.tableLayoutPanel63.BackColor = System.Drawing.SystemColors.Control;
            this.tableLayoutPanel63.ColumnCount = 1;
            this.tableLayoutPanel63.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel63.Controls.Add(this.cartoonReplayPage1, 0, 0);
            this.tableLayoutPanel63.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel63.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel63.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel63.Name = "tableLayoutPanel63";
            this.tableLayoutPanel63.RowCount = 1;
            this.tableLayoutPanel63.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel63.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 444F));
            this.tableLayoutPanel63.Size = new System.Drawing.Size(804, 444);
            this.tableLayoutPanel63.TabIndex = 1;
            // 
            // cartoonReplayPage1
            // 
            this.cartoonReplayPage1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cartoonReplayPage1.Location = new System.Drawing.Point(8, 8);
            this.cartoonReplayPage1.Margin = new System.Windows.Forms.Padding(8);
            this.cartoonReplayPage1.Name = "cartoonReplayPage1";
            this.cartoonReplayPage1.Size = new System.Drawing.Size(788, 428);
            this.cartoonReplayPage1.TabIndex = 0;
            // 
            // LogfileOutput
            // 
            this.LogfileOutput.BackColor = System.Drawing.Color.Transparent;
            this.LogfileOutput.Controls.Add(this.tableLayoutPanel64);
            this.LogfileOutput.Location = new System.Drawing.Point(0, 19);
            this.LogfileOutput.Margin = new System.Windows.Forms.Padding(0);
            this.LogfileOutput.Name = "LogfileOutput";
            this.LogfileOutput.Size = new System.Drawing.Size(804, 444);
            this.LogfileOutput.TabIndex = 2;
            this.LogfileOutput.Text = "LOGFILE导出";
            this.LogfileOutput.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel64
            // 
            this.tableLayoutPanel64.BackColor = System.Drawing.SystemColors.Control;
            this.tableLayoutPanel64.ColumnCount = 1;
            this.tableLayoutPanel64.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel64.Controls.Add(this.logFileExportPage1, 0, 0);
            this.tableLayoutPanel64.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel64.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel64.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel64.Name = "tableLayoutPanel64";
            this.tableLayoutPanel64.RowCount = 1;
            this.tableLayoutPanel64.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel64.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 444F));
            this.tableLayoutPanel64.Size = new System.Drawing.Size(804, 444);
            this.tableLayoutPanel64.TabIndex = 2;
            // 
            // logFileExportPage1
            // 
            this.logFileExportPage1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.logFileExportPage1.Location = new System.Drawing.Point(8, 8);
            this.logFileExportPage1.Margin = new System.Windows.Forms.Padding(8);
            this.logFileExportPage1.Name = "logFileExportPage1";
            this.logFileExportPage1.Size = new System.Drawing.Size(788, 428);
            this.logFileExportPage1.TabIndex = 0;
            // 
            // Honeywell
            // 
            this.Honeywell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(18)))), ((int)(((byte)(19)))));
            this.Honeywell.Location = new System.Drawing.Point(0, 19);
            this.Honeywell.Name = "Honeywell";
            this.Honeywell.Size = new System.Drawing.Size(804, 506);
            this.Honeywell.TabIndex = 5;
            this.Honeywell.Text = "Honeywell";
            this.Honeywell.UseVisualStyleBackColor = true;
            // 
            // HoneywellPage1
            // 
            this.HoneywellPage1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.HoneywellPage1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.HoneywellPage1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.HoneywellPage1.Location = new System.Drawing.Point(0, 0);
            this.HoneywellPage1.Name = "HoneywellPage1";
            this.HoneywellPage1.Size = new System.Drawing.Size(804, 506);
            this.HoneywellPage1.TabIndex = 0;
            // 
            // HoneywellPage2
            // 
            this.HoneywellPage2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.HoneywellPage2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.HoneywellPage2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.HoneywellPage2.Location = new System.Drawing.Point(0, 0);
            this.HoneywellPage2.Name = "HoneywellPage2";
            this.HoneywellPage2.Size = new System.Drawing.Size(804, 506);
            this.HoneywellPage2.TabIndex = 0;
            // 
            // tableLayoutPanel9
            // 
            this.tableLayoutPanel9.ColumnCount = 1;
            this.tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel9.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel9.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel9.Name = "tableLayoutPanel9";
            this.tableLayoutPanel9.RowCount = 3;
            this.tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel9.Size = new System.Drawing.Size(200, 100);
            this.tableLayoutPanel9.TabIndex = 0;
            // 
            // imageListNumber
            // 
            this.imageListNumber.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListNumber.ImageStream")));
            this.imageListNumber.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListNumber.Images.SetKeyName(0, "decimal.png");
            this.imageListNumber.Images.SetKeyName(1, "1.png");
            this.imageListNumber.Images.SetKeyName(2, "2.png");
            this.imageListNumber.Images.SetKeyName(3, "3.png");
            this.imageListNumber.Images.SetKeyName(4, "4.png");
            this.imageListNumber.Images.SetKeyName(5, "5.png");
            this.imageListNumber.Images.SetKeyName(6, "6.png");
            this.imageListNumber.Images.SetKeyName(7, "7.png");
            this.imageListNumber.Images.SetKeyName(8, "8.png");
            this.imageListNumber.Images.SetKeyName(9, "9.png");
            // 
            // tableLayoutPanel7
            // 
            this.tableLayoutPanel7.BackColor = System.Drawing.SystemColors.Control;
            this.tableLayoutPanel7.ColumnCount = 1;
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel7.Controls.Add(this.flowLayoutPanel6, 0, 1);
            this.tableLayoutPanel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel7.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel7.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            this.tableLayoutPanel7.RowCount = 2;
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanel7.Size = new System.Drawing.Size(784, 446);
            this.tableLayoutPanel7.TabIndex = 0;
            // 
            // flowLayoutPanel6
            // 
            this.flowLayoutPanel6.Controls.Add(this.myButton1);
            this.flowLayoutPanel6.Controls.Add(this.myButton7);
            this.flowLayoutPanel6.Controls.Add(this.myButton8);
            this.flowLayoutPanel6.Controls.Add(this.myButton9);
            this.flowLayoutPanel6.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.flowLayoutPanel6.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flowLayoutPanel6.Location = new System.Drawing.Point(8, 405);
            this.flowLayoutPanel6.Margin = new System.Windows.Forms.Padding(8);
            this.flowLayoutPanel6.Name = "flowLayoutPanel6";
            this.flowLayoutPanel6.Size = new System.Drawing.Size(768, 33);
            this.flowLayoutPanel6.TabIndex = 0;
            // 
            // myButton1
            // 
            this.myButton1.BackColor = System.Drawing.SystemColors.Control;
            this.myButton1.Backworking = false;
            this.myButton1.ButtonGroup = null;
            this.myButton1.Fake = false;
            this.myButton1.FlatAppearance.BorderSize = 0;
            this.myButton1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.myButton1.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.myButton1.ForeColor = System.Drawing.Color.Black;
            this.myButton1.ImageIndex = 0;
            this.myButton1.ImageList = this.imageListButton;
            this.myButton1.Location = new System.Drawing.Point(642, 0);
            this.myButton1.Margin = new System.Windows.Forms.Padding(0);
            this.myButton1.Name = "myButton1";
            this.myButton1.Selected = false;
            this.myButton1.SelectEnable = true;
            this.myButton1.ShortcutKey = System.Windows.Forms.Keys.None;
            this.myButton1.Size = new System.Drawing.Size(126, 41);
            this.myButton1.TabIndex = 0;
            this.myButton1.Text = "导入";
            this.myButton1.UseVisualStyleBackColor = true;
            // 
            // myButton7
            // 
            this.myButton7.BackColor = System.Drawing.SystemColors.Control;
            this.myButton7.Backworking = false;
            this.myButton7.ButtonGroup = null;
            this.myButton7.Fake = false;
            this.myButton7.FlatAppearance.BorderSize = 0;
            this.myButton7.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.myButton7.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.myButton7.ForeColor = System.Drawing.Color.Black;
            this.myButton7.ImageIndex = 0;
            this.myButton7.ImageList = this.imageListButton;
            this.myButton7.Location = new System.Drawing.Point(516, 0);
            this.myButton7.Margin = new System.Windows.Forms.Padding(0);
            this.myButton7.Name = "myButton7";
            this.myButton7.Selected = false;
            this.myButton7.SelectEnable = true;
            this.myButton7.ShortcutKey = System.Windows.Forms.Keys.None;
            this.myButton7.Size = new System.Drawing.Size(126, 41);
            this.myButton7.TabIndex = 1;
            this.myButton7.Text = "保存";
            this.myButton7.UseVisualStyleBackColor = true;
            // 
            // myButton8
            // 
            this.myButton8.BackColor = System.Drawing.SystemColors.Control;
            this.myButton8.Backworking = false;
            this.myButton8.ButtonGroup = null;
            this.myButton8.Fake = false;
            this.myButton8.FlatAppearance.BorderSize = 0;
            this.myButton8.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.myButton8.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.myButton8.ForeColor = System.Drawing.Color.Black;
            this.myButton8.ImageIndex = 0;
            this.myButton8.ImageList = this.imageListButton;
            this.myButton8.Location = new System.Drawing.Point(390, 0);
            this.myButton8.Margin = new System.Windows.Forms.Padding(0);
            this.myButton8.Name = "myButton8";
            this.myButton8.Selected = false;
            this.myButton8.SelectEnable = true;
            this.myButton8.ShortcutKey = System.Windows.Forms.Keys.None;
            this.myButton8.Size = new System.Drawing.Size(126, 41);
            this.myButton8.TabIndex = 2;
            this.myButton8.Text = "修改";
            this.myButton8.UseVisualStyleBackColor = true;
            // 
            // myButton9
            // 
            this.myButton9.BackColor = System.Drawing.SystemColors.Control;
            this.myButton9.Backworking = false;
            this.myButton9.ButtonGroup = null;
            this.myButton9.Fake = false;
            this.myButton9.FlatAppearance.BorderSize = 0;
            this.myButton9.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.myButton9.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.myButton9.ForeColor = System.Drawing.Color.Black;
            this.myButton9.ImageIndex = 0;
            this.myButton9.ImageList = this.imageListButton;
            this.myButton9.Location = new System.Drawing.Point(264, 0);
            this.myButton9.Margin = new System.Windows.Forms.Padding(0);
            this.myButton9.Name = "myButton9";
            this.myButton9.Selected = false;
            this.myButton9.SelectEnable = true;
            this.myButton9.ShortcutKey = System.Windows.Forms.Keys.None;
            this.myButton9.Size = new System.Drawing.Size(126, 41);
            this.myButton9.TabIndex = 3;
            this.myButton9.Text = "读取";
            this.myButton9.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel27
            // 
            this.tableLayoutPanel27.ColumnCount = 1;
            this.tableLayoutPanel27.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel27.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel27.Controls.Add(this.myTableLayoutPanel1, 0, 0);
            this.tableLayoutPanel27.Controls.Add(this.tableLayoutPanel42, 0, 1);
            this.tableLayoutPanel27.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel27.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel27.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel27.Name = "tableLayoutPanel27";
            this.tableLayoutPanel27.RowCount = 2;
            this.tableLayoutPanel27.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel27.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanel27.Size = new System.Drawing.Size(762, 424);
            this.tableLayoutPanel27.TabIndex = 3;
            // 
            // myTableLayoutPanel1
            // 
            this.myTableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.myTableLayoutPanel1.ColumnCount = 1;
            this.myTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel1.Controls.Add(this.tableLayoutPanel30, 0, 0);
            this.myTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.myTableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.myTableLayoutPanel1.MyShowBorder = true;
            this.myTableLayoutPanel1.Name = "myTableLayoutPanel1";
            this.myTableLayoutPanel1.RoundCornerBottom = true;
            this.myTableLayoutPanel1.RoundCornerTop = true;
            this.myTableLayoutPanel1.RowCount = 1;
            this.myTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 522F));
            this.myTableLayoutPanel1.Size = new System.Drawing.Size(762, 374);
            this.myTableLayoutPanel1.TabIndex = 2;
            // 
            // tableLayoutPanel30
            // 
            this.tableLayoutPanel30.ColumnCount = 1;
            this.tableLayoutPanel30.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel30.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel30.Controls.Add(this.tableLayoutPanel41, 0, 1);
            this.tableLayoutPanel30.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel30.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel30.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel30.Name = "tableLayoutPanel30";
            this.tableLayoutPanel30.RowCount = 3;
            this.tableLayoutPanel30.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel30.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel30.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel30.Size = new System.Drawing.Size(762, 522);
            this.tableLayoutPanel30.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(47, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "ECM标定";
            // 
            // tableLayoutPanel41
            // 
            this.tableLayoutPanel41.ColumnCount = 2;
            this.tableLayoutPanel41.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 45F));
            this.tableLayoutPanel41.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 55F));
            this.tableLayoutPanel41.Controls.Add(this.label2, 0, 1);
            this.tableLayoutPanel41.Controls.Add(this.label3, 0, 2);
            this.tableLayoutPanel41.Controls.Add(this.label4, 1, 2);
            this.tableLayoutPanel41.Controls.Add(this.label5, 1, 3);
            this.tableLayoutPanel41.Controls.Add(this.label6, 1, 4);
            this.tableLayoutPanel41.Location = new System.Drawing.Point(0, 30);
            this.tableLayoutPanel41.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel41.Name = "tableLayoutPanel41";
            this.tableLayoutPanel41.RowCount = 6;
            this.tableLayoutPanel41.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel41.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel41.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel41.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel41.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel41.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel41.Size = new System.Drawing.Size(758, 295);
            this.tableLayoutPanel41.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(291, 103);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(47, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "ECM标定";
            // 
            // label3
            // 
            this.label3.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(261, 128);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(77, 12);
            this.label3.TabIndex = 1;
            this.label3.Text = "标定前说明：";
            // 
            // label4
            // 
            this.label4.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(344, 128);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(143, 12);
            this.label4.TabIndex = 2;
            this.label4.Text = "1、请保证电瓶电压稳定；";
            // 
            // label5
            // 
            this.label5.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(344, 153);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(179, 12);
            this.label5.TabIndex = 3;
            this.label5.Text = "2、请保证诊断电脑的电源稳定；";
            // 
            // label6
            // 
            this.label6.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(344, 178);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(23, 12);
            this.label6.TabIndex = 4;
            this.label6.Text = "3、";
            // 
            // tableLayoutPanel42
            // 
            this.tableLayoutPanel42.ColumnCount = 2;
            this.tableLayoutPanel42.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 15F));
            this.tableLayoutPanel42.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 85F));
            this.tableLayoutPanel42.Controls.Add(this.flowLayoutPanel26, 0, 0);
            this.tableLayoutPanel42.Controls.Add(this.flowLayoutPanel32, 1, 0);
            this.tableLayoutPanel42.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel42.Location = new System.Drawing.Point(0, 374);
            this.tableLayoutPanel42.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel42.Name = "tableLayoutPanel42";
            this.tableLayoutPanel42.RowCount = 1;
            this.tableLayoutPanel42.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel42.Size = new System.Drawing.Size(762, 50);
            this.tableLayoutPanel42.TabIndex = 3;
            // 
            // flowLayoutPanel26
            // 
            this.flowLayoutPanel26.Controls.Add(this.myButton11);
            this.flowLayoutPanel26.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel26.Location = new System.Drawing.Point(3, 3);
            this.flowLayoutPanel26.Name = "flowLayoutPanel26";
            this.flowLayoutPanel26.Size = new System.Drawing.Size(108, 44);
            this.flowLayoutPanel26.TabIndex = 0;
            // 
            // myButton11
            // 
            this.myButton11.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.myButton11.BackColor = System.Drawing.Color.Transparent;
            this.myButton11.Backworking = false;
            this.myButton11.ButtonGroup = null;
            this.myButton11.Fake = false;
            this.myButton11.FlatAppearance.BorderSize = 0;
            this.myButton11.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.myButton11.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.myButton11.ForeColor = System.Drawing.Color.Black;
            this.myButton11.ImageIndex = 0;
            this.myButton11.ImageList = this.imageListButton;
            this.myButton11.Location = new System.Drawing.Point(0, 0);
            this.myButton11.Margin = new System.Windows.Forms.Padding(0);
            this.myButton11.Name = "myButton11";
            this.myButton11.Selected = false;
            this.myButton11.SelectEnable = true;
            this.myButton11.ShortcutKey = System.Windows.Forms.Keys.None;
            this.myButton11.Size = new System.Drawing.Size(126, 41);
            this.myButton11.TabIndex = 5;
            this.myButton11.Text = "上一步";
            this.myButton11.UseVisualStyleBackColor = false;
            // 
            // flowLayoutPanel32
            // 
            this.flowLayoutPanel32.Controls.Add(this.myButton12);
            this.flowLayoutPanel32.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel32.Location = new System.Drawing.Point(117, 3);
            this.flowLayoutPanel32.Name = "flowLayoutPanel32";
            this.flowLayoutPanel32.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.flowLayoutPanel32.Size = new System.Drawing.Size(642, 44);
            this.flowLayoutPanel32.TabIndex = 1;
            // 
            // myButton12
            // 
            this.myButton12.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.myButton12.BackColor = System.Drawing.Color.Transparent;
            this.myButton12.Backworking = false;
            this.myButton12.ButtonGroup = null;
            this.myButton12.Fake = false;
            this.myButton12.FlatAppearance.BorderSize = 0;
            this.myButton12.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.myButton12.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.myButton12.ForeColor = System.Drawing.Color.Black;
            this.myButton12.ImageIndex = 0;
            this.myButton12.ImageList = this.imageListButton;
            this.myButton12.Location = new System.Drawing.Point(516, 0);
            this.myButton12.Margin = new System.Windows.Forms.Padding(0);
            this.myButton12.Name = "myButton12";
            this.myButton12.Selected = false;
            this.myButton12.SelectEnable = true;
            this.myButton12.ShortcutKey = System.Windows.Forms.Keys.None;
            this.myButton12.Size = new System.Drawing.Size(126, 41);
            this.myButton12.TabIndex = 6;
            this.myButton12.Text = "开始标定";
            this.myButton12.UseVisualStyleBackColor = false;
            // 
            // myTabControl1
            // 
            this.myTabControl1.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.myTabControl1.Controls.Add(this.tabPage2);
            this.myTabControl1.Controls.Add(this.tabPage3);
            this.myTabControl1.Controls.Add(this.tabPage4);
            this.myTabControl1.DisplayAdjust = new System.Windows.Forms.Padding(-4, -5, 4, 4);
            this.myTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTabControl1.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            this.myTabControl1.ItemSize = new System.Drawing.Size(80, 20);
            this.myTabControl1.Location = new System.Drawing.Point(0, 44);
            this.myTabControl1.Margin = new System.Windows.Forms.Padding(0);
            this.myTabControl1.Name = "myTabControl1";
            this.myTabControl1.SelectedIndex = 0;
            this.myTabControl1.Size = new System.Drawing.Size(784, 407);
            this.myTabControl1.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.myTabControl1.TabIndex = 1;
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(18)))), ((int)(((byte)(19)))));
            this.tabPage2.Controls.Add(this.tableLayoutPanel8);
            this.tabPage2.Location = new System.Drawing.Point(0, 19);
            this.tabPage2.Margin = new System.Windows.Forms.Padding(0);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(784, 388);
            this.tabPage2.TabIndex = 0;
            this.tabPage2.Text = "tabPage2";
            //  
            // tableLayoutPanel8
            // 
            this.tableLayoutPanel8.BackColor = System.Drawing.SystemColors.Control;
            this.tableLayoutPanel8.ColumnCount = 1;
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel8.Controls.Add(this.flowLayoutPanel7, 0, 1);
            this.tableLayoutPanel8.Controls.Add(this.panel5, 0, 0);
            this.tableLayoutPanel8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel8.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel8.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel8.Name = "tableLayoutPanel8";
            this.tableLayoutPanel8.RowCount = 2;
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanel8.Size = new System.Drawing.Size(784, 388);
            this.tableLayoutPanel8.TabIndex = 0;
            // 
            // flowLayoutPanel7
            // 
            this.flowLayoutPanel7.Controls.Add(this.myButton13);
            this.flowLayoutPanel7.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.flowLayoutPanel7.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flowLayoutPanel7.Location = new System.Drawing.Point(8, 346);
            this.flowLayoutPanel7.Margin = new System.Windows.Forms.Padding(8);
            this.flowLayoutPanel7.Name = "flowLayoutPanel7";
            this.flowLayoutPanel7.Size = new System.Drawing.Size(768, 34);
            this.flowLayoutPanel7.TabIndex = 0;
            // 
            // myButton13
            // 
            this.myButton13.BackColor = System.Drawing.SystemColors.Control;
            this.myButton13.Backworking = false;
            this.myButton13.ButtonGroup = null;
            this.myButton13.Fake = false;
            this.myButton13.FlatAppearance.BorderSize = 0;
            this.myButton13.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.myButton13.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.myButton13.ForeColor = System.Drawing.Color.Black;
            this.myButton13.ImageIndex = 0;
            this.myButton13.ImageList = this.imageListButton;
            this.myButton13.Location = new System.Drawing.Point(642, 0);
            this.myButton13.Margin = new System.Windows.Forms.Padding(0);
            this.myButton13.Name = "myButton13";
            this.myButton13.Selected = false;
            this.myButton13.SelectEnable = true;
            this.myButton13.ShortcutKey = System.Windows.Forms.Keys.None;
            this.myButton13.Size = new System.Drawing.Size(126, 41);
            this.myButton13.TabIndex = 0;
            this.myButton13.Text = "开始";
            this.myButton13.UseVisualStyleBackColor = true;
            // 
            // panel5
            // 
            this.panel5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel5.Location = new System.Drawing.Point(8, 8);
            this.panel5.Margin = new System.Windows.Forms.Padding(8);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(768, 322);
            this.panel5.TabIndex = 1;
            // 
            // tabPage3
            // 
            this.tabPage3.BackColor = System.Drawing.Color.Transparent;
            this.tabPage3.Location = new System.Drawing.Point(0, 19);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(784, 388);
            this.tabPage3.TabIndex = 1;
            this.tabPage3.Text = "tabPage3";
            // 
            // tabPage4
            // 
            this.tabPage4.BackColor = System.Drawing.Color.Transparent;
            this.tabPage4.Location = new System.Drawing.Point(0, 19);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Size = new System.Drawing.Size(784, 388);
            this.tabPage4.TabIndex = 2;
            this.tabPage4.Text = "tabPage4";
            // 
            // tableLayoutPanel26
            // 
            this.tableLayoutPanel26.BackColor = System.Drawing.SystemColors.Control;
            this.tableLayoutPanel26.ColumnCount = 1;
            this.tableLayoutPanel26.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel26.Controls.Add(this.flowLayoutPanel14, 0, 1);
            this.tableLayoutPanel26.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel26.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel26.Name = "tableLayoutPanel26";
            this.tableLayoutPanel26.RowCount = 2;
            this.tableLayoutPanel26.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel26.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel26.Size = new System.Drawing.Size(200, 100);
            this.tableLayoutPanel26.TabIndex = 0;
            // 
            // splashScreenManager1
            // 
            this.splashScreenManager1.ClosingDelay = 500;
            // 
            // flowLayoutPanel14
            // 
            this.flowLayoutPanel14.Controls.Add(this.vdsButton1);
            this.flowLayoutPanel14.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel14.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flowLayoutPanel14.Location = new System.Drawing.Point(8, 28);
            this.flowLayoutPanel14.Margin = new System.Windows.Forms.Padding(8);
            this.flowLayoutPanel14.Name = "flowLayoutPanel14";
            this.flowLayoutPanel14.Size = new System.Drawing.Size(184, 64);
            this.flowLayoutPanel14.TabIndex = 0;
            // 
            // vdsButton1
            // 
            this.vdsButton1.FlatAppearance.BorderSize = 0;
            this.vdsButton1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.vdsButton1.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.vdsButton1.ImageIndex = 0;
            this.vdsButton1.ImageList = this.imageListButton;
            this.vdsButton1.Location = new System.Drawing.Point(60, 0);
            this.vdsButton1.Margin = new System.Windows.Forms.Padding(0);
            this.vdsButton1.Name = "vdsButton1";
            this.vdsButton1.Size = new System.Drawing.Size(124, 35);
            this.vdsButton1.TabIndex = 0;
            this.vdsButton1.Text = "读取";
            this.vdsButton1.UseVisualStyleBackColor = true;
            //
            // timerHttpSend
            //
            this.timerHttpSend.Interval = 300000;
            this.timerHttpSend.Tick += new System.EventHandler(this.timerHttpSend_Tick);
            // 
            // ecuInfoPage2
            // 
            this.ecuInfoPage2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ecuInfoPage2.Location = new System.Drawing.Point(8, 8);
            this.ecuInfoPage2.Margin = new System.Windows.Forms.Padding(8);
            this.ecuInfoPage2.Name = "ecuInfoPage2";
            this.ecuInfoPage2.Size = new System.Drawing.Size(782, 371);
            this.ecuInfoPage2.TabIndex = 1;
            // 
            // buttonGroup1
            // 
            this.buttonGroup1.SelectButton = null;
            // 
            // VDSForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(820, 654);
            this.Controls.Add(this.tableLayoutPanel1);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("宋体", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "VDSForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Contoso VDS";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.VDSForm_FormClosed);
            this.Load += new System.EventHandler(this.VDSForm_Load);
            this.Shown += new System.EventHandler(this.VDSForm_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.VDSForm_KeyDown);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.flowLayoutPanel3.ResumeLayout(false);
            this.myTabControlGeneral.ResumeLayout(false);
            this.VehicleIdentify.ResumeLayout(false);
            this.tableLayoutPanel5.ResumeLayout(false);
            this.flowLayoutPanel4.ResumeLayout(false);
            this.myTabControlVehIdentify.ResumeLayout(false);
            this._autoIdentify.ResumeLayout(false);
            this.tableLayoutPanel25.ResumeLayout(false);
            this.flowLayoutPanel23.ResumeLayout(false);
            this.menualIdentify.ResumeLayout(false);
            this.tableLayoutPanel20.ResumeLayout(false);
            this.flowLayoutPanel17.ResumeLayout(false);
            this.historyVehicle.ResumeLayout(false);
            this.tableLayoutPanel19.ResumeLayout(false);
            this.flowLayoutPanel18.ResumeLayout(false);
            this.identifyResult.ResumeLayout(false);
            this.tableLayoutPanel6.ResumeLayout(false);
            this.flowLayoutPanel5.ResumeLayout(false);
            this.Diagnostic.ResumeLayout(false);
            this.tableLayoutPanel10.ResumeLayout(false);
            this.flowLayoutPanel9.ResumeLayout(false);
            this.myTabControlDiag.ResumeLayout(false);
            this.vehScan.ResumeLayout(false);
            this.tableLayoutPanel11.ResumeLayout(false);
            this.flowLayoutPanel10.ResumeLayout(false);
            this._dtc.ResumeLayout(false);
            this.tableLayoutPanel21.ResumeLayout(false);
            this.flowLayoutPanel19.ResumeLayout(false);
            this._realtimedisp.ResumeLayout(false);
            this.tableLayoutPanel22.ResumeLayout(false);
            this.flowLayoutPanel20.ResumeLayout(false);
            this._ioc.ResumeLayout(false);
            this.tableLayoutPanel23.ResumeLayout(false);
            this.flowLayoutPanel21.ResumeLayout(false);
            this.ECUInfo.ResumeLayout(false);
            this.tableLayoutPanel24.ResumeLayout(false);
            this.flowLayoutPanel22.ResumeLayout(false);
            this.tpOBD.ResumeLayout(false);
            this.MBBCSM.ResumeLayout(false);
            this.tableLayoutPanelMBBCSM.ResumeLayout(false);
            this.tableLayoutPanel29.ResumeLayout(false);
            this.tableLayoutPanel31.ResumeLayout(false);
            this._iocA5.ResumeLayout(false);
            this.tableLayoutPanelIocA5.ResumeLayout(false);
            this.tableLayoutPanel32.ResumeLayout(false);
            this._HDR.ResumeLayout(false);
            this.tableLayoutPanel99.ResumeLayout(false);
            this._HDR2.ResumeLayout(false);
            this.tableLayoutPanel100.ResumeLayout(false);
            this.ProgramAndCode.ResumeLayout(false);
            this.tableLayoutPanel12.ResumeLayout(false);
            this.flowLayoutPanel11.ResumeLayout(false);
            this.myTabControlProgramming.ResumeLayout(false);
            this._configuration.ResumeLayout(false);
            this.tableLayoutPanel13.ResumeLayout(false);
            this.flowLayoutPanel12.ResumeLayout(false);
            this._personalization.ResumeLayout(false);
            this.tableLayoutPanel18.ResumeLayout(false);
            this.flowLayoutPanel8.ResumeLayout(false);
            this._programECU.ResumeLayout(false);
            this.ReplaceECU.ResumeLayout(false);
            this.tableLayoutPanel43.ResumeLayout(false);
            this.myTabControl3.ResumeLayout(false);
            this.tabPage7.ResumeLayout(false);
            this.tableLayoutPanel44.ResumeLayout(false);
            this.tableLayoutPanel45.ResumeLayout(false);
            this.tabPage8.ResumeLayout(false);
            this.tableLayoutPanel46.ResumeLayout(false);
            this.myTableLayoutPanel7.ResumeLayout(false);
            this.tableLayoutPanel47.ResumeLayout(false);
            this.tableLayoutPanel47.PerformLayout();
            this.tableLayoutPanel48.ResumeLayout(false);
            this.tableLayoutPanel48.PerformLayout();
            this.tableLayoutPanel49.ResumeLayout(false);
            this.flowLayoutPanel34.ResumeLayout(false);
            this.flowLayoutPanel35.ResumeLayout(false);
            this.tabPage9.ResumeLayout(false);
            this.tableLayoutPanel50.ResumeLayout(false);
            this.myTableLayoutPanel8.ResumeLayout(false);
            this.tableLayoutPanel51.ResumeLayout(false);
            this.tableLayoutPanel51.PerformLayout();
            this.tableLayoutPanel52.ResumeLayout(false);
            this.tableLayoutPanel52.PerformLayout();
            this.tableLayoutPanel53.ResumeLayout(false);
            this.flowLayoutPanel36.ResumeLayout(false);
            this.flowLayoutPanel37.ResumeLayout(false);
            this._keyMatch.ResumeLayout(false);
            this.tableLayoutPanel28.ResumeLayout(false);
            this._telecontrolMatch.ResumeLayout(false);
            this.Shortcut.ResumeLayout(false);
            this.tableLayoutPanel14.ResumeLayout(false);
            this.flowLayoutPanel13.ResumeLayout(false);
            this.myTabControlShortcut.ResumeLayout(false);
            this.PDI.ResumeLayout(false);
            this.tableLayoutPanel15.ResumeLayout(false);
            this._maintain.ResumeLayout(false);
            this.myTableLayoutPanel2.ResumeLayout(false);
            this._studyValAdjust.ResumeLayout(false);
            this.tableLayoutPanel66.ResumeLayout(false);
            this.others.ResumeLayout(false);
            this.tableLayoutPanel55.ResumeLayout(false);
            this.tableLayoutPanel56.ResumeLayout(false);
            this.dataManagement.ResumeLayout(false);
            this.tableLayoutPanel16.ResumeLayout(false);
            this.flowLayoutPanel15.ResumeLayout(false);
            this.myTabControlDataManagement.ResumeLayout(false);
            this._realtimeDataReplay.ResumeLayout(false);
            this.tableLayoutPanel17.ResumeLayout(false);
            this._vedioReplay.ResumeLayout(false);
            this.tableLayoutPanel63.ResumeLayout(false);
            this.LogfileOutput.ResumeLayout(false);
            this.tableLayoutPanel64.ResumeLayout(false);
            this.Honeywell.ResumeLayout(false);
            this.tableLayoutPanel7.ResumeLayout(false);
            this.flowLayoutPanel6.ResumeLayout(false);
            this.tableLayoutPanel27.ResumeLayout(false);
            this.myTableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel30.ResumeLayout(false);
            this.tableLayoutPanel30.PerformLayout();
            this.tableLayoutPanel41.ResumeLayout(false);
            this.tableLayoutPanel41.PerformLayout();
            this.tableLayoutPanel42.ResumeLayout(false);
            this.flowLayoutPanel26.ResumeLayout(false);
            this.flowLayoutPanel32.ResumeLayout(false);
            this.myTabControl1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tableLayoutPanel8.ResumeLayout(false);
            this.flowLayoutPanel7.ResumeLayout(false);
            this.tableLayoutPanel26.ResumeLayout(false);
            this.flowLayoutPanel14.ResumeLayout(false);
            this.MaintenanceServiceManual.ResumeLayout(false);
            this.myTabControlServicesManual.ResumeLayout(false);
            this.internalWebBrowserPage.ResumeLayout(false);
            this.flowLayoutPanelServicesManual.ResumeLayout(false);
            this.tableLayoutPaneServicesManual.ResumeLayout(false);
            this.MaintenanceServiceManual.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        }
}
