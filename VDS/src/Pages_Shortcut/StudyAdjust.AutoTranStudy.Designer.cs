using System;
using System.Drawing;
using System.Windows.Forms;
using VDS.Common;
using VDS.Common.Forms;

namespace VDS.Pages_Shortcut
{
    public partial class StudyAdjust : BaseUserControl
    {
        /// <summary>
        /// Lays out four wizard pages; every Exit button shares btnAtStdyExit_Click.
        /// </summary>
        void InitializeComponentPart17()
        {
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Controls.Add(this.myTableLayoutPanel252, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.myTableLayoutPanel253, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 64F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(697, 600);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // myTableLayoutPanel252
            // 
            this.myTableLayoutPanel252.BackColor = System.Drawing.SystemColors.Control;
            this.myTableLayoutPanel252.ColumnCount = 2;
            this.myTableLayoutPanel252.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel252.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel252.Controls.Add(this.btnAtStdySelectExit, 0, 0);
            this.myTableLayoutPanel252.Controls.Add(this.btnAtStdySelectNext, 1, 0);
            this.myTableLayoutPanel252.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel252.Location = new System.Drawing.Point(8, 544);
            this.myTableLayoutPanel252.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel252.MyShowBorder = false;
            this.myTableLayoutPanel252.Name = "myTableLayoutPanel252";
            this.myTableLayoutPanel252.RoundCornerBottom = true;
            this.myTableLayoutPanel252.RoundCornerTop = true;
            this.myTableLayoutPanel252.RowCount = 1;
            this.myTableLayoutPanel252.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel252.Size = new System.Drawing.Size(681, 48);
            this.myTableLayoutPanel252.TabIndex = 11;
            // 
            // btnAtStdySelectExit
            // 
            this.btnAtStdySelectExit.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnAtStdySelectExit.FlatAppearance.BorderSize = 0;
            this.btnAtStdySelectExit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAtStdySelectExit.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAtStdySelectExit.ForeColor = System.Drawing.SystemColors.Window;
            this.btnAtStdySelectExit.ImageIndex = 0;
            this.btnAtStdySelectExit.ImageList = this.imageListButton;
            this.btnAtStdySelectExit.Location = new System.Drawing.Point(3, 6);
            this.btnAtStdySelectExit.Name = "btnAtStdySelectExit";
            this.btnAtStdySelectExit.Size = new System.Drawing.Size(124, 35);
            this.btnAtStdySelectExit.TabIndex = 2;
            this.btnAtStdySelectExit.Text = "退出";
            this.btnAtStdySelectExit.UseVisualStyleBackColor = true;
            this.btnAtStdySelectExit.Click += new System.EventHandler(this.btnAtStdyExit_Click);
            // 
            // btnAtStdySelectNext
            // 
            this.btnAtStdySelectNext.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnAtStdySelectNext.FlatAppearance.BorderSize = 0;
            this.btnAtStdySelectNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAtStdySelectNext.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAtStdySelectNext.ForeColor = System.Drawing.SystemColors.Window;
            this.btnAtStdySelectNext.ImageIndex = 0;
            this.btnAtStdySelectNext.ImageList = this.imageListButton;
            this.btnAtStdySelectNext.Location = new System.Drawing.Point(554, 10);
            this.btnAtStdySelectNext.Name = "btnAtStdySelectNext";
            this.btnAtStdySelectNext.Size = new System.Drawing.Size(124, 35);
            this.btnAtStdySelectNext.TabIndex = 1;
            this.btnAtStdySelectNext.Text = "下一步";
            this.btnAtStdySelectNext.UseVisualStyleBackColor = true;
            this.btnAtStdySelectNext.Click += new System.EventHandler(this.btnAtStdySelectNext_Click);
            // 
            // myTableLayoutPanel253
            // 
            this.myTableLayoutPanel253.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel253.ColumnCount = 1;
            this.myTableLayoutPanel253.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel253.Controls.Add(this.myTableLayoutPanel254, 0, 0);
            this.myTableLayoutPanel253.Controls.Add(this.tableLayoutPanel14, 0, 1);
            this.myTableLayoutPanel253.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel253.Location = new System.Drawing.Point(0, 0);
            this.myTableLayoutPanel253.Margin = new System.Windows.Forms.Padding(0);
            this.myTableLayoutPanel253.MyShowBorder = true;
            this.myTableLayoutPanel253.Name = "myTableLayoutPanel253";
            this.myTableLayoutPanel253.RoundCornerBottom = true;
            this.myTableLayoutPanel253.RoundCornerTop = true;
            this.myTableLayoutPanel253.RowCount = 2;
            this.myTableLayoutPanel253.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel253.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel253.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel253.Size = new System.Drawing.Size(697, 536);
            this.myTableLayoutPanel253.TabIndex = 10;
            // 
            // myTableLayoutPanel254
            // 
            this.myTableLayoutPanel254.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.myTableLayoutPanel254.ColumnCount = 1;
            this.myTableLayoutPanel254.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel254.Controls.Add(this.lblAtStdySelectTitle, 0, 0);
            this.myTableLayoutPanel254.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel254.Location = new System.Drawing.Point(0, 0);
            this.myTableLayoutPanel254.Margin = new System.Windows.Forms.Padding(0);
            this.myTableLayoutPanel254.MyShowBorder = false;
            this.myTableLayoutPanel254.Name = "myTableLayoutPanel254";
            this.myTableLayoutPanel254.RoundCornerBottom = false;
            this.myTableLayoutPanel254.RoundCornerTop = true;
            this.myTableLayoutPanel254.RowCount = 1;
            this.myTableLayoutPanel254.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel254.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel254.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel254.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel254.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel254.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel254.Size = new System.Drawing.Size(697, 25);
            this.myTableLayoutPanel254.TabIndex = 1;
            // 
            // lblAtStdySelectTitle
            // 
            this.lblAtStdySelectTitle.AutoSize = true;
            this.lblAtStdySelectTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblAtStdySelectTitle.ForeColor = System.Drawing.Color.White;
            this.lblAtStdySelectTitle.Location = new System.Drawing.Point(3, 1);
            this.lblAtStdySelectTitle.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.lblAtStdySelectTitle.Name = "lblAtStdySelectTitle";
            this.lblAtStdySelectTitle.Size = new System.Drawing.Size(201, 20);
            this.lblAtStdySelectTitle.TabIndex = 2;
            this.lblAtStdySelectTitle.Text = "自动变速器模块重置学习值";
            this.lblAtStdySelectTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tableLayoutPanel14
            // 
            this.tableLayoutPanel14.ColumnCount = 2;
            this.tableLayoutPanel14.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tableLayoutPanel14.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.tableLayoutPanel14.Controls.Add(this.rdoAtStdyClutch, 1, 1);
            this.tableLayoutPanel14.Controls.Add(this.rdoReadNewClutchParam, 1, 4);
            this.tableLayoutPanel14.Controls.Add(this.rdoDeleteTCMData, 1, 5);
            this.tableLayoutPanel14.Controls.Add(this.rdoDerailleurStudyBySelf, 1, 3);
            this.tableLayoutPanel14.Controls.Add(this.rdoAccumulatorStaleness, 1, 2);
            this.tableLayoutPanel14.Controls.Add(this.lblAtStdySelectContent, 1, 0);
            this.tableLayoutPanel14.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel14.Location = new System.Drawing.Point(10, 35);
            this.tableLayoutPanel14.Margin = new System.Windows.Forms.Padding(10);
            this.tableLayoutPanel14.Name = "tableLayoutPanel14";
            this.tableLayoutPanel14.RowCount = 7;
            this.tableLayoutPanel14.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tableLayoutPanel14.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel14.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel14.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel14.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 0F));
            this.tableLayoutPanel14.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel14.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.tableLayoutPanel14.Size = new System.Drawing.Size(677, 491);
            this.tableLayoutPanel14.TabIndex = 9;
            // 
            // rdoAtStdyClutch
            // 
            this.rdoAtStdyClutch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.rdoAtStdyClutch.AutoSize = true;
            this.rdoAtStdyClutch.Location = new System.Drawing.Point(273, 151);
            this.rdoAtStdyClutch.Name = "rdoAtStdyClutch";
            this.rdoAtStdyClutch.Size = new System.Drawing.Size(83, 24);
            this.rdoAtStdyClutch.TabIndex = 3;
            this.rdoAtStdyClutch.TabStop = true;
            this.rdoAtStdyClutch.Text = "离合器排气";
            this.rdoAtStdyClutch.UseVisualStyleBackColor = true;
            this.rdoAtStdyClutch.CheckedChanged += new System.EventHandler(this.rdoAtStdySelect_CheckedChanged);
            // 
            // rdoReadNewClutchParam
            // 
            this.rdoReadNewClutchParam.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.rdoReadNewClutchParam.AutoSize = true;
            this.rdoReadNewClutchParam.Location = new System.Drawing.Point(273, 241);
            this.rdoReadNewClutchParam.Name = "rdoReadNewClutchParam";
            this.rdoReadNewClutchParam.Size = new System.Drawing.Size(125, 1);
            this.rdoReadNewClutchParam.TabIndex = 6;
            this.rdoReadNewClutchParam.TabStop = true;
            this.rdoReadNewClutchParam.Text = "读取新离合器参数 ";
            this.rdoReadNewClutchParam.UseVisualStyleBackColor = true;
            // 
            // rdoDeleteTCMData
            // 
            this.rdoDeleteTCMData.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.rdoDeleteTCMData.AutoSize = true;
            this.rdoDeleteTCMData.Location = new System.Drawing.Point(273, 241);
            this.rdoDeleteTCMData.Name = "rdoDeleteTCMData";
            this.rdoDeleteTCMData.Size = new System.Drawing.Size(101, 24);
            this.rdoDeleteTCMData.TabIndex = 7;
            this.rdoDeleteTCMData.TabStop = true;
            this.rdoDeleteTCMData.Text = "擦除TCM中数据";
            this.rdoDeleteTCMData.UseVisualStyleBackColor = true;
            this.rdoDeleteTCMData.CheckedChanged += new System.EventHandler(this.rdoAtStdySelect_CheckedChanged);
            // 
            // rdoDerailleurStudyBySelf
            // 
            this.rdoDerailleurStudyBySelf.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.rdoDerailleurStudyBySelf.AutoSize = true;
            this.rdoDerailleurStudyBySelf.Location = new System.Drawing.Point(273, 211);
            this.rdoDerailleurStudyBySelf.Name = "rdoDerailleurStudyBySelf";
            this.rdoDerailleurStudyBySelf.Size = new System.Drawing.Size(221, 24);
            this.rdoDerailleurStudyBySelf.TabIndex = 5;
            this.rdoDerailleurStudyBySelf.TabStop = true;
            this.rdoDerailleurStudyBySelf.Text = "变速箱自学习(离合器啮合点和挡位) ";
            this.rdoDerailleurStudyBySelf.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rdoDerailleurStudyBySelf.UseVisualStyleBackColor = true;
            this.rdoDerailleurStudyBySelf.CheckedChanged += new System.EventHandler(this.rdoAtStdySelect_CheckedChanged);
            // 
            // rdoAccumulatorStaleness
            // 
            this.rdoAccumulatorStaleness.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.rdoAccumulatorStaleness.AutoSize = true;
            this.rdoAccumulatorStaleness.Location = new System.Drawing.Point(273, 181);
            this.rdoAccumulatorStaleness.Name = "rdoAccumulatorStaleness";
            this.rdoAccumulatorStaleness.Size = new System.Drawing.Size(83, 24);
            this.rdoAccumulatorStaleness.TabIndex = 4;
            this.rdoAccumulatorStaleness.TabStop = true;
            this.rdoAccumulatorStaleness.Text = "蓄能器泄压";
            this.rdoAccumulatorStaleness.UseVisualStyleBackColor = true;
            this.rdoAccumulatorStaleness.CheckedChanged += new System.EventHandler(this.rdoAtStdySelect_CheckedChanged);
            // 
            // lblAtStdySelectContent
            // 
            this.lblAtStdySelectContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAtStdySelectContent.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblAtStdySelectContent.Location = new System.Drawing.Point(273, 0);
            this.lblAtStdySelectContent.Name = "lblAtStdySelectContent";
            this.lblAtStdySelectContent.Size = new System.Drawing.Size(401, 148);
            this.lblAtStdySelectContent.TabIndex = 2;
            this.lblAtStdySelectContent.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // tpAtStdyWelcome
            // 
            this.tpAtStdyWelcome.BackColor = System.Drawing.Color.Transparent;
            this.tpAtStdyWelcome.Controls.Add(this.tableLayoutPanel3);
            this.tpAtStdyWelcome.Location = new System.Drawing.Point(0, 20);
            this.tpAtStdyWelcome.Name = "tpAtStdyWelcome";
            this.tpAtStdyWelcome.Padding = new System.Windows.Forms.Padding(3);
            this.tpAtStdyWelcome.Size = new System.Drawing.Size(703, 606);
            this.tpAtStdyWelcome.TabIndex = 8;
            this.tpAtStdyWelcome.Text = "欢迎界面";
            this.tpAtStdyWelcome.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 1;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel3.Controls.Add(this.myTableLayoutPanel258, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.myTableLayoutPanel257, 0, 0);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 2;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 64F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(697, 600);
            this.tableLayoutPanel3.TabIndex = 1;
            // 
            // myTableLayoutPanel258
            // 
            this.myTableLayoutPanel258.BackColor = System.Drawing.SystemColors.Control;
            this.myTableLayoutPanel258.ColumnCount = 2;
            this.myTableLayoutPanel258.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel258.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel258.Controls.Add(this.btnAtStdyWelcomeExit, 0, 0);
            this.myTableLayoutPanel258.Controls.Add(this.btnAtStdyWelcomeNext, 1, 0);
            this.myTableLayoutPanel258.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel258.Location = new System.Drawing.Point(8, 544);
            this.myTableLayoutPanel258.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel258.MyShowBorder = false;
            this.myTableLayoutPanel258.Name = "myTableLayoutPanel258";
            this.myTableLayoutPanel258.RoundCornerBottom = true;
            this.myTableLayoutPanel258.RoundCornerTop = true;
            this.myTableLayoutPanel258.RowCount = 1;
            this.myTableLayoutPanel258.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel258.Size = new System.Drawing.Size(681, 48);
            this.myTableLayoutPanel258.TabIndex = 11;
            // 
            // btnAtStdyWelcomeExit
            // 
            this.btnAtStdyWelcomeExit.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnAtStdyWelcomeExit.FlatAppearance.BorderSize = 0;
            this.btnAtStdyWelcomeExit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAtStdyWelcomeExit.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAtStdyWelcomeExit.ForeColor = System.Drawing.SystemColors.Window;
            this.btnAtStdyWelcomeExit.ImageIndex = 0;
            this.btnAtStdyWelcomeExit.ImageList = this.imageListButton;
            this.btnAtStdyWelcomeExit.Location = new System.Drawing.Point(3, 6);
            this.btnAtStdyWelcomeExit.Name = "btnAtStdyWelcomeExit";
            this.btnAtStdyWelcomeExit.Size = new System.Drawing.Size(124, 35);
            this.btnAtStdyWelcomeExit.TabIndex = 2;
            this.btnAtStdyWelcomeExit.Text = "退出";
            this.btnAtStdyWelcomeExit.UseVisualStyleBackColor = true;
            this.btnAtStdyWelcomeExit.Click += new System.EventHandler(this.btnAtStdyExit_Click);
            // 
            // btnAtStdyWelcomeNext
            // 
            this.btnAtStdyWelcomeNext.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnAtStdyWelcomeNext.FlatAppearance.BorderSize = 0;
            this.btnAtStdyWelcomeNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAtStdyWelcomeNext.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAtStdyWelcomeNext.ForeColor = System.Drawing.SystemColors.Window;
            this.btnAtStdyWelcomeNext.ImageIndex = 0;
            this.btnAtStdyWelcomeNext.ImageList = this.imageListButton;
            this.btnAtStdyWelcomeNext.Location = new System.Drawing.Point(554, 10);
            this.btnAtStdyWelcomeNext.Name = "btnAtStdyWelcomeNext";
            this.btnAtStdyWelcomeNext.Size = new System.Drawing.Size(124, 35);
            this.btnAtStdyWelcomeNext.TabIndex = 1;
            this.btnAtStdyWelcomeNext.Text = "下一步";
            this.btnAtStdyWelcomeNext.UseVisualStyleBackColor = true;
            this.btnAtStdyWelcomeNext.Click += new System.EventHandler(this.btnAtStdyWelcomeNext_Click);
            // 
            // myTableLayoutPanel257
            // 
            this.myTableLayoutPanel257.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel257.ColumnCount = 1;
            this.myTableLayoutPanel257.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel257.Controls.Add(this.myTableLayoutPanel259, 0, 0);
            this.myTableLayoutPanel257.Controls.Add(this.tableLayoutPanel15, 0, 1);
            this.myTableLayoutPanel257.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel257.Location = new System.Drawing.Point(0, 0);
            this.myTableLayoutPanel257.Margin = new System.Windows.Forms.Padding(0);
            this.myTableLayoutPanel257.MyShowBorder = true;
            this.myTableLayoutPanel257.Name = "myTableLayoutPanel257";
            this.myTableLayoutPanel257.RoundCornerBottom = true;
            this.myTableLayoutPanel257.RoundCornerTop = true;
            this.myTableLayoutPanel257.RowCount = 2;
            this.myTableLayoutPanel257.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel257.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel257.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel257.Size = new System.Drawing.Size(697, 536);
            this.myTableLayoutPanel257.TabIndex = 10;
            // 
            // myTableLayoutPanel259
            // 
            this.myTableLayoutPanel259.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.myTableLayoutPanel259.ColumnCount = 1;
            this.myTableLayoutPanel259.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel259.Controls.Add(this.lblAtStdyWelcomeTitle, 0, 0);
            this.myTableLayoutPanel259.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel259.Location = new System.Drawing.Point(0, 0);
            this.myTableLayoutPanel259.Margin = new System.Windows.Forms.Padding(0);
            this.myTableLayoutPanel259.MyShowBorder = false;
            this.myTableLayoutPanel259.Name = "myTableLayoutPanel259";
            this.myTableLayoutPanel259.RoundCornerBottom = false;
            this.myTableLayoutPanel259.RoundCornerTop = true;
            this.myTableLayoutPanel259.RowCount = 1;
            this.myTableLayoutPanel259.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel259.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel259.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel259.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel259.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel259.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel259.Size = new System.Drawing.Size(697, 25);
            this.myTableLayoutPanel259.TabIndex = 1;
            // 
            // lblAtStdyWelcomeTitle
            // 
            this.lblAtStdyWelcomeTitle.AutoSize = true;
            this.lblAtStdyWelcomeTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblAtStdyWelcomeTitle.ForeColor = System.Drawing.Color.White;
            this.lblAtStdyWelcomeTitle.Location = new System.Drawing.Point(3, 1);
            this.lblAtStdyWelcomeTitle.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.lblAtStdyWelcomeTitle.Name = "lblAtStdyWelcomeTitle";
            this.lblAtStdyWelcomeTitle.Size = new System.Drawing.Size(201, 20);
            this.lblAtStdyWelcomeTitle.TabIndex = 2;
            this.lblAtStdyWelcomeTitle.Text = "自动变速器模块重置学习值";
            this.lblAtStdyWelcomeTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tableLayoutPanel15
            // 
            this.tableLayoutPanel15.ColumnCount = 3;
            this.tableLayoutPanel15.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tableLayoutPanel15.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tableLayoutPanel15.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tableLayoutPanel15.Controls.Add(this.lblAtStdyWelcomeContent, 1, 0);
            this.tableLayoutPanel15.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel15.Location = new System.Drawing.Point(3, 28);
            this.tableLayoutPanel15.Name = "tableLayoutPanel15";
            this.tableLayoutPanel15.RowCount = 1;
            this.tableLayoutPanel15.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel15.Size = new System.Drawing.Size(691, 505);
            this.tableLayoutPanel15.TabIndex = 9;
            // 
            // lblAtStdyWelcomeContent
            // 
            this.lblAtStdyWelcomeContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAtStdyWelcomeContent.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblAtStdyWelcomeContent.Location = new System.Drawing.Point(210, 5);
            this.lblAtStdyWelcomeContent.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.lblAtStdyWelcomeContent.Name = "lblAtStdyWelcomeContent";
            this.lblAtStdyWelcomeContent.Size = new System.Drawing.Size(270, 495);
            this.lblAtStdyWelcomeContent.TabIndex = 3;
            this.lblAtStdyWelcomeContent.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tpAtStdyClutch
            // 
            this.tpAtStdyClutch.BackColor = System.Drawing.Color.Transparent;
            this.tpAtStdyClutch.Controls.Add(this.tableLayoutPanel5);
            this.tpAtStdyClutch.Location = new System.Drawing.Point(0, 20);
            this.tpAtStdyClutch.Name = "tpAtStdyClutch";
            this.tpAtStdyClutch.Padding = new System.Windows.Forms.Padding(3);
            this.tpAtStdyClutch.Size = new System.Drawing.Size(703, 606);
            this.tpAtStdyClutch.TabIndex = 9;
            this.tpAtStdyClutch.Text = "离合器排气";
            this.tpAtStdyClutch.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.ColumnCount = 1;
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel5.Controls.Add(this.myTableLayoutPanel261, 0, 1);
            this.tableLayoutPanel5.Controls.Add(this.myTableLayoutPanel260, 0, 0);
            this.tableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel5.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel5.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.RowCount = 2;
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 64F));
            this.tableLayoutPanel5.Size = new System.Drawing.Size(697, 600);
            this.tableLayoutPanel5.TabIndex = 0;
            // 
            // myTableLayoutPanel261
            // 
            this.myTableLayoutPanel261.BackColor = System.Drawing.SystemColors.Control;
            this.myTableLayoutPanel261.ColumnCount = 2;
            this.myTableLayoutPanel261.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel261.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel261.Controls.Add(this.btnAtStdyClutchExit, 0, 0);
            this.myTableLayoutPanel261.Controls.Add(this.btnAtStdyClutchNext, 1, 0);
            this.myTableLayoutPanel261.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel261.Location = new System.Drawing.Point(8, 544);
            this.myTableLayoutPanel261.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel261.MyShowBorder = false;
            this.myTableLayoutPanel261.Name = "myTableLayoutPanel261";
            this.myTableLayoutPanel261.RoundCornerBottom = true;
            this.myTableLayoutPanel261.RoundCornerTop = true;
            this.myTableLayoutPanel261.RowCount = 1;
            this.myTableLayoutPanel261.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel261.Size = new System.Drawing.Size(681, 48);
            this.myTableLayoutPanel261.TabIndex = 11;
            // 
            // btnAtStdyClutchExit
            // 
            this.btnAtStdyClutchExit.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnAtStdyClutchExit.FlatAppearance.BorderSize = 0;
            this.btnAtStdyClutchExit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAtStdyClutchExit.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAtStdyClutchExit.ForeColor = System.Drawing.SystemColors.Window;
            this.btnAtStdyClutchExit.ImageIndex = 0;
            this.btnAtStdyClutchExit.ImageList = this.imageListButton;
            this.btnAtStdyClutchExit.Location = new System.Drawing.Point(3, 6);
            this.btnAtStdyClutchExit.Name = "btnAtStdyClutchExit";
            this.btnAtStdyClutchExit.Size = new System.Drawing.Size(124, 35);
            this.btnAtStdyClutchExit.TabIndex = 2;
            this.btnAtStdyClutchExit.Text = "退出";
            this.btnAtStdyClutchExit.UseVisualStyleBackColor = true;
            this.btnAtStdyClutchExit.Click += new System.EventHandler(this.btnAtStdyExit_Click);
            // 
            // btnAtStdyClutchNext
            // 
            this.btnAtStdyClutchNext.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnAtStdyClutchNext.FlatAppearance.BorderSize = 0;
            this.btnAtStdyClutchNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAtStdyClutchNext.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAtStdyClutchNext.ForeColor = System.Drawing.SystemColors.Window;
            this.btnAtStdyClutchNext.ImageIndex = 0;
            this.btnAtStdyClutchNext.ImageList = this.imageListButton;
            this.btnAtStdyClutchNext.Location = new System.Drawing.Point(554, 10);
            this.btnAtStdyClutchNext.Name = "btnAtStdyClutchNext";
            this.btnAtStdyClutchNext.Size = new System.Drawing.Size(124, 35);
            this.btnAtStdyClutchNext.TabIndex = 1;
            this.btnAtStdyClutchNext.Text = "下一步";
            this.btnAtStdyClutchNext.UseVisualStyleBackColor = true;
            this.btnAtStdyClutchNext.Click += new System.EventHandler(this.btnAtStdyClutchNext_Click);
            // 
            // myTableLayoutPanel260
            // 
            this.myTableLayoutPanel260.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel260.ColumnCount = 1;
            this.myTableLayoutPanel260.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel260.Controls.Add(this.tableLayoutPanel10, 0, 1);
            this.myTableLayoutPanel260.Controls.Add(this.myTableLayoutPanel262, 0, 0);
            this.myTableLayoutPanel260.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel260.Location = new System.Drawing.Point(0, 0);
            this.myTableLayoutPanel260.Margin = new System.Windows.Forms.Padding(0);
            this.myTableLayoutPanel260.MyShowBorder = true;
            this.myTableLayoutPanel260.Name = "myTableLayoutPanel260";
            this.myTableLayoutPanel260.RoundCornerBottom = true;
            this.myTableLayoutPanel260.RoundCornerTop = true;
            this.myTableLayoutPanel260.RowCount = 2;
            this.myTableLayoutPanel260.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel260.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel260.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel260.Size = new System.Drawing.Size(697, 536);
            this.myTableLayoutPanel260.TabIndex = 10;
            // 
            // tableLayoutPanel10
            // 
            this.tableLayoutPanel10.ColumnCount = 3;
            this.tableLayoutPanel10.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tableLayoutPanel10.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tableLayoutPanel10.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel10.Controls.Add(this.lblAtStdyClutchExcContent, 1, 0);
            this.tableLayoutPanel10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel10.Location = new System.Drawing.Point(3, 28);
            this.tableLayoutPanel10.Name = "tableLayoutPanel10";
            this.tableLayoutPanel10.RowCount = 1;
            this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel10.Size = new System.Drawing.Size(691, 505);
            this.tableLayoutPanel10.TabIndex = 2;
            // 
            // lblAtStdyClutchExcContent
            // 
            this.lblAtStdyClutchExcContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAtStdyClutchExcContent.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblAtStdyClutchExcContent.Location = new System.Drawing.Point(279, 5);
            this.lblAtStdyClutchExcContent.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.lblAtStdyClutchExcContent.Name = "lblAtStdyClutchExcContent";
            this.lblAtStdyClutchExcContent.Size = new System.Drawing.Size(270, 495);
            this.lblAtStdyClutchExcContent.TabIndex = 0;
            this.lblAtStdyClutchExcContent.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // myTableLayoutPanel262
            // 
            this.myTableLayoutPanel262.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.myTableLayoutPanel262.ColumnCount = 1;
            this.myTableLayoutPanel262.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel262.Controls.Add(this.lblAtStdyClutchTitle, 0, 0);
            this.myTableLayoutPanel262.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel262.Location = new System.Drawing.Point(0, 0);
            this.myTableLayoutPanel262.Margin = new System.Windows.Forms.Padding(0);
            this.myTableLayoutPanel262.MyShowBorder = false;
            this.myTableLayoutPanel262.Name = "myTableLayoutPanel262";
            this.myTableLayoutPanel262.RoundCornerBottom = false;
            this.myTableLayoutPanel262.RoundCornerTop = true;
            this.myTableLayoutPanel262.RowCount = 1;
            this.myTableLayoutPanel262.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel262.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel262.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel262.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel262.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel262.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel262.Size = new System.Drawing.Size(697, 25);
            this.myTableLayoutPanel262.TabIndex = 1;
            // 
            // lblAtStdyClutchTitle
            // 
            this.lblAtStdyClutchTitle.AutoSize = true;
            this.lblAtStdyClutchTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblAtStdyClutchTitle.ForeColor = System.Drawing.Color.White;
            this.lblAtStdyClutchTitle.Location = new System.Drawing.Point(3, 1);
            this.lblAtStdyClutchTitle.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.lblAtStdyClutchTitle.Name = "lblAtStdyClutchTitle";
            this.lblAtStdyClutchTitle.Size = new System.Drawing.Size(201, 20);
            this.lblAtStdyClutchTitle.TabIndex = 2;
            this.lblAtStdyClutchTitle.Text = "自动变速器模块重置学习值";
            this.lblAtStdyClutchTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tpAtStdyAcmltor
            // 
            this.tpAtStdyAcmltor.BackColor = System.Drawing.Color.Transparent;
            this.tpAtStdyAcmltor.Controls.Add(this.tableLayoutPanel6);
            this.tpAtStdyAcmltor.Location = new System.Drawing.Point(0, 20);
            this.tpAtStdyAcmltor.Name = "tpAtStdyAcmltor";
            this.tpAtStdyAcmltor.Padding = new System.Windows.Forms.Padding(3);
            this.tpAtStdyAcmltor.Size = new System.Drawing.Size(703, 606);
            this.tpAtStdyAcmltor.TabIndex = 10;
            this.tpAtStdyAcmltor.Text = "蓄能器泄压";
            this.tpAtStdyAcmltor.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel6
            // 
            this.tableLayoutPanel6.ColumnCount = 1;
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel6.Controls.Add(this.myTableLayoutPanel264, 0, 1);
            this.tableLayoutPanel6.Controls.Add(this.myTableLayoutPanel263, 0, 0);
            this.tableLayoutPanel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel6.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel6.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            this.tableLayoutPanel6.RowCount = 2;
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 64F));
            this.tableLayoutPanel6.Size = new System.Drawing.Size(697, 600);
            this.tableLayoutPanel6.TabIndex = 1;
            // 
            // myTableLayoutPanel264
            // 
            this.myTableLayoutPanel264.BackColor = System.Drawing.SystemColors.Control;
            this.myTableLayoutPanel264.ColumnCount = 2;
            this.myTableLayoutPanel264.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel264.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel264.Controls.Add(this.btnAtStdyAcmltorExit, 0, 0);
            this.myTableLayoutPanel264.Controls.Add(this.btnAtStdyAcmltorNext, 1, 0);
            this.myTableLayoutPanel264.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel264.Location = new System.Drawing.Point(8, 544);
            this.myTableLayoutPanel264.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel264.MyShowBorder = false;
            this.myTableLayoutPanel264.Name = "myTableLayoutPanel264";
            this.myTableLayoutPanel264.RoundCornerBottom = true;
            this.myTableLayoutPanel264.RoundCornerTop = true;
            this.myTableLayoutPanel264.RowCount = 1;
            this.myTableLayoutPanel264.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel264.Size = new System.Drawing.Size(681, 48);
            this.myTableLayoutPanel264.TabIndex = 11;
            // 
            // btnAtStdyAcmltorExit
            // 
            this.btnAtStdyAcmltorExit.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnAtStdyAcmltorExit.FlatAppearance.BorderSize = 0;
            this.btnAtStdyAcmltorExit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAtStdyAcmltorExit.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAtStdyAcmltorExit.ForeColor = System.Drawing.SystemColors.Window;
            this.btnAtStdyAcmltorExit.ImageIndex = 0;
            this.btnAtStdyAcmltorExit.ImageList = this.imageListButton;
            this.btnAtStdyAcmltorExit.Location = new System.Drawing.Point(3, 6);
            this.btnAtStdyAcmltorExit.Name = "btnAtStdyAcmltorExit";
            this.btnAtStdyAcmltorExit.Size = new System.Drawing.Size(124, 35);
            this.btnAtStdyAcmltorExit.TabIndex = 2;
            this.btnAtStdyAcmltorExit.Text = "退出";
            this.btnAtStdyAcmltorExit.UseVisualStyleBackColor = true;
            this.btnAtStdyAcmltorExit.Click += new System.EventHandler(this.btnAtStdyExit_Click);
            // 
            // btnAtStdyAcmltorNext
            // 
            this.btnAtStdyAcmltorNext.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnAtStdyAcmltorNext.FlatAppearance.BorderSize = 0;
            this.btnAtStdyAcmltorNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAtStdyAcmltorNext.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAtStdyAcmltorNext.ForeColor = System.Drawing.SystemColors.Window;
            this.btnAtStdyAcmltorNext.ImageIndex = 0;
            this.btnAtStdyAcmltorNext.ImageList = this.imageListButton;
            this.btnAtStdyAcmltorNext.Location = new System.Drawing.Point(554, 10);
            this.btnAtStdyAcmltorNext.Name = "btnAtStdyAcmltorNext";
            this.btnAtStdyAcmltorNext.Size = new System.Drawing.Size(124, 35);
            this.btnAtStdyAcmltorNext.TabIndex = 1;
            this.btnAtStdyAcmltorNext.Text = "下一步";
            this.btnAtStdyAcmltorNext.UseVisualStyleBackColor = true;
            this.btnAtStdyAcmltorNext.Click += new System.EventHandler(this.btnAtStdyAcmltorNext_Click);
            // 
            // myTableLayoutPanel263
            // 
            this.myTableLayoutPanel263.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel263.ColumnCount = 1;
            this.myTableLayoutPanel263.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel263.Controls.Add(this.tableLayoutPanel11, 0, 1);
            this.myTableLayoutPanel263.Controls.Add(this.myTableLayoutPanel265, 0, 0);
            this.myTableLayoutPanel263.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel263.Location = new System.Drawing.Point(0, 0);
            this.myTableLayoutPanel263.Margin = new System.Windows.Forms.Padding(0);
            this.myTableLayoutPanel263.MyShowBorder = true;
            this.myTableLayoutPanel263.Name = "myTableLayoutPanel263";
            this.myTableLayoutPanel263.RoundCornerBottom = true;
            this.myTableLayoutPanel263.RoundCornerTop = true;
            this.myTableLayoutPanel263.RowCount = 2;
            this.myTableLayoutPanel263.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel263.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel263.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel263.Size = new System.Drawing.Size(697, 536);
            this.myTableLayoutPanel263.TabIndex = 10;
            // 
            // tableLayoutPanel11
            // 
            this.tableLayoutPanel11.ColumnCount = 3;
            this.tableLayoutPanel11.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tableLayoutPanel11.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tableLayoutPanel11.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel11.Controls.Add(this.lblAtStdyAcmltorContent, 1, 0);
            this.tableLayoutPanel11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel11.Location = new System.Drawing.Point(3, 28);
            this.tableLayoutPanel11.Name = "tableLayoutPanel11";
            this.tableLayoutPanel11.RowCount = 1;
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel11.Size = new System.Drawing.Size(691, 505);
            this.tableLayoutPanel11.TabIndex = 2;
            // 
            // lblAtStdyAcmltorContent
            // 
            this.lblAtStdyAcmltorContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAtStdyAcmltorContent.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblAtStdyAcmltorContent.Location = new System.Drawing.Point(279, 5);
            this.lblAtStdyAcmltorContent.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.lblAtStdyAcmltorContent.Name = "lblAtStdyAcmltorContent";
            this.lblAtStdyAcmltorContent.Size = new System.Drawing.Size(270, 495);
            this.lblAtStdyAcmltorContent.TabIndex = 0;
            this.lblAtStdyAcmltorContent.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // myTableLayoutPanel265
            // 
            this.myTableLayoutPanel265.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.myTableLayoutPanel265.ColumnCount = 1;
            this.myTableLayoutPanel265.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel265.Controls.Add(this.lblAtStdyAcmltorTitle, 0, 0);
            this.myTableLayoutPanel265.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel265.Location = new System.Drawing.Point(0, 0);
            this.myTableLayoutPanel265.Margin = new System.Windows.Forms.Padding(0);
            this.myTableLayoutPanel265.MyShowBorder = false;
            this.myTableLayoutPanel265.Name = "myTableLayoutPanel265";
            this.myTableLayoutPanel265.RoundCornerBottom = false;
            this.myTableLayoutPanel265.RoundCornerTop = true;
            this.myTableLayoutPanel265.RowCount = 1;
            this.myTableLayoutPanel265.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel265.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel265.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel265.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel265.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel265.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel265.Size = new System.Drawing.Size(697, 25);
            this.myTableLayoutPanel265.TabIndex = 1;
            // 
            // lblAtStdyAcmltorTitle
            // 
            this.lblAtStdyAcmltorTitle.AutoSize = true;
            this.lblAtStdyAcmltorTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
        }
    }
}
