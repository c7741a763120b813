using System;
using System.Drawing;
using System.Windows.Forms;
using VDS.Common.Forms;

namespace VDS.Pages_Shortcut
{
	public partial class Others : BaseUserControl
	{
		/// <summary>
		/// Pages are added Start, Success, Failure, so index 0 opens on Start.
		/// </summary>
		private void InitializeComponentPart11()
		{
			#region TabPageSubRomDataSuccess DataInitialization
			this.tabPageSubRomDataSuccess.Size = new System.Drawing.Size(747, 474);
			this.tabPageSubRomDataSuccess.TabIndex = 1;
			this.tabPageSubRomDataSuccess.Text = "成功";
			this.tabPageSubRomDataSuccess.UseVisualStyleBackColor = true;

			#region Skin:myTableLayoutPanel222
			this.myTableLayoutPanel222.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
			this.myTableLayoutPanel222.ColumnCount = 1;
			this.myTableLayoutPanel222.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.myTableLayoutPanel222.Controls.Add(this.myTableLayoutPanel223, 0, 0);
			this.myTableLayoutPanel222.Controls.Add(this.lblSubRomDataSuccess, 0, 1);
			this.myTableLayoutPanel222.Dock = System.Windows.Forms.DockStyle.Fill;
			this.myTableLayoutPanel222.Location = new System.Drawing.Point(3, 3);
			this.myTableLayoutPanel222.Margin = new System.Windows.Forms.Padding(8);
			this.myTableLayoutPanel222.MyShowBorder = true;
			this.myTableLayoutPanel222.Name = "myTableLayoutPanel222";
			this.myTableLayoutPanel222.RoundCornerBottom = true;
			this.myTableLayoutPanel222.RoundCornerTop = true;
			this.myTableLayoutPanel222.RowCount = 2;
			this.myTableLayoutPanel222.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.myTableLayoutPanel222.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.myTableLayoutPanel222.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.myTableLayoutPanel222.Size = new System.Drawing.Size(741, 468);
			this.myTableLayoutPanel222.TabIndex = 9;
			#endregion

			#region Skin:myTableLayoutPanel223
			this.myTableLayoutPanel223.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
			this.myTableLayoutPanel223.ColumnCount = 1;
			this.myTableLayoutPanel223.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
			this.myTableLayoutPanel223.Controls.Add(this.lblSubRomDataMain2, 0, 0);
			this.myTableLayoutPanel223.Dock = System.Windows.Forms.DockStyle.Fill;
			this.myTableLayoutPanel223.Location = new System.Drawing.Point(0, 0);
			this.myTableLayoutPanel223.Margin = new System.Windows.Forms.Padding(0);
			this.myTableLayoutPanel223.MyShowBorder = false;
			this.myTableLayoutPanel223.Name = "myTableLayoutPanel223";
			this.myTableLayoutPanel223.RoundCornerBottom = false;
			this.myTableLayoutPanel223.RoundCornerTop = true;
			this.myTableLayoutPanel223.RowCount = 1;
			this.myTableLayoutPanel223.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.myTableLayoutPanel223.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.myTableLayoutPanel223.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.myTableLayoutPanel223.Size = new System.Drawing.Size(741, 25);
			this.myTableLayoutPanel223.TabIndex = 1;
			#endregion

			#region Skin:lblSubRomDataMain2
			this.lblSubRomDataMain2.AutoSize = true;
			this.lblSubRomDataMain2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lblSubRomDataMain2.ForeColor = System.Drawing.Color.White;
			this.lblSubRomDataMain2.Location = new System.Drawing.Point(3, 1);
			this.lblSubRomDataMain2.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
			this.lblSubRomDataMain2.Name = "lblSubRomDataMain2";
			this.lblSubRomDataMain2.Size = new System.Drawing.Size(136, 20);
			this.lblSubRomDataMain2.TabIndex = 2;
			this.lblSubRomDataMain2.Text = "读取SubRom数据";
			this.lblSubRomDataMain2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			#endregion

			#region Skin:lblSubRomDataSuccess
			this.lblSubRomDataSuccess.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
			this.lblSubRomDataSuccess.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.lblSubRomDataSuccess.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lblSubRomDataSuccess.Location = new System.Drawing.Point(99, 133);
			this.lblSubRomDataSuccess.Name = "lblSubRomDataSuccess";
			this.lblSubRomDataSuccess.Size = new System.Drawing.Size(543, 227);
			this.lblSubRomDataSuccess.TabIndex = 2;
			this.lblSubRomDataSuccess.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;//设置总是中
			#endregion
			#endregion

			#region TabPageSubRomDataFailure DataInitialization
			this.tabPageSubRomDataFailure.BackColor = System.Drawing.Color.Transparent;
			this.tabPageSubRomDataFailure.Controls.Add(this.myTableLayoutPanel224);
			this.tabPageSubRomDataFailure.Location = new System.Drawing.Point(0, 20);
			this.tabPageSubRomDataFailure.Name = "tabPageSubRomDataFailure";
			this.tabPageSubRomDataFailure.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageSubRomDataFailure.Size = new System.Drawing.Size(747, 474);
			this.tabPageSubRomDataFailure.TabIndex = 2;
			this.tabPageSubRomDataFailure.Text = "失败";
			this.tabPageSubRomDataFailure.UseVisualStyleBackColor = true;

			#region Skin:myTableLayoutPanel224
			this.myTableLayoutPanel224.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
			this.myTableLayoutPanel224.ColumnCount = 1;
			this.myTableLayoutPanel224.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.myTableLayoutPanel224.Controls.Add(this.myTableLayoutPanel225, 0, 0);
			this.myTableLayoutPanel224.Controls.Add(this.lblSubRomDataFailure, 0, 1);
			this.myTableLayoutPanel224.Dock = System.Windows.Forms.DockStyle.Fill;
			this.myTableLayoutPanel224.Location = new System.Drawing.Point(3, 3);
			this.myTableLayoutPanel224.Margin = new System.Windows.Forms.Padding(8);
			this.myTableLayoutPanel224.MyShowBorder = true;
			this.myTableLayoutPanel224.Name = "myTableLayoutPanel224";
			this.myTableLayoutPanel224.RoundCornerBottom = true;
			this.myTableLayoutPanel224.RoundCornerTop = true;
			this.myTableLayoutPanel224.RowCount = 2;
			this.myTableLayoutPanel224.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.myTableLayoutPanel224.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.myTableLayoutPanel224.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.myTableLayoutPanel224.Size = new System.Drawing.Size(741, 468);
			this.myTableLayoutPanel224.TabIndex = 8;
			#endregion

			#region Skin:myTableLayoutPanel225
			this.myTableLayoutPanel225.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
			this.myTableLayoutPanel225.ColumnCount = 1;
			this.myTableLayoutPanel225.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
			this.myTableLayoutPanel225.Controls.Add(this.lblSubRomDataMain3, 0, 0);
			this.myTableLayoutPanel225.Dock = System.Windows.Forms.DockStyle.Fill;
			this.myTableLayoutPanel225.Location = new System.Drawing.Point(0, 0);
			this.myTableLayoutPanel225.Margin = new System.Windows.Forms.Padding(0);
			this.myTableLayoutPanel225.MyShowBorder = false;
			this.myTableLayoutPanel225.Name = "myTableLayoutPanel225";
			this.myTableLayoutPanel225.RoundCornerBottom = false;
			this.myTableLayoutPanel225.RoundCornerTop = true;
			this.myTableLayoutPanel225.RowCount = 1;
			this.myTableLayoutPanel225.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.myTableLayoutPanel225.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.myTableLayoutPanel225.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.myTableLayoutPanel225.Size = new System.Drawing.Size(741, 25);
			this.myTableLayoutPanel225.TabIndex = 1;
			#endregion

			#region Skin:lblSubRomDataMain3
			this.lblSubRomDataMain3.AutoSize = true;
			this.lblSubRomDataMain3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lblSubRomDataMain3.ForeColor = System.Drawing.Color.White;
			this.lblSubRomDataMain3.Location = new System.Drawing.Point(3, 1);
			this.lblSubRomDataMain3.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
			this.lblSubRomDataMain3.Name = "lblSubRomDataMain3";
			this.lblSubRomDataMain3.Size = new System.Drawing.Size(136, 20);
			this.lblSubRomDataMain3.TabIndex = 2;
			this.lblSubRomDataMain3.Text = "读取SubRom数据";
			this.lblSubRomDataMain3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			#endregion

			#region Skin:lblSubRomDataFailure
			this.lblSubRomDataFailure.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.lblSubRomDataFailure.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lblSubRomDataFailure.Location = new System.Drawing.Point(99, 133);
			this.lblSubRomDataFailure.Name = "lblSubRomDataFailure";
			this.lblSubRomDataFailure.Size = new System.Drawing.Size(543, 227);
			this.lblSubRomDataFailure.TabIndex = 2;
			this.lblSubRomDataFailure.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;//设置总是中
			#endregion
			#endregion

			#region TabPageMainCircuitCheck DataInitialization
			this.tabPageMainCircuitCheck.Controls.Add(this.myTableLayoutPanel219);
			this.tabPageMainCircuitCheck.Location = new System.Drawing.Point(0, 19);
			this.tabPageMainCircuitCheck.Name = "tabPageMainCircuitCheck";
			this.tabPageMainCircuitCheck.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageMainCircuitCheck.Size = new System.Drawing.Size(753, 565);
			this.tabPageMainCircuitCheck.TabIndex = 16;
			this.tabPageMainCircuitCheck.Text = " 主高压回路电路自检";
			this.tabPageMainCircuitCheck.UseVisualStyleBackColor = true;

			#region Skin:myTableLayoutPanel219
			this.myTableLayoutPanel219.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
			this.myTableLayoutPanel219.ColumnCount = 1;
			this.myTableLayoutPanel219.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.myTableLayoutPanel219.Controls.Add(this.myTableLayoutPanel227, 0, 1);
			this.myTableLayoutPanel219.Controls.Add(this.myTCMainCircuitCheck, 0, 0);
			this.myTableLayoutPanel219.Dock = System.Windows.Forms.DockStyle.Fill;
			this.myTableLayoutPanel219.Location = new System.Drawing.Point(3, 3);
			this.myTableLayoutPanel219.Margin = new System.Windows.Forms.Padding(8);
			this.myTableLayoutPanel219.MyShowBorder = false;
			this.myTableLayoutPanel219.Name = "myTableLayoutPanel219";
			this.myTableLayoutPanel219.RoundCornerBottom = true;
			this.myTableLayoutPanel219.RoundCornerTop = true;
			this.myTableLayoutPanel219.RowCount = 2;
			this.myTableLayoutPanel219.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.myTableLayoutPanel219.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 64F));
			this.myTableLayoutPanel219.Size = new System.Drawing.Size(747, 559);
			this.myTableLayoutPanel219.TabIndex = 4;
			#endregion

