/*
 * Drives fault selection and HDR setup for the main form. The fault button either opens a GARDETRA
 * dialog or shows a fault tree, and any selection from either one reveals the HDR button. The tree
 * is built from a web query or from one of two local XML hierarchies. GetVehicleTypeHDR loads both
 * hierarchies and the vehicle-type tables, maps the vehicle to an HDR vehicle type and sets
 * dtcType. GetSymptoms calls it before querying symptoms, so it has to run before the hierarchy
 * path of the fault button, which reads dtcType, dtcNode and dtcNode1. Other methods fill the
 * shared VDS_INFOMATION record, route GARDETRA page buttons back to the Diagnostic tab, trim
 * process memory, and stop the log upload process in escalating stages.
 */
using DevExpress.Utils;
using DevExpress.Utils.Extensions;
using DevExpress.XtraBars;
using DevExpress.XtraLayout;
using Honeywell;
using Honeywell.Classes;
using Honeywell.Common;
using Honeywell.DataContract.FaultConditionModel;
using MyDynamicForm;
using MyDynamicForm.Enums;
using MyDynamicForm.HelperClasses;
using MyDynamicForm.Model;
using Newtonsoft.Json;
using GALBERA.VDS.Bussiness.Active;
using GALBERA.VDS.Diagnose.SessionManager;
using GALBERA.VDS.IO;
using GALBERA.VDS.Web;
using PrisaTia.BindingData;
using PrisaTia.Common;
using PrisaTia.Common.Remote;
using PrisaTia.Entitys;
using PrisaTia.Manager;
using PrisaTia.Service;
using PrisaTia.Views;
using PrisaTia.Views.BaseView;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Diagnostics;
using System.IO.MemoryMappedFiles;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using VDS.Business;
using VDS.Business.Update;
using VDS.Common.Forms;
using VDS.Core;
using VDS.Ctrls;
using VDS.Dico;
using VDS.Forms;
using VDS.Utils;
using TcInfo = VDS.Common.Utils.TcInfo;
using Timer = System.Windows.Forms.Timer;
using XMLHelper = VDS3.Common.XMLHelper;

namespace VDS;

public partial class VDSForm : BaseFormDev
{

    /// <summary>
    /// On the hierarchy path, brand "R" builds the tree from the web query result. Otherwise
    /// dtcType "A" uses dtcNode and "B" uses dtcNode1. Any other dtcType opens no tree, so the HDR
    /// check runs against whatever selectFault already held.
    /// </summary>
    private void vdsButtonFault_Click_Gardetra(object sender, EventArgs e)
    {
        // An empty uiType or "N" takes the GARDETRA dialog path and returns early. Otherwise the older
        // fault-tree path below runs.
        if (string.IsNullOrEmpty(CurVDSUser.uiType) || "N".Equals(CurVDSUser.uiType))
        {
            // The wait form stays up while the dialog, title and page are constructed, and it is
            // closed only on the branch that shows the dialog.
            splashScreenManager1.ShowWaitForm();
            splashScreenManager1.SetWaitFormCaption(VdsString.GetVdsString(5009u));
            splashScreenManager1.SetWaitFormDescription(VdsString.GetVdsString(5002u));
            // The dialog is sized from the primary screen's working area at 45% width and 60%
            // height. For example, a 1920x1040 area gives 864x624.
            int width = Convert.ToInt32(Screen.PrimaryScreen.WorkingArea.Width * 0.45);
            int height = Convert.ToInt32(Screen.PrimaryScreen.WorkingArea.Height * 0.6);
            GardetraBaseTitle gardetraBaseTitle = new GardetraBaseTitle(VdsString.GetVdsString(4913u), width);
            GardetraBaseForm gardetraBaseForm = new GardetraBaseForm(VdsString.GetVdsString(4913u), gardetraBaseTitle, width, height);
            // The page is handed the same splash manager, so the wait form can also be controlled
            // from the page.
            FaultSelectPage faultSelectPage = new FaultSelectPage(gardetraBaseForm, splashScreenManager1);
            // When isInterfaceErr is set, the dialog is skipped entirely, but the row-count check
            // below still runs.
            if (!MainFauliListBindingData.isInterfaceErr)
            {
                gardetraBaseForm.InitUserControl(faultSelectPage);
                splashScreenManager1.CloseWaitForm();
                // ShowDialog blocks until the dialog closes, so the row count below is read after
                // the user has finished with it.
                gardetraBaseForm.ShowDialog();
            }

            // The HDR button appears only once the GARDETRA main fault table holds rows.
            if (MainFauliListBindingData.gardetraMainFaultDataTable.Rows.Count > 0)
            {
                vdsButtonHDR.Visible = true;
            }

            return;
        }

        // The web-built tree uses LoadWebDTCNode, which returns an empty TcInfo on any failure
        // rather than throwing.
        if (BaseConfig.ApplicationConfig.VdsBrand == "R")
        {
            using (FaultTree faultTree = new FaultTree(LoadWebDTCNode()))
            {
                faultTree.StartPosition = FormStartPosition.CenterScreen;
                // selectFault is taken from the tree before the dialog is shown, and the Count
                // check at the end of the method reads that same reference.
                selectFault = faultTree.selectFault;
                MyFlatForm.showTransparentForm(faultTree);
            }
        }
        else if (dtcType.Equals("A"))
        {
            using (FaultTree faultTree2 = new FaultTree(dtcNode))
            {
                faultTree2.StartPosition = FormStartPosition.CenterScreen;
                selectFault = faultTree2.selectFault;
                MyFlatForm.showTransparentForm(faultTree2);
            }
        }
        else if (dtcType.Equals("B"))
        {
            using FaultTree faultTree3 = new FaultTree(dtcNode1);
            faultTree3.StartPosition = FormStartPosition.CenterScreen;
            selectFault = faultTree3.selectFault;
            MyFlatForm.showTransparentForm(faultTree3);
        }

        // HDR visibility is only ever turned on here and never hidden. One selected fault is
        // enough.
        if (selectFault.Count > 0)
        {
            vdsButtonHDR.Visible = true;
        }
    }

