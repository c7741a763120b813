using GALBERA.Data.DataDictionary;
using GALBERA.Data.DataDictionary.Enum;
using GALBERA.Data.DataDictionary.Handler;
using GALBERA.Data.DataDictionary.Model;
using GALBERA.VDS.Bussiness.Active;
using GALBERA.VDS.Bussiness.Active.Model;
using GALBERA.VDS.Bussiness.Base;
using GALBERA.VDS.Bussiness.Base.Common;
using GALBERA.VDS.Bussiness.Base.Model;
using GALBERA.VDS.Handler;
using GALBERA.VDS.Handler.Diag;
using GALBERA.VDS.Handler.Diag.DiagHandler;
using GALBERA.VDS.Handler.OnceData.JobContent;
using GALBERA.VDS.Handler.OnceData.JobContent.JobFlow.CommDiag;
using GALBERA.VDS.Handler.OnceData.JobContent.JobFlow.Option;
using GALBERA.VDS.Handler.Passthrough;
using VDS.Business.Common;
using VDS.Common.Factory;
using VDS.Common.Forms;
using VDS.Common.Utils.Log;
using VDS.Core;
using VDS.Core.Interface;
using VDS.Core.Manager;
using VDS.Core.VCI;
using VDS.Core.VCI.Diag;
using VDS.dbcHandler;
using VDS.LogComponent;
using VDS.RTDComponent;
using VDS.RTDComponent.Diag;
using VDS.RTDComponent.Diag.H9;
using VDS.RTDComponent.Diag.MQTT;
using VDS.RTDComponent.DTO;
using VDS.RTDComponent.Export;
using VDS.RTDComponent.Interface;
using VDS.Web;
using VDS.Web.JsonEntity;
using VDS.Web.Sender;
using GALBERA.VDS.MainForm;
using VDS.Core.Config;
using System;
using System.Collections.Concurrent;
using System.Drawing;
using System.Windows.Forms;
using VDS.Common.Utils;
using VDS.Common.Utils.Config;
using VDS.Pages_MainForm;
using VDS.Pages_Shortcut;
using VDS.RTDComponent.Diag.H6;

