/*
 * Finds the flash files for an ECU in the assembly table and runs two reprogramming flows: a
 * forced flash of the selected ECU, and a paired MBB/CSM flash. Each lookup walks
 * VDSCenter.AssemblyColl, splits every key on '#' into family code, hardware number and feature
 * key, keeps only "A0" range entries, and sorts the first one's files into software, data and
 * network lists. PrepareForceFlash resets the strong log, reads FK and VIN, then
 * Flow1ForForceFlash joins the files with "@#$" into m_strFilePaths. FlowMBBCSM looks up MBB and
 * then CSM through the shared m_str fields, copying each result into its own fields.
 * DoRefreshECUMBBCSM then flashes MBB before CSM and resets the RTC.
 */
using VDS.BLL;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using VDS.Ctrls.VirutalKeyboard;
using System.Text;
using System.Windows.Forms;
using VDS.Common;
using VDS.Units;
using VDS.Utils;
using VDS.Device;
using VDS.Forms;
using VDS.Uds.Dcm;
using VDS.Common.Forms;
using VDS.Dico;
using VDS.BLL.Data;
using VDS.BLL.DCM.Request;
using VDS.Common.Tools;
using VDS.Uds.Dcm.Request;
using System.Xml;
using System.Threading;
using System.Xml.Linq;
using LibUsbDotNet;
using VDS.LogComponent;
using VDS.Uds;
using Honeywell;
using MWStub;
using ECUInfo = VDS.LogComponent.ECUInfo;

namespace VDS.Pages.Reprogramming
{
    /// <summary>
    /// 编程
    /// </summary>
    public partial class ReprogrammingPage : BaseUserControl
    {
        #region Methods

