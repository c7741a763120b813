namespace VDS.Pages.MPU
{
    partial class MPU
    {
        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // This also disposes imageListButton, which was created inside components.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MPU));
            this.imageListButton = new System.Windows.Forms.ImageList(this.components);
            this.myTableLayoutPanel1 = new VDS.MyTableLayoutPanel();
            this.myTableLayoutPanel4 = new VDS.MyTableLayoutPanel();
            this.btnExit = new VDS.Ctrls.VdsButton();
            this.btnStart = new VDS.Ctrls.VdsButton();
            this.btnSearch = new VDS.Ctrls.VdsButton();
            this.myTableLayoutPanel2 = new VDS.MyTableLayoutPanel();
            this.myTableLayoutPanel3 = new VDS.MyTableLayoutPanel();
            this.labelTitle1 = new System.Windows.Forms.Label();
            this.labelWarning = new System.Windows.Forms.Label();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.myTableLayoutPanel10 = new VDS.MyTableLayoutPanel();
            this.tabPageFinish = new System.Windows.Forms.TabPage();
            this.myTableLayoutPanel9 = new VDS.MyTableLayoutPanel();
            this.label3 = new System.Windows.Forms.Label();
            this.tabPageReprogramming = new System.Windows.Forms.TabPage();
            this.myTableLayoutPanel6 = new VDS.MyTableLayoutPanel();
            this.labelPercent = new System.Windows.Forms.Label();
            this.labelProgressInfo = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.tabPageVerify = new System.Windows.Forms.TabPage();
            this.myTableLayoutPanel8 = new VDS.MyTableLayoutPanel();
            this.labelVerify = new System.Windows.Forms.Label();
            this.tabPageInfo = new System.Windows.Forms.TabPage();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.myTableLayoutPanel7 = new VDS.MyTableLayoutPanel();
            this.labelStartup = new System.Windows.Forms.Label();
            this.tabPageStartup = new System.Windows.Forms.TabPage();
            this.myTableECU = new VDS.Ctrls.MyTable();
            this.myTabControl1 = new VDS.MyTabControl();
            this.myTableLayoutPanel1.SuspendLayout();
            this.myTableLayoutPanel4.SuspendLayout();
            this.myTableLayoutPanel2.SuspendLayout();
            this.myTableLayoutPanel3.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.tabPageFinish.SuspendLayout();
            this.myTableLayoutPanel9.SuspendLayout();
            this.tabPageReprogramming.SuspendLayout();
            this.myTableLayoutPanel6.SuspendLayout();
            this.tabPageVerify.SuspendLayout();
            this.myTableLayoutPanel8.SuspendLayout();
            this.tabPageInfo.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.myTableLayoutPanel7.SuspendLayout();
            this.tabPageStartup.SuspendLayout();
            this.myTabControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageListButton
            // 
            this.imageListButton.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListButton.ImageStream")));
            this.imageListButton.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListButton.Images.SetKeyName(0, "bottom_right_btn_normal.bmp");
            this.imageListButton.Images.SetKeyName(1, "bottom_right_btn_over.bmp");
            this.imageListButton.Images.SetKeyName(2, "bottom_right_btn_click.bmp");
            // 
            // myTableLayoutPanel1
            // 
            this.myTableLayoutPanel1.BackColor = System.Drawing.SystemColors.Control;
            this.myTableLayoutPanel1.ColumnCount = 1;
            this.myTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel1.Controls.Add(this.myTableLayoutPanel4, 0, 1);
            this.myTableLayoutPanel1.Controls.Add(this.myTableLayoutPanel2, 0, 0);
            this.myTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.myTableLayoutPanel1.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel1.MyShowBorder = true;
            this.myTableLayoutPanel1.Name = "myTableLayoutPanel1";
            this.myTableLayoutPanel1.RoundCornerBottom = false;
            this.myTableLayoutPanel1.RoundCornerTop = false;
            this.myTableLayoutPanel1.RowCount = 2;
            this.myTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.myTableLayoutPanel1.Size = new System.Drawing.Size(801, 488);
            this.myTableLayoutPanel1.TabIndex = 0;
            // 
            // myTableLayoutPanel4
            // 
            this.myTableLayoutPanel4.BackColor = System.Drawing.SystemColors.Control;
            this.myTableLayoutPanel4.ColumnCount = 6;
            this.myTableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            this.myTableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            this.myTableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            this.myTableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            this.myTableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            this.myTableLayoutPanel4.Controls.Add(this.btnExit, 0, 0);
            this.myTableLayoutPanel4.Controls.Add(this.btnStart, 5, 0);
            this.myTableLayoutPanel4.Controls.Add(this.btnSearch, 4, 0);
            this.myTableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel4.Location = new System.Drawing.Point(8, 436);
            this.myTableLayoutPanel4.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel4.MyShowBorder = false;
            this.myTableLayoutPanel4.Name = "myTableLayoutPanel4";
            this.myTableLayoutPanel4.RoundCornerBottom = true;
            this.myTableLayoutPanel4.RoundCornerTop = true;
            this.myTableLayoutPanel4.RowCount = 1;
            this.myTableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel4.Size = new System.Drawing.Size(785, 44);
            this.myTableLayoutPanel4.TabIndex = 5;
            // 
            // btnExit
            // 
            this.btnExit.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnExit.FlatAppearance.BorderSize = 0;
            this.btnExit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExit.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnExit.ImageIndex = 0;
            this.btnExit.ImageList = this.imageListButton;
            this.btnExit.Location = new System.Drawing.Point(3, 4);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(124, 35);
            this.btnExit.TabIndex = 2;
            this.btnExit.Text = "退出";
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // btnStart
            // 
            this.btnStart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnStart.FlatAppearance.BorderSize = 0;
            this.btnStart.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnStart.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnStart.ImageIndex = 0;
            this.btnStart.ImageList = this.imageListButton;
            this.btnStart.Location = new System.Drawing.Point(658, 6);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(124, 35);
            this.btnStart.TabIndex = 4;
            this.btnStart.Text = "MPU刷新开始";
            this.btnStart.UseVisualStyleBackColor = true;
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // btnSearch
            // 
            this.btnSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSearch.FlatAppearance.BorderSize = 0;
            this.btnSearch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSearch.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSearch.ImageIndex = 0;
            this.btnSearch.ImageList = this.imageListButton;
            this.btnSearch.Location = new System.Drawing.Point(528, 6);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(124, 35);
            this.btnSearch.TabIndex = 5;
            this.btnSearch.Text = "刷新文件导入";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // myTableLayoutPanel2
            // 
            this.myTableLayoutPanel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel2.ColumnCount = 1;
            this.myTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel2.Controls.Add(this.myTableLayoutPanel3, 0, 0);
            this.myTableLayoutPanel2.Controls.Add(this.myTabControl1, 0, 1);
            this.myTableLayoutPanel2.Controls.Add(this.labelWarning, 0, 2);
            this.myTableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel2.Location = new System.Drawing.Point(8, 8);
            this.myTableLayoutPanel2.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel2.MyShowBorder = true;
            this.myTableLayoutPanel2.Name = "myTableLayoutPanel2";
            this.myTableLayoutPanel2.RoundCornerBottom = true;
            this.myTableLayoutPanel2.RoundCornerTop = true;
            this.myTableLayoutPanel2.RowCount = 3;
            this.myTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel2.Size = new System.Drawing.Size(785, 412);
            this.myTableLayoutPanel2.TabIndex = 0;
            // 
            // myTableLayoutPanel3
            // 
            this.myTableLayoutPanel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.myTableLayoutPanel3.ColumnCount = 1;
            this.myTableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel3.Controls.Add(this.labelTitle1, 0, 1);
            this.myTableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel3.Location = new System.Drawing.Point(0, 0);
            this.myTableLayoutPanel3.Margin = new System.Windows.Forms.Padding(0);
            this.myTableLayoutPanel3.MyShowBorder = true;
            this.myTableLayoutPanel3.Name = "myTableLayoutPanel3";
            this.myTableLayoutPanel3.RoundCornerBottom = false;
            this.myTableLayoutPanel3.RoundCornerTop = true;
            this.myTableLayoutPanel3.RowCount = 1;
            this.myTableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel3.Size = new System.Drawing.Size(785, 25);
            this.myTableLayoutPanel3.TabIndex = 0;
            // 
            // labelTitle1
            // 
            this.labelTitle1.AutoSize = true;
            this.labelTitle1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelTitle1.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelTitle1.ForeColor = System.Drawing.Color.White;
            this.labelTitle1.Location = new System.Drawing.Point(3, 0);
            this.labelTitle1.Name = "labelTitle1";
            this.labelTitle1.Size = new System.Drawing.Size(779, 25);
            this.labelTitle1.TabIndex = 2;
            this.labelTitle1.Text = "MPU刷新";
            this.labelTitle1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelWarning
            // 
            this.labelWarning.AutoSize = true;
            this.labelWarning.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelWarning.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.labelWarning.Location = new System.Drawing.Point(3, 387);
            this.labelWarning.Name = "labelWarning";
            this.labelWarning.Size = new System.Drawing.Size(779, 17);
            this.labelWarning.TabIndex = 2;
            this.labelWarning.Visible = false;
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.myTableLayoutPanel10);
            this.tabPage4.Location = new System.Drawing.Point(0, 20);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage4.Size = new System.Drawing.Size(785, 342);
            this.tabPage4.TabIndex = 6;
            this.tabPage4.Text = "tabPage4";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // myTableLayoutPanel10
            // 
            this.myTableLayoutPanel10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel10.ColumnCount = 1;
            this.myTableLayoutPanel10.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel10.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel10.Margin = new System.Windows.Forms.Padding(0);
            this.myTableLayoutPanel10.MyShowBorder = false;
            this.myTableLayoutPanel10.Name = "myTableLayoutPanel10";
            this.myTableLayoutPanel10.RoundCornerBottom = false;
            this.myTableLayoutPanel10.RoundCornerTop = false;
            this.myTableLayoutPanel10.RowCount = 1;
            this.myTableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel10.Size = new System.Drawing.Size(779, 336);
            this.myTableLayoutPanel10.TabIndex = 2;
            // 
            // tabPageFinish
            // 
            this.tabPageFinish.Controls.Add(this.myTableLayoutPanel9);
            this.tabPageFinish.Location = new System.Drawing.Point(0, 20);
            this.tabPageFinish.Name = "tabPageFinish";
            this.tabPageFinish.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageFinish.Size = new System.Drawing.Size(785, 342);
            this.tabPageFinish.TabIndex = 5;
            this.tabPageFinish.Text = "tabPageFinish";
            this.tabPageFinish.UseVisualStyleBackColor = true;
            // 
            // myTableLayoutPanel9
            // 
            this.myTableLayoutPanel9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel9.ColumnCount = 1;
            this.myTableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel9.Controls.Add(this.label3, 0, 0);
            this.myTableLayoutPanel9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel9.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel9.Margin = new System.Windows.Forms.Padding(0);
            this.myTableLayoutPanel9.MyShowBorder = false;
            this.myTableLayoutPanel9.Name = "myTableLayoutPanel9";
            this.myTableLayoutPanel9.RoundCornerBottom = false;
            this.myTableLayoutPanel9.RoundCornerTop = false;
            this.myTableLayoutPanel9.RowCount = 1;
            this.myTableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel9.Size = new System.Drawing.Size(779, 336);
            this.myTableLayoutPanel9.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label3.Location = new System.Drawing.Point(127, 92);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(524, 152);
            this.label3.TabIndex = 1;
            this.label3.Text = "MPU刷新成功。";
            this.label3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // tabPageReprogramming
            // 
            this.tabPageReprogramming.Controls.Add(this.myTableLayoutPanel6);
            this.tabPageReprogramming.Location = new System.Drawing.Point(0, 20);
            this.tabPageReprogramming.Name = "tabPageReprogramming";
            this.tabPageReprogramming.Size = new System.Drawing.Size(785, 342);
            this.tabPageReprogramming.TabIndex = 4;
            this.tabPageReprogramming.Text = "tabPageReprogramming";
            this.tabPageReprogramming.UseVisualStyleBackColor = true;
            // 
            // myTableLayoutPanel6
            // 
            this.myTableLayoutPanel6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel6.ColumnCount = 3;
            this.myTableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.myTableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.myTableLayoutPanel6.Controls.Add(this.progressBar1, 1, 1);
            this.myTableLayoutPanel6.Controls.Add(this.labelProgressInfo, 1, 0);
            this.myTableLayoutPanel6.Controls.Add(this.labelPercent, 2, 1);
            this.myTableLayoutPanel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel6.Location = new System.Drawing.Point(0, 0);
            this.myTableLayoutPanel6.Margin = new System.Windows.Forms.Padding(0);
            this.myTableLayoutPanel6.MyShowBorder = false;
            this.myTableLayoutPanel6.Name = "myTableLayoutPanel6";
            this.myTableLayoutPanel6.RoundCornerBottom = true;
            this.myTableLayoutPanel6.RoundCornerTop = true;
            this.myTableLayoutPanel6.RowCount = 3;
            this.myTableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.myTableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel6.Size = new System.Drawing.Size(785, 342);
            this.myTableLayoutPanel6.TabIndex = 2;
            // 
            // labelPercent
            // 
            this.labelPercent.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelPercent.AutoSize = true;
            this.labelPercent.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPercent.Location = new System.Drawing.Point(591, 160);
            this.labelPercent.Name = "labelPercent";
            this.labelPercent.Size = new System.Drawing.Size(33, 21);
            this.labelPercent.TabIndex = 2;
            this.labelPercent.Text = "0%";
            // 
            // labelProgressInfo
            // 
            this.labelProgressInfo.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.labelProgressInfo.AutoSize = true;
            this.labelProgressInfo.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelProgressInfo.Location = new System.Drawing.Point(310, 125);
            this.labelProgressInfo.Name = "labelProgressInfo";
            this.labelProgressInfo.Size = new System.Drawing.Size(164, 21);
            this.labelProgressInfo.TabIndex = 1;
            this.labelProgressInfo.Text = "正在进行MPU刷新……";
            // 
            // progressBar1
            // 
            this.progressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar1.Location = new System.Drawing.Point(199, 159);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(386, 23);
            this.progressBar1.TabIndex = 0;
            // 
            // tabPageVerify
            // 
            this.tabPageVerify.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.tabPageVerify.Controls.Add(this.myTableLayoutPanel8);
            this.tabPageVerify.Location = new System.Drawing.Point(0, 20);
            this.tabPageVerify.Name = "tabPageVerify";
            this.tabPageVerify.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageVerify.Size = new System.Drawing.Size(785, 342);
            this.tabPageVerify.TabIndex = 3;
            this.tabPageVerify.Text = "tabPageVerify";
            this.tabPageVerify.UseVisualStyleBackColor = true;
            // 
            // myTableLayoutPanel8
            // 
            this.myTableLayoutPanel8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel8.ColumnCount = 1;
            this.myTableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel8.Controls.Add(this.labelVerify, 0, 0);
            this.myTableLayoutPanel8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel8.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel8.Margin = new System.Windows.Forms.Padding(0);
            this.myTableLayoutPanel8.MyShowBorder = false;
            this.myTableLayoutPanel8.Name = "myTableLayoutPanel8";
            this.myTableLayoutPanel8.RoundCornerBottom = true;
            this.myTableLayoutPanel8.RoundCornerTop = true;
            this.myTableLayoutPanel8.RowCount = 1;
            this.myTableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel8.Size = new System.Drawing.Size(779, 336);
            this.myTableLayoutPanel8.TabIndex = 0;
            // 
            // labelVerify
            // 
            this.labelVerify.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelVerify.BackColor = System.Drawing.Color.Transparent;
            this.labelVerify.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labelVerify.Location = new System.Drawing.Point(214, 92);
            this.labelVerify.Name = "labelVerify";
            this.labelVerify.Size = new System.Drawing.Size(350, 152);
            this.labelVerify.TabIndex = 2;
            this.labelVerify.Text = "1.请确保车辆蓄电池电量充足/电压稳定；";
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.tabPage1.Controls.Add(this.myTableLayoutPanel7);
            this.tabPage1.Location = new System.Drawing.Point(0, 20);
            this.tabPage1.Margin = new System.Windows.Forms.Padding(0);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(785, 342);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // myTableLayoutPanel7
            // 
            this.myTableLayoutPanel7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel7.ColumnCount = 1;
            this.myTableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel7.Controls.Add(this.labelStartup, 0, 0);
            this.myTableLayoutPanel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel7.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.myTableLayoutPanel7.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel7.Margin = new System.Windows.Forms.Padding(0);
            this.myTableLayoutPanel7.MyShowBorder = false;
            this.myTableLayoutPanel7.Name = "myTableLayoutPanel7";
            this.myTableLayoutPanel7.RoundCornerBottom = true;
            this.myTableLayoutPanel7.RoundCornerTop = true;
            this.myTableLayoutPanel7.RowCount = 1;
            this.myTableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel7.Size = new System.Drawing.Size(779, 336);
            this.myTableLayoutPanel7.TabIndex = 0;
            // 
            // labelStartup
            // 
            this.labelStartup.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelStartup.BackColor = System.Drawing.Color.Transparent;
            this.labelStartup.Location = new System.Drawing.Point(127, 92);
            this.labelStartup.Name = "labelStartup";
            this.labelStartup.Size = new System.Drawing.Size(524, 152);
            this.labelStartup.TabIndex = 1;
            this.labelStartup.Text = "欢迎进入MPU刷新流程\\r\\n此流程将完成MPU刷新的相关操作";
            this.labelStartup.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // tabPageStartup
            // 
            this.tabPageStartup.Controls.Add(this.myTableECU);
            this.tabPageStartup.Location = new System.Drawing.Point(0, 20);
            this.tabPageStartup.Name = "tabPageStartup";
            this.tabPageStartup.Size = new System.Drawing.Size(785, 342);
            this.tabPageStartup.TabIndex = 2;
            this.tabPageStartup.Text = "tabPageStartup";
            this.tabPageStartup.UseVisualStyleBackColor = true;
            // 
            // myTableECU
            // 
            this.myTableECU.AutoScroll = true;
            this.myTableECU.AutoSize = true;
            this.myTableECU.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableECU.ColumnCount = 2;
            this.myTableECU.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 45F));
            this.myTableECU.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 55F));
            this.myTableECU.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableECU.ExcessContextDisplay = VDS.Ctrls.ExcessContextDisplay.Hide;
            this.myTableECU.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.myTableECU.LastMultiIndex = -1;
            this.myTableECU.Location = new System.Drawing.Point(0, 0);
            this.myTableECU.Margin = new System.Windows.Forms.Padding(8);
            this.myTableECU.MultiSelectEnable = false;
            this.myTableECU.MyBackColorEvenRow = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(230)))), ((int)(((byte)(177)))));
            this.myTableECU.MyBackColorHeader = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.myTableECU.MyBackColorOddRow = System.Drawing.Color.White;
            this.myTableECU.MyBackColorSelected = System.Drawing.Color.FromArgb(((int)(((byte)(133)))), ((int)(((byte)(121)))), ((int)(((byte)(21)))));
            this.myTableECU.MyRowHeight = 35;
            this.myTableECU.MyShowBorder = false;
            this.myTableECU.MyShowHeader = false;
            this.myTableECU.MyShowSeperator = false;
            this.myTableECU.Name = "myTableECU";
            this.myTableECU.RoundCornerBottom = false;
            this.myTableECU.RoundCornerTop = false;
            this.myTableECU.RowCount = 10;
            this.myTableECU.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.myTableECU.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.myTableECU.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.myTableECU.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.myTableECU.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.myTableECU.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.myTableECU.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.myTableECU.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.myTableECU.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.myTableECU.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableECU.SelectedIndex = -1;
            this.myTableECU.SelectedIndexs = ((System.Collections.Generic.List<int>)(resources.GetObject("myTableECU.SelectedIndexs")));
            this.myTableECU.SelectEnable = true;
            this.myTableECU.Size = new System.Drawing.Size(785, 342);
            this.myTableECU.TabIndex = 2;
            this.myTableECU.RowSelectedRaiser += new VDS.Ctrls.MyTable.OnClickEventHandler(this.myTableECU_RowSelectedRaiser);
            this.myTableECU.VisibleChanged += new System.EventHandler(this.myTableLayoutPanel1_VisibleChanged);
            // 
            // myTabControl1
            // 
            this.myTabControl1.Controls.Add(this.tabPageStartup);
            this.myTabControl1.Controls.Add(this.tabPage1);
            this.myTabControl1.Controls.Add(this.tabPageInfo);
            this.myTabControl1.Controls.Add(this.tabPageVerify);
            this.myTabControl1.Controls.Add(this.tabPageReprogramming);
            this.myTabControl1.Controls.Add(this.tabPageFinish);
            this.myTabControl1.Controls.Add(this.tabPage4);
            this.myTabControl1.DisplayAdjust = new System.Windows.Forms.Padding(-4, -5, 4, 4);
            this.myTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTabControl1.ItemSize = new System.Drawing.Size(20, 21);
            this.myTabControl1.Location = new System.Drawing.Point(0, 25);
            this.myTabControl1.Margin = new System.Windows.Forms.Padding(0);
            this.myTabControl1.Name = "myTabControl1";
            this.myTabControl1.SelectedIndex = 0;
            this.myTabControl1.Size = new System.Drawing.Size(785, 362);
            this.myTabControl1.TabIndex = 1;
            // 
            // MPU
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.myTableLayoutPanel1);
            this.Name = "MPU";
            this.Size = new System.Drawing.Size(801, 488);
            this.VisibleChanged += new System.EventHandler(this.ReprogrammingPage_VisibleChanged);
            this.myTableLayoutPanel1.ResumeLayout(false);
            this.myTableLayoutPanel4.ResumeLayout(false);
            this.myTableLayoutPanel2.ResumeLayout(false);
            this.myTableLayoutPanel2.PerformLayout();
            this.myTableLayoutPanel3.ResumeLayout(false);
            this.myTableLayoutPanel3.PerformLayout();
            this.tabPage4.ResumeLayout(false);
            this.tabPageFinish.ResumeLayout(false);
            this.myTableLayoutPanel9.ResumeLayout(false);
            this.tabPageReprogramming.ResumeLayout(false);
            this.myTableLayoutPanel6.ResumeLayout(false);
            this.myTableLayoutPanel6.PerformLayout();
            this.tabPageVerify.ResumeLayout(false);
            this.myTableLayoutPanel8.ResumeLayout(false);
            this.tabPageInfo.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.myTableLayoutPanel7.ResumeLayout(false);
            this.tabPageStartup.ResumeLayout(false);
            this.tabPageStartup.PerformLayout();
            this.myTabControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private VDS.MyTableLayoutPanel myTableLayoutPanel1;
        private VDS.MyTableLayoutPanel myTableLayoutPanel2;
        private VDS.MyTableLayoutPanel myTableLayoutPanel3;
        private System.Windows.Forms.Label labelTitle1;
        private System.Windows.Forms.ImageList imageListButton;
        private VDS.MyTableLayoutPanel myTableLayoutPanel4;
        private VDS.Ctrls.VdsButton btnExit;
        /// <summary>
        /// Its Text also serves as the page state. btnStart_Click picks the step by comparing this
        /// caption, so renaming a caption changes which branch runs.
        /// </summary>
        private VDS.Ctrls.VdsButton btnStart;
        private VDS.Ctrls.VdsButton btnSearch;
        private System.Windows.Forms.Label labelWarning;
        /// <summary>
        /// The constructor shrinks ItemSize to 0 by 1 so no tab headers show. Pages change only
        /// through SelectTabPage.
        /// </summary>
        private VDS.MyTabControl myTabControl1;
        private System.Windows.Forms.TabPage tabPageStartup;
        public VDS.Ctrls.MyTable myTableECU;
        private System.Windows.Forms.TabPage tabPage1;
        private VDS.MyTableLayoutPanel myTableLayoutPanel7;
        private System.Windows.Forms.Label labelStartup;
        private System.Windows.Forms.TabPage tabPageInfo;
        private System.Windows.Forms.TabPage tabPageVerify;
        private VDS.MyTableLayoutPanel myTableLayoutPanel8;
        private System.Windows.Forms.Label labelVerify;
        private System.Windows.Forms.TabPage tabPageReprogramming;
        private VDS.MyTableLayoutPanel myTableLayoutPanel6;
        /// <summary>
        /// This is written from the refresh thread, so updates go through ThreadSafetyUIHelper.
        /// </summary>
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Label labelProgressInfo;
        private System.Windows.Forms.Label labelPercent;
        private System.Windows.Forms.TabPage tabPageFinish;
        private VDS.MyTableLayoutPanel myTableLayoutPanel9;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TabPage tabPage4;
        private VDS.MyTableLayoutPanel myTableLayoutPanel10;
    }
}
