namespace VDS
{
    public partial class VDSForm : VDS.Common.Forms.BaseFormDev
    {
        private void InitializeComponentPart4()
        {
            //
            // vdsButtonIOOpen
            //
            this.vdsButtonIOOpen.Location = new System.Drawing.Point(540, 0);
            this.vdsButtonIOOpen.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.vdsButtonIOOpen.Name = "vdsButtonIOOpen";
            this.vdsButtonIOOpen.Size = new System.Drawing.Size(124, 35);
            this.vdsButtonIOOpen.TabIndex = 1;
            this.vdsButtonIOOpen.Text = "开";
            this.vdsButtonIOOpen.UseVisualStyleBackColor = true;
            this.vdsButtonIOOpen.Click += new System.EventHandler(this.myButtonIOOpen_Click);
            // 
            // vdsButtonIODecrease
            // 
            this.vdsButtonIODecrease.BackColor = System.Drawing.SystemColors.Control;
            this.vdsButtonIODecrease.FlatAppearance.BorderSize = 0;
            this.vdsButtonIODecrease.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.vdsButtonIODecrease.Font = new System.Drawing.Font("微软雅黑", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.vdsButtonIODecrease.ForeColor = System.Drawing.Color.Black;
            this.vdsButtonIODecrease.ImageIndex = 0;
            this.vdsButtonIODecrease.ImageList = this.imageListButton;
            this.vdsButtonIODecrease.Location = new System.Drawing.Point(416, 0);
            this.vdsButtonIODecrease.Margin = new System.Windows.Forms.Padding(0);
            this.vdsButtonIODecrease.Name = "vdsButtonIODecrease";
            this.vdsButtonIODecrease.Size = new System.Drawing.Size(124, 35);
            this.vdsButtonIODecrease.TabIndex = 2;
            this.vdsButtonIODecrease.Text = "-";
            this.vdsButtonIODecrease.UseVisualStyleBackColor = true;
            this.vdsButtonIODecrease.Click += new System.EventHandler(this.myButtonIODecrease_Click);
            // 
            // vdsButtonIOIncrease
            // 
            this.vdsButtonIOIncrease.BackColor = System.Drawing.SystemColors.Control;
            this.vdsButtonIOIncrease.FlatAppearance.BorderSize = 0;
            this.vdsButtonIOIncrease.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.vdsButtonIOIncrease.Font = new System.Drawing.Font("微软雅黑", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.vdsButtonIOIncrease.ForeColor = System.Drawing.Color.Black;
            this.vdsButtonIOIncrease.ImageIndex = 0;
            this.vdsButtonIOIncrease.ImageList = this.imageListButton;
            this.vdsButtonIOIncrease.Location = new System.Drawing.Point(292, 0);
            this.vdsButtonIOIncrease.Margin = new System.Windows.Forms.Padding(0);
            this.vdsButtonIOIncrease.Name = "vdsButtonIOIncrease";
            this.vdsButtonIOIncrease.Size = new System.Drawing.Size(124, 35);
            this.vdsButtonIOIncrease.TabIndex = 3;
            this.vdsButtonIOIncrease.Text = "+";
            this.vdsButtonIOIncrease.UseVisualStyleBackColor = true;
            this.vdsButtonIOIncrease.Click += new System.EventHandler(this.myButtonIOIncrease_Click);
            // 
            // vdsButtonIOStart
            // 
            this.vdsButtonIOStart.BackColor = System.Drawing.SystemColors.Control;
            this.vdsButtonIOStart.FlatAppearance.BorderSize = 0;
            this.vdsButtonIOStart.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.vdsButtonIOStart.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.vdsButtonIOStart.ForeColor = System.Drawing.Color.Black;
            this.vdsButtonIOStart.ImageIndex = 0;
            this.vdsButtonIOStart.ImageList = this.imageListButton;
            this.vdsButtonIOStart.Location = new System.Drawing.Point(168, 0);
            this.vdsButtonIOStart.Margin = new System.Windows.Forms.Padding(0);
            this.vdsButtonIOStart.Name = "vdsButtonIOStart";
            this.vdsButtonIOStart.Size = new System.Drawing.Size(124, 35);
            this.vdsButtonIOStart.TabIndex = 4;
            this.vdsButtonIOStart.Text = "开始";
            this.vdsButtonIOStart.UseVisualStyleBackColor = true;
            this.vdsButtonIOStart.Click += new System.EventHandler(this.myButtonIOStart_Click);
            // 
            // vdsButtonIOConfirm
            // 
            this.vdsButtonIOConfirm.BackColor = System.Drawing.SystemColors.Control;
            this.vdsButtonIOConfirm.FlatAppearance.BorderSize = 0;
            this.vdsButtonIOConfirm.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.vdsButtonIOConfirm.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.vdsButtonIOConfirm.ForeColor = System.Drawing.Color.Black;
            this.vdsButtonIOConfirm.ImageIndex = 0;
            this.vdsButtonIOConfirm.ImageList = this.imageListButton;
            this.vdsButtonIOConfirm.Location = new System.Drawing.Point(44, 0);
            this.vdsButtonIOConfirm.Margin = new System.Windows.Forms.Padding(0);
            this.vdsButtonIOConfirm.Name = "vdsButtonIOConfirm";
            this.vdsButtonIOConfirm.Size = new System.Drawing.Size(124, 35);
            this.vdsButtonIOConfirm.TabIndex = 5;
            this.vdsButtonIOConfirm.Text = "确定";
            this.vdsButtonIOConfirm.UseVisualStyleBackColor = true;
            this.vdsButtonIOConfirm.Click += new System.EventHandler(this.myButtonIOConfirm_Click);
            // 
            // ioControlPage1
            // 
            this.ioControlPage1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ioControlPage1.Location = new System.Drawing.Point(8, 8);
            this.ioControlPage1.Margin = new System.Windows.Forms.Padding(8);
            this.ioControlPage1.Name = "ioControlPage1";
            this.ioControlPage1.RealtimeDisplay = false;
            this.ioControlPage1.Size = new System.Drawing.Size(788, 377);
            this.ioControlPage1.TabIndex = 1;
            //
            // ECUInfo
            //
            this.ECUInfo.Controls.Add(this.tableLayoutPanel24);
            this.ECUInfo.Location = new System.Drawing.Point(0, 19);
            this.ECUInfo.Name = "ECUInfo";
            this.ECUInfo.Size = new System.Drawing.Size(804, 444);
            this.ECUInfo.TabIndex = 4;
            this.ECUInfo.Text = "ECU信息";
            this.ECUInfo.UseVisualStyleBackColor = true;
            //
            // tableLayoutPanel24
            //
            this.tableLayoutPanel24.BackColor = System.Drawing.SystemColors.Control;
            this.tableLayoutPanel24.ColumnCount = 1;
            this.tableLayoutPanel24.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel24.Controls.Add(this.flowLayoutPanel22, 0, 1);
            this.tableLayoutPanel24.Controls.Add(this.ecuInfoPage1, 0, 0);
            this.tableLayoutPanel24.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel24.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel24.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel24.Name = "tableLayoutPanel24";
            this.tableLayoutPanel24.RowCount = 2;
            this.tableLayoutPanel24.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel24.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 51F));
            this.tableLayoutPanel24.Size = new System.Drawing.Size(804, 444);
            this.tableLayoutPanel24.TabIndex = 1;
            // 
            // flowLayoutPanel22
            // 
            this.flowLayoutPanel22.Controls.Add(this.myButton6);
            this.flowLayoutPanel22.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel22.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flowLayoutPanel22.Location = new System.Drawing.Point(8, 401);
            this.flowLayoutPanel22.Margin = new System.Windows.Forms.Padding(8);
            this.flowLayoutPanel22.Name = "flowLayoutPanel22";
            this.flowLayoutPanel22.Size = new System.Drawing.Size(788, 35);
            this.flowLayoutPanel22.TabIndex = 0;
            //
            // myButton6
            //
            this.myButton6.FlatAppearance.BorderSize = 0;
            this.myButton6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.myButton6.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.myButton6.ImageIndex = 0;
            this.myButton6.ImageList = this.imageListButton;
            this.myButton6.Location = new System.Drawing.Point(664, 0);
            this.myButton6.Margin = new System.Windows.Forms.Padding(0);
            this.myButton6.Name = "myButton6";
            this.myButton6.Size = new System.Drawing.Size(124, 35);
            this.myButton6.TabIndex = 0;
            this.myButton6.Text = "读取";
            this.myButton6.UseVisualStyleBackColor = true;
            this.myButton6.Click += new System.EventHandler(this.myButton6_Click);
            // 
            // ecuInfoPage1
            // 
            this.ecuInfoPage1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ecuInfoPage1.Location = new System.Drawing.Point(8, 8);
            this.ecuInfoPage1.Margin = new System.Windows.Forms.Padding(8);
            this.ecuInfoPage1.Name = "ecuInfoPage1";
            this.ecuInfoPage1.Size = new System.Drawing.Size(788, 377);
            this.ecuInfoPage1.TabIndex = 1;
            //
            // tpOBD
            //
            this.tpOBD.Controls.Add(this.obdInfoPage1);
            this.tpOBD.Location = new System.Drawing.Point(0, 19);
            this.tpOBD.Margin = new System.Windows.Forms.Padding(0);
            this.tpOBD.Name = "tpOBD";
            this.tpOBD.Size = new System.Drawing.Size(804, 444);
            this.tpOBD.TabIndex = 5;
            this.tpOBD.Text = "OBD";
            this.tpOBD.UseVisualStyleBackColor = true;
            // 
            // obdInfoPage1
            // 
            this.obdInfoPage1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.obdInfoPage1.Location = new System.Drawing.Point(0, 0);
            this.obdInfoPage1.Name = "obdInfoPage1";
            this.obdInfoPage1.Size = new System.Drawing.Size(804, 444);
            this.obdInfoPage1.TabIndex = 0;
            // 
            // MBBCSM
            // 
            this.MBBCSM.Controls.Add(this.tableLayoutPanelMBBCSM);
            this.MBBCSM.Location = new System.Drawing.Point(0, 19);
            this.MBBCSM.Name = "MBBCSM";
            this.MBBCSM.Size = new System.Drawing.Size(804, 444);
            this.MBBCSM.TabIndex = 6;
            this.MBBCSM.Text = "数据控制";
            this.MBBCSM.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanelMBBCSM
            // 
            this.tableLayoutPanelMBBCSM.ColumnCount = 1;
            this.tableLayoutPanelMBBCSM.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelMBBCSM.Controls.Add(this.mbbcsmNetMessage, 0, 0);
            this.tableLayoutPanelMBBCSM.Controls.Add(this.tableLayoutPanel29, 0, 1);
            this.tableLayoutPanelMBBCSM.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelMBBCSM.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelMBBCSM.Name = "tableLayoutPanelMBBCSM";
            this.tableLayoutPanelMBBCSM.RowCount = 2;
            this.tableLayoutPanelMBBCSM.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelMBBCSM.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 51F));
            this.tableLayoutPanelMBBCSM.Size = new System.Drawing.Size(804, 444);
            this.tableLayoutPanelMBBCSM.TabIndex = 0;
            // 
            // mbbcsmNetMessage
            // 
            this.mbbcsmNetMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mbbcsmNetMessage.Location = new System.Drawing.Point(3, 3);
            this.mbbcsmNetMessage.Name = "mbbcsmNetMessage";
            this.mbbcsmNetMessage.Size = new System.Drawing.Size(798, 387);
            this.mbbcsmNetMessage.TabIndex = 0;
            // 
            // tableLayoutPanel29
            // 
            this.tableLayoutPanel29.ColumnCount = 3;
            this.tableLayoutPanel29.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tableLayoutPanel29.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.tableLayoutPanel29.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 90F));
            this.tableLayoutPanel29.Controls.Add(this.tableLayoutPanel31, 2, 0);
            this.tableLayoutPanel29.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel29.Location = new System.Drawing.Point(3, 396);
            this.tableLayoutPanel29.Name = "tableLayoutPanel29";
            this.tableLayoutPanel29.RowCount = 1;
            this.tableLayoutPanel29.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel29.Size = new System.Drawing.Size(798, 45);
            this.tableLayoutPanel29.TabIndex = 1;
            // 
            // tableLayoutPanel31
            // 
            this.tableLayoutPanel31.ColumnCount = 5;
            this.tableLayoutPanel31.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel31.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel31.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel31.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel31.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel31.Controls.Add(this.vbnSendNetSignalStart, 0, 0);
            this.tableLayoutPanel31.Controls.Add(this.vbnSendNetSignalStop, 1, 0);
            this.tableLayoutPanel31.Controls.Add(this.vbnReadNetSignalStart, 3, 0);
            this.tableLayoutPanel31.Controls.Add(this.vbnReadNetSignalStop, 4, 0);
            this.tableLayoutPanel31.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel31.Location = new System.Drawing.Point(190, 3);
            this.tableLayoutPanel31.Name = "tableLayoutPanel31";
            this.tableLayoutPanel31.RowCount = 1;
            this.tableLayoutPanel31.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel31.Size = new System.Drawing.Size(605, 39);
            this.tableLayoutPanel31.TabIndex = 0;
            // 
            // vbnSendNetSignalStart
            // 
            this.vbnSendNetSignalStart.FlatAppearance.BorderSize = 0;
            this.vbnSendNetSignalStart.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.vbnSendNetSignalStart.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.vbnSendNetSignalStart.ForeColor = System.Drawing.Color.White;
            this.vbnSendNetSignalStart.ImageIndex = 0;
            this.vbnSendNetSignalStart.ImageList = this.imageListButton;
            this.vbnSendNetSignalStart.Location = new System.Drawing.Point(3, 3);
            this.vbnSendNetSignalStart.Name = "vbnSendNetSignalStart";
            this.vbnSendNetSignalStart.Size = new System.Drawing.Size(124, 33);
            this.vbnSendNetSignalStart.TabIndex = 0;
            this.vbnSendNetSignalStart.Text = "发送";
            this.vbnSendNetSignalStart.UseVisualStyleBackColor = true;
            this.vbnSendNetSignalStart.Visible = false;
            this.vbnSendNetSignalStart.Click += new System.EventHandler(this.vbnSendNetSignalStart_Click);
            // 
            // vbnSendNetSignalStop
            //
            this.vbnSendNetSignalStop.Enabled = false;
            this.vbnSendNetSignalStop.FlatAppearance.BorderSize = 0;
            this.vbnSendNetSignalStop.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.vbnSendNetSignalStop.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.vbnSendNetSignalStop.ForeColor = System.Drawing.Color.White;
            this.vbnSendNetSignalStop.ImageIndex = 0;
            this.vbnSendNetSignalStop.ImageList = this.imageListButton;
            this.vbnSendNetSignalStop.Location = new System.Drawing.Point(149, 3);
            this.vbnSendNetSignalStop.Name = "vbnSendNetSignalStop";
            this.vbnSendNetSignalStop.Size = new System.Drawing.Size(124, 33);
            this.vbnSendNetSignalStop.TabIndex = 1;
            this.vbnSendNetSignalStop.Text = "停止发送";
            this.vbnSendNetSignalStop.UseVisualStyleBackColor = true;
            this.vbnSendNetSignalStop.Visible = false;
            this.vbnSendNetSignalStop.Click += new System.EventHandler(this.vbnSendNetSignalStop_Click);
            // 
            // vbnReadNetSignalStart
            // 
            this.vbnReadNetSignalStart.FlatAppearance.BorderSize = 0;
            this.vbnReadNetSignalStart.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.vbnReadNetSignalStart.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.vbnReadNetSignalStart.ForeColor = System.Drawing.Color.White;
            this.vbnReadNetSignalStart.ImageIndex = 0;
            this.vbnReadNetSignalStart.ImageList = this.imageListButton;
            this.vbnReadNetSignalStart.Location = new System.Drawing.Point(315, 3);
            this.vbnReadNetSignalStart.Name = "vbnReadNetSignalStart";
            this.vbnReadNetSignalStart.Size = new System.Drawing.Size(124, 33);
            this.vbnReadNetSignalStart.TabIndex = 2;
            this.vbnReadNetSignalStart.Text = "读取";
            this.vbnReadNetSignalStart.UseVisualStyleBackColor = true;
            this.vbnReadNetSignalStart.Click += new System.EventHandler(this.vbnReadNetSignalStart_Click);
            // 
            // vbnReadNetSignalStop
            // 
            this.vbnReadNetSignalStop.Enabled = false;
            this.vbnReadNetSignalStop.FlatAppearance.BorderSize = 0;
            this.vbnReadNetSignalStop.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.vbnReadNetSignalStop.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.vbnReadNetSignalStop.ForeColor = System.Drawing.Color.White;
            this.vbnReadNetSignalStop.ImageIndex = 0;
            this.vbnReadNetSignalStop.ImageList = this.imageListButton;
            this.vbnReadNetSignalStop.Location = new System.Drawing.Point(461, 3);
            this.vbnReadNetSignalStop.Name = "vbnReadNetSignalStop";
            this.vbnReadNetSignalStop.Size = new System.Drawing.Size(124, 33);
            this.vbnReadNetSignalStop.TabIndex = 3;
            this.vbnReadNetSignalStop.Text = "停止读取";
            this.vbnReadNetSignalStop.UseVisualStyleBackColor = true;
            this.vbnReadNetSignalStop.Click += new System.EventHandler(this.vbnReadNetSignalStop_Click);
            // 
            // _iocA5
            // 
            this._iocA5.Controls.Add(this.tableLayoutPanelIocA5);
            this._iocA5.Location = new System.Drawing.Point(0, 19);
            this._iocA5.Name = "_iocA5";
            this._iocA5.Size = new System.Drawing.Size(804, 444);
            this._iocA5.TabIndex = 7;
            this._iocA5.Text = "强制输出A5";
            this._iocA5.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanelIocA5
            // 
            this.tableLayoutPanelIocA5.ColumnCount = 1;
            this.tableLayoutPanelIocA5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelIocA5.Controls.Add(this.tableLayoutPanel32, 0, 1);
            this.tableLayoutPanelIocA5.Controls.Add(this.ucIOControl, 0, 0);
            this.tableLayoutPanelIocA5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelIocA5.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelIocA5.Name = "tableLayoutPanelIocA5";
            this.tableLayoutPanelIocA5.RowCount = 2;
            this.tableLayoutPanelIocA5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelIocA5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            this.tableLayoutPanelIocA5.Size = new System.Drawing.Size(804, 444);
            this.tableLayoutPanelIocA5.TabIndex = 0;
            // 
            // tableLayoutPanel32
            // 
            this.tableLayoutPanel32.ColumnCount = 3;
            this.tableLayoutPanel32.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel32.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            this.tableLayoutPanel32.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            this.tableLayoutPanel32.Controls.Add(this.vdsButtonIOConfirmA5, 1, 0);
            this.tableLayoutPanel32.Controls.Add(this.vdsButtonIOStartA5, 2, 0);
            this.tableLayoutPanel32.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel32.Location = new System.Drawing.Point(3, 402);
            this.tableLayoutPanel32.Name = "tableLayoutPanel32";
            this.tableLayoutPanel32.RowCount = 1;
            this.tableLayoutPanel32.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel32.Size = new System.Drawing.Size(798, 39);
            this.tableLayoutPanel32.TabIndex = 0;
            // 
            // vdsButtonIOConfirmA5
            // 
            this.vdsButtonIOConfirmA5.BackColor = System.Drawing.SystemColors.Control;
            this.vdsButtonIOConfirmA5.FlatAppearance.BorderSize = 0;
            this.vdsButtonIOConfirmA5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.vdsButtonIOConfirmA5.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.vdsButtonIOConfirmA5.ForeColor = System.Drawing.Color.Black;
            this.vdsButtonIOConfirmA5.ImageIndex = 0;
            this.vdsButtonIOConfirmA5.ImageList = this.imageListButton;
            this.vdsButtonIOConfirmA5.Location = new System.Drawing.Point(538, 0);
            this.vdsButtonIOConfirmA5.Margin = new System.Windows.Forms.Padding(0);
            this.vdsButtonIOConfirmA5.Name = "vdsButtonIOConfirmA5";
            this.vdsButtonIOConfirmA5.Size = new System.Drawing.Size(124, 35);
            this.vdsButtonIOConfirmA5.TabIndex = 6;
            this.vdsButtonIOConfirmA5.Text = "确定";
            this.vdsButtonIOConfirmA5.UseVisualStyleBackColor = true;
            // 
            // vdsButtonIOStartA5
            // 
            this.vdsButtonIOStartA5.BackColor = System.Drawing.SystemColors.Control;
            this.vdsButtonIOStartA5.FlatAppearance.BorderSize = 0;
            this.vdsButtonIOStartA5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.vdsButtonIOStartA5.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.vdsButtonIOStartA5.ForeColor = System.Drawing.Color.Black;
            this.vdsButtonIOStartA5.ImageIndex = 0;
            this.vdsButtonIOStartA5.ImageList = this.imageListButton;
            this.vdsButtonIOStartA5.Location = new System.Drawing.Point(668, 0);
            this.vdsButtonIOStartA5.Margin = new System.Windows.Forms.Padding(0);
            this.vdsButtonIOStartA5.Name = "vdsButtonIOStartA5";
            this.vdsButtonIOStartA5.Size = new System.Drawing.Size(124, 35);
            this.vdsButtonIOStartA5.TabIndex = 7;
            this.vdsButtonIOStartA5.Text = "开始";
            this.vdsButtonIOStartA5.UseVisualStyleBackColor = true;
            this.vdsButtonIOStartA5.Click += new System.EventHandler(this.vdsButtonIOStartA5_Click);
            // 
            // ucIOControl
            // 
            this.ucIOControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucIOControl.Location = new System.Drawing.Point(3, 3);
            this.ucIOControl.Name = "ucIOControl";
            this.ucIOControl.Size = new System.Drawing.Size(798, 393);
            this.ucIOControl.TabIndex = 1;
            //
            // _HDR
            //
            this._HDR.Controls.Add(this.tableLayoutPanel99);
            this._HDR.Location = new System.Drawing.Point(0, 19);
            this._HDR.Name = "_HDR";
            this._HDR.Padding = new System.Windows.Forms.Padding(3);
            this._HDR.Size = new System.Drawing.Size(804, 444);
            this._HDR.TabIndex = 8;
            this._HDR.Text = "智能诊断";
            this._HDR.UseVisualStyleBackColor = true;
            //
            // tableLayoutPanel99
            //
            this.tableLayoutPanel99.BackColor = System.Drawing.SystemColors.Control;
            this.tableLayoutPanel99.ColumnCount = 1;
            this.tableLayoutPanel99.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel99.Controls.Add(this.hdrPage1, 0, 0);
            this.tableLayoutPanel99.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel99.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel99.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel99.Name = "tableLayoutPanel99";
            this.tableLayoutPanel99.RowCount = 2;
            this.tableLayoutPanel99.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel99.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 51F));
            this.tableLayoutPanel99.Size = new System.Drawing.Size(798, 438);
            this.tableLayoutPanel99.TabIndex = 8;
            //
            // hdrPage1
            //
            this.hdrPage1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hdrPage1.Location = new System.Drawing.Point(3, 3);
            this.hdrPage1.Name = "hdrPage1";
            this.hdrPage1.Size = new System.Drawing.Size(792, 381);
            this.hdrPage1.TabIndex = 0;
            //
            // _HDR2
            //
            this._HDR2.Controls.Add(this.tableLayoutPanel100);
            this._HDR2.Location = new System.Drawing.Point(0, 19);
            this._HDR2.Name = "_HDR2";
            this._HDR2.Padding = new System.Windows.Forms.Padding(3);
            this._HDR2.Size = new System.Drawing.Size(804, 444);
            this._HDR2.TabIndex = 8;
            this._HDR2.Text = "电路信息";
            this._HDR2.UseVisualStyleBackColor = true;
            //
            // tableLayoutPanel100
            //
            this.tableLayoutPanel100.BackColor = System.Drawing.SystemColors.Control;
            this.tableLayoutPanel100.ColumnCount = 1;
            this.tableLayoutPanel100.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel100.Controls.Add(this.hdrPage2, 0, 0);
            this.tableLayoutPanel100.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel100.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel100.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel100.Name = "tableLayoutPanel100";
            this.tableLayoutPanel100.RowCount = 2;
            this.tableLayoutPanel100.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel100.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 51F));
            this.tableLayoutPanel100.Size = new System.Drawing.Size(798, 438);
            this.tableLayoutPanel100.TabIndex = 8;
            //
            // hdrPage2
            //
            this.hdrPage2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hdrPage2.Location = new System.Drawing.Point(3, 3);
            this.hdrPage2.Name = "hdrPage2";
            this.hdrPage2.Size = new System.Drawing.Size(792, 381);
            this.hdrPage2.TabIndex = 0;
            //
            // ProgramAndCode
            //
            this.ProgramAndCode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(18)))), ((int)(((byte)(19)))));
            this.ProgramAndCode.Controls.Add(this.tableLayoutPanel12);
            this.ProgramAndCode.Location = new System.Drawing.Point(0, 19);
            this.ProgramAndCode.Name = "ProgramAndCode";
            this.ProgramAndCode.Size = new System.Drawing.Size(804, 506);
            this.ProgramAndCode.TabIndex = 2;
            this.ProgramAndCode.Text = "编程与编码";
            this.ProgramAndCode.UseVisualStyleBackColor = true;
            //
            // tableLayoutPanel12
            // 
            this.tableLayoutPanel12.ColumnCount = 1;
            this.tableLayoutPanel12.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel12.Controls.Add(this.flowLayoutPanel11, 0, 0);
            this.tableLayoutPanel12.Controls.Add(this.myTabControlProgramming, 0, 1);
            this.tableLayoutPanel12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel12.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel12.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel12.Name = "tableLayoutPanel12";
            this.tableLayoutPanel12.RowCount = 2;
            this.tableLayoutPanel12.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 43F));
            this.tableLayoutPanel12.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel12.Size = new System.Drawing.Size(804, 506);
            this.tableLayoutPanel12.TabIndex = 1;
            //
            // flowLayoutPanel11
            // 
            this.flowLayoutPanel11.ColumnCount = 7;
            this.flowLayoutPanel11.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 126F));
            this.flowLayoutPanel11.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 126F));
            this.flowLayoutPanel11.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 126F));
            this.flowLayoutPanel11.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 126F));
            this.flowLayoutPanel11.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 126F));
            this.flowLayoutPanel11.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 126F));
            this.flowLayoutPanel11.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.flowLayoutPanel11.Controls.Add(this.myButtonConfiguration, 0, 0);
            this.flowLayoutPanel11.Controls.Add(this.myButtonPersionalization, 1, 0);
            this.flowLayoutPanel11.Controls.Add(this.myButtonProgramECU, 2, 0);
            this.flowLayoutPanel11.Controls.Add(this.myButtonReplaceECU, 3, 0);
            this.flowLayoutPanel11.Controls.Add(this.myButtonKeyMatch, 4, 0);
            this.flowLayoutPanel11.Controls.Add(this.myButtonTelecontrollerMatch, 5, 0);
            this.flowLayoutPanel11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel11.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel11.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel11.Name = "flowLayoutPanel11";
            this.flowLayoutPanel11.RowCount = 1;
            this.flowLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.flowLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 43F));
            this.flowLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 43F));
            this.flowLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 43F));
            this.flowLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 43F));
            this.flowLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 43F));
            this.flowLayoutPanel11.Size = new System.Drawing.Size(804, 43);
            this.flowLayoutPanel11.TabIndex = 0;
            // 
            // myButtonConfiguration
            // 
            this.myButtonConfiguration.BackColor = System.Drawing.SystemColors.Control;
            this.myButtonConfiguration.Backworking = false;
            this.myButtonConfiguration.ButtonGroup = this.buttonGroup4;
            this.myButtonConfiguration.Fake = false;
            this.myButtonConfiguration.FlatAppearance.BorderSize = 0;
            this.myButtonConfiguration.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.myButtonConfiguration.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.myButtonConfiguration.ForeColor = System.Drawing.Color.White;
            this.myButtonConfiguration.ImageIndex = 2;
            this.myButtonConfiguration.ImageList = this.imageListLeft;
            this.myButtonConfiguration.Location = new System.Drawing.Point(0, 0);
            this.myButtonConfiguration.Margin = new System.Windows.Forms.Padding(0);
            this.myButtonConfiguration.Name = "myButtonConfiguration";
            this.myButtonConfiguration.Selected = true;
            this.myButtonConfiguration.SelectEnable = true;
            this.myButtonConfiguration.ShortcutKey = ((System.Windows.Forms.Keys)(((((System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.ShiftKey) 
            | System.Windows.Forms.Keys.Space) 
            | System.Windows.Forms.Keys.Control))));
            this.myButtonConfiguration.Size = new System.Drawing.Size(126, 41);
            this.myButtonConfiguration.TabIndex = 0;
            this.myButtonConfiguration.Text = "配置";
            this.myButtonConfiguration.UseVisualStyleBackColor = true;
            this.myButtonConfiguration.Click += new System.EventHandler(this.myButtonConfiguration_Click);
            this.buttonGroup4.SelectButton = this.myButtonConfiguration;
            // 
            // myButtonPersionalization
            // 
            this.myButtonPersionalization.BackColor = System.Drawing.SystemColors.Control;
            this.myButtonPersionalization.Backworking = false;
            this.myButtonPersionalization.ButtonGroup = this.buttonGroup4;
            this.myButtonPersionalization.Fake = false;
            this.myButtonPersionalization.FlatAppearance.BorderSize = 0;
            this.myButtonPersionalization.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.myButtonPersionalization.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.myButtonPersionalization.ForeColor = System.Drawing.Color.Black;
            this.myButtonPersionalization.ImageIndex = 0;
            this.myButtonPersionalization.ImageList = this.imageListMiddle;
            this.myButtonPersionalization.Location = new System.Drawing.Point(126, 0);
            this.myButtonPersionalization.Margin = new System.Windows.Forms.Padding(0);
            this.myButtonPersionalization.Name = "myButtonPersionalization";
            this.myButtonPersionalization.Selected = false;
            this.myButtonPersionalization.SelectEnable = true;
            this.myButtonPersionalization.ShortcutKey = ((System.Windows.Forms.Keys)(((((System.Windows.Forms.Keys.RButton | System.Windows.Forms.Keys.ShiftKey) 
            | System.Windows.Forms.Keys.Space) 
            | System.Windows.Forms.Keys.Control))));
            this.myButtonPersionalization.Size = new System.Drawing.Size(126, 41);
            this.myButtonPersionalization.TabIndex = 1;
            this.myButtonPersionalization.Text = "个性化";
            this.myButtonPersionalization.UseVisualStyleBackColor = true;
            this.myButtonPersionalization.Click += new System.EventHandler(this.myButtonPersonalization_Click);
            // 
            // myButtonProgramECU
            // 
            this.myButtonProgramECU.BackColor = System.Drawing.SystemColors.Control;
            this.myButtonProgramECU.Backworking = false;
            this.myButtonProgramECU.ButtonGroup = this.buttonGroup4;
            this.myButtonProgramECU.Fake = false;
            this.myButtonProgramECU.FlatAppearance.BorderSize = 0;
            this.myButtonProgramECU.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.myButtonProgramECU.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.myButtonProgramECU.ForeColor = System.Drawing.Color.Black;
            this.myButtonProgramECU.ImageIndex = 0;
            this.myButtonProgramECU.ImageList = this.imageListMiddle;
            this.myButtonProgramECU.Location = new System.Drawing.Point(252, 0);
            this.myButtonProgramECU.Margin = new System.Windows.Forms.Padding(0);
            this.myButtonProgramECU.Name = "myButtonProgramECU";
            this.myButtonProgramECU.Selected = false;
            this.myButtonProgramECU.SelectEnable = true;
            this.myButtonProgramECU.ShortcutKey = ((System.Windows.Forms.Keys)((((((System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.RButton) 
            | System.Windows.Forms.Keys.ShiftKey) 
            | System.Windows.Forms.Keys.Space) 
            | System.Windows.Forms.Keys.Control))));
            this.myButtonProgramECU.Size = new System.Drawing.Size(126, 41);
            this.myButtonProgramECU.TabIndex = 2;
            this.myButtonProgramECU.Text = "编程ECU";
            this.myButtonProgramECU.UseVisualStyleBackColor = true;
            this.myButtonProgramECU.Click += new System.EventHandler(this.myButtonProgramECU_Click);
            // 
            // myButtonReplaceECU
            // 
            this.myButtonReplaceECU.BackColor = System.Drawing.SystemColors.Control;
            this.myButtonReplaceECU.Backworking = false;
            this.myButtonReplaceECU.ButtonGroup = this.buttonGroup4;
            this.myButtonReplaceECU.Fake = false;
            this.myButtonReplaceECU.FlatAppearance.BorderSize = 0;
            this.myButtonReplaceECU.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.myButtonReplaceECU.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.myButtonReplaceECU.ForeColor = System.Drawing.Color.Black;
            this.myButtonReplaceECU.ImageIndex = 0;
            this.myButtonReplaceECU.ImageList = this.imageListMiddle;
            this.myButtonReplaceECU.Location = new System.Drawing.Point(378, 0);
            this.myButtonReplaceECU.Margin = new System.Windows.Forms.Padding(0);
            this.myButtonReplaceECU.Name = "myButtonReplaceECU";
            this.myButtonReplaceECU.Selected = false;
            this.myButtonReplaceECU.SelectEnable = true;
            this.myButtonReplaceECU.ShortcutKey = ((System.Windows.Forms.Keys)(((((System.Windows.Forms.Keys.MButton | System.Windows.Forms.Keys.ShiftKey) 
            | System.Windows.Forms.Keys.Space) 
            | System.Windows.Forms.Keys.Control))));
            this.myButtonReplaceECU.Size = new System.Drawing.Size(126, 41);
            this.myButtonReplaceECU.TabIndex = 3;
            this.myButtonReplaceECU.Text = "更换ECU";
            this.myButtonReplaceECU.UseVisualStyleBackColor = true;
            this.myButtonReplaceECU.Click += new System.EventHandler(this.myButtonReplaceECU_Click);
            // 
            // myButtonKeyMatch
            // 
            this.myButtonKeyMatch.BackColor = System.Drawing.SystemColors.Control;
            this.myButtonKeyMatch.Backworking = false;
            this.myButtonKeyMatch.ButtonGroup = this.buttonGroup4;
            this.myButtonKeyMatch.Fake = false;
            this.myButtonKeyMatch.FlatAppearance.BorderSize = 0;
            this.myButtonKeyMatch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.myButtonKeyMatch.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.myButtonKeyMatch.ForeColor = System.Drawing.Color.Black;
            this.myButtonKeyMatch.ImageIndex = 0;
            this.myButtonKeyMatch.ImageList = this.imageListMiddle;
            this.myButtonKeyMatch.Location = new System.Drawing.Point(504, 0);
            this.myButtonKeyMatch.Margin = new System.Windows.Forms.Padding(0);
            this.myButtonKeyMatch.Name = "myButtonKeyMatch";
            this.myButtonKeyMatch.Selected = false;
            this.myButtonKeyMatch.SelectEnable = true;
            this.myButtonKeyMatch.ShortcutKey = ((System.Windows.Forms.Keys)((((((System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.MButton) 
            | System.Windows.Forms.Keys.ShiftKey) 
            | System.Windows.Forms.Keys.Space) 
            | System.Windows.Forms.Keys.Control))));
            this.myButtonKeyMatch.Size = new System.Drawing.Size(126, 41);
            this.myButtonKeyMatch.TabIndex = 4;
            this.myButtonKeyMatch.Text = "钥匙匹配";
            this.myButtonKeyMatch.UseVisualStyleBackColor = true;
            this.myButtonKeyMatch.Click += new System.EventHandler(this.myButtonKeyMatch_Click);
            // 
            // myButtonTelecontrollerMatch
            // 
            this.myButtonTelecontrollerMatch.BackColor = System.Drawing.SystemColors.Control;
            this.myButtonTelecontrollerMatch.Backworking = false;
            this.myButtonTelecontrollerMatch.ButtonGroup = this.buttonGroup4;
            this.myButtonTelecontrollerMatch.Fake = false;
            this.myButtonTelecontrollerMatch.FlatAppearance.BorderSize = 0;
            this.myButtonTelecontrollerMatch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.myButtonTelecontrollerMatch.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.myButtonTelecontrollerMatch.ForeColor = System.Drawing.Color.Black;
            this.myButtonTelecontrollerMatch.ImageIndex = 0;
            this.myButtonTelecontrollerMatch.ImageList = this.imageListRight;
            this.myButtonTelecontrollerMatch.Location = new System.Drawing.Point(630, 0);
            this.myButtonTelecontrollerMatch.Margin = new System.Windows.Forms.Padding(0);
            this.myButtonTelecontrollerMatch.Name = "myButtonTelecontrollerMatch";
            this.myButtonTelecontrollerMatch.Selected = false;
            this.myButtonTelecontrollerMatch.SelectEnable = true;
            this.myButtonTelecontrollerMatch.ShortcutKey = ((System.Windows.Forms.Keys)((((((System.Windows.Forms.Keys.RButton | System.Windows.Forms.Keys.MButton) 
            | System.Windows.Forms.Keys.ShiftKey) 
            | System.Windows.Forms.Keys.Space) 
            | System.Windows.Forms.Keys.Control))));
            this.myButtonTelecontrollerMatch.Size = new System.Drawing.Size(126, 41);
            this.myButtonTelecontrollerMatch.TabIndex = 5;
            this.myButtonTelecontrollerMatch.Text = "遥控器匹配";
            this.myButtonTelecontrollerMatch.UseVisualStyleBackColor = true;
            this.myButtonTelecontrollerMatch.Click += new System.EventHandler(this.myButtonTelecontrolMatch_Click);
            //
            // myTabControlProgramming
            // 
            this.myTabControlProgramming.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.myTabControlProgramming.Controls.Add(this._configuration);
            this.myTabControlProgramming.Controls.Add(this._personalization);
            this.myTabControlProgramming.Controls.Add(this._programECU);
            this.myTabControlProgramming.Controls.Add(this._MPU);
            this.myTabControlProgramming.Controls.Add(this.ReplaceECU);
            this.myTabControlProgramming.Controls.Add(this._keyMatch);
            this.myTabControlProgramming.Controls.Add(this._telecontrolMatch);
            this.myTabControlProgramming.DisplayAdjust = new System.Windows.Forms.Padding(-4, -5, 4, 4);
            this.myTabControlProgramming.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTabControlProgramming.ItemSize = new System.Drawing.Size(80, 20);
            this.myTabControlProgramming.Location = new System.Drawing.Point(0, 43);
            this.myTabControlProgramming.Margin = new System.Windows.Forms.Padding(0);
            this.myTabControlProgramming.Name = "myTabControlProgramming";
            this.myTabControlProgramming.SelectedIndex = 0;
            this.myTabControlProgramming.Size = new System.Drawing.Size(804, 463);
            this.myTabControlProgramming.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.myTabControlProgramming.TabIndex = 1;
            //
            // _configuration
            //
            this._configuration.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(18)))), ((int)(((byte)(19)))));
            this._configuration.Controls.Add(this.tableLayoutPanel13);
            this._configuration.Location = new System.Drawing.Point(0, 19);
            this._configuration.Margin = new System.Windows.Forms.Padding(0);
            this._configuration.Name = "_configuration";
            this._configuration.Size = new System.Drawing.Size(804, 444);
            this._configuration.TabIndex = 0;
            this._configuration.Text = "配置";
            this._configuration.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel13
            // 
            this.tableLayoutPanel13.BackColor = System.Drawing.SystemColors.Control;
            this.tableLayoutPanel13.ColumnCount = 1;
            this.tableLayoutPanel13.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel13.Controls.Add(this.flowLayoutPanel12, 0, 1);
            this.tableLayoutPanel13.Controls.Add(this.configurationPage1, 0, 0);
            this.tableLayoutPanel13.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel13.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel13.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel13.Name = "tableLayoutPanel13";
            this.tableLayoutPanel13.RowCount = 2;
            this.tableLayoutPanel13.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel13.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanel13.Size = new System.Drawing.Size(804, 444);
            this.tableLayoutPanel13.TabIndex = 0;
            this.tableLayoutPanel13.VisibleChanged += new System.EventHandler(this.tableLayoutPanel13_VisibleChanged);
            // 
            // flowLayoutPanel12
            // 
            this.flowLayoutPanel12.Controls.Add(this.btnConfigureImport);
            this.flowLayoutPanel12.Controls.Add(this.btnConfigureSave);
            this.flowLayoutPanel12.Controls.Add(this.btnConfigureUpdate);
            this.flowLayoutPanel12.Controls.Add(this.btnConfigureRead);
            this.flowLayoutPanel12.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.flowLayoutPanel12.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flowLayoutPanel12.Location = new System.Drawing.Point(5, 404);
            this.flowLayoutPanel12.Margin = new System.Windows.Forms.Padding(5);
            this.flowLayoutPanel12.Name = "flowLayoutPanel12";
            this.flowLayoutPanel12.Size = new System.Drawing.Size(794, 35);
            this.flowLayoutPanel12.TabIndex = 0;
            //
            // btnConfigureImport
            //
            this.btnConfigureImport.FlatAppearance.BorderSize = 0;
            this.btnConfigureImport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnConfigureImport.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnConfigureImport.ImageIndex = 0;
            this.btnConfigureImport.ImageList = this.imageListButton;
            this.btnConfigureImport.Location = new System.Drawing.Point(670, 0);
            this.btnConfigureImport.Margin = new System.Windows.Forms.Padding(0);
            this.btnConfigureImport.Name = "btnConfigureImport";
            this.btnConfigureImport.Size = new System.Drawing.Size(124, 35);
            this.btnConfigureImport.TabIndex = 0;
            this.btnConfigureImport.Text = "导入";
            this.btnConfigureImport.UseVisualStyleBackColor = true;
            this.btnConfigureImport.Click += new System.EventHandler(this.btnConfigureImport_Click);
            //
            // btnConfigureSave
            //
            this.btnConfigureSave.Enabled = false;
            this.btnConfigureSave.FlatAppearance.BorderSize = 0;
            this.btnConfigureSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnConfigureSave.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnConfigureSave.ImageIndex = 0;
            this.btnConfigureSave.ImageList = this.imageListButton;
            this.btnConfigureSave.Location = new System.Drawing.Point(546, 0);
            this.btnConfigureSave.Margin = new System.Windows.Forms.Padding(0);
            this.btnConfigureSave.Name = "btnConfigureSave";
            this.btnConfigureSave.Size = new System.Drawing.Size(124, 35);
            this.btnConfigureSave.TabIndex = 1;
            this.btnConfigureSave.Text = "保存";
            this.btnConfigureSave.UseVisualStyleBackColor = true;
            this.btnConfigureSave.Click += new System.EventHandler(this.btnConfigureSave_Click);
            //
            // btnConfigureUpdate
            //
            this.btnConfigureUpdate.Enabled = false;
            this.btnConfigureUpdate.FlatAppearance.BorderSize = 0;
            this.btnConfigureUpdate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnConfigureUpdate.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnConfigureUpdate.ImageIndex = 0;
            this.btnConfigureUpdate.ImageList = this.imageListButton;
            this.btnConfigureUpdate.Location = new System.Drawing.Point(422, 0);
            this.btnConfigureUpdate.Margin = new System.Windows.Forms.Padding(0);
            this.btnConfigureUpdate.Name = "btnConfigureUpdate";
            this.btnConfigureUpdate.Size = new System.Drawing.Size(124, 35);
            this.btnConfigureUpdate.TabIndex = 2;
            this.btnConfigureUpdate.Text = "修改";
            this.btnConfigureUpdate.UseVisualStyleBackColor = true;
            this.btnConfigureUpdate.Click += new System.EventHandler(this.btnConfigureUpdate_Click);
            //
            // btnConfigureRead
            //
            this.btnConfigureRead.FlatAppearance.BorderSize = 0;
            this.btnConfigureRead.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnConfigureRead.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnConfigureRead.ImageIndex = 0;
            this.btnConfigureRead.ImageList = this.imageListButton;
            this.btnConfigureRead.Location = new System.Drawing.Point(298, 0);
            this.btnConfigureRead.Margin = new System.Windows.Forms.Padding(0);
            this.btnConfigureRead.Name = "btnConfigureRead";
            this.btnConfigureRead.Size = new System.Drawing.Size(124, 35);
            this.btnConfigureRead.TabIndex = 3;
            this.btnConfigureRead.Text = "读取";
            this.btnConfigureRead.UseVisualStyleBackColor = true;
            this.btnConfigureRead.Click += new System.EventHandler(this.btnConfigureRead_Click);
            // 
            // configurationPage1
            // 
            this.configurationPage1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.configurationPage1.IsRead = false;
            this.configurationPage1.Location = new System.Drawing.Point(8, 8);
            this.configurationPage1.Margin = new System.Windows.Forms.Padding(8);
            this.configurationPage1.Name = "configurationPage1";
            this.configurationPage1.Size = new System.Drawing.Size(788, 378);
            this.configurationPage1.TabIndex = 1;
            //
            // _personalization
            //
            this._personalization.BackColor = System.Drawing.Color.Transparent;
            this._personalization.Controls.Add(this.tableLayoutPanel18);
            this._personalization.Location = new System.Drawing.Point(0, 19);
            this._personalization.Margin = new System.Windows.Forms.Padding(0);
            this._personalization.Name = "_personalization";
            this._personalization.Size = new System.Drawing.Size(804, 444);
            this._personalization.TabIndex = 1;
            this._personalization.Text = "个性化";
            this._personalization.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel18
            // 
            this.tableLayoutPanel18.BackColor = System.Drawing.SystemColors.Control;
            this.tableLayoutPanel18.ColumnCount = 1;
            this.tableLayoutPanel18.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel18.Controls.Add(this.flowLayoutPanel8, 0, 1);
            this.tableLayoutPanel18.Controls.Add(this.individualPage2, 0, 0);
            this.tableLayoutPanel18.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel18.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel18.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel18.Name = "tableLayoutPanel18";
            this.tableLayoutPanel18.RowCount = 2;
            this.tableLayoutPanel18.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel18.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanel18.Size = new System.Drawing.Size(804, 444);
            this.tableLayoutPanel18.TabIndex = 1;
            this.tableLayoutPanel18.VisibleChanged += new System.EventHandler(this.tableLayoutPanel18_VisibleChanged);
            // 
            // flowLayoutPanel8
            // 
            this.flowLayoutPanel8.Controls.Add(this.btnIndividualSave);
            this.flowLayoutPanel8.Controls.Add(this.btnIndividualUpdate);
            this.flowLayoutPanel8.Controls.Add(this.btnIndividualRead);
            this.flowLayoutPanel8.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.flowLayoutPanel8.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flowLayoutPanel8.Location = new System.Drawing.Point(5, 404);
            this.flowLayoutPanel8.Margin = new System.Windows.Forms.Padding(5);
            this.flowLayoutPanel8.Name = "flowLayoutPanel8";
            this.flowLayoutPanel8.Size = new System.Drawing.Size(794, 35);
            this.flowLayoutPanel8.TabIndex = 0;
            //
            // btnIndividualSave
            //
            this.btnIndividualSave.Enabled = false;
            this.btnIndividualSave.FlatAppearance.BorderSize = 0;
            this.btnIndividualSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnIndividualSave.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnIndividualSave.ImageIndex = 0;
        }
    }
}
