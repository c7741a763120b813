namespace VDS.Pages_Shortcut
{
	partial class Others
	{
		private void InitializeComponentPart2()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Others));
			this.myTableLayoutPanel91.SuspendLayout();
			this.tabPageTCUTestSuccess.SuspendLayout();
			this.myTableLayoutPanel92.SuspendLayout();
			this.myTableLayoutPanel93.SuspendLayout();
			this.tabPageTCUTestFailure.SuspendLayout();
			this.myTableLayoutPanel94.SuspendLayout();
			this.myTableLayoutPanel95.SuspendLayout();
			this.tabPageTCUsensorTest.SuspendLayout();
			this.myTableLayoutPanel96.SuspendLayout();
			this.myTableLayoutPanel97.SuspendLayout();
			this.myTCTCUSensorTest.SuspendLayout();
			this.tabPageTCUSensorTestStart.SuspendLayout();
			this.myTableLayoutPanel98.SuspendLayout();
			this.myTableLayoutPanel99.SuspendLayout();
			this.tabPageTCUSensorTestSuccess.SuspendLayout();
			this.myTableLayoutPanel100.SuspendLayout();
			this.myTableLayoutPanel101.SuspendLayout();
			this.tabPageTCUSensorTestFailure.SuspendLayout();
			this.myTableLayoutPanel102.SuspendLayout();
			this.myTableLayoutPanel103.SuspendLayout();
			this.tabPageBrakeLiningInspection.SuspendLayout();
			this.myTableLayoutPanel192.SuspendLayout();
			this.myTableLayoutPanel193.SuspendLayout();
			this.myTCBtnBrakeLiningInspection.SuspendLayout();
			this.tabPageBrakeLiningInspectionStart.SuspendLayout();
			this.myTableLayoutPanel186.SuspendLayout();
			this.myTableLayoutPanel187.SuspendLayout();
			this.tabPageBrakeLiningInspectionSuccess.SuspendLayout();
			this.myTableLayoutPanel188.SuspendLayout();
			this.myTableLayoutPanel189.SuspendLayout();
			this.tabPageBrakeLiningInspectionFailure.SuspendLayout();
			this.myTableLayoutPanel190.SuspendLayout();
			this.myTableLayoutPanel191.SuspendLayout();
			this.tabPageEnableRightActuator.SuspendLayout();
			this.myTableLayoutPanel160.SuspendLayout();
			this.myTableLayoutPanel161.SuspendLayout();
			this.myTCEnableRightActuator.SuspendLayout();
			this.tabPageEnableRightActuatorStart.SuspendLayout();
			this.myTableLayoutPanel154.SuspendLayout();
			this.myTableLayoutPanel155.SuspendLayout();
			this.tabPageEnableRightActuatorSuccess.SuspendLayout();
			this.myTableLayoutPanel156.SuspendLayout();
			this.myTableLayoutPanel157.SuspendLayout();
			this.tabPageEnableRightActuatorFailure.SuspendLayout();
			this.myTableLayoutPanel158.SuspendLayout();
			this.myTableLayoutPanel159.SuspendLayout();
			this.tabPageEnableActuator.SuspendLayout();
			this.myTableLayoutPanel168.SuspendLayout();
			this.myTableLayoutPanel169.SuspendLayout();
			this.myTCEnableActuator.SuspendLayout();
			this.tabPageEnableActuatorStart.SuspendLayout();
			this.myTableLayoutPanel162.SuspendLayout();
			this.myTableLayoutPanel163.SuspendLayout();
			this.tabPageEnableActuatorSuccess.SuspendLayout();
			this.myTableLayoutPanel164.SuspendLayout();
			this.myTableLayoutPanel165.SuspendLayout();
			this.tabPageEnableActuatorFailure.SuspendLayout();
			this.myTableLayoutPanel166.SuspendLayout();
			this.myTableLayoutPanel167.SuspendLayout();
			this.tabPageReleaseaLeftAtuator.SuspendLayout();
			this.myTableLayoutPanel176.SuspendLayout();
			this.myTableLayoutPanel177.SuspendLayout();
			this.myTCReleaseaLeftAtuator.SuspendLayout();
			this.tabPageReleaseaLeftAtuatorStart.SuspendLayout();
			this.myTableLayoutPanel170.SuspendLayout();
			this.myTableLayoutPanel171.SuspendLayout();
			this.tabPageReleaseaLeftAtuatorSuccess.SuspendLayout();
			this.myTableLayoutPanel172.SuspendLayout();
			this.myTableLayoutPanel173.SuspendLayout();
			this.tabPageReleaseaLeftAtuatorFailure.SuspendLayout();
			this.myTableLayoutPanel174.SuspendLayout();
			this.myTableLayoutPanel175.SuspendLayout();
			this.tabPageReleaseaRightAtuator.SuspendLayout();
			this.myTableLayoutPanel184.SuspendLayout();
			this.myTableLayoutPanel185.SuspendLayout();
			this.myTCReleaseaRightAtuator.SuspendLayout();
			this.tabPageReleaseaRightAtuatorStart.SuspendLayout();
			this.myTableLayoutPanel178.SuspendLayout();
			this.myTableLayoutPanel179.SuspendLayout();
			this.tabPageReleaseaRightAtuatorSuccess.SuspendLayout();
			this.myTableLayoutPanel180.SuspendLayout();
			this.myTableLayoutPanel181.SuspendLayout();
			this.tabPageReleaseaRightAtuatorFailure.SuspendLayout();
			this.myTableLayoutPanel182.SuspendLayout();
			this.myTableLayoutPanel183.SuspendLayout();
			this.tabPageEntertainmentTest.SuspendLayout();
			this.myTableLayoutPanel200.SuspendLayout();
			this.myTableLayoutPanel201.SuspendLayout();
			this.myTCEntertainmentTest.SuspendLayout();
			this.tabPageEntertainmentTestStart.SuspendLayout();
			this.myTableLayoutPanel194.SuspendLayout();
			this.myTableLayoutPanel195.SuspendLayout();
			this.tabPageEntertainmentTestSuccess.SuspendLayout();
			this.myTableLayoutPanel196.SuspendLayout();
			this.myTableLayoutPanel197.SuspendLayout();
			this.tabPageEntertainmentTestFailure.SuspendLayout();
			this.myTableLayoutPanel198.SuspendLayout();
			this.myTableLayoutPanel199.SuspendLayout();
			this.tabPageReadSubRomData.SuspendLayout();
			this.myTableLayoutPanelSubRomData.SuspendLayout();
			this.myTableLayoutPanel226.SuspendLayout();
			this.myTCSubRomData.SuspendLayout();
			this.tabPageSubRomDataStartup.SuspendLayout();
			this.myTableLayoutPanel220.SuspendLayout();
			this.myTableLayoutPanel221.SuspendLayout();
			this.tabPageSubRomDataSuccess.SuspendLayout();
			this.myTableLayoutPanel222.SuspendLayout();
			this.myTableLayoutPanel223.SuspendLayout();
			this.tabPageSubRomDataFailure.SuspendLayout();
			this.myTableLayoutPanel224.SuspendLayout();
			this.myTableLayoutPanel225.SuspendLayout();
			this.tabPageMainCircuitCheck.SuspendLayout();
			this.myTableLayoutPanel219.SuspendLayout();
			this.myTableLayoutPanel227.SuspendLayout();
			this.myTCMainCircuitCheck.SuspendLayout();
			this.tabPageMainCircuitCheckStart.SuspendLayout();
			this.myTableLayoutPanel228.SuspendLayout();
			this.myTableLayoutPanel229.SuspendLayout();
			this.tabPageMainCircuitCheckSuccess.SuspendLayout();
			this.myTableLayoutPanel230.SuspendLayout();
			this.myTableLayoutPanel231.SuspendLayout();
			this.tabPageMainCircuitCheckFailure.SuspendLayout();
			this.myTableLayoutPanel232.SuspendLayout();
			this.myTableLayoutPanel233.SuspendLayout();
			this.tabPageOffboardChargerCircuit.SuspendLayout();
			this.myTableLayoutPanel234.SuspendLayout();
			this.myTableLayoutPanel235.SuspendLayout();
			this.myTCOffboardChargerCircuit.SuspendLayout();
			this.tabPageOffboardChargerCircuitStart.SuspendLayout();
			this.myTableLayoutPanel236.SuspendLayout();
			this.myTableLayoutPanel237.SuspendLayout();
			this.tabPageOffboardChargerCircuitSuccess.SuspendLayout();
			this.myTableLayoutPanel238.SuspendLayout();
			this.myTableLayoutPanel239.SuspendLayout();
			this.tabPageOffboardChargerCircuitFailure.SuspendLayout();
			this.myTableLayoutPanel240.SuspendLayout();
			this.myTableLayoutPanel241.SuspendLayout();
			this.tabPageOnboardChargerCircuit.SuspendLayout();
			this.myTableLayoutPanel242.SuspendLayout();
			this.myTableLayoutPanel243.SuspendLayout();
			this.myTCOnboardChargerCircuit.SuspendLayout();
			this.tabPageOnboardChargerCircuitStart.SuspendLayout();
			this.myTableLayoutPanel244.SuspendLayout();
			this.myTableLayoutPanel245.SuspendLayout();
			this.tabPageOnboardChargerCircuitSuccess.SuspendLayout();
			this.myTableLayoutPanel246.SuspendLayout();
			this.myTableLayoutPanel247.SuspendLayout();
			this.tabPageOnboardChargerCircuitFailure.SuspendLayout();
			this.myTableLayoutPanel248.SuspendLayout();
			this.myTableLayoutPanel249.SuspendLayout();
			this.myTableLayoutPanel11.SuspendLayout();
			this.myTableLayoutPanel14.SuspendLayout();
			this.myTableLayoutPanel49.SuspendLayout();
			this.myTableLayoutPanel41.SuspendLayout();
			this.myTableLayoutPanel43.SuspendLayout();
			this.tabControlMaintain.SuspendLayout();
			this.tabPageMaintain1.SuspendLayout();
			this.myTableLayoutPanel45.SuspendLayout();
			this.myTableLayoutPanel46.SuspendLayout();
			this.tabPageMaintain2.SuspendLayout();
			this.myTableLayoutPanel47.SuspendLayout();
			this.myTableLayoutPanel48.SuspendLayout();
			this.tabPageMaintain3.SuspendLayout();
			this.myTableLayoutPanel50.SuspendLayout();
			this.myTableLayoutPanel51.SuspendLayout();
			this.myTableLayoutPanel52.SuspendLayout();
			this.myTabControl5.SuspendLayout();
			this.tabPage7.SuspendLayout();
			this.myTableLayoutPanel53.SuspendLayout();
			this.myTableLayoutPanel54.SuspendLayout();
			this.tabPage8.SuspendLayout();
			this.myTableLayoutPanel55.SuspendLayout();
			this.myTableLayoutPanel56.SuspendLayout();
			this.myTableLayoutPanel57.SuspendLayout();
			this.myTableLayoutPanel58.SuspendLayout();
			this.myTableLayoutPanel74.SuspendLayout();
			this.myTabControl8.SuspendLayout();
			this.tabPage10.SuspendLayout();
			this.myTableLayoutPanel75.SuspendLayout();
			this.myTableLayoutPanel76.SuspendLayout();
			this.tabPage11.SuspendLayout();
			this.myTableLayoutPanel77.SuspendLayout();
			this.myTableLayoutPanel78.SuspendLayout();
			this.myTableLayoutPanel79.SuspendLayout();
			this.myTableLayoutPanel80.SuspendLayout();
			this.myTableLayoutPanel81.SuspendLayout();
			this.myTabControl9.SuspendLayout();
			this.tabPage13.SuspendLayout();
			this.myTableLayoutPanel82.SuspendLayout();
			this.myTableLayoutPanel83.SuspendLayout();
			this.tabPage14.SuspendLayout();
			this.myTableLayoutPanel84.SuspendLayout();
			this.myTableLayoutPanel85.SuspendLayout();
			this.myTableLayoutPanel86.SuspendLayout();
			this.myTableLayoutPanel87.SuspendLayout();
			this.myTableLayoutPanel104.SuspendLayout();
			this.myTabControl10.SuspendLayout();
			this.tabPage16.SuspendLayout();
			this.myTableLayoutPanel105.SuspendLayout();
			this.myTableLayoutPanel106.SuspendLayout();
			this.tabPage17.SuspendLayout();
			this.myTableLayoutPanel107.SuspendLayout();
			this.myTableLayoutPanel108.SuspendLayout();
			this.myTableLayoutPanel109.SuspendLayout();
			this.myTableLayoutPanel110.SuspendLayout();
			this.myTabControl11.SuspendLayout();
			this.tabPage19.SuspendLayout();
			this.myTableLayoutPanel111.SuspendLayout();
			this.myTableLayoutPanel112.SuspendLayout();
			this.tabPage20.SuspendLayout();
			this.myTableLayoutPanel113.SuspendLayout();
			this.myTableLayoutPanel114.SuspendLayout();
			this.tabPage21.SuspendLayout();
			this.myTableLayoutPanel115.SuspendLayout();
			this.myTableLayoutPanel116.SuspendLayout();
			this.myTableLayoutPanel117.SuspendLayout();
			this.myTableLayoutPanel118.SuspendLayout();
			this.tabPage22.SuspendLayout();
			this.myTableLayoutPanel119.SuspendLayout();
			this.myTableLayoutPanel120.SuspendLayout();
			this.myTableLayoutPanel121.SuspendLayout();
			this.tabPage23.SuspendLayout();
			this.myTableLayoutPanel122.SuspendLayout();
			this.myTableLayoutPanel123.SuspendLayout();
			this.myTabControl12.SuspendLayout();
			this.tabPage24.SuspendLayout();
			this.myTableLayoutPanel124.SuspendLayout();
			this.myTableLayoutPanel125.SuspendLayout();
			this.myTableLayoutPanel126.SuspendLayout();
			this.myTableLayoutPanel127.SuspendLayout();
			this.tabPage25.SuspendLayout();
			this.myTableLayoutPanel128.SuspendLayout();
			this.myTableLayoutPanel129.SuspendLayout();
			this.myTabControl13.SuspendLayout();
			this.tabPage26.SuspendLayout();
			this.myTableLayoutPanel130.SuspendLayout();
			this.myTableLayoutPanel131.SuspendLayout();
			this.myTableLayoutPanel132.SuspendLayout();
			this.myTableLayoutPanel133.SuspendLayout();
			this.myTableLayoutPanel134.SuspendLayout();
			this.myTableLayoutPanel135.SuspendLayout();
			this.tabPage27.SuspendLayout();
			this.myTabControl14.SuspendLayout();
			this.myTableLayoutPanel136.SuspendLayout();
			this.myTableLayoutPanel137.SuspendLayout();
			this.myTableLayoutPanel138.SuspendLayout();
			this.myTableLayoutPanel139.SuspendLayout();
			this.myTableLayoutPanel140.SuspendLayout();
			this.myTableLayoutPanel141.SuspendLayout();
			this.myTableLayoutPanel142.SuspendLayout();
			this.myTableLayoutPanel143.SuspendLayout();
			this.myTableLayoutPanel144.SuspendLayout();
			this.myTableLayoutPanel145.SuspendLayout();
			this.myTableLayoutPanel146.SuspendLayout();
			this.tabPage32.SuspendLayout();
			this.tabPage33.SuspendLayout();
			this.myTableLayoutPanel147.SuspendLayout();
			this.myTableLayoutPanel148.SuspendLayout();
			this.tabPage34.SuspendLayout();
			this.myTabControl15.SuspendLayout();
			this.myTableLayoutPanel149.SuspendLayout();
			this.tabPage35.SuspendLayout();
			this.myTabControl16.SuspendLayout();
			this.tabPage36.SuspendLayout();
			this.myTableLayoutPanel150.SuspendLayout();
			this.myTableLayoutPanel151.SuspendLayout();
			this.myTableLayoutPanel153.SuspendLayout();
			this.myTableLayoutPanel205.SuspendLayout();
			this.myTabControl17.SuspendLayout();
			this.tabPage37.SuspendLayout();
			this.myTableLayoutPanel206.SuspendLayout();
			this.myTableLayoutPanel207.SuspendLayout();
			this.tabPage38.SuspendLayout();
			this.myTableLayoutPanel208.SuspendLayout();
			this.myTableLayoutPanel209.SuspendLayout();
			this.myTableLayoutPanel210.SuspendLayout();
			this.myTableLayoutPanel211.SuspendLayout();
			this.myTableLayoutPanel212.SuspendLayout();
			this.myTableLayoutPanel213.SuspendLayout();
			this.myTableLayoutPanel214.SuspendLayout();
			this.myTabControl18.SuspendLayout();
			this.tabPage41.SuspendLayout();
			this.tabPage42.SuspendLayout();
			this.tabPage43.SuspendLayout();
			this.tabPage44.SuspendLayout();
			this.tabPage45.SuspendLayout();
			this.myTableLayoutPanel215.SuspendLayout();
			this.tabPage46.SuspendLayout();
			this.tabPage47.SuspendLayout();
			this.tabPage48.SuspendLayout();
			this.myTableLayoutPanel216.SuspendLayout();
			this.tabPage49.SuspendLayout();
			this.tabPage50.SuspendLayout();
			this.tabPage51.SuspendLayout();
			this.myTableLayoutPanel217.SuspendLayout();
			this.tabPage52.SuspendLayout();
			this.tabPage53.SuspendLayout();
			this.tabPage54.SuspendLayout();
			this.myTableLayoutPanel218.SuspendLayout();
			this.tabPage55.SuspendLayout();
			this.tabPage56.SuspendLayout();
			this.tabPage57.SuspendLayout();
			this.tabPageOBDService.SuspendLayout();
			this.myTableLayoutPanel250.SuspendLayout();
			this.myTableLayoutPanel251.SuspendLayout();
			this.SuspendLayout();
			this.imageListButton.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListButton.ImageStream")));
			this.imageListButton.TransparentColor = System.Drawing.Color.Transparent;
			this.imageListButton.Images.SetKeyName(0, "bottom_right_btn_normal.bmp");
			this.imageListButton.Images.SetKeyName(1, "bottom_right_btn_over.bmp");
			this.imageListButton.Images.SetKeyName(2, "bottom_right_btn_click.bmp");
			this.tabPage1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
			this.tabPage1.Controls.Add(this.label40);
			this.tabPage1.Location = new System.Drawing.Point(0, 19);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage1.Size = new System.Drawing.Size(731, 354);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "界面1";
			// 
			// label40
			// 
			this.label40.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.label40.Font = new System.Drawing.Font("Microsoft YaHei", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.label40.Location = new System.Drawing.Point(171, 39);
			this.label40.Name = "label40";
			this.label40.Size = new System.Drawing.Size(388, 230);
			this.label40.TabIndex = 7;
			this.label40.Text = "“欢迎进入ABS/ESP维修排气流程。\r\n排气流程由4个阶段（对应4个轮）组成。\r\n为避免液压总成由于过热引起损坏，两次排气流程间请等待至少5分钟。”" +
				"\r\n";
			this.label40.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// tabPage2
			// 
			this.tabPage2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
			this.tabPage2.Controls.Add(this.label41);
			this.tabPage2.Location = new System.Drawing.Point(0, 19);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage2.Size = new System.Drawing.Size(731, 354);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "界面2";
			// 
			// label41
			// 
			this.label41.Font = new System.Drawing.Font("Microsoft YaHei", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.label41.Location = new System.Drawing.Point(80, 72);
			this.label41.Name = "label41";
			this.label41.Size = new System.Drawing.Size(568, 178);
			this.label41.TabIndex = 8;
			this.label41.Text = "“请将制动液充放机连接至制动液储液壶上，并将充液压力调节至2Bar。\r\n\r" +
				"\n打开点火开关至运行档（发动机停止）。”点击“确定”进入下一步。\r\n";
			this.label41.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// tabPage3
			// 
			this.tabPage3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
			this.tabPage3.Controls.Add(this.label42);
			this.tabPage3.Location = new System.Drawing.Point(0, 19);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage3.Size = new System.Drawing.Size(731, 354);
			this.tabPage3.TabIndex = 2;
			this.tabPage3.Text = "界面3";
			// 
			// label42
			// 
			this.label42.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.label42.Font = new System.Drawing.Font("Microsoft YaHei", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.label42.Location = new System.Drawing.Point(148, 62);
			this.label42.Name = "label42";
			this.label42.Size = new System.Drawing.Size(464, 180);
			this.label42.TabIndex = 8;
			this.label42.Text = "“该流程需要2个人配合完成。\r\n流程中必需确保制动液充放机持续提供2bar" +
				"s的充注压力。\r\n请按VDS的提示踩制动踏板以确保获得好的排气效果。”\r\n确定进入下一步\r\n";
			this.label42.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// tabPage4
			// 
			this.tabPage4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
			this.tabPage4.Controls.Add(this.label43);
			this.tabPage4.Location = new System.Drawing.Point(0, 19);
			this.tabPage4.Name = "tabPage4";
			this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage4.Size = new System.Drawing.Size(731, 354);
			this.tabPage4.TabIndex = 3;
			this.tabPage4.Text = "界面4";
			// 
			// label43
			// 
			this.label43.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.label43.Font = new System.Drawing.Font("Microsoft YaHei", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.label43.Location = new System.Drawing.Point(154, 60);
			this.label43.Name = "label43";
			this.label43.Size = new System.Drawing.Size(432, 206);
			this.label43.TabIndex = 8;
			this.label43.Text = "“阶段1  左后轮\r\n“请松开左后轮排气螺栓并开始以2秒一次的频率循环踩制" +
				"动踏板。\r\n执行上述操作后请按“确定”键开始阶段1排气流程。”\r\n";
			this.label43.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// tabPage5
			// 
			this.tabPage5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
			this.tabPage5.Controls.Add(this.myTableLayoutPanel35);
			this.tabPage5.Location = new System.Drawing.Point(0, 19);
			this.tabPage5.Name = "tabPage5";
			this.tabPage5.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage5.Size = new System.Drawing.Size(731, 354);
			this.tabPage5.TabIndex = 4;
			this.tabPage5.Text = "倒计时界面1";
			// 
			// myTableLayoutPanel35
			// 
			this.myTableLayoutPanel35.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
			this.myTableLayoutPanel35.ColumnCount = 1;
			this.myTableLayoutPanel35.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.myTableLayoutPanel35.Controls.Add(this.label44, 0, 1);
			this.myTableLayoutPanel35.Controls.Add(this.label45, 0, 0);
			this.myTableLayoutPanel35.Dock = System.Windows.Forms.DockStyle.Fill;
			this.myTableLayoutPanel35.Location = new System.Drawing.Point(3, 3);
			this.myTableLayoutPanel35.Margin = new System.Windows.Forms.Padding(8);
			this.myTableLayoutPanel35.MyShowBorder = true;
			this.myTableLayoutPanel35.Name = "myTableLayoutPanel35";
			this.myTableLayoutPanel35.RoundCornerBottom = true;
			this.myTableLayoutPanel35.RoundCornerTop = true;
			this.myTableLayoutPanel35.RowCount = 2;
			this.myTableLayoutPanel35.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25.28736F));
			this.myTableLayoutPanel35.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 74.71265F));
			this.myTableLayoutPanel35.Size = new System.Drawing.Size(725, 348);
			this.myTableLayoutPanel35.TabIndex = 0;
			// 
			// label44
			// 
			this.label44.Dock = System.Windows.Forms.DockStyle.Top;
			this.label44.Font = new System.Drawing.Font("Microsoft YaHei", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.label44.Location = new System.Drawing.Point(3, 91);
			this.label44.Margin = new System.Windows.Forms.Padding(3);
			this.label44.Name = "label44";
			this.label44.Size = new System.Drawing.Size(719, 238);
			this.label44.TabIndex = 10;
			this.label44.Text = "“请持续以2秒一次的频率循环踩制动踏板并观察排出制动液。\r\n如一直有气泡" +
				"/气体排出，请等待并按下一提示操作。\r\n如排气螺栓处无气泡/气体排出时先踩住制动踏板直至扭紧排气螺栓后，" +
				"等待并按下一提示操作。”\r\n";
			this.label44.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// label45
			// 
			this.label45.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label45.Font = new System.Drawing.Font("Microsoft YaHei", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.label45.Location = new System.Drawing.Point(3, 3);
			this.label45.Margin = new System.Windows.Forms.Padding(3);
			this.label45.Name = "label45";
			this.label45.Size = new System.Drawing.Size(719, 82);
			this.label45.TabIndex = 9;
			this.label45.Text = "25";
			this.label45.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// tabPage6
			// 
			this.tabPage6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
			this.tabPage6.Controls.Add(this.label46);
			this.tabPage6.Location = new System.Drawing.Point(0, 19);
			this.tabPage6.Name = "tabPage6";
			this.tabPage6.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage6.Size = new System.Drawing.Size(731, 354);
			this.tabPage6.TabIndex = 5;
			this.tabPage6.Text = "界面6";
			// 
			// label46
			// 
			this.label46.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.label46.Font = new System.Drawing.Font("Microsoft YaHei", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.label46.Location = new System.Drawing.Point(134, 57);
			this.label46.Name = "label46";
			this.label46.Size = new System.Drawing.Size(461, 221);
			this.label46.TabIndex = 8;
			this.label46.Text = "“如排气螺栓已扭紧且空气已排净请直接点击“确定”后进入下一阶段。\r\n如空" +
				"气未排净请将制动踏板踩到底并保持直至扭紧左后轮排气螺栓，\r\n然后先点击“确定”后进入下一阶段；并在流程" +
				"结束后等待5分钟重新执行排气流程直至空气排净。\r\n";
			this.label46.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// tabPage9
			// 
			this.tabPage9.BackColor = System.Drawing.SystemColors.Control;
			this.tabPage9.Location = new System.Drawing.Point(0, 0);
			this.tabPage9.Name = "tabPage9";
			this.tabPage9.Size = new System.Drawing.Size(200, 100);
			this.tabPage9.TabIndex = 0;
			// 
			// label69
			// 
			this.label69.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.label69.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.label69.Location = new System.Drawing.Point(99, 120);
			this.label69.Name = "label69";
			this.label69.Size = new System.Drawing.Size(543, 227);
			this.label69.TabIndex = 2;
			this.label69.Text = "保养里程重置失败，原因为：";
			this.label69.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// tabPage12
			// 
			this.tabPage12.BackColor = System.Drawing.Color.Transparent;
			this.tabPage12.Location = new System.Drawing.Point(0, 0);
			this.tabPage12.Name = "tabPage12";
			this.tabPage12.Size = new System.Drawing.Size(200, 100);
			this.tabPage12.TabIndex = 0;
			// 
			// label91
			// 
			this.label91.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.label91.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.label91.Location = new System.Drawing.Point(99, 88);
			this.label91.Name = "label91";
			this.label91.Size = new System.Drawing.Size(543, 227);
			this.label91.TabIndex = 2;
			this.label91.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// tabPage15
			// 
			this.tabPage15.BackColor = System.Drawing.Color.Transparent;
			this.tabPage15.Location = new System.Drawing.Point(0, 0);
			this.tabPage15.Name = "tabPage15";
			this.tabPage15.Size = new System.Drawing.Size(200, 100);
			this.tabPage15.TabIndex = 0;
			// 
			// label100
			// 
			this.label100.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.label100.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.label100.Location = new System.Drawing.Point(99, 88);
			this.label100.Name = "label100";
			this.label100.Size = new System.Drawing.Size(543, 227);
			this.label100.TabIndex = 2;
			this.label100.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// tabPage18
			// 
			this.tabPage18.BackColor = System.Drawing.Color.Transparent;
			this.tabPage18.Location = new System.Drawing.Point(0, 0);
			this.tabPage18.Name = "tabPage18";
			this.tabPage18.Size = new System.Drawing.Size(200, 100);
			this.tabPage18.TabIndex = 0;
			// 
			// label115
			// 
			this.label115.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.label115.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.label115.Location = new System.Drawing.Point(166, 107);
			this.label115.Name = "label115";
			this.label115.Size = new System.Drawing.Size(543, 227);
			this.label115.TabIndex = 2;
			this.label115.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label152
			// 
			this.label152.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.label152.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.label152.Location = new System.Drawing.Point(92, 70);
			this.label152.Name = "label152";
			this.label152.Size = new System.Drawing.Size(543, 227);
			this.label152.TabIndex = 21;
			this.label152.Text = "保养里程重置失败，原因为：";
			this.label152.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label153
			// 
			this.label153.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.label153.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.label153.Location = new System.Drawing.Point(103, 124);
			this.label153.Name = "label153";
			this.label153.Size = new System.Drawing.Size(543, 227);
			this.label153.TabIndex = 20;
			this.label153.Text = "保养里程重置失败，原因为：";
			this.label153.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label154
			// 
			this.label154.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.label154.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.label154.Location = new System.Drawing.Point(103, 124);
			this.label154.Name = "label154";
			this.label154.Size = new System.Drawing.Size(543, 227);
			this.label154.TabIndex = 17;
			this.label154.Text = "保养里程重置失败，原因为：";
			this.label154.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label155
			// 
			this.label155.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.label155.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.label155.Location = new System.Drawing.Point(103, 124);
			this.label155.Name = "label155";
			this.label155.Size = new System.Drawing.Size(543, 227);
			this.label155.TabIndex = 19;
			this.label155.Text = "保养里程重置失败，原因为：";
			this.label155.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// tabPage31
			// 
			this.tabPage31.BackColor = System.Drawing.SystemColors.Control;
			this.tabPage31.Location = new System.Drawing.Point(0, 0);
			this.tabPage31.Name = "tabPage31";
			this.tabPage31.Size = new System.Drawing.Size(200, 100);
			this.tabPage31.TabIndex = 0;
			// 
			// tabPage30
			// 
			this.tabPage30.BackColor = System.Drawing.SystemColors.Control;
			this.tabPage30.Location = new System.Drawing.Point(0, 0);
			this.tabPage30.Name = "tabPage30";
			this.tabPage30.Size = new System.Drawing.Size(200, 100);
			this.tabPage30.TabIndex = 0;
			// 
			// tabPage29
			// 
			this.tabPage29.BackColor = System.Drawing.SystemColors.Control;
			this.tabPage29.Location = new System.Drawing.Point(0, 0);
			this.tabPage29.Name = "tabPage29";
			this.tabPage29.Size = new System.Drawing.Size(200, 100);
			this.tabPage29.TabIndex = 0;
			// 
			// tabPage28
			// 
			this.tabPage28.BackColor = System.Drawing.SystemColors.Control;
			this.tabPage28.Location = new System.Drawing.Point(0, 0);
			this.tabPage28.Name = "tabPage28";
			this.tabPage28.Size = new System.Drawing.Size(200, 100);
			this.tabPage28.TabIndex = 0;
			// 
			// tabPage39
			// 
			this.tabPage39.BackColor = System.Drawing.Color.Transparent;
			this.tabPage39.Location = new System.Drawing.Point(0, 0);
			this.tabPage39.Name = "tabPage39";
			this.tabPage39.Size = new System.Drawing.Size(200, 100);
			this.tabPage39.TabIndex = 0;
			// 
			// label76
			// 
			this.label76.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.label76.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.label76.Location = new System.Drawing.Point(99, 98);
			this.label76.Name = "label76";
			this.label76.Size = new System.Drawing.Size(543, 246);
			this.label76.TabIndex = 2;
			this.label76.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// myTabControl1
			// 
			this.myTabControl1.Controls.Add(this.tabPageMain);
			this.myTabControl1.Controls.Add(this.tabPageSelfCheck);
			this.myTabControl1.Controls.Add(this.tabPageEMS);
			this.myTabControl1.Controls.Add(this.tabPageABSRepair);
			this.myTabControl1.Controls.Add(this.tabPageReleaseactuator);
			this.myTabControl1.Controls.Add(this.tabPageEnableLeftActuator);
			this.myTabControl1.Controls.Add(this.tabPageTCUTest);
			this.myTabControl1.Controls.Add(this.tabPageTCUsensorTest);
			this.myTabControl1.Controls.Add(this.tabPageBrakeLiningInspection);
			this.myTabControl1.Controls.Add(this.tabPageEnableRightActuator);
			this.myTabControl1.Controls.Add(this.tabPageEnableActuator);
			this.myTabControl1.Controls.Add(this.tabPageReleaseaLeftAtuator);
			this.myTabControl1.Controls.Add(this.tabPageReleaseaRightAtuator);
			this.myTabControl1.Controls.Add(this.tabPageEntertainmentTest);
			this.myTabControl1.Controls.Add(this.tabPageReadSubRomData);
			this.myTabControl1.Controls.Add(this.tabPageMainCircuitCheck);
			this.myTabControl1.Controls.Add(this.tabPageOffboardChargerCircuit);
			this.myTabControl1.Controls.Add(this.tabPageOnboardChargerCircuit);
			this.myTabControl1.Controls.Add(this.tabPageOBDService);
			this.myTabControl1.DisplayAdjust = new System.Windows.Forms.Padding(-4, -5, 4, 4);
			this.myTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.myTabControl1.ItemSize = new System.Drawing.Size(0, 20);
			this.myTabControl1.Location = new System.Drawing.Point(0, 0);
			this.myTabControl1.Margin = new System.Windows.Forms.Padding(0);
			this.myTabControl1.Name = "myTabControl1";
			this.myTabControl1.SelectedIndex = 0;
			this.myTabControl1.Size = new System.Drawing.Size(753, 584);
			this.myTabControl1.TabIndex = 0;
			// 
			// tabPageMain
			// 
			this.tabPageMain.BackColor = System.Drawing.Color.Transparent;
			this.tabPageMain.Controls.Add(this.myTableLayoutPanel1);
			this.tabPageMain.Location = new System.Drawing.Point(0, 19);
			this.tabPageMain.Name = "tabPageMain";
			this.tabPageMain.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageMain.Size = new System.Drawing.Size(753, 565);
			this.tabPageMain.TabIndex = 0;
			this.tabPageMain.Text = "主界面";
			this.tabPageMain.UseVisualStyleBackColor = true;
			// 
			// myTableLayoutPanel1
			// 
			this.myTableLayoutPanel1.BackColor = System.Drawing.SystemColors.Control;
			this.myTableLayoutPanel1.ColumnCount = 1;
			this.myTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.myTableLayoutPanel1.Controls.Add(this.myTableLayoutPanel9, 0, 0);
			this.myTableLayoutPanel1.Controls.Add(this.myTableLayoutPanel2, 0, 1);
			this.myTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.myTableLayoutPanel1.Location = new System.Drawing.Point(3, 3);
			this.myTableLayoutPanel1.Margin = new System.Windows.Forms.Padding(8);
			this.myTableLayoutPanel1.MyShowBorder = false;
			this.myTableLayoutPanel1.Name = "myTableLayoutPanel1";
			this.myTableLayoutPanel1.RoundCornerBottom = true;
			this.myTableLayoutPanel1.RoundCornerTop = true;
			this.myTableLayoutPanel1.RowCount = 2;
			this.myTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.myTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
			this.myTableLayoutPanel1.Size = new System.Drawing.Size(747, 559);
			this.myTableLayoutPanel1.TabIndex = 0;
			// 
			// myTableLayoutPanel9
			// 
			this.myTableLayoutPanel9.AutoScroll = true;
			this.myTableLayoutPanel9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
			this.myTableLayoutPanel9.ColumnCount = 1;
			this.myTableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.myTableLayoutPanel9.Controls.Add(this.btnOnboardChargerCircuit, 0, 17);
			this.myTableLayoutPanel9.Controls.Add(this.btnSelfCheck, 0, 1);
			this.myTableLayoutPanel9.Controls.Add(this.btnEngineRunCon, 0, 2);
			this.myTableLayoutPanel9.Controls.Add(this.btnReleaseaAtuator, 0, 4);
			this.myTableLayoutPanel9.Controls.Add(this.btnLiquidAndGas, 0, 3);
			this.myTableLayoutPanel9.Controls.Add(this.btnEnableRightActuator, 0, 5);
			this.myTableLayoutPanel9.Controls.Add(this.btnEnableLeftActuator, 0, 6);
			this.myTableLayoutPanel9.Controls.Add(this.btnEnableActuator, 0, 7);
			this.myTableLayoutPanel9.Controls.Add(this.btnReleaseaLeftAtuator, 0, 8);
			this.myTableLayoutPanel9.Controls.Add(this.btnReleaseaRightAtuator, 0, 9);
			this.myTableLayoutPanel9.Controls.Add(this.btnEntertainmentTest, 0, 10);
			this.myTableLayoutPanel9.Controls.Add(this.label2, 0, 0);
			this.myTableLayoutPanel9.Controls.Add(this.btnTCUTest, 0, 11);
			this.myTableLayoutPanel9.Controls.Add(this.btnTCUSensorTest, 0, 12);
			this.myTableLayoutPanel9.Controls.Add(this.btnBrakeLiningInspection, 0, 13);
			this.myTableLayoutPanel9.Controls.Add(this.btnReadSubRom, 0, 14);
			this.myTableLayoutPanel9.Controls.Add(this.btnMainCircuitCheck, 0, 15);
			this.myTableLayoutPanel9.Controls.Add(this.btnOffboardChargerCircuit, 0, 16);
			this.myTableLayoutPanel9.Controls.Add(this.btnOBDService, 0, 18);
			this.myTableLayoutPanel9.Dock = System.Windows.Forms.DockStyle.Fill;
			this.myTableLayoutPanel9.Location = new System.Drawing.Point(0, 0);
			this.myTableLayoutPanel9.Margin = new System.Windows.Forms.Padding(0);
			this.myTableLayoutPanel9.MyShowBorder = true;
			this.myTableLayoutPanel9.Name = "myTableLayoutPanel9";
			this.myTableLayoutPanel9.RoundCornerBottom = true;
			this.myTableLayoutPanel9.RoundCornerTop = true;
			this.myTableLayoutPanel9.RowCount = 19;
			this.myTableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.myTableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
			this.myTableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
			this.myTableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
			this.myTableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
			this.myTableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
			this.myTableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
			this.myTableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
			this.myTableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
			this.myTableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
			this.myTableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
			this.myTableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
			this.myTableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
			this.myTableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
			this.myTableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
			this.myTableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
			this.myTableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
			this.myTableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
			this.myTableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
			this.myTableLayoutPanel9.Size = new System.Drawing.Size(747, 499);
			this.myTableLayoutPanel9.TabIndex = 3;
			// 
			// btnOnboardChargerCircuit
			// 
			this.btnOnboardChargerCircuit.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.btnOnboardChargerCircuit.ButtonGroup = this.longButtonGroup1;
			this.btnOnboardChargerCircuit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnOnboardChargerCircuit.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.btnOnboardChargerCircuit.ForeColor = System.Drawing.Color.Black;
			this.btnOnboardChargerCircuit.Location = new System.Drawing.Point(130, 540);
			this.btnOnboardChargerCircuit.Name = "btnOnboardChargerCircuit";
			this.btnOnboardChargerCircuit.Selected = false;
			this.btnOnboardChargerCircuit.Size = new System.Drawing.Size(487, 26);
			this.btnOnboardChargerCircuit.TabIndex = 26;
			this.btnOnboardChargerCircuit.Text = "非车载充电(快充)高压回路电路自检";
			this.btnOnboardChargerCircuit.UseVisualStyleBackColor = true;
			this.btnOnboardChargerCircuit.Click += new System.EventHandler(this.btnSelfCheck_Click);
			// 
			// longButtonGroup1
			// 
			this.longButtonGroup1.SelectButton = null;
			// 
			// btnSelfCheck
			// 
			this.btnSelfCheck.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.btnSelfCheck.ButtonGroup = this.longButtonGroup1;
			this.btnSelfCheck.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnSelfCheck.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.btnSelfCheck.ForeColor = System.Drawing.Color.Black;
			this.btnSelfCheck.Location = new System.Drawing.Point(130, 28);
			this.btnSelfCheck.Name = "btnSelfCheck";
			this.btnSelfCheck.Selected = false;
			this.btnSelfCheck.Size = new System.Drawing.Size(487, 26);
			this.btnSelfCheck.TabIndex = 4;
			this.btnSelfCheck.Text = "仪表自检\r\n";
			this.btnSelfCheck.UseVisualStyleBackColor = true;
			this.btnSelfCheck.Click += new System.EventHandler(this.btnSelfCheck_Click);
			// 
			// btnEngineRunCon
			// 
			this.btnEngineRunCon.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.btnEngineRunCon.ButtonGroup = this.longButtonGroup1;
			this.btnEngineRunCon.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnEngineRunCon.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.btnEngineRunCon.ForeColor = System.Drawing.Color.Black;
			this.btnEngineRunCon.Location = new System.Drawing.Point(130, 60);
			this.btnEngineRunCon.Name = "btnEngineRunCon";
			this.btnEngineRunCon.Selected = false;
			this.btnEngineRunCon.Size = new System.Drawing.Size(487, 26);
			this.btnEngineRunCon.TabIndex = 5;
			this.btnEngineRunCon.Text = "发动机起/停功能测试";
			this.btnEngineRunCon.UseVisualStyleBackColor = true;
			this.btnEngineRunCon.Click += new System.EventHandler(this.btnSelfCheck_Click);
			// 
			// btnReleaseaAtuator
			// 
			this.btnReleaseaAtuator.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.btnReleaseaAtuator.ButtonGroup = this.longButtonGroup1;
			this.btnReleaseaAtuator.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnReleaseaAtuator.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.btnReleaseaAtuator.ForeColor = System.Drawing.Color.Black;
			this.btnReleaseaAtuator.Location = new System.Drawing.Point(130, 124);
			this.btnReleaseaAtuator.Name = "btnReleaseaAtuator";
			this.btnReleaseaAtuator.Selected = false;
			this.btnReleaseaAtuator.Size = new System.Drawing.Size(487, 26);
			this.btnReleaseaAtuator.TabIndex = 7;
			this.btnReleaseaAtuator.Text = "释放两侧执行器";
			this.btnReleaseaAtuator.UseVisualStyleBackColor = true;
			this.btnReleaseaAtuator.Click += new System.EventHandler(this.btnSelfCheck_Click);
			// 
			// btnLiquidAndGas
			// 
			this.btnLiquidAndGas.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.btnLiquidAndGas.ButtonGroup = this.longButtonGroup1;
			this.btnLiquidAndGas.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnLiquidAndGas.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.btnLiquidAndGas.ForeColor = System.Drawing.Color.Black;
			this.btnLiquidAndGas.Location = new System.Drawing.Point(130, 92);
			this.btnLiquidAndGas.Name = "btnLiquidAndGas";
			this.btnLiquidAndGas.Selected = false;
			this.btnLiquidAndGas.Size = new System.Drawing.Size(487, 26);
			this.btnLiquidAndGas.TabIndex = 6;
			this.btnLiquidAndGas.Text = "ABS/DSC维修排气";
			this.btnLiquidAndGas.UseVisualStyleBackColor = true;
			this.btnLiquidAndGas.Click += new System.EventHandler(this.btnSelfCheck_Click);
			// 
			// btnEnableRightActuator
			// 
			this.btnEnableRightActuator.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.btnEnableRightActuator.ButtonGroup = this.longButtonGroup1;
			this.btnEnableRightActuator.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnEnableRightActuator.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.btnEnableRightActuator.ForeColor = System.Drawing.Color.Black;
			this.btnEnableRightActuator.Location = new System.Drawing.Point(130, 156);
			this.btnEnableRightActuator.Name = "btnEnableRightActuator";
			this.btnEnableRightActuator.Selected = false;
			this.btnEnableRightActuator.Size = new System.Drawing.Size(487, 26);
		}
	}
}
