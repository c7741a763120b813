/*
 * Handles the main form's connect, fault-code and configuration buttons. Connecting checks for the
 * interface device unless simulating, then runs manual identification. For listed models it shows
 * an OBD protection prompt. When that prompt is declined or does not apply, it writes a JSON
 * identification record and turns the connect button into a disconnect button. Pressing that
 * button again asks before resetting. Fault-code, freeze-frame and ECU-info reads run inside a
 * MyMessageBox3 progress box between StrongLogManager log calls. ReadConfiguration fills shared
 * fields (_vin, _featureKey, both dictionaries, VDSCenter.Read_type) that the update and save
 * handlers pass on, so a read has to come first.
 */
using System;
using System.IO;
using System.Windows.Forms;
using VDS.Common;
using VDS.Common.Forms;
using VDS.Common.ResultData;
using VDS.Common.Sift;
using VDS.Common.Utils;
using ThreadSafetyUIHelper = VDS.Utils.ThreadSafetyUIHelper;
using VDS.Dictionarys;
using VDS.Dico;
using VDS.Forms;
using VDS.Pages;
using VDS.Print;
using VDS.ProgramAndCode;
using VDS.RTDComponent.Vehicles;
using VDS.Utils;
using VDS.VP;
using VDS.VCI;
using VDS.VP.Vehicles.Generic;
using VDS.VP.Vehicles.ProtocolFamilies;
using VDS.VP.Vehicles.ProtocolFamilies.Action;
using Honeywell;
using MessagePool;
using VDS.LogComponent;
using ECUInfo = VDS.LogComponent.ECUInfo;
using VDSEmulator;
using VDS.RTDComponent.Message.VDS;
using VDS.VP.Vehicles.ProtocolFamilies.UDS;
using NLog;
using PrisaTia.Common;
using PrisaTia.BindingData;
using System.Collections.Generic;
using PrisaTia.Datas;
using PrisaTia.Models;
using System.Data;
using Newtonsoft.Json;
using PrisaTia.Entitys.VDS_ZZLB_01;
using HonywellMsgSend;
using PrisaTia.Bll;
using PrisaTia.Entitys;
using PrisaTia.Comon;
using DevExpress.XtraEditors.Repository;
using HttpSend;
using System.Threading;
using GALBERA.VDS.Web;
using System.Timers;
using BaseConfig;
using VDS.Dico.Applications;
using VDS.Dico.UDS;
using DevExpress.XtraTabbedMdi;
using VDS.Dico.GEN;
using VDS.VP.Vehicles.ProtocolFamilies.Unknown;
using System.Configuration;
using NewWebLog;
using VDS.Forms.Loading;
using VDS.Forms.Security;
using VDS.Version;
using VDS3.Common.E2E.CDS;
using System.Net.NetworkInformation;
using BaseSentences;
using VDS.Dico.DIAG;
using VDS.Forms.Logout;
using MWStub;
using VDS.LoginPage;
using VDS.Bussiness;
using VDS.Verify;
using VDS.Dico.BCM;
using MQTTnet;
using VDS.Mqtt;
using GALBERA.VDS.Bussiness.Active;
using MQTTnet.Client;
using VDS.Dico.Gateway;
using VDS.VP.Data.Models;
using VDS.Dico.MPU;

