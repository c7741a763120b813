using NLog;
using System;
using System.Drawing.Design;
using System.Windows.Forms;
using VDS.Business;
using VDS.Business.FAL.Model;
using VDS.Common;
using VDS.Common.Config;
using VDS.Common.ExceptionTable;
using VDS.Common.Forms;
using VDS.Common.mPDUMessage;
using VDS.Common.Models;
using VDS.Common.Reprogramming;
using VDS.Common.Reprogramming.Model;
using VDS.Common.Serializers;
using VDS.Common.Service;
using VDS.DeviceAdapter;
using VDS.Diagnose;
using VDS.Diagnose.Models.AutoCode;
using VDS.Diagnose.Models.RemoteRegistration;
using VDS.Diagnose.Tools;
using VDS.Diagnose.Vehicle;
using VDS.Emulator;
using VDS.ItemContainer;
using VDS.Localization;
using VDS.Pages.Tools;
using VDS.Pages.Used_Funcation;
using VDS.Pages_Shortcut.Diag_history;
using VDS.ReportGenerator;
using VDS.SignalRClient;
using VDS.SignalRClient.Enum;
using VDS.SignalRClient.Handler;
using VDS.Util;
using VDS.Util.Profile.Type;
using VDS.VCGRClient;
using VDS.WebService;

