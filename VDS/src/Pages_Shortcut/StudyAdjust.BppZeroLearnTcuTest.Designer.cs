using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using VDS.Common.Forms;

namespace VDS.Pages_Shortcut
{
    partial class StudyAdjust
    {
        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponentPart15()
        {
            this.myTableLayoutPanel205.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel205.Location = new System.Drawing.Point(0, 0);
            this.myTableLayoutPanel205.Margin = new System.Windows.Forms.Padding(0);
            this.myTableLayoutPanel205.MyShowBorder = false;
            this.myTableLayoutPanel205.Name = "myTableLayoutPanel205";
            this.myTableLayoutPanel205.RoundCornerBottom = false;
            this.myTableLayoutPanel205.RoundCornerTop = true;
            this.myTableLayoutPanel205.RowCount = 1;
            this.myTableLayoutPanel205.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel205.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel205.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel205.Size = new System.Drawing.Size(691, 25);
            this.myTableLayoutPanel205.TabIndex = 1;
            this.lbAPPZeroLearnMain3.AutoSize = true;
            this.lbAPPZeroLearnMain3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbAPPZeroLearnMain3.ForeColor = System.Drawing.Color.White;
            this.lbAPPZeroLearnMain3.Location = new System.Drawing.Point(3, 1);
            this.lbAPPZeroLearnMain3.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.lbAPPZeroLearnMain3.Name = "lbAPPZeroLearnMain3";
            this.lbAPPZeroLearnMain3.Size = new System.Drawing.Size(153, 20);
            this.lbAPPZeroLearnMain3.TabIndex = 2;
            this.lbAPPZeroLearnMain3.Text = "加速踏板零位自学习";
            this.lbAPPZeroLearnMain3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbAPPZeroLearnFailure
            // 
            this.lbAPPZeroLearnFailure.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lbAPPZeroLearnFailure.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbAPPZeroLearnFailure.Location = new System.Drawing.Point(74, 164);
            this.lbAPPZeroLearnFailure.Name = "lbAPPZeroLearnFailure";
            this.lbAPPZeroLearnFailure.Size = new System.Drawing.Size(543, 227);
            this.lbAPPZeroLearnFailure.TabIndex = 2;
            this.lbAPPZeroLearnFailure.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tabPageBPPZeroLearn
            // 
            this.tabPageBPPZeroLearn.Controls.Add(this.myTableLayoutPanel206);
            this.tabPageBPPZeroLearn.Location = new System.Drawing.Point(0, 19);
            this.tabPageBPPZeroLearn.Name = "tabPageBPPZeroLearn";
            this.tabPageBPPZeroLearn.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageBPPZeroLearn.Size = new System.Drawing.Size(703, 626);
            this.tabPageBPPZeroLearn.TabIndex = 24;
            this.tabPageBPPZeroLearn.Text = "制动踏板零位自学习";
            this.tabPageBPPZeroLearn.UseVisualStyleBackColor = true;
            // 
            // myTableLayoutPanel206
            // 
            this.myTableLayoutPanel206.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel206.ColumnCount = 1;
            this.myTableLayoutPanel206.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel206.Controls.Add(this.myTableLayoutPanel207, 0, 1);
            this.myTableLayoutPanel206.Controls.Add(this.myTCBPPZeroLearn, 0, 0);
            this.myTableLayoutPanel206.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel206.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel206.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel206.MyShowBorder = false;
            this.myTableLayoutPanel206.Name = "myTableLayoutPanel206";
            this.myTableLayoutPanel206.RoundCornerBottom = true;
            this.myTableLayoutPanel206.RoundCornerTop = true;
            this.myTableLayoutPanel206.RowCount = 2;
            this.myTableLayoutPanel206.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel206.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 64F));
            this.myTableLayoutPanel206.Size = new System.Drawing.Size(697, 620);
            this.myTableLayoutPanel206.TabIndex = 2;
            // 
            // myTableLayoutPanel207
            // 
            this.myTableLayoutPanel207.BackColor = System.Drawing.SystemColors.Control;
            this.myTableLayoutPanel207.ColumnCount = 2;
            this.myTableLayoutPanel207.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel207.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel207.Controls.Add(this.btnBPPZeroLearnExit, 0, 0);
            this.myTableLayoutPanel207.Controls.Add(this.btnBPPZeroLearnNext, 1, 0);
            this.myTableLayoutPanel207.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel207.Location = new System.Drawing.Point(8, 564);
            this.myTableLayoutPanel207.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel207.MyShowBorder = false;
            this.myTableLayoutPanel207.Name = "myTableLayoutPanel207";
            this.myTableLayoutPanel207.RoundCornerBottom = true;
            this.myTableLayoutPanel207.RoundCornerTop = true;
            this.myTableLayoutPanel207.RowCount = 1;
            this.myTableLayoutPanel207.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel207.Size = new System.Drawing.Size(681, 48);
            this.myTableLayoutPanel207.TabIndex = 4;
            // 
            // btnBPPZeroLearnExit
            // 
            this.btnBPPZeroLearnExit.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnBPPZeroLearnExit.FlatAppearance.BorderSize = 0;
            this.btnBPPZeroLearnExit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBPPZeroLearnExit.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnBPPZeroLearnExit.ForeColor = System.Drawing.SystemColors.Window;
            this.btnBPPZeroLearnExit.ImageIndex = 0;
            this.btnBPPZeroLearnExit.ImageList = this.imageListButton;
            this.btnBPPZeroLearnExit.Location = new System.Drawing.Point(3, 6);
            this.btnBPPZeroLearnExit.Name = "btnBPPZeroLearnExit";
            this.btnBPPZeroLearnExit.Size = new System.Drawing.Size(124, 35);
            this.btnBPPZeroLearnExit.TabIndex = 2;
            this.btnBPPZeroLearnExit.Text = "退出";
            this.btnBPPZeroLearnExit.UseVisualStyleBackColor = true;
            this.btnBPPZeroLearnExit.Click += new System.EventHandler(this.btnBPPZeroLearnExit_Click);
            // 
            // btnBPPZeroLearnNext
            // 
            this.btnBPPZeroLearnNext.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnBPPZeroLearnNext.FlatAppearance.BorderSize = 0;
            this.btnBPPZeroLearnNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBPPZeroLearnNext.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnBPPZeroLearnNext.ForeColor = System.Drawing.SystemColors.Window;
            this.btnBPPZeroLearnNext.ImageIndex = 0;
            this.btnBPPZeroLearnNext.ImageList = this.imageListButton;
            this.btnBPPZeroLearnNext.Location = new System.Drawing.Point(554, 10);
            this.btnBPPZeroLearnNext.Name = "btnBPPZeroLearnNext";
            this.btnBPPZeroLearnNext.Size = new System.Drawing.Size(124, 35);
            this.btnBPPZeroLearnNext.TabIndex = 1;
            this.btnBPPZeroLearnNext.Text = "下一步";
            this.btnBPPZeroLearnNext.UseVisualStyleBackColor = true;
            this.btnBPPZeroLearnNext.Click += new System.EventHandler(this.btnBPPZeroLearnNext_Click);
            // 
            // myTCBPPZeroLearn
            // 
            this.myTCBPPZeroLearn.Controls.Add(this.tabPageBPPZeroLearnStart);
            this.myTCBPPZeroLearn.Controls.Add(this.tabPageBPPZeroLearnSuccess);
            this.myTCBPPZeroLearn.Controls.Add(this.tabPageBPPZeroLearnFailure);
            this.myTCBPPZeroLearn.Controls.Add(this.tabPageBPPZeroLearnInput);
            this.myTCBPPZeroLearn.Controls.Add(this.tabPageInjectorCoding);
            this.myTCBPPZeroLearn.DisplayAdjust = new System.Windows.Forms.Padding(-4, -5, 4, 4);
            this.myTCBPPZeroLearn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTCBPPZeroLearn.ItemSize = new System.Drawing.Size(20, 21);
            this.myTCBPPZeroLearn.Location = new System.Drawing.Point(0, 0);
            this.myTCBPPZeroLearn.Margin = new System.Windows.Forms.Padding(0);
            this.myTCBPPZeroLearn.Name = "myTCBPPZeroLearn";
            this.myTCBPPZeroLearn.SelectedIndex = 0;
            this.myTCBPPZeroLearn.Size = new System.Drawing.Size(697, 556);
            this.myTCBPPZeroLearn.TabIndex = 3;
            this.myTCBPPZeroLearn.SelectedIndexChanged += new System.EventHandler(this.myTCBPPZeroLearn_SelectedIndexChanged);
            // 
            // tabPageBPPZeroLearnStart
            // 
            this.tabPageBPPZeroLearnStart.BackColor = System.Drawing.Color.Transparent;
            this.tabPageBPPZeroLearnStart.Controls.Add(this.myTableLayoutPanel208);
            this.tabPageBPPZeroLearnStart.Location = new System.Drawing.Point(0, 20);
            this.tabPageBPPZeroLearnStart.Name = "tabPageBPPZeroLearnStart";
            this.tabPageBPPZeroLearnStart.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageBPPZeroLearnStart.Size = new System.Drawing.Size(697, 536);
            this.tabPageBPPZeroLearnStart.TabIndex = 0;
            this.tabPageBPPZeroLearnStart.Text = "开始";
            this.tabPageBPPZeroLearnStart.UseVisualStyleBackColor = true;
            // 
            // myTableLayoutPanel208
            // 
            this.myTableLayoutPanel208.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel208.ColumnCount = 1;
            this.myTableLayoutPanel208.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel208.Controls.Add(this.myTableLayoutPanel209, 0, 0);
            this.myTableLayoutPanel208.Controls.Add(this.lbBPPZeroLearnStart, 0, 1);
            this.myTableLayoutPanel208.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel208.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel208.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel208.MyShowBorder = true;
            this.myTableLayoutPanel208.Name = "myTableLayoutPanel208";
            this.myTableLayoutPanel208.RoundCornerBottom = true;
            this.myTableLayoutPanel208.RoundCornerTop = true;
            this.myTableLayoutPanel208.RowCount = 2;
            this.myTableLayoutPanel208.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            this.myTableLayoutPanel208.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel208.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel208.Size = new System.Drawing.Size(691, 530);
            this.myTableLayoutPanel208.TabIndex = 9;
            // 
            // myTableLayoutPanel209
            // 
            this.myTableLayoutPanel209.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.myTableLayoutPanel209.ColumnCount = 1;
            this.myTableLayoutPanel209.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.myTableLayoutPanel209.Controls.Add(this.lbBPPZeroLearnMain1, 0, 0);
            this.myTableLayoutPanel209.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel209.Location = new System.Drawing.Point(0, 0);
            this.myTableLayoutPanel209.Margin = new System.Windows.Forms.Padding(0);
            this.myTableLayoutPanel209.MyShowBorder = false;
            this.myTableLayoutPanel209.Name = "myTableLayoutPanel209";
            this.myTableLayoutPanel209.RoundCornerBottom = false;
            this.myTableLayoutPanel209.RoundCornerTop = true;
            this.myTableLayoutPanel209.RowCount = 1;
            this.myTableLayoutPanel209.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel209.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            this.myTableLayoutPanel209.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            this.myTableLayoutPanel209.Size = new System.Drawing.Size(691, 21);
            this.myTableLayoutPanel209.TabIndex = 1;
            this.lbBPPZeroLearnMain1.AutoSize = true;
            this.lbBPPZeroLearnMain1.BackColor = System.Drawing.Color.Transparent;
            this.lbBPPZeroLearnMain1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbBPPZeroLearnMain1.ForeColor = System.Drawing.Color.White;
            this.lbBPPZeroLearnMain1.Location = new System.Drawing.Point(3, 1);
            this.lbBPPZeroLearnMain1.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.lbBPPZeroLearnMain1.Name = "lbBPPZeroLearnMain1";
            this.lbBPPZeroLearnMain1.Size = new System.Drawing.Size(153, 20);
            this.lbBPPZeroLearnMain1.TabIndex = 2;
            this.lbBPPZeroLearnMain1.Text = "制动踏板零位自学习";
            this.lbBPPZeroLearnMain1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbBPPZeroLearnStart
            // 
            this.lbBPPZeroLearnStart.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lbBPPZeroLearnStart.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbBPPZeroLearnStart.Location = new System.Drawing.Point(74, 162);
            this.lbBPPZeroLearnStart.Name = "lbBPPZeroLearnStart";
            this.lbBPPZeroLearnStart.Size = new System.Drawing.Size(543, 227);
            this.lbBPPZeroLearnStart.TabIndex = 2;
            this.lbBPPZeroLearnStart.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tabPageBPPZeroLearnSuccess
            // 
            this.tabPageBPPZeroLearnSuccess.BackColor = System.Drawing.Color.Transparent;
            this.tabPageBPPZeroLearnSuccess.Controls.Add(this.myTableLayoutPanel210);
            this.tabPageBPPZeroLearnSuccess.Location = new System.Drawing.Point(0, 20);
            this.tabPageBPPZeroLearnSuccess.Name = "tabPageBPPZeroLearnSuccess";
            this.tabPageBPPZeroLearnSuccess.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageBPPZeroLearnSuccess.Size = new System.Drawing.Size(697, 536);
            this.tabPageBPPZeroLearnSuccess.TabIndex = 1;
            this.tabPageBPPZeroLearnSuccess.Text = "成功";
            this.tabPageBPPZeroLearnSuccess.UseVisualStyleBackColor = true;
            // 
            // myTableLayoutPanel210
            // 
            this.myTableLayoutPanel210.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel210.ColumnCount = 1;
            this.myTableLayoutPanel210.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel210.Controls.Add(this.myTableLayoutPanel211, 0, 0);
            this.myTableLayoutPanel210.Controls.Add(this.lbBPPZeroLearnSuccess, 0, 1);
            this.myTableLayoutPanel210.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel210.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel210.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel210.MyShowBorder = true;
            this.myTableLayoutPanel210.Name = "myTableLayoutPanel210";
            this.myTableLayoutPanel210.RoundCornerBottom = true;
            this.myTableLayoutPanel210.RoundCornerTop = true;
            this.myTableLayoutPanel210.RowCount = 2;
            this.myTableLayoutPanel210.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel210.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel210.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel210.Size = new System.Drawing.Size(691, 530);
            this.myTableLayoutPanel210.TabIndex = 9;
            // 
            // myTableLayoutPanel211
            // 
            this.myTableLayoutPanel211.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.myTableLayoutPanel211.ColumnCount = 1;
            this.myTableLayoutPanel211.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.myTableLayoutPanel211.Controls.Add(this.lbBPPZeroLearnMain2, 0, 0);
            this.myTableLayoutPanel211.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel211.Location = new System.Drawing.Point(0, 0);
            this.myTableLayoutPanel211.Margin = new System.Windows.Forms.Padding(0);
            this.myTableLayoutPanel211.MyShowBorder = false;
            this.myTableLayoutPanel211.Name = "myTableLayoutPanel211";
            this.myTableLayoutPanel211.RoundCornerBottom = false;
            this.myTableLayoutPanel211.RoundCornerTop = true;
            this.myTableLayoutPanel211.RowCount = 1;
            this.myTableLayoutPanel211.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel211.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel211.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel211.Size = new System.Drawing.Size(691, 25);
            this.myTableLayoutPanel211.TabIndex = 1;
            this.lbBPPZeroLearnMain2.AutoSize = true;
            this.lbBPPZeroLearnMain2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbBPPZeroLearnMain2.ForeColor = System.Drawing.Color.White;
            this.lbBPPZeroLearnMain2.Location = new System.Drawing.Point(3, 1);
            this.lbBPPZeroLearnMain2.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.lbBPPZeroLearnMain2.Name = "lbBPPZeroLearnMain2";
            this.lbBPPZeroLearnMain2.Size = new System.Drawing.Size(153, 20);
            this.lbBPPZeroLearnMain2.TabIndex = 2;
            this.lbBPPZeroLearnMain2.Text = "制动踏板零位自学习";
            this.lbBPPZeroLearnMain2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbBPPZeroLearnSuccess
            // 
            this.lbBPPZeroLearnSuccess.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.lbBPPZeroLearnSuccess.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lbBPPZeroLearnSuccess.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbBPPZeroLearnSuccess.Location = new System.Drawing.Point(74, 164);
            this.lbBPPZeroLearnSuccess.Name = "lbBPPZeroLearnSuccess";
            this.lbBPPZeroLearnSuccess.Size = new System.Drawing.Size(543, 227);
            this.lbBPPZeroLearnSuccess.TabIndex = 2;
            this.lbBPPZeroLearnSuccess.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tabPageBPPZeroLearnFailure
            // 
            this.tabPageBPPZeroLearnFailure.BackColor = System.Drawing.Color.Transparent;
            this.tabPageBPPZeroLearnFailure.Controls.Add(this.myTableLayoutPanel212);
            this.tabPageBPPZeroLearnFailure.Location = new System.Drawing.Point(0, 20);
            this.tabPageBPPZeroLearnFailure.Name = "tabPageBPPZeroLearnFailure";
            this.tabPageBPPZeroLearnFailure.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageBPPZeroLearnFailure.Size = new System.Drawing.Size(697, 536);
            this.tabPageBPPZeroLearnFailure.TabIndex = 2;
            this.tabPageBPPZeroLearnFailure.Text = "失败";
            this.tabPageBPPZeroLearnFailure.UseVisualStyleBackColor = true;
            // 
            // myTableLayoutPanel212
            // 
            this.myTableLayoutPanel212.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel212.ColumnCount = 1;
            this.myTableLayoutPanel212.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel212.Controls.Add(this.myTableLayoutPanel213, 0, 0);
            this.myTableLayoutPanel212.Controls.Add(this.lbBPPZeroLearnFailure, 0, 1);
            this.myTableLayoutPanel212.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel212.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel212.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel212.MyShowBorder = true;
            this.myTableLayoutPanel212.Name = "myTableLayoutPanel212";
            this.myTableLayoutPanel212.RoundCornerBottom = true;
            this.myTableLayoutPanel212.RoundCornerTop = true;
            this.myTableLayoutPanel212.RowCount = 2;
            this.myTableLayoutPanel212.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel212.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel212.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel212.Size = new System.Drawing.Size(691, 530);
            this.myTableLayoutPanel212.TabIndex = 8;
            // 
            // myTableLayoutPanel213
            // 
            this.myTableLayoutPanel213.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.myTableLayoutPanel213.ColumnCount = 1;
            this.myTableLayoutPanel213.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.myTableLayoutPanel213.Controls.Add(this.lbBPPZeroLearnMain3, 0, 0);
            this.myTableLayoutPanel213.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel213.Location = new System.Drawing.Point(0, 0);
            this.myTableLayoutPanel213.Margin = new System.Windows.Forms.Padding(0);
            this.myTableLayoutPanel213.MyShowBorder = false;
            this.myTableLayoutPanel213.Name = "myTableLayoutPanel213";
            this.myTableLayoutPanel213.RoundCornerBottom = false;
            this.myTableLayoutPanel213.RoundCornerTop = true;
            this.myTableLayoutPanel213.RowCount = 1;
            this.myTableLayoutPanel213.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel213.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel213.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel213.Size = new System.Drawing.Size(691, 25);
            this.myTableLayoutPanel213.TabIndex = 1;
            this.lbBPPZeroLearnMain3.AutoSize = true;
            this.lbBPPZeroLearnMain3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbBPPZeroLearnMain3.ForeColor = System.Drawing.Color.White;
            this.lbBPPZeroLearnMain3.Location = new System.Drawing.Point(3, 1);
            this.lbBPPZeroLearnMain3.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.lbBPPZeroLearnMain3.Name = "lbBPPZeroLearnMain3";
            this.lbBPPZeroLearnMain3.Size = new System.Drawing.Size(153, 20);
            this.lbBPPZeroLearnMain3.TabIndex = 2;
            this.lbBPPZeroLearnMain3.Text = "制动踏板零位自学习";
            this.lbBPPZeroLearnMain3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbBPPZeroLearnFailure
            // 
            this.lbBPPZeroLearnFailure.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lbBPPZeroLearnFailure.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbBPPZeroLearnFailure.Location = new System.Drawing.Point(74, 164);
            this.lbBPPZeroLearnFailure.Name = "lbBPPZeroLearnFailure";
            this.lbBPPZeroLearnFailure.Size = new System.Drawing.Size(543, 227);
            this.lbBPPZeroLearnFailure.TabIndex = 2;
            this.lbBPPZeroLearnFailure.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tabPageBPPZeroLearnInput
            // 
            this.tabPageBPPZeroLearnInput.Controls.Add(this.myTableLayoutPanel240);
            this.tabPageBPPZeroLearnInput.Location = new System.Drawing.Point(0, 20);
            this.tabPageBPPZeroLearnInput.Name = "tabPageBPPZeroLearnInput";
            this.tabPageBPPZeroLearnInput.Size = new System.Drawing.Size(697, 536);
            this.tabPageBPPZeroLearnInput.TabIndex = 3;
            this.tabPageBPPZeroLearnInput.Text = "输入";
            this.tabPageBPPZeroLearnInput.UseVisualStyleBackColor = true;
            // 
            // myTableLayoutPanel240
            // 
            this.myTableLayoutPanel240.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel240.ColumnCount = 1;
            this.myTableLayoutPanel240.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel240.Controls.Add(this.myTableLayoutPanel239, 0, 0);
            this.myTableLayoutPanel240.Controls.Add(this.myTableLayoutPanel241, 0, 1);
            this.myTableLayoutPanel240.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel240.Location = new System.Drawing.Point(0, 0);
            this.myTableLayoutPanel240.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel240.MyShowBorder = true;
            this.myTableLayoutPanel240.Name = "myTableLayoutPanel240";
            this.myTableLayoutPanel240.RoundCornerBottom = true;
            this.myTableLayoutPanel240.RoundCornerTop = true;
            this.myTableLayoutPanel240.RowCount = 2;
            this.myTableLayoutPanel240.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel240.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel240.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel240.Size = new System.Drawing.Size(697, 536);
            this.myTableLayoutPanel240.TabIndex = 9;
            // 
            // myTableLayoutPanel239
            // 
            this.myTableLayoutPanel239.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.myTableLayoutPanel239.ColumnCount = 1;
            this.myTableLayoutPanel239.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.myTableLayoutPanel239.Controls.Add(this.lbBPPZeroLearnMain4, 0, 0);
            this.myTableLayoutPanel239.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel239.Location = new System.Drawing.Point(0, 0);
            this.myTableLayoutPanel239.Margin = new System.Windows.Forms.Padding(0);
            this.myTableLayoutPanel239.MyShowBorder = false;
            this.myTableLayoutPanel239.Name = "myTableLayoutPanel239";
            this.myTableLayoutPanel239.RoundCornerBottom = false;
            this.myTableLayoutPanel239.RoundCornerTop = true;
            this.myTableLayoutPanel239.RowCount = 1;
            this.myTableLayoutPanel239.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel239.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel239.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel239.Size = new System.Drawing.Size(697, 25);
            this.myTableLayoutPanel239.TabIndex = 1;
            this.lbBPPZeroLearnMain4.AutoSize = true;
            this.lbBPPZeroLearnMain4.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbBPPZeroLearnMain4.ForeColor = System.Drawing.Color.White;
            this.lbBPPZeroLearnMain4.Location = new System.Drawing.Point(3, 1);
            this.lbBPPZeroLearnMain4.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.lbBPPZeroLearnMain4.Name = "lbBPPZeroLearnMain4";
            this.lbBPPZeroLearnMain4.Size = new System.Drawing.Size(153, 20);
            this.lbBPPZeroLearnMain4.TabIndex = 2;
            this.lbBPPZeroLearnMain4.Text = "制动踏板零位自学习";
            this.lbBPPZeroLearnMain4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // myTableLayoutPanel241
            // 
            this.myTableLayoutPanel241.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel241.ColumnCount = 3;
            this.myTableLayoutPanel241.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 49.70501F));
            this.myTableLayoutPanel241.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 85F));
            this.myTableLayoutPanel241.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50.29499F));
            this.myTableLayoutPanel241.Controls.Add(this.lblTimeDescription, 0, 1);
            this.myTableLayoutPanel241.Controls.Add(this.txtTimeInput, 1, 1);
            this.myTableLayoutPanel241.Controls.Add(this.lblTimeMaxDes, 2, 1);
            this.myTableLayoutPanel241.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel241.Location = new System.Drawing.Point(8, 33);
            this.myTableLayoutPanel241.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel241.MyShowBorder = false;
            this.myTableLayoutPanel241.Name = "myTableLayoutPanel241";
            this.myTableLayoutPanel241.RoundCornerBottom = true;
            this.myTableLayoutPanel241.RoundCornerTop = true;
            this.myTableLayoutPanel241.RowCount = 5;
            this.myTableLayoutPanel241.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 54.05405F));
            this.myTableLayoutPanel241.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 45.94595F));
            this.myTableLayoutPanel241.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 96F));
            this.myTableLayoutPanel241.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 97F));
            this.myTableLayoutPanel241.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 89F));
            this.myTableLayoutPanel241.Size = new System.Drawing.Size(681, 495);
            this.myTableLayoutPanel241.TabIndex = 2;
            // 
            // lblTimeDescription
            // 
            this.lblTimeDescription.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblTimeDescription.AutoSize = true;
            this.lblTimeDescription.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTimeDescription.Location = new System.Drawing.Point(102, 153);
            this.lblTimeDescription.Name = "lblTimeDescription";
            this.lblTimeDescription.Size = new System.Drawing.Size(191, 20);
            this.lblTimeDescription.TabIndex = 1;
            this.lblTimeDescription.Text = "输入需要测试的时间（分钟）";
            // 
            // txtTimeInput
            // 
            this.txtTimeInput.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtTimeInput.Location = new System.Drawing.Point(299, 153);
            this.txtTimeInput.Name = "txtTimeInput";
            this.txtTimeInput.Size = new System.Drawing.Size(77, 21);
            this.txtTimeInput.TabIndex = 3;
            // 
            // lblTimeMaxDes
            // 
            this.lblTimeMaxDes.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblTimeMaxDes.AutoSize = true;
            this.lblTimeMaxDes.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTimeMaxDes.Location = new System.Drawing.Point(384, 153);
            this.lblTimeMaxDes.Name = "lblTimeMaxDes";
            this.lblTimeMaxDes.Size = new System.Drawing.Size(151, 20);
            this.lblTimeMaxDes.TabIndex = 4;
            this.lblTimeMaxDes.Text = "（最大不超过30分钟）";
            // 
            // tabPageInjectorCoding
            // 
            this.tabPageInjectorCoding.Controls.Add(this.myTableLayoutPanel243);
            this.tabPageInjectorCoding.Location = new System.Drawing.Point(0, 20);
            this.tabPageInjectorCoding.Name = "tabPageInjectorCoding";
            this.tabPageInjectorCoding.Size = new System.Drawing.Size(697, 536);
            this.tabPageInjectorCoding.TabIndex = 4;
            this.tabPageInjectorCoding.Text = "喷油嘴";
            this.tabPageInjectorCoding.UseVisualStyleBackColor = true;
            // 
            // myTableLayoutPanel243
            // 
            this.myTableLayoutPanel243.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel243.ColumnCount = 1;
            this.myTableLayoutPanel243.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel243.Controls.Add(this.lblIsWrite, 0, 4);
            this.myTableLayoutPanel243.Controls.Add(this.myTableLayoutPanel242, 0, 0);
            this.myTableLayoutPanel243.Controls.Add(this.myTableLayoutPanelIC, 0, 3);
            this.myTableLayoutPanel243.Controls.Add(this.lblICdec, 0, 2);
            this.myTableLayoutPanel243.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel243.Location = new System.Drawing.Point(0, 0);
            this.myTableLayoutPanel243.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel243.MyShowBorder = true;
            this.myTableLayoutPanel243.Name = "myTableLayoutPanel243";
            this.myTableLayoutPanel243.RoundCornerBottom = true;
            this.myTableLayoutPanel243.RoundCornerTop = true;
            this.myTableLayoutPanel243.RowCount = 5;
            this.myTableLayoutPanel243.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel243.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 7.632094F));
            this.myTableLayoutPanel243.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 92.3679F));
            this.myTableLayoutPanel243.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 201F));
            this.myTableLayoutPanel243.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 226F));
            this.myTableLayoutPanel243.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel243.Size = new System.Drawing.Size(697, 536);
            this.myTableLayoutPanel243.TabIndex = 10;
            // 
            // lblIsWrite
            // 
            this.lblIsWrite.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblIsWrite.AutoSize = true;
            this.lblIsWrite.Location = new System.Drawing.Point(268, 309);
            this.lblIsWrite.Name = "lblIsWrite";
            this.lblIsWrite.Size = new System.Drawing.Size(161, 12);
            this.lblIsWrite.TabIndex = 3;
            this.lblIsWrite.Text = "是否对喷油嘴进行编码写入？";
            // 
            // myTableLayoutPanel242
            // 
            this.myTableLayoutPanel242.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.myTableLayoutPanel242.ColumnCount = 1;
            this.myTableLayoutPanel242.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.myTableLayoutPanel242.Controls.Add(this.lbBPPZeroLearnMain5, 0, 0);
            this.myTableLayoutPanel242.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel242.Location = new System.Drawing.Point(0, 0);
            this.myTableLayoutPanel242.Margin = new System.Windows.Forms.Padding(0);
            this.myTableLayoutPanel242.MyShowBorder = false;
            this.myTableLayoutPanel242.Name = "myTableLayoutPanel242";
            this.myTableLayoutPanel242.RoundCornerBottom = false;
            this.myTableLayoutPanel242.RoundCornerTop = true;
            this.myTableLayoutPanel242.RowCount = 1;
            this.myTableLayoutPanel242.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel242.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel242.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel242.Size = new System.Drawing.Size(697, 25);
            this.myTableLayoutPanel242.TabIndex = 1;
            this.lbBPPZeroLearnMain5.AutoSize = true;
            this.lbBPPZeroLearnMain5.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbBPPZeroLearnMain5.ForeColor = System.Drawing.Color.White;
            this.lbBPPZeroLearnMain5.Location = new System.Drawing.Point(3, 1);
            this.lbBPPZeroLearnMain5.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.lbBPPZeroLearnMain5.Name = "lbBPPZeroLearnMain5";
            this.lbBPPZeroLearnMain5.Size = new System.Drawing.Size(153, 20);
            this.lbBPPZeroLearnMain5.TabIndex = 2;
            this.lbBPPZeroLearnMain5.Text = "制动踏板零位自学习";
            this.lbBPPZeroLearnMain5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // myTableLayoutPanelIC
            // 
            this.myTableLayoutPanelIC.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanelIC.ColumnCount = 2;
            this.myTableLayoutPanelIC.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanelIC.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanelIC.Controls.Add(this.lblVatFirst, 0, 0);
            this.myTableLayoutPanelIC.Controls.Add(this.lblVatThird, 0, 2);
            this.myTableLayoutPanelIC.Controls.Add(this.lblVatFourth, 0, 3);
            this.myTableLayoutPanelIC.Controls.Add(this.lblVarSecond, 0, 1);
            this.myTableLayoutPanelIC.Controls.Add(this.txtVatFirst, 1, 0);
            this.myTableLayoutPanelIC.Controls.Add(this.txtVatThird, 1, 1);
            this.myTableLayoutPanelIC.Controls.Add(this.txtVatFourth, 1, 2);
            this.myTableLayoutPanelIC.Controls.Add(this.txtVatSecond, 1, 3);
            this.myTableLayoutPanelIC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanelIC.Location = new System.Drawing.Point(8, 116);
            this.myTableLayoutPanelIC.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanelIC.MyShowBorder = false;
            this.myTableLayoutPanelIC.Name = "myTableLayoutPanelIC";
            this.myTableLayoutPanelIC.RoundCornerBottom = true;
            this.myTableLayoutPanelIC.RoundCornerTop = true;
            this.myTableLayoutPanelIC.RowCount = 4;
            this.myTableLayoutPanelIC.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            this.myTableLayoutPanelIC.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            this.myTableLayoutPanelIC.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            this.myTableLayoutPanelIC.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            this.myTableLayoutPanelIC.Size = new System.Drawing.Size(681, 185);
            this.myTableLayoutPanelIC.TabIndex = 2;
            // 
            // lblVatFirst
            // 
            this.lblVatFirst.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblVatFirst.AutoSize = true;
            this.lblVatFirst.Location = new System.Drawing.Point(302, 16);
            this.lblVatFirst.Name = "lblVatFirst";
            this.lblVatFirst.Size = new System.Drawing.Size(35, 12);
            this.lblVatFirst.TabIndex = 0;
            this.lblVatFirst.Text = "缸1：";
            // 
            // lblVatThird
            // 
            this.lblVatThird.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblVatThird.AutoSize = true;
            this.lblVatThird.Location = new System.Drawing.Point(302, 106);
            this.lblVatThird.Name = "lblVatThird";
            this.lblVatThird.Size = new System.Drawing.Size(35, 12);
            this.lblVatThird.TabIndex = 2;
            this.lblVatThird.Text = "缸3：";
            // 
            // lblVatFourth
            // 
            this.lblVatFourth.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblVatFourth.AutoSize = true;
            this.lblVatFourth.Location = new System.Drawing.Point(302, 154);
            this.lblVatFourth.Name = "lblVatFourth";
            this.lblVatFourth.Size = new System.Drawing.Size(35, 12);
            this.lblVatFourth.TabIndex = 3;
            this.lblVatFourth.Text = "缸4：";
            // 
            // lblVarSecond
            // 
            this.lblVarSecond.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblVarSecond.AutoSize = true;
            this.lblVarSecond.Location = new System.Drawing.Point(302, 61);
            this.lblVarSecond.Name = "lblVarSecond";
            this.lblVarSecond.Size = new System.Drawing.Size(35, 12);
            this.lblVarSecond.TabIndex = 2;
            this.lblVarSecond.Text = "缸2：";
            // 
            // txtVatFirst
            // 
            this.txtVatFirst.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtVatFirst.Location = new System.Drawing.Point(343, 12);
            this.txtVatFirst.Name = "txtVatFirst";
            this.txtVatFirst.Size = new System.Drawing.Size(100, 21);
            this.txtVatFirst.TabIndex = 4;
            // 
            // txtVatThird
            // 
            this.txtVatThird.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtVatThird.Location = new System.Drawing.Point(343, 57);
            this.txtVatThird.Name = "txtVatThird";
            this.txtVatThird.Size = new System.Drawing.Size(100, 21);
            this.txtVatThird.TabIndex = 4;
            // 
            // txtVatFourth
            // 
            this.txtVatFourth.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtVatFourth.Location = new System.Drawing.Point(343, 102);
            this.txtVatFourth.Name = "txtVatFourth";
            this.txtVatFourth.Size = new System.Drawing.Size(100, 21);
            this.txtVatFourth.TabIndex = 4;
            // 
            // txtVatSecond
            // 
            this.txtVatSecond.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtVatSecond.Location = new System.Drawing.Point(343, 149);
            this.txtVatSecond.Name = "txtVatSecond";
            this.txtVatSecond.Size = new System.Drawing.Size(100, 21);
            this.txtVatSecond.TabIndex = 4;
            // 
            // lblICdec
            // 
            this.lblICdec.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.lblICdec.AutoSize = true;
            this.lblICdec.Location = new System.Drawing.Point(256, 96);
            this.lblICdec.Name = "lblICdec";
            this.lblICdec.Size = new System.Drawing.Size(185, 12);
            this.lblICdec.TabIndex = 0;
            this.lblICdec.Text = "当前各缸喷油嘴编码值读取如下：";
            // 
            // tabPageTCUTest
            // 
            this.tabPageTCUTest.Controls.Add(this.myTableLayoutPanel224);
            this.tabPageTCUTest.Location = new System.Drawing.Point(0, 19);
            this.tabPageTCUTest.Name = "tabPageTCUTest";
            this.tabPageTCUTest.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageTCUTest.Size = new System.Drawing.Size(703, 626);
            this.tabPageTCUTest.TabIndex = 26;
            this.tabPageTCUTest.Text = "变速器自学习";
            this.tabPageTCUTest.UseVisualStyleBackColor = true;
            // 
            // myTableLayoutPanel224
            // 
            this.myTableLayoutPanel224.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel224.ColumnCount = 1;
            this.myTableLayoutPanel224.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel224.Controls.Add(this.myTableLayoutPanel225, 0, 1);
            this.myTableLayoutPanel224.Controls.Add(this.myTCTCUTest, 0, 0);
            this.myTableLayoutPanel224.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel224.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel224.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel224.MyShowBorder = false;
            this.myTableLayoutPanel224.Name = "myTableLayoutPanel224";
            this.myTableLayoutPanel224.RoundCornerBottom = true;
            this.myTableLayoutPanel224.RoundCornerTop = true;
            this.myTableLayoutPanel224.RowCount = 2;
            this.myTableLayoutPanel224.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel224.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 64F));
            this.myTableLayoutPanel224.Size = new System.Drawing.Size(697, 620);
            this.myTableLayoutPanel224.TabIndex = 2;
            // 
            // myTableLayoutPanel225
            // 
            this.myTableLayoutPanel225.BackColor = System.Drawing.SystemColors.Control;
            this.myTableLayoutPanel225.ColumnCount = 2;
            this.myTableLayoutPanel225.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel225.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel225.Controls.Add(this.vdsBtnTCUTestExit, 0, 0);
            this.myTableLayoutPanel225.Controls.Add(this.vdsBtnTCUTestNext, 1, 0);
            this.myTableLayoutPanel225.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel225.Location = new System.Drawing.Point(8, 564);
            this.myTableLayoutPanel225.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel225.MyShowBorder = false;
            this.myTableLayoutPanel225.Name = "myTableLayoutPanel225";
            this.myTableLayoutPanel225.RoundCornerBottom = true;
            this.myTableLayoutPanel225.RoundCornerTop = true;
            this.myTableLayoutPanel225.RowCount = 1;
            this.myTableLayoutPanel225.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel225.Size = new System.Drawing.Size(681, 48);
            this.myTableLayoutPanel225.TabIndex = 4;
            // 
            // vdsBtnTCUTestExit
            // 
            this.vdsBtnTCUTestExit.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.vdsBtnTCUTestExit.FlatAppearance.BorderSize = 0;
            this.vdsBtnTCUTestExit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.vdsBtnTCUTestExit.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.vdsBtnTCUTestExit.ForeColor = System.Drawing.SystemColors.Window;
            this.vdsBtnTCUTestExit.ImageIndex = 0;
            this.vdsBtnTCUTestExit.ImageList = this.imageListButton;
            this.vdsBtnTCUTestExit.Location = new System.Drawing.Point(3, 6);
            this.vdsBtnTCUTestExit.Name = "vdsBtnTCUTestExit";
            this.vdsBtnTCUTestExit.Size = new System.Drawing.Size(124, 35);
            this.vdsBtnTCUTestExit.TabIndex = 2;
            this.vdsBtnTCUTestExit.Text = "退出";
            this.vdsBtnTCUTestExit.UseVisualStyleBackColor = true;
            this.vdsBtnTCUTestExit.Click += new System.EventHandler(this.vdsBtnTCUTestExit_Click);
            // 
            // vdsBtnTCUTestNext
            // 
            this.vdsBtnTCUTestNext.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.vdsBtnTCUTestNext.FlatAppearance.BorderSize = 0;
            this.vdsBtnTCUTestNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.vdsBtnTCUTestNext.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
        }
    }
}