        /// <summary>
        /// Looks up flash file numbers for the selected ECU by hardware number and feature key,
        /// returning them through the out parameters; the file lists it builds stay local, so only
        /// the three numbers and a true/false result leave the method. It returns false when FK or
        /// VIN is empty, when the hardware read is cancelled, when no A0 entry matches, or when any
        /// exception is thrown.
        /// </summary>
        private bool GetProgramFileFromELCForForceFlash(out string softwareVersionNumbe, out string calibrationNumber, out string assemblyNumber)
        {
            // The out values are cleared first so every return path, including the exception path,
            // leaves them defined.
            softwareVersionNumbe = "";
            calibrationNumber = "";
            assemblyNumber = "";
            List<string> lstSoftware = new List<string>();
            List<string> lstNetwork = new List<string>();
            List<string> lstData = new List<string>();

            int result = 0;
            bool getResult = false;

            try
            {
                // Pre-seeded with empty values so the strong log always gets all four keys, even
                // when a later step leaves some unset.
                Dictionary<string, string> log_dic = new Dictionary<string, string>();
                log_dic.Add("VIN", "");
                log_dic.Add("FeatureKey", "");
                log_dic.Add("HardwareNumber", "");
                log_dic.Add("AssemblyNumber", "");

                // Blocks until m_hEvent is signalled, but only on the first call; m_bWaited makes
                // later calls skip the wait. m_strFK and m_strVIN are read only after this.
                if (!m_bWaited)
                {
                    WaitHandle.WaitAll(new WaitHandle[] { m_hEvent });
                    m_bWaited = true;
                }
                string fk = m_strFK;
                string vin = m_strVIN;
                // An empty FK or VIN ends the lookup early: the program/code UI is re-enabled,
                // isCancel is cleared, and no log data is written.
                if (fk.CompareTo("") == 0 || vin.CompareTo("") == 0)
                {
                    TabLogicJumpHelper.UILogicOfProgramAndCode(true);
                    isCancel = false;
                    return false;
                }
                string root_path = AppDomain.CurrentDomain.BaseDirectory.ToString();

                ECU ecu = GetCurrentECU();
               
                StringBuilder strHardware = new StringBuilder();
                StringBuilder strNetwork = new StringBuilder();

                // Unless manual entry is on, GetHardwareNumber fills both builders and its boolean
                // result lands in isCancel. A false result re-enables the UI and aborts. With
                // manual entry, only the ECU's stored hardware number is used and the network
                // number stays empty.
                if (!ManualInputHardWare)
                {
                    isCancel = GetHardwareNumber(ecu.Family.Name, ecu.Name, strHardware, strNetwork, out result);
                    if (!isCancel)
                    {
                        TabLogicJumpHelper.UILogicOfProgramAndCode(true);
                        return false;
                    }
                }
                else
                {
                    strHardware.Append(ecu.HardwareNumber);
                }
                // The first assignment is overwritten at once, so hardware_num is the text in
                // strHardware, read from the ECU or copied from ecu.HardwareNumber.
                string hardware_num = ecu.HardwareNumber;
                hardware_num = strHardware.ToString();
                m_strHardwareNumber = strHardware.ToString();
                m_strNetworkNumber = strNetwork.ToString();

                // Each loop removes and re-adds a key, then breaks at once. Changing a Dictionary
                // invalidates its enumerator, so continuing the loop after Remove/Add would throw
                // on the next step.
                foreach (string key in log_dic.Keys)
                {
                    if (key == "VIN")
                    {
                        log_dic.Remove("VIN");
                        log_dic.Add("VIN", m_strVIN);
                        break;
                    }
                }

                foreach (string key in log_dic.Keys)
                {
                    if (key == "FeatureKey")
                    {
                        log_dic.Remove("FeatureKey");
                        log_dic.Add("FeatureKey", m_strFK);
                        break;
                    }
                }

                // The logged hardware number is the ECU's stored HardwareNumber, while matching
                // below uses hardware_num.
                foreach (string key in log_dic.Keys)
                {
                    if (key == "HardwareNumber")
                    {
                        log_dic.Remove("HardwareNumber");
                        log_dic.Add("HardwareNumber", ecu.HardwareNumber);
                        break;
                    }
                }

                // Each key holds three '#'-separated parts, and each value is an ECUAssembly.
                Hashtable tab = VDSCenter.AssemblyColl;

                ECUAssembly __assembly = null;

                //2.20200325范围选择
                List<ECUAssembly> RangeECUAssemblies = new List<ECUAssembly>();

                // The first file in the model's Dataset folder whose name contains "_FCF." is
                // used. If none matches, FCFFileName stays empty.
                string curVehicleModel = VDSCenter.Vehicle.DisplayModel;
                DirectoryInfo FCFPath = new DirectoryInfo(System.IO.Path.Combine(root_path, "../VDSCommon/Dataset/" + curVehicleModel));
                string FCFFileName = "";
                foreach (var item in FCFPath.GetFiles())
                {
                    if (item.Name.Contains("_FCF."))
                    {
                        FCFFileName = item.FullName;
                        break;
                    }
                }
                // Loading an empty path fails, and a missing Dataset folder makes GetFiles fail.
                // The catch at the end turns either into a false result.
                XmlDocument doc = new XmlDocument();
                doc.Load(FCFFileName);

                string internalModel = "";
                if (VDSCenter.Vehicle.InternalModel != null)
                {
                    internalModel = VDSCenter.Vehicle.InternalModel;
                }
                // familyName ends up as the ECU name. The family code compared against the table
                // is whatever UseNewMethodOrNot returns for family name, internal model and ECU
                // name.
                string familyName = ecu.Family.Name;
                familyName = ecu.Name;
                string family = UseNewMethodOrNot(ecu.Family.Name, internalModel, familyName);

                // These flags record how far matching got. They are used only in the failure log
                // line.
                bool HaveThatECU = false;
                bool MatchHardwareNumber = false;
                bool MatchFKInE65 = false;

                foreach (DictionaryEntry entry in tab)
                {
                    // For a key "C1#H1#F1", codenum is "C1", hardwarenum is "H1" and fk_in_e65 is
                    // "F1". A key with fewer than three parts throws IndexOutOfRangeException,
                    // which the outer catch turns into false.
                    string[] keys = entry.Key.ToString().Split("#".ToCharArray());

                    string codenum = keys[0];
                    string hardwarenum = keys[1];
                    string fk_in_e65 = keys[2];

                    if (family == codenum)
                    {
                        HaveThatECU = true;

                        if (hardwarenum == hardware_num)
                        {
                            // MatchFKInE65 is assigned inside the condition below, so it keeps the
                            // result of the last FK test reached, not whether any test passed.
                            MatchHardwareNumber = true;

                            // 检测FK是否匹配
                            if ((MatchFKInE65 = matchTheFeature_And(doc, fk_in_e65, fk)))
                            {
                                // __assembly ends up as the last FK-matched entry in any range.
                                // Only A0 entries are collected for use.
                                __assembly = (ECUAssembly)entry.Value;

                                //2.20200325范围选择
                                if (__assembly.Range.ToString().Equals("A0"))
                                {
                                    RangeECUAssemblies.Add(__assembly);
                                }

                            }
                        }
                    }
                }

                // Success needs at least one A0 entry. __assembly is non-null whenever that list
                // has entries.
                if (__assembly != null && RangeECUAssemblies.Count > 0)
                {
                    DirectoryInfo overallDir = new DirectoryInfo(System.IO.Path.Combine(root_path, "../VDSCommon/ELC/bin/"));

                    // Only the first collected A0 assembly is used. Hashtable enumeration order is
                    // unspecified, so with several A0 matches, which one comes first depends on
                    // the table's internal order.
                    List<ECUAssembly> useAssemblies = new List<ECUAssembly>();
                    //取R01 A0范围数据集第一个
                    useAssemblies.Add(RangeECUAssemblies[0]); 

                    foreach (var assembly in useAssemblies)
                    {
                        softwareVersionNumbe = assembly.SoftwareNumber;
                        calibrationNumber = assembly.CalibrerNumber;
                        assemblyNumber = assembly.AssemblyNumber;


                        // Normalises the assembly number to ten characters: "12345678" becomes
                        // "1234567801", a ten-character value is kept, and any other length
                        // becomes "FFFFFFFFFF".
                        switch (assembly.AssemblyNumber.Length)
                        {
                            case 8:
                                assemblyNumber = assembly.AssemblyNumber + "01";
                                break;
                            case 10:
                                break;
                            default:
                                assemblyNumber = "FFFFFFFFFF";
                                break;
                        }
                        // Null file entries are skipped. A file whose type is none of software,
                        // data or network (case-insensitive) is left out of all three lists.
                        foreach (file __file in assembly.AssemblyFiles)
                        {
                            if (__file != null)
                            {
                                //2.20200325范围选择
                                if (assembly.Range.ToString().Equals("A0"))
                                {
                                    if (__file.fileType.ToString().Equals("software", StringComparison.OrdinalIgnoreCase))
                                    {
                                        // The file name is appended straight to the directory's
                                        // FullName, without Path.Combine.
                                        string filename_t = overallDir.FullName + __file.filename;
                                        lstSoftware.Add(filename_t);
                                    }
                                    else if (__file.fileType.ToString().Equals("data", StringComparison.OrdinalIgnoreCase))
                                    {
                                        string filename_t = overallDir.FullName + __file.filename;
                                        lstData.Add(filename_t);
                                    }
                                    else if (__file.fileType.ToString().Equals("network", StringComparison.OrdinalIgnoreCase))
                                    {
                                        string filename_t = overallDir.FullName + __file.filename;
                                        lstNetwork.Add(filename_t);
                                    }
                                }
                                // The raw, un-normalised assembly number is stored for later
                                // logging, once for every non-null file.
                                log_AssemblyNumber = assembly.AssemblyNumber;
                                foreach (string key in log_dic.Keys)
                                {
                                    if (key == "AssemblyNumber")
                                    {
                                        log_dic.Remove("AssemblyNumber");
                                        log_dic.Add("AssemblyNumber", assembly.AssemblyNumber);
                                        break;
                                    }
                                }
                            }
                        }
                    }

                    // True when at least one file landed in any list. An A0 assembly with no
                    // usable files still fails.
                    getResult = (lstSoftware.Count > 0 || lstNetwork.Count > 0 || lstData.Count > 0);

                }
                else
                {
                    // Logs the three match flags plus the internal model, family and ECU name, so
                    // a failure shows whether the family, hardware number or feature key stopped
                    // the match.
                    string hint_info = string.Format("Get program file failed,reason: DispECUMatch = {0},HardNumMatch = {1},FKMatch = {2}!\n Vehicle: {3},Ecu: {4}|{5}", HaveThatECU, MatchHardwareNumber, MatchFKInE65, internalModel, ecu.Family.Name, ecu.Name);//现场批量需求：编程需增加日志记录.
                    VDSCore.Log.AppendLine();
                    VDSCore.Log.Append(hint_info);
                }
                // Reached on both success and no-match. Early returns and exceptions skip it.
                VDSCore.StrongLogManager.AppendData(log_dic);
            }
            catch (Exception e)
            {
                // Exceptions are only written to the console and the VDS log, and the method
                // returns false.
                Console.WriteLine(e.ToString());
                VDSCore.Log.Append(e.ToString());
            }
            return getResult;
        }