			#region Skin:myTableLayoutPanel227
			this.myTableLayoutPanel227.BackColor = System.Drawing.SystemColors.Control;
			this.myTableLayoutPanel227.ColumnCount = 2;
			this.myTableLayoutPanel227.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.myTableLayoutPanel227.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.myTableLayoutPanel227.Controls.Add(this.vdsBtnMainCircuitCheckNext, 1, 0);
			this.myTableLayoutPanel227.Controls.Add(this.vdsBtnMainCircuitCheckExit, 0, 0);
			this.myTableLayoutPanel227.Dock = System.Windows.Forms.DockStyle.Fill;
			this.myTableLayoutPanel227.Location = new System.Drawing.Point(8, 503);
			this.myTableLayoutPanel227.Margin = new System.Windows.Forms.Padding(8);
			this.myTableLayoutPanel227.MyShowBorder = false;
			this.myTableLayoutPanel227.Name = "myTableLayoutPanel227";
			this.myTableLayoutPanel227.RoundCornerBottom = true;
			this.myTableLayoutPanel227.RoundCornerTop = true;
			this.myTableLayoutPanel227.RowCount = 1;
			this.myTableLayoutPanel227.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.myTableLayoutPanel227.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 48F));
			this.myTableLayoutPanel227.Size = new System.Drawing.Size(731, 48);
			this.myTableLayoutPanel227.TabIndex = 4;
			#endregion

			#region Skin:vdsBtnMainCircuitCheckNext
			this.vdsBtnMainCircuitCheckNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.vdsBtnMainCircuitCheckNext.FlatAppearance.BorderSize = 0;
			this.vdsBtnMainCircuitCheckNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.vdsBtnMainCircuitCheckNext.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.vdsBtnMainCircuitCheckNext.ForeColor = System.Drawing.SystemColors.Window;
			this.vdsBtnMainCircuitCheckNext.ImageIndex = 0;
			this.vdsBtnMainCircuitCheckNext.ImageList = this.imageListButton;
			this.vdsBtnMainCircuitCheckNext.Location = new System.Drawing.Point(604, 10);
			this.vdsBtnMainCircuitCheckNext.Name = "vdsBtnMainCircuitCheckNext";
			this.vdsBtnMainCircuitCheckNext.Size = new System.Drawing.Size(124, 35);
			this.vdsBtnMainCircuitCheckNext.TabIndex = 4;
			this.vdsBtnMainCircuitCheckNext.Text = "下一步";
			this.vdsBtnMainCircuitCheckNext.UseVisualStyleBackColor = true;
			this.vdsBtnMainCircuitCheckNext.Click += new System.EventHandler(this.vdsBtnMainCircuitCheckNext_Click);
			#endregion

			#region Skin:vdsBtnMainCircuitCheckExit
			this.vdsBtnMainCircuitCheckExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.vdsBtnMainCircuitCheckExit.FlatAppearance.BorderSize = 0;
			this.vdsBtnMainCircuitCheckExit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.vdsBtnMainCircuitCheckExit.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.vdsBtnMainCircuitCheckExit.ForeColor = System.Drawing.SystemColors.Window;
			this.vdsBtnMainCircuitCheckExit.ImageIndex = 0;
			this.vdsBtnMainCircuitCheckExit.ImageList = this.imageListButton;
			this.vdsBtnMainCircuitCheckExit.Location = new System.Drawing.Point(3, 10);
			this.vdsBtnMainCircuitCheckExit.Name = "vdsBtnMainCircuitCheckExit";
			this.vdsBtnMainCircuitCheckExit.Size = new System.Drawing.Size(124, 35);
			this.vdsBtnMainCircuitCheckExit.TabIndex = 5;
			this.vdsBtnMainCircuitCheckExit.Text = "退出";
			this.vdsBtnMainCircuitCheckExit.UseVisualStyleBackColor = true;
			this.vdsBtnMainCircuitCheckExit.Click += new System.EventHandler(this.vdsBtnMainCircuitCheckExit_Click);
			#endregion

			#region Skin:myTCMainCircuitCheck
			this.myTCMainCircuitCheck.Controls.Add(this.tabPageMainCircuitCheckStart);
			this.myTCMainCircuitCheck.Controls.Add(this.tabPageMainCircuitCheckSuccess);
			this.myTCMainCircuitCheck.Controls.Add(this.tabPageMainCircuitCheckFailure);
			this.myTCMainCircuitCheck.DisplayAdjust = new System.Windows.Forms.Padding(-4, -5, 4, 4);
			this.myTCMainCircuitCheck.Dock = System.Windows.Forms.DockStyle.Fill;
			this.myTCMainCircuitCheck.ItemSize = new System.Drawing.Size(20, 21);
			this.myTCMainCircuitCheck.Location = new System.Drawing.Point(0, 0);
			this.myTCMainCircuitCheck.Margin = new System.Windows.Forms.Padding(0);
			this.myTCMainCircuitCheck.Name = "myTCMainCircuitCheck";
			this.myTCMainCircuitCheck.SelectedIndex = 0;
			this.myTCMainCircuitCheck.Size = new System.Drawing.Size(747, 495);
			this.myTCMainCircuitCheck.TabIndex = 3;
			#endregion

			#region Skin:tabPageMainCircuitCheckStart
			this.tabPageMainCircuitCheckStart.BackColor = System.Drawing.Color.Transparent;
			this.tabPageMainCircuitCheckStart.Controls.Add(this.myTableLayoutPanel228);
			this.tabPageMainCircuitCheckStart.Location = new System.Drawing.Point(0, 20);
			this.tabPageMainCircuitCheckStart.Name = "tabPageMainCircuitCheckStart";
			this.tabPageMainCircuitCheckStart.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageMainCircuitCheckStart.Size = new System.Drawing.Size(747, 475);
			this.tabPageMainCircuitCheckStart.TabIndex = 0;
			this.tabPageMainCircuitCheckStart.Text = "开始";
			this.tabPageMainCircuitCheckStart.UseVisualStyleBackColor = true;

			#region Skin:myTableLayoutPanel228
			this.myTableLayoutPanel228.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
			this.myTableLayoutPanel228.ColumnCount = 1;
			this.myTableLayoutPanel228.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.myTableLayoutPanel228.Controls.Add(this.myTableLayoutPanel229, 0, 0);
			this.myTableLayoutPanel228.Controls.Add(this.lblMainCircuitCheckStart, 0, 1);
			this.myTableLayoutPanel228.Dock = System.Windows.Forms.DockStyle.Fill;
			this.myTableLayoutPanel228.Location = new System.Drawing.Point(3, 3);
			this.myTableLayoutPanel228.Margin = new System.Windows.Forms.Padding(8);
			this.myTableLayoutPanel228.MyShowBorder = true;
			this.myTableLayoutPanel228.Name = "myTableLayoutPanel228";
			this.myTableLayoutPanel228.RoundCornerBottom = true;
			this.myTableLayoutPanel228.RoundCornerTop = true;
			this.myTableLayoutPanel228.RowCount = 2;
			this.myTableLayoutPanel228.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
			this.myTableLayoutPanel228.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.myTableLayoutPanel228.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.myTableLayoutPanel228.Size = new System.Drawing.Size(741, 469);
			this.myTableLayoutPanel228.TabIndex = 9;
			#endregion

			#region Skin:myTableLayoutPanel229
			this.myTableLayoutPanel229.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
			this.myTableLayoutPanel229.ColumnCount = 1;
			this.myTableLayoutPanel229.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
			this.myTableLayoutPanel229.Controls.Add(this.lblMainCircuitCheckMain1, 0, 0);
			this.myTableLayoutPanel229.Dock = System.Windows.Forms.DockStyle.Fill;
			this.myTableLayoutPanel229.Location = new System.Drawing.Point(0, 0);
			this.myTableLayoutPanel229.Margin = new System.Windows.Forms.Padding(0);
			this.myTableLayoutPanel229.MyShowBorder = false;
			this.myTableLayoutPanel229.Name = "myTableLayoutPanel229";
			this.myTableLayoutPanel229.RoundCornerBottom = false;
			this.myTableLayoutPanel229.RoundCornerTop = true;
			this.myTableLayoutPanel229.RowCount = 1;
			this.myTableLayoutPanel229.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.myTableLayoutPanel229.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
			this.myTableLayoutPanel229.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
			this.myTableLayoutPanel229.Size = new System.Drawing.Size(741, 21);
			this.myTableLayoutPanel229.TabIndex = 1;
			#endregion

			#region Skin:lblMainCircuitCheckMain1
			this.lblMainCircuitCheckMain1.AutoSize = true;
			this.lblMainCircuitCheckMain1.BackColor = System.Drawing.Color.Transparent;
			this.lblMainCircuitCheckMain1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lblMainCircuitCheckMain1.ForeColor = System.Drawing.Color.White;
			this.lblMainCircuitCheckMain1.Location = new System.Drawing.Point(3, 1);
			this.lblMainCircuitCheckMain1.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
			this.lblMainCircuitCheckMain1.Name = "lblMainCircuitCheckMain1";
			this.lblMainCircuitCheckMain1.Size = new System.Drawing.Size(153, 20);
			this.lblMainCircuitCheckMain1.TabIndex = 2;
			this.lblMainCircuitCheckMain1.Text = "主高压回路电路自检";
			this.lblMainCircuitCheckMain1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			#endregion

			#region Skin:lblMainCircuitCheckStart
			this.lblMainCircuitCheckStart.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.lblMainCircuitCheckStart.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lblMainCircuitCheckStart.Location = new System.Drawing.Point(99, 131);
			this.lblMainCircuitCheckStart.Name = "lblMainCircuitCheckStart";
			this.lblMainCircuitCheckStart.Size = new System.Drawing.Size(543, 227);
			this.lblMainCircuitCheckStart.TabIndex = 2;
			this.lblMainCircuitCheckStart.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;//设置总是中
			#endregion
			#endregion

			#region Skin:tabPageMainCircuitCheckSuccess
			this.tabPageMainCircuitCheckSuccess.BackColor = System.Drawing.Color.Transparent;
			this.tabPageMainCircuitCheckSuccess.Controls.Add(this.myTableLayoutPanel230);
			this.tabPageMainCircuitCheckSuccess.Location = new System.Drawing.Point(0, 20);
			this.tabPageMainCircuitCheckSuccess.Name = "tabPageMainCircuitCheckSuccess";
			this.tabPageMainCircuitCheckSuccess.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageMainCircuitCheckSuccess.Size = new System.Drawing.Size(747, 475);
			this.tabPageMainCircuitCheckSuccess.TabIndex = 1;
			this.tabPageMainCircuitCheckSuccess.Text = "成功";
			this.tabPageMainCircuitCheckSuccess.UseVisualStyleBackColor = true;

			#region Skin:myTableLayoutPanel230
			this.myTableLayoutPanel230.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
			this.myTableLayoutPanel230.ColumnCount = 1;
			this.myTableLayoutPanel230.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.myTableLayoutPanel230.Controls.Add(this.myTableLayoutPanel231, 0, 0);
			this.myTableLayoutPanel230.Controls.Add(this.lblMainCircuitCheckSuccess, 0, 1);
			this.myTableLayoutPanel230.Dock = System.Windows.Forms.DockStyle.Fill;
			this.myTableLayoutPanel230.Location = new System.Drawing.Point(3, 3);
			this.myTableLayoutPanel230.Margin = new System.Windows.Forms.Padding(8);
			this.myTableLayoutPanel230.MyShowBorder = true;
			this.myTableLayoutPanel230.Name = "myTableLayoutPanel230";
			this.myTableLayoutPanel230.RoundCornerBottom = true;
			this.myTableLayoutPanel230.RoundCornerTop = true;
			this.myTableLayoutPanel230.RowCount = 2;
			this.myTableLayoutPanel230.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.myTableLayoutPanel230.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.myTableLayoutPanel230.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.myTableLayoutPanel230.Size = new System.Drawing.Size(741, 469);
			this.myTableLayoutPanel230.TabIndex = 9;
			#endregion

			#region Skin:myTableLayoutPanel231
			this.myTableLayoutPanel231.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
			this.myTableLayoutPanel231.ColumnCount = 1;
			this.myTableLayoutPanel231.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
			this.myTableLayoutPanel231.Controls.Add(this.lblMainCircuitCheckMain2, 0, 0);
			this.myTableLayoutPanel231.Dock = System.Windows.Forms.DockStyle.Fill;
			this.myTableLayoutPanel231.Location = new System.Drawing.Point(0, 0);
			this.myTableLayoutPanel231.Margin = new System.Windows.Forms.Padding(0);
			this.myTableLayoutPanel231.MyShowBorder = false;
			this.myTableLayoutPanel231.Name = "myTableLayoutPanel231";
			this.myTableLayoutPanel231.RoundCornerBottom = false;
			this.myTableLayoutPanel231.RoundCornerTop = true;
			this.myTableLayoutPanel231.RowCount = 1;
			this.myTableLayoutPanel231.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.myTableLayoutPanel231.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.myTableLayoutPanel231.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.myTableLayoutPanel231.Size = new System.Drawing.Size(741, 25);
			this.myTableLayoutPanel231.TabIndex = 1;
			#endregion

			#region Skin:lblMainCircuitCheckMain2
			this.lblMainCircuitCheckMain2.AutoSize = true;
			this.lblMainCircuitCheckMain2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lblMainCircuitCheckMain2.ForeColor = System.Drawing.Color.White;
			this.lblMainCircuitCheckMain2.Location = new System.Drawing.Point(3, 1);
			this.lblMainCircuitCheckMain2.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
			this.lblMainCircuitCheckMain2.Name = "lblMainCircuitCheckMain2";
			this.lblMainCircuitCheckMain2.Size = new System.Drawing.Size(153, 20);
			this.lblMainCircuitCheckMain2.TabIndex = 2;
			this.lblMainCircuitCheckMain2.Text = "主高压回路电路自检";
			this.lblMainCircuitCheckMain2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			#endregion

			#region Skin:lblMainCircuitCheckSuccess
			this.lblMainCircuitCheckSuccess.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
			this.lblMainCircuitCheckSuccess.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.lblMainCircuitCheckSuccess.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lblMainCircuitCheckSuccess.Location = new System.Drawing.Point(99, 133);
			this.lblMainCircuitCheckSuccess.Name = "lblMainCircuitCheckSuccess";
			this.lblMainCircuitCheckSuccess.Size = new System.Drawing.Size(543, 227);
			this.lblMainCircuitCheckSuccess.TabIndex = 2;
			this.lblMainCircuitCheckSuccess.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;//设置总是中
			#endregion
			#endregion

			#region Skin:tabPageMainCircuitCheckFailure
			this.tabPageMainCircuitCheckFailure.BackColor = System.Drawing.Color.Transparent;
			this.tabPageMainCircuitCheckFailure.Controls.Add(this.myTableLayoutPanel232);
			this.tabPageMainCircuitCheckFailure.Location = new System.Drawing.Point(0, 20);
			this.tabPageMainCircuitCheckFailure.Name = "tabPageMainCircuitCheckFailure";
			this.tabPageMainCircuitCheckFailure.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageMainCircuitCheckFailure.Size = new System.Drawing.Size(747, 475);
			this.tabPageMainCircuitCheckFailure.TabIndex = 2;
			this.tabPageMainCircuitCheckFailure.Text = "失败";
			this.tabPageMainCircuitCheckFailure.UseVisualStyleBackColor = true;

			#region Skin:myTableLayoutPanel232
			this.myTableLayoutPanel232.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
			this.myTableLayoutPanel232.ColumnCount = 1;
			this.myTableLayoutPanel232.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.myTableLayoutPanel232.Controls.Add(this.myTableLayoutPanel233, 0, 0);
			this.myTableLayoutPanel232.Controls.Add(this.lblMainCircuitCheckFailure, 0, 1);
			this.myTableLayoutPanel232.Dock = System.Windows.Forms.DockStyle.Fill;
			this.myTableLayoutPanel232.Location = new System.Drawing.Point(3, 3);
			this.myTableLayoutPanel232.Margin = new System.Windows.Forms.Padding(8);
			this.myTableLayoutPanel232.MyShowBorder = true;
			this.myTableLayoutPanel232.Name = "myTableLayoutPanel232";
			this.myTableLayoutPanel232.RoundCornerBottom = true;
			this.myTableLayoutPanel232.RoundCornerTop = true;
			this.myTableLayoutPanel232.RowCount = 2;
			this.myTableLayoutPanel232.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.myTableLayoutPanel232.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.myTableLayoutPanel232.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.myTableLayoutPanel232.Size = new System.Drawing.Size(741, 469);
			this.myTableLayoutPanel232.TabIndex = 8;
			#endregion

			#region Skin:myTableLayoutPanel233
			this.myTableLayoutPanel233.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
			this.myTableLayoutPanel233.ColumnCount = 1;
			this.myTableLayoutPanel233.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
			this.myTableLayoutPanel233.Controls.Add(this.lblMainCircuitCheckMain3, 0, 0);
			this.myTableLayoutPanel233.Dock = System.Windows.Forms.DockStyle.Fill;
			this.myTableLayoutPanel233.Location = new System.Drawing.Point(0, 0);
			this.myTableLayoutPanel233.Margin = new System.Windows.Forms.Padding(0);
			this.myTableLayoutPanel233.MyShowBorder = false;
			this.myTableLayoutPanel233.Name = "myTableLayoutPanel233";
			this.myTableLayoutPanel233.RoundCornerBottom = false;
			this.myTableLayoutPanel233.RoundCornerTop = true;
			this.myTableLayoutPanel233.RowCount = 1;
			this.myTableLayoutPanel233.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.myTableLayoutPanel233.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.myTableLayoutPanel233.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.myTableLayoutPanel233.Size = new System.Drawing.Size(741, 25);
			this.myTableLayoutPanel233.TabIndex = 1;
			#endregion

			#region Skin:lblMainCircuitCheckMain3
			this.lblMainCircuitCheckMain3.AutoSize = true;
			this.lblMainCircuitCheckMain3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lblMainCircuitCheckMain3.ForeColor = System.Drawing.Color.White;
			this.lblMainCircuitCheckMain3.Location = new System.Drawing.Point(3, 1);
			this.lblMainCircuitCheckMain3.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
			this.lblMainCircuitCheckMain3.Name = "lblMainCircuitCheckMain3";
			this.lblMainCircuitCheckMain3.Size = new System.Drawing.Size(153, 20);
			this.lblMainCircuitCheckMain3.TabIndex = 2;
			this.lblMainCircuitCheckMain3.Text = "主高压回路电路自检";
			this.lblMainCircuitCheckMain3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			#endregion

			#region Skin:lblMainCircuitCheckFailure
			this.lblMainCircuitCheckFailure.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.lblMainCircuitCheckFailure.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lblMainCircuitCheckFailure.Location = new System.Drawing.Point(97, 133);
			this.lblMainCircuitCheckFailure.Name = "lblMainCircuitCheckFailure";
			this.lblMainCircuitCheckFailure.Size = new System.Drawing.Size(546, 227);
			this.lblMainCircuitCheckFailure.TabIndex = 2;
			this.lblMainCircuitCheckFailure.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;//设置总是中
			#endregion
			#endregion
			#endregion

			#region TabPageOffboardChargerCircuit DataInitialization
			this.tabPageOffboardChargerCircuit.Controls.Add(this.myTableLayoutPanel234);
			this.tabPageOffboardChargerCircuit.Location = new System.Drawing.Point(0, 19);
			this.tabPageOffboardChargerCircuit.Name = "tabPageOffboardChargerCircuit";
			this.tabPageOffboardChargerCircuit.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageOffboardChargerCircuit.Size = new System.Drawing.Size(753, 565);
			this.tabPageOffboardChargerCircuit.TabIndex = 17;
			this.tabPageOffboardChargerCircuit.Text = "车载充电(慢充)高压回路电路自检";
			this.tabPageOffboardChargerCircuit.UseVisualStyleBackColor = true;

			#region Skin:myTableLayoutPanel234
			this.myTableLayoutPanel234.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
			this.myTableLayoutPanel234.ColumnCount = 1;
			this.myTableLayoutPanel234.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.myTableLayoutPanel234.Controls.Add(this.myTableLayoutPanel235, 0, 1);
			this.myTableLayoutPanel234.Controls.Add(this.myTCOffboardChargerCircuit, 0, 0);
			this.myTableLayoutPanel234.Dock = System.Windows.Forms.DockStyle.Fill;
			this.myTableLayoutPanel234.Location = new System.Drawing.Point(3, 3);
			this.myTableLayoutPanel234.Margin = new System.Windows.Forms.Padding(8);
			this.myTableLayoutPanel234.MyShowBorder = false;
			this.myTableLayoutPanel234.Name = "myTableLayoutPanel234";
			this.myTableLayoutPanel234.RoundCornerBottom = true;
			this.myTableLayoutPanel234.RoundCornerTop = true;
			this.myTableLayoutPanel234.RowCount = 2;
			this.myTableLayoutPanel234.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.myTableLayoutPanel234.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 64F));
			this.myTableLayoutPanel234.Size = new System.Drawing.Size(747, 559);
			this.myTableLayoutPanel234.TabIndex = 4;
			#endregion

			#region Skin:myTableLayoutPanel235
			this.myTableLayoutPanel235.BackColor = System.Drawing.SystemColors.Control;
			this.myTableLayoutPanel235.ColumnCount = 2;
			this.myTableLayoutPanel235.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.myTableLayoutPanel235.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.myTableLayoutPanel235.Controls.Add(this.vdsBtnOffboardChargerCircuitNext, 1, 0);
			this.myTableLayoutPanel235.Controls.Add(this.vdsBtnOffboardChargerCircuitExit, 0, 0);
			this.myTableLayoutPanel235.Dock = System.Windows.Forms.DockStyle.Fill;
			this.myTableLayoutPanel235.Location = new System.Drawing.Point(8, 503);
			this.myTableLayoutPanel235.Margin = new System.Windows.Forms.Padding(8);
			this.myTableLayoutPanel235.MyShowBorder = false;
			this.myTableLayoutPanel235.Name = "myTableLayoutPanel235";
			this.myTableLayoutPanel235.RoundCornerBottom = true;
			this.myTableLayoutPanel235.RoundCornerTop = true;
			this.myTableLayoutPanel235.RowCount = 1;
			this.myTableLayoutPanel235.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.myTableLayoutPanel235.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 48F));
			this.myTableLayoutPanel235.Size = new System.Drawing.Size(731, 48);
			this.myTableLayoutPanel235.TabIndex = 4;
			#endregion

			#region Skin:vdsBtnOffboardChargerCircuitNext
			this.vdsBtnOffboardChargerCircuitNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.vdsBtnOffboardChargerCircuitNext.FlatAppearance.BorderSize = 0;
			this.vdsBtnOffboardChargerCircuitNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.vdsBtnOffboardChargerCircuitNext.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.vdsBtnOffboardChargerCircuitNext.ForeColor = System.Drawing.SystemColors.Window;
			this.vdsBtnOffboardChargerCircuitNext.ImageIndex = 0;
			this.vdsBtnOffboardChargerCircuitNext.ImageList = this.imageListButton;
			this.vdsBtnOffboardChargerCircuitNext.Location = new System.Drawing.Point(604, 10);
			this.vdsBtnOffboardChargerCircuitNext.Name = "vdsBtnOffboardChargerCircuitNext";
			this.vdsBtnOffboardChargerCircuitNext.Size = new System.Drawing.Size(124, 35);
			this.vdsBtnOffboardChargerCircuitNext.TabIndex = 4;
			this.vdsBtnOffboardChargerCircuitNext.Text = "下一步";
			this.vdsBtnOffboardChargerCircuitNext.UseVisualStyleBackColor = true;
			this.vdsBtnOffboardChargerCircuitNext.Click += new System.EventHandler(this.vdsBtnOffboardChargerCircuitNext_Click);
			#endregion

			#region Skin:vdsBtnOffboardChargerCircuitExit
			this.vdsBtnOffboardChargerCircuitExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.vdsBtnOffboardChargerCircuitExit.FlatAppearance.BorderSize = 0;
			this.vdsBtnOffboardChargerCircuitExit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.vdsBtnOffboardChargerCircuitExit.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.vdsBtnOffboardChargerCircuitExit.ForeColor = System.Drawing.SystemColors.Window;
			this.vdsBtnOffboardChargerCircuitExit.ImageIndex = 0;
			this.vdsBtnOffboardChargerCircuitExit.ImageList = this.imageListButton;
			this.vdsBtnOffboardChargerCircuitExit.Location = new System.Drawing.Point(3, 10);
			this.vdsBtnOffboardChargerCircuitExit.Name = "vdsBtnOffboardChargerCircuitExit";
			this.vdsBtnOffboardChargerCircuitExit.Size = new System.Drawing.Size(124, 35);
			this.vdsBtnOffboardChargerCircuitExit.TabIndex = 5;
			this.vdsBtnOffboardChargerCircuitExit.Text = "退出";
			this.vdsBtnOffboardChargerCircuitExit.UseVisualStyleBackColor = true;
			this.vdsBtnOffboardChargerCircuitExit.Click += new System.EventHandler(this.vdsBtnOffboardChargerCircuitExit_Click);
			#endregion

			#region Skin:myTCOffboardChargerCircuit
			this.myTCOffboardChargerCircuit.Controls.Add(this.tabPageOffboardChargerCircuitStart);
			this.myTCOffboardChargerCircuit.Controls.Add(this.tabPageOffboardChargerCircuitSuccess);
			this.myTCOffboardChargerCircuit.Controls.Add(this.tabPageOffboardChargerCircuitFailure);
			this.myTCOffboardChargerCircuit.DisplayAdjust = new System.Windows.Forms.Padding(-4, -5, 4, 4);
			this.myTCOffboardChargerCircuit.Dock = System.Windows.Forms.DockStyle.Fill;
			this.myTCOffboardChargerCircuit.ItemSize = new System.Drawing.Size(20, 21);
			this.myTCOffboardChargerCircuit.Location = new System.Drawing.Point(0, 0);
			this.myTCOffboardChargerCircuit.Margin = new System.Windows.Forms.Padding(0);
			this.myTCOffboardChargerCircuit.Name = "myTCOffboardChargerCircuit";
			this.myTCOffboardChargerCircuit.SelectedIndex = 0;
			this.myTCOffboardChargerCircuit.Size = new System.Drawing.Size(747, 495);
			this.myTCOffboardChargerCircuit.TabIndex = 3;
			#endregion

			#region Skin:tabPageOffboardChargerCircuitStart
			this.tabPageOffboardChargerCircuitStart.BackColor = System.Drawing.Color.Transparent;
			this.tabPageOffboardChargerCircuitStart.Controls.Add(this.myTableLayoutPanel236);
			this.tabPageOffboardChargerCircuitStart.Location = new System.Drawing.Point(0, 20);
			this.tabPageOffboardChargerCircuitStart.Name = "tabPageOffboardChargerCircuitStart";
			this.tabPageOffboardChargerCircuitStart.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageOffboardChargerCircuitStart.Size = new System.Drawing.Size(747, 475);
			this.tabPageOffboardChargerCircuitStart.TabIndex = 0;
			this.tabPageOffboardChargerCircuitStart.Text = "开始";
			this.tabPageOffboardChargerCircuitStart.UseVisualStyleBackColor = true;

			#region Skin:myTableLayoutPanel236
			this.myTableLayoutPanel236.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
			this.myTableLayoutPanel236.ColumnCount = 1;
			this.myTableLayoutPanel236.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.myTableLayoutPanel236.Controls.Add(this.myTableLayoutPanel237, 0, 0);
			this.myTableLayoutPanel236.Controls.Add(this.lblOffboardChargerCircuitStart, 0, 1);
			this.myTableLayoutPanel236.Dock = System.Windows.Forms.DockStyle.Fill;
			this.myTableLayoutPanel236.Location = new System.Drawing.Point(3, 3);
			this.myTableLayoutPanel236.Margin = new System.Windows.Forms.Padding(8);
			this.myTableLayoutPanel236.MyShowBorder = true;
			this.myTableLayoutPanel236.Name = "myTableLayoutPanel236";
			this.myTableLayoutPanel236.RoundCornerBottom = true;
			this.myTableLayoutPanel236.RoundCornerTop = true;
			this.myTableLayoutPanel236.RowCount = 2;
			this.myTableLayoutPanel236.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
			this.myTableLayoutPanel236.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.myTableLayoutPanel236.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.myTableLayoutPanel236.Size = new System.Drawing.Size(741, 469);
			this.myTableLayoutPanel236.TabIndex = 9;
			#endregion

			#region Skin:myTableLayoutPanel237
			this.myTableLayoutPanel237.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
			this.myTableLayoutPanel237.ColumnCount = 1;
			this.myTableLayoutPanel237.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
			this.myTableLayoutPanel237.Controls.Add(this.lblOffboardChargerCircuitMain1, 0, 0);
			this.myTableLayoutPanel237.Dock = System.Windows.Forms.DockStyle.Fill;
			this.myTableLayoutPanel237.Location = new System.Drawing.Point(0, 0);
			this.myTableLayoutPanel237.Margin = new System.Windows.Forms.Padding(0);
			this.myTableLayoutPanel237.MyShowBorder = false;
			this.myTableLayoutPanel237.Name = "myTableLayoutPanel237";
			this.myTableLayoutPanel237.RoundCornerBottom = false;
			this.myTableLayoutPanel237.RoundCornerTop = true;
			this.myTableLayoutPanel237.RowCount = 1;
			this.myTableLayoutPanel237.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.myTableLayoutPanel237.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
			this.myTableLayoutPanel237.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
			this.myTableLayoutPanel237.Size = new System.Drawing.Size(741, 21);
			this.myTableLayoutPanel237.TabIndex = 1;
			#endregion

			#region Skin:lblOffboardChargerCircuitMain1
			this.lblOffboardChargerCircuitMain1.AutoSize = true;
			this.lblOffboardChargerCircuitMain1.BackColor = System.Drawing.Color.Transparent;
			this.lblOffboardChargerCircuitMain1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lblOffboardChargerCircuitMain1.ForeColor = System.Drawing.Color.White;
			this.lblOffboardChargerCircuitMain1.Location = new System.Drawing.Point(3, 1);
			this.lblOffboardChargerCircuitMain1.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
			this.lblOffboardChargerCircuitMain1.Name = "lblOffboardChargerCircuitMain1";
			this.lblOffboardChargerCircuitMain1.Size = new System.Drawing.Size(243, 20);
			this.lblOffboardChargerCircuitMain1.TabIndex = 2;
			this.lblOffboardChargerCircuitMain1.Text = "车载充电(慢充)高压回路电路自检";
			this.lblOffboardChargerCircuitMain1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			#endregion

			#region Skin:lblOffboardChargerCircuitStart
			this.lblOffboardChargerCircuitStart.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.lblOffboardChargerCircuitStart.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lblOffboardChargerCircuitStart.Location = new System.Drawing.Point(99, 131);
			this.lblOffboardChargerCircuitStart.Name = "lblOffboardChargerCircuitStart";
			this.lblOffboardChargerCircuitStart.Size = new System.Drawing.Size(543, 227);
			this.lblOffboardChargerCircuitStart.TabIndex = 2;
			this.lblOffboardChargerCircuitStart.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;//设置总是中
			#endregion
			#endregion

			#region Skin:tabPageOffboardChargerCircuitSuccess
			this.tabPageOffboardChargerCircuitSuccess.BackColor = System.Drawing.Color.Transparent;
			this.tabPageOffboardChargerCircuitSuccess.Controls.Add(this.myTableLayoutPanel238);
			this.tabPageOffboardChargerCircuitSuccess.Location = new System.Drawing.Point(0, 20);
			this.tabPageOffboardChargerCircuitSuccess.Name = "tabPageOffboardChargerCircuitSuccess";
			this.tabPageOffboardChargerCircuitSuccess.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageOffboardChargerCircuitSuccess.Size = new System.Drawing.Size(747, 475);
			this.tabPageOffboardChargerCircuitSuccess.TabIndex = 1;
			this.tabPageOffboardChargerCircuitSuccess.Text = "成功";
			this.tabPageOffboardChargerCircuitSuccess.UseVisualStyleBackColor = true;

			#region Skin:myTableLayoutPanel238
			this.myTableLayoutPanel238.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
			this.myTableLayoutPanel238.ColumnCount = 1;
			this.myTableLayoutPanel238.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.myTableLayoutPanel238.Controls.Add(this.myTableLayoutPanel239, 0, 0);
			this.myTableLayoutPanel238.Controls.Add(this.lblOffboardChargerCircuitSuccess, 0, 1);
			this.myTableLayoutPanel238.Dock = System.Windows.Forms.DockStyle.Fill;
			this.myTableLayoutPanel238.Location = new System.Drawing.Point(3, 3);
			this.myTableLayoutPanel238.Margin = new System.Windows.Forms.Padding(8);
			this.myTableLayoutPanel238.MyShowBorder = true;
			this.myTableLayoutPanel238.Name = "myTableLayoutPanel238";
			this.myTableLayoutPanel238.RoundCornerBottom = true;
			this.myTableLayoutPanel238.RoundCornerTop = true;
			this.myTableLayoutPanel238.RowCount = 2;
			this.myTableLayoutPanel238.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.myTableLayoutPanel238.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.myTableLayoutPanel238.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.myTableLayoutPanel238.Size = new System.Drawing.Size(741, 469);
			this.myTableLayoutPanel238.TabIndex = 9;
			#endregion

			#region Skin:myTableLayoutPanel239
			this.myTableLayoutPanel239.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
			this.myTableLayoutPanel239.ColumnCount = 1;
			this.myTableLayoutPanel239.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
			this.myTableLayoutPanel239.Controls.Add(this.lblOffboardChargerCircuitMain2, 0, 0);
			this.myTableLayoutPanel239.Dock = System.Windows.Forms.DockStyle.Fill;
			this.myTableLayoutPanel239.Location = new System.Drawing.Point(0, 0);
			#endregion
			#endregion
			#endregion
		}
	}
}
