/*
 * Handles the vehicle-identification part of VDSForm: starting automatic identification, opening a
 * vehicle, confirming or discarding a result, resetting the form, and clearing old logs and
 * package folders. myButtonStartAutoIdentify_Click probes the diagnostic device and the VCI, then
 * runs GoAutoIdentify on the UI thread. GoAutoIdentify starts an XML log through InitLogFile,
 * shows AutomaticIdentifyForm and waits on autoEvent before it routes on the vehicle's
 * IdentifyType. The close paths (result confirm, the test menu item, BackFirstPage) pass through
 * checkCloseVehicle where they use it, then clear VDSCenter.OpenVehicle and reset the form.
 * VDSCenter.Vehicle, VDSCenter.OpenVehicle and VDSCore.StrongLogManager are the shared state these
 * methods read and change.
 */
using BaseConfig;
using ET.ProcessAssistant;
using EventBus;
using HonywellMsgSend;
using MessageQueueCommon;
using MqttDiag;
using Newtonsoft.Json;
using NewWebLog;
using NLog;
using GALBERA.DataTypes;
using GALBERA.Tools;
using GALBERA.VDS.Bussiness.Active;
using GALBERA.VDSCommon;
using GALBERA.VDSCommon.StructData;
using GALBERA.VDSCommon.Utils;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using VDS.A5_Utils;
using VDS.ProgramAndCode;
using VDS.Pages;
using MessagePool;
using VDS.LogComponent;
using VDS.Utils;
using VDS.Forms;
using VDS.Dico;
using VDS.Units;
using WebConnection;
using System.Runtime.InteropServices;
using MWStub;
using VDS.RTDComponent;
using VDS.Ctrls;
using VDS.Rte.InitLib;
using TELDAREL.Wrapper;
using WELDEMEX;
using LibUsbDotNet;
using LibUsbDotNet.LibUsb;
using MyLogger;
using GALBERA.VDS.Web;

namespace VDS
{
    /// <summary>
    /// VDSForm
    /// </summary>
    public partial class VDSForm : VDS.Common.Forms.BaseFormDev
    {
        private void myButtonLogfileOutput_Click(object sender, EventArgs e)
        {
            // The page is found by its Name, so this string must match the name of the log file
            // output page in myTabControlDataManagement.
            myTabControlDataManagement.SelectTab("LogfileOutput");
        }

        /// <summary>
        /// 绘制面板背景图
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void flowLayoutPanel3_Paint(object sender, PaintEventArgs e)
        {
            // Stretches the panel's BackgroundImage over its whole display rectangle on every
            // paint; the handler needs the sender to be a Panel that has a background image set.
            Rectangle rec = (sender as Panel).DisplayRectangle;
            e.Graphics.DrawImage((sender as Panel).BackgroundImage, rec);
        }
        /// <summary>
        /// identifyResultConfirm Button Click
        /// 通过判断车辆是否打开来执行相关操作，防止接入个性化故障诊断抢夺识别车辆时，识别车辆出现异常
		/// PRO_GALBERA_VDS_20201112000008_PCINT_SendLogFileAndClear
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void myButtonIdentifyResultConfirm_Click(object sender, EventArgs e)
        {
            // checkCloseVehicle decides whether closing may go ahead; on false nothing below runs,
            // so the web log file is neither zipped nor moved.
            if (!checkCloseVehicle())
            {
                return;
            }

            // With a web log file name set, the text log is zipped beside itself, the text file is
            // deleted and the zip is moved to the temp log folder.
            if (!string.IsNullOrEmpty(NewWebLog.LogProcessing.LogFileFullName))
            {
                var localFilePath = Path.Combine(NewWebLog.LogProcessing.LogFilePath, NewWebLog.LogProcessing.LogFileFullName);
                // Only the ".txt" part of the name changes, so "run.txt" becomes "run_txt.zip" in
                // LogFilePath before it is moved to TemplogFilePath.
                var uploadFileName = NewWebLog.LogProcessing.LogFileFullName.Replace(".txt", "_txt.zip");
                var uploadFilePath = Path.Combine(NewWebLog.LogProcessing.LogFilePath, uploadFileName);
                var tempLogfilePath = Path.Combine(NewWebLog.LogProcessing.TemplogFilePath, uploadFileName);
                OssUpload.ZipFile(localFilePath, uploadFilePath, 1024, 6);
                // The zip must exist before the text file is deleted, since ZipFile reads from
                // localFilePath.
                File.Delete(localFilePath);
                // Clearing the name before the move means a later confirm finds no file name and
                // skips this block, even if the move below throws.
                NewWebLog.LogProcessing.LogFileFullName = string.Empty;
                // File.Move throws if a file with the same name is already in TemplogFilePath.
                System.IO.File.Move(uploadFilePath, tempLogfilePath);
            }

            // The message box writes the user's answer into this ValueBox, and IsTrue is read once
            // the dialog has closed.
            ValueBox vb = new ValueBox();

            using (MyMessageBox1 f = new MyMessageBox1(VdsString.GetVdsString(0xEC8), vb))
            { MyFlatForm.showTransparentForm(f); }
            if (vb.IsTrue)
            {
                // Cleanup("ALL") runs before OpenVehicle is cleared and VDSReset rebuilds the
                // form.
                Cleanup("ALL");
                VDSCenter.OpenVehicle = false;
                Console.WriteLine("DialogResult = Ok ");
                VDSReset();
            }
            else
                Console.WriteLine("DialogResult = Cancel ");
        }

