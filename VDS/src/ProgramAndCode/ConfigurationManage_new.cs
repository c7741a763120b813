/*
 * Reads and writes ECU configuration values through the diagnostic middleware for one vehicle
 * model, using two XML sources: the model's FIT file, found through Dataset, and a config file
 * named tempConfig.xml that is loaded from the executable directory right after the SMCS wrapper
 * is given the feature key and VIN. GetReadFeatureKeyAndVIN only reads feature key and VIN values
 * per family into dictionaries, using locals throughout. GetWriteFeatureKeyAndVIN pairs FIT and
 * config ECU nodes by name. For each ECU it loads settings into shared static fields, opens a
 * transaction and validates security, then runs the VIN writer and the data-block writer, which
 * log read, write and re-read steps into one XML report. The helpers take their inputs from static
 * fields set by earlier steps, so the order of calls matters and two runs at once would share the
 * same state.
 */
using NLog;
using GALBERA.SmartVehicleDiagnosticSys.AxUtils;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using VDS.Common.BrinetraCore;
using VDS.Core;
using VDS.Dico;
using VDS.Units;
using VDS.Utils;
using VDS.Tips;

namespace VDS.ProgramAndCode
{
    /// <summary>
    /// Keeps the state of a write run in static fields; the private helpers take most of their
    /// inputs from these fields rather than from parameters.
    /// </summary>
    public class ConfigurationManage_new
    {
        /// <summary>
        /// Overall outcome of a write run. GetWriteFeatureKeyAndVIN sets it to true at the start. A
        /// failed re-read (status 4), an empty read, a data block of the wrong length or an
        /// exception sets it to false. Nothing sets it back to true until the next run.
        /// </summary>
        private static bool result;
        /// <summary>
        /// Family of the ECU being processed, set by GetWritePreInfo from the FIT ECU name. Most
        /// middleware calls and model-specific branches in the write path use it.
        /// </summary>
        private static string family = string.Empty;
        /// <summary>
        /// Internal ECU name from Dataset.DispECUToInternalECU, paired with family in the
        /// write-path middleware calls. GetWriteFeatureKeyAndVIN skips an ECU whose selected ECU
        /// object has a different name.
        /// </summary>
        private static string ecuName = "";
        /// <summary>
        /// FIT nodes for the current ECU, found under the ECU node's first child. configureNode
        /// only decides whether GetWriteConfigureInfo runs; the blocks it writes come from the
        /// config-file node instead.
        /// </summary>
        private static XmlNode configureNode = null;
        private static XmlNode featureKeyNode = null;
        private static XmlNode vinNode = null;

        /// <summary>
        /// Feature key settings that GetWritePreInfo loads from the FIT FeatureKey node; read and
        /// write requests are built by concatenating service, block number and data.
        /// </summary>
        private static string featureKeyVerifyItem = string.Empty;
        private static string featureKeyLogic = string.Empty;
        private static string featureKeyWriteProtocolService = string.Empty;
        private static string featureKeyBlockNo = string.Empty;
        /// <summary>
        /// Byte offsets into a read value, converted with VDSCenter.HexStr2Dec from the FIT
        /// startByte and endByte attributes.
        /// </summary>
        private static int featureKeyStartByte = 0x00;
        private static int featureKeyEndByte = 0x00;

        private static string vinVerifyItem = string.Empty;
        private static string vinLogic = string.Empty;
        /// <summary>
        /// Both read services start as "22" and GetWritePreInfo resets them to "22" for each ECU,
        /// so a FIT node without readProtocolService still gives a read request of "22" followed by
        /// the block number.
        /// </summary>
        private static string featureKeyReadProtocolService = "22";
        private static string vinReadProtocolService = "22";
        /// <summary>
        /// 有些车型取不到featureKey/vin的读取服务时，用Configure的块号读取服务，比如：
        /// 1F88大意，有些车BCM取的是vin的读取服务，有些车BCM取的是Configure的读取服务
        /// </summary>
        private static string dataBlockReadProtocolService = string.Empty;
        /// <summary>
        /// VIN settings from the FIT VIN node, reset and refilled per ECU by GetWritePreInfo.
        /// </summary>
        private static string vinWriteProtocolService = string.Empty;
        /// <summary>
        /// vinBlockNo is combined with vinReadProtocolService to form the VIN read request in
        /// GetWriteVinInfo.
        /// </summary>
        private static string vinBlockNo = string.Empty;
        private static int vinStartByte = 0x00;
        private static int vinEndByte = 0x00;

        /// <summary>
        /// FIT ECU node of the current loop step. GetWritePreInfo and SendSeedKeySuccess both read
        /// its name attribute, so it must be assigned before either runs.
        /// </summary>
        private static XmlNode ecuNode = null;

        /// <summary>
        /// Config-file ECU node paired with ecuNode by name; it supplies the Vin child and the
        /// DataBlock list that the writers act on.
        /// </summary>
        private static XmlNode tempEcuNode = null;

        /// <summary>
        /// Display ECU name of the requested family, used to skip FIT ECUs that belong to another
        /// family.
        /// </summary>
        private static string tempDispECU = "";

        /// <summary>
        /// Report element of the current ECU. VIN, feature key and data block results are appended
        /// under it, and its text holds the failure strings set when an ECU is skipped.
        /// </summary>
        private static XmlElement ecuElement = null;
        private static XmlAttribute ecuNameAttribute = null;

        /// <summary>
        /// Copied from the GetWriteFeatureKeyAndVIN arguments at the start of a run and read by the
        /// helpers and by LoadSMCSDLL.
        /// </summary>
        private static string vehicleModel = "";

        private static string featureKey = "";

        /// <summary>
        /// Target VIN. A 17-character argument is stored after VDSCenter.Str2Hex and upper-casing;
        /// other lengths are stored as given.
        /// </summary>
        private static string vin = "";

        /// <summary>
        /// XmlResult对象
        /// </summary>
        private static XmlDocument xmlResult = null;

        /// <summary>
        /// Config file name, set to tempConfig.xml before LoadSMCSDLL passes it to
        /// CreateConfigFromKey.
        /// </summary>
        private static string configFile = "";

        /// <summary>
        /// Dataset root; together with vehicleModel it gives both the folder passed to SMCSSetup
        /// and the folder that holds the FIT file.
        /// </summary>
        private static string datasetPath = "";

        private static string fitFile = "";

        /// <summary>
        /// Absolute path of the FIT file for the current write run.
        /// </summary>
        private static string fileFullPath = "";

        /// <summary>
        /// Only SendSeedKeySuccess sets these two fields. ChangeTo02Session,
        /// WriteProgramingModeParaMeterHexa, the EMS VIN writers and one BP12 check in
        /// GetWriteConfigureInfo use currentECU. They therefore act on the ECU chosen by the last
        /// SendSeedKeySuccess call, whatever its outcome.
        /// </summary>
        private static Family family2 = null;
        private static ECU currentECU = null;


