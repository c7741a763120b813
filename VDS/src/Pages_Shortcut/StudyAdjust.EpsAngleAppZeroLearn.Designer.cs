namespace VDS.Pages_Shortcut
{
    public partial class StudyAdjust : VDS.Common.Forms.BaseUserControl
    {
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponentPart14()
        {
            this.labCutEPBForceSuccess.Location = new System.Drawing.Point(74, 164);
            this.labCutEPBForceSuccess.Name = "labCutEPBForceSuccess";
            this.labCutEPBForceSuccess.Size = new System.Drawing.Size(543, 227);
            this.labCutEPBForceSuccess.TabIndex = 2;
            this.labCutEPBForceSuccess.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tabPageCutEPBForceFailure
            // 
            this.tabPageCutEPBForceFailure.BackColor = System.Drawing.Color.Transparent;
            this.tabPageCutEPBForceFailure.Controls.Add(this.myTableLayoutPanel181);
            this.tabPageCutEPBForceFailure.Location = new System.Drawing.Point(0, 20);
            this.tabPageCutEPBForceFailure.Name = "tabPageCutEPBForceFailure";
            this.tabPageCutEPBForceFailure.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageCutEPBForceFailure.Size = new System.Drawing.Size(697, 536);
            this.tabPageCutEPBForceFailure.TabIndex = 2;
            this.tabPageCutEPBForceFailure.Text = "失败";
            this.tabPageCutEPBForceFailure.UseVisualStyleBackColor = true;
            // 
            // myTableLayoutPanel181
            // 
            this.myTableLayoutPanel181.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel181.ColumnCount = 1;
            this.myTableLayoutPanel181.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel181.Controls.Add(this.myTableLayoutPanel182, 0, 0);
            this.myTableLayoutPanel181.Controls.Add(this.labCutEPBForceFailure, 0, 1);
            this.myTableLayoutPanel181.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel181.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel181.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel181.MyShowBorder = true;
            this.myTableLayoutPanel181.Name = "myTableLayoutPanel181";
            this.myTableLayoutPanel181.RoundCornerBottom = true;
            this.myTableLayoutPanel181.RoundCornerTop = true;
            this.myTableLayoutPanel181.RowCount = 2;
            this.myTableLayoutPanel181.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel181.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel181.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel181.Size = new System.Drawing.Size(691, 530);
            this.myTableLayoutPanel181.TabIndex = 8;
            // 
            // myTableLayoutPanel182
            // 
            this.myTableLayoutPanel182.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.myTableLayoutPanel182.ColumnCount = 1;
            this.myTableLayoutPanel182.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.myTableLayoutPanel182.Controls.Add(this.lb1ForceSenorMain3, 0, 0);
            this.myTableLayoutPanel182.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel182.Location = new System.Drawing.Point(0, 0);
            this.myTableLayoutPanel182.Margin = new System.Windows.Forms.Padding(0);
            this.myTableLayoutPanel182.MyShowBorder = false;
            this.myTableLayoutPanel182.Name = "myTableLayoutPanel182";
            this.myTableLayoutPanel182.RoundCornerBottom = false;
            this.myTableLayoutPanel182.RoundCornerTop = true;
            this.myTableLayoutPanel182.RowCount = 1;
            this.myTableLayoutPanel182.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel182.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel182.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel182.Size = new System.Drawing.Size(691, 25);
            this.myTableLayoutPanel182.TabIndex = 1;
            // 
            // lb1ForceSenorMain3
            // 
            this.lb1ForceSenorMain3.AutoSize = true;
            this.lb1ForceSenorMain3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lb1ForceSenorMain3.ForeColor = System.Drawing.Color.White;
            this.lb1ForceSenorMain3.Location = new System.Drawing.Point(3, 1);
            this.lb1ForceSenorMain3.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.lb1ForceSenorMain3.Name = "lb1ForceSenorMain3";
            this.lb1ForceSenorMain3.Size = new System.Drawing.Size(185, 20);
            this.lb1ForceSenorMain3.TabIndex = 2;
            this.lb1ForceSenorMain3.Text = "电子驻车力量传感器标定";
            this.lb1ForceSenorMain3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labCutEPBForceFailure
            // 
            this.labCutEPBForceFailure.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labCutEPBForceFailure.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labCutEPBForceFailure.Location = new System.Drawing.Point(74, 164);
            this.labCutEPBForceFailure.Name = "labCutEPBForceFailure";
            this.labCutEPBForceFailure.Size = new System.Drawing.Size(543, 227);
            this.labCutEPBForceFailure.TabIndex = 2;
            this.labCutEPBForceFailure.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tabPageEPSAngleCalibration
            // 
            this.tabPageEPSAngleCalibration.Controls.Add(this.myTableLayoutPanel180);
            this.tabPageEPSAngleCalibration.Location = new System.Drawing.Point(0, 19);
            this.tabPageEPSAngleCalibration.Name = "tabPageEPSAngleCalibration";
            this.tabPageEPSAngleCalibration.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageEPSAngleCalibration.Size = new System.Drawing.Size(703, 626);
            this.tabPageEPSAngleCalibration.TabIndex = 25;
            this.tabPageEPSAngleCalibration.Text = "牵引电机初始角度学习";
            this.tabPageEPSAngleCalibration.UseVisualStyleBackColor = true;
            // 
            // myTableLayoutPanel180
            // 
            this.myTableLayoutPanel180.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel180.ColumnCount = 1;
            this.myTableLayoutPanel180.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel180.Controls.Add(this.myTableLayoutPanel183, 0, 1);
            this.myTableLayoutPanel180.Controls.Add(this.myTCAngleCalibration, 0, 0);
            this.myTableLayoutPanel180.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel180.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel180.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel180.MyShowBorder = false;
            this.myTableLayoutPanel180.Name = "myTableLayoutPanel180";
            this.myTableLayoutPanel180.RoundCornerBottom = true;
            this.myTableLayoutPanel180.RoundCornerTop = true;
            this.myTableLayoutPanel180.RowCount = 2;
            this.myTableLayoutPanel180.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel180.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 64F));
            this.myTableLayoutPanel180.Size = new System.Drawing.Size(697, 620);
            this.myTableLayoutPanel180.TabIndex = 2;
            // 
            // myTableLayoutPanel183
            // 
            this.myTableLayoutPanel183.BackColor = System.Drawing.SystemColors.Control;
            this.myTableLayoutPanel183.ColumnCount = 2;
            this.myTableLayoutPanel183.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel183.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel183.Controls.Add(this.vdsbtnAngleCaliExit, 0, 0);
            this.myTableLayoutPanel183.Controls.Add(this.vdsbtnAngleCaliNext, 1, 0);
            this.myTableLayoutPanel183.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel183.Location = new System.Drawing.Point(8, 564);
            this.myTableLayoutPanel183.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel183.MyShowBorder = false;
            this.myTableLayoutPanel183.Name = "myTableLayoutPanel183";
            this.myTableLayoutPanel183.RoundCornerBottom = true;
            this.myTableLayoutPanel183.RoundCornerTop = true;
            this.myTableLayoutPanel183.RowCount = 1;
            this.myTableLayoutPanel183.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel183.Size = new System.Drawing.Size(681, 48);
            this.myTableLayoutPanel183.TabIndex = 4;
            // 
            // vdsbtnAngleCaliExit
            // 
            this.vdsbtnAngleCaliExit.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.vdsbtnAngleCaliExit.FlatAppearance.BorderSize = 0;
            this.vdsbtnAngleCaliExit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.vdsbtnAngleCaliExit.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.vdsbtnAngleCaliExit.ForeColor = System.Drawing.SystemColors.Window;
            this.vdsbtnAngleCaliExit.ImageIndex = 0;
            this.vdsbtnAngleCaliExit.ImageList = this.imageListButton;
            this.vdsbtnAngleCaliExit.Location = new System.Drawing.Point(3, 6);
            this.vdsbtnAngleCaliExit.Name = "vdsbtnAngleCaliExit";
            this.vdsbtnAngleCaliExit.Size = new System.Drawing.Size(124, 35);
            this.vdsbtnAngleCaliExit.TabIndex = 2;
            this.vdsbtnAngleCaliExit.Text = "退出";
            this.vdsbtnAngleCaliExit.UseVisualStyleBackColor = true;
            this.vdsbtnAngleCaliExit.Click += new System.EventHandler(this.btnAngleCaliExit_Click);
            // 
            // vdsbtnAngleCaliNext
            // 
            this.vdsbtnAngleCaliNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vdsbtnAngleCaliNext.FlatAppearance.BorderSize = 0;
            this.vdsbtnAngleCaliNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.vdsbtnAngleCaliNext.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.vdsbtnAngleCaliNext.ForeColor = System.Drawing.SystemColors.Window;
            this.vdsbtnAngleCaliNext.ImageIndex = 0;
            this.vdsbtnAngleCaliNext.ImageList = this.imageListButton;
            this.vdsbtnAngleCaliNext.Location = new System.Drawing.Point(554, 10);
            this.vdsbtnAngleCaliNext.Name = "vdsbtnAngleCaliNext";
            this.vdsbtnAngleCaliNext.Size = new System.Drawing.Size(124, 35);
            this.vdsbtnAngleCaliNext.TabIndex = 1;
            this.vdsbtnAngleCaliNext.Text = "下一步";
            this.vdsbtnAngleCaliNext.UseVisualStyleBackColor = true;
            this.vdsbtnAngleCaliNext.Click += new System.EventHandler(this.btnAngleCaliNext_Click);
            // 
            // myTCAngleCalibration
            // 
            this.myTCAngleCalibration.Controls.Add(this.tpAngleCaliStart);
            this.myTCAngleCalibration.Controls.Add(this.tpAngleCaliSuccess);
            this.myTCAngleCalibration.Controls.Add(this.tpAngleCaliFail);
            this.myTCAngleCalibration.DisplayAdjust = new System.Windows.Forms.Padding(-4, -5, 4, 4);
            this.myTCAngleCalibration.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTCAngleCalibration.ItemSize = new System.Drawing.Size(20, 21);
            this.myTCAngleCalibration.Location = new System.Drawing.Point(0, 0);
            this.myTCAngleCalibration.Margin = new System.Windows.Forms.Padding(0);
            this.myTCAngleCalibration.Name = "myTCAngleCalibration";
            this.myTCAngleCalibration.SelectedIndex = 0;
            this.myTCAngleCalibration.Size = new System.Drawing.Size(697, 556);
            this.myTCAngleCalibration.TabIndex = 3;
            this.myTCAngleCalibration.SelectedIndexChanged += new System.EventHandler(this.myTCAngleCalibration_SelectedIndexChanged);
            // 
            // tpAngleCaliStart
            // 
            this.tpAngleCaliStart.BackColor = System.Drawing.Color.Transparent;
            this.tpAngleCaliStart.Controls.Add(this.myTableLayoutPanel184);
            this.tpAngleCaliStart.Location = new System.Drawing.Point(0, 20);
            this.tpAngleCaliStart.Name = "tpAngleCaliStart";
            this.tpAngleCaliStart.Padding = new System.Windows.Forms.Padding(3);
            this.tpAngleCaliStart.Size = new System.Drawing.Size(697, 536);
            this.tpAngleCaliStart.TabIndex = 0;
            this.tpAngleCaliStart.Text = "开始";
            this.tpAngleCaliStart.UseVisualStyleBackColor = true;
            // 
            // myTableLayoutPanel184
            // 
            this.myTableLayoutPanel184.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel184.ColumnCount = 1;
            this.myTableLayoutPanel184.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel184.Controls.Add(this.myTableLayoutPanel185, 0, 0);
            this.myTableLayoutPanel184.Controls.Add(this.lbAngleCaliStart1, 0, 1);
            this.myTableLayoutPanel184.Controls.Add(this.lbAngleCaliStart2, 0, 2);
            this.myTableLayoutPanel184.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel184.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel184.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel184.MyShowBorder = true;
            this.myTableLayoutPanel184.Name = "myTableLayoutPanel184";
            this.myTableLayoutPanel184.RoundCornerBottom = true;
            this.myTableLayoutPanel184.RoundCornerTop = true;
            this.myTableLayoutPanel184.RowCount = 3;
            this.myTableLayoutPanel184.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            this.myTableLayoutPanel184.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 250F));
            this.myTableLayoutPanel184.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel184.Size = new System.Drawing.Size(691, 530);
            this.myTableLayoutPanel184.TabIndex = 9;
            // 
            // myTableLayoutPanel185
            // 
            this.myTableLayoutPanel185.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.myTableLayoutPanel185.ColumnCount = 1;
            this.myTableLayoutPanel185.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.myTableLayoutPanel185.Controls.Add(this.lbAngleCaliStartTitle, 0, 0);
            this.myTableLayoutPanel185.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel185.Location = new System.Drawing.Point(0, 0);
            this.myTableLayoutPanel185.Margin = new System.Windows.Forms.Padding(0);
            this.myTableLayoutPanel185.MyShowBorder = false;
            this.myTableLayoutPanel185.Name = "myTableLayoutPanel185";
            this.myTableLayoutPanel185.RoundCornerBottom = false;
            this.myTableLayoutPanel185.RoundCornerTop = true;
            this.myTableLayoutPanel185.RowCount = 1;
            this.myTableLayoutPanel185.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel185.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            this.myTableLayoutPanel185.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            this.myTableLayoutPanel185.Size = new System.Drawing.Size(691, 21);
            this.myTableLayoutPanel185.TabIndex = 1;
            // 
            // lbAngleCaliStartTitle
            // 
            this.lbAngleCaliStartTitle.AutoSize = true;
            this.lbAngleCaliStartTitle.BackColor = System.Drawing.Color.Transparent;
            this.lbAngleCaliStartTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbAngleCaliStartTitle.ForeColor = System.Drawing.Color.White;
            this.lbAngleCaliStartTitle.Location = new System.Drawing.Point(3, 1);
            this.lbAngleCaliStartTitle.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.lbAngleCaliStartTitle.Name = "lbAngleCaliStartTitle";
            this.lbAngleCaliStartTitle.Size = new System.Drawing.Size(169, 20);
            this.lbAngleCaliStartTitle.TabIndex = 2;
            this.lbAngleCaliStartTitle.Text = "牵引电机初始角度学习";
            this.lbAngleCaliStartTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbAngleCaliStart1
            // 
            this.lbAngleCaliStart1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lbAngleCaliStart1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbAngleCaliStart1.ForeColor = System.Drawing.Color.Red;
            this.lbAngleCaliStart1.Location = new System.Drawing.Point(74, 22);
            this.lbAngleCaliStart1.Name = "lbAngleCaliStart1";
            this.lbAngleCaliStart1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lbAngleCaliStart1.Size = new System.Drawing.Size(543, 247);
            this.lbAngleCaliStart1.TabIndex = 2;
            this.lbAngleCaliStart1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // lbAngleCaliStart2
            // 
            this.lbAngleCaliStart2.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lbAngleCaliStart2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbAngleCaliStart2.ForeColor = System.Drawing.Color.Black;
            this.lbAngleCaliStart2.Location = new System.Drawing.Point(74, 277);
            this.lbAngleCaliStart2.Name = "lbAngleCaliStart2";
            this.lbAngleCaliStart2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lbAngleCaliStart2.Size = new System.Drawing.Size(543, 247);
            this.lbAngleCaliStart2.TabIndex = 2;
            // 
            // tpAngleCaliSuccess
            // 
            this.tpAngleCaliSuccess.BackColor = System.Drawing.Color.Transparent;
            this.tpAngleCaliSuccess.Controls.Add(this.myTableLayoutPanel186);
            this.tpAngleCaliSuccess.Location = new System.Drawing.Point(0, 20);
            this.tpAngleCaliSuccess.Name = "tpAngleCaliSuccess";
            this.tpAngleCaliSuccess.Padding = new System.Windows.Forms.Padding(3);
            this.tpAngleCaliSuccess.Size = new System.Drawing.Size(697, 536);
            this.tpAngleCaliSuccess.TabIndex = 1;
            this.tpAngleCaliSuccess.Text = "成功";
            this.tpAngleCaliSuccess.UseVisualStyleBackColor = true;
            // 
            // myTableLayoutPanel186
            // 
            this.myTableLayoutPanel186.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel186.ColumnCount = 1;
            this.myTableLayoutPanel186.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel186.Controls.Add(this.myTableLayoutPanel187, 0, 0);
            this.myTableLayoutPanel186.Controls.Add(this.lbAngleCaliSuccess, 0, 1);
            this.myTableLayoutPanel186.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel186.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel186.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel186.MyShowBorder = true;
            this.myTableLayoutPanel186.Name = "myTableLayoutPanel186";
            this.myTableLayoutPanel186.RoundCornerBottom = true;
            this.myTableLayoutPanel186.RoundCornerTop = true;
            this.myTableLayoutPanel186.RowCount = 2;
            this.myTableLayoutPanel186.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel186.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel186.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel186.Size = new System.Drawing.Size(691, 530);
            this.myTableLayoutPanel186.TabIndex = 9;
            // 
            // myTableLayoutPanel187
            // 
            this.myTableLayoutPanel187.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.myTableLayoutPanel187.ColumnCount = 1;
            this.myTableLayoutPanel187.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.myTableLayoutPanel187.Controls.Add(this.lbAngleCaliSuccessTitle, 0, 0);
            this.myTableLayoutPanel187.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel187.Location = new System.Drawing.Point(0, 0);
            this.myTableLayoutPanel187.Margin = new System.Windows.Forms.Padding(0);
            this.myTableLayoutPanel187.MyShowBorder = false;
            this.myTableLayoutPanel187.Name = "myTableLayoutPanel187";
            this.myTableLayoutPanel187.RoundCornerBottom = false;
            this.myTableLayoutPanel187.RoundCornerTop = true;
            this.myTableLayoutPanel187.RowCount = 1;
            this.myTableLayoutPanel187.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel187.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel187.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel187.Size = new System.Drawing.Size(691, 25);
            this.myTableLayoutPanel187.TabIndex = 1;
            // 
            // lbAngleCaliSuccessTitle
            // 
            this.lbAngleCaliSuccessTitle.AutoSize = true;
            this.lbAngleCaliSuccessTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbAngleCaliSuccessTitle.ForeColor = System.Drawing.Color.White;
            this.lbAngleCaliSuccessTitle.Location = new System.Drawing.Point(3, 1);
            this.lbAngleCaliSuccessTitle.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.lbAngleCaliSuccessTitle.Name = "lbAngleCaliSuccessTitle";
            this.lbAngleCaliSuccessTitle.Size = new System.Drawing.Size(169, 20);
            this.lbAngleCaliSuccessTitle.TabIndex = 2;
            this.lbAngleCaliSuccessTitle.Text = "牵引电机初始角度学习";
            this.lbAngleCaliSuccessTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbAngleCaliSuccess
            // 
            this.lbAngleCaliSuccess.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.lbAngleCaliSuccess.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lbAngleCaliSuccess.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbAngleCaliSuccess.Location = new System.Drawing.Point(74, 164);
            this.lbAngleCaliSuccess.Name = "lbAngleCaliSuccess";
            this.lbAngleCaliSuccess.Size = new System.Drawing.Size(543, 227);
            this.lbAngleCaliSuccess.TabIndex = 2;
            this.lbAngleCaliSuccess.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tpAngleCaliFail
            // 
            this.tpAngleCaliFail.BackColor = System.Drawing.Color.Transparent;
            this.tpAngleCaliFail.Controls.Add(this.myTableLayoutPanel188);
            this.tpAngleCaliFail.Location = new System.Drawing.Point(0, 20);
            this.tpAngleCaliFail.Name = "tpAngleCaliFail";
            this.tpAngleCaliFail.Padding = new System.Windows.Forms.Padding(3);
            this.tpAngleCaliFail.Size = new System.Drawing.Size(697, 536);
            this.tpAngleCaliFail.TabIndex = 2;
            this.tpAngleCaliFail.Text = "失败";
            this.tpAngleCaliFail.UseVisualStyleBackColor = true;
            // 
            // myTableLayoutPanel188
            // 
            this.myTableLayoutPanel188.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel188.ColumnCount = 1;
            this.myTableLayoutPanel188.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel188.Controls.Add(this.myTableLayoutPanel189, 0, 0);
            this.myTableLayoutPanel188.Controls.Add(this.lbAngleCaliFail, 0, 1);
            this.myTableLayoutPanel188.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel188.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel188.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel188.MyShowBorder = true;
            this.myTableLayoutPanel188.Name = "myTableLayoutPanel188";
            this.myTableLayoutPanel188.RoundCornerBottom = true;
            this.myTableLayoutPanel188.RoundCornerTop = true;
            this.myTableLayoutPanel188.RowCount = 2;
            this.myTableLayoutPanel188.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel188.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel188.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel188.Size = new System.Drawing.Size(691, 530);
            this.myTableLayoutPanel188.TabIndex = 8;
            // 
            // myTableLayoutPanel189
            // 
            this.myTableLayoutPanel189.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.myTableLayoutPanel189.ColumnCount = 1;
            this.myTableLayoutPanel189.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.myTableLayoutPanel189.Controls.Add(this.lbAngleCaliFailTitle, 0, 0);
            this.myTableLayoutPanel189.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel189.Location = new System.Drawing.Point(0, 0);
            this.myTableLayoutPanel189.Margin = new System.Windows.Forms.Padding(0);
            this.myTableLayoutPanel189.MyShowBorder = false;
            this.myTableLayoutPanel189.Name = "myTableLayoutPanel189";
            this.myTableLayoutPanel189.RoundCornerBottom = false;
            this.myTableLayoutPanel189.RoundCornerTop = true;
            this.myTableLayoutPanel189.RowCount = 1;
            this.myTableLayoutPanel189.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel189.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel189.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel189.Size = new System.Drawing.Size(691, 25);
            this.myTableLayoutPanel189.TabIndex = 1;
            // 
            // lbAngleCaliFailTitle
            // 
            this.lbAngleCaliFailTitle.AutoSize = true;
            this.lbAngleCaliFailTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbAngleCaliFailTitle.ForeColor = System.Drawing.Color.White;
            this.lbAngleCaliFailTitle.Location = new System.Drawing.Point(3, 1);
            this.lbAngleCaliFailTitle.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.lbAngleCaliFailTitle.Name = "lbAngleCaliFailTitle";
            this.lbAngleCaliFailTitle.Size = new System.Drawing.Size(169, 20);
            this.lbAngleCaliFailTitle.TabIndex = 2;
            this.lbAngleCaliFailTitle.Text = "牵引电机初始角度学习";
            this.lbAngleCaliFailTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbAngleCaliFail
            // 
            this.lbAngleCaliFail.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lbAngleCaliFail.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbAngleCaliFail.Location = new System.Drawing.Point(74, 164);
            this.lbAngleCaliFail.Name = "lbAngleCaliFail";
            this.lbAngleCaliFail.Size = new System.Drawing.Size(543, 227);
            this.lbAngleCaliFail.TabIndex = 2;
            this.lbAngleCaliFail.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tabPageAPPZeroLearn
            // 
            this.tabPageAPPZeroLearn.Controls.Add(this.myTableLayoutPanel190);
            this.tabPageAPPZeroLearn.Location = new System.Drawing.Point(0, 19);
            this.tabPageAPPZeroLearn.Name = "tabPageAPPZeroLearn";
            this.tabPageAPPZeroLearn.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageAPPZeroLearn.Size = new System.Drawing.Size(703, 626);
            this.tabPageAPPZeroLearn.TabIndex = 23;
            this.tabPageAPPZeroLearn.Text = "加速踏板零位自学习";
            this.tabPageAPPZeroLearn.UseVisualStyleBackColor = true;
            // 
            // myTableLayoutPanel190
            // 
            this.myTableLayoutPanel190.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel190.ColumnCount = 1;
            this.myTableLayoutPanel190.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel190.Controls.Add(this.myTableLayoutPanel191, 0, 1);
            this.myTableLayoutPanel190.Controls.Add(this.myTCAPPZeroLearn, 0, 0);
            this.myTableLayoutPanel190.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel190.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel190.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel190.MyShowBorder = false;
            this.myTableLayoutPanel190.Name = "myTableLayoutPanel190";
            this.myTableLayoutPanel190.RoundCornerBottom = true;
            this.myTableLayoutPanel190.RoundCornerTop = true;
            this.myTableLayoutPanel190.RowCount = 2;
            this.myTableLayoutPanel190.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel190.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 64F));
            this.myTableLayoutPanel190.Size = new System.Drawing.Size(697, 620);
            this.myTableLayoutPanel190.TabIndex = 2;
            // 
            // myTableLayoutPanel191
            // 
            this.myTableLayoutPanel191.BackColor = System.Drawing.SystemColors.Control;
            this.myTableLayoutPanel191.ColumnCount = 2;
            this.myTableLayoutPanel191.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel191.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel191.Controls.Add(this.btnAPPZeroLearnExit, 0, 0);
            this.myTableLayoutPanel191.Controls.Add(this.btnAPPZeroLearnNext, 1, 0);
            this.myTableLayoutPanel191.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel191.Location = new System.Drawing.Point(8, 564);
            this.myTableLayoutPanel191.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel191.MyShowBorder = false;
            this.myTableLayoutPanel191.Name = "myTableLayoutPanel191";
            this.myTableLayoutPanel191.RoundCornerBottom = true;
            this.myTableLayoutPanel191.RoundCornerTop = true;
            this.myTableLayoutPanel191.RowCount = 1;
            this.myTableLayoutPanel191.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel191.Size = new System.Drawing.Size(681, 48);
            this.myTableLayoutPanel191.TabIndex = 4;
            // 
            // btnAPPZeroLearnExit
            // 
            this.btnAPPZeroLearnExit.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnAPPZeroLearnExit.FlatAppearance.BorderSize = 0;
            this.btnAPPZeroLearnExit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAPPZeroLearnExit.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAPPZeroLearnExit.ForeColor = System.Drawing.SystemColors.Window;
            this.btnAPPZeroLearnExit.ImageIndex = 0;
            this.btnAPPZeroLearnExit.ImageList = this.imageListButton;
            this.btnAPPZeroLearnExit.Location = new System.Drawing.Point(3, 6);
            this.btnAPPZeroLearnExit.Name = "btnAPPZeroLearnExit";
            this.btnAPPZeroLearnExit.Size = new System.Drawing.Size(124, 35);
            this.btnAPPZeroLearnExit.TabIndex = 2;
            this.btnAPPZeroLearnExit.Text = "退出";
            this.btnAPPZeroLearnExit.UseVisualStyleBackColor = true;
            this.btnAPPZeroLearnExit.Click += new System.EventHandler(this.btnAPPZeroLearnExit_Click);
            // 
            // btnAPPZeroLearnNext
            // 
            this.btnAPPZeroLearnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAPPZeroLearnNext.FlatAppearance.BorderSize = 0;
            this.btnAPPZeroLearnNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAPPZeroLearnNext.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAPPZeroLearnNext.ForeColor = System.Drawing.SystemColors.Window;
            this.btnAPPZeroLearnNext.ImageIndex = 0;
            this.btnAPPZeroLearnNext.ImageList = this.imageListButton;
            this.btnAPPZeroLearnNext.Location = new System.Drawing.Point(554, 10);
            this.btnAPPZeroLearnNext.Name = "btnAPPZeroLearnNext";
            this.btnAPPZeroLearnNext.Size = new System.Drawing.Size(124, 35);
            this.btnAPPZeroLearnNext.TabIndex = 1;
            this.btnAPPZeroLearnNext.Text = "下一步";
            this.btnAPPZeroLearnNext.UseVisualStyleBackColor = true;
            this.btnAPPZeroLearnNext.Click += new System.EventHandler(this.btnAPPZeroLearnNext_Click);
            // 
            // myTCAPPZeroLearn
            // 
            this.myTCAPPZeroLearn.Controls.Add(this.tabPageAPPZeroLearnStart);
            this.myTCAPPZeroLearn.Controls.Add(this.tabPageAPPZeroLearnSuccess);
            this.myTCAPPZeroLearn.Controls.Add(this.tabPageAPPZeroLearnFailure);
            this.myTCAPPZeroLearn.DisplayAdjust = new System.Windows.Forms.Padding(-4, -5, 4, 4);
            this.myTCAPPZeroLearn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTCAPPZeroLearn.ItemSize = new System.Drawing.Size(20, 21);
            this.myTCAPPZeroLearn.Location = new System.Drawing.Point(0, 0);
            this.myTCAPPZeroLearn.Margin = new System.Windows.Forms.Padding(0);
            this.myTCAPPZeroLearn.Name = "myTCAPPZeroLearn";
            this.myTCAPPZeroLearn.SelectedIndex = 0;
            this.myTCAPPZeroLearn.Size = new System.Drawing.Size(697, 556);
            this.myTCAPPZeroLearn.TabIndex = 3;
            this.myTCAPPZeroLearn.SelectedIndexChanged += new System.EventHandler(this.myTCAPPZeroLearn_SelectedIndexChanged);
            // 
            // tabPageAPPZeroLearnStart
            // 
            this.tabPageAPPZeroLearnStart.BackColor = System.Drawing.Color.Transparent;
            this.tabPageAPPZeroLearnStart.Controls.Add(this.myTableLayoutPanel192);
            this.tabPageAPPZeroLearnStart.Location = new System.Drawing.Point(0, 20);
            this.tabPageAPPZeroLearnStart.Name = "tabPageAPPZeroLearnStart";
            this.tabPageAPPZeroLearnStart.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageAPPZeroLearnStart.Size = new System.Drawing.Size(697, 536);
            this.tabPageAPPZeroLearnStart.TabIndex = 0;
            this.tabPageAPPZeroLearnStart.Text = "开始";
            this.tabPageAPPZeroLearnStart.UseVisualStyleBackColor = true;
            // 
            // myTableLayoutPanel192
            // 
            this.myTableLayoutPanel192.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel192.ColumnCount = 1;
            this.myTableLayoutPanel192.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel192.Controls.Add(this.myTableLayoutPanel193, 0, 0);
            this.myTableLayoutPanel192.Controls.Add(this.lbAPPZeroLearnStart, 0, 1);
            this.myTableLayoutPanel192.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel192.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel192.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel192.MyShowBorder = true;
            this.myTableLayoutPanel192.Name = "myTableLayoutPanel192";
            this.myTableLayoutPanel192.RoundCornerBottom = true;
            this.myTableLayoutPanel192.RoundCornerTop = true;
            this.myTableLayoutPanel192.RowCount = 2;
            this.myTableLayoutPanel192.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            this.myTableLayoutPanel192.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel192.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel192.Size = new System.Drawing.Size(691, 530);
            this.myTableLayoutPanel192.TabIndex = 9;
            // 
            // myTableLayoutPanel193
            // 
            this.myTableLayoutPanel193.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.myTableLayoutPanel193.ColumnCount = 1;
            this.myTableLayoutPanel193.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.myTableLayoutPanel193.Controls.Add(this.lbAPPZeroLearnMain1, 0, 0);
            this.myTableLayoutPanel193.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel193.Location = new System.Drawing.Point(0, 0);
            this.myTableLayoutPanel193.Margin = new System.Windows.Forms.Padding(0);
            this.myTableLayoutPanel193.MyShowBorder = false;
            this.myTableLayoutPanel193.Name = "myTableLayoutPanel193";
            this.myTableLayoutPanel193.RoundCornerBottom = false;
            this.myTableLayoutPanel193.RoundCornerTop = true;
            this.myTableLayoutPanel193.RowCount = 1;
            this.myTableLayoutPanel193.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel193.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            this.myTableLayoutPanel193.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            this.myTableLayoutPanel193.Size = new System.Drawing.Size(691, 21);
            this.myTableLayoutPanel193.TabIndex = 1;
            // 
            // lbAPPZeroLearnMain1
            // 
            this.lbAPPZeroLearnMain1.AutoSize = true;
            this.lbAPPZeroLearnMain1.BackColor = System.Drawing.Color.Transparent;
            this.lbAPPZeroLearnMain1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbAPPZeroLearnMain1.ForeColor = System.Drawing.Color.White;
            this.lbAPPZeroLearnMain1.Location = new System.Drawing.Point(3, 1);
            this.lbAPPZeroLearnMain1.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.lbAPPZeroLearnMain1.Name = "lbAPPZeroLearnMain1";
            this.lbAPPZeroLearnMain1.Size = new System.Drawing.Size(153, 20);
            this.lbAPPZeroLearnMain1.TabIndex = 2;
            this.lbAPPZeroLearnMain1.Text = "加速踏板零位自学习";
            this.lbAPPZeroLearnMain1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbAPPZeroLearnStart
            // 
            this.lbAPPZeroLearnStart.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lbAPPZeroLearnStart.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbAPPZeroLearnStart.Location = new System.Drawing.Point(74, 162);
            this.lbAPPZeroLearnStart.Name = "lbAPPZeroLearnStart";
            this.lbAPPZeroLearnStart.Size = new System.Drawing.Size(543, 227);
            this.lbAPPZeroLearnStart.TabIndex = 2;
            this.lbAPPZeroLearnStart.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tabPageAPPZeroLearnSuccess
            // 
            this.tabPageAPPZeroLearnSuccess.BackColor = System.Drawing.Color.Transparent;
            this.tabPageAPPZeroLearnSuccess.Controls.Add(this.myTableLayoutPanel202);
            this.tabPageAPPZeroLearnSuccess.Location = new System.Drawing.Point(0, 20);
            this.tabPageAPPZeroLearnSuccess.Name = "tabPageAPPZeroLearnSuccess";
            this.tabPageAPPZeroLearnSuccess.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageAPPZeroLearnSuccess.Size = new System.Drawing.Size(697, 536);
            this.tabPageAPPZeroLearnSuccess.TabIndex = 1;
            this.tabPageAPPZeroLearnSuccess.Text = "成功";
            this.tabPageAPPZeroLearnSuccess.UseVisualStyleBackColor = true;
            // 
            // myTableLayoutPanel202
            // 
            this.myTableLayoutPanel202.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel202.ColumnCount = 1;
            this.myTableLayoutPanel202.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel202.Controls.Add(this.myTableLayoutPanel203, 0, 0);
            this.myTableLayoutPanel202.Controls.Add(this.lbAPPZeroLearnSuccess, 0, 1);
            this.myTableLayoutPanel202.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel202.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel202.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel202.MyShowBorder = true;
            this.myTableLayoutPanel202.Name = "myTableLayoutPanel202";
            this.myTableLayoutPanel202.RoundCornerBottom = true;
            this.myTableLayoutPanel202.RoundCornerTop = true;
            this.myTableLayoutPanel202.RowCount = 2;
            this.myTableLayoutPanel202.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel202.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel202.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel202.Size = new System.Drawing.Size(691, 530);
            this.myTableLayoutPanel202.TabIndex = 9;
            // 
            // myTableLayoutPanel203
            // 
            this.myTableLayoutPanel203.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.myTableLayoutPanel203.ColumnCount = 1;
            this.myTableLayoutPanel203.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.myTableLayoutPanel203.Controls.Add(this.lbAPPZeroLearnMain2, 0, 0);
            this.myTableLayoutPanel203.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel203.Location = new System.Drawing.Point(0, 0);
            this.myTableLayoutPanel203.Margin = new System.Windows.Forms.Padding(0);
            this.myTableLayoutPanel203.MyShowBorder = false;
            this.myTableLayoutPanel203.Name = "myTableLayoutPanel203";
            this.myTableLayoutPanel203.RoundCornerBottom = false;
            this.myTableLayoutPanel203.RoundCornerTop = true;
            this.myTableLayoutPanel203.RowCount = 1;
            this.myTableLayoutPanel203.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel203.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel203.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel203.Size = new System.Drawing.Size(691, 25);
            this.myTableLayoutPanel203.TabIndex = 1;
            // 
            // lbAPPZeroLearnMain2
            // 
            this.lbAPPZeroLearnMain2.AutoSize = true;
            this.lbAPPZeroLearnMain2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbAPPZeroLearnMain2.ForeColor = System.Drawing.Color.White;
            this.lbAPPZeroLearnMain2.Location = new System.Drawing.Point(3, 1);
            this.lbAPPZeroLearnMain2.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.lbAPPZeroLearnMain2.Name = "lbAPPZeroLearnMain2";
            this.lbAPPZeroLearnMain2.Size = new System.Drawing.Size(153, 20);
            this.lbAPPZeroLearnMain2.TabIndex = 2;
            this.lbAPPZeroLearnMain2.Text = "加速踏板零位自学习";
            this.lbAPPZeroLearnMain2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbAPPZeroLearnSuccess
            // 
            this.lbAPPZeroLearnSuccess.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.lbAPPZeroLearnSuccess.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lbAPPZeroLearnSuccess.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbAPPZeroLearnSuccess.Location = new System.Drawing.Point(74, 164);
            this.lbAPPZeroLearnSuccess.Name = "lbAPPZeroLearnSuccess";
            this.lbAPPZeroLearnSuccess.Size = new System.Drawing.Size(543, 227);
            this.lbAPPZeroLearnSuccess.TabIndex = 2;
            this.lbAPPZeroLearnSuccess.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tabPageAPPZeroLearnFailure
            // 
            this.tabPageAPPZeroLearnFailure.BackColor = System.Drawing.Color.Transparent;
            this.tabPageAPPZeroLearnFailure.Controls.Add(this.myTableLayoutPanel204);
            this.tabPageAPPZeroLearnFailure.Location = new System.Drawing.Point(0, 20);
            this.tabPageAPPZeroLearnFailure.Name = "tabPageAPPZeroLearnFailure";
            this.tabPageAPPZeroLearnFailure.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageAPPZeroLearnFailure.Size = new System.Drawing.Size(697, 536);
            this.tabPageAPPZeroLearnFailure.TabIndex = 2;
            this.tabPageAPPZeroLearnFailure.Text = "失败";
            this.tabPageAPPZeroLearnFailure.UseVisualStyleBackColor = true;
            // 
            // myTableLayoutPanel204
            // 
            this.myTableLayoutPanel204.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel204.ColumnCount = 1;
            this.myTableLayoutPanel204.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel204.Controls.Add(this.myTableLayoutPanel205, 0, 0);
            this.myTableLayoutPanel204.Controls.Add(this.lbAPPZeroLearnFailure, 0, 1);
            this.myTableLayoutPanel204.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel204.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel204.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel204.MyShowBorder = true;
            this.myTableLayoutPanel204.Name = "myTableLayoutPanel204";
            this.myTableLayoutPanel204.RoundCornerBottom = true;
            this.myTableLayoutPanel204.RoundCornerTop = true;
            this.myTableLayoutPanel204.RowCount = 2;
            this.myTableLayoutPanel204.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel204.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel204.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel204.Size = new System.Drawing.Size(691, 530);
            this.myTableLayoutPanel204.TabIndex = 8;
            // 
            // myTableLayoutPanel205
            // 
            this.myTableLayoutPanel205.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.myTableLayoutPanel205.ColumnCount = 1;
            this.myTableLayoutPanel205.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.myTableLayoutPanel205.Controls.Add(this.lbAPPZeroLearnMain3, 0, 0);
        }
    }
}
