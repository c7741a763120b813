using System;
using System.Drawing;
using System.Windows.Forms;
using VDS.Common.Forms;

namespace VDS.Pages
{
    public partial class RemoteMatchPage
    {
        private void InitializeComponentPart2()
        {
            this.myTableLayoutPanel7.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.myTableLayoutPanel7.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.myTableLayoutPanel7.Controls.Add(this.btnExit_03, 0, 0);
            this.myTableLayoutPanel7.Controls.Add(this.btnNextAddBarCode, 1, 0);
            this.myTableLayoutPanel7.Dock = DockStyle.Fill;
            this.myTableLayoutPanel7.Location = new Point(5, 291);
            this.myTableLayoutPanel7.Margin = new Padding(5);
            this.myTableLayoutPanel7.MyShowBorder = false;
            this.myTableLayoutPanel7.Name = "myTableLayoutPanel7";
            this.myTableLayoutPanel7.RoundCornerBottom = true;
            this.myTableLayoutPanel7.RoundCornerTop = true;
            this.myTableLayoutPanel7.RowCount = 1;
            this.myTableLayoutPanel7.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.myTableLayoutPanel7.Size = new Size(684, 42);
            this.myTableLayoutPanel7.TabIndex = 6;
            // 
            // btnExit_03
            // 
            this.btnExit_03.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnExit_03.FlatAppearance.BorderSize = 0;
            this.btnExit_03.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExit_03.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnExit_03.ForeColor = System.Drawing.SystemColors.Window;
            this.btnExit_03.ImageIndex = 0;
            this.btnExit_03.ImageList = this.imageListButton;
            this.btnExit_03.Location = new System.Drawing.Point(3, 4);
            this.btnExit_03.Name = "btnExit_03";
            this.btnExit_03.Size = new System.Drawing.Size(124, 35);
            this.btnExit_03.TabIndex = 2;
            this.btnExit_03.Text = "退出";
            this.btnExit_03.UseVisualStyleBackColor = true;
            this.btnExit_03.Click += new System.EventHandler(this.btnRemoteExit_Click);
            // 
            // btnNextAddBarCode
            // 
            this.btnNextAddBarCode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNextAddBarCode.FlatAppearance.BorderSize = 0;
            this.btnNextAddBarCode.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNextAddBarCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnNextAddBarCode.ForeColor = System.Drawing.SystemColors.Window;
            this.btnNextAddBarCode.ImageIndex = 0;
            this.btnNextAddBarCode.ImageList = this.imageListButton;
            this.btnNextAddBarCode.Location = new System.Drawing.Point(557, 4);
            this.btnNextAddBarCode.Name = "btnNextAddBarCode";
            this.btnNextAddBarCode.Size = new System.Drawing.Size(124, 35);
            this.btnNextAddBarCode.TabIndex = 1;
            this.btnNextAddBarCode.Text = "下一步";
            this.btnNextAddBarCode.UseVisualStyleBackColor = true;
            this.btnNextAddBarCode.Click += new System.EventHandler(this.btnAddBarCodeNext_Click);
            // 
            // myTableLayoutPanel8
            // 
            this.myTableLayoutPanel8.BackColor = System.Drawing.Color.FromArgb(203, 189, 128);
            this.myTableLayoutPanel8.ColumnCount = 1;
            this.myTableLayoutPanel8.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 30F));
            this.myTableLayoutPanel8.Controls.Add(this.lblAddBarCodeTitle, 0, 0);
            this.myTableLayoutPanel8.Dock = DockStyle.Fill;
            this.myTableLayoutPanel8.Location = new Point(0, 0);
            this.myTableLayoutPanel8.Margin = new Padding(0);
            this.myTableLayoutPanel8.MyShowBorder = false;
            this.myTableLayoutPanel8.Name = "myTableLayoutPanel8";
            this.myTableLayoutPanel8.RoundCornerBottom = false;
            this.myTableLayoutPanel8.RoundCornerTop = true;
            this.myTableLayoutPanel8.RowCount = 1;
            this.myTableLayoutPanel8.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.myTableLayoutPanel8.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.myTableLayoutPanel8.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.myTableLayoutPanel8.Size = new Size(694, 25);
            this.myTableLayoutPanel8.TabIndex = 1;
            // 
            // lblAddBarCodeTitle
            // 
            this.lblAddBarCodeTitle.AutoSize = true;
            this.lblAddBarCodeTitle.Dock = DockStyle.Fill;
            this.lblAddBarCodeTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblAddBarCodeTitle.ForeColor = System.Drawing.Color.White;
            this.lblAddBarCodeTitle.Location = new Point(3, 1);
            this.lblAddBarCodeTitle.Margin = new Padding(3, 1, 3, 0);
            this.lblAddBarCodeTitle.Name = "lblAddBarCodeTitle";
            this.lblAddBarCodeTitle.Size = new Size(688, 24);
            this.lblAddBarCodeTitle.TabIndex = 2;
            this.lblAddBarCodeTitle.Text = "添加遥控器";
            this.lblAddBarCodeTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblAddBarCodeContent, 0, 0);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point(3, 28);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 40F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 60F));
            this.tableLayoutPanel1.Size = new Size(688, 255);
            this.tableLayoutPanel1.TabIndex = 7;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 40F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 60F));
            this.tableLayoutPanel2.Controls.Add(this.txtBarCodeFirst, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.txtBarCodeSecond, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.lblBarCodeFirst, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.lblBarCodeSecond, 0, 1);
            this.tableLayoutPanel2.Dock = DockStyle.Fill;
            this.tableLayoutPanel2.Location = new Point(3, 105);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 3;
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new Size(682, 147);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // txtBarCodeFirst
            // 
            this.txtBarCodeFirst.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.txtBarCodeFirst.Location = new System.Drawing.Point(275, 7);
            this.txtBarCodeFirst.MaxLength = 16;
            this.txtBarCodeFirst.Name = "txtBarCodeFirst";
            this.txtBarCodeFirst.Size = new System.Drawing.Size(230, 21);
            this.txtBarCodeFirst.TabIndex = 0;
            // 
            // txtBarCodeSecond
            // 
            this.txtBarCodeSecond.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.txtBarCodeSecond.Location = new System.Drawing.Point(275, 42);
            this.txtBarCodeSecond.MaxLength = 15;
            this.txtBarCodeSecond.Name = "txtBarCodeSecond";
            this.txtBarCodeSecond.Size = new System.Drawing.Size(230, 21);
            this.txtBarCodeSecond.TabIndex = 1;
            // 
            // lblBarCodeFirst
            // 
            this.lblBarCodeFirst.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Right)));
            this.lblBarCodeFirst.AutoSize = true;
            this.lblBarCodeFirst.Location = new System.Drawing.Point(144, 11);
            this.lblBarCodeFirst.Name = "lblBarCodeFirst";
            this.lblBarCodeFirst.Size = new System.Drawing.Size(125, 12);
            this.lblBarCodeFirst.TabIndex = 2;
            this.lblBarCodeFirst.Text = "请输入第一串条形码：";
            // 
            // lblBarCodeSecond
            // 
            this.lblBarCodeSecond.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Right)));
            this.lblBarCodeSecond.AutoSize = true;
            this.lblBarCodeSecond.Location = new System.Drawing.Point(144, 46);
            this.lblBarCodeSecond.Name = "lblBarCodeSecond";
            this.lblBarCodeSecond.Size = new System.Drawing.Size(125, 12);
            this.lblBarCodeSecond.TabIndex = 3;
            this.lblBarCodeSecond.Text = "请输入第二串条形码：";
            // 
            // lblAddBarCodeContent
            // 
            this.lblAddBarCodeContent.Dock = DockStyle.Fill;
            this.lblAddBarCodeContent.Location = new Point(3, 0);
            this.lblAddBarCodeContent.Name = "lblAddBarCodeContent";
            this.lblAddBarCodeContent.Size = new Size(682, 102);
            this.lblAddBarCodeContent.TabIndex = 1;
            this.lblAddBarCodeContent.Text = "当前遥控器将被添加到slot XX中，每个遥控器都带有两个条形码标签，这些内容将被要求输入到界面中。";
            this.lblAddBarCodeContent.TextAlign = ContentAlignment.BottomCenter;
            // 
            // tpRemoteAddContinue
            // 
            this.tpRemoteAddContinue.BackColor = Color.Transparent;
            this.tpRemoteAddContinue.Controls.Add(this.myTableLayoutPanel19);
            this.tpRemoteAddContinue.Location = new Point(0, 19);
            this.tpRemoteAddContinue.Name = "tpRemoteAddContinue";
            this.tpRemoteAddContinue.Padding = new Padding(3);
            this.tpRemoteAddContinue.Size = new Size(700, 344);
            this.tpRemoteAddContinue.TabIndex = 7;
            this.tpRemoteAddContinue.Text = "添加继续";
            this.tpRemoteAddContinue.UseVisualStyleBackColor = true;
            // 
            // myTableLayoutPanel19
            // 
            this.myTableLayoutPanel19.BackColor = System.Drawing.SystemColors.Control;
            this.myTableLayoutPanel19.ColumnCount = 1;
            this.myTableLayoutPanel19.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.myTableLayoutPanel19.Controls.Add(this.myTableLayoutPanel20, 0, 2);
            this.myTableLayoutPanel19.Controls.Add(this.myTableLayoutPanel21, 0, 0);
            this.myTableLayoutPanel19.Controls.Add(this.lblRmtAddCntnContent, 0, 1);
            this.myTableLayoutPanel19.Dock = DockStyle.Fill;
            this.myTableLayoutPanel19.Location = new Point(3, 3);
            this.myTableLayoutPanel19.Margin = new Padding(8);
            this.myTableLayoutPanel19.MyShowBorder = true;
            this.myTableLayoutPanel19.Name = "myTableLayoutPanel19";
            this.myTableLayoutPanel19.RoundCornerBottom = true;
            this.myTableLayoutPanel19.RoundCornerTop = true;
            this.myTableLayoutPanel19.RowCount = 3;
            this.myTableLayoutPanel19.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.myTableLayoutPanel19.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.myTableLayoutPanel19.RowStyles.Add(new RowStyle(SizeType.Absolute, 52F));
            this.myTableLayoutPanel19.Size = new Size(694, 338);
            this.myTableLayoutPanel19.TabIndex = 8;
            // 
            // myTableLayoutPanel20
            // 
            this.myTableLayoutPanel20.BackColor = System.Drawing.SystemColors.Control;
            this.myTableLayoutPanel20.ColumnCount = 2;
            this.myTableLayoutPanel20.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.myTableLayoutPanel20.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.myTableLayoutPanel20.Controls.Add(this.btnContinueAdd_05, 0, 0);
            this.myTableLayoutPanel20.Controls.Add(this.btnComplete_05, 1, 0);
            this.myTableLayoutPanel20.Dock = DockStyle.Fill;
            this.myTableLayoutPanel20.Location = new Point(5, 291);
            this.myTableLayoutPanel20.Margin = new Padding(5);
            this.myTableLayoutPanel20.MyShowBorder = false;
            this.myTableLayoutPanel20.Name = "myTableLayoutPanel20";
            this.myTableLayoutPanel20.RoundCornerBottom = true;
            this.myTableLayoutPanel20.RoundCornerTop = true;
            this.myTableLayoutPanel20.RowCount = 1;
            this.myTableLayoutPanel20.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.myTableLayoutPanel20.Size = new Size(684, 42);
            this.myTableLayoutPanel20.TabIndex = 6;
            // 
            // btnContinueAdd_05
            // 
            this.btnContinueAdd_05.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnContinueAdd_05.FlatAppearance.BorderSize = 0;
            this.btnContinueAdd_05.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnContinueAdd_05.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnContinueAdd_05.ForeColor = System.Drawing.SystemColors.Window;
            this.btnContinueAdd_05.ImageIndex = 0;
            this.btnContinueAdd_05.ImageList = this.imageListButton;
            this.btnContinueAdd_05.Location = new System.Drawing.Point(3, 4);
            this.btnContinueAdd_05.Name = "btnContinueAdd_05";
            this.btnContinueAdd_05.Size = new System.Drawing.Size(124, 35);
            this.btnContinueAdd_05.TabIndex = 3;
            this.btnContinueAdd_05.Text = "继续添加";
            this.btnContinueAdd_05.UseVisualStyleBackColor = true;
            this.btnContinueAdd_05.Click += new System.EventHandler(this.btnAddStartNext_Click);
            // 
            // btnComplete_05
            // 
            this.btnComplete_05.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnComplete_05.FlatAppearance.BorderSize = 0;
            this.btnComplete_05.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnComplete_05.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnComplete_05.ForeColor = System.Drawing.SystemColors.Window;
            this.btnComplete_05.ImageIndex = 0;
            this.btnComplete_05.ImageList = this.imageListButton;
            this.btnComplete_05.Location = new System.Drawing.Point(557, 4);
            this.btnComplete_05.Name = "btnComplete_05";
            this.btnComplete_05.Size = new System.Drawing.Size(124, 35);
            this.btnComplete_05.TabIndex = 2;
            this.btnComplete_05.Text = "完成";
            this.btnComplete_05.UseVisualStyleBackColor = true;
            this.btnComplete_05.Click += new System.EventHandler(this.btnRemoteExit_Click);
            // 
            // myTableLayoutPanel21
            // 
            this.myTableLayoutPanel21.BackColor = System.Drawing.Color.FromArgb(203, 189, 128);
            this.myTableLayoutPanel21.ColumnCount = 1;
            this.myTableLayoutPanel21.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 30F));
            this.myTableLayoutPanel21.Controls.Add(this.lblRmtAddCntnTitle, 0, 0);
            this.myTableLayoutPanel21.Dock = DockStyle.Fill;
            this.myTableLayoutPanel21.Location = new Point(0, 0);
            this.myTableLayoutPanel21.Margin = new Padding(0);
            this.myTableLayoutPanel21.MyShowBorder = false;
            this.myTableLayoutPanel21.Name = "myTableLayoutPanel21";
            this.myTableLayoutPanel21.RoundCornerBottom = false;
            this.myTableLayoutPanel21.RoundCornerTop = true;
            this.myTableLayoutPanel21.RowCount = 1;
            this.myTableLayoutPanel21.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.myTableLayoutPanel21.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.myTableLayoutPanel21.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.myTableLayoutPanel21.Size = new Size(694, 25);
            this.myTableLayoutPanel21.TabIndex = 1;
            // 
            // lblRmtAddCntnTitle
            // 
            this.lblRmtAddCntnTitle.AutoSize = true;
            this.lblRmtAddCntnTitle.Dock = DockStyle.Fill;
            this.lblRmtAddCntnTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblRmtAddCntnTitle.ForeColor = System.Drawing.Color.White;
            this.lblRmtAddCntnTitle.Location = new Point(3, 1);
            this.lblRmtAddCntnTitle.Margin = new Padding(3, 1, 3, 0);
            this.lblRmtAddCntnTitle.Name = "lblRmtAddCntnTitle";
            this.lblRmtAddCntnTitle.Size = new Size(688, 24);
            this.lblRmtAddCntnTitle.TabIndex = 2;
            this.lblRmtAddCntnTitle.Text = "添加遥控器";
            this.lblRmtAddCntnTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblRmtAddCntnContent
            // 
            this.lblRmtAddCntnContent.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblRmtAddCntnContent.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblRmtAddCntnContent.Location = new Point(75, 42);
            this.lblRmtAddCntnContent.Name = "lblRmtAddCntnContent";
            this.lblRmtAddCntnContent.Size = new Size(543, 227);
            this.lblRmtAddCntnContent.TabIndex = 2;
            this.lblRmtAddCntnContent.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // tpRemoteDisRc
            // 
            this.tpRemoteDisRc.BackColor = Color.Transparent;
            this.tpRemoteDisRc.Controls.Add(this.myTableLayoutPanel22);
            this.tpRemoteDisRc.Location = new Point(0, 19);
            this.tpRemoteDisRc.Name = "tpRemoteDisRc";
            this.tpRemoteDisRc.Padding = new Padding(3);
            this.tpRemoteDisRc.Size = new Size(700, 344);
            this.tpRemoteDisRc.TabIndex = 8;
            this.tpRemoteDisRc.Text = "禁遥选择";
            this.tpRemoteDisRc.UseVisualStyleBackColor = true;
            // 
            // myTableLayoutPanel22
            // 
            this.myTableLayoutPanel22.BackColor = System.Drawing.SystemColors.Control;
            this.myTableLayoutPanel22.ColumnCount = 1;
            this.myTableLayoutPanel22.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.myTableLayoutPanel22.Controls.Add(this.myTableLayoutPanel23, 0, 2);
            this.myTableLayoutPanel22.Controls.Add(this.myTableLayoutPanel24, 0, 0);
            this.myTableLayoutPanel22.Controls.Add(this.tableLayoutPanel5, 0, 1);
            this.myTableLayoutPanel22.Dock = DockStyle.Fill;
            this.myTableLayoutPanel22.Location = new Point(3, 3);
            this.myTableLayoutPanel22.Margin = new Padding(8);
            this.myTableLayoutPanel22.MyShowBorder = true;
            this.myTableLayoutPanel22.Name = "myTableLayoutPanel22";
            this.myTableLayoutPanel22.RoundCornerBottom = true;
            this.myTableLayoutPanel22.RoundCornerTop = true;
            this.myTableLayoutPanel22.RowCount = 3;
            this.myTableLayoutPanel22.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.myTableLayoutPanel22.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.myTableLayoutPanel22.RowStyles.Add(new RowStyle(SizeType.Absolute, 52F));
            this.myTableLayoutPanel22.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.myTableLayoutPanel22.Size = new Size(694, 338);
            this.myTableLayoutPanel22.TabIndex = 8;
            // 
            // myTableLayoutPanel23
            // 
            this.myTableLayoutPanel23.BackColor = System.Drawing.SystemColors.Control;
            this.myTableLayoutPanel23.ColumnCount = 2;
            this.myTableLayoutPanel23.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.myTableLayoutPanel23.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.myTableLayoutPanel23.Controls.Add(this.btnExit_06, 0, 0);
            this.myTableLayoutPanel23.Controls.Add(this.btnNextDisRmt, 1, 0);
            this.myTableLayoutPanel23.Dock = DockStyle.Fill;
            this.myTableLayoutPanel23.Location = new Point(5, 291);
            this.myTableLayoutPanel23.Margin = new Padding(5);
            this.myTableLayoutPanel23.MyShowBorder = false;
            this.myTableLayoutPanel23.Name = "myTableLayoutPanel23";
            this.myTableLayoutPanel23.RoundCornerBottom = true;
            this.myTableLayoutPanel23.RoundCornerTop = true;
            this.myTableLayoutPanel23.RowCount = 1;
            this.myTableLayoutPanel23.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.myTableLayoutPanel23.Size = new Size(684, 42);
            this.myTableLayoutPanel23.TabIndex = 6;
            // 
            // btnExit_06
            // 
            this.btnExit_06.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnExit_06.FlatAppearance.BorderSize = 0;
            this.btnExit_06.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExit_06.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnExit_06.ForeColor = System.Drawing.SystemColors.Window;
            this.btnExit_06.ImageIndex = 0;
            this.btnExit_06.ImageList = this.imageListButton;
            this.btnExit_06.Location = new System.Drawing.Point(3, 4);
            this.btnExit_06.Name = "btnExit_06";
            this.btnExit_06.Size = new System.Drawing.Size(124, 35);
            this.btnExit_06.TabIndex = 2;
            this.btnExit_06.Text = "退出";
            this.btnExit_06.UseVisualStyleBackColor = true;
            this.btnExit_06.Click += new System.EventHandler(this.btnRemoteExit_Click);
            // 
            // btnNextDisRmt
            // 
            this.btnNextDisRmt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNextDisRmt.FlatAppearance.BorderSize = 0;
            this.btnNextDisRmt.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNextDisRmt.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnNextDisRmt.ForeColor = System.Drawing.SystemColors.Window;
            this.btnNextDisRmt.ImageIndex = 0;
            this.btnNextDisRmt.ImageList = this.imageListButton;
            this.btnNextDisRmt.Location = new System.Drawing.Point(557, 4);
            this.btnNextDisRmt.Name = "btnNextDisRmt";
            this.btnNextDisRmt.Size = new System.Drawing.Size(124, 35);
            this.btnNextDisRmt.TabIndex = 1;
            this.btnNextDisRmt.Text = "下一步";
            this.btnNextDisRmt.UseVisualStyleBackColor = true;
            this.btnNextDisRmt.Click += new System.EventHandler(this.btnDisRmtNext_Click);
            // 
            // myTableLayoutPanel24
            // 
            this.myTableLayoutPanel24.BackColor = System.Drawing.Color.FromArgb(203, 189, 128);
            this.myTableLayoutPanel24.ColumnCount = 1;
            this.myTableLayoutPanel24.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 30F));
            this.myTableLayoutPanel24.Controls.Add(this.lblDisRcStartTitle, 0, 0);
            this.myTableLayoutPanel24.Dock = DockStyle.Fill;
            this.myTableLayoutPanel24.Location = new Point(0, 0);
            this.myTableLayoutPanel24.Margin = new Padding(0);
            this.myTableLayoutPanel24.MyShowBorder = false;
            this.myTableLayoutPanel24.Name = "myTableLayoutPanel24";
            this.myTableLayoutPanel24.RoundCornerBottom = false;
            this.myTableLayoutPanel24.RoundCornerTop = true;
            this.myTableLayoutPanel24.RowCount = 1;
            this.myTableLayoutPanel24.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.myTableLayoutPanel24.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.myTableLayoutPanel24.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.myTableLayoutPanel24.Size = new Size(694, 25);
            this.myTableLayoutPanel24.TabIndex = 1;
            // 
            // lblDisRcStartTitle
            // 
            this.lblDisRcStartTitle.AutoSize = true;
            this.lblDisRcStartTitle.Dock = DockStyle.Fill;
            this.lblDisRcStartTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblDisRcStartTitle.ForeColor = System.Drawing.Color.White;
            this.lblDisRcStartTitle.Location = new Point(3, 1);
            this.lblDisRcStartTitle.Margin = new Padding(3, 1, 3, 0);
            this.lblDisRcStartTitle.Name = "lblDisRcStartTitle";
            this.lblDisRcStartTitle.Size = new Size(688, 24);
            this.lblDisRcStartTitle.TabIndex = 2;
            this.lblDisRcStartTitle.Text = "禁用遥控器";
            this.lblDisRcStartTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.ColumnCount = 1;
            this.tableLayoutPanel5.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel5.Controls.Add(this.tableLayoutPanel6, 0, 1);
            this.tableLayoutPanel5.Controls.Add(this.lblDisRcContent, 0, 0);
            this.tableLayoutPanel5.Dock = DockStyle.Fill;
            this.tableLayoutPanel5.Location = new Point(3, 28);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.RowCount = 2;
            this.tableLayoutPanel5.RowStyles.Add(new RowStyle(SizeType.Percent, 40F));
            this.tableLayoutPanel5.RowStyles.Add(new RowStyle(SizeType.Percent, 60F));
            this.tableLayoutPanel5.Size = new Size(688, 255);
            this.tableLayoutPanel5.TabIndex = 7;
            // 
            // tableLayoutPanel6
            // 
            this.tableLayoutPanel6.ColumnCount = 2;
            this.tableLayoutPanel6.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 42F));
            this.tableLayoutPanel6.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 58F));
            this.tableLayoutPanel6.Controls.Add(this.rdoDisExistingRc, 1, 0);
            this.tableLayoutPanel6.Controls.Add(this.rdoDisLostRc, 1, 1);
            this.tableLayoutPanel6.Dock = DockStyle.Fill;
            this.tableLayoutPanel6.Location = new Point(3, 105);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            this.tableLayoutPanel6.RowCount = 3;
            this.tableLayoutPanel6.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));
            this.tableLayoutPanel6.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));
            this.tableLayoutPanel6.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel6.Size = new Size(682, 147);
            this.tableLayoutPanel6.TabIndex = 0;
            // 
            // rdoDisExistingRc
            // 
            this.rdoDisExistingRc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.rdoDisExistingRc.AutoSize = true;
            this.rdoDisExistingRc.Location = new System.Drawing.Point(289, 9);
            this.rdoDisExistingRc.Name = "rdoDisExistingRc";
            this.rdoDisExistingRc.Size = new System.Drawing.Size(119, 16);
            this.rdoDisExistingRc.TabIndex = 0;
            this.rdoDisExistingRc.TabStop = true;
            this.rdoDisExistingRc.Text = "禁用存在的遥控器";
            this.rdoDisExistingRc.UseVisualStyleBackColor = true;
            this.rdoDisExistingRc.CheckedChanged += new System.EventHandler(this.rdoDisExistingRc_CheckedChanged);
            // 
            // rdoDisLostRc
            // 
            this.rdoDisLostRc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.rdoDisLostRc.AutoSize = true;
            this.rdoDisLostRc.Location = new System.Drawing.Point(289, 44);
            this.rdoDisLostRc.Name = "rdoDisLostRc";
            this.rdoDisLostRc.Size = new System.Drawing.Size(119, 16);
            this.rdoDisLostRc.TabIndex = 1;
            this.rdoDisLostRc.TabStop = true;
            this.rdoDisLostRc.Text = "禁用丢失的遥控器";
            this.rdoDisLostRc.UseVisualStyleBackColor = true;
            this.rdoDisLostRc.CheckedChanged += new System.EventHandler(this.rdoDisExistingRc_CheckedChanged);
            // 
            // lblDisRcContent
            // 
            this.lblDisRcContent.Dock = DockStyle.Fill;
            this.lblDisRcContent.Location = new Point(3, 0);
            this.lblDisRcContent.Name = "lblDisRcContent";
            this.lblDisRcContent.Size = new Size(682, 102);
            this.lblDisRcContent.TabIndex = 1;
            this.lblDisRcContent.TextAlign = ContentAlignment.BottomCenter;
            // 
            // tpRmtDisExstIdntfy
            // 
            this.tpRmtDisExstIdntfy.BackColor = Color.Transparent;
            this.tpRmtDisExstIdntfy.Controls.Add(this.myTableLayoutPanel25);
            this.tpRmtDisExstIdntfy.Location = new Point(0, 19);
            this.tpRmtDisExstIdntfy.Name = "tpRmtDisExstIdntfy";
            this.tpRmtDisExstIdntfy.Padding = new Padding(3);
            this.tpRmtDisExstIdntfy.Size = new Size(700, 344);
            this.tpRmtDisExstIdntfy.TabIndex = 9;
            this.tpRmtDisExstIdntfy.Text = "禁存遥欢迎";
            this.tpRmtDisExstIdntfy.UseVisualStyleBackColor = true;
            // 
            // myTableLayoutPanel25
            // 
            this.myTableLayoutPanel25.BackColor = System.Drawing.SystemColors.Control;
            this.myTableLayoutPanel25.ColumnCount = 1;
            this.myTableLayoutPanel25.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.myTableLayoutPanel25.Controls.Add(this.myTableLayoutPanel26, 0, 2);
            this.myTableLayoutPanel25.Controls.Add(this.myTableLayoutPanel27, 0, 0);
            this.myTableLayoutPanel25.Controls.Add(this.lblRmtDisExstIdntfyContent, 0, 1);
            this.myTableLayoutPanel25.Dock = DockStyle.Fill;
            this.myTableLayoutPanel25.Location = new Point(3, 3);
            this.myTableLayoutPanel25.Margin = new Padding(8);
            this.myTableLayoutPanel25.MyShowBorder = true;
            this.myTableLayoutPanel25.Name = "myTableLayoutPanel25";
            this.myTableLayoutPanel25.RoundCornerBottom = true;
            this.myTableLayoutPanel25.RoundCornerTop = true;
            this.myTableLayoutPanel25.RowCount = 3;
            this.myTableLayoutPanel25.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.myTableLayoutPanel25.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.myTableLayoutPanel25.RowStyles.Add(new RowStyle(SizeType.Absolute, 52F));
            this.myTableLayoutPanel25.Size = new Size(694, 338);
            this.myTableLayoutPanel25.TabIndex = 8;
            // 
            // myTableLayoutPanel26
            // 
            this.myTableLayoutPanel26.BackColor = System.Drawing.SystemColors.Control;
            this.myTableLayoutPanel26.ColumnCount = 2;
            this.myTableLayoutPanel26.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.myTableLayoutPanel26.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.myTableLayoutPanel26.Controls.Add(this.btnExit_07, 0, 0);
            this.myTableLayoutPanel26.Controls.Add(this.btnNextDisExistRmt, 1, 0);
            this.myTableLayoutPanel26.Dock = DockStyle.Fill;
            this.myTableLayoutPanel26.Location = new Point(5, 291);
            this.myTableLayoutPanel26.Margin = new Padding(5);
            this.myTableLayoutPanel26.MyShowBorder = false;
            this.myTableLayoutPanel26.Name = "myTableLayoutPanel26";
            this.myTableLayoutPanel26.RoundCornerBottom = true;
            this.myTableLayoutPanel26.RoundCornerTop = true;
            this.myTableLayoutPanel26.RowCount = 1;
            this.myTableLayoutPanel26.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.myTableLayoutPanel26.Size = new Size(684, 42);
            this.myTableLayoutPanel26.TabIndex = 6;
            // 
            // btnExit_07
            // 
            this.btnExit_07.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnExit_07.FlatAppearance.BorderSize = 0;
            this.btnExit_07.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExit_07.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnExit_07.ForeColor = System.Drawing.SystemColors.Window;
            this.btnExit_07.ImageIndex = 0;
            this.btnExit_07.ImageList = this.imageListButton;
            this.btnExit_07.Location = new System.Drawing.Point(3, 4);
            this.btnExit_07.Name = "btnExit_07";
            this.btnExit_07.Size = new System.Drawing.Size(124, 35);
            this.btnExit_07.TabIndex = 2;
            this.btnExit_07.Text = "退出";
            this.btnExit_07.UseVisualStyleBackColor = true;
            this.btnExit_07.Click += new System.EventHandler(this.btnRemoteExit_Click);
            // 
            // btnNextDisExistRmt
            // 
            this.btnNextDisExistRmt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNextDisExistRmt.FlatAppearance.BorderSize = 0;
            this.btnNextDisExistRmt.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNextDisExistRmt.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnNextDisExistRmt.ForeColor = System.Drawing.SystemColors.Window;
            this.btnNextDisExistRmt.ImageIndex = 0;
            this.btnNextDisExistRmt.ImageList = this.imageListButton;
            this.btnNextDisExistRmt.Location = new System.Drawing.Point(557, 4);
            this.btnNextDisExistRmt.Name = "btnNextDisExistRmt";
            this.btnNextDisExistRmt.Size = new System.Drawing.Size(124, 35);
            this.btnNextDisExistRmt.TabIndex = 1;
            this.btnNextDisExistRmt.Text = "下一步";
            this.btnNextDisExistRmt.UseVisualStyleBackColor = true;
            this.btnNextDisExistRmt.Click += new System.EventHandler(this.btnDisExistRmtNext_Click);
            // 
            // myTableLayoutPanel27
            // 
            this.myTableLayoutPanel27.BackColor = System.Drawing.Color.FromArgb(203, 189, 128);
            this.myTableLayoutPanel27.ColumnCount = 1;
            this.myTableLayoutPanel27.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 30F));
            this.myTableLayoutPanel27.Controls.Add(this.lblRmtDisExstIdntfyTitle, 0, 0);
            this.myTableLayoutPanel27.Dock = DockStyle.Fill;
            this.myTableLayoutPanel27.Location = new Point(0, 0);
            this.myTableLayoutPanel27.Margin = new Padding(0);
            this.myTableLayoutPanel27.MyShowBorder = false;
            this.myTableLayoutPanel27.Name = "myTableLayoutPanel27";
            this.myTableLayoutPanel27.RoundCornerBottom = false;
            this.myTableLayoutPanel27.RoundCornerTop = true;
            this.myTableLayoutPanel27.RowCount = 1;
            this.myTableLayoutPanel27.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.myTableLayoutPanel27.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.myTableLayoutPanel27.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.myTableLayoutPanel27.Size = new Size(694, 25);
            this.myTableLayoutPanel27.TabIndex = 1;
            // 
            // lblRmtDisExstIdntfyTitle
            // 
            this.lblRmtDisExstIdntfyTitle.AutoSize = true;
            this.lblRmtDisExstIdntfyTitle.Dock = DockStyle.Fill;
            this.lblRmtDisExstIdntfyTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblRmtDisExstIdntfyTitle.ForeColor = System.Drawing.Color.White;
            this.lblRmtDisExstIdntfyTitle.Location = new Point(3, 1);
            this.lblRmtDisExstIdntfyTitle.Margin = new Padding(3, 1, 3, 0);
            this.lblRmtDisExstIdntfyTitle.Name = "lblRmtDisExstIdntfyTitle";
            this.lblRmtDisExstIdntfyTitle.Size = new Size(688, 24);
            this.lblRmtDisExstIdntfyTitle.TabIndex = 2;
            this.lblRmtDisExstIdntfyTitle.Text = "禁用存在的遥控器";
            this.lblRmtDisExstIdntfyTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblRmtDisExstIdntfyContent
            // 
            this.lblRmtDisExstIdntfyContent.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblRmtDisExstIdntfyContent.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblRmtDisExstIdntfyContent.Location = new Point(75, 42);
            this.lblRmtDisExstIdntfyContent.Name = "lblRmtDisExstIdntfyContent";
            this.lblRmtDisExstIdntfyContent.Size = new Size(543, 227);
            this.lblRmtDisExstIdntfyContent.TabIndex = 2;
            this.lblRmtDisExstIdntfyContent.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // tpRmtDisExstExcute
            // 
            this.tpRmtDisExstExcute.BackColor = Color.Transparent;
            this.tpRmtDisExstExcute.Controls.Add(this.myTableLayoutPanel28);
            this.tpRmtDisExstExcute.Location = new Point(0, 19);
            this.tpRmtDisExstExcute.Name = "tpRmtDisExstExcute";
            this.tpRmtDisExstExcute.Padding = new Padding(3);
            this.tpRmtDisExstExcute.Size = new Size(700, 344);
            this.tpRmtDisExstExcute.TabIndex = 10;
            this.tpRmtDisExstExcute.Text = "禁存遥执行";
            this.tpRmtDisExstExcute.UseVisualStyleBackColor = true;
            // 
            // myTableLayoutPanel28
            // 
            this.myTableLayoutPanel28.BackColor = System.Drawing.SystemColors.Control;
            this.myTableLayoutPanel28.ColumnCount = 1;
            this.myTableLayoutPanel28.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.myTableLayoutPanel28.Controls.Add(this.myTableLayoutPanel29, 0, 2);
            this.myTableLayoutPanel28.Controls.Add(this.myTableLayoutPanel30, 0, 0);
            this.myTableLayoutPanel28.Controls.Add(this.lblRmtDisExExcContent, 0, 1);
            this.myTableLayoutPanel28.Dock = DockStyle.Fill;
            this.myTableLayoutPanel28.Location = new Point(3, 3);
            this.myTableLayoutPanel28.Margin = new Padding(8);
            this.myTableLayoutPanel28.MyShowBorder = true;
            this.myTableLayoutPanel28.Name = "myTableLayoutPanel28";
            this.myTableLayoutPanel28.RoundCornerBottom = true;
            this.myTableLayoutPanel28.RoundCornerTop = true;
            this.myTableLayoutPanel28.RowCount = 3;
            this.myTableLayoutPanel28.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.myTableLayoutPanel28.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.myTableLayoutPanel28.RowStyles.Add(new RowStyle(SizeType.Absolute, 52F));
            this.myTableLayoutPanel28.Size = new Size(694, 338);
            this.myTableLayoutPanel28.TabIndex = 8;
            // 
            // myTableLayoutPanel29
            // 
            this.myTableLayoutPanel29.BackColor = System.Drawing.SystemColors.Control;
            this.myTableLayoutPanel29.ColumnCount = 2;
            this.myTableLayoutPanel29.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.myTableLayoutPanel29.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.myTableLayoutPanel29.Controls.Add(this.btnExit_08, 0, 0);
            this.myTableLayoutPanel29.Controls.Add(this.btnNextRmtDisExstExcute, 1, 0);
            this.myTableLayoutPanel29.Dock = DockStyle.Fill;
            this.myTableLayoutPanel29.Location = new Point(5, 291);
            this.myTableLayoutPanel29.Margin = new Padding(5);
            this.myTableLayoutPanel29.MyShowBorder = false;
            this.myTableLayoutPanel29.Name = "myTableLayoutPanel29";
            this.myTableLayoutPanel29.RoundCornerBottom = true;
            this.myTableLayoutPanel29.RoundCornerTop = true;
            this.myTableLayoutPanel29.RowCount = 1;
            this.myTableLayoutPanel29.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.myTableLayoutPanel29.Size = new Size(684, 42);
            this.myTableLayoutPanel29.TabIndex = 6;
            // 
            // btnExit_08
            // 
            this.btnExit_08.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnExit_08.FlatAppearance.BorderSize = 0;
            this.btnExit_08.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExit_08.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnExit_08.ForeColor = System.Drawing.SystemColors.Window;
            this.btnExit_08.ImageIndex = 0;
            this.btnExit_08.ImageList = this.imageListButton;
            this.btnExit_08.Location = new System.Drawing.Point(3, 4);
            this.btnExit_08.Name = "btnExit_08";
            this.btnExit_08.Size = new System.Drawing.Size(124, 35);
            this.btnExit_08.TabIndex = 2;
            this.btnExit_08.Text = "退出";
            this.btnExit_08.UseVisualStyleBackColor = true;
            this.btnExit_08.Click += new System.EventHandler(this.btnRemoteExit_Click);
            // 
            // btnNextRmtDisExstExcute
            // 
            this.btnNextRmtDisExstExcute.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNextRmtDisExstExcute.FlatAppearance.BorderSize = 0;
            this.btnNextRmtDisExstExcute.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNextRmtDisExstExcute.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnNextRmtDisExstExcute.ForeColor = System.Drawing.SystemColors.Window;
            this.btnNextRmtDisExstExcute.ImageIndex = 0;
            this.btnNextRmtDisExstExcute.ImageList = this.imageListButton;
            this.btnNextRmtDisExstExcute.Location = new System.Drawing.Point(557, 4);
            this.btnNextRmtDisExstExcute.Name = "btnNextRmtDisExstExcute";
            this.btnNextRmtDisExstExcute.Size = new System.Drawing.Size(124, 35);
            this.btnNextRmtDisExstExcute.TabIndex = 1;
            this.btnNextRmtDisExstExcute.Text = "下一步";
            this.btnNextRmtDisExstExcute.UseVisualStyleBackColor = true;
            this.btnNextRmtDisExstExcute.Click += new System.EventHandler(this.btnRmtDisExstExcuteNext_Click);
            // 
            // myTableLayoutPanel30
            // 
            this.myTableLayoutPanel30.BackColor = System.Drawing.Color.FromArgb(203, 189, 128);
            this.myTableLayoutPanel30.ColumnCount = 1;
            this.myTableLayoutPanel30.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 30F));
            this.myTableLayoutPanel30.Controls.Add(this.lblRmtDisExExcTitle, 0, 0);
            this.myTableLayoutPanel30.Dock = DockStyle.Fill;
            this.myTableLayoutPanel30.Location = new Point(0, 0);
            this.myTableLayoutPanel30.Margin = new Padding(0);
            this.myTableLayoutPanel30.MyShowBorder = false;
            this.myTableLayoutPanel30.Name = "myTableLayoutPanel30";
            this.myTableLayoutPanel30.RoundCornerBottom = false;
            this.myTableLayoutPanel30.RoundCornerTop = true;
            this.myTableLayoutPanel30.RowCount = 1;
            this.myTableLayoutPanel30.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.myTableLayoutPanel30.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.myTableLayoutPanel30.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.myTableLayoutPanel30.Size = new Size(694, 25);
            this.myTableLayoutPanel30.TabIndex = 1;
            // 
            // lblRmtDisExExcTitle
            // 
            this.lblRmtDisExExcTitle.AutoSize = true;
            this.lblRmtDisExExcTitle.Dock = DockStyle.Fill;
            this.lblRmtDisExExcTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblRmtDisExExcTitle.ForeColor = System.Drawing.Color.White;
            this.lblRmtDisExExcTitle.Location = new Point(3, 1);
            this.lblRmtDisExExcTitle.Margin = new Padding(3, 1, 3, 0);
            this.lblRmtDisExExcTitle.Name = "lblRmtDisExExcTitle";
            this.lblRmtDisExExcTitle.Size = new Size(688, 24);
            this.lblRmtDisExExcTitle.TabIndex = 2;
            this.lblRmtDisExExcTitle.Text = "禁用遥控器";
        }
    }
}
