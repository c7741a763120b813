/*
 * Sets fonts, sizes, table grids and texts for the page's tables, labels, buttons and wizard tab
 * pages, hooks the one-second timer tick, then resumes layout on each container.
 */
using DevExpress.XtraEditors;
using GALBERA.VDS.Bussiness.Active;
using GALBERA.VDS.Near;
using GALBERA.VDS.Near.Commands;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VDL;
using VDS.Common;
using VDS.Common.Forms;
using VDS.Common.NLogII;
using VDS.Common.Tools;
using VDS.LogComponent;
using VDS.TS;
using VDS.Terminal;

namespace VDS.Pages
{
	public partial class RemoteMatchPage : BaseUserControl
	{


		#region 设计器变量

		/// <summary>
		/// Every control used here is dereferenced, so they must already exist; the closing
		/// ResumeLayout(false) calls apply the queued layout without forcing an immediate pass.
		/// </summary>
		private void InitializeComponentPart5()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RemoteMatchPage));
			this.vdsButton5.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.vdsButton5.ImageIndex = 0;
			this.vdsButton5.ImageList = this.imageListButton;
			this.vdsButton5.Location = new System.Drawing.Point(64, 0);
			this.vdsButton5.Margin = new System.Windows.Forms.Padding(0);
			this.vdsButton5.Name = "vdsButton5";
			this.vdsButton5.Size = new System.Drawing.Size(124, 35);
			this.vdsButton5.TabIndex = 4;
			this.vdsButton5.Text = "读取";
			this.vdsButton5.UseVisualStyleBackColor = true;
			// 
			// myTable1
			// 
			this.myTable1.AutoScroll = true;
			this.myTable1.AutoSize = true;
			this.myTable1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
			this.myTable1.ColumnCount = 5;
			this.myTable1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
			this.myTable1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
			this.myTable1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
			this.myTable1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
			this.myTable1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
			this.myTable1.Dock = DockStyle.Fill;
			this.myTable1.ExcessContextDisplay = VDS.Ctrls.ExcessContextDisplay.Hide;
			this.myTable1.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.myTable1.LastMultiIndex = -1;
			this.myTable1.Location = new System.Drawing.Point(0, 25);
			this.myTable1.Margin = new System.Windows.Forms.Padding(0);
			this.myTable1.MultiSelectEnable = false;
			this.myTable1.MyBackColorEvenRow = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(230)))), ((int)(((byte)(177)))));
			this.myTable1.MyBackColorHeader = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
			this.myTable1.MyBackColorOddRow = System.Drawing.Color.White;
			this.myTable1.MyBackColorSelected = System.Drawing.Color.FromArgb(((int)(((byte)(133)))), ((int)(((byte)(121)))), ((int)(((byte)(21)))));
			this.myTable1.MyRowHeight = 25;
			this.myTable1.MyShowBorder = false;
			this.myTable1.MyShowHeader = false;
			this.myTable1.MyShowSeperator = true;
			this.myTable1.Name = "myTable1";
			this.myTable1.RoundCornerBottom = true;
			this.myTable1.RoundCornerTop = false;
			this.myTable1.RowCount = 11;
			this.myTable1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.myTable1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.myTable1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.myTable1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.myTable1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.myTable1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.myTable1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.myTable1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.myTable1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.myTable1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.myTable1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.myTable1.SelectedIndex = -1;
			this.myTable1.SelectedIndexs = ((System.Collections.Generic.List<int>)(resources.GetObject("myTable1.SelectedIndexs")));
			this.myTable1.SelectEnable = false;
			this.myTable1.Size = new System.Drawing.Size(694, 263);
			this.myTable1.TabIndex = 1;
			// 
			// myTable2
			// 
			this.myTable2.AutoScroll = true;
			this.myTable2.AutoSize = true;
			this.myTable2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
			this.myTable2.ColumnCount = 5;
			this.myTable2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
			this.myTable2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
			this.myTable2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
			this.myTable2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
			this.myTable2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
			this.myTable2.Controls.Add(this.label1, 1, 0);
			this.myTable2.Controls.Add(this.label2, 0, 0);
			this.myTable2.Controls.Add(this.label3, 2, 0);
			this.myTable2.Controls.Add(this.label4, 3, 0);
			this.myTable2.Controls.Add(this.label5, 4, 0);
			this.myTable2.Dock = DockStyle.Fill;
			this.myTable2.ExcessContextDisplay = VDS.Ctrls.ExcessContextDisplay.Hide;
			this.myTable2.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.myTable2.LastMultiIndex = -1;
			this.myTable2.Location = new System.Drawing.Point(0, 0);
			this.myTable2.Margin = new System.Windows.Forms.Padding(0);
			this.myTable2.MultiSelectEnable = false;
			this.myTable2.MyBackColorEvenRow = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(230)))), ((int)(((byte)(177)))));
			this.myTable2.MyBackColorHeader = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
			this.myTable2.MyBackColorOddRow = System.Drawing.Color.White;
			this.myTable2.MyBackColorSelected = System.Drawing.Color.FromArgb(((int)(((byte)(133)))), ((int)(((byte)(121)))), ((int)(((byte)(21)))));
			this.myTable2.MyRowHeight = 25;
			this.myTable2.MyShowBorder = true;
			this.myTable2.MyShowHeader = true;
			this.myTable2.MyShowSeperator = true;
			this.myTable2.Name = "myTable2";
			this.myTable2.RoundCornerBottom = false;
			this.myTable2.RoundCornerTop = true;
			this.myTable2.RowCount = 1;
			this.myTable2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.myTable2.SelectedIndex = -1;
			this.myTable2.SelectedIndexs = ((System.Collections.Generic.List<int>)(resources.GetObject("myTable2.SelectedIndexs")));
			this.myTable2.SelectEnable = false;
			this.myTable2.Size = new System.Drawing.Size(694, 25);
			this.myTable2.TabIndex = 2;
			// 
			// label1
			// 
			this.label1.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.label1.AutoSize = true;
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.label1.ForeColor = System.Drawing.Color.White;
			this.label1.Location = new System.Drawing.Point(207, 6);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(0, 12);
			this.label1.TabIndex = 1;
			this.label1.Visible = false;
			// 
			// label2
			// 
			this.label2.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.label2.AutoSize = true;
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.label2.ForeColor = System.Drawing.Color.White;
			this.label2.Location = new System.Drawing.Point(69, 6);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(0, 12);
			this.label2.TabIndex = 0;
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.label2.Visible = false;
			// 
			// label3
			// 
			this.label3.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.label3.AutoSize = true;
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.label3.ForeColor = System.Drawing.Color.White;
			this.label3.Location = new System.Drawing.Point(345, 6);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(0, 12);
			this.label3.TabIndex = 2;
			this.label3.Visible = false;
			// 
			// label4
			// 
			this.label4.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.label4.AutoSize = true;
			this.label4.BackColor = System.Drawing.Color.Transparent;
			this.label4.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.label4.ForeColor = System.Drawing.Color.White;
			this.label4.Location = new System.Drawing.Point(483, 6);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(0, 12);
			this.label4.TabIndex = 3;
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.label4.Visible = false;
			// 
			// label5
			// 
			this.label5.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.label5.AutoSize = true;
			this.label5.BackColor = System.Drawing.Color.Transparent;
			this.label5.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.label5.ForeColor = System.Drawing.Color.White;
			this.label5.Location = new System.Drawing.Point(623, 6);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(0, 12);
			this.label5.TabIndex = 4;
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.label5.Visible = false;
			// 
			// tabPage2
			// 
			this.tabPage2.BackColor = System.Drawing.Color.Transparent;
			this.tabPage2.Controls.Add(this.myTableLayoutPanel10);
			this.tabPage2.Location = new System.Drawing.Point(0, 19);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage2.Size = new System.Drawing.Size(700, 344);
			this.tabPage2.TabIndex = 4;
			this.tabPage2.Text = "添加开始";
			this.tabPage2.UseVisualStyleBackColor = true;
			// 
			// myTableLayoutPanel10
			// 
			this.myTableLayoutPanel10.BackColor = System.Drawing.SystemColors.Control;
			this.myTableLayoutPanel10.ColumnCount = 1;
			this.myTableLayoutPanel10.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.myTableLayoutPanel10.Controls.Add(this.myTableLayoutPanel11, 0, 2);
			this.myTableLayoutPanel10.Controls.Add(this.myTableLayoutPanel12, 0, 0);
			this.myTableLayoutPanel10.Controls.Add(this.label7, 0, 1);
			this.myTableLayoutPanel10.Dock = System.Windows.Forms.DockStyle.Fill;
			this.myTableLayoutPanel10.Location = new System.Drawing.Point(3, 3);
			this.myTableLayoutPanel10.Margin = new System.Windows.Forms.Padding(8);
			this.myTableLayoutPanel10.MyShowBorder = true;
			this.myTableLayoutPanel10.Name = "myTableLayoutPanel10";
			this.myTableLayoutPanel10.RoundCornerBottom = true;
			this.myTableLayoutPanel10.RoundCornerTop = true;
			this.myTableLayoutPanel10.RowCount = 3;
			this.myTableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.myTableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.myTableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 52F));
			this.myTableLayoutPanel10.Size = new System.Drawing.Size(694, 338);
			this.myTableLayoutPanel10.TabIndex = 8;
			// 
			// myTableLayoutPanel11
			// 
			this.myTableLayoutPanel11.BackColor = System.Drawing.SystemColors.Control;
			this.myTableLayoutPanel11.ColumnCount = 2;
			this.myTableLayoutPanel11.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.myTableLayoutPanel11.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.myTableLayoutPanel11.Controls.Add(this.vdsButton6, 0, 0);
			this.myTableLayoutPanel11.Controls.Add(this.vdsButton7, 1, 0);
			this.myTableLayoutPanel11.Dock = System.Windows.Forms.DockStyle.Fill;
			this.myTableLayoutPanel11.Location = new System.Drawing.Point(5, 291);
			this.myTableLayoutPanel11.Margin = new System.Windows.Forms.Padding(5);
			this.myTableLayoutPanel11.MyShowBorder = false;
			this.myTableLayoutPanel11.Name = "myTableLayoutPanel11";
			this.myTableLayoutPanel11.RoundCornerBottom = true;
			this.myTableLayoutPanel11.RoundCornerTop = true;
			this.myTableLayoutPanel11.RowCount = 1;
			this.myTableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.myTableLayoutPanel11.Size = new System.Drawing.Size(684, 42);
			this.myTableLayoutPanel11.TabIndex = 6;
			// 
			// vdsButton6
			// 
			this.vdsButton6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.vdsButton6.FlatAppearance.BorderSize = 0;
			this.vdsButton6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.vdsButton6.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.vdsButton6.ForeColor = System.Drawing.SystemColors.Window;
			this.vdsButton6.ImageIndex = 0;
			this.vdsButton6.ImageList = this.imageListButton;
			this.vdsButton6.Location = new System.Drawing.Point(3, 4);
			this.vdsButton6.Name = "vdsButton6";
			this.vdsButton6.Size = new System.Drawing.Size(124, 35);
			this.vdsButton6.TabIndex = 2;
			this.vdsButton6.Text = "退出";
			this.vdsButton6.UseVisualStyleBackColor = true;
			// 
			// vdsButton7
			// 
			this.vdsButton7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.vdsButton7.FlatAppearance.BorderSize = 0;
			this.vdsButton7.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.vdsButton7.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.vdsButton7.ForeColor = System.Drawing.SystemColors.Window;
			this.vdsButton7.ImageIndex = 0;
			this.vdsButton7.ImageList = this.imageListButton;
			this.vdsButton7.Location = new System.Drawing.Point(557, 4);
			this.vdsButton7.Name = "vdsButton7";
			this.vdsButton7.Size = new System.Drawing.Size(124, 35);
			this.vdsButton7.TabIndex = 1;
			this.vdsButton7.Text = "下一步";
			this.vdsButton7.UseVisualStyleBackColor = true;
			// 
			// myTableLayoutPanel12
			// 
			this.myTableLayoutPanel12.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
			this.myTableLayoutPanel12.ColumnCount = 1;
			this.myTableLayoutPanel12.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
			this.myTableLayoutPanel12.Controls.Add(this.label6, 0, 0);
			this.myTableLayoutPanel12.Dock = System.Windows.Forms.DockStyle.Fill;
			this.myTableLayoutPanel12.Location = new System.Drawing.Point(0, 0);
			this.myTableLayoutPanel12.Margin = new System.Windows.Forms.Padding(0);
			this.myTableLayoutPanel12.MyShowBorder = false;
			this.myTableLayoutPanel12.Name = "myTableLayoutPanel12";
			this.myTableLayoutPanel12.RoundCornerBottom = false;
			this.myTableLayoutPanel12.RoundCornerTop = true;
			this.myTableLayoutPanel12.RowCount = 1;
			this.myTableLayoutPanel12.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.myTableLayoutPanel12.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.myTableLayoutPanel12.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.myTableLayoutPanel12.Size = new System.Drawing.Size(694, 25);
			this.myTableLayoutPanel12.TabIndex = 1;
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.label6.ForeColor = System.Drawing.Color.White;
			this.label6.Location = new System.Drawing.Point(3, 1);
			this.label6.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(688, 24);
			this.label6.TabIndex = 2;
			this.label6.Text = "添加遥控器";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label7
			// 
			this.label7.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.label7.Location = new System.Drawing.Point(75, 42);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(543, 227);
			this.label7.TabIndex = 2;
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// tabPage3
			// 
			this.tabPage3.BackColor = System.Drawing.Color.Transparent;
			this.tabPage3.Controls.Add(this.myTableLayoutPanel13);
			this.tabPage3.Location = new System.Drawing.Point(0, 19);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage3.Size = new System.Drawing.Size(700, 344);
			this.tabPage3.TabIndex = 6;
			this.tabPage3.Text = "添加输入条形码";
			this.tabPage3.UseVisualStyleBackColor = true;
			// 
			// myTableLayoutPanel13
			// 
			this.myTableLayoutPanel13.BackColor = System.Drawing.SystemColors.Control;
			this.myTableLayoutPanel13.ColumnCount = 1;
			this.myTableLayoutPanel13.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.myTableLayoutPanel13.Controls.Add(this.myTableLayoutPanel14, 0, 2);
			this.myTableLayoutPanel13.Controls.Add(this.myTableLayoutPanel15, 0, 0);
			this.myTableLayoutPanel13.Controls.Add(this.tableLayoutPanel3, 0, 1);
			this.myTableLayoutPanel13.Dock = System.Windows.Forms.DockStyle.Fill;
			this.myTableLayoutPanel13.Location = new System.Drawing.Point(3, 3);
			this.myTableLayoutPanel13.Margin = new System.Windows.Forms.Padding(8);
			this.myTableLayoutPanel13.MyShowBorder = true;
			this.myTableLayoutPanel13.Name = "myTableLayoutPanel13";
			this.myTableLayoutPanel13.RoundCornerBottom = true;
			this.myTableLayoutPanel13.RoundCornerTop = true;
			this.myTableLayoutPanel13.RowCount = 3;
			this.myTableLayoutPanel13.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.myTableLayoutPanel13.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.myTableLayoutPanel13.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 52F));
			this.myTableLayoutPanel13.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.myTableLayoutPanel13.Size = new System.Drawing.Size(694, 338);
			this.myTableLayoutPanel13.TabIndex = 8;
			// 
			// myTableLayoutPanel14
			// 
			this.myTableLayoutPanel14.BackColor = System.Drawing.SystemColors.Control;
			this.myTableLayoutPanel14.ColumnCount = 2;
			this.myTableLayoutPanel14.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.myTableLayoutPanel14.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.myTableLayoutPanel14.Controls.Add(this.vdsButton8, 0, 0);
			this.myTableLayoutPanel14.Controls.Add(this.vdsButton9, 1, 0);
			this.myTableLayoutPanel14.Dock = System.Windows.Forms.DockStyle.Fill;
			this.myTableLayoutPanel14.Location = new System.Drawing.Point(5, 291);
			this.myTableLayoutPanel14.Margin = new System.Windows.Forms.Padding(5);
			this.myTableLayoutPanel14.MyShowBorder = false;
			this.myTableLayoutPanel14.Name = "myTableLayoutPanel14";
			this.myTableLayoutPanel14.RoundCornerBottom = true;
			this.myTableLayoutPanel14.RoundCornerTop = true;
			this.myTableLayoutPanel14.RowCount = 1;
			this.myTableLayoutPanel14.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.myTableLayoutPanel14.Size = new System.Drawing.Size(684, 42);
			this.myTableLayoutPanel14.TabIndex = 6;
			// 
			// vdsButton8
			// 
			this.vdsButton8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.vdsButton8.FlatAppearance.BorderSize = 0;
			this.vdsButton8.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.vdsButton8.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.vdsButton8.ForeColor = System.Drawing.SystemColors.Window;
			this.vdsButton8.ImageIndex = 0;
			this.vdsButton8.ImageList = this.imageListButton;
			this.vdsButton8.Location = new System.Drawing.Point(3, 4);
			this.vdsButton8.Name = "vdsButton8";
			this.vdsButton8.Size = new System.Drawing.Size(124, 35);
			this.vdsButton8.TabIndex = 2;
			this.vdsButton8.Text = "退出";
			this.vdsButton8.UseVisualStyleBackColor = true;
			// 
			// vdsButton9
			// 
			this.vdsButton9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.vdsButton9.FlatAppearance.BorderSize = 0;
			this.vdsButton9.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.vdsButton9.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.vdsButton9.ForeColor = System.Drawing.SystemColors.Window;
			this.vdsButton9.ImageIndex = 0;
			this.vdsButton9.ImageList = this.imageListButton;
			this.vdsButton9.Location = new System.Drawing.Point(557, 4);
			this.vdsButton9.Name = "vdsButton9";
			this.vdsButton9.Size = new System.Drawing.Size(124, 35);
			this.vdsButton9.TabIndex = 1;
			this.vdsButton9.Text = "下一步";
			this.vdsButton9.UseVisualStyleBackColor = true;
			// 
			// myTableLayoutPanel15
			// 
			this.myTableLayoutPanel15.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
			this.myTableLayoutPanel15.ColumnCount = 1;
			this.myTableLayoutPanel15.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
			this.myTableLayoutPanel15.Controls.Add(this.label8, 0, 0);
			this.myTableLayoutPanel15.Dock = System.Windows.Forms.DockStyle.Fill;
			this.myTableLayoutPanel15.Location = new System.Drawing.Point(0, 0);
			this.myTableLayoutPanel15.Margin = new System.Windows.Forms.Padding(0);
			this.myTableLayoutPanel15.MyShowBorder = false;
			this.myTableLayoutPanel15.Name = "myTableLayoutPanel15";
			this.myTableLayoutPanel15.RoundCornerBottom = false;
			this.myTableLayoutPanel15.RoundCornerTop = true;
			this.myTableLayoutPanel15.RowCount = 1;
			this.myTableLayoutPanel15.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.myTableLayoutPanel15.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.myTableLayoutPanel15.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.myTableLayoutPanel15.Size = new System.Drawing.Size(694, 25);
			this.myTableLayoutPanel15.TabIndex = 1;
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.label8.ForeColor = System.Drawing.Color.White;
			this.label8.Location = new System.Drawing.Point(3, 1);
			this.label8.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(688, 24);
			this.label8.TabIndex = 2;
			this.label8.Text = "添加遥控器";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tableLayoutPanel3
			// 
			this.tableLayoutPanel3.ColumnCount = 1;
			this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel3.Controls.Add(this.tableLayoutPanel4, 0, 1);
			this.tableLayoutPanel3.Controls.Add(this.label11, 0, 0);
			this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel3.Location = new System.Drawing.Point(3, 28);
			this.tableLayoutPanel3.Name = "tableLayoutPanel3";
			this.tableLayoutPanel3.RowCount = 2;
			this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 40F));
			this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 60F));
			this.tableLayoutPanel3.Size = new System.Drawing.Size(688, 255);
			this.tableLayoutPanel3.TabIndex = 7;
			// 
			// tableLayoutPanel4
			// 
			this.tableLayoutPanel4.ColumnCount = 2;
			this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
			this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
			this.tableLayoutPanel4.Controls.Add(this.textBox1, 1, 0);
			this.tableLayoutPanel4.Controls.Add(this.textBox2, 1, 1);
			this.tableLayoutPanel4.Controls.Add(this.label9, 0, 0);
			this.tableLayoutPanel4.Controls.Add(this.label10, 0, 1);
			this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel4.Location = new System.Drawing.Point(3, 105);
			this.tableLayoutPanel4.Name = "tableLayoutPanel4";
			this.tableLayoutPanel4.RowCount = 3;
			this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
			this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
			this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel4.Size = new System.Drawing.Size(682, 147);
			this.tableLayoutPanel4.TabIndex = 0;
			// 
			// textBox1
			// 
			this.textBox1.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.textBox1.Location = new System.Drawing.Point(275, 7);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(230, 21);
			this.textBox1.TabIndex = 0;
			// 
			// textBox2
			// 
			this.textBox2.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.textBox2.Location = new System.Drawing.Point(275, 42);
			this.textBox2.Name = "textBox2";
			this.textBox2.Size = new System.Drawing.Size(230, 21);
			this.textBox2.TabIndex = 1;
			// 
			// label9
			// 
			this.label9.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(144, 11);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(125, 12);
			this.label9.TabIndex = 2;
			this.label9.Text = "请输入第一串条形码：";
			// 
			// label10
			// 
			this.label10.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(144, 46);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(125, 12);
			this.label10.TabIndex = 3;
			this.label10.Text = "请输入第二串条形码：";
			// 
			// label11
			// 
			this.label11.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label11.Location = new System.Drawing.Point(3, 0);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(682, 102);
			this.label11.TabIndex = 1;
			this.label11.Text = "当前遥控器将被添加到slot XX中，每个遥控器都带有两个条形码标签，这些内容将被要求输入到界面中。";
			this.label11.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// tabPage4
			// 
			this.tabPage4.BackColor = System.Drawing.Color.Transparent;
			this.tabPage4.Controls.Add(this.myTableLayoutPanel16);
			this.tabPage4.Location = new System.Drawing.Point(0, 19);
			this.tabPage4.Name = "tabPage4";
			this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage4.Size = new System.Drawing.Size(700, 344);
			this.tabPage4.TabIndex = 5;
			this.tabPage4.Text = "提示";
			this.tabPage4.UseVisualStyleBackColor = true;
			// 
			// myTableLayoutPanel16
			// 
			this.myTableLayoutPanel16.BackColor = System.Drawing.SystemColors.Control;
			this.myTableLayoutPanel16.ColumnCount = 1;
			this.myTableLayoutPanel16.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.myTableLayoutPanel16.Controls.Add(this.myTableLayoutPanel17, 0, 2);
			this.myTableLayoutPanel16.Controls.Add(this.myTableLayoutPanel18, 0, 0);
			this.myTableLayoutPanel16.Controls.Add(this.label13, 0, 1);
			this.myTableLayoutPanel16.Dock = System.Windows.Forms.DockStyle.Fill;
			this.myTableLayoutPanel16.Location = new System.Drawing.Point(3, 3);
			this.myTableLayoutPanel16.Margin = new System.Windows.Forms.Padding(8);
			this.myTableLayoutPanel16.MyShowBorder = true;
			this.myTableLayoutPanel16.Name = "myTableLayoutPanel16";
			this.myTableLayoutPanel16.RoundCornerBottom = true;
			this.myTableLayoutPanel16.RoundCornerTop = true;
			this.myTableLayoutPanel16.RowCount = 3;
			this.myTableLayoutPanel16.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.myTableLayoutPanel16.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.myTableLayoutPanel16.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 52F));
			this.myTableLayoutPanel16.Size = new System.Drawing.Size(694, 338);
			this.myTableLayoutPanel16.TabIndex = 8;
			// 
			// myTableLayoutPanel17
			// 
			this.myTableLayoutPanel17.BackColor = System.Drawing.SystemColors.Control;
			this.myTableLayoutPanel17.ColumnCount = 1;
			this.myTableLayoutPanel17.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.myTableLayoutPanel17.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.myTableLayoutPanel17.Controls.Add(this.vdsButton10, 0, 0);
			this.myTableLayoutPanel17.Dock = System.Windows.Forms.DockStyle.Fill;
			this.myTableLayoutPanel17.Location = new System.Drawing.Point(5, 291);
			this.myTableLayoutPanel17.Margin = new System.Windows.Forms.Padding(5);
			this.myTableLayoutPanel17.MyShowBorder = false;
			this.myTableLayoutPanel17.Name = "myTableLayoutPanel17";
			this.myTableLayoutPanel17.RoundCornerBottom = true;
			this.myTableLayoutPanel17.RoundCornerTop = true;
			this.myTableLayoutPanel17.RowCount = 1;
			this.myTableLayoutPanel17.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.myTableLayoutPanel17.Size = new System.Drawing.Size(684, 42);
			this.myTableLayoutPanel17.TabIndex = 6;
			// 
			// vdsButton10
			// 
			this.vdsButton10.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.vdsButton10.FlatAppearance.BorderSize = 0;
			this.vdsButton10.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.vdsButton10.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.vdsButton10.ForeColor = System.Drawing.SystemColors.Window;
			this.vdsButton10.ImageIndex = 0;
			this.vdsButton10.ImageList = this.imageListButton;
			this.vdsButton10.Location = new System.Drawing.Point(557, 4);
			this.vdsButton10.Name = "vdsButton10";
			this.vdsButton10.Size = new System.Drawing.Size(124, 35);
			this.vdsButton10.TabIndex = 2;
			this.vdsButton10.Text = "完成";
			this.vdsButton10.UseVisualStyleBackColor = true;
			// 
			// myTableLayoutPanel18
			// 
			this.myTableLayoutPanel18.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
			this.myTableLayoutPanel18.ColumnCount = 1;
			this.myTableLayoutPanel18.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
			this.myTableLayoutPanel18.Controls.Add(this.label12, 0, 0);
			this.myTableLayoutPanel18.Dock = System.Windows.Forms.DockStyle.Fill;
			this.myTableLayoutPanel18.Location = new System.Drawing.Point(0, 0);
			this.myTableLayoutPanel18.Margin = new System.Windows.Forms.Padding(0);
			this.myTableLayoutPanel18.MyShowBorder = false;
			this.myTableLayoutPanel18.Name = "myTableLayoutPanel18";
			this.myTableLayoutPanel18.RoundCornerBottom = false;
			this.myTableLayoutPanel18.RoundCornerTop = true;
			this.myTableLayoutPanel18.RowCount = 1;
			this.myTableLayoutPanel18.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.myTableLayoutPanel18.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.myTableLayoutPanel18.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.myTableLayoutPanel18.Size = new System.Drawing.Size(694, 25);
			this.myTableLayoutPanel18.TabIndex = 1;
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.label12.ForeColor = System.Drawing.Color.White;
			this.label12.Location = new System.Drawing.Point(3, 1);
			this.label12.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(688, 24);
			this.label12.TabIndex = 2;
			this.label12.Text = "添加遥控器";
			this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label13
			// 
			this.label13.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.label13.Location = new System.Drawing.Point(75, 42);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(543, 227);
			this.label13.TabIndex = 2;
			this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// timeTestDown
			// 
			this.timeTestDown.Interval = 1000;
			this.timeTestDown.Tick += new System.EventHandler(this.timeTestDown_Tick);
			// 
			// RemoteMatchPage
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.myTCRemote);
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "RemoteMatchPage";
			this.Size = new System.Drawing.Size(700, 363);
			this.myTCRemote.ResumeLayout(false);
			this.tpRemoteReader.ResumeLayout(false);
			this.myTableLayoutPanel1.ResumeLayout(false);
			this.myTableLayoutPanel1.PerformLayout();
			this.flowLayoutPanel25.ResumeLayout(false);
			this.myTableHeader.ResumeLayout(false);
			this.myTableHeader.PerformLayout();
			this.tpRemoteAddStart.ResumeLayout(false);
			this.myTableLayoutPanel2.ResumeLayout(false);
			this.myTableLayoutPanel4.ResumeLayout(false);
			this.myTableLayoutPanel5.ResumeLayout(false);
			this.myTableLayoutPanel5.PerformLayout();
			this.tpRemoteAddBarCode.ResumeLayout(false);
			this.myTableLayoutPanel6.ResumeLayout(false);
			this.myTableLayoutPanel7.ResumeLayout(false);
			this.myTableLayoutPanel8.ResumeLayout(false);
			this.myTableLayoutPanel8.PerformLayout();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel2.ResumeLayout(false);
			this.tableLayoutPanel2.PerformLayout();
			this.tpRemoteAddContinue.ResumeLayout(false);
			this.myTableLayoutPanel19.ResumeLayout(false);
			this.myTableLayoutPanel20.ResumeLayout(false);
			this.myTableLayoutPanel21.ResumeLayout(false);
			this.myTableLayoutPanel21.PerformLayout();
			this.tpRemoteDisRc.ResumeLayout(false);
			this.myTableLayoutPanel22.ResumeLayout(false);
			this.myTableLayoutPanel23.ResumeLayout(false);
			this.myTableLayoutPanel24.ResumeLayout(false);
			this.myTableLayoutPanel24.PerformLayout();
			this.tableLayoutPanel5.ResumeLayout(false);
			this.tableLayoutPanel6.ResumeLayout(false);
			this.tableLayoutPanel6.PerformLayout();
			this.tpRmtDisExstIdntfy.ResumeLayout(false);
			this.myTableLayoutPanel25.ResumeLayout(false);
			this.myTableLayoutPanel26.ResumeLayout(false);
			this.myTableLayoutPanel27.ResumeLayout(false);
			this.myTableLayoutPanel27.PerformLayout();
			this.tpRmtDisExstExcute.ResumeLayout(false);
			this.myTableLayoutPanel28.ResumeLayout(false);
			this.myTableLayoutPanel29.ResumeLayout(false);
			this.myTableLayoutPanel30.ResumeLayout(false);
			this.myTableLayoutPanel30.PerformLayout();
			this.tpRmtDisContinue.ResumeLayout(false);
			this.myTableLayoutPanel31.ResumeLayout(false);
			this.myTableLayoutPanel32.ResumeLayout(false);
			this.myTableLayoutPanel33.ResumeLayout(false);
			this.myTableLayoutPanel33.PerformLayout();
			this.tpRmtTestWelcome.ResumeLayout(false);
			this.myTableLayoutPanel34.ResumeLayout(false);
			this.myTableLayoutPanel35.ResumeLayout(false);
			this.myTableLayoutPanel36.ResumeLayout(false);
			this.myTableLayoutPanel36.PerformLayout();
			this.tpRmtTestExcute.ResumeLayout(false);
			this.myTableLayoutPanel40.ResumeLayout(false);
			this.myTableLayoutPanel41.ResumeLayout(false);
			this.myTableLayoutPanel42.ResumeLayout(false);
			this.myTableLayoutPanel42.PerformLayout();
			this.tpRmtTestContinue.ResumeLayout(false);
			this.myTableLayoutPanel37.ResumeLayout(false);
			this.myTableLayoutPanel38.ResumeLayout(false);
			this.myTableLayoutPanel39.ResumeLayout(false);
			this.myTableLayoutPanel39.PerformLayout();
			this.tpRmtActiveWelcome.ResumeLayout(false);
			this.myTableLayoutPanel43.ResumeLayout(false);
			this.myTableLayoutPanel44.ResumeLayout(false);
			this.myTableLayoutPanel45.ResumeLayout(false);
			this.myTableLayoutPanel45.PerformLayout();
			this.tpRmtActiveSelect.ResumeLayout(false);
			this.myTableLayoutPanel46.ResumeLayout(false);
			this.myTableLayoutPanel47.ResumeLayout(false);
			this.myTableLayoutPanel48.ResumeLayout(false);
			this.myTableLayoutPanel48.PerformLayout();
			this.tableLayoutPanel7.ResumeLayout(false);
			this.tpRmtActiveContinue.ResumeLayout(false);
			this.myTableLayoutPanel49.ResumeLayout(false);
			this.myTableLayoutPanel50.ResumeLayout(false);
			this.myTableLayoutPanel51.ResumeLayout(false);
			this.myTableLayoutPanel51.PerformLayout();
			this.tpRemotePrompt.ResumeLayout(false);
			this.myTableLayoutPanel204.ResumeLayout(false);
			this.myTableLayoutPanel3.ResumeLayout(false);
			this.myTableLayoutPanel205.ResumeLayout(false);
			this.myTableLayoutPanel205.PerformLayout();
			this.tpDisRmtSelect.ResumeLayout(false);
			this.myTableLayoutPanel52.ResumeLayout(false);
			this.myTableLayoutPanel53.ResumeLayout(false);
			this.myTableLayoutPanel54.ResumeLayout(false);
			this.myTableLayoutPanel54.PerformLayout();
			this.tableLayoutPanel9.ResumeLayout(false);
			this.myTableLayoutPanel207.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.myTableLayoutPanel9.ResumeLayout(false);
			this.myTableLayoutPanel9.PerformLayout();
			this.flowLayoutPanel1.ResumeLayout(false);
			this.myTable2.ResumeLayout(false);
			this.myTable2.PerformLayout();
			this.tabPage2.ResumeLayout(false);
			this.myTableLayoutPanel10.ResumeLayout(false);
			this.myTableLayoutPanel11.ResumeLayout(false);
			this.myTableLayoutPanel12.ResumeLayout(false);
			this.myTableLayoutPanel12.PerformLayout();
			this.tabPage3.ResumeLayout(false);
			this.myTableLayoutPanel13.ResumeLayout(false);
			this.myTableLayoutPanel14.ResumeLayout(false);
			this.myTableLayoutPanel15.ResumeLayout(false);
			this.myTableLayoutPanel15.PerformLayout();
			this.tableLayoutPanel3.ResumeLayout(false);
			this.tableLayoutPanel4.ResumeLayout(false);
			this.tableLayoutPanel4.PerformLayout();
			this.tabPage4.ResumeLayout(false);
			this.myTableLayoutPanel16.ResumeLayout(false);
			this.myTableLayoutPanel17.ResumeLayout(false);
			this.myTableLayoutPanel18.ResumeLayout(false);
			this.myTableLayoutPanel18.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion
	}
}