    /// <summary>
    /// Builds the request record that GARDETRA pages read through VdsInfoBindingData.vdsInfomation,
    /// from the current vehicle, account and UI language. The Thai SNW address is chosen when the
    /// country matches any of three spellings (Chinese, English or Thai); every other country gets
    /// ChinaSNW. A missing app-settings key makes ToString throw.
    /// </summary>
    private void InitGardetraInfomation()
        {
            VDS_INFOMATION vdsInfo = new VDS_INFOMATION();
            if (VDSCenter.Vehicle.Country.Equals("泰国") || VDSCenter.Vehicle.Country.Equals("Thailand") || VDSCenter.Vehicle.Country.Equals("ประเทศไทย"))
            {
                vdsInfo.snwUrl = ConfigurationManager.AppSettings["TaiSNW"].ToString();
            }
            else
            {
                vdsInfo.snwUrl = ConfigurationManager.AppSettings["ChinaSNW"].ToString();
            }

            // HdrType "G" selects GaitURL, and any other value, including an empty one, selects
            // IndependentURL. A null HdrType throws here.
            if (HdrType.Equals("G"))
            {
                vdsInfo.hdrUrl = ConfigurationManager.AppSettings["GaitURL"].ToString();
            }
            else
            {
                vdsInfo.hdrUrl = ConfigurationManager.AppSettings["IndependentURL"].ToString();
            }

            string vin = VDSCenter.Vehicle.VIN;
            string internalModel = VDSCenter.Vehicle.InternalModel;
            // These reads go through OperationFamily.ActionEcu, so the method needs a vehicle with
            // an operation family and an action ECU already resolved.
            string familyName = VDSCenter.Vehicle.OperationFamily.Name;
            string ecuName = VDSCenter.Vehicle.OperationFamily.ActionEcu.Name;
            string hardwareNumber = VDSCenter.Vehicle.OperationFamily.ActionEcu.HardwareNumber;
            string userName = VDSCenter.CurrentActiveAccount().UserName;
            string sessionId = AutoActiveAccountV1.SeesionID;
            // The fallback session comes from the parent of the startup folder. For example, a
            // startup folder of C:\App\bin gives C:\App\Data\OfflineInfo\OfflineExtendInfo.xml,
            // and the value is read from node root/sessioninfo/Session.
            if (string.IsNullOrEmpty(sessionId))
            {
                sessionId = XMLHelper.GetXmlNodeByXpath(Application.StartupPath.Substring(0, Application.StartupPath.LastIndexOf("\\")) + "\\Data\\OfflineInfo\\OfflineExtendInfo.xml", "root/sessioninfo/Session").InnerText;
            }

            string language = VDSCore.GetLanguage();
            // ZH maps to "ch", EN to "en" and TH to "th"; any other language code keeps the
            // default "ch".
            string languageType = "ch";
            if (language.Equals("ZH"))
            {
                languageType = "ch";
            }
            else if (language.Equals("EN"))
            {
                languageType = "en";
            }
            else if (language.Equals("TH"))
            {
                languageType = "th";
            }

            // TaskNo is always sent empty. The saler name comes from the form field curSalerName
            // as it stands at call time.
            vdsInfo.TaskNo = string.Empty;
            vdsInfo.Vin = vin;
            vdsInfo.Model = internalModel;
            vdsInfo.ECU = familyName;
            vdsInfo.ECU_NAME = ecuName;
            vdsInfo.BM = hardwareNumber;
            vdsInfo.LanguageType = languageType;
            vdsInfo.LogonCredentials = sessionId;
            vdsInfo.salerName = curSalerName;
            vdsInfo.userName = userName;
            VdsInfoBindingData.vdsInfomation = vdsInfo;
        }