        /// <summary>
        /// Returns 0 once the file paths are built and the info page is shown, and -1 for a missing
        /// ECU, a failed lookup or any exception. The UI is re-enabled only on the exception path.
        /// </summary>
        private int Flow1ForForceFlash()
        {
            try
            {
                ECU ecu = GetCurrentECU();
                
                if (ecu == null)
                {
                    return -1;
                }

                string hardware = ecu.HardwareNumber;


                #region 产品系统的基本信息

                // Records which ECU is being programmed in the strong log before any file work
                // starts.
                ECUInfo _ecu = new ECUInfo(ecu.Name, ecu.Family.Name);
                VDSCore.StrongLogManager.AppendData(_ecu);

                #endregion

                // ELC.T5 is extracted on every call outside force-flash mode. In force-flash mode
                // it is extracted once, because haveExtractT5 is set only then.
                if (isForceFlash == false || haveExtractT5 == false)
                {
                    Extract("ELC.T5");
                    if (isForceFlash)
                        haveExtractT5 = true;
                }

                #region 组合Support程序的路径

                m_strFilePaths = "";
                List<string> lstSoftware = new List<string>();
                List<string> lstNetwork = new List<string>();
                List<string> lstData = new List<string>();

                int result = 0;
                #endregion

                // GetProgramFileFromELC fills the three lists. The result code it outputs is not
                // used here.
                if (GetProgramFileFromELC(lstSoftware, lstNetwork, lstData, out result))
                {
                    List<string> lstTotalPath = new List<string>();
                    lstTotalPath.AddRange(lstSoftware);
                    lstTotalPath.AddRange(lstData);
                    lstTotalPath.AddRange(lstNetwork);
                    StringBuilder strFilePaths = new StringBuilder();
                    // Joins the paths in the order software, data, network, putting "@#$" between
                    // entries but not after the last one: [a.s19, b.bin] gives "a.s19@#$b.bin".
                    for (int i = 0; i < lstTotalPath.Count; i++)
                    {
                        strFilePaths.Append(lstTotalPath[i]);
                        if (i < lstTotalPath.Count - 1)
                        {
                            strFilePaths.Append("@#$");
                        }
                    }


                    // PartNumber takes whatever m_strAssemblyNumber holds after the lookup.
                    PartNumber = m_strAssemblyNumber;


                    m_strFilePaths = strFilePaths.ToString();
                    // START_DO_PROGRAM tells the next PrepareForceFlash call to close this log
                    // session with StopLog(true).
                    GotoPageInfo();
                    StartLog = (int)START_Log_STATE.START_DO_PROGRAM;
                }
                else
                {
                    return -1;

                }

            }
            catch (Exception)
            {
                // Any exception re-enables the program/code UI before reporting -1.
                TabLogicJumpHelper.UILogicOfProgramAndCode(true);
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Entry point for a forced flash of the named family. It selects the family, returns to
        /// the first page, replaces any open strong-log session, reads FK and VIN, and then runs
        /// Flow1ForForceFlash. It returns -1 when no ECU is selected, otherwise the flow's result.
        /// </summary>
        public int PrepareForceFlash(string FamilyName)
        {
            setSelectedIdex(FamilyName);
            ECU ecu = GetCurrentECU();
            if (ecu == null)
            {
                return -1;
            }

            GotoPage1();

            // Closes the previous log session according to how far it got: StopLog(false) after
            // only a button click, StopLog(true) after programming started. Any other state leaves
            // the log untouched.
            if (StartLog == (int)START_Log_STATE.START_CLICK_BTN)
            {
                VDSCore.StrongLogManager.StopLog(false);
            }
            else if (StartLog == (int)START_Log_STATE.START_DO_PROGRAM)
            {
                VDSCore.StrongLogManager.StopLog(true);
            }

            // A new baseline-reprogram log session opens with the search button's text, and the
            // state is reset to START_CLICK_BTN.
            VDSCore.StrongLogManager.StartLog(FunctionType.VDS_BASELINE_REPROGRAM, btnSearch.Text);
            StartLog = (int)START_Log_STATE.START_CLICK_BTN;


            // The UI is switched to its busy state here. The failure paths later switch it back by
            // passing true.
            TabLogicJumpHelper.UILogicOfProgramAndCode(false);

            // FK and VIN have to be read before the flow, since the lookup uses them.
            ReadFKAndVIN();

            return Flow1ForForceFlash();
        }

        /// <summary>
        /// Prepares the paired MBB/CSM flash by looking up MBB files and then CSM files. Each
        /// result goes into per-ECU fields, because both lookups write the same shared m_str
        /// fields. flow1run reports the outcome: 1 for success, -1 for a missing ECU, -2 for a
        /// failed lookup, -3 for an exception. The main form is disabled throughout and re-enabled
        /// in finally.
        /// </summary>
        private void FlowMBBCSM()
        {
            try
            {
                ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, false);
                ThreadSafetyUIHelper.ChangeControlText(labelStartup, VdsString.GetVdsString(879));
                EnableButtons(false);
                ThreadSafetyUIHelper.InvalidControl(myTabControl1);
                ECU ecu = GetCurrentECU();

                // The selected ECU and both the MBB and CSM action ECUs must exist, since both
                // lookups and the later refresh read them.
                if (ecu == null || VDSCenter.Vehicle["MBB"] == null
                    || VDSCenter.Vehicle["MBB"].ActionEcu == null
                    || VDSCenter.Vehicle["CSM"] == null
                    || VDSCenter.Vehicle["CSM"].ActionEcu == null)
                {
                    flow1run = -1;

                    GotoStartup();
                    TabLogicJumpHelper.UILogicOfProgramAndCode(true);
                    return;
                }

                string hardware = ecu.HardwareNumber;


                // Same ELC.T5 extraction rule as in Flow1ForForceFlash.
                if (isForceFlash == false || haveExtractT5 == false)
                {
                    Extract("ELC.T5");
                    if (isForceFlash)
                        haveExtractT5 = true;
                }

                ECUInfo _ecu = new ECUInfo("MBB_11043000", "MBB");
                VDSCore.StrongLogManager.AppendData(_ecu);

                #region 组合Support程序的路径

                m_strFilePaths = "";
                List<string> lstSoftware = new List<string>();
                List<string> lstNetwork = new List<string>();
                List<string> lstData = new List<string>();

                int mbbNeedToMainFrom = 0;

                // The MBB lookup runs first. Its result codes go into fields that the CSM lookup
                // overwrites.
                if (GetProgramFileFromELCMBBCSM(lstSoftware, lstNetwork, lstData, out mbbNeedToMainFrom, "MBB", "MBB_11043000"))
                {
                    List<string> lstTotalPath = new List<string>();
                    lstTotalPath.AddRange(lstSoftware);
                    lstTotalPath.AddRange(lstData);
                    lstTotalPath.AddRange(lstNetwork);
                    StringBuilder strFilePaths = new StringBuilder();
                    for (int i = 0; i < lstTotalPath.Count; i++)
                    {
                        // Any path not ending in .S19, .HEX or .MOT (case-insensitive) becomes
                        // ConfigMBB, and the last such path wins. The separator test uses the
                        // index in the combined list, so [a.hex, cfg.xml] gives "a.hex@#$" with
                        // ConfigMBB set to cfg.xml.
                        if (!lstTotalPath[i].ToUpper().EndsWith(".S19") && !lstTotalPath[i].ToUpper().EndsWith(".HEX") && !lstTotalPath[i].ToUpper().EndsWith(".MOT"))
                        {
                            ConfigMBB = lstTotalPath[i];

                        }
                        else
                        {
                            strFilePaths.Append(lstTotalPath[i]);
                            if (i < lstTotalPath.Count - 1)
                            {
                                strFilePaths.Append("@#$");
                            }
                        }



                    }
                    PartNumber = m_strAssemblyNumber;
                    m_strFilePaths = strFilePaths.ToString();

                    #region MBB CSM临时参数

                    // Copies are taken now because the CSM lookup below reassigns
                    // m_strSoftwareNumber, m_strCalibrerNumber, m_strAssemblyNumber, PartNumber
                    // and m_strFilePaths.
                    SoftwareNumberMBB = m_strSoftwareNumber;
                    CalibrerNumberMBB = m_strCalibrerNumber;
                    AssemblyNumberMBB = m_strAssemblyNumber;
                    PartNumberMBB = PartNumber;
                    FilePathsMBB = m_strFilePaths;
                    #endregion


                }
                else
                {
                    // A failed MBB lookup stops the flow before CSM is tried. The error form shows
                    // the shared fields as this lookup left them.
                    flow1run = -2;
                    CannotFindProgrammeFileMBBCSM();

                    GotoStartup();

                    TabLogicJumpHelper.UILogicOfProgramAndCode(true);

                    return;

                }

                #endregion

                //有顺序要求，需单独处理

                _ecu = new ECUInfo("CSM_11043000", "CSM");
                // The CSM log entry and lookup follow the MBB ones and must stay in this order.
                VDSCore.StrongLogManager.AppendData(_ecu);

                #region 组合Support程序的路径

                m_strFilePaths = "";
                List<string> lstSoftware2 = new List<string>();
                List<string> lstNetwork2 = new List<string>();
                List<string> lstData2 = new List<string>();

                int csmNeedToMainFrom = 0;

                // Same split and join as for MBB, with the non-flash file stored in ConfigCSM.
                if (GetProgramFileFromELCMBBCSM(lstSoftware2, lstNetwork2, lstData2, out csmNeedToMainFrom, "CSM", "CSM_11043000"))
                {
                    List<string> lstTotalPath = new List<string>();
                    lstTotalPath.AddRange(lstSoftware2);
                    lstTotalPath.AddRange(lstData2);
                    lstTotalPath.AddRange(lstNetwork2);
                    StringBuilder strFilePaths = new StringBuilder();
                    for (int i = 0; i < lstTotalPath.Count; i++)
                    {
                        if (!lstTotalPath[i].ToUpper().EndsWith(".S19") && !lstTotalPath[i].ToUpper().EndsWith(".HEX") && !lstTotalPath[i].ToUpper().EndsWith(".MOT"))
                        {
                            ConfigCSM = lstTotalPath[i];
                        }
                        else
                        {
                            strFilePaths.Append(lstTotalPath[i]);
                            if (i < lstTotalPath.Count - 1)
                            {
                                strFilePaths.Append("@#$");
                            }
                        }



                    }
                    PartNumber = m_strAssemblyNumber;
                    m_strFilePaths = strFilePaths.ToString();

                    #region MBB CSM临时参数

                    // These are the CSM values that DoRefreshECUMBBCSM passes when flashing CSM.
                    SoftwareNumberCSM = m_strSoftwareNumber;
                    CalibrerNumberCSM = m_strCalibrerNumber;
                    AssemblyNumberCSM = m_strAssemblyNumber;
                    PartNumberCSM = PartNumber;
                    FilePathsCSM = m_strFilePaths;
                    #endregion


                }
                else
                {
                    flow1run = -2;
                    CannotFindProgrammeFileMBBCSM();
                    GotoStartup();
                    TabLogicJumpHelper.UILogicOfProgramAndCode(true);
                    return;

                }

                #endregion

                // The info page is shown only after both lookups succeed.
                EnableButtonsMBBCSM(true);
                GotoPageInfoMBBCSM();
                ThreadSafetyUIHelper.InvalidControl(myTabControl1);
                StartLog = (int)START_Log_STATE.START_DO_PROGRAM;

                int index = myTableECU.SelectedIndex;
                // flow1run = 1 marks that both file sets are ready.
                flow1run = 1;

                return;

            }
            catch (Exception )
            {
                // The exception path shows the general not-found form rather than the MBB/CSM one.
                flow1run = -3;
                CannotFindProgrammeFile();

                GotoStartup();

                TabLogicJumpHelper.UILogicOfProgramAndCode(true);
                return;

            }
            finally
            {
                // Runs on every exit, including the early returns, so the main form never stays
                // disabled after this flow.
                ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, true);
            }


        }

