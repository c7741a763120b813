namespace VDS.Pages_Shortcut
{
    partial class Maintain
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Maintain));
            this.label1 = new System.Windows.Forms.Label();
            this.imageListButton = new System.Windows.Forms.ImageList(this.components);
            this.myTabControl1 = new MyTabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.myTableLayoutPanel1 = new MyTableLayoutPanel();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.vdsMainNext = new VDS.Ctrls.VdsButton();
            this.myTableLayoutPanel9 = new MyTableLayoutPanel();
            this.label2 = new System.Windows.Forms.Label();
            this.longButton1 = new VDS.Ctrls.LongButton();
            this.longButtonGroup1 = new VDS.Ctrls.LongButtonGroup(this.components);
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.myTableLayoutPanel2 = new MyTableLayoutPanel();
            this.myTableLayoutPanel3 = new MyTableLayoutPanel();
            this.vdsButtonExit = new VDS.Ctrls.VdsButton();
            this.vdsButtonOK = new VDS.Ctrls.VdsButton();
            this.myTableLayoutPanel4 = new MyTableLayoutPanel();
            this.myTabControl2 = new MyTabControl();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.myTableLayoutPanel5 = new MyTableLayoutPanel();
            this.label7 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.myTableLayoutPanel6 = new MyTableLayoutPanel();
            this.lblSelfCheckTip1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.myTableLayoutPanel7 = new MyTableLayoutPanel();
            this.label4 = new System.Windows.Forms.Label();
            this.myTableLayoutPanel10 = new MyTableLayoutPanel();
            this.lblMessage = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.myTableLayoutPanel8 = new MyTableLayoutPanel();
            this.longButtonMaintain = new VDS.Ctrls.LongButton();
            this.myTabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.myTableLayoutPanel1.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            this.myTableLayoutPanel9.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.myTableLayoutPanel2.SuspendLayout();
            this.myTableLayoutPanel3.SuspendLayout();
            this.myTableLayoutPanel4.SuspendLayout();
            this.myTabControl2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.myTableLayoutPanel5.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.myTableLayoutPanel6.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.myTableLayoutPanel7.SuspendLayout();
            this.myTableLayoutPanel10.SuspendLayout();
            this.myTableLayoutPanel8.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(206, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(170, 1);
            this.label1.TabIndex = 2;
            this.label1.Text = "请选择需要保养的项目";
            // 
            // imageListButton
            // 
            this.imageListButton.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListButton.ImageStream")));
            this.imageListButton.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListButton.Images.SetKeyName(0, "bottom_right_btn_normal.bmp");
            this.imageListButton.Images.SetKeyName(1, "bottom_right_btn_over.bmp");
            this.imageListButton.Images.SetKeyName(2, "bottom_right_btn_click.bmp");
            // 
            // myTabControl1
            // 
            this.myTabControl1.Controls.Add(this.tabPage1);
            this.myTabControl1.Controls.Add(this.tabPage2);
            this.myTabControl1.DisplayAdjust = new System.Windows.Forms.Padding(-4, -5, 4, 4);
            this.myTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTabControl1.ItemSize = new System.Drawing.Size(0, 20);
            this.myTabControl1.Location = new System.Drawing.Point(0, 0);
            this.myTabControl1.Margin = new System.Windows.Forms.Padding(0);
            this.myTabControl1.Name = "myTabControl1";
            this.myTabControl1.SelectedIndex = 0;
            this.myTabControl1.Size = new System.Drawing.Size(604, 425);
            this.myTabControl1.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage1.Controls.Add(this.myTableLayoutPanel1);
            this.tabPage1.Location = new System.Drawing.Point(0, 19);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(604, 406);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "tabPage1";
            // 
            // myTableLayoutPanel1
            // 
            this.myTableLayoutPanel1.BackColor = System.Drawing.SystemColors.Control;
            this.myTableLayoutPanel1.ColumnCount = 1;
            this.myTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel1.Controls.Add(this.flowLayoutPanel2, 0, 1);
            this.myTableLayoutPanel1.Controls.Add(this.myTableLayoutPanel9, 0, 0);
            this.myTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel1.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel1.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel1.MyShowBorder = false;
            this.myTableLayoutPanel1.Name = "myTableLayoutPanel1";
            this.myTableLayoutPanel1.RoundCornerBottom = false;
            this.myTableLayoutPanel1.RoundCornerTop = false;
            this.myTableLayoutPanel1.RowCount = 2;
            this.myTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.myTableLayoutPanel1.Size = new System.Drawing.Size(598, 400);
            this.myTableLayoutPanel1.TabIndex = 0;
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.Controls.Add(this.vdsMainNext);
            this.flowLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.flowLayoutPanel2.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flowLayoutPanel2.Location = new System.Drawing.Point(8, 349);
            this.flowLayoutPanel2.Margin = new System.Windows.Forms.Padding(8);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.Size = new System.Drawing.Size(582, 43);
            this.flowLayoutPanel2.TabIndex = 1;
            // 
            // vdsMainNext
            // 
            this.vdsMainNext.Enabled = false;
            this.vdsMainNext.FlatAppearance.BorderSize = 0;
            this.vdsMainNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.vdsMainNext.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.vdsMainNext.ForeColor = System.Drawing.SystemColors.ControlText;
            this.vdsMainNext.ImageIndex = 0;
            this.vdsMainNext.ImageList = this.imageListButton;
            this.vdsMainNext.Location = new System.Drawing.Point(455, 3);
            this.vdsMainNext.Name = "vdsMainNext";
            this.vdsMainNext.Size = new System.Drawing.Size(124, 35);
            this.vdsMainNext.TabIndex = 0;
            this.vdsMainNext.Text = "下一步";
            this.vdsMainNext.UseVisualStyleBackColor = true;
            this.vdsMainNext.Click += new System.EventHandler(this.vdsMainNext_Click);
            // 
            // myTableLayoutPanel9
            // 
            this.myTableLayoutPanel9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel9.ColumnCount = 1;
            this.myTableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel9.Controls.Add(this.label2, 0, 0);
            this.myTableLayoutPanel9.Controls.Add(this.longButton1, 0, 1);
            this.myTableLayoutPanel9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel9.Location = new System.Drawing.Point(0, 0);
            this.myTableLayoutPanel9.Margin = new System.Windows.Forms.Padding(0);
            this.myTableLayoutPanel9.MyShowBorder = true;
            this.myTableLayoutPanel9.Name = "myTableLayoutPanel9";
            this.myTableLayoutPanel9.RoundCornerBottom = true;
            this.myTableLayoutPanel9.RoundCornerTop = true;
            this.myTableLayoutPanel9.RowCount = 2;
            this.myTableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 77F));
            this.myTableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 68F));
            this.myTableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel9.Size = new System.Drawing.Size(598, 340);
            this.myTableLayoutPanel9.TabIndex = 2;
            this.myTableLayoutPanel9.VisibleChanged += new System.EventHandler(this.myTableLayoutPanel9_VisibleChanged);
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.Location = new System.Drawing.Point(214, 28);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(170, 21);
            this.label2.TabIndex = 3;
            this.label2.Text = "请选择需要保养的项目";
            // 
            // longButton1
            // 
            this.longButton1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.longButton1.ButtonGroup = this.longButtonGroup1;
            this.longButton1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.longButton1.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.longButton1.Location = new System.Drawing.Point(55, 80);
            this.longButton1.Name = "longButton1";
            this.longButton1.Selected = false;
            this.longButton1.Size = new System.Drawing.Size(487, 59);
            this.longButton1.TabIndex = 4;
            this.longButton1.Text = "保养间隔时间重置";
            this.longButton1.UseVisualStyleBackColor = true;
            this.longButton1.Click += new System.EventHandler(this.longButton1_Click);
            // 
            // longButtonGroup1
            // 
            this.longButtonGroup1.SelectButton = null;
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage2.Controls.Add(this.myTableLayoutPanel2);
            this.tabPage2.Location = new System.Drawing.Point(0, 19);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(604, 406);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "tabPage2";
            // 
            // myTableLayoutPanel2
            // 
            this.myTableLayoutPanel2.BackColor = System.Drawing.SystemColors.Control;
            this.myTableLayoutPanel2.ColumnCount = 1;
            this.myTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel2.Controls.Add(this.myTableLayoutPanel3, 0, 1);
            this.myTableLayoutPanel2.Controls.Add(this.myTableLayoutPanel4, 0, 0);
            this.myTableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel2.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.myTableLayoutPanel2.MyShowBorder = false;
            this.myTableLayoutPanel2.Name = "myTableLayoutPanel2";
            this.myTableLayoutPanel2.RoundCornerBottom = false;
            this.myTableLayoutPanel2.RoundCornerTop = false;
            this.myTableLayoutPanel2.RowCount = 2;
            this.myTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.myTableLayoutPanel2.Size = new System.Drawing.Size(598, 400);
            this.myTableLayoutPanel2.TabIndex = 0;
            // 
            // myTableLayoutPanel3
            // 
            this.myTableLayoutPanel3.BackColor = System.Drawing.SystemColors.Control;
            this.myTableLayoutPanel3.ColumnCount = 2;
            this.myTableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel3.Controls.Add(this.vdsButtonExit, 0, 0);
            this.myTableLayoutPanel3.Controls.Add(this.vdsButtonOK, 1, 0);
            this.myTableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.myTableLayoutPanel3.Location = new System.Drawing.Point(8, 349);
            this.myTableLayoutPanel3.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel3.MyShowBorder = false;
            this.myTableLayoutPanel3.Name = "myTableLayoutPanel3";
            this.myTableLayoutPanel3.RoundCornerBottom = true;
            this.myTableLayoutPanel3.RoundCornerTop = true;
            this.myTableLayoutPanel3.RowCount = 1;
            this.myTableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel3.Size = new System.Drawing.Size(582, 43);
            this.myTableLayoutPanel3.TabIndex = 0;
            // 
            // vdsButtonExit
            // 
            this.vdsButtonExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vdsButtonExit.FlatAppearance.BorderSize = 0;
            this.vdsButtonExit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.vdsButtonExit.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.vdsButtonExit.ForeColor = System.Drawing.SystemColors.ControlText;
            this.vdsButtonExit.ImageIndex = 0;
            this.vdsButtonExit.ImageList = this.imageListButton;
            this.vdsButtonExit.Location = new System.Drawing.Point(3, 5);
            this.vdsButtonExit.Name = "vdsButtonExit";
            this.vdsButtonExit.Size = new System.Drawing.Size(123, 35);
            this.vdsButtonExit.TabIndex = 1;
            this.vdsButtonExit.Text = "退出";
            this.vdsButtonExit.UseVisualStyleBackColor = true;
            this.vdsButtonExit.Click += new System.EventHandler(this.vdsButtonExit_Click);
            // 
            // vdsButtonOK
            // 
            this.vdsButtonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vdsButtonOK.FlatAppearance.BorderSize = 0;
            this.vdsButtonOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.vdsButtonOK.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.vdsButtonOK.ForeColor = System.Drawing.SystemColors.ControlText;
            this.vdsButtonOK.ImageIndex = 0;
            this.vdsButtonOK.ImageList = this.imageListButton;
            this.vdsButtonOK.Location = new System.Drawing.Point(455, 5);
            this.vdsButtonOK.Name = "vdsButtonOK";
            this.vdsButtonOK.Size = new System.Drawing.Size(124, 35);
            this.vdsButtonOK.TabIndex = 2;
            this.vdsButtonOK.Text = "下一步";
            this.vdsButtonOK.UseVisualStyleBackColor = true;
            this.vdsButtonOK.Click += new System.EventHandler(this.vdsButtonOK_Click);
            // 
            // myTableLayoutPanel4
            // 
            this.myTableLayoutPanel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel4.ColumnCount = 1;
            this.myTableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel4.Controls.Add(this.myTabControl2, 0, 0);
            this.myTableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel4.Location = new System.Drawing.Point(8, 8);
            this.myTableLayoutPanel4.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel4.MyShowBorder = true;
            this.myTableLayoutPanel4.Name = "myTableLayoutPanel4";
            this.myTableLayoutPanel4.RoundCornerBottom = true;
            this.myTableLayoutPanel4.RoundCornerTop = true;
            this.myTableLayoutPanel4.RowCount = 1;
            this.myTableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel4.Size = new System.Drawing.Size(582, 324);
            this.myTableLayoutPanel4.TabIndex = 1;
            // 
            // myTabControl2
            // 
            this.myTabControl2.Controls.Add(this.tabPage3);
            this.myTabControl2.Controls.Add(this.tabPage4);
            this.myTabControl2.Controls.Add(this.tabPage5);
            this.myTabControl2.DisplayAdjust = new System.Windows.Forms.Padding(-4, -5, 4, 4);
            this.myTabControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTabControl2.ItemSize = new System.Drawing.Size(0, 20);
            this.myTabControl2.Location = new System.Drawing.Point(0, 0);
            this.myTabControl2.Margin = new System.Windows.Forms.Padding(0);
            this.myTabControl2.Name = "myTabControl2";
            this.myTabControl2.SelectedIndex = 0;
            this.myTabControl2.Size = new System.Drawing.Size(582, 324);
            this.myTabControl2.TabIndex = 0;
            // 
            // tabPage3
            // 
            this.tabPage3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.tabPage3.Controls.Add(this.myTableLayoutPanel5);
            this.tabPage3.Location = new System.Drawing.Point(0, 19);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(582, 305);
            this.tabPage3.TabIndex = 0;
            this.tabPage3.Text = "tabPage3";
            // 
            // myTableLayoutPanel5
            // 
            this.myTableLayoutPanel5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel5.ColumnCount = 1;
            this.myTableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel5.Controls.Add(this.label7, 0, 2);
            this.myTableLayoutPanel5.Controls.Add(this.label5, 0, 1);
            this.myTableLayoutPanel5.Controls.Add(this.label9, 0, 0);
            this.myTableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel5.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel5.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel5.MyShowBorder = true;
            this.myTableLayoutPanel5.Name = "myTableLayoutPanel5";
            this.myTableLayoutPanel5.RoundCornerBottom = true;
            this.myTableLayoutPanel5.RoundCornerTop = true;
            this.myTableLayoutPanel5.RowCount = 3;
            this.myTableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel5.Size = new System.Drawing.Size(576, 299);
            this.myTableLayoutPanel5.TabIndex = 0;
            // 
            // label7
            // 
            this.label7.Dock = System.Windows.Forms.DockStyle.Top;
            this.label7.Font = new System.Drawing.Font("Microsoft YaHei", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label7.Location = new System.Drawing.Point(3, 162);
            this.label7.Margin = new System.Windows.Forms.Padding(3);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(570, 30);
            this.label7.TabIndex = 7;
            this.label7.Text = "请打开点火开关至运行档（位置2），确保发动机处于熄火状态";
            this.label7.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label5
            // 
            this.label5.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.label5.Font = new System.Drawing.Font("Microsoft YaHei", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label5.Location = new System.Drawing.Point(3, 126);
            this.label5.Margin = new System.Windows.Forms.Padding(3);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(570, 30);
            this.label5.TabIndex = 6;
            this.label5.Text = "此功能用于仪表 保养间隔重置";
            this.label5.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.label9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label9.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label9.ForeColor = System.Drawing.Color.White;
            this.label9.Location = new System.Drawing.Point(1, 1);
            this.label9.Margin = new System.Windows.Forms.Padding(1, 1, 1, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(574, 19);
            this.label9.TabIndex = 3;
            this.label9.Text = "保养间隔时间重置";
            // 
            // tabPage4
            // 
            this.tabPage4.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage4.Controls.Add(this.myTableLayoutPanel6);
            this.tabPage4.Location = new System.Drawing.Point(0, 19);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage4.Size = new System.Drawing.Size(582, 305);
            this.tabPage4.TabIndex = 1;
            this.tabPage4.Text = "tabPage4";
            // 
            // myTableLayoutPanel6
            // 
            this.myTableLayoutPanel6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel6.ColumnCount = 1;
            this.myTableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel6.Controls.Add(this.lblSelfCheckTip1, 0, 1);
            this.myTableLayoutPanel6.Controls.Add(this.label3, 0, 0);
            this.myTableLayoutPanel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel6.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel6.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel6.MyShowBorder = true;
            this.myTableLayoutPanel6.Name = "myTableLayoutPanel6";
            this.myTableLayoutPanel6.RoundCornerBottom = true;
            this.myTableLayoutPanel6.RoundCornerTop = true;
            this.myTableLayoutPanel6.RowCount = 2;
            this.myTableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel6.Size = new System.Drawing.Size(576, 299);
            this.myTableLayoutPanel6.TabIndex = 0;
            // 
            // lblSelfCheckTip1
            // 
            this.lblSelfCheckTip1.AutoSize = true;
            this.lblSelfCheckTip1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblSelfCheckTip1.Font = new System.Drawing.Font("Microsoft YaHei", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblSelfCheckTip1.Location = new System.Drawing.Point(3, 23);
            this.lblSelfCheckTip1.Margin = new System.Windows.Forms.Padding(3);
            this.lblSelfCheckTip1.Name = "lblSelfCheckTip1";
            this.lblSelfCheckTip1.Size = new System.Drawing.Size(570, 273);
            this.lblSelfCheckTip1.TabIndex = 5;
            this.lblSelfCheckTip1.Text = "保养间隔重置成功";
            this.lblSelfCheckTip1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.label3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label3.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(1, 1);
            this.label3.Margin = new System.Windows.Forms.Padding(1, 1, 1, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(574, 19);
            this.label3.TabIndex = 4;
            this.label3.Text = "保养间隔时间重置";
            // 
            // tabPage5
            // 
            this.tabPage5.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage5.Controls.Add(this.myTableLayoutPanel7);
            this.tabPage5.Location = new System.Drawing.Point(0, 19);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage5.Size = new System.Drawing.Size(582, 305);
            this.tabPage5.TabIndex = 2;
            this.tabPage5.Text = "tabPage5";
            // 
            // myTableLayoutPanel7
            // 
            this.myTableLayoutPanel7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel7.ColumnCount = 1;
            this.myTableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 576F));
            this.myTableLayoutPanel7.Controls.Add(this.label4, 0, 0);
            this.myTableLayoutPanel7.Controls.Add(this.myTableLayoutPanel10, 0, 1);
            this.myTableLayoutPanel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel7.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel7.Margin = new System.Windows.Forms.Padding(0);
            this.myTableLayoutPanel7.MyShowBorder = true;
            this.myTableLayoutPanel7.Name = "myTableLayoutPanel7";
            this.myTableLayoutPanel7.RoundCornerBottom = true;
            this.myTableLayoutPanel7.RoundCornerTop = true;
            this.myTableLayoutPanel7.RowCount = 2;
            this.myTableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel7.Size = new System.Drawing.Size(576, 299);
            this.myTableLayoutPanel7.TabIndex = 0;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.label4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label4.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(1, 1);
            this.label4.Margin = new System.Windows.Forms.Padding(1, 1, 1, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(574, 19);
            this.label4.TabIndex = 5;
            this.label4.Text = "保养间隔时间重置";
            // 
            // myTableLayoutPanel10
            // 
            this.myTableLayoutPanel10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel10.ColumnCount = 1;
            this.myTableLayoutPanel10.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel10.Controls.Add(this.lblMessage, 0, 1);
            this.myTableLayoutPanel10.Controls.Add(this.label6, 0, 0);
            this.myTableLayoutPanel10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel10.Location = new System.Drawing.Point(8, 28);
            this.myTableLayoutPanel10.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel10.MyShowBorder = false;
            this.myTableLayoutPanel10.Name = "myTableLayoutPanel10";
            this.myTableLayoutPanel10.RoundCornerBottom = true;
            this.myTableLayoutPanel10.RoundCornerTop = true;
            this.myTableLayoutPanel10.RowCount = 2;
            this.myTableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 37.5F));
            this.myTableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 62.5F));
            this.myTableLayoutPanel10.Size = new System.Drawing.Size(560, 263);
            this.myTableLayoutPanel10.TabIndex = 6;
            // 
            // lblMessage
            // 
            this.lblMessage.AutoSize = true;
            this.lblMessage.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblMessage.Font = new System.Drawing.Font("Microsoft YaHei", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblMessage.Location = new System.Drawing.Point(3, 98);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(554, 20);
            this.lblMessage.TabIndex = 7;
            this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.label6.Font = new System.Drawing.Font("Microsoft YaHei", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label6.Location = new System.Drawing.Point(3, 78);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(554, 20);
            this.label6.TabIndex = 6;
            this.label6.Text = "保养间隔重置失败：原因为：";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // myTableLayoutPanel8
            // 
            this.myTableLayoutPanel8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel8.ColumnCount = 1;
            this.myTableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel8.Controls.Add(this.longButtonMaintain, 0, 1);
            this.myTableLayoutPanel8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel8.Location = new System.Drawing.Point(0, 0);
            this.myTableLayoutPanel8.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel8.MyShowBorder = true;
            this.myTableLayoutPanel8.Name = "myTableLayoutPanel8";
            this.myTableLayoutPanel8.RoundCornerBottom = true;
            this.myTableLayoutPanel8.RoundCornerTop = true;
            this.myTableLayoutPanel8.RowCount = 3;
            this.myTableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel8.Size = new System.Drawing.Size(200, 100);
            this.myTableLayoutPanel8.TabIndex = 0;
            // 
            // longButtonMaintain
            // 
            this.longButtonMaintain.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.longButtonMaintain.ButtonGroup = null;
            this.longButtonMaintain.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.longButtonMaintain.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.longButtonMaintain.Location = new System.Drawing.Point(3, 23);
            this.longButtonMaintain.Name = "longButtonMaintain";
            this.longButtonMaintain.Selected = false;
            this.longButtonMaintain.Size = new System.Drawing.Size(194, 14);
            this.longButtonMaintain.TabIndex = 1;
            this.longButtonMaintain.Text = "保养间隔时间重置";
            this.longButtonMaintain.UseVisualStyleBackColor = true;
            // 
            // Maintain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.myTabControl1);
            this.Name = "Maintain";
            this.Size = new System.Drawing.Size(604, 425);
            this.VisibleChanged += new System.EventHandler(this.Maintain_VisibleChanged);
            this.myTabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.myTableLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel2.ResumeLayout(false);
            this.myTableLayoutPanel9.ResumeLayout(false);
            this.myTableLayoutPanel9.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.myTableLayoutPanel2.ResumeLayout(false);
            this.myTableLayoutPanel3.ResumeLayout(false);
            this.myTableLayoutPanel4.ResumeLayout(false);
            this.myTabControl2.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.myTableLayoutPanel5.ResumeLayout(false);
            this.myTableLayoutPanel5.PerformLayout();
            this.tabPage4.ResumeLayout(false);
            this.myTableLayoutPanel6.ResumeLayout(false);
            this.myTableLayoutPanel6.PerformLayout();
            this.tabPage5.ResumeLayout(false);
            this.myTableLayoutPanel7.ResumeLayout(false);
            this.myTableLayoutPanel7.PerformLayout();
            this.myTableLayoutPanel10.ResumeLayout(false);
            this.myTableLayoutPanel10.PerformLayout();
            this.myTableLayoutPanel8.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private MyTabControl myTabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private MyTableLayoutPanel myTableLayoutPanel1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private VDS.Ctrls.VdsButton vdsMainNext;
        private MyTableLayoutPanel myTableLayoutPanel2;
        private MyTableLayoutPanel myTableLayoutPanel3;
        private MyTableLayoutPanel myTableLayoutPanel4;
        private MyTabControl myTabControl2;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.TabPage tabPage4;
        private MyTableLayoutPanel myTableLayoutPanel5;
        private MyTableLayoutPanel myTableLayoutPanel6;
        private System.Windows.Forms.TabPage tabPage5;
        private MyTableLayoutPanel myTableLayoutPanel7;
        private VDS.Ctrls.VdsButton vdsButtonExit;
        private VDS.Ctrls.VdsButton vdsButtonOK;
        private MyTableLayoutPanel myTableLayoutPanel8;
        private VDS.Ctrls.LongButton longButtonMaintain;
        private System.Windows.Forms.Label label1;
        private VDS.Ctrls.LongButtonGroup longButtonGroup1;
        private System.Windows.Forms.ImageList imageListButton;
        private MyTableLayoutPanel myTableLayoutPanel9;
        private System.Windows.Forms.Label label2;
        private VDS.Ctrls.LongButton longButton1;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblSelfCheckTip1;
        private System.Windows.Forms.Label label5;
        private MyTableLayoutPanel myTableLayoutPanel10;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
    }
}