        /// <summary>
        /// Same as InitGardetraInfomation, but ECU, ECU_NAME and BM are left unset.
        /// </summary>
        private void InitGardetraInfomationTest()
        {
            VDS_INFOMATION vdsInfo = new VDS_INFOMATION();
            if (VDSCenter.Vehicle.Country.Equals("泰国") || VDSCenter.Vehicle.Country.Equals("Thailand") || VDSCenter.Vehicle.Country.Equals("ประเทศไทย"))
            {
                vdsInfo.snwUrl = ConfigurationManager.AppSettings["TaiSNW"].ToString();
            }
            else
            {
                vdsInfo.snwUrl = ConfigurationManager.AppSettings["ChinaSNW"].ToString();
            }

            if (HdrType.Equals("G"))
            {
                vdsInfo.hdrUrl = ConfigurationManager.AppSettings["GaitURL"].ToString();
            }
            else
            {
                vdsInfo.hdrUrl = ConfigurationManager.AppSettings["IndependentURL"].ToString();
            }

            string vin = VDSCenter.Vehicle.VIN;
            string internalModel = VDSCenter.Vehicle.InternalModel;
            // Unlike the full version, this variant never reads OperationFamily, so it works when
            // no operation family or action ECU is set.
            string userName = VDSCenter.CurrentActiveAccount().UserName;
            string sessionId = AutoActiveAccountV1.SeesionID;
            if (string.IsNullOrEmpty(sessionId))
            {
                sessionId = XMLHelper.GetXmlNodeByXpath(Application.StartupPath.Substring(0, Application.StartupPath.LastIndexOf("\\")) + "\\Data\\OfflineInfo\\OfflineExtendInfo.xml", "root/sessioninfo/Session").InnerText;
            }

            string language = VDSCore.GetLanguage();
            string languageType = "ch";
            if (language.Equals("ZH"))
            {
                languageType = "ch";
            }
            else if (language.Equals("EN"))
            {
                languageType = "en";
            }
            else if (language.Equals("TH"))
            {
                languageType = "th";
            }

            vdsInfo.TaskNo = string.Empty;
            vdsInfo.Vin = vin;
            vdsInfo.Model = internalModel;
            vdsInfo.LanguageType = languageType;
            vdsInfo.LogonCredentials = sessionId;
            vdsInfo.salerName = curSalerName;
            vdsInfo.userName = userName;
            VdsInfoBindingData.vdsInfomation = vdsInfo;
        }

        /// <summary>
        /// Behaves like the hierarchy branch of the GARDETRA handler without the brand "R" web
        /// tree. dtcType must already be set by GetVehicleTypeHDR, or Equals throws on null.
        /// </summary>
        private void vdsButtonFault_Click(object sender, EventArgs e)
        {
            if (dtcType.Equals("A"))
            {
                using (FaultTree faultTree = new FaultTree(dtcNode))
                {
                faultTree.StartPosition = FormStartPosition.CenterScreen;
                    selectFault = faultTree.selectFault;
                    MyFlatForm.showTransparentForm(faultTree);
                }
            }
            else if (dtcType.Equals("B"))
            {
                using FaultTree faultTree2 = new FaultTree(dtcNode1);
            faultTree2.StartPosition = FormStartPosition.CenterScreen;
                selectFault = faultTree2.selectFault;
                MyFlatForm.showTransparentForm(faultTree2);
            }

            if (selectFault.Count > 0)
            {
            vdsButtonHDR.Visible = true;
            }
        }

