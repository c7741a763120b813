using DevExpress.Utils;
using DevExpress.XtraEditors;
using System;
using System.Drawing;
using System.Runtime.Versioning;
using System.Windows.Forms;
using VDS.Common;
using VDS.Common.Forms;

namespace VDS.Pages_Shortcut
{
	public partial class Others : BaseUserControl
	{
		#region 启用执行器和释放执行器界面

		/// <summary>设置启用两侧执行器及释放左右侧执行器界面</summary>
		private void InitializeComponentPart9()
		{
			this.myTableLayoutPanel162.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.myTableLayoutPanel162.Controls.Add(this.myTableLayoutPanel163, 0, 0);
			this.myTableLayoutPanel162.Controls.Add(this.lblEnableActuatorStart, 0, 1);
			this.myTableLayoutPanel162.Dock = DockStyle.Fill;
			this.myTableLayoutPanel162.Location = new Point(3, 3);
			this.myTableLayoutPanel162.Margin = new Padding(8, 8, 8, 8);
			this.myTableLayoutPanel162.MyShowBorder = true;
			this.myTableLayoutPanel162.Name = "myTableLayoutPanel162";
			this.myTableLayoutPanel162.RoundCornerBottom = true;
			this.myTableLayoutPanel162.RoundCornerTop = true;
			this.myTableLayoutPanel162.RowCount = 2;
			this.myTableLayoutPanel162.RowStyles.Add(new RowStyle(SizeType.Absolute, 21F));
			this.myTableLayoutPanel162.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.myTableLayoutPanel162.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
			this.myTableLayoutPanel162.Size = new Size(741, 469);
			this.myTableLayoutPanel162.TabIndex = 9;
			// 
			// myTableLayoutPanel163
			// 
			this.myTableLayoutPanel163.BackColor = Color.FromArgb(203, 189, 128);
			this.myTableLayoutPanel163.ColumnCount = 1;
			this.myTableLayoutPanel163.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 30F));
			this.myTableLayoutPanel163.Controls.Add(this.lblEnableActuatorMain1, 0, 0);
			this.myTableLayoutPanel163.Dock = DockStyle.Fill;
			this.myTableLayoutPanel163.Location = new Point(0, 0);
			this.myTableLayoutPanel163.Margin = new Padding(0, 0, 0, 0);
			this.myTableLayoutPanel163.MyShowBorder = false;
			this.myTableLayoutPanel163.Name = "myTableLayoutPanel163";
			this.myTableLayoutPanel163.RoundCornerBottom = false;
			this.myTableLayoutPanel163.RoundCornerTop = true;
			this.myTableLayoutPanel163.RowCount = 1;
			this.myTableLayoutPanel163.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.myTableLayoutPanel163.RowStyles.Add(new RowStyle(SizeType.Absolute, 21F));
			this.myTableLayoutPanel163.RowStyles.Add(new RowStyle(SizeType.Absolute, 21F));
			this.myTableLayoutPanel163.Size = new Size(741, 21);
			this.myTableLayoutPanel163.TabIndex = 1;
			// 
			// lblEnableActuatorMain1
			// 
			this.lblEnableActuatorMain1.AutoSize = true;
			this.lblEnableActuatorMain1.BackColor = Color.Transparent;
			this.lblEnableActuatorMain1.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
			this.lblEnableActuatorMain1.ForeColor = Color.White;
			this.lblEnableActuatorMain1.Location = new Point(3, 1);
			this.lblEnableActuatorMain1.Margin = new Padding(3, 1, 3, 0);
			this.lblEnableActuatorMain1.Name = "lblEnableActuatorMain1";
			this.lblEnableActuatorMain1.Size = new Size(121, 20);
			this.lblEnableActuatorMain1.TabIndex = 2;
			this.lblEnableActuatorMain1.Text = "启用两侧执行器";
			this.lblEnableActuatorMain1.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// lblEnableActuatorStart
			// 
			this.lblEnableActuatorStart.Anchor = AnchorStyles.None;
			this.lblEnableActuatorStart.Font = new Font("Microsoft Sans Serif", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
			this.lblEnableActuatorStart.Location = new Point(99, 131);
			this.lblEnableActuatorStart.Name = "lblEnableActuatorStart";
			this.lblEnableActuatorStart.Size = new Size(543, 227);
			this.lblEnableActuatorStart.TabIndex = 2;
			this.lblEnableActuatorStart.TextAlign = ContentAlignment.MiddleCenter;
			//
			// tabPageEnableActuatorSuccess
			//
			this.tabPageEnableActuatorSuccess.BackColor = Color.Transparent;
			this.tabPageEnableActuatorSuccess.Controls.Add(this.myTableLayoutPanel164);
			this.tabPageEnableActuatorSuccess.Location = new Point(0, 20);
			this.tabPageEnableActuatorSuccess.Name = "tabPageEnableActuatorSuccess";
			this.tabPageEnableActuatorSuccess.Padding = new Padding(3);
			this.tabPageEnableActuatorSuccess.Size = new Size(747, 475);
			this.tabPageEnableActuatorSuccess.TabIndex = 1;
			this.tabPageEnableActuatorSuccess.Text = "成功";
			this.tabPageEnableActuatorSuccess.UseVisualStyleBackColor = true;
			// 
			// myTableLayoutPanel164
			// 
			this.myTableLayoutPanel164.BackColor = Color.FromArgb(240, 240, 212);
			this.myTableLayoutPanel164.ColumnCount = 1;
			this.myTableLayoutPanel164.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.myTableLayoutPanel164.Controls.Add(this.myTableLayoutPanel165, 0, 0);
			this.myTableLayoutPanel164.Controls.Add(this.lblEnableActuatorSuccess, 0, 1);
			this.myTableLayoutPanel164.Dock = DockStyle.Fill;
			this.myTableLayoutPanel164.Location = new Point(3, 3);
			this.myTableLayoutPanel164.Margin = new Padding(8, 8, 8, 8);
			this.myTableLayoutPanel164.MyShowBorder = true;
			this.myTableLayoutPanel164.Name = "myTableLayoutPanel164";
			this.myTableLayoutPanel164.RoundCornerBottom = true;
			this.myTableLayoutPanel164.RoundCornerTop = true;
			this.myTableLayoutPanel164.RowCount = 2;
			this.myTableLayoutPanel164.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
			this.myTableLayoutPanel164.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.myTableLayoutPanel164.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
			this.myTableLayoutPanel164.Size = new Size(741, 469);
			this.myTableLayoutPanel164.TabIndex = 9;
			// 
			// myTableLayoutPanel165
			// 
			this.myTableLayoutPanel165.BackColor = Color.FromArgb(203, 189, 128);
			this.myTableLayoutPanel165.ColumnCount = 1;
			this.myTableLayoutPanel165.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 30F));
			this.myTableLayoutPanel165.Controls.Add(this.lblEnableActuatorMain2, 0, 0);
			this.myTableLayoutPanel165.Dock = DockStyle.Fill;
			this.myTableLayoutPanel165.Location = new Point(0, 0);
			this.myTableLayoutPanel165.Margin = new Padding(0, 0, 0, 0);
			this.myTableLayoutPanel165.MyShowBorder = false;
			this.myTableLayoutPanel165.Name = "myTableLayoutPanel165";
			this.myTableLayoutPanel165.RoundCornerBottom = false;
			this.myTableLayoutPanel165.RoundCornerTop = true;
			this.myTableLayoutPanel165.RowCount = 1;
			this.myTableLayoutPanel165.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.myTableLayoutPanel165.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
			this.myTableLayoutPanel165.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
			this.myTableLayoutPanel165.Size = new Size(741, 25);
			this.myTableLayoutPanel165.TabIndex = 1;
			// 
			// lblEnableActuatorMain2
			// 
			this.lblEnableActuatorMain2.AutoSize = true;
			this.lblEnableActuatorMain2.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
			this.lblEnableActuatorMain2.ForeColor = Color.White;
			this.lblEnableActuatorMain2.Location = new Point(3, 1);
			this.lblEnableActuatorMain2.Margin = new Padding(3, 1, 3, 0);
			this.lblEnableActuatorMain2.Name = "lblEnableActuatorMain2";
			this.lblEnableActuatorMain2.Size = new Size(121, 20);
			this.lblEnableActuatorMain2.TabIndex = 2;
			this.lblEnableActuatorMain2.Text = "启用两侧执行器";
			this.lblEnableActuatorMain2.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// lblEnableActuatorSuccess
			// 
			this.lblEnableActuatorSuccess.AccessibleRole = AccessibleRole.None;
			this.lblEnableActuatorSuccess.Anchor = AnchorStyles.None;
			this.lblEnableActuatorSuccess.Font = new Font("Microsoft Sans Serif", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
			this.lblEnableActuatorSuccess.Location = new Point(99, 133);
			this.lblEnableActuatorSuccess.Name = "lblEnableActuatorSuccess";
			this.lblEnableActuatorSuccess.Size = new Size(543, 227);
			this.lblEnableActuatorSuccess.TabIndex = 2;
			this.lblEnableActuatorSuccess.TextAlign = ContentAlignment.MiddleCenter;
			//
			// tabPageEnableActuatorFailure
			//
			this.tabPageEnableActuatorFailure.BackColor = Color.Transparent;
			this.tabPageEnableActuatorFailure.Controls.Add(this.myTableLayoutPanel166);
			this.tabPageEnableActuatorFailure.Location = new Point(0, 20);
			this.tabPageEnableActuatorFailure.Name = "tabPageEnableActuatorFailure";
			this.tabPageEnableActuatorFailure.Padding = new Padding(3);
			this.tabPageEnableActuatorFailure.Size = new Size(747, 475);
			this.tabPageEnableActuatorFailure.TabIndex = 2;
			this.tabPageEnableActuatorFailure.Text = "失败";
			this.tabPageEnableActuatorFailure.UseVisualStyleBackColor = true;
			// 
			// myTableLayoutPanel166
			// 
			this.myTableLayoutPanel166.BackColor = Color.FromArgb(240, 240, 212);
			this.myTableLayoutPanel166.ColumnCount = 1;
			this.myTableLayoutPanel166.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.myTableLayoutPanel166.Controls.Add(this.myTableLayoutPanel167, 0, 0);
			this.myTableLayoutPanel166.Controls.Add(this.lblEnableActuatorFailure, 0, 1);
			this.myTableLayoutPanel166.Dock = DockStyle.Fill;
			this.myTableLayoutPanel166.Location = new Point(3, 3);
			this.myTableLayoutPanel166.Margin = new Padding(8, 8, 8, 8);
			this.myTableLayoutPanel166.MyShowBorder = true;
			this.myTableLayoutPanel166.Name = "myTableLayoutPanel166";
			this.myTableLayoutPanel166.RoundCornerBottom = true;
			this.myTableLayoutPanel166.RoundCornerTop = true;
			this.myTableLayoutPanel166.RowCount = 2;
			this.myTableLayoutPanel166.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
			this.myTableLayoutPanel166.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.myTableLayoutPanel166.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
			this.myTableLayoutPanel166.Size = new Size(741, 469);
			this.myTableLayoutPanel166.TabIndex = 8;
			// 
			// myTableLayoutPanel167
			// 
			this.myTableLayoutPanel167.BackColor = Color.FromArgb(203, 189, 128);
			this.myTableLayoutPanel167.ColumnCount = 1;
			this.myTableLayoutPanel167.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 30F));
			this.myTableLayoutPanel167.Controls.Add(this.lblEnableActuatorMain3, 0, 0);
			this.myTableLayoutPanel167.Dock = DockStyle.Fill;
			this.myTableLayoutPanel167.Location = new Point(0, 0);
			this.myTableLayoutPanel167.Margin = new Padding(0, 0, 0, 0);
			this.myTableLayoutPanel167.MyShowBorder = false;
			this.myTableLayoutPanel167.Name = "myTableLayoutPanel167";
			this.myTableLayoutPanel167.RoundCornerBottom = false;
			this.myTableLayoutPanel167.RoundCornerTop = true;
			this.myTableLayoutPanel167.RowCount = 1;
			this.myTableLayoutPanel167.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.myTableLayoutPanel167.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
			this.myTableLayoutPanel167.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
			this.myTableLayoutPanel167.Size = new Size(741, 25);
			this.myTableLayoutPanel167.TabIndex = 1;
			// 
			// lblEnableActuatorMain3
			// 
			this.lblEnableActuatorMain3.AutoSize = true;
			this.lblEnableActuatorMain3.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
			this.lblEnableActuatorMain3.ForeColor = Color.White;
			this.lblEnableActuatorMain3.Location = new Point(3, 1);
			this.lblEnableActuatorMain3.Margin = new Padding(3, 1, 3, 0);
			this.lblEnableActuatorMain3.Name = "lblEnableActuatorMain3";
			this.lblEnableActuatorMain3.Size = new Size(121, 20);
			this.lblEnableActuatorMain3.TabIndex = 2;
			this.lblEnableActuatorMain3.Text = "启用两侧执行器";
			this.lblEnableActuatorMain3.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// lblEnableActuatorFailure
			// 
			this.lblEnableActuatorFailure.Anchor = AnchorStyles.None;
			this.lblEnableActuatorFailure.Font = new Font("Microsoft Sans Serif", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
			this.lblEnableActuatorFailure.Location = new Point(99, 133);
			this.lblEnableActuatorFailure.Name = "lblEnableActuatorFailure";
			this.lblEnableActuatorFailure.Size = new Size(543, 227);
			this.lblEnableActuatorFailure.TabIndex = 2;
			this.lblEnableActuatorFailure.TextAlign = ContentAlignment.MiddleCenter;

			#region 释放转向执行器功能

			#region 释放左侧执行器功能

			//
			// tabPageReleaseaLeftAtuator
			//
			this.tabPageReleaseaLeftAtuator.Controls.Add(this.myTableLayoutPanel176);
			this.tabPageReleaseaLeftAtuator.Location = new Point(0, 19);
			this.tabPageReleaseaLeftAtuator.Name = "tabPageReleaseaLeftAtuator";
			this.tabPageReleaseaLeftAtuator.Padding = new Padding(3);
			this.tabPageReleaseaLeftAtuator.Size = new Size(753, 565);
			this.tabPageReleaseaLeftAtuator.TabIndex = 11;
			this.tabPageReleaseaLeftAtuator.Text = "释放左侧执行器";
			this.tabPageReleaseaLeftAtuator.UseVisualStyleBackColor = true;
			// 
			// myTableLayoutPanel176
			// 
			this.myTableLayoutPanel176.BackColor = Color.FromArgb(240, 240, 212);
			this.myTableLayoutPanel176.ColumnCount = 1;
			this.myTableLayoutPanel176.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.myTableLayoutPanel176.Controls.Add(this.myTableLayoutPanel177, 0, 1);
			this.myTableLayoutPanel176.Controls.Add(this.myTCReleaseaLeftAtuator, 0, 0);
			this.myTableLayoutPanel176.Dock = DockStyle.Fill;
			this.myTableLayoutPanel176.Location = new Point(3, 3);
			this.myTableLayoutPanel176.Margin = new Padding(8, 8, 8, 8);
			this.myTableLayoutPanel176.MyShowBorder = false;
			this.myTableLayoutPanel176.Name = "myTableLayoutPanel176";
			this.myTableLayoutPanel176.RoundCornerBottom = true;
			this.myTableLayoutPanel176.RoundCornerTop = true;
			this.myTableLayoutPanel176.RowCount = 2;
			this.myTableLayoutPanel176.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.myTableLayoutPanel176.RowStyles.Add(new RowStyle(SizeType.Absolute, 64F));
			this.myTableLayoutPanel176.Size = new Size(747, 559);
			this.myTableLayoutPanel176.TabIndex = 3;
			// 
			// myTableLayoutPanel177
			// 
			this.myTableLayoutPanel177.BackColor = SystemColors.Control;
			this.myTableLayoutPanel177.ColumnCount = 2;
			this.myTableLayoutPanel177.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			this.myTableLayoutPanel177.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			this.myTableLayoutPanel177.Controls.Add(this.vdsBtnReleaseaLeftAtuatorNext, 1, 0);
			this.myTableLayoutPanel177.Controls.Add(this.vdsBtnReleaseaLeftAtuatorExit, 0, 0);
			this.myTableLayoutPanel177.Dock = DockStyle.Fill;
			this.myTableLayoutPanel177.Location = new Point(8, 503);
			this.myTableLayoutPanel177.Margin = new Padding(8, 8, 8, 8);
			this.myTableLayoutPanel177.MyShowBorder = false;
			this.myTableLayoutPanel177.Name = "myTableLayoutPanel177";
			this.myTableLayoutPanel177.RoundCornerBottom = true;
			this.myTableLayoutPanel177.RoundCornerTop = true;
			this.myTableLayoutPanel177.RowCount = 1;
			this.myTableLayoutPanel177.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
			this.myTableLayoutPanel177.RowStyles.Add(new RowStyle(SizeType.Absolute, 48F));
			this.myTableLayoutPanel177.Size = new Size(731, 48);
			this.myTableLayoutPanel177.TabIndex = 4;
			// 
			// vdsBtnReleaseaLeftAtuatorNext
			// 
			this.vdsBtnReleaseaLeftAtuatorNext.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.vdsBtnReleaseaLeftAtuatorNext.FlatAppearance.BorderSize = 0;
			this.vdsBtnReleaseaLeftAtuatorNext.FlatStyle = FlatStyle.Flat;
			this.vdsBtnReleaseaLeftAtuatorNext.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
			this.vdsBtnReleaseaLeftAtuatorNext.ForeColor = SystemColors.Window;
			this.vdsBtnReleaseaLeftAtuatorNext.ImageIndex = 0;
			this.vdsBtnReleaseaLeftAtuatorNext.ImageList = this.imageListButton;
			this.vdsBtnReleaseaLeftAtuatorNext.Location = new Point(604, 10);
			this.vdsBtnReleaseaLeftAtuatorNext.Name = "vdsBtnReleaseaLeftAtuatorNext";
			this.vdsBtnReleaseaLeftAtuatorNext.Size = new Size(124, 35);
			this.vdsBtnReleaseaLeftAtuatorNext.TabIndex = 4;
			this.vdsBtnReleaseaLeftAtuatorNext.Text = "下一步";
			this.vdsBtnReleaseaLeftAtuatorNext.UseVisualStyleBackColor = true;
			this.vdsBtnReleaseaLeftAtuatorNext.Click += new EventHandler(this.vdsBtnReleaseaLeftAtuatorNext_Click);
			// 
			// vdsBtnReleaseaLeftAtuatorExit
			// 
			this.vdsBtnReleaseaLeftAtuatorExit.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.vdsBtnReleaseaLeftAtuatorExit.FlatAppearance.BorderSize = 0;
			this.vdsBtnReleaseaLeftAtuatorExit.FlatStyle = FlatStyle.Flat;
			this.vdsBtnReleaseaLeftAtuatorExit.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
			this.vdsBtnReleaseaLeftAtuatorExit.ForeColor = SystemColors.Window;
			this.vdsBtnReleaseaLeftAtuatorExit.ImageIndex = 0;
			this.vdsBtnReleaseaLeftAtuatorExit.ImageList = this.imageListButton;
			this.vdsBtnReleaseaLeftAtuatorExit.Location = new Point(3, 10);
			this.vdsBtnReleaseaLeftAtuatorExit.Name = "vdsBtnReleaseaLeftAtuatorExit";
			this.vdsBtnReleaseaLeftAtuatorExit.Size = new Size(124, 35);
			this.vdsBtnReleaseaLeftAtuatorExit.TabIndex = 5;
			this.vdsBtnReleaseaLeftAtuatorExit.Text = "退出";
			this.vdsBtnReleaseaLeftAtuatorExit.UseVisualStyleBackColor = true;
			this.vdsBtnReleaseaLeftAtuatorExit.Click += new EventHandler(this.vdsBtnReleaseaLeftAtuatorExit_Click);
			// 
			// myTCReleaseaLeftAtuator
			// 
			this.myTCReleaseaLeftAtuator.Controls.Add(this.tabPageReleaseaLeftAtuatorStart);
			this.myTCReleaseaLeftAtuator.Controls.Add(this.tabPageReleaseaLeftAtuatorSuccess);
			this.myTCReleaseaLeftAtuator.Controls.Add(this.tabPageReleaseaLeftAtuatorFailure);
			this.myTCReleaseaLeftAtuator.DisplayAdjust = new Padding(-4, -5, 4, 4);
			this.myTCReleaseaLeftAtuator.Dock = DockStyle.Fill;
			this.myTCReleaseaLeftAtuator.ItemSize = new Size(20, 21);
			this.myTCReleaseaLeftAtuator.Location = new Point(0, 0);
			this.myTCReleaseaLeftAtuator.Margin = new Padding(0, 0, 0, 0);
			this.myTCReleaseaLeftAtuator.Name = "myTCReleaseaLeftAtuator";
			this.myTCReleaseaLeftAtuator.SelectedIndex = 0;
			this.myTCReleaseaLeftAtuator.Size = new Size(747, 495);
			this.myTCReleaseaLeftAtuator.TabIndex = 3;
			//
			// tabPageReleaseaLeftAtuatorStart
			//
			this.tabPageReleaseaLeftAtuatorStart.BackColor = Color.Transparent;
			this.tabPageReleaseaLeftAtuatorStart.Controls.Add(this.myTableLayoutPanel170);
			this.tabPageReleaseaLeftAtuatorStart.Location = new Point(0, 20);
			this.tabPageReleaseaLeftAtuatorStart.Name = "tabPageReleaseaLeftAtuatorStart";
			this.tabPageReleaseaLeftAtuatorStart.Padding = new Padding(3);
			this.tabPageReleaseaLeftAtuatorStart.Size = new Size(747, 475);
			this.tabPageReleaseaLeftAtuatorStart.TabIndex = 0;
			this.tabPageReleaseaLeftAtuatorStart.Text = "开始";
			this.tabPageReleaseaLeftAtuatorStart.UseVisualStyleBackColor = true;
			// 
			// myTableLayoutPanel170
			// 
			this.myTableLayoutPanel170.BackColor = Color.FromArgb(240, 240, 212);
			this.myTableLayoutPanel170.ColumnCount = 1;
			this.myTableLayoutPanel170.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.myTableLayoutPanel170.Controls.Add(this.myTableLayoutPanel171, 0, 0);
			this.myTableLayoutPanel170.Controls.Add(this.lblReleaseaLeftAtuatorMsgStart, 0, 1);
			this.myTableLayoutPanel170.Dock = DockStyle.Fill;
			this.myTableLayoutPanel170.Location = new Point(3, 3);
			this.myTableLayoutPanel170.Margin = new Padding(8, 8, 8, 8);
			this.myTableLayoutPanel170.MyShowBorder = true;
			this.myTableLayoutPanel170.Name = "myTableLayoutPanel170";
			this.myTableLayoutPanel170.RoundCornerBottom = true;
			this.myTableLayoutPanel170.RoundCornerTop = true;
			this.myTableLayoutPanel170.RowCount = 2;
			this.myTableLayoutPanel170.RowStyles.Add(new RowStyle(SizeType.Absolute, 21F));
			this.myTableLayoutPanel170.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.myTableLayoutPanel170.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
			this.myTableLayoutPanel170.Size = new Size(741, 469);
			this.myTableLayoutPanel170.TabIndex = 9;
			// 
			// myTableLayoutPanel171
			// 
			this.myTableLayoutPanel171.BackColor = Color.FromArgb(203, 189, 128);
			this.myTableLayoutPanel171.ColumnCount = 1;
			this.myTableLayoutPanel171.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 30F));
			this.myTableLayoutPanel171.Controls.Add(this.lblReleaseaLeftAtuatorMain1, 0, 0);
			this.myTableLayoutPanel171.Dock = DockStyle.Fill;
			this.myTableLayoutPanel171.Location = new Point(0, 0);
			this.myTableLayoutPanel171.Margin = new Padding(0, 0, 0, 0);
			this.myTableLayoutPanel171.MyShowBorder = false;
			this.myTableLayoutPanel171.Name = "myTableLayoutPanel171";
			this.myTableLayoutPanel171.RoundCornerBottom = false;
			this.myTableLayoutPanel171.RoundCornerTop = true;
			this.myTableLayoutPanel171.RowCount = 1;
			this.myTableLayoutPanel171.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.myTableLayoutPanel171.RowStyles.Add(new RowStyle(SizeType.Absolute, 21F));
			this.myTableLayoutPanel171.RowStyles.Add(new RowStyle(SizeType.Absolute, 21F));
			this.myTableLayoutPanel171.Size = new Size(741, 21);
			this.myTableLayoutPanel171.TabIndex = 1;
			// 
			// lblReleaseaLeftAtuatorMain1
			// 
			this.lblReleaseaLeftAtuatorMain1.AutoSize = true;
			this.lblReleaseaLeftAtuatorMain1.BackColor = Color.Transparent;
			this.lblReleaseaLeftAtuatorMain1.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
			this.lblReleaseaLeftAtuatorMain1.ForeColor = Color.White;
			this.lblReleaseaLeftAtuatorMain1.Location = new Point(3, 1);
			this.lblReleaseaLeftAtuatorMain1.Margin = new Padding(3, 1, 3, 0);
			this.lblReleaseaLeftAtuatorMain1.Name = "lblReleaseaLeftAtuatorMain1";
			this.lblReleaseaLeftAtuatorMain1.Size = new Size(121, 20);
			this.lblReleaseaLeftAtuatorMain1.TabIndex = 2;
			this.lblReleaseaLeftAtuatorMain1.Text = "释放左侧执行器";
			this.lblReleaseaLeftAtuatorMain1.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// lblReleaseaLeftAtuatorMsgStart
			// 
			this.lblReleaseaLeftAtuatorMsgStart.Anchor = AnchorStyles.None;
			this.lblReleaseaLeftAtuatorMsgStart.Font = new Font("Microsoft Sans Serif", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
			this.lblReleaseaLeftAtuatorMsgStart.Location = new Point(99, 131);
			this.lblReleaseaLeftAtuatorMsgStart.Name = "lblReleaseaLeftAtuatorMsgStart";
			this.lblReleaseaLeftAtuatorMsgStart.Size = new Size(543, 227);
			this.lblReleaseaLeftAtuatorMsgStart.TabIndex = 2;
			this.lblReleaseaLeftAtuatorMsgStart.TextAlign = ContentAlignment.MiddleCenter;
			//
			// tabPageReleaseaLeftAtuatorSuccess
			//
			this.tabPageReleaseaLeftAtuatorSuccess.BackColor = Color.Transparent;
			this.tabPageReleaseaLeftAtuatorSuccess.Controls.Add(this.myTableLayoutPanel172);
			this.tabPageReleaseaLeftAtuatorSuccess.Location = new Point(0, 20);
			this.tabPageReleaseaLeftAtuatorSuccess.Name = "tabPageReleaseaLeftAtuatorSuccess";
			this.tabPageReleaseaLeftAtuatorSuccess.Padding = new Padding(3);
			this.tabPageReleaseaLeftAtuatorSuccess.Size = new Size(747, 475);
			this.tabPageReleaseaLeftAtuatorSuccess.TabIndex = 1;
			this.tabPageReleaseaLeftAtuatorSuccess.Text = "成功";
			this.tabPageReleaseaLeftAtuatorSuccess.UseVisualStyleBackColor = true;
			// 
			// myTableLayoutPanel172
			// 
			this.myTableLayoutPanel172.BackColor = Color.FromArgb(240, 240, 212);
			this.myTableLayoutPanel172.ColumnCount = 1;
			this.myTableLayoutPanel172.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.myTableLayoutPanel172.Controls.Add(this.myTableLayoutPanel173, 0, 0);
			this.myTableLayoutPanel172.Controls.Add(this.lblReleaseaLeftAtuatorMsgSuccess, 0, 1);
			this.myTableLayoutPanel172.Dock = DockStyle.Fill;
			this.myTableLayoutPanel172.Location = new Point(3, 3);
			this.myTableLayoutPanel172.Margin = new Padding(8, 8, 8, 8);
			this.myTableLayoutPanel172.MyShowBorder = true;
			this.myTableLayoutPanel172.Name = "myTableLayoutPanel172";
			this.myTableLayoutPanel172.RoundCornerBottom = true;
			this.myTableLayoutPanel172.RoundCornerTop = true;
			this.myTableLayoutPanel172.RowCount = 2;
			this.myTableLayoutPanel172.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
			this.myTableLayoutPanel172.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.myTableLayoutPanel172.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
			this.myTableLayoutPanel172.Size = new Size(741, 469);
			this.myTableLayoutPanel172.TabIndex = 9;
			// 
			// myTableLayoutPanel173
			// 
			this.myTableLayoutPanel173.BackColor = Color.FromArgb(203, 189, 128);
			this.myTableLayoutPanel173.ColumnCount = 1;
			this.myTableLayoutPanel173.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 30F));
			this.myTableLayoutPanel173.Controls.Add(this.lblReleaseaLeftAtuatorMain2, 0, 0);
			this.myTableLayoutPanel173.Dock = DockStyle.Fill;
			this.myTableLayoutPanel173.Location = new Point(0, 0);
			this.myTableLayoutPanel173.Margin = new Padding(0, 0, 0, 0);
			this.myTableLayoutPanel173.MyShowBorder = false;
			this.myTableLayoutPanel173.Name = "myTableLayoutPanel173";
			this.myTableLayoutPanel173.RoundCornerBottom = false;
			this.myTableLayoutPanel173.RoundCornerTop = true;
			this.myTableLayoutPanel173.RowCount = 1;
			this.myTableLayoutPanel173.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.myTableLayoutPanel173.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
			this.myTableLayoutPanel173.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
			this.myTableLayoutPanel173.Size = new Size(741, 25);
			this.myTableLayoutPanel173.TabIndex = 1;
			// 
			// lblReleaseaLeftAtuatorMain2
			// 
			this.lblReleaseaLeftAtuatorMain2.AutoSize = true;
			this.lblReleaseaLeftAtuatorMain2.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
			this.lblReleaseaLeftAtuatorMain2.ForeColor = Color.White;
			this.lblReleaseaLeftAtuatorMain2.Location = new Point(3, 1);
			this.lblReleaseaLeftAtuatorMain2.Margin = new Padding(3, 1, 3, 0);
			this.lblReleaseaLeftAtuatorMain2.Name = "lblReleaseaLeftAtuatorMain2";
			this.lblReleaseaLeftAtuatorMain2.Size = new Size(121, 20);
			this.lblReleaseaLeftAtuatorMain2.TabIndex = 2;
			this.lblReleaseaLeftAtuatorMain2.Text = "释放左侧执行器";
			this.lblReleaseaLeftAtuatorMain2.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// lblReleaseaLeftAtuatorMsgSuccess
			// 
			this.lblReleaseaLeftAtuatorMsgSuccess.AccessibleRole = AccessibleRole.None;
			this.lblReleaseaLeftAtuatorMsgSuccess.Anchor = AnchorStyles.None;
			this.lblReleaseaLeftAtuatorMsgSuccess.Font = new Font("Microsoft Sans Serif", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
			this.lblReleaseaLeftAtuatorMsgSuccess.Location = new Point(99, 133);
			this.lblReleaseaLeftAtuatorMsgSuccess.Name = "lblReleaseaLeftAtuatorMsgSuccess";
			this.lblReleaseaLeftAtuatorMsgSuccess.Size = new Size(543, 227);
			this.lblReleaseaLeftAtuatorMsgSuccess.TabIndex = 2;
			this.lblReleaseaLeftAtuatorMsgSuccess.TextAlign = ContentAlignment.MiddleCenter;
			//
			// tabPageReleaseaLeftAtuatorFailure
			//
			this.tabPageReleaseaLeftAtuatorFailure.BackColor = Color.Transparent;
			this.tabPageReleaseaLeftAtuatorFailure.Controls.Add(this.myTableLayoutPanel174);
			this.tabPageReleaseaLeftAtuatorFailure.Location = new Point(0, 20);
			this.tabPageReleaseaLeftAtuatorFailure.Name = "tabPageReleaseaLeftAtuatorFailure";
			this.tabPageReleaseaLeftAtuatorFailure.Padding = new Padding(3);
			this.tabPageReleaseaLeftAtuatorFailure.Size = new Size(747, 475);
			this.tabPageReleaseaLeftAtuatorFailure.TabIndex = 2;
			this.tabPageReleaseaLeftAtuatorFailure.Text = "失败";
			this.tabPageReleaseaLeftAtuatorFailure.UseVisualStyleBackColor = true;
			// 
			// myTableLayoutPanel174
			// 
			this.myTableLayoutPanel174.BackColor = Color.FromArgb(240, 240, 212);
			this.myTableLayoutPanel174.ColumnCount = 1;
			this.myTableLayoutPanel174.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.myTableLayoutPanel174.Controls.Add(this.myTableLayoutPanel175, 0, 0);
			this.myTableLayoutPanel174.Controls.Add(this.lblReleaseaLeftAtuatorMsgFailure, 0, 1);
			this.myTableLayoutPanel174.Dock = DockStyle.Fill;
			this.myTableLayoutPanel174.Location = new Point(3, 3);
			this.myTableLayoutPanel174.Margin = new Padding(8, 8, 8, 8);
			this.myTableLayoutPanel174.MyShowBorder = true;
			this.myTableLayoutPanel174.Name = "myTableLayoutPanel174";
			this.myTableLayoutPanel174.RoundCornerBottom = true;
			this.myTableLayoutPanel174.RoundCornerTop = true;
			this.myTableLayoutPanel174.RowCount = 2;
			this.myTableLayoutPanel174.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
			this.myTableLayoutPanel174.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.myTableLayoutPanel174.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
			this.myTableLayoutPanel174.Size = new Size(741, 469);
			this.myTableLayoutPanel174.TabIndex = 8;
			// 
			// myTableLayoutPanel175
			// 
			this.myTableLayoutPanel175.BackColor = Color.FromArgb(203, 189, 128);
			this.myTableLayoutPanel175.ColumnCount = 1;
			this.myTableLayoutPanel175.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 30F));
			this.myTableLayoutPanel175.Controls.Add(this.lblReleaseaLeftAtuatorMain3, 0, 0);
			this.myTableLayoutPanel175.Dock = DockStyle.Fill;
			this.myTableLayoutPanel175.Location = new Point(0, 0);
			this.myTableLayoutPanel175.Margin = new Padding(0, 0, 0, 0);
			this.myTableLayoutPanel175.MyShowBorder = false;
			this.myTableLayoutPanel175.Name = "myTableLayoutPanel175";
			this.myTableLayoutPanel175.RoundCornerBottom = false;
			this.myTableLayoutPanel175.RoundCornerTop = true;
			this.myTableLayoutPanel175.RowCount = 1;
			this.myTableLayoutPanel175.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.myTableLayoutPanel175.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
			this.myTableLayoutPanel175.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
			this.myTableLayoutPanel175.Size = new Size(741, 25);
			this.myTableLayoutPanel175.TabIndex = 1;
			// 
			// lblReleaseaLeftAtuatorMain3
			// 
			this.lblReleaseaLeftAtuatorMain3.AutoSize = true;
			this.lblReleaseaLeftAtuatorMain3.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
			this.lblReleaseaLeftAtuatorMain3.ForeColor = Color.White;
			this.lblReleaseaLeftAtuatorMain3.Location = new Point(3, 1);
			this.lblReleaseaLeftAtuatorMain3.Margin = new Padding(3, 1, 3, 0);
			this.lblReleaseaLeftAtuatorMain3.Name = "lblReleaseaLeftAtuatorMain3";
			this.lblReleaseaLeftAtuatorMain3.Size = new Size(121, 20);
			this.lblReleaseaLeftAtuatorMain3.TabIndex = 2;
			this.lblReleaseaLeftAtuatorMain3.Text = "释放左侧执行器";
			this.lblReleaseaLeftAtuatorMain3.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// lblReleaseaLeftAtuatorMsgFailure
			// 
			this.lblReleaseaLeftAtuatorMsgFailure.Anchor = AnchorStyles.None;
			this.lblReleaseaLeftAtuatorMsgFailure.Font = new Font("Microsoft Sans Serif", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
			this.lblReleaseaLeftAtuatorMsgFailure.Location = new Point(99, 133);
			this.lblReleaseaLeftAtuatorMsgFailure.Name = "lblReleaseaLeftAtuatorMsgFailure";
			this.lblReleaseaLeftAtuatorMsgFailure.Size = new Size(543, 227);
			this.lblReleaseaLeftAtuatorMsgFailure.TabIndex = 2;
			this.lblReleaseaLeftAtuatorMsgFailure.TextAlign = ContentAlignment.MiddleCenter;

			#endregion

			#region 释放右侧执行器功能

			//
			// tabPageReleaseaRightAtuator
			//
			this.tabPageReleaseaRightAtuator.Controls.Add(this.myTableLayoutPanel184);
			this.tabPageReleaseaRightAtuator.Location = new Point(0, 19);
			this.tabPageReleaseaRightAtuator.Name = "tabPageReleaseaRightAtuator";
			this.tabPageReleaseaRightAtuator.Padding = new Padding(3);
			this.tabPageReleaseaRightAtuator.Size = new Size(753, 565);
			this.tabPageReleaseaRightAtuator.TabIndex = 12;
			this.tabPageReleaseaRightAtuator.Text = "释放右侧执行器";
			this.tabPageReleaseaRightAtuator.UseVisualStyleBackColor = true;
			// 
			// myTableLayoutPanel184
			// 
			this.myTableLayoutPanel184.BackColor = Color.FromArgb(240, 240, 212);
			this.myTableLayoutPanel184.ColumnCount = 1;
			this.myTableLayoutPanel184.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.myTableLayoutPanel184.Controls.Add(this.myTableLayoutPanel185, 0, 1);
			this.myTableLayoutPanel184.Controls.Add(this.myTCReleaseaRightAtuator, 0, 0);
			this.myTableLayoutPanel184.Dock = DockStyle.Fill;
			this.myTableLayoutPanel184.Location = new Point(3, 3);
			this.myTableLayoutPanel184.Margin = new Padding(8, 8, 8, 8);
			this.myTableLayoutPanel184.MyShowBorder = false;
			this.myTableLayoutPanel184.Name = "myTableLayoutPanel184";
			this.myTableLayoutPanel184.RoundCornerBottom = true;
			this.myTableLayoutPanel184.RoundCornerTop = true;
			this.myTableLayoutPanel184.RowCount = 2;
			this.myTableLayoutPanel184.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.myTableLayoutPanel184.RowStyles.Add(new RowStyle(SizeType.Absolute, 64F));
			this.myTableLayoutPanel184.Size = new Size(747, 559);
			this.myTableLayoutPanel184.TabIndex = 3;
			// 
			// myTableLayoutPanel185
			// 
			this.myTableLayoutPanel185.BackColor = SystemColors.Control;
			this.myTableLayoutPanel185.ColumnCount = 2;
			this.myTableLayoutPanel185.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			this.myTableLayoutPanel185.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			this.myTableLayoutPanel185.Controls.Add(this.vdsBtnReleaseaRightAtuatorNext, 1, 0);
			this.myTableLayoutPanel185.Controls.Add(this.vdsBtnReleaseaRightAtuatorExit, 0, 0);
			this.myTableLayoutPanel185.Dock = DockStyle.Fill;
			this.myTableLayoutPanel185.Location = new Point(8, 503);
			this.myTableLayoutPanel185.Margin = new Padding(8, 8, 8, 8);
			this.myTableLayoutPanel185.MyShowBorder = false;
			this.myTableLayoutPanel185.Name = "myTableLayoutPanel185";
			this.myTableLayoutPanel185.RoundCornerBottom = true;
			this.myTableLayoutPanel185.RoundCornerTop = true;
			this.myTableLayoutPanel185.RowCount = 1;
			this.myTableLayoutPanel185.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
			this.myTableLayoutPanel185.RowStyles.Add(new RowStyle(SizeType.Absolute, 48F));
			this.myTableLayoutPanel185.Size = new Size(731, 48);
			this.myTableLayoutPanel185.TabIndex = 4;
			// 
			// vdsBtnReleaseaRightAtuatorNext
			// 
			this.vdsBtnReleaseaRightAtuatorNext.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.vdsBtnReleaseaRightAtuatorNext.FlatAppearance.BorderSize = 0;
			this.vdsBtnReleaseaRightAtuatorNext.FlatStyle = FlatStyle.Flat;
			this.vdsBtnReleaseaRightAtuatorNext.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
			this.vdsBtnReleaseaRightAtuatorNext.ForeColor = SystemColors.Window;
			this.vdsBtnReleaseaRightAtuatorNext.ImageIndex = 0;
			this.vdsBtnReleaseaRightAtuatorNext.ImageList = this.imageListButton;
			this.vdsBtnReleaseaRightAtuatorNext.Location = new Point(604, 10);
			this.vdsBtnReleaseaRightAtuatorNext.Name = "vdsBtnReleaseaRightAtuatorNext";
			this.vdsBtnReleaseaRightAtuatorNext.Size = new Size(124, 35);
			this.vdsBtnReleaseaRightAtuatorNext.TabIndex = 4;
			this.vdsBtnReleaseaRightAtuatorNext.Text = "下一步";
			this.vdsBtnReleaseaRightAtuatorNext.UseVisualStyleBackColor = true;
			this.vdsBtnReleaseaRightAtuatorNext.Click += new EventHandler(this.vdsBtnReleaseaRightAtuatorNext_Click);
			// 
			// vdsBtnReleaseaRightAtuatorExit
			// 
			this.vdsBtnReleaseaRightAtuatorExit.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.vdsBtnReleaseaRightAtuatorExit.FlatAppearance.BorderSize = 0;
			this.vdsBtnReleaseaRightAtuatorExit.FlatStyle = FlatStyle.Flat;
			this.vdsBtnReleaseaRightAtuatorExit.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
			this.vdsBtnReleaseaRightAtuatorExit.ForeColor = SystemColors.Window;
			this.vdsBtnReleaseaRightAtuatorExit.ImageIndex = 0;
			this.vdsBtnReleaseaRightAtuatorExit.ImageList = this.imageListButton;
			this.vdsBtnReleaseaRightAtuatorExit.Location = new Point(3, 10);
			this.vdsBtnReleaseaRightAtuatorExit.Name = "vdsBtnReleaseaRightAtuatorExit";
			this.vdsBtnReleaseaRightAtuatorExit.Size = new Size(124, 35);
			this.vdsBtnReleaseaRightAtuatorExit.TabIndex = 5;
			this.vdsBtnReleaseaRightAtuatorExit.Text = "退出";
			this.vdsBtnReleaseaRightAtuatorExit.UseVisualStyleBackColor = true;
			this.vdsBtnReleaseaRightAtuatorExit.Click += new EventHandler(this.vdsBtnReleaseaRightAtuatorExit_Click);
			// 
			// myTCReleaseaRightAtuator
			// 
			this.myTCReleaseaRightAtuator.Controls.Add(this.tabPageReleaseaRightAtuatorStart);
			this.myTCReleaseaRightAtuator.Controls.Add(this.tabPageReleaseaRightAtuatorSuccess);
			this.myTCReleaseaRightAtuator.Controls.Add(this.tabPageReleaseaRightAtuatorFailure);
			this.myTCReleaseaRightAtuator.DisplayAdjust = new Padding(-4, -5, 4, 4);
			this.myTCReleaseaRightAtuator.Dock = DockStyle.Fill;
			this.myTCReleaseaRightAtuator.ItemSize = new Size(20, 21);
			this.myTCReleaseaRightAtuator.Location = new Point(0, 0);
			this.myTCReleaseaRightAtuator.Margin = new Padding(0, 0, 0, 0);
			this.myTCReleaseaRightAtuator.Name = "myTCReleaseaRightAtuator";
			this.myTCReleaseaRightAtuator.SelectedIndex = 0;
			this.myTCReleaseaRightAtuator.Size = new Size(747, 495);
			this.myTCReleaseaRightAtuator.TabIndex = 3;
			//
			// tabPageReleaseaRightAtuatorStart
			//
			this.tabPageReleaseaRightAtuatorStart.BackColor = Color.Transparent;
			this.tabPageReleaseaRightAtuatorStart.Controls.Add(this.myTableLayoutPanel178);
			this.tabPageReleaseaRightAtuatorStart.Location = new Point(0, 20);
			this.tabPageReleaseaRightAtuatorStart.Name = "tabPageReleaseaRightAtuatorStart";
			this.tabPageReleaseaRightAtuatorStart.Padding = new Padding(3);
			this.tabPageReleaseaRightAtuatorStart.Size = new Size(747, 475);
			this.tabPageReleaseaRightAtuatorStart.TabIndex = 0;
			this.tabPageReleaseaRightAtuatorStart.Text = "开始";
			this.tabPageReleaseaRightAtuatorStart.UseVisualStyleBackColor = true;
			// 
			// myTableLayoutPanel178
			// 
			this.myTableLayoutPanel178.BackColor = Color.FromArgb(240, 240, 212);
			this.myTableLayoutPanel178.ColumnCount = 1;
			this.myTableLayoutPanel178.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.myTableLayoutPanel178.Controls.Add(this.myTableLayoutPanel179, 0, 0);
			this.myTableLayoutPanel178.Controls.Add(this.lblReleaseaRightAtuatorMsgStart, 0, 1);
			this.myTableLayoutPanel178.Dock = DockStyle.Fill;
			this.myTableLayoutPanel178.Location = new Point(3, 3);
			this.myTableLayoutPanel178.Margin = new Padding(8, 8, 8, 8);
			this.myTableLayoutPanel178.MyShowBorder = true;
			this.myTableLayoutPanel178.Name = "myTableLayoutPanel178";
			this.myTableLayoutPanel178.RoundCornerBottom = true;
			this.myTableLayoutPanel178.RoundCornerTop = true;
			this.myTableLayoutPanel178.RowCount = 2;
			this.myTableLayoutPanel178.RowStyles.Add(new RowStyle(SizeType.Absolute, 21F));
			this.myTableLayoutPanel178.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.myTableLayoutPanel178.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
			this.myTableLayoutPanel178.Size = new Size(741, 469);
			this.myTableLayoutPanel178.TabIndex = 9;
			// 
			// myTableLayoutPanel179
			// 
			this.myTableLayoutPanel179.BackColor = Color.FromArgb(203, 189, 128);
			this.myTableLayoutPanel179.ColumnCount = 1;
			this.myTableLayoutPanel179.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 30F));
			this.myTableLayoutPanel179.Controls.Add(this.lblReleaseaRightAtuatorMain1, 0, 0);
			this.myTableLayoutPanel179.Dock = DockStyle.Fill;
			this.myTableLayoutPanel179.Location = new Point(0, 0);
			this.myTableLayoutPanel179.Margin = new Padding(0, 0, 0, 0);

			#endregion

			#endregion
		}
		#endregion
	}
}