        /// <summary>
        /// Looks up flash files for one family of the MBB/CSM pair. Matching uses only the family
        /// code, not hardware number or feature key. It fills the caller's lists and writes the
        /// numbers into m_strSoftwareNumber, m_strCalibrerNumber and m_strAssemblyNumber instead of
        /// out parameters.
        /// </summary>
        private bool GetProgramFileFromELCMBBCSM(List<string> lstSoftware, List<string> lstNetwork, List<string> lstData, out int needToMainFrom, string familyName, string ecuName)
        {
            // needToMainFrom is never set to anything else, so callers always get 0.
            needToMainFrom = 0;

            bool getResult = false;

            try
            {
                Dictionary<string, string> log_dic = new Dictionary<string, string>();
                log_dic.Add("VIN", "");
                log_dic.Add("FeatureKey", "");
                log_dic.Add("HardwareNumber", "");
                log_dic.Add("AssemblyNumber", "");

                // The VIN comes from the vehicle, and the FK is cleared, since this flow does not
                // use a feature key.
                string vin = VDSCenter.Vehicle.VIN;
                m_strVIN = vin;
                m_strFK = "";

                // An empty VIN shows message 954, returns to the startup page and fails without
                // writing log data.
                if (vin.CompareTo("") == 0)
                {
                    VDSCore.ShowVDSMessageBox(VdsString.GetVdsString(954));
                    GotoStartup();

                    TabLogicJumpHelper.UILogicOfProgramAndCode(true);
                    isCancel = false;
                    return false;
                }

                string root_path = System.AppDomain.CurrentDomain.BaseDirectory.ToString();

                // Reads the family's action ECU. Its stored hardware number is used as is, and the
                // network number stays empty.
                ECU ecu = VDSCenter.Vehicle[familyName].ActionEcu;
                StringBuilder strHardware = new StringBuilder();
                StringBuilder strNetwork = new StringBuilder();
                strHardware.Append(ecu.HardwareNumber);
                string hardware_num = ecu.HardwareNumber;

                hardware_num = strHardware.ToString();
                m_strHardwareNumber = strHardware.ToString();
                m_strNetworkNumber = strNetwork.ToString();

                foreach (string key in log_dic.Keys)
                {
                    if (key == "VIN")
                    {
                        log_dic.Remove("VIN");
                        log_dic.Add("VIN", m_strVIN);
                        break;
                    }
                }

                foreach (string key in log_dic.Keys)
                {
                    if (key == "FeatureKey")
                    {
                        log_dic.Remove("FeatureKey");
                        log_dic.Add("FeatureKey", m_strFK);
                        break;
                    }
                }

                foreach (string key in log_dic.Keys)
                {
                    if (key == "HardwareNumber")
                    {
                        log_dic.Remove("HardwareNumber");
                        log_dic.Add("HardwareNumber", ecu.HardwareNumber);
                        break;
                    }
                }

                Hashtable tab = VDSCenter.AssemblyColl;

                ECUAssembly __assembly = null;

                //2.20200325范围选择
                List<ECUAssembly> RangeECUAssemblies = new List<ECUAssembly>();

                string internalModel = "";
                if (VDSCenter.Vehicle.InternalModel != null)
                {
                    internalModel = VDSCenter.Vehicle.InternalModel;
                }
                string familyName1 = familyName;

                bool HaveThatECU = false;
                bool MatchHardwareNumber = false;
                bool MatchFKInE65 = false;

                foreach (DictionaryEntry entry in tab)
                {
                    string[] keys = entry.Key.ToString().Split("#".ToCharArray());

                    string codenum = keys[0];
                    string hardwarenum = keys[1];
                    string fk_in_e65 = keys[2];

                    // Only the family code is compared, so MatchHardwareNumber and MatchFKInE65
                    // always stay false in the failure log.
                    if (familyName1 == codenum)
                    {
                        HaveThatECU = true;

                        // __assembly takes every family match, whatever its range. Only A0 matches
                        // are collected.
                        __assembly = (ECUAssembly)entry.Value;

                        //2.20200325范围选择
                        if (__assembly.Range.ToString().Equals("A0"))
                        {
                            RangeECUAssemblies.Add(__assembly);
                        }

                    }
                }

                if (__assembly != null && RangeECUAssemblies.Count > 0)
                {
                    DirectoryInfo overallDir = new DirectoryInfo(Path.Combine(root_path, "../VDSCommon/ELC/bin/"));

                    List<ECUAssembly> useAssemblies = new List<ECUAssembly>();
                    //取R01 A0范围数据集第一个
                    useAssemblies.Add(RangeECUAssemblies[0]);

                    foreach (var assembly in useAssemblies)
                    {
                        // These shared fields are what FlowMBBCSM copies into the MBB or CSM
                        // fields after each call.
                        m_strSoftwareNumber = assembly.SoftwareNumber;
                        m_strCalibrerNumber = assembly.CalibrerNumber;
                        m_strAssemblyNumber = assembly.AssemblyNumber;



                        // Same ten-character normalisation as the force-flash lookup: eight
                        // characters gain "01", ten stay, and any other length becomes
                        // "FFFFFFFFFF".
                        switch (assembly.AssemblyNumber.Length)
                        {
                            case 8:
                                m_strAssemblyNumber = assembly.AssemblyNumber + "01";
                                break;
                            case 10:
                                break;
                            default:
                                m_strAssemblyNumber = "FFFFFFFFFF";
                                break;
                        }

                        foreach (file __file in assembly.AssemblyFiles)
                        {
                            if (__file != null)
                            {
                                //2.20200325范围选择
                                if (assembly.Range.ToString().Equals("A0"))
                                {
                                    if (__file.fileType.ToString().Equals("software", StringComparison.OrdinalIgnoreCase))
                                    {
                                        string filename_t = overallDir.FullName + __file.filename;
                                        lstSoftware.Add(filename_t);
                                    }
                                    else if (__file.fileType.ToString().Equals("data", StringComparison.OrdinalIgnoreCase))
                                    {
                                        string filename_t = overallDir.FullName + __file.filename;
                                        lstData.Add(filename_t);
                                    }
                                    else if (__file.fileType.ToString().Equals("network", StringComparison.OrdinalIgnoreCase))
                                    {
                                        string filename_t = overallDir.FullName + __file.filename;
                                        lstNetwork.Add(filename_t);
                                    }

                                }
                                // Keeps the raw assembly number, which DoRefreshECUMBBCSM later
                                // adds to its log dictionary.
                                log_AssemblyNumber = assembly.AssemblyNumber;
                                foreach (string key in log_dic.Keys)
                                {
                                    if (key == "AssemblyNumber")
                                    {
                                        log_dic.Remove("AssemblyNumber");
                                        log_dic.Add("AssemblyNumber", assembly.AssemblyNumber);
                                        break;
                                    }
                                }
                            }
                        }
                    }

                    // Succeeds only if at least one file was sorted into a list.
                    getResult = (lstSoftware.Count > 0 || lstNetwork.Count > 0 || lstData.Count > 0);

                }
                else
                {
                    // On failure, the family and name come from the action ECU of the requested
                    // family.
                    string hint_info = string.Format("Get program file failed,reason: DispECUMatch = {0},HardNumMatch = {1},FKMatch = {2}!\n Vehicle: {3},Ecu: {4}|{5}", HaveThatECU, MatchHardwareNumber, MatchFKInE65, internalModel, ecu.Family.Name, ecu.Name);//现场批量需求：编程需增加日志记录.
                    VDSCore.Log.AppendLine();
                    VDSCore.Log.Append(hint_info);
                }
                VDSCore.StrongLogManager.AppendData(log_dic);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
                VDSCore.Log.Append(e.ToString());
            }
            return getResult;




        }