        public void GoOpenVehicle1()
        {
            GALBERAResult res = new GALBERAResult();
            res.galberaResult = -1;
        }

        /// <summary>
        /// Opens the vehicle that VDSCenter.Vehicle.InternalModel names through the middleware,
        /// retrying, and records the outcome in VDSCenter.OpenVehicle and the Diag button.
        /// </summary>
        public void GoOpenVehicle()
        {
            GALBERAResult res = new GALBERAResult();
            // -1 stays the result when every call throws before it returns, so the failure message
            // below is shown in that case.
            res.galberaResult = -1;
            while (true)
            {
                try
                {
                    // A round makes up to three calls and stops at the first result of 0; an
                    // exception ends the round early and res keeps its last value.
                    for (int reTryTimes = 0; reTryTimes < 3; reTryTimes++)
                    {
                        Console.WriteLine("GALBERAOpenVehicle " + VDSCenter.Vehicle.InternalModel);
                        res = VDSCore.MiddleWare.GALBERAOpenVehicle(VDSCenter.Vehicle.InternalModel, 1);
                        if (res.galberaResult == 0)
                        {
                            break;
                        }
                    }

                }
                catch (Exception exc)
                {
                    Console.WriteLine(exc.ToString());
                    VDSCore.Log.Append(exc.ToString());
                }
                // Only 201 and 202 show the message, restart MCC and MW and start a new round; the
                // outer loop has no count, so it repeats for as long as those codes come back.
                if (res.galberaResult == 201 || res.galberaResult == 202)
                {
                    VDSCore.ShowVDSMessageBox(VdsString.GetVdsString(1594));
                    VDS.Utils.RunningEnvironment.RestartMccAndMW();
                }
                else
                {
                    break;
                }
            }
            // Any result other than 0 leaves OpenVehicle unchanged and shows the failure message.
            if (res.galberaResult == 0)
            {
                // Only automatically identified vehicles are added to the history list.
                if (VDS.Utils.VDSCenter.Vehicle.IdentifyType == IdentifyType.Auto)
                {
                    HistoryVehicle.AddHistoryVechile(VDSCenter.Vehicle);
                }
                VDSCenter.OpenVehicle = true;
                myButtonDiag.Enabled = true;
            }
            else
            {
                using (MyMessageBox2 f = new MyMessageBox2(VdsString.GetVdsString(0xB8)))
                { MyFlatForm.showTransparentForm(f); }
            }

        }

