/*
 * Handles the main form's events for starting and stopping network signal reads and sends, a DTC
 * support test dialog, and the HDR diagnosis flows. The HDR click handler takes one of three
 * paths, chosen by the current user's uiType and the configured brand. The first merges two fault
 * tables and lets the user pick a main diagnosis. The second creates a case over HTTP and opens a
 * web case list. The third gathers active DTCs and selected faults into a model for the result
 * page. CheckVSDUser loads the user list from vdsusers.xml when it is empty and sets CurVDSUser
 * and HdrType, which the HDR handler reads later; until then, reading CurVDSUser.uiType there
 * throws and the handler's catch ends it.
 */
using BaseConfig;
using Honeywell;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NLog;
using GALBERA.VDS.Bussiness.Active;
using GALBERA.VDS.Web;
using PrisaTia.BindingData;
using PrisaTia.Common;
using PrisaTia.Views;
using PrisaTia.Views.BaseView;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using VDS.Common.Controls;
using VDS.Common.ControlsDev;
using VDS.Common.Forms;
using VDS.Ctrls;
using VDS.Dico;
using VDS.Entity.Diag;
using VDS.Forms;
using VDS.Login;
using VDS.Pages;
using VDS.Units;
using VDS.UsageLog;
using VDS.Utils;
using VDSUsers = VDS.Pages.VehicleScanPage.VDSUsers;
using VDSEmulator;

namespace VDS
{
    /// <summary>
    /// 标准画面
    /// </summary>
    public partial class VDSForm : BaseFormDev
    {
        #region Net message
        /// <summary>
        /// Stop sending network signals.
        /// 停止发送网络信号.
        /// </summary>
        private void vbnSendNetSignalStop_Click(object sender, EventArgs e)
        {
            // Sending and reading share one diagnosis/OBD UI switch. The helper is called with
            // true only when the read side is idle too, which here means its start button is
            // enabled again.
            mbbcsmNetMessage.StopSendSignals();
            vbnSendNetSignalStop.Enabled = false;
            vbnSendNetSignalStart.Enabled = true;

            if (vbnReadNetSignalStart.Enabled)
            {
                TabLogicJumpHelper.UILogicOfDiagnosisAndOBD(true);
            }
        }

        /// <summary>
        /// Start reading network signals.
        /// 开始读取网络信号.
        /// </summary>
        private void vbnReadNetSignalStart_Click(object sender, EventArgs e)
        {
            // A failed start returns before any button changes, so the user can press Start again.
            if (!mbbcsmNetMessage.StartReadSignals())
            {
                return;
            }

            vbnReadNetSignalStart.Enabled = false;
            vbnReadNetSignalStop.Enabled = true;
            // The helper gets false only when sending is idle. If sending is already running, no
            // call is made here.
            if (vbnSendNetSignalStart.Enabled)
            {
                TabLogicJumpHelper.UILogicOfDiagnosisAndOBD(false);
            }
        }

        /// <summary>
        /// Stop reading network signals.
        /// 停止读取网络信号.
        /// </summary>
        private void vbnReadNetSignalStop_Click(object sender, EventArgs e)
        {
            // Mirrors the send-stop handler: the switch goes back to true only if the send side is
            // idle as well.
            mbbcsmNetMessage.StopReadSignals();
            vbnReadNetSignalStop.Enabled = false;
            vbnReadNetSignalStart.Enabled = true;
            if (vbnSendNetSignalStart.Enabled)
            {
                TabLogicJumpHelper.UILogicOfDiagnosisAndOBD(true);
            }
        }
        #endregion

        #region 测试代码：DTC支持判断
        private void vdsButtonDtcSupport_Click(object sender, EventArgs e)
        {
            // The dialog is disposed when the using block ends, after showTransparentForm returns.
            using (DtcSupportForm form = new DtcSupportForm())
            {
                MyFlatForm.showTransparentForm(form);
            }
        }

        #endregion

