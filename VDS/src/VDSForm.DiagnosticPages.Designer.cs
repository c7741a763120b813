namespace VDS
{
    public partial class VDSForm
    {
        /// <summary>
        /// 初始化窗体和控件
        /// </summary>
        private void InitializeComponentPart3()
        {
            this.myButtonVehicleScan.Selected = true;
            this.myButtonVehicleScan.SelectEnable = true;
            this.myButtonVehicleScan.ShortcutKey = System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.ShiftKey | System.Windows.Forms.Keys.Space | System.Windows.Forms.Keys.Control;
            this.myButtonVehicleScan.Size = new System.Drawing.Size(126, 41);
            this.myButtonVehicleScan.TabIndex = 0;
            this.myButtonVehicleScan.Text = "全车扫描";
            this.myButtonVehicleScan.UseVisualStyleBackColor = true;
            this.myButtonVehicleScan.Click += new System.EventHandler(this.myButtonVehicleScan_Click);
            // 
            // buttonGroup3
            // 
            this.buttonGroup3.SelectButton = this.myButtonVehicleScan;
            // 
            // myButtonECUInfo
            // 
            this.myButtonECUInfo.BackColor = System.Drawing.SystemColors.Control;
            this.myButtonECUInfo.Backworking = false;
            this.myButtonECUInfo.ButtonGroup = this.buttonGroup3;
            this.myButtonECUInfo.Enabled = false;
            this.myButtonECUInfo.Fake = false;
            this.myButtonECUInfo.FlatAppearance.BorderSize = 0;
            this.myButtonECUInfo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.myButtonECUInfo.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.myButtonECUInfo.ForeColor = System.Drawing.Color.Black;
            this.myButtonECUInfo.ImageIndex = 0;
            this.myButtonECUInfo.ImageList = this.imageListMiddle;
            this.myButtonECUInfo.Location = new System.Drawing.Point(504, 0);
            this.myButtonECUInfo.Margin = new System.Windows.Forms.Padding(0);
            this.myButtonECUInfo.Name = "myButtonECUInfo";
            this.myButtonECUInfo.Selected = false;
            this.myButtonECUInfo.SelectEnable = true;
            this.myButtonECUInfo.ShortcutKey = System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.MButton | System.Windows.Forms.Keys.ShiftKey | System.Windows.Forms.Keys.Space | System.Windows.Forms.Keys.Control;
            this.myButtonECUInfo.Size = new System.Drawing.Size(126, 41);
            this.myButtonECUInfo.TabIndex = 4;
            this.myButtonECUInfo.Text = "ECU信息";
            this.myButtonECUInfo.UseVisualStyleBackColor = true;
            this.myButtonECUInfo.Click += new System.EventHandler(this.myButtonECUInfo_Click);
            // 
            // myButtonMBBCSM
            // 
            this.myButtonMBBCSM.BackColor = System.Drawing.SystemColors.Control;
            this.myButtonMBBCSM.Backworking = false;
            this.myButtonMBBCSM.ButtonGroup = this.buttonGroup3;
            this.myButtonMBBCSM.Enabled = false;
            this.myButtonMBBCSM.Fake = false;
            this.myButtonMBBCSM.FlatAppearance.BorderSize = 0;
            this.myButtonMBBCSM.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.myButtonMBBCSM.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.myButtonMBBCSM.ForeColor = System.Drawing.Color.Black;
            this.myButtonMBBCSM.ImageIndex = 0;
            this.myButtonMBBCSM.ImageList = this.imageListMiddle;
            this.myButtonMBBCSM.Location = new System.Drawing.Point(882, 0);
            this.myButtonMBBCSM.Margin = new System.Windows.Forms.Padding(0);
            this.myButtonMBBCSM.Name = "myButtonMBBCSM";
            this.myButtonMBBCSM.Selected = false;
            this.myButtonMBBCSM.SelectEnable = true;
            this.myButtonMBBCSM.ShortcutKey = System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.MButton | System.Windows.Forms.Keys.ShiftKey | System.Windows.Forms.Keys.Space | System.Windows.Forms.Keys.Control;
            this.myButtonMBBCSM.Size = new System.Drawing.Size(126, 41);
            this.myButtonMBBCSM.TabIndex = 4;
            this.myButtonMBBCSM.Text = "数据控制";
            this.myButtonMBBCSM.UseVisualStyleBackColor = true;
            this.myButtonMBBCSM.Visible = false;
            this.myButtonMBBCSM.Click += new System.EventHandler(this.myButtonMBBCSM_Click);
            // 
            // myButtonHDR2
            // 
            this.myButtonHDR2.BackColor = System.Drawing.SystemColors.Control;
            this.myButtonHDR2.Backworking = false;
            this.myButtonHDR2.ButtonGroup = this.buttonGroup3;
            this.myButtonHDR2.Enabled = false;
            this.myButtonHDR2.Fake = false;
            this.myButtonHDR2.FlatAppearance.BorderSize = 0;
            this.myButtonHDR2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.myButtonHDR2.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.myButtonHDR2.ForeColor = System.Drawing.Color.Black;
            this.myButtonHDR2.ImageIndex = 0;
            this.myButtonHDR2.ImageList = this.imageListRight;
            this.myButtonHDR2.Location = new System.Drawing.Point(756, 0);
            this.myButtonHDR2.Margin = new System.Windows.Forms.Padding(0);
            this.myButtonHDR2.Name = "myButtonHDR2";
            this.myButtonHDR2.Selected = false;
            this.myButtonHDR2.SelectEnable = true;
            this.myButtonHDR2.ShortcutKey = System.Windows.Forms.Keys.None;
            this.myButtonHDR2.Size = new System.Drawing.Size(126, 41);
            this.myButtonHDR2.TabIndex = 10;
            this.myButtonHDR2.Text = "电路信息";
            this.myButtonHDR2.UseVisualStyleBackColor = true;
            this.myButtonHDR2.Visible = false;
            this.myButtonHDR2.Click += new System.EventHandler(this.myButtonHDR2_Click);
            // 
            // myButtonHDR
            // 
            this.myButtonHDR.BackColor = System.Drawing.SystemColors.Control;
            this.myButtonHDR.Backworking = false;
            this.myButtonHDR.ButtonGroup = this.buttonGroup3;
            this.myButtonHDR.Enabled = false;
            this.myButtonHDR.Fake = false;
            this.myButtonHDR.FlatAppearance.BorderSize = 0;
            this.myButtonHDR.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.myButtonHDR.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.myButtonHDR.ForeColor = System.Drawing.Color.Black;
            this.myButtonHDR.ImageIndex = 0;
            this.myButtonHDR.ImageList = this.imageListRight;
            this.myButtonHDR.Location = new System.Drawing.Point(630, 0);
            this.myButtonHDR.Margin = new System.Windows.Forms.Padding(0);
            this.myButtonHDR.Name = "myButtonHDR";
            this.myButtonHDR.Selected = false;
            this.myButtonHDR.SelectEnable = true;
            this.myButtonHDR.ShortcutKey = System.Windows.Forms.Keys.None;
            this.myButtonHDR.Size = new System.Drawing.Size(126, 41);
            this.myButtonHDR.TabIndex = 9;
            this.myButtonHDR.Text = "智能诊断";
            this.myButtonHDR.UseVisualStyleBackColor = true;
            this.myButtonHDR.Visible = false;
            this.myButtonHDR.Click += new System.EventHandler(this.myButtonHDR_Click);
            // 
            // myButtonDTC
            // 
            this.myButtonDTC.BackColor = System.Drawing.SystemColors.Control;
            this.myButtonDTC.Backworking = false;
            this.myButtonDTC.ButtonGroup = this.buttonGroup3;
            this.myButtonDTC.Enabled = false;
            this.myButtonDTC.Fake = false;
            this.myButtonDTC.FlatAppearance.BorderSize = 0;
            this.myButtonDTC.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.myButtonDTC.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.myButtonDTC.ForeColor = System.Drawing.Color.Black;
            this.myButtonDTC.ImageIndex = 0;
            this.myButtonDTC.ImageList = this.imageListMiddle;
            this.myButtonDTC.Location = new System.Drawing.Point(126, 0);
            this.myButtonDTC.Margin = new System.Windows.Forms.Padding(0);
            this.myButtonDTC.Name = "myButtonDTC";
            this.myButtonDTC.Selected = false;
            this.myButtonDTC.SelectEnable = true;
            this.myButtonDTC.ShortcutKey = System.Windows.Forms.Keys.RButton | System.Windows.Forms.Keys.ShiftKey | System.Windows.Forms.Keys.Space | System.Windows.Forms.Keys.Control;
            this.myButtonDTC.Size = new System.Drawing.Size(126, 41);
            this.myButtonDTC.TabIndex = 5;
            this.myButtonDTC.Text = "故障码";
            this.myButtonDTC.UseVisualStyleBackColor = true;
            this.myButtonDTC.Click += new System.EventHandler(this.myButtonDTC_Click);
            // 
            // myButtonIOC
            // 
            this.myButtonIOC.BackColor = System.Drawing.SystemColors.Control;
            this.myButtonIOC.Backworking = false;
            this.myButtonIOC.ButtonGroup = this.buttonGroup3;
            this.myButtonIOC.Enabled = false;
            this.myButtonIOC.Fake = false;
            this.myButtonIOC.FlatAppearance.BorderSize = 0;
            this.myButtonIOC.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.myButtonIOC.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.myButtonIOC.ForeColor = System.Drawing.Color.Black;
            this.myButtonIOC.ImageIndex = 0;
            this.myButtonIOC.ImageList = this.imageListMiddle;
            this.myButtonIOC.Location = new System.Drawing.Point(378, 0);
            this.myButtonIOC.Margin = new System.Windows.Forms.Padding(0);
            this.myButtonIOC.Name = "myButtonIOC";
            this.myButtonIOC.Selected = false;
            this.myButtonIOC.SelectEnable = true;
            this.myButtonIOC.ShortcutKey = System.Windows.Forms.Keys.MButton | System.Windows.Forms.Keys.ShiftKey | System.Windows.Forms.Keys.Space | System.Windows.Forms.Keys.Control;
            this.myButtonIOC.Size = new System.Drawing.Size(126, 41);
            this.myButtonIOC.TabIndex = 3;
            this.myButtonIOC.Text = "强制输出";
            this.myButtonIOC.UseVisualStyleBackColor = true;
            this.myButtonIOC.Click += new System.EventHandler(this.myButtonIOC_Click);
            // 
            // myButtonRealtimeDisplay
            // 
            this.myButtonRealtimeDisplay.BackColor = System.Drawing.SystemColors.Control;
            this.myButtonRealtimeDisplay.Backworking = false;
            this.myButtonRealtimeDisplay.ButtonGroup = this.buttonGroup3;
            this.myButtonRealtimeDisplay.Enabled = false;
            this.myButtonRealtimeDisplay.Fake = false;
            this.myButtonRealtimeDisplay.FlatAppearance.BorderSize = 0;
            this.myButtonRealtimeDisplay.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.myButtonRealtimeDisplay.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.myButtonRealtimeDisplay.ForeColor = System.Drawing.Color.Black;
            this.myButtonRealtimeDisplay.ImageIndex = 0;
            this.myButtonRealtimeDisplay.ImageList = this.imageListMiddle;
            this.myButtonRealtimeDisplay.Location = new System.Drawing.Point(252, 0);
            this.myButtonRealtimeDisplay.Margin = new System.Windows.Forms.Padding(0);
            this.myButtonRealtimeDisplay.Name = "myButtonRealtimeDisplay";
            this.myButtonRealtimeDisplay.Selected = false;
            this.myButtonRealtimeDisplay.SelectEnable = true;
            this.myButtonRealtimeDisplay.ShortcutKey = System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.RButton | System.Windows.Forms.Keys.ShiftKey | System.Windows.Forms.Keys.Space | System.Windows.Forms.Keys.Control;
            this.myButtonRealtimeDisplay.Size = new System.Drawing.Size(126, 41);
            this.myButtonRealtimeDisplay.TabIndex = 2;
            this.myButtonRealtimeDisplay.Text = "实时显示";
            this.myButtonRealtimeDisplay.UseVisualStyleBackColor = true;
            this.myButtonRealtimeDisplay.Click += new System.EventHandler(this.myButtonRealtimeDisplay_Click);
            // 
            // myButtonOBD
            // 
            this.myButtonOBD.BackColor = System.Drawing.SystemColors.Control;
            this.myButtonOBD.Backworking = false;
            this.myButtonOBD.ButtonGroup = this.buttonGroup3;
            this.myButtonOBD.Enabled = false;
            this.myButtonOBD.Fake = false;
            this.myButtonOBD.FlatAppearance.BorderSize = 0;
            this.myButtonOBD.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.myButtonOBD.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.myButtonOBD.ForeColor = System.Drawing.Color.Black;
            this.myButtonOBD.ImageIndex = 0;
            this.myButtonOBD.ImageList = this.imageListRight;
            this.myButtonOBD.Location = new System.Drawing.Point(1008, 0);
            this.myButtonOBD.Margin = new System.Windows.Forms.Padding(0);
            this.myButtonOBD.Name = "myButtonOBD";
            this.myButtonOBD.Selected = false;
            this.myButtonOBD.SelectEnable = true;
            this.myButtonOBD.ShortcutKey = System.Windows.Forms.Keys.RButton | System.Windows.Forms.Keys.MButton | System.Windows.Forms.Keys.ShiftKey | System.Windows.Forms.Keys.Space | System.Windows.Forms.Keys.Control;
            this.myButtonOBD.Size = new System.Drawing.Size(126, 41);
            this.myButtonOBD.TabIndex = 8;
            this.myButtonOBD.Text = "OBD";
            this.myButtonOBD.UseVisualStyleBackColor = true;
            this.myButtonOBD.Visible = false;
            this.myButtonOBD.VisibleChanged += new System.EventHandler(this.myButtonOBD_VisibleChanged);
            this.myButtonOBD.Click += new System.EventHandler(this.myButtonFreezeFrame_Click);
            // 
            // myTabControlDiag
            // 
            this.myTabControlDiag.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.myTabControlDiag.Controls.Add(this.vehScan);
            this.myTabControlDiag.Controls.Add(this._dtc);
            this.myTabControlDiag.Controls.Add(this._realtimedisp);
            this.myTabControlDiag.Controls.Add(this._ioc);
            this.myTabControlDiag.Controls.Add(this.ECUInfo);
            this.myTabControlDiag.Controls.Add(this.tpOBD);
            this.myTabControlDiag.Controls.Add(this.MBBCSM);
            this.myTabControlDiag.Controls.Add(this._iocA5);
            this.myTabControlDiag.Controls.Add(this._HDR);
            this.myTabControlDiag.Controls.Add(this._HDR2);
            this.myTabControlDiag.DisplayAdjust = new System.Windows.Forms.Padding(-4, -5, 4, 4);
            this.myTabControlDiag.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTabControlDiag.ItemSize = new System.Drawing.Size(80, 20);
            this.myTabControlDiag.Location = new System.Drawing.Point(0, 43);
            this.myTabControlDiag.Margin = new System.Windows.Forms.Padding(0);
            this.myTabControlDiag.Name = "myTabControlDiag";
            this.myTabControlDiag.SelectedIndex = 0;
            this.myTabControlDiag.Size = new System.Drawing.Size(804, 463);
            this.myTabControlDiag.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.myTabControlDiag.TabIndex = 1;
            // 
            // vehScan
            // 
            this.vehScan.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(18)))), ((int)(((byte)(19)))));
            this.vehScan.Controls.Add(this.tableLayoutPanel11);
            this.vehScan.Location = new System.Drawing.Point(0, 19);
            this.vehScan.Margin = new System.Windows.Forms.Padding(0);
            this.vehScan.Name = "vehScan";
            this.vehScan.Size = new System.Drawing.Size(804, 444);
            this.vehScan.TabIndex = 0;
            this.vehScan.Text = "全车扫描";
            this.vehScan.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel11
            // 
            this.tableLayoutPanel11.BackColor = System.Drawing.SystemColors.Control;
            this.tableLayoutPanel11.ColumnCount = 1;
            this.tableLayoutPanel11.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel11.Controls.Add(this.flowLayoutPanel10, 0, 1);
            this.tableLayoutPanel11.Controls.Add(this.vehicleScanPage_Total1, 0, 0);
            this.tableLayoutPanel11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel11.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel11.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel11.Name = "tableLayoutPanel11";
            this.tableLayoutPanel11.RowCount = 2;
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 51F));
            this.tableLayoutPanel11.Size = new System.Drawing.Size(804, 444);
            this.tableLayoutPanel11.TabIndex = 0;
            // 
            // flowLayoutPanel10
            // 
            this.flowLayoutPanel10.Controls.Add(this.vdsButtonViewSwitch);
            this.flowLayoutPanel10.Controls.Add(this.vdsButtonScanReport);
            this.flowLayoutPanel10.Controls.Add(this.vdsButtonViewDTCList);
            this.flowLayoutPanel10.Controls.Add(this.vdsButtonClearAllDTCs);
            this.flowLayoutPanel10.Controls.Add(this.vdsButtonStartScan);
            this.flowLayoutPanel10.Controls.Add(this.vdsButtonDtcSupport);
            this.flowLayoutPanel10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel10.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flowLayoutPanel10.Location = new System.Drawing.Point(8, 401);
            this.flowLayoutPanel10.Margin = new System.Windows.Forms.Padding(8);
            this.flowLayoutPanel10.Name = "flowLayoutPanel10";
            this.flowLayoutPanel10.Size = new System.Drawing.Size(788, 35);
            this.flowLayoutPanel10.TabIndex = 0;
            // 
            // vdsButtonViewSwitch
            // 
            this.vdsButtonViewSwitch.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.vdsButtonViewSwitch.BackColor = System.Drawing.SystemColors.Control;
            this.vdsButtonViewSwitch.FlatAppearance.BorderSize = 0;
            this.vdsButtonViewSwitch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.vdsButtonViewSwitch.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.vdsButtonViewSwitch.ForeColor = System.Drawing.Color.Black;
            this.vdsButtonViewSwitch.ImageIndex = 0;
            this.vdsButtonViewSwitch.ImageList = this.imageListButton;
            this.vdsButtonViewSwitch.Location = new System.Drawing.Point(664, 0);
            this.vdsButtonViewSwitch.Margin = new System.Windows.Forms.Padding(0);
            this.vdsButtonViewSwitch.Name = "vdsButtonViewSwitch";
            this.vdsButtonViewSwitch.Size = new System.Drawing.Size(124, 35);
            this.vdsButtonViewSwitch.TabIndex = 3;
            this.vdsButtonViewSwitch.Text = "列表";
            this.vdsButtonViewSwitch.UseVisualStyleBackColor = true;
            this.vdsButtonViewSwitch.Click += new System.EventHandler(this.myButton21_Click);
            // 
            // vdsButtonScanReport
            // 
            this.vdsButtonScanReport.BackColor = System.Drawing.SystemColors.Control;
            this.vdsButtonScanReport.FlatAppearance.BorderSize = 0;
            this.vdsButtonScanReport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.vdsButtonScanReport.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.vdsButtonScanReport.ForeColor = System.Drawing.Color.Black;
            this.vdsButtonScanReport.ImageIndex = 0;
            this.vdsButtonScanReport.ImageList = this.imageListButton;
            this.vdsButtonScanReport.Location = new System.Drawing.Point(540, 0);
            this.vdsButtonScanReport.Margin = new System.Windows.Forms.Padding(0);
            this.vdsButtonScanReport.Name = "vdsButtonScanReport";
            this.vdsButtonScanReport.Size = new System.Drawing.Size(124, 35);
            this.vdsButtonScanReport.TabIndex = 4;
            this.vdsButtonScanReport.Text = "诊断报告";
            this.vdsButtonScanReport.UseVisualStyleBackColor = true;
            this.vdsButtonScanReport.Click += new System.EventHandler(this.vdsButton1_Click);
            // 
            // vdsButtonViewDTCList
            // 
            this.vdsButtonViewDTCList.BackColor = System.Drawing.SystemColors.Control;
            this.vdsButtonViewDTCList.FlatAppearance.BorderSize = 0;
            this.vdsButtonViewDTCList.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.vdsButtonViewDTCList.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.vdsButtonViewDTCList.ForeColor = System.Drawing.Color.Black;
            this.vdsButtonViewDTCList.ImageIndex = 0;
            this.vdsButtonViewDTCList.ImageList = this.imageListButton;
            this.vdsButtonViewDTCList.Location = new System.Drawing.Point(416, 0);
            this.vdsButtonViewDTCList.Margin = new System.Windows.Forms.Padding(0);
            this.vdsButtonViewDTCList.Name = "vdsButtonViewDTCList";
            this.vdsButtonViewDTCList.Size = new System.Drawing.Size(124, 35);
            this.vdsButtonViewDTCList.TabIndex = 1;
            this.vdsButtonViewDTCList.Text = "查看故障码列表";
            this.vdsButtonViewDTCList.UseVisualStyleBackColor = true;
            this.vdsButtonViewDTCList.Click += new System.EventHandler(this.myButtonViewDTCList_Click);
            // 
            // vdsButtonClearAllDTCs
            // 
            this.vdsButtonClearAllDTCs.BackColor = System.Drawing.SystemColors.Control;
            this.vdsButtonClearAllDTCs.FlatAppearance.BorderSize = 0;
            this.vdsButtonClearAllDTCs.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.vdsButtonClearAllDTCs.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.vdsButtonClearAllDTCs.ForeColor = System.Drawing.Color.Black;
            this.vdsButtonClearAllDTCs.ImageIndex = 0;
            this.vdsButtonClearAllDTCs.ImageList = this.imageListButton;
            this.vdsButtonClearAllDTCs.Location = new System.Drawing.Point(292, 0);
            this.vdsButtonClearAllDTCs.Margin = new System.Windows.Forms.Padding(0);
            this.vdsButtonClearAllDTCs.Name = "vdsButtonClearAllDTCs";
            this.vdsButtonClearAllDTCs.Size = new System.Drawing.Size(124, 35);
            this.vdsButtonClearAllDTCs.TabIndex = 2;
            this.vdsButtonClearAllDTCs.Text = "删除所有故障码";
            this.vdsButtonClearAllDTCs.UseVisualStyleBackColor = true;
            this.vdsButtonClearAllDTCs.Click += new System.EventHandler(this.myButtonClearAllDTCs_Click);
            // 
            // vdsButtonStartScan
            // 
            this.vdsButtonStartScan.BackColor = System.Drawing.SystemColors.Control;
            this.vdsButtonStartScan.FlatAppearance.BorderSize = 0;
            this.vdsButtonStartScan.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.vdsButtonStartScan.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.vdsButtonStartScan.ForeColor = System.Drawing.Color.Black;
            this.vdsButtonStartScan.ImageIndex = 0;
            this.vdsButtonStartScan.ImageList = this.imageListButton;
            this.vdsButtonStartScan.Location = new System.Drawing.Point(168, 0);
            this.vdsButtonStartScan.Margin = new System.Windows.Forms.Padding(0);
            this.vdsButtonStartScan.Name = "vdsButtonStartScan";
            this.vdsButtonStartScan.Size = new System.Drawing.Size(124, 35);
            this.vdsButtonStartScan.TabIndex = 0;
            this.vdsButtonStartScan.Text = "开始";
            this.vdsButtonStartScan.UseVisualStyleBackColor = true;
            this.vdsButtonStartScan.Click += new System.EventHandler(this.myButtonStartScan_Click);
            // 
            // vdsButtonDtcSupport
            // 
            this.vdsButtonDtcSupport.FlatAppearance.BorderSize = 0;
            this.vdsButtonDtcSupport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.vdsButtonDtcSupport.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.vdsButtonDtcSupport.ForeColor = System.Drawing.Color.Black;
            this.vdsButtonDtcSupport.ImageIndex = 0;
            this.vdsButtonDtcSupport.ImageList = this.imageListButton;
            this.vdsButtonDtcSupport.Location = new System.Drawing.Point(44, 0);
            this.vdsButtonDtcSupport.Margin = new System.Windows.Forms.Padding(0);
            this.vdsButtonDtcSupport.Name = "vdsButtonDtcSupport";
            this.vdsButtonDtcSupport.Size = new System.Drawing.Size(124, 35);
            this.vdsButtonDtcSupport.TabIndex = 5;
            this.vdsButtonDtcSupport.Text = "查看支持故障码";
            this.vdsButtonDtcSupport.UseVisualStyleBackColor = true;
            this.vdsButtonDtcSupport.Click += new System.EventHandler(this.vdsButtonDtcSupport_Click);
            // 
            // vehicleScanPage_Total1
            // 
            this.vehicleScanPage_Total1.BackColor = System.Drawing.Color.Transparent;
            this.vehicleScanPage_Total1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vehicleScanPage_Total1.Location = new System.Drawing.Point(5, 5);
            this.vehicleScanPage_Total1.Margin = new System.Windows.Forms.Padding(5);
            this.vehicleScanPage_Total1.Name = "vehicleScanPage_Total1";
            this.vehicleScanPage_Total1.Size = new System.Drawing.Size(794, 383);
            this.vehicleScanPage_Total1.TabIndex = 1;
            // 
            // _dtc
            // 
            this._dtc.BackColor = System.Drawing.Color.Transparent;
            this._dtc.Controls.Add(this.tableLayoutPanel21);
            this._dtc.Location = new System.Drawing.Point(0, 19);
            this._dtc.Margin = new System.Windows.Forms.Padding(0);
            this._dtc.Name = "_dtc";
            this._dtc.Size = new System.Drawing.Size(804, 444);
            this._dtc.TabIndex = 1;
            this._dtc.Text = "故障码";
            this._dtc.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel21
            // 
            this.tableLayoutPanel21.BackColor = System.Drawing.SystemColors.Control;
            this.tableLayoutPanel21.ColumnCount = 1;
            this.tableLayoutPanel21.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel21.Controls.Add(this.flowLayoutPanel19, 0, 1);
            this.tableLayoutPanel21.Controls.Add(this.dtcPage1, 0, 0);
            this.tableLayoutPanel21.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel21.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel21.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel21.Name = "tableLayoutPanel21";
            this.tableLayoutPanel21.RowCount = 2;
            this.tableLayoutPanel21.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel21.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 51F));
            this.tableLayoutPanel21.Size = new System.Drawing.Size(804, 444);
            this.tableLayoutPanel21.TabIndex = 1;
            // 
            // flowLayoutPanel19
            // 
            this.flowLayoutPanel19.Controls.Add(this.myButton3);
            this.flowLayoutPanel19.Controls.Add(this.vdsButtonReadFreezeFrame);
            this.flowLayoutPanel19.Controls.Add(this.vdsButtonClearDTC);
            this.flowLayoutPanel19.Controls.Add(this.vdsButtonReadDTC);
            this.flowLayoutPanel19.Controls.Add(this.btnOBD);
            this.flowLayoutPanel19.Controls.Add(this.vdsButtonHDR);
            this.flowLayoutPanel19.Controls.Add(this.vdsButtonFault);
            this.flowLayoutPanel19.Controls.Add(this.vdsButtonOBFCM);
            this.flowLayoutPanel19.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel19.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flowLayoutPanel19.Location = new System.Drawing.Point(8, 401);
            this.flowLayoutPanel19.Margin = new System.Windows.Forms.Padding(8);
            this.flowLayoutPanel19.Name = "flowLayoutPanel19";
            this.flowLayoutPanel19.Size = new System.Drawing.Size(788, 35);
            this.flowLayoutPanel19.TabIndex = 0;
            // 
            // myButton3
            // 
            this.myButton3.BackColor = System.Drawing.SystemColors.Control;
            this.myButton3.FlatAppearance.BorderSize = 0;
            this.myButton3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.myButton3.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.myButton3.ForeColor = System.Drawing.Color.Black;
            this.myButton3.ImageIndex = 0;
            this.myButton3.ImageList = this.imageListButton;
            this.myButton3.Location = new System.Drawing.Point(664, 0);
            this.myButton3.Margin = new System.Windows.Forms.Padding(0);
            this.myButton3.Name = "myButton3";
            this.myButton3.Size = new System.Drawing.Size(124, 35);
            this.myButton3.TabIndex = 0;
            this.myButton3.Text = "诊断指导";
            this.myButton3.UseVisualStyleBackColor = true;
            this.myButton3.Visible = false;
            this.myButton3.Click += new System.EventHandler(this.myButton3_Click);
            // 
            // vdsButtonReadFreezeFrame
            // 
            this.vdsButtonReadFreezeFrame.BackColor = System.Drawing.SystemColors.Control;
            this.vdsButtonReadFreezeFrame.FlatAppearance.BorderSize = 0;
            this.vdsButtonReadFreezeFrame.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.vdsButtonReadFreezeFrame.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.vdsButtonReadFreezeFrame.ForeColor = System.Drawing.Color.Black;
            this.vdsButtonReadFreezeFrame.ImageIndex = 0;
            this.vdsButtonReadFreezeFrame.ImageList = this.imageListButton;
            this.vdsButtonReadFreezeFrame.Location = new System.Drawing.Point(540, 0);
            this.vdsButtonReadFreezeFrame.Margin = new System.Windows.Forms.Padding(0);
            this.vdsButtonReadFreezeFrame.Name = "vdsButtonReadFreezeFrame";
            this.vdsButtonReadFreezeFrame.Size = new System.Drawing.Size(124, 35);
            this.vdsButtonReadFreezeFrame.TabIndex = 1;
            this.vdsButtonReadFreezeFrame.Text = "读取冻结帧";
            this.vdsButtonReadFreezeFrame.UseVisualStyleBackColor = true;
            this.vdsButtonReadFreezeFrame.Click += new System.EventHandler(this.vdsButtonReadFreezeFrame_Click);
            // 
            // vdsButtonClearDTC
            // 
            this.vdsButtonClearDTC.BackColor = System.Drawing.SystemColors.Control;
            this.vdsButtonClearDTC.FlatAppearance.BorderSize = 0;
            this.vdsButtonClearDTC.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.vdsButtonClearDTC.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.vdsButtonClearDTC.ForeColor = System.Drawing.Color.Black;
            this.vdsButtonClearDTC.ImageIndex = 0;
            this.vdsButtonClearDTC.ImageList = this.imageListButton;
            this.vdsButtonClearDTC.Location = new System.Drawing.Point(416, 0);
            this.vdsButtonClearDTC.Margin = new System.Windows.Forms.Padding(0);
            this.vdsButtonClearDTC.Name = "vdsButtonClearDTC";
            this.vdsButtonClearDTC.Size = new System.Drawing.Size(124, 35);
            this.vdsButtonClearDTC.TabIndex = 2;
            this.vdsButtonClearDTC.Text = "清除故障码";
            this.vdsButtonClearDTC.UseVisualStyleBackColor = true;
            this.vdsButtonClearDTC.Click += new System.EventHandler(this.myButtonClearDTC_Click);
            // 
            // vdsButtonReadDTC
            // 
            this.vdsButtonReadDTC.BackColor = System.Drawing.SystemColors.Control;
            this.vdsButtonReadDTC.FlatAppearance.BorderSize = 0;
            this.vdsButtonReadDTC.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.vdsButtonReadDTC.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.vdsButtonReadDTC.ForeColor = System.Drawing.Color.Black;
            this.vdsButtonReadDTC.ImageIndex = 0;
            this.vdsButtonReadDTC.ImageList = this.imageListButton;
            this.vdsButtonReadDTC.Location = new System.Drawing.Point(292, 0);
            this.vdsButtonReadDTC.Margin = new System.Windows.Forms.Padding(0);
            this.vdsButtonReadDTC.Name = "vdsButtonReadDTC";
            this.vdsButtonReadDTC.Size = new System.Drawing.Size(124, 35);
            this.vdsButtonReadDTC.TabIndex = 3;
            this.vdsButtonReadDTC.Text = "读取故障码";
            this.vdsButtonReadDTC.UseVisualStyleBackColor = true;
            this.vdsButtonReadDTC.Click += new System.EventHandler(this.myButtonReadDTC_Click);
            // 
            // btnOBD
            // 
            this.btnOBD.BackColor = System.Drawing.SystemColors.Control;
            this.btnOBD.Backworking = false;
            this.btnOBD.ButtonGroup = null;
            this.btnOBD.Enabled = false;
            this.btnOBD.Fake = false;
            this.btnOBD.FlatAppearance.BorderSize = 0;
            this.btnOBD.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOBD.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOBD.ForeColor = System.Drawing.Color.Black;
            this.btnOBD.ImageIndex = 0;
            this.btnOBD.ImageList = this.imageListButton;
            this.btnOBD.Location = new System.Drawing.Point(168, 0);
            this.btnOBD.Margin = new System.Windows.Forms.Padding(0);
            this.btnOBD.Name = "btnOBD";
            this.btnOBD.Selected = false;
            this.btnOBD.SelectEnable = true;
            this.btnOBD.ShortcutKey = System.Windows.Forms.Keys.None;
            this.btnOBD.Size = new System.Drawing.Size(124, 35);
            this.btnOBD.TabIndex = 4;
            this.btnOBD.Text = "OBD";
            this.btnOBD.UseVisualStyleBackColor = true;
            this.btnOBD.Visible = false;
            this.btnOBD.Click += new System.EventHandler(this.btnOBD_Click);
            // 
            // vdsButtonHDR
            // 
            this.vdsButtonHDR.BackColor = System.Drawing.SystemColors.Control;
            this.vdsButtonHDR.FlatAppearance.BorderSize = 0;
            this.vdsButtonHDR.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.vdsButtonHDR.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.vdsButtonHDR.ForeColor = System.Drawing.Color.Black;
            this.vdsButtonHDR.ImageIndex = 0;
            this.vdsButtonHDR.ImageList = this.imageListButton;
            this.vdsButtonHDR.Location = new System.Drawing.Point(44, 0);
            this.vdsButtonHDR.Margin = new System.Windows.Forms.Padding(0);
            this.vdsButtonHDR.Name = "vdsButtonHDR";
            this.vdsButtonHDR.Size = new System.Drawing.Size(124, 35);
            this.vdsButtonHDR.TabIndex = 5;
            this.vdsButtonHDR.Text = "智能诊断";
            this.vdsButtonHDR.UseVisualStyleBackColor = true;
            this.vdsButtonHDR.Visible = false;
            this.vdsButtonHDR.Click += new System.EventHandler(this.vdsButtonHDR_Click_Gardetra);
            // 
            // vdsButtonOBFCM
            // 
            this.vdsButtonOBFCM.BackColor = System.Drawing.SystemColors.Control;
            this.vdsButtonOBFCM.FlatAppearance.BorderSize = 0;
            this.vdsButtonOBFCM.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.vdsButtonOBFCM.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.vdsButtonOBFCM.ForeColor = System.Drawing.Color.Black;
            this.vdsButtonOBFCM.ImageIndex = 0;
            this.vdsButtonOBFCM.ImageList = this.imageListButton;
            this.vdsButtonOBFCM.Location = new System.Drawing.Point(1, 0);
            this.vdsButtonOBFCM.Margin = new System.Windows.Forms.Padding(0);
            this.vdsButtonOBFCM.Name = "vdsButtonOBFCM";
            this.vdsButtonOBFCM.Size = new System.Drawing.Size(106, 35);
            this.vdsButtonOBFCM.TabIndex = 7;
            this.vdsButtonOBFCM.Text = "OBFCM";
            this.vdsButtonOBFCM.UseVisualStyleBackColor = true;
            this.vdsButtonOBFCM.Visible = false;
            this.vdsButtonOBFCM.Click += new System.EventHandler(this.vdsButtonOBFCM_Click);
            // 
            // vdsButtonFault
            // 
            this.vdsButtonFault.BackColor = System.Drawing.SystemColors.Control;
            this.vdsButtonFault.FlatAppearance.BorderSize = 0;
            this.vdsButtonFault.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.vdsButtonFault.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.vdsButtonFault.ForeColor = System.Drawing.Color.Black;
            this.vdsButtonFault.ImageIndex = 0;
            this.vdsButtonFault.ImageList = this.imageListButton;
            this.vdsButtonFault.Location = new System.Drawing.Point(664, 35);
            this.vdsButtonFault.Margin = new System.Windows.Forms.Padding(0);
            this.vdsButtonFault.Name = "vdsButtonFault";
            this.vdsButtonFault.Size = new System.Drawing.Size(124, 35);
            this.vdsButtonFault.TabIndex = 6;
            this.vdsButtonFault.Text = "输入故障症状";
            this.vdsButtonFault.UseVisualStyleBackColor = true;
            this.vdsButtonFault.Visible = false;
            this.vdsButtonFault.Click += new System.EventHandler(this.vdsButtonFault_Click_Gardetra);
            // 
            // dtcPage1
            // 
            this.dtcPage1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dtcPage1.Location = new System.Drawing.Point(8, 8);
            this.dtcPage1.Margin = new System.Windows.Forms.Padding(8);
            this.dtcPage1.Name = "dtcPage1";
            this.dtcPage1.Size = new System.Drawing.Size(788, 377);
            this.dtcPage1.TabIndex = 1;
            // 
            // _realtimedisp
            // 
            this._realtimedisp.BackColor = System.Drawing.Color.Transparent;
            this._realtimedisp.Controls.Add(this.tableLayoutPanel22);
            this._realtimedisp.Location = new System.Drawing.Point(0, 19);
            this._realtimedisp.Name = "_realtimedisp";
            this._realtimedisp.Size = new System.Drawing.Size(804, 444);
            this._realtimedisp.TabIndex = 2;
            this._realtimedisp.Text = "实时显示";
            this._realtimedisp.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel22
            // 
            this.tableLayoutPanel22.BackColor = System.Drawing.SystemColors.Control;
            this.tableLayoutPanel22.ColumnCount = 1;
            this.tableLayoutPanel22.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel22.Controls.Add(this.flowLayoutPanel20, 0, 1);
            this.tableLayoutPanel22.Controls.Add(this.realTimeDisplayPage_Total1, 0, 0);
            this.tableLayoutPanel22.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel22.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel22.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel22.Name = "tableLayoutPanel22";
            this.tableLayoutPanel22.RowCount = 2;
            this.tableLayoutPanel22.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel22.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 51F));
            this.tableLayoutPanel22.Size = new System.Drawing.Size(804, 444);
            this.tableLayoutPanel22.TabIndex = 1;
            // 
            // flowLayoutPanel20
            // 
            this.flowLayoutPanel20.Controls.Add(this.vdsButtonSetDTCTrigger);
            this.flowLayoutPanel20.Controls.Add(this.vdsButtonRTDChart);
            this.flowLayoutPanel20.Controls.Add(this.myButton27);
            this.flowLayoutPanel20.Controls.Add(this.vdsButtonRealtimeDisplaySS);
            this.flowLayoutPanel20.Controls.Add(this.vdsButtonRealtimeDisplayEngineeringParameter);
            this.flowLayoutPanel20.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel20.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flowLayoutPanel20.Location = new System.Drawing.Point(8, 401);
            this.flowLayoutPanel20.Margin = new System.Windows.Forms.Padding(8);
            this.flowLayoutPanel20.Name = "flowLayoutPanel20";
            this.flowLayoutPanel20.Size = new System.Drawing.Size(788, 35);
            this.flowLayoutPanel20.TabIndex = 0;
            // 
            // vdsButtonSetDTCTrigger
            // 
            this.vdsButtonSetDTCTrigger.BackColor = System.Drawing.SystemColors.Control;
            this.vdsButtonSetDTCTrigger.Enabled = false;
            this.vdsButtonSetDTCTrigger.FlatAppearance.BorderSize = 0;
            this.vdsButtonSetDTCTrigger.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.vdsButtonSetDTCTrigger.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.vdsButtonSetDTCTrigger.ForeColor = System.Drawing.Color.Black;
            this.vdsButtonSetDTCTrigger.ImageIndex = 0;
            this.vdsButtonSetDTCTrigger.ImageList = this.imageListButton;
            this.vdsButtonSetDTCTrigger.Location = new System.Drawing.Point(664, 0);
            this.vdsButtonSetDTCTrigger.Margin = new System.Windows.Forms.Padding(0);
            this.vdsButtonSetDTCTrigger.Name = "vdsButtonSetDTCTrigger";
            this.vdsButtonSetDTCTrigger.Size = new System.Drawing.Size(124, 35);
            this.vdsButtonSetDTCTrigger.TabIndex = 0;
            this.vdsButtonSetDTCTrigger.Text = "设置触发条件";
            this.vdsButtonSetDTCTrigger.UseVisualStyleBackColor = true;
            this.vdsButtonSetDTCTrigger.Click += new System.EventHandler(this.myButton4_Click);
            // 
            // vdsButtonRTDChart
            // 
            this.vdsButtonRTDChart.BackColor = System.Drawing.SystemColors.Control;
            this.vdsButtonRTDChart.Enabled = false;
            this.vdsButtonRTDChart.FlatAppearance.BorderSize = 0;
            this.vdsButtonRTDChart.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.vdsButtonRTDChart.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.vdsButtonRTDChart.ForeColor = System.Drawing.Color.Black;
            this.vdsButtonRTDChart.ImageIndex = 0;
            this.vdsButtonRTDChart.ImageList = this.imageListButton;
            this.vdsButtonRTDChart.Location = new System.Drawing.Point(540, 0);
            this.vdsButtonRTDChart.Margin = new System.Windows.Forms.Padding(0);
            this.vdsButtonRTDChart.Name = "vdsButtonRTDChart";
            this.vdsButtonRTDChart.Size = new System.Drawing.Size(124, 35);
            this.vdsButtonRTDChart.TabIndex = 1;
            this.vdsButtonRTDChart.Text = "图形";
            this.vdsButtonRTDChart.UseVisualStyleBackColor = true;
            this.vdsButtonRTDChart.Click += new System.EventHandler(this.myButtonRTDChart_Click);
            // 
            // myButton27
            // 
            this.myButton27.BackColor = System.Drawing.SystemColors.Control;
            this.myButton27.Enabled = false;
            this.myButton27.FlatAppearance.BorderSize = 0;
            this.myButton27.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.myButton27.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.myButton27.ForeColor = System.Drawing.Color.Black;
            this.myButton27.ImageIndex = 0;
            this.myButton27.ImageList = this.imageListButton;
            this.myButton27.Location = new System.Drawing.Point(416, 0);
            this.myButton27.Margin = new System.Windows.Forms.Padding(0);
            this.myButton27.Name = "myButton27";
            this.myButton27.Size = new System.Drawing.Size(124, 35);
            this.myButton27.TabIndex = 2;
            this.myButton27.Text = "录制";
            this.myButton27.UseVisualStyleBackColor = true;
            this.myButton27.Click += new System.EventHandler(this.myButton27_Click);
            // 
            // vdsButtonRealtimeDisplaySS
            // 
            this.vdsButtonRealtimeDisplaySS.BackColor = System.Drawing.SystemColors.Control;
            this.vdsButtonRealtimeDisplaySS.FlatAppearance.BorderSize = 0;
            this.vdsButtonRealtimeDisplaySS.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.vdsButtonRealtimeDisplaySS.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.vdsButtonRealtimeDisplaySS.ForeColor = System.Drawing.Color.Black;
            this.vdsButtonRealtimeDisplaySS.ImageIndex = 0;
            this.vdsButtonRealtimeDisplaySS.ImageList = this.imageListButton;
            this.vdsButtonRealtimeDisplaySS.Location = new System.Drawing.Point(292, 0);
            this.vdsButtonRealtimeDisplaySS.Margin = new System.Windows.Forms.Padding(0);
            this.vdsButtonRealtimeDisplaySS.Name = "vdsButtonRealtimeDisplaySS";
            this.vdsButtonRealtimeDisplaySS.Size = new System.Drawing.Size(124, 35);
            this.vdsButtonRealtimeDisplaySS.TabIndex = 3;
            this.vdsButtonRealtimeDisplaySS.Text = "开始";
            this.vdsButtonRealtimeDisplaySS.UseVisualStyleBackColor = true;
            this.vdsButtonRealtimeDisplaySS.Click += new System.EventHandler(this.myButtonRealtimeDisplaySS_Click);
            // 
            // vdsButtonRealtimeDisplayEngineeringParameter
            // 
            this.vdsButtonRealtimeDisplayEngineeringParameter.BackColor = System.Drawing.SystemColors.Control;
            this.vdsButtonRealtimeDisplayEngineeringParameter.Enabled = true;
            this.vdsButtonRealtimeDisplayEngineeringParameter.FlatAppearance.BorderSize = 0;
            this.vdsButtonRealtimeDisplayEngineeringParameter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.vdsButtonRealtimeDisplayEngineeringParameter.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.vdsButtonRealtimeDisplayEngineeringParameter.ForeColor = System.Drawing.Color.Black;
            this.vdsButtonRealtimeDisplayEngineeringParameter.ImageIndex = 0;
            this.vdsButtonRealtimeDisplayEngineeringParameter.ImageList = this.imageListButton;
            this.vdsButtonRealtimeDisplayEngineeringParameter.Location = new System.Drawing.Point(62, 0);
            this.vdsButtonRealtimeDisplayEngineeringParameter.Margin = new System.Windows.Forms.Padding(0);
            this.vdsButtonRealtimeDisplayEngineeringParameter.Name = "vdsButtonRealtimeDisplayEngineeringParameter";
            this.vdsButtonRealtimeDisplayEngineeringParameter.Size = new System.Drawing.Size(134, 35);
            this.vdsButtonRealtimeDisplayEngineeringParameter.TabIndex = 4;
            this.vdsButtonRealtimeDisplayEngineeringParameter.Text = "导入工程参数数据";
            this.vdsButtonRealtimeDisplayEngineeringParameter.UseVisualStyleBackColor = true;
            this.vdsButtonRealtimeDisplayEngineeringParameter.Click += new System.EventHandler(this.ImportData);
            // 
            // realTimeDisplayPage_Total1
            // 
            this.realTimeDisplayPage_Total1.BackColor = System.Drawing.Color.Transparent;
            this.realTimeDisplayPage_Total1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.realTimeDisplayPage_Total1.ImeMode = System.Windows.Forms.ImeMode.On;
            this.realTimeDisplayPage_Total1.Location = new System.Drawing.Point(5, 5);
            this.realTimeDisplayPage_Total1.Margin = new System.Windows.Forms.Padding(5);
            this.realTimeDisplayPage_Total1.Name = "realTimeDisplayPage_Total1";
            this.realTimeDisplayPage_Total1.Size = new System.Drawing.Size(794, 383);
            this.realTimeDisplayPage_Total1.TabIndex = 1;
            // 
            // _ioc
            // 
            this._ioc.Controls.Add(this.tableLayoutPanel23);
            this._ioc.Location = new System.Drawing.Point(0, 19);
            this._ioc.Name = "_ioc";
            this._ioc.Size = new System.Drawing.Size(804, 444);
            this._ioc.TabIndex = 3;
            this._ioc.Text = "强制输出";
            this._ioc.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel23
            // 
            this.tableLayoutPanel23.BackColor = System.Drawing.SystemColors.Control;
            this.tableLayoutPanel23.ColumnCount = 1;
            this.tableLayoutPanel23.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel23.Controls.Add(this.flowLayoutPanel21, 0, 1);
            this.tableLayoutPanel23.Controls.Add(this.ioControlPage1, 0, 0);
            this.tableLayoutPanel23.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel23.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel23.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel23.Name = "tableLayoutPanel23";
            this.tableLayoutPanel23.RowCount = 2;
            this.tableLayoutPanel23.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel23.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 51F));
            this.tableLayoutPanel23.Size = new System.Drawing.Size(804, 444);
            this.tableLayoutPanel23.TabIndex = 1;
            // 
            // flowLayoutPanel21
            // 
            this.flowLayoutPanel21.Controls.Add(this.vdsButtonIOClose);
            this.flowLayoutPanel21.Controls.Add(this.vdsButtonIOOpen);
            this.flowLayoutPanel21.Controls.Add(this.vdsButtonIODecrease);
            this.flowLayoutPanel21.Controls.Add(this.vdsButtonIOIncrease);
            this.flowLayoutPanel21.Controls.Add(this.vdsButtonIOStart);
            this.flowLayoutPanel21.Controls.Add(this.vdsButtonIOConfirm);
            this.flowLayoutPanel21.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel21.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flowLayoutPanel21.Location = new System.Drawing.Point(8, 401);
            this.flowLayoutPanel21.Margin = new System.Windows.Forms.Padding(8);
            this.flowLayoutPanel21.Name = "flowLayoutPanel21";
            this.flowLayoutPanel21.Size = new System.Drawing.Size(788, 35);
            this.flowLayoutPanel21.TabIndex = 0;
            // 
            // vdsButtonIOClose
            // 
            this.vdsButtonIOClose.BackColor = System.Drawing.SystemColors.Control;
            this.vdsButtonIOClose.FlatAppearance.BorderSize = 0;
            this.vdsButtonIOClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.vdsButtonIOClose.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.vdsButtonIOClose.ForeColor = System.Drawing.Color.Black;
            this.vdsButtonIOClose.ImageIndex = 0;
            this.vdsButtonIOClose.ImageList = this.imageListButton;
            this.vdsButtonIOClose.Location = new System.Drawing.Point(664, 0);
            this.vdsButtonIOClose.Margin = new System.Windows.Forms.Padding(0);
            this.vdsButtonIOClose.Name = "vdsButtonIOClose";
            this.vdsButtonIOClose.Size = new System.Drawing.Size(124, 35);
            this.vdsButtonIOClose.TabIndex = 0;
            this.vdsButtonIOClose.Text = "关";
            this.vdsButtonIOClose.UseVisualStyleBackColor = true;
            this.vdsButtonIOClose.Click += new System.EventHandler(this.myButtonIOClose_Click);
            // 
            // vdsButtonIOOpen
            // 
            this.vdsButtonIOOpen.BackColor = System.Drawing.SystemColors.Control;
            this.vdsButtonIOOpen.FlatAppearance.BorderSize = 0;
            this.vdsButtonIOOpen.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.vdsButtonIOOpen.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.vdsButtonIOOpen.ForeColor = System.Drawing.Color.Black;
            this.vdsButtonIOOpen.ImageIndex = 0;
            this.vdsButtonIOOpen.ImageList = this.imageListButton;
        }
    }
}