namespace VDS.Pages_Shortcut
{
    public partial class Others : VDS.Common.Forms.BaseUserControl
    {
        /// <summary>
        /// Lays out the stop/start failure page, the ABS/ESP bleeding pages and the
        /// actuator-release page. The bleeding tabs are added in flow order: intro, then per wheel
        /// an instruction, countdown and follow-up page, then error and success.
        /// </summary>
        private void InitializeComponentPart5()
        {
            this.myTableLayoutPanel27.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel27.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel27.MyShowBorder = true;
            this.myTableLayoutPanel27.Name = "myTableLayoutPanel27";
            this.myTableLayoutPanel27.RoundCornerBottom = true;
            this.myTableLayoutPanel27.RoundCornerTop = true;
            this.myTableLayoutPanel27.RowCount = 2;
            this.myTableLayoutPanel27.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel27.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel27.Size = new System.Drawing.Size(741, 474);
            this.myTableLayoutPanel27.TabIndex = 3;
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label30.Font = new System.Drawing.Font("Microsoft YaHei", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label30.Location = new System.Drawing.Point(3, 23);
            this.label30.Margin = new System.Windows.Forms.Padding(3);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(735, 448);
            this.label30.TabIndex = 6;
            this.label30.Text = "混合动力起/停功能测试成功\r\n";
            this.label30.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.label17.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label17.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label17.ForeColor = System.Drawing.SystemColors.Window;
            this.label17.Location = new System.Drawing.Point(1, 1);
            this.label17.Margin = new System.Windows.Forms.Padding(1, 1, 1, 0);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(739, 19);
            this.label17.TabIndex = 5;
            this.label17.Text = "起/停功能测试";
            // 
            // tabPageEMSStop13
            // 
            this.tabPageEMSStop13.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageEMSStop13.Controls.Add(this.myTableLayoutPanel28);
            this.tabPageEMSStop13.Location = new System.Drawing.Point(0, 19);
            this.tabPageEMSStop13.Name = "tabPageEMSStop13";
            this.tabPageEMSStop13.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageEMSStop13.Size = new System.Drawing.Size(747, 480);
            this.tabPageEMSStop13.TabIndex = 13;
            this.tabPageEMSStop13.Text = "失败";
            // 
            // myTableLayoutPanel28
            // 
            this.myTableLayoutPanel28.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel28.ColumnCount = 1;
            this.myTableLayoutPanel28.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel28.Controls.Add(this.label18, 0, 0);
            this.myTableLayoutPanel28.Controls.Add(this.myTableLayoutPanel33, 0, 1);
            this.myTableLayoutPanel28.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel28.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel28.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel28.MyShowBorder = true;
            this.myTableLayoutPanel28.Name = "myTableLayoutPanel28";
            this.myTableLayoutPanel28.RoundCornerBottom = true;
            this.myTableLayoutPanel28.RoundCornerTop = true;
            this.myTableLayoutPanel28.RowCount = 2;
            this.myTableLayoutPanel28.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel28.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel28.Size = new System.Drawing.Size(741, 474);
            this.myTableLayoutPanel28.TabIndex = 3;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.label18.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label18.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label18.ForeColor = System.Drawing.SystemColors.Window;
            this.label18.Location = new System.Drawing.Point(1, 1);
            this.label18.Margin = new System.Windows.Forms.Padding(1, 1, 1, 0);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(739, 19);
            this.label18.TabIndex = 5;
            this.label18.Text = "起/停功能测试";
            // 
            // myTableLayoutPanel33
            // 
            this.myTableLayoutPanel33.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel33.ColumnCount = 1;
            this.myTableLayoutPanel33.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel33.Controls.Add(this.lblError4, 0, 1);
            this.myTableLayoutPanel33.Controls.Add(this.label33, 0, 0);
            this.myTableLayoutPanel33.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel33.Location = new System.Drawing.Point(1, 21);
            this.myTableLayoutPanel33.Margin = new System.Windows.Forms.Padding(1);
            this.myTableLayoutPanel33.MyShowBorder = false;
            this.myTableLayoutPanel33.Name = "myTableLayoutPanel33";
            this.myTableLayoutPanel33.RoundCornerBottom = true;
            this.myTableLayoutPanel33.RoundCornerTop = true;
            this.myTableLayoutPanel33.RowCount = 2;
            this.myTableLayoutPanel33.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel33.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel33.Size = new System.Drawing.Size(739, 452);
            this.myTableLayoutPanel33.TabIndex = 6;
            // 
            // lblError4
            // 
            this.lblError4.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblError4.AutoSize = true;
            this.lblError4.Font = new System.Drawing.Font("Microsoft YaHei", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblError4.Location = new System.Drawing.Point(194, 226);
            this.lblError4.Name = "lblError4";
            this.lblError4.Size = new System.Drawing.Size(351, 60);
            this.lblError4.TabIndex = 10;
            this.lblError4.Text = "Step1：Force AutoStop Start, force the engine stop\r\n测试失败\r\n原因：*********" +
    "************************************\r\n";
            this.lblError4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblError4.Visible = false;
            // 
            // label33
            // 
            this.label33.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.label33.AutoSize = true;
            this.label33.Font = new System.Drawing.Font("Microsoft YaHei", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label33.Location = new System.Drawing.Point(265, 166);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(208, 60);
            this.label33.TabIndex = 8;
            this.label33.Text = "Step4： Force AutoStop Stop \r\n测试失败\r\n原因：";
            this.label33.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tabPageABSRepair
            // 
            this.tabPageABSRepair.BackColor = System.Drawing.Color.Transparent;
            this.tabPageABSRepair.Controls.Add(this.myTableLayoutPanel10);
            this.tabPageABSRepair.Location = new System.Drawing.Point(0, 19);
            this.tabPageABSRepair.Name = "tabPageABSRepair";
            this.tabPageABSRepair.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageABSRepair.Size = new System.Drawing.Size(753, 565);
            this.tabPageABSRepair.TabIndex = 3;
            this.tabPageABSRepair.Text = "ABS/DSC维修排气";
            this.tabPageABSRepair.UseVisualStyleBackColor = true;
            // 
            // myTableLayoutPanel10
            // 
            this.myTableLayoutPanel10.BackColor = System.Drawing.SystemColors.Control;
            this.myTableLayoutPanel10.ColumnCount = 1;
            this.myTableLayoutPanel10.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel10.Controls.Add(this.myTableLayoutPanel16, 0, 1);
            this.myTableLayoutPanel10.Controls.Add(this.myTableLayoutPanel15, 0, 0);
            this.myTableLayoutPanel10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel10.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel10.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel10.MyShowBorder = false;
            this.myTableLayoutPanel10.Name = "myTableLayoutPanel10";
            this.myTableLayoutPanel10.RoundCornerBottom = true;
            this.myTableLayoutPanel10.RoundCornerTop = true;
            this.myTableLayoutPanel10.RowCount = 2;
            this.myTableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.myTableLayoutPanel10.Size = new System.Drawing.Size(747, 559);
            this.myTableLayoutPanel10.TabIndex = 1;
            // 
            // myTableLayoutPanel16
            // 
            this.myTableLayoutPanel16.BackColor = System.Drawing.SystemColors.Control;
            this.myTableLayoutPanel16.ColumnCount = 2;
            this.myTableLayoutPanel16.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel16.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel16.Controls.Add(this.vdsButtonABSNext, 0, 0);
            this.myTableLayoutPanel16.Controls.Add(this.vdsButtonABSExit, 0, 0);
            this.myTableLayoutPanel16.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel16.Location = new System.Drawing.Point(8, 507);
            this.myTableLayoutPanel16.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel16.MyShowBorder = false;
            this.myTableLayoutPanel16.Name = "myTableLayoutPanel16";
            this.myTableLayoutPanel16.RoundCornerBottom = true;
            this.myTableLayoutPanel16.RoundCornerTop = true;
            this.myTableLayoutPanel16.RowCount = 1;
            this.myTableLayoutPanel16.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel16.Size = new System.Drawing.Size(731, 44);
            this.myTableLayoutPanel16.TabIndex = 2;
            // 
            // vdsButtonABSNext
            // 
            this.vdsButtonABSNext.Dock = System.Windows.Forms.DockStyle.Right;
            this.vdsButtonABSNext.FlatAppearance.BorderSize = 0;
            this.vdsButtonABSNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.vdsButtonABSNext.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.vdsButtonABSNext.ForeColor = System.Drawing.SystemColors.ControlText;
            this.vdsButtonABSNext.ImageIndex = 0;
            this.vdsButtonABSNext.ImageList = this.imageListButton;
            this.vdsButtonABSNext.Location = new System.Drawing.Point(604, 3);
            this.vdsButtonABSNext.Name = "vdsButtonABSNext";
            this.vdsButtonABSNext.Size = new System.Drawing.Size(124, 38);
            this.vdsButtonABSNext.TabIndex = 2;
            this.vdsButtonABSNext.Text = "确定";
            this.vdsButtonABSNext.UseVisualStyleBackColor = true;
            this.vdsButtonABSNext.Click += new System.EventHandler(this.vdsButtonABSNext_Click);
            // 
            // vdsButtonABSExit
            // 
            this.vdsButtonABSExit.Dock = System.Windows.Forms.DockStyle.Left;
            this.vdsButtonABSExit.FlatAppearance.BorderSize = 0;
            this.vdsButtonABSExit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.vdsButtonABSExit.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.vdsButtonABSExit.ForeColor = System.Drawing.SystemColors.ControlText;
            this.vdsButtonABSExit.ImageIndex = 0;
            this.vdsButtonABSExit.ImageList = this.imageListButton;
            this.vdsButtonABSExit.Location = new System.Drawing.Point(3, 3);
            this.vdsButtonABSExit.Name = "vdsButtonABSExit";
            this.vdsButtonABSExit.Size = new System.Drawing.Size(124, 38);
            this.vdsButtonABSExit.TabIndex = 1;
            this.vdsButtonABSExit.Text = "退出";
            this.vdsButtonABSExit.UseVisualStyleBackColor = true;
            this.vdsButtonABSExit.Click += new System.EventHandler(this.vdsButton8_Click);
            // 
            // myTableLayoutPanel15
            // 
            this.myTableLayoutPanel15.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel15.ColumnCount = 1;
            this.myTableLayoutPanel15.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel15.Controls.Add(this.label25, 0, 0);
            this.myTableLayoutPanel15.Controls.Add(this.myTabControl4, 0, 1);
            this.myTableLayoutPanel15.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel15.Location = new System.Drawing.Point(8, 8);
            this.myTableLayoutPanel15.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel15.MyShowBorder = true;
            this.myTableLayoutPanel15.Name = "myTableLayoutPanel15";
            this.myTableLayoutPanel15.RoundCornerBottom = true;
            this.myTableLayoutPanel15.RoundCornerTop = true;
            this.myTableLayoutPanel15.RowCount = 2;
            this.myTableLayoutPanel15.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel15.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel15.Size = new System.Drawing.Size(731, 483);
            this.myTableLayoutPanel15.TabIndex = 0;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.label25.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label25.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label25.ForeColor = System.Drawing.SystemColors.Window;
            this.label25.Location = new System.Drawing.Point(1, 1);
            this.label25.Margin = new System.Windows.Forms.Padding(1, 1, 1, 0);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(729, 19);
            this.label25.TabIndex = 6;
            this.label25.Text = "ABS/ESP维修排气";
            // 
            // myTabControl4
            // 
            this.myTabControl4.Controls.Add(this.tabPageABS1);
            this.myTabControl4.Controls.Add(this.tabPageABS2);
            this.myTabControl4.Controls.Add(this.tabPageABS3);
            this.myTabControl4.Controls.Add(this.tabPageABSStep1_1);
            this.myTabControl4.Controls.Add(this.tabPageABSStep1_2);
            this.myTabControl4.Controls.Add(this.tabPageABSStep1_3);
            this.myTabControl4.Controls.Add(this.tabPageABSStep2_1);
            this.myTabControl4.Controls.Add(this.tabPageABSStep2_2);
            this.myTabControl4.Controls.Add(this.tabPageABSStep2_3);
            this.myTabControl4.Controls.Add(this.tabPageABSStep3_1);
            this.myTabControl4.Controls.Add(this.tabPageABSStep3_2);
            this.myTabControl4.Controls.Add(this.tabPageABSStep3_3);
            this.myTabControl4.Controls.Add(this.tabPageABSStep4_1);
            this.myTabControl4.Controls.Add(this.tabPageABSStep4_2);
            this.myTabControl4.Controls.Add(this.tabPageABSStep4_4);
            this.myTabControl4.Controls.Add(this.tabPageABSError);
            this.myTabControl4.Controls.Add(this.tabPageABSSuccess);
            this.myTabControl4.DisplayAdjust = new System.Windows.Forms.Padding(-4, -5, 4, 4);
            this.myTabControl4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTabControl4.ItemSize = new System.Drawing.Size(0, 20);
            this.myTabControl4.Location = new System.Drawing.Point(2, 20);
            this.myTabControl4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 2);
            this.myTabControl4.Name = "myTabControl4";
            this.myTabControl4.SelectedIndex = 0;
            this.myTabControl4.Size = new System.Drawing.Size(727, 461);
            this.myTabControl4.TabIndex = 7;
            // 
            // tabPageABS1
            // 
            this.tabPageABS1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.tabPageABS1.Controls.Add(this.label31);
            this.tabPageABS1.Location = new System.Drawing.Point(0, 19);
            this.tabPageABS1.Name = "tabPageABS1";
            this.tabPageABS1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageABS1.Size = new System.Drawing.Size(727, 442);
            this.tabPageABS1.TabIndex = 0;
            this.tabPageABS1.Text = "界面1";
            // 
            // label31
            // 
            this.label31.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label31.Font = new System.Drawing.Font("Microsoft YaHei", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label31.Location = new System.Drawing.Point(3, 3);
            this.label31.Margin = new System.Windows.Forms.Padding(3);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(721, 436);
            this.label31.TabIndex = 7;
            this.label31.Text = "“欢迎进入ABS/ESP维修排气流程。\r\n排气流程由4个阶段（对应4个轮）组成。\r\n为避免液" +
    "压总成由于过热引起损坏，两次排气流程间请等待至少5分钟。”\r\n";
            this.label31.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tabPageABS2
            // 
            this.tabPageABS2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.tabPageABS2.Controls.Add(this.label34);
            this.tabPageABS2.Location = new System.Drawing.Point(0, 19);
            this.tabPageABS2.Name = "tabPageABS2";
            this.tabPageABS2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageABS2.Size = new System.Drawing.Size(727, 442);
            this.tabPageABS2.TabIndex = 1;
            this.tabPageABS2.Text = "界面2";
            // 
            // label34
            // 
            this.label34.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label34.Font = new System.Drawing.Font("Microsoft YaHei", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label34.Location = new System.Drawing.Point(3, 3);
            this.label34.Margin = new System.Windows.Forms.Padding(0);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(721, 436);
            this.label34.TabIndex = 8;
            this.label34.Text = "“请将制动液充放机连接至制动液储液壶上，并将充液压力调节至2Bar。\r\n\r\n打开点火开关至" +
    "运行档（发动机停止）。”点击“确定”进入下一步。\r\n";
            this.label34.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tabPageABS3
            // 
            this.tabPageABS3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.tabPageABS3.Controls.Add(this.label35);
            this.tabPageABS3.Location = new System.Drawing.Point(0, 19);
            this.tabPageABS3.Name = "tabPageABS3";
            this.tabPageABS3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageABS3.Size = new System.Drawing.Size(727, 442);
            this.tabPageABS3.TabIndex = 2;
            this.tabPageABS3.Text = "界面3";
            // 
            // label35
            // 
            this.label35.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label35.Font = new System.Drawing.Font("Microsoft YaHei", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label35.Location = new System.Drawing.Point(3, 3);
            this.label35.Margin = new System.Windows.Forms.Padding(0);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(721, 436);
            this.label35.TabIndex = 8;
            this.label35.Text = "“该流程需要2个人配合完成。\r\n流程中必需确保制动液充放机持续提供2bars的充" +
    "注压力。\r\n请按VDS的提示踩制动踏板以确保获得好的排气效果。”\r\n确定进入下一步\r\n";
            this.label35.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tabPageABSStep1_1
            // 
            this.tabPageABSStep1_1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.tabPageABSStep1_1.Controls.Add(this.label36);
            this.tabPageABSStep1_1.Location = new System.Drawing.Point(0, 19);
            this.tabPageABSStep1_1.Name = "tabPageABSStep1_1";
            this.tabPageABSStep1_1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageABSStep1_1.Size = new System.Drawing.Size(727, 442);
            this.tabPageABSStep1_1.TabIndex = 3;
            this.tabPageABSStep1_1.Text = "阶段界面1";
            // 
            // label36
            // 
            this.label36.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label36.Font = new System.Drawing.Font("Microsoft YaHei", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label36.Location = new System.Drawing.Point(3, 3);
            this.label36.Margin = new System.Windows.Forms.Padding(0);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(721, 436);
            this.label36.TabIndex = 8;
            this.label36.Text = "“阶段1  左后轮\r\n“请松开左后轮排气螺栓并开始以2秒一次的频率循环踩制动踏板。\r\n" +
    "执行上述操作后请按“确定”键开始阶段1排气流程。”\r\n";
            this.label36.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tabPageABSStep1_2
            // 
            this.tabPageABSStep1_2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.tabPageABSStep1_2.Controls.Add(this.myTableLayoutPanel34);
            this.tabPageABSStep1_2.Location = new System.Drawing.Point(0, 19);
            this.tabPageABSStep1_2.Name = "tabPageABSStep1_2";
            this.tabPageABSStep1_2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageABSStep1_2.Size = new System.Drawing.Size(727, 442);
            this.tabPageABSStep1_2.TabIndex = 4;
            this.tabPageABSStep1_2.Text = "倒计时界面1";
            // 
            // myTableLayoutPanel34
            // 
            this.myTableLayoutPanel34.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel34.ColumnCount = 1;
            this.myTableLayoutPanel34.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel34.Controls.Add(this.label39, 0, 1);
            this.myTableLayoutPanel34.Controls.Add(this.lblTime1, 0, 0);
            this.myTableLayoutPanel34.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel34.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel34.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel34.MyShowBorder = false;
            this.myTableLayoutPanel34.Name = "myTableLayoutPanel34";
            this.myTableLayoutPanel34.RoundCornerBottom = true;
            this.myTableLayoutPanel34.RoundCornerTop = true;
            this.myTableLayoutPanel34.RowCount = 2;
            this.myTableLayoutPanel34.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25.28736F));
            this.myTableLayoutPanel34.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 74.71265F));
            this.myTableLayoutPanel34.Size = new System.Drawing.Size(721, 436);
            this.myTableLayoutPanel34.TabIndex = 0;
            // 
            // label39
            // 
            this.label39.Dock = System.Windows.Forms.DockStyle.Top;
            this.label39.Font = new System.Drawing.Font("Microsoft YaHei", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label39.Location = new System.Drawing.Point(3, 113);
            this.label39.Margin = new System.Windows.Forms.Padding(3);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(715, 238);
            this.label39.TabIndex = 10;
            this.label39.Text = "“请持续以2秒一次的频率循环踩制动踏板并观察排出制动液。\r\n如一直有气泡/气体排出，请等" +
    "待并按下一提示操作。\r\n如排气螺栓处无气泡/气体排出时先踩住制动踏板直至扭紧排气螺栓后，等待并按下一提示操作。”\r\n";
            this.label39.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblTime1
            // 
            this.lblTime1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTime1.Font = new System.Drawing.Font("Microsoft YaHei", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTime1.Location = new System.Drawing.Point(3, 3);
            this.lblTime1.Margin = new System.Windows.Forms.Padding(3);
            this.lblTime1.Name = "lblTime1";
            this.lblTime1.Size = new System.Drawing.Size(715, 104);
            this.lblTime1.TabIndex = 9;
            this.lblTime1.Text = "25";
            this.lblTime1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // tabPageABSStep1_3
            // 
            this.tabPageABSStep1_3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.tabPageABSStep1_3.Controls.Add(this.label38);
            this.tabPageABSStep1_3.Location = new System.Drawing.Point(0, 19);
            this.tabPageABSStep1_3.Name = "tabPageABSStep1_3";
            this.tabPageABSStep1_3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageABSStep1_3.Size = new System.Drawing.Size(727, 442);
            this.tabPageABSStep1_3.TabIndex = 5;
            this.tabPageABSStep1_3.Text = "阶段界面1.2";
            // 
            // label38
            // 
            this.label38.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label38.Font = new System.Drawing.Font("Microsoft YaHei", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label38.Location = new System.Drawing.Point(3, 3);
            this.label38.Margin = new System.Windows.Forms.Padding(1);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(721, 436);
            this.label38.TabIndex = 8;
            this.label38.Text = "“如排气螺栓已扭紧且空气已排净请直接点击“确定”后进入下一阶段。\r\n如空气未排净请将制动" +
    "踏板踩到底并保持直至扭紧左后轮排气螺栓，\r\n然后先点击“确定”后进入下一阶段；并在流程结束后等待5分钟重新执行排气流程直至空" +
    "气排净。\r\n";
            this.label38.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tabPageABSStep2_1
            // 
            this.tabPageABSStep2_1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.tabPageABSStep2_1.Controls.Add(this.label47);
            this.tabPageABSStep2_1.Location = new System.Drawing.Point(0, 19);
            this.tabPageABSStep2_1.Name = "tabPageABSStep2_1";
            this.tabPageABSStep2_1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageABSStep2_1.Size = new System.Drawing.Size(727, 442);
            this.tabPageABSStep2_1.TabIndex = 6;
            this.tabPageABSStep2_1.Text = "阶段界面2";
            // 
            // label47
            // 
            this.label47.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label47.Font = new System.Drawing.Font("Microsoft YaHei", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label47.Location = new System.Drawing.Point(3, 3);
            this.label47.Margin = new System.Windows.Forms.Padding(0);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(721, 436);
            this.label47.TabIndex = 8;
            this.label47.Text = "“阶段2  左前轮\r\n“请松开左前轮排气螺栓并开始以2秒一次的频率循环踩制动踏板。\r\n" +
    "执行上述操作后请按“确定”键开始阶段2排气流程。”\r\n";
            this.label47.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tabPageABSStep2_2
            // 
            this.tabPageABSStep2_2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.tabPageABSStep2_2.Controls.Add(this.myTableLayoutPanel36);
            this.tabPageABSStep2_2.Location = new System.Drawing.Point(0, 19);
            this.tabPageABSStep2_2.Name = "tabPageABSStep2_2";
            this.tabPageABSStep2_2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageABSStep2_2.Size = new System.Drawing.Size(727, 442);
            this.tabPageABSStep2_2.TabIndex = 7;
            this.tabPageABSStep2_2.Text = "倒计时界面2";
            // 
            // myTableLayoutPanel36
            // 
            this.myTableLayoutPanel36.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel36.ColumnCount = 1;
            this.myTableLayoutPanel36.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel36.Controls.Add(this.label48, 0, 1);
            this.myTableLayoutPanel36.Controls.Add(this.lblTime2, 0, 0);
            this.myTableLayoutPanel36.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel36.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel36.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel36.MyShowBorder = false;
            this.myTableLayoutPanel36.Name = "myTableLayoutPanel36";
            this.myTableLayoutPanel36.RoundCornerBottom = true;
            this.myTableLayoutPanel36.RoundCornerTop = true;
            this.myTableLayoutPanel36.RowCount = 2;
            this.myTableLayoutPanel36.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25.28736F));
            this.myTableLayoutPanel36.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 74.71265F));
            this.myTableLayoutPanel36.Size = new System.Drawing.Size(721, 436);
            this.myTableLayoutPanel36.TabIndex = 0;
            // 
            // label48
            // 
            this.label48.Dock = System.Windows.Forms.DockStyle.Top;
            this.label48.Font = new System.Drawing.Font("Microsoft YaHei", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label48.Location = new System.Drawing.Point(3, 113);
            this.label48.Margin = new System.Windows.Forms.Padding(3);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(715, 238);
            this.label48.TabIndex = 10;
            this.label48.Text = "“请持续以2秒一次的频率循环踩制动踏板并观察排出制动液。\r\n如一直有气泡/气体排出，请等" +
    "待并按下一提示操作。\r\n如排气螺栓处无气泡/气体排出时先踩住制动踏板直至扭紧排气螺栓后，等待并按下一提示操作。”\r\n";
            this.label48.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblTime2
            // 
            this.lblTime2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTime2.Font = new System.Drawing.Font("Microsoft YaHei", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTime2.Location = new System.Drawing.Point(3, 3);
            this.lblTime2.Margin = new System.Windows.Forms.Padding(3);
            this.lblTime2.Name = "lblTime2";
            this.lblTime2.Size = new System.Drawing.Size(715, 104);
            this.lblTime2.TabIndex = 9;
            this.lblTime2.Text = "25";
            this.lblTime2.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // tabPageABSStep2_3
            // 
            this.tabPageABSStep2_3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.tabPageABSStep2_3.Controls.Add(this.label50);
            this.tabPageABSStep2_3.Location = new System.Drawing.Point(0, 19);
            this.tabPageABSStep2_3.Name = "tabPageABSStep2_3";
            this.tabPageABSStep2_3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageABSStep2_3.Size = new System.Drawing.Size(727, 442);
            this.tabPageABSStep2_3.TabIndex = 8;
            this.tabPageABSStep2_3.Text = "阶段界面2.2";
            // 
            // label50
            // 
            this.label50.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label50.Font = new System.Drawing.Font("Microsoft YaHei", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label50.Location = new System.Drawing.Point(3, 3);
            this.label50.Margin = new System.Windows.Forms.Padding(0);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(721, 436);
            this.label50.TabIndex = 8;
            this.label50.Text = "“如排气螺栓已扭紧且空气已排净请直接点击“确定”后进入下一阶段。\r\n如空气未排净请将制动" +
    "踏板踩到底并保持直至扭紧左前轮排气螺栓，\r\n然后先点击“确定”后进入下一阶段；并在流程结束后等待5分钟重新执行排气流程直至空" +
    "气排净。\r\n";
            this.label50.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tabPageABSStep3_1
            // 
            this.tabPageABSStep3_1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.tabPageABSStep3_1.Controls.Add(this.label51);
            this.tabPageABSStep3_1.Location = new System.Drawing.Point(0, 19);
            this.tabPageABSStep3_1.Name = "tabPageABSStep3_1";
            this.tabPageABSStep3_1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageABSStep3_1.Size = new System.Drawing.Size(727, 442);
            this.tabPageABSStep3_1.TabIndex = 9;
            this.tabPageABSStep3_1.Text = "阶段界面3";
            // 
            // label51
            // 
            this.label51.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label51.Font = new System.Drawing.Font("Microsoft YaHei", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label51.Location = new System.Drawing.Point(3, 3);
            this.label51.Margin = new System.Windows.Forms.Padding(0);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(721, 436);
            this.label51.TabIndex = 8;
            this.label51.Text = "“阶段3  右后轮\r\n“请松开右后轮排气螺栓并开始以2秒一次的频率循环踩制动踏板。\r\n" +
    "执行上述操作后请按“确定”键开始阶段3排气流程。”\r\n";
            this.label51.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tabPageABSStep3_2
            // 
            this.tabPageABSStep3_2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.tabPageABSStep3_2.Controls.Add(this.myTableLayoutPanel37);
            this.tabPageABSStep3_2.Location = new System.Drawing.Point(0, 19);
            this.tabPageABSStep3_2.Name = "tabPageABSStep3_2";
            this.tabPageABSStep3_2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageABSStep3_2.Size = new System.Drawing.Size(727, 442);
            this.tabPageABSStep3_2.TabIndex = 10;
            this.tabPageABSStep3_2.Text = "倒计时界面3";
            // 
            // myTableLayoutPanel37
            // 
            this.myTableLayoutPanel37.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel37.ColumnCount = 1;
            this.myTableLayoutPanel37.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel37.Controls.Add(this.label52, 0, 1);
            this.myTableLayoutPanel37.Controls.Add(this.lblTime3, 0, 0);
            this.myTableLayoutPanel37.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel37.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel37.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel37.MyShowBorder = false;
            this.myTableLayoutPanel37.Name = "myTableLayoutPanel37";
            this.myTableLayoutPanel37.RoundCornerBottom = true;
            this.myTableLayoutPanel37.RoundCornerTop = true;
            this.myTableLayoutPanel37.RowCount = 2;
            this.myTableLayoutPanel37.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25.28736F));
            this.myTableLayoutPanel37.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 74.71265F));
            this.myTableLayoutPanel37.Size = new System.Drawing.Size(721, 436);
            this.myTableLayoutPanel37.TabIndex = 0;
            // 
            // label52
            // 
            this.label52.Dock = System.Windows.Forms.DockStyle.Top;
            this.label52.Font = new System.Drawing.Font("Microsoft YaHei", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label52.Location = new System.Drawing.Point(3, 113);
            this.label52.Margin = new System.Windows.Forms.Padding(3);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(715, 238);
            this.label52.TabIndex = 10;
            this.label52.Text = "“请持续以2秒一次的频率循环踩制动踏板并观察排出制动液。\r\n如一直有气泡/气体排出，请等" +
    "待并按下一提示操作。\r\n如排气螺栓处无气泡/气体排出时先踩住制动踏板直至扭紧排气螺栓后，等待并按下一提示操作。”\r\n";
            this.label52.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblTime3
            // 
            this.lblTime3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTime3.Font = new System.Drawing.Font("Microsoft YaHei", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTime3.Location = new System.Drawing.Point(3, 3);
            this.lblTime3.Margin = new System.Windows.Forms.Padding(3);
            this.lblTime3.Name = "lblTime3";
            this.lblTime3.Size = new System.Drawing.Size(715, 104);
            this.lblTime3.TabIndex = 9;
            this.lblTime3.Text = "25";
            this.lblTime3.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // tabPageABSStep3_3
            // 
            this.tabPageABSStep3_3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.tabPageABSStep3_3.Controls.Add(this.label54);
            this.tabPageABSStep3_3.Location = new System.Drawing.Point(0, 19);
            this.tabPageABSStep3_3.Name = "tabPageABSStep3_3";
            this.tabPageABSStep3_3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageABSStep3_3.Size = new System.Drawing.Size(727, 442);
            this.tabPageABSStep3_3.TabIndex = 11;
            this.tabPageABSStep3_3.Text = "阶段界面3.2";
            // 
            // label54
            // 
            this.label54.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label54.Font = new System.Drawing.Font("Microsoft YaHei", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label54.Location = new System.Drawing.Point(3, 3);
            this.label54.Margin = new System.Windows.Forms.Padding(0);
            this.label54.Name = "label54";
            this.label54.Size = new System.Drawing.Size(721, 436);
            this.label54.TabIndex = 8;
            this.label54.Text = "“如排气螺栓已扭紧且空气已排净请直接点击“确定”后进入下一阶段。\r\n如空气未排净请将制动" +
    "踏板踩到底并保持直至扭紧右后轮排气螺栓，\r\n然后先点击“确定”后进入下一阶段；并在流程结束后等待5分钟重新执行排气流程直至空" +
    "气排净。\r\n";
            this.label54.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tabPageABSStep4_1
            // 
            this.tabPageABSStep4_1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.tabPageABSStep4_1.Controls.Add(this.label55);
            this.tabPageABSStep4_1.Location = new System.Drawing.Point(0, 19);
            this.tabPageABSStep4_1.Name = "tabPageABSStep4_1";
            this.tabPageABSStep4_1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageABSStep4_1.Size = new System.Drawing.Size(727, 442);
            this.tabPageABSStep4_1.TabIndex = 12;
            this.tabPageABSStep4_1.Text = "阶段界面4";
            // 
            // label55
            // 
            this.label55.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label55.Font = new System.Drawing.Font("Microsoft YaHei", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label55.Location = new System.Drawing.Point(3, 3);
            this.label55.Margin = new System.Windows.Forms.Padding(0);
            this.label55.Name = "label55";
            this.label55.Size = new System.Drawing.Size(721, 436);
            this.label55.TabIndex = 8;
            this.label55.Text = "“阶段4  右前轮\r\n“请松开右前轮排气螺栓并开始以2秒一次的频率循环踩制动踏板。\r\n" +
    "执行上述操作后请按“确定”键开始阶段4排气流程。”\r\n";
            this.label55.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tabPageABSStep4_2
            // 
            this.tabPageABSStep4_2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.tabPageABSStep4_2.Controls.Add(this.myTableLayoutPanel38);
            this.tabPageABSStep4_2.Location = new System.Drawing.Point(0, 19);
            this.tabPageABSStep4_2.Name = "tabPageABSStep4_2";
            this.tabPageABSStep4_2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageABSStep4_2.Size = new System.Drawing.Size(727, 442);
            this.tabPageABSStep4_2.TabIndex = 13;
            this.tabPageABSStep4_2.Text = "倒计时界面4";
            // 
            // myTableLayoutPanel38
            // 
            this.myTableLayoutPanel38.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel38.ColumnCount = 1;
            this.myTableLayoutPanel38.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel38.Controls.Add(this.label56, 0, 1);
            this.myTableLayoutPanel38.Controls.Add(this.lblTime4, 0, 0);
            this.myTableLayoutPanel38.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel38.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel38.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel38.MyShowBorder = false;
            this.myTableLayoutPanel38.Name = "myTableLayoutPanel38";
            this.myTableLayoutPanel38.RoundCornerBottom = true;
            this.myTableLayoutPanel38.RoundCornerTop = true;
            this.myTableLayoutPanel38.RowCount = 2;
            this.myTableLayoutPanel38.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25.28736F));
            this.myTableLayoutPanel38.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 74.71265F));
            this.myTableLayoutPanel38.Size = new System.Drawing.Size(721, 436);
            this.myTableLayoutPanel38.TabIndex = 0;
            // 
            // label56
            // 
            this.label56.Dock = System.Windows.Forms.DockStyle.Top;
            this.label56.Font = new System.Drawing.Font("Microsoft YaHei", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label56.Location = new System.Drawing.Point(3, 113);
            this.label56.Margin = new System.Windows.Forms.Padding(3);
            this.label56.Name = "label56";
            this.label56.Size = new System.Drawing.Size(715, 238);
            this.label56.TabIndex = 10;
            this.label56.Text = "“请持续以2秒一次的频率循环踩制动踏板并观察排出制动液。\r\n如一直有气泡/气体排出，请等" +
    "待并按下一提示操作。\r\n如排气螺栓处无气泡/气体排出时先踩住制动踏板直至扭紧排气螺栓后，等待并按下一提示操作。”\r\n";
            this.label56.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblTime4
            // 
            this.lblTime4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTime4.Font = new System.Drawing.Font("Microsoft YaHei", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTime4.Location = new System.Drawing.Point(3, 3);
            this.lblTime4.Margin = new System.Windows.Forms.Padding(3);
            this.lblTime4.Name = "lblTime4";
            this.lblTime4.Size = new System.Drawing.Size(715, 104);
            this.lblTime4.TabIndex = 9;
            this.lblTime4.Text = "25";
            this.lblTime4.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // tabPageABSStep4_4
            // 
            this.tabPageABSStep4_4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.tabPageABSStep4_4.Controls.Add(this.label58);
            this.tabPageABSStep4_4.Location = new System.Drawing.Point(0, 19);
            this.tabPageABSStep4_4.Name = "tabPageABSStep4_4";
            this.tabPageABSStep4_4.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageABSStep4_4.Size = new System.Drawing.Size(727, 442);
            this.tabPageABSStep4_4.TabIndex = 14;
            this.tabPageABSStep4_4.Text = "阶段界面4.3";
            // 
            // label58
            // 
            this.label58.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label58.Font = new System.Drawing.Font("Microsoft YaHei", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label58.Location = new System.Drawing.Point(3, 3);
            this.label58.Margin = new System.Windows.Forms.Padding(0);
            this.label58.Name = "label58";
            this.label58.Size = new System.Drawing.Size(721, 436);
            this.label58.TabIndex = 8;
            this.label58.Text = "“如排气螺栓已扭紧且空气已排净请直接点击“确定”后进入下一阶段。\r\n如空气未排净请将制动" +
    "踏板踩到底并保持直至扭紧右前轮排气螺栓，\r\n然后先点击“确定”后进入下一阶段；并在流程结束后等待5分钟重新执行排气流程直至空" +
    "气排净。\r\n";
            this.label58.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tabPageABSError
            // 
            this.tabPageABSError.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.tabPageABSError.Controls.Add(this.lblABSError);
            this.tabPageABSError.Location = new System.Drawing.Point(0, 19);
            this.tabPageABSError.Name = "tabPageABSError";
            this.tabPageABSError.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageABSError.Size = new System.Drawing.Size(727, 442);
            this.tabPageABSError.TabIndex = 15;
            this.tabPageABSError.Text = "失败界面";
            // 
            // lblABSError
            // 
            this.lblABSError.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblABSError.Font = new System.Drawing.Font("Microsoft YaHei", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblABSError.Location = new System.Drawing.Point(3, 3);
            this.lblABSError.Margin = new System.Windows.Forms.Padding(0);
            this.lblABSError.Name = "lblABSError";
            this.lblABSError.Size = new System.Drawing.Size(721, 436);
            this.lblABSError.TabIndex = 8;
            this.lblABSError.Text = "排气流程失败\r\n\r\n";
            this.lblABSError.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tabPageABSSuccess
            // 
            this.tabPageABSSuccess.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.tabPageABSSuccess.Controls.Add(this.lblABSSuccess);
            this.tabPageABSSuccess.Location = new System.Drawing.Point(0, 19);
            this.tabPageABSSuccess.Name = "tabPageABSSuccess";
            this.tabPageABSSuccess.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageABSSuccess.Size = new System.Drawing.Size(727, 442);
            this.tabPageABSSuccess.TabIndex = 16;
            this.tabPageABSSuccess.Text = "成功界面";
            // 
            // lblABSSuccess
            // 
            this.lblABSSuccess.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblABSSuccess.Font = new System.Drawing.Font("Microsoft YaHei", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblABSSuccess.Location = new System.Drawing.Point(3, 3);
            this.lblABSSuccess.Margin = new System.Windows.Forms.Padding(0);
            this.lblABSSuccess.Name = "lblABSSuccess";
            this.lblABSSuccess.Size = new System.Drawing.Size(721, 436);
            this.lblABSSuccess.TabIndex = 8;
            this.lblABSSuccess.Text = "“成功完成排气流程，请关闭点火开关，断开制动液充放机”确定后退回主界面。\r\n\r\n";
            this.lblABSSuccess.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tabPageReleaseactuator
            // 
            this.tabPageReleaseactuator.Controls.Add(this.tableLayoutPanel4);
            this.tabPageReleaseactuator.Location = new System.Drawing.Point(0, 19);
            this.tabPageReleaseactuator.Name = "tabPageReleaseactuator";
            this.tabPageReleaseactuator.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageReleaseactuator.Size = new System.Drawing.Size(753, 565);
            this.tabPageReleaseactuator.TabIndex = 4;
            this.tabPageReleaseactuator.Text = "释放两侧执行器";
            this.tabPageReleaseactuator.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.tableLayoutPanel4.ColumnCount = 1;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.Controls.Add(this.myTableLayoutPanel59, 0, 1);
            this.tableLayoutPanel4.Controls.Add(this.myTabControl6, 0, 0);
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
            this.tableLayoutPanel4.Size = new System.Drawing.Size(747, 559);
            this.tableLayoutPanel4.TabIndex = 2;
            // 
            // myTableLayoutPanel59
            // 
            this.myTableLayoutPanel59.BackColor = System.Drawing.SystemColors.Control;
            this.myTableLayoutPanel59.ColumnCount = 2;
            this.myTableLayoutPanel59.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel59.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel59.Controls.Add(this.btnReleaseActuatorNext, 1, 0);
            this.myTableLayoutPanel59.Controls.Add(this.btnReleaseActuatorExit, 0, 0);
            this.myTableLayoutPanel59.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel59.Location = new System.Drawing.Point(8, 503);
            this.myTableLayoutPanel59.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel59.MyShowBorder = false;
            this.myTableLayoutPanel59.Name = "myTableLayoutPanel59";
            this.myTableLayoutPanel59.RoundCornerBottom = true;
            this.myTableLayoutPanel59.RoundCornerTop = true;
            this.myTableLayoutPanel59.RowCount = 1;
            this.myTableLayoutPanel59.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel59.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            this.myTableLayoutPanel59.Size = new System.Drawing.Size(731, 48);
            this.myTableLayoutPanel59.TabIndex = 4;
            // 
            // btnReleaseActuatorNext
            // 
            this.btnReleaseActuatorNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnReleaseActuatorNext.FlatAppearance.BorderSize = 0;
            this.btnReleaseActuatorNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnReleaseActuatorNext.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnReleaseActuatorNext.ForeColor = System.Drawing.SystemColors.Window;
            this.btnReleaseActuatorNext.ImageIndex = 0;
            this.btnReleaseActuatorNext.ImageList = this.imageListButton;
            this.btnReleaseActuatorNext.Location = new System.Drawing.Point(604, 10);
            this.btnReleaseActuatorNext.Name = "btnReleaseActuatorNext";
            this.btnReleaseActuatorNext.Size = new System.Drawing.Size(124, 35);
            this.btnReleaseActuatorNext.TabIndex = 3;
            this.btnReleaseActuatorNext.Text = "下一步";
            this.btnReleaseActuatorNext.UseVisualStyleBackColor = true;
            this.btnReleaseActuatorNext.Click += new System.EventHandler(this.btnReleaseActuatorNext_Click);
            // 
            // btnReleaseActuatorExit
            // 
            this.btnReleaseActuatorExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnReleaseActuatorExit.FlatAppearance.BorderSize = 0;
            this.btnReleaseActuatorExit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnReleaseActuatorExit.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnReleaseActuatorExit.ForeColor = System.Drawing.SystemColors.Window;
            this.btnReleaseActuatorExit.ImageIndex = 0;
            this.btnReleaseActuatorExit.ImageList = this.imageListButton;
            this.btnReleaseActuatorExit.Location = new System.Drawing.Point(3, 10);
            this.btnReleaseActuatorExit.Name = "btnReleaseActuatorExit";
            this.btnReleaseActuatorExit.Size = new System.Drawing.Size(124, 35);
            this.btnReleaseActuatorExit.TabIndex = 4;
        }
    }
}