namespace VDS
{
    public partial class VDSForm : BaseFormDev
    {
        private void myButtonStartManualIdentify_Click(object sender, EventArgs e)
        {
            // The button text doubles as the connection state: text 205 starts a connection, text
            // 1212 offers a disconnect, and any other text makes the click do nothing.
            if (this.vdsButtonStartManualIdentifyConfirm.Text == VdsString.GetVdsString(205))//连接
            {
                bool vciCheckIsOk = false;
                // The device check runs only when simulation holds exactly "false"; any other
                // value, including "False", skips it and continues as if a device were present.
                if (this.simulation == "false")
                {
                    try
                    {
                        // An exception from the check is logged and leaves vciCheckIsOk false, so
                        // it ends the click the same way as a missing device: message 4727 and an
                        // early return.
                        vciCheckIsOk = GALBERA.Tools.CheckVdiDevice.checkGalberaVci();
                    }
                    catch (Exception ex)
                    {
                        _logger.Log(LogLevel.Error, "VCI Check Error:" + ex.Message);
                    }
                    if (!vciCheckIsOk)//没检测到VCI
                    {
                        VDSCore.ShowVDSMessageBox(VdsString.GetVdsString(4727));
                        return;
                    }
                }

                _logger.Log(LogLevel.Info, "VdsMode-" + ApplicationConfig.VDSMode);
                _logger.Log(LogLevel.Info, "Version: " + VDS.Version.VDS.Instance.VDSVersion + '.' + VDS.Version.VehicleData.Instance.VehicleDataVersion + '.' + VDS.Version.ELC.Instance.ELCVersion + '.' + VDS.Version.Dataset.Instance.DatasetVersion);
                _logger.Log(LogLevel.Info, "PackTime: " + VDS.Version.VDS.Instance.VDSPackTime);
                _logger.Log(LogLevel.Info, "ManualIdentify Start");

                // The identification log session opens here; it is closed with true after a
                // completed identification, or with false when the vehicle model strings are
                // missing.
                VDSCore.StrongLogManager.StartLog(FunctionType.VehicleIdentify, VdsString.GetVdsString(205));
                curSalerName = getWorkshopnameForLog();
                _logger.Log(LogLevel.Info, "SalerName-" + curSalerName);
                // A false result from checkCloseVehicle aborts the connect before anything is
                // identified; the open-vehicle flag is then cleared before identifyVehicle runs.
                if (!checkCloseVehicle())
                {
                    return;
                }
                if (VDSCenter.OpenVehicle)
                {
                    VDSCenter.OpenVehicle = false;
                }
                manualIdentifyPage.identifyVehicle();
                // VDSCenter.Vehicle may still be null after identification, hence the
                // null-conditional; MiddleWare then receives null instead of a model.
                MiddleWare.vehicleModel = VDSCenter.Vehicle?.InternalModel;
                VDSCenter.VDSForm.GoOpenVehicle();
                // Both InternalModel and ActualModel must be non-null and non-blank after
                // trimming; otherwise the else branch marks the log file with 0 and stops the log
                // with false.
                if ((VDSCenter.Vehicle != null) && (VDSCenter.Vehicle.InternalModel != null) && (!VDSCenter.Vehicle.InternalModel.Trim().Equals("")) && (VDSCenter.Vehicle.ActualModel != null) && (!VDSCenter.Vehicle.ActualModel.Trim().Equals("")))
                {
                    // The flag starts false, so a model that matches none of the tests below skips
                    // the OBD prompt and goes straight to the completion block.
                    bool OBDProtectPassFlg = false;
                    // Only this test uses InternalModel; the rest compare ActualModel. "ZS11 EU"
                    // is compared untrimmed and the others after Trim, so "AS32 " matches but
                    // "ZS11 EU " does not.
                    if (VDSCenter.Vehicle.InternalModel.Trim() == "AS21EU")    //ES33
                    {
                        // Each call passes a vehicle name, family name and ECU name on to the
                        // authorization form. The vehicle name need not equal the model tested,
                        // e.g. ActualModel "EP22_UK" passes "EP22".
                        OBDProtectPassFlg = OBDProtect("AS21EU", "GW", "GW_11025000");
                    }
                    else if (VDSCenter.Vehicle.ActualModel == "ZS11 EU")       //ZS32Oversea
                    {
                        OBDProtectPassFlg = OBDProtect("ZS11", "BCM", "BCM_11046000");
                    }
                    else if (VDSCenter.Vehicle.ActualModel.Trim() == "ZS11E_UK") //ZS32Oversea
                    {
                        OBDProtectPassFlg = OBDProtect("ZS11E_EU_UK", "GW", "GW_11025000");
                    }
                    else if (VDSCenter.Vehicle.ActualModel.Trim() == "AS23_EU")  //AS23_UK
                    {
                        OBDProtectPassFlg = OBDProtect("AS23_UK", "GW", "GW_11025000");
                    }
                    else if (VDSCenter.Vehicle.ActualModel.Trim() == "AS23PUK")  //AS23P_UK
                    {
                        OBDProtectPassFlg = OBDProtect("AS23PUK", "GW", "GW_11025000");
                    }
                    else if (VDSCenter.Vehicle.ActualModel.Trim() == "EP22_UK")  //EP22_UK
                    {
                        OBDProtectPassFlg = OBDProtect("EP22", "GW", "GW_11025000");
                    }
                    else if (VDSCenter.Vehicle.ActualModel.Trim() == "ZS11_MCE_UK")  //ZS11_MCE_UK
                    {
                        OBDProtectPassFlg = OBDProtect("ZS11_MCE_UK", "BCM", "BCM_11046100");
                    }
                    else if (VDSCenter.Vehicle.ActualModel.Trim() == "AS32")  //ES36
                    {
                        OBDProtectPassFlg = OBDProtect("AS32", "GW_710_CAN614", "GW_11643400");
                    }
                    else if (VDSCenter.Vehicle.ActualModel.Trim() == "EH32")  //ES36
                    {
                        OBDProtectPassFlg = OBDProtect("EH32", "GW_710_CAN614", "GW_11643400");
                    }
                    else if (VDSCenter.Vehicle.ActualModel.Trim() == "AS33")  //ES36
                    {
                        OBDProtectPassFlg = OBDProtect("AS33", "GW_710_CAN614", "GW_11643400");
                    }
                    // True only when the user confirmed the OBD prompt and OBDProtect did not end
                    // the process. In that case this completion block is skipped and only Cleanup
                    // runs.
                    if (!OBDProtectPassFlg)   //OBDProtect Failed
                    {
                        if (VDSCenter.Vehicle != null)
                        {
                            // Models listed in MPUVehicles fetch API info here; on the confirmed
                            // OBD path, OBDProtect fetches it itself.
                            if (MPUVehicles != null && VDSCenter.Vehicle.ActualModel != null && MPUVehicles.ContainsKey(VDSCenter.Vehicle.ActualModel))
                            {
                                VehicleInfo.getApiInfo();
                            }
                            // An empty family dictionary triggers loading the scan framework from
                            // the exe directory, e.g. InternalModel AS21EU gives
                            // data\VehicleScan\AS21EU\VehicleScanFramework.xml, followed by
                            // InitializeUrlQueue.
                            if (VDSCenter.Vehicle.Pro2FamilysDic.Count == 0)
                            {
                                VehicleScanPage.Instance.xmlDefineFile = Path.Combine(VDSCore.VdsExeDirectory, @"data\VehicleScan\" + VDSCenter.Vehicle.InternalModel + "\\VehicleScanFramework.xml");
                                VehicleScanPage.Instance.loadVehicleDefineFile();

                                VehicleScanPage.Instance.InitializeUrlQueue();
                            }
                        }
                        string first = VdsString.GetVdsString(948);
                        string second = VdsString.GetVdsString(949);
                        // Some initializer values are replaced below: actionName becomes
                        // "vehicleIdentify" and vdsModel is read from the settings again.
                        LogForvehicleIdentify logvehicleIdentify = new LogForvehicleIdentify()
                        {
                            actionName = "IdentifyVehicle",
                            vdsModel = ConfigurationManager.AppSettings["VdsMode"].Trim().ToUpper(),
                            failReason = "",
                            result = "Success"
                        };
                        // The static log file name is set before LogProcessing is created: the
                        // VIN, an underscore, a 14-digit yyyyMMddHHmmss stamp, then ".txt".
                        LogProcessing.LogFileFullName = VDSCenter.Vehicle.VIN + "_" + string.Format("{0:yyyyMMddHHmmss}", DateTime.Now) + ".txt";
                        LogProcessing lg = new LogProcessing();

                        // The record time is one hour behind the local clock, e.g. a local
                        // 10:15:00.000 is written as 09:15:00.000.
                        logvehicleIdentify.dateTime = DateTime.Now.AddHours(-1).ToString("yyyy-MM-dd HH:mm:ss.fff");
                        logvehicleIdentify.actionName = "vehicleIdentify";
                        logvehicleIdentify.userName = VDSCore.userName;
                        logvehicleIdentify.vdsModel = ConfigurationManager.AppSettings["VdsMode"].Trim().ToUpper();
                        logvehicleIdentify.VDIConnect = VDSCore.MiddleWare.GALBERAGetConnectType();
                        logvehicleIdentify.VDIVersion = VCIManager.GetETASVCIVersion();
                        logvehicleIdentify.VDSVersion = VDS.Version.VDS.Instance.VDSVersion;
                        logvehicleIdentify.VDSPackTime = VDS.Version.VDS.Instance.VDSPackTime;
                        logvehicleIdentify.Brand = VDSCenter.Vehicle.Brand;
                        logvehicleIdentify.Platform = VDSCenter.Vehicle.Platform;
                        logvehicleIdentify.country = VDSCenter.Vehicle.Country;
                        logvehicleIdentify.modelYear = VDSCenter.Vehicle.Year;
                        logvehicleIdentify.engine = VDSCenter.Vehicle.Engine;
                        logvehicleIdentify.Gearbox = VDSCenter.Vehicle.Gearbox;
                        logvehicleIdentify.workshopName = VDS.Login.LoginForm.workshopname;
                        logvehicleIdentify.identifyingMode = "Hand Identify";
                        logvehicleIdentify.diagnosisMode = "realCar";
                        logvehicleIdentify.subfunction = "vehicleIdentify";
                        // diagnosisMode stays "realCar" unless the simulation setting, trimmed and
                        // upper-cased, equals "TRUE".
                        if (ConfigurationManager.AppSettings["simulation"].Trim().ToUpper().Equals("TRUE"))
                        {
                            logvehicleIdentify.diagnosisMode = "simulation";
                        }
                        logvehicleIdentify.VehicleMileage = VDSCenter.Vehicle.Mileage;
                        logvehicleIdentify.vehicleType = VDSCenter.Vehicle.actualModel;
                        // The anonymous object fixes the JSON property names written to the log,
                        // renaming Gearbox to transmission and result/failReason to
                        // subres/Subres_Reason. vin and OSVersion are not set in this method, so
                        // whatever the object already holds is written.
                        var WriteLogDataInformationForvehicleIdentify = new
                        {
                            dateTime = logvehicleIdentify.dateTime,
                            VDSPackTime = logvehicleIdentify.VDSPackTime,
                            vin = logvehicleIdentify.vin,
                            vehicleType = logvehicleIdentify.vehicleType,
                            engine = logvehicleIdentify.engine,
                            transmission = logvehicleIdentify.Gearbox,
                            actionName = logvehicleIdentify.actionName,
                            subfunction = logvehicleIdentify.subfunction,
                            vdsModel = logvehicleIdentify.vdsModel,
                            country = logvehicleIdentify.country,
                            brand = logvehicleIdentify.Brand,
                            platform = logvehicleIdentify.Platform,
                            modelYear = logvehicleIdentify.modelYear,
                            VDIVersion = logvehicleIdentify.VDIVersion,
                            VDIConnect = logvehicleIdentify.VDIConnect,
                            subres = logvehicleIdentify.result,
                            Subres_Reason = logvehicleIdentify.failReason,
                            userName = logvehicleIdentify.userName,
                            diagnosisMode = logvehicleIdentify.diagnosisMode,
                            identifyingMode = logvehicleIdentify.identifyingMode,
                            OSVersion = logvehicleIdentify.OSVersion,
                            VDSVersion = logvehicleIdentify.VDSVersion,
                            VehicleMileage = logvehicleIdentify.VehicleMileage,
                            workshopName = logvehicleIdentify.workshopName
                        };
                        lg.LogWrite(JsonConvert.SerializeObject(WriteLogDataInformationForvehicleIdentify));
                        List<string> msgStrList = new List<string>();
                        // The info box lists text 950 followed by the VIN and text 951 followed by
                        // the actual model.
                        msgStrList.Add(VdsString.GetVdsString(950) + VDSCenter.Vehicle.VIN);
                        msgStrList.Add(VdsString.GetVdsString(951) + VDSCenter.Vehicle.ActualModel);
                        String okStr = VdsString.GetVdsString(952);
                        VDSCenter.ShowVDSInfoBox2(first, second, msgStrList, okStr);
                        // Setting text 1212 puts the button in its disconnect state, so the next
                        // click takes the second branch of this handler.
                        this.vdsButtonStartManualIdentifyConfirm.Text = VdsString.GetVdsString(1212);//断开
                        manualIdentifyPage.EnableCombox(false);
                        // GotoSetLogfile gets 1 on this success path and 0 on the missing-model
                        // path.
                        IdentifyResultPage.GotoSetLogfile(1);
                        VDSCore.StrongLogManager.StopLog(true);
                        myButtonAutoIndentify.Enabled = false;
                        _logger.Log(LogLevel.Info, "Model-" + VDS.Utils.VDSCore.VehicleBase.ActualModel);
                        _logger.Log(LogLevel.Info, "Vin-" + VDS.Utils.VDSCore.VehicleBase.VIN);
                        // The active account is refreshed only in VDS3 mode, and its user name is
                        // logged only when the account is non-null and valid.
                        if (ApplicationConfig.VDSMode == "VDS3")
                        {
                            ActiveAccount account = VDSCenter.RefreshCurrentActiveAccount();
                            if (null != account && VDSCenter.CheckCurrentAccountVaild())
                            {
                                _logger.Log(LogLevel.Info, "UserName-" + account.UserName);
                            }
                        }
                        PutSystemInfo();
                        GetSystemInfo();
                    }
                }
                else
                {
                    IdentifyResultPage.GotoSetLogfile(0);
                    VDSCore.StrongLogManager.StopLog(false);
                }
                // Reached after completed identification, after a confirmed OBD prompt, and when
                // the model is missing; the early returns above skip it.
                Cleanup("ALL");
            }
            else if (this.vdsButtonStartManualIdentifyConfirm.Text == VdsString.GetVdsString(1212))
            {
                //诊断主页面连接VCI按钮
                if (!checkCloseVehicle())
                {
                    return;
                }
                // The dialog reports the user's choice through this ValueBox, and only IsTrue
                // tears the session down.
                ValueBox disconnectChoice = new ValueBox();
                using (MyMessageBox1 myMessageBox1 = new MyMessageBox1(VdsString.GetVdsString(3784), disconnectChoice))
                {
                    showTransparentForm(myMessageBox1);
                }
                if (disconnectChoice.IsTrue)
                {
                    // Cleanup runs before OpenVehicle is cleared and VDSReset is called; a cancel
                    // leaves the connection and the button text unchanged.
                    Cleanup("ALL");
                    VDSCenter.OpenVehicle = false;
                    System.Console.WriteLine("DialogResult = Ok ");
                    VDSReset();
                }
                else
                {
                    System.Console.WriteLine("DialogResult = Cancel ");
                }
            }
        }
        /// <summary>
        /// OBDProtect
        /// </summary>
        /// <param name="vehicleName"></param>
        /// <param name="familyName"></param>
        /// <param name="ecuName"></param>
        /// <returns></returns>
        private bool OBDProtect(string vehicleName, string familyName, string ecuName)
        {
            // Shows the confirmation prompt built from texts 3797 and 3798. On confirmation it
            // fetches vehicle API info, shows notice 1228, then the EU authorization form for the
            // current VIN and the given names. The prompt's answer is returned unless the process
            // ends first.
            bool OBDProtectPassFlg = false;
            string messageStr = VdsString.GetVdsString(3797) + "\r\n" + VdsString.GetVdsString(3798);
            ValueBox values = new ValueBox();
            MyMessageBox6_Biger myMessageBox6_Biger;
            using (myMessageBox6_Biger = new MyMessageBox6_Biger(messageStr, values))
            {
                showTransparentForm(myMessageBox6_Biger);
            }
            // The prompt's answer becomes the return value; declining returns false with no
            // further dialogs.
            OBDProtectPassFlg = values.IsTrue;
            if (OBDProtectPassFlg)
            {
                //拿ICC/IVI部件号/公里数一致性信息 
                VehicleInfo.getApiInfo();

                myMessageBox6_Biger.Hide();
                string uploadMessableStr = string.Format(VdsString.GetVdsString(1228));
                using (MyMessageBoxConfirm myMessageBox11 = new MyMessageBoxConfirm(uploadMessableStr))
                {
                    showTransparentForm(myMessageBox11);
                }
                ValueBox values2 = new ValueBox();
                using (EUOBDProtectAuthorizeForm eUOBDProtectAuthorizeForm1 = new EUOBDProtectAuthorizeForm(values2, VDSCenter.Vehicle.VIN, vehicleName, familyName, ecuName))
                {
                    showTransparentForm(eUOBDProtectAuthorizeForm1);
                }
                // A non-null Value from the authorization form ends the process with exit code 1.
                // A null Value lets the method return true, which skips the caller's completion
                // block.
                if (values2.Value != null)
                {
                    Environment.Exit(1);
                }
            }
            return OBDProtectPassFlg;

        }
        private void myButtonClearAllDTCs_Click(object sender, EventArgs e)
        {
            // The all-clear log session is tagged with the button's current text before
            // clearAllDTCs runs on the scan page.
            VDSCore.StrongLogManager.StartLog(FunctionType.VehicleFaultCodeAllClear, this.vdsButtonClearAllDTCs.Text);
            vehicleScanPage_Total1.vehicleScanPage1.clearAllDTCs();
        }

        private void myButtonViewDTCList_Click(object sender, EventArgs e)
        {
            GotoViewDTCInfo();
        }

        /// <summary>
        /// Public so code outside this handler can open the DTC list; the form is disposed once
        /// showTransparentForm returns.
        /// </summary>
        public void GotoViewDTCInfo()
        {
            using (ViewDTCListForm viewDTCListForm = new ViewDTCListForm())
            {
                showTransparentForm(viewDTCListForm);
            }
        }

        private void connectIcon_Click(object sender, EventArgs e)
        {

        }
        //读故障码
        private void myButtonReadDTC_Click(object sender, EventArgs e)
        {
            // The log session records the current operation family's ECU and family names before
            // the read starts.
            VDSCore.StrongLogManager.StartLog(FunctionType.VehicleFaultCodeRead, this.vdsButtonReadDTC.Text);
            ECUInfo ei = new ECUInfo(VDSCenter.Vehicle.OperationFamily.ActionEcu.Name, VDSCenter.Vehicle.OperationFamily.Name);
            VDSCore.StrongLogManager.AppendData(ei);
            // Clear stays disabled while readDTC runs inside the progress box and is enabled again
            // after the log closes with true.
            this.vdsButtonClearDTC.Enabled = false;
            using (MyMessageBox3 myMessageBox38 = new MyMessageBox3(VdsString.GetVdsString(1662), new System.Windows.Forms.MethodInvoker(dtcPage1.readDTC)))
            {
                showTransparentForm(myMessageBox38);
            }
            VDSCore.StrongLogManager.StopLog(true);
            this.vdsButtonClearDTC.Enabled = true;

            var famillyList = new List<string>();
            // The ECU's code array is read only after the progress box has returned, so it
            // reflects this read.
            DTCInfo[] dtcInfoArray = VDSCenter.Vehicle.OperationFamily.ActionEcu.DtcInfoArray;
            InitGardetraInfomation();
            HonywellMsgCommon honywellMsgCommon = new HonywellMsgCommon();
            List<string> hdrFamilyList = new List<string>();
            // The HDR button can later appear only when the current operation family is in the
            // list read from this file under the "HDRFamilyList" name.
            string hdrFamilyListPath = VDSCore.VdsExeDirectory + "data\\HdrDtc\\HdrFamilyList.xml";
            hdrFamilyList = honywellMsgCommon.GetFamilyListForHdr(hdrFamilyListPath, "HDRFamilyList");

            // A null array means no codes: the HDR button is hidden. The fault button is shown
            // only for a Honeywell-enabled VSD user, after GetVehicleTypeHDR runs.
            if (dtcInfoArray == null)
            {
                vdsButtonHDR.Visible = false;
                if (honeywellPage.ToLower() == "true" && CheckVSDUser())
                {
                    GetVehicleTypeHDR();
                    vdsButtonFault.Visible = true;

                }
            }
            else
            {
                for (int i = 0; i < dtcInfoArray.Length; i++)
                {
                    // Only the first status entry is checked, and codes whose first status is
                    // HISTORY in any case are left out. Each kept code is "P" plus raw, e.g. raw
                    // "0123" gives "P0123".
                    if (dtcInfoArray[i].vecArrayDTCStatus[0].code.ToUpper() != "HISTORY")
                    {
                        famillyList.Add("P" + dtcInfoArray[i].dtcCode.raw);
                    }
                }

                // All four conditions must hold: honeywellPage "true" in any case, a VSD user, a
                // non-empty HDR vehicle type, and the family in the HDR list. Short-circuiting
                // means GetVehicleTypeHDR is called only when the first two pass.
                if (honeywellPage.ToLower() == "true" && CheckVSDUser() && !string.IsNullOrEmpty(GetVehicleTypeHDR()) && hdrFamilyList.Contains(VDSCenter.Vehicle.OperationFamily.Name))
                {
                    // HDR is offered when this read produced non-history codes or selectFault
                    // already holds entries.
                    if (famillyList.Count > 0 || selectFault.Count > 0)
                    {
                        vdsButtonHDR.Visible = true;

                        DTCInfo[] arrDtc = VDSCenter.Vehicle.OperationFamily.ActionEcu.DtcInfoArray;
                        if (arrDtc != null && arrDtc.Length > 0)
                        {
                            List<zzlb> listzzlb = new List<zzlb>();
                            for (int i = 0; i < arrDtc.Length; i++)
                            {
                                if (arrDtc[i].vecArrayDTCStatus[0].code.ToUpper() != "HISTORY")
                                {
                                    // The symptom code is dtcRange plus the last two characters of
                                    // raw, e.g. range "ABC" and raw "1234" give "ABC34" and the
                                    // name "ABC34-" plus the label. raw needs at least two
                                    // characters.
                                    string de_symptomCode = arrDtc[i].dtcRange + arrDtc[i].dtcCode.raw.Substring(arrDtc[i].dtcCode.raw.Length - 2);
                                    string symptomName = de_symptomCode + "-" + arrDtc[i].dtcCode.label;

                                    zzlb zzlbtmp = new zzlb();
                                    zzlbtmp.symptomCode = de_symptomCode;
                                    zzlbtmp.symptomName = symptomName;
                                    listzzlb.Add(zzlbtmp);//add
                                }
                            }
                            DataTable dtNew = DataTableHandleClass.ToDataTable(listzzlb);

                            // The GARDETRA table is reset and the VDS table replaced, so each read
                            // starts from only the codes of the current read.
                            MainFauliListBindingData.gardetraMainFaultDataTable = new DataTable();
                            MainFauliListBindingData.vdsMainFaultDataTable = new DataTable();
                            MainFauliListBindingData.vdsMainFaultDataTable = dtNew;
                        }

                        
                    }
                    // The fault button shows whenever the four conditions hold, even when the HDR
                    // button stays hidden because there are no codes.
                    vdsButtonFault.Visible = true;
                }
            }

            
        }
        private void vdsButtonReadFreezeFrame_Click(object sender, EventArgs e)
        {
            // The freeze-frame read logs the same ECU data as the DTC read.
            VDSCore.StrongLogManager.StartLog(FunctionType.VehicleDTCSnapshotRead, this.vdsButtonReadFreezeFrame.Text);
            ECUInfo ei = new ECUInfo(VDSCenter.Vehicle.OperationFamily.ActionEcu.Name, VDSCenter.Vehicle.OperationFamily.Name);
            VDSCore.StrongLogManager.AppendData(ei);
            using (MyMessageBox3 myMessageBox3 = new MyMessageBox3(VdsString.GetVdsString(1663), new System.Windows.Forms.MethodInvoker(dtcPage1.readFF)))
            {
                showTransparentForm(myMessageBox3);
            }
            // The log is closed with the Log_Read flag's value as it stands after readFF.
            if (VDSCore.StrongLogManager.Log_Read)
            {
                VDSCore.StrongLogManager.StopLog(true);
            }
            else
            {
                VDSCore.StrongLogManager.StopLog(false);
            }
        }

        /// <summary>
        /// 在路径列表中记录选择的按键。
        /// </summary>
        public void setOperationPath()
        {
            // Builds "Top/Sub" from the selected buttons, e.g. top Diag with sub DTC gives
            // "Diag/DTC". With no sub-button selected, the path ends in "/".
            String path = buttonGroupTop.SelectButton.Text;
            path += "/";
            if (buttonDictionary[buttonGroupTop.SelectButton].SelectButton != null)
            {
                path += buttonDictionary[buttonGroupTop.SelectButton].SelectButton.Text;
            }
            // A family prefix is added only on the diagnosis tab outside vehicle scan, and only
            // when a vehicle with an operation family exists.
            if (buttonGroupTop.SelectButton == myButtonDiag
                && buttonDictionary[buttonGroupTop.SelectButton].SelectButton != myButtonVehicleScan
                && VDSCenter.Vehicle != null
                && VDSCenter.Vehicle.OperationFamily != null)
            {
                // ZP11MY13 with ABS gets the fixed prefix "SCS/ABS/". Other families have every
                // "EMS" replaced with "ECM", e.g. family EMS gives "ECM/Diag/DTC".
                if (VDSCenter.Vehicle.InternalModel == "ZP11MY13" && VDSCenter.Vehicle.OperationFamily.Name == "ABS")
                {
                    path = "SCS/ABS/" + path;
                }
                else
                {
                    path = VDSCenter.Vehicle.OperationFamily.Name.Replace("EMS", "ECM") + "/" + path;
                }
            }
            // The label is set and the path appended to the log only when the text changes, so
            // reselecting the same buttons adds no repeat entry.
            if (this.labelOperationPath.Text != VdsString.GetVdsString(187) + "：" + path)
            {
                this.labelOperationPath.Text = VdsString.GetVdsString(187) + "：" + path;
                VDSCore.Log.AppendPath(path);
            }
        }
        private void myButtonClearDTC_Click(object sender, EventArgs e)
        {
            // Read is disabled during the clear. A re-read follows only when clearDTCs reports a
            // complete clear, and the log then closes with true either way.
            this.vdsButtonReadDTC.Enabled = false;
            VDSCore.StrongLogManager.StartLog(FunctionType.VehicleFaultCodeClear, this.vdsButtonClearDTC.Text);

            ECUInfo ei = new ECUInfo(VDSCenter.Vehicle.OperationFamily.ActionEcu.Name, VDSCenter.Vehicle.OperationFamily.Name);
            VDSCore.StrongLogManager.AppendData(ei);

            bool isCompleteClearDTC = dtcPage1.clearDTCs();
            if (isCompleteClearDTC)
            {
                dtcPage1.readDTC();
            }
            this.vdsButtonReadDTC.Enabled = true;
            VDSCore.StrongLogManager.StopLog(true);
        }

        private void myButton21_Click(object sender, EventArgs e)
        {
            // Text 188 switches to tab 1 and shows text 189; any other text switches to tab 0 and
            // shows 188, so each click toggles.
            if (this.vdsButtonViewSwitch.Text == VdsString.GetVdsString(188))
            {
                vehicleScanPage_Total1.selectTab(1);
                this.vdsButtonViewSwitch.Text = VdsString.GetVdsString(189);
            }
            else
            {
                vehicleScanPage_Total1.selectTab(0);
                this.vdsButtonViewSwitch.Text = VdsString.GetVdsString(188);
            }
        }

        private void myButton6_Click(object sender, EventArgs e)
        {
            // ShowECUInfo runs inside the progress box, and the log is closed with true after the
            // box returns.
            using (MyMessageBox3 myMessageBox3 = new MyMessageBox3(VdsString.GetVdsString(190), new System.Windows.Forms.MethodInvoker(this.ReadECUInfo)))
            {
                showTransparentForm(myMessageBox3);
            }
            VDSCore.StrongLogManager.StopLog(true);
        }

        private void ReadECUInfo()
        {
            ecuInfoPage1.ShowECUInfo();
        }

        private void printToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PrintPanel.GetForm(this);
        }

