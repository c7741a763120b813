/*
 * Reads an ECU's hardware and network numbers and uses them to find the files to reprogram it
 * with. Flow1 locks the UI and extracts the ELC.T5 package, then calls GetProgramFileFromELC,
 * which calls GetHardwareNumber, which calls Read_HardwareNumber_NetworkNumber inside a middleware
 * ECU transaction. After the read, the hardware number, the vehicle's display ECU name and the
 * feature key are matched against a per-vehicle report file, and failing that against
 * VDSCenter.AssemblyColl. The matched files are sorted into software, data and network path lists.
 * The needToMainFrom out value is passed back up through each level so that a rejected transaction
 * or an unplugged cable sends the page back to startup. Results are shared through fields such as
 * m_strHardwareNumber, m_strAssemblyNumber, m_strFilePaths, m_strStatus and flow1run.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Management;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using VDS.A5;
using VDS.Call;
using VDS.Circumfluence;
using VDS.Common.Forms;
using VDS.Common.Network.Models;
using VDS.Ctrls;
using VDS.Database;
using VDS.Dico;
using VDS.Forms;
using VDS.KeyInput;
using VDS.LogComponent;
using VDS.LogComponent.Client;
using VDS.Models;
using VDS.Pages.ProgrammingDescription;
using VDS.Pages.SwInformation;
using VDS.Units;
using VDS.UserA5TurnTable;
using VDS.Utils;
using ECUInfo = VDS.LogComponent.ECUInfo;

namespace VDS.Pages.Reprogramming
{
    public partial class ReprogrammingPage : BaseUserControl
    {
        /// <summary>
        /// Chooses which Dataset mapping turns the internal model and ECU name into a display ECU
        /// name. The reprogramming mapping is used when the programming item for this ECU family
        /// has a non-empty DispECU attribute; otherwise the general mapping is used. The family is
        /// found through the name attribute of each item's parent node.
        /// </summary>
        private string UseNewMethodOrNot(string ecuFaniliName, string interalModel, string ecuName)
        {
            bool newMethod = false;
            XmlNodeList nodeList = Dataset.XmlItemsForProgramming;
            int matchPosition = 0;
            foreach (XmlNode node in nodeList)
            {
                // The counter is raised before the test, so on a match it counts the matched item
                // as well.
                matchPosition++;
                if (node.ParentNode.Attributes["name"].Value.Equals(ecuFaniliName))
                {
                    break;
                }
            }
            // matchPosition counts items up to and including the match, so the match sits at matchPosition - 1. With
            // no match, matchPosition equals the list length and the last item is tested. A match on the
            // first item, or an empty list, gives index 0.
            int targetIndex = matchPosition - 1 > 0 ? matchPosition - 1 : 0;
            // A missing DispECU attribute and an empty one both leave newMethod false, so both
            // fall back to InternalECUToDispECU.
            if (nodeList[targetIndex].Attributes["DispECU"] != null)
            {
                if (string.IsNullOrEmpty(nodeList[targetIndex].Attributes["DispECU"].Value) == false)
                {
                    newMethod = true;
                }
            }
            string DisplayECU = string.Empty;
            if (newMethod == true)
            {
                DisplayECU = Dataset.InternalECUToDispECUReprogramming(interalModel, ecuName);
            }
            else
            {
                DisplayECU = Dataset.InternalECUToDispECU(interalModel, ecuName);
            }
            return DisplayECU;
        }

        /// <summary>
        /// Opens an ECU transaction, reads HardwareVersionNumber and VolcanoNumber, then ends the
        /// transaction. It returns a bit mask: 0x04 when the hardware read failed, 0x08 when the
        /// network read failed and CanRestoreNetWork reports a backup, and 0x01 when ending the
        /// transaction failed or beginning it failed in any way other than an unplugged cable.
        /// Example: hardware read fine, network read failed with a backup, end failed gives 0x08 +
        /// 0x01 = 9. When CheckResult rejects the begin result, or the cable is unplugged, it
        /// instead returns the raw middleware code and sets needToMainFrom to 1.
        /// </summary>
        private int Read_HardwareNumber_NetworkNumber(string strFamily, string strECUName, StringBuilder strHardware, StringBuilder strNetwork,out int needToMainFrom)
        {
            needToMainFrom = 0;
            int nError = 0;
            var result = VDSCore.MiddleWare.SAICECUBeginTransaction(strFamily, strECUName);
            // When CheckResult rejects the result, the transaction is still ended before
            // returning. needToMainFrom tells the callers to go back to the startup page.
            if (!MiddleWareHelper.CheckResult(result, strECUName))
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(strFamily, strECUName);
                needToMainFrom = 1;
                return result.galberaResult;
            }
            // Only a begin result that CheckResult accepted reaches here; an accepted result that
            // is not success goes to the else branch below.
            if (result.galberaResult == (int)MiddleWareErrorCode.GALBERA_ERRORCODE__GALBERA_RESULT_SUCCESS)
            {
                string PID1 = "HardwareVersionNumber";
                string PID2 = "VolcanoNumber";

                GALBERAReadParameterResult resultHW = VDSCore.MiddleWare.GALBERAReadParameter(strFamily, strECUName, PID1);
                if (resultHW.galberaResult == (int)MiddleWareErrorCode.GALBERA_ERRORCODE__GALBERA_RESULT_SUCCESS)
                {
                    // The value comes from the first outer entry and its first inner entry, and
                    // each level of that chain is checked for null before use.
                    if (resultHW.vecArrayParamId != null && resultHW.vecArrayParamId[0] != null && resultHW.vecArrayParamId[0].vecArrayParamIdInner != null && resultHW.vecArrayParamId[0].vecArrayParamIdInner[0] != null && resultHW.vecArrayParamId[0].vecArrayParamIdInner[0].typeConvert != null)
                    {
                        // The hardware buffer is cleared so it holds only the value just read. The
                        // network buffer below is appended to without clearing, so callers pass a
                        // fresh builder.
                        strHardware.Clear();
                        strHardware.Append(resultHW.vecArrayParamId[0].vecArrayParamIdInner[0].typeConvert);
                    }
                    else
                    {
                        nError += 0x04;
                    }
                }
                else
                {
                    nError += 0x04;
                }
                GALBERAReadParameterResult resultNW = VDSCore.MiddleWare.GALBERAReadParameter(strFamily, strECUName, PID2);
                if (resultNW.galberaResult == (int)MiddleWareErrorCode.GALBERA_ERRORCODE__GALBERA_RESULT_SUCCESS)
                {
                    if (resultNW.vecArrayParamId != null && resultNW.vecArrayParamId[0] != null && resultNW.vecArrayParamId[0].vecArrayParamIdInner != null && resultNW.vecArrayParamId[0].vecArrayParamIdInner[0] != null && resultNW.vecArrayParamId[0].vecArrayParamIdInner[0].typeConvert != null)
                    {
                        strNetwork.Append(resultNW.vecArrayParamId[0].vecArrayParamIdInner[0].typeConvert);
                    }
                    else
                    {
                        // An empty network value leads to one more read of the same parameter
                        // before it is counted as an error.
                        PID2 = "VolcanoNumber";
                        resultNW = VDSCore.MiddleWare.GALBERAReadParameter(strFamily, strECUName, PID2);
                        if (resultNW.galberaResult == (int)MiddleWareErrorCode.GALBERA_ERRORCODE__GALBERA_RESULT_SUCCESS)
                        {
                            if (resultNW.vecArrayParamId != null && resultNW.vecArrayParamId[0] != null && resultNW.vecArrayParamId[0].vecArrayParamIdInner != null && resultNW.vecArrayParamId[0].vecArrayParamIdInner[0] != null && resultNW.vecArrayParamId[0].vecArrayParamIdInner[0].typeConvert != null)
                            {
                                strNetwork.Append(resultNW.vecArrayParamId[0].vecArrayParamIdInner[0].typeConvert);
                            }
                            else
                            {
                                // A failed network read adds 0x08 only when a stored network
                                // backup can be restored. Without one, the failure adds nothing to
                                // nError.
                                if (CanRestoreNetWork(strFamily, strECUName, m_strVIN))
                                {
                                    nError += 0x08;
                                }
                            }
                        }
                        else
                        {
                            if (CanRestoreNetWork(strFamily, strECUName, m_strVIN))
                            {
                                nError += 0x08;
                            }
                        }
                    }
                }
                else
                {
                    if (CanRestoreNetWork(strFamily, strECUName, m_strVIN))
                    {
                        nError += 0x08;
                    }
                }

                // The ending result reuses result, and a failure adds 0x01 on top of any read
                // flags: a failed hardware read plus a failed end gives 0x04 + 0x01 = 5.
                result = VDSCore.MiddleWare.SAICECUEndTransaction(strFamily, strECUName);
                if (result.galberaResult != (int)MiddleWareErrorCode.GALBERA_ERRORCODE__GALBERA_RESULT_SUCCESS)
                {
                    nError += 0x01;
                }
            }
            else
            {
                // An unplugged cable returns the raw code with needToMainFrom set; every other
                // begin failure becomes 0x01.
                if (result.galberaResult == (int)MiddleWareErrorCode.GALBERA_ERRORCODE__GALBERA_RESULT_cableIsNotConnected)
                {
                    needToMainFrom = 1;
                    return result.galberaResult;
                }
                nError += 0x01;
            }
            return nError;
        }

        /// <summary>
        /// Returns true when the flow may go on. A clean read (nError 0) sets status "A", keeps the
        /// numbers in the bak_ fields and passes them to BackupHardwareNumber. When a read flag is
        /// set and a backup exists, the user is asked whether to restore it; yes calls
        /// RestoreHardwareNumber and sets status "B". It returns false when needToMainFrom is set,
        /// on the cable code, when no backup exists, when only the 0x01 flag is set, or when the
        /// user declines.
        /// </summary>
        private bool GetHardwareNumber(string strFamily, string strECUName, StringBuilder strHardware, StringBuilder strNetwork,out int needToMainFrom)
        {
            bool ret = true;
            int nError = Read_HardwareNumber_NetworkNumber(strFamily, strECUName, strHardware, strNetwork, out needToMainFrom);
            if (needToMainFrom != 0)
            {
                return false;
            }
            if (nError == (int)MiddleWareErrorCode.GALBERA_ERRORCODE__GALBERA_RESULT_cableIsNotConnected)
            {
                return false;
            }
            if (nError != 0)
            {
                bool bCanBackup = CanRestoreHardwareNumber(strFamily, strECUName, m_strVIN);
                if (bCanBackup)
                {
                    // Only the hardware (0x04) and network (0x08) flags lead to the restore
                    // prompt; a mask holding only 0x01 ends with ret false.
                    if ((nError & 0x04) != 0 || (nError & 0x08) != 0)
                    {
                        string strResult = "";
                        // The prompt text is chosen from the flags: both flags (0x0C) use string
                        // 872. The hardware flag alone, or an empty hardware buffer, uses 873.
                        // Otherwise, such as 0x08 with a hardware number present, it uses 874.
                        if ((nError & 0x08) != 0 && (nError & 0x04) != 0)
                        {
                            strResult = VdsString.GetVdsString(872);
                        }
                        else if ((nError & 0x04) != 0 || strHardware.Length == 0)
                        {
                            strResult = VdsString.GetVdsString(873);
                        }
                        else
                        {
                            strResult = VdsString.GetVdsString(874);
                        }
                        StringBuilder strPrompt = new StringBuilder();
                        strPrompt.Append(VdsString.GetVdsString(875) + strResult + VdsString.GetVdsString(876) + "，");
                        strPrompt.Append(VdsString.GetVdsString(3775));
                        // The dialog records the user's answer in result, which is read after the
                        // dialog has been disposed.
                        ValueBox result = new ValueBox();
                        using (MyMessageBox1 dlg = new MyMessageBox1(strPrompt.ToString(), result))
                        {
                            MyFlatForm.showTransparentForm(dlg);
                        }
                        if (result.IsTrue)
                        {
                            // The caller's own hardware and network buffers are handed to
                            // RestoreHardwareNumber, and GetProgramFileFromELC reads those same
                            // buffers after this returns.
                            StringBuilder VIN = new StringBuilder(m_strVIN);
                            StringBuilder FK = new StringBuilder(m_strFK);
                            RestoreHardwareNumber(strFamily, strECUName, strHardware, strNetwork, VIN, FK);
                            m_strStatus = "B";
                        }
                        else
                        {
                            ret = false;
                        }
                    }
                    else
                    {
                        ret = false;
                    }
                }
                else
                {
                    ret = false;
                }
            }
            else
            {
                // Status "A" marks numbers read straight from the ECU. The bak_ fields keep the
                // same values in memory next to the BackupHardwareNumber call.
                m_strStatus = "A";
                bak_ECU_Family = strFamily;
                bak_ECU_Name = strECUName;
                bak_Hardware = strHardware.ToString();
                bak_Network = strNetwork.ToString();
                bak_vin = m_strVIN;
                bak_fk = m_strFK;
                BackupHardwareNumber(strFamily, strECUName, strHardware.ToString(), strNetwork.ToString(), m_strVIN, m_strFK);
            }
            return ret;
        }

        /// <summary>
        /// Fills the three lists with full paths under ELC/bin for the assembly that matches this
        /// ECU. It returns true when at least one list gained a path. Assemblies come first from
        /// VehicleReportFile.xml, where only range "M" is kept, and otherwise from
        /// VDSCenter.AssemblyColl, where only range "A0" is kept. params_list is written to
        /// StrongLogManager on both the match and no-match paths, but not after an early return or
        /// an exception.
        /// </summary>
        private bool GetProgramFileFromELC(List<string> lstSoftware, List<string> lstNetwork, List<string> lstData,out int needToMainFrom)
        {
            needToMainFrom = 0;
            bool result = false;
            try
            {
                // All four log keys are added up front with empty values, so the logged record
                // always has them even when a later step never fills them.
                Dictionary<string, string> params_list = new Dictionary<string, string>();
                params_list.Add("VIN", "");
                params_list.Add("FeatureKey", "");
                params_list.Add("HardwareNumber", "");
                params_list.Add("AssemblyNumber", "");
                // The wait on m_hEvent blocks only on the first call; m_bWaited makes later calls
                // skip it.
                if (!m_bWaited)
                {
                    WaitHandle.WaitAll(new WaitHandle[] { m_hEvent });
                    m_bWaited = true;
                }
                string strFK = m_strFK;
                string strVIN = m_strVIN;
                // Without a VIN or feature key the page returns to startup. isCancel is set false
                // so Flow1 does not also show the missing-file message.
                if (strFK.CompareTo("") == 0 || strVIN.CompareTo("") == 0)
                {
                    VDSCore.ShowVDSMessageBox(VdsString.GetVdsString(954));
                    GotoStartup();
                    TabLogicJumpHelper.UILogicOfProgramAndCode(true);
                    isCancel = false;
                    return false;
                }
                String strCurrentPath = AppDomain.CurrentDomain.BaseDirectory.ToString();
                ECU ecu = GetCurrentECU();
                StringBuilder strHardware = new StringBuilder();
                StringBuilder strNetwork = new StringBuilder();
                if (!ManualInputHardWare)
                {
                    // isCancel holds GetHardwareNumber's result, so true here means the hardware
                    // step succeeded. Flow1 relies on this when it decides whether to show the
                    // missing-file message.
                    isCancel = GetHardwareNumber(ecu.Family.Name, ecu.Name, strHardware, strNetwork,out needToMainFrom);
                    if (!isCancel)
                    {//点击右上角红X 或者 点击唤醒 或者 点击从头开始按钮退出了
                        GotoStartup();
                        TabLogicJumpHelper.UILogicOfProgramAndCode(true);
                        return false;
                    }
                }
                else
                {
                    // With manual input the hardware number comes from the ECU record, and the
                    // network buffer stays empty.
                    strHardware.Clear();
                    strHardware.Append(ecu.HardwareNumber);
                }
                // HwNumber ends up as the read or manual value and drives the matching below. The
                // HardwareNumber log entry, by contrast, takes ecu.HardwareNumber.
                string HwNumber = ecu.HardwareNumber;
                HwNumber = strHardware.ToString();
                m_strHardwareNumber = strHardware.ToString();
                m_strNetworkNumber = strNetwork.ToString();
                // Each loop removes and re-adds its key, then breaks at once, so the enumeration
                // never continues over the changed dictionary, which would throw
                // InvalidOperationException.
                foreach (string key in params_list.Keys)
                {
                    if (key == "VIN")
                    {
                        params_list.Remove("VIN");
                        params_list.Add("VIN", m_strVIN);
                        break;
                    }
                }
                foreach (string key in params_list.Keys)
                {
                    if (key == "FeatureKey")
                    {
                        params_list.Remove("FeatureKey");
                        params_list.Add("FeatureKey", m_strFK);
                        break;
                    }
                }
                foreach (string key in params_list.Keys)
                {
                    if (key == "HardwareNumber")
                    {
                        params_list.Remove("HardwareNumber");
                        params_list.Add("HardwareNumber", ecu.HardwareNumber);
                        break;
                    }
                }

                Hashtable assemblyColl = VDSCenter.AssemblyColl;

                ECUAssembly ecuAssembly = null;
                string VehicleInternalModel = VDSCenter.Vehicle.DisplayModel;
                // The dataset folder is named after the vehicle's display model. The first file
                // whose name contains "_FCF." is loaded as the feature document for
                // matchTheFeature_And. If no such file exists, Load("") throws and the outer catch
                // returns false.
                DirectoryInfo directory = new DirectoryInfo
                    (Path.Combine(strCurrentPath, "../VDSCommon/Dataset/" + VehicleInternalModel));
                String pathReadParmFile = "";
                foreach (FileInfo file in directory.GetFiles())
                {
                    if (file.Name.Contains("_FCF."))
                    {
                        pathReadParmFile = file.FullName;
                        break;
                    }
                }
                var mXmlDoc = new XmlDocument();
                mXmlDoc.Load(pathReadParmFile);
                List<ECUAssembly> lstAssembliesRead = new List<ECUAssembly>();
                var dispEcuNumber = "";
                if (VDSCenter.Vehicle.InternalModel != null)
                {
                    dispEcuNumber = VDSCenter.Vehicle.InternalModel;
                }
                string curEcufamily = ecu.Family.Name;

                string curEcuName = ecu.Name;
                string ecuNumber = UseNewMethodOrNot(ecu.Family.Name, dispEcuNumber, curEcuName);

                // These flags record how far matching got and are written to the failure log when
                // no assembly is found.
                bool matchDispEcu = false;
                bool matchHardNum = false;
                bool matchFK = false;
                bool ECU_HasAllEPS = false;

                try
                {
                    var xmlDoc = new XmlDocument();
                    // The report file is used only when it exists, lists the vehicle's internal
                    // model, and includes the current VIN under vinlist; otherwise the collection
                    // fallback below decides.
                    var flePath = Application.StartupPath + "\\Data\\Reprogramming\\VehicleReportFile.xml";
                    if (File.Exists(flePath))
                    {
                        xmlDoc.Load(flePath);

                        XmlNode resultNode = xmlDoc.SelectSingleNode("/assemblyFamilies/vehicle[@name = '" + VDSCenter.Vehicle.InternalModel + "']");
                        if ((resultNode != null) && (resultNode.SelectSingleNode("vinlist/vin[@num = '" + m_strVIN + "']") != null))
                        {
                            foreach (XmlNode node in resultNode.ChildNodes)//遍历子节点的子节点，即遍历每个数据包
                            {
                                if (node.Name != "assemblyFamily")
                                    continue;
                                string family = node.Attributes["systemType"].Value;
                                string hardnum = node.Attributes["hardwarePartNumber"].Value;
                                string FKs = node.Attributes["featureApplicability"].Value;
                                // Matching is layered: display ECU name, then hardware number,
                                // then feature applicability tested with a logical AND against the
                                // feature key.
                                if (ecuNumber == family)
                                {
                                    matchDispEcu = true;
                                    if (hardnum == HwNumber)
                                    {
                                        matchHardNum = true;
                                        matchFK = matchTheFeature_And(mXmlDoc, FKs, strFK);
                                        if (matchFK == true)//判断xmlfeature和从特征码解析到的feature是否都满足逻辑与
                                        {
                                            ECUAssembly assembly = new ECUAssembly();
                                            assembly.EcuType = node.Attributes["systemType"].Value;
                                            assembly.FK = node.Attributes["featureApplicability"].Value;
                                            assembly.HwNum = node.Attributes["hardwarePartNumber"].Value;

                                            // The assembly node defaults to the first grandchild,
                                            // but is replaced by the first element inside an
                                            // "assemblies" element when one exists, which skips
                                            // whitespace and comment nodes.
                                            XmlNode childNode = node.FirstChild.FirstChild;

                                            foreach (XmlNode assembliesNode in node.ChildNodes)
                                            {
                                                if (assembliesNode.NodeType == XmlNodeType.Element && assembliesNode.Name == "assemblies")
                                                {
                                                    foreach (XmlNode item in assembliesNode.ChildNodes)
                                                    {
                                                        if (item.NodeType == XmlNodeType.Element)
                                                        {
                                                            childNode = item;
                                                            break;
                                                        }
                                                    }
                                                    break;
                                                }
                                            }
                                            if (childNode.Attributes["Range"] != null)
                                            {
                                                assembly.Range = childNode.Attributes["Range"].Value;
                                            }
                                            else
                                            {
                                                assembly.Range = "";
                                            }
                                            // assemblyNumber must be present; a missing attribute
                                            // throws, the inner catch logs it, and the collection
                                            // fallback still runs.
                                            assembly.AssemblyNumber = childNode.Attributes["assemblyNumber"].Value;

                                            if (childNode.Attributes["vinFrom"] != null)
                                            {
                                                assembly.VinFrom = childNode.Attributes["vinFrom"].Value;
                                            }
                                            if (childNode.Attributes["vinTo"] != null)
                                            {
                                                assembly.VinTo = childNode.Attributes["vinTo"].Value;
                                            }
                                            if (childNode.Attributes["volcanoAssemblyNumber"] != null)
                                            {
                                                assembly.VolcanoAssemblyNumber = childNode.Attributes["volcanoAssemblyNumber"].Value;
                                            }
                                            // Files are read from the assembly node's first child.
                                            // One pass counts element nodes to size the array and
                                            // a second pass fills it, so non-element nodes never
                                            // leave null slots.
                                            var filesNode = childNode.FirstChild;
                                            int i = 0;
                                            foreach (XmlNode fileNode in filesNode.ChildNodes)
                                            {
                                                if (fileNode.NodeType == XmlNodeType.Element)
                                                {
                                                    i++;
                                                }
                                            }
                                            VDS.Units.file[] assemblyFiles = new VDS.Units.file[i];
                                            int j = 0;
                                            foreach (XmlNode fileNode in filesNode.ChildNodes)//遍历第二步子节点的子节点，文件名路径名
                                            {
                                                if (fileNode.NodeType == XmlNodeType.Element)
                                                {
                                                    assemblyFiles[j] = new VDS.Units.file();
                                                    assemblyFiles[j].Description = fileNode.Attributes["description"].Value;
                                                    assemblyFiles[j].filename = fileNode.Attributes["filename"].Value;
                                                    assemblyFiles[j].AssignAttribute_FileType(fileNode.Attributes["type"].Value);
                                                    assemblyFiles[j].partNumber = fileNode.Attributes["partNumber"].Value;
                                                    j++;
                                                }
                                            }
                                            assembly.AssemblyFiles = assemblyFiles;
                                            ecuAssembly = assembly;

                                            // Only range "M" assemblies go into the list, and
                                            // ECU_HasAllEPS then lets every file of the assembly
                                            // through below. A match with another range still sets
                                            // ecuAssembly, which is why the fallback test also
                                            // checks the list count.
                                            if (ecuAssembly.Range.ToString().Equals("M"))
                                            {
                                                ECU_HasAllEPS = true;
                                                lstAssembliesRead.Add(ecuAssembly);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.ToString());
                    VDSCore.Log.Append(ex.ToString());
                }

                // Collection keys have the form family#hardware#features and are split on '#'.
                // Every matching "A0" assembly is appended, but only the first is used below.
                if (ecuAssembly == null || lstAssembliesRead.Count == 0)
                {
                    foreach (DictionaryEntry item in assemblyColl)
                    {
                        string key = item.Key.ToString();
                        string[] vals = key.Split(new char[] { '#' });
                        string dispECU_Family = vals[0];
                        string hardnNum = vals[1];
                        string FKs = vals[2];
                        if (ecuNumber == dispECU_Family)
                        {
                            matchDispEcu = true;
                            if (hardnNum == HwNumber)
                            {
                                matchHardNum = true;
                                matchFK = matchTheFeature_And(mXmlDoc, FKs, strFK);
                                if (matchFK == true)
                                {
                                    ecuAssembly = (ECUAssembly)item.Value;
                                    if (ecuAssembly.Range.ToString().Equals("A0"))
                                    {
                                        lstAssembliesRead.Add(ecuAssembly);
                                    }
                                }
                            }
                        }
                    }
                }

                if (null != ecuAssembly && lstAssembliesRead.Count > 0)
                {
                    // Paths are built by joining strings. DirectoryInfo keeps the trailing
                    // separator of "bin/" in FullName, so the file name lands inside the folder.
                    DirectoryInfo cache = new DirectoryInfo(Path.Combine(strCurrentPath, "../VDSCommon/ELC/bin/"));
                    List<ECUAssembly> lstAssemblies = new List<ECUAssembly>();
                    // Only the first matched assembly supplies files, even when several matched.
                    lstAssemblies.Add(lstAssembliesRead[0]);
                    foreach (ECUAssembly item in lstAssemblies)
                    {
                        m_strSoftwareNumber = item.SoftwareNumber;
                        m_strCalibrerNumber = item.CalibrerNumber;
                        m_strAssemblyNumber = item.AssemblyNumber;
                        // An 8-character assembly number gets "01" appended, so "12345678" becomes
                        // "1234567801". A 10-character number is kept as it is. Any other length
                        // is replaced with "FFFFFFFFFF".
                        int iLength = item.AssemblyNumber.Length;
                        if (iLength == 8)
                        {
                            m_strAssemblyNumber = item.AssemblyNumber + "01";
                        }
                        else if (iLength != 8 && iLength != 10)
                        {
                            m_strAssemblyNumber = "FFFFFFFFFF";
                        }
                        foreach (VDS.Units.file fileInfo in item.AssemblyFiles)
                        {
                            if (null != fileInfo)
                            {
                                // File types are compared without regard to case; types other than
                                // software, data and network are not added to any list.
                                if (ECU_HasAllEPS == true || item.Range.ToString().Equals("A0"))
                                {
                                    if (fileInfo.fileType.ToString().Equals("software", StringComparison.OrdinalIgnoreCase))
                                    {
                                        string strPath = cache.FullName + fileInfo.filename;
                                        lstSoftware.Add(strPath);
                                    }
                                    else if (fileInfo.fileType.ToString().Equals("data", StringComparison.OrdinalIgnoreCase))
                                    {
                                        string strPath = cache.FullName + fileInfo.filename;
                                        lstData.Add(strPath);
                                    }
                                    else if (fileInfo.fileType.ToString().Equals("network", StringComparison.OrdinalIgnoreCase))
                                    {
                                        string strPath = cache.FullName + fileInfo.filename;
                                        lstNetwork.Add(strPath);
                                    }
                                }
                                // The log entries take the assembly number as stored, not the
                                // padded m_strAssemblyNumber.
                                log_AssemblyNumber = item.AssemblyNumber;
                                foreach (string key in params_list.Keys)
                                {
                                    if (key == "AssemblyNumber")
                                    {
                                        params_list.Remove("AssemblyNumber");
                                        params_list.Add("AssemblyNumber", item.AssemblyNumber);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    ThreadSafetyUIHelper.ChangeControlEnable(btnStart, true);
                    // Success needs at least one collected path; a matched assembly with no usable
                    // files still returns false.
                    result = lstSoftware.Count > 0 || lstNetwork.Count > 0 || lstData.Count > 0;
                }
                else
                {
                    string msg = string.Format("Get program file failed,reason: DispECUMatch = {0},HardNumMatch = {1},FKMatch = {2}!\n Vehicle: {3},Ecu: {4}|{5}", matchDispEcu, matchHardNum, matchFK, dispEcuNumber, ecu.Family.Name, ecu.Name);

                    VDSCore.Log.AppendLine();

                    VDSCore.Log.Append(msg);
                }
                VDSCore.StrongLogManager.AppendData(params_list);
            }
            catch (Exception exp)
            {
                Console.WriteLine(exp.ToString());
                VDSCore.Log.Append(exp.ToString());
            }
            return result;
        }
        /// <summary>
        /// Runs the lookup step with the main form disabled; the finally block turns the form back
        /// on whatever the outcome. flow1run records the result: 1 success, -1 no ECU selected, -2
        /// no files found, -3 exception.
        /// </summary>
        private void Flow1()
        {
            try
            {
                ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, false);
                ThreadSafetyUIHelper.ChangeControlText(labelStartup, VdsString.GetVdsString(879));
                this.EnableButtons(false);
                ThreadSafetyUIHelper.InvalidControl(myTabControl1);
                ECU ecu = GetCurrentECU();
                if (ecu == null)
                {
                    flow1run = -1;
                    GotoStartup();
                    TabLogicJumpHelper.UILogicOfProgramAndCode(true);
                    return;
                }
                string wHardwareNumber = ecu.HardwareNumber;
                var logEcuInfo = new ECUInfo(ecu.Name, ecu.Family.Name);
                VDSCore.StrongLogManager.AppendData(logEcuInfo);
                // ELC.T5 is extracted on every normal run. In force-flash mode it is extracted
                // only once, because haveExtractT5 is set only in that mode.
                if (!isForceFlash || (isForceFlash && !haveExtractT5))
                {
                    Extract("ELC.T5");
                    if (isForceFlash) haveExtractT5 = true;
                }
                m_strFilePaths = "";
                List<string> lstSoftware = new List<string>();
                List<string> lstNetwork = new List<string>();
                List<string> lstData = new List<string>();
                int needToMainFrom = 0;
                if(GetProgramFileFromELC(lstSoftware, lstNetwork, lstData,out needToMainFrom))
                {
                    // Paths are ordered software, data, network and joined with "@#$", with no
                    // separator at the end; two files a and b give "a@#$b".
                    List<string> lstPackage = new List<string>();
                    lstPackage.AddRange(lstSoftware);
                    lstPackage.AddRange(lstData);
                    lstPackage.AddRange(lstNetwork);
                    StringBuilder strFilePaths = new StringBuilder();
                    for (int i = 0; i < lstPackage.Count; i++)
                    {
                        strFilePaths.Append(lstPackage[i]);
                        if (i < lstPackage.Count - 1)
                        {
                            strFilePaths.Append("@#$");
                        }
                    }
                    // PartNumber takes the padded assembly number set in GetProgramFileFromELC.
                    PartNumber = m_strAssemblyNumber;
                    m_strFilePaths = strFilePaths.ToString();
                    this.EnableButtons(true);
                    GotoPageInfo();
                    ThreadSafetyUIHelper.InvalidControl(myTabControl1);
                    StartLog = 2;
                    int nSelect = myTableECU.SelectedIndex;
                    flow1run = 1;
                }
                else
                {
                    flow1run = -2;
                    // A transaction or cable failure only returns to startup. Otherwise the
                    // buttons come back on with Start disabled, and the missing-file message is
                    // shown only when the hardware step had passed.
                    if (needToMainFrom != 0)
                    {
                        GotoStartup();
                    }
                    else
                    {
                        ThreadSafetyUIHelper.ChangeControlEnable(btnExit, true);
                        ThreadSafetyUIHelper.ChangeControlEnable(btnAuthorization, true);
                        ThreadSafetyUIHelper.ChangeControlEnable(btnImport, true);
                        ThreadSafetyUIHelper.ChangeControlEnable(btnSearch, true);
                        ThreadSafetyUIHelper.ChangeControlEnable(btnStart, false);
                        if (isCancel == true)
                        {
                            CannotFindProgrammeFile();
                            GotoStartup();
                            TabLogicJumpHelper.UILogicOfProgramAndCode(true);
                        }
                    }
                }
            }
            catch (System.Exception exp)
            {
                // Any exception is treated as a missing program file and the page returns to
                // startup.
                flow1run = -3;
                CannotFindProgrammeFile();
                GotoStartup();
                TabLogicJumpHelper.UILogicOfProgramAndCode(true);
            }
            finally
            {
                ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, true);
            }
        }
        /// <summary>
        /// Reads the ECU's hardware number again and compares it with m_strHardwareNumber, which
        /// GetProgramFileFromELC stored. A mismatch shows both values. The read counts as usable
        /// when the result equals the middleware success code or a hardware number was returned, so
        /// a failed network read alone still allows the comparison. needToMainFrom is filled by the
        /// read but not acted on here.
        /// </summary>
        private void PostStatusB(string strFamily, string strName,out int needToMainFrom)
        {
            needToMainFrom = 0;
            StringBuilder strHardware = new StringBuilder();
            StringBuilder strNetwork = new StringBuilder();
            int nError = Read_HardwareNumber_NetworkNumber(strFamily, strName, strHardware, strNetwork,out needToMainFrom);
            if (nError == (int)MiddleWareErrorCode.GALBERA_ERRORCODE__GALBERA_RESULT_SUCCESS || strHardware.Length > 0)
            {
                string strNewHWNumber = strHardware.ToString();
                if (m_strHardwareNumber.CompareTo(strNewHWNumber) != 0)
                {
                    StringBuilder strMsg = new StringBuilder();
                    strMsg.Append(VdsString.GetVdsString(880));
                    strMsg.Append(VdsString.GetVdsString(1197));
                    strMsg.Append("    " + VdsString.GetVdsString(882) + "  ：" + strNewHWNumber);
                    strMsg.Append("    " + VdsString.GetVdsString(883) + "：" + m_strHardwareNumber);
                    using (MyMessageBox2 dlg = new MyMessageBox2(strMsg.ToString()))
                    {
                        MyFlatForm.showTransparentForm(dlg);
                    }
                }
            }
            else
            {
                using (MyMessageBox2 dlg = new MyMessageBox2(VdsString.GetVdsString(883)))
                {
                    MyFlatForm.showTransparentForm(dlg);
                }
            }

        }

        /// <summary>
        /// Copies each download status field one to one into the middleware's status type, mapping
        /// error_code to errorCode.
        /// </summary>
        private GALBERADownloadStatus ConvertToGALBERADonwloadStatus(global::Reprogramming.DownloadStatusOutput statsOutput)
        {
            return new GALBERADownloadStatus()
            {
                cause = statsOutput.cause,
                description = statsOutput.description,
                errorCode = statsOutput.error_code,
                odo = statsOutput.odo,
                propotion = statsOutput.propotion,
                serialnumber = statsOutput.serialnumber,
                softnumber = statsOutput.softnumber,
            };
        }
    }
}
