/*
 * Part of the main form that resets the diagnostic session and its UI, shows the status bar
 * indicators, and routes menu button clicks to tab pages. VDSReset clears the message queues,
 * drops the current vehicle and its caches, then puts buttons, button groups and tab controls back
 * on their first entries. setConnectStatus starts statusUpdate on a pool thread, which polls
 * battery, vehicle voltage and VCI signal strength forever and hands each reading to the icon
 * setters. Navigation handlers share VDSCenter.Vehicle, identifyResult_BelongTo, MPUVehicles and
 * the RoutineFactory shortcut flags to decide which tab opens and which buttons are usable. The
 * close handler saves and compresses logs, deletes temporary folders and then exits the
 * application.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Windows.Forms;
using MessageQueueCommon;
using MessageQueueCommon.MQInterface;
using VDS.Dico;
using VDS.Common.Forms;
using VDS.Core;
using VDS.Pages;
using VDS.Utils;
using TestVideoCapture;
using DBInstancenamespace;
using DBInstancenamespace.VDS3;

namespace VDS
{
    public partial class VDSForm : BaseFormDev
    {
        #region "初始化VDS的资源"

        /// <summary>
        /// Returns the form to its state before any vehicle was identified. Queues are cleared
        /// first, then the open vehicle and scan family are dropped, then controls are reset, then
        /// static caches are emptied, and Cleanup("ALL") and Validate run last.
        /// </summary>
        public void VDSReset()
        {
            // Each queue gets its own InitMessageQueue object. The paths use the MSMQ local
            // private-queue form ".\Private$\name".
            IMQCreate downloadQueue = new InitMessageQueue();
            var downloadQueuePath = @".\Private$\downloadMq";
            IMQCreate scanQueue = new InitMessageQueue();
            var scanQueuePath = @".\Private$\scanmq";
            IMQCreate uiQueue = new InitMessageQueue();
            var uiQueuePath = @".\Private$\uimq";
            // On each queue object, CreateMessageQueue binds the path before ClearMsgQueue runs,
            // so the clear acts on the queue just named.
            downloadQueue.CreateMessageQueue(downloadQueuePath);
            downloadQueue.ClearMsgQueue();
            scanQueue.CreateMessageQueue(scanQueuePath);
            scanQueue.ClearMsgQueue();
            uiQueue.CreateMessageQueue(uiQueuePath);
            uiQueue.ClearMsgQueue();
            // 清除情况
            vehicleScanPage_Total1.vehicleScanPage1.DisposeECU();
            VDSCenter.OpenVehicle = false;
            VDSCenter.Vehicle = null;
            vehicleScanPage_Total1.vehicleScanPage1.currentFamily = null;
            //部分按鈕恢复到未检测的状态：车辆识别之后vCIToolStripMenuItem按鈕变成不可操作
            this.vCIToolStripMenuItem.Enabled = true;
            this.testToolStripMenuItem.Enabled = true;
            this.recordMenuItem.Enabled = true;
            this._PrintToolStripMenuItem.Enabled = true;
            this.myButtonRealtimeDisplay.Enabled = false;
            this.myButtonDiag.Enabled = false;

            this.myButtonAutoIndentify.Enabled = true;
            this.myButtonRealtimeDisplay.Enabled = false;
            this.myButtonTelecontrollerMatch.Enabled = true;
            this.myButtonStudyvalueAdjust.Enabled = true;
            this.myButtonManualIdentify.Enabled = false;
            this.myButtonRealtimeDataReplay.Enabled = true;
            this.myButtonVehicleScan.Enabled = true;
            this.myButtonIOC.Enabled = false;
            this.myButtonElse.Enabled = true;
            this.myButtonConfiguration.Enabled = true;
            this.myButtonHisVehicle.Enabled = false;
            this.myButtonDTC.Enabled = false;
            this.myButtonHDR.Enabled = false;
            this.myButtonHDR2.Enabled = false;
            this.myButtonReplaceECU.Enabled = true;
            this.myButtonPersionalization.Enabled = false;
            this.myButtonVedioReplay.Enabled = true;
            this.myButtonVehIdentify.Enabled = true;
            this.myButtonProgramECU.Enabled = true;
            this.myButtonProgramAndCode.Enabled = false;
            this.myButtonMaintain.Enabled = true;
            this.myButtonShortCut.Enabled = false;
            this.myButtonPDI.Enabled = true;
            this.myButtonLogfileOutput.Enabled = true;
            this.myButtonECUInfo.Enabled = false;
            this.myButtonMBBCSM.Enabled = false;
            this.myButtonDataManager.Enabled = true;
            this.myButtonDataManager.Enabled = true;


            this.vdsButtonIOOpen.Enabled = false;
            this.vdsButtonIOClose.Enabled = false;
            this.vdsButtonIOIncrease.Enabled = false;
            this.vdsButtonIODecrease.Enabled = false;
            this.vdsButtonIOConfirm.Enabled = false;
            this.vdsButtonIOStart.Enabled = false;
            this.vdsButtonSetDTCTrigger.Enabled = false;
            this.vdsButtonStartAutoIdentify.Enabled = true;
            this.halfAutoIdentifyPage1.Enabled = true;
            // The history-vehicle button is hidden as well as disabled.
            myButtonHisVehicle.Visible = false;

            // Each button group selects its first button and each tab control shows page 0, so
            // navigation starts from the first page in every area.
            this.buttonGroupTop.SelectButton = this.myButtonVehIdentify;
            this.buttonGroupIdentify.SelectButton = this.myButtonAutoIndentify;
            this.buttonGroup3.SelectButton = this.myButtonVehicleScan;
            this.buttonGroup4.SelectButton = this.myButtonConfiguration;
            this.buttonGroup5.SelectButton = this.myButtonPDI;
            this.buttonGroup6.SelectButton = this.myButtonRealtimeDataReplay;
            this.myTabControlGeneral.SelectTab(0);
            this.myTabControlVehIdentify.SelectTab(0);
            this.myTabControlDiag.SelectTab(0);
            this.myTabControlProgramming.SelectTab(0);
            this.myTabControlShortcut.SelectTab(0);
            this.myTabControlDataManagement.SelectTab(0);

            this.vdsButtonViewSwitch.Enabled = true;
            vdsButtonClearAllDTCs.Enabled = false;
            vdsButtonDtcSupport.Enabled = false;
            this.vdsButtonViewDTCList.Enabled = false;
            this.vdsButtonScanReport.Enabled = false;
            this.vdsButtonReadFreezeFrame.Enabled = false;

            // With identifyResult_BelongTo set to null, none of the three identify buttons matches
            // it. Their click handlers therefore open their own input tabs instead of the result
            // tab.
            myButton3.Visible = false;
            setOperationPath();
            identifyResult_BelongTo = null;
            // The manual and half-auto identify combo boxes are refilled, and the manual ones are
            // re-enabled for a new selection.
            manualIdentifyPage.InitCombox();
            halfAutoIdentifyPage1.initCombox();
            manualIdentifyPage.EnableCombox(true);
            halfAutoIdentifyPage1.initCombox();
            // The confirm button caption is set back to localized string 205.
            this.vdsButtonStartManualIdentifyConfirm.Text = VdsString.GetVdsString(205);
            if (VDSCenter.Vehicle != null && VDSCenter.Vehicle.Pro2FamilysDic != null)
            {
                VDSCenter.Vehicle.Pro2FamilysDic.Clear();
            }
            // FamilyList is cleared in place only when it exists. A null list is left as null.
            if (vehicleScanPage_Total1.vehicleScanPage1.FamilyList != null)
            {
                vehicleScanPage_Total1.vehicleScanPage1.FamilyList.Clear();
            }
            // Static scan and A5 state is shared across pages, so it is reset here as well as the
            // instance state.
            Pages.VehicleScanPage.duringScan_VDS3 = false;
            VDS.A5_A5Utils.A5_A5Utils.a5a6FileNames.Clear();
            VDS.A5_A5Utils.A5_A5Utils.ListPreA5Info.Clear();
            // A2_ECUInfo gets a fresh empty dictionary rather than a Clear. Any code still holding
            // the old instance keeps its contents.
            DBInstance.A2_ECUInfo = new ConcurrentDictionary<string, ConcurrentDictionary<string, string>>();
            Cleanup("ALL");
            this.Validate();
        }

        #endregion 初始化VDS的资源
        #region "设置废止"
        /// <summary>
        /// Shows the license dialog modally only when the configured VDSMode is anything other than
        /// "VDS3". The form is disposed explicitly because a form shown with ShowDialog is not
        /// disposed when it closes.
        /// </summary>
        private void DoLicenseConfirm()
        {
            if (!BaseConfig.ApplicationConfig.VDSMode.Equals("VDS3"))
            {
                LicenseForm form = new LicenseForm();
                form.ShowDialog();
                form.Dispose();
            }
        }

        /// <summary>
        /// Returns false and shows a message while the IOC or realtime display button reports
        /// Backworking. When both are working, the IOC message (178) replaces the realtime message
        /// (177). Returns true when neither is working.
        /// </summary>
        private bool checkCloseVehicle()
        {
            if (myButtonIOC.Backworking || myButtonRealtimeDisplay.Backworking)
            {
                string mess = VdsString.GetVdsString(177);
                if (myButtonIOC.Backworking)
                {
                    mess = VdsString.GetVdsString(178);
                }
                VDSCore.ShowVDSMessageBox(mess);
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Close handler. A strong log of filetype 1 is saved before the close check, so it is
        /// written even when the close is then refused. After the check passes: the web log is
        /// zipped, the zip moves to the temp folder and is flagged for upload, log uploading stops,
        /// the trace folders are deleted, and the application exits.
        /// </summary>
        private void labelCloseWindow_Click(object sender, EventArgs e)
        {
            if (VDSCore.StrongLogManager != null && VDSCore.StrongLogManager.filetype == 1)
            {
                IdentifyResultPage.GotoSetLogfile(0);
                VDSCore.StrongLogManager.Save();
            }

            //检查是否可关闭工程
            if (!checkCloseVehicle())
            {
                return;
            }

            // An empty LogFileFullName means there is no web log to pack, and that whole step is
            // skipped.
            if (!string.IsNullOrEmpty(NewWebLog.LogProcessing.LogFileFullName))
            {
                string logPath = System.IO.Path.Combine(NewWebLog.LogProcessing.LogFilePath, NewWebLog.LogProcessing.LogFileFullName);
                // Zip name from log name: "run.txt" becomes "run_txt.zip". Replace changes every
                // ".txt" in the name, not only the extension.
                string logZipName = NewWebLog.LogProcessing.LogFileFullName.Replace(".txt", "_txt.zip");
                string oldPath = System.IO.Path.Combine(NewWebLog.LogProcessing.LogFilePath, logZipName);
                string newPath = System.IO.Path.Combine(NewWebLog.LogProcessing.TemplogFilePath, logZipName);

                // 使用 Zip 压缩方法来压缩 txt
                OssUpload.ZipFile(logPath, oldPath, 1024, 6);

                // 压缩完成后删除原始的 txt 文件
                File.Delete(logPath);
                // Clearing the name means a later pass through this handler skips the compression
                // step.
                NewWebLog.LogProcessing.LogFileFullName = string.Empty;
                System.IO.File.Move(oldPath, newPath);
                // The upload bookkeeping is updated only after the zip has reached the temp
                // folder.
                OssUpload ossUpload = new OssUpload();
                ossUpload.updateUploadOssInfo(true);
            }

            // OpenVehicle is cleared and log upload is stopped before the folders are deleted and
            // the process exits.
            VDSCenter.OpenVehicle = false;
            StopVDSLogUoload();
            LocalDataPersistenceHelper helper = new LocalDataPersistenceHelper();
            // Trace and GARDETRA temporary folders are deleted before the application exits.
            helper.DelectDir(@"C:\ACTI_DIAG_WORKSHOPVDS2\Data\VDSTrace\A1A2");
            helper.DelectDir(@"C:\ACTI_DIAG_WORKSHOPVDS2\Data\VDSTrace\A5A6");
            helper.DelectDir(@"C:\ACTI_DIAG_WORKSHOPVDS2\Data\GardetraTmp");
            Application.Exit();
        }
        #endregion

        /// <summary>
        /// Input has the form "charging_percent", for example "0_75". A charging value of 1 picks
        /// index 5 whatever the percent. Otherwise bands above 80, 60, 40, 20 and 0 pick indexes 4
        /// down to 0, so "0_75" gives index 3 and "0_20" gives index 0. Zero or a negative percent
        /// matches no band and leaves the icon unchanged. Input without '_' or with non-numeric
        /// parts throws. The tooltip always shows the parsed percent.
        /// </summary>
        public void setBattery(string batteryPercent)
        {
            string[] info = batteryPercent.Split('_');
            int isCharging = Convert.ToInt16(info[0]);
            int percent = Convert.ToInt16(info[1]);

            if (isCharging == 1)
            {
                batteryIcon.ImageIndex = 5;
            }
            else if (percent > 80)
            {
                batteryIcon.ImageIndex = 4;
            }
            else if (percent > 60)
            {
                batteryIcon.ImageIndex = 3;
            }
            else if (percent > 40)
            {
                batteryIcon.ImageIndex = 2;
            }
            else if (percent > 20)
            {
                batteryIcon.ImageIndex = 1;
            }
            else if (percent > 0)
            {
                batteryIcon.ImageIndex = 0;
            }

            toolTip1.SetToolTip(batteryIcon, m_str172 + "：" + percent + "%");
        }

        #region Invoke方式调用主线程界面

        /// <summary>
        /// Parameterless delegate type used to run the voltage update on the thread that owns
        /// voltageIcon.
        /// </summary>
        public delegate void DelegateSetVehicleVoltageIcon();

        /// <summary>
        /// 用于更新主界面顶部栏车辆电压栏信息
        /// </summary>
        /// <param name="VoltageValue">电压值，格式 13.2</param>
        public void SetVehicleVoltageIcon(string VoltageValue)
        {
            // The lambda captures VoltageValue. A null value draws nothing and leaves the icon
            // unchanged.
            DelegateSetVehicleVoltageIcon SetVehicleVoltageIconDelegate = () =>
            {
                if (VoltageValue != null)
                {
                    makeWordWatermark(VoltageValue);
                }
            };
            try
            {
                // Invoke runs the lambda synchronously on the control's UI thread. Any exception,
                // such as a control whose handle is not yet created or is already disposed, is
                // swallowed so the polling caller keeps running.
                voltageIcon.Invoke(SetVehicleVoltageIconDelegate);
            }
            catch (Exception)
            {
            }
        }

        public delegate void DelegateSetVCIConnectTypeIcon();
        /// <summary>
        /// Maps connection type to icon index: 0 to 0, 1 to 1, 2 to 2, and 4 to 3. Types 1, 2 and 4
        /// append the VCI serial number to the tooltip. -1, and any other value, leaves both icon
        /// and tooltip untouched. Unlike the voltage setter, exceptions from Invoke here reach the
        /// caller.
        /// </summary>
        public void SetVCIConnectTypeIcon(int ConnectType)
        {
            DelegateSetVCIConnectTypeIcon SetVCIConnectTypeIconDegelgate = () =>
            {
                if (ConnectType != -1)
                {
                    switch (ConnectType)
                    {
                        case 0:
                            ThreadSafetyUIHelper.ChangeLableImageIndex(connectIcon, 0);
                            toolTip1.SetToolTip(connectIcon, VdsString.GetVdsString(509));
                            break;
                        case 1:
                            ThreadSafetyUIHelper.ChangeLableImageIndex(connectIcon, 1);
                            toolTip1.SetToolTip(connectIcon, VdsString.GetVdsString(510) + etasHelper.VciSN);
                            break;
                        case 2:
                            ThreadSafetyUIHelper.ChangeLableImageIndex(connectIcon, 2);
                            toolTip1.SetToolTip(connectIcon, VdsString.GetVdsString(511) + etasHelper.VciSN);
                            break;
                        case 4:
                            ThreadSafetyUIHelper.ChangeLableImageIndex(connectIcon, 3);
                            toolTip1.SetToolTip(connectIcon, VdsString.GetVdsString(512) + etasHelper.VciSN);
                            break;
                    }
                }
            };
            connectIcon.Invoke(SetVCIConnectTypeIconDegelgate);
        }

        /// <summary>
        /// Tooltip percent is (strength + 1) * 20, so strength 0 shows 20% and strength 4 shows
        /// 100%. For -1 the ImageIndex is set to -1, which means no image, and the tooltip shows
        /// 0%.
        /// </summary>
        public void setVCISignalStrengthIcon(int SignalStrength)
        {
            if (SignalStrength != -1)
            {
                strengthIcon.ImageIndex = SignalStrength;
                toolTip1.SetToolTip(strengthIcon, m_str175 + "：" + (SignalStrength + 1) * 20 + "%");
            }
            else
            {
                strengthIcon.ImageIndex = SignalStrength;
                toolTip1.SetToolTip(strengthIcon, m_str175 + "：" + 0 + "%");
            }
        }

        /// <summary>
        /// Builds the voltage icon from image files under Data\Resources in the exe directory. A
        /// background image and eleven glyph images (digits 0-9 and a decimal point) are loaded. At
        /// most the first four characters of the value are drawn, each at x = 2 + 6 * i, y = 0.
        /// </summary>
        public void makeWordWatermark(string str)
        {
            try
            {
                string path = VDSCore.VdsExeDirectory;
                System.Drawing.Image backImg = System.Drawing.Image.FromFile(System.IO.Path.Combine(path, @"Data\Resources\VoltageElectricity.png"));

                System.Drawing.Image NumberImg_0 = System.Drawing.Image.FromFile(System.IO.Path.Combine(path, @"Data\Resources\0.png"));
                System.Drawing.Image NumberImg_1 = System.Drawing.Image.FromFile(System.IO.Path.Combine(path, @"Data\Resources\1.png"));
                System.Drawing.Image NumberImg_2 = System.Drawing.Image.FromFile(System.IO.Path.Combine(path, @"Data\Resources\2.png"));
                System.Drawing.Image NumberImg_3 = System.Drawing.Image.FromFile(System.IO.Path.Combine(path, @"Data\Resources\3.png"));
                System.Drawing.Image NumberImg_4 = System.Drawing.Image.FromFile(System.IO.Path.Combine(path, @"Data\Resources\4.png"));
                System.Drawing.Image NumberImg_5 = System.Drawing.Image.FromFile(System.IO.Path.Combine(path, @"Data\Resources\5.png"));
                System.Drawing.Image NumberImg_6 = System.Drawing.Image.FromFile(System.IO.Path.Combine(path, @"Data\Resources\6.png"));
                System.Drawing.Image NumberImg_7 = System.Drawing.Image.FromFile(System.IO.Path.Combine(path, @"Data\Resources\7.png"));
                System.Drawing.Image NumberImg_8 = System.Drawing.Image.FromFile(System.IO.Path.Combine(path, @"Data\Resources\8.png"));
                System.Drawing.Image NumberImg_9 = System.Drawing.Image.FromFile(System.IO.Path.Combine(path, @"Data\Resources\9.png"));
                System.Drawing.Image NumberImg_Decimal = System.Drawing.Image.FromFile(System.IO.Path.Combine(path, @"Data\Resources\decimal.png"));

                System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(backImg);//创建画笔
                g.DrawImage(backImg, 0, 0, backImg.Width, backImg.Height);
                // Trace for "13.2": '1' at x 2, '3' at x 8, '.' at x 14, '2' at x 20. A character
                // that is neither a digit nor '.' draws nothing but still uses its 6-pixel slot.
                // Characters after the fourth are ignored.
                char[] charArr = str.ToCharArray();
                for (int i = 0; i < charArr.Length && i < 4; i++)
                {
                    switch (charArr[i])
                    {
                        case '1':
                            g.DrawImage(NumberImg_1, 2 + 6 * i, 0);
                            break;
                        case '2':
                            g.DrawImage(NumberImg_2, 2 + 6 * i, 0);
                            break;
                        case '3':
                            g.DrawImage(NumberImg_3, 2 + 6 * i, 0);
                            break;
                        case '4':
                            g.DrawImage(NumberImg_4, 2 + 6 * i, 0);
                            break;
                        case '5':
                            g.DrawImage(NumberImg_5, 2 + 6 * i, 0);
                            break;
                        case '6':
                            g.DrawImage(NumberImg_6, 2 + 6 * i, 0);
                            break;
                        case '7':
                            g.DrawImage(NumberImg_7, 2 + 6 * i, 0);
                            break;
                        case '8':
                            g.DrawImage(NumberImg_8, 2 + 6 * i, 0);
                            break;
                        case '9':
                            g.DrawImage(NumberImg_9, 2 + 6 * i, 0);
                            break;
                        case '0':
                            g.DrawImage(NumberImg_0, 2 + 6 * i, 0);
                            break;
                        case '.':
                            g.DrawImage(NumberImg_Decimal, 2 + 6 * i, 0);
                            break;
                    }
                }
                // The Graphics object is disposed before the composed image is handed to the
                // label, so drawing is finished when it is shown.
                g.Dispose();
                ThreadSafetyUIHelper.ChangeLableImage(voltageIcon, backImg);
                // The tooltip cuts the value to the same four characters that were drawn and
                // appends "V". For example, "13.25" shows as 13.2V.
                toolTip1.SetToolTip(voltageIcon, VdsString.GetVdsString(176) + "：" + (str.Length > 4 ? str.Substring(0, 4) : str) + "V");

            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
        #endregion

        #region 状态更新和提示

        /// <summary>
        /// 设置VCI状态
        /// </summary>
        /// <param name="status">设备的连接状态</param>
        public void setConnectStatus(bool status)
        {
            // The status parameter is not read. BeginInvoke on the delegate runs statusUpdate on a
            // thread-pool thread, so this call returns at once. Each call starts another
            // independent polling loop.
            new DelegateSetInfo(statusUpdate).BeginInvoke(null, null);
        }

        /// <summary>
        /// Endless polling loop with two one-second sleeps per pass. Battery and vehicle voltage
        /// are read on every pass, about every 2 s. Signal strength is read every other pass, about
        /// every 4 s. Any exception ends the loop for good, with nothing reported.
        /// </summary>
        private void statusUpdate()
        {
            try
            {
                int passParity = 0;
                while (true)
                {
                    System.Threading.Thread.Sleep(1000);
                    //电池电量
                    string batteryStatus = VdsPcInformation.getBatteryPercent1();
                    setBattery(batteryStatus);

                    VdsPcInformation.getVehicleVoltage();
                    System.Threading.Thread.Sleep(1000);

                    //VCI信号强度
                    if (passParity++ == 0)
                    {
                        int VCISignalStrength = VdsPcInformation.getVCISignalStrength();
                        setVCISignalStrengthIcon(VCISignalStrength);
                    }
                    passParity %= 2;
                }
            }
            catch
            {
                // ignored
            }
        }

        #endregion

        #region 主界面的Button事件

        /// <summary>
        /// The menu text is the recorder state: string 179 means idle, string 180 means recording.
        /// The form is disabled for the whole operation. The finally block re-enables it and brings
        /// it to the foreground even if recording throws.
        /// </summary>
        private void recordMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                this.Enabled = false;
                if (recordMenuItem.Text.Equals(VdsString.GetVdsString(179)))
                {
                    VideoCapture.GetInitRecoder(Directory.GetCurrentDirectory());
                    // Recording targets the top-level window with module "EXPLORER.EXE" and title
                    // "Program Manager". A return of 0 counts as started. Any other result
                    // restores the idle text and destroys the recorder.
                    if (VideoCapture.GetBeginRecorder("EXPLORER.EXE", "Program Manager") == 0)
                    {
                        recordMenuItem.Text = VdsString.GetVdsString(180);
                    }
                    else
                    {
                        recordMenuItem.Text = VdsString.GetVdsString(179);
                        VideoCapture.GetDestroyRecorder();
                    }
                }
                else
                {
                    // Stopping passes the fixed OEM string plus vehicle details, using empty
                    // strings for a missing vehicle or null fields. The actual model name is
                    // always passed empty.
                    string oem = "GALBERA";
                    string vin = "";
                    string brand = "";
                    string internalModelName = "";
                    string actalModelName = "";
                    if (VDSCenter.Vehicle != null)
                    {
                        if (VDSCenter.Vehicle.VIN != null)
                        {
                            vin = VDSCenter.Vehicle.VIN;
                        }
                        if (VDSCenter.Vehicle.Brand != null)
                        {
                            brand = VDSCenter.Vehicle.Brand;
                        }
                        if (VDSCenter.Vehicle.InternalModel != null)
                        {
                            internalModelName = VDSCenter.Vehicle.InternalModel;
                        }
                    }
                    VideoCapture.GetStopRecorde(oem, vin, brand, internalModelName, actalModelName);
                    VideoCapture.GetDestroyRecorder();
                    recordMenuItem.Text = VdsString.GetVdsString(179);
                }
            }
            finally
            {
                this.Enabled = true;
                WindowHelper.SetForegroundWindow(this.Handle);
            }
        }

        private void label2_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Keys.LButton (1) OR Keys.Back (8) equals 9, which is Keys.Tab, so this tests Ctrl+Tab.
        /// Returning true consumes that key, so it never reaches the tab controls. All other keys
        /// go to the base handling.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == (Keys.LButton | Keys.Back | Keys.Control))
            {
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

 
        #region 顶层菜单的事件
        /// <summary>
        /// Each top-level handler deselects myButtonHonywell and selects a page of
        /// myTabControlGeneral by its TabPage name. SelectTab(string) throws ArgumentException when
        /// no page has that name.
        /// </summary>
        private void myButtonVehicleIdentify_Click(object sender, EventArgs e)
        {
            this.myButtonHonywell.Selected = false;
            this.myTabControlGeneral.SelectTab("VehicleIdentify");
        }

        private void myButtonDiagnostic_Click(object sender, EventArgs e)
        {
            this.myButtonHonywell.Selected = false;
            this.myTabControlGeneral.SelectTab("Diagnostic");
        }

        private void myButtonMaintenanceServiceManual_Click(object sender, EventArgs e)
        {
            this.myButtonHonywell.Selected = false;
            this.myTabControlGeneral.SelectTab("MaintenanceServiceManual");
            // Copies the first-row height of tableLayoutPanel5 onto the manual panel's first row,
            // then loads the manual view with -1.
            tableLayoutPaneServicesManual.RowStyles[0].Height = tableLayoutPanel5.RowStyles[0].Height;
            ShowManualBook(-1);
        }

        /// <summary>
        /// Sets programming buttons from the identified vehicle before showing the tab; with no
        /// vehicle, button state is left as it is. Model AS21 disables key match, configuration
        /// read/import and replace ECU. Other models enable them, and enable telecontroller match
        /// only for BP11, MG7L, MG708, MG709 and MG3SW. Personalization ends up disabled on both
        /// branches.
        /// </summary>
        private void myButtonProgram_Click(object sender, EventArgs e)
        {
            if (VDSCenter.Vehicle != null)
            {
                if (VDSCenter.Vehicle.InternalModel == "AS21")
                {
                    myButtonKeyMatch.Enabled = false;
                    btnConfigureRead.Enabled = false;
                    btnConfigureImport.Enabled = false;
                    myButtonReplaceECU.Enabled = false;
                    myButtonPersionalization.Enabled = false;
                }
                else
                {
                    myButtonKeyMatch.Enabled = true;
                    btnConfigureRead.Enabled = true;
                    btnConfigureImport.Enabled = true;
                    myButtonReplaceECU.Enabled = true;
                    myButtonPersionalization.Enabled = false;
                    string curInternalModel = VDSCenter.Vehicle.InternalModel;
                    if (curInternalModel == "BP11" || curInternalModel == "MG7L" || curInternalModel == "MG708" || curInternalModel == "MG709" || curInternalModel == "MG3SW")
                    {
                        myButtonTelecontrollerMatch.Enabled = true;
                    }
                    else
                    {
                        myButtonTelecontrollerMatch.Enabled = false;

                    }

                }
                // An actual model listed in MPUVehicles overrides the settings above. Key match,
                // replace ECU and telecontroller match are hidden, and configuration is disabled.
                // This method only ever sets Visible to false.
                if (MPUVehicles != null && VDSCenter.Vehicle.ActualModel != null)
                {
                    if (MPUVehicles.ContainsKey(VDSCenter.Vehicle.ActualModel))
                    {
                        myButtonKeyMatch.Visible = false;
                        btnConfigureRead.Enabled = false;
                        btnConfigureImport.Enabled = false;
                        myButtonReplaceECU.Visible = false;
                        myButtonTelecontrollerMatch.Visible = false;
                        myButtonPersionalization.Enabled = false;
                        myButtonConfiguration.Enabled = false;
                    }
                }
            }
            this.myButtonHonywell.Selected = false;
            this.myTabControlGeneral.SelectTab("ProgramAndCode");
        }

        /// <summary>
        /// On the first click, when shortcuts are supported but not yet set up, the four shortcut
        /// controls replace the contents of their panels. Each control gets the tab jump helper,
        /// the shortcut data and its category.
        /// </summary>
        private void myButtonShortcut_Click(object sender, EventArgs e)
        {
            if (!RoutineFactory.IsShortcutInited && RoutineFactory.IsSupportShortcut)
            {
                tableLayoutPanel15.Controls.Clear();
                newPDI.TabJump = TabLogicJumpHelper.Instance;
                newPDI.Dock = DockStyle.Fill;
                newPDI.ShortCut = RoutineFactory.Shortcut;
                newPDI.InitFunctions(EShortcut.PDI);
                tableLayoutPanel15.Controls.Add(this.newPDI);

                myTableLayoutPanel2.Controls.Clear();
                newMaintain.TabJump = TabLogicJumpHelper.Instance;
                newMaintain.Dock = DockStyle.Fill;
                newMaintain.ShortCut = RoutineFactory.Shortcut;
                newMaintain.InitFunctions(EShortcut.Maintain);
                myTableLayoutPanel2.Controls.Add(this.newMaintain);

                tableLayoutPanel66.Controls.Clear();
                newStudyAdjust.TabJump = TabLogicJumpHelper.Instance;
                newStudyAdjust.Dock = DockStyle.Fill;
                newStudyAdjust.ShortCut = RoutineFactory.Shortcut;
                newStudyAdjust.InitFunctions(EShortcut.StudyAdjust);
                tableLayoutPanel66.Controls.Add(this.newStudyAdjust);

                tableLayoutPanel56.Controls.Clear();
                newOthers.TabJump = TabLogicJumpHelper.Instance;
                newOthers.Dock = DockStyle.Fill;
                newOthers.ShortCut = RoutineFactory.Shortcut;
                newOthers.InitFunctions(EShortcut.Others);
                tableLayoutPanel56.Controls.Add(this.newOthers);

                // hasUsedNewShortcut turns on the refresh step below for this click and every
                // later one.
                hasUsedNewShortcut = true;
            }
            if (hasUsedNewShortcut)
            {
                // UpdateShortcut returns the categories to rebuild, and only those controls run
                // InitFunctions again. An empty result leaves all four as they are.
                var toUpdate = RoutineFactory.UpdateShortcut(newPDI);
                if (toUpdate.Count > 0)
                {
                    foreach (var sct in toUpdate)
                    {
                        switch (sct)
                        {
                            case EShortcut.PDI:
                                newPDI.InitFunctions(EShortcut.PDI);
                                break;
                            case EShortcut.Maintain:
                                newMaintain.InitFunctions(EShortcut.Maintain);
                                break;
                            case EShortcut.StudyAdjust:
                                newStudyAdjust.InitFunctions(EShortcut.StudyAdjust);
                                break;
                            case EShortcut.Others:
                                newOthers.InitFunctions(EShortcut.Others);
                                break;
                        }
                    }
                }
            }
            // Set even when shortcuts are unsupported, so the setup block above cannot run on a
            // later click.
            RoutineFactory.IsShortcutInited = true;

            this.myButtonHonywell.Selected = false;
            this.myTabControlGeneral.SelectTab("Shortcut");
        }
        private void myButtonDataManagement_Click(object sender, EventArgs e)
        {
            this.myButtonHonywell.Selected = false;
            this.myTabControlGeneral.SelectTab("dataManagement");
        }
        #endregion

        #region 车辆识别界面的事件
        /// <summary>
        /// identifyResult_BelongTo records which identify button produced the current result. Only
        /// that button reopens the result tab; the other buttons show their own input page.
        /// </summary>
        private void myButtonAutoIdentify_Click(object sender, EventArgs e)
        {
            if (identifyResult_BelongTo == this.myButtonAutoIndentify)
            {
                this.myTabControlVehIdentify.SelectTab("identifyResult");
            }
            else
            {
                this.myTabControlVehIdentify.SelectTab("_autoIdentify");
            }
        }

        private void myButtonManualIdentify_Click(object sender, EventArgs e)
        {
            if (identifyResult_BelongTo == this.myButtonManualIdentify)
            {
                this.myTabControlVehIdentify.SelectTab("identifyResult");
            }
            else
            {
                this.myTabControlVehIdentify.SelectTab("menualIdentify");
            }
        }

        private void myButtonHisVehicle_Click(object sender, EventArgs e)
        {
            if (identifyResult_BelongTo == this.myButtonHisVehicle)
            {
                this.myTabControlVehIdentify.SelectTab("identifyResult");
            }
            else
            {
                this.myTabControlVehIdentify.SelectTab("historyVehicle");
            }
        }
        #endregion

        #region 诊断界面的事件
        private void myButtonVehicleScan_Click(object sender, EventArgs e)
        {
            this.myTabControlDiag.SelectTab("vehScan");
        }

        private void myButtonDTC_Click(object sender, EventArgs e)
        {
            // Opening the DTC tab also hides the HDR and fault buttons.
            this.myTabControlDiag.SelectTab("_dtc");
            vdsButtonHDR.Visible = false;
            vdsButtonFault.Visible = false;
        }

        private void myButtonRealtimeDisplay_Click(object sender, EventArgs e)
        {
            this.myTabControlDiag.SelectTab("_realtimedisp");
            // The realtime display page is initialized again each time its tab is opened.
            VDSCenter.VDSForm.realTimeDisplayPage_Total1.realTimeDisplayPage1.InitRtdNewPage();
        }

        private void myButtonIOC_Click(object sender, EventArgs e)
        {
            // The IOC page has an A5 variant. It is used only when the vehicle's operation family
            // has an action ECU and A5_A5Utils reports that ECU ready for the internal model. Any
            // missing piece falls through to the standard IOC tab.
            string internalModel = VDSCore.VehicleBase.InternalModel;
            if (VDSCenter.Vehicle != null)
            {
                if (VDSCenter.Vehicle.OperationFamily != null && VDSCenter.Vehicle.OperationFamily.ActionEcu != null && VDS.A5_A5Utils.A5_A5Utils.IsA5Ready(internalModel, VDSCenter.Vehicle.OperationFamily.ActionEcu.Name))
                {
                    this.myTabControlDiag.SelectTab("_iocA5");
                    return;
                }
            }
            this.myTabControlDiag.SelectTab("_ioc");
            
        }

        private void myButtonECUInfo_Click(object sender, EventArgs e)
        {
            this.myTabControlDiag.SelectTab("ECUInfo");
        }

        private void myButtonFreezeFrame_Click(object sender, EventArgs e)
        {
            // The OBD info UI is rebuilt each time the freeze-frame tab is opened.
            this.myTabControlDiag.SelectTab("tpOBD");
            obdInfoPage1.InitOBDInfoUI();
        }

        private void myButtonConfiguration_Click(object sender, EventArgs e)
        {
            // Programming sub-buttons only switch myTabControlProgramming by page name. Button
            // enabling is done when the program tab is opened.
            this.myTabControlProgramming.SelectTab("_configuration");
        }

        private void myButtonPersonalization_Click(object sender, EventArgs e)
        {
            this.myTabControlProgramming.SelectTab("_personalization");
        }


        private void myButtonProgramECU_Click(object sender, EventArgs e)
        {
            // MPU vehicles get the MPU programming page. All others, and any case where the MPU
            // table, the vehicle or the actual model is null, get the standard programming page.
            if (MPUVehicles != null && VDSCenter.Vehicle != null && VDSCenter.Vehicle.ActualModel != null)
            {
                if (MPUVehicles.ContainsKey(VDSCenter.Vehicle.ActualModel))
                {
                    this.myTabControlProgramming.SelectTab("_MPU");
                }
                else
                {
                    this.myTabControlProgramming.SelectTab("_programECU");
                }
            }
            else
            {
                this.myTabControlProgramming.SelectTab("_programECU");
            }
        }

        private void myButtonReplaceECU_Click(object sender, EventArgs e)
        {
            this.myTabControlProgramming.SelectTab("ReplaceECU");
        }

        private void myButtonKeyMatch_Click(object sender, EventArgs e)
        {
            this.myTabControlProgramming.SelectTab("_keyMatch");
        }
        private void myButtonTelecontrolMatch_Click(object sender, EventArgs e)
        {
            this.myTabControlProgramming.SelectTab("_telecontrolMatch");
        }

        #endregion

        #region 快捷功能的事件
        /// <summary>
        /// Shortcut and data-management sub-buttons only switch their own tab control to the named
        /// page.
        /// </summary>
        private void myButtonPDI_Click(object sender, EventArgs e)
        {
            this.myTabControlShortcut.SelectTab("PDI");
        }

        private void myButtonMaintain_Click(object sender, EventArgs e)
        {
            this.myTabControlShortcut.SelectTab("_maintain");
        }

        private void myButtonStudyValueAdjust_Click(object sender, EventArgs e)
        {
            this.myTabControlShortcut.SelectTab("_studyValAdjust");
        }
        private void myButtonElse_Click(object sender, EventArgs e)
        {
            this.myTabControlShortcut.SelectTab("others");
        }

        #endregion

        #region 数据管理的事件
        private void myButtonRealtimeDataReplay_Click(object sender, EventArgs e)
        {
            this.myTabControlDataManagement.SelectTab("_realtimeDataReplay");
        }

        private void myButtonVedioReplay_Click(object sender, EventArgs e)
        {
            this.myTabControlDataManagement.SelectTab("_vedioReplay");
        }

 #endregion

        #endregion
    }

}