        /// <summary>
        /// 配置 - 读取FeatureKey
        /// </summary>
        /// <param name="vehicleModel">车型</param>
        /// <param name="featureKeyDictionary">FeatureKey，key:familyname,Value:FeatureKey</param>
        /// <param name="vinDictionary">VIN，key:familyname,Value:VIN</param>
        public static void GetReadFeatureKeyAndVIN(string vehicleModel, out Dictionary<string, string> featureKeyDictionary, out Dictionary<string, string> vinDictionary)
        {
            // Both dictionaries are created before the try, so the caller always gets two non-null
            // dictionaries, empty if the FIT file fails to load. The method uses locals that hide
            // the static fields with the same names, so it leaves the write-run state alone.
            featureKeyDictionary = new Dictionary<string, string>();
            vinDictionary = new Dictionary<string, string>();
            try
            {
                string datasetPath = Dataset.GetFilePath("Dataset");
                string fitFile = Dataset.GetFileName(vehicleModel, "FITFile");

                // The FIT path is dataset root, vehicle model, a backslash and the FIT file name.
                // Clearing XmlResolver stops the reader from resolving external resources while
                // loading.
                XmlTextReader txtRead = new XmlTextReader(System.IO.Path.GetFullPath(string.Format("{0}{1}\\{2}", datasetPath, vehicleModel, fitFile)));
                txtRead.XmlResolver = null;
                XmlDocument fitDoc = new XmlDocument();
                fitDoc.Load(txtRead);
                txtRead.Close();

                string family = string.Empty;
                //查找ECU节点

                XmlNodeList listNodes = fitDoc.SelectNodes("/ECUFitmentLogic/VehicleData/ECU");

                // keyValueNodes maps each position to its FIT ECU node and indexs holds 0, 1, 2
                // and so on, so the loop below visits the ECUs in document order.
                Dictionary<int, XmlNode> keyValueNodes = new Dictionary<int, XmlNode>();
                // nodes has one slot per FIT ECU; its length bounds the loop below.
                XmlNode[] nodes = new XmlNode[listNodes.Count];

                int[] indexs = new int[listNodes.Count];
                int index = 0;
                foreach (XmlNode node in listNodes)
                {
                    indexs[index] = index;
                    keyValueNodes.Add(indexs[index], node);

                    index++;
                }

                for (int i = 0; i < nodes.Length; i++)
                {
                    // ECUs are processed only while the device is connected. On the first
                    // disconnect the method ends a transaction and returns, and the dictionaries
                    // keep what was already read.
                    if (VDSCore.DeviceStatus)
                    {
                        XmlNode ecuNode = keyValueNodes[indexs[i]];
                        nodes[i] = ecuNode;

                        // The FIT name attribute is the display name. It is mapped to the internal
                        // ECU name and to the family, which is also the dictionary key.
                        string ecuName = Dataset.DispECUToInternalECU(vehicleModel, ecuNode.Attributes["name"].Value);
                        family = Dataset.GetFamilyNameByECUName(vehicleModel, ecuNode.Attributes["name"].Value);

                        // These nodes are looked up under the ECU node's first child, as in
                        // GetWritePreInfo.
                        XmlNode configureNode = ecuNode.FirstChild.SelectSingleNode("Configure");
                        XmlNode featureKeyNode = ecuNode.FirstChild.SelectSingleNode("FeatureKey");
                        XmlNode vinNode = ecuNode.FirstChild.SelectSingleNode("VIN");

                        // Unlike the write path, the read services here start empty. An ECU
                        // without a FeatureKey or VIN node therefore gives an empty request for
                        // that value, and the value is skipped.
                        string featureKeyVerifyItem = string.Empty;
                        string featureKeyLogic = string.Empty;
                        string featureKeyReadProtocolService = string.Empty;
                        string featureKeyBlockNo = string.Empty;
                        int featureKeyStartByte = 0x00;
                        int featureKeyEndByte = 0x00;

                        string vinVerifyItem = string.Empty;
                        string vinLogic = string.Empty;
                        string vinReadProtocolService = string.Empty;
                        int vinStartByte = 0x00;
                        int vinEndByte = 0x00;
                        string vinBlockNo = string.Empty;

                        //feature key
                        if (featureKeyNode != null && featureKeyNode.Attributes["logic"] != null)
                        {
                            featureKeyLogic = featureKeyNode.Attributes["logic"].Value;
                        }
                        if (featureKeyNode != null && featureKeyNode.Attributes["readProtocolService"] != null)
                        {
                            featureKeyReadProtocolService = featureKeyNode.Attributes["readProtocolService"].Value;
                        }
                        if (featureKeyNode != null && featureKeyNode.Attributes["blockNo"] != null)
                        {
                            featureKeyBlockNo = featureKeyNode.Attributes["blockNo"].Value;
                        }
                        if (featureKeyNode != null && featureKeyNode.Attributes["startByte"] != null)
                        {
                            // Byte offsets go through VDSCenter.HexStr2Dec before they are doubled
                            // into character positions below.
                            featureKeyStartByte = VDSCenter.HexStr2Dec(featureKeyNode.Attributes["startByte"].Value);
                        }
                        if (featureKeyNode != null && featureKeyNode.Attributes["endByte"] != null)
                        {
                            featureKeyEndByte = VDSCenter.HexStr2Dec(featureKeyNode.Attributes["endByte"].Value);
                        }

                        // The VIN settings are read the same way as the feature key settings; a
                        // missing attribute leaves its empty or zero default.
                        if (vinNode != null && vinNode.Attributes["logic"] != null)
                        {
                            vinLogic = vinNode.Attributes["logic"].Value;
                        }
                        if (vinNode != null && vinNode.Attributes["readProtocolService"] != null)
                        {
                            vinReadProtocolService = vinNode.Attributes["readProtocolService"].Value;
                        }
                        if (vinNode != null && vinNode.Attributes["blockNo"] != null)
                        {
                            vinBlockNo = vinNode.Attributes["blockNo"].Value;
                        }
                        if (vinNode != null && vinNode.Attributes["startByte"] != null)
                        {
                            vinStartByte = VDSCenter.HexStr2Dec(vinNode.Attributes["startByte"].Value);
                        }
                        if (vinNode != null && vinNode.Attributes["endByte"] != null)
                        {
                            vinEndByte = VDSCenter.HexStr2Dec(vinNode.Attributes["endByte"].Value);
                        }

                        // An ECU whose display name maps to no family or no internal name is
                        // skipped without opening a transaction.
                        if (string.IsNullOrEmpty(family) == false && string.IsNullOrEmpty(ecuName) == false)
                        {
                            try
                            {
                                // A failed transaction start skips the ECU. The finally block
                                // below still runs for this continue, so the end call is made
                                // there as well.
                                if (VDSCore.MiddleWare.SAICECUBeginTransaction(family, ecuName).galberaResult != 0)
                                {
                                    VDSCore.MiddleWare.SAICECUEndTransaction(family, ecuName);
                                    continue;
                                }

                                string request = string.Empty;
                                string response = string.Empty;
                                // The read request is the service followed by the block number;
                                // service "AB" and block "CD12" give "ABCD12".
                                request = string.Format("{0}{1}", featureKeyReadProtocolService, featureKeyBlockNo);

                                GALBERAHexaResult readResult = null;
                                if (string.IsNullOrEmpty(request) == false)
                                {
                                    // Replies are used only when galberaResult is 0 and the reply
                                    // string is not empty.
                                    readResult = VDSCore.MiddleWare.GALBERAHexa(family, ecuName, request, false);

                                    if (readResult.galberaResult == 0 && readResult.hexaString != "")
                                    {
                                        // The reply loses as many leading characters as the
                                        // request has, then it is sliced. With startByte 2 and
                                        // endByte 5, startPoint is 4 and length is (5 - 2 + 1) * 2
                                        // = 8, so 8 characters from index 4 are kept. A remainder
                                        // of 8 characters or fewer is kept whole.
                                        response = readResult.hexaString.Substring(request.Length);
                                        int startPoint = featureKeyStartByte * 2;
                                        int length = (featureKeyEndByte - featureKeyStartByte + 1) * 2;
                                        if (response.Length > length)
                                        {
                                            response = response.Substring(startPoint, length);
                                        }
                                        // The dictionary is keyed by family, so a later ECU of the
                                        // same family overwrites the earlier value.
                                        if (featureKeyDictionary.Keys.Contains(family))
                                        {
                                            featureKeyDictionary[family] = response;
                                        }
                                        else
                                        {
                                            featureKeyDictionary.Add(family, response);
                                        }
                                    }
                                }
                                string needSendData = string.Empty;
                                // The VIN uses its own read service and block number, and the same
                                // prefix-drop and byte-range slicing as the feature key.
                                request = string.Format("{0}{1}", vinReadProtocolService, vinBlockNo);
                                if (string.IsNullOrEmpty(request) == false)
                                {
                                    readResult = VDSCore.MiddleWare.GALBERAHexa(family, ecuName, request, false);
                                    if (readResult.galberaResult == 0 && readResult.hexaString != "")
                                    {
                                        needSendData = readResult.hexaString.Substring(request.Length);
                                        int startPoint = vinStartByte * 2;
                                        int length = (vinEndByte - vinStartByte + 1) * 2;
                                        if (needSendData.Length > length)
                                        {
                                            needSendData = needSendData.Substring(startPoint, length);
                                        }
                                        // The VIN slice goes through VDSCenter.HexSext2ASCII
                                        // before it is stored; the feature key is stored as read.
                                        needSendData = VDSCenter.HexSext2ASCII(needSendData);
                                        if (vinDictionary.Keys.Contains(family))
                                        {
                                            vinDictionary[family] = needSendData;
                                        }
                                        else
                                        {
                                            vinDictionary.Add(family, needSendData);
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {

                            }
                            finally
                            {
                                // Ends the ECU transaction whether the reads worked, failed or
                                // threw. Exceptions inside one ECU are dropped so the next ECU is
                                // still tried.
                                VDSCore.MiddleWare.SAICECUEndTransaction(family, ecuName);
                            }
                        }
                    }
                    else
                    {
                        // family here is the method-level local, so it holds the last ECU visited.
                        // The loop's ecuName local is out of scope at this point, so the name
                        // resolves to the static field.
                        VDSCore.MiddleWare.SAICECUEndTransaction(family, ecuName);
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures outside the per-ECU block, such as a missing FIT file, are written to
                // the console and to VDSCore.Log; the dictionaries keep what was collected.
                Console.WriteLine(ex.ToString());
                VDSCore.Log.Append(ex.ToString());
            }
        }

        /// <summary>
        /// 加载DLL
        /// </summary>
        private static void LoadSMCSDLL()
        {
            // Needs datasetPath, vehicleModel, featureKey, vin and configFile set first.
            // GetWriteFeatureKeyAndVIN assigns them and loads tempConfig.xml from VdsExeDirectory
            // right after this call. The folder passed to SMCSSetup ends with a backslash.
            VDS.Utils.CBrinetraSAICSMCSWrapper.Instance().SMCSSetup(string.Format("{0}{1}\\", datasetPath, vehicleModel));
            VDS.Utils.CBrinetraSAICSMCSWrapper.Instance().CreateConfigFromKey(featureKey, vin, configFile);
        }

        /// <summary>
        /// 取得写入前基本信息
        /// </summary>
        private static void GetWritePreInfo()
        {
            // Requires ecuNode to be set. Loads the static family and internal ECU name for that
            // FIT ECU, then the settings of its FeatureKey and VIN nodes, which must sit under the
            // ECU node's first child.
            ecuName = Dataset.DispECUToInternalECU(vehicleModel, ecuNode.Attributes["name"].Value);
            family = Dataset.GetFamilyNameByECUName(vehicleModel, ecuNode.Attributes["name"].Value);

            // configureNode being non-null is what lets GetWriteConfigureInfo run for this ECU.
            configureNode = ecuNode.FirstChild.SelectSingleNode("Configure");
            featureKeyNode = ecuNode.FirstChild.SelectSingleNode("FeatureKey");
            vinNode = ecuNode.FirstChild.SelectSingleNode("VIN");

            // Per-ECU reset so the previous ECU's services, block numbers and offsets do not carry
            // over when an attribute is missing. The read services fall back to "22" and
            // dataBlockReadProtocolService to empty.
            featureKeyVerifyItem = string.Empty;
            featureKeyWriteProtocolService = string.Empty;
            featureKeyBlockNo = string.Empty;
            featureKeyStartByte = 0x00;
            featureKeyEndByte = 0x00;

            vinVerifyItem = string.Empty;
            featureKeyReadProtocolService = "22";
            vinReadProtocolService = "22";
            dataBlockReadProtocolService = string.Empty;
            vinWriteProtocolService = string.Empty;
            vinBlockNo = string.Empty;
            vinStartByte = 0x00;
            vinEndByte = 0x00;

            //feature key
            if (featureKeyNode != null && featureKeyNode.Attributes["logic"] != null)
            {
                // FIT attributes are optional. Each one is read only when both its node and the
                // attribute exist.
                featureKeyLogic = featureKeyNode.Attributes["logic"].Value;
            }
            if (featureKeyNode != null && featureKeyNode.Attributes["verifyItem"] != null)
            {
                featureKeyVerifyItem = featureKeyNode.Attributes["verifyItem"].Value;
            }
            if (featureKeyNode != null && featureKeyNode.Attributes["writeProtocolService"] != null)
            {
                featureKeyWriteProtocolService = featureKeyNode.Attributes["writeProtocolService"].Value;
            }
            if (featureKeyNode != null && featureKeyNode.Attributes["blockNo"] != null)
            {
                featureKeyBlockNo = featureKeyNode.Attributes["blockNo"].Value;
            }
            if (featureKeyNode != null && featureKeyNode.Attributes["startByte"] != null)
            {
                featureKeyStartByte = VDSCenter.HexStr2Dec(featureKeyNode.Attributes["startByte"].Value);
            }
            if (featureKeyNode != null && featureKeyNode.Attributes["endByte"] != null)
            {
                featureKeyEndByte = VDSCenter.HexStr2Dec(featureKeyNode.Attributes["endByte"].Value);
            }
            if (featureKeyNode != null && featureKeyNode.Attributes["readProtocolService"] != null)
            {
                featureKeyReadProtocolService = featureKeyNode.Attributes["readProtocolService"].Value;
                // The FeatureKey read service also becomes the read service for configuration data
                // blocks.
                dataBlockReadProtocolService = featureKeyNode.Attributes["readProtocolService"].Value;
            }

            // The VIN node is read the same way and can also supply the data-block read service
            // below.
            if (vinNode != null && vinNode.Attributes["logic"] != null)
            {
                vinLogic = vinNode.Attributes["logic"].Value;
            }
            if (vinNode != null && vinNode.Attributes["verifyItem"] != null)
            {
                vinVerifyItem = vinNode.Attributes["verifyItem"].Value;
            }
            if (vinNode != null && vinNode.Attributes["writeProtocolService"] != null)
            {
                vinWriteProtocolService = vinNode.Attributes["writeProtocolService"].Value;
            }
            if (vinNode != null && vinNode.Attributes["blockNo"] != null)
            {
                vinBlockNo = vinNode.Attributes["blockNo"].Value;
            }
            if (vinNode != null && vinNode.Attributes["startByte"] != null)
            {
                vinStartByte = VDSCenter.HexStr2Dec(vinNode.Attributes["startByte"].Value);
            }
            if (vinNode != null && vinNode.Attributes["endByte"] != null)
            {
                vinEndByte = VDSCenter.HexStr2Dec(vinNode.Attributes["endByte"].Value);
            }
            if (vinNode != null && vinNode.Attributes["readProtocolService"] != null)
            {
                vinReadProtocolService = vinNode.Attributes["readProtocolService"].Value;
            }
            // The VIN read service is used for data blocks only when the FeatureKey node gave
            // none. If neither node has one, GetWriteConfigureInfo falls back to "22".
            if (dataBlockReadProtocolService == string.Empty && vinNode != null && vinNode.Attributes["readProtocolService"] != null)
            {
                dataBlockReadProtocolService = vinNode.Attributes["readProtocolService"].Value;
            }
        }

        /// <summary>
        /// 写入结果输出
        /// </summary>
        /// <param name="parentElement">父节点</param>
        /// <param name="hexa">请求指令</param>
        /// <param name="hexaResult">GALBERAHexaResult</param>
        /// <param name="status">状态</param>
        private static void GetWriteResultFile(XmlElement parentElement, string hexa, GALBERAHexaResult hexaResult, int status)
        {
            // Adds one status element for a read (1), write (2) or re-read (3 match, 4 mismatch).
            // For 1 and 2 the text is string 159 when the call returned 0 with a non-empty reply
            // that does not start with "7F", and string 158 otherwise. For 3 and 4 the caller has
            // already decided the outcome.
            XmlElement tempElement = null;
            string tempHexaString = "";
            // A null result or null reply is logged as an empty string, so a skipped or failed
            // call still gets a report entry.
            if (hexaResult != null && hexaResult.hexaString != null)
                tempHexaString = hexaResult.hexaString;

            int tempStatus = status;

            // Both re-read outcomes use a ReadStatusAgain element. WriteTempFile adds it under
            // parentElement before its text is set.
            if (tempStatus == 3 || tempStatus == 4)
            {
                tempElement = xmlResult.CreateElement("ReadStatusAgain");

                WriteTempFile(xmlResult, parentElement, tempElement, hexa, tempHexaString, status);

                if (tempStatus == 3)
                {
                    // A matching re-read gets string 159 and leaves result as it is.
                    tempElement.InnerText = VdsString.GetVdsString(159);
                }
                else if (tempStatus == 4)
                {
                    // A mismatching re-read gets string 158 and is the one status here that lowers
                    // result.
                    tempElement.InnerText = VdsString.GetVdsString(158);
                    result = false;
                }
            }
            else
            {
                // Status 1 makes a ReadStatus element and status 2 a WriteStatus element.
                if (tempStatus == 1)
                {
                    tempElement = xmlResult.CreateElement("ReadStatus");
                }
                else if (tempStatus == 2)
                {
                    tempElement = xmlResult.CreateElement("WriteStatus");
                }

                WriteTempFile(xmlResult, parentElement, tempElement, hexa, tempHexaString, status);

                // A failed read or write logged here does not lower result. Only a status 4
                // re-read or the callers' own checks do.
                if (hexaResult != null
                    && hexaResult.galberaResult == 0
                    && string.IsNullOrEmpty(tempHexaString) == false
                    && tempHexaString.Substring(0, 2).ToUpper() != "7F")
                {
                    tempElement.InnerText = VdsString.GetVdsString(159);
                }
                else
                {
                    tempElement.InnerText = VdsString.GetVdsString(158);
                }
            }
        }

        /// <summary>
        /// 写featureKey日志
        /// </summary>
        private static void GetWriteFeaturyKeyInfo()
        {
            // Reads the feature key block, writes featureKey when the value differs, and re-reads
            // to confirm, logging each step under a FeatureKey element. It runs only when
            // featureKey is non-empty.
            if (featureKey != null && featureKey != string.Empty && featureKey != "")
            {
                string tempReqType = string.Format("{0}{1}", featureKeyReadProtocolService, featureKeyBlockNo);
                string tempRealValue = string.Empty;
                string tempHexaString = string.Empty;

                // The read request is the FIT read service plus block number, sent on the current
                // family and internal ECU name.
                GALBERAHexaResult hexaResult = VDSCore.MiddleWare.GALBERAHexa(family, ecuName, tempReqType, false);
                XmlElement fkElement = xmlResult.CreateElement("FeatureKey");

                // The value is the reply after the request-length prefix. A failed call or a reply
                // no longer than the request leaves it empty.
                if (hexaResult.galberaResult == 0 && hexaResult.hexaString.Length > tempReqType.Length)
                {
                    tempHexaString = hexaResult.hexaString.Substring(tempReqType.Length);
                }

                // The initial read is logged as status 1 before the comparison.
                GetWriteResultFile(fkElement, tempReqType, hexaResult, 1);

                // Case-insensitive comparison; when the values match, no write is sent.
                if (tempHexaString.ToUpper() != featureKey.ToUpper())
                {
                    //擦除原来配置信息
                    string tempClearReqType = string.Empty;
                    // Write request: write service, then block number, then featureKey.
                    tempClearReqType = string.Format("{0}{1}{2}", featureKeyWriteProtocolService, featureKeyBlockNo, featureKey);
                    GALBERAHexaResult hexaResultX = VDSCore.MiddleWare.GALBERAHexa(family, ecuName, tempClearReqType, false);

                    GetWriteResultFile(fkElement, tempClearReqType, hexaResultX, 2);

                    // If the re-read fails, tempHexaString keeps the value from the first read.
                    hexaResult = VDSCore.MiddleWare.GALBERAHexa(family, ecuName, tempReqType, false);
                    if (hexaResult.galberaResult == 0 && hexaResult.hexaString.Length > tempReqType.Length)
                    {
                        tempHexaString = hexaResult.hexaString.Substring(tempReqType.Length);
                    }

                    // The re-read is compared exactly, without the upper-casing used for the first
                    // comparison.
                    if (featureKey == tempHexaString)
                    {
                        GetWriteResultFile(fkElement, tempReqType, hexaResult, 3);
                    }
                    else
                    {
                        GetWriteResultFile(fkElement, tempReqType, hexaResult, 4);
                    }
                }
                else
                {
                    if (tempHexaString == string.Empty)
                    {
                        fkElement.InnerText = VdsString.GetVdsString(158);
                        result = false;
                    }
                }
                ecuElement.AppendChild(fkElement);
            }
        }

        /// <summary>
        /// 写VIN日志
        /// </summary>
        private static void GetWriteVinInfo()
        {
            //如果vin是空的或者无效则不用读取vin
            if (!string.IsNullOrEmpty(vin) && tempEcuNode.SelectSingleNode("Vin") != null)
            {
                // Runs only when vin is non-empty and the config ECU node has a Vin child. The
                // read request comes from the FIT VIN settings, while the write request below uses
                // the config file's Vin ProtocolService and BlockNo.
                string tempReqType = string.Format("{0}{1}", vinReadProtocolService, vinBlockNo);
                string tempRealValue = string.Empty;
                string tempHexaString = string.Empty;

                // Read on the current family and internal ECU name; the reply after the
                // request-length prefix is the stored VIN.
                GALBERAHexaResult hexaResult = VDSCore.MiddleWare.GALBERAHexa(family, ecuName, tempReqType, false);
                XmlElement vinElement = xmlResult.CreateElement("VIN");

                if (hexaResult.galberaResult == 0 && hexaResult.hexaString.Length > tempReqType.Length)
                {
                    tempHexaString = hexaResult.hexaString.Substring(tempReqType.Length);
                }

                // The first read is logged as status 1 whether or not it succeeded.
                GetWriteResultFile(vinElement, tempReqType, hexaResult, 1);
                // First check: the stored value against the target VIN, both upper-cased.
                var vinFlag = tempHexaString.ToUpper() == vin.ToUpper();
                if (!vinFlag)
                {
                    // For the three-model group, LSM, IPK and BCM hold the VIN in a mixed form, so
                    // a failed plain comparison is retried here.
                    if ((VDSCenter.Vehicle.InternalModel == "BP11" || VDSCenter.Vehicle.InternalModel == "MG7L" || VDSCenter.Vehicle.InternalModel == "MG708"))
                    {
                        if (family == "LSM" || family == "IPK")
                        {
                            if (tempHexaString.Length >= 10)
                            {
                                // LSM and IPK need at least 10 characters. The first 4 read
                                // characters go through HexSext2ASCII and the rest are kept as
                                // read. The values match when HexSext2ASCII of the target VIN ends
                                // with that string.
                                vinFlag = VDSCenter.HexSext2ASCII(vin).ToUpper().EndsWith((VDSCenter.HexSext2ASCII(tempHexaString.Substring(0, 4)) + tempHexaString.Substring(4)).ToUpper());
                            }
                        }
                        else if (family == "BCM")
                        {
                            if (tempHexaString.Length > 22)
                            {
                                // BCM does the same with the first 22 read characters and needs
                                // more than 22 characters read.
                                vinFlag = VDSCenter.HexSext2ASCII(vin).ToUpper().EndsWith((VDSCenter.HexSext2ASCII(tempHexaString.Substring(0, 22)) + tempHexaString.Substring(22)).ToUpper());
                            }
                        }
                    }
                }
                // A write is sent only when neither the plain nor the mixed-form comparison
                // matched.
                if (!vinFlag)
                {
                    string tempClearReqType = string.Empty;
                    // A Vin node without ProtocolService or BlockNo adds an empty string to the
                    // write request.
                    string vinWriteService = tempEcuNode.SelectSingleNode("Vin").Attributes["ProtocolService"] == null ? string.Empty : tempEcuNode.SelectSingleNode("Vin").Attributes["ProtocolService"].Value;
                    string vinWriteBlockNo = tempEcuNode.SelectSingleNode("Vin").Attributes["BlockNo"] == null ? string.Empty : tempEcuNode.SelectSingleNode("Vin").Attributes["BlockNo"].Value;
                    tempClearReqType = string.Format("{0}{1}{2}", vinWriteService, vinWriteBlockNo, vin);

                    // For the three-model group the written VIN is built in mixed form, and vin
                    // must have at least 34 characters.
                    if (VDSCenter.Vehicle.InternalModel == "BP11" || VDSCenter.Vehicle.InternalModel == "MG7L" || VDSCenter.Vehicle.InternalModel == "MG708")
                    {
                        if (family == "LSM" || family == "IPK")
                        {
                            // LSM and IPK send VIN characters 18 to 21 unchanged, followed by
                            // HexSext2ASCII of characters 22 to 33.
                            tempClearReqType = string.Format("{0}{1}{2}", vinWriteService, vinWriteBlockNo, (vin.Substring(18, 4) + VDSCenter.HexSext2ASCII(vin.Substring(22, 12))));
                        }
                        else if (family == "BCM")
                        {
                            // BCM sends VIN characters 0 to 21 unchanged, followed by
                            // HexSext2ASCII of characters 22 to 33.
                            tempClearReqType = string.Format("{0}{1}{2}", vinWriteService, vinWriteBlockNo, (vin.Substring(0, 22) + VDSCenter.HexSext2ASCII(vin.Substring(22, 12))));
                        }
                    }

                    GALBERAHexaResult hexaResultX = null;

                    hexaResultX = VDSCore.MiddleWare.GALBERAHexa(family, ecuName, tempClearReqType, false);


                    // The write is logged as status 2 with its request string, so the mixed-form
                    // payload appears in the report.
                    GetWriteResultFile(vinElement, tempClearReqType, hexaResultX, 2);

                    // A failed re-read clears the value, so the check below ends in status 4.
                    hexaResult = VDSCore.MiddleWare.GALBERAHexa(family, ecuName, tempReqType, false);
                    if (hexaResult.galberaResult == 0 && hexaResult.hexaString.Length > tempReqType.Length)
                    {
                        tempHexaString = hexaResult.hexaString.Substring(tempReqType.Length);
                    }
                    else
                    {
                        tempHexaString = "";
                    }
                    // The re-read is compared with the plain hex VIN. For LSM, IPK and BCM on
                    // these models the mixed forms built above are matched as in the first read.
                    var vinFlagAgain = tempHexaString.ToUpper() == vin.ToUpper();
                    if (!vinFlagAgain && (VDSCenter.Vehicle.InternalModel == "BP11" || VDSCenter.Vehicle.InternalModel == "MG7L" || VDSCenter.Vehicle.InternalModel == "MG708"))
                    {
                        if ((family == "LSM" || family == "IPK") && tempHexaString.Length >= 10)
                        {
                            vinFlagAgain = VDSCenter.HexSext2ASCII(vin).ToUpper().EndsWith((VDSCenter.HexSext2ASCII(tempHexaString.Substring(0, 4)) + tempHexaString.Substring(4)).ToUpper());
                        }
                        else if (family == "BCM" && tempHexaString.Length > 22)
                        {
                            vinFlagAgain = VDSCenter.HexSext2ASCII(vin).ToUpper().EndsWith((VDSCenter.HexSext2ASCII(tempHexaString.Substring(0, 22)) + tempHexaString.Substring(22)).ToUpper());
                        }
                    }
                    // The re-read outcome sets status 3 or 4; status 4 lowers result.
                    if (vinFlagAgain)
                    {
                        GetWriteResultFile(vinElement, tempReqType, hexaResult, 3);
                    }
                    else
                    {
                        GetWriteResultFile(vinElement, tempReqType, hexaResult, 4);
                    }
                }
                else
                {
                    if (tempHexaString == string.Empty)
                    {
                        vinElement.InnerText = VdsString.GetVdsString(158);
                        result = false;
                    }
                }
                // The VIN element is added under the ECU whether or not a write was needed.
                ecuElement.AppendChild(vinElement);
            }
        }

        /// <summary>
        /// 写Configure日志
        /// </summary>
        private static void GetWriteConfigureInfo()
        {
            // Runs when the FIT ECU has a Configure node, but takes its blocks from the config ECU
            // node's DataBlock children, and skips blocks without a ReadFirst attribute. A
            // processed block needs ProtocolService, BlockNo, DataBytes, Mask and NumberOfBytes. A
            // missing one throws, and since the only catch surrounds GetWriteFeatureKeyAndVIN's
            // whole ECU loop, the remaining ECUs are then not processed.
            if (configureNode != null)
            {
                // One Configure element per ECU is added first; each block's element is appended
                // to it after that block is done.
                XmlElement configureElement = xmlResult.CreateElement("Configure");
                ecuElement.AppendChild(configureElement);

                XmlNodeList dbListNodes = tempEcuNode.SelectNodes("DataBlock");
                foreach (XmlNode dbNode in dbListNodes)
                {
                    // ReadFirst "true", in any case, takes the masked-merge path. Any other value
                    // overwrites the block with DataBytes.
                    if (dbNode.Attributes["ReadFirst"] != null)
                    {
                        string tempReadProtocolService = dataBlockReadProtocolService;
                        string tempProtocolService = dbNode.Attributes["ProtocolService"].Value;
                        string blockNo = dbNode.Attributes["BlockNo"].Value;
                        string dataBytes = dbNode.Attributes["DataBytes"].Value;
                        string mask = dbNode.Attributes["Mask"].Value;
                        // NumberOfBytes is converted with VDSCenter.HexStr2Dec; the code expects
                        // two characters per byte in DataBytes and in read values.
                        int numberOfBytes = VDSCenter.HexStr2Dec(dbNode.Attributes["NumberOfBytes"].Value);
                        string isReadFirst = dbNode.Attributes["ReadFirst"].Value.ToLower();

                        // Data blocks use the FeatureKey read service, then the VIN one, then
                        // "22".
                        if (tempReadProtocolService == string.Empty) tempReadProtocolService = "22";

                        //数据块长度是否正确
                        if (dataBytes.Length != numberOfBytes * 2)
                        {
                            // DataBytes must be NumberOfBytes * 2 characters long; a parsed 4
                            // needs 8 characters. A mismatch is reported under this block number
                            // with string 393, lowers result, and nothing is read or written for
                            // the block.
                            var dataBlockElement = xmlResult.CreateElement("DataBlock");
                            dataBlockElement.InnerText = VdsString.GetVdsString(393) + "！";
                            result = false;
                            configureElement.AppendChild(dataBlockElement);
                            var blockNoAttribute = xmlResult.CreateAttribute("blockNo");
                            blockNoAttribute.Value = blockNo;
                            dataBlockElement.Attributes.Append(blockNoAttribute);
                        }
                        else
                        {
                            if (isReadFirst == "true")
                            {
                                //读前写后
                                string readReqType = string.Format("{0}{1}", tempReadProtocolService, blockNo);
                                // For the three-model group the read request depends on the
                                // family, while the write requests below follow the same pattern.
                                if (VDSCenter.Vehicle.InternalModel == "BP11" || VDSCenter.Vehicle.InternalModel == "MG7L" || VDSCenter.Vehicle.InternalModel == "MG708")
                                {
                                    if (family == "IPK")//仪表 22f194 22b002 22b003
                                    {
                                        // IPK: "06030000", the block number, then half of
                                        // NumberOfBytes as two hex digits. With integer division,
                                        // 8 bytes give "04" and 7 bytes give "03".
                                        readReqType = string.Format("{0}{1}{2}", "06030000", blockNo, (numberOfBytes / 2).ToString("X2").PadLeft(2, '0'));
                                        // When the half is 10 ("0A"), the fixed request
                                        // "06030000460A" is used regardless of block number.
                                        if ((numberOfBytes / 2).ToString("X2").PadLeft(2, '0') == "0A")
                                        {
                                            readReqType = "06030000460A";
                                        }
                                    }
                                    else if (family == "LSM" || family == "BCM")//车身	22f190
                                    {
                                        // LSM and BCM send "08" plus the block number; FFC sends
                                        // "08" alone.
                                        readReqType = "08" + blockNo;
                                    }
                                    else if (family == "FFC")//前视摄像头	22a109
                                    {
                                        readReqType = "08";
                                    }
                                }
                                string tempRealValue = string.Empty;

                                // In C# && binds tighter than ||, so this is two complete clauses,
                                // each naming a model, block C050, family EMS and one ECU. A match
                                // runs ChangeTo02Session before the read, and the step after both
                                // paths sends "1101" and restarts the transaction.
                                if (VDSCenter.Vehicle.InternalModel == "ZP11" && blockNo == "C050" && family.Equals("EMS") && VDSCenter.Vehicle[family].ActionEcu.HardwareNumber == "10035970"
                                    || VDSCenter.Vehicle.InternalModel == "AP11" && blockNo == "C050" && family.Equals("EMS") && ecuName == "EMS_11001200")
                                {
                                    ChangeTo02Session("");
                                }

                                GALBERAHexaResult hexaResult = VDSCore.MiddleWare.GALBERAHexa(family, ecuName, readReqType, false);

                                XmlElement dataBlockElement = xmlResult.CreateElement("DataBlock");

                                //BCM，IPK第三字节有返回，读取的时候需要前两字节截掉
                                if (hexaResult.galberaResult == 0)
                                {
                                    // After a successful read, BCM and IPK in the three-model
                                    // group drop only the first two reply characters. Other ECUs
                                    // drop as many characters as the request has. Both keep at
                                    // most NumberOfBytes * 2 characters, and a failed read leaves
                                    // the value empty.
                                    bool isTrue = false;
                                    if (VDSCenter.Vehicle.InternalModel == "BP11" || VDSCenter.Vehicle.InternalModel == "MG7L" || VDSCenter.Vehicle.InternalModel == "MG708")
                                    {
                                        if (family == "BCM" || family == "IPK")
                                        {
                                            tempRealValue = hexaResult.hexaString.Substring(2);
                                            if (tempRealValue.Length > numberOfBytes * 2)
                                            {
                                                tempRealValue = tempRealValue.Substring(0, numberOfBytes * 2);
                                            }
                                            isTrue = true;
                                        }
                                    }
                                    if (isTrue == false && string.IsNullOrEmpty(tempRealValue))
                                    {
                                        // With a 6-character request, 4 bytes and reply
                                        // "ABCDEF11223344556677", last is "11223344556677" and the
                                        // first 8 characters, "11223344", are kept.
                                        string last = hexaResult.hexaString.Substring(readReqType.Length);
                                        if (last.Length > numberOfBytes * 2)
                                        {
                                            tempRealValue = last.Substring(0, numberOfBytes * 2);
                                        }
                                        else
                                        {
                                            tempRealValue = last;
                                        }
                                    }
                                }

                                // The first read is logged as status 1 before any merge.
                                GetWriteResultFile(dataBlockElement, readReqType, hexaResult, 1);

                                string tempMaskData = string.Empty, tempSecCur = string.Empty, tempSecMask = string.Empty, tempSecSource = string.Empty;
                                // A mask made only of '0' characters and spaces counts as empty;
                                // any other character triggers the merge.
                                if (mask.Replace("0", "").Trim() != "")//不为全0
                                {
                                    // Merge pipeline: the mask goes through HexStr2Sec and
                                    // HexSec2Opposite. SecAndSec combines the result with the read
                                    // value, HexSecAddSec combines that with DataBytes, and
                                    // HexStr2Sixteen gives the merged string.
                                    tempSecMask = VDSCenter.HexSec2Opposite(VDSCore.HexStr2Sec(mask));
                                    tempSecCur = VDSCenter.SecAndSec(tempRealValue, VDSCenter.HexStr2Sixteen(tempSecMask));
                                    tempSecSource = VDSCenter.HexSecAddSec(VDSCore.HexStr2Sec(tempSecCur), VDSCore.HexStr2Sec(dataBytes));
                                    tempMaskData = VDSCenter.HexStr2Sixteen(tempSecSource);
                                    // The merged string is left-padded with '0' to NumberOfBytes *
                                    // 2 characters. With 4 bytes, "1A2B3C" becomes "001A2B3C".
                                    if (tempMaskData.Length < numberOfBytes * 2)
                                    {
                                        int loss = numberOfBytes * 2 - tempMaskData.Length;
                                        string lossStr = "";
                                        for (int i = 0; i < loss; i++)
                                        {
                                            lossStr += "0";
                                        }
                                        tempMaskData = lossStr + tempMaskData;
                                    }
                                }
                                else
                                {
                                    // With an empty mask the merged value equals the read value,
                                    // so the comparison below sends no write for this block.
                                    tempMaskData = tempRealValue;
                                }

                                // No write is sent when the merged value equals what the ECU
                                // already holds. bareData keeps the bare data for comparison after the
                                // write.
                                if (tempRealValue != tempMaskData)
                                {
                                    // bareData keeps the merged data alone; tempMaskData becomes
                                    // the full write request.
                                    string bareData = tempMaskData;

                                    // Default write request: write service, block number, merged
                                    // data.
                                    tempMaskData = string.Format("{0}{1}{2}", tempProtocolService, blockNo, tempMaskData);

                                    if (VDSCenter.Vehicle.InternalModel == "BP11" || VDSCenter.Vehicle.InternalModel == "MG7L" || VDSCenter.Vehicle.InternalModel == "MG708")
                                    {
                                        if (family == "IPK")//仪表 22f194 22b002 22b003
                                        {
                                            // IPK write: prefix "07030000", block number, the same
                                            // length byte as the read, then the data.
                                            tempMaskData = string.Format("{0}{1}{2}{3}", "07030000", blockNo, (numberOfBytes / 2).ToString("X2").PadLeft(2, '0'), bareData);
                                            if ((numberOfBytes / 2).ToString("X2").PadLeft(2, '0') == "0A")
                                            {
                                                // A length byte of "0A" uses the fixed prefix
                                                // "07030000460A" before the data.
                                                tempMaskData = "07030000460A" + bareData;
                                            }
                                        }
                                        else if (family == "LSM" || family == "BCM")//车身	22f190
                                        {
                                            // LSM and BCM keep the default layout; FFC drops the
                                            // block number.
                                            tempMaskData = tempProtocolService + blockNo + bareData;
                                        }
                                        else if (family == "FFC")//前视摄像头	22a109
                                        {
                                            tempMaskData = tempProtocolService + bareData;
                                        }
                                    }

                                    GALBERAHexaResult hexaResultX = null;

                                    // IP22EU ECM block C050 is written through
                                    // WriteProgramingModeParaMeterHexa with a fixed security
                                    // profile. It returns null when any step after the write
                                    // fails, and a null reply is then logged as a failed write.
                                    if (VDSCenter.Vehicle.InternalModel.Equals("IP22EU") && family.Equals("ECM") && blockNo.Equals("C050"))
                                    {
                                        var security = new SecurityProperty()
                                        {
                                            Name = "SeedKeyToEMS",
                                            Logic = true,
                                            SeedLength = 4,
                                            SendKey = "2706",
                                            ReqSeed = "2705",
                                            AlgorithmNum = 3
                                        };

                                        hexaResultX = WriteProgramingModeParaMeterHexa(family, ecuName, tempMaskData, security);
                                    }
                                    else
                                    {
                                        // All other blocks are written with a single middleware
                                        // request.
                                        hexaResultX = VDSCore.MiddleWare.GALBERAHexa(family, ecuName, tempMaskData, false);
                                    }

                                    // The write is logged as status 2 with the full request
                                    // string.
                                    GetWriteResultFile(dataBlockElement, tempMaskData, hexaResultX, 2);

                                    // For block A8 on the listed model and ECU combinations,
                                    // "31FB" is sent after the write; its reply is not checked.
                                    if (VDSCenter.Vehicle.InternalModel.Equals("BP13") && family.Equals("EMS") && blockNo.Equals("A8"))
                                    {
                                        VDSCore.MiddleWare.GALBERAHexa(family, ecuName, "31FB", false);
                                    }

                                    if (VDSCenter.Vehicle.InternalModel.Equals("IS12_18T") && family.Equals("ECM") && blockNo.Equals("A8"))
                                    {
                                        VDSCore.MiddleWare.GALBERAHexa(family, ecuName, "31FB", false);
                                    }
                                    if (VDSCenter.Vehicle.InternalModel.Equals("BP12") && ecuName == "EMS_11014600" && blockNo.Equals("A8"))
                                    {
                                        VDSCore.MiddleWare.GALBERAHexa(family, ecuName, "31FB", false);
                                    }
                                    if ((VDSCenter.Vehicle.InternalModel.Equals("IP21") && (ecuName == "EMS_10001000" || ecuName == "EMS_10008000"))
                                        || (VDSCenter.Vehicle.InternalModel.Equals("IP22") && (ecuName == "EMS_10008100" || ecuName == "EMS_10007500")))
                                    {
                                        if (blockNo.Equals("A8"))
                                        {
                                            VDSCore.MiddleWare.GALBERAHexa(family, ecuName, "31FB", false);
                                        }
                                    }

                                    // For BP12 EMS_11014600 block 50, the transaction is restarted
                                    // and security applied again before the re-read; the outcome
                                    // of SendSeedKeySuccess is not checked here.
                                    if (VDSCenter.Vehicle.InternalModel.Equals("BP12") && ecuName == "EMS_11014600" && blockNo.Equals("50"))
                                    {
                                        VDSCore.MiddleWare.SAICECUEndTransaction(family, ecuName);
                                        VDSCore.MiddleWare.SAICECUBeginTransaction(family, ecuName);
                                        SendSeedKeySuccess();/* 需求文档中 EMS：Bp12也是直接使用中间件读取*/
                                    }

                                    // The verifying re-read strips the full request echo, except for
                                    // BCM and IPK on the three models, which use the same
                                    // two-character cut as the first read; both are truncated to
                                    // the block size as in the first read.
                                    hexaResult = VDSCore.MiddleWare.GALBERAHexa(family, ecuName, readReqType, false);
                                    // This branch applies only to a successful re-read from BCM or
                                    // IPK in the three-model group, with more than 2 characters
                                    // returned.
                                    if (hexaResult.galberaResult == 0 && (VDSCenter.Vehicle.InternalModel == "BP11" || VDSCenter.Vehicle.InternalModel == "MG7L" || VDSCenter.Vehicle.InternalModel == "MG708") && (family == "BCM" || family == "IPK") && hexaResult.hexaString.Length > 2)
                                    {
                                        tempRealValue = hexaResult.hexaString.Substring(2);
                                        if (tempRealValue.Length > numberOfBytes * 2)
                                        {
                                            tempRealValue = tempRealValue.Substring(0, numberOfBytes * 2);
                                        }
                                    }
                                    else if (hexaResult.galberaResult == 0 && hexaResult.hexaString.Length > readReqType.Length)
                                    {
                                        // Other ECUs drop the request-length prefix, and both
                                        // branches keep at most NumberOfBytes * 2 characters.
                                        tempRealValue = hexaResult.hexaString.Substring(readReqType.Length);
                                        if (tempRealValue.Length > numberOfBytes * 2)
                                        {
                                            tempRealValue = tempRealValue.Substring(0, numberOfBytes * 2);
                                        }
                                    }
                                    else
                                    {
                                        // A failed or too-short re-read clears the value, so the
                                        // comparison below gives status 4.
                                        tempRealValue = "";
                                    }
                                    // Exact comparison of the re-read with the merged data: 3 on a
                                    // match, 4 otherwise.
                                    if (tempRealValue == bareData)
                                    {
                                        GetWriteResultFile(dataBlockElement, readReqType, hexaResult, 3);
                                    }
                                    else
                                    {
                                        GetWriteResultFile(dataBlockElement, readReqType, hexaResult, 4);
                                    }
                                }
                                else
                                {
                                    // With no write needed, both the read and the merged value are
                                    // empty only after a failed or empty read with an empty mask.
                                    // That case is reported with string 158 and lowers result.
                                    if (tempRealValue == string.Empty)
                                    {
                                        dataBlockElement.InnerText = VdsString.GetVdsString(158);
                                        result = false;
                                    }
                                }
                                // The block element is appended after its children are filled,
                                // then given a blockNo attribute.
                                configureElement.AppendChild(dataBlockElement);
                                var blockNoAttribute = xmlResult.CreateAttribute("blockNo");
                                blockNoAttribute.Value = blockNo;
                                dataBlockElement.Attributes.Append(blockNoAttribute);
                            }
                            else
                            {
                                // The overwrite path builds its read request exactly like the
                                // merge path.
                                string readReqType = string.Format("{0}{1}", tempReadProtocolService, blockNo);
                                if (VDSCenter.Vehicle.InternalModel == "BP11" || VDSCenter.Vehicle.InternalModel == "MG7L" || VDSCenter.Vehicle.InternalModel == "MG708")
                                {
                                    if (family == "IPK")//仪表 22f194 22b002 22b003
                                    {
                                        readReqType = string.Format("{0}{1}{2}", "06030000", blockNo, (numberOfBytes / 2).ToString("X2").PadLeft(2, '0'));
                                        if ((numberOfBytes / 2).ToString("X2").PadLeft(2, '0') == "0A")
                                        {
                                            readReqType = "06030000460A";
                                        }
                                    }
                                    else if (family == "LSM" || family == "BCM")//车身	22f190
                                    {
                                        readReqType = "08" + blockNo;
                                    }
                                    else if (family == "FFC")//前视摄像头	22a109
                                    {
                                        readReqType = "08";
                                    }
                                }
                                string tempRealValue = string.Empty;

                                if (VDSCenter.Vehicle.InternalModel == "ZP11" && blockNo == "C050" && family.Equals("EMS") && VDSCenter.Vehicle[family].ActionEcu.HardwareNumber == "10035970"
                                    || (VDSCenter.Vehicle.InternalModel == "AP11" && blockNo == "C050" && family.Equals("EMS") && ecuName == "EMS_11001200"))
                                { //AP11未验证 IS11_20T 发现不切换生接-28，EMS写VIN不成功
                                    ChangeTo02Session("");
                                }

                                // The read and reply handling match the merge path: IPK and BCM in
                                // the three-model group drop two characters, others drop the
                                // request length, and the value is capped at the block size.
                                GALBERAHexaResult hexaResult = VDSCore.MiddleWare.GALBERAHexa(family, ecuName, readReqType, false);

                                XmlElement dataBlockElement = xmlResult.CreateElement("DataBlock");

                                //BCM，IPK第三字节有返回，读取的时候需要前两字节截掉
                                if (hexaResult.galberaResult == 0)
                                {
                                    bool isTrue = false;
                                    if (VDSCenter.Vehicle.InternalModel == "BP11" || VDSCenter.Vehicle.InternalModel == "MG7L" || VDSCenter.Vehicle.InternalModel == "MG708")
                                    {
                                        if (family == "BCM" || family == "IPK")//仪表 22f194 22b002 22b003
                                        {
                                            tempRealValue = hexaResult.hexaString.Substring(2);
                                            if (tempRealValue.Length > numberOfBytes * 2)
                                            {
                                                tempRealValue = tempRealValue.Substring(0, numberOfBytes * 2);
                                            }
                                            isTrue = true;
                                        }
                                    }
                                    if (isTrue == false && string.IsNullOrEmpty(tempRealValue))
                                    {
                                        string last = hexaResult.hexaString.Substring(readReqType.Length);
                                        if (last.Length > numberOfBytes * 2)
                                        {
                                            tempRealValue = last.Substring(0, numberOfBytes * 2);
                                        }
                                        else
                                        {
                                            tempRealValue = last;
                                        }
                                    }
                                }

                                // Logged as status 1 before the comparison with DataBytes.
                                GetWriteResultFile(dataBlockElement, readReqType, hexaResult, 1);

                                // writeStatusElement is never appended, so the text set on it at the
                                // end of this path does not reach the report. The result flag is
                                // still lowered.
                                XmlElement writeStatusElement = xmlResult.CreateElement("WriteStatus");
                                //写

                                if (tempRealValue != dataBytes)
                                {
                                    // DataBytes is written in full only when the read value
                                    // differs; the comparison is exact, so a difference in letter
                                    // case also triggers a write.
                                    string tempMaskData = string.Format("{0}{1}{2}", tempProtocolService, blockNo, dataBytes);

                                    // The three-model group rewrites the request as in the merge
                                    // path, with DataBytes as the data.
                                    if (VDSCenter.Vehicle.InternalModel == "BP11" || VDSCenter.Vehicle.InternalModel == "MG7L" || VDSCenter.Vehicle.InternalModel == "MG708")
                                    {
                                        if (family == "IPK")//仪表 22f194 22b002 22b003
                                        {
                                            tempMaskData = string.Format("{0}{1}{2}{3}", "07030000", blockNo, (numberOfBytes / 2).ToString("X2").PadLeft(2, '0'), dataBytes);
                                            if ((numberOfBytes / 2).ToString("X2").PadLeft(2, '0') == "0A")
                                            {
                                                tempMaskData = "07030000460A" + dataBytes;
                                            }
                                        }
                                        else if (family == "LSM" || family == "BCM")//车身	22f190
                                        {
                                            tempMaskData = tempProtocolService + blockNo + dataBytes;
                                        }
                                        else if (family == "FFC")//前视摄像头	22a109
                                        {
                                            tempMaskData = tempProtocolService + dataBytes;
                                        }
                                    }

                                    GALBERAHexaResult hexaResultX = null;

                                    // IP22EU ECM block C050 again goes through
                                    // WriteProgramingModeParaMeterHexa with a fixed profile.
                                    if (VDSCenter.Vehicle.InternalModel.Equals("IP22EU") && family.Equals("ECM") && blockNo.Equals("C050"))
                                    {
                                        var security = new SecurityProperty()
                                        {
                                            Name = "SeedKeyToEMS",
                                            Logic = true,
                                            SeedLength = 4,
                                            SendKey = "2706",
                                            ReqSeed = "2705",
                                            AlgorithmNum = 3
                                        };

                                        hexaResultX = WriteProgramingModeParaMeterHexa(family, ecuName, tempMaskData, security);
                                    }
                                    else
                                    {
                                        // For these EMS and ECM combinations, block 50 has its own
                                        // unlock sequence. The BP12 test compares currentECU.Name,
                                        // which SendSeedKeySuccess set, instead of ecuName.
                                        if ((VDSCenter.Vehicle.InternalModel.Equals("IS12_18T") && family.Equals("ECM"))
                                            || (VDSCenter.Vehicle.InternalModel.Equals("BP12") && currentECU.Name == "EMS_11014600")
                                            || (VDSCenter.Vehicle.InternalModel.Equals("IP21") && (ecuName == "EMS_10001000" || ecuName == "EMS_10008000"))
                                            || (VDSCenter.Vehicle.InternalModel.Equals("IP22") && (ecuName == "EMS_10008100" || ecuName == "EMS_10007500")))
                                        { //AP11未验证 IS11_20T 发现不切换生接-28，EMS写VIN不成功
                                            if (blockNo.Equals("50"))
                                            {
                                                // If "1085" fails, continue moves to the next
                                                // DataBlock. No element is appended for this block,
                                                // and the step at the end of the block loop is
                                                // skipped for it.
                                                if(VDSCore.MiddleWare.GALBERAHexa(family, ecuName, "1085", false).galberaResult != 0)
                                                {
                                                    continue;
                                                }

                                                var security = new SecurityProperty()
                                                {
                                                    Name = "EMSCONF",
                                                    Logic = true,
                                                    SeedLength = 4,
                                                    SendKey = "2704",
                                                    ReqSeed = "2703",
                                                    AlgorithmNum = 3
                                                };

                                                // The EMSCONF profile, with request/send pair
                                                // "2703"/"2704", is set on currentECU and then
                                                // validated by name through the middleware.
                                                currentECU.SetSecurityProperty(security);

                                                // On failed validation the transaction is ended and
                                                // hexaResultX stays null, so the write is logged as
                                                // failed and the re-read below runs after the end
                                                // call.
                                                if (VDSCore.MiddleWare.SAICSKValidate(family, ecuName, security.Name).galberaResult != 0)
                                                {
                                                    VDSCore.MiddleWare.SAICECUEndTransaction(family, ecuName);
                                                }
                                                else
                                                {
                                                    hexaResultX = VDSCore.MiddleWare.GALBERAHexa(family, ecuName, tempMaskData, false);
                                                }

                                                // "1101" is sent whether the validation passed or
                                                // failed.
                                                VDSCore.MiddleWare.GALBERAHexa(family, ecuName, "1101", false);
                                            }
                                            else//其他块号不先切换回CONF,待VIN块号写入后再切回CONF【需求30-2886_EMS】
                                                hexaResultX = VDSCore.MiddleWare.GALBERAHexa(family, ecuName, tempMaskData, false);
                                        }
                                        else//原逻辑
                                        {
                                            // All other model, family and block combinations use a
                                            // single middleware write.
                                            hexaResultX = VDSCore.MiddleWare.GALBERAHexa(family, ecuName, tempMaskData, false);
                                        }
                                    }

                                    // Logged as status 2 with the full request, or with an empty
                                    // reply when hexaResultX is null.
                                    GetWriteResultFile(dataBlockElement, tempMaskData, hexaResultX, 2);

                                    if (VDSCenter.Vehicle.InternalModel.Equals("BP13") && family.Equals("EMS") && blockNo.Equals("A8"))
                                    {
                                        VDSCore.MiddleWare.GALBERAHexa(family, ecuName, "31FB", false);
                                    }

                                    if (VDSCenter.Vehicle.InternalModel.Equals("IS12_18T") && family.Equals("ECM") && blockNo.Equals("A8"))
                                    {
                                        VDSCore.MiddleWare.GALBERAHexa(family, ecuName, "31FB", false);
                                    }
                                    if (VDSCenter.Vehicle.InternalModel.Equals("BP12") && ecuName == "EMS_11014600" && blockNo.Equals("A8"))
                                    {
                                        VDSCore.MiddleWare.GALBERAHexa(family, ecuName, "31FB", false);
                                    }
                                    if ((VDSCenter.Vehicle.InternalModel.Equals("IP21") && (ecuName == "EMS_10001000" || ecuName == "EMS_10008000"))
                                        || (VDSCenter.Vehicle.InternalModel.Equals("IP22") && (ecuName == "EMS_10008100" || ecuName == "EMS_10007500")))
                                    {
                                        if (blockNo.Equals("A8"))
                                        {
                                            VDSCore.MiddleWare.GALBERAHexa(family, ecuName, "31FB", false);
                                        }
                                    }
                                    // BP12, IP21 and IP22 EMS ECUs on block 50 restart the
                                    // transaction and apply security again after the write; each
                                    // restart comes from a separate check.
                                    if (VDSCenter.Vehicle.InternalModel.Equals("BP12") && ecuName == "EMS_11014600" && blockNo.Equals("50"))
                                    {
                                        VDSCore.MiddleWare.SAICECUEndTransaction(family, ecuName);
                                        VDSCore.MiddleWare.SAICECUBeginTransaction(family, ecuName);
                                        SendSeedKeySuccess();/* 需求文档中 EMS：Bp12也是直接使用中间件读取*/
                                    }

                                    if (VDSCenter.Vehicle.InternalModel.Equals("IP21"))
                                    {
                                        if (ecuName == "EMS_10001000" || ecuName == "EMS_10008000")
                                        {
                                            if (blockNo.Equals("50"))
                                            {
                                                VDSCore.MiddleWare.SAICECUEndTransaction(family, ecuName);
                                                VDSCore.MiddleWare.SAICECUBeginTransaction(family, ecuName);
                                                SendSeedKeySuccess();/* 需求文档中 EMS：Bp12也是直接使用中间件读取*/
                                            }
                                        }
                                    }
                                    if (VDSCenter.Vehicle.InternalModel.Equals("IP22"))
                                    {
                                        if (ecuName == "EMS_10008100" || ecuName == "EMS_10007500")
                                        {
                                            if (blockNo.Equals("50"))
                                            {
                                                VDSCore.MiddleWare.SAICECUEndTransaction(family, ecuName);
                                                VDSCore.MiddleWare.SAICECUBeginTransaction(family, ecuName);
                                                SendSeedKeySuccess();/* 需求文档中 EMS：Bp12也是直接使用中间件读取*/
                                            }
                                        }
                                    }

                                    // A failed re-read matches neither branch, so tempRealValue
                                    // keeps the first read, which differed from DataBytes, and the
                                    // block ends in status 4.
                                    hexaResult = VDSCore.MiddleWare.GALBERAHexa(family, ecuName, readReqType, false);
                                    if (hexaResult.galberaResult == 0 && (VDSCenter.Vehicle.InternalModel == "BP11" || VDSCenter.Vehicle.InternalModel == "MG7L" || VDSCenter.Vehicle.InternalModel == "MG708") && (family == "BCM" || family == "IPK") && hexaResult.hexaString.Length > 2)
                                    {
                                        tempRealValue = hexaResult.hexaString.Substring(2);
                                        if (tempRealValue.Length > numberOfBytes * 2)
                                        {
                                            tempRealValue = tempRealValue.Substring(0, numberOfBytes * 2);
                                        }
                                    }
                                    else if (hexaResult.galberaResult == 0 && hexaResult.hexaString.Length > readReqType.Length)
                                    {
                                        tempRealValue = hexaResult.hexaString.Substring(readReqType.Length);
                                        if (tempRealValue.Length > numberOfBytes * 2)
                                        {
                                            tempRealValue = tempRealValue.Substring(0, numberOfBytes * 2);
                                        }
                                    }

                                    // Exact comparison with DataBytes: 3 on a match, 4 otherwise.
                                    if (tempRealValue == dataBytes)
                                    {
                                        GetWriteResultFile(dataBlockElement, readReqType, hexaResult, 3);
                                    }
                                    else
                                    {
                                        GetWriteResultFile(dataBlockElement, readReqType, hexaResult, 4);
                                    }
                                }
                                else
                                {
                                    if (tempRealValue == string.Empty)
                                    {
                                        writeStatusElement.InnerText = VdsString.GetVdsString(158);
                                        result = false;
                                    }
                                }
                                // Block element appended and given a blockNo attribute, as in the
                                // merge path.
                                configureElement.AppendChild(dataBlockElement);
                                var blockNoAttribute = xmlResult.CreateAttribute("blockNo");
                                blockNoAttribute.Value = blockNo;
                                dataBlockElement.Attributes.Append(blockNoAttribute);
                            }
                            // Runs after either path for the same two EMS C050 cases that used
                            // ChangeTo02Session before the read: sends "1101", restarts the
                            // transaction and validates security again.
                            if (VDSCenter.Vehicle.InternalModel == "ZP11" && blockNo == "C050" && family.Equals("EMS") && VDSCenter.Vehicle[family].ActionEcu.HardwareNumber == "10035970"
                                || VDSCenter.Vehicle.InternalModel == "AP11" && blockNo == "C050" && family.Equals("EMS") && ecuName == "EMS_11001200")//写完VIN，切回默认模式
                            {
                                VDSCore.MiddleWare.GALBERAHexa(family, ecuName, "1101", false);
                                VDSCore.MiddleWare.SAICECUEndTransaction(family, ecuName);
                                VDSCore.MiddleWare.SAICECUBeginTransaction(family, ecuName);
                                SendSeedKeySuccess();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Collects six IPK data ranges, XORs their bytes into a one-byte checksum, and writes it
        /// back together with a value read from the ECU. The requests use the "06030000" read
        /// prefix and the "07030000" write prefix that GetWriteConfigureInfo uses for IPK blocks.
        /// </summary>
        private static void writeMore(string family, string ecuName)
        {


            // Fixed read requests, sent in this order; their replies are concatenated in the same
            // order.
            string[] readReqTypes =
            {

                "060300002D10",
                "060300003D10",
                "060300004D10",
                "060300005D10",
                "060300006D10",
                "060300007D03"

            };

            GALBERAHexaResult hexaResult;

            StringBuilder dataBuilder = new StringBuilder();


            foreach (var item in readReqTypes)
            {
                hexaResult = VDSCore.MiddleWare.GALBERAHexa(family, ecuName, item, false);

                // Each reply must start with "A0"; its remaining characters are appended. Any
                // other or null reply returns before anything is written.
                if (hexaResult.hexaString != null && hexaResult.hexaString.StartsWith("A0"))
                {
                    dataBuilder.Append(hexaResult.hexaString.Substring(2));
                }
                else
                {
                    return;
                }
            }

            var data = dataBuilder.ToString();

            //求校验值

            int chksm = 0;

            // The checksum starts from the first byte and XORs each following whole byte; a
            // trailing odd character fails the i + 2 check and is ignored. Example: "102007" gives
            // 0x10 ^ 0x20 ^ 0x07 = 0x37, written as "37".
            if (data.Length > 2)
            {
                chksm = Convert.ToInt32(data.Substring(0, 2), 16);
            }

            for (int i = 2; i < data.Length; i += 2)
            {
                if (i + 2 <= data.Length)
                {
                    int byteValue = Convert.ToInt32(data.Substring(i, 2), 16);

                    chksm = chksm ^ byteValue;
                }
            }


            // A separate read whose reply supplies the byte written in front of the checksum.
            hexaResult = VDSCore.MiddleWare.GALBERAHexa(family, ecuName, "060300002C01", false);


            if (hexaResult.hexaString.StartsWith("A0") && hexaResult.hexaString.Length >= 4)
            {
                // Characters 2 and 3 of the reply, the byte after "A0", are written back unchanged
                // ahead of the checksum.
                string typeP_C = hexaResult.hexaString.Substring(2, 2);

                // The checksum is formatted as two hex digits, so a value below 0x10 is padded.
                // Example: 0x0C becomes "0C".
                hexaResult = VDSCore.MiddleWare.GALBERAHexa(family, ecuName, "070300002C01" + typeP_C + Convert.ToString(chksm, 16).PadLeft(2, '0').ToUpper(), false);

                // After a write reply that starts with "A0", the request "12" is sent; its reply
                // is not checked.
                if (hexaResult.hexaString.StartsWith("A0"))
                {
                    VDSCore.MiddleWare.GALBERAHexa(family, ecuName, "12", false);
                }
            }

        }

        /// <summary>
        /// 写临时文件
        /// </summary>
        /// <param name="xmlResult"></param>
        /// <param name="ParentElement"></param>
        /// <param name="statusElement"></param>
        /// <param name="tempReqType"></param>
        /// <param name="tempHexaString"></param>
        /// <param name="status"></param>
        private static void WriteTempFile(XmlDocument xmlResult, XmlElement ParentElement, XmlElement statusElement, string tempReqType, string tempHexaString, int status)
        {
            // Adds two children to ParentElement: a realValue element and the status element.
            // realValue is the reply minus as many leading characters as the request has,
            // upper-cased. With request "AB12" and reply "CD12EF34" it is "EF34", and a reply no
            // longer than the request gives an empty value.
            string tempRealValue = "";
            if (tempHexaString.Length > tempReqType.Length)
            {
                tempRealValue = tempHexaString.Substring(tempReqType.Length, tempHexaString.Length - tempReqType.Length);
            }
            XmlElement realValueElement = xmlResult.CreateElement("realValue");
            realValueElement.InnerText = tempRealValue.ToUpper();
            ParentElement.AppendChild(realValueElement);

            // Status 1 tags the element with readReq and readRes, 2 with writeReq and writeRes,
            // and any other value with readReqAgain and readResAgain, each holding the request and
            // the raw reply.
            if (status == 1)
            {
                XmlAttribute reqAttr = xmlResult.CreateAttribute("readReq");
                reqAttr.Value = tempReqType;
                statusElement.Attributes.Append(reqAttr);
                XmlAttribute resAttr = xmlResult.CreateAttribute("readRes");
                resAttr.Value = tempHexaString;
                statusElement.Attributes.Append(resAttr);
                ParentElement.AppendChild(statusElement);
            }
            else if (status == 2)
            {
                XmlAttribute reqAttr = xmlResult.CreateAttribute("writeReq");
                reqAttr.Value = tempReqType;
                statusElement.Attributes.Append(reqAttr);
                XmlAttribute resAttr = xmlResult.CreateAttribute("writeRes");
                resAttr.Value = tempHexaString;
                statusElement.Attributes.Append(resAttr);
                ParentElement.AppendChild(statusElement);
            }
            else
            {
                XmlAttribute reqAttr = xmlResult.CreateAttribute("readReqAgain");
                reqAttr.Value = tempReqType;
                statusElement.Attributes.Append(reqAttr);
                XmlAttribute resAttr = xmlResult.CreateAttribute("readResAgain");
                resAttr.Value = tempHexaString;
                statusElement.Attributes.Append(resAttr);
                ParentElement.AppendChild(statusElement);
            }
        }

        /// <summary>
        /// 切换到02会话
        /// </summary>
        /// <returns></returns>
        private static GALBERAHexaResult ChangeTo02Session(string tempReqType)
        {
            //1002
            if (VDSCore.MiddleWare.GALBERAHexa(family, ecuName, "1002", false).galberaResult != 0)
            {
                return null;
            }

            // Runs only after "1002" succeeds on the static family and ECU name. It applies a
            // fixed profile to currentECU and runs SetSeedKey, discarding its outcome. Both paths
            // return null.
            SecurityProperty securityObject = new SecurityProperty()
            {
                Name = "SeedKeyToEMS",
                Logic = true,
                SeedLength = 4,
                SendKey = "2706",
                ReqSeed = "2705",
                AlgorithmNum = 3
            };

            currentECU.SetSecurityProperty(securityObject);

            //执行seeskey
            _ = currentECU.SetSeedKey(securityObject);
            return null;
        }

        /// <summary>
        /// 7.1.4:change to prog session by pwd，写VIN
        /// </summary>
        /// <param name="strECUFamily"></param>
        /// <param name="strECUName"></param>
        /// <param name="strReqData"></param>
        /// <param name="spECU"></param>
        /// <returns></returns>
        private static GALBERAHexaResult WriteProgramingModeParaMeterHexa(string strECUFamily, string strECUName, string strReqData, SecurityProperty spECU)
        {
            //1002
            if (VDSCore.MiddleWare.GALBERAHexa(strECUFamily, strECUName, "1002", false).galberaResult != 0)
            {
                // A failed "1002" returns before any security step or write.
                return null;
            }

            // Security is applied to currentECU, so SendSeedKeySuccess must have run for this ECU.
            // A failed seed key returns before the write.
            currentECU.SetSecurityProperty(spECU);

            if (!currentECU.SetSeedKey(spECU))
            {
                return null;
            }

            // The write is sent here; the steps after it decide whether this reply or null is
            // returned.
            GALBERAHexaResult result = VDSCore.MiddleWare.GALBERAHexa(strECUFamily, strECUName, strReqData, false);

            // The transaction is closed around FireCycle.DoFireCycle and then reopened; a failure
            // at any of these steps returns null although the write was already sent.
            if (VDSCore.MiddleWare.SAICECUEndTransaction(strECUFamily, strECUName).galberaResult != 0)
            {
                return null;
            }

            FireCycle.DoFireCycle();

            if (!VDSCore.DeviceStatus)
            {
                return null;
            }

            // A new transaction and a successful SendSeedKeySuccess are required before the write
            // reply is returned; on validation failure SendSeedKeySuccess also ends the
            // transaction.
            if (VDSCore.MiddleWare.SAICECUBeginTransaction(strECUFamily, strECUName).galberaResult != 0)
            {
                return null;
            }

            if (!SendSeedKeySuccess())
            {
                return null;
            }

            return result;
        }

        /// <summary>
        /// 写vin，只针对BP13
        /// </summary>
        /// <param name="familyName"></param>
        /// <param name="ecuName"></param>
        /// <param name="_vin"></param>
        /// <returns></returns>
        private static GALBERAHexaResult WriteVINToECU_BP13(string familyName, string ecuName, string _vin)
        {
            // Writes a VIN with request "3B90" plus the VIN converted by HexASCIIStr2Sixteen,
            // after "1085" and a fixed security profile on the family's ActionEcu. The family
            // object comes from the static family field. The write reply is returned only when the
            // fire cycle, the new transaction and SendSeedKeySuccess all succeed.
            Family vehicleFamily = VDSCenter.Vehicle[family];
            ECU ecu = new ECU();
            ecu = vehicleFamily.ActionEcu ?? vehicleFamily[ecuName];

            //执行切换生产模式
            if (VDSCore.MiddleWare.GALBERAHexa(familyName, ecuName, "1085", false).galberaResult != 0)
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(familyName, ecuName);
                return null;
            }
            SecurityProperty securityObject = new SecurityProperty()
            {
                Name = "SeedKeyNewBCMCon",
                Logic = true,
                SeedLength = 4,
                SendKey = "2706",
                ReqSeed = "2705",
                AlgorithmNum = 3
            };

            // The profile and seed key are applied to vehicleFamily.ActionEcu; a failed seed key
            // returns null before anything is written.
            vehicleFamily.ActionEcu.SetSecurityProperty(securityObject);

            if (!vehicleFamily.ActionEcu.SetSeedKey(securityObject))
            {
                return null;
            }

            _vin = VDSCenter.HexASCIIStr2Sixteen(_vin);

            GALBERAHexaResult result = VDSCore.MiddleWare.GALBERAHexa(familyName, ecuName, "3B90" + _vin, false);

            // "1101" is sent and the fire cycle runs before the device is checked and the
            // transaction reopened.
            VDSCore.MiddleWare.GALBERAHexa(familyName, ecuName, "1101", false);
            FireCycle.DoFireCycle();

            if (!VDSCore.DeviceStatus)
            {
                return null;
            }

            if (VDSCore.MiddleWare.SAICECUBeginTransaction(familyName, ecuName).galberaResult != 0)
            {
                return null;
            }

            if (!SendSeedKeySuccess())
            {
                return null;
            }

            return result;
        }


        /// <summary>
        /// 2.8设置SK
        /// </summary>
        private static bool SendSeedKeySuccess()
        {
            //2.8
            string name = string.Empty;
            // Loads the ECU's CONF security settings from Dataset.DispECUToCONF using the static
            // vehicleModel and ecuNode. It then selects the family's ActionEcu, or the ECU named
            // ecuName when there is none, stores it in currentECU and validates security by
            // profile name. On failure the report element gets a fixed text and the transaction is
            // ended.
            bool logic = false;
            int seedLength = 0;
            string sendKey = string.Empty;
            string reqSeed = string.Empty;
            int algorithmNum = 0;
            Dataset.DispECUToCONF(vehicleModel, ecuNode.Attributes["name"].Value, out name, out logic, out seedLength, out sendKey, out reqSeed, out algorithmNum);

            // family2 and currentECU are set here whatever the validation outcome, so the later
            // currentECU users work on this ECU.
            family2 = VDSCenter.Vehicle[family];
            currentECU = new ECU();
            currentECU = family2.ActionEcu ?? family2[ecuName];
            // BP11 ABS gets "1084" before validation; its reply is not checked.
            if (VDSCore.VehicleBase.InternalModel == "BP11" && family2.Name == "ABS")
            {
                VDSCore.MiddleWare.GALBERAHexa(family2.Name, currentECU.Name, "1084", false);
            }

            SecurityProperty securityObject = new SecurityProperty()
            {
                Name = name,
                Logic = logic,
                SeedLength = seedLength,
                SendKey = sendKey,
                ReqSeed = reqSeed,
                AlgorithmNum = algorithmNum
            };

            currentECU.SetSecurityProperty(securityObject);
            // Success means the middleware validation returned 0.
            bool isSuccess = VDSCore.MiddleWare.SAICSKValidate(family2.Name, currentECU.Name, securityObject.Name).galberaResult == 0;
            if (!isSuccess)
            {
                // GetWriteFeatureKeyAndVIN replaces this text with string 700 when it stops the
                // ECU after a failed call; other callers leave it.
                ecuElement.InnerText = "未开始";
                VDSCore.MiddleWare.SAICECUEndTransaction(family2.Name, currentECU.Name);
            }

            return isSuccess;
        }

        /// <summary>
        /// 配置ECU的FeatureKey和VIN
        /// </summary>
        /// <param name="VehicleModel"></param>
        /// <param name="familyName"></param>
        /// <param name="FeatureKey"></param>
        /// <param name="Vin"></param>
        /// <param name="XmlResult"></param>
        public static bool GetWriteFeatureKeyAndVIN(string VehicleModel, string familyName, string FeatureKey, string Vin, out System.Xml.XmlDocument XmlResult)
        {
            //由于接口的VIN传输的是字符串的ASCII码值，需要转为16进制再进行处理
            if (Vin != null && Vin.Length == 17)
            {
                // Returns the overall result of the run, and the report goes to XmlResult. The
                // comparisons in the VIN writers use the converted, upper-cased form of a
                // 17-character VIN.
                Vin = VDSCenter.Str2Hex(Vin).ToUpper();
            }

            //初始化
            XmlResult = new XmlDocument();
            // XmlResult first gets an empty document. The report built below is handed to it only
            // in the finally block of an ECU that passes the family filter, so a run that stops
            // before that returns the empty document.
            vehicleModel = VehicleModel;
            featureKey = FeatureKey;
            xmlResult = XmlResult;
            vin = Vin;
            result = true;

            xmlResult = new XmlDocument();
            // Each run starts a fresh report whose Vehicle root carries the model as its
            // vehicleSeries attribute.
            xmlResult.LoadXml("<?xml version=\"1.0\" encoding=\"utf-8\" standalone=\"no\"?>\r\n<!--This XML file represents the details of vehicle configuration-->\r\n<Vehicle></Vehicle>");
            //获取Vehicle节点
            XmlNode vehicleNode = xmlResult.SelectSingleNode("Vehicle");
            XmlAttribute vsAttribute = xmlResult.CreateAttribute("vehicleSeries");
            vsAttribute.Value = vehicleModel;
            vehicleNode.Attributes.Append(vsAttribute);

            try
            {
                // FIT path built as in GetReadFeatureKeyAndVIN and stored in fileFullPath.
                datasetPath = Dataset.GetFilePath("Dataset");
                fitFile = Dataset.GetFileName(vehicleModel, "FITFile");
                fileFullPath = string.Format("{0}{1}\\{2}", datasetPath, vehicleModel, fitFile);
                fileFullPath = System.IO.Path.GetFullPath(fileFullPath);

                XmlTextReader txtRead = new XmlTextReader(fileFullPath);
                txtRead.XmlResolver = null;
                XmlDocument fitDoc = new XmlDocument();
                fitDoc.Load(txtRead);
                txtRead.Close();

                family = string.Empty;
                //查找ECU节点

                XmlNodeList listNodesFit = fitDoc.SelectNodes("/ECUFitmentLogic/VehicleData/ECU");

                Dictionary<int, XmlNode> keyValueConfigFileNodes = new Dictionary<int, XmlNode>();
                Dictionary<int, XmlNode> keyValueFitFileNodes = new Dictionary<int, XmlNode>();

                int index = 0;

                // configFile must be set before LoadSMCSDLL, which passes it to
                // CreateConfigFromKey; the same name is then loaded from VdsExeDirectory.
                configFile = "tempConfig.xml";
                LoadSMCSDLL();

                XmlTextReader txtReadConf = new XmlTextReader(System.IO.Path.GetFullPath(System.IO.Path.Combine(VDSCore.VdsExeDirectory, configFile)));
                txtReadConf.XmlResolver = null;
                XmlDocument configDoc = new XmlDocument();
                configDoc.Load(txtReadConf);
                txtReadConf.Close();

                // Config ECUs are matched to FIT ECUs by their Name attribute.
                XmlNodeList listNodesConf = configDoc.SelectNodes("/VehicleConfigData/ECU");

                // Each FIT ECU is paired with the first config ECU whose Name equals its name. FIT
                // ECUs without a match are dropped and the indexes stay contiguous. Example: FIT
                // A, B, C with config entries for A and C gives 0 → A and 1 → C.
                foreach (XmlNode item in listNodesFit)
                {
                    foreach (XmlNode nodeConf in listNodesConf)
                    {
                        if (item.Attributes["name"].Value == nodeConf.Attributes["Name"].Value)
                        {
                            keyValueConfigFileNodes.Add(index, nodeConf);
                            keyValueFitFileNodes.Add(index, item);
                            index++;
                            break;
                        }
                    }
                }

                Family familyObject = null;
                ECU currentEcu = null;

                // Walks the pairs in FIT order. ecuNode and tempEcuNode are shared with the
                // helpers for the length of one step.
                for (int i = 0; i < keyValueFitFileNodes.Count(); i++)
                {
                    //取得节点
                    ecuNode = keyValueFitFileNodes[i];
                    tempEcuNode = keyValueConfigFileNodes[i];
                    // With a familyName, this is the display ECU name used by the filter below.
                    tempDispECU = Dataset.GetECUNameByFamilyName(vehicleModel, familyName);
                    // The empty if branch is a filter. When familyName is given, an ECU whose name
                    // differs from that family's display ECU name is skipped without a report
                    // element. With no familyName, each matched ECU is processed.
                    if (familyName != null && familyName != string.Empty
                        && familyName.Trim() != string.Empty
                        && ecuNode.Attributes["name"] != null
                        && tempDispECU != ecuNode.Attributes["name"].Value)
                    {
                    }
                    else
                    {
                        // The ECU report element exists before any checks, so a skipped ECU still
                        // appears in the report with a failure text or no text.
                        ecuElement = xmlResult.CreateElement("ECU");
                        vehicleNode.AppendChild(ecuElement);

                        ecuNameAttribute = xmlResult.CreateAttribute("name");
                        ecuNameAttribute.Value = ecuNode.Attributes["name"].Value;
                        ecuElement.Attributes.Append(ecuNameAttribute);

                        // Must run before anything that reads family, ecuName or the FIT nodes in
                        // this step.
                        GetWritePreInfo();

                        try
                        {
                            // For the three-model group, TCM gets an empty ECU element and no
                            // other steps. The finally block still runs.
                            if (family == "TCM" && (VDSCenter.Vehicle.InternalModel == "BP11" || VDSCenter.Vehicle.InternalModel == "MG7L" || VDSCenter.Vehicle.InternalModel == "MG708"))
                            {
                                continue;
                            }

                            //获得具体ECU对象
                            //2.1 staring a transcation

                            familyObject = VDSCenter.Vehicle[family];
                            // An unknown family, a missing or differently named ECU, a failed
                            // transaction start, a failed "1003" or failed security all set the
                            // ECU's text to string 700 and move to the next ECU.
                            if (familyObject == null)
                            {
                                ecuElement.InnerText = VdsString.GetVdsString(700);
                                continue;
                            }

                            // With a familyName the family's ActionEcu is used as it is; without
                            // one, CommonFamilyOperation.VehicleSan4Single picks the ECU.
                            if (familyName != null && familyName != string.Empty)
                            {
                                currentEcu = familyObject.ActionEcu;
                            }
                            else
                            {
                                currentEcu = CommonFamilyOperation.VehicleSan4Single(familyObject);
                            }

                            if (currentEcu == null || currentEcu.Name != ecuName)
                            {
                                ecuElement.InnerText = VdsString.GetVdsString(700);
                                continue;
                            }

                            // An end call comes before the begin so that any transaction still
                            // open for this ECU is ended before a new one starts.
                            VDSCore.MiddleWare.SAICECUEndTransaction(familyObject.Name, currentEcu.Name);

                            if (VDSCore.MiddleWare.SAICECUBeginTransaction(familyObject.Name, currentEcu.Name).galberaResult != 0)
                            {
                                ecuElement.InnerText = VdsString.GetVdsString(700);
                                continue;
                            }


                            //开始请求扩展诊断
                            if (family == "ABS/SCS")
                            {
                                // For the families and models checked here, "1003" is sent before
                                // security; a non-zero result skips the ECU.
                                if (VDSCenter.Vehicle.InternalModel == "IP21" || VDSCenter.Vehicle.InternalModel == "IP21MCE" || VDSCenter.Vehicle.InternalModel == "IP2XMY13" || VDSCenter.Vehicle.InternalModel == "IP2X_TT" || VDSCenter.Vehicle.InternalModel == "IP24"|| VDSCenter.Vehicle.InternalModel == "IP22")
                                {
                                    if (VDSCore.MiddleWare.GALBERAHexa(family, ecuName, "1003", false).galberaResult != 0)
                                    {
                                        ecuElement.InnerText = VdsString.GetVdsString(700);
                                        continue;
                                    }
                                }
                            }
                            if(family == "BMS")
                            {
                                if (VDSCenter.Vehicle.InternalModel == "IP24")
                                {
                                    if (VDSCore.MiddleWare.GALBERAHexa(family, ecuName, "1003", false).galberaResult != 0)
                                    {
                                        ecuElement.InnerText = VdsString.GetVdsString(700);
                                        continue;
                                    }
                                }
                            }

                            if (family == "SCS")
                            {
                                if(VDSCenter.Vehicle.InternalModel == "IP2XM2")
                                {
                                    if (VDSCore.MiddleWare.GALBERAHexa(family, ecuName, "1003", false).galberaResult != 0)
                                    {
                                        ecuElement.InnerText = VdsString.GetVdsString(700);
                                        continue;
                                    }
                                }
                            }
                            
                            // On the three-model group, BCM skips SendSeedKeySuccess, which leaves
                            // currentECU as an earlier ECU set it. Other ECUs must pass it.
                            if (family == "BCM")
                            {
                                if (!(VDSCenter.Vehicle.InternalModel == "BP11" || VDSCenter.Vehicle.InternalModel == "MG7L" || VDSCenter.Vehicle.InternalModel == "MG708"))
                                {
                                    if (!SendSeedKeySuccess())
                                    {
                                        ecuElement.InnerText = VdsString.GetVdsString(700);
                                        continue;
                                    }
                                }
                            }
                            else
                            {
                                if (!SendSeedKeySuccess())
                                {
                                    ecuElement.InnerText = VdsString.GetVdsString(700);
                                    continue;
                                }
                            }

                            // The VIN is checked and written before the data blocks, in the same
                            // transaction.
                            GetWriteVinInfo();
                            GetWriteConfigureInfo();

                            // After the blocks, the three-model group recomputes a checksum:
                            // writeMore for IPK, and GM6Chksm.RemoteChksm for BCM.
                            if (VDSCenter.Vehicle.InternalModel.Equals("BP11") || VDSCenter.Vehicle.InternalModel.Equals("MG7L") || VDSCenter.Vehicle.InternalModel.Equals("MG708"))
                            {
                                if (family == "IPK")
                                {
                                    writeMore(family, ecuName);
                                }
                                else if (family == "BCM")
                                {
                                    var gm6 = new GM6Chksm();

                                    gm6.RemoteChksm(family, ecuName);


                                }
                            }
                            // This check uses DisplayModel while the others use InternalModel.
                            // Each EMS VIN writer is followed by "1101", whether or not it wrote
                            // anything.
                            if (VDSCenter.Vehicle.DisplayModel.Equals("BP13") && family.Equals("EMS"))
                            {
                                WriteVINToEMS_BP13(family, ecuName, vin);
                                // This one sends 1101 with the family field, like the branches
                                // below.
                                VDSCore.MiddleWare.GALBERAHexa(family, ecuName, "1101", false);
                            }
                            else if (VDSCenter.Vehicle.InternalModel.Equals("IS12_18T") && family.Equals("ECM") && ecuName.Equals("EMS_10002000"))
                            {
                                // IS12_18T, BP12 and IP21/IP22 EMS ECUs share WriteVINToEMS_IS12,
                                // each from its own branch.
                                WriteVINToEMS_IS12(family, ecuName, vin);
                                VDSCore.MiddleWare.GALBERAHexa(family, ecuName, "1101", false);//切换成扩展诊断模式
                            }
                            else if (VDSCenter.Vehicle.InternalModel.Equals("BP12") && family.Equals("EMS") && ecuName.Equals("EMS_11014600"))
                            {
                                WriteVINToEMS_IS12(family, ecuName, vin);
                                VDSCore.MiddleWare.GALBERAHexa(family, ecuName, "1101", false);
                            }
                            else if ((VDSCenter.Vehicle.InternalModel.Equals("IP21") && (ecuName == "EMS_10001000" || ecuName == "EMS_10008000"))
                                || (VDSCenter.Vehicle.InternalModel.Equals("IP22") && (ecuName == "EMS_10008100" || ecuName == "EMS_10007500")))
                            {
                                WriteVINToEMS_IS12(family, ecuName, vin);
                                VDSCore.MiddleWare.GALBERAHexa(family, ecuName, "1101", false);
                            }
                        }
                        finally
                        {
                            // Runs for each ECU that passes the family filter, including after
                            // continue. It hands the report to the caller and ends the transaction
                            // named by familyObject and currentEcu. These are declared outside the
                            // loop, so after an early continue they may still refer to an earlier
                            // ECU.
                            XmlResult = xmlResult;
                            if (familyObject != null && currentEcu != null)
                            {
                                VDSCore.MiddleWare.SAICECUEndTransaction(familyObject.Name, currentEcu.Name);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception ends the whole run, not just the current ECU, and lowers result.
                result = false;
                Console.WriteLine(ex.ToString());
                VDSCore.Log.Append(ex.ToString());
            }

            return result;
        }

        /// <summary>
        /// 用于刷新控制单元扫描结果
        /// </summary>
        /// <param name="family"></param>
        private static ECU VehicleSan4Single(Family family)
        {
            // Rescans a family to pick the ECU that answers. It resets the family's scan state,
            // then tries its ECUs in list order. The first ECU whose read hardware number is in
            // its HardwareNumberList becomes ActionEcu and has its DTCs read. A disconnect ends
            // the scan and returns null without the status update below.
            family.ActionEcu = null;
            family.DtcCount = 0;
            family.Status = (int)ECUScanStatus.Normal;//因为有KAM等反复扫描，程序不能只在第一次进入配置界面读取变量，重置为Normal
            family.ScanResult = ScanResult.Normal;
            //#1523
            List<ECU> rtdMatchingFaildEcus = new List<ECU>(); ;

            foreach (ECU item in family.EcuList)
            {
                // When the device drops, the current ECU's transaction is ended and null returned.
                if (VDSCore.DeviceStatus)
                {
                    try
                    {
                        // Each ECU is marked Scanning before its transaction starts; the branches
                        // below replace the mark with a result.
                        item.ScanResult = ScanResult.Scanning;
                        item.SetSecurityProperty();
                        // A failed transaction start moves to the next ECU; finally still ends the
                        // transaction.
                        if (VDSCore.MiddleWare.SAICECUBeginTransaction(family.Name, item.Name).galberaResult != 0)
                        {
                            continue;
                        }

                        // The parameter read returns the hardware number used for matching.
                        GALBERAReadParameterResult parameterResult = VDSCore.MiddleWare.GALBERAReadParameter(family.Name, item.Name, item.Parameter);
                        //新增RTD DCN校验
                        //硬件号确认
                        SecurityProperty securityRTD = item.SecurityAccess.Properties.Find((SecurityProperty spp) => spp.Name == "RTD");
                        string[] actionArr ={ family.Name, item.Name, securityRTD.Name, securityRTD.Logic.ToString(), "0x2ECDB585",securityRTD.SeedLength.ToString(),
                                                  securityRTD.ReqSeed, securityRTD.SendKey, securityRTD.AlgorithmNum.ToString(), parameterResult.galberaResult.ToString() };
                        List<string> actionList = new List<string>();
                        actionList.AddRange(actionArr);

                        //#1523
                        if (parameterResult.galberaResult == (int)GALBERAErrorCode.EECU_RESULT_VOLTAGEHOLE)
                        {
                            // A voltage error and a failed or empty parameter read each mark the
                            // ECU and move to the next one.
                            item.ScanResult = ScanResult.VoltageError;
                            actionList.AddRange(new string[] { "", "" });
                            continue;

                        }
                        else if (parameterResult.galberaResult != (int)GALBERAErrorCode.EECU_RESULT_SUCCESS
                            || parameterResult.vecArrayParamId[0] == null
                            || parameterResult.vecArrayParamId[0].vecArrayParamIdInner[0] == null)
                        {
                            item.ScanResult = ScanResult.Comuse;
                            actionList.AddRange(new string[] { "", "" });
                            continue;
                        }

                        // The first inner parameter's typeConvert value is the hardware number
                        // compared below.
                        string readHardwareNumber = parameterResult.vecArrayParamId[0].vecArrayParamIdInner[0].typeConvert;
                        List<string> compareHardwareNumbers = new List<string>();
                        compareHardwareNumbers = item.HardwareNumberList;

                        //#1523
                        bool isHardwareCompareSuccess = HardwareNumberCompare(readHardwareNumber, compareHardwareNumbers, item);


                        // With no match the ECU is marked ConfigError, its HardwareNumber is
                        // cleared and the number read is kept in ReadHardwareNumber.
                        if (!isHardwareCompareSuccess)
                        {
                            //没有匹配到硬件号的ecu获取
                            System.Console.WriteLine("ECU Name = " + item.Name +
                                "; ReadFromVehicle = ??; DB indentifier = " + item.HardwareNumber);
                            actionList.AddRange(new string[] { "", "" });
                            item.ScanResult = ScanResult.ConfigError;

                            string hardwareNumber = item.HardwareNumber;
                            //如果匹配失败，则把此硬件号记为乱码，跳过此ECU的读取
                            item.HardwareNumber = "";

                            //如果获取的硬件号为空不赋值
                            if (readHardwareNumber != null || readHardwareNumber != string.Empty)
                            {
                                item.ReadHardwareNumber = readHardwareNumber;
                            }

                            // One failed ECU per family is kept in a local list.
                            bool isIncludeFamily = false;
                            foreach (ECU itemech in rtdMatchingFaildEcus)
                            {
                                if (itemech.Family.Name == item.Family.Name)
                                {
                                    isIncludeFamily = true;
                                }
                            }

                            if (isIncludeFamily == false)
                            {
                                rtdMatchingFaildEcus.Add(item);
                            }
                            continue;
                        }

                        // On a match the DTCs are read and the ECU becomes ActionEcu. The break
                        // ends the scan, and finally ends its transaction.
                        GALBERAReadDTCResult dtcResult = VDSCore.MiddleWare.GALBERAReadDTC(family.Name, item.Name);
                        family.ActionEcu = item;
                        item.DtcInfoArray = dtcResult.vecArrayDTCInfo;
                        if (item.DtcInfoArray == null || item.DtcInfoArray.Length == 0)
                        {
                            item.ScanResult = ScanResult.NoDtc;
                        }
                        else
                        {
                            item.ScanResult = ScanResult.ExistDtc;
                        }

                        StringBuilder strDtcCodes = new StringBuilder();
                        // A null DTC array counts as zero DTCs.
                        int dtcCount = item.DtcInfoArray == null ? 0 : item.DtcInfoArray.Length;
                        if (item.DtcInfoArray != null)
                            foreach (DTCInfo dtc in item.DtcInfoArray)
                            {
                                strDtcCodes.AppendFormat("{0},", dtc.dtcCode.code);
                            }
                        actionList.AddRange(new string[] { dtcCount.ToString(), strDtcCodes.ToString().TrimEnd(',') });
                        //表示相应
                        break;
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex.ToString());
                        VDSCore.Log.Append(ex.ToString());
                        continue;
                    }
                    finally
                    {
                        VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, item.Name);
                    }
                }
                else
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, item.Name);
                    return null;
                }
            }
            
            //#1523
            //判断是否匹配失败
            if (family.ActionEcu == null)
            {
                // No ECU matched. DtcCount -1 marks the family, and its scan-page control shows
                // "X" on a grey background.
                family.Status = (int)ECUScanStatus.Normal;//重置为Normal
                family.DtcCount = -1;
                ThreadSafetyUIHelper.ChangeControlStatus(VDSCenter.VDSForm.vehicleScanPage_Total1.vehicleScanPage1.FamilyList[family.Name], "X");
                ThreadSafetyUIHelper.ChangeControlBackColor(VDSCenter.VDSForm.vehicleScanPage_Total1.vehicleScanPage1.FamilyList[family.Name], Color.FromArgb(196, 196, 192));
            }
            else
            {
                if (family.ActionEcu.DtcInfoArray == null)
                {
                    family.DtcCount = 0;
                }
                else
                {
                    family.DtcCount = family.ActionEcu.DtcInfoArray.Length;
                }

                // A positive DTC count shows the count on a red background; zero shows on green.
                if (family.DtcCount > 0)
                {
                    family.Status = (int)ECUScanStatus.RTDCompareHaveDTC;
                    ThreadSafetyUIHelper.ChangeControlStatus(VDSCenter.VDSForm.vehicleScanPage_Total1.vehicleScanPage1.FamilyList[family.Name], family.DtcCount.ToString());
                    ThreadSafetyUIHelper.ChangeControlBackColor(VDSCenter.VDSForm.vehicleScanPage_Total1.vehicleScanPage1.FamilyList[family.Name], Color.FromArgb(221, 27, 24));
                }
                else
                {
                    family.Status = (int)ECUScanStatus.RTDCompareNoDTC;
                    ThreadSafetyUIHelper.ChangeControlStatus(VDSCenter.VDSForm.vehicleScanPage_Total1.vehicleScanPage1.FamilyList[family.Name], family.DtcCount.ToString());
                    ThreadSafetyUIHelper.ChangeControlBackColor(VDSCenter.VDSForm.vehicleScanPage_Total1.vehicleScanPage1.FamilyList[family.Name], Color.FromArgb(152, 222, 54));
                }
            }
            // The family's scan result is refreshed after its status and DTC count are set.
            family.updateScanResult();
            return family.ActionEcu;
        }

        /// <summary>
        /// 此方法用来判断读取的硬件号与指定的硬件号是否一致
        /// </summary>
        /// <param name="practicalHardwareNumber">读出来的硬件号</param>
        /// <param name="compareHardwareNumber">指定的一个硬件号或者多个硬件号的集合</param>
        /// <returns></returns>
        /// ＃1523
        private static bool HardwareNumberCompare(string practicalHardwareNumber, List<string> compareHardwareNumber, ECU ecu)
        {
            // Linear search with exact string equality. The first match is stored in
            // ecu.HardwareNumber and ends the search, and an empty list gives false.
            bool result = false;
            foreach (string item in compareHardwareNumber)
            {
                if (practicalHardwareNumber == item)
                {
                    result = true;
                    ecu.HardwareNumber = item;
                    break;
                }
                result = false;
            }
            return result;
        }

        /// <summary>
        /// 写vin，只针对BP13用
        /// </summary>
        /// <param name="familyName"></param>
        /// <param name="ecuName"></param>
        /// <param name="_vin"></param>
        private static void WriteVINToEMS_BP13(string familyName, string ecuName, string _vin)
        {
            //执行切换生产模式
            if (VDSCore.MiddleWare.GALBERAHexa(familyName, ecuName, "1085", false).galberaResult != 0)
            {
                // Runs the EMSCONF profile with request/send pair "2705"/"2706" after "1085". A
                // failed "1085" or a failed validation returns without a report entry, and a
                // failed validation also ends the transaction.
                return;
            }
            SecurityProperty securityObject = new SecurityProperty()
            {
                Name = "EMSCONF",
                Logic = true,
                SeedLength = 4,
                SendKey = "2706",
                ReqSeed = "2705",
                AlgorithmNum = 3
            };

            currentECU.SetSecurityProperty(securityObject);

            //执行seeskey
            if (VDSCore.MiddleWare.SAICSKValidate(familyName, ecuName, securityObject.Name).galberaResult != 0)
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(family, ecuName);
                return;
            }
            // Only a non-empty VIN gets a VIN element under the ECU.
            if (!string.IsNullOrEmpty(_vin))
            {
                //执行写入
                string tempReqType = "2190";
                string tempRealValue = string.Empty;
                string tempHexaString = string.Empty;

                // Reads "2190" and keeps the reply after the 4-character request prefix.
                GALBERAHexaResult hexaResult = VDSCore.MiddleWare.GALBERAHexa(familyName, ecuName, tempReqType, false);
                XmlElement vinElement = xmlResult.CreateElement("VIN");

                if (hexaResult.galberaResult == 0 && hexaResult.hexaString.Length > tempReqType.Length)
                {
                    tempHexaString = hexaResult.hexaString.Substring(tempReqType.Length);
                }

                GetWriteResultFile(vinElement, tempReqType, hexaResult, 1);

                // Case-insensitive comparison against _vin; a match sends no write.
                if (tempHexaString.ToUpper() != _vin.ToUpper())
                {
                    //擦除原来配置信息
                    string tempClearReqType = "3B90" + vin;
                    GALBERAHexaResult hexaResultX = null;

                    // The write is "3B90" plus the static vin; callers pass that same field as
                    // _vin.
                    hexaResultX = VDSCore.MiddleWare.GALBERAHexa(familyName, ecuName, tempClearReqType, false);


                    GetWriteResultFile(vinElement, tempClearReqType, hexaResultX, 2);

                    // If the re-read fails, the value from the first read is kept, which differed
                    // from the VIN, so the step is logged as status 4.
                    hexaResult = VDSCore.MiddleWare.GALBERAHexa(family, ecuName, tempReqType, false);
                    if (hexaResult.galberaResult == 0 && hexaResult.hexaString.Length > tempReqType.Length)
                    {
                        tempHexaString = hexaResult.hexaString.Substring(tempReqType.Length);
                    }
                    // The re-read is compared exactly with vin.
                    if (vin == tempHexaString)
                    {
                        GetWriteResultFile(vinElement, tempReqType, hexaResult, 3);
                    }
                    else
                    {
                        GetWriteResultFile(vinElement, tempReqType, hexaResult, 4);
                    }
                }
                else
                {
                    if (tempHexaString == string.Empty)
                    {
                        // Reached only when the read value matched with no write needed; string
                        // 158 with "！" is set and result is lowered when that value is empty.
                        vinElement.InnerText = VdsString.GetVdsString(158) + "！";
                        result = false;
                    }
                }
                ecuElement.AppendChild(vinElement);
            }
        }

        /// <summary>
        /// 写vin，针对IS12和BP12用
        /// </summary>
        /// <param name="familyName"></param>
        /// <param name="ecuName"></param>
        /// <param name="_vin"></param>
        private static void WriteVINToEMS_IS12(string familyName, string ecuName, string _vin)//IS12，BP12写入VIN逻辑相同
        {
            //执行切换生产模式
            if (VDSCore.MiddleWare.GALBERAHexa(familyName, ecuName, "1085", false).galberaResult != 0)
            {
                // Same sequence as WriteVINToEMS_BP13: read "2190", write "3B90" plus vin, then
                // re-read. Only the EMSCONF seed request and key send differ ("2703"/"2704"),
                // matching the block-50 unlock in GetWriteConfigureInfo.
                return;
            }
            SecurityProperty securityObject = new SecurityProperty()
            {
                Name = "EMSCONF",
                Logic = true,
                SeedLength = 4,
                SendKey = "2704",
                ReqSeed = "2703",
                AlgorithmNum = 3
            };

            currentECU.SetSecurityProperty(securityObject);

            //执行seeskey
            if (VDSCore.MiddleWare.SAICSKValidate(familyName, ecuName, securityObject.Name).galberaResult != 0)
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(family, ecuName);
                return;
            }
            if (!string.IsNullOrEmpty(_vin))
            {
                //执行写入
                string tempReqType = "2190";
                string tempRealValue = string.Empty;
                string tempHexaString = string.Empty;

                // The read, compare, write and re-read steps and their report statuses follow the
                // same rules as WriteVINToEMS_BP13.
                GALBERAHexaResult hexaResult = VDSCore.MiddleWare.GALBERAHexa(familyName, ecuName, tempReqType, false);
                XmlElement vinElement = xmlResult.CreateElement("VIN");

                if (hexaResult.galberaResult == 0 && hexaResult.hexaString.Length > tempReqType.Length)
                {
                    tempHexaString = hexaResult.hexaString.Substring(tempReqType.Length);
                }

                GetWriteResultFile(vinElement, tempReqType, hexaResult, 1);

                // Case-insensitive comparison against _vin; a match sends no write.
                if (tempHexaString.ToUpper() != _vin.ToUpper())
                {
                    //擦除原来配置信息
                    string tempClearReqType = "3B90" + vin;
                    GALBERAHexaResult hexaResultX = null;

                    hexaResultX = VDSCore.MiddleWare.GALBERAHexa(familyName, ecuName, tempClearReqType, false);


                    GetWriteResultFile(vinElement, tempClearReqType, hexaResultX, 2);

                    hexaResult = VDSCore.MiddleWare.GALBERAHexa(family, ecuName, tempReqType, false);
                    if (hexaResult.galberaResult == 0 && hexaResult.hexaString.Length > tempReqType.Length)
                    {
                        tempHexaString = hexaResult.hexaString.Substring(tempReqType.Length);
                    }
                    // Exact comparison of the re-read with vin: 3 on a match, 4 otherwise.
                    if (vin == tempHexaString)
                    {
                        GetWriteResultFile(vinElement, tempReqType, hexaResult, 3);
                    }
                    else
                    {
                        GetWriteResultFile(vinElement, tempReqType, hexaResult, 4);
                    }
                }
                else
                {
                    if (tempHexaString == string.Empty)
                    {
                        vinElement.InnerText = VdsString.GetVdsString(158) + "！";
                        result = false;
                    }
                }
                ecuElement.AppendChild(vinElement);
            }
        }

        /// <summary>
        /// 将一个int型取值不定的整数数组按从小到大的顺序重新排列
        /// </summary>
        /// <param name="ints"></param>
        public static void OrderList(ref int[] ints)
        {
            // Sorts in place in ascending order by comparing each position with each later one and
            // swapping smaller values forward. Example {3, 1, 2}: i = 0 swaps 3 and 1 to give {1,
            // 3, 2}, and i = 1 swaps 3 and 2 to give {1, 2, 3}. Empty and one-element arrays are
            // left as they are, and a null array throws inside the try and is only logged.
            try
            {
                for (int i = 0; i < ints.Length - 1; i++)
                {
                    for (int j = i + 1; j < ints.Length; j++)
                    {
                        if (ints[j] < ints[i])
                        {
                            int temp = ints[i];
                            ints[i] = ints[j];
                            ints[j] = temp;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                VDSCore.Log.Append(ex.ToString());
            }
        }
    }
}