        /// <summary>
        /// Fills the vehicle info panel for the paired flash from the per-ECU fields and then
        /// selects the info tab. It must run after FlowMBBCSM has set those fields.
        /// </summary>
        private void GotoPageInfoMBBCSM()
        {
            vehicleInfo1.SetLableInfoMBBCSM();
            ECU ecu = GetCurrentECU();
            vehicleInfo1.ReadOnly = true;
            vehicleInfo1.ShowSoftwareNumber = true;
            vehicleInfo1.VIN = m_strVIN;
            vehicleInfo1.FK = m_strFK;
            // Shows both hardware numbers as "MBB/CSM".
            vehicleInfo1.HardwareNumber = VDSCenter.Vehicle["MBB"].ActionEcu.HardwareNumber + "/" + VDSCenter.Vehicle["CSM"].ActionEcu.HardwareNumber;
            vehicleInfo1.NetworkNumber = m_strNetworkNumber;
            //2.现场反馈需求：编程页面去掉网络号，增加数据号
            if (!string.IsNullOrEmpty(CalibrerNumberCSM))
            {

                // The calibration number shown comes from CSM, while the software number below
                // comes from MBB. An empty value is shown as blank.
                vehicleInfo1.CaliNumber = CalibrerNumberCSM;
            }
            else
            {


                vehicleInfo1.CaliNumber = "";
            }

            if (!string.IsNullOrEmpty(SoftwareNumberMBB))
            {
                vehicleInfo1.SoftwareNumber = SoftwareNumberMBB;
            }
            else
            {

                vehicleInfo1.SoftwareNumber = "";
            }
            ThreadSafetyUIHelper.SelectTabPage(myTabControl1, tabPageInfo);

        }