        //输入数据
        public void btnConfigureRead_Click(object sender, EventArgs e)
        {
            // readorsave 1 makes this handler open and close its own read log. The save handler
            // sets it to 2, after which reads run without a log session here.
            if (VDSCore.StrongLogManager.readorsave == 1)
            {
                VDSCore.StrongLogManager.StartLog(FunctionType.VehicleConfigurationRead, this.btnConfigureRead.Text);
            }
            try
            {
                // ReadConfiguration runs inside the box and sets the shared read fields and
                // isReadOK; the table items are then rebuilt from the dataset and shared through
                // VDSCenter.tableItems_config.
                using (MyMessageBox3 myMessageBox3 = new MyMessageBox3(VdsString.GetVdsString(191), new System.Windows.Forms.MethodInvoker(this.ReadConfiguration)))
                {
                    showTransparentForm(myMessageBox3);
                }
                tableItems = VDS.Utils.Dataset.GetConfigureListNew(VDS.Utils.VDSCenter.Vehicle.DisplayModel, true);
                VDSCenter.tableItems_config = tableItems;
                configurationPage1.MyPrintTable.setItems(tableItems);

                // ReadConfiguration can return or throw without touching isReadOK, so a value from
                // an earlier read may decide this; false leaves both buttons as they were.
                if (isReadOK)
                {
                    //配置读取成功后启用配置写入／保存按钮
                    btnConfigureUpdate.Enabled = true;
                    btnConfigureSave.Enabled = true;
                    configurationPage1.IsRead = true;
                }
            }
            catch (Exception exp)
            {
                System.Console.WriteLine(exp.ToString());
                VDSCore.Log.Append(exp.ToString());
            }
            if (VDSCore.StrongLogManager.readorsave == 1)
            {
                VDSCore.StrongLogManager.StopLog(true);
            }
            //先全部置灰
            foreach (Control ctrl in configurationPage1.MyPrintTable.Controls)
            {
                // This runs after every read, successful or not, and disables each TextBox in the
                // print table.
                if (ctrl is TextBox)
                {
                    ctrl.Enabled = false;
                }
            }
        }

