namespace VDS.Pages_Shortcut
{
    partial class StudyAdjust
    {
        private void InitializeComponentPart8()
        {
            myTableLayoutPanel85.ColumnCount = 2;
            myTableLayoutPanel85.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            myTableLayoutPanel85.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            myTableLayoutPanel85.Controls.Add(this.vdsButtonTCUNext_ZP11, 1, 0);
            myTableLayoutPanel85.Controls.Add(this.vdsButtonTCUExit_ZP11, 0, 0);
            myTableLayoutPanel85.Dock = System.Windows.Forms.DockStyle.Fill;
            myTableLayoutPanel85.Location = new System.Drawing.Point(8, 568);
            myTableLayoutPanel85.Margin = new System.Windows.Forms.Padding(8);
            myTableLayoutPanel85.MyShowBorder = false;
            myTableLayoutPanel85.Name = "myTableLayoutPanel85";
            myTableLayoutPanel85.RoundCornerBottom = true;
            myTableLayoutPanel85.RoundCornerTop = true;
            myTableLayoutPanel85.RowCount = 1;
            myTableLayoutPanel85.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            myTableLayoutPanel85.Size = new System.Drawing.Size(681, 44);
            myTableLayoutPanel85.TabIndex = 0;
            // 
            // vdsButtonTCUNext_ZP11
            // 
            this.vdsButtonTCUNext_ZP11.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vdsButtonTCUNext_ZP11.FlatAppearance.BorderSize = 0;
            this.vdsButtonTCUNext_ZP11.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.vdsButtonTCUNext_ZP11.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.vdsButtonTCUNext_ZP11.ForeColor = System.Drawing.SystemColors.ControlText;
            this.vdsButtonTCUNext_ZP11.ImageIndex = 0;
            this.vdsButtonTCUNext_ZP11.ImageList = this.imageListButton;
            this.vdsButtonTCUNext_ZP11.Location = new System.Drawing.Point(554, 6);
            this.vdsButtonTCUNext_ZP11.Name = "vdsButtonTCUNext_ZP11";
            this.vdsButtonTCUNext_ZP11.Size = new System.Drawing.Size(124, 35);
            this.vdsButtonTCUNext_ZP11.TabIndex = 3;
            this.vdsButtonTCUNext_ZP11.Text = "下一步";
            this.vdsButtonTCUNext_ZP11.UseVisualStyleBackColor = true;
            this.vdsButtonTCUNext_ZP11.Click += new System.EventHandler(this.vdsButtonTCUNext_ZP11_Click);
            // 
            // vdsButtonTCUExit_ZP11
            // 
            this.vdsButtonTCUExit_ZP11.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vdsButtonTCUExit_ZP11.FlatAppearance.BorderSize = 0;
            this.vdsButtonTCUExit_ZP11.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.vdsButtonTCUExit_ZP11.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.vdsButtonTCUExit_ZP11.ForeColor = System.Drawing.SystemColors.ControlText;
            this.vdsButtonTCUExit_ZP11.ImageIndex = 0;
            this.vdsButtonTCUExit_ZP11.ImageList = this.imageListButton;
            this.vdsButtonTCUExit_ZP11.Location = new System.Drawing.Point(3, 6);
            this.vdsButtonTCUExit_ZP11.Name = "vdsButtonTCUExit_ZP11";
            this.vdsButtonTCUExit_ZP11.Size = new System.Drawing.Size(124, 35);
            this.vdsButtonTCUExit_ZP11.TabIndex = 2;
            this.vdsButtonTCUExit_ZP11.Text = "退出";
            this.vdsButtonTCUExit_ZP11.UseVisualStyleBackColor = true;
            this.vdsButtonTCUExit_ZP11.Click += new System.EventHandler(this.vdsButtonTCUExit_ZP11_Click);
            // 
            // myTabControl9
            // 
            this.myTabControl9.Controls.Add(this.tabPageTCU1_ZP11);
            this.myTabControl9.Controls.Add(this.tabPageTCU2_ZP11);
            this.myTabControl9.Controls.Add(this.tabPageTCU3_ZP11);
            this.myTabControl9.Controls.Add(this.tabPageTCU4_ZP11);
            this.myTabControl9.Controls.Add(this.tabPageTCU5_ZP11);
            this.myTabControl9.Controls.Add(this.tabPageTCU6_ZP11);
            this.myTabControl9.DisplayAdjust = new System.Windows.Forms.Padding(-4, -5, 4, 4);
            this.myTabControl9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTabControl9.ItemSize = new System.Drawing.Size(0, 20);
            this.myTabControl9.Location = new System.Drawing.Point(0, 0);
            this.myTabControl9.Margin = new System.Windows.Forms.Padding(0);
            this.myTabControl9.Name = "myTabControl9";
            this.myTabControl9.SelectedIndex = 0;
            this.myTabControl9.Size = new System.Drawing.Size(697, 560);
            this.myTabControl9.TabIndex = 1;
            this.myTabControl9.SelectedIndexChanged += new System.EventHandler(this.myTabControl9_SelectedIndexChanged);
            // 
            // tabPageTCU1_ZP11
            // 
            this.tabPageTCU1_ZP11.BackColor = System.Drawing.Color.Transparent;
            this.tabPageTCU1_ZP11.Controls.Add(this.myTableLayoutPanel86);
            this.tabPageTCU1_ZP11.Location = new System.Drawing.Point(0, 19);
            this.tabPageTCU1_ZP11.Name = "tabPageTCU1_ZP11";
            this.tabPageTCU1_ZP11.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageTCU1_ZP11.Size = new System.Drawing.Size(697, 541);
            this.tabPageTCU1_ZP11.TabIndex = 0;
            this.tabPageTCU1_ZP11.Text = "欢迎界面";
            this.tabPageTCU1_ZP11.UseVisualStyleBackColor = true;
            // 
            // myTableLayoutPanel86
            // 
            this.myTableLayoutPanel86.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel86.ColumnCount = 1;
            this.myTableLayoutPanel86.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel86.Controls.Add(this.label57, 0, 0);
            this.myTableLayoutPanel86.Controls.Add(this.myTableLayoutPanel87, 0, 1);
            this.myTableLayoutPanel86.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel86.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel86.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel86.MyShowBorder = true;
            this.myTableLayoutPanel86.Name = "myTableLayoutPanel86";
            this.myTableLayoutPanel86.RoundCornerBottom = true;
            this.myTableLayoutPanel86.RoundCornerTop = true;
            this.myTableLayoutPanel86.RowCount = 2;
            this.myTableLayoutPanel86.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel86.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel86.Size = new System.Drawing.Size(691, 535);
            this.myTableLayoutPanel86.TabIndex = 0;
            // 
            // label57
            // 
            this.label57.AutoSize = true;
            this.label57.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.label57.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label57.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label57.ForeColor = System.Drawing.SystemColors.Window;
            this.label57.Location = new System.Drawing.Point(1, 1);
            this.label57.Margin = new System.Windows.Forms.Padding(1, 1, 1, 0);
            this.label57.Name = "label57";
            this.label57.Size = new System.Drawing.Size(689, 19);
            this.label57.TabIndex = 1;
            this.label57.Text = "变速器重置学习值";
            // 
            // myTableLayoutPanel87
            // 
            this.myTableLayoutPanel87.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel87.ColumnCount = 1;
            this.myTableLayoutPanel87.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 23.97959F));
            this.myTableLayoutPanel87.Controls.Add(this.label64, 0, 0);
            this.myTableLayoutPanel87.Controls.Add(this.myTableLayoutPanel91, 0, 1);
            this.myTableLayoutPanel87.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel87.Location = new System.Drawing.Point(1, 21);
            this.myTableLayoutPanel87.Margin = new System.Windows.Forms.Padding(1);
            this.myTableLayoutPanel87.MyShowBorder = false;
            this.myTableLayoutPanel87.Name = "myTableLayoutPanel87";
            this.myTableLayoutPanel87.RoundCornerBottom = true;
            this.myTableLayoutPanel87.RoundCornerTop = true;
            this.myTableLayoutPanel87.RowCount = 2;
            this.myTableLayoutPanel87.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel87.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 353F));
            this.myTableLayoutPanel87.Size = new System.Drawing.Size(689, 513);
            this.myTableLayoutPanel87.TabIndex = 2;
            // 
            // label64
            // 
            this.label64.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label64.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label64.Location = new System.Drawing.Point(3, 3);
            this.label64.Margin = new System.Windows.Forms.Padding(3);
            this.label64.Name = "label64";
            this.label64.Size = new System.Drawing.Size(683, 154);
            this.label64.TabIndex = 4;
            this.label64.Text = "此功能将完成变速器模块重置学习值\r\n请选择学习内容：";
            this.label64.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // myTableLayoutPanel91
            // 
            this.myTableLayoutPanel91.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel91.ColumnCount = 2;
            this.myTableLayoutPanel91.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 45F));
            this.myTableLayoutPanel91.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 55F));
            this.myTableLayoutPanel91.Controls.Add(this.rbClutch, 1, 0);
            this.myTableLayoutPanel91.Controls.Add(this.rbAccumulator, 1, 1);
            this.myTableLayoutPanel91.Controls.Add(this.rbClutchKiss, 1, 2);
            this.myTableLayoutPanel91.Controls.Add(this.rbGearbox, 1, 3);
            this.myTableLayoutPanel91.Controls.Add(this.rbNewAct, 1, 4);
            this.myTableLayoutPanel91.Controls.Add(this.rbErase, 1, 5);
            this.myTableLayoutPanel91.Controls.Add(this.rbWriting, 1, 6);
            this.myTableLayoutPanel91.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel91.Location = new System.Drawing.Point(8, 168);
            this.myTableLayoutPanel91.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel91.MyShowBorder = false;
            this.myTableLayoutPanel91.Name = "myTableLayoutPanel91";
            this.myTableLayoutPanel91.RoundCornerBottom = true;
            this.myTableLayoutPanel91.RoundCornerTop = true;
            this.myTableLayoutPanel91.RowCount = 8;
            this.myTableLayoutPanel91.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.myTableLayoutPanel91.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.myTableLayoutPanel91.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.myTableLayoutPanel91.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.myTableLayoutPanel91.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.myTableLayoutPanel91.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.myTableLayoutPanel91.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.myTableLayoutPanel91.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel91.Size = new System.Drawing.Size(673, 337);
            this.myTableLayoutPanel91.TabIndex = 5;
            // 
            // rbClutch
            // 
            this.rbClutch.AutoSize = true;
            this.rbClutch.BackColor = System.Drawing.Color.Transparent;
            this.rbClutch.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.rbClutch.Location = new System.Drawing.Point(305, 3);
            this.rbClutch.Name = "rbClutch";
            this.rbClutch.Size = new System.Drawing.Size(117, 24);
            this.rbClutch.TabIndex = 1;
            this.rbClutch.TabStop = true;
            this.rbClutch.Text = "Clutch purge";
            this.rbClutch.UseVisualStyleBackColor = false;
            this.rbClutch.Click += new System.EventHandler(this.rbClutch_Click);
            // 
            // rbAccumulator
            // 
            this.rbAccumulator.AutoSize = true;
            this.rbAccumulator.BackColor = System.Drawing.Color.Transparent;
            this.rbAccumulator.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.rbAccumulator.Location = new System.Drawing.Point(305, 43);
            this.rbAccumulator.Name = "rbAccumulator";
            this.rbAccumulator.Size = new System.Drawing.Size(237, 24);
            this.rbAccumulator.TabIndex = 2;
            this.rbAccumulator.TabStop = true;
            this.rbAccumulator.Text = "Accumulator depressurization";
            this.rbAccumulator.UseVisualStyleBackColor = false;
            this.rbAccumulator.Click += new System.EventHandler(this.rbAccumulator_Click);
            // 
            // rbClutchKiss
            // 
            this.rbClutchKiss.AutoSize = true;
            this.rbClutchKiss.BackColor = System.Drawing.Color.Transparent;
            this.rbClutchKiss.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.rbClutchKiss.Location = new System.Drawing.Point(305, 83);
            this.rbClutchKiss.Name = "rbClutchKiss";
            this.rbClutchKiss.Size = new System.Drawing.Size(233, 24);
            this.rbClutchKiss.TabIndex = 3;
            this.rbClutchKiss.TabStop = true;
            this.rbClutchKiss.Text = "Clutch Kiss point self learning";
            this.rbClutchKiss.UseVisualStyleBackColor = false;
            this.rbClutchKiss.Click += new System.EventHandler(this.rbClutchKiss_Click);
            // 
            // rbGearbox
            // 
            this.rbGearbox.AutoSize = true;
            this.rbGearbox.BackColor = System.Drawing.Color.Transparent;
            this.rbGearbox.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.rbGearbox.Location = new System.Drawing.Point(305, 123);
            this.rbGearbox.Name = "rbGearbox";
            this.rbGearbox.Size = new System.Drawing.Size(211, 24);
            this.rbGearbox.TabIndex = 4;
            this.rbGearbox.TabStop = true;
            this.rbGearbox.Text = "Gearbox Grid self learning";
            this.rbGearbox.UseVisualStyleBackColor = false;
            this.rbGearbox.Click += new System.EventHandler(this.rbGearbox_Click);
            // 
            // rbNewAct
            // 
            this.rbNewAct.AutoSize = true;
            this.rbNewAct.BackColor = System.Drawing.Color.Transparent;
            this.rbNewAct.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.rbNewAct.Location = new System.Drawing.Point(305, 163);
            this.rbNewAct.Name = "rbNewAct";
            this.rbNewAct.Size = new System.Drawing.Size(121, 24);
            this.rbNewAct.TabIndex = 5;
            this.rbNewAct.TabStop = true;
            this.rbNewAct.Text = "New actuator";
            this.rbNewAct.UseVisualStyleBackColor = false;
            this.rbNewAct.Click += new System.EventHandler(this.rbNewAct_Click);
            // 
            // rbErase
            // 
            this.rbErase.AutoSize = true;
            this.rbErase.BackColor = System.Drawing.Color.Transparent;
            this.rbErase.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.rbErase.Location = new System.Drawing.Point(305, 203);
            this.rbErase.Name = "rbErase";
            this.rbErase.Size = new System.Drawing.Size(211, 24);
            this.rbErase.TabIndex = 6;
            this.rbErase.TabStop = true;
            this.rbErase.Text = "Erase system data in TCU";
            this.rbErase.UseVisualStyleBackColor = false;
            this.rbErase.Click += new System.EventHandler(this.rbErase_Click);
            // 
            // rbWriting
            // 
            this.rbWriting.AutoSize = true;
            this.rbWriting.BackColor = System.Drawing.Color.Transparent;
            this.rbWriting.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.rbWriting.Location = new System.Drawing.Point(305, 243);
            this.rbWriting.Name = "rbWriting";
            this.rbWriting.Size = new System.Drawing.Size(112, 24);
            this.rbWriting.TabIndex = 7;
            this.rbWriting.TabStop = true;
            this.rbWriting.Text = "Writing data";
            this.rbWriting.UseVisualStyleBackColor = false;
            this.rbWriting.Click += new System.EventHandler(this.rbWriting_Click);
            // 
            // tabPageTCU2_ZP11
            // 
            this.tabPageTCU2_ZP11.BackColor = System.Drawing.Color.Transparent;
            this.tabPageTCU2_ZP11.Controls.Add(this.myTableLayoutPanel88);
            this.tabPageTCU2_ZP11.Location = new System.Drawing.Point(0, 19);
            this.tabPageTCU2_ZP11.Name = "tabPageTCU2_ZP11";
            this.tabPageTCU2_ZP11.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageTCU2_ZP11.Size = new System.Drawing.Size(697, 541);
            this.tabPageTCU2_ZP11.TabIndex = 1;
            this.tabPageTCU2_ZP11.Text = "提示界面";
            this.tabPageTCU2_ZP11.UseVisualStyleBackColor = true;
            // 
            // myTableLayoutPanel88
            // 
            this.myTableLayoutPanel88.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel88.ColumnCount = 1;
            this.myTableLayoutPanel88.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel88.Controls.Add(this.label66, 0, 0);
            this.myTableLayoutPanel88.Controls.Add(this.myTableLayoutPanel92, 0, 1);
            this.myTableLayoutPanel88.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel88.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel88.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel88.MyShowBorder = true;
            this.myTableLayoutPanel88.Name = "myTableLayoutPanel88";
            this.myTableLayoutPanel88.RoundCornerBottom = true;
            this.myTableLayoutPanel88.RoundCornerTop = true;
            this.myTableLayoutPanel88.RowCount = 2;
            this.myTableLayoutPanel88.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel88.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel88.Size = new System.Drawing.Size(691, 535);
            this.myTableLayoutPanel88.TabIndex = 0;
            // 
            // label66
            // 
            this.label66.AutoSize = true;
            this.label66.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.label66.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label66.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label66.ForeColor = System.Drawing.SystemColors.Window;
            this.label66.Location = new System.Drawing.Point(1, 1);
            this.label66.Margin = new System.Windows.Forms.Padding(1, 1, 1, 0);
            this.label66.Name = "label66";
            this.label66.Size = new System.Drawing.Size(689, 19);
            this.label66.TabIndex = 2;
            this.label66.Text = "变速器重置学习值";
            // 
            // myTableLayoutPanel92
            // 
            this.myTableLayoutPanel92.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel92.ColumnCount = 2;
            this.myTableLayoutPanel92.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.myTableLayoutPanel92.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.myTableLayoutPanel92.Controls.Add(this.lblIdleTip, 1, 0);
            this.myTableLayoutPanel92.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel92.Location = new System.Drawing.Point(8, 28);
            this.myTableLayoutPanel92.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel92.MyShowBorder = false;
            this.myTableLayoutPanel92.Name = "myTableLayoutPanel92";
            this.myTableLayoutPanel92.RoundCornerBottom = true;
            this.myTableLayoutPanel92.RoundCornerTop = true;
            this.myTableLayoutPanel92.RowCount = 1;
            this.myTableLayoutPanel92.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel92.Size = new System.Drawing.Size(675, 499);
            this.myTableLayoutPanel92.TabIndex = 3;
            // 
            // lblIdleTip
            // 
            this.lblIdleTip.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblIdleTip.Location = new System.Drawing.Point(273, 3);
            this.lblIdleTip.Margin = new System.Windows.Forms.Padding(3);
            this.lblIdleTip.Name = "lblIdleTip";
            this.lblIdleTip.Size = new System.Drawing.Size(399, 419);
            this.lblIdleTip.TabIndex = 4;
            this.lblIdleTip.Text = "请确 认满足以下条件：\r\n1.engine off and K15 on\r\n2. clutch position sensor ok\r\n3. clutch actuator OK\r\n4. brake pressed\r\n";
            this.lblIdleTip.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tabPageTCU3_ZP11
            // 
            this.tabPageTCU3_ZP11.BackColor = System.Drawing.Color.Transparent;
            this.tabPageTCU3_ZP11.Controls.Add(this.myTableLayoutPanel89);
            this.tabPageTCU3_ZP11.Location = new System.Drawing.Point(0, 19);
            this.tabPageTCU3_ZP11.Name = "tabPageTCU3_ZP11";
            this.tabPageTCU3_ZP11.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageTCU3_ZP11.Size = new System.Drawing.Size(697, 541);
            this.tabPageTCU3_ZP11.TabIndex = 2;
            this.tabPageTCU3_ZP11.Text = "提示界面2";
            this.tabPageTCU3_ZP11.UseVisualStyleBackColor = true;
            // 
            // myTableLayoutPanel89
            // 
            this.myTableLayoutPanel89.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel89.ColumnCount = 1;
            this.myTableLayoutPanel89.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel89.Controls.Add(this.myTableLayoutPanel90, 0, 1);
            this.myTableLayoutPanel89.Controls.Add(this.label69, 0, 0);
            this.myTableLayoutPanel89.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel89.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel89.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel89.MyShowBorder = true;
            this.myTableLayoutPanel89.Name = "myTableLayoutPanel89";
            this.myTableLayoutPanel89.RoundCornerBottom = true;
            this.myTableLayoutPanel89.RoundCornerTop = true;
            this.myTableLayoutPanel89.RowCount = 2;
            this.myTableLayoutPanel89.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel89.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel89.Size = new System.Drawing.Size(691, 535);
            this.myTableLayoutPanel89.TabIndex = 0;
            // 
            // myTableLayoutPanel90
            // 
            this.myTableLayoutPanel90.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel90.ColumnCount = 1;
            this.myTableLayoutPanel90.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel90.Controls.Add(this.label67, 0, 1);
            this.myTableLayoutPanel90.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel90.Location = new System.Drawing.Point(1, 21);
            this.myTableLayoutPanel90.Margin = new System.Windows.Forms.Padding(1);
            this.myTableLayoutPanel90.MyShowBorder = false;
            this.myTableLayoutPanel90.Name = "myTableLayoutPanel90";
            this.myTableLayoutPanel90.RoundCornerBottom = true;
            this.myTableLayoutPanel90.RoundCornerTop = true;
            this.myTableLayoutPanel90.RowCount = 2;
            this.myTableLayoutPanel90.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel90.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel90.Size = new System.Drawing.Size(689, 513);
            this.myTableLayoutPanel90.TabIndex = 4;
            // 
            // label67
            // 
            this.label67.AutoSize = true;
            this.label67.Dock = System.Windows.Forms.DockStyle.Top;
            this.label67.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label67.Location = new System.Drawing.Point(3, 256);
            this.label67.Name = "label67";
            this.label67.Size = new System.Drawing.Size(683, 17);
            this.label67.TabIndex = 4;
            this.label67.Text = "press the brake, click next step…….";
            this.label67.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label69
            // 
            this.label69.AutoSize = true;
            this.label69.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.label69.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label69.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label69.ForeColor = System.Drawing.SystemColors.Window;
            this.label69.Location = new System.Drawing.Point(1, 1);
            this.label69.Margin = new System.Windows.Forms.Padding(1, 1, 1, 0);
            this.label69.Name = "label69";
            this.label69.Size = new System.Drawing.Size(689, 19);
            this.label69.TabIndex = 3;
            this.label69.Text = "变速器重置学习值";
            // 
            // tabPageTCU4_ZP11
            // 
            this.tabPageTCU4_ZP11.BackColor = System.Drawing.Color.Transparent;
            this.tabPageTCU4_ZP11.Controls.Add(this.myTableLayoutPanel93);
            this.tabPageTCU4_ZP11.Location = new System.Drawing.Point(0, 19);
            this.tabPageTCU4_ZP11.Name = "tabPageTCU4_ZP11";
            this.tabPageTCU4_ZP11.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageTCU4_ZP11.Size = new System.Drawing.Size(697, 541);
            this.tabPageTCU4_ZP11.TabIndex = 3;
            this.tabPageTCU4_ZP11.Text = "结果界面";
            this.tabPageTCU4_ZP11.UseVisualStyleBackColor = true;
            // 
            // myTableLayoutPanel93
            // 
            this.myTableLayoutPanel93.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel93.ColumnCount = 1;
            this.myTableLayoutPanel93.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel93.Controls.Add(this.myTableLayoutPanel94, 0, 1);
            this.myTableLayoutPanel93.Controls.Add(this.label72, 0, 0);
            this.myTableLayoutPanel93.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel93.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel93.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel93.MyShowBorder = true;
            this.myTableLayoutPanel93.Name = "myTableLayoutPanel93";
            this.myTableLayoutPanel93.RoundCornerBottom = true;
            this.myTableLayoutPanel93.RoundCornerTop = true;
            this.myTableLayoutPanel93.RowCount = 2;
            this.myTableLayoutPanel93.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel93.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel93.Size = new System.Drawing.Size(691, 535);
            this.myTableLayoutPanel93.TabIndex = 0;
            // 
            // myTableLayoutPanel94
            // 
            this.myTableLayoutPanel94.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel94.ColumnCount = 1;
            this.myTableLayoutPanel94.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel94.Controls.Add(this.lblTCUMsg_ZP11, 0, 1);
            this.myTableLayoutPanel94.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel94.Location = new System.Drawing.Point(1, 21);
            this.myTableLayoutPanel94.Margin = new System.Windows.Forms.Padding(1);
            this.myTableLayoutPanel94.MyShowBorder = false;
            this.myTableLayoutPanel94.Name = "myTableLayoutPanel94";
            this.myTableLayoutPanel94.RoundCornerBottom = true;
            this.myTableLayoutPanel94.RoundCornerTop = true;
            this.myTableLayoutPanel94.RowCount = 2;
            this.myTableLayoutPanel94.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel94.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel94.Size = new System.Drawing.Size(689, 513);
            this.myTableLayoutPanel94.TabIndex = 4;
            // 
            // lblTCUMsg_ZP11
            // 
            this.lblTCUMsg_ZP11.AutoSize = true;
            this.lblTCUMsg_ZP11.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTCUMsg_ZP11.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTCUMsg_ZP11.Location = new System.Drawing.Point(3, 256);
            this.lblTCUMsg_ZP11.Name = "lblTCUMsg_ZP11";
            this.lblTCUMsg_ZP11.Size = new System.Drawing.Size(683, 17);
            this.lblTCUMsg_ZP11.TabIndex = 4;
            this.lblTCUMsg_ZP11.Text = "程序成功";
            this.lblTCUMsg_ZP11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label72
            // 
            this.label72.AutoSize = true;
            this.label72.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.label72.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label72.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label72.ForeColor = System.Drawing.SystemColors.Window;
            this.label72.Location = new System.Drawing.Point(1, 1);
            this.label72.Margin = new System.Windows.Forms.Padding(1, 1, 1, 0);
            this.label72.Name = "label72";
            this.label72.Size = new System.Drawing.Size(689, 19);
            this.label72.TabIndex = 3;
            this.label72.Text = "变速器重置学习值";
            // 
            // tabPageTCU5_ZP11
            // 
            this.tabPageTCU5_ZP11.BackColor = System.Drawing.Color.Transparent;
            this.tabPageTCU5_ZP11.Controls.Add(this.myTableLayoutPanel95);
            this.tabPageTCU5_ZP11.Location = new System.Drawing.Point(0, 19);
            this.tabPageTCU5_ZP11.Name = "tabPageTCU5_ZP11";
            this.tabPageTCU5_ZP11.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageTCU5_ZP11.Size = new System.Drawing.Size(697, 541);
            this.tabPageTCU5_ZP11.TabIndex = 4;
            this.tabPageTCU5_ZP11.Text = "Earse界面";
            this.tabPageTCU5_ZP11.UseVisualStyleBackColor = true;
            // 
            // myTableLayoutPanel95
            // 
            this.myTableLayoutPanel95.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel95.ColumnCount = 1;
            this.myTableLayoutPanel95.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel95.Controls.Add(this.myTableLayoutPanel96, 0, 1);
            this.myTableLayoutPanel95.Controls.Add(this.label68, 0, 0);
            this.myTableLayoutPanel95.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel95.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel95.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel95.MyShowBorder = true;
            this.myTableLayoutPanel95.Name = "myTableLayoutPanel95";
            this.myTableLayoutPanel95.RoundCornerBottom = true;
            this.myTableLayoutPanel95.RoundCornerTop = true;
            this.myTableLayoutPanel95.RowCount = 2;
            this.myTableLayoutPanel95.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel95.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel95.Size = new System.Drawing.Size(691, 535);
            this.myTableLayoutPanel95.TabIndex = 0;
            // 
            // myTableLayoutPanel96
            // 
            this.myTableLayoutPanel96.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel96.ColumnCount = 2;
            this.myTableLayoutPanel96.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.myTableLayoutPanel96.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.myTableLayoutPanel96.Controls.Add(this.rb00, 1, 1);
            this.myTableLayoutPanel96.Controls.Add(this.rb01, 1, 2);
            this.myTableLayoutPanel96.Controls.Add(this.rb02, 1, 3);
            this.myTableLayoutPanel96.Controls.Add(this.rb03, 1, 4);
            this.myTableLayoutPanel96.Controls.Add(this.rb04, 1, 5);
            this.myTableLayoutPanel96.Controls.Add(this.rb05, 1, 6);
            this.myTableLayoutPanel96.Controls.Add(this.rb06, 1, 7);
            this.myTableLayoutPanel96.Controls.Add(this.rb07, 1, 8);
            this.myTableLayoutPanel96.Controls.Add(this.rb08, 1, 9);
            this.myTableLayoutPanel96.Controls.Add(this.rb09, 1, 10);
            this.myTableLayoutPanel96.Controls.Add(this.rb0A, 1, 11);
            this.myTableLayoutPanel96.Controls.Add(this.label65, 1, 0);
            this.myTableLayoutPanel96.Controls.Add(this.radioButton3, 1, 12);
            this.myTableLayoutPanel96.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel96.Location = new System.Drawing.Point(1, 21);
            this.myTableLayoutPanel96.Margin = new System.Windows.Forms.Padding(1);
            this.myTableLayoutPanel96.MyShowBorder = false;
            this.myTableLayoutPanel96.Name = "myTableLayoutPanel96";
            this.myTableLayoutPanel96.RoundCornerBottom = true;
            this.myTableLayoutPanel96.RoundCornerTop = true;
            this.myTableLayoutPanel96.RowCount = 14;
            this.myTableLayoutPanel96.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.myTableLayoutPanel96.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.myTableLayoutPanel96.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.myTableLayoutPanel96.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.myTableLayoutPanel96.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.myTableLayoutPanel96.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.myTableLayoutPanel96.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.myTableLayoutPanel96.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.myTableLayoutPanel96.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.myTableLayoutPanel96.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.myTableLayoutPanel96.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.myTableLayoutPanel96.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.myTableLayoutPanel96.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.myTableLayoutPanel96.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel96.Size = new System.Drawing.Size(689, 513);
            this.myTableLayoutPanel96.TabIndex = 4;
            // 
            // rb00
            // 
            this.rb00.AutoSize = true;
            this.rb00.BackColor = System.Drawing.Color.Transparent;
            this.rb00.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.rb00.Location = new System.Drawing.Point(278, 33);
            this.rb00.Name = "rb00";
            this.rb00.Size = new System.Drawing.Size(213, 24);
            this.rb00.TabIndex = 1;
            this.rb00.TabStop = true;
            this.rb00.Text = "Replacement clutch group";
            this.rb00.UseVisualStyleBackColor = false;
            this.rb00.Click += new System.EventHandler(this.rb00_Click);
            // 
            // rb01
            // 
            this.rb01.AutoSize = true;
            this.rb01.BackColor = System.Drawing.Color.Transparent;
            this.rb01.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.rb01.Location = new System.Drawing.Point(278, 63);
            this.rb01.Name = "rb01";
            this.rb01.Size = new System.Drawing.Size(208, 24);
            this.rb01.TabIndex = 2;
            this.rb01.TabStop = true;
            this.rb01.Text = "Replacement hydraulic kit";
            this.rb01.UseVisualStyleBackColor = false;
            this.rb01.Click += new System.EventHandler(this.rb01_Click);
            // 
            // rb02
            // 
            this.rb02.AutoSize = true;
            this.rb02.BackColor = System.Drawing.Color.Transparent;
            this.rb02.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.rb02.Location = new System.Drawing.Point(278, 93);
            this.rb02.Name = "rb02";
            this.rb02.Size = new System.Drawing.Size(183, 24);
            this.rb02.TabIndex = 3;
            this.rb02.TabStop = true;
            this.rb02.Text = "Replacement gearbox";
            this.rb02.UseVisualStyleBackColor = false;
            this.rb02.Click += new System.EventHandler(this.rb02_Click);
            // 
            // rb03
            // 
            this.rb03.AutoSize = true;
            this.rb03.BackColor = System.Drawing.Color.Transparent;
            this.rb03.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.rb03.Location = new System.Drawing.Point(278, 123);
            this.rb03.Name = "rb03";
            this.rb03.Size = new System.Drawing.Size(159, 24);
            this.rb03.TabIndex = 4;
            this.rb03.TabStop = true;
            this.rb03.Text = "Replacement lever";
            this.rb03.UseVisualStyleBackColor = false;
            this.rb03.Click += new System.EventHandler(this.rb03_Click);
            // 
            // rb04
            // 
            this.rb04.AutoSize = true;
            this.rb04.BackColor = System.Drawing.Color.Transparent;
            this.rb04.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.rb04.Location = new System.Drawing.Point(278, 153);
            this.rb04.Name = "rb04";
            this.rb04.Size = new System.Drawing.Size(242, 24);
            this.rb04.TabIndex = 5;
            this.rb04.TabStop = true;
            this.rb04.Text = "Replacement lever on steering";
            this.rb04.UseVisualStyleBackColor = false;
            this.rb04.Click += new System.EventHandler(this.rb04_Click);
            // 
            // rb05
            // 
            this.rb05.AutoSize = true;
            this.rb05.BackColor = System.Drawing.Color.Transparent;
            this.rb05.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.rb05.Location = new System.Drawing.Point(278, 183);
            this.rb05.Name = "rb05";
            this.rb05.Size = new System.Drawing.Size(166, 24);
            this.rb05.TabIndex = 6;
            this.rb05.TabStop = true;
            this.rb05.Text = "Replacement pump";
            this.rb05.UseVisualStyleBackColor = false;
            this.rb05.Click += new System.EventHandler(this.rb05_Click);
            // 
            // rb06
            // 
            this.rb06.AutoSize = true;
            this.rb06.BackColor = System.Drawing.Color.Transparent;
            this.rb06.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.rb06.Location = new System.Drawing.Point(278, 213);
            this.rb06.Name = "rb06";
            this.rb06.Size = new System.Drawing.Size(213, 24);
            this.rb06.TabIndex = 7;
            this.rb06.TabStop = true;
            this.rb06.Text = "Replacement accumulator";
            this.rb06.UseVisualStyleBackColor = false;
            this.rb06.Click += new System.EventHandler(this.rb06_Click);
            // 
            // rb07
            // 
            this.rb07.AutoSize = true;
            this.rb07.BackColor = System.Drawing.Color.Transparent;
            this.rb07.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.rb07.Location = new System.Drawing.Point(278, 243);
            this.rb07.Name = "rb07";
            this.rb07.Size = new System.Drawing.Size(203, 24);
            this.rb07.TabIndex = 8;
            this.rb07.TabStop = true;
            this.rb07.Text = "Replacement pump relay";
            this.rb07.UseVisualStyleBackColor = false;
            this.rb07.Click += new System.EventHandler(this.rb07_Click);
            // 
            // rb08
            // 
            this.rb08.AutoSize = true;
            this.rb08.BackColor = System.Drawing.Color.Transparent;
            this.rb08.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.rb08.Location = new System.Drawing.Point(278, 273);
            this.rb08.Name = "rb08";
            this.rb08.Size = new System.Drawing.Size(408, 24);
            this.rb08.TabIndex = 9;
            this.rb08.TabStop = true;
            this.rb08.Text = "Replacement AUTO switch (To be used only when replace only AUTO switch)";
            this.rb08.UseVisualStyleBackColor = false;
            this.rb08.Click += new System.EventHandler(this.rb08_Click);
            // 
            // rb09
            // 
            this.rb09.AutoSize = true;
            this.rb09.BackColor = System.Drawing.Color.Transparent;
            this.rb09.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.rb09.Location = new System.Drawing.Point(278, 303);
            this.rb09.Name = "rb09";
            this.rb09.Size = new System.Drawing.Size(213, 24);
            this.rb09.TabIndex = 10;
            this.rb09.TabStop = true;
            this.rb09.Text = "Replacement Sport switch";
            this.rb09.UseVisualStyleBackColor = false;
            this.rb09.Click += new System.EventHandler(this.rb09_Click);
            // 
            // rb0A
            // 
            this.rb0A.AutoSize = true;
            this.rb0A.BackColor = System.Drawing.Color.Transparent;
            this.rb0A.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.rb0A.Location = new System.Drawing.Point(278, 333);
            this.rb0A.Name = "rb0A";
            this.rb0A.Size = new System.Drawing.Size(164, 24);
            this.rb0A.TabIndex = 11;
            this.rb0A.TabStop = true;
            this.rb0A.Text = "Reset statistic data";
            this.rb0A.UseVisualStyleBackColor = false;
            this.rb0A.Click += new System.EventHandler(this.rb0A_Click);
            // 
            // label65
            // 
            this.label65.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label65.Location = new System.Drawing.Point(278, 3);
            this.label65.Margin = new System.Windows.Forms.Padding(3);
            this.label65.Name = "label65";
            this.label65.Size = new System.Drawing.Size(269, 24);
            this.label65.TabIndex = 13;
            this.label65.Text = "请选择学习内容：";
            this.label65.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // radioButton3
            // 
            this.radioButton3.AutoSize = true;
            this.radioButton3.BackColor = System.Drawing.Color.Transparent;
            this.radioButton3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.radioButton3.Location = new System.Drawing.Point(278, 363);
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.Size = new System.Drawing.Size(164, 24);
            this.radioButton3.TabIndex = 14;
            this.radioButton3.TabStop = true;
            this.radioButton3.Text = "Reset statistic data";
            this.radioButton3.UseVisualStyleBackColor = false;
            this.radioButton3.Click += new System.EventHandler(this.radioButton3_Click);
            // 
            // label68
            // 
            this.label68.AutoSize = true;
            this.label68.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.label68.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label68.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label68.ForeColor = System.Drawing.SystemColors.Window;
            this.label68.Location = new System.Drawing.Point(1, 1);
            this.label68.Margin = new System.Windows.Forms.Padding(1, 1, 1, 0);
            this.label68.Name = "label68";
            this.label68.Size = new System.Drawing.Size(689, 19);
            this.label68.TabIndex = 3;
            this.label68.Text = "变速器重置学习值";
            // 
            // tabPageTCU6_ZP11
            // 
            this.tabPageTCU6_ZP11.Controls.Add(this.myTableLayoutPanel158);
            this.tabPageTCU6_ZP11.Location = new System.Drawing.Point(0, 19);
            this.tabPageTCU6_ZP11.Name = "tabPageTCU6_ZP11";
            this.tabPageTCU6_ZP11.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageTCU6_ZP11.Size = new System.Drawing.Size(697, 541);
            this.tabPageTCU6_ZP11.TabIndex = 5;
            this.tabPageTCU6_ZP11.Text = "提示界面3";
            this.tabPageTCU6_ZP11.UseVisualStyleBackColor = true;
            // 
            // myTableLayoutPanel158
            // 
            this.myTableLayoutPanel158.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel158.ColumnCount = 1;
            this.myTableLayoutPanel158.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel158.Controls.Add(this.myTableLayoutPanel159, 0, 0);
            this.myTableLayoutPanel158.Controls.Add(this.lblTips, 0, 1);
            this.myTableLayoutPanel158.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel158.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel158.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel158.MyShowBorder = true;
            this.myTableLayoutPanel158.Name = "myTableLayoutPanel158";
            this.myTableLayoutPanel158.RoundCornerBottom = true;
            this.myTableLayoutPanel158.RoundCornerTop = true;
            this.myTableLayoutPanel158.RowCount = 2;
            this.myTableLayoutPanel158.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            this.myTableLayoutPanel158.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel158.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel158.Size = new System.Drawing.Size(691, 535);
            this.myTableLayoutPanel158.TabIndex = 10;
            // 
            // myTableLayoutPanel159
            // 
            this.myTableLayoutPanel159.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.myTableLayoutPanel159.ColumnCount = 1;
            this.myTableLayoutPanel159.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.myTableLayoutPanel159.Controls.Add(this.label83, 0, 0);
            this.myTableLayoutPanel159.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel159.Location = new System.Drawing.Point(0, 0);
            this.myTableLayoutPanel159.Margin = new System.Windows.Forms.Padding(0);
            this.myTableLayoutPanel159.MyShowBorder = false;
            this.myTableLayoutPanel159.Name = "myTableLayoutPanel159";
            this.myTableLayoutPanel159.RoundCornerBottom = false;
            this.myTableLayoutPanel159.RoundCornerTop = true;
            this.myTableLayoutPanel159.RowCount = 1;
            this.myTableLayoutPanel159.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel159.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
        }
    }
}