        /// <summary>
        /// Shows the error form with message 870 and the shared VIN, FK, hardware and network
        /// fields. These hold whatever the last MBB/CSM lookup set.
        /// </summary>
        private void CannotFindProgrammeFileMBBCSM()
        {
            string hardwareNumberMBB = "";
            if (VDSCenter.Vehicle["MBB"] != null && VDSCenter.Vehicle["MBB"].ActionEcu != null && VDSCenter.Vehicle["MBB"].ActionEcu.HardwareNumber != null)
            {
                hardwareNumberMBB = VDSCenter.Vehicle["MBB"].ActionEcu.HardwareNumber;
            }
            hardwareNumberMBB += "/";
            if (VDSCenter.Vehicle["CSM"] != null && VDSCenter.Vehicle["CSM"].ActionEcu != null && VDSCenter.Vehicle["CSM"].ActionEcu.HardwareNumber != null)
            {
                hardwareNumberMBB += VDSCenter.Vehicle["MBB"].ActionEcu.HardwareNumber;

            }
            // The form is disposed as soon as showTransparentForm returns.
            using (FormError form = new FormError(new string[] { VdsString.GetVdsString(870), m_strVIN, m_strFK, m_strHardwareNumber, m_strNetworkNumber }, false, true))
            {

                MyFlatForm.showTransparentForm(form);
            }
        }

