using System;
using System.Windows.Forms;
using VDS.LogComponent;
using VDS.RTDComponent.Parameter;
using VDS.Common.Forms;
using VDS.RTDComponent.Diagnostics;
using VDS.Common;
using VDS.Common.FileOperation;

namespace VDS.Pages_Shortcut
{
    /// <summary>
    /// 其他
    /// </summary>
    public partial class Others : BaseUserControl
    {
        /// <summary>
        /// Builds the charging-circuit self-test start, success and failure tabs, plus maintenance
        /// layout.
        /// </summary>
        private void InitializeComponentPart12()
        {
            // 
            // myTableLayoutPanel239
            // 
            this.myTableLayoutPanel239.Margin = new System.Windows.Forms.Padding(0);
            this.myTableLayoutPanel239.MyShowBorder = false;
            this.myTableLayoutPanel239.Name = "myTableLayoutPanel239";
            this.myTableLayoutPanel239.RoundCornerBottom = false;
            this.myTableLayoutPanel239.RoundCornerTop = true;
            this.myTableLayoutPanel239.RowCount = 1;
            this.myTableLayoutPanel239.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel239.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel239.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel239.Size = new System.Drawing.Size(741, 25);
            this.myTableLayoutPanel239.TabIndex = 1;
            // 
            // lblOffboardChargerCircuitMain2
            // 
            this.lblOffboardChargerCircuitMain2.AutoSize = true;
            this.lblOffboardChargerCircuitMain2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblOffboardChargerCircuitMain2.ForeColor = System.Drawing.Color.White;
            this.lblOffboardChargerCircuitMain2.Location = new System.Drawing.Point(3, 1);
            this.lblOffboardChargerCircuitMain2.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.lblOffboardChargerCircuitMain2.Name = "lblOffboardChargerCircuitMain2";
            this.lblOffboardChargerCircuitMain2.Size = new System.Drawing.Size(243, 20);
            this.lblOffboardChargerCircuitMain2.TabIndex = 2;
            this.lblOffboardChargerCircuitMain2.Text = "车载充电(慢充)高压回路电路自检";
            this.lblOffboardChargerCircuitMain2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblOffboardChargerCircuitSuccess
            // 
            this.lblOffboardChargerCircuitSuccess.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.lblOffboardChargerCircuitSuccess.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblOffboardChargerCircuitSuccess.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblOffboardChargerCircuitSuccess.Location = new System.Drawing.Point(99, 133);
            this.lblOffboardChargerCircuitSuccess.Name = "lblOffboardChargerCircuitSuccess";
            this.lblOffboardChargerCircuitSuccess.Size = new System.Drawing.Size(543, 227);
            this.lblOffboardChargerCircuitSuccess.TabIndex = 2;
            this.lblOffboardChargerCircuitSuccess.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tabPageOffboardChargerCircuitFailure
            // 
            this.tabPageOffboardChargerCircuitFailure.BackColor = System.Drawing.Color.Transparent;
            this.tabPageOffboardChargerCircuitFailure.Controls.Add(this.myTableLayoutPanel240);
            this.tabPageOffboardChargerCircuitFailure.Location = new System.Drawing.Point(0, 20);
            this.tabPageOffboardChargerCircuitFailure.Name = "tabPageOffboardChargerCircuitFailure";
            this.tabPageOffboardChargerCircuitFailure.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageOffboardChargerCircuitFailure.Size = new System.Drawing.Size(747, 475);
            this.tabPageOffboardChargerCircuitFailure.TabIndex = 2;
            this.tabPageOffboardChargerCircuitFailure.Text = "失败";
            this.tabPageOffboardChargerCircuitFailure.UseVisualStyleBackColor = true;
            // 
            // myTableLayoutPanel240
            // 
            this.myTableLayoutPanel240.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel240.ColumnCount = 1;
            this.myTableLayoutPanel240.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel240.Controls.Add(this.myTableLayoutPanel241, 0, 0);
            this.myTableLayoutPanel240.Controls.Add(this.lblOffboardChargerCircuitFailure, 0, 1);
            this.myTableLayoutPanel240.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel240.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel240.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel240.MyShowBorder = true;
            this.myTableLayoutPanel240.Name = "myTableLayoutPanel240";
            this.myTableLayoutPanel240.RoundCornerBottom = true;
            this.myTableLayoutPanel240.RoundCornerTop = true;
            this.myTableLayoutPanel240.RowCount = 2;
            this.myTableLayoutPanel240.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel240.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel240.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel240.Size = new System.Drawing.Size(741, 469);
            this.myTableLayoutPanel240.TabIndex = 8;
            // 
            // myTableLayoutPanel241
            // 
            this.myTableLayoutPanel241.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.myTableLayoutPanel241.ColumnCount = 1;
            this.myTableLayoutPanel241.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.myTableLayoutPanel241.Controls.Add(this.lblOffboardChargerCircuitMain3, 0, 0);
            this.myTableLayoutPanel241.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel241.Location = new System.Drawing.Point(0, 0);
            this.myTableLayoutPanel241.Margin = new System.Windows.Forms.Padding(0);
            this.myTableLayoutPanel241.MyShowBorder = false;
            this.myTableLayoutPanel241.Name = "myTableLayoutPanel241";
            this.myTableLayoutPanel241.RoundCornerBottom = false;
            this.myTableLayoutPanel241.RoundCornerTop = true;
            this.myTableLayoutPanel241.RowCount = 1;
            this.myTableLayoutPanel241.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel241.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel241.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel241.Size = new System.Drawing.Size(741, 25);
            this.myTableLayoutPanel241.TabIndex = 1;
            // 
            // lblOffboardChargerCircuitMain3
            // 
            this.lblOffboardChargerCircuitMain3.AutoSize = true;
            this.lblOffboardChargerCircuitMain3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblOffboardChargerCircuitMain3.ForeColor = System.Drawing.Color.White;
            this.lblOffboardChargerCircuitMain3.Location = new System.Drawing.Point(3, 1);
            this.lblOffboardChargerCircuitMain3.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.lblOffboardChargerCircuitMain3.Name = "lblOffboardChargerCircuitMain3";
            this.lblOffboardChargerCircuitMain3.Size = new System.Drawing.Size(243, 20);
            this.lblOffboardChargerCircuitMain3.TabIndex = 2;
            this.lblOffboardChargerCircuitMain3.Text = "车载充电(慢充)高压回路电路自检";
            this.lblOffboardChargerCircuitMain3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblOffboardChargerCircuitFailure
            // 
            this.lblOffboardChargerCircuitFailure.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblOffboardChargerCircuitFailure.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblOffboardChargerCircuitFailure.Location = new System.Drawing.Point(99, 133);
            this.lblOffboardChargerCircuitFailure.Name = "lblOffboardChargerCircuitFailure";
            this.lblOffboardChargerCircuitFailure.Size = new System.Drawing.Size(543, 227);
            this.lblOffboardChargerCircuitFailure.TabIndex = 2;
            this.lblOffboardChargerCircuitFailure.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tabPageOnboardChargerCircuit
            // 
            this.tabPageOnboardChargerCircuit.Controls.Add(this.myTableLayoutPanel242);
            this.tabPageOnboardChargerCircuit.Location = new System.Drawing.Point(0, 19);
            this.tabPageOnboardChargerCircuit.Name = "tabPageOnboardChargerCircuit";
            this.tabPageOnboardChargerCircuit.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageOnboardChargerCircuit.Size = new System.Drawing.Size(753, 565);
            this.tabPageOnboardChargerCircuit.TabIndex = 18;
            this.tabPageOnboardChargerCircuit.Text = "非车载充电(快充)高压回路电路自检";
            this.tabPageOnboardChargerCircuit.UseVisualStyleBackColor = true;
            // 
            // myTableLayoutPanel242
            // 
            this.myTableLayoutPanel242.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel242.ColumnCount = 1;
            this.myTableLayoutPanel242.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel242.Controls.Add(this.myTableLayoutPanel243, 0, 1);
            this.myTableLayoutPanel242.Controls.Add(this.myTCOnboardChargerCircuit, 0, 0);
            this.myTableLayoutPanel242.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel242.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel242.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel242.MyShowBorder = false;
            this.myTableLayoutPanel242.Name = "myTableLayoutPanel242";
            this.myTableLayoutPanel242.RoundCornerBottom = true;
            this.myTableLayoutPanel242.RoundCornerTop = true;
            this.myTableLayoutPanel242.RowCount = 2;
            this.myTableLayoutPanel242.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel242.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 64F));
            this.myTableLayoutPanel242.Size = new System.Drawing.Size(747, 559);
            this.myTableLayoutPanel242.TabIndex = 4;
            // 
            // myTableLayoutPanel243
            // 
            this.myTableLayoutPanel243.BackColor = System.Drawing.SystemColors.Control;
            this.myTableLayoutPanel243.ColumnCount = 2;
            this.myTableLayoutPanel243.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel243.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel243.Controls.Add(this.vdsBtnOnboardChargerCircuitNext, 1, 0);
            this.myTableLayoutPanel243.Controls.Add(this.vdsBtnOnboardChargerCircuitExit, 0, 0);
            this.myTableLayoutPanel243.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel243.Location = new System.Drawing.Point(8, 503);
            this.myTableLayoutPanel243.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel243.MyShowBorder = false;
            this.myTableLayoutPanel243.Name = "myTableLayoutPanel243";
            this.myTableLayoutPanel243.RoundCornerBottom = true;
            this.myTableLayoutPanel243.RoundCornerTop = true;
            this.myTableLayoutPanel243.RowCount = 1;
            this.myTableLayoutPanel243.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel243.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            this.myTableLayoutPanel243.Size = new System.Drawing.Size(731, 48);
            this.myTableLayoutPanel243.TabIndex = 4;
            // 
            // vdsBtnOnboardChargerCircuitNext
            // 
            this.vdsBtnOnboardChargerCircuitNext.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.vdsBtnOnboardChargerCircuitNext.FlatAppearance.BorderSize = 0;
            this.vdsBtnOnboardChargerCircuitNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.vdsBtnOnboardChargerCircuitNext.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.vdsBtnOnboardChargerCircuitNext.ForeColor = System.Drawing.SystemColors.Window;
            this.vdsBtnOnboardChargerCircuitNext.ImageIndex = 0;
            this.vdsBtnOnboardChargerCircuitNext.ImageList = this.imageListButton;
            this.vdsBtnOnboardChargerCircuitNext.Location = new System.Drawing.Point(604, 10);
            this.vdsBtnOnboardChargerCircuitNext.Name = "vdsBtnOnboardChargerCircuitNext";
            this.vdsBtnOnboardChargerCircuitNext.Size = new System.Drawing.Size(124, 35);
            this.vdsBtnOnboardChargerCircuitNext.TabIndex = 4;
            this.vdsBtnOnboardChargerCircuitNext.Text = "下一步";
            this.vdsBtnOnboardChargerCircuitNext.UseVisualStyleBackColor = true;
            this.vdsBtnOnboardChargerCircuitNext.Click += new System.EventHandler(this.vdsBtnOnboardChargerCircuitNext_Click);
            // 
            // vdsBtnOnboardChargerCircuitExit
            // 
            this.vdsBtnOnboardChargerCircuitExit.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.vdsBtnOnboardChargerCircuitExit.FlatAppearance.BorderSize = 0;
            this.vdsBtnOnboardChargerCircuitExit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.vdsBtnOnboardChargerCircuitExit.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.vdsBtnOnboardChargerCircuitExit.ForeColor = System.Drawing.SystemColors.Window;
            this.vdsBtnOnboardChargerCircuitExit.ImageIndex = 0;
            this.vdsBtnOnboardChargerCircuitExit.ImageList = this.imageListButton;
            this.vdsBtnOnboardChargerCircuitExit.Location = new System.Drawing.Point(3, 10);
            this.vdsBtnOnboardChargerCircuitExit.Name = "vdsBtnOnboardChargerCircuitExit";
            this.vdsBtnOnboardChargerCircuitExit.Size = new System.Drawing.Size(124, 35);
            this.vdsBtnOnboardChargerCircuitExit.TabIndex = 5;
            this.vdsBtnOnboardChargerCircuitExit.Text = "退出";
            this.vdsBtnOnboardChargerCircuitExit.UseVisualStyleBackColor = true;
            this.vdsBtnOnboardChargerCircuitExit.Click += new System.EventHandler(this.vdsBtnOnboardChargerCircuitExit_Click);
            // 
            // myTCOnboardChargerCircuit
            // 
            this.myTCOnboardChargerCircuit.Controls.Add(this.tabPageOnboardChargerCircuitStart);
            this.myTCOnboardChargerCircuit.Controls.Add(this.tabPageOnboardChargerCircuitSuccess);
            this.myTCOnboardChargerCircuit.Controls.Add(this.tabPageOnboardChargerCircuitFailure);
            this.myTCOnboardChargerCircuit.DisplayAdjust = new System.Windows.Forms.Padding(-4, -5, 4, 4);
            this.myTCOnboardChargerCircuit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTCOnboardChargerCircuit.ItemSize = new System.Drawing.Size(20, 21);
            this.myTCOnboardChargerCircuit.Location = new System.Drawing.Point(0, 0);
            this.myTCOnboardChargerCircuit.Margin = new System.Windows.Forms.Padding(0);
            this.myTCOnboardChargerCircuit.Name = "myTCOnboardChargerCircuit";
            this.myTCOnboardChargerCircuit.SelectedIndex = 0;
            this.myTCOnboardChargerCircuit.Size = new System.Drawing.Size(747, 495);
            this.myTCOnboardChargerCircuit.TabIndex = 3;
            // 
            // tabPageOnboardChargerCircuitStart
            // 
            this.tabPageOnboardChargerCircuitStart.BackColor = System.Drawing.Color.Transparent;
            this.tabPageOnboardChargerCircuitStart.Controls.Add(this.myTableLayoutPanel244);
            this.tabPageOnboardChargerCircuitStart.Location = new System.Drawing.Point(0, 20);
            this.tabPageOnboardChargerCircuitStart.Name = "tabPageOnboardChargerCircuitStart";
            this.tabPageOnboardChargerCircuitStart.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageOnboardChargerCircuitStart.Size = new System.Drawing.Size(747, 475);
            this.tabPageOnboardChargerCircuitStart.TabIndex = 0;
            this.tabPageOnboardChargerCircuitStart.Text = "开始";
            this.tabPageOnboardChargerCircuitStart.UseVisualStyleBackColor = true;
            // 
            // myTableLayoutPanel244
            // 
            this.myTableLayoutPanel244.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel244.ColumnCount = 1;
            this.myTableLayoutPanel244.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel244.Controls.Add(this.myTableLayoutPanel245, 0, 0);
            this.myTableLayoutPanel244.Controls.Add(this.lblOnboardChargerCircuitStart, 0, 1);
            this.myTableLayoutPanel244.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel244.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel244.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel244.MyShowBorder = true;
            this.myTableLayoutPanel244.Name = "myTableLayoutPanel244";
            this.myTableLayoutPanel244.RoundCornerBottom = true;
            this.myTableLayoutPanel244.RoundCornerTop = true;
            this.myTableLayoutPanel244.RowCount = 2;
            this.myTableLayoutPanel244.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            this.myTableLayoutPanel244.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel244.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel244.Size = new System.Drawing.Size(741, 469);
            this.myTableLayoutPanel244.TabIndex = 9;
            // 
            // myTableLayoutPanel245
            // 
            this.myTableLayoutPanel245.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.myTableLayoutPanel245.ColumnCount = 1;
            this.myTableLayoutPanel245.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.myTableLayoutPanel245.Controls.Add(this.lblOnboardChargerCircuitMain1, 0, 0);
            this.myTableLayoutPanel245.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel245.Location = new System.Drawing.Point(0, 0);
            this.myTableLayoutPanel245.Margin = new System.Windows.Forms.Padding(0);
            this.myTableLayoutPanel245.MyShowBorder = false;
            this.myTableLayoutPanel245.Name = "myTableLayoutPanel245";
            this.myTableLayoutPanel245.RoundCornerBottom = false;
            this.myTableLayoutPanel245.RoundCornerTop = true;
            this.myTableLayoutPanel245.RowCount = 1;
            this.myTableLayoutPanel245.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel245.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            this.myTableLayoutPanel245.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            this.myTableLayoutPanel245.Size = new System.Drawing.Size(741, 21);
            this.myTableLayoutPanel245.TabIndex = 1;
            // 
            // lblOnboardChargerCircuitMain1
            // 
            this.lblOnboardChargerCircuitMain1.AutoSize = true;
            this.lblOnboardChargerCircuitMain1.BackColor = System.Drawing.Color.Transparent;
            this.lblOnboardChargerCircuitMain1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblOnboardChargerCircuitMain1.ForeColor = System.Drawing.Color.White;
            this.lblOnboardChargerCircuitMain1.Location = new System.Drawing.Point(3, 1);
            this.lblOnboardChargerCircuitMain1.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.lblOnboardChargerCircuitMain1.Name = "lblOnboardChargerCircuitMain1";
            this.lblOnboardChargerCircuitMain1.Size = new System.Drawing.Size(259, 20);
            this.lblOnboardChargerCircuitMain1.TabIndex = 2;
            this.lblOnboardChargerCircuitMain1.Text = "非车载充电(快充)高压回路电路自检";
            this.lblOnboardChargerCircuitMain1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblOnboardChargerCircuitStart
            // 
            this.lblOnboardChargerCircuitStart.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblOnboardChargerCircuitStart.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblOnboardChargerCircuitStart.Location = new System.Drawing.Point(99, 131);
            this.lblOnboardChargerCircuitStart.Name = "lblOnboardChargerCircuitStart";
            this.lblOnboardChargerCircuitStart.Size = new System.Drawing.Size(543, 227);
            this.lblOnboardChargerCircuitStart.TabIndex = 2;
            this.lblOnboardChargerCircuitStart.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tabPageOnboardChargerCircuitSuccess
            // 
            this.tabPageOnboardChargerCircuitSuccess.BackColor = System.Drawing.Color.Transparent;
            this.tabPageOnboardChargerCircuitSuccess.Controls.Add(this.myTableLayoutPanel246);
            this.tabPageOnboardChargerCircuitSuccess.Location = new System.Drawing.Point(0, 20);
            this.tabPageOnboardChargerCircuitSuccess.Name = "tabPageOnboardChargerCircuitSuccess";
            this.tabPageOnboardChargerCircuitSuccess.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageOnboardChargerCircuitSuccess.Size = new System.Drawing.Size(747, 475);
            this.tabPageOnboardChargerCircuitSuccess.TabIndex = 1;
            this.tabPageOnboardChargerCircuitSuccess.Text = "成功";
            this.tabPageOnboardChargerCircuitSuccess.UseVisualStyleBackColor = true;
            // 
            // myTableLayoutPanel246
            // 
            this.myTableLayoutPanel246.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel246.ColumnCount = 1;
            this.myTableLayoutPanel246.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel246.Controls.Add(this.myTableLayoutPanel247, 0, 0);
            this.myTableLayoutPanel246.Controls.Add(this.lblOnboardChargerCircuitSuccess, 0, 1);
            this.myTableLayoutPanel246.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel246.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel246.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel246.MyShowBorder = true;
            this.myTableLayoutPanel246.Name = "myTableLayoutPanel246";
            this.myTableLayoutPanel246.RoundCornerBottom = true;
            this.myTableLayoutPanel246.RoundCornerTop = true;
            this.myTableLayoutPanel246.RowCount = 2;
            this.myTableLayoutPanel246.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel246.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel246.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel246.Size = new System.Drawing.Size(741, 469);
            this.myTableLayoutPanel246.TabIndex = 9;
            // 
            // myTableLayoutPanel247
            // 
            this.myTableLayoutPanel247.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.myTableLayoutPanel247.ColumnCount = 1;
            this.myTableLayoutPanel247.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.myTableLayoutPanel247.Controls.Add(this.lblOnboardChargerCircuitMain2, 0, 0);
            this.myTableLayoutPanel247.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel247.Location = new System.Drawing.Point(0, 0);
            this.myTableLayoutPanel247.Margin = new System.Windows.Forms.Padding(0);
            this.myTableLayoutPanel247.MyShowBorder = false;
            this.myTableLayoutPanel247.Name = "myTableLayoutPanel247";
            this.myTableLayoutPanel247.RoundCornerBottom = false;
            this.myTableLayoutPanel247.RoundCornerTop = true;
            this.myTableLayoutPanel247.RowCount = 1;
            this.myTableLayoutPanel247.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel247.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel247.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel247.Size = new System.Drawing.Size(741, 25);
            this.myTableLayoutPanel247.TabIndex = 1;
            // 
            // lblOnboardChargerCircuitMain2
            // 
            this.lblOnboardChargerCircuitMain2.AutoSize = true;
            this.lblOnboardChargerCircuitMain2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblOnboardChargerCircuitMain2.ForeColor = System.Drawing.Color.White;
            this.lblOnboardChargerCircuitMain2.Location = new System.Drawing.Point(3, 1);
            this.lblOnboardChargerCircuitMain2.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.lblOnboardChargerCircuitMain2.Name = "lblOnboardChargerCircuitMain2";
            this.lblOnboardChargerCircuitMain2.Size = new System.Drawing.Size(259, 20);
            this.lblOnboardChargerCircuitMain2.TabIndex = 2;
            this.lblOnboardChargerCircuitMain2.Text = "非车载充电(快充)高压回路电路自检";
            this.lblOnboardChargerCircuitMain2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblOnboardChargerCircuitSuccess
            // 
            this.lblOnboardChargerCircuitSuccess.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.lblOnboardChargerCircuitSuccess.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblOnboardChargerCircuitSuccess.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblOnboardChargerCircuitSuccess.Location = new System.Drawing.Point(99, 133);
            this.lblOnboardChargerCircuitSuccess.Name = "lblOnboardChargerCircuitSuccess";
            this.lblOnboardChargerCircuitSuccess.Size = new System.Drawing.Size(543, 227);
            this.lblOnboardChargerCircuitSuccess.TabIndex = 2;
            this.lblOnboardChargerCircuitSuccess.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tabPageOnboardChargerCircuitFailure
            // 
            this.tabPageOnboardChargerCircuitFailure.BackColor = System.Drawing.Color.Transparent;
            this.tabPageOnboardChargerCircuitFailure.Controls.Add(this.myTableLayoutPanel248);
            this.tabPageOnboardChargerCircuitFailure.Location = new System.Drawing.Point(0, 20);
            this.tabPageOnboardChargerCircuitFailure.Name = "tabPageOnboardChargerCircuitFailure";
            this.tabPageOnboardChargerCircuitFailure.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageOnboardChargerCircuitFailure.Size = new System.Drawing.Size(747, 475);
            this.tabPageOnboardChargerCircuitFailure.TabIndex = 2;
            this.tabPageOnboardChargerCircuitFailure.Text = "失败";
            this.tabPageOnboardChargerCircuitFailure.UseVisualStyleBackColor = true;
            // 
            // myTableLayoutPanel248
            // 
            this.myTableLayoutPanel248.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel248.ColumnCount = 1;
            this.myTableLayoutPanel248.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel248.Controls.Add(this.myTableLayoutPanel249, 0, 0);
            this.myTableLayoutPanel248.Controls.Add(this.lblOnboardChargerCircuitFailure, 0, 1);
            this.myTableLayoutPanel248.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel248.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel248.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel248.MyShowBorder = true;
            this.myTableLayoutPanel248.Name = "myTableLayoutPanel248";
            this.myTableLayoutPanel248.RoundCornerBottom = true;
            this.myTableLayoutPanel248.RoundCornerTop = true;
            this.myTableLayoutPanel248.RowCount = 2;
            this.myTableLayoutPanel248.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel248.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel248.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel248.Size = new System.Drawing.Size(741, 469);
            this.myTableLayoutPanel248.TabIndex = 8;
            // 
            // myTableLayoutPanel249
            // 
            this.myTableLayoutPanel249.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.myTableLayoutPanel249.ColumnCount = 1;
            this.myTableLayoutPanel249.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.myTableLayoutPanel249.Controls.Add(this.lblOnboardChargerCircuitMain3, 0, 0);
            this.myTableLayoutPanel249.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel249.Location = new System.Drawing.Point(0, 0);
            this.myTableLayoutPanel249.Margin = new System.Windows.Forms.Padding(0);
            this.myTableLayoutPanel249.MyShowBorder = false;
            this.myTableLayoutPanel249.Name = "myTableLayoutPanel249";
            this.myTableLayoutPanel249.RoundCornerBottom = false;
            this.myTableLayoutPanel249.RoundCornerTop = true;
            this.myTableLayoutPanel249.RowCount = 1;
            this.myTableLayoutPanel249.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel249.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel249.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel249.Size = new System.Drawing.Size(741, 25);
            this.myTableLayoutPanel249.TabIndex = 1;
            // 
            // lblOnboardChargerCircuitMain3
            // 
            this.lblOnboardChargerCircuitMain3.AutoSize = true;
            this.lblOnboardChargerCircuitMain3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblOnboardChargerCircuitMain3.ForeColor = System.Drawing.Color.White;
            this.lblOnboardChargerCircuitMain3.Location = new System.Drawing.Point(3, 1);
            this.lblOnboardChargerCircuitMain3.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.lblOnboardChargerCircuitMain3.Name = "lblOnboardChargerCircuitMain3";
            this.lblOnboardChargerCircuitMain3.Size = new System.Drawing.Size(259, 20);
            this.lblOnboardChargerCircuitMain3.TabIndex = 2;
            this.lblOnboardChargerCircuitMain3.Text = "非车载充电(快充)高压回路电路自检";
            this.lblOnboardChargerCircuitMain3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblOnboardChargerCircuitFailure
            // 
            this.lblOnboardChargerCircuitFailure.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblOnboardChargerCircuitFailure.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblOnboardChargerCircuitFailure.Location = new System.Drawing.Point(99, 133);
            this.lblOnboardChargerCircuitFailure.Name = "lblOnboardChargerCircuitFailure";
            this.lblOnboardChargerCircuitFailure.Size = new System.Drawing.Size(543, 227);
            this.lblOnboardChargerCircuitFailure.TabIndex = 2;
            this.lblOnboardChargerCircuitFailure.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // vdsMainNext
            // 
            this.vdsMainNext.FlatAppearance.BorderSize = 0;
            this.vdsMainNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.vdsMainNext.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.vdsMainNext.ImageIndex = 0;
            this.vdsMainNext.ImageList = this.imageListButton;
            this.vdsMainNext.Location = new System.Drawing.Point(455, 3);
            this.vdsMainNext.Name = "vdsMainNext";
            this.vdsMainNext.Size = new System.Drawing.Size(124, 35);
            this.vdsMainNext.TabIndex = 0;
            this.vdsMainNext.Text = "下一步";
            this.vdsMainNext.UseVisualStyleBackColor = true;
            // 
            // myTableLayoutPanel11
            // 
            this.myTableLayoutPanel11.BackColor = System.Drawing.SystemColors.Control;
            this.myTableLayoutPanel11.ColumnCount = 2;
            this.myTableLayoutPanel11.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel11.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel11.Controls.Add(this.vdsButton1, 0, 0);
            this.myTableLayoutPanel11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel11.Location = new System.Drawing.Point(0, 0);
            this.myTableLayoutPanel11.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel11.MyShowBorder = true;
            this.myTableLayoutPanel11.Name = "myTableLayoutPanel11";
            this.myTableLayoutPanel11.RoundCornerBottom = true;
            this.myTableLayoutPanel11.RoundCornerTop = true;
            this.myTableLayoutPanel11.RowCount = 1;
            this.myTableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel11.Size = new System.Drawing.Size(200, 100);
            this.myTableLayoutPanel11.TabIndex = 0;
            // 
            // vdsButton1
            // 
            this.vdsButton1.Dock = System.Windows.Forms.DockStyle.Right;
            this.vdsButton1.FlatAppearance.BorderSize = 0;
            this.vdsButton1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.vdsButton1.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.vdsButton1.ImageIndex = 0;
            this.vdsButton1.ImageList = this.imageListButton;
            this.vdsButton1.Location = new System.Drawing.Point(3, 3);
            this.vdsButton1.Name = "vdsButton1";
            this.vdsButton1.Size = new System.Drawing.Size(94, 94);
            this.vdsButton1.TabIndex = 2;
            this.vdsButton1.Text = "下一步";
            this.vdsButton1.UseVisualStyleBackColor = true;
            // 
            // vdsButton2
            // 
            this.vdsButton2.Dock = System.Windows.Forms.DockStyle.Left;
            this.vdsButton2.FlatAppearance.BorderSize = 0;
            this.vdsButton2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.vdsButton2.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.vdsButton2.ImageIndex = 0;
            this.vdsButton2.ImageList = this.imageListButton;
            this.vdsButton2.Location = new System.Drawing.Point(3, 3);
            this.vdsButton2.Name = "vdsButton2";
            this.vdsButton2.Size = new System.Drawing.Size(124, 387);
            this.vdsButton2.TabIndex = 1;
            this.vdsButton2.Text = "退出";
            this.vdsButton2.UseVisualStyleBackColor = true;
            // 
            // myTableLayoutPanel14
            // 
            this.myTableLayoutPanel14.BackColor = System.Drawing.SystemColors.Control;
            this.myTableLayoutPanel14.ColumnCount = 2;
            this.myTableLayoutPanel14.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel14.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel14.Controls.Add(this.vdsButton5, 0, 0);
            this.myTableLayoutPanel14.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel14.Location = new System.Drawing.Point(0, 0);
            this.myTableLayoutPanel14.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel14.MyShowBorder = true;
            this.myTableLayoutPanel14.Name = "myTableLayoutPanel14";
            this.myTableLayoutPanel14.RoundCornerBottom = true;
            this.myTableLayoutPanel14.RoundCornerTop = true;
            this.myTableLayoutPanel14.RowCount = 1;
            this.myTableLayoutPanel14.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel14.Size = new System.Drawing.Size(200, 100);
            this.myTableLayoutPanel14.TabIndex = 0;
            // 
            // vdsButton5
            // 
            this.vdsButton5.Dock = System.Windows.Forms.DockStyle.Right;
            this.vdsButton5.FlatAppearance.BorderSize = 0;
            this.vdsButton5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.vdsButton5.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.vdsButton5.ImageIndex = 0;
            this.vdsButton5.ImageList = this.imageListButton;
            this.vdsButton5.Location = new System.Drawing.Point(3, 3);
            this.vdsButton5.Name = "vdsButton5";
            this.vdsButton5.Size = new System.Drawing.Size(94, 94);
            this.vdsButton5.TabIndex = 2;
            this.vdsButton5.Text = "下一步";
            this.vdsButton5.UseVisualStyleBackColor = true;
            // 
            // vdsButton6
            // 
            this.vdsButton6.Dock = System.Windows.Forms.DockStyle.Left;
            this.vdsButton6.FlatAppearance.BorderSize = 0;
            this.vdsButton6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.vdsButton6.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.vdsButton6.ImageIndex = 0;
            this.vdsButton6.ImageList = this.imageListButton;
            this.vdsButton6.Location = new System.Drawing.Point(3, 3);
            this.vdsButton6.Name = "vdsButton6";
            this.vdsButton6.Size = new System.Drawing.Size(124, 387);
            this.vdsButton6.TabIndex = 1;
            this.vdsButton6.Text = "退出";
            this.vdsButton6.UseVisualStyleBackColor = true;
            // 
            // myTableLayoutPanel49
            // 
            this.myTableLayoutPanel49.BackColor = System.Drawing.SystemColors.Control;
            this.myTableLayoutPanel49.ColumnCount = 2;
            this.myTableLayoutPanel49.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel49.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel49.Controls.Add(this.btnMaintainExit, 0, 0);
            this.myTableLayoutPanel49.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel49.Location = new System.Drawing.Point(0, 0);
            this.myTableLayoutPanel49.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel49.MyShowBorder = true;
            this.myTableLayoutPanel49.Name = "myTableLayoutPanel49";
            this.myTableLayoutPanel49.RoundCornerBottom = true;
            this.myTableLayoutPanel49.RoundCornerTop = true;
            this.myTableLayoutPanel49.RowCount = 1;
            this.myTableLayoutPanel49.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel49.Size = new System.Drawing.Size(200, 100);
            this.myTableLayoutPanel49.TabIndex = 0;
            // 
            // btnMaintainExit
            // 
            this.btnMaintainExit.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnMaintainExit.FlatAppearance.BorderSize = 0;
            this.btnMaintainExit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMaintainExit.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnMaintainExit.ForeColor = System.Drawing.SystemColors.Window;
            this.btnMaintainExit.ImageIndex = 0;
            this.btnMaintainExit.ImageList = this.imageListButton;
            this.btnMaintainExit.Location = new System.Drawing.Point(3, 32);
            this.btnMaintainExit.Name = "btnMaintainExit";
            this.btnMaintainExit.Size = new System.Drawing.Size(94, 35);
            this.btnMaintainExit.TabIndex = 2;
            this.btnMaintainExit.Text = "下一步";
            this.btnMaintainExit.UseVisualStyleBackColor = true;
            // 
            // btnMaintainNext
            // 
            this.btnMaintainNext.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnMaintainNext.FlatAppearance.BorderSize = 0;
            this.btnMaintainNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMaintainNext.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnMaintainNext.ForeColor = System.Drawing.SystemColors.Window;
            this.btnMaintainNext.ImageIndex = 0;
            this.btnMaintainNext.ImageList = this.imageListButton;
            this.btnMaintainNext.Location = new System.Drawing.Point(598, 3);
            this.btnMaintainNext.Name = "btnMaintainNext";
            this.btnMaintainNext.Size = new System.Drawing.Size(124, 1);
            this.btnMaintainNext.TabIndex = 1;
            this.btnMaintainNext.Text = "下一步";
            this.btnMaintainNext.UseVisualStyleBackColor = true;
            // 
            // myTableLayoutPanel41
            // 
            this.myTableLayoutPanel41.BackColor = System.Drawing.SystemColors.Control;
            this.myTableLayoutPanel41.ColumnCount = 2;
            this.myTableLayoutPanel41.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel41.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel41.Controls.Add(this.myTableLayoutPanel43, 0, 0);
            this.myTableLayoutPanel41.Controls.Add(this.tabControlMaintain, 0, 1);
            this.myTableLayoutPanel41.Controls.Add(this.vdsButton8, 0, 0);
            this.myTableLayoutPanel41.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel41.Location = new System.Drawing.Point(0, 0);
            this.myTableLayoutPanel41.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel41.MyShowBorder = true;
            this.myTableLayoutPanel41.Name = "myTableLayoutPanel41";
            this.myTableLayoutPanel41.RoundCornerBottom = true;
            this.myTableLayoutPanel41.RoundCornerTop = true;
            this.myTableLayoutPanel41.RowCount = 2;
            this.myTableLayoutPanel41.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel41.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel41.Size = new System.Drawing.Size(200, 100);
            this.myTableLayoutPanel41.TabIndex = 0;
            // 
            // myTableLayoutPanel43
            // 
            this.myTableLayoutPanel43.BackColor = System.Drawing.SystemColors.Control;
            this.myTableLayoutPanel43.ColumnCount = 2;
            this.myTableLayoutPanel43.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel43.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel43.Controls.Add(this.vdsButton10, 0, 0);
            this.myTableLayoutPanel43.Controls.Add(this.vdsButton11, 1, 0);
            this.myTableLayoutPanel43.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel43.Location = new System.Drawing.Point(108, 8);
            this.myTableLayoutPanel43.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel43.MyShowBorder = false;
            this.myTableLayoutPanel43.Name = "myTableLayoutPanel43";
            this.myTableLayoutPanel43.RoundCornerBottom = true;
            this.myTableLayoutPanel43.RoundCornerTop = true;
            this.myTableLayoutPanel43.RowCount = 1;
            this.myTableLayoutPanel43.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel43.Size = new System.Drawing.Size(84, 4);
            this.myTableLayoutPanel43.TabIndex = 6;
            // 
            // vdsButton10
            // 
            this.vdsButton10.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.vdsButton10.FlatAppearance.BorderSize = 0;
            this.vdsButton10.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.vdsButton10.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.vdsButton10.ForeColor = System.Drawing.SystemColors.Window;
            this.vdsButton10.ImageIndex = 0;
            this.vdsButton10.ImageList = this.imageListButton;
            this.vdsButton10.Location = new System.Drawing.Point(3, 3);
            this.vdsButton10.Name = "vdsButton10";
            this.vdsButton10.Size = new System.Drawing.Size(36, 1);
            this.vdsButton10.TabIndex = 2;
            this.vdsButton10.Text = "下一步";
            this.vdsButton10.UseVisualStyleBackColor = true;
            // 
            // vdsButton11
            // 
            this.vdsButton11.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.vdsButton11.FlatAppearance.BorderSize = 0;
            this.vdsButton11.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.vdsButton11.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.vdsButton11.ForeColor = System.Drawing.SystemColors.Window;
            this.vdsButton11.ImageIndex = 0;
            this.vdsButton11.ImageList = this.imageListButton;
            this.vdsButton11.Location = new System.Drawing.Point(45, 3);
            this.vdsButton11.Name = "vdsButton11";
            this.vdsButton11.Size = new System.Drawing.Size(36, 1);
            this.vdsButton11.TabIndex = 1;
            this.vdsButton11.Text = "下一步";
            this.vdsButton11.UseVisualStyleBackColor = true;
            // 
            // tabControlMaintain
            // 
            this.tabControlMaintain.Controls.Add(this.tabPageMaintain1);
            this.tabControlMaintain.Controls.Add(this.tabPageMaintain2);
            this.tabControlMaintain.Controls.Add(this.tabPageMaintain3);
            this.tabControlMaintain.DisplayAdjust = new System.Windows.Forms.Padding(-4, -5, 4, 4);
            this.tabControlMaintain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlMaintain.ItemSize = new System.Drawing.Size(20, 21);
            this.tabControlMaintain.Location = new System.Drawing.Point(0, 20);
            this.tabControlMaintain.Margin = new System.Windows.Forms.Padding(0);
            this.tabControlMaintain.Name = "tabControlMaintain";
            this.tabControlMaintain.SelectedIndex = 0;
            this.tabControlMaintain.Size = new System.Drawing.Size(100, 80);
        }
    }
}
