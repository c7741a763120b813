using System;
using System.Windows.Forms;

namespace VDS
{
    public partial class VDSForm : Common.Forms.BaseFormDev
    {
        private void InitializeComponentPart5()
        {
            btnIndividualSave.ImageList = imageListButton;
            btnIndividualSave.Location = new System.Drawing.Point(670, 0);
            btnIndividualSave.Margin = new Padding(0);
            btnIndividualSave.Name = "btnIndividualSave";
            btnIndividualSave.Size = new System.Drawing.Size(124, 35);
            btnIndividualSave.TabIndex = 0;
            btnIndividualSave.Text = "保存";
            btnIndividualSave.UseVisualStyleBackColor = true;
            btnIndividualSave.Click += new System.EventHandler(this.btnIndividualSave_Click);
            // 
            // btnIndividualUpdate
            // 
            this.btnIndividualUpdate.Enabled = false;
            this.btnIndividualUpdate.FlatAppearance.BorderSize = 0;
            this.btnIndividualUpdate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnIndividualUpdate.Font = new System.Drawing.Font("微软雅黑", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnIndividualUpdate.ImageIndex = 0;
            this.btnIndividualUpdate.ImageList = this.imageListButton;
            this.btnIndividualUpdate.Location = new System.Drawing.Point(546, 0);
            this.btnIndividualUpdate.Margin = new System.Windows.Forms.Padding(0);
            this.btnIndividualUpdate.Name = "btnIndividualUpdate";
            this.btnIndividualUpdate.Size = new System.Drawing.Size(124, 35);
            this.btnIndividualUpdate.TabIndex = 1;
            this.btnIndividualUpdate.Text = "修改";
            this.btnIndividualUpdate.UseVisualStyleBackColor = true;
            this.btnIndividualUpdate.Click += new System.EventHandler(this.btnIndividualUpdate_Click);
            // 
            // btnIndividualRead
            // 
            this.btnIndividualRead.FlatAppearance.BorderSize = 0;
            this.btnIndividualRead.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnIndividualRead.Font = new System.Drawing.Font("微软雅黑", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnIndividualRead.ImageIndex = 0;
            this.btnIndividualRead.ImageList = this.imageListButton;
            this.btnIndividualRead.Location = new System.Drawing.Point(422, 0);
            this.btnIndividualRead.Margin = new System.Windows.Forms.Padding(0);
            this.btnIndividualRead.Name = "btnIndividualRead";
            this.btnIndividualRead.Size = new System.Drawing.Size(124, 35);
            this.btnIndividualRead.TabIndex = 2;
            this.btnIndividualRead.Text = "读取";
            this.btnIndividualRead.UseVisualStyleBackColor = true;
            this.btnIndividualRead.Click += new System.EventHandler(this.btnIndividualRead_Click);
            // 
            // individualPage2
            // 
            this.individualPage2.Dock = DockStyle.Fill;
            this.individualPage2.Location = new System.Drawing.Point(8, 8);
            this.individualPage2.Margin = new Padding(8);
            this.individualPage2.Name = "individualPage2";
            this.individualPage2.Size = new System.Drawing.Size(788, 378);
            this.individualPage2.TabIndex = 1;
            // 
            // _programECU
            // 
            this._programECU.BackColor = System.Drawing.Color.Transparent;
            this._programECU.Controls.Add(this.reprogrammingPage1);
            this._programECU.Location = new System.Drawing.Point(0, 19);
            this._programECU.Name = "_programECU";
            this._programECU.Size = new System.Drawing.Size(804, 444);
            this._programECU.TabIndex = 2;
            this._programECU.Text = "编程ECU";
            this._programECU.UseVisualStyleBackColor = true;
            // 
            // _MPU
            // 
            this._MPU.BackColor = System.Drawing.Color.Transparent;
            this._MPU.Controls.Add(this.mpu1);
            this._MPU.Location = new System.Drawing.Point(0, 19);
            this._MPU.Name = "_MPU";
            this._MPU.Size = new System.Drawing.Size(804, 444);
            this._MPU.TabIndex = 0;
            this._MPU.Text = "MPU刷新";
            this._MPU.UseVisualStyleBackColor = true;
            // 
            // mpu1
            // 
            this.mpu1.Dock = DockStyle.Fill;
            this.mpu1.Location = new System.Drawing.Point(0, 0);
            this.mpu1.Name = "mpu1";
            this.mpu1.Size = new System.Drawing.Size(804, 444);
            this.mpu1.TabIndex = 0;
            // 
            // reprogrammingPage1
            // 
            this.reprogrammingPage1.Dock = DockStyle.Fill;
            this.reprogrammingPage1.Location = new System.Drawing.Point(0, 0);
            this.reprogrammingPage1.Name = "reprogrammingPage1";
            this.reprogrammingPage1.Size = new System.Drawing.Size(804, 444);
            this.reprogrammingPage1.TabIndex = 0;
            // 
            // ReplaceECU
            // 
            this.ReplaceECU.Controls.Add(this.tableLayoutPanel43);
            this.ReplaceECU.Location = new System.Drawing.Point(0, 19);
            this.ReplaceECU.Name = "ReplaceECU";
            this.ReplaceECU.Size = new System.Drawing.Size(804, 444);
            this.ReplaceECU.TabIndex = 3;
            this.ReplaceECU.Text = "更换ECU";
            this.ReplaceECU.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel43
            // 
            this.tableLayoutPanel43.BackColor = System.Drawing.SystemColors.Control;
            this.tableLayoutPanel43.ColumnCount = 1;
            this.tableLayoutPanel43.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel43.Controls.Add(this.myTabControl3, 0, 0);
            this.tableLayoutPanel43.Dock = DockStyle.Fill;
            this.tableLayoutPanel43.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel43.Margin = new Padding(0);
            this.tableLayoutPanel43.Name = "tableLayoutPanel43";
            this.tableLayoutPanel43.RowCount = 1;
            this.tableLayoutPanel43.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel43.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 444F));
            this.tableLayoutPanel43.Size = new System.Drawing.Size(804, 444);
            this.tableLayoutPanel43.TabIndex = 3;
            this.tableLayoutPanel43.VisibleChanged += new System.EventHandler(this.tableLayoutPanel43_VisibleChanged);
            // 
            // myTabControl3
            // 
            this.myTabControl3.Controls.Add(this.tabPage7);
            this.myTabControl3.Controls.Add(this.tabPage8);
            this.myTabControl3.Controls.Add(this.tabPage9);
            this.myTabControl3.DisplayAdjust = new Padding(-4, -5, 4, 4);
            this.myTabControl3.Dock = DockStyle.Fill;
            this.myTabControl3.ItemSize = new System.Drawing.Size(0, 1);
            this.myTabControl3.Location = new System.Drawing.Point(8, 8);
            this.myTabControl3.Margin = new Padding(8);
            this.myTabControl3.Name = "myTabControl3";
            this.myTabControl3.SelectedIndex = 0;
            this.myTabControl3.Size = new System.Drawing.Size(788, 428);
            this.myTabControl3.TabIndex = 0;
            // 
            // tabPage7
            // 
            this.tabPage7.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage7.Controls.Add(this.tableLayoutPanel44);
            this.tabPage7.Location = new System.Drawing.Point(0, 0);
            this.tabPage7.Margin = new Padding(0);
            this.tabPage7.Name = "tabPage7";
            this.tabPage7.Size = new System.Drawing.Size(788, 428);
            this.tabPage7.TabIndex = 0;
            this.tabPage7.Text = "tabPage7";
            // 
            // tableLayoutPanel44
            // 
            this.tableLayoutPanel44.ColumnCount = 1;
            this.tableLayoutPanel44.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel44.Controls.Add(this.tableLayoutPanel45, 0, 0);
            this.tableLayoutPanel44.Dock = DockStyle.Fill;
            this.tableLayoutPanel44.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel44.Margin = new Padding(0);
            this.tableLayoutPanel44.Name = "tableLayoutPanel44";
            this.tableLayoutPanel44.RowCount = 1;
            this.tableLayoutPanel44.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel44.Size = new System.Drawing.Size(788, 428);
            this.tableLayoutPanel44.TabIndex = 1;
            this.tableLayoutPanel44.VisibleChanged += new System.EventHandler(this.tableLayoutPanel44_VisibleChanged);
            // 
            // tableLayoutPanel45
            // 
            this.tableLayoutPanel45.ColumnCount = 1;
            this.tableLayoutPanel45.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel45.Controls.Add(this.replaceECU1, 0, 0);
            this.tableLayoutPanel45.Dock = DockStyle.Fill;
            this.tableLayoutPanel45.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel45.Margin = new Padding(0);
            this.tableLayoutPanel45.Name = "tableLayoutPanel45";
            this.tableLayoutPanel45.RowCount = 1;
            this.tableLayoutPanel45.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel45.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 428F));
            this.tableLayoutPanel45.Size = new System.Drawing.Size(788, 428);
            this.tableLayoutPanel45.TabIndex = 2;
            // 
            // replaceECU1
            // 
            this.replaceECU1.Dock = DockStyle.Fill;
            this.replaceECU1.Location = new System.Drawing.Point(0, 0);
            this.replaceECU1.Margin = new Padding(0);
            this.replaceECU1.Name = "replaceECU1";
            this.replaceECU1.Size = new System.Drawing.Size(788, 428);
            this.replaceECU1.TabIndex = 0;
            // 
            // tabPage8
            // 
            this.tabPage8.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage8.Controls.Add(this.tableLayoutPanel46);
            this.tabPage8.Location = new System.Drawing.Point(0, 0);
            this.tabPage8.Margin = new Padding(0);
            this.tabPage8.Name = "tabPage8";
            this.tabPage8.Size = new System.Drawing.Size(788, 428);
            this.tabPage8.TabIndex = 1;
            this.tabPage8.Text = "tabPage8";
            // 
            // tableLayoutPanel46
            // 
            this.tableLayoutPanel46.ColumnCount = 1;
            this.tableLayoutPanel46.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel46.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel46.Controls.Add(this.myTableLayoutPanel7, 0, 0);
            this.tableLayoutPanel46.Controls.Add(this.tableLayoutPanel49, 0, 1);
            this.tableLayoutPanel46.Dock = DockStyle.Fill;
            this.tableLayoutPanel46.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel46.Margin = new Padding(0);
            this.tableLayoutPanel46.Name = "tableLayoutPanel46";
            this.tableLayoutPanel46.RowCount = 2;
            this.tableLayoutPanel46.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel46.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanel46.Size = new System.Drawing.Size(788, 428);
            this.tableLayoutPanel46.TabIndex = 4;
            // 
            // myTableLayoutPanel7
            // 
            this.myTableLayoutPanel7.BackColor = System.Drawing.Color.Transparent;
            this.myTableLayoutPanel7.ColumnCount = 1;
            this.myTableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel7.Controls.Add(this.tableLayoutPanel47, 0, 0);
            this.myTableLayoutPanel7.Dock = DockStyle.Fill;
            this.myTableLayoutPanel7.Location = new System.Drawing.Point(0, 0);
            this.myTableLayoutPanel7.Margin = new Padding(0);
            this.myTableLayoutPanel7.MyShowBorder = true;
            this.myTableLayoutPanel7.Name = "myTableLayoutPanel7";
            this.myTableLayoutPanel7.RoundCornerBottom = true;
            this.myTableLayoutPanel7.RoundCornerTop = true;
            this.myTableLayoutPanel7.RowCount = 1;
            this.myTableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 522F));
            this.myTableLayoutPanel7.Size = new System.Drawing.Size(788, 378);
            this.myTableLayoutPanel7.TabIndex = 2;
            // 
            // tableLayoutPanel47
            // 
            this.tableLayoutPanel47.ColumnCount = 1;
            this.tableLayoutPanel47.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel47.Controls.Add(this.label61, 0, 0);
            this.tableLayoutPanel47.Controls.Add(this.tableLayoutPanel48, 0, 1);
            this.tableLayoutPanel47.Dock = DockStyle.Fill;
            this.tableLayoutPanel47.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel47.Margin = new Padding(0);
            this.tableLayoutPanel47.Name = "tableLayoutPanel47";
            this.tableLayoutPanel47.RowCount = 3;
            this.tableLayoutPanel47.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel47.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel47.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel47.Size = new System.Drawing.Size(788, 522);
            this.tableLayoutPanel47.TabIndex = 0;
            // 
            // label61
            // 
            this.label61.Anchor = AnchorStyles.Left;
            this.label61.AutoSize = true;
            this.label61.Location = new System.Drawing.Point(3, 9);
            this.label61.Name = "label61";
            this.label61.Size = new System.Drawing.Size(47, 12);
            this.label61.TabIndex = 0;
            this.label61.Text = "更换ECM";
            // 
            // tableLayoutPanel48
            // 
            this.tableLayoutPanel48.ColumnCount = 2;
            this.tableLayoutPanel48.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel48.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel48.Controls.Add(this.label62, 0, 2);
            this.tableLayoutPanel48.Controls.Add(this.label63, 1, 2);
            this.tableLayoutPanel48.Controls.Add(this.label64, 1, 3);
            this.tableLayoutPanel48.Controls.Add(this.label65, 1, 4);
            this.tableLayoutPanel48.Dock = DockStyle.Fill;
            this.tableLayoutPanel48.Location = new System.Drawing.Point(0, 30);
            this.tableLayoutPanel48.Margin = new Padding(0);
            this.tableLayoutPanel48.Name = "tableLayoutPanel48";
            this.tableLayoutPanel48.RowCount = 6;
            this.tableLayoutPanel48.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel48.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel48.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel48.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel48.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel48.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel48.Size = new System.Drawing.Size(788, 467);
            this.tableLayoutPanel48.TabIndex = 2;
            // 
            // label62
            // 
            this.label62.Anchor = AnchorStyles.Right;
            this.label62.AutoSize = true;
            this.label62.Location = new System.Drawing.Point(326, 214);
            this.label62.Name = "label62";
            this.label62.Size = new System.Drawing.Size(65, 12);
            this.label62.TabIndex = 1;
            this.label62.Text = "提示信息：";
            // 
            // label63
            // 
            this.label63.Anchor = AnchorStyles.Left;
            this.label63.AutoSize = true;
            this.label63.Location = new System.Drawing.Point(397, 214);
            this.label63.Name = "label63";
            this.label63.Size = new System.Drawing.Size(185, 12);
            this.label63.TabIndex = 2;
            this.label63.Text = "1、执行本操作前请更换新的ECM；";
            // 
            // label64
            // 
            this.label64.Anchor = AnchorStyles.Left;
            this.label64.AutoSize = true;
            this.label64.Location = new System.Drawing.Point(397, 239);
            this.label64.Name = "label64";
            this.label64.Size = new System.Drawing.Size(179, 12);
            this.label64.TabIndex = 3;
            this.label64.Text = "2、请保证诊断电脑的电源充足；";
            // 
            // label65
            // 
            this.label65.Anchor = AnchorStyles.Left;
            this.label65.AutoSize = true;
            this.label65.Location = new System.Drawing.Point(397, 264);
            this.label65.Name = "label65";
            this.label65.Size = new System.Drawing.Size(23, 12);
            this.label65.TabIndex = 4;
            this.label65.Text = "3、";
            // 
            // tableLayoutPanel49
            // 
            this.tableLayoutPanel49.ColumnCount = 2;
            this.tableLayoutPanel49.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 15F));
            this.tableLayoutPanel49.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 85F));
            this.tableLayoutPanel49.Controls.Add(this.flowLayoutPanel34, 0, 0);
            this.tableLayoutPanel49.Controls.Add(this.flowLayoutPanel35, 1, 0);
            this.tableLayoutPanel49.Dock = DockStyle.Fill;
            this.tableLayoutPanel49.Location = new System.Drawing.Point(0, 378);
            this.tableLayoutPanel49.Margin = new Padding(0);
            this.tableLayoutPanel49.Name = "tableLayoutPanel49";
            this.tableLayoutPanel49.RowCount = 1;
            this.tableLayoutPanel49.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel49.Size = new System.Drawing.Size(788, 50);
            this.tableLayoutPanel49.TabIndex = 3;
            // 
            // flowLayoutPanel34
            // 
            this.flowLayoutPanel34.Controls.Add(this.btnExit);
            this.flowLayoutPanel34.Dock = DockStyle.Fill;
            this.flowLayoutPanel34.Location = new System.Drawing.Point(3, 3);
            this.flowLayoutPanel34.Name = "flowLayoutPanel34";
            this.flowLayoutPanel34.Size = new System.Drawing.Size(112, 44);
            this.flowLayoutPanel34.TabIndex = 0;
            // 
            // btnExit
            // 
            this.btnExit.Anchor = AnchorStyles.Left;
            this.btnExit.BackColor = System.Drawing.Color.Transparent;
            this.btnExit.Backworking = false;
            this.btnExit.ButtonGroup = null;
            this.btnExit.Fake = false;
            this.btnExit.FlatAppearance.BorderSize = 0;
            this.btnExit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExit.Font = new System.Drawing.Font("微软雅黑", 12f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnExit.ForeColor = System.Drawing.Color.Black;
            this.btnExit.ImageIndex = 0;
            this.btnExit.ImageList = this.imageListButton;
            this.btnExit.Location = new System.Drawing.Point(0, 0);
            this.btnExit.Margin = new Padding(0);
            this.btnExit.Name = "btnExit";
            this.btnExit.Selected = false;
            this.btnExit.SelectEnable = true;
            this.btnExit.ShortcutKey = System.Windows.Forms.Keys.None;
            this.btnExit.Size = new System.Drawing.Size(124, 35);
            this.btnExit.TabIndex = 5;
            this.btnExit.Text = "退出";
            this.btnExit.UseVisualStyleBackColor = false;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // flowLayoutPanel35
            // 
            this.flowLayoutPanel35.Controls.Add(this.btnNext2);
            this.flowLayoutPanel35.Dock = DockStyle.Fill;
            this.flowLayoutPanel35.Location = new System.Drawing.Point(121, 3);
            this.flowLayoutPanel35.Name = "flowLayoutPanel35";
            this.flowLayoutPanel35.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.flowLayoutPanel35.Size = new System.Drawing.Size(664, 44);
            this.flowLayoutPanel35.TabIndex = 1;
            // 
            // btnNext2
            // 
            this.btnNext2.Anchor = AnchorStyles.Right;
            this.btnNext2.BackColor = System.Drawing.Color.Transparent;
            this.btnNext2.Backworking = false;
            this.btnNext2.ButtonGroup = null;
            this.btnNext2.Fake = false;
            this.btnNext2.FlatAppearance.BorderSize = 0;
            this.btnNext2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNext2.Font = new System.Drawing.Font("微软雅黑", 12f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnNext2.ForeColor = System.Drawing.Color.Black;
            this.btnNext2.ImageIndex = 0;
            this.btnNext2.ImageList = this.imageListButton;
            this.btnNext2.Location = new System.Drawing.Point(540, 0);
            this.btnNext2.Margin = new Padding(0);
            this.btnNext2.Name = "btnNext2";
            this.btnNext2.Selected = false;
            this.btnNext2.SelectEnable = true;
            this.btnNext2.ShortcutKey = System.Windows.Forms.Keys.None;
            this.btnNext2.Size = new System.Drawing.Size(124, 35);
            this.btnNext2.TabIndex = 6;
            this.btnNext2.Text = "下一步";
            this.btnNext2.UseVisualStyleBackColor = false;
            this.btnNext2.Click += new System.EventHandler(this.btnNext2_Click);
            // 
            // tabPage9
            // 
            this.tabPage9.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage9.Controls.Add(this.tableLayoutPanel50);
            this.tabPage9.Location = new System.Drawing.Point(0, 0);
            this.tabPage9.Margin = new Padding(0);
            this.tabPage9.Name = "tabPage9";
            this.tabPage9.Size = new System.Drawing.Size(788, 428);
            this.tabPage9.TabIndex = 2;
            this.tabPage9.Text = "tabPage9";
            // 
            // tableLayoutPanel50
            // 
            this.tableLayoutPanel50.ColumnCount = 1;
            this.tableLayoutPanel50.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel50.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel50.Controls.Add(this.myTableLayoutPanel8, 0, 0);
            this.tableLayoutPanel50.Controls.Add(this.tableLayoutPanel53, 0, 1);
            this.tableLayoutPanel50.Dock = DockStyle.Fill;
            this.tableLayoutPanel50.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel50.Margin = new Padding(0);
            this.tableLayoutPanel50.Name = "tableLayoutPanel50";
            this.tableLayoutPanel50.RowCount = 2;
            this.tableLayoutPanel50.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel50.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanel50.Size = new System.Drawing.Size(788, 428);
            this.tableLayoutPanel50.TabIndex = 5;
            // 
            // myTableLayoutPanel8
            // 
            this.myTableLayoutPanel8.BackColor = System.Drawing.Color.Transparent;
            this.myTableLayoutPanel8.ColumnCount = 1;
            this.myTableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel8.Controls.Add(this.tableLayoutPanel51, 0, 0);
            this.myTableLayoutPanel8.Dock = DockStyle.Fill;
            this.myTableLayoutPanel8.Location = new System.Drawing.Point(0, 0);
            this.myTableLayoutPanel8.Margin = new Padding(0);
            this.myTableLayoutPanel8.MyShowBorder = true;
            this.myTableLayoutPanel8.Name = "myTableLayoutPanel8";
            this.myTableLayoutPanel8.RoundCornerBottom = true;
            this.myTableLayoutPanel8.RoundCornerTop = true;
            this.myTableLayoutPanel8.RowCount = 1;
            this.myTableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 522F));
            this.myTableLayoutPanel8.Size = new System.Drawing.Size(788, 378);
            this.myTableLayoutPanel8.TabIndex = 2;
            // 
            // tableLayoutPanel51
            // 
            this.tableLayoutPanel51.ColumnCount = 1;
            this.tableLayoutPanel51.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel51.Controls.Add(this.label66, 0, 0);
            this.tableLayoutPanel51.Controls.Add(this.tableLayoutPanel52, 0, 1);
            this.tableLayoutPanel51.Dock = DockStyle.Fill;
            this.tableLayoutPanel51.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel51.Margin = new Padding(0);
            this.tableLayoutPanel51.Name = "tableLayoutPanel51";
            this.tableLayoutPanel51.RowCount = 3;
            this.tableLayoutPanel51.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel51.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel51.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel51.Size = new System.Drawing.Size(788, 522);
            this.tableLayoutPanel51.TabIndex = 0;
            // 
            // label66
            // 
            this.label66.Anchor = AnchorStyles.Left;
            this.label66.AutoSize = true;
            this.label66.Location = new System.Drawing.Point(3, 9);
            this.label66.Name = "label66";
            this.label66.Size = new System.Drawing.Size(47, 12);
            this.label66.TabIndex = 0;
            this.label66.Text = "更换ECM";
            // 
            // tableLayoutPanel52
            // 
            this.tableLayoutPanel52.ColumnCount = 1;
            this.tableLayoutPanel52.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel52.Controls.Add(this.label67, 0, 3);
            this.tableLayoutPanel52.Controls.Add(this.label68, 0, 1);
            this.tableLayoutPanel52.Controls.Add(this.textBox1, 0, 4);
            this.tableLayoutPanel52.Dock = DockStyle.Fill;
            this.tableLayoutPanel52.Location = new System.Drawing.Point(0, 30);
            this.tableLayoutPanel52.Margin = new Padding(0);
            this.tableLayoutPanel52.Name = "tableLayoutPanel52";
            this.tableLayoutPanel52.RowCount = 6;
            this.tableLayoutPanel52.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel52.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel52.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel52.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel52.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel52.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel52.Size = new System.Drawing.Size(788, 467);
            this.tableLayoutPanel52.TabIndex = 2;
            // 
            // label67
            // 
            this.label67.Anchor = AnchorStyles.None;
            this.label67.AutoSize = true;
            this.label67.Location = new System.Drawing.Point(307, 239);
            this.label67.Name = "label67";
            this.label67.Size = new System.Drawing.Size(173, 12);
            this.label67.TabIndex = 3;
            this.label67.Text = "请向服务台获取授权码并输入：";
            // 
            // label68
            // 
            this.label68.Anchor = AnchorStyles.None;
            this.label68.AutoSize = true;
            this.label68.Location = new System.Drawing.Point(244, 189);
            this.label68.Name = "label68";
            this.label68.Size = new System.Drawing.Size(299, 12);
            this.label68.TabIndex = 0;
            this.label68.Text = "获取请求代码为：0109899-67700000-0000000-00000000";
            // 
            // textBox1
            // 
            this.textBox1.Anchor = AnchorStyles.None;
            this.textBox1.Location = new System.Drawing.Point(294, 261);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(200, 21);
            this.textBox1.TabIndex = 4;
            // 
            // tableLayoutPanel53
            // 
            this.tableLayoutPanel53.ColumnCount = 2;
            this.tableLayoutPanel53.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 15F));
            this.tableLayoutPanel53.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 85F));
            this.tableLayoutPanel53.Controls.Add(this.flowLayoutPanel36, 0, 0);
            this.tableLayoutPanel53.Controls.Add(this.flowLayoutPanel37, 1, 0);
            this.tableLayoutPanel53.Dock = DockStyle.Fill;
            this.tableLayoutPanel53.Location = new System.Drawing.Point(0, 378);
            this.tableLayoutPanel53.Margin = new Padding(0);
            this.tableLayoutPanel53.Name = "tableLayoutPanel53";
            this.tableLayoutPanel53.RowCount = 1;
            this.tableLayoutPanel53.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel53.Size = new System.Drawing.Size(788, 50);
            this.tableLayoutPanel53.TabIndex = 3;
            // 
            // flowLayoutPanel36
            // 
            this.flowLayoutPanel36.Controls.Add(this.btnExit2);
            this.flowLayoutPanel36.Dock = DockStyle.Fill;
            this.flowLayoutPanel36.Location = new System.Drawing.Point(3, 3);
            this.flowLayoutPanel36.Name = "flowLayoutPanel36";
            this.flowLayoutPanel36.Size = new System.Drawing.Size(112, 44);
            this.flowLayoutPanel36.TabIndex = 0;
            // 
            // btnExit2
            // 
            this.btnExit2.Anchor = AnchorStyles.Left;
            this.btnExit2.BackColor = System.Drawing.Color.Transparent;
            this.btnExit2.Backworking = false;
            this.btnExit2.ButtonGroup = null;
            this.btnExit2.Fake = false;
            this.btnExit2.FlatAppearance.BorderSize = 0;
            this.btnExit2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExit2.Font = new System.Drawing.Font("微软雅黑", 12f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnExit2.ForeColor = System.Drawing.Color.Black;
            this.btnExit2.ImageIndex = 0;
            this.btnExit2.ImageList = this.imageListButton;
            this.btnExit2.Location = new System.Drawing.Point(0, 0);
            this.btnExit2.Margin = new Padding(0);
            this.btnExit2.Name = "btnExit2";
            this.btnExit2.Selected = false;
            this.btnExit2.SelectEnable = true;
            this.btnExit2.ShortcutKey = System.Windows.Forms.Keys.None;
            this.btnExit2.Size = new System.Drawing.Size(124, 35);
            this.btnExit2.TabIndex = 5;
            this.btnExit2.Text = "退出";
            this.btnExit2.UseVisualStyleBackColor = false;
            this.btnExit2.Click += new System.EventHandler(this.btnExit2_Click);
            // 
            // flowLayoutPanel37
            // 
            this.flowLayoutPanel37.Controls.Add(this.btnNext3);
            this.flowLayoutPanel37.Dock = DockStyle.Fill;
            this.flowLayoutPanel37.Location = new System.Drawing.Point(121, 3);
            this.flowLayoutPanel37.Name = "flowLayoutPanel37";
            this.flowLayoutPanel37.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.flowLayoutPanel37.Size = new System.Drawing.Size(664, 44);
            this.flowLayoutPanel37.TabIndex = 1;
            // 
            // btnNext3
            // 
            this.btnNext3.Anchor = AnchorStyles.Right;
            this.btnNext3.BackColor = System.Drawing.Color.Transparent;
            this.btnNext3.Backworking = false;
            this.btnNext3.ButtonGroup = null;
            this.btnNext3.Fake = false;
            this.btnNext3.FlatAppearance.BorderSize = 0;
            this.btnNext3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNext3.Font = new System.Drawing.Font("微软雅黑", 12f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnNext3.ForeColor = System.Drawing.Color.Black;
            this.btnNext3.ImageIndex = 0;
            this.btnNext3.ImageList = this.imageListButton;
            this.btnNext3.Location = new System.Drawing.Point(540, 0);
            this.btnNext3.Margin = new Padding(0);
            this.btnNext3.Name = "btnNext3";
            this.btnNext3.Selected = false;
            this.btnNext3.SelectEnable = true;
            this.btnNext3.ShortcutKey = System.Windows.Forms.Keys.None;
            this.btnNext3.Size = new System.Drawing.Size(124, 35);
            this.btnNext3.TabIndex = 6;
            this.btnNext3.Text = "下一步";
            this.btnNext3.UseVisualStyleBackColor = false;
            this.btnNext3.Click += new System.EventHandler(this.btnNext3_Click);
            // 
            // _keyMatch
            // 
            this._keyMatch.Controls.Add(this.tableLayoutPanel28);
            this._keyMatch.Location = new System.Drawing.Point(0, 19);
            this._keyMatch.Margin = new Padding(0);
            this._keyMatch.Name = "_keyMatch";
            this._keyMatch.Size = new System.Drawing.Size(804, 444);
            this._keyMatch.TabIndex = 4;
            this._keyMatch.Text = "钥匙匹配";
            this._keyMatch.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel28
            // 
            this.tableLayoutPanel28.BackColor = System.Drawing.SystemColors.Control;
            this.tableLayoutPanel28.ColumnCount = 1;
            this.tableLayoutPanel28.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel28.Controls.Add(this.keyMatch1, 0, 0);
            this.tableLayoutPanel28.Dock = DockStyle.Fill;
            this.tableLayoutPanel28.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel28.Margin = new Padding(0);
            this.tableLayoutPanel28.Name = "tableLayoutPanel28";
            this.tableLayoutPanel28.RowCount = 1;
            this.tableLayoutPanel28.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel28.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 444F));
            this.tableLayoutPanel28.Size = new System.Drawing.Size(804, 444);
            this.tableLayoutPanel28.TabIndex = 2;
            // 
            // keyMatch1
            // 
            this.keyMatch1.Dock = DockStyle.Fill;
            this.keyMatch1.Location = new System.Drawing.Point(3, 3);
            this.keyMatch1.Name = "keyMatch1";
            this.keyMatch1.Size = new System.Drawing.Size(798, 438);
            this.keyMatch1.TabIndex = 0;
            // 
            // _telecontrolMatch
            // 
            this._telecontrolMatch.Controls.Add(this.remotePage);
            this._telecontrolMatch.Location = new System.Drawing.Point(0, 19);
            this._telecontrolMatch.Margin = new Padding(0);
            this._telecontrolMatch.Name = "_telecontrolMatch";
            this._telecontrolMatch.Size = new System.Drawing.Size(804, 444);
            this._telecontrolMatch.TabIndex = 5;
            this._telecontrolMatch.Text = "遥控器匹配";
            this._telecontrolMatch.UseVisualStyleBackColor = true;
            // 
            // remotePage
            // 
            this.remotePage.Dock = DockStyle.Fill;
            this.remotePage.Location = new System.Drawing.Point(0, 0);
            this.remotePage.Name = "remotePage";
            this.remotePage.Size = new System.Drawing.Size(804, 444);
            this.remotePage.TabIndex = 0;
            // 
            // Shortcut
            // 
            this.Shortcut.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(18)))), ((int)(((byte)(19)))));
            this.Shortcut.Controls.Add(this.tableLayoutPanel14);
            this.Shortcut.Location = new System.Drawing.Point(0, 19);
            this.Shortcut.Name = "Shortcut";
            this.Shortcut.Size = new System.Drawing.Size(804, 506);
            this.Shortcut.TabIndex = 3;
            this.Shortcut.Text = "快速通道";
            this.Shortcut.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel14
            // 
            this.tableLayoutPanel14.ColumnCount = 1;
            this.tableLayoutPanel14.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel14.Controls.Add(this.flowLayoutPanel13, 0, 0);
            this.tableLayoutPanel14.Controls.Add(this.myTabControlShortcut, 0, 1);
            this.tableLayoutPanel14.Dock = DockStyle.Fill;
            this.tableLayoutPanel14.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel14.Margin = new Padding(0);
            this.tableLayoutPanel14.Name = "tableLayoutPanel14";
            this.tableLayoutPanel14.RowCount = 2;
            this.tableLayoutPanel14.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 43F));
            this.tableLayoutPanel14.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel14.Size = new System.Drawing.Size(804, 506);
            this.tableLayoutPanel14.TabIndex = 1;
            // 
            // flowLayoutPanel13
            // 
            this.flowLayoutPanel13.ColumnCount = 5;
            this.flowLayoutPanel13.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 126F));
            this.flowLayoutPanel13.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 126F));
            this.flowLayoutPanel13.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 126F));
            this.flowLayoutPanel13.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 126F));
            this.flowLayoutPanel13.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.flowLayoutPanel13.Controls.Add(this.myButtonPDI, 0, 0);
            this.flowLayoutPanel13.Controls.Add(this.myButtonMaintain, 1, 0);
            this.flowLayoutPanel13.Controls.Add(this.myButtonStudyvalueAdjust, 2, 0);
            this.flowLayoutPanel13.Controls.Add(this.myButtonElse, 3, 0);
            this.flowLayoutPanel13.Dock = DockStyle.Fill;
            this.flowLayoutPanel13.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel13.Margin = new Padding(0);
            this.flowLayoutPanel13.Name = "flowLayoutPanel13";
            this.flowLayoutPanel13.RowCount = 1;
            this.flowLayoutPanel13.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.flowLayoutPanel13.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 43F));
            this.flowLayoutPanel13.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 43F));
            this.flowLayoutPanel13.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 43F));
            this.flowLayoutPanel13.Size = new System.Drawing.Size(804, 43);
            this.flowLayoutPanel13.TabIndex = 0;
            // 
            // myButtonPDI
            // 
            this.myButtonPDI.BackColor = System.Drawing.SystemColors.Control;
            this.myButtonPDI.Backworking = false;
            this.myButtonPDI.ButtonGroup = this.buttonGroup5;
            this.myButtonPDI.Fake = false;
            this.myButtonPDI.FlatAppearance.BorderSize = 0;
            this.myButtonPDI.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.myButtonPDI.Font = new System.Drawing.Font("微软雅黑", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.myButtonPDI.ForeColor = System.Drawing.Color.White;
            this.myButtonPDI.ImageIndex = 2;
            this.myButtonPDI.ImageList = this.imageListLeft;
            this.myButtonPDI.Location = new System.Drawing.Point(0, 0);
            this.myButtonPDI.Margin = new Padding(0);
            this.myButtonPDI.Name = "myButtonPDI";
            this.myButtonPDI.Selected = true;
            this.myButtonPDI.SelectEnable = true;
            this.myButtonPDI.ShortcutKey = ((System.Windows.Forms.Keys)((((System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.ShiftKey) 
            | System.Windows.Forms.Keys.Space) 
            | System.Windows.Forms.Keys.Control)));
            this.myButtonPDI.Size = new System.Drawing.Size(126, 41);
            this.myButtonPDI.TabIndex = 0;
            this.myButtonPDI.Text = "PDI";
            this.myButtonPDI.UseVisualStyleBackColor = true;
            this.myButtonPDI.Click += new System.EventHandler(this.myButtonPDI_Click);
            // 
            // buttonGroup5
            // 
            this.buttonGroup5.SelectButton = this.myButtonPDI;
            // 
            // myButtonMaintain
            // 
            this.myButtonMaintain.BackColor = System.Drawing.SystemColors.Control;
            this.myButtonMaintain.Backworking = false;
            this.myButtonMaintain.ButtonGroup = this.buttonGroup5;
            this.myButtonMaintain.Fake = false;
            this.myButtonMaintain.FlatAppearance.BorderSize = 0;
            this.myButtonMaintain.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.myButtonMaintain.Font = new System.Drawing.Font("微软雅黑", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.myButtonMaintain.ForeColor = System.Drawing.Color.Black;
            this.myButtonMaintain.ImageIndex = 0;
            this.myButtonMaintain.ImageList = this.imageListMiddle;
            this.myButtonMaintain.Location = new System.Drawing.Point(126, 0);
            this.myButtonMaintain.Margin = new Padding(0);
            this.myButtonMaintain.Name = "myButtonMaintain";
            this.myButtonMaintain.Selected = false;
            this.myButtonMaintain.SelectEnable = true;
            this.myButtonMaintain.ShortcutKey = ((System.Windows.Forms.Keys)((((System.Windows.Forms.Keys.RButton | System.Windows.Forms.Keys.ShiftKey) 
            | System.Windows.Forms.Keys.Space) 
            | System.Windows.Forms.Keys.Control)));
            this.myButtonMaintain.Size = new System.Drawing.Size(126, 41);
            this.myButtonMaintain.TabIndex = 1;
            this.myButtonMaintain.Text = "保养";
            this.myButtonMaintain.UseVisualStyleBackColor = true;
            this.myButtonMaintain.Click += new System.EventHandler(this.myButtonMaintain_Click);
            // 
            // myButtonStudyvalueAdjust
            // 
            this.myButtonStudyvalueAdjust.BackColor = System.Drawing.SystemColors.Control;
            this.myButtonStudyvalueAdjust.Backworking = false;
            this.myButtonStudyvalueAdjust.ButtonGroup = this.buttonGroup5;
            this.myButtonStudyvalueAdjust.Fake = false;
            this.myButtonStudyvalueAdjust.FlatAppearance.BorderSize = 0;
            this.myButtonStudyvalueAdjust.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.myButtonStudyvalueAdjust.Font = new System.Drawing.Font("微软雅黑", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.myButtonStudyvalueAdjust.ForeColor = System.Drawing.Color.Black;
            this.myButtonStudyvalueAdjust.ImageIndex = 0;
            this.myButtonStudyvalueAdjust.ImageList = this.imageListMiddle;
            this.myButtonStudyvalueAdjust.Location = new System.Drawing.Point(252, 0);
            this.myButtonStudyvalueAdjust.Margin = new Padding(0);
            this.myButtonStudyvalueAdjust.Name = "myButtonStudyvalueAdjust";
            this.myButtonStudyvalueAdjust.Selected = false;
            this.myButtonStudyvalueAdjust.SelectEnable = true;
            this.myButtonStudyvalueAdjust.ShortcutKey = ((System.Windows.Forms.Keys)(((((System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.RButton) 
            | System.Windows.Forms.Keys.ShiftKey) 
            | System.Windows.Forms.Keys.Space) 
            | System.Windows.Forms.Keys.Control)));
            this.myButtonStudyvalueAdjust.Size = new System.Drawing.Size(126, 41);
            this.myButtonStudyvalueAdjust.TabIndex = 2;
            this.myButtonStudyvalueAdjust.Text = "学习值/调整";
            this.myButtonStudyvalueAdjust.UseVisualStyleBackColor = true;
            this.myButtonStudyvalueAdjust.Click += new System.EventHandler(this.myButtonStudyValueAdjust_Click);
            // 
            // myButtonElse
            // 
            this.myButtonElse.BackColor = System.Drawing.SystemColors.Control;
            this.myButtonElse.Backworking = false;
            this.myButtonElse.ButtonGroup = this.buttonGroup5;
            this.myButtonElse.Fake = false;
            this.myButtonElse.FlatAppearance.BorderSize = 0;
            this.myButtonElse.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.myButtonElse.Font = new System.Drawing.Font("微软雅黑", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.myButtonElse.ForeColor = System.Drawing.Color.Black;
            this.myButtonElse.ImageIndex = 0;
            this.myButtonElse.ImageList = this.imageListRight;
            this.myButtonElse.Location = new System.Drawing.Point(378, 0);
            this.myButtonElse.Margin = new Padding(0);
            this.myButtonElse.Name = "myButtonElse";
            this.myButtonElse.Selected = false;
            this.myButtonElse.SelectEnable = true;
            this.myButtonElse.ShortcutKey = ((System.Windows.Forms.Keys)((((System.Windows.Forms.Keys.MButton | System.Windows.Forms.Keys.ShiftKey) 
            | System.Windows.Forms.Keys.Space) 
            | System.Windows.Forms.Keys.Control)));
            this.myButtonElse.Size = new System.Drawing.Size(126, 41);
            this.myButtonElse.TabIndex = 3;
            this.myButtonElse.Text = "其他";
            this.myButtonElse.UseVisualStyleBackColor = true;
            this.myButtonElse.Click += new System.EventHandler(this.myButtonElse_Click);
            // 
            // myTabControlShortcut
            // 
            this.myTabControlShortcut.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.myTabControlShortcut.Controls.Add(this.PDI);
            this.myTabControlShortcut.Controls.Add(this._maintain);
            this.myTabControlShortcut.Controls.Add(this._studyValAdjust);
            this.myTabControlShortcut.Controls.Add(this.others);
            this.myTabControlShortcut.DisplayAdjust = new Padding(-4, -5, 4, 4);
            this.myTabControlShortcut.Dock = DockStyle.Fill;
            this.myTabControlShortcut.ItemSize = new System.Drawing.Size(80, 20);
            this.myTabControlShortcut.Location = new System.Drawing.Point(0, 43);
            this.myTabControlShortcut.Margin = new Padding(0);
            this.myTabControlShortcut.Name = "myTabControlShortcut";
            this.myTabControlShortcut.SelectedIndex = 0;
            this.myTabControlShortcut.Size = new System.Drawing.Size(804, 463);
            this.myTabControlShortcut.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.myTabControlShortcut.TabIndex = 1;
            // 
            // PDI
            // 
            this.PDI.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(18)))), ((int)(((byte)(19)))));
            this.PDI.Controls.Add(this.tableLayoutPanel15);
            this.PDI.Location = new System.Drawing.Point(0, 19);
            this.PDI.Margin = new Padding(0);
            this.PDI.Name = "PDI";
            this.PDI.Size = new System.Drawing.Size(804, 444);
            this.PDI.TabIndex = 0;
            this.PDI.Text = "PDI";
            this.PDI.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel15
            // 
            this.tableLayoutPanel15.BackColor = System.Drawing.SystemColors.Control;
            this.tableLayoutPanel15.ColumnCount = 1;
            this.tableLayoutPanel15.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel15.Controls.Add(this.pdi1, 0, 0);
            this.tableLayoutPanel15.Dock = DockStyle.Fill;
            this.tableLayoutPanel15.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel15.Margin = new Padding(0);
            this.tableLayoutPanel15.Name = "tableLayoutPanel15";
            this.tableLayoutPanel15.RowCount = 1;
            this.tableLayoutPanel15.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel15.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 444F));
            this.tableLayoutPanel15.Size = new System.Drawing.Size(804, 444);
            this.tableLayoutPanel15.TabIndex = 3;
            // 
            // pdi1
            // 
            this.pdi1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.pdi1.Dock = DockStyle.Fill;
            this.pdi1.Location = new System.Drawing.Point(3, 3);
            this.pdi1.Name = "pdi1";
            this.pdi1.Size = new System.Drawing.Size(798, 438);
            this.pdi1.TabIndex = 0;
            // 
            // _maintain
            // 
            this._maintain.BackColor = System.Drawing.Color.Transparent;
            this._maintain.Controls.Add(this.myTableLayoutPanel2);
            this._maintain.Location = new System.Drawing.Point(0, 19);
            this._maintain.Margin = new Padding(0);
            this._maintain.Name = "_maintain";
            this._maintain.Size = new System.Drawing.Size(804, 444);
            this._maintain.TabIndex = 1;
            this._maintain.Text = "保养";
            this._maintain.UseVisualStyleBackColor = true;
            // 
            // myTableLayoutPanel2
            // 
            this.myTableLayoutPanel2.BackColor = System.Drawing.Color.Transparent;
            this.myTableLayoutPanel2.ColumnCount = 1;
            this.myTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel2.Controls.Add(this.maintain1, 0, 0);
            this.myTableLayoutPanel2.Dock = DockStyle.Fill;
            this.myTableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.myTableLayoutPanel2.Margin = new Padding(8);
            this.myTableLayoutPanel2.MyShowBorder = true;
            this.myTableLayoutPanel2.Name = "myTableLayoutPanel2";
            this.myTableLayoutPanel2.RoundCornerBottom = true;
            this.myTableLayoutPanel2.RoundCornerTop = true;
            this.myTableLayoutPanel2.RowCount = 1;
            this.myTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel2.Size = new System.Drawing.Size(804, 444);
            this.myTableLayoutPanel2.TabIndex = 0;
            // 
            // maintain1
            // 
            this.maintain1.Dock = DockStyle.Fill;
            this.maintain1.Location = new System.Drawing.Point(3, 3);
            this.maintain1.Name = "maintain1";
            this.maintain1.Size = new System.Drawing.Size(798, 438);
            this.maintain1.TabIndex = 0;
            // 
            // _studyValAdjust
            // 
            this._studyValAdjust.BackColor = System.Drawing.Color.Transparent;
            this._studyValAdjust.Controls.Add(this.tableLayoutPanel66);
            this._studyValAdjust.Location = new System.Drawing.Point(0, 19);
            this._studyValAdjust.Name = "_studyValAdjust";
            this._studyValAdjust.Size = new System.Drawing.Size(804, 444);
            this._studyValAdjust.TabIndex = 2;
            this._studyValAdjust.Text = "学习值调整";
            this._studyValAdjust.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel66
            // 
            this.tableLayoutPanel66.BackColor = System.Drawing.SystemColors.Control;
            this.tableLayoutPanel66.ColumnCount = 1;
            this.tableLayoutPanel66.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel66.Controls.Add(this.studyAdjust1, 0, 0);
            this.tableLayoutPanel66.Dock = DockStyle.Fill;
            this.tableLayoutPanel66.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel66.Margin = new Padding(0);
            this.tableLayoutPanel66.Name = "tableLayoutPanel66";
            this.tableLayoutPanel66.RowCount = 1;
            this.tableLayoutPanel66.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel66.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 444F));
            this.tableLayoutPanel66.Size = new System.Drawing.Size(804, 444);
            this.tableLayoutPanel66.TabIndex = 3;
            // 
            // studyAdjust1
            // 
            this.studyAdjust1.Dock = DockStyle.Fill;
            this.studyAdjust1.Location = new System.Drawing.Point(3, 3);
            this.studyAdjust1.Name = "studyAdjust1";
            this.studyAdjust1.Size = new System.Drawing.Size(798, 438);
            this.studyAdjust1.TabIndex = 0;
            // 
            // others
            // 
            this.others.Controls.Add(this.tableLayoutPanel55);
            this.others.Location = new System.Drawing.Point(0, 19);
            this.others.Margin = new Padding(0);
            this.others.Name = "others";
            this.others.Size = new System.Drawing.Size(804, 444);
            this.others.TabIndex = 3;
            this.others.Text = "其他";
            this.others.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel55
            // 
            this.tableLayoutPanel55.BackColor = System.Drawing.SystemColors.Control;
            this.tableLayoutPanel55.ColumnCount = 1;
            this.tableLayoutPanel55.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel55.Controls.Add(this.tableLayoutPanel56, 0, 0);
            this.tableLayoutPanel55.Dock = DockStyle.Fill;
            this.tableLayoutPanel55.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel55.Margin = new Padding(0);
            this.tableLayoutPanel55.Name = "tableLayoutPanel55";
            this.tableLayoutPanel55.RowCount = 1;
            this.tableLayoutPanel55.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel55.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 444F));
            this.tableLayoutPanel55.Size = new System.Drawing.Size(804, 444);
            this.tableLayoutPanel55.TabIndex = 4;
            // 
            // tableLayoutPanel56
            // 
            this.tableLayoutPanel56.BackColor = System.Drawing.SystemColors.Control;
            this.tableLayoutPanel56.ColumnCount = 1;
            this.tableLayoutPanel56.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel56.Controls.Add(this.others1, 0, 0);
            this.tableLayoutPanel56.Dock = DockStyle.Fill;
            this.tableLayoutPanel56.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel56.Margin = new Padding(0);
            this.tableLayoutPanel56.Name = "tableLayoutPanel56";
            this.tableLayoutPanel56.RowCount = 1;
            this.tableLayoutPanel56.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel56.Size = new System.Drawing.Size(804, 444);
            this.tableLayoutPanel56.TabIndex = 2;
            // 
            // others1
            // 
            this.others1.Dock = DockStyle.Fill;
            this.others1.Location = new System.Drawing.Point(3, 3);
            this.others1.Name = "others1";
            this.others1.Size = new System.Drawing.Size(798, 438);
            this.others1.TabIndex = 0;
            // 
            // dataManagement
            // 
            this.dataManagement.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(18)))), ((int)(((byte)(19)))));
            this.dataManagement.Controls.Add(this.tableLayoutPanel16);
            this.dataManagement.Location = new System.Drawing.Point(0, 19);
            this.dataManagement.Name = "dataManagement";
            this.dataManagement.Size = new System.Drawing.Size(804, 506);
            this.dataManagement.TabIndex = 4;
            this.dataManagement.Text = "数据管理";
            this.dataManagement.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel16
            // 
            this.tableLayoutPanel16.ColumnCount = 1;
            this.tableLayoutPanel16.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel16.Controls.Add(this.flowLayoutPanel15, 0, 0);
            this.tableLayoutPanel16.Controls.Add(this.myTabControlDataManagement, 0, 1);
            this.tableLayoutPanel16.Dock = DockStyle.Fill;
            this.tableLayoutPanel16.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel16.Margin = new Padding(0);
        }
    }
}