        /// <summary>
        /// True only for internal model "IP24" when the current family is MBB with ECU
        /// "MBB_11043000", or CSM with ECU "CSM_11043000".
        /// </summary>
        private bool IsMBBCSMSelected()
        {

            if (VDSCore.VehicleBase.InternalModel == "IP24")
            {
                // & binds tighter than ||, so the test groups as (MBB & name) || (CSM && name).
                // Because & does not short-circuit, GetCurrentECU() is called even when the family
                // is not MBB.
                if (CurrentFamily == "MBB" & GetCurrentECU().Name == "MBB_11043000" || CurrentFamily == "CSM" && GetCurrentECU().Name == "CSM_11043000")
                {
                    return true;
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// Flashes MBB and then CSM with the stored paths, part numbers and config files, then
        /// resets the RTC and finishes the flow. Any failure sends the page to Go27Fmain and
        /// re-enables the program/code UI. Success shows the finish page and the family's tip, if
        /// it has one.
        /// </summary>
        private void DoRefreshECUMBBCSM()
        {
            bool hasError = false;

            ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, false);

            ECU ecu = GetCurrentECU();

            // The refresh info comes from the currently selected ECU's family and is used only for
            // the closing tip.
            ECURefreshInfo __ecuRefreshInfo = ((Family)ecu.Family).ProgrammingInfo.ECURefreshInfo;

            Dictionary<string, string> log_dic = new Dictionary<string, string>();
            log_dic.Add("AssemblyNumber", log_AssemblyNumber);
            ecu = VDSCenter.Vehicle["MBB"].ActionEcu;
            ECUInfo _ecu = new ECUInfo(ecu.Name, ecu.Family.Name);
            VDSCore.StrongLogManager.AppendData(_ecu);
            ecu = VDSCenter.Vehicle["CSM"].ActionEcu;
            _ecu = new ECUInfo(ecu.Name, ecu.Family.Name);
            VDSCore.StrongLogManager.AppendData(_ecu);

            // Both ECUs write to one slice log file, named from the internal model, the VIN and
            // the current time to the second, under OverallDirectory.
            string userTime = VDSCenter.Vehicle.InternalModel + "_" + VDSCenter.Vehicle.VIN + "_" + DateTime.Now.ToString("yyyyMMddHHmmss") + "_Download_Slice.log";
            string file_path = VDSCore.OverallDirectory + string.Format(@"\{0}", userTime);
            ecu = VDSCenter.Vehicle["MBB"].ActionEcu;
            // RefreshMBBCSM's result is treated as an error flag: true means the flash failed.
            hasError = RefreshMBBCSM(ecu, file_path, 0, PartNumberMBB, FilePathsMBB, ConfigMBB);

            // CSM is flashed only if MBB succeeded, using the CSM values saved by FlowMBBCSM.
            if (!hasError)
            {
                ecu = VDSCenter.Vehicle["CSM"].ActionEcu;
                hasError = RefreshMBBCSM(ecu, file_path, 50, PartNumberCSM, FilePathsCSM, ConfigCSM);
            }
            if (!hasError)
            {
                try
                {
                    //1.先重置mbb时间
                    bool resetrtcResult = VDS.BLL.MBBCSMBll.ResetRTC();
                    // The RTC reset runs only after both flashes succeed. A failed reset shows
                    // message 324 and marks the run as failed.
                    if (!resetrtcResult)
                    {
                        hasError = true;
                        using (MyMessageBox2 form = new MyMessageBox2(VdsString.GetVdsString(324)))
                        {
                            MyFlatForm.showTransparentForm(form);
                        }
                    }
                    else
                    {
                        // Shows progress text 326 and then message 332 before the final step runs.
                        ThreadSafetyUIHelper.ChangeControlText(labelProgressInfo, VdsString.GetVdsString(326) + "......");
                        Thread.Sleep(100);
                        using (MyMessageBox2 form = new MyMessageBox2(VdsString.GetVdsString(332)))
                        {
                            MyFlatForm.showTransparentForm(form);
                        }
                        if (VDSCenter.Vehicle != null)
                        {
                            // DoRefreshEndMBBCSM returns true on success, so its result is negated
                            // into the error flag. A lost device connection also re-enables the
                            // program/code UI.
                            hasError = !DoRefreshEndMBBCSM();
                            if (!VDSCore.DeviceStatus)
                            {
                                TabLogicJumpHelper.UILogicOfProgramAndCode(true);
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    // Exceptions from the RTC and end steps are shown in a message box and count
                    // as failure.
                    hasError = true;
                    MessageBox.Show(e.Message);
                }
            }
            // Exit and import are re-enabled before the result is handled, whatever the outcome.
            ThreadSafetyUIHelper.ChangeControlEnable(this.btnExit, true);
            ThreadSafetyUIHelper.ChangeControlEnable(this.btnImport, true);
            Thread.Sleep(100);
            // Failure goes to Go27Fmain. Success goes to the finish page and shows the refresh tip
            // when it is not empty.
            if (hasError)
            {
                Thread.Sleep(100);
                Go27Fmain();

                TabLogicJumpHelper.UILogicOfProgramAndCode(true);


            }
            else
            {
                // GotoFinish runs before the tip is shown, so the message appears over the finish
                // page.
                GotoFinish();
                if (__ecuRefreshInfo.Tip != "")
                {
                    VDSCore.ShowVDSMessageBox(VdsString.GetVdsString(__ecuRefreshInfo.Tip));
                }
            }
            ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, true);
        }

        #endregion
    }
}