        /// <summary>
        /// Rebuilds DTCList and clears the selection before refilling. Each symptom is keyed by the
        /// first seven characters of its name, so "P012300 Sensor" is added as "P012300" with its
        /// code, and names shorter than seven characters are skipped.
        /// </summary>
        private void SetDTCAndAvailableFaultList()
        {
            try
            {
                DTCList.Clear();
                selectFault.Clear();
                // GetSymptoms also runs GetVehicleTypeHDR, so this call reloads the DTC
                // hierarchies and may change dtcType.
                List<Symptom> symptoms = GetSymptoms();
                foreach (Symptom item in symptoms)
                {
                    string name = item.Name;
                    string code = item.Code;
                    if (name.Length >= 7)
                    {
                        string key = name.Substring(0, 7);
                        // If two names share their first seven characters and DTCList rejects
                        // duplicate keys, the exception jumps to the catch. DTCList is then left
                        // partly filled and availableFaults keeps its previous value.
                        DTCList.Add(key, code);
                    }
                }

                availableFaults = GetSelectFaults(symptoms);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Queries the diagnostic-resolution service with the refreshed account's user name and the
        /// HDR vehicle type. On any failure it logs the error and returns an empty list, so callers
        /// never see an exception from here.
        /// </summary>
        private List<Symptom> GetSymptoms()
        {
            List<Symptom> list = new List<Symptom>();
            try
            {
                HoneywellModel honeywellmodel = new HoneywellModel();
                string userName = VDSCenter.RefreshCurrentActiveAccount().UserName;
                honeywellmodel.UserName = userName;
                honeywellmodel.VehicleType = GetVehicleTypeHDR();
                list = new global::Honeywell.Services.DRService(new ContextManager(honeywellmodel)).GetSymptoms();
            }
            catch (Exception ex)
            {
                _logger.Error(string.Format("Class: {0}; Method: {1}; Error: {2}, Detail: {3}", GetType().Name, MethodBase.GetCurrentMethod().Name, ex, ex.Message));
            }

            // The result is sorted by name so that callers get a stable alphabetical order.
            return list.OrderBy((Symptom s) => s.Name).ToList();
        }

        /// <summary>
        /// Keeps only symptoms whose upper-cased name starts with "P0000". For example, "p0000-x"
        /// is kept and "P0001" is dropped. Null names are skipped.
        /// </summary>
        private List<Symptom> GetSelectFaults(List<Symptom> symptoms)
        {
            List<Symptom> list = new List<Symptom>();
            foreach (Symptom symptom in symptoms)
            {
                if (symptom.Name != null && symptom.Name.ToUpper().StartsWith("P0000"))
                {
                    list.Add(symptom);
                }
            }

            list = list.OrderBy((Symptom r) => r.Name).ToList();
            return list;
        }

        /// <summary>
        /// Adds code-to-num pairs from DTCList.xml into DTCList without clearing it first. A DTC
        /// element missing either attribute raises an exception that is caught and shown.
        /// </summary>
        private void SetDTCList()
        {
            try
            {
                XmlTextReader reader = new XmlTextReader(VDSCore.VdsExeDirectory + "data\\HdrDtc\\DTCList.xml");
                // Setting XmlResolver to null stops the reader from resolving external DTDs or
                // entities referenced by the file.
                reader.XmlResolver = null;
                XmlDocument xmlDocument = new XmlDocument();
                xmlDocument.Load(reader);
                reader.Close();
                foreach (XmlNode item in xmlDocument.SelectNodes("/DTCList/DTC"))
                {
                    string code = item.Attributes["code"].Value;
                    string dtcNumber = item.Attributes["num"].Value;
                    DTCList.Add(code, dtcNumber);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Chooses the Chinese hierarchy unless the language is EN or TH. lstVU is cleared even if
        /// loading then fails, in which case dtcNode keeps its earlier value. dtcNode is the tree
        /// source for dtcType "A".
        /// </summary>
        private void LoadDTCNode()
        {
            try
            {
                lstVU.Clear();
                string path = "data\\HdrDtc\\dtc-hierachy_ZH.xml";
                if (VDSCore.GetLanguage().Equals("EN"))
                {
                    path = "data\\HdrDtc\\dtc-hierachy_EN.xml";
                }
                else if (VDSCore.GetLanguage().Equals("TH"))
                {
                    path = "data\\HdrDtc\\dtc-hierachy_TH.xml";
                }

                XmlTextReader reader = new XmlTextReader(VDSCore.VdsExeDirectory + path);
                reader.XmlResolver = null;
                XmlDocument xmlDocument = new XmlDocument();
                xmlDocument.Load(reader);
                reader.Close();
                dtcNode = xmlDocument.SelectNodes("/dtc-hierachy/category");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Sends the vehicle, ECU hardware number, session token and user to the "query_input"
        /// service method and deserializes the JSON reply into TcInfo. Any exception, whether
        /// network or parsing, returns the empty TcInfo created first.
        /// </summary>
        private TcInfo LoadWebDTCNode()
        {
            TcInfo result = new TcInfo();
            try
            {
                lstVU.Clear();
                string name = VDSCenter.Vehicle.OperationFamily.Name;
                string hardwareNumber = VDSCenter.Vehicle.OperationFamily.ActionEcu.HardwareNumber;
                string seesionID = AutoActiveAccountV1.SeesionID;
                string userName = VDSCenter.CurrentActiveAccount().UserName;
                // This service uses "cn" for Chinese, while the GARDETRA record uses "ch".
                string language = "cn";
                string internalModel = VDSCenter.Vehicle.InternalModel;
                string familyName = VDSCenter.Vehicle.OperationFamily.Name;
                string ecuHardwareNumber = VDSCenter.Vehicle.OperationFamily.ActionEcu.HardwareNumber;
                string url = "http://www.dtc-service.example/service/";
                string r_p_v_b = "ObserveWithRemove";
                ecuHardwareNumber = hardwareNumber;
                if (VDSCore.GetLanguage().Equals("EN"))
                {
                    language = "en";
                }
                else if (VDSCore.GetLanguage().Equals("TH"))
                {
                    language = "th";
                }

                // Anonymous-type member names become the request parameter names, so language and
                // r_p_v_b are sent under those variable names.
                var requestParmeters = new
                {
                    token = seesionID,
                    userid = userName,
                    language,
                    vehicleType = internalModel,
                    operationFamily = familyName,
                    bmh = ecuHardwareNumber,
                    r_p_v_b
                };
                string response = WebConn.WebGetResponse(url, "query_input", requestParmeters, 0);
                result = JsonConvert.DeserializeObject<TcInfo>(response);
                return result;
            }
            catch (Exception)
            {
                return result;
            }
        }

        /// <summary>
        /// Loads the "_NEW" variant of the language hierarchy into dtcNode1, the source used when
        /// dtcType is "B". Failure leaves dtcNode1 unchanged after lstVU has already been cleared.
        /// </summary>
        private void LoadDTCNode1()
        {
            try
            {
                lstVU.Clear();
                string path = "data\\HdrDtc\\dtc-hierachy_ZH_NEW.xml";
                if (VDSCore.GetLanguage().Equals("EN"))
                {
                    path = "data\\HdrDtc\\dtc-hierachy_EN_NEW.xml";
                }
                else if (VDSCore.GetLanguage().Equals("TH"))
                {
                    path = "data\\HdrDtc\\dtc-hierachy_TH_NEW.xml";
                }

                XmlTextReader reader = new XmlTextReader(VDSCore.VdsExeDirectory + path);
                reader.XmlResolver = null;
                XmlDocument xmlDocument = new XmlDocument();
                xmlDocument.Load(reader);
                reader.Close();
                dtcNode1 = xmlDocument.SelectNodes("/dtc-hierachy/category");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Fills vehicleType2HDR, which GetVehicleTypeHDR scans. A VehicleType node without a
        /// vehicleTypeHDR attribute makes the loop throw into the catch, after vehicleType2HDR has
        /// already been assigned.
        /// </summary>
        private void LoadVehicleType2HDR()
        {
            try
            {
                XmlTextReader reader = new XmlTextReader(VDSCore.VdsExeDirectory + "data\\HdrDtc\\VehicleType2HDR.xml");
                reader.XmlResolver = null;
                XmlDocument xmlDocument = new XmlDocument();
                xmlDocument.Load(reader);
                reader.Close();
                vehicleType2HDR = xmlDocument.SelectNodes("/VehicleTypeList/VehicleType");
                foreach (XmlNode item in vehicleType2HDR)
                {
                    _ = item.Attributes["vehicleTypeHDR"].Value;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Model "AS28" maps to itself without reading the file. Otherwise the first node whose
        /// modelName and engineCode equal the arguments exactly (case-sensitive) supplies
        /// vehicleTypeHDR. No match returns "", and any error shows a message and also returns "".
        /// </summary>
        private string LoadVehicleType2HDRMI(string model, string engine)
        {
            try
            {
                string result = "";
                if (model.Equals("AS28"))
                {
                    result = "AS28";
                    return result;
                }

                XmlTextReader reader = new XmlTextReader(VDSCore.VdsExeDirectory + "data\\HdrDtc\\VehicleTypeMI_HDR.xml");
                reader.XmlResolver = null;
                XmlDocument xmlDocument = new XmlDocument();
                xmlDocument.Load(reader);
                reader.Close();
                vehicleType2HDRMI = xmlDocument.SelectNodes("/VehicleTypeList/VehicleType");
                foreach (XmlNode item in vehicleType2HDRMI)
                {
                    string modelName = item.Attributes["modelName"].Value;
                    string engineCode = item.Attributes["engineCode"].Value;
                    if (model.Equals(modelName) && engine.Equals(engineCode))
                    {
                        result = item.Attributes["vehicleTypeHDR"].Value;
                        break;
                    }
                }

                return result;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return "";
            }
        }

        /// <summary>
        /// Reloads both hierarchies and the type table on every call, then returns the HDR vehicle
        /// type, or "" when nothing matches. Matching by ucCode only runs when FeatureCodeTotal,
        /// its modelYear and the vehicle features are all present.
        /// </summary>
        internal string GetVehicleTypeHDR()
        {
            string result = "";
            LoadDTCNode();
            LoadDTCNode1();
            LoadVehicleType2HDR();
            try
            {
                if (VDSCenter.VDSForm.FeatureCodeTotal != null && VDSCenter.VDSForm.FeatureCodeTotal.modelYear != null && VDSCore.vehicleFeatures != null)
                {
                    foreach (XmlNode item in vehicleType2HDR)
                    {
                        // ucCode is comma-separated. A five-character first part is a
                        // product-plus-year key that needs a second feature code. Any other first
                        // part is itself a feature code.
                        string[] ucCodes = item.Attributes["ucCode"].Value.Split(',');
                        // The key is the product followed by the last two digits of a four-digit
                        // model year. For example, product "ABC" with modelYear "2021" gives
                        // "ABC21". A model year shorter than four characters throws, which the
                        // empty catch swallows, skipping the fallback and returning "".
                        string productYear = VDSCenter.VDSForm.FeatureCodeTotal.product + VDSCenter.VDSForm.FeatureCodeTotal.modelYear.Substring(2, 2);
                        // A five-character node either matches fully and wins, or is skipped via
                        // continue. Its first part is never tried as a plain feature code.
                        if (ucCodes[0].Length == 5)
                        {
                            if (!productYear.Equals(ucCodes[0]) || !RoutineFactory.ContainFeature(VDSCore.vehicleFeatures, ucCodes[1]))
                            {
                                continue;
                            }

                            result = item.Attributes["vehicleTypeHDR"].Value;
                            // dtcType changes only on a ucCode match. The fallback below leaves it
                            // as it was.
                            dtcType = item.Attributes["symptomList"].Value;
                            break;
                        }

                        if (RoutineFactory.ContainFeature(VDSCore.vehicleFeatures, ucCodes[0]))
                        {
                            result = item.Attributes["vehicleTypeHDR"].Value;
                            dtcType = item.Attributes["symptomList"].Value;
                            break;
                        }
                    }
                }

                // The fallback uses the vehicle's ActualModel and Engine against the model/engine
                // table. It is skipped when no engine is known.
                if (VDSCenter.Vehicle.Engine != null && string.IsNullOrEmpty(result))
                {
                    string internalModel = VDSCenter.Vehicle.ActualModel;
                    string engine = VDSCenter.Vehicle.Engine;
                    result = LoadVehicleType2HDRMI(internalModel, engine);
                }
            }
            catch (Exception)
            {
            }

            return result;
        }

        /// <summary>
        /// Hooks the return and close buttons found directly inside the LayoutControls of the
        /// GARDETRA page, matching them by control name. Handlers are added with +=, so each extra
        /// call attaches another copy and the actions then repeat per click.
        /// </summary>
        private void ReturnDiagnosticPage_Gardetra()
        {
            foreach (Control control in HoneywellPage2.Controls)
            {
                if (!(control is LayoutControl))
                {
                    continue;
                }

                foreach (Control childControl in control.Controls)
                {
                    if (childControl is DevExpress.XtraEditors.SimpleButton && childControl.Name.Equals("simpleButton1"))
                    {
                        childControl.Click += Ctl_Click;
                    }

                    if (childControl is DevExpress.XtraEditors.SimpleButton && childControl.Name.Equals("simpleButtonClose"))
                    {
                        childControl.Click += Ctl1_Click;
                    }
                }
            }

        // Both buttons of the close-message form run Ctl1_Click, so closeMessageForm must exist
        // before this runs.
        GardetraMainPageBindingData.closeMessageForm.simpleButton11.Click += Ctl1_Click;
        GardetraMainPageBindingData.closeMessageForm.simpleButton2.Click += Ctl1_Click;
        }

        /// <summary>
        /// Notifies the action logic with an empty argument. It then moves to the vehicle scan tab
        /// only when the interface reported no error. The message form is closed, the fault button
        /// is disabled and the Diagnostic tab is selected in every case.
        /// </summary>
        private void Ctl_Click(object sender, EventArgs e)
        {
            CommonFactory.actionLogicMgr.VDS_ZNGB_O1("");
            if (!MainFauliListBindingData.isInterfaceErr)
            {
                myButtonHonywell.Enabled = false;
                myButtonDTC.Selected = false;
                myButtonDiag.Selected = true;
                myButtonVehicleScan.Selected = true;
            myTabControlGeneral.SelectTab("Diagnostic");
            myTabControlDiag.SelectTab("vehScan");
            }

        GardetraMainPageBindingData.closeMessageForm.Close();
            myButtonHonywell.Enabled = false;
            myButtonDiag.Selected = true;
        myTabControlGeneral.SelectTab("Diagnostic");
        }

        /// <summary>
        /// Same as Ctl_Click up to closing the message form. When isInterfaceErr is set, it only
        /// closes that form and leaves the current tab and buttons as they are.
        /// </summary>
        private void Ctl1_Click(object sender, EventArgs e)
        {
            CommonFactory.actionLogicMgr.VDS_ZNGB_O1("");
            if (!MainFauliListBindingData.isInterfaceErr)
            {
                myButtonHonywell.Enabled = false;
                myButtonDTC.Selected = false;
                myButtonDiag.Selected = true;
                myButtonVehicleScan.Selected = true;
            myTabControlGeneral.SelectTab("Diagnostic");
            myTabControlDiag.SelectTab("vehScan");
            }

        GardetraMainPageBindingData.closeMessageForm.Close();
        }

        /// <summary>
        /// 获取MPU配置中的MPUVehicleList标签下的Vehicle name的字典
        /// </summary>
        public Dictionary<string, string> LoadMPUConfig()
        {
            // The vehicle name serves as both key and value. Missing or empty vehicleName
            // attributes are skipped, a repeated name makes Dictionary.Add throw, and a file
            // without MPUVehicleList throws a NullReferenceException. All of these reach the
            // caller through the rethrow.
            try
            {
                string configPath = VDSCore.VdsExeDirectory + "Pages\\MPU\\MPUConfig.xml";
                Dictionary<string, string> result = new Dictionary<string, string>();
                XmlDocument xmlDocument = new XmlDocument();
                xmlDocument.Load(configPath);
                XmlNode xmlNode = xmlDocument.DocumentElement.SelectSingleNode("MPUVehicleList");
                foreach (XmlNode item in xmlNode.SelectNodes("Vehicle"))
                {
                    string vehicleName = string.Empty;
                    if (item.Attributes["vehicleName"] != null)
                    {
                        vehicleName = item.Attributes["vehicleName"].Value.ToString();
                    }

                    if (!string.IsNullOrEmpty(vehicleName))
                    {
                        result.Add(vehicleName, vehicleName);
                    }
                }

                return result;
            }
            catch (Exception)
            {
                throw;
            }
        }

        private void SetARP()
        {
            try
            {
                string startupPath = Application.StartupPath;
                Process process = new Process();
                process.StartInfo.WorkingDirectory = startupPath;
                process.StartInfo.FileName = "setip.bat";
                process.StartInfo.Arguments = string.Format("10");
                process.StartInfo.CreateNoWindow = true;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Elapsed handler for a System.Timers timer, so it runs on a thread-pool thread rather
        /// than the UI thread.
        /// </summary>
        private static void TimedEvent(object source, System.Timers.ElapsedEventArgs e)
        {
            ClearMemory();
        }

        /// <summary>
        /// Forces a full collection and waits for pending finalizers. On NT platforms it then
        /// passes -1 for both sizes to SetProcessWorkingSetSize, which asks Windows to trim the
        /// process working set as far as it can.
        /// </summary>
        public static void ClearMemory()
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                SetProcessWorkingSetSize(Process.GetCurrentProcess().Handle, -1, -1);
            }
        }

        /// <summary>
        /// Stops the upload process in three escalating stages and returns true as soon as no
        /// process with that name remains. Stage one makes up to three attempts to write a signal
        /// byte into the shared map, waiting 500 ms after each. Stage two makes up to three rounds
        /// of CloseMainWindow with 100 ms waits. Stage three makes a single round of Kill.
        /// Excluding mutex waits, the worst case sleeps 1.5 s + 0.3 s + 0.5 s. The running check
        /// uses the literal name, while close and kill target AFSLOGUOLOAD_PROCESSNAME.
        /// </summary>
        private bool StopVDSLogUoload()
        {
            if (!IsVDSLogUoload("vds-log-upload"))
            {
                return true;
            }

            int attempts = 0;
            while (IsVDSLogUoload("vds-log-upload") && attempts < 3)
            {
                try
                {
                    using MemoryMappedFile memoryMappedFile = MemoryMappedFile.CreateFromFile(System.IO.Path.Combine(System.IO.Path.GetTempPath(), MMF_NAME), System.IO.FileMode.Open, null, 0);
                    // If the map does not exist, the exception is only logged and the
                    // loop retries. Note that mutex.WaitOne() does not time out.
                    Mutex mutex = new Mutex(false, MUTEX_NAME);
                    mutex.WaitOne();
                    using (MemoryMappedViewAccessor memoryMappedViewAccessor = memoryMappedFile.CreateViewAccessor(0L, 1L))
                    {
                        // byte.MaxValue goes into the first and only byte of the view, which is
                        // the signal this stage relies on.
                        byte value = byte.MaxValue;
                        memoryMappedViewAccessor.Write(0L, ref value);
                    }

                    mutex.ReleaseMutex();
                    mutex.Dispose();
                }
                catch (Exception ex)
                {
                    _logger.Log(NLog.LogLevel.Error, ex.StackTrace);
                }

                if (IsVDSLogUoload("vds-log-upload"))
                {
                    Thread.Sleep(500);
                }

                attempts++;
            }

            if (!IsVDSLogUoload("vds-log-upload"))
            {
                return true;
            }

            attempts = 0;
            while (IsVDSLogUoload("vds-log-upload") && attempts < 3)
            {
                try
                {
                    Process[] processesByName = Process.GetProcessesByName(AFSLOGUOLOAD_PROCESSNAME);
                    foreach (Process process in processesByName)
                    {
                        // CloseMainWindow only posts a close request to the main window. Close
                        // then frees this Process object's handle and does not end the other
                        // process.
                        process.CloseMainWindow();
                        process.Close();
                    }
                }
                catch (Exception ex)
                {
                    _logger.Log(NLog.LogLevel.Error, ex.StackTrace);
                }

                if (IsVDSLogUoload("vds-log-upload"))
                {
                    Thread.Sleep(100);
                }

                attempts++;
            }

            attempts = 0;
            // attempts was just reset to zero, so this is a single pass rather than a loop.
            if (IsVDSLogUoload("vds-log-upload") && attempts < 10)
            {
                try
                {
                    Process[] processesByName = Process.GetProcessesByName(AFSLOGUOLOAD_PROCESSNAME);
                    foreach (Process process in processesByName)
                    {
                        // Kill ends each matching process at once, with no chance for it to clean
                        // up.
                        process.Kill();
                    }

                    if (IsVDSLogUoload("vds-log-upload"))
                    {
                        Thread.Sleep(500);
                    }
                }
                catch (Exception ex)
                {
                    _logger.Log(NLog.LogLevel.Error, ex.StackTrace);
                }
            }

            if (IsVDSLogUoload("vds-log-upload"))
            {
                _logger.Log(NLog.LogLevel.Error, "vds-log-upload not start Running Process Tips");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns true when at least one running process has this name, given without the ".exe"
        /// extension.
        /// </summary>
        public static bool IsVDSLogUoload(string processName)
        {
            Process[] processesByName = Process.GetProcessesByName(processName);
            if (processesByName == null || processesByName.Count() == 0)
            {
                return false;
            }

            return true;
        }
    }
