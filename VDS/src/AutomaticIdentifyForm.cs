/*
 * Identifies the connected vehicle in the background while this borderless form shows a status
 * line and a marquee bar. Load starts the BackgroundWorker, and DoWork runs the whole sequence: it
 * opens the vehicle through the middleware, reads the VIN and then the FK with the IdentifyPlat
 * reader chosen by the platform name, and closes the vehicle again. If that succeeds, it opens the
 * vehicle in the main form and prepares the VehicleScan definitions. In VDS3 online modes it hands
 * that work to a separate background thread running VehicleInfoRequest; otherwise it loads them
 * locally. It then reads mileage, or on failure clears the identification state. The static
 * dictionaries are shared by every instance: getA1A2Info fills A1_Translation, ECU_Can and
 * mainEcuname on the worker before the extra thread starts, and that thread then reads them.
 */
using VDS.Common;
using VDS.Common.Forms;
using VDS.Ctrls;
using VDS.Dico;
using VDS.Pages;
using VDS.Properties;
using VDS.Units;
using VDS.Utils;
using Aliyun;
using NLog;
using GALBERADiagASALib;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Text;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using GALBERA.VDS.Web.Untils;
using OnlineVehInfo = GALBERA.VDS.Web.Untils.OnlineVehInfo;
using System.Xml;

namespace VDS
{
    public partial class AutomaticIdentifyForm : BaseForm
    {
        /// <summary>
        /// Status texts are built once, when the form is created, and DoWork pushes them to
        /// labelMessage as it moves from VIN to FK to mileage.
        /// </summary>
        private string messageReadVin = VdsString.GetVdsString((int)StrIndex.ReadVin) + " ... ...";
        private string messageReadFK = VdsString.GetVdsString((int)StrIndex.ReadFK) + " ... ...";
        private string messageMilege = VdsString.GetVdsString((int)StrIndex.StrMilege) + "... ...";
        /// <summary>
        /// Filled through the out parameter of the platform-specific VIN reader in DoWork, then
        /// read by getA1A2Info and by the VehicleInfoRequest thread. It stays empty until a VIN
        /// read returns.
        /// </summary>
        private string vin = "";
        private static NLog.Logger _logger = NLog.LogManager.GetCurrentClassLogger();
        private static Dictionary<string, Dictionary<string, string>> keyValues = new Dictionary<string, Dictionary<string, string>>();
        /// <summary>
        /// Static map from ECU name to its hardware numbers and A5/A6 URLs. VehicleInfoRequest
        /// replaces it on every run, in both its offline and online branches, so the last run wins
        /// across all instances.
        /// </summary>
        private static Dictionary<string, OnlineVehInfo.Ecus_Hd> ecus_Hd = new Dictionary<string, OnlineVehInfo.Ecus_Hd>();
        /// <summary>
        /// A1_Translation, ECU_Can and mainEcuname are out targets of getA1A2Info in DoWork, and
        /// VehicleInfoRequest passes them on to loadVehicleDefineFile. The thread that reads them
        /// is started only after that call returns.
        /// </summary>
        private static Dictionary<string, Dictionary<string, string>> A1_Translation = new Dictionary<string, Dictionary<string,string>>();
        private static ConcurrentDictionary<string, string> TransactionType = new ConcurrentDictionary<string, string>();
        private static Dictionary<string, Dictionary<string, int>> ECU_Can = new Dictionary<string, Dictionary<string, int>>();
        private static string mainEcuname = string.Empty;
        /// <summary>
        /// 构造函数，自动识别窗体。
        /// </summary>
        public AutomaticIdentifyForm()
        {
            InitializeComponent();
            labelMessage.Text = VdsString.GetVdsString(82) + " ... ...";
            // Leaves the label on the VIN-reading status, which is the first step DoWork performs,
            // replacing the text set by the designer.
            labelMessage.Text = messageReadVin;
        }