        #region --Event
        private void VDSForm_Shown(object sender, EventArgs e)
        {
            //如果启动窗口还在运行则关闭它
            Program.threadStartForm.Abort();
            // The modal form is shown only in VDS3 mode. HideLoginForm hides this same form
            // instance.
            if (BaseConfig.ApplicationConfig.VDSMode == "VDS3")
            {
                form.ShowDialog();
            }
        }
        public void HideLoginForm()
        {
            form.Hide();
        }
        private void timerHttpSend_Tick(object sender, EventArgs e)
        {
            // Runs PutSystemInfo on every timer tick, so the posting rate follows the timer's
            // interval.
            PutSystemInfo();
        }
        private void myButtonHDR_Click(object sender, EventArgs e)
        {
            // Tabs are selected by page name, so "_HDR" and "_HDR2" must match the Name of tab
            // pages in myTabControlDiag.
            myTabControlDiag.SelectTab("_HDR");
        }
        private void myButtonHDR2_Click(object sender, EventArgs e)
        {
            myTabControlDiag.SelectTab("_HDR2");
        }
        #endregion
        #region Honeywell功能
        #region Function
        /// <summary>
        /// Sdi诊断测试用
        /// </summary>
        private void vdsGardetraTest()
        {
            // Prepares the test data first, then runs the test action through the shared action
            // logic manager.
            InitGardetraInfomationTest();

            CommonFactory.actionLogicMgr.VDS_MXYM_01Test();
        }
        /// <summary>
        /// Sdi诊断
        /// </summary>
        private void vdsButtonHDR_Click_Gardetra(object sender, EventArgs e)
        {
            try
            {
                // An empty or "N" uiType takes the table-merging path. Otherwise the brand decides
                // between the web case list and the default result page.
                if(string.IsNullOrEmpty(CurVDSUser.uiType) || "N".Equals(CurVDSUser.uiType))
                {
                    this.Honeywell.Controls.Add(HoneywellPage2);

                    // Clears state from any earlier run. isCloseDiag is preset to true, so with no
                    // fault rows at all the flow still calls VDS_RWDH_01 and shows page 2 with
                    // empty diagnosis strings.
                    MaintenanceControlPage.tempOperations.Clear();
                    MainFauliListBindingData.isCloseDiag = true;
                    string DiagnosisList = string.Empty;
                    string MainDiag = string.Empty;
                    // Both tables come from shared binding data. mainFaultDataTable is rebuilt
                    // from them on every click.
                    DataTable vdsTable = MainFauliListBindingData.vdsMainFaultDataTable;
                    DataTable gardetraTable = MainFauliListBindingData.gardetraMainFaultDataTable;
                    MainFauliListBindingData.mainFaultDataTable = new DataTable();

                    // When the vds table has rows, its schema is cloned and its rows come first.
                    // Each added row carries only the source's second column, and that value lands
                    // in the first column of the clone.
                    if (vdsTable.Rows.Count > 0)
                    {
                        MainFauliListBindingData.mainFaultDataTable = vdsTable.Clone();
                        foreach (DataRow dr in vdsTable.Rows)
                        {
                            // Rows with an empty symptomCode are skipped in every copy loop.
                            if (!string.IsNullOrEmpty(dr["symptomCode"].ToString()))
                            {
                                // With HdrType "G" the code is copied as is. Any other HdrType
                                // gets the ECU name as a prefix.
                                if (HdrType.Equals("G"))
                                {
                                    MainFauliListBindingData.mainFaultDataTable.Rows.Add(new[] { dr.ItemArray[1] });
                                }
                                else //ITC
                                {
                                    // Example: ECU "EMS" and value "P0100-1" give "EMS_P0100-1".
                                    // ItemArray returns a fresh array on each get, so the
                                    // assignment inside does not change the row in vdsTable.
                                    MainFauliListBindingData.mainFaultDataTable.Rows.Add(new[] { dr.ItemArray[1] = VdsInfoBindingData.vdsInfomation.ECU + "_" + dr.ItemArray[1]?.ToString() });
                                }
                            }
                        }
                        // gardetra rows are appended after vds rows without the ECU prefix. The order
                        // of the two branches only decides which table's rows come first and whose
                        // schema is cloned.
                        if (gardetraTable.Rows.Count > 0)
                        {
                            foreach (DataRow dr in gardetraTable.Rows)
                            {
                                if (!string.IsNullOrEmpty(dr["symptomCode"].ToString()))
                                {
                                    MainFauliListBindingData.mainFaultDataTable.Rows.Add(new[] { dr.ItemArray[1] });
                                }
                            }
                        }
                    }
                    else if (gardetraTable.Rows.Count > 0)
                    {
                        // This branch runs only when the vds table is empty. The gardetra schema
                        // is cloned and its codes are copied without a prefix.
                        MainFauliListBindingData.mainFaultDataTable = gardetraTable.Clone();
                        foreach (DataRow dr in gardetraTable.Rows)
                        {
                            if (!string.IsNullOrEmpty(dr["symptomCode"].ToString()))
                            {
                                MainFauliListBindingData.mainFaultDataTable.Rows.Add(new[] { dr.ItemArray[1] });
                            }
                        }
                        if (vdsTable.Rows.Count > 0)
                        {
                            foreach (DataRow dr in vdsTable.Rows)
                            {
                                if (!string.IsNullOrEmpty(dr["symptomCode"].ToString()))
                                {
                                    MainFauliListBindingData.mainFaultDataTable.Rows.Add(new[] { dr.ItemArray[1] });
                                }
                            }
                        }
                    }
                    // With several candidates, a modal picker is sized from the primary screen's
                    // working area. Example: 1920x1040 gives 864 by 624. After the dialog closes,
                    // the chosen values are read back from the shared binding fields, and
                    // isCloseDiag holds whatever state the dialog left.
                    if (MainFauliListBindingData.mainFaultDataTable.Rows.Count > 1)
                    {
                        int width = Convert.ToInt32(Screen.PrimaryScreen.WorkingArea.Width * 0.45);//宽度
                        int height = Convert.ToInt32(Screen.PrimaryScreen.WorkingArea.Height * 0.6);//高度
                        GardetraBaseTitle titleForm = new GardetraBaseTitle(VdsString.GetVdsString(4914), width);
                        GardetraBaseForm selectForm = new GardetraBaseForm(VdsString.GetVdsString(4914), titleForm, width, height);
                        MainFaultSelectPage mainFaultSelect = new MainFaultSelectPage(selectForm);

                        selectForm.InitUserControl(mainFaultSelect);
                        selectForm.ShowDialog();

                        DiagnosisList = MainFauliListBindingData.DiagnosisList;
                        MainDiag = MainFauliListBindingData.MainDiagnosis;
                    }
                    else if (MainFauliListBindingData.mainFaultDataTable.Rows.Count == 1)
                    {
                        // For one row under "G", the first 7 characters are taken, so "P012345-1"
                        // gives "P012345". A code shorter than 7 characters throws, and the outer
                        // catch ends the handler.
                        if (HdrType.Equals("G"))
                        {
                            DiagnosisList = MainFauliListBindingData.mainFaultDataTable.Rows[0]["symptomCode"].ToString().Substring(0, 7);
                            MainDiag = MainFauliListBindingData.mainFaultDataTable.Rows[0]["symptomCode"].ToString().Substring(0, 7);
                        }
                        else
                        {
                            // The code is cut at the first "-", so "EMS_P0100-1" gives
                            // "EMS_P0100". A code without "-" makes IndexOf return -1, and
                            // Substring then throws into the outer catch.
                            int index = MainFauliListBindingData.mainFaultDataTable.Rows[0]["symptomCode"].ToString().IndexOf("-");
                            DiagnosisList = MainFauliListBindingData.mainFaultDataTable.Rows[0]["symptomCode"].ToString().Substring(0, index);
                            MainDiag = MainFauliListBindingData.mainFaultDataTable.Rows[0]["symptomCode"].ToString().Substring(0, index);
                        }

                        MainFauliListBindingData.isCloseDiag = true;
                    }

                    // VDS_RWDH_01 runs first. Page 2 is filled and the result tab opened only if
                    // isInterfaceErr is false afterwards.
                    if (MainFauliListBindingData.isCloseDiag)
                    {
                        CommonFactory.actionLogicMgr.VDS_RWDH_01();

                        if (!MainFauliListBindingData.isInterfaceErr)
                        {
                            HoneywellPage2.InitDataSource(DiagnosisList, MainDiag);
                            myButtonHonywell.Enabled = true;
                            myButtonHonywell.Text = VdsString.GetVdsString(4744);
                            myButtonHonywell.Selected = true;
                            myTabControlGeneral.SelectTab("Honeywell");
                        }
                    }
                }
                else if (ApplicationConfig.VdsBrand == "R")
                {
                    // createCase runs while the message box is shown. The case list URL below is
                    // built only after showTransparentForm returns.
                    using (MyMessageBox3 mb = new MyMessageBox3("正在创建案例并收集相关数据中", this.createCase))
                    {
                        MyFlatForm.showTransparentForm(mb);
                    }

                    string hdrWebUrl;
                    StringBuilder sb = new StringBuilder();
                    string lang = "cn";

                    // The language code maps EN to "en" and TH to "th". Every other language falls
                    // back to "cn".
                    if (VDSCore.GetLanguage().Equals("EN"))
                    {
                        lang = "en";
                    }
                    else if (VDSCore.GetLanguage().Equals("TH"))
                    {
                        lang = "th";
                    }

                    sb.Append("http://hdr.example/webUI/#/caseList");
                    sb.Append("?vin=" + VDSCenter.Vehicle.VIN);
                    sb.Append("&langType=" + lang);

                    hdrWebUrl = sb.ToString();

                    // The browser control fills the tab. The tab's controls are cleared first, so
                    // the browser is its only child, unlike the other branches, which add a page
                    // without clearing.
                    WebBrowser wb = new WebBrowser();
                    Uri u = new Uri(hdrWebUrl);
                    wb.Url = u;
                    wb.Padding = new System.Windows.Forms.Padding(0);
                    wb.Margin = new Padding(0);
                    wb.Dock = DockStyle.Fill;
                    wb.Refresh();
                    wb.PerformLayout();

                    this.Honeywell.Controls.Clear();
                    this.Honeywell.Controls.Add(wb);

                    myButtonHonywell.Enabled = true;
                    myButtonHonywell.Text = VdsString.GetVdsString(4744);
                    myButtonHonywell.Selected = true;
                    myButtonDiag.Selected = false;
                    myTabControlGeneral.SelectTab("Honeywell");
                }
                else
                {
                    // Page 1 is added first because vdsButtonHDRAction binds the model to it.
                    this.Honeywell.Controls.Add(HoneywellPage1);
                    vdsButtonHDRAction();
                }
            }
            catch (Exception ex)
            {
                // Errors only reach the console. Controls already added and flags already set stay
                // as they are.
                System.Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Waits one second, then collects the session, account and vehicle data. It then posts
        /// "report" to get a case number, and uses that number for the "queryParam" and
        /// "updateParamResult" posts. Any failure, including a duplicate key or an unreadable
        /// response, ends the whole sequence in the catch, and the later posts are not sent.
        /// </summary>
        public void createCase()
        {
            try
            {
                Thread.Sleep(1000);

                string sessionId = AutoActiveAccountV1.SeesionID;
                string userName = VDSCenter.CurrentActiveAccount().UserName;
                string language = "cn";
                string model = VDSCenter.Vehicle.InternalModel;
                string type = VDSCenter.Vehicle.OperationFamily.Name;
                string ecu_hd_version = VDSCenter.Vehicle.OperationFamily.ActionEcu.HardwareNumber;
                string url = "http://203.0.113.10:8009/faultcase/client/";
                string vin = VDSCenter.Vehicle.VIN;
                string case_no = string.Empty;
                string jsonData = string.Empty;

                string method = "ObserveWithRemove";

                string response = string.Empty;

                if (VDSCore.GetLanguage().Equals("EN"))
                {
                    language = "en";
                }
                else if (VDSCore.GetLanguage().Equals("TH"))
                {
                    language = "th";
                }

                Dictionary<string, string> dic = new Dictionary<string, string>();

                // Symptoms are passed through unchanged from VDSCore.vehicleFeatures.
                List<string> symptoms = VDSCore.vehicleFeatures;

                //添加系统协商后的dtc
                DTCInfo[] DtcInfoArray = VDSCenter.Vehicle.OperationFamily.ActionEcu.DtcInfoArray;

                if (DtcInfoArray != null && DtcInfoArray.Length > 0)
                {
                    for (int i = 0; i < DtcInfoArray.Length; i++)
                    {
                        // Only the first status entry of each DTC is checked, and any casing of
                        // "HISTORY" excludes it. The raw code gets a "P" prefix, so "0100" becomes
                        // "P0100". Two DTCs with the same raw code make Add throw.
                        if (DtcInfoArray[i].vecArrayDTCStatus[0].code.ToUpper() != "HISTORY")
                        {
                            string key = "P" + DtcInfoArray[i].dtcCode.raw;

                            dic.Add(key, key);
                        }
                    }
                }

                // Selected faults are skipped when their value is already present, so a value such
                // as "P0100" that matches an active DTC is sent only once. The match is on value,
                // not key.
                foreach (KeyValuePair<string, string> kvp in selectFault)
                {
                    if (!dic.ContainsValue(kvp.Value))
                    {
                        dic.Add(kvp.Key, kvp.Value);
                    }
                }

                List<DTC> list = new List<DTC>();

                foreach (KeyValuePair<string, string> kvp in dic)
                {
                    // Every entry is sent with the operation family name as prefix, so family
                    // "EMS" and "P0100" give "EMS_P0100". Status is fixed to "当前" and the status
                    // byte to "2F".
                    DTC dtc = new DTC();
                    dtc.code = type + "_" + kvp.Value;
                    dtc.status = "当前";
                    dtc.stByte = "2F";
                    list.Add(dtc);
                }
                // The anonymous type's property names are taken from the local variable names, so
                // renaming a variable renames the field in the body.
                var body = new
                {
                    sessionId,
                    vin,
                    userName,
                    language,
                    model,
                    type,
                    ecu_hd_version,
                    dtcs = list,
                    symptoms
                };

                jsonData = WebConn.WebGetResponse(url, "report", body);

                // The case number is read from data.caseNo. A null or differently shaped response
                // throws before the follow-up posts.
                case_no = JsonConvert.DeserializeObject<CaseNo>(jsonData).data.caseNo;

                var queryParamBody = new
                {
                    sessionId,
                    userName,
                    language,
                    model,
                    type,
                    ecu_hd_version,
                    method,
                    case_no,
                    vin
                };

                response = WebConn.WebGetResponse(url, "queryParam", queryParamBody);

                #region ecu result code

                // These result fields are sent as empty strings in the update body.
                string final_dtc_state = string.Empty;
                string complete_flag = string.Empty;
                string result_code = string.Empty;

                var updateParamBody = new
                {
                    sessionId,
                    case_no,
                    userName,
                    language,
                    final_dtc_state,
                    type,
                    ecu_hd_version,
                    complete_flag,
                    result_code
                };

                response = WebConn.WebGetResponse(url, "updateParamResult", updateParamBody);

                #endregion
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
            }
        }

        private void vdsButtonOBFCM_Click(object sender, EventArgs e)
        {
            // Only a Yes answer to the consent prompt leads to the second message.
            if (MessageBox.Show("Please check with the service advisor or customer that consent to share the VIN and OBFCM data has been obtaind. Only clik Yes if consent has been obtained.", "", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Yes)
            {
                System.Windows.Forms.MessageBox.Show("OBFCM Data reading finished and transfer to Server");
            }
        }
        /// <summary>
        /// Honeywell获取推荐诊断
        /// </summary>
        private void vdsButtonHDR_Click(object sender, EventArgs e)
        {
            // Collects the active DTCs and the selected faults and picks one primary fault. It
            // fills a model for page 1 and switches to the result tab. Any exception disables the
            // tab button, shows the message and logs it.
            try
            {
                Dictionary<string, string> Dtcs = new Dictionary<string, string>();
                string str_fualtCode = "";

                #region 获取HDR必要信息
                string username = VDSCenter.RefreshCurrentActiveAccount().UserName;

                //添加系统协商后的dtc
                DTCInfo[] DtcInfoArray = VDSCenter.Vehicle.OperationFamily.ActionEcu.DtcInfoArray;

                if (DtcInfoArray != null && DtcInfoArray.Length > 0)
                {
                    for (int i = 0; i < DtcInfoArray.Length; i++)
                    {
                        if (DtcInfoArray[i].vecArrayDTCStatus[0].code.ToUpper() != "HISTORY")
                        {
                            string key = "P" + DtcInfoArray[i].dtcCode.raw;

                            Dtcs.Add(key, key);
                        }
                    }
                }


                string vin = VDSCenter.Vehicle.VIN;

                string funcName = VDSCenter.Vehicle.OperationFamily.Name;

                string ecu_hd_version = VDSCenter.Vehicle.OperationFamily.ActionEcu.HardwareNumber;

                long Mileage = VDSCenter.Vehicle.Mileage;

                // With more than one candidate in total, the user picks in a dialog. Example: 1
                // DTC plus 1 selected fault gives 2, so the dialog opens. With exactly one, that
                // value is used without asking. With none, the primary fault stays "".
                if (Dtcs.Count + selectFault.Count > 1)
                {
                    using (MyBox2 box = new MyBox2(Dtcs, selectFault))
                    {
                        box.StartPosition = FormStartPosition.CenterScreen;
                        MyFlatForm.showTransparentForm(box);

                        str_fualtCode = box.mainDtc;
                    }

                    // An empty choice returns before the model is built, so the current tab and
                    // button state do not change.
                    if (string.IsNullOrEmpty(str_fualtCode)) //选择无主症状
                    {
                        return;
                    }
                }
                else if (Dtcs.Count > 0)
                {
                    str_fualtCode = Dtcs.Values.First();
                }
                else if (selectFault.Count > 0)
                {
                    str_fualtCode = selectFault.Values.First();
                }


                // DTCList and FaultList hold all candidates, including the chosen primary one.
                HoneywellModel honeywellModel = new HoneywellModel
                {
                    ServiceCenterName = "default",
                    UserName = username,
                    PriDTCFault = str_fualtCode,
                    Vin = vin,
                    DTCList = Dtcs.Values.ToList(),
                    FaultList = selectFault.Values.ToList(),
                    VehicleType = GetVehicleTypeHDR(),
                    Odo = Mileage,
                    ECUName = funcName,
                    VDSAccount = username,
                    ECUHdNum = ecu_hd_version,
                    LanguageCode = VDSCore.GetLanguage()
                };
                #endregion

                // The controller gets the view and the model before ShowHoneywell is called with
                // that same model.
                HoneywellPage1.Control.SetView(HoneywellPage1);
                HoneywellPage1.Control.SetModel(honeywellModel);
                HoneywellPage1.Control.ShowHoneywell(honeywellModel);
                myButtonHonywell.Enabled = true;
                myButtonHonywell.Text = VdsString.GetVdsString(4744);
                myButtonHonywell.Selected = true;

                myButtonDiag.Selected = false;

                myTabControlGeneral.SelectTab("Honeywell");
            }
            catch (Exception ex)
            {
                // Disabling and blanking the button keeps its click handler from opening a tab
                // that failed to load.
                myButtonHonywell.Enabled = false;
                myButtonHonywell.Text = "";
                MessageBox.Show("Loading error, detail:" + ex.Message);
                _logger.Error(string.Format("Class: {0}; Method: {1}; Error: {2}, Detail: {3}", GetType().Name, MethodBase.GetCurrentMethod().Name, ex, ex.Message));
            }
        }
        /// <summary>
        /// Honeywell获取推荐诊断 跟换ECU后读自动获取DTC执行action
        /// </summary>
        private void vdsButtonHDRAction()
        {
            // Builds the same model as vdsButtonHDR_Click through the same steps. It is reached
            // from the HDR handler's default branch after page 1 has been added.
            try
            {
                Dictionary<string, string> Dtcs = new Dictionary<string, string>();
                string str_fualtCode = "";

                #region 获取HDR必要信息
                string username = VDSCenter.RefreshCurrentActiveAccount().UserName;

                //添加系统协商后的dtc
                DTCInfo[] DtcInfoArray = VDSCenter.Vehicle.OperationFamily.ActionEcu.DtcInfoArray;

                if (DtcInfoArray != null && DtcInfoArray.Length > 0)
                {
                    for (int i = 0; i < DtcInfoArray.Length; i++)
                    {
                        if (DtcInfoArray[i].vecArrayDTCStatus[0].code.ToUpper() != "HISTORY")
                        {
                            string key = "P" + DtcInfoArray[i].dtcCode.raw;

                            Dtcs.Add(key, key);
                        }
                    }
                }


                string vin = VDSCenter.Vehicle.VIN;

                string funcName = VDSCenter.Vehicle.OperationFamily.Name;

                string ecu_hd_version = VDSCenter.Vehicle.OperationFamily.ActionEcu.HardwareNumber;

                long Mileage = VDSCenter.Vehicle.Mileage;

                // Same rule as the click handler: more than one candidate opens the picker, and an
                // empty pick returns before anything on the page changes.
                if (Dtcs.Count + selectFault.Count > 1)
                {
                    using (MyBox2 box = new MyBox2(Dtcs, selectFault))
                    {
                        box.StartPosition = FormStartPosition.CenterScreen;
                        MyFlatForm.showTransparentForm(box);

                        str_fualtCode = box.mainDtc;
                    }

                    if (string.IsNullOrEmpty(str_fualtCode)) //选择无主症状
                    {
                        return;
                    }
                }
                else if (Dtcs.Count > 0)
                {
                    str_fualtCode = Dtcs.Values.First();
                }
                else if (selectFault.Count > 0)
                {
                    str_fualtCode = selectFault.Values.First();
                }


                HoneywellModel honeywellModel = new HoneywellModel
                {
                    ServiceCenterName = "default",
                    UserName = username,
                    Vin = vin,
                    DTCList = Dtcs.Values.ToList(),
                    FaultList = selectFault.Values.ToList(),
                    VehicleType = GetVehicleTypeHDR(),
                    Odo = Mileage,
                    ECUName = funcName,
                    PriDTCFault = str_fualtCode,
                    VDSAccount = username,
                    ECUHdNum = ecu_hd_version,
                    LanguageCode = VDSCore.GetLanguage()
                };
                #endregion

                HoneywellPage1.Control.SetView(HoneywellPage1);
                HoneywellPage1.Control.SetModel(honeywellModel);
                HoneywellPage1.Control.ShowHoneywell(honeywellModel);
                myButtonHonywell.Enabled = true;
                myButtonHonywell.Text = VdsString.GetVdsString(4744);
                myButtonHonywell.Selected = true;

                myButtonDiag.Selected = false;

                myTabControlGeneral.SelectTab("Honeywell");
            }
            catch (Exception ex)
            {
                myButtonHonywell.Enabled = false;
                myButtonHonywell.Text = "";
                MessageBox.Show("Loading error, detail:" + ex.Message);
                _logger.Error(string.Format("Class: {0}; Method: {1}; Error: {2}, Detail: {3}", GetType().Name, MethodBase.GetCurrentMethod().Name, ex, ex.Message));
            }
        }

        /// <summary>
        /// 调用HDR接口获取DR地址
        /// </summary>
        private void insertvsrInfo()
        {
            try
            {
                // The flag is cleared first, so any exception below leaves it false. It becomes
                // true only after GetDRUrl returns.
                bol_HDRFlag = false;
                DRConnector instanceLink = new DRConnector();

                // AppSettings returns null for a missing key, so ToString throws and the catch
                // leaves the flag false.
                string HdrTokenEndpoint = System.Configuration.ConfigurationManager.AppSettings["HdrTokenEndpoint"].ToString();
                string HdrClientId = System.Configuration.ConfigurationManager.AppSettings["HdrClientId"].ToString();
                string HdrGALBERAKey = System.Configuration.ConfigurationManager.AppSettings["HdrGALBERAKey"].ToString();
                string HdrDRBaseUrl = System.Configuration.ConfigurationManager.AppSettings["HdrDRBaseUrl"].ToString();
                string HdrDRApiBaseUrl = System.Configuration.ConfigurationManager.AppSettings["HdrDRApiBaseUrl"].ToString();

                string vin = VDSCenter.Vehicle.VIN;

                string userName = "druser";


                string lang = "";

                string vehicleBrand = "";

                string funcName = "";

                string ecu_hd_version = "";

                string ecu_sw_version = "";

                string odoValue = "";

                string engineer_id = "default";

                List<string> Dtcs = new List<string>();

                // This loop does not check for null, so a missing DTC array ends in the catch.
                DTCInfo[] DtcInfoArray = VDSCenter.Vehicle.OperationFamily.ActionEcu.DtcInfoArray;

                for (int i = 0; i < DtcInfoArray.Length; i++)
                {
                    if (DtcInfoArray[i].vecArrayDTCStatus[0].code.ToUpper() != "HISTORY")
                    {
                        string key = "P" + DtcInfoArray[i].dtcCode.raw;
                        // Each active "P"-prefixed code is translated through GetDTCNum before it
                        // is sent. A failed lookup adds null to the list.
                        string dtcNumber = GetDTCNum(key);

                        Dtcs.Add(dtcNumber);
                    }
                }

                // HDRUrl is static, so GetHDRUrl returns the last value stored here by any
                // instance.
                HDRUrl = instanceLink.GetDRUrl(HdrTokenEndpoint, HdrClientId, HdrGALBERAKey, userName, HdrDRBaseUrl, HdrDRApiBaseUrl, vin, lang, vehicleBrand, funcName, ecu_hd_version, ecu_sw_version, odoValue, engineer_id, Dtcs, "");
                bol_HDRFlag = true;
            }
            catch
            {
                bol_HDRFlag = false;
            }
        }

        /// <summary>
        /// Sends body as UTF-8 JSON by POST and returns the response text. ContentLength counts
        /// bytes, not characters, so "é" counts as 2. Errors from GetResponse, including
        /// non-success status codes, reach the caller as exceptions.
        /// </summary>
        public static string HttpPostData(string subPath, string body, string contentType = "application/JSON")
        {
            byte[] dataBytes = Encoding.UTF8.GetBytes(body);
            HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(new Uri(subPath));
            webRequest.Method = "POST";
            webRequest.ContentType = "application/json;charset=UTF-8";
            webRequest.Headers.Add("Content-Encoding", "UTF-8");
            webRequest.ContentLength = dataBytes.Length;
            webRequest.MediaType = "application/json";
            webRequest.Accept = "application/json";

            // SecurityProtocol is a process-wide static, so this setting also applies to every
            // later request in the process.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.SystemDefault;
            // The request body has to be written and the stream closed before GetResponse is
            // called.
            Stream stram = webRequest.GetRequestStream();

            stram.Write(dataBytes, 0, dataBytes.Length);
            stram.Close();

            HttpWebResponse httpWebResponse = (HttpWebResponse)webRequest.GetResponse();
            StreamReader streamReader = new StreamReader(httpWebResponse.GetResponseStream(), Encoding.GetEncoding("utf-8"));
            string responseContent = streamReader.ReadToEnd();
            webRequest.Abort();
            httpWebResponse.Close();
            return responseContent;
        }
        public static string GetJson(object obj)
        {
            // Produces unindented JSON using the shared jsonSerializerSettings.
            return JsonConvert.SerializeObject(obj, Newtonsoft.Json.Formatting.None, jsonSerializerSettings);
        }
        public static string GetHDRUrl()
        {
            // Holds a value only after insertvsrInfo has run. Check bol_HDRFlag to see whether the
            // last attempt succeeded.
            return HDRUrl;
        }
        public string GetDTCNum(string DTC)
        {
            try
            {
                // Returns the value whose key equals the given "P" code. If the lookup throws,
                // null is returned instead.
                var result = DTCList.Where(d => d.Key == DTC).FirstOrDefault();

                return result.Value;
            }
            catch
            {
                return null;
            }
        }
        #endregion
        #endregion

        public EventHandler MyButton_MouseEnter { get; set; }


        /// <summary>
        /// Returns true only when the active account is valid and a matching user entry is marked
        /// "Y" in any case. Matching is by substring: the account name must contain the entry's
        /// VDSuser, so "abc_site1" matches "abc". Any exception, such as a missing vdsusers.xml,
        /// returns false.
        /// </summary>
        public bool CheckVSDUser()
        {
            try
            {
                ActiveAccount CurrentUSER = VDSCenter.RefreshCurrentActiveAccount();

                if (CurrentUSER != null && VDSCenter.CheckCurrentAccountVaild())//进站状态已经确认有效
                {
                    // If a user is already cached, the result depends only on that cached entry.
                    // The XML list is consulted only when no cached VDSuser exists.
                    if (CurVDSUser != null && CurVDSUser.VDSuser != null)
                    {
                        if (CurVDSUser.active.ToUpper() == "Y")
                        {
                            if (CurrentUSER.UserName.Contains(CurVDSUser.VDSuser))
                            {
                                return true;
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else
                        {
                            return false;
                        }

                    }

                    // The list is loaded once, when it is empty. The file is looked up in the
                    // process's current directory, so a changed working directory affects whether
                    // it is found.
                    if (lstVU == null || lstVU.Count == 0)//suppose this is the first time runing VDS application , load it from config file
                    {
                        XmlDocument xd = new XmlDocument();

                        var path = System.Environment.CurrentDirectory;//strat with bin\Debug
                        DirectoryInfo thisFolder = new DirectoryInfo(path);

                        if (thisFolder.Exists)
                        {
                            var files = thisFolder.GetFiles("vdsusers.xml");
                            xd.Load(files[0].FullName);
                            XmlNodeList VDSUsers = xd.SelectNodes("/root/user");
                            for (int i = 0; i < VDSUsers.Count; i++)
                            {

                                XmlNodeList vdsuserinfo = VDSUsers[i].ChildNodes;
                                VDSUsers vu = new VDSUsers();
                                // The number of child nodes decides the layout. 4 gives VDSuser,
                                // user, password and active; 5 adds hdrURL; 6 adds uiType. Any
                                // other count reads only VDSuser and active from the first two
                                // nodes.
                                if (vdsuserinfo.Count == 4)
                                {

                                    vu.VDSuser = vdsuserinfo[0].InnerText;
                                    vu.user = vdsuserinfo[1].InnerText;
                                    vu.password = vdsuserinfo[2].InnerText;
                                    vu.active = vdsuserinfo[3].InnerText;
                                }
                                else if (vdsuserinfo.Count == 5)
                                {
                                    vu.VDSuser = vdsuserinfo[0].InnerText;
                                    vu.user = vdsuserinfo[1].InnerText;
                                    vu.password = vdsuserinfo[2].InnerText;
                                    vu.active = vdsuserinfo[3].InnerText;
                                    vu.hdrURL = vdsuserinfo[4].InnerText;
                                }
                                else if (vdsuserinfo.Count == 6)
                                {
                                    vu.VDSuser = vdsuserinfo[0].InnerText;
                                    vu.user = vdsuserinfo[1].InnerText;
                                    vu.password = vdsuserinfo[2].InnerText;
                                    vu.active = vdsuserinfo[3].InnerText;
                                    vu.hdrURL = vdsuserinfo[4].InnerText;
                                    vu.uiType = vdsuserinfo[5].InnerText;
                                }
                                else
                                {
                                    vu.VDSuser = vdsuserinfo[0].InnerText;
                                    vu.active = vdsuserinfo[1].InnerText;
                                }

                                lstVU.Add(vu);

                            }
                        }

                    }

                    if (lstVU != null && lstVU.Count > 0)
                    {
                        // The first entry in file order whose VDSuser occurs in the account name
                        // wins, and it is cached in CurVDSUser even when it is inactive.
                        var curuser = lstVU.Where(t => CurrentUSER.UserName.Contains(t.VDSuser)).FirstOrDefault();
                        if (curuser != null)
                        {
                            CurVDSUser = curuser;
                            if (!string.IsNullOrEmpty(CurVDSUser.hdrURL))
                            {
                                // hdrURL is stored as HdrType, which the Gardetra flow compares with
                                // "G" to choose between 7-character codes and codes cut at "-".
                                this.HdrType = CurVDSUser.hdrURL;
                            }
                            if (CurVDSUser.active.ToUpper() == "Y")
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }
            return false;
        }

        private void SpeedTestToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Any failure to start the process is shown in the VDS message box instead of
                // being thrown.
                Process.Start("iexplore.exe", "http://www.speedtest.cn");
            }
            catch (Exception ex)
            {
                VDSCore.ShowVDSMessageBox(ex.ToString());
            }
        }

        private void myButtonHonywell_Click(object sender, EventArgs e)
        {
            // Opens the result tab by name without reloading it. It is reachable only while the
            // button is enabled.
            myTabControlGeneral.SelectTab("Honeywell");
        }
    }
}
