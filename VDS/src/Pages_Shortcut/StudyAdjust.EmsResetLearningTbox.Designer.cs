namespace VDS.Pages_Shortcut {
    partial class StudyAdjust {
        
        #region 组件设计器生成的代码
        
        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponentPart12() {
            this.myTableLayoutPanel131.TabIndex = 1;
            // 
            // lblBatteryIDMain2
            // 
            this.lblBatteryIDMain2.AutoSize = true;
            this.lblBatteryIDMain2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblBatteryIDMain2.ForeColor = System.Drawing.Color.White;
            this.lblBatteryIDMain2.Location = new System.Drawing.Point(3, 1);
            this.lblBatteryIDMain2.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.lblBatteryIDMain2.Name = "lblBatteryIDMain2";
            this.lblBatteryIDMain2.Size = new System.Drawing.Size(90, 20);
            this.lblBatteryIDMain2.TabIndex = 2;
            this.lblBatteryIDMain2.Text = "电池ID写入";
            this.lblBatteryIDMain2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblBatteryIDMsgSuccess
            // 
            this.lblBatteryIDMsgSuccess.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.lblBatteryIDMsgSuccess.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblBatteryIDMsgSuccess.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblBatteryIDMsgSuccess.Location = new System.Drawing.Point(74, 164);
            this.lblBatteryIDMsgSuccess.Name = "lblBatteryIDMsgSuccess";
            this.lblBatteryIDMsgSuccess.Size = new System.Drawing.Size(543, 227);
            this.lblBatteryIDMsgSuccess.TabIndex = 2;
            this.lblBatteryIDMsgSuccess.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tabPageBatteryIDFailure
            // 
            this.tabPageBatteryIDFailure.BackColor = System.Drawing.Color.Transparent;
            this.tabPageBatteryIDFailure.Controls.Add(this.myTableLayoutPanel132);
            this.tabPageBatteryIDFailure.Location = new System.Drawing.Point(0, 20);
            this.tabPageBatteryIDFailure.Name = "tabPageBatteryIDFailure";
            this.tabPageBatteryIDFailure.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageBatteryIDFailure.Size = new System.Drawing.Size(697, 536);
            this.tabPageBatteryIDFailure.TabIndex = 2;
            this.tabPageBatteryIDFailure.Text = "失败";
            this.tabPageBatteryIDFailure.UseVisualStyleBackColor = true;
            // 
            // myTableLayoutPanel132
            // 
            this.myTableLayoutPanel132.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel132.ColumnCount = 1;
            this.myTableLayoutPanel132.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel132.Controls.Add(this.myTableLayoutPanel133, 0, 0);
            this.myTableLayoutPanel132.Controls.Add(this.lblBatteryIDMsgFailure, 0, 1);
            this.myTableLayoutPanel132.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel132.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel132.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel132.MyShowBorder = true;
            this.myTableLayoutPanel132.Name = "myTableLayoutPanel132";
            this.myTableLayoutPanel132.RoundCornerBottom = true;
            this.myTableLayoutPanel132.RoundCornerTop = true;
            this.myTableLayoutPanel132.RowCount = 2;
            this.myTableLayoutPanel132.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel132.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel132.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel132.Size = new System.Drawing.Size(691, 530);
            this.myTableLayoutPanel132.TabIndex = 8;
            // 
            // myTableLayoutPanel133
            // 
            this.myTableLayoutPanel133.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.myTableLayoutPanel133.ColumnCount = 1;
            this.myTableLayoutPanel133.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.myTableLayoutPanel133.Controls.Add(this.lblBatteryIDMain3, 0, 0);
            this.myTableLayoutPanel133.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel133.Location = new System.Drawing.Point(0, 0);
            this.myTableLayoutPanel133.Margin = new System.Windows.Forms.Padding(0);
            this.myTableLayoutPanel133.MyShowBorder = false;
            this.myTableLayoutPanel133.Name = "myTableLayoutPanel133";
            this.myTableLayoutPanel133.RoundCornerBottom = false;
            this.myTableLayoutPanel133.RoundCornerTop = true;
            this.myTableLayoutPanel133.RowCount = 1;
            this.myTableLayoutPanel133.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel133.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel133.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel133.Size = new System.Drawing.Size(691, 25);
            this.myTableLayoutPanel133.TabIndex = 1;
            // 
            // lblBatteryIDMain3
            // 
            this.lblBatteryIDMain3.AutoSize = true;
            this.lblBatteryIDMain3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblBatteryIDMain3.ForeColor = System.Drawing.Color.White;
            this.lblBatteryIDMain3.Location = new System.Drawing.Point(3, 1);
            this.lblBatteryIDMain3.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.lblBatteryIDMain3.Name = "lblBatteryIDMain3";
            this.lblBatteryIDMain3.Size = new System.Drawing.Size(90, 20);
            this.lblBatteryIDMain3.TabIndex = 2;
            this.lblBatteryIDMain3.Text = "电池ID写入";
            this.lblBatteryIDMain3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblBatteryIDMsgFailure
            // 
            this.lblBatteryIDMsgFailure.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblBatteryIDMsgFailure.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblBatteryIDMsgFailure.Location = new System.Drawing.Point(74, 164);
            this.lblBatteryIDMsgFailure.Name = "lblBatteryIDMsgFailure";
            this.lblBatteryIDMsgFailure.Size = new System.Drawing.Size(543, 227);
            this.lblBatteryIDMsgFailure.TabIndex = 2;
            this.lblBatteryIDMsgFailure.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tabPageEMSResetLearning
            // 
            this.tabPageEMSResetLearning.Controls.Add(this.myTableLayoutPanel176);
            this.tabPageEMSResetLearning.Location = new System.Drawing.Point(0, 19);
            this.tabPageEMSResetLearning.Name = "tabPageEMSResetLearning";
            this.tabPageEMSResetLearning.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageEMSResetLearning.Size = new System.Drawing.Size(703, 626);
            this.tabPageEMSResetLearning.TabIndex = 15;
            this.tabPageEMSResetLearning.Text = "发动机控制模块自适应学习值重置";
            this.tabPageEMSResetLearning.UseVisualStyleBackColor = true;
            // 
            // myTableLayoutPanel176
            // 
            this.myTableLayoutPanel176.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel176.ColumnCount = 1;
            this.myTableLayoutPanel176.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel176.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel176.Controls.Add(this.myTCEMSResetLearning, 0, 0);
            this.myTableLayoutPanel176.Controls.Add(this.myTableLayoutPanel177, 0, 1);
            this.myTableLayoutPanel176.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel176.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel176.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.myTableLayoutPanel176.MyShowBorder = true;
            this.myTableLayoutPanel176.Name = "myTableLayoutPanel176";
            this.myTableLayoutPanel176.RoundCornerBottom = true;
            this.myTableLayoutPanel176.RoundCornerTop = true;
            this.myTableLayoutPanel176.RowCount = 2;
            this.myTableLayoutPanel176.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel176.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 64F));
            this.myTableLayoutPanel176.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 18F));
            this.myTableLayoutPanel176.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 18F));
            this.myTableLayoutPanel176.Size = new System.Drawing.Size(697, 620);
            this.myTableLayoutPanel176.TabIndex = 0;
            // 
            // myTCEMSResetLearning
            // 
            this.myTCEMSResetLearning.Controls.Add(this.tabPageEMSResetLearningStart);
            this.myTCEMSResetLearning.Controls.Add(this.tabPageEMSResetLearningSuccess);
            this.myTCEMSResetLearning.Controls.Add(this.tabPageEMSResetLearningFailure);
            this.myTCEMSResetLearning.DisplayAdjust = new System.Windows.Forms.Padding(-4, -5, 4, 4);
            this.myTCEMSResetLearning.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTCEMSResetLearning.ItemSize = new System.Drawing.Size(20, 21);
            this.myTCEMSResetLearning.Location = new System.Drawing.Point(0, 0);
            this.myTCEMSResetLearning.Margin = new System.Windows.Forms.Padding(0);
            this.myTCEMSResetLearning.Name = "myTCEMSResetLearning";
            this.myTCEMSResetLearning.SelectedIndex = 0;
            this.myTCEMSResetLearning.Size = new System.Drawing.Size(697, 556);
            this.myTCEMSResetLearning.TabIndex = 3;
            // 
            // tabPageEMSResetLearningStart
            // 
            this.tabPageEMSResetLearningStart.BackColor = System.Drawing.Color.Transparent;
            this.tabPageEMSResetLearningStart.Controls.Add(this.myTableLayoutPanel170);
            this.tabPageEMSResetLearningStart.Location = new System.Drawing.Point(0, 20);
            this.tabPageEMSResetLearningStart.Name = "tabPageEMSResetLearningStart";
            this.tabPageEMSResetLearningStart.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageEMSResetLearningStart.Size = new System.Drawing.Size(697, 536);
            this.tabPageEMSResetLearningStart.TabIndex = 0;
            this.tabPageEMSResetLearningStart.Text = "开始";
            this.tabPageEMSResetLearningStart.UseVisualStyleBackColor = true;
            // 
            // myTableLayoutPanel170
            // 
            this.myTableLayoutPanel170.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel170.ColumnCount = 1;
            this.myTableLayoutPanel170.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel170.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel170.Controls.Add(this.myTableLayoutPanel171, 0, 0);
            this.myTableLayoutPanel170.Controls.Add(this.lblEMSResetLearningMsgStart, 0, 1);
            this.myTableLayoutPanel170.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel170.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel170.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.myTableLayoutPanel170.MyShowBorder = true;
            this.myTableLayoutPanel170.Name = "myTableLayoutPanel170";
            this.myTableLayoutPanel170.RoundCornerBottom = true;
            this.myTableLayoutPanel170.RoundCornerTop = true;
            this.myTableLayoutPanel170.RowCount = 2;
            this.myTableLayoutPanel170.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            this.myTableLayoutPanel170.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel170.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel170.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 19F));
            this.myTableLayoutPanel170.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel170.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 18F));
            this.myTableLayoutPanel170.Size = new System.Drawing.Size(691, 530);
            this.myTableLayoutPanel170.TabIndex = 9;
            // 
            // myTableLayoutPanel171
            // 
            this.myTableLayoutPanel171.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.myTableLayoutPanel171.ColumnCount = 1;
            this.myTableLayoutPanel171.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.myTableLayoutPanel171.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.myTableLayoutPanel171.Controls.Add(this.lblEMSResetLearningMain1, 0, 0);
            this.myTableLayoutPanel171.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel171.Location = new System.Drawing.Point(0, 0);
            this.myTableLayoutPanel171.Margin = new System.Windows.Forms.Padding(0);
            this.myTableLayoutPanel171.MyShowBorder = false;
            this.myTableLayoutPanel171.Name = "myTableLayoutPanel171";
            this.myTableLayoutPanel171.RoundCornerBottom = false;
            this.myTableLayoutPanel171.RoundCornerTop = true;
            this.myTableLayoutPanel171.RowCount = 1;
            this.myTableLayoutPanel171.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel171.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            this.myTableLayoutPanel171.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            this.myTableLayoutPanel171.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel171.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            this.myTableLayoutPanel171.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            this.myTableLayoutPanel171.Size = new System.Drawing.Size(691, 21);
            this.myTableLayoutPanel171.TabIndex = 1;
            // 
            // lblEMSResetLearningMain1
            // 
            this.lblEMSResetLearningMain1.AutoSize = true;
            this.lblEMSResetLearningMain1.BackColor = System.Drawing.Color.Transparent;
            this.lblEMSResetLearningMain1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblEMSResetLearningMain1.ForeColor = System.Drawing.Color.White;
            this.lblEMSResetLearningMain1.Location = new System.Drawing.Point(3, 1);
            this.lblEMSResetLearningMain1.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.lblEMSResetLearningMain1.Name = "lblEMSResetLearningMain1";
            this.lblEMSResetLearningMain1.Size = new System.Drawing.Size(249, 20);
            this.lblEMSResetLearningMain1.TabIndex = 2;
            this.lblEMSResetLearningMain1.Text = "发动机控制模块自适应学习值重置";
            this.lblEMSResetLearningMain1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblEMSResetLearningMsgStart
            // 
            this.lblEMSResetLearningMsgStart.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblEMSResetLearningMsgStart.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblEMSResetLearningMsgStart.Location = new System.Drawing.Point(74, 170);
            this.lblEMSResetLearningMsgStart.Name = "lblEMSResetLearningMsgStart";
            this.lblEMSResetLearningMsgStart.Size = new System.Drawing.Size(543, 210);
            this.lblEMSResetLearningMsgStart.TabIndex = 2;
            this.lblEMSResetLearningMsgStart.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tabPageEMSResetLearningSuccess
            // 
            this.tabPageEMSResetLearningSuccess.BackColor = System.Drawing.Color.Transparent;
            this.tabPageEMSResetLearningSuccess.Controls.Add(this.myTableLayoutPanel172);
            this.tabPageEMSResetLearningSuccess.Location = new System.Drawing.Point(0, 20);
            this.tabPageEMSResetLearningSuccess.Name = "tabPageEMSResetLearningSuccess";
            this.tabPageEMSResetLearningSuccess.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageEMSResetLearningSuccess.Size = new System.Drawing.Size(697, 536);
            this.tabPageEMSResetLearningSuccess.TabIndex = 1;
            this.tabPageEMSResetLearningSuccess.Text = "成功";
            this.tabPageEMSResetLearningSuccess.UseVisualStyleBackColor = true;
            // 
            // myTableLayoutPanel172
            // 
            this.myTableLayoutPanel172.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel172.ColumnCount = 1;
            this.myTableLayoutPanel172.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel172.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel172.Controls.Add(this.myTableLayoutPanel173, 0, 0);
            this.myTableLayoutPanel172.Controls.Add(this.lbEMSResetLearningMsgSuccess, 0, 1);
            this.myTableLayoutPanel172.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel172.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel172.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.myTableLayoutPanel172.MyShowBorder = true;
            this.myTableLayoutPanel172.Name = "myTableLayoutPanel172";
            this.myTableLayoutPanel172.RoundCornerBottom = true;
            this.myTableLayoutPanel172.RoundCornerTop = true;
            this.myTableLayoutPanel172.RowCount = 2;
            this.myTableLayoutPanel172.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel172.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel172.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel172.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.myTableLayoutPanel172.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel172.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 18F));
            this.myTableLayoutPanel172.Size = new System.Drawing.Size(691, 530);
            this.myTableLayoutPanel172.TabIndex = 9;
            // 
            // myTableLayoutPanel173
            // 
            this.myTableLayoutPanel173.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.myTableLayoutPanel173.ColumnCount = 1;
            this.myTableLayoutPanel173.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.myTableLayoutPanel173.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.myTableLayoutPanel173.Controls.Add(this.lblEMSResetLearningMain2, 0, 0);
            this.myTableLayoutPanel173.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel173.Location = new System.Drawing.Point(0, 0);
            this.myTableLayoutPanel173.Margin = new System.Windows.Forms.Padding(0);
            this.myTableLayoutPanel173.MyShowBorder = false;
            this.myTableLayoutPanel173.Name = "myTableLayoutPanel173";
            this.myTableLayoutPanel173.RoundCornerBottom = false;
            this.myTableLayoutPanel173.RoundCornerTop = true;
            this.myTableLayoutPanel173.RowCount = 1;
            this.myTableLayoutPanel173.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel173.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel173.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel173.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel173.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel173.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel173.Size = new System.Drawing.Size(691, 25);
            this.myTableLayoutPanel173.TabIndex = 1;
            // 
            // lblEMSResetLearningMain2
            // 
            this.lblEMSResetLearningMain2.AutoSize = true;
            this.lblEMSResetLearningMain2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblEMSResetLearningMain2.ForeColor = System.Drawing.Color.White;
            this.lblEMSResetLearningMain2.Location = new System.Drawing.Point(3, 1);
            this.lblEMSResetLearningMain2.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.lblEMSResetLearningMain2.Name = "lblEMSResetLearningMain2";
            this.lblEMSResetLearningMain2.Size = new System.Drawing.Size(249, 20);
            this.lblEMSResetLearningMain2.TabIndex = 2;
            this.lblEMSResetLearningMain2.Text = "发动机控制模块自适应学习值重置";
            this.lblEMSResetLearningMain2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbEMSResetLearningMsgSuccess
            // 
            this.lbEMSResetLearningMsgSuccess.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.lbEMSResetLearningMsgSuccess.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lbEMSResetLearningMsgSuccess.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbEMSResetLearningMsgSuccess.Location = new System.Drawing.Point(74, 172);
            this.lbEMSResetLearningMsgSuccess.Name = "lbEMSResetLearningMsgSuccess";
            this.lbEMSResetLearningMsgSuccess.Size = new System.Drawing.Size(543, 210);
            this.lbEMSResetLearningMsgSuccess.TabIndex = 2;
            this.lbEMSResetLearningMsgSuccess.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tabPageEMSResetLearningFailure
            // 
            this.tabPageEMSResetLearningFailure.BackColor = System.Drawing.Color.Transparent;
            this.tabPageEMSResetLearningFailure.Controls.Add(this.myTableLayoutPanel174);
            this.tabPageEMSResetLearningFailure.Location = new System.Drawing.Point(0, 20);
            this.tabPageEMSResetLearningFailure.Name = "tabPageEMSResetLearningFailure";
            this.tabPageEMSResetLearningFailure.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageEMSResetLearningFailure.Size = new System.Drawing.Size(697, 536);
            this.tabPageEMSResetLearningFailure.TabIndex = 2;
            this.tabPageEMSResetLearningFailure.Text = "失败";
            this.tabPageEMSResetLearningFailure.UseVisualStyleBackColor = true;
            // 
            // myTableLayoutPanel174
            // 
            this.myTableLayoutPanel174.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel174.ColumnCount = 1;
            this.myTableLayoutPanel174.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel174.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel174.Controls.Add(this.myTableLayoutPanel175, 0, 0);
            this.myTableLayoutPanel174.Controls.Add(this.lblEMSResetLearningMsgFailure, 0, 1);
            this.myTableLayoutPanel174.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel174.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel174.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.myTableLayoutPanel174.MyShowBorder = true;
            this.myTableLayoutPanel174.Name = "myTableLayoutPanel174";
            this.myTableLayoutPanel174.RoundCornerBottom = true;
            this.myTableLayoutPanel174.RoundCornerTop = true;
            this.myTableLayoutPanel174.RowCount = 2;
            this.myTableLayoutPanel174.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel174.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel174.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel174.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.myTableLayoutPanel174.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel174.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 18F));
            this.myTableLayoutPanel174.Size = new System.Drawing.Size(691, 530);
            this.myTableLayoutPanel174.TabIndex = 8;
            // 
            // myTableLayoutPanel175
            // 
            this.myTableLayoutPanel175.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.myTableLayoutPanel175.ColumnCount = 1;
            this.myTableLayoutPanel175.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.myTableLayoutPanel175.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.myTableLayoutPanel175.Controls.Add(this.lblEMSResetLearningMain3, 0, 0);
            this.myTableLayoutPanel175.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel175.Location = new System.Drawing.Point(0, 0);
            this.myTableLayoutPanel175.Margin = new System.Windows.Forms.Padding(0);
            this.myTableLayoutPanel175.MyShowBorder = false;
            this.myTableLayoutPanel175.Name = "myTableLayoutPanel175";
            this.myTableLayoutPanel175.RoundCornerBottom = false;
            this.myTableLayoutPanel175.RoundCornerTop = true;
            this.myTableLayoutPanel175.RowCount = 1;
            this.myTableLayoutPanel175.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel175.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel175.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel175.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel175.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel175.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel175.Size = new System.Drawing.Size(691, 25);
            this.myTableLayoutPanel175.TabIndex = 1;
            // 
            // lblEMSResetLearningMain3
            // 
            this.lblEMSResetLearningMain3.AutoSize = true;
            this.lblEMSResetLearningMain3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblEMSResetLearningMain3.ForeColor = System.Drawing.Color.White;
            this.lblEMSResetLearningMain3.Location = new System.Drawing.Point(3, 1);
            this.lblEMSResetLearningMain3.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.lblEMSResetLearningMain3.Name = "lblEMSResetLearningMain3";
            this.lblEMSResetLearningMain3.Size = new System.Drawing.Size(249, 20);
            this.lblEMSResetLearningMain3.TabIndex = 2;
            this.lblEMSResetLearningMain3.Text = "发动机控制模块自适应学习值重置";
            this.lblEMSResetLearningMain3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblEMSResetLearningMsgFailure
            // 
            this.lblEMSResetLearningMsgFailure.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblEMSResetLearningMsgFailure.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblEMSResetLearningMsgFailure.Location = new System.Drawing.Point(74, 172);
            this.lblEMSResetLearningMsgFailure.Name = "lblEMSResetLearningMsgFailure";
            this.lblEMSResetLearningMsgFailure.Size = new System.Drawing.Size(543, 210);
            this.lblEMSResetLearningMsgFailure.TabIndex = 2;
            this.lblEMSResetLearningMsgFailure.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // myTableLayoutPanel177
            // 
            this.myTableLayoutPanel177.BackColor = System.Drawing.SystemColors.Control;
            this.myTableLayoutPanel177.ColumnCount = 2;
            this.myTableLayoutPanel177.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel177.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel177.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel177.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel177.Controls.Add(this.vdsBtnEMSResetLearningNext, 1, 0);
            this.myTableLayoutPanel177.Controls.Add(this.vdsBtnEMSResetLearningExit, 0, 0);
            this.myTableLayoutPanel177.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel177.Location = new System.Drawing.Point(8, 563);
            this.myTableLayoutPanel177.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.myTableLayoutPanel177.MyShowBorder = false;
            this.myTableLayoutPanel177.Name = "myTableLayoutPanel177";
            this.myTableLayoutPanel177.RoundCornerBottom = true;
            this.myTableLayoutPanel177.RoundCornerTop = true;
            this.myTableLayoutPanel177.RowCount = 1;
            this.myTableLayoutPanel177.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel177.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.myTableLayoutPanel177.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel177.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.myTableLayoutPanel177.Size = new System.Drawing.Size(681, 50);
            this.myTableLayoutPanel177.TabIndex = 4;
            // 
            // vdsBtnEMSResetLearningNext
            // 
            this.vdsBtnEMSResetLearningNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vdsBtnEMSResetLearningNext.FlatAppearance.BorderSize = 0;
            this.vdsBtnEMSResetLearningNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.vdsBtnEMSResetLearningNext.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.vdsBtnEMSResetLearningNext.ForeColor = System.Drawing.SystemColors.Window;
            this.vdsBtnEMSResetLearningNext.ImageIndex = 0;
            this.vdsBtnEMSResetLearningNext.ImageList = this.imageListButton;
            this.vdsBtnEMSResetLearningNext.Location = new System.Drawing.Point(592, 15);
            this.vdsBtnEMSResetLearningNext.Name = "vdsBtnEMSResetLearningNext";
            this.vdsBtnEMSResetLearningNext.Size = new System.Drawing.Size(86, 32);
            this.vdsBtnEMSResetLearningNext.TabIndex = 4;
            this.vdsBtnEMSResetLearningNext.Text = "下一步";
            this.vdsBtnEMSResetLearningNext.UseVisualStyleBackColor = true;
            this.vdsBtnEMSResetLearningNext.Click += new System.EventHandler(this.vdsBtnEMSResetLearningNext_Click);
            // 
            // vdsBtnEMSResetLearningExit
            // 
            this.vdsBtnEMSResetLearningExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vdsBtnEMSResetLearningExit.FlatAppearance.BorderSize = 0;
            this.vdsBtnEMSResetLearningExit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.vdsBtnEMSResetLearningExit.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.vdsBtnEMSResetLearningExit.ForeColor = System.Drawing.SystemColors.Window;
            this.vdsBtnEMSResetLearningExit.ImageIndex = 0;
            this.vdsBtnEMSResetLearningExit.ImageList = this.imageListButton;
            this.vdsBtnEMSResetLearningExit.Location = new System.Drawing.Point(3, 15);
            this.vdsBtnEMSResetLearningExit.Name = "vdsBtnEMSResetLearningExit";
            this.vdsBtnEMSResetLearningExit.Size = new System.Drawing.Size(86, 32);
            this.vdsBtnEMSResetLearningExit.TabIndex = 5;
            this.vdsBtnEMSResetLearningExit.Text = "退出";
            this.vdsBtnEMSResetLearningExit.UseVisualStyleBackColor = true;
            this.vdsBtnEMSResetLearningExit.Click += new System.EventHandler(this.vdsEMSResetLearningExit_Click);
            // 
            // tabPageTboxSwitchBattery
            // 
            this.tabPageTboxSwitchBattery.Controls.Add(this.tableLayoutPanel4);
            this.tabPageTboxSwitchBattery.Location = new System.Drawing.Point(0, 19);
            this.tabPageTboxSwitchBattery.Name = "tabPageTboxSwitchBattery";
            this.tabPageTboxSwitchBattery.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageTboxSwitchBattery.Size = new System.Drawing.Size(703, 626);
            this.tabPageTboxSwitchBattery.TabIndex = 16;
            this.tabPageTboxSwitchBattery.Text = "TBOX电池更换";
            this.tabPageTboxSwitchBattery.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.tableLayoutPanel4.ColumnCount = 1;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.Controls.Add(this.myTableLayoutPanel150, 0, 1);
            this.tableLayoutPanel4.Controls.Add(this.tabControlTbox, 0, 0);
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel4.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel4.Margin = new System.Windows.Forms.Padding(8);
            this.tableLayoutPanel4.MyShowBorder = false;
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RoundCornerBottom = true;
            this.tableLayoutPanel4.RoundCornerTop = true;
            this.tableLayoutPanel4.RowCount = 2;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 64F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(697, 620);
            this.tableLayoutPanel4.TabIndex = 1;
            // 
            // myTableLayoutPanel150
            // 
            this.myTableLayoutPanel150.BackColor = System.Drawing.SystemColors.Control;
            this.myTableLayoutPanel150.ColumnCount = 2;
            this.myTableLayoutPanel150.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel150.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel150.Controls.Add(this.btnTboxSwitchBatteryExit, 0, 0);
            this.myTableLayoutPanel150.Controls.Add(this.btnTboxSwitchBatteryNext, 1, 0);
            this.myTableLayoutPanel150.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel150.Location = new System.Drawing.Point(8, 564);
            this.myTableLayoutPanel150.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel150.MyShowBorder = false;
            this.myTableLayoutPanel150.Name = "myTableLayoutPanel150";
            this.myTableLayoutPanel150.RoundCornerBottom = true;
            this.myTableLayoutPanel150.RoundCornerTop = true;
            this.myTableLayoutPanel150.RowCount = 1;
            this.myTableLayoutPanel150.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel150.Size = new System.Drawing.Size(681, 48);
            this.myTableLayoutPanel150.TabIndex = 4;
            // 
            // btnTboxSwitchBatteryExit
            // 
            this.btnTboxSwitchBatteryExit.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnTboxSwitchBatteryExit.FlatAppearance.BorderSize = 0;
            this.btnTboxSwitchBatteryExit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTboxSwitchBatteryExit.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnTboxSwitchBatteryExit.ForeColor = System.Drawing.SystemColors.Window;
            this.btnTboxSwitchBatteryExit.ImageIndex = 0;
            this.btnTboxSwitchBatteryExit.ImageList = this.imageListButton;
            this.btnTboxSwitchBatteryExit.Location = new System.Drawing.Point(3, 6);
            this.btnTboxSwitchBatteryExit.Name = "btnTboxSwitchBatteryExit";
            this.btnTboxSwitchBatteryExit.Size = new System.Drawing.Size(124, 35);
            this.btnTboxSwitchBatteryExit.TabIndex = 2;
            this.btnTboxSwitchBatteryExit.Text = "退出";
            this.btnTboxSwitchBatteryExit.UseVisualStyleBackColor = true;
            this.btnTboxSwitchBatteryExit.Click += new System.EventHandler(this.btnTboxSwitchBatteryExit_Click);
            // 
            // btnTboxSwitchBatteryNext
            // 
            this.btnTboxSwitchBatteryNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnTboxSwitchBatteryNext.FlatAppearance.BorderSize = 0;
            this.btnTboxSwitchBatteryNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTboxSwitchBatteryNext.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnTboxSwitchBatteryNext.ForeColor = System.Drawing.SystemColors.Window;
            this.btnTboxSwitchBatteryNext.ImageIndex = 0;
            this.btnTboxSwitchBatteryNext.ImageList = this.imageListButton;
            this.btnTboxSwitchBatteryNext.Location = new System.Drawing.Point(554, 10);
            this.btnTboxSwitchBatteryNext.Name = "btnTboxSwitchBatteryNext";
            this.btnTboxSwitchBatteryNext.Size = new System.Drawing.Size(124, 35);
            this.btnTboxSwitchBatteryNext.TabIndex = 1;
            this.btnTboxSwitchBatteryNext.Text = "下一步";
            this.btnTboxSwitchBatteryNext.UseVisualStyleBackColor = true;
            this.btnTboxSwitchBatteryNext.Click += new System.EventHandler(this.btnTboxSwitchBatteryNext_Click);
            // 
            // tabControlTbox
            // 
            this.tabControlTbox.Controls.Add(this.tabPageTboxStart);
            this.tabControlTbox.Controls.Add(this.tabPageSuccess);
            this.tabControlTbox.Controls.Add(this.tabPageFailure);
            this.tabControlTbox.DisplayAdjust = new System.Windows.Forms.Padding(-4, -5, 4, 4);
            this.tabControlTbox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlTbox.ItemSize = new System.Drawing.Size(20, 21);
            this.tabControlTbox.Location = new System.Drawing.Point(0, 0);
            this.tabControlTbox.Margin = new System.Windows.Forms.Padding(0);
            this.tabControlTbox.Name = "tabControlTbox";
            this.tabControlTbox.SelectedIndex = 0;
            this.tabControlTbox.Size = new System.Drawing.Size(697, 556);
            this.tabControlTbox.TabIndex = 3;
            // 
            // tabPageTboxStart
            // 
            this.tabPageTboxStart.BackColor = System.Drawing.Color.Transparent;
            this.tabPageTboxStart.Controls.Add(this.myTableLayoutPanel151);
            this.tabPageTboxStart.Location = new System.Drawing.Point(0, 20);
            this.tabPageTboxStart.Name = "tabPageTboxStart";
            this.tabPageTboxStart.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageTboxStart.Size = new System.Drawing.Size(697, 536);
            this.tabPageTboxStart.TabIndex = 0;
            this.tabPageTboxStart.Text = "开始";
            this.tabPageTboxStart.UseVisualStyleBackColor = true;
            // 
            // myTableLayoutPanel151
            // 
            this.myTableLayoutPanel151.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel151.ColumnCount = 1;
            this.myTableLayoutPanel151.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel151.Controls.Add(this.myTableLayoutPanel152, 0, 0);
            this.myTableLayoutPanel151.Controls.Add(this.lblTboxSwitchBatteryInfoStart, 0, 1);
            this.myTableLayoutPanel151.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel151.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel151.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel151.MyShowBorder = true;
            this.myTableLayoutPanel151.Name = "myTableLayoutPanel151";
            this.myTableLayoutPanel151.RoundCornerBottom = true;
            this.myTableLayoutPanel151.RoundCornerTop = true;
            this.myTableLayoutPanel151.RowCount = 2;
            this.myTableLayoutPanel151.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            this.myTableLayoutPanel151.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel151.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel151.Size = new System.Drawing.Size(691, 530);
            this.myTableLayoutPanel151.TabIndex = 9;
            // 
            // myTableLayoutPanel152
            // 
            this.myTableLayoutPanel152.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.myTableLayoutPanel152.ColumnCount = 1;
            this.myTableLayoutPanel152.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.myTableLayoutPanel152.Controls.Add(this.lblTboxSwitchBatteryStart, 0, 0);
            this.myTableLayoutPanel152.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel152.Location = new System.Drawing.Point(0, 0);
            this.myTableLayoutPanel152.Margin = new System.Windows.Forms.Padding(0);
            this.myTableLayoutPanel152.MyShowBorder = false;
            this.myTableLayoutPanel152.Name = "myTableLayoutPanel152";
            this.myTableLayoutPanel152.RoundCornerBottom = false;
            this.myTableLayoutPanel152.RoundCornerTop = true;
            this.myTableLayoutPanel152.RowCount = 1;
            this.myTableLayoutPanel152.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel152.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            this.myTableLayoutPanel152.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            this.myTableLayoutPanel152.Size = new System.Drawing.Size(691, 21);
            this.myTableLayoutPanel152.TabIndex = 1;
            // 
            // lblTboxSwitchBatteryStart
            // 
            this.lblTboxSwitchBatteryStart.AutoSize = true;
            this.lblTboxSwitchBatteryStart.BackColor = System.Drawing.Color.Transparent;
            this.lblTboxSwitchBatteryStart.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTboxSwitchBatteryStart.ForeColor = System.Drawing.Color.White;
            this.lblTboxSwitchBatteryStart.Location = new System.Drawing.Point(3, 1);
            this.lblTboxSwitchBatteryStart.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.lblTboxSwitchBatteryStart.Name = "lblTboxSwitchBatteryStart";
            this.lblTboxSwitchBatteryStart.Size = new System.Drawing.Size(116, 20);
            this.lblTboxSwitchBatteryStart.TabIndex = 2;
            this.lblTboxSwitchBatteryStart.Text = "TBOX电池更换";
            this.lblTboxSwitchBatteryStart.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTboxSwitchBatteryInfoStart
            // 
            this.lblTboxSwitchBatteryInfoStart.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblTboxSwitchBatteryInfoStart.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTboxSwitchBatteryInfoStart.Location = new System.Drawing.Point(74, 162);
            this.lblTboxSwitchBatteryInfoStart.Name = "lblTboxSwitchBatteryInfoStart";
            this.lblTboxSwitchBatteryInfoStart.Size = new System.Drawing.Size(543, 227);
            this.lblTboxSwitchBatteryInfoStart.TabIndex = 2;
            this.lblTboxSwitchBatteryInfoStart.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tabPageSuccess
            // 
            this.tabPageSuccess.BackColor = System.Drawing.Color.Transparent;
            this.tabPageSuccess.Controls.Add(this.myTableLayoutPanel153);
            this.tabPageSuccess.Location = new System.Drawing.Point(0, 20);
            this.tabPageSuccess.Name = "tabPageSuccess";
            this.tabPageSuccess.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageSuccess.Size = new System.Drawing.Size(697, 536);
            this.tabPageSuccess.TabIndex = 1;
            this.tabPageSuccess.Text = "成功";
            this.tabPageSuccess.UseVisualStyleBackColor = true;
            // 
            // myTableLayoutPanel153
            // 
            this.myTableLayoutPanel153.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel153.ColumnCount = 1;
            this.myTableLayoutPanel153.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel153.Controls.Add(this.myTableLayoutPanel154, 0, 0);
            this.myTableLayoutPanel153.Controls.Add(this.lblTboxSwitchBatteryInfoSuccess, 0, 1);
            this.myTableLayoutPanel153.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel153.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel153.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel153.MyShowBorder = true;
            this.myTableLayoutPanel153.Name = "myTableLayoutPanel153";
            this.myTableLayoutPanel153.RoundCornerBottom = true;
            this.myTableLayoutPanel153.RoundCornerTop = true;
            this.myTableLayoutPanel153.RowCount = 2;
            this.myTableLayoutPanel153.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel153.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel153.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel153.Size = new System.Drawing.Size(691, 530);
            this.myTableLayoutPanel153.TabIndex = 9;
            // 
            // myTableLayoutPanel154
            // 
            this.myTableLayoutPanel154.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
        }
        
        #endregion
    }
}