        /// <summary>
        /// 关闭自动识别状态窗体
        /// </summary>
        private void HideForm()
        {
            // Goes through the thread-safe helper so it can be called from the worker thread.
            // DoWork passes this method to IdentifyPlat.hideForm so the identify routines can hide
            // the form themselves.
            ThreadSafetyUIHelper.ChangeControlVisible(this, false);
        }
        /// <summary>
        /// 自动识别工作线程，包括：
        ///     1. 读取车辆VIN码
        ///     2. 读取车辆FK
        ///     3. 读取车辆Milege
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void backgroundWorkerAutoIdentify_DoWork(object sender, DoWorkEventArgs e)
        {
            VehicleInfo vehicleInfo;
            string language;
            TopMost = false;
            // Stays empty. The IM3, NEW and default cases assign it to vehicle.Platform, which
            // clears the platform name before the common VIN reader runs.
            string platform = "";
            // Starts true, and any failed VIN, FK or exception path clears it. It decides whether
            // GoOpenVehicle, the VehicleScan setup and the mileage read happen, or whether the
            // cleanup in the else branch further down runs instead.
            bool isSucess = true;
            VDSCore.Log.AppendBlock("自动识别");
            // Without a connected device, nothing is identified and only the vehicle close at the
            // bottom runs. In that case the form is never added to ListForm.
            if (VDSCore.DeviceStatus)
            {
                // The form stays in VDSCenter.ListForm for the whole run. The outer finally
                // removes it on every path, including the early returns.
                VDSCenter.ListForm.Add(this);
                Vehicle vehicle = new Vehicle();
                // After this line, vehicle refers to the object held in VDSCenter.Vehicle, and the
                // instance created on the line above is discarded.
                vehicle = VDSCenter.Vehicle;
                try
                {
                    // 避免重复初始化识别车辆
                    if (VDSCenter.OpenVehicle)
                        return;

                    string reason = "AutoIdent_Veh";
                    // Any non-zero galberaResult stops identification at the result check below.
                    // The branches that follow only handle the security-pass codes and one reopen
                    // attempt.
                    GALBERAResult result = VDSCore.MiddleWare.GALBERAOpenVehicle(reason, 1);

                    #region 安全访问PASS提示

                    // The security-pass codes show a message, restart MCC and middleware, and set
                    // the manual-identify button's Tag to "20". The result stays non-zero, so
                    // DoWork then returns at the check below.
                    if (result.galberaResult == (int)ErrorCode.DiagASA_ERR_PASS_REQUIRED ||
                        result.galberaResult == (int)ErrorCode.DiagASA_ERR_PASS_SECURITYS)
                    {
                        VDSCore.ShowVDSMessageBox(VdsString.GetVdsString((int)StrIndex.VdsStr1594));
                        RunningEnvironment.RestartMccAndMW();
                        VDSCenter.VDSForm.myButtonManualIdentify.Tag = "20";
                    }
                    else if (result.galberaResult == (int)ErrorCode.DiagASA_ERR_BAD_PROTOCOL)
                    {
                        // On a bad-protocol result the vehicle is closed and opened once more. A
                        // pass error on that second attempt is handled the same way as above, and
                        // any other non-zero code ends the run at the result check.
                        VDSCore.MiddleWare.GALBERACloseVehicle();
                        result = VDSCore.MiddleWare.GALBERAOpenVehicle(reason, 1);
                        if (result.galberaResult == (int)ErrorCode.DiagASA_ERR_PASS_REQUIRED ||
                            result.galberaResult == (int)ErrorCode.DiagASA_ERR_PASS_SECURITYS)
                        {
                            VDSCore.ShowVDSMessageBox(VdsString.GetVdsString((int)StrIndex.VdsStr1594));
                            RunningEnvironment.RestartMccAndMW();
                            VDSCenter.VDSForm.myButtonManualIdentify.Tag = "20";
                        }
                    }
                    #endregion

                    // Only a zero result from the open call lets the VIN and FK reads start.
                    if (result.galberaResult != 0)
                        return;
                    try
                    {
                        // Gives IdentifyPlat a callback that hides this form through the
                        // thread-safe helper, so it can be called while the worker is running.
                        IdentifyPlat.hideForm = HideForm;
                        // Each case follows the same pattern: read the VIN into the field vin, and
                        // only if that returns true switch the label to the FK message and read
                        // the FK for that VIN. A false from either reader clears isSucess. Some
                        // platforms have their own FK reader, while the others share
                        // identifyCommonFK.
                        switch (vehicle.Platform)
                        {
                            case "BP":
                                if (!IdentifyPlat.identifyBPVin(out vin))
                                    isSucess = false;
                                else
                                {
                                    ThreadSafetyUIHelper.ChangeControlText(labelMessage, messageReadFK);
                                    if (!IdentifyPlat.identifyBPFK(vin))
                                        isSucess = false;
                                }
                                break;


                            case "IP":
                                if (!IdentifyPlat.identifyIPVin(out vin))
                                    isSucess = false;
                                else
                                {
                                    ThreadSafetyUIHelper.ChangeControlText(labelMessage, messageReadFK);
                                    if (!IdentifyPlat.identifyIPFK(vin))
                                        isSucess = false;
                                }
                                break;
                            case "AP":
                                if (!IdentifyPlat.identifyAPVin(out vin))
                                    isSucess = false;
                                else
                                {
                                    ThreadSafetyUIHelper.ChangeControlText(labelMessage, messageReadFK);
                                    if (!IdentifyPlat.identifyAPFK(vin))
                                        isSucess = false;
                                }
                                break;
                            case "ZP":
                                if (!IdentifyPlat.identifyZPVin(out vin))
                                    isSucess = false;
                                else
                                {
                                    ThreadSafetyUIHelper.ChangeControlText(labelMessage, messageReadFK);
                                    if (!IdentifyPlat.identifyZPFK(vin))
                                        isSucess = false;
                                }
                                break;
                            case "IS":
                                if (!IdentifyPlat.identifyISVin(out vin))
                                    isSucess = false;
                                else
                                {
                                    ThreadSafetyUIHelper.ChangeControlText(labelMessage, messageReadFK);
                                    if (!IdentifyPlat.identifyISFK(vin))
                                        isSucess = false;
                                }
                                break;
                            case "MG7":
                                if (!IdentifyPlat.identifyMG7Vin(out vin))
                                    isSucess = false;
                                else
                                {
                                    ThreadSafetyUIHelper.ChangeControlText(labelMessage, messageReadFK);
                                    if (!IdentifyPlat.identifyMG7FK(vin))
                                        isSucess = false;
                                }
                                break;
                            case "MG3":
                                if (!IdentifyPlat.identifyMG3Vin(out vin))
                                    isSucess = false;
                                else
                                {
                                    ThreadSafetyUIHelper.ChangeControlText(labelMessage, messageReadFK);
                                    if (!IdentifyPlat.identifyMG3FK(vin))
                                        isSucess = false;
                                }
                                break;
                            case "MGTF":
                                if (!IdentifyPlat.identifyMGTFVin(out vin))
                                    isSucess = false;
                                else
                                {
                                    ThreadSafetyUIHelper.ChangeControlText(labelMessage, messageReadFK);
                                    if (!IdentifyPlat.identifyMGTFFK(vin))
                                        isSucess = false;
                                }
                                break;
                            case "EP":
                                if (!IdentifyPlat.identifyEPVin(out vin))
                                    isSucess = false;
                                else
                                {
                                    ThreadSafetyUIHelper.ChangeControlText(labelMessage, messageReadFK);
                                    if (!IdentifyPlat.identifyEPFK(vin))
                                        isSucess = false;
                                }
                                break;
                            case "AS":
                                // AS, AP3, IM3, NEW, AS3, ES and the default case call
                                // VehicleInfo.getApiInfo before the VIN read. The other cases do
                                // not.
                                VehicleInfo.getApiInfo();
                                if (!IdentifyPlat.identifyASVin(out vin))
                                    isSucess = false;
                                else
                                {
                                    ThreadSafetyUIHelper.ChangeControlText(labelMessage, messageReadFK);
                                    if (!IdentifyPlat.identifyCommonFK(vin))
                                        isSucess = false;
                                }
                                break;
                            case "ZS1":
                                if (!IdentifyPlat.identifyZS1Vin(out vin))
                                    isSucess = false;
                                else
                                {
                                    ThreadSafetyUIHelper.ChangeControlText(labelMessage, messageReadFK);
                                    if (!IdentifyPlat.identifyCommonFK(vin))
                                        isSucess = false;
                                }
                                break;
                            case "ZS_EV":
                                if (!IdentifyPlat.identifyZS1EVin(out vin))
                                    isSucess = false;
                                else
                                {
                                    ThreadSafetyUIHelper.ChangeControlText(labelMessage, messageReadFK);
                                    if (!IdentifyPlat.identifyCommonFK(vin))
                                        isSucess = false;
                                }
                                break;
                            case "IP3":
                                if (!IdentifyPlat.identifyIP3Vin(out vin))
                                    isSucess = false;
                                else
                                {
                                    ThreadSafetyUIHelper.ChangeControlText(labelMessage, messageReadFK);
                                    if (!IdentifyPlat.identifyCommonFK(vin))
                                        isSucess = false;
                                }
                                break;
                            case "IS2":
                                if (!IdentifyPlat.identifyIS2Vin(out vin)) 
                                    isSucess = false;
                                else
                                {
                                    ThreadSafetyUIHelper.ChangeControlText(labelMessage, messageReadFK);
                                    if (!IdentifyPlat.identifyCommonFK(vin))
                                        isSucess = false;
                                }
                                break;
                            case "AP3":
                                VehicleInfo.getApiInfo();
                                if (!IdentifyPlat.identifyAP3Vin(out vin))
                                    isSucess = false;
                                else
                                {
                                    ThreadSafetyUIHelper.ChangeControlText(labelMessage, messageReadFK);
                                    if (!IdentifyPlat.identifyCommonFK(vin))
                                        isSucess = false;
                                }
                                break;
                            case "BP3":
                                if (!IdentifyPlat.identifyBP3Vin(out vin))
                                    isSucess = false;
                                else
                                {
                                    ThreadSafetyUIHelper.ChangeControlText(labelMessage, messageReadFK);
                                    if (!IdentifyPlat.identifyBP3FK(vin))
                                        isSucess = false;
                                }
                                break;
                            case "EP2":
                                if (!IdentifyPlat.identifyEP2Vin(out vin))
                                    isSucess = false;
                                else
                                {
                                    ThreadSafetyUIHelper.ChangeControlText(labelMessage, messageReadFK);
                                    if (!IdentifyPlat.identifyCommonFK(vin))
                                        isSucess = false;
                                }
                                break;
                            case "EP2_H":
                                if (!IdentifyPlat.identifyEP2HVin(out vin))
                                    isSucess = false;
                                else
                                {
                                    ThreadSafetyUIHelper.ChangeControlText(labelMessage, messageReadFK);
                                    if (!IdentifyPlat.identifyCommonFK(vin))
                                        isSucess = false;
                                }
                                break;
                            case "EX2":
                                if (!IdentifyPlat.identifyEX2Vin(out vin))
                                    isSucess = false;
                                else
                                {
                                    ThreadSafetyUIHelper.ChangeControlText(labelMessage, messageReadFK);
                                    if (!IdentifyPlat.identifyCommonFK(vin))
                                        isSucess = false;
                                }
                                break;
                            case "IM3":
                                // IM3, NEW and the default case clear vehicle.Platform to the
                                // empty string and then use the common VIN and FK readers.
                                vehicle.Platform = platform;
                                VehicleInfo.getApiInfo();
                                if (!IdentifyPlat.identifyCommonVin(out vin))
                                    isSucess = false;
                                else
                                {
                                    ThreadSafetyUIHelper.ChangeControlText(labelMessage, messageReadFK);
                                    if (!IdentifyPlat.identifyCommonFK(vin))
                                        isSucess = false;
                                }
                                break;
                            case "NEW":
                                vehicle.Platform = platform;
                                VehicleInfo.getApiInfo();
                                if (!IdentifyPlat.identifyCommonVin(out vin))
                                    isSucess = false;
                                else
                                {
                                    ThreadSafetyUIHelper.ChangeControlText(labelMessage, messageReadFK);
                                    if (!IdentifyPlat.identifyCommonFK(vin))
                                        isSucess = false;
                                }
                                break;
                            case "AS3":
                                VehicleInfo.getApiInfo();
                                if (!IdentifyPlat.identifyCommonVin(out vin))
                                    isSucess = false;
                                else
                                {
                                    ThreadSafetyUIHelper.ChangeControlText(labelMessage, messageReadFK);
                                    if (!IdentifyPlat.identifyCommonFK(vin))
                                        isSucess = false;
                                }
                                break;
                            case "ES":
                                VehicleInfo.getApiInfo();
                                if (!IdentifyPlat.identifyCommonVin(out vin))
                                    isSucess = false;
                                else
                                {
                                    ThreadSafetyUIHelper.ChangeControlText(labelMessage, messageReadFK);
                                    if (!IdentifyPlat.identifyCommonFK(vin))
                                        isSucess = false;
                                }
                                break;
                            default:
                                vehicle.Platform = platform;
                                VehicleInfo.getApiInfo();
                                if (!IdentifyPlat.identifyCommonVin(out vin))
                                    isSucess = false;
                                else
                                {
                                    ThreadSafetyUIHelper.ChangeControlText(labelMessage, messageReadFK);
                                    if (!IdentifyPlat.identifyCommonFK(vin))
                                        isSucess = false;
                                }
                                break;
                        }

                        // With A2 the mileage is read here, while the vehicle is still open.
                        // Without A2 it is read later, after the vehicle has been closed. Element
                        // 0 holds the mileage and element 1 holds the availability value.
                        if (VDSCenter.usingA2())
                        {
                            int[] mileage = VDSCenter.readMileage2();
                            VDSCenter.Vehicle.Mileage = mileage[0];
                            VDSCenter.Vehicle.MileageAvailable = mileage[1];
                            Thread.Sleep(100);
                        }

                    }
                    catch (InvalidityVINException ex)
                    {
                        // VIN不合法
                        isSucess = false;
                        // An invalid VIN or FK resets the identify type to None and shows the
                        // exception text to the user. The general catch further down does the same
                        // reset but only writes to the console.
                        VDSCenter.Vehicle.IdentifyType = IdentifyType.None;
                        VDSCore.ShowVDSMessageBox(ex.Message);
                    }
                    catch (InvalidityFKException ex)
                    {
                        isSucess = false;
                        VDSCenter.Vehicle.IdentifyType = IdentifyType.None;
                        VDSCore.ShowVDSMessageBox(ex.Message);
                    }
                    catch(Exception ex)
                    {
                        Console.WriteLine(ex.ToString());
                        isSucess = false;
                        VDSCenter.Vehicle.IdentifyType = IdentifyType.None;
                    }
                    finally
                    {
                        // Runs after success and after each of the three catches: it signals
                        // VDSForm.autoEvent, closes the vehicle and pauses for 100 ms. Everything
                        // below therefore runs with the vehicle already closed.
                        VDSForm.autoEvent.Set();
                        VDSCore.MiddleWare.GALBERACloseVehicle();
                        Thread.Sleep(100);
                    }
                    // Needs both a non-empty ActualModel and no failed step, so a successful read
                    // that leaves ActualModel empty skips the vehicle opening and the VehicleScan
                    // setup.
                    if (!string.IsNullOrEmpty(VDSCenter.Vehicle.ActualModel) && isSucess)
                    {
                        VDSCenter.VDSForm.GoOpenVehicle();
                        // An empty Pro2FamilysDic means the VehicleScan definitions have not been
                        // built yet. A filled dictionary skips the whole setup below.
                        if (VDSCenter.Vehicle.Pro2FamilysDic.Count == 0) //VehicleScan需要
                        {
                            //加载VehicleScan的BPlus&北通 XML配置文件，这种方式简化了配置文件处理逻辑。
                            VehicleScanPage.Instance.xmlDefineFile = Path.Combine(VDSCore.VdsExeDirectory, "data\\VehicleScan\\" + VDSCenter.Vehicle.InternalModel + "\\VehicleScanFramework.xml");
                            vehicleInfo = new VehicleInfo();
                            language = VDSCore.GetLanguage();
                            // Only the Online and OnlineLocalA5 identify ways, and only in VDS3
                            // mode, take the threaded path. Every other combination loads the
                            // definition file synchronously and sets up the URL queue without
                            // downloading.
                            if((IdentifyPlat.identifyWay.Equals("Online")&& BaseConfig.ApplicationConfig.VDSMode == "VDS3")||
                               (IdentifyPlat.identifyWay.Equals("OnlineLocalA5") && BaseConfig.ApplicationConfig.VDSMode == "VDS3"))
                            {
                                MatchModel matchModel;
                                // Writes A1_Translation, ECU_Can and mainEcuname through its out
                                // parameters. These must be set before the thread below starts,
                                // because VehicleInfoRequest passes them to loadVehicleDefineFile.
                                bool a1Result = vehicleInfo.getA1A2Info(vin, WELDEMEX.Jobs.SessionID, language, out A1_Translation, out ECU_Can, out matchModel, out mainEcuname);
                                //创建一个线程去处理VDS3在线方式下A5A6文件的下载
                                Thread vehicleWebServiceThread = new Thread(() => VehicleInfoRequest(vehicleInfo,language)) { IsBackground = true };
                                // As a background thread it does not keep the process alive, and
                                // DoWork does not wait for it. The mileage read and the worker's
                                // completion can come before the A5/A6 setup has finished.
                                vehicleWebServiceThread.Start();
                            }
                            else
                            {
                                //加载车型定义文件
                                VehicleScanPage.Instance.loadVehicleDefineFile();
                                //A两本场景下只能加载ECU列表，不包括下载A5A6文件
                                //这个时候需要设置A5A6文件缺失的标志，因为车辆切换时，需要检验是否A5A6是否下载成功
                                VehicleScanPage.Instance.InitializeUrlQueue();
                            }
                        }
                    }
                    // Mileage is read only after a successful identification. The else branch
                    // clears the state that a failed run may have left behind.
                    if (isSucess) //读取里程
                    {
                        // 显示读取里程状态信息
                        ThreadSafetyUIHelper.ChangeControlText(labelMessage, messageMilege);
                        try
                        {
                            // Skipped with A2, because the A2 mileage was already read while the
                            // vehicle was open.
                            if (!VDSCenter.usingA2())
                            {
                                int[] mileage = VDSCenter.readMileage(VDSCenter.Vehicle.InternalModel);
                                VDSCenter.Vehicle.Mileage = mileage[0];
                                VDSCenter.Vehicle.MileageAvailable = mileage[1];
                                Thread.Sleep(100);
                            }
                        }
                        catch (Exception)
                        { 
                            // A mileage read that throws ends DoWork quietly. The outer finally
                            // still removes the form and shows the FK info.
                            return; 
                        }
                    }
                    else
                    {
                        // A failed run empties the A5 lists, resets the A2 ECU table and blanks
                        // identifyWay in all three places that hold it. This stops the next
                        // identification from picking up stale state from this one.
                        A5_A5Utils.A5_A5Utils.ListPreA5Info.Clear();
                        A5_A5Utils.A5_A5Utils.a5a6FileNames.Clear();
                        DBInstancenamespace.DBInstance.A2_ECUInfo = new ConcurrentDictionary<string, ConcurrentDictionary<string, string>>();
                        DBInstancenamespace.DBInstance.identifyWay = "";
                        MWStub.GalberaMW.IdentifyWay = "";
                        IdentifyPlat.identifyWay = "";
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions from opening the vehicle and from the VehicleScan setup end up
                    // here and only reach the console.
                    Console.WriteLine(ex.ToString());
                }
                finally
                {
                    // Runs on every path inside the device-present branch. If the device has gone
                    // away in the meantime, the form disposes itself; otherwise the FK info is
                    // shown.
                    VDSCenter.ListForm.Remove(this);
                    if (!VDSCore.DeviceStatus)
                    { 
                        Dispose(); 
                    }
                    else
                    { 
                        IdentifyPlat.showFKInfo(); 
                    }
                }
            }
            else
                VDSCore.MiddleWare.GALBERACloseVehicle();
        }

        /// <summary>
        /// 向用户报告自动识别进度事件。在自动识别进度发生变化时，则引发此事件，进度条也会相应的前进一段。
        /// 这个用作识别过程中进度条控件的刷新。
        /// </summary>
        /// <param name="sender">事件源。</param>
        /// <param name="e">事件数据。</param>
        private void backgroundWorkerAutoIdentify_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Moves the bar through the thread-safe helper. The bar uses the Marquee style set in
            // the designer.
            ThreadSafetyUIHelper.SetProgressBarValue(progressBar1, e.ProgressPercentage);
        }