        private void ReadConfiguration()
        {
            try
            {
                // The form is registered in ListForm for the read; the finally block removes it
                // after success, exception or the early return.
                VDSCenter.ListForm.Add(this);

                string vin;
                string fk;
                string modelname = VDSCenter.Vehicle.DisplayModel;
                // Readconfig returns the read type and outputs the VIN, feature key and both
                // dictionaries into the fields that update and save use later.
                VDSCenter.Read_type = VDS.ProgramAndCode.ReadConfig.Instance().Readconfig(modelname, out vin, out fk, out _featureKeyDictionary, out _vinDictionary);
                VDS.Utils.Dataset.FK = fk; // the units' feature key, which the personalization page rebuilds
                Dictionary<string, string> tvin = VDS.ProgramAndCode.ConfigAndCode.Instance().GetVinForConfigure(_vinDictionary);
                Dictionary<string, string> tfk = VDS.ProgramAndCode.ConfigAndCode.Instance().GetFKForConfigure(_featureKeyDictionary);
                VDSCenter.Temp_Vin_List = tvin;
                // An even count in _keyList, zero included, empties both dictionaries, shows
                // message 2022 in mode 99 and disables save and update; isReadOK is not changed on
                // this path.
                if (VDSCenter._keyList.Count % 2 == 0)
                {
                    _featureKeyDictionary.Clear();
                    _vinDictionary.Clear();
                    ValueBox v8type = new ValueBox();
                    VDS.Dico.SM32Wrapper.GetLanguage();
                    string tempStr = "";
                    tempStr = VdsString.GetVdsString(2022);
                    VDSCenter.ShowVDSMessageBox2(VdsString.GetVdsString(954), tempStr, _featureKeyDictionary, _vinDictionary, 99);//99  表示函数二
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm.btnConfigureSave, false);
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm.btnConfigureUpdate, false);
                }
                else
                {
                    //如果读取的是安全计算码，则不会显示vin
                    if (VDSCenter.Read_type == "C" || VDSCenter.Read_type == "B" || VDSCenter.Read_type == "D")
                    {
                        VDSCenter.Temp_Fk_List = new Dictionary<string, string>();
                        tfk = new Dictionary<string, string>();
                    }
                    else
                    {
                        VDSCenter.Temp_Fk_List = tfk;
                    }
                    if ((_featureKeyDictionary != null) && (_vinDictionary != null))
                    {
                        _featureKey = fk;
                        _vin = vin;
                        // Only "a1", "a2" and "b" fill the table, and "b" then sets isReadOK back
                        // to false, so only "a1" and "a2" enable update and save. Other types with
                        // a key leave isReadOK unchanged.
                        if (_featureKey != "")
                        {
                            if (VDSCenter.Read_type == "a1" || VDSCenter.Read_type == "a2" || VDSCenter.Read_type == "b")
                            {
                                // The parser instance is not kept; only its construction from the
                                // key and model happens here.
                                new FeatureKeyParser(_featureKey, modelname);

                                ConfigurationPublic_new.FillConfigurationTableByFKNew(configurationPage1.myTableTable, VDSCenter.Vehicle.DisplayModel, _featureKey, _vin, VDSCenter.Read_type);
                                isReadOK = true;
                            }
                            if (VDSCenter.Read_type == "b")//激活
                            {
                                isReadOK = false;
                            }
                        }
                        else
                        {
                            isReadOK = false;
                        }
                    }
                    else
                    {
                        _featureKeyDictionary.Clear();
                        _vinDictionary.Clear();
                        // Shows message 955 in mode 3 and returns before ShowReadInfo.
                        VDSCenter.ShowVDSMessageBox2(VdsString.GetVdsString(954), VdsString.GetVdsString(955), _featureKeyDictionary, _vinDictionary, 3);
                        return;
                    }
                    // ShowReadInfo receives the VIN list and the key list, which is empty for
                    // types C, B and D.
                    VDS.ProgramAndCode.ConfigureVehicle_new.ShowReadInfo(VDSCenter.Read_type, "", "", tvin, tfk,0);

                }
            }
            catch (Exception exp)
            {
                System.Console.WriteLine(exp.ToString());
                VDSCore.Log.Append(exp.ToString());
            }
            finally
            {
                VDSCenter.ListForm.Remove(this);
            }
        }
        //修改数据
        private void btnConfigureUpdate_Click(object sender, EventArgs e)
        {
            VDSCore.StrongLogManager.StartLog(FunctionType.VehicleConfigurationUpdated, this.btnConfigureUpdate.Text);

            // Only an empty string falls back to the vehicle's VIN; a null _vin is passed on as
            // is.
            if (_vin == "")
            {
                _vin = VDSCenter.Vehicle.VIN;
            }
            // The update uses the key from the last read and the Temp_Vin_List and Temp_Fk_List
            // lists set by ReadConfiguration.
            VDS.ProgramAndCode.ModifyConfig.Instance(_vin, _featureKey).ModifyConfig_new(VDSCenter.Read_type, VDSCenter.Temp_Vin_List, VDSCenter.Temp_Fk_List);
        }
        //保存数据
        private void btnConfigureSave_Click(object sender, EventArgs e)
        {
            // Setting readorsave to 2 before the save makes later configuration reads skip their
            // own log session.
            VDSCore.StrongLogManager.readorsave = 2;
            VDSCore.StrongLogManager.StartLog(FunctionType.VehicleConfigurationSave, this.btnConfigureSave.Text);

            VDS.ProgramAndCode.SaveConfig.Instance(_vin, _featureKey).SaveConfig_new(VDSCenter.Read_type, _vinDictionary, _featureKeyDictionary, sender, e);
        }
        private void SaveConfiguration()
        {
            string modelname = VDSCenter.Vehicle.DisplayModel;
            // Takes the trimmed text of the first TextBox named "txtFK" in the table; if there is
            // none, configurationFeatureKey keeps its earlier value.
            foreach (Control ctrl in configurationPage1.myTableTable.Controls)
            {
                if (ctrl is TextBox)
                {
                    if (ctrl.Name == "txtFK")
                    {
                        configurationFeatureKey = ((TextBox)ctrl).Text.Trim();
                        break;
                    }
                }
            }
            // A null or empty importVIN falls back to the read VIN and is converted by
            // HexASCIIStr2Sixteen. The write result goes to isWriteOK, and its XML output to
            // xmlResult.
            if (string.IsNullOrEmpty(importVIN))
            {
                importVIN = _vin;
            }
            isWriteOK = VDS.ProgramAndCode.ConfigurationManage.GetWriteFeatureKeyAndVIN(modelname, string.Empty, configurationFeatureKey, VDSCenter.HexASCIIStr2Sixteen(importVIN), out xmlResult);
        }

        private void FireCountDown()
        {
            // Counts from maxCountDownNumber down to 0 inclusive, one second per step; e.g. 3
            // shows 3, 2, 1, 0 over about four seconds. It stops early once DeviceStatus is false,
            // and Sleep blocks the calling thread.
            for (int i = maxCountDownNumber; i >= 0; i--)
            {
                if (!VDSCore.DeviceStatus)
                {
                    break;
                }
                ThreadSafetyUIHelper.ChangeControlText(countDownForm.lblTime, i.ToString());
                System.Threading.Thread.Sleep(1000);
            }
            // Whether the count finished or stopped early, the confirm button is disabled and the
            // form hidden through the thread-safe helpers.
            ThreadSafetyUIHelper.ChangeControlEnable(countDownForm.btnConfirm, false);
            ThreadSafetyUIHelper.ChangeControlVisible(countDownForm, false);
        }
    }
}
