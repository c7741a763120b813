namespace VDS.Pages
{
    partial class RemoteMatchPage
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RemoteMatchPage));
            this.myTCRemote = new VDS.MyTabControl();
            this.tpRemoteReader = new System.Windows.Forms.TabPage();
            this.myTableLayoutPanel1 = new VDS.MyTableLayoutPanel();
            this.flowLayoutPanel25 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnRemoteAdd = new VDS.Ctrls.VdsButton();
            this.imageListButton = new System.Windows.Forms.ImageList(this.components);
            this.btnRemoteActive = new VDS.Ctrls.VdsButton();
            this.btnRemoteDisable = new VDS.Ctrls.VdsButton();
            this.btnRemoteTest = new VDS.Ctrls.VdsButton();
            this.btnRemoteRead = new VDS.Ctrls.VdsButton();
            this.myTableTable = new VDS.Ctrls.MyTable();
            this.myTableHeader = new VDS.Ctrls.MyTable();
            this.lblHead2 = new System.Windows.Forms.Label();
            this.lblHead1 = new System.Windows.Forms.Label();
            this.lblHead3 = new System.Windows.Forms.Label();
            this.lblHead4 = new System.Windows.Forms.Label();
            this.lblHead5 = new System.Windows.Forms.Label();
            this.tpRemoteAddStart = new System.Windows.Forms.TabPage();
            this.myTableLayoutPanel2 = new VDS.MyTableLayoutPanel();
            this.myTableLayoutPanel4 = new VDS.MyTableLayoutPanel();
            this.btnExit_02 = new VDS.Ctrls.VdsButton();
            this.btnNextAddStart = new VDS.Ctrls.VdsButton();
            this.myTableLayoutPanel5 = new VDS.MyTableLayoutPanel();
            this.lblRemoteAddStartTitle = new System.Windows.Forms.Label();
            this.lblRemoteAddStartContent = new System.Windows.Forms.Label();
            this.tpRemoteAddBarCode = new System.Windows.Forms.TabPage();
            this.myTableLayoutPanel6 = new VDS.MyTableLayoutPanel();
            this.myTableLayoutPanel7 = new VDS.MyTableLayoutPanel();
            this.btnExit_03 = new VDS.Ctrls.VdsButton();
            this.btnNextAddBarCode = new VDS.Ctrls.VdsButton();
            this.myTableLayoutPanel8 = new VDS.MyTableLayoutPanel();
            this.lblAddBarCodeTitle = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.txtBarCodeFirst = new System.Windows.Forms.TextBox();
            this.txtBarCodeSecond = new System.Windows.Forms.TextBox();
            this.lblBarCodeFirst = new System.Windows.Forms.Label();
            this.lblBarCodeSecond = new System.Windows.Forms.Label();
            this.lblAddBarCodeContent = new System.Windows.Forms.Label();
            this.tpRemoteAddContinue = new System.Windows.Forms.TabPage();
            this.myTableLayoutPanel19 = new VDS.MyTableLayoutPanel();
            this.myTableLayoutPanel20 = new VDS.MyTableLayoutPanel();
            this.btnContinueAdd_05 = new VDS.Ctrls.VdsButton();
            this.btnComplete_05 = new VDS.Ctrls.VdsButton();
            this.myTableLayoutPanel21 = new VDS.MyTableLayoutPanel();
            this.lblRmtAddCntnTitle = new System.Windows.Forms.Label();
            this.lblRmtAddCntnContent = new System.Windows.Forms.Label();
            this.tpRemoteDisRc = new System.Windows.Forms.TabPage();
            this.myTableLayoutPanel22 = new VDS.MyTableLayoutPanel();
            this.myTableLayoutPanel23 = new VDS.MyTableLayoutPanel();
            this.btnExit_06 = new VDS.Ctrls.VdsButton();
            this.btnNextDisRmt = new VDS.Ctrls.VdsButton();
            this.myTableLayoutPanel24 = new VDS.MyTableLayoutPanel();
            this.lblDisRcStartTitle = new System.Windows.Forms.Label();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.rdoDisExistingRc = new System.Windows.Forms.RadioButton();
            this.rdoDisLostRc = new System.Windows.Forms.RadioButton();
            this.lblDisRcContent = new System.Windows.Forms.Label();
            this.tpRmtDisExstIdntfy = new System.Windows.Forms.TabPage();
            this.myTableLayoutPanel25 = new VDS.MyTableLayoutPanel();
            this.myTableLayoutPanel26 = new VDS.MyTableLayoutPanel();
            this.btnExit_07 = new VDS.Ctrls.VdsButton();
            this.btnNextDisExistRmt = new VDS.Ctrls.VdsButton();
            this.myTableLayoutPanel27 = new VDS.MyTableLayoutPanel();
            this.lblRmtDisExstIdntfyTitle = new System.Windows.Forms.Label();
            this.lblRmtDisExstIdntfyContent = new System.Windows.Forms.Label();
            this.tpRmtDisExstExcute = new System.Windows.Forms.TabPage();
            this.myTableLayoutPanel28 = new VDS.MyTableLayoutPanel();
            this.myTableLayoutPanel29 = new VDS.MyTableLayoutPanel();
            this.btnExit_08 = new VDS.Ctrls.VdsButton();
            this.btnNextRmtDisExstExcute = new VDS.Ctrls.VdsButton();
            this.myTableLayoutPanel30 = new VDS.MyTableLayoutPanel();
            this.lblRmtDisExExcTitle = new System.Windows.Forms.Label();
            this.lblRmtDisExExcContent = new System.Windows.Forms.Label();
            this.tpRmtDisContinue = new System.Windows.Forms.TabPage();
            this.myTableLayoutPanel31 = new VDS.MyTableLayoutPanel();
            this.myTableLayoutPanel32 = new VDS.MyTableLayoutPanel();
            this.btnContinueDisable_09 = new VDS.Ctrls.VdsButton();
            this.btnComplete_09 = new VDS.Ctrls.VdsButton();
            this.myTableLayoutPanel33 = new VDS.MyTableLayoutPanel();
            this.lblRmtDisCntnTitle = new System.Windows.Forms.Label();
            this.lblRmtDisCntnContent = new System.Windows.Forms.Label();
            this.tpRmtTestWelcome = new System.Windows.Forms.TabPage();
            this.myTableLayoutPanel34 = new VDS.MyTableLayoutPanel();
            this.myTableLayoutPanel35 = new VDS.MyTableLayoutPanel();
            this.btnExit_10 = new VDS.Ctrls.VdsButton();
            this.btnNextRmtTestWelcome = new VDS.Ctrls.VdsButton();
            this.myTableLayoutPanel36 = new VDS.MyTableLayoutPanel();
            this.lblRmtTestWelcomeTitle = new System.Windows.Forms.Label();
            this.lblRmtTestWelcomeContent = new System.Windows.Forms.Label();
            this.tpRmtTestExcute = new System.Windows.Forms.TabPage();
            this.myTableLayoutPanel40 = new VDS.MyTableLayoutPanel();
            this.myTableLayoutPanel41 = new VDS.MyTableLayoutPanel();
            this.btnExit_11 = new VDS.Ctrls.VdsButton();
            this.btnNextRmtTestExcute = new VDS.Ctrls.VdsButton();
            this.myTableLayoutPanel42 = new VDS.MyTableLayoutPanel();
            this.lblRmtTestExcuteTitle = new System.Windows.Forms.Label();
            this.lblRmtTestExcuteContent = new System.Windows.Forms.Label();
            this.tpRmtTestContinue = new System.Windows.Forms.TabPage();
            this.myTableLayoutPanel37 = new VDS.MyTableLayoutPanel();
            this.myTableLayoutPanel38 = new VDS.MyTableLayoutPanel();
            this.btnContinueTest_12 = new VDS.Ctrls.VdsButton();
            this.btnComplete_12 = new VDS.Ctrls.VdsButton();
            this.myTableLayoutPanel39 = new VDS.MyTableLayoutPanel();
            this.lblRmtTestContinueTitle = new System.Windows.Forms.Label();
            this.lblRmtTestContinueContent = new System.Windows.Forms.Label();
            this.tpRmtActiveWelcome = new System.Windows.Forms.TabPage();
            this.myTableLayoutPanel43 = new VDS.MyTableLayoutPanel();
            this.myTableLayoutPanel44 = new VDS.MyTableLayoutPanel();
            this.btnExit_13 = new VDS.Ctrls.VdsButton();
            this.btnNextRmtActiveWelcome = new VDS.Ctrls.VdsButton();
            this.myTableLayoutPanel45 = new VDS.MyTableLayoutPanel();
            this.lblRmtActiveWelcomeTitle = new System.Windows.Forms.Label();
            this.lblRmtActiveWelcomeContent = new System.Windows.Forms.Label();
            this.tpRmtActiveSelect = new System.Windows.Forms.TabPage();
            this.myTableLayoutPanel46 = new VDS.MyTableLayoutPanel();
            this.myTableLayoutPanel47 = new VDS.MyTableLayoutPanel();
            this.btnExit_14 = new VDS.Ctrls.VdsButton();
            this.btnNextRmtActiveSelect = new VDS.Ctrls.VdsButton();
            this.myTableLayoutPanel48 = new VDS.MyTableLayoutPanel();
            this.lblRmtActiveSelectTitle = new System.Windows.Forms.Label();
            this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel8 = new System.Windows.Forms.TableLayoutPanel();
            this.lblRmtActiveSelectContent = new System.Windows.Forms.Label();
            this.tpRmtActiveContinue = new System.Windows.Forms.TabPage();
            this.myTableLayoutPanel49 = new VDS.MyTableLayoutPanel();
            this.myTableLayoutPanel50 = new VDS.MyTableLayoutPanel();
            this.btnContinueActive_15 = new VDS.Ctrls.VdsButton();
            this.btnComplete_15 = new VDS.Ctrls.VdsButton();
            this.myTableLayoutPanel51 = new VDS.MyTableLayoutPanel();
            this.lblRmtActiveContinueTitle = new System.Windows.Forms.Label();
            this.lblRmtActiveContinueContent = new System.Windows.Forms.Label();
            this.tpRemotePrompt = new System.Windows.Forms.TabPage();
            this.myTableLayoutPanel204 = new VDS.MyTableLayoutPanel();
            this.myTableLayoutPanel3 = new VDS.MyTableLayoutPanel();
            this.btnComplete_04 = new VDS.Ctrls.VdsButton();
            this.myTableLayoutPanel205 = new VDS.MyTableLayoutPanel();
            this.lblRemotePromptTitle = new System.Windows.Forms.Label();
            this.lblRemotePromptContent = new System.Windows.Forms.Label();
            this.tpDisRmtSelect = new System.Windows.Forms.TabPage();
            this.myTableLayoutPanel52 = new VDS.MyTableLayoutPanel();
            this.myTableLayoutPanel53 = new VDS.MyTableLayoutPanel();
            this.btntpDisRmtSelectExit = new VDS.Ctrls.VdsButton();
            this.btntpDisRmtSelectNext = new VDS.Ctrls.VdsButton();
            this.myTableLayoutPanel54 = new VDS.MyTableLayoutPanel();
            this.lbltpDisRmtSelectTitle = new System.Windows.Forms.Label();
            this.tableLayoutPanel9 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel10 = new System.Windows.Forms.TableLayoutPanel();
            this.lbltpDisRmtSelectContent = new System.Windows.Forms.Label();
            this.myTableLayoutPanel207 = new VDS.MyTableLayoutPanel();
            this.btnBPPZeroLearnExit = new VDS.Ctrls.VdsButton();
            this.btnBPPZeroLearnNext = new VDS.Ctrls.VdsButton();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.myTableLayoutPanel9 = new VDS.MyTableLayoutPanel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.vdsButton1 = new VDS.Ctrls.VdsButton();
            this.vdsButton2 = new VDS.Ctrls.VdsButton();
            this.vdsButton3 = new VDS.Ctrls.VdsButton();
            this.vdsButton4 = new VDS.Ctrls.VdsButton();
            this.vdsButton5 = new VDS.Ctrls.VdsButton();
            this.myTable1 = new VDS.Ctrls.MyTable();
            this.myTable2 = new VDS.Ctrls.MyTable();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.myTableLayoutPanel10 = new VDS.MyTableLayoutPanel();
            this.myTableLayoutPanel11 = new VDS.MyTableLayoutPanel();
            this.vdsButton6 = new VDS.Ctrls.VdsButton();
            this.vdsButton7 = new VDS.Ctrls.VdsButton();
            this.myTableLayoutPanel12 = new VDS.MyTableLayoutPanel();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.myTableLayoutPanel13 = new VDS.MyTableLayoutPanel();
            this.myTableLayoutPanel14 = new VDS.MyTableLayoutPanel();
            this.vdsButton8 = new VDS.Ctrls.VdsButton();
            this.vdsButton9 = new VDS.Ctrls.VdsButton();
            this.myTableLayoutPanel15 = new VDS.MyTableLayoutPanel();
            this.label8 = new System.Windows.Forms.Label();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.myTableLayoutPanel16 = new VDS.MyTableLayoutPanel();
            this.myTableLayoutPanel17 = new VDS.MyTableLayoutPanel();
            this.vdsButton10 = new VDS.Ctrls.VdsButton();
            this.myTableLayoutPanel18 = new VDS.MyTableLayoutPanel();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.timeTestDown = new System.Windows.Forms.Timer(this.components);
            this.myTCRemote.SuspendLayout();
            this.tpRemoteReader.SuspendLayout();
            this.myTableLayoutPanel1.SuspendLayout();
            this.flowLayoutPanel25.SuspendLayout();
            this.myTableHeader.SuspendLayout();
            this.tpRemoteAddStart.SuspendLayout();
            this.myTableLayoutPanel2.SuspendLayout();
            this.myTableLayoutPanel4.SuspendLayout();
            this.myTableLayoutPanel5.SuspendLayout();
            this.tpRemoteAddBarCode.SuspendLayout();
            this.myTableLayoutPanel6.SuspendLayout();
            this.myTableLayoutPanel7.SuspendLayout();
            this.myTableLayoutPanel8.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tpRemoteAddContinue.SuspendLayout();
            this.myTableLayoutPanel19.SuspendLayout();
            this.myTableLayoutPanel20.SuspendLayout();
            this.myTableLayoutPanel21.SuspendLayout();
            this.tpRemoteDisRc.SuspendLayout();
            this.myTableLayoutPanel22.SuspendLayout();
            this.myTableLayoutPanel23.SuspendLayout();
            this.myTableLayoutPanel24.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            this.tpRmtDisExstIdntfy.SuspendLayout();
            this.myTableLayoutPanel25.SuspendLayout();
            this.myTableLayoutPanel26.SuspendLayout();
            this.myTableLayoutPanel27.SuspendLayout();
            this.tpRmtDisExstExcute.SuspendLayout();
            this.myTableLayoutPanel28.SuspendLayout();
            this.myTableLayoutPanel29.SuspendLayout();
            this.myTableLayoutPanel30.SuspendLayout();
            this.tpRmtDisContinue.SuspendLayout();
            this.myTableLayoutPanel31.SuspendLayout();
            this.myTableLayoutPanel32.SuspendLayout();
            this.myTableLayoutPanel33.SuspendLayout();
            this.tpRmtTestWelcome.SuspendLayout();
            this.myTableLayoutPanel34.SuspendLayout();
            this.myTableLayoutPanel35.SuspendLayout();
            this.myTableLayoutPanel36.SuspendLayout();
            this.tpRmtTestExcute.SuspendLayout();
            this.myTableLayoutPanel40.SuspendLayout();
            this.myTableLayoutPanel41.SuspendLayout();
            this.myTableLayoutPanel42.SuspendLayout();
            this.tpRmtTestContinue.SuspendLayout();
            this.myTableLayoutPanel37.SuspendLayout();
            this.myTableLayoutPanel38.SuspendLayout();
            this.myTableLayoutPanel39.SuspendLayout();
            this.tpRmtActiveWelcome.SuspendLayout();
            this.myTableLayoutPanel43.SuspendLayout();
            this.myTableLayoutPanel44.SuspendLayout();
            this.myTableLayoutPanel45.SuspendLayout();
            this.tpRmtActiveSelect.SuspendLayout();
            this.myTableLayoutPanel46.SuspendLayout();
            this.myTableLayoutPanel47.SuspendLayout();
            this.myTableLayoutPanel48.SuspendLayout();
            this.tableLayoutPanel7.SuspendLayout();
            this.tpRmtActiveContinue.SuspendLayout();
            this.myTableLayoutPanel49.SuspendLayout();
            this.myTableLayoutPanel50.SuspendLayout();
            this.myTableLayoutPanel51.SuspendLayout();
            this.tpRemotePrompt.SuspendLayout();
            this.myTableLayoutPanel204.SuspendLayout();
            this.myTableLayoutPanel3.SuspendLayout();
            this.myTableLayoutPanel205.SuspendLayout();
            this.tpDisRmtSelect.SuspendLayout();
            this.myTableLayoutPanel52.SuspendLayout();
            this.myTableLayoutPanel53.SuspendLayout();
            this.myTableLayoutPanel54.SuspendLayout();
            this.tableLayoutPanel9.SuspendLayout();
            this.myTableLayoutPanel207.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.myTableLayoutPanel9.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.myTable2.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.myTableLayoutPanel10.SuspendLayout();
            this.myTableLayoutPanel11.SuspendLayout();
            this.myTableLayoutPanel12.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.myTableLayoutPanel13.SuspendLayout();
            this.myTableLayoutPanel14.SuspendLayout();
            this.myTableLayoutPanel15.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.myTableLayoutPanel16.SuspendLayout();
            this.myTableLayoutPanel17.SuspendLayout();
            this.myTableLayoutPanel18.SuspendLayout();
            this.SuspendLayout();
            // 
            // myTCRemote
            // 
            this.myTCRemote.Controls.Add(this.tpRemoteReader);
            this.myTCRemote.Controls.Add(this.tpRemoteAddStart);
            this.myTCRemote.Controls.Add(this.tpRemoteAddBarCode);
            this.myTCRemote.Controls.Add(this.tpRemoteAddContinue);
            this.myTCRemote.Controls.Add(this.tpRemoteDisRc);
            this.myTCRemote.Controls.Add(this.tpRmtDisExstIdntfy);
            this.myTCRemote.Controls.Add(this.tpRmtDisExstExcute);
            this.myTCRemote.Controls.Add(this.tpRmtDisContinue);
            this.myTCRemote.Controls.Add(this.tpRmtTestWelcome);
            this.myTCRemote.Controls.Add(this.tpRmtTestExcute);
            this.myTCRemote.Controls.Add(this.tpRmtTestContinue);
            this.myTCRemote.Controls.Add(this.tpRmtActiveWelcome);
            this.myTCRemote.Controls.Add(this.tpRmtActiveSelect);
            this.myTCRemote.Controls.Add(this.tpRmtActiveContinue);
            this.myTCRemote.Controls.Add(this.tpRemotePrompt);
            this.myTCRemote.Controls.Add(this.tpDisRmtSelect);
            this.myTCRemote.DisplayAdjust = new System.Windows.Forms.Padding(-4, -5, 4, 4);
            this.myTCRemote.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTCRemote.ItemSize = new System.Drawing.Size(0, 20);
            this.myTCRemote.Location = new System.Drawing.Point(0, 0);
            this.myTCRemote.Margin = new System.Windows.Forms.Padding(0);
            this.myTCRemote.Name = "myTCRemote";
            this.myTCRemote.SelectedIndex = 0;
            this.myTCRemote.Size = new System.Drawing.Size(700, 363);
            this.myTCRemote.TabIndex = 0;
            this.myTCRemote.SelectedIndexChanged += new System.EventHandler(this.myTCRemote_SelectedIndexChanged);
            // 
            // tpRemoteReader
            // 
            this.tpRemoteReader.BackColor = System.Drawing.Color.Transparent;
            this.tpRemoteReader.Controls.Add(this.myTableLayoutPanel1);
            this.tpRemoteReader.Location = new System.Drawing.Point(0, 19);
            this.tpRemoteReader.Name = "tpRemoteReader";
            this.tpRemoteReader.Padding = new System.Windows.Forms.Padding(3);
            this.tpRemoteReader.Size = new System.Drawing.Size(700, 344);
            this.tpRemoteReader.TabIndex = 0;
            this.tpRemoteReader.Text = "读取";
            this.tpRemoteReader.UseVisualStyleBackColor = true;
            // 
            // myTableLayoutPanel1
            // 
            this.myTableLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel1.ColumnCount = 1;
            this.myTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel1.Controls.Add(this.flowLayoutPanel25, 0, 2);
            this.myTableLayoutPanel1.Controls.Add(this.myTableTable, 0, 1);
            this.myTableLayoutPanel1.Controls.Add(this.myTableHeader, 0, 0);
            this.myTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel1.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.myTableLayoutPanel1.MyShowBorder = true;
            this.myTableLayoutPanel1.Name = "myTableLayoutPanel1";
            this.myTableLayoutPanel1.RoundCornerBottom = true;
            this.myTableLayoutPanel1.RoundCornerTop = true;
            this.myTableLayoutPanel1.RowCount = 3;
            this.myTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.myTableLayoutPanel1.Size = new System.Drawing.Size(694, 338);
            this.myTableLayoutPanel1.TabIndex = 3;
            // 
            // flowLayoutPanel25
            // 
            this.flowLayoutPanel25.Controls.Add(this.btnRemoteAdd);
            this.flowLayoutPanel25.Controls.Add(this.btnRemoteActive);
            this.flowLayoutPanel25.Controls.Add(this.btnRemoteDisable);
            this.flowLayoutPanel25.Controls.Add(this.btnRemoteTest);
            this.flowLayoutPanel25.Controls.Add(this.btnRemoteRead);
            this.flowLayoutPanel25.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.flowLayoutPanel25.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flowLayoutPanel25.Location = new System.Drawing.Point(5, 298);
            this.flowLayoutPanel25.Margin = new System.Windows.Forms.Padding(5);
            this.flowLayoutPanel25.Name = "flowLayoutPanel25";
            this.flowLayoutPanel25.Size = new System.Drawing.Size(684, 35);
            this.flowLayoutPanel25.TabIndex = 3;
            // 
            // btnRemoteAdd
            // 
            this.btnRemoteAdd.FlatAppearance.BorderSize = 0;
            this.btnRemoteAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRemoteAdd.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnRemoteAdd.ImageIndex = 0;
            this.btnRemoteAdd.ImageList = this.imageListButton;
            this.btnRemoteAdd.Location = new System.Drawing.Point(560, 0);
            this.btnRemoteAdd.Margin = new System.Windows.Forms.Padding(0);
            this.btnRemoteAdd.Name = "btnRemoteAdd";
            this.btnRemoteAdd.Size = new System.Drawing.Size(124, 35);
            this.btnRemoteAdd.TabIndex = 0;
            this.btnRemoteAdd.Text = "添加";
            this.btnRemoteAdd.UseVisualStyleBackColor = true;
            this.btnRemoteAdd.Click += new System.EventHandler(this.btnRemoteAdd_Click);
            // 
            // imageListButton
            // 
            this.imageListButton.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListButton.ImageStream")));
            this.imageListButton.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListButton.Images.SetKeyName(0, "bottom_right_btn_normal.bmp");
            this.imageListButton.Images.SetKeyName(1, "bottom_right_btn_over.bmp");
            this.imageListButton.Images.SetKeyName(2, "bottom_right_btn_click.bmp");
            // 
            // btnRemoteActive
            // 
            this.btnRemoteActive.FlatAppearance.BorderSize = 0;
            this.btnRemoteActive.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRemoteActive.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnRemoteActive.ImageIndex = 0;
            this.btnRemoteActive.ImageList = this.imageListButton;
            this.btnRemoteActive.Location = new System.Drawing.Point(436, 0);
            this.btnRemoteActive.Margin = new System.Windows.Forms.Padding(0);
            this.btnRemoteActive.Name = "btnRemoteActive";
            this.btnRemoteActive.Size = new System.Drawing.Size(124, 35);
            this.btnRemoteActive.TabIndex = 1;
            this.btnRemoteActive.Text = "激活";
            this.btnRemoteActive.UseVisualStyleBackColor = true;
            this.btnRemoteActive.Click += new System.EventHandler(this.btnRemoteActive_Click);
            // 
            // btnRemoteDisable
            // 
            this.btnRemoteDisable.FlatAppearance.BorderSize = 0;
            this.btnRemoteDisable.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRemoteDisable.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnRemoteDisable.ImageIndex = 0;
            this.btnRemoteDisable.ImageList = this.imageListButton;
            this.btnRemoteDisable.Location = new System.Drawing.Point(312, 0);
            this.btnRemoteDisable.Margin = new System.Windows.Forms.Padding(0);
            this.btnRemoteDisable.Name = "btnRemoteDisable";
            this.btnRemoteDisable.Size = new System.Drawing.Size(124, 35);
            this.btnRemoteDisable.TabIndex = 2;
            this.btnRemoteDisable.Text = "禁用";
            this.btnRemoteDisable.UseVisualStyleBackColor = true;
            this.btnRemoteDisable.Click += new System.EventHandler(this.btnRemoteDisable_Click);
            // 
            // btnRemoteTest
            // 
            this.btnRemoteTest.FlatAppearance.BorderSize = 0;
            this.btnRemoteTest.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRemoteTest.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnRemoteTest.ImageIndex = 0;
            this.btnRemoteTest.ImageList = this.imageListButton;
            this.btnRemoteTest.Location = new System.Drawing.Point(188, 0);
            this.btnRemoteTest.Margin = new System.Windows.Forms.Padding(0);
            this.btnRemoteTest.Name = "btnRemoteTest";
            this.btnRemoteTest.Size = new System.Drawing.Size(124, 35);
            this.btnRemoteTest.TabIndex = 3;
            this.btnRemoteTest.Text = "遥控器测试";
            this.btnRemoteTest.UseVisualStyleBackColor = true;
            this.btnRemoteTest.Click += new System.EventHandler(this.btnRemoteTest_Click);
            // 
            // btnRemoteRead
            // 
            this.btnRemoteRead.FlatAppearance.BorderSize = 0;
            this.btnRemoteRead.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRemoteRead.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnRemoteRead.ImageIndex = 0;
            this.btnRemoteRead.ImageList = this.imageListButton;
            this.btnRemoteRead.Location = new System.Drawing.Point(64, 0);
            this.btnRemoteRead.Margin = new System.Windows.Forms.Padding(0);
            this.btnRemoteRead.Name = "btnRemoteRead";
            this.btnRemoteRead.Size = new System.Drawing.Size(124, 35);
            this.btnRemoteRead.TabIndex = 4;
            this.btnRemoteRead.Text = "读取";
            this.btnRemoteRead.UseVisualStyleBackColor = true;
            this.btnRemoteRead.Click += new System.EventHandler(this.btnRemoteRead_Click);
            // 
            // myTableTable
            // 
            this.myTableTable.AutoScroll = true;
            this.myTableTable.AutoSize = true;
            this.myTableTable.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableTable.ColumnCount = 5;
            this.myTableTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.myTableTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.myTableTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.myTableTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.myTableTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.myTableTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableTable.ExcessContextDisplay = VDS.Ctrls.ExcessContextDisplay.NoNewLine;
            this.myTableTable.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.myTableTable.LastMultiIndex = -1;
            this.myTableTable.Location = new System.Drawing.Point(0, 25);
            this.myTableTable.Margin = new System.Windows.Forms.Padding(0);
            this.myTableTable.MultiSelectEnable = false;
            this.myTableTable.MyBackColorEvenRow = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(230)))), ((int)(((byte)(177)))));
            this.myTableTable.MyBackColorHeader = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.myTableTable.MyBackColorOddRow = System.Drawing.Color.White;
            this.myTableTable.MyBackColorSelected = System.Drawing.Color.FromArgb(((int)(((byte)(133)))), ((int)(((byte)(121)))), ((int)(((byte)(21)))));
            this.myTableTable.MyRowHeight = 25;
            this.myTableTable.MyShowBorder = false;
            this.myTableTable.MyShowHeader = false;
            this.myTableTable.MyShowSeperator = true;
            this.myTableTable.Name = "myTableTable";
            this.myTableTable.RoundCornerBottom = true;
            this.myTableTable.RoundCornerTop = false;
            this.myTableTable.RowCount = 11;
            this.myTableTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableTable.SelectedIndex = -1;
            this.myTableTable.SelectedIndexs = ((System.Collections.Generic.List<int>)(resources.GetObject("myTableTable.SelectedIndexs")));
            this.myTableTable.SelectEnable = false;
            this.myTableTable.Size = new System.Drawing.Size(694, 263);
            this.myTableTable.TabIndex = 1;
            // 
            // myTableHeader
            // 
            this.myTableHeader.AutoScroll = true;
            this.myTableHeader.AutoSize = true;
            this.myTableHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableHeader.ColumnCount = 5;
            this.myTableHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.myTableHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.myTableHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.myTableHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.myTableHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.myTableHeader.Controls.Add(this.lblHead2, 1, 0);
            this.myTableHeader.Controls.Add(this.lblHead1, 0, 0);
            this.myTableHeader.Controls.Add(this.lblHead3, 2, 0);
            this.myTableHeader.Controls.Add(this.lblHead4, 3, 0);
            this.myTableHeader.Controls.Add(this.lblHead5, 4, 0);
            this.myTableHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableHeader.ExcessContextDisplay = VDS.Ctrls.ExcessContextDisplay.NoNewLine;
            this.myTableHeader.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.myTableHeader.LastMultiIndex = -1;
            this.myTableHeader.Location = new System.Drawing.Point(0, 0);
            this.myTableHeader.Margin = new System.Windows.Forms.Padding(0);
            this.myTableHeader.MultiSelectEnable = false;
            this.myTableHeader.MyBackColorEvenRow = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(230)))), ((int)(((byte)(177)))));
            this.myTableHeader.MyBackColorHeader = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.myTableHeader.MyBackColorOddRow = System.Drawing.Color.White;
            this.myTableHeader.MyBackColorSelected = System.Drawing.Color.FromArgb(((int)(((byte)(133)))), ((int)(((byte)(121)))), ((int)(((byte)(21)))));
            this.myTableHeader.MyRowHeight = 25;
            this.myTableHeader.MyShowBorder = true;
            this.myTableHeader.MyShowHeader = true;
            this.myTableHeader.MyShowSeperator = true;
            this.myTableHeader.Name = "myTableHeader";
            this.myTableHeader.RoundCornerBottom = false;
            this.myTableHeader.RoundCornerTop = true;
            this.myTableHeader.RowCount = 1;
            this.myTableHeader.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableHeader.SelectedIndex = -1;
            this.myTableHeader.SelectedIndexs = ((System.Collections.Generic.List<int>)(resources.GetObject("myTableHeader.SelectedIndexs")));
            this.myTableHeader.SelectEnable = false;
            this.myTableHeader.Size = new System.Drawing.Size(694, 25);
            this.myTableHeader.TabIndex = 2;
            // 
            // lblHead2
            // 
            this.lblHead2.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblHead2.AutoSize = true;
            this.lblHead2.BackColor = System.Drawing.Color.Transparent;
            this.lblHead2.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblHead2.ForeColor = System.Drawing.Color.White;
            this.lblHead2.Location = new System.Drawing.Point(207, 6);
            this.lblHead2.Name = "lblHead2";
            this.lblHead2.Size = new System.Drawing.Size(0, 12);
            this.lblHead2.TabIndex = 1;
            this.lblHead2.Visible = false;
            // 
            // lblHead1
            // 
            this.lblHead1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblHead1.AutoSize = true;
            this.lblHead1.BackColor = System.Drawing.Color.Transparent;
            this.lblHead1.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblHead1.ForeColor = System.Drawing.Color.White;
            this.lblHead1.Location = new System.Drawing.Point(69, 6);
            this.lblHead1.Name = "lblHead1";
            this.lblHead1.Size = new System.Drawing.Size(0, 12);
            this.lblHead1.TabIndex = 0;
            this.lblHead1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblHead1.Visible = false;
            // 
            // lblHead3
            // 
            this.lblHead3.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblHead3.AutoSize = true;
            this.lblHead3.BackColor = System.Drawing.Color.Transparent;
            this.lblHead3.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblHead3.ForeColor = System.Drawing.Color.White;
            this.lblHead3.Location = new System.Drawing.Point(345, 6);
            this.lblHead3.Name = "lblHead3";
            this.lblHead3.Size = new System.Drawing.Size(0, 12);
            this.lblHead3.TabIndex = 2;
            this.lblHead3.Visible = false;
            // 
            // lblHead4
            // 
            this.lblHead4.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblHead4.AutoSize = true;
            this.lblHead4.BackColor = System.Drawing.Color.Transparent;
            this.lblHead4.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblHead4.ForeColor = System.Drawing.Color.White;
            this.lblHead4.Location = new System.Drawing.Point(483, 6);
            this.lblHead4.Name = "lblHead4";
            this.lblHead4.Size = new System.Drawing.Size(0, 12);
            this.lblHead4.TabIndex = 3;
            this.lblHead4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblHead4.Visible = false;
            // 
            // lblHead5
            // 
            this.lblHead5.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblHead5.AutoSize = true;
            this.lblHead5.BackColor = System.Drawing.Color.Transparent;
            this.lblHead5.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblHead5.ForeColor = System.Drawing.Color.White;
            this.lblHead5.Location = new System.Drawing.Point(623, 6);
            this.lblHead5.Name = "lblHead5";
            this.lblHead5.Size = new System.Drawing.Size(0, 12);
            this.lblHead5.TabIndex = 4;
            this.lblHead5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblHead5.Visible = false;
            // 
            // tpRemoteAddStart
            // 
            this.tpRemoteAddStart.BackColor = System.Drawing.Color.Transparent;
            this.tpRemoteAddStart.Controls.Add(this.myTableLayoutPanel2);
            this.tpRemoteAddStart.Location = new System.Drawing.Point(0, 19);
            this.tpRemoteAddStart.Name = "tpRemoteAddStart";
            this.tpRemoteAddStart.Padding = new System.Windows.Forms.Padding(3);
            this.tpRemoteAddStart.Size = new System.Drawing.Size(700, 344);
            this.tpRemoteAddStart.TabIndex = 4;
            this.tpRemoteAddStart.Text = "添加开始";
            this.tpRemoteAddStart.UseVisualStyleBackColor = true;
            // 
            // myTableLayoutPanel2
            // 
            this.myTableLayoutPanel2.BackColor = System.Drawing.SystemColors.Control;
            this.myTableLayoutPanel2.ColumnCount = 1;
            this.myTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel2.Controls.Add(this.myTableLayoutPanel4, 0, 2);
            this.myTableLayoutPanel2.Controls.Add(this.myTableLayoutPanel5, 0, 0);
            this.myTableLayoutPanel2.Controls.Add(this.lblRemoteAddStartContent, 0, 1);
            this.myTableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel2.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel2.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel2.MyShowBorder = true;
            this.myTableLayoutPanel2.Name = "myTableLayoutPanel2";
            this.myTableLayoutPanel2.RoundCornerBottom = true;
            this.myTableLayoutPanel2.RoundCornerTop = true;
            this.myTableLayoutPanel2.RowCount = 3;
            this.myTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 52F));
            this.myTableLayoutPanel2.Size = new System.Drawing.Size(694, 338);
            this.myTableLayoutPanel2.TabIndex = 8;
            // 
            // myTableLayoutPanel4
            // 
            this.myTableLayoutPanel4.BackColor = System.Drawing.SystemColors.Control;
            this.myTableLayoutPanel4.ColumnCount = 2;
            this.myTableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel4.Controls.Add(this.btnExit_02, 0, 0);
            this.myTableLayoutPanel4.Controls.Add(this.btnNextAddStart, 1, 0);
            this.myTableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel4.Location = new System.Drawing.Point(5, 291);
            this.myTableLayoutPanel4.Margin = new System.Windows.Forms.Padding(5);
            this.myTableLayoutPanel4.MyShowBorder = false;
            this.myTableLayoutPanel4.Name = "myTableLayoutPanel4";
            this.myTableLayoutPanel4.RoundCornerBottom = true;
            this.myTableLayoutPanel4.RoundCornerTop = true;
            this.myTableLayoutPanel4.RowCount = 1;
            this.myTableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel4.Size = new System.Drawing.Size(684, 42);
            this.myTableLayoutPanel4.TabIndex = 6;
            // 
            // btnExit_02
            // 
            this.btnExit_02.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnExit_02.FlatAppearance.BorderSize = 0;
            this.btnExit_02.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExit_02.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnExit_02.ForeColor = System.Drawing.SystemColors.Window;
            this.btnExit_02.ImageIndex = 0;
            this.btnExit_02.ImageList = this.imageListButton;
            this.btnExit_02.Location = new System.Drawing.Point(3, 4);
            this.btnExit_02.Name = "btnExit_02";
            this.btnExit_02.Size = new System.Drawing.Size(124, 35);
            this.btnExit_02.TabIndex = 2;
            this.btnExit_02.Text = "退出";
            this.btnExit_02.UseVisualStyleBackColor = true;
            this.btnExit_02.Click += new System.EventHandler(this.btnRemoteExit_Click);
            // 
            // btnNextAddStart
            // 
            this.btnNextAddStart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNextAddStart.FlatAppearance.BorderSize = 0;
            this.btnNextAddStart.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNextAddStart.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnNextAddStart.ForeColor = System.Drawing.SystemColors.Window;
            this.btnNextAddStart.ImageIndex = 0;
            this.btnNextAddStart.ImageList = this.imageListButton;
            this.btnNextAddStart.Location = new System.Drawing.Point(557, 4);
            this.btnNextAddStart.Name = "btnNextAddStart";
            this.btnNextAddStart.Size = new System.Drawing.Size(124, 35);
            this.btnNextAddStart.TabIndex = 1;
            this.btnNextAddStart.Text = "下一步";
            this.btnNextAddStart.UseVisualStyleBackColor = true;
            this.btnNextAddStart.Click += new System.EventHandler(this.btnAddStartNext_Click);
            // 
            // myTableLayoutPanel5
            // 
            this.myTableLayoutPanel5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.myTableLayoutPanel5.ColumnCount = 1;
            this.myTableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.myTableLayoutPanel5.Controls.Add(this.lblRemoteAddStartTitle, 0, 0);
            this.myTableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel5.Location = new System.Drawing.Point(0, 0);
            this.myTableLayoutPanel5.Margin = new System.Windows.Forms.Padding(0);
            this.myTableLayoutPanel5.MyShowBorder = false;
            this.myTableLayoutPanel5.Name = "myTableLayoutPanel5";
            this.myTableLayoutPanel5.RoundCornerBottom = false;
            this.myTableLayoutPanel5.RoundCornerTop = true;
            this.myTableLayoutPanel5.RowCount = 1;
            this.myTableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel5.Size = new System.Drawing.Size(694, 25);
            this.myTableLayoutPanel5.TabIndex = 1;
            // 
            // lblRemoteAddStartTitle
            // 
            this.lblRemoteAddStartTitle.AutoSize = true;
            this.lblRemoteAddStartTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblRemoteAddStartTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblRemoteAddStartTitle.ForeColor = System.Drawing.Color.White;
            this.lblRemoteAddStartTitle.Location = new System.Drawing.Point(3, 1);
            this.lblRemoteAddStartTitle.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.lblRemoteAddStartTitle.Name = "lblRemoteAddStartTitle";
            this.lblRemoteAddStartTitle.Size = new System.Drawing.Size(688, 24);
            this.lblRemoteAddStartTitle.TabIndex = 2;
            this.lblRemoteAddStartTitle.Text = "添加遥控器";
            this.lblRemoteAddStartTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblRemoteAddStartContent
            // 
            this.lblRemoteAddStartContent.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblRemoteAddStartContent.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblRemoteAddStartContent.Location = new System.Drawing.Point(75, 42);
            this.lblRemoteAddStartContent.Name = "lblRemoteAddStartContent";
            this.lblRemoteAddStartContent.Size = new System.Drawing.Size(543, 227);
            this.lblRemoteAddStartContent.TabIndex = 2;
            this.lblRemoteAddStartContent.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tpRemoteAddBarCode
            // 
            this.tpRemoteAddBarCode.BackColor = System.Drawing.Color.Transparent;
            this.tpRemoteAddBarCode.Controls.Add(this.myTableLayoutPanel6);
            this.tpRemoteAddBarCode.Location = new System.Drawing.Point(0, 19);
            this.tpRemoteAddBarCode.Name = "tpRemoteAddBarCode";
            this.tpRemoteAddBarCode.Padding = new System.Windows.Forms.Padding(3);
            this.tpRemoteAddBarCode.Size = new System.Drawing.Size(700, 344);
            this.tpRemoteAddBarCode.TabIndex = 6;
            this.tpRemoteAddBarCode.Text = "添加输入条形码";
            this.tpRemoteAddBarCode.UseVisualStyleBackColor = true;
            // 
            // myTableLayoutPanel6
            // 
            this.myTableLayoutPanel6.BackColor = System.Drawing.SystemColors.Control;
            this.myTableLayoutPanel6.ColumnCount = 1;
            this.myTableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel6.Controls.Add(this.myTableLayoutPanel7, 0, 2);
            this.myTableLayoutPanel6.Controls.Add(this.myTableLayoutPanel8, 0, 0);
            this.myTableLayoutPanel6.Controls.Add(this.tableLayoutPanel1, 0, 1);
            this.myTableLayoutPanel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel6.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel6.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel6.MyShowBorder = true;
            this.myTableLayoutPanel6.Name = "myTableLayoutPanel6";
            this.myTableLayoutPanel6.RoundCornerBottom = true;
            this.myTableLayoutPanel6.RoundCornerTop = true;
            this.myTableLayoutPanel6.RowCount = 3;
            this.myTableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 52F));
            this.myTableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel6.Size = new System.Drawing.Size(694, 338);
            this.myTableLayoutPanel6.TabIndex = 8;
            // 
            // myTableLayoutPanel7
            // 
            this.myTableLayoutPanel7.BackColor = System.Drawing.SystemColors.Control;
            this.myTableLayoutPanel7.ColumnCount = 2;
            this.InitializeComponentPart2();
            this.InitializeComponentPart3();
            this.InitializeComponentPart4();
            this.InitializeComponentPart5();
        }
    }
}