namespace VDS.Pages_Shortcut
{
    public partial class Others : BaseUserControl
    {
        /// <summary>
        /// Every shortcut button here wires Click to btnSelfCheck_Click, so that handler must tell
        /// them apart by sender. The self-check tabs are added welcome, success, failure, which
        /// fixes their indexes at 0, 1, 2. The radio buttons share one parent panel, so checking
        /// one unchecks the others.
        /// </summary>
        private void InitializeComponentPart3()
        {
            this.btnEnableRightActuator.TabIndex = 8;
            this.btnEnableRightActuator.Text = "启用左侧执行器";
            this.btnEnableRightActuator.UseVisualStyleBackColor = true;
            this.btnEnableRightActuator.Click += new System.EventHandler(this.btnSelfCheck_Click);
            // 
            // btnEnableLeftActuator
            // 
            this.btnEnableLeftActuator.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnEnableLeftActuator.ButtonGroup = this.longButtonGroup1;
            this.btnEnableLeftActuator.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEnableLeftActuator.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnEnableLeftActuator.ForeColor = System.Drawing.Color.Black;
            this.btnEnableLeftActuator.Location = new System.Drawing.Point(130, 188);
            this.btnEnableLeftActuator.Name = "btnEnableLeftActuator";
            this.btnEnableLeftActuator.Selected = false;
            this.btnEnableLeftActuator.Size = new System.Drawing.Size(487, 26);
            this.btnEnableLeftActuator.TabIndex = 9;
            this.btnEnableLeftActuator.Text = "启用右侧执行器";
            this.btnEnableLeftActuator.UseVisualStyleBackColor = true;
            this.btnEnableLeftActuator.Click += new System.EventHandler(this.btnSelfCheck_Click);
            // 
            // btnEnableActuator
            // 
            this.btnEnableActuator.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnEnableActuator.ButtonGroup = this.longButtonGroup1;
            this.btnEnableActuator.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEnableActuator.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnEnableActuator.ForeColor = System.Drawing.Color.Black;
            this.btnEnableActuator.Location = new System.Drawing.Point(130, 220);
            this.btnEnableActuator.Name = "btnEnableActuator";
            this.btnEnableActuator.Selected = false;
            this.btnEnableActuator.Size = new System.Drawing.Size(487, 26);
            this.btnEnableActuator.TabIndex = 10;
            this.btnEnableActuator.Text = "启用两侧执行器";
            this.btnEnableActuator.UseVisualStyleBackColor = true;
            this.btnEnableActuator.Click += new System.EventHandler(this.btnSelfCheck_Click);
            // 
            // btnReleaseaLeftAtuator
            // 
            this.btnReleaseaLeftAtuator.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnReleaseaLeftAtuator.ButtonGroup = this.longButtonGroup1;
            this.btnReleaseaLeftAtuator.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnReleaseaLeftAtuator.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnReleaseaLeftAtuator.ForeColor = System.Drawing.Color.Black;
            this.btnReleaseaLeftAtuator.Location = new System.Drawing.Point(130, 252);
            this.btnReleaseaLeftAtuator.Name = "btnReleaseaLeftAtuator";
            this.btnReleaseaLeftAtuator.Selected = false;
            this.btnReleaseaLeftAtuator.Size = new System.Drawing.Size(487, 26);
            this.btnReleaseaLeftAtuator.TabIndex = 11;
            this.btnReleaseaLeftAtuator.Text = "释放左侧执行器";
            this.btnReleaseaLeftAtuator.UseVisualStyleBackColor = true;
            this.btnReleaseaLeftAtuator.Click += new System.EventHandler(this.btnSelfCheck_Click);
            // 
            // btnReleaseaRightAtuator
            // 
            this.btnReleaseaRightAtuator.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnReleaseaRightAtuator.ButtonGroup = this.longButtonGroup1;
            this.btnReleaseaRightAtuator.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnReleaseaRightAtuator.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnReleaseaRightAtuator.ForeColor = System.Drawing.Color.Black;
            this.btnReleaseaRightAtuator.Location = new System.Drawing.Point(130, 284);
            this.btnReleaseaRightAtuator.Name = "btnReleaseaRightAtuator";
            this.btnReleaseaRightAtuator.Selected = false;
            this.btnReleaseaRightAtuator.Size = new System.Drawing.Size(487, 26);
            this.btnReleaseaRightAtuator.TabIndex = 12;
            this.btnReleaseaRightAtuator.Text = "释放右侧执行器";
            this.btnReleaseaRightAtuator.UseVisualStyleBackColor = true;
            this.btnReleaseaRightAtuator.Click += new System.EventHandler(this.btnSelfCheck_Click);
            // 
            // btnEntertainmentTest
            // 
            this.btnEntertainmentTest.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnEntertainmentTest.ButtonGroup = this.longButtonGroup1;
            this.btnEntertainmentTest.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEntertainmentTest.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnEntertainmentTest.ForeColor = System.Drawing.Color.Black;
            this.btnEntertainmentTest.Location = new System.Drawing.Point(130, 316);
            this.btnEntertainmentTest.Name = "btnEntertainmentTest";
            this.btnEntertainmentTest.Selected = false;
            this.btnEntertainmentTest.Size = new System.Drawing.Size(487, 26);
            this.btnEntertainmentTest.TabIndex = 13;
            this.btnEntertainmentTest.Text = "娱乐系统扬声器测试";
            this.btnEntertainmentTest.UseVisualStyleBackColor = true;
            this.btnEntertainmentTest.Click += new System.EventHandler(this.btnSelfCheck_Click);
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.Location = new System.Drawing.Point(288, 2);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(170, 21);
            this.label2.TabIndex = 15;
            this.label2.Text = "请选择所要执行的操作\r\n";
            // 
            // btnTCUTest
            // 
            this.btnTCUTest.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnTCUTest.ButtonGroup = this.longButtonGroup1;
            this.btnTCUTest.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTCUTest.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnTCUTest.ForeColor = System.Drawing.Color.Black;
            this.btnTCUTest.Location = new System.Drawing.Point(130, 348);
            this.btnTCUTest.Name = "btnTCUTest";
            this.btnTCUTest.Selected = false;
            this.btnTCUTest.Size = new System.Drawing.Size(487, 26);
            this.btnTCUTest.TabIndex = 14;
            this.btnTCUTest.Text = "自动变速器控制单元自测试";
            this.btnTCUTest.UseVisualStyleBackColor = true;
            this.btnTCUTest.Click += new System.EventHandler(this.btnSelfCheck_Click);
            // 
            // btnTCUSensorTest
            // 
            this.btnTCUSensorTest.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnTCUSensorTest.ButtonGroup = this.longButtonGroup1;
            this.btnTCUSensorTest.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTCUSensorTest.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnTCUSensorTest.ForeColor = System.Drawing.Color.Black;
            this.btnTCUSensorTest.Location = new System.Drawing.Point(130, 380);
            this.btnTCUSensorTest.Name = "btnTCUSensorTest";
            this.btnTCUSensorTest.Selected = false;
            this.btnTCUSensorTest.Size = new System.Drawing.Size(487, 26);
            this.btnTCUSensorTest.TabIndex = 16;
            this.btnTCUSensorTest.Text = "自动变速器控制单元传感器测试";
            this.btnTCUSensorTest.UseVisualStyleBackColor = true;
            this.btnTCUSensorTest.Click += new System.EventHandler(this.btnSelfCheck_Click);
            // 
            // btnBrakeLiningInspection
            // 
            this.btnBrakeLiningInspection.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnBrakeLiningInspection.ButtonGroup = this.longButtonGroup1;
            this.btnBrakeLiningInspection.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBrakeLiningInspection.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnBrakeLiningInspection.ForeColor = System.Drawing.Color.Black;
            this.btnBrakeLiningInspection.Location = new System.Drawing.Point(130, 412);
            this.btnBrakeLiningInspection.Name = "btnBrakeLiningInspection";
            this.btnBrakeLiningInspection.Selected = false;
            this.btnBrakeLiningInspection.Size = new System.Drawing.Size(487, 25);
            this.btnBrakeLiningInspection.TabIndex = 17;
            this.btnBrakeLiningInspection.Text = "制动摩擦片检查";
            this.btnBrakeLiningInspection.UseVisualStyleBackColor = true;
            this.btnBrakeLiningInspection.Click += new System.EventHandler(this.btnSelfCheck_Click);
            // 
            // btnReadSubRom
            // 
            this.btnReadSubRom.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnReadSubRom.ButtonGroup = this.longButtonGroup1;
            this.btnReadSubRom.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnReadSubRom.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnReadSubRom.ForeColor = System.Drawing.Color.Black;
            this.btnReadSubRom.Location = new System.Drawing.Point(130, 444);
            this.btnReadSubRom.Name = "btnReadSubRom";
            this.btnReadSubRom.Selected = false;
            this.btnReadSubRom.Size = new System.Drawing.Size(487, 25);
            this.btnReadSubRom.TabIndex = 18;
            this.btnReadSubRom.Text = "读取SubRom数据";
            this.btnReadSubRom.UseVisualStyleBackColor = true;
            this.btnReadSubRom.Click += new System.EventHandler(this.btnSelfCheck_Click);
            // 
            // btnMainCircuitCheck
            // 
            this.btnMainCircuitCheck.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnMainCircuitCheck.ButtonGroup = this.longButtonGroup1;
            this.btnMainCircuitCheck.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMainCircuitCheck.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnMainCircuitCheck.ForeColor = System.Drawing.Color.Black;
            this.btnMainCircuitCheck.Location = new System.Drawing.Point(130, 476);
            this.btnMainCircuitCheck.Name = "btnMainCircuitCheck";
            this.btnMainCircuitCheck.Selected = false;
            this.btnMainCircuitCheck.Size = new System.Drawing.Size(487, 26);
            this.btnMainCircuitCheck.TabIndex = 24;
            this.btnMainCircuitCheck.Text = "主高压回路电路自检";
            this.btnMainCircuitCheck.UseVisualStyleBackColor = true;
            this.btnMainCircuitCheck.Click += new System.EventHandler(this.btnSelfCheck_Click);
            // 
            // btnOffboardChargerCircuit
            // 
            this.btnOffboardChargerCircuit.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnOffboardChargerCircuit.ButtonGroup = this.longButtonGroup1;
            this.btnOffboardChargerCircuit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOffboardChargerCircuit.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOffboardChargerCircuit.ForeColor = System.Drawing.Color.Black;
            this.btnOffboardChargerCircuit.Location = new System.Drawing.Point(130, 508);
            this.btnOffboardChargerCircuit.Name = "btnOffboardChargerCircuit";
            this.btnOffboardChargerCircuit.Selected = false;
            this.btnOffboardChargerCircuit.Size = new System.Drawing.Size(487, 26);
            this.btnOffboardChargerCircuit.TabIndex = 25;
            this.btnOffboardChargerCircuit.Text = "车载充电(慢充)高压回路电路自检";
            this.btnOffboardChargerCircuit.UseVisualStyleBackColor = true;
            this.btnOffboardChargerCircuit.Click += new System.EventHandler(this.btnSelfCheck_Click);
            // 
            // myTableLayoutPanel2
            // 
            this.myTableLayoutPanel2.BackColor = System.Drawing.SystemColors.Control;
            this.myTableLayoutPanel2.ColumnCount = 2;
            this.myTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel2.Controls.Add(this.vdsButtonNextMain, 1, 0);
            this.myTableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel2.Location = new System.Drawing.Point(8, 507);
            this.myTableLayoutPanel2.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel2.MyShowBorder = false;
            this.myTableLayoutPanel2.Name = "myTableLayoutPanel2";
            this.myTableLayoutPanel2.RoundCornerBottom = true;
            this.myTableLayoutPanel2.RoundCornerTop = true;
            this.myTableLayoutPanel2.RowCount = 1;
            this.myTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel2.Size = new System.Drawing.Size(731, 44);
            this.myTableLayoutPanel2.TabIndex = 0;
            // 
            // vdsButtonNextMain
            // 
            this.vdsButtonNextMain.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.vdsButtonNextMain.FlatAppearance.BorderSize = 0;
            this.vdsButtonNextMain.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.vdsButtonNextMain.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.vdsButtonNextMain.ForeColor = System.Drawing.SystemColors.ControlText;
            this.vdsButtonNextMain.ImageIndex = 0;
            this.vdsButtonNextMain.ImageList = this.imageListButton;
            this.vdsButtonNextMain.Location = new System.Drawing.Point(604, 6);
            this.vdsButtonNextMain.Name = "vdsButtonNextMain";
            this.vdsButtonNextMain.Size = new System.Drawing.Size(124, 35);
            this.vdsButtonNextMain.TabIndex = 0;
            this.vdsButtonNextMain.Text = "下一步";
            this.vdsButtonNextMain.UseVisualStyleBackColor = true;
            this.vdsButtonNextMain.Click += new System.EventHandler(this.vdsButtonNextMain_Click);
            // 
            // tabPageSelfCheck
            // 
            this.tabPageSelfCheck.BackColor = System.Drawing.Color.Transparent;
            this.tabPageSelfCheck.Controls.Add(this.myTableLayoutPanel3);
            this.tabPageSelfCheck.Location = new System.Drawing.Point(0, 19);
            this.tabPageSelfCheck.Name = "tabPageSelfCheck";
            this.tabPageSelfCheck.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageSelfCheck.Size = new System.Drawing.Size(753, 565);
            this.tabPageSelfCheck.TabIndex = 1;
            this.tabPageSelfCheck.Text = "仪表自检";
            this.tabPageSelfCheck.UseVisualStyleBackColor = true;
            // 
            // myTableLayoutPanel3
            // 
            this.myTableLayoutPanel3.BackColor = System.Drawing.SystemColors.Control;
            this.myTableLayoutPanel3.ColumnCount = 1;
            this.myTableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel3.Controls.Add(this.myTabControl2, 0, 0);
            this.myTableLayoutPanel3.Controls.Add(this.myTableLayoutPanel7, 0, 1);
            this.myTableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel3.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel3.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel3.MyShowBorder = false;
            this.myTableLayoutPanel3.Name = "myTableLayoutPanel3";
            this.myTableLayoutPanel3.RoundCornerBottom = true;
            this.myTableLayoutPanel3.RoundCornerTop = true;
            this.myTableLayoutPanel3.RowCount = 2;
            this.myTableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.myTableLayoutPanel3.Size = new System.Drawing.Size(747, 559);
            this.myTableLayoutPanel3.TabIndex = 0;
            // 
            // myTabControl2
            // 
            this.myTabControl2.Controls.Add(this.tabPageSelfCheck1);
            this.myTabControl2.Controls.Add(this.tabPageSelfCheck2);
            this.myTabControl2.Controls.Add(this.tabPageSelfCheck3);
            this.myTabControl2.DisplayAdjust = new System.Windows.Forms.Padding(-4, -5, 4, 4);
            this.myTabControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTabControl2.ItemSize = new System.Drawing.Size(0, 20);
            this.myTabControl2.Location = new System.Drawing.Point(0, 0);
            this.myTabControl2.Margin = new System.Windows.Forms.Padding(0);
            this.myTabControl2.Name = "myTabControl2";
            this.myTabControl2.SelectedIndex = 0;
            this.myTabControl2.Size = new System.Drawing.Size(747, 499);
            this.myTabControl2.TabIndex = 0;
            // 
            // tabPageSelfCheck1
            // 
            this.tabPageSelfCheck1.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageSelfCheck1.Controls.Add(this.myTableLayoutPanel4);
            this.tabPageSelfCheck1.Location = new System.Drawing.Point(0, 19);
            this.tabPageSelfCheck1.Name = "tabPageSelfCheck1";
            this.tabPageSelfCheck1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageSelfCheck1.Size = new System.Drawing.Size(747, 480);
            this.tabPageSelfCheck1.TabIndex = 0;
            this.tabPageSelfCheck1.Text = "欢迎界面";
            // 
            // myTableLayoutPanel4
            // 
            this.myTableLayoutPanel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel4.ColumnCount = 1;
            this.myTableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel4.Controls.Add(this.label1, 0, 0);
            this.myTableLayoutPanel4.Controls.Add(this.myTableLayoutPanel39, 0, 1);
            this.myTableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel4.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel4.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel4.MyShowBorder = true;
            this.myTableLayoutPanel4.Name = "myTableLayoutPanel4";
            this.myTableLayoutPanel4.RoundCornerBottom = true;
            this.myTableLayoutPanel4.RoundCornerTop = true;
            this.myTableLayoutPanel4.RowCount = 2;
            this.myTableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel4.Size = new System.Drawing.Size(741, 474);
            this.myTableLayoutPanel4.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.SystemColors.Window;
            this.label1.Location = new System.Drawing.Point(1, 1);
            this.label1.Margin = new System.Windows.Forms.Padding(1, 1, 1, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(739, 19);
            this.label1.TabIndex = 3;
            this.label1.Text = "仪表自检";
            // 
            // myTableLayoutPanel39
            // 
            this.myTableLayoutPanel39.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel39.ColumnCount = 2;
            this.myTableLayoutPanel39.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40.32476F));
            this.myTableLayoutPanel39.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 59.67524F));
            this.myTableLayoutPanel39.Controls.Add(this.radioButton2, 1, 4);
            this.myTableLayoutPanel39.Controls.Add(this.label37, 1, 2);
            this.myTableLayoutPanel39.Controls.Add(this.radioButton1, 1, 3);
            this.myTableLayoutPanel39.Controls.Add(this.radioButton5, 1, 7);
            this.myTableLayoutPanel39.Controls.Add(this.radioButton6, 1, 8);
            this.myTableLayoutPanel39.Controls.Add(this.radioButton7, 1, 9);
            this.myTableLayoutPanel39.Controls.Add(this.radioButton4, 1, 6);
            this.myTableLayoutPanel39.Controls.Add(this.radioButton3, 1, 5);
            this.myTableLayoutPanel39.Controls.Add(this.radioButton8, 1, 10);
            this.myTableLayoutPanel39.Controls.Add(this.label3, 1, 1);
            this.myTableLayoutPanel39.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel39.Location = new System.Drawing.Point(1, 21);
            this.myTableLayoutPanel39.Margin = new System.Windows.Forms.Padding(1);
            this.myTableLayoutPanel39.MyShowBorder = false;
            this.myTableLayoutPanel39.Name = "myTableLayoutPanel39";
            this.myTableLayoutPanel39.RoundCornerBottom = true;
            this.myTableLayoutPanel39.RoundCornerTop = true;
            this.myTableLayoutPanel39.RowCount = 12;
            this.myTableLayoutPanel39.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.myTableLayoutPanel39.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 103F));
            this.myTableLayoutPanel39.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.myTableLayoutPanel39.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            this.myTableLayoutPanel39.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 33F));
            this.myTableLayoutPanel39.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.myTableLayoutPanel39.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
            this.myTableLayoutPanel39.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 39F));
            this.myTableLayoutPanel39.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.myTableLayoutPanel39.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.myTableLayoutPanel39.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.myTableLayoutPanel39.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel39.Size = new System.Drawing.Size(739, 452);
            this.myTableLayoutPanel39.TabIndex = 1;
            // 
            // radioButton2
            // 
            this.radioButton2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.radioButton2.AutoSize = true;
            this.radioButton2.Font = new System.Drawing.Font("Microsoft YaHei", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.radioButton2.Location = new System.Drawing.Point(301, 176);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(76, 24);
            this.radioButton2.TabIndex = 21;
            this.radioButton2.Text = "speedo";
            this.radioButton2.UseVisualStyleBackColor = true;
            this.radioButton2.CheckedChanged += new System.EventHandler(this.radioButton2_CheckedChanged);
            // 
            // label37
            // 
            this.label37.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label37.AutoSize = true;
            this.label37.Font = new System.Drawing.Font("Microsoft YaHei", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label37.Location = new System.Drawing.Point(301, 114);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(121, 20);
            this.label37.TabIndex = 19;
            this.label37.Text = "请选择自检内容：";
            this.label37.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // radioButton1
            // 
            this.radioButton1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.radioButton1.Font = new System.Drawing.Font("Microsoft YaHei", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.radioButton1.Location = new System.Drawing.Point(301, 144);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(56, 21);
            this.radioButton1.TabIndex = 20;
            this.radioButton1.Text = "all";
            this.radioButton1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioButton1.UseVisualStyleBackColor = true;
            this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // radioButton5
            // 
            this.radioButton5.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.radioButton5.AutoSize = true;
            this.radioButton5.Font = new System.Drawing.Font("Microsoft YaHei", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.radioButton5.Location = new System.Drawing.Point(301, 273);
            this.radioButton5.Name = "radioButton5";
            this.radioButton5.Size = new System.Drawing.Size(85, 24);
            this.radioButton5.TabIndex = 24;
            this.radioButton5.Text = "Seg-LCD";
            this.radioButton5.UseVisualStyleBackColor = true;
            this.radioButton5.CheckedChanged += new System.EventHandler(this.radioButton5_CheckedChanged);
            // 
            // radioButton6
            // 
            this.radioButton6.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.radioButton6.AutoSize = true;
            this.radioButton6.Font = new System.Drawing.Font("Microsoft YaHei", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.radioButton6.Location = new System.Drawing.Point(301, 308);
            this.radioButton6.Name = "radioButton6";
            this.radioButton6.Size = new System.Drawing.Size(85, 24);
            this.radioButton6.TabIndex = 25;
            this.radioButton6.Text = "tell-tales";
            this.radioButton6.UseVisualStyleBackColor = true;
            this.radioButton6.CheckedChanged += new System.EventHandler(this.radioButton6_CheckedChanged);
            // 
            // radioButton7
            // 
            this.radioButton7.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.radioButton7.AutoSize = true;
            this.radioButton7.Font = new System.Drawing.Font("Microsoft YaHei", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.radioButton7.Location = new System.Drawing.Point(301, 338);
            this.radioButton7.Name = "radioButton7";
            this.radioButton7.Size = new System.Drawing.Size(207, 24);
            this.radioButton7.TabIndex = 26;
            this.radioButton7.Text = "tick tocks /gong /sounders";
            this.radioButton7.UseVisualStyleBackColor = true;
            this.radioButton7.CheckedChanged += new System.EventHandler(this.radioButton7_CheckedChanged);
            // 
            // radioButton4
            // 
            this.radioButton4.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.radioButton4.AutoSize = true;
            this.radioButton4.Font = new System.Drawing.Font("Microsoft YaHei", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.radioButton4.Location = new System.Drawing.Point(301, 238);
            this.radioButton4.Name = "radioButton4";
            this.radioButton4.Size = new System.Drawing.Size(53, 24);
            this.radioButton4.TabIndex = 28;
            this.radioButton4.Text = "fuel";
            this.radioButton4.UseVisualStyleBackColor = true;
            this.radioButton4.CheckedChanged += new System.EventHandler(this.radioButton4_CheckedChanged);
            // 
            // radioButton3
            // 
            this.radioButton3.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.radioButton3.AutoSize = true;
            this.radioButton3.Font = new System.Drawing.Font("Microsoft YaHei", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.radioButton3.Location = new System.Drawing.Point(301, 208);
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.Size = new System.Drawing.Size(65, 24);
            this.radioButton3.TabIndex = 22;
            this.radioButton3.Text = "tacho";
            this.radioButton3.UseVisualStyleBackColor = true;
            this.radioButton3.CheckedChanged += new System.EventHandler(this.radioButton3_CheckedChanged);
            // 
            // radioButton8
            // 
            this.radioButton8.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.radioButton8.AutoSize = true;
            this.radioButton8.Font = new System.Drawing.Font("Microsoft YaHei", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.radioButton8.Location = new System.Drawing.Point(301, 371);
            this.radioButton8.Name = "radioButton8";
            this.radioButton8.Size = new System.Drawing.Size(207, 24);
            this.radioButton8.TabIndex = 29;
            this.radioButton8.Text = "tick tocks /gong /sounders";
            this.radioButton8.UseVisualStyleBackColor = true;
            this.radioButton8.CheckedChanged += new System.EventHandler(this.radioButton8_CheckedChanged);
            // 
            // label3
            // 
            this.label3.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Font = new System.Drawing.Font("Microsoft YaHei", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.Location = new System.Drawing.Point(301, 49);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(121, 20);
            this.label3.TabIndex = 18;
            this.label3.Text = "欢迎进入仪表自检";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tabPageSelfCheck2
            // 
            this.tabPageSelfCheck2.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageSelfCheck2.Controls.Add(this.myTableLayoutPanel5);
            this.tabPageSelfCheck2.Location = new System.Drawing.Point(0, 19);
            this.tabPageSelfCheck2.Name = "tabPageSelfCheck2";
            this.tabPageSelfCheck2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageSelfCheck2.Size = new System.Drawing.Size(747, 480);
            this.tabPageSelfCheck2.TabIndex = 1;
            this.tabPageSelfCheck2.Text = "成功界面";
            // 
            // myTableLayoutPanel5
            // 
            this.myTableLayoutPanel5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel5.ColumnCount = 1;
            this.myTableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel5.Controls.Add(this.lblSelfCheckTip1, 0, 1);
            this.myTableLayoutPanel5.Controls.Add(this.label9, 0, 0);
            this.myTableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel5.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel5.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel5.MyShowBorder = true;
            this.myTableLayoutPanel5.Name = "myTableLayoutPanel5";
            this.myTableLayoutPanel5.RoundCornerBottom = true;
            this.myTableLayoutPanel5.RoundCornerTop = true;
            this.myTableLayoutPanel5.RowCount = 2;
            this.myTableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel5.Size = new System.Drawing.Size(741, 474);
            this.myTableLayoutPanel5.TabIndex = 0;
            // 
            // lblSelfCheckTip1
            // 
            this.lblSelfCheckTip1.AutoSize = true;
            this.lblSelfCheckTip1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblSelfCheckTip1.Font = new System.Drawing.Font("Microsoft YaHei", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblSelfCheckTip1.Location = new System.Drawing.Point(3, 23);
            this.lblSelfCheckTip1.Margin = new System.Windows.Forms.Padding(3);
            this.lblSelfCheckTip1.Name = "lblSelfCheckTip1";
            this.lblSelfCheckTip1.Size = new System.Drawing.Size(735, 448);
            this.lblSelfCheckTip1.TabIndex = 3;
            this.lblSelfCheckTip1.Text = "仪表自检成功";
            this.lblSelfCheckTip1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.label9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label9.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label9.ForeColor = System.Drawing.SystemColors.Window;
            this.label9.Location = new System.Drawing.Point(1, 1);
            this.label9.Margin = new System.Windows.Forms.Padding(1, 1, 1, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(739, 19);
            this.label9.TabIndex = 2;
            this.label9.Text = "仪表自检";
            // 
            // tabPageSelfCheck3
            // 
            this.tabPageSelfCheck3.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageSelfCheck3.Controls.Add(this.myTableLayoutPanel6);
            this.tabPageSelfCheck3.Location = new System.Drawing.Point(0, 19);
            this.tabPageSelfCheck3.Name = "tabPageSelfCheck3";
            this.tabPageSelfCheck3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageSelfCheck3.Size = new System.Drawing.Size(747, 480);
            this.tabPageSelfCheck3.TabIndex = 2;
            this.tabPageSelfCheck3.Text = "失败界面";
            // 
            // myTableLayoutPanel6
            // 
            this.myTableLayoutPanel6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel6.ColumnCount = 1;
            this.myTableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel6.Controls.Add(this.label4, 0, 0);
            this.myTableLayoutPanel6.Controls.Add(this.myTableLayoutPanel29, 0, 1);
            this.myTableLayoutPanel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel6.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel6.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel6.MyShowBorder = true;
            this.myTableLayoutPanel6.Name = "myTableLayoutPanel6";
            this.myTableLayoutPanel6.RoundCornerBottom = true;
            this.myTableLayoutPanel6.RoundCornerTop = true;
            this.myTableLayoutPanel6.RowCount = 2;
            this.myTableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel6.Size = new System.Drawing.Size(741, 474);
            this.myTableLayoutPanel6.TabIndex = 0;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.label4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label4.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label4.ForeColor = System.Drawing.SystemColors.Window;
            this.label4.Location = new System.Drawing.Point(1, 1);
            this.label4.Margin = new System.Windows.Forms.Padding(1, 1, 1, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(739, 19);
            this.label4.TabIndex = 3;
            this.label4.Text = "仪表自检";
            // 
            // myTableLayoutPanel29
            // 
            this.myTableLayoutPanel29.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel29.ColumnCount = 1;
            this.myTableLayoutPanel29.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel29.Controls.Add(this.lblSelfCheckMessage, 0, 1);
            this.myTableLayoutPanel29.Controls.Add(this.lblSelfCheckTip2, 0, 0);
            this.myTableLayoutPanel29.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel29.Location = new System.Drawing.Point(1, 21);
            this.myTableLayoutPanel29.Margin = new System.Windows.Forms.Padding(1);
            this.myTableLayoutPanel29.MyShowBorder = false;
            this.myTableLayoutPanel29.Name = "myTableLayoutPanel29";
            this.myTableLayoutPanel29.RoundCornerBottom = true;
            this.myTableLayoutPanel29.RoundCornerTop = true;
            this.myTableLayoutPanel29.RowCount = 2;
            this.myTableLayoutPanel29.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel29.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel29.Size = new System.Drawing.Size(739, 452);
            this.myTableLayoutPanel29.TabIndex = 4;
            // 
            // lblSelfCheckMessage
            // 
            this.lblSelfCheckMessage.AutoSize = true;
            this.lblSelfCheckMessage.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblSelfCheckMessage.Font = new System.Drawing.Font("Microsoft YaHei", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblSelfCheckMessage.Location = new System.Drawing.Point(3, 226);
            this.lblSelfCheckMessage.Name = "lblSelfCheckMessage";
            this.lblSelfCheckMessage.Size = new System.Drawing.Size(733, 40);
            this.lblSelfCheckMessage.TabIndex = 6;
            this.lblSelfCheckMessage.Text = "仪表自检失败\r\n原因：*************************";
            this.lblSelfCheckMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblSelfCheckTip2
            // 
            this.lblSelfCheckTip2.AutoSize = true;
            this.lblSelfCheckTip2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblSelfCheckTip2.Font = new System.Drawing.Font("Microsoft YaHei", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblSelfCheckTip2.Location = new System.Drawing.Point(3, 206);
            this.lblSelfCheckTip2.Name = "lblSelfCheckTip2";
            this.lblSelfCheckTip2.Size = new System.Drawing.Size(733, 20);
            this.lblSelfCheckTip2.TabIndex = 5;
            this.lblSelfCheckTip2.Text = "仪表自检失败，原因为：";
            this.lblSelfCheckTip2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // myTableLayoutPanel7
            // 
            this.myTableLayoutPanel7.BackColor = System.Drawing.SystemColors.Control;
            this.myTableLayoutPanel7.ColumnCount = 2;
            this.myTableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel7.Controls.Add(this.vdsButtonSelfCheckNext, 1, 0);
            this.myTableLayoutPanel7.Controls.Add(this.vdsButton7, 0, 0);
            this.myTableLayoutPanel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel7.Location = new System.Drawing.Point(8, 507);
            this.myTableLayoutPanel7.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel7.MyShowBorder = false;
            this.myTableLayoutPanel7.Name = "myTableLayoutPanel7";
            this.myTableLayoutPanel7.RoundCornerBottom = true;
            this.myTableLayoutPanel7.RoundCornerTop = true;
            this.myTableLayoutPanel7.RowCount = 1;
            this.myTableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel7.Size = new System.Drawing.Size(731, 44);
            this.myTableLayoutPanel7.TabIndex = 1;
            // 
            // vdsButtonSelfCheckNext
            // 
            this.vdsButtonSelfCheckNext.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.vdsButtonSelfCheckNext.FlatAppearance.BorderSize = 0;
            this.vdsButtonSelfCheckNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.vdsButtonSelfCheckNext.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.vdsButtonSelfCheckNext.ForeColor = System.Drawing.SystemColors.ControlText;
            this.vdsButtonSelfCheckNext.ImageIndex = 0;
            this.vdsButtonSelfCheckNext.ImageList = this.imageListButton;
            this.vdsButtonSelfCheckNext.Location = new System.Drawing.Point(604, 3);
            this.vdsButtonSelfCheckNext.Name = "vdsButtonSelfCheckNext";
            this.vdsButtonSelfCheckNext.Size = new System.Drawing.Size(124, 38);
            this.vdsButtonSelfCheckNext.TabIndex = 2;
            this.vdsButtonSelfCheckNext.Text = "下一步";
            this.vdsButtonSelfCheckNext.UseVisualStyleBackColor = true;
            this.vdsButtonSelfCheckNext.Click += new System.EventHandler(this.vdsButtonSelfCheckNext_Click);
            // 
            // vdsButton7
            // 
            this.vdsButton7.FlatAppearance.BorderSize = 0;
            this.vdsButton7.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.vdsButton7.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.vdsButton7.ForeColor = System.Drawing.SystemColors.ControlText;
            this.vdsButton7.ImageIndex = 0;
            this.vdsButton7.ImageList = this.imageListButton;
            this.vdsButton7.Location = new System.Drawing.Point(3, 3);
            this.vdsButton7.Name = "vdsButton7";
            this.vdsButton7.Size = new System.Drawing.Size(124, 35);
            this.vdsButton7.TabIndex = 1;
            this.vdsButton7.Text = "退出";
            this.vdsButton7.UseVisualStyleBackColor = true;
            this.vdsButton7.Click += new System.EventHandler(this.vdsButton7_Click);
            // 
            // tabPageEMS
            // 
            this.tabPageEMS.BackColor = System.Drawing.Color.Transparent;
            this.tabPageEMS.Controls.Add(this.myTableLayoutPanel8);
            this.tabPageEMS.Location = new System.Drawing.Point(0, 19);
            this.tabPageEMS.Name = "tabPageEMS";
            this.tabPageEMS.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageEMS.Size = new System.Drawing.Size(753, 565);
            this.tabPageEMS.TabIndex = 2;
            this.tabPageEMS.Text = "发动机起停功能测试";
            this.tabPageEMS.UseVisualStyleBackColor = true;
            // 
            // myTableLayoutPanel8
            // 
            this.myTableLayoutPanel8.BackColor = System.Drawing.SystemColors.Control;
            this.myTableLayoutPanel8.ColumnCount = 1;
            this.myTableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel8.Controls.Add(this.myTableLayoutPanel13, 0, 1);
            this.myTableLayoutPanel8.Controls.Add(this.myTabControl3, 0, 0);
            this.myTableLayoutPanel8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel8.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel8.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel8.MyShowBorder = false;
            this.myTableLayoutPanel8.Name = "myTableLayoutPanel8";
            this.myTableLayoutPanel8.RoundCornerBottom = true;
            this.myTableLayoutPanel8.RoundCornerTop = true;
            this.myTableLayoutPanel8.RowCount = 2;
            this.myTableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.myTableLayoutPanel8.Size = new System.Drawing.Size(747, 559);
            this.myTableLayoutPanel8.TabIndex = 0;
            // 
            // myTableLayoutPanel13
            // 
            this.myTableLayoutPanel13.BackColor = System.Drawing.SystemColors.Control;
            this.myTableLayoutPanel13.ColumnCount = 2;
            this.myTableLayoutPanel13.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel13.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel13.Controls.Add(this.vdsButton3, 0, 0);
            this.myTableLayoutPanel13.Controls.Add(this.vdsButton4, 0, 0);
            this.myTableLayoutPanel13.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel13.Location = new System.Drawing.Point(8, 507);
            this.myTableLayoutPanel13.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel13.MyShowBorder = false;
            this.myTableLayoutPanel13.Name = "myTableLayoutPanel13";
            this.myTableLayoutPanel13.RoundCornerBottom = true;
            this.myTableLayoutPanel13.RoundCornerTop = true;
            this.myTableLayoutPanel13.RowCount = 1;
            this.myTableLayoutPanel13.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel13.Size = new System.Drawing.Size(731, 44);
            this.myTableLayoutPanel13.TabIndex = 2;
            // 
            // vdsButton3
            // 
            this.vdsButton3.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.vdsButton3.FlatAppearance.BorderSize = 0;
            this.vdsButton3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.vdsButton3.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.vdsButton3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.vdsButton3.ImageIndex = 0;
            this.vdsButton3.ImageList = this.imageListButton;
            this.vdsButton3.Location = new System.Drawing.Point(604, 3);
            this.vdsButton3.Name = "vdsButton3";
            this.vdsButton3.Size = new System.Drawing.Size(124, 38);
            this.vdsButton3.TabIndex = 2;
            this.vdsButton3.Text = "下一步";
            this.vdsButton3.UseVisualStyleBackColor = true;
            this.vdsButton3.Click += new System.EventHandler(this.vdsButton3_Click);
            // 
            // vdsButton4
            // 
            this.vdsButton4.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.vdsButton4.FlatAppearance.BorderSize = 0;
            this.vdsButton4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.vdsButton4.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.vdsButton4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.vdsButton4.ImageIndex = 0;
            this.vdsButton4.ImageList = this.imageListButton;
            this.vdsButton4.Location = new System.Drawing.Point(3, 3);
            this.vdsButton4.Name = "vdsButton4";
            this.vdsButton4.Size = new System.Drawing.Size(124, 38);
            this.vdsButton4.TabIndex = 1;
            this.vdsButton4.Text = "退出";
            this.vdsButton4.UseVisualStyleBackColor = true;
            this.vdsButton4.Click += new System.EventHandler(this.vdsButton4_Click);
            // 
            // myTabControl3
            // 
            this.myTabControl3.Controls.Add(this.tabPageEMSStop1);
            this.myTabControl3.Controls.Add(this.tabPageEMSStop2);
        }
    }
}