        /// <summary>
        /// 当后台操作已完成、被取消或引发异常时发生。 之所以隐藏窗体，是因为执行识别速度比较快会导致进度条无法显示。
        /// </summary>
        /// <param name="sender">事件源。</param>
        /// <param name="e">一个 System.ComponentModel.RunWorkerCompletedEventArgs，它包含已完成操作数据。</param>
        private void backgroundWorkerAutoIdentify_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // RunWorkerCompleted is raised on the thread that started the worker, here the UI
            // thread from Load, so Hide can be called directly. It runs on success, on failure and
            // after the early returns alike.
            this.Hide();
        }

        /// <summary>
        /// 发生于窗体加载。
        /// </summary>
        /// <param name="sender">事件源。</param>
        /// <param name="e">一个包含事件数据的 EventArgs。</param>
        private void AutomaticIdentifyForm_Load(object sender, EventArgs e)
        {
            // RunWorkerAsync throws if the worker is already running, so a repeated Load does not
            // start a second identification.
            if (!backgroundWorkerAutoIdentify.IsBusy)
            {
                backgroundWorkerAutoIdentify.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Runs on its own background thread. It builds the ECU to hardware-number map, loads the
        /// scan definitions and queues A5/A6 files, either from the local offline XML or from the
        /// online service. Any exception is caught and logged here, and the thread then ends.
        /// </summary>
        private void VehicleInfoRequest(VehicleInfo vehicleInfo, string language)
        {
            try
            {
                // The offline file is used only when DataIsOffline is exactly "TRUE" and the file
                // exists at this fixed path. In every other case the online branch fetches the
                // data for the current vin.
                string strOfflinePath = @"C:\ACTI_DIAG_WORKSHOPVDS2\Data\offlineData\VDSOfflineData.xml";
                if (BaseConfig.ApplicationConfig.DataIsOffline == "TRUE" && File.Exists(strOfflinePath))
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(strOfflinePath);
                    // Each child of the first VDSData/Vehicle node describes one ECU. It carries
                    // its name and its comma-separated hardware identifiers as attributes, and its
                    // A5 and A6 URLs as child elements.
                    XmlNodeList vehList = doc.SelectSingleNode("//VDSData//Vehicle").ChildNodes;
                    // A fresh map replaces the static one, so ECUs from an earlier run do not
                    // carry over.
                    ecus_Hd = new Dictionary<string, OnlineVehInfo.Ecus_Hd>();
                    if (vehList.Count > 0)
                    {
                        foreach (XmlNode node in vehList)
                        {
                            OnlineVehInfo.Ecus_Hd ecus = new OnlineVehInfo.Ecus_Hd();
                            ecus.hdNumbers = new List<OnlineVehInfo.HdNumbers>();
                            // The identifier is split on commas without trimming. For example,
                            // "H1,H2" gives two hardware-number entries, and both carry the same
                            // A5 and A6 URLs from this node.
                            string hd_Ids = node.Attributes["identifier"].Value;
                            if (!string.IsNullOrEmpty(hd_Ids))
                            {
                                foreach (string hd_Id in hd_Ids.Split(','))
                                {
                                    OnlineVehInfo.HdNumbers hdNumber = new OnlineVehInfo.HdNumbers();
                                    hdNumber.Number = hd_Id;
                                    hdNumber.a5 = new OnlineVehInfo.A5A6s();
                                    hdNumber.a6 = new OnlineVehInfo.A5A6s();
                                    // A hardware number is added only when both the A5 and A6
                                    // texts are non-empty after trimming. Otherwise the ECU is
                                    // still stored further down, but with an empty hdNumbers list.
                                    if (!string.IsNullOrEmpty(node.SelectSingleNode("A5").InnerText.Trim()) &&
                                        !string.IsNullOrEmpty(node.SelectSingleNode("A6").InnerText.Trim()))
                                    {
                                        hdNumber.a5.fileType = "A5";
                                        hdNumber.a5.url = node.SelectSingleNode("A5").InnerText.Trim();
                                        hdNumber.a6.fileType = "A6";
                                        hdNumber.a6.url = node.SelectSingleNode("A6").InnerText.Trim();
                                        ecus.hdNumbers.Add(hdNumber);
                                    }
                                }
                            }
                            // When two nodes share a name, the first one is kept and later
                            // duplicates are ignored.
                            if (!ecus_Hd.ContainsKey(node.Attributes["name"].Value))
                            {
                                ecus_Hd.Add(node.Attributes["name"].Value, ecus);
                            }
                        }
                    }
                    //初始化VehicleScan页面需要下载A5A6文件的URL队列;
                    VehicleScanPage.Instance.InitializeUrlQueue(ecus_Hd);
                    //加载VehicleScan的所有车型文件共有的部分
                    VehicleScanPage.Instance.loadVehicleDefineFile(ecus_Hd, A1_Translation, ECU_Can, mainEcuname);
                }
                else
                {
                    // Replaces ecus_Hd with the ECU list and A5/A6 entries fetched online for the
                    // vin read in DoWork.
                    vehicleInfo.getECUListAndA5A6(vin, WELDEMEX.Jobs.SessionID, language, out ecus_Hd);
                    //加载VehicleScan的所有车型文件共有的部分
                    VehicleScanPage.Instance.loadVehicleDefineFile(ecus_Hd, A1_Translation, ECU_Can, mainEcuname);
                    //触发下载A5A6文件，并初始化下载A5A6文件的URL队列
                    VehicleScanPage.Instance.A5A6Download(ecus_Hd);
                }
            }
            catch (Exception ex)
            {
                // Failures are only logged, not rethrown, so the thread ends and the VehicleScan
                // setup may be left incomplete.
                _logger.Error(ex);
            }
        }
    }
}
