/*
 * Sets the layout, fonts and click handlers for the remote control wizard's tab pages, each built
 * as a title bar, a content label and a two-button row.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using VDS.Common.Forms;

namespace VDS.Pages
{
    public partial class RemoteMatchPage : BaseUserControl
    {
        private void InitializeComponentPart3()
        {
            lblRmtDisExExcTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            lblRmtDisExExcContent.Anchor = System.Windows.Forms.AnchorStyles.None;
            lblRmtDisExExcContent.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            lblRmtDisExExcContent.Location = new System.Drawing.Point(75, 42);
            lblRmtDisExExcContent.Name = "lblRmtDisExExcContent";
            lblRmtDisExExcContent.Size = new System.Drawing.Size(543, 227);
            lblRmtDisExExcContent.TabIndex = 2;
            lblRmtDisExExcContent.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // tpRmtDisContinue
            //
            this.tpRmtDisContinue.BackColor = System.Drawing.Color.Transparent;
            this.tpRmtDisContinue.Controls.Add(this.myTableLayoutPanel31);
            this.tpRmtDisContinue.Location = new System.Drawing.Point(0, 19);
            this.tpRmtDisContinue.Name = "tpRmtDisContinue";
            this.tpRmtDisContinue.Padding = new System.Windows.Forms.Padding(3);
            this.tpRmtDisContinue.Size = new System.Drawing.Size(700, 344);
            this.tpRmtDisContinue.TabIndex = 11;
            this.tpRmtDisContinue.Text = "禁遥继续";
            this.tpRmtDisContinue.UseVisualStyleBackColor = true;
            //
            // myTableLayoutPanel31
            //
            this.myTableLayoutPanel31.BackColor = System.Drawing.SystemColors.Control;
            this.myTableLayoutPanel31.ColumnCount = 1;
            this.myTableLayoutPanel31.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel31.Controls.Add(this.myTableLayoutPanel32, 0, 2);
            this.myTableLayoutPanel31.Controls.Add(this.myTableLayoutPanel33, 0, 0);
            this.myTableLayoutPanel31.Controls.Add(this.lblRmtDisCntnContent, 0, 1);
            this.myTableLayoutPanel31.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel31.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel31.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel31.MyShowBorder = true;
            this.myTableLayoutPanel31.Name = "myTableLayoutPanel31";
            this.myTableLayoutPanel31.RoundCornerBottom = true;
            this.myTableLayoutPanel31.RoundCornerTop = true;
            this.myTableLayoutPanel31.RowCount = 3;
            this.myTableLayoutPanel31.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel31.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel31.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 52F));
            this.myTableLayoutPanel31.Size = new System.Drawing.Size(694, 338);
            this.myTableLayoutPanel31.TabIndex = 8;
            //
            // myTableLayoutPanel32
            //
            this.myTableLayoutPanel32.BackColor = System.Drawing.SystemColors.Control;
            this.myTableLayoutPanel32.ColumnCount = 2;
            this.myTableLayoutPanel32.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel32.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel32.Controls.Add(this.btnContinueDisable_09, 0, 0);
            this.myTableLayoutPanel32.Controls.Add(this.btnComplete_09, 1, 0);
            this.myTableLayoutPanel32.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel32.Location = new System.Drawing.Point(5, 291);
            this.myTableLayoutPanel32.Margin = new System.Windows.Forms.Padding(5);
            this.myTableLayoutPanel32.MyShowBorder = false;
            this.myTableLayoutPanel32.Name = "myTableLayoutPanel32";
            this.myTableLayoutPanel32.RoundCornerBottom = true;
            this.myTableLayoutPanel32.RoundCornerTop = true;
            this.myTableLayoutPanel32.RowCount = 1;
            this.myTableLayoutPanel32.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel32.Size = new System.Drawing.Size(684, 42);
            this.myTableLayoutPanel32.TabIndex = 6;
            //
            // btnContinueDisable_09
            //
            this.btnContinueDisable_09.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnContinueDisable_09.FlatAppearance.BorderSize = 0;
            this.btnContinueDisable_09.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnContinueDisable_09.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnContinueDisable_09.ForeColor = System.Drawing.SystemColors.Window;
            this.btnContinueDisable_09.ImageIndex = 0;
            this.btnContinueDisable_09.ImageList = this.imageListButton;
            this.btnContinueDisable_09.Location = new System.Drawing.Point(3, 4);
            this.btnContinueDisable_09.Name = "btnContinueDisable_09";
            this.btnContinueDisable_09.Size = new System.Drawing.Size(124, 35);
            this.btnContinueDisable_09.TabIndex = 2;
            this.btnContinueDisable_09.Text = "继续禁用";
            this.btnContinueDisable_09.UseVisualStyleBackColor = true;
            this.btnContinueDisable_09.Click += new System.EventHandler(this.btnDisRmtNext_Click);
            //
            // btnComplete_09
            //
            this.btnComplete_09.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnComplete_09.FlatAppearance.BorderSize = 0;
            this.btnComplete_09.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnComplete_09.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnComplete_09.ForeColor = System.Drawing.SystemColors.Window;
            this.btnComplete_09.ImageIndex = 0;
            this.btnComplete_09.ImageList = this.imageListButton;
            this.btnComplete_09.Location = new System.Drawing.Point(557, 4);
            this.btnComplete_09.Name = "btnComplete_09";
            this.btnComplete_09.Size = new System.Drawing.Size(124, 35);
            this.btnComplete_09.TabIndex = 1;
            this.btnComplete_09.Text = "完成";
            this.btnComplete_09.UseVisualStyleBackColor = true;
            this.btnComplete_09.Click += new System.EventHandler(this.btnRemoteExit_Click);
            //
            // myTableLayoutPanel33
            //
            this.myTableLayoutPanel33.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.myTableLayoutPanel33.ColumnCount = 1;
            this.myTableLayoutPanel33.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.myTableLayoutPanel33.Controls.Add(this.lblRmtDisCntnTitle, 0, 0);
            this.myTableLayoutPanel33.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel33.Location = new System.Drawing.Point(0, 0);
            this.myTableLayoutPanel33.Margin = new System.Windows.Forms.Padding(0);
            this.myTableLayoutPanel33.MyShowBorder = false;
            this.myTableLayoutPanel33.Name = "myTableLayoutPanel33";
            this.myTableLayoutPanel33.RoundCornerBottom = false;
            this.myTableLayoutPanel33.RoundCornerTop = true;
            this.myTableLayoutPanel33.RowCount = 1;
            this.myTableLayoutPanel33.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel33.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel33.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel33.Size = new System.Drawing.Size(694, 25);
            this.myTableLayoutPanel33.TabIndex = 1;
            //
            // lblRmtDisCntnTitle
            //
            this.lblRmtDisCntnTitle.AutoSize = true;
            this.lblRmtDisCntnTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblRmtDisCntnTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblRmtDisCntnTitle.ForeColor = System.Drawing.Color.White;
            this.lblRmtDisCntnTitle.Location = new System.Drawing.Point(3, 1);
            this.lblRmtDisCntnTitle.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.lblRmtDisCntnTitle.Name = "lblRmtDisCntnTitle";
            this.lblRmtDisCntnTitle.Size = new System.Drawing.Size(688, 24);
            this.lblRmtDisCntnTitle.TabIndex = 2;
            this.lblRmtDisCntnTitle.Text = "禁用遥控器";
            this.lblRmtDisCntnTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // lblRmtDisCntnContent
            //
            this.lblRmtDisCntnContent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.None)));
            this.lblRmtDisCntnContent.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblRmtDisCntnContent.Location = new System.Drawing.Point(75, 42);
            this.lblRmtDisCntnContent.Name = "lblRmtDisCntnContent";
            this.lblRmtDisCntnContent.Size = new System.Drawing.Size(543, 227);
            this.lblRmtDisCntnContent.TabIndex = 2;
            this.lblRmtDisCntnContent.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // tpRmtTestWelcome
            //
            this.tpRmtTestWelcome.BackColor = System.Drawing.Color.Transparent;
            this.tpRmtTestWelcome.Controls.Add(this.myTableLayoutPanel34);
            this.tpRmtTestWelcome.Location = new System.Drawing.Point(0, 19);
            this.tpRmtTestWelcome.Name = "tpRmtTestWelcome";
            this.tpRmtTestWelcome.Padding = new System.Windows.Forms.Padding(3);
            this.tpRmtTestWelcome.Size = new System.Drawing.Size(700, 344);
            this.tpRmtTestWelcome.TabIndex = 12;
            this.tpRmtTestWelcome.Text = "遥测欢迎";
            this.tpRmtTestWelcome.UseVisualStyleBackColor = true;
            //
            // myTableLayoutPanel34
            //
            this.myTableLayoutPanel34.BackColor = System.Drawing.SystemColors.Control;
            this.myTableLayoutPanel34.ColumnCount = 1;
            this.myTableLayoutPanel34.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel34.Controls.Add(this.myTableLayoutPanel35, 0, 2);
            this.myTableLayoutPanel34.Controls.Add(this.myTableLayoutPanel36, 0, 0);
            this.myTableLayoutPanel34.Controls.Add(this.lblRmtTestWelcomeContent, 0, 1);
            this.myTableLayoutPanel34.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel34.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel34.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel34.MyShowBorder = true;
            this.myTableLayoutPanel34.Name = "myTableLayoutPanel34";
            this.myTableLayoutPanel34.RoundCornerBottom = true;
            this.myTableLayoutPanel34.RoundCornerTop = true;
            this.myTableLayoutPanel34.RowCount = 3;
            this.myTableLayoutPanel34.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel34.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel34.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 52F));
            this.myTableLayoutPanel34.Size = new System.Drawing.Size(694, 338);
            this.myTableLayoutPanel34.TabIndex = 8;
            //
            // myTableLayoutPanel35
            //
            this.myTableLayoutPanel35.BackColor = System.Drawing.SystemColors.Control;
            this.myTableLayoutPanel35.ColumnCount = 2;
            this.myTableLayoutPanel35.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel35.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel35.Controls.Add(this.btnExit_10, 0, 0);
            this.myTableLayoutPanel35.Controls.Add(this.btnNextRmtTestWelcome, 1, 0);
            this.myTableLayoutPanel35.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel35.Location = new System.Drawing.Point(5, 291);
            this.myTableLayoutPanel35.Margin = new System.Windows.Forms.Padding(5);
            this.myTableLayoutPanel35.MyShowBorder = false;
            this.myTableLayoutPanel35.Name = "myTableLayoutPanel35";
            this.myTableLayoutPanel35.RoundCornerBottom = true;
            this.myTableLayoutPanel35.RoundCornerTop = true;
            this.myTableLayoutPanel35.RowCount = 1;
            this.myTableLayoutPanel35.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel35.Size = new System.Drawing.Size(684, 42);
            this.myTableLayoutPanel35.TabIndex = 6;
            //
            // btnExit_10
            //
            this.btnExit_10.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnExit_10.FlatAppearance.BorderSize = 0;
            this.btnExit_10.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExit_10.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnExit_10.ForeColor = System.Drawing.SystemColors.Window;
            this.btnExit_10.ImageIndex = 0;
            this.btnExit_10.ImageList = this.imageListButton;
            this.btnExit_10.Location = new System.Drawing.Point(3, 4);
            this.btnExit_10.Name = "btnExit_10";
            this.btnExit_10.Size = new System.Drawing.Size(124, 35);
            this.btnExit_10.TabIndex = 2;
            this.btnExit_10.Text = "退出";
            this.btnExit_10.UseVisualStyleBackColor = true;
            this.btnExit_10.Click += new System.EventHandler(this.btnRemoteExit_Click);
            //
            // btnNextRmtTestWelcome
            //
            this.btnNextRmtTestWelcome.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNextRmtTestWelcome.FlatAppearance.BorderSize = 0;
            this.btnNextRmtTestWelcome.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNextRmtTestWelcome.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnNextRmtTestWelcome.ForeColor = System.Drawing.SystemColors.Window;
            this.btnNextRmtTestWelcome.ImageIndex = 0;
            this.btnNextRmtTestWelcome.ImageList = this.imageListButton;
            this.btnNextRmtTestWelcome.Location = new System.Drawing.Point(557, 4);
            this.btnNextRmtTestWelcome.Name = "btnNextRmtTestWelcome";
            this.btnNextRmtTestWelcome.Size = new System.Drawing.Size(124, 35);
            this.btnNextRmtTestWelcome.TabIndex = 1;
            this.btnNextRmtTestWelcome.Text = "下一步";
            this.btnNextRmtTestWelcome.UseVisualStyleBackColor = true;
            this.btnNextRmtTestWelcome.Click += new System.EventHandler(this.btnRmtTestWelcomeNext_Click);
            //
            // myTableLayoutPanel36
            //
            this.myTableLayoutPanel36.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.myTableLayoutPanel36.ColumnCount = 1;
            this.myTableLayoutPanel36.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.myTableLayoutPanel36.Controls.Add(this.lblRmtTestWelcomeTitle, 0, 0);
            this.myTableLayoutPanel36.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel36.Location = new System.Drawing.Point(0, 0);
            this.myTableLayoutPanel36.Margin = new System.Windows.Forms.Padding(0);
            this.myTableLayoutPanel36.MyShowBorder = false;
            this.myTableLayoutPanel36.Name = "myTableLayoutPanel36";
            this.myTableLayoutPanel36.RoundCornerBottom = false;
            this.myTableLayoutPanel36.RoundCornerTop = true;
            this.myTableLayoutPanel36.RowCount = 1;
            this.myTableLayoutPanel36.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel36.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel36.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel36.Size = new System.Drawing.Size(694, 25);
            this.myTableLayoutPanel36.TabIndex = 1;
            //
            // lblRmtTestWelcomeTitle
            //
            this.lblRmtTestWelcomeTitle.AutoSize = true;
            this.lblRmtTestWelcomeTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblRmtTestWelcomeTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblRmtTestWelcomeTitle.ForeColor = System.Drawing.Color.White;
            this.lblRmtTestWelcomeTitle.Location = new System.Drawing.Point(3, 1);
            this.lblRmtTestWelcomeTitle.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.lblRmtTestWelcomeTitle.Name = "lblRmtTestWelcomeTitle";
            this.lblRmtTestWelcomeTitle.Size = new System.Drawing.Size(688, 24);
            this.lblRmtTestWelcomeTitle.TabIndex = 2;
            this.lblRmtTestWelcomeTitle.Text = "测试遥控器";
            this.lblRmtTestWelcomeTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // lblRmtTestWelcomeContent
            //
            this.lblRmtTestWelcomeContent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.None)));
            this.lblRmtTestWelcomeContent.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblRmtTestWelcomeContent.Location = new System.Drawing.Point(75, 42);
            this.lblRmtTestWelcomeContent.Name = "lblRmtTestWelcomeContent";
            this.lblRmtTestWelcomeContent.Size = new System.Drawing.Size(543, 227);
            this.lblRmtTestWelcomeContent.TabIndex = 2;
            this.lblRmtTestWelcomeContent.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // tpRmtTestExcute
            //
            this.tpRmtTestExcute.BackColor = System.Drawing.Color.Transparent;
            this.tpRmtTestExcute.Controls.Add(this.myTableLayoutPanel40);
            this.tpRmtTestExcute.Location = new System.Drawing.Point(0, 19);
            this.tpRmtTestExcute.Name = "tpRmtTestExcute";
            this.tpRmtTestExcute.Padding = new System.Windows.Forms.Padding(3);
            this.tpRmtTestExcute.Size = new System.Drawing.Size(700, 344);
            this.tpRmtTestExcute.TabIndex = 14;
            this.tpRmtTestExcute.Text = "测遥执行";
            this.tpRmtTestExcute.UseVisualStyleBackColor = true;
            //
            // myTableLayoutPanel40
            //
            this.myTableLayoutPanel40.BackColor = System.Drawing.SystemColors.Control;
            this.myTableLayoutPanel40.ColumnCount = 1;
            this.myTableLayoutPanel40.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel40.Controls.Add(this.myTableLayoutPanel41, 0, 2);
            this.myTableLayoutPanel40.Controls.Add(this.myTableLayoutPanel42, 0, 0);
            this.myTableLayoutPanel40.Controls.Add(this.lblRmtTestExcuteContent, 0, 1);
            this.myTableLayoutPanel40.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel40.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel40.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel40.MyShowBorder = true;
            this.myTableLayoutPanel40.Name = "myTableLayoutPanel40";
            this.myTableLayoutPanel40.RoundCornerBottom = true;
            this.myTableLayoutPanel40.RoundCornerTop = true;
            this.myTableLayoutPanel40.RowCount = 3;
            this.myTableLayoutPanel40.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel40.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel40.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 52F));
            this.myTableLayoutPanel40.Size = new System.Drawing.Size(694, 338);
            this.myTableLayoutPanel40.TabIndex = 8;
            //
            // myTableLayoutPanel41
            //
            this.myTableLayoutPanel41.BackColor = System.Drawing.SystemColors.Control;
            this.myTableLayoutPanel41.ColumnCount = 2;
            this.myTableLayoutPanel41.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel41.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel41.Controls.Add(this.btnExit_11, 0, 0);
            this.myTableLayoutPanel41.Controls.Add(this.btnNextRmtTestExcute, 1, 0);
            this.myTableLayoutPanel41.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel41.Location = new System.Drawing.Point(5, 291);
            this.myTableLayoutPanel41.Margin = new System.Windows.Forms.Padding(5);
            this.myTableLayoutPanel41.MyShowBorder = false;
            this.myTableLayoutPanel41.Name = "myTableLayoutPanel41";
            this.myTableLayoutPanel41.RoundCornerBottom = true;
            this.myTableLayoutPanel41.RoundCornerTop = true;
            this.myTableLayoutPanel41.RowCount = 1;
            this.myTableLayoutPanel41.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel41.Size = new System.Drawing.Size(684, 42);
            this.myTableLayoutPanel41.TabIndex = 6;
            //
            // btnExit_11
            //
            this.btnExit_11.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnExit_11.FlatAppearance.BorderSize = 0;
            this.btnExit_11.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExit_11.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnExit_11.ForeColor = System.Drawing.SystemColors.Window;
            this.btnExit_11.ImageIndex = 0;
            this.btnExit_11.ImageList = this.imageListButton;
            this.btnExit_11.Location = new System.Drawing.Point(3, 4);
            this.btnExit_11.Name = "btnExit_11";
            this.btnExit_11.Size = new System.Drawing.Size(124, 35);
            this.btnExit_11.TabIndex = 2;
            this.btnExit_11.Text = "退出";
            this.btnExit_11.UseVisualStyleBackColor = true;
            this.btnExit_11.Click += new System.EventHandler(this.btnRemoteExit_Click);
            //
            // btnNextRmtTestExcute
            //
            this.btnNextRmtTestExcute.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNextRmtTestExcute.FlatAppearance.BorderSize = 0;
            this.btnNextRmtTestExcute.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNextRmtTestExcute.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnNextRmtTestExcute.ForeColor = System.Drawing.SystemColors.Window;
            this.btnNextRmtTestExcute.ImageIndex = 0;
            this.btnNextRmtTestExcute.ImageList = this.imageListButton;
            this.btnNextRmtTestExcute.Location = new System.Drawing.Point(557, 4);
            this.btnNextRmtTestExcute.Name = "btnNextRmtTestExcute";
            this.btnNextRmtTestExcute.Size = new System.Drawing.Size(124, 35);
            this.btnNextRmtTestExcute.TabIndex = 1;
            this.btnNextRmtTestExcute.Text = "下一步";
            this.btnNextRmtTestExcute.UseVisualStyleBackColor = true;
            this.btnNextRmtTestExcute.Click += new System.EventHandler(this.btnRmtTestExcuteNext_Click);
            //
            // myTableLayoutPanel42
            //
            this.myTableLayoutPanel42.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.myTableLayoutPanel42.ColumnCount = 1;
            this.myTableLayoutPanel42.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.myTableLayoutPanel42.Controls.Add(this.lblRmtTestExcuteTitle, 0, 0);
            this.myTableLayoutPanel42.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel42.Location = new System.Drawing.Point(0, 0);
            this.myTableLayoutPanel42.Margin = new System.Windows.Forms.Padding(0);
            this.myTableLayoutPanel42.MyShowBorder = false;
            this.myTableLayoutPanel42.Name = "myTableLayoutPanel42";
            this.myTableLayoutPanel42.RoundCornerBottom = false;
            this.myTableLayoutPanel42.RoundCornerTop = true;
            this.myTableLayoutPanel42.RowCount = 1;
            this.myTableLayoutPanel42.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel42.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel42.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel42.Size = new System.Drawing.Size(694, 25);
            this.myTableLayoutPanel42.TabIndex = 1;
            //
            // lblRmtTestExcuteTitle
            //
            this.lblRmtTestExcuteTitle.AutoSize = true;
            this.lblRmtTestExcuteTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblRmtTestExcuteTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblRmtTestExcuteTitle.ForeColor = System.Drawing.Color.White;
            this.lblRmtTestExcuteTitle.Location = new System.Drawing.Point(3, 1);
            this.lblRmtTestExcuteTitle.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.lblRmtTestExcuteTitle.Name = "lblRmtTestExcuteTitle";
            this.lblRmtTestExcuteTitle.Size = new System.Drawing.Size(688, 24);
            this.lblRmtTestExcuteTitle.TabIndex = 2;
            this.lblRmtTestExcuteTitle.Text = "测试遥控器";
            this.lblRmtTestExcuteTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // lblRmtTestExcuteContent
            //
            this.lblRmtTestExcuteContent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.None)));
            this.lblRmtTestExcuteContent.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblRmtTestExcuteContent.Location = new System.Drawing.Point(75, 42);
            this.lblRmtTestExcuteContent.Name = "lblRmtTestExcuteContent";
            this.lblRmtTestExcuteContent.Size = new System.Drawing.Size(543, 227);
            this.lblRmtTestExcuteContent.TabIndex = 2;
            this.lblRmtTestExcuteContent.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // tpRmtTestContinue
            //
            this.tpRmtTestContinue.BackColor = System.Drawing.Color.Transparent;
            this.tpRmtTestContinue.Controls.Add(this.myTableLayoutPanel37);
            this.tpRmtTestContinue.Location = new System.Drawing.Point(0, 19);
            this.tpRmtTestContinue.Name = "tpRmtTestContinue";
            this.tpRmtTestContinue.Padding = new System.Windows.Forms.Padding(3);
            this.tpRmtTestContinue.Size = new System.Drawing.Size(700, 344);
            this.tpRmtTestContinue.TabIndex = 13;
            this.tpRmtTestContinue.Text = "遥测继续";
            this.tpRmtTestContinue.UseVisualStyleBackColor = true;
            //
            // myTableLayoutPanel37
            //
            this.myTableLayoutPanel37.BackColor = System.Drawing.SystemColors.Control;
            this.myTableLayoutPanel37.ColumnCount = 1;
            this.myTableLayoutPanel37.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel37.Controls.Add(this.myTableLayoutPanel38, 0, 2);
            this.myTableLayoutPanel37.Controls.Add(this.myTableLayoutPanel39, 0, 0);
            this.myTableLayoutPanel37.Controls.Add(this.lblRmtTestContinueContent, 0, 1);
            this.myTableLayoutPanel37.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel37.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel37.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel37.MyShowBorder = true;
            this.myTableLayoutPanel37.Name = "myTableLayoutPanel37";
            this.myTableLayoutPanel37.RoundCornerBottom = true;
            this.myTableLayoutPanel37.RoundCornerTop = true;
            this.myTableLayoutPanel37.RowCount = 3;
            this.myTableLayoutPanel37.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel37.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel37.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 52F));
            this.myTableLayoutPanel37.Size = new System.Drawing.Size(694, 338);
            this.myTableLayoutPanel37.TabIndex = 8;
            //
            // myTableLayoutPanel38
            //
            this.myTableLayoutPanel38.BackColor = System.Drawing.SystemColors.Control;
            this.myTableLayoutPanel38.ColumnCount = 2;
            this.myTableLayoutPanel38.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel38.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel38.Controls.Add(this.btnContinueTest_12, 0, 0);
            this.myTableLayoutPanel38.Controls.Add(this.btnComplete_12, 1, 0);
            this.myTableLayoutPanel38.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel38.Location = new System.Drawing.Point(5, 291);
            this.myTableLayoutPanel38.Margin = new System.Windows.Forms.Padding(5);
            this.myTableLayoutPanel38.MyShowBorder = false;
            this.myTableLayoutPanel38.Name = "myTableLayoutPanel38";
            this.myTableLayoutPanel38.RoundCornerBottom = true;
            this.myTableLayoutPanel38.RoundCornerTop = true;
            this.myTableLayoutPanel38.RowCount = 1;
            this.myTableLayoutPanel38.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel38.Size = new System.Drawing.Size(684, 42);
            this.myTableLayoutPanel38.TabIndex = 6;
            //
            // btnContinueTest_12
            //
            this.btnContinueTest_12.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnContinueTest_12.FlatAppearance.BorderSize = 0;
            this.btnContinueTest_12.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnContinueTest_12.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnContinueTest_12.ForeColor = System.Drawing.SystemColors.Window;
            this.btnContinueTest_12.ImageIndex = 0;
            this.btnContinueTest_12.ImageList = this.imageListButton;
            this.btnContinueTest_12.Location = new System.Drawing.Point(3, 4);
            this.btnContinueTest_12.Name = "btnContinueTest_12";
            this.btnContinueTest_12.Size = new System.Drawing.Size(124, 35);
            this.btnContinueTest_12.TabIndex = 2;
            this.btnContinueTest_12.Text = "继续测试";
            this.btnContinueTest_12.UseVisualStyleBackColor = true;
            this.btnContinueTest_12.Click += new System.EventHandler(this.btnRmtTestWelcomeNext_Click);
            //
            // btnComplete_12
            //
            this.btnComplete_12.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnComplete_12.FlatAppearance.BorderSize = 0;
            this.btnComplete_12.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnComplete_12.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnComplete_12.ForeColor = System.Drawing.SystemColors.Window;
            this.btnComplete_12.ImageIndex = 0;
            this.btnComplete_12.ImageList = this.imageListButton;
            this.btnComplete_12.Location = new System.Drawing.Point(557, 4);
            this.btnComplete_12.Name = "btnComplete_12";
            this.btnComplete_12.Size = new System.Drawing.Size(124, 35);
            this.btnComplete_12.TabIndex = 1;
            this.btnComplete_12.Text = "完成";
            this.btnComplete_12.UseVisualStyleBackColor = true;
            this.btnComplete_12.Click += new System.EventHandler(this.btnRemoteExit_Click);
            //
            // myTableLayoutPanel39
            //
            this.myTableLayoutPanel39.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.myTableLayoutPanel39.ColumnCount = 1;
            this.myTableLayoutPanel39.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.myTableLayoutPanel39.Controls.Add(this.lblRmtTestContinueTitle, 0, 0);
            this.myTableLayoutPanel39.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel39.Location = new System.Drawing.Point(0, 0);
            this.myTableLayoutPanel39.Margin = new System.Windows.Forms.Padding(0);
            this.myTableLayoutPanel39.MyShowBorder = false;
            this.myTableLayoutPanel39.Name = "myTableLayoutPanel39";
            this.myTableLayoutPanel39.RoundCornerBottom = false;
            this.myTableLayoutPanel39.RoundCornerTop = true;
            this.myTableLayoutPanel39.RowCount = 1;
            this.myTableLayoutPanel39.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel39.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel39.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel39.Size = new System.Drawing.Size(694, 25);
            this.myTableLayoutPanel39.TabIndex = 1;
            //
            // lblRmtTestContinueTitle
            //
            this.lblRmtTestContinueTitle.AutoSize = true;
            this.lblRmtTestContinueTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblRmtTestContinueTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblRmtTestContinueTitle.ForeColor = System.Drawing.Color.White;
            this.lblRmtTestContinueTitle.Location = new System.Drawing.Point(3, 1);
            this.lblRmtTestContinueTitle.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.lblRmtTestContinueTitle.Name = "lblRmtTestContinueTitle";
            this.lblRmtTestContinueTitle.Size = new System.Drawing.Size(688, 24);
            this.lblRmtTestContinueTitle.TabIndex = 2;
            this.lblRmtTestContinueTitle.Text = "禁用遥控器";
            this.lblRmtTestContinueTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // lblRmtTestContinueContent
            //
            this.lblRmtTestContinueContent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.None)));
            this.lblRmtTestContinueContent.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblRmtTestContinueContent.Location = new System.Drawing.Point(75, 42);
            this.lblRmtTestContinueContent.Name = "lblRmtTestContinueContent";
            this.lblRmtTestContinueContent.Size = new System.Drawing.Size(543, 227);
            this.lblRmtTestContinueContent.TabIndex = 2;
            this.lblRmtTestContinueContent.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // tpRmtActiveWelcome
            //
            this.tpRmtActiveWelcome.BackColor = System.Drawing.Color.Transparent;
            this.tpRmtActiveWelcome.Controls.Add(this.myTableLayoutPanel43);
            this.tpRmtActiveWelcome.Location = new System.Drawing.Point(0, 19);
            this.tpRmtActiveWelcome.Name = "tpRmtActiveWelcome";
            this.tpRmtActiveWelcome.Padding = new System.Windows.Forms.Padding(3);
            this.tpRmtActiveWelcome.Size = new System.Drawing.Size(700, 344);
            this.tpRmtActiveWelcome.TabIndex = 15;
            this.tpRmtActiveWelcome.Text = "遥启欢迎";
            this.tpRmtActiveWelcome.UseVisualStyleBackColor = true;
            //
            // myTableLayoutPanel43
            //
            this.myTableLayoutPanel43.BackColor = System.Drawing.SystemColors.Control;
            this.myTableLayoutPanel43.ColumnCount = 1;
            this.myTableLayoutPanel43.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel43.Controls.Add(this.myTableLayoutPanel44, 0, 2);
            this.myTableLayoutPanel43.Controls.Add(this.myTableLayoutPanel45, 0, 0);
            this.myTableLayoutPanel43.Controls.Add(this.lblRmtActiveWelcomeContent, 0, 1);
            this.myTableLayoutPanel43.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel43.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel43.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel43.MyShowBorder = true;
            this.myTableLayoutPanel43.Name = "myTableLayoutPanel43";
            this.myTableLayoutPanel43.RoundCornerBottom = true;
            this.myTableLayoutPanel43.RoundCornerTop = true;
            this.myTableLayoutPanel43.RowCount = 3;
            this.myTableLayoutPanel43.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel43.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel43.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 52F));
            this.myTableLayoutPanel43.Size = new System.Drawing.Size(694, 338);
            this.myTableLayoutPanel43.TabIndex = 8;
            //
            // myTableLayoutPanel44
            //
            this.myTableLayoutPanel44.BackColor = System.Drawing.SystemColors.Control;
            this.myTableLayoutPanel44.ColumnCount = 2;
            this.myTableLayoutPanel44.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel44.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel44.Controls.Add(this.btnExit_13, 0, 0);
            this.myTableLayoutPanel44.Controls.Add(this.btnNextRmtActiveWelcome, 1, 0);
            this.myTableLayoutPanel44.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel44.Location = new System.Drawing.Point(5, 291);
            this.myTableLayoutPanel44.Margin = new System.Windows.Forms.Padding(5);
            this.myTableLayoutPanel44.MyShowBorder = false;
            this.myTableLayoutPanel44.Name = "myTableLayoutPanel44";
            this.myTableLayoutPanel44.RoundCornerBottom = true;
            this.myTableLayoutPanel44.RoundCornerTop = true;
            this.myTableLayoutPanel44.RowCount = 1;
            this.myTableLayoutPanel44.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel44.Size = new System.Drawing.Size(684, 42);
            this.myTableLayoutPanel44.TabIndex = 6;
            //
            // btnExit_13
            //
            this.btnExit_13.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnExit_13.FlatAppearance.BorderSize = 0;
            this.btnExit_13.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExit_13.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnExit_13.ForeColor = System.Drawing.SystemColors.Window;
            this.btnExit_13.ImageIndex = 0;
            this.btnExit_13.ImageList = this.imageListButton;
            this.btnExit_13.Location = new System.Drawing.Point(3, 4);
            this.btnExit_13.Name = "btnExit_13";
            this.btnExit_13.Size = new System.Drawing.Size(124, 35);
            this.btnExit_13.TabIndex = 2;
            this.btnExit_13.Text = "退出";
            this.btnExit_13.UseVisualStyleBackColor = true;
            this.btnExit_13.Click += new System.EventHandler(this.btnRemoteExit_Click);
            //
            // btnNextRmtActiveWelcome
            //
            this.btnNextRmtActiveWelcome.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNextRmtActiveWelcome.FlatAppearance.BorderSize = 0;
            this.btnNextRmtActiveWelcome.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNextRmtActiveWelcome.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnNextRmtActiveWelcome.ForeColor = System.Drawing.SystemColors.Window;
            this.btnNextRmtActiveWelcome.ImageIndex = 0;
            this.btnNextRmtActiveWelcome.ImageList = this.imageListButton;
            this.btnNextRmtActiveWelcome.Location = new System.Drawing.Point(557, 4);
            this.btnNextRmtActiveWelcome.Name = "btnNextRmtActiveWelcome";
            this.btnNextRmtActiveWelcome.Size = new System.Drawing.Size(124, 35);
            this.btnNextRmtActiveWelcome.TabIndex = 1;
            this.btnNextRmtActiveWelcome.Text = "下一步";
            this.btnNextRmtActiveWelcome.UseVisualStyleBackColor = true;
            this.btnNextRmtActiveWelcome.Click += new System.EventHandler(this.btnRmtActiveWelcomeNext_Click);
            //
            // myTableLayoutPanel45
            //
            this.myTableLayoutPanel45.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.myTableLayoutPanel45.ColumnCount = 1;
            this.myTableLayoutPanel45.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.myTableLayoutPanel45.Controls.Add(this.lblRmtActiveWelcomeTitle, 0, 0);
            this.myTableLayoutPanel45.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel45.Location = new System.Drawing.Point(0, 0);
            this.myTableLayoutPanel45.Margin = new System.Windows.Forms.Padding(0);
            this.myTableLayoutPanel45.MyShowBorder = false;
            this.myTableLayoutPanel45.Name = "myTableLayoutPanel45";
            this.myTableLayoutPanel45.RoundCornerBottom = false;
            this.myTableLayoutPanel45.RoundCornerTop = true;
            this.myTableLayoutPanel45.RowCount = 1;
            this.myTableLayoutPanel45.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel45.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel45.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel45.Size = new System.Drawing.Size(694, 25);
            this.myTableLayoutPanel45.TabIndex = 1;
            //
            // lblRmtActiveWelcomeTitle
            //
            this.lblRmtActiveWelcomeTitle.AutoSize = true;
            this.lblRmtActiveWelcomeTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblRmtActiveWelcomeTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblRmtActiveWelcomeTitle.ForeColor = System.Drawing.Color.White;
            this.lblRmtActiveWelcomeTitle.Location = new System.Drawing.Point(3, 1);
            this.lblRmtActiveWelcomeTitle.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.lblRmtActiveWelcomeTitle.Name = "lblRmtActiveWelcomeTitle";
            this.lblRmtActiveWelcomeTitle.Size = new System.Drawing.Size(688, 24);
            this.lblRmtActiveWelcomeTitle.TabIndex = 2;
            this.lblRmtActiveWelcomeTitle.Text = "激活遥控器";
            this.lblRmtActiveWelcomeTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // lblRmtActiveWelcomeContent
            //
            this.lblRmtActiveWelcomeContent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.None)));
            this.lblRmtActiveWelcomeContent.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblRmtActiveWelcomeContent.Location = new System.Drawing.Point(75, 42);
            this.lblRmtActiveWelcomeContent.Name = "lblRmtActiveWelcomeContent";
            this.lblRmtActiveWelcomeContent.Size = new System.Drawing.Size(543, 227);
            this.lblRmtActiveWelcomeContent.TabIndex = 2;
            this.lblRmtActiveWelcomeContent.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // tpRmtActiveSelect
            //
            this.tpRmtActiveSelect.BackColor = System.Drawing.Color.Transparent;
            this.tpRmtActiveSelect.Controls.Add(this.myTableLayoutPanel46);
            this.tpRmtActiveSelect.Location = new System.Drawing.Point(0, 19);
            this.tpRmtActiveSelect.Name = "tpRmtActiveSelect";
            this.tpRmtActiveSelect.Padding = new System.Windows.Forms.Padding(3);
            this.tpRmtActiveSelect.Size = new System.Drawing.Size(700, 344);
            this.tpRmtActiveSelect.TabIndex = 16;
            this.tpRmtActiveSelect.Text = "遥启选择";
            this.tpRmtActiveSelect.UseVisualStyleBackColor = true;
            //
            // myTableLayoutPanel46
            //
            this.myTableLayoutPanel46.BackColor = System.Drawing.SystemColors.Control;
            this.myTableLayoutPanel46.ColumnCount = 1;
            this.myTableLayoutPanel46.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel46.Controls.Add(this.myTableLayoutPanel47, 0, 2);
            this.myTableLayoutPanel46.Controls.Add(this.myTableLayoutPanel48, 0, 0);
            this.myTableLayoutPanel46.Controls.Add(this.tableLayoutPanel7, 0, 1);
            this.myTableLayoutPanel46.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel46.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel46.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel46.MyShowBorder = true;
            this.myTableLayoutPanel46.Name = "myTableLayoutPanel46";
            this.myTableLayoutPanel46.RoundCornerBottom = true;
            this.myTableLayoutPanel46.RoundCornerTop = true;
            this.myTableLayoutPanel46.RowCount = 3;
            this.myTableLayoutPanel46.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
        }
    }
}
