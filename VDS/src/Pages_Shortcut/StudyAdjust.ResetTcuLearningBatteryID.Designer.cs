namespace VDS.Pages_Shortcut
{
    public partial class StudyAdjust : Common.Forms.BaseUserControl
    {
        private void InitializeComponentPart11()
        {
            this.myTableLayoutPanel114.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel114.MyShowBorder = true;
            this.myTableLayoutPanel114.Name = "myTableLayoutPanel114";
            this.myTableLayoutPanel114.RoundCornerBottom = true;
            this.myTableLayoutPanel114.RoundCornerTop = true;
            this.myTableLayoutPanel114.RowCount = 2;
            this.myTableLayoutPanel114.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel114.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel114.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel114.Size = new System.Drawing.Size(691, 530);
            this.myTableLayoutPanel114.TabIndex = 9;
            // 
            // myTableLayoutPanel115
            // 
            this.myTableLayoutPanel115.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.myTableLayoutPanel115.ColumnCount = 1;
            this.myTableLayoutPanel115.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.myTableLayoutPanel115.Controls.Add(this.lblPressureMonitoringResetMain2, 0, 0);
            this.myTableLayoutPanel115.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel115.Location = new System.Drawing.Point(0, 0);
            this.myTableLayoutPanel115.Margin = new System.Windows.Forms.Padding(0);
            this.myTableLayoutPanel115.MyShowBorder = false;
            this.myTableLayoutPanel115.Name = "myTableLayoutPanel115";
            this.myTableLayoutPanel115.RoundCornerBottom = false;
            this.myTableLayoutPanel115.RoundCornerTop = true;
            this.myTableLayoutPanel115.RowCount = 1;
            this.myTableLayoutPanel115.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel115.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel115.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel115.Size = new System.Drawing.Size(691, 25);
            this.myTableLayoutPanel115.TabIndex = 1;
            // 
            // lblPressureMonitoringResetMain2
            // 
            this.lblPressureMonitoringResetMain2.AutoSize = true;
            this.lblPressureMonitoringResetMain2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPressureMonitoringResetMain2.ForeColor = System.Drawing.Color.White;
            this.lblPressureMonitoringResetMain2.Location = new System.Drawing.Point(3, 1);
            this.lblPressureMonitoringResetMain2.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.lblPressureMonitoringResetMain2.Name = "lblPressureMonitoringResetMain2";
            this.lblPressureMonitoringResetMain2.Size = new System.Drawing.Size(137, 20);
            this.lblPressureMonitoringResetMain2.TabIndex = 2;
            this.lblPressureMonitoringResetMain2.Text = "胎压监测系统重置";
            this.lblPressureMonitoringResetMain2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPressureMonitoringResetSuccess
            // 
            this.lblPressureMonitoringResetSuccess.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.lblPressureMonitoringResetSuccess.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblPressureMonitoringResetSuccess.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPressureMonitoringResetSuccess.Location = new System.Drawing.Point(74, 164);
            this.lblPressureMonitoringResetSuccess.Name = "lblPressureMonitoringResetSuccess";
            this.lblPressureMonitoringResetSuccess.Size = new System.Drawing.Size(543, 227);
            this.lblPressureMonitoringResetSuccess.TabIndex = 2;
            this.lblPressureMonitoringResetSuccess.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tabPagePressureMonitoringResetFailure
            // 
            this.tabPagePressureMonitoringResetFailure.BackColor = System.Drawing.Color.Transparent;
            this.tabPagePressureMonitoringResetFailure.Controls.Add(this.myTableLayoutPanel116);
            this.tabPagePressureMonitoringResetFailure.Location = new System.Drawing.Point(0, 20);
            this.tabPagePressureMonitoringResetFailure.Name = "tabPagePressureMonitoringResetFailure";
            this.tabPagePressureMonitoringResetFailure.Padding = new System.Windows.Forms.Padding(3);
            this.tabPagePressureMonitoringResetFailure.Size = new System.Drawing.Size(697, 536);
            this.tabPagePressureMonitoringResetFailure.TabIndex = 2;
            this.tabPagePressureMonitoringResetFailure.Text = "失败";
            this.tabPagePressureMonitoringResetFailure.UseVisualStyleBackColor = true;
            // 
            // myTableLayoutPanel116
            // 
            this.myTableLayoutPanel116.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel116.ColumnCount = 1;
            this.myTableLayoutPanel116.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel116.Controls.Add(this.myTableLayoutPanel117, 0, 0);
            this.myTableLayoutPanel116.Controls.Add(this.lblPressureMonitoringResetFailure, 0, 1);
            this.myTableLayoutPanel116.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel116.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel116.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel116.MyShowBorder = true;
            this.myTableLayoutPanel116.Name = "myTableLayoutPanel116";
            this.myTableLayoutPanel116.RoundCornerBottom = true;
            this.myTableLayoutPanel116.RoundCornerTop = true;
            this.myTableLayoutPanel116.RowCount = 2;
            this.myTableLayoutPanel116.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel116.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel116.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel116.Size = new System.Drawing.Size(691, 530);
            this.myTableLayoutPanel116.TabIndex = 8;
            // 
            // myTableLayoutPanel117
            // 
            this.myTableLayoutPanel117.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.myTableLayoutPanel117.ColumnCount = 1;
            this.myTableLayoutPanel117.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.myTableLayoutPanel117.Controls.Add(this.lblPressureMonitoringResetMain3, 0, 0);
            this.myTableLayoutPanel117.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel117.Location = new System.Drawing.Point(0, 0);
            this.myTableLayoutPanel117.Margin = new System.Windows.Forms.Padding(0);
            this.myTableLayoutPanel117.MyShowBorder = false;
            this.myTableLayoutPanel117.Name = "myTableLayoutPanel117";
            this.myTableLayoutPanel117.RoundCornerBottom = false;
            this.myTableLayoutPanel117.RoundCornerTop = true;
            this.myTableLayoutPanel117.RowCount = 1;
            this.myTableLayoutPanel117.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel117.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel117.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel117.Size = new System.Drawing.Size(691, 25);
            this.myTableLayoutPanel117.TabIndex = 1;
            // 
            // lblPressureMonitoringResetMain3
            // 
            this.lblPressureMonitoringResetMain3.AutoSize = true;
            this.lblPressureMonitoringResetMain3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPressureMonitoringResetMain3.ForeColor = System.Drawing.Color.White;
            this.lblPressureMonitoringResetMain3.Location = new System.Drawing.Point(3, 1);
            this.lblPressureMonitoringResetMain3.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.lblPressureMonitoringResetMain3.Name = "lblPressureMonitoringResetMain3";
            this.lblPressureMonitoringResetMain3.Size = new System.Drawing.Size(137, 20);
            this.lblPressureMonitoringResetMain3.TabIndex = 2;
            this.lblPressureMonitoringResetMain3.Text = "胎压监测系统重置";
            this.lblPressureMonitoringResetMain3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPressureMonitoringResetFailure
            // 
            this.lblPressureMonitoringResetFailure.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblPressureMonitoringResetFailure.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPressureMonitoringResetFailure.Location = new System.Drawing.Point(74, 164);
            this.lblPressureMonitoringResetFailure.Name = "lblPressureMonitoringResetFailure";
            this.lblPressureMonitoringResetFailure.Size = new System.Drawing.Size(543, 227);
            this.lblPressureMonitoringResetFailure.TabIndex = 2;
            this.lblPressureMonitoringResetFailure.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            tabPageResetTCULearning.Controls.Add(this.myTableLayoutPanel126);
            tabPageResetTCULearning.Location = new System.Drawing.Point(0, 19);
            tabPageResetTCULearning.Name = "tabPageResetTCULearning";
            tabPageResetTCULearning.Padding = new System.Windows.Forms.Padding(3);
            tabPageResetTCULearning.Size = new System.Drawing.Size(703, 626);
            tabPageResetTCULearning.TabIndex = 13;
            tabPageResetTCULearning.Text = "自动变速器控制单元自适应学习值重置";
            tabPageResetTCULearning.UseVisualStyleBackColor = true;
            // 
            // myTableLayoutPanel126
            // 
            this.myTableLayoutPanel126.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel126.ColumnCount = 1;
            this.myTableLayoutPanel126.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel126.Controls.Add(this.myTableLayoutPanel127, 0, 1);
            this.myTableLayoutPanel126.Controls.Add(this.myTCResetTCULearning, 0, 0);
            this.myTableLayoutPanel126.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel126.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel126.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel126.MyShowBorder = false;
            this.myTableLayoutPanel126.Name = "myTableLayoutPanel126";
            this.myTableLayoutPanel126.RoundCornerBottom = true;
            this.myTableLayoutPanel126.RoundCornerTop = true;
            this.myTableLayoutPanel126.RowCount = 2;
            this.myTableLayoutPanel126.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel126.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 64F));
            this.myTableLayoutPanel126.Size = new System.Drawing.Size(697, 620);
            this.myTableLayoutPanel126.TabIndex = 4;
            // 
            // myTableLayoutPanel127
            // 
            this.myTableLayoutPanel127.BackColor = System.Drawing.SystemColors.Control;
            this.myTableLayoutPanel127.ColumnCount = 2;
            this.myTableLayoutPanel127.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel127.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel127.Controls.Add(this.vdsBtnResetTCULearningNext, 1, 0);
            this.myTableLayoutPanel127.Controls.Add(this.vdsBtnResetTCULearningExit, 0, 0);
            this.myTableLayoutPanel127.Dock = System.Windows.Forms.DockStyle.Fill;

            this.myTableLayoutPanel127.Location = new System.Drawing.Point(8, 564);
            this.myTableLayoutPanel127.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel127.MyShowBorder = false;
            this.myTableLayoutPanel127.Name = "myTableLayoutPanel127";
            this.myTableLayoutPanel127.RoundCornerBottom = true;
            this.myTableLayoutPanel127.RoundCornerTop = true;
            this.myTableLayoutPanel127.RowCount = 1;
            this.myTableLayoutPanel127.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel127.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            this.myTableLayoutPanel127.Size = new System.Drawing.Size(681, 48);
            this.myTableLayoutPanel127.TabIndex = 4;


            // 
            // vdsBtnResetTCULearningNext
            // 
            this.vdsBtnResetTCULearningNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vdsBtnResetTCULearningNext.FlatAppearance.BorderSize = 0;
            this.vdsBtnResetTCULearningNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.vdsBtnResetTCULearningNext.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.vdsBtnResetTCULearningNext.ForeColor = System.Drawing.SystemColors.Window;
            this.vdsBtnResetTCULearningNext.ImageIndex = 0;
            this.vdsBtnResetTCULearningNext.ImageList = this.imageListButton;
            this.vdsBtnResetTCULearningNext.Location = new System.Drawing.Point(554, 10);
            this.vdsBtnResetTCULearningNext.Name = "vdsBtnResetTCULearningNext";
            this.vdsBtnResetTCULearningNext.Size = new System.Drawing.Size(124, 35);
            this.vdsBtnResetTCULearningNext.TabIndex = 4;
            this.vdsBtnResetTCULearningNext.Text = "下一步";
            this.vdsBtnResetTCULearningNext.UseVisualStyleBackColor = true;
            this.vdsBtnResetTCULearningNext.Click += new System.EventHandler(this.vdsBtnResetTCULearningNext_Click);
            // 
            // vdsBtnResetTCULearningExit
            // 
            this.vdsBtnResetTCULearningExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vdsBtnResetTCULearningExit.FlatAppearance.BorderSize = 0;
            this.vdsBtnResetTCULearningExit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.vdsBtnResetTCULearningExit.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.vdsBtnResetTCULearningExit.ForeColor = System.Drawing.SystemColors.Window;
            this.vdsBtnResetTCULearningExit.ImageIndex = 0;
            this.vdsBtnResetTCULearningExit.ImageList = this.imageListButton;
            this.vdsBtnResetTCULearningExit.Location = new System.Drawing.Point(3, 10);
            this.vdsBtnResetTCULearningExit.Name = "vdsBtnResetTCULearningExit";
            this.vdsBtnResetTCULearningExit.Size = new System.Drawing.Size(124, 35);
            this.vdsBtnResetTCULearningExit.TabIndex = 5;
            this.vdsBtnResetTCULearningExit.Text = "退出";
            this.vdsBtnResetTCULearningExit.UseVisualStyleBackColor = true;
            this.vdsBtnResetTCULearningExit.Click += new System.EventHandler(this.vdsBtnResetTCULearningExit_Click);

            this.myTCResetTCULearning.Controls.Add(this.tabPageResetTCULearningStart);
            this.myTCResetTCULearning.Controls.Add(this.tabPageResetTCULearningSuccess);
            this.myTCResetTCULearning.Controls.Add(this.tabPageResetTCULearningFailure);
            this.myTCResetTCULearning.DisplayAdjust = new System.Windows.Forms.Padding(-4, -5, 4, 4);
            this.myTCResetTCULearning.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTCResetTCULearning.ItemSize = new System.Drawing.Size(20, 21);
            this.myTCResetTCULearning.Location = new System.Drawing.Point(0, 0);
            this.myTCResetTCULearning.Margin = new System.Windows.Forms.Padding(0);
            this.myTCResetTCULearning.Name = "myTCResetTCULearning";
            this.myTCResetTCULearning.SelectedIndex = 0;
            this.myTCResetTCULearning.Size = new System.Drawing.Size(697, 556);
            this.myTCResetTCULearning.TabIndex = 3;

            // 
            // tabPageResetTCULearningStart
            // 
            this.tabPageResetTCULearningStart.BackColor = System.Drawing.Color.Transparent;
            this.tabPageResetTCULearningStart.Controls.Add(this.myTableLayoutPanel120);
            this.tabPageResetTCULearningStart.Location = new System.Drawing.Point(0, 20);
            this.tabPageResetTCULearningStart.Name = "tabPageResetTCULearningStart";
            this.tabPageResetTCULearningStart.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageResetTCULearningStart.Size = new System.Drawing.Size(697, 536);
            this.tabPageResetTCULearningStart.TabIndex = 0;
            this.tabPageResetTCULearningStart.Text = "开始";
            this.tabPageResetTCULearningStart.UseVisualStyleBackColor = true;
            // 
            // myTableLayoutPanel120
            // 
            this.myTableLayoutPanel120.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel120.ColumnCount = 1;
            this.myTableLayoutPanel120.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel120.Controls.Add(this.myTableLayoutPanel121, 0, 0);
            this.myTableLayoutPanel120.Controls.Add(this.lblResetTCULearningMsgStart, 0, 1);
            this.myTableLayoutPanel120.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel120.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel120.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel120.MyShowBorder = true;
            this.myTableLayoutPanel120.Name = "myTableLayoutPanel120";
            this.myTableLayoutPanel120.RoundCornerBottom = true;
            this.myTableLayoutPanel120.RoundCornerTop = true;
            this.myTableLayoutPanel120.RowCount = 2;
            this.myTableLayoutPanel120.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            this.myTableLayoutPanel120.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel120.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel120.Size = new System.Drawing.Size(691, 530);
            this.myTableLayoutPanel120.TabIndex = 9;
            // 
            // myTableLayoutPanel121
            // 
            this.myTableLayoutPanel121.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.myTableLayoutPanel121.ColumnCount = 1;
            this.myTableLayoutPanel121.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.myTableLayoutPanel121.Controls.Add(this.lblResetTCULearningMain1, 0, 0);
            this.myTableLayoutPanel121.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel121.Location = new System.Drawing.Point(0, 0);
            this.myTableLayoutPanel121.Margin = new System.Windows.Forms.Padding(0);
            this.myTableLayoutPanel121.MyShowBorder = false;
            this.myTableLayoutPanel121.Name = "myTableLayoutPanel121";
            this.myTableLayoutPanel121.RoundCornerBottom = false;
            this.myTableLayoutPanel121.RoundCornerTop = true;
            this.myTableLayoutPanel121.RowCount = 1;
            this.myTableLayoutPanel121.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel121.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            this.myTableLayoutPanel121.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            this.myTableLayoutPanel121.Size = new System.Drawing.Size(691, 21);
            this.myTableLayoutPanel121.TabIndex = 1;
            // 
            // lblResetTCULearningMain1
            // 
            this.lblResetTCULearningMain1.AutoSize = true;
            this.lblResetTCULearningMain1.BackColor = System.Drawing.Color.Transparent;
            this.lblResetTCULearningMain1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblResetTCULearningMain1.ForeColor = System.Drawing.Color.White;
            this.lblResetTCULearningMain1.Location = new System.Drawing.Point(3, 1);
            this.lblResetTCULearningMain1.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.lblResetTCULearningMain1.Name = "lblResetTCULearningMain1";
            this.lblResetTCULearningMain1.Size = new System.Drawing.Size(281, 20);
            this.lblResetTCULearningMain1.TabIndex = 2;
            this.lblResetTCULearningMain1.Text = "自动变速器控制单元自适应学习值重置";
            this.lblResetTCULearningMain1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblResetTCULearningMsgStart
            // 
            this.lblResetTCULearningMsgStart.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblResetTCULearningMsgStart.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblResetTCULearningMsgStart.Location = new System.Drawing.Point(74, 162);
            this.lblResetTCULearningMsgStart.Name = "lblResetTCULearningMsgStart";
            this.lblResetTCULearningMsgStart.Size = new System.Drawing.Size(543, 227);
            this.lblResetTCULearningMsgStart.TabIndex = 2;
            this.lblResetTCULearningMsgStart.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tabPageResetTCULearningSuccess
            // 
            this.tabPageResetTCULearningSuccess.BackColor = System.Drawing.Color.Transparent;
            this.tabPageResetTCULearningSuccess.Controls.Add(this.myTableLayoutPanel122);
            this.tabPageResetTCULearningSuccess.Location = new System.Drawing.Point(0, 20);
            this.tabPageResetTCULearningSuccess.Name = "tabPageResetTCULearningSuccess";
            this.tabPageResetTCULearningSuccess.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageResetTCULearningSuccess.Size = new System.Drawing.Size(697, 536);
            this.tabPageResetTCULearningSuccess.TabIndex = 1;
            this.tabPageResetTCULearningSuccess.Text = "成功";
            this.tabPageResetTCULearningSuccess.UseVisualStyleBackColor = true;
            // 
            // myTableLayoutPanel122
            // 
            this.myTableLayoutPanel122.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel122.ColumnCount = 1;
            this.myTableLayoutPanel122.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel122.Controls.Add(this.myTableLayoutPanel123, 0, 0);
            this.myTableLayoutPanel122.Controls.Add(this.lblResetTCULearningMsgSuccess, 0, 1);
            this.myTableLayoutPanel122.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel122.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel122.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel122.MyShowBorder = true;
            this.myTableLayoutPanel122.Name = "myTableLayoutPanel122";
            this.myTableLayoutPanel122.RoundCornerBottom = true;
            this.myTableLayoutPanel122.RoundCornerTop = true;
            this.myTableLayoutPanel122.RowCount = 2;
            this.myTableLayoutPanel122.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel122.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel122.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel122.Size = new System.Drawing.Size(691, 530);
            this.myTableLayoutPanel122.TabIndex = 9;
            // 
            // myTableLayoutPanel123
            // 
            this.myTableLayoutPanel123.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.myTableLayoutPanel123.ColumnCount = 1;
            this.myTableLayoutPanel123.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.myTableLayoutPanel123.Controls.Add(this.lblResetTCULearningMain2, 0, 0);
            this.myTableLayoutPanel123.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel123.Location = new System.Drawing.Point(0, 0);
            this.myTableLayoutPanel123.Margin = new System.Windows.Forms.Padding(0);
            this.myTableLayoutPanel123.MyShowBorder = false;
            this.myTableLayoutPanel123.Name = "myTableLayoutPanel123";
            this.myTableLayoutPanel123.RoundCornerBottom = false;
            this.myTableLayoutPanel123.RoundCornerTop = true;
            this.myTableLayoutPanel123.RowCount = 1;
            this.myTableLayoutPanel123.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel123.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel123.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel123.Size = new System.Drawing.Size(691, 25);
            this.myTableLayoutPanel123.TabIndex = 1;
            // 
            // lblResetTCULearningMain2
            // 
            this.lblResetTCULearningMain2.AutoSize = true;
            this.lblResetTCULearningMain2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblResetTCULearningMain2.ForeColor = System.Drawing.Color.White;
            this.lblResetTCULearningMain2.Location = new System.Drawing.Point(3, 1);
            this.lblResetTCULearningMain2.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.lblResetTCULearningMain2.Name = "lblResetTCULearningMain2";
            this.lblResetTCULearningMain2.Size = new System.Drawing.Size(281, 20);
            this.lblResetTCULearningMain2.TabIndex = 2;
            this.lblResetTCULearningMain2.Text = "自动变速器控制单元自适应学习值重置";
            this.lblResetTCULearningMain2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblResetTCULearningMsgSuccess
            // 
            this.lblResetTCULearningMsgSuccess.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.lblResetTCULearningMsgSuccess.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblResetTCULearningMsgSuccess.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblResetTCULearningMsgSuccess.Location = new System.Drawing.Point(74, 164);
            this.lblResetTCULearningMsgSuccess.Name = "lblResetTCULearningMsgSuccess";
            this.lblResetTCULearningMsgSuccess.Size = new System.Drawing.Size(543, 227);
            this.lblResetTCULearningMsgSuccess.TabIndex = 2;
            this.lblResetTCULearningMsgSuccess.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tabPageResetTCULearningFailure
            // 
            this.tabPageResetTCULearningFailure.BackColor = System.Drawing.Color.Transparent;
            this.tabPageResetTCULearningFailure.Controls.Add(this.myTableLayoutPanel124);
            this.tabPageResetTCULearningFailure.Location = new System.Drawing.Point(0, 20);
            this.tabPageResetTCULearningFailure.Name = "tabPageResetTCULearningFailure";
            this.tabPageResetTCULearningFailure.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageResetTCULearningFailure.Size = new System.Drawing.Size(697, 536);
            this.tabPageResetTCULearningFailure.TabIndex = 2;
            this.tabPageResetTCULearningFailure.Text = "失败";
            this.tabPageResetTCULearningFailure.UseVisualStyleBackColor = true;
            // 
            // myTableLayoutPanel124
            // 
            this.myTableLayoutPanel124.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel124.ColumnCount = 1;
            this.myTableLayoutPanel124.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel124.Controls.Add(this.myTableLayoutPanel125, 0, 0);
            this.myTableLayoutPanel124.Controls.Add(this.lblResetTCULearningMsgFailure, 0, 1);
            this.myTableLayoutPanel124.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel124.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel124.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel124.MyShowBorder = true;
            this.myTableLayoutPanel124.Name = "myTableLayoutPanel124";
            this.myTableLayoutPanel124.RoundCornerBottom = true;
            this.myTableLayoutPanel124.RoundCornerTop = true;
            this.myTableLayoutPanel124.RowCount = 2;
            this.myTableLayoutPanel124.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel124.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel124.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel124.Size = new System.Drawing.Size(691, 530);
            this.myTableLayoutPanel124.TabIndex = 8;
            // 
            // myTableLayoutPanel125
            // 
            this.myTableLayoutPanel125.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.myTableLayoutPanel125.ColumnCount = 1;
            this.myTableLayoutPanel125.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.myTableLayoutPanel125.Controls.Add(this.lblResetTCULearningMain3, 0, 0);
            this.myTableLayoutPanel125.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel125.Location = new System.Drawing.Point(0, 0);
            this.myTableLayoutPanel125.Margin = new System.Windows.Forms.Padding(0);
            this.myTableLayoutPanel125.MyShowBorder = false;
            this.myTableLayoutPanel125.Name = "myTableLayoutPanel125";
            this.myTableLayoutPanel125.RoundCornerBottom = false;
            this.myTableLayoutPanel125.RoundCornerTop = true;
            this.myTableLayoutPanel125.RowCount = 1;
            this.myTableLayoutPanel125.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel125.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel125.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel125.Size = new System.Drawing.Size(691, 25);
            this.myTableLayoutPanel125.TabIndex = 1;
            // 
            // lblResetTCULearningMain3
            // 
            this.lblResetTCULearningMain3.AutoSize = true;
            this.lblResetTCULearningMain3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblResetTCULearningMain3.ForeColor = System.Drawing.Color.White;
            this.lblResetTCULearningMain3.Location = new System.Drawing.Point(3, 1);
            this.lblResetTCULearningMain3.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.lblResetTCULearningMain3.Name = "lblResetTCULearningMain3";
            this.lblResetTCULearningMain3.Size = new System.Drawing.Size(281, 20);
            this.lblResetTCULearningMain3.TabIndex = 2;
            this.lblResetTCULearningMain3.Text = "自动变速器控制单元自适应学习值重置";
            this.lblResetTCULearningMain3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblResetTCULearningMsgFailure
            // 
            this.lblResetTCULearningMsgFailure.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblResetTCULearningMsgFailure.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblResetTCULearningMsgFailure.Location = new System.Drawing.Point(74, 164);
            this.lblResetTCULearningMsgFailure.Name = "lblResetTCULearningMsgFailure";
            this.lblResetTCULearningMsgFailure.Size = new System.Drawing.Size(543, 227);
            this.lblResetTCULearningMsgFailure.TabIndex = 2;
            this.lblResetTCULearningMsgFailure.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            

            tabPagebtnBatteryID.Controls.Add(this.myTableLayoutPanel134);
            tabPagebtnBatteryID.Location = new System.Drawing.Point(0, 19);
            tabPagebtnBatteryID.Name = "tabPagebtnBatteryID";
            tabPagebtnBatteryID.Padding = new System.Windows.Forms.Padding(3);
            tabPagebtnBatteryID.Size = new System.Drawing.Size(703, 626);
            tabPagebtnBatteryID.TabIndex = 14;
            tabPagebtnBatteryID.Text = "电池ID写入";
            tabPagebtnBatteryID.UseVisualStyleBackColor = true;
            // 
            // myTableLayoutPanel134
            // 
            this.myTableLayoutPanel134.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel134.ColumnCount = 1;
            this.myTableLayoutPanel134.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel134.Controls.Add(this.myTableLayoutPanel135, 0, 1);
            this.myTableLayoutPanel134.Controls.Add(this.myTCBatteryID, 0, 0);
            this.myTableLayoutPanel134.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel134.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel134.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel134.MyShowBorder = false;
            this.myTableLayoutPanel134.Name = "myTableLayoutPanel134";
            this.myTableLayoutPanel134.RoundCornerBottom = true;
            this.myTableLayoutPanel134.RoundCornerTop = true;
            this.myTableLayoutPanel134.RowCount = 2;
            this.myTableLayoutPanel134.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel134.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 64F));
            this.myTableLayoutPanel134.Size = new System.Drawing.Size(697, 620);
            this.myTableLayoutPanel134.TabIndex = 4;
            // 
            // myTableLayoutPanel135
            // 
            this.myTableLayoutPanel135.BackColor = System.Drawing.SystemColors.Control;
            this.myTableLayoutPanel135.ColumnCount = 2;
            this.myTableLayoutPanel135.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel135.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel135.Controls.Add(this.vdsBtnBatteryIDNext, 1, 0);
            this.myTableLayoutPanel135.Controls.Add(this.vdsBtnBatteryIDExit, 0, 0);
            this.myTableLayoutPanel135.Dock = System.Windows.Forms.DockStyle.Fill;

            this.myTableLayoutPanel135.Location = new System.Drawing.Point(8, 564);
            this.myTableLayoutPanel135.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel135.MyShowBorder = false;
            this.myTableLayoutPanel135.Name = "myTableLayoutPanel135";
            this.myTableLayoutPanel135.RoundCornerBottom = true;
            this.myTableLayoutPanel135.RoundCornerTop = true;
            this.myTableLayoutPanel135.RowCount = 1;
            this.myTableLayoutPanel135.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel135.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            this.myTableLayoutPanel135.Size = new System.Drawing.Size(681, 48);
            this.myTableLayoutPanel135.TabIndex = 4;


            // 
            // vdsBtnBatteryIDNext
            // 
            this.vdsBtnBatteryIDNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vdsBtnBatteryIDNext.FlatAppearance.BorderSize = 0;
            this.vdsBtnBatteryIDNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.vdsBtnBatteryIDNext.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.vdsBtnBatteryIDNext.ForeColor = System.Drawing.SystemColors.Window;
            this.vdsBtnBatteryIDNext.ImageIndex = 0;
            this.vdsBtnBatteryIDNext.ImageList = this.imageListButton;
            this.vdsBtnBatteryIDNext.Location = new System.Drawing.Point(554, 10);
            this.vdsBtnBatteryIDNext.Name = "vdsBtnBatteryIDNext";
            this.vdsBtnBatteryIDNext.Size = new System.Drawing.Size(124, 35);
            this.vdsBtnBatteryIDNext.TabIndex = 4;
            this.vdsBtnBatteryIDNext.Text = "下一步";
            this.vdsBtnBatteryIDNext.UseVisualStyleBackColor = true;
            this.vdsBtnBatteryIDNext.Click += new System.EventHandler(this.vdsBtnBatteryIDNext_Click);
            // 
            // vdsBtnBatteryIDExit
            // 
            this.vdsBtnBatteryIDExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vdsBtnBatteryIDExit.FlatAppearance.BorderSize = 0;
            this.vdsBtnBatteryIDExit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.vdsBtnBatteryIDExit.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.vdsBtnBatteryIDExit.ForeColor = System.Drawing.SystemColors.Window;
            this.vdsBtnBatteryIDExit.ImageIndex = 0;
            this.vdsBtnBatteryIDExit.ImageList = this.imageListButton;
            this.vdsBtnBatteryIDExit.Location = new System.Drawing.Point(3, 10);
            this.vdsBtnBatteryIDExit.Name = "vdsBtnBatteryIDExit";
            this.vdsBtnBatteryIDExit.Size = new System.Drawing.Size(124, 35);
            this.vdsBtnBatteryIDExit.TabIndex = 5;
            this.vdsBtnBatteryIDExit.Text = "退出";
            this.vdsBtnBatteryIDExit.UseVisualStyleBackColor = true;
            this.vdsBtnBatteryIDExit.Click += new System.EventHandler(this.vdsBtnBatteryIDExit_Click);

            this.myTCBatteryID.Controls.Add(this.tabPageBatteryIDStart);
            this.myTCBatteryID.Controls.Add(this.tabPageBatteryIDSuccess);
            this.myTCBatteryID.Controls.Add(this.tabPageBatteryIDFailure);
            this.myTCBatteryID.DisplayAdjust = new System.Windows.Forms.Padding(-4, -5, 4, 4);
            this.myTCBatteryID.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTCBatteryID.ItemSize = new System.Drawing.Size(20, 21);
            this.myTCBatteryID.Location = new System.Drawing.Point(0, 0);
            this.myTCBatteryID.Margin = new System.Windows.Forms.Padding(0);
            this.myTCBatteryID.Name = "myTCBatteryID";
            this.myTCBatteryID.SelectedIndex = 0;
            this.myTCBatteryID.Size = new System.Drawing.Size(697, 556);
            this.myTCBatteryID.TabIndex = 3;
            // 
            // tabPageBatteryIDStart
            // 
            this.tabPageBatteryIDStart.BackColor = System.Drawing.Color.Transparent;
            this.tabPageBatteryIDStart.Controls.Add(this.myTableLayoutPanel128);
            this.tabPageBatteryIDStart.Location = new System.Drawing.Point(0, 20);
            this.tabPageBatteryIDStart.Name = "tabPageBatteryIDStart";
            this.tabPageBatteryIDStart.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageBatteryIDStart.Size = new System.Drawing.Size(697, 536);
            this.tabPageBatteryIDStart.TabIndex = 0;
            this.tabPageBatteryIDStart.Text = "开始";
            // 
            // myTableLayoutPanel128
            // 
            this.myTableLayoutPanel128.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel128.ColumnCount = 1;
            this.myTableLayoutPanel128.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel128.Controls.Add(this.myTableLayoutPanel129, 0, 0);
            this.myTableLayoutPanel128.Controls.Add(this.lblBatteryIDMsgStart, 0, 1);
            this.myTableLayoutPanel128.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel128.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel128.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel128.MyShowBorder = true;
            this.myTableLayoutPanel128.Name = "myTableLayoutPanel128";
            this.myTableLayoutPanel128.RoundCornerBottom = true;
            this.myTableLayoutPanel128.RoundCornerTop = true;
            this.myTableLayoutPanel128.RowCount = 2;
            this.myTableLayoutPanel128.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            this.myTableLayoutPanel128.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel128.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel128.Size = new System.Drawing.Size(691, 530);
            this.myTableLayoutPanel128.TabIndex = 9;
            // 
            // myTableLayoutPanel129
            // 
            this.myTableLayoutPanel129.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.myTableLayoutPanel129.ColumnCount = 1;
            this.myTableLayoutPanel129.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.myTableLayoutPanel129.Controls.Add(this.lblBatteryIDMain1, 0, 0);
            this.myTableLayoutPanel129.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel129.Location = new System.Drawing.Point(0, 0);
            this.myTableLayoutPanel129.Margin = new System.Windows.Forms.Padding(0);
            this.myTableLayoutPanel129.MyShowBorder = false;
            this.myTableLayoutPanel129.Name = "myTableLayoutPanel129";
            this.myTableLayoutPanel129.RoundCornerBottom = false;
            this.myTableLayoutPanel129.RoundCornerTop = true;
            this.myTableLayoutPanel129.RowCount = 1;
            this.myTableLayoutPanel129.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel129.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            this.myTableLayoutPanel129.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            this.myTableLayoutPanel129.Size = new System.Drawing.Size(691, 21);
            this.myTableLayoutPanel129.TabIndex = 1;
            // 
            // lblBatteryIDMain1
            // 
            this.lblBatteryIDMain1.AutoSize = true;
            this.lblBatteryIDMain1.BackColor = System.Drawing.Color.Transparent;
            this.lblBatteryIDMain1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblBatteryIDMain1.ForeColor = System.Drawing.Color.White;
            this.lblBatteryIDMain1.Location = new System.Drawing.Point(3, 1);
            this.lblBatteryIDMain1.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.lblBatteryIDMain1.Name = "lblBatteryIDMain1";
            this.lblBatteryIDMain1.Size = new System.Drawing.Size(90, 20);
            this.lblBatteryIDMain1.TabIndex = 2;
            this.lblBatteryIDMain1.Text = "电池ID写入";
            this.lblBatteryIDMain1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblBatteryIDMsgStart
            // 
            this.lblBatteryIDMsgStart.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblBatteryIDMsgStart.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblBatteryIDMsgStart.Location = new System.Drawing.Point(74, 162);
            this.lblBatteryIDMsgStart.Name = "lblBatteryIDMsgStart";
            this.lblBatteryIDMsgStart.Size = new System.Drawing.Size(543, 227);
            this.lblBatteryIDMsgStart.TabIndex = 2;
            this.lblBatteryIDMsgStart.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tabPageBatteryIDSuccess
            // 
            this.tabPageBatteryIDSuccess.BackColor = System.Drawing.Color.Transparent;
            this.tabPageBatteryIDSuccess.Controls.Add(this.myTableLayoutPanel130);
            this.tabPageBatteryIDSuccess.Location = new System.Drawing.Point(0, 20);
            this.tabPageBatteryIDSuccess.Name = "tabPageBatteryIDSuccess";
            this.tabPageBatteryIDSuccess.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageBatteryIDSuccess.Size = new System.Drawing.Size(697, 536);
            this.tabPageBatteryIDSuccess.TabIndex = 1;
            this.tabPageBatteryIDSuccess.Text = "成功";
            this.tabPageBatteryIDSuccess.UseVisualStyleBackColor = true;
            // 
            // myTableLayoutPanel130
            // 
            this.myTableLayoutPanel130.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel130.ColumnCount = 1;
            this.myTableLayoutPanel130.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel130.Controls.Add(this.myTableLayoutPanel131, 0, 0);
            this.myTableLayoutPanel130.Controls.Add(this.lblBatteryIDMsgSuccess, 0, 1);
            this.myTableLayoutPanel130.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel130.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel130.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel130.MyShowBorder = true;
            this.myTableLayoutPanel130.Name = "myTableLayoutPanel130";
            this.myTableLayoutPanel130.RoundCornerBottom = true;
            this.myTableLayoutPanel130.RoundCornerTop = true;
            this.myTableLayoutPanel130.RowCount = 2;
            this.myTableLayoutPanel130.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel130.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel130.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel130.Size = new System.Drawing.Size(691, 530);
            this.myTableLayoutPanel130.TabIndex = 9;
            // 
            // myTableLayoutPanel131
            // 
            this.myTableLayoutPanel131.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.myTableLayoutPanel131.ColumnCount = 1;
            this.myTableLayoutPanel131.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.myTableLayoutPanel131.Controls.Add(this.lblBatteryIDMain2, 0, 0);
            this.myTableLayoutPanel131.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel131.Location = new System.Drawing.Point(0, 0);
            this.myTableLayoutPanel131.Margin = new System.Windows.Forms.Padding(0);
            this.myTableLayoutPanel131.MyShowBorder = false;
            this.myTableLayoutPanel131.Name = "myTableLayoutPanel131";
            this.myTableLayoutPanel131.RoundCornerBottom = false;
            this.myTableLayoutPanel131.RoundCornerTop = true;
            this.myTableLayoutPanel131.RowCount = 1;
            this.myTableLayoutPanel131.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel131.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel131.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel131.Size = new System.Drawing.Size(691, 25);
        }
    }
}