        /// <summary>
        /// restart VehicleDevelopmentSystem
        /// </summary>
        private void RestartVDS()
        {
            // ExitThread ends the message loop of the calling thread; after a 300 ms pause a new
            // thread starts the executable again through run.
            Application.ExitThread();
            Thread th = new Thread(new ParameterizedThreadStart(run));
            object param = Application.ExecutablePath;
            Thread.Sleep(300);
            th.Start(param);
        }
        /// <summary>
        /// start a new VehicleDevelopmentSystem
        /// </summary>
        /// <param name="executablePath"></param>
        private void run(object executablePath)
        {
            // The path comes in as object because run is a ParameterizedThreadStart target, and
            // ToString turns it back into the file name.
            Process pr = new Process();
            pr.StartInfo.FileName = executablePath.ToString();
            pr.Start();
        }
        public void BackFirstPage()
        {
            // Real-time IO display and the IO control processer are stopped before the vehicle is
            // marked closed and the form is reset.
            VDSCenter.VDSForm.ioControlPage1.RealtimeDisplay = false;
            VDSCore.StrongLogManager.IOControlProcesser.Running = false;
            ioControlPage1.RealtimeDisplay = false;
            VDSCenter.OpenVehicle = false;
            // the current active account is valid
            if (VDSCenter.CheckCurrentAccountVaild())
            {
                VDSCenter.VDSForm.VDSReset();
            }
            else  // the current active account is not valid
            {
                VDSCenter.VDSForm.VDSResetActivate();
            }
            halfAutoIdentifyPage1.initCombox();
        }
        /// <summary>
        /// Show SysInfo
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SysInfoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (SystemInfoForm f = new SystemInfoForm()) { MyFlatForm.showTransparentForm(f); }
        }
        /// <summary>
        /// start or stop scan
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void myButtonStartScan_Click(object sender, EventArgs e)
        {
            // The online identify path also starts the GARDETRA test on its own thread, in parallel
            // with the scan below.
            if (IdentifyPlat.identifyWay.Equals("Online"))
            {
                // The thread is not joined, so the test runs alongside the scan started below.
                Thread t = new Thread(vdsGardetraTest);
                t.Start();
            }

            // The begin marker is written only when isFullScan is false; its time is the current
            // local time minus one hour, so 10:30 is logged as 09:30.
            if (!NewWebLog.LogProcessing.isFullScan)
            {
                var log = new LogForVehicleDiagnosis() //记录完整车辆扫描开始标记
                { dateTime = DateTime.Now.AddHours(-1).ToString("yyyy-MM-dd HH:mm:ss.fff"), actionName = "fullVehicleScanning", actionFlag = "begin" };
                var opm = new LogProcessing();
                // The anonymous object gives the JSON keys DateTime, ActionName and ActionFlag.
                var logInfo = new { DateTime = log.dateTime, ActionName = log.actionName, ActionFlag = log.actionFlag };
                opm.LogWrite(JsonConvert.SerializeObject(logInfo));
            }
            // The strong log for the full scan starts before scanVehicle runs, with the button
            // text as its label.
            VDSCore.StrongLogManager.StartLog(FunctionType.FullVehicleScanning, vdsButtonStartScan.Text);

            vehicleScanPage_Total1.vehicleScanPage1.scanVehicle();
        }
        /// <summary>
        /// 弹出网络激活
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ActivationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!checkCloseVehicle())
            {
                return;
            }
            // The activation form opens only after checkCloseVehicle has allowed it.
            using (VDS2ActivateForm f = new VDS2ActivateForm())
            { MyFlatForm.showTransparentForm(f); }
        }
        /// <summary>
        /// Update
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UpdateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (UpdateForm f = new UpdateForm())
            { MyFlatForm.showTransparentForm(f); }
        }
        /// <summary>
        /// Settings
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SettingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!checkCloseVehicle())
            {
                return;
            }
            // ConfigurateForm is created outside a using block; only the OK branch hides, closes
            // and disposes it.
            ConfigurateForm f = new ConfigurateForm();
            MyFlatForm.showTransparentForm(f);
            if (f.DialogResult == DialogResult.OK)
            {
                f.Hide();
                f.Close();
                f.Dispose();
                // Application.Restart ends this process and starts a new instance of the
                // application.
                Application.Restart();
            }
        }
        /// <summary>
        /// asks for confirmation, then closes the vehicle and resets the form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void testToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!checkCloseVehicle())
            {
                return;
            }

            // Same confirmation and reset as myButtonIdentifyResultConfirm_Click, without handling
            // the web log file.
            ValueBox vb = new ValueBox();

            using (MyMessageBox1 f = new MyMessageBox1(VdsString.GetVdsString(0xEC8), vb))
            { MyFlatForm.showTransparentForm(f); }
            if (vb.IsTrue)
            {
                Cleanup("ALL");
                VDSCenter.OpenVehicle = false;
                Console.WriteLine("DialogResult = Ok ");
                VDSReset();
            }
            else
                Console.WriteLine("DialogResult = Cancel ");
        }

        /// <summary>
        /// Empties the ELC and Dataset folders next to the application, keeping their version XML
        /// and every .T5 file and deleting every subfolder with its contents.
        /// </summary>
        private void DeleteFileForT5Package()
        {
            try
            {
                // Paths are built from the entry assembly's folder, not from the current working
                // directory.
                string curLocation = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
                string folderPath = Path.Combine(curLocation, @"..\VDSCommon\ELC");
                string[] fileDeletes = Directory.GetFiles(folderPath);
                for (int i = 0; i < fileDeletes.Length; i++)
                {
                    string fileName = Path.GetFileName(fileDeletes[i]);
                    // keep VersionElc.xml
                    if (fileName.ToLower().CompareTo("versionelc.xml") == 0)
                    {
                        continue;
                    }
                    else if (Path.GetExtension(fileName).ToUpper().CompareTo(@".T5") == 0)
                    {
                        continue;
                    }
                    File.Delete(fileDeletes[i]);
                }
                // Subfolders are deleted recursively whatever they contain; the keep rules apply
                // only to files at the top level.
                string[] subFolders = Directory.GetDirectories(folderPath);
                foreach (string subFolder in subFolders)
                {
                    Directory.Delete(subFolder, true);
                }
                {
                    // Any exception in the ELC part jumps to the catch, so the Dataset folder is
                    // then left untouched.
                    folderPath = Path.Combine(curLocation, @"..\VDSCommon\Dataset");
                    fileDeletes = Directory.GetFiles(folderPath);
                    for (int i = 0; i < fileDeletes.Length; i++)
                    {
                        string fileName = Path.GetFileName(fileDeletes[i]);
                        if (fileName.ToLower().CompareTo("versiondataset.xml") == 0)
                        {
                            continue;
                        }
                        else if (Path.GetExtension(fileName).ToUpper().CompareTo(@".T5") == 0)
                        {
                            continue;
                        }
                        File.Delete(fileDeletes[i]);
                    }
                    subFolders = Directory.GetDirectories(folderPath);
                    foreach (string subFolder in subFolders)
                    {
                        Directory.Delete(subFolder, true);
                    }
                }
            }
            catch { Console.WriteLine("Delete ELC and/or Dataset T5 package failed !"); }
        }

        /// <summary>
        /// start or stop vehicle automatic identification
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void myButtonStartAutoIdentify_Click(object sender, EventArgs e)
        {
            _logger.Info("11111111111111111");
            // Both values are read from the application config file and are null if their keys are
            // missing.
            string abbreviateName = ConfigurationManager.AppSettings["DefaultDeviceClass"];
            string deviceID = ConfigurationManager.AppSettings["DefaultDeviceName"];
            // Both branches leave the "transactionType" entry holding the same value and assign
            // the dictionary to A5_A5Utils.TransactionType.
            if (GalberaMW.TransactionType.Count == 0)
            {
                GalberaMW.TransactionType.TryAdd("transactionType", "6520-GALBERA-Roewe");
                A5_A5Utils.A5_A5Utils.TransactionType = GalberaMW.TransactionType;
            }
            else
            {
                GalberaMW.TransactionType["transactionType"] = "6520-GALBERA-Roewe";
                A5_A5Utils.A5_A5Utils.TransactionType = GalberaMW.TransactionType;
            }

            uint getState = 1;
            bool StatusGALBERA = false;
            try
            {
                // The device is closed first; any error from that is written out and ignored.
                TeldarelWrapper.Instance.CloseDevice(true);
            }
            catch (Exception ex) 
            { Console.WriteLine(ex.ToString()); _logger.Info(ex.ToString()); }
            try
            {
                // Up to ten open attempts are made, each after a 100 ms pause, and the loop stops
                // early on 0 or 3.
                for (int i = 0; i < 10; i++)
                {
                    Thread.Sleep(100);
                    getState = TeldarelWrapper.Instance.OpenDevice(abbreviateName, deviceID);
                    if (getState == 0 || getState == 3)
                    {
                        break;
                    }
                }
                _logger.Info($"OpenDevice:{getState}__{abbreviateName}{deviceID}");
                System.Threading.Thread.Sleep(100);
            }
            catch (Exception ex) 
            { _logger.Info(ex.ToString()); getState = 1; }

            // Only 0 counts as success; 3 ends the retries but still takes the failure branch. The
            // device is opened only to test it and is closed again at once.
            if (getState == 0)
            {
                TeldarelWrapper.Instance.CloseDevice(true);
            }
            else
            {
                VDSCore.ShowVDSMessageBox(VdsString.GetVdsString(3905));
                // After the message, MCC and MW are restarted and the click handler stops.
                VDS.Utils.RunningEnvironment.RestartMccAndMW();
                return;
            }
            // The VCI check runs only when simulation is the exact string "false". If the check
            // throws, StatusGALBERA stays false and the flow aborts.
            if (simulation == "false")
            {
                try
                {
                    StatusGALBERA = CheckVdiDevice.checkGalberaVci();
                    _logger.Info("6666666666666666");
                }
                catch (Exception ex)
                {
                    _logger.Error("VCI Check Error:" + ex.Message);
                }

                if (!StatusGALBERA)
                {
                    VDSCore.ShowVDSMessageBox(VdsString.GetVdsString(4727));
                    VDS.Utils.RunningEnvironment.RestartMccAndMW();
                    return;
                }
            }

            _logger.Info($"VdsMode-{ApplicationConfig.VDSMode}");
            // The version is the VDS, vehicle data, ELC and dataset versions joined with dots.
            _logger.Info("Version: " + VDS.Version.VDS.Instance.VDSVersion + '.' + VDS.Version.VehicleData.Instance.VehicleDataVersion + '.' + VDS.Version.ELC.Instance.ELCVersion + '.' + VDS.Version.Dataset.Instance.DatasetVersion);
            _logger.Info("PackTime: " + VDS.Version.VDS.Instance.VDSPackTime);

            _logger.Info("AutoIdentify Start");
            // The button stays disabled while GoAutoIdentify runs on the UI thread and is enabled
            // again after GetManual has started.
            vdsButtonStartAutoIdentify.Enabled = false;
            GoAutoIdentify();

            // GetManual starts whatever GoAutoIdentify returned; its thread is kept in the t
            // field.
            t = new Thread(GetManual);
            t.Start();

            vdsButtonStartAutoIdentify.Enabled = true;
        }

        /// <summary>
        /// 删除超过配置天数的log
        /// </summary>
        private void DeleteOldLogFile()
        {
            try
            {
                // If LoadLogFlie returns null, reading Length throws and the catch applies the RTD
                // defaults.
                FileInfo[] fileInfos = LoadLogFlie();
                double Maxtime;
                string str_MaxTime = ReadNULLconfig.Instance().GetConfig("MAXTIME", "Logfile");
                // A missing MAXTIME value gives the 30 days that NULLconfig.ini sets. A value that
                // is not a number throws, and the RTD defaults below are applied instead.
                if (string.IsNullOrEmpty(str_MaxTime))
                {
                    Maxtime = 30;
                }
                else
                {
                    Maxtime = Convert.ToDouble(str_MaxTime);
                }

                for (int i = 0; i < fileInfos.Length; i++)
                {
                    // Age is taken from the creation time; with Maxtime 30, a file created 30.5
                    // days ago is deleted and one created 29.9 days ago is kept.
                    if ((DateTime.Now - fileInfos[i].CreationTime).TotalDays >= Maxtime)
                    {
                        File.Delete(fileInfos[i].FullName);
                    }
                }
                // Convert.ToBoolean and Convert.ToInt64 give false and 0 for a null string and
                // throw on text they cannot parse, which sends control to the catch.
                VDSCore.StrongLogManager.RTD_Enable = Convert.ToBoolean(ReadNULLconfig.Instance().GetConfig("RTD_ENABLE", "RTD"));
                VDSCore.StrongLogManager.RTD_MaxItems = Convert.ToInt64(ReadNULLconfig.Instance().GetConfig("MAXITEMS", "RTD"));
                // readorsave is set only on this success path; the catch leaves it as it was.
                VDSCore.StrongLogManager.readorsave = 1;
            }
            catch (Exception exc)
            {
                Console.WriteLine(exc.ToString());
                // The defaults are applied after any failure, including a failure while deleting
                // old logs.
                VDSCore.StrongLogManager.RTD_Enable = true;
                VDSCore.StrongLogManager.RTD_MaxItems = 10000000;
            }
        }
        private void InitLogFile()
        {
            if (null != VDSCore.StrongLogManager)
            {
                // filetype 1 marks an XML log as open, so it is set back through GotoSetLogfile(0)
                // and saved before a new one replaces it.
                if (1 == VDSCore.StrongLogManager.filetype)
                {
                    IdentifyResultPage.GotoSetLogfile(0);
                    VDSCore.StrongLogManager.Save();
                }
            }

            string name = "temp";
            // Without an account file the user name in the header is empty.
            ActiveAccount account = ActiveInterface.LoadActiveUserByFile(ActiveInterface.AccountFile);
            string userName = account == null ? "" : account.UserName;
            string profile = string.Empty;
            StringBuilder connections = new StringBuilder();
            string expiration = "";
            // The header version uses the same four-part, dot-joined format as the version logged
            // when identification starts.
            string currentversion = VDS.Version.VDS.Instance.VDSVersion + '.' + VDS.Version.VehicleData.Instance.VehicleDataVersion + '.' + VDS.Version.ELC.Instance.ELCVersion + '.' + VDS.Version.Dataset.Instance.DatasetVersion;
            Header header = HeaderFactory.CreateHeader();
            header.VDSVersion = currentversion;
            header.Account = userName;
            header.Profile = profile;
            header.Expiration = expiration;
            header.Language = VDSCore.GetLanguage();
            header.Date = DateTime.Now;
            header.VDIHardwareName = VDSCore.MiddleWare.GetVDIHardwareName();
            // The ECU mapping file is read from the Data\Log folder beside the executable's parent
            // folder, before the log file is created.
            string filePath = VDSCore.VdsExeDirectory + "\\..\\Data\\Log\\ECUMapping.xml";
            VDSCore.StrongLogManager.CreateLogManager(filePath);
            // The file is named "temp_" plus a 14-digit yyyyMMddHHmmss timestamp and is placed in
            // OverallDirectory.
            string filename = VDSCore.OverallDirectory + string.Format(@"\{0}.xml", name + "_" + DateTime.Now.ToString("yyyyMMddHHmmss"));
            // Setting filetype to 1 makes the next InitLogFile call save this log before it starts
            // another.
            VDSCore.StrongLogManager.filetype = 1;
            VDSCore.StrongLogManager.CreateXMLLog(filename, header);
        }
        private FileInfo[] LoadLogFlie()
        {
            FileInfo[] fileInfos = null;
            try
            {
                // Only .xml files at the top level of OverallDirectory are listed; an error is
                // logged and null is returned.
                DirectoryInfo DirectoryInfo = new DirectoryInfo(VDSCore.OverallDirectory + Path.DirectorySeparatorChar);
                fileInfos = DirectoryInfo.GetFiles("*.xml");
            }
            catch (Exception exc)
            {
                Console.WriteLine(exc.ToString());
                VDSCore.Log.Append(exc.ToString());
            }
            return fileInfos;
        }
        /// <summary>
        /// go auto identify
        /// </summary>
        private bool GoAutoIdentify()
        {
            try
            {
                // Raw frame storage is switched on in the middleware only once, and
                // m_bRawDataEnabled records that.
                if (!m_bRawDataEnabled)
                {
                    VDSCore.MiddleWare.GALBERAEnableStorageFrame();
                    m_bRawDataEnabled = true;
                }
                // The XML log is created and started before the open-vehicle check, so even an
                // attempt that stops early leaves a log file.
                InitLogFile();
                VDSCore.StrongLogManager.StartLog(FunctionType.AutomaticRecognition, VdsString.GetVdsString(0xCD));
                curSalerName = getWorkshopnameForLog();
                _logger.Info("SalerName-" + curSalerName);

                // While a vehicle is open, identification does not start; the home prompt is shown
                // and false is returned.
                if ((VDSCenter.Vehicle != null) && (VDSCenter.OpenVehicle))
                {
                    VDSCenter.ShowClickHomeBox();
                    return false;
                }
                this.identifyResultPage.Cleanup();
                myButtonManualIdentify.Enabled = false;
                myButtonDiag.Enabled = false;
                myButtonProgramAndCode.Enabled = false;
                myButtonShortCut.Enabled = false;
                myTabControlGeneral.SelectTab(0);
                myTabControlVehIdentify.SelectTab(0);
                this.vehicleScanPage_Total1.vehicleScanPage1.DisposeECU();
                // identifyVehicle supplies the model the user picked; null ends identification
                // with false, after the buttons above have already been disabled.
                Vehicle v = VDSCenter.VDSForm.halfAutoIdentifyPage1.identifyVehicle();    // actual model selected by user
                if (v == null)
                {
                    return false;
                }
                VDSCenter.Vehicle = v;
                _logger.Info("GetModel-" + v.actualModel);
                this.Cleanup(string.Empty);
                // The form is shown without blocking, and the calling thread then sleeps in 10 ms
                // steps until the form leaves VDSCenter.ListForm or the identify type is no longer
                // Auto.
                using (AutomaticIdentifyForm f = new AutomaticIdentifyForm()) { MyFlatForm.showTransparentFormNlock(f); while (VDSCenter.ListForm.Contains(f) && VDSCenter.Vehicle.IdentifyType == IdentifyType.Auto) { System.Threading.Thread.Sleep(10); } }
                // A lost device ends the flow before autoEvent is waited on.
                if (!VDSCore.DeviceStatus)
                    return false;
                // Execution blocks here until autoEvent is signalled elsewhere.
                autoEvent.WaitOne();
                if (VDSCenter.Vehicle.IdentifyType == IdentifyType.Cancel)
                {
                    return false;
                }
                #region VDS2.9
                // A half-automatic result on an identify way other than Online only re-enables
                // manual identification.
                if (VDSCenter.Vehicle.IdentifyType == IdentifyType.HalfAuto && !IdentifyPlat.getIdentifyWay().Equals("Online"))
                {
                    this.myButtonManualIdentify.Enabled = true;
                    return false;
                }
                // A result without InternalModel is downgraded to None, so the result tab is only
                // shown when a model exists.
                if ((VDSCenter.Vehicle.IdentifyType != IdentifyType.None) && (VDSCenter.Vehicle.InternalModel == null))
                {
                    VDSCenter.Vehicle.IdentifyType = IdentifyType.None;
                }
                if (VDSCenter.Vehicle.IdentifyType != IdentifyType.None)
                {
                    myTabControlVehIdentify.SelectTab("identifyResult");
                    identifyResult_BelongTo = myButtonAutoIndentify;
                }
                else if (myButtonManualIdentify.Tag != null && myButtonManualIdentify.Tag.ToString().Equals("20"))
                {
                    this.myButtonManualIdentify.Enabled = false;
                    this.myButtonManualIdentify.Tag = null;
                }
                else if (!IdentifyPlat.getIdentifyWay().Equals("Online"))
                {
                    this.myButtonManualIdentify.Enabled = true;
                }
                _logger.Info("Model-" + VDSCore.VehicleBase.ActualModel);
                _logger.Info("Vin-" + VDSCore.VehicleBase.VIN);

                switch (BaseConfig.ApplicationConfig.VDSMode)
                {
                    case "VDS3":
                        {
                            // In VDS3 mode the user name is logged only when a refreshed account
                            // exists and is valid.
                            ActiveAccount currentAccount = VDSCenter.RefreshCurrentActiveAccount();
                            if (currentAccount != null && VDSCenter.CheckCurrentAccountVaild())
                            {
                                _logger.Info("UserName-" + currentAccount.UserName);
                            }
                        }
                        break;
                }
                PutSystemInfo();
                GetSystemInfo();

                if (isHDR && CheckVSDUser())
                {
                    // A null account throws when UserName is read; the catch only logs it.
                    ActiveAccount currentAccount = VDSCenter.RefreshCurrentActiveAccount();
                    HonywellMsgCommon hmc = new HonywellMsgCommon();
                    Dictionary<string, string> dicNodes = new Dictionary<string, string> { { "VDSUser", currentAccount.UserName }
                                                                                            ,{"SalerName",curSalerName}};
                    // Each dictionary entry becomes a child element, giving LoginUserInfo with
                    // VDSUser and SalerName children.
                    XElement element = new XElement("LoginUserInfo", dicNodes.Select(kv => new XElement(kv.Key, kv.Value)));
                    hmc.addMsg(element.ToString());
                }
                #endregion

            }
            catch (Exception ex)
            {
                // Exceptions are only logged, and the method then returns true just as it does on
                // success.
                VDS.Utils.VDSCore.Log.Append(ex.ToString());
            }
            return true;
        }


        /// <summary>
        /// 生成指定长度的检查码
        /// </summary>
        /// <param name="codeCount">检查码长度</param>
        /// <returns></returns>
        private string GenerateCheckCode(int codeCount)
        {
            string code = String.Empty;
            // rep goes up on every call, so two calls in the same tick still get different seeds;
            // C# uses only the low six bits of the shift count for a long.
            long tick = DateTime.Now.Ticks + rep;
            rep++;
            Random random = new Random(((int)(tick & 0xffffffffL) | (int)(tick >> rep)));
            // One Random.Next call is made per character; a codeCount of zero or less gives an
            // empty string.
            for (int i = 0; i < codeCount; i++)
            {
                char ch;
                int randomNumber = random.Next();
                // An even number gives a digit from randomNumber % 10 and an odd number a letter from
                // randomNumber % 26. For example, 14 gives '4' and 27 gives 'B'.
                if (randomNumber % 2 == 0)
                {
                    // Only even numbers reach this branch, so the digits can only be 0, 2, 4, 6 or
                    // 8.
                    ch = (char)('0' + (char)(randomNumber % 10));
                }
                else
                {
                    // Only odd numbers reach this branch, and an odd number modulo 26 is odd, so
                    // the letters are B, D, F and so on up to Z.
                    ch = (char)('A' + (char)(randomNumber % 26));
                }
                code += ch.ToString();
            }
            return code;
        }

        /// <summary>
        /// 获取用于日志的维修站名称
        /// </summary>
        /// <returns></returns>
        private string getWorkshopnameForLog()
        {
            string info = null;
            string workshopName = null;
            // In VDS3 mode the workshop name comes straight from ECUJobWeb and is also copied into
            // NewNLog.
            if (BaseConfig.ApplicationConfig.VDSMode == "VDS3")
            {
                VDS.NLogII.NewNLog.WorkShopName = ECUJobWeb.WorkShopName;
                return ECUJobWeb.WorkShopName;
            }
            ActiveAccount validAccount = new ActiveAccount();
            ActiveAccount currentAccount = VDSCenter.RefreshCurrentActiveAccount();
            bool loginOk = false;
            // Without an account that has both a user name and a password, null is returned.
            if (currentAccount != null && !string.IsNullOrEmpty(currentAccount.UserName) && !string.IsNullOrEmpty(currentAccount.Password))
            {
                // The web login is attempted only when the mode 1 check returns the enum's default
                // value.
                if (ActiveInterface.ValidAutoActiveUser(currentAccount.UserName, currentAccount.Password, out validAccount, out info, out workshopName, 1) == default(AutoActiveCodeEnum))
                {
                    loginOk = ECUJobWeb.getGALBERALogin();
                }
                // NewNLog gets the workshop name only after a successful login; the second
                // ValidAutoActiveUser call with mode 2 then writes the workshop name again.
                if (loginOk)
                {
                    VDS.NLogII.NewNLog.WorkShopName = workshopName;
                    ActiveInterface.ValidAutoActiveUser(currentAccount.UserName, currentAccount.Password, out validAccount, out info, out workshopName, 2);
                }
            }
            // The result is the name written by the last ValidAutoActiveUser call, so after a
            // failed login it is still the one from the mode 1 call.
            return workshopName;
        }
    }
}
