/*
 * Reads and writes feature keys, VINs and configuration data blocks on vehicle ECUs through
 * VDSCore.MiddleWare, using a vehicle model's FIT file to find each ECU's request parameters. The
 * read path walks the FIT ECUs in document order, opens a transaction per ECU and fills two
 * dictionaries keyed by family name. The write path first has CBrinetraSAICSMCSWrapper produce a
 * temporary configuration file, pairs its ECU entries with the FIT entries by name, and for each
 * ECU opens a transaction, passes seed-key access and runs the VIN and data-block helpers. Those
 * helpers log every read, write and re-read into one XmlDocument and clear a shared success flag
 * on failure. They talk to each other only through private static fields set per ECU, so the order
 * GetWritePreInfo, SendSeedKeySuccess, then the writers must hold, and two runs must not overlap.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Schema;
using System.IO;
using System.Windows.Forms;
using VDS.Utils;
using VDS.Tips;
using VDS.Units;

namespace VDS.ProgramAndCode
{
    /// <summary>
    /// All members are static; the write path keeps its per-ECU state in the static fields declared
    /// further down rather than in an instance.
    /// </summary>
    public class ConfigurationManage
    {
        /// <summary>
        /// 读取特征码和VIN码
        /// </summary>
        /// <param name="vehicleModel"></param>
        /// <param name="featureKeyDictionary"></param>
        /// <param name="vinDictionary"></param>
        public static void GetReadFeatureKeyAndVIN(string vehicleModel, out Dictionary<string, string> featureKeyDictionary, out Dictionary<string, string> vinDictionary)
        {
            // Both dictionaries are created before the try block, so the out parameters are never
            // null, even when loading the FIT file throws and the method returns through the
            // catch.
            featureKeyDictionary = new Dictionary<string, string>();
            vinDictionary = new Dictionary<string, string>();
            try
            {
                #region 组建配置文件
                // The path is joined by plain string formatting as datasetPath + vehicleModel +
                // "\" + fitFile, so datasetPath must already end with a separator; for a model
                // "M1" and a file name "fit.xml" the result is "<datasetPath>M1\fit.xml".
                string datasetPath = Dataset.GetFilePath("Dataset");
                string fitFile = Dataset.GetFileName(vehicleModel, "FITFile");
                string configFile = string.Format("{0}{1}\\{2}", datasetPath, vehicleModel, fitFile);
                XmlTextReader reader = new XmlTextReader(Path.GetFullPath(configFile));
                XmlDocument dom = new XmlDocument();
                dom.Load(reader);
                reader.Close();
                //得到EMS的名称
                string family = string.Empty;

                //读取定义好的ecuName
                XmlNodeList ecuNodeList = dom.SelectNodes("/ECUFitmentLogic/VehicleData/ECU");
                // ordInts holds 0, 1, 2 ... in document order and each number maps to the node at
                // that position, so the loop below visits the ECU nodes exactly in the order the
                // FIT file lists them.
                Dictionary<int, XmlNode> orderDictionary = new Dictionary<int, XmlNode>();
                XmlNode[] tempEcuNodes = new XmlNode[ecuNodeList.Count];
                int[] ordInts = new int[ecuNodeList.Count];
                int index = 0;
                foreach (XmlNode node in ecuNodeList)
                {
                    ordInts[index] = index;
                    orderDictionary.Add(ordInts[index], node);
                    index++;
                }
                for (int i = 0; i < tempEcuNodes.Length; i++)
                {
                    // DeviceStatus is checked again before every ECU, so losing the device
                    // part-way stops the read at the next ECU rather than at the end.
                    if (VDSCore.DeviceStatus)
                    {
                        XmlNode ecuNode = orderDictionary[ordInts[i]];
                        tempEcuNodes[i] = ecuNode;

                        // The internal ECU name and the family both come from the FIT "name"
                        // attribute; an ECU element without that attribute throws here, and the
                        // outer catch then ends the whole read, keeping only the entries already
                        // collected.
                        string ecuName = Dataset.DispECUToInternalECU(vehicleModel,ecuNode.Attributes["name"].Value);
                        family = Dataset.GetFamilyNameByECUName(vehicleModel,ecuNode.Attributes["name"].Value);                        

                        //configure
                        XmlNode configureNode = ecuNode.FirstChild.SelectSingleNode("Configure");

                        XmlNode featureKeyNode = ecuNode.FirstChild.SelectSingleNode("FeatureKey");
                        XmlNode vinNode = ecuNode.FirstChild.SelectSingleNode("VIN");

                        string featureKeyVerifyItem = string.Empty;
                        string featureKeyLogic = string.Empty;
                        string featureKeyReadProtocolService = string.Empty;
                        string featureKeyBlockNo = string.Empty;
                        int featureKeyStartByte = 0;
                        int featureKeyEndByte = 0;

                        string vinVerifyItem = string.Empty;
                        string vinLogic = string.Empty;
                        string vinReadProtocolService = string.Empty;
                        string vinBlockNo = string.Empty;
                        int vinStartByte = 0;
                        int vinEndByte = 0;
                        // Every attribute is optional: a missing FeatureKey node or attribute
                        // leaves the empty or zero default, and startByte and endByte go through
                        // VDSCenter.HexStr2Dec before they are used as byte positions.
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
                            featureKeyStartByte = VDSCenter.HexStr2Dec(featureKeyNode.Attributes["startByte"].Value);
                        }
                        if (featureKeyNode != null && featureKeyNode.Attributes["endByte"] != null)
                        {
                            featureKeyEndByte = VDSCenter.HexStr2Dec(featureKeyNode.Attributes["endByte"].Value);
                        }
                        //vin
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
                        // An ECU for which the Dataset lookups give no family or no internal name
                        // is skipped without opening any transaction and without adding to the
                        // dictionaries.
                        if (!string.IsNullOrEmpty(family) && !string.IsNullOrEmpty(ecuName))
                        {
                            #region MyRegion

                            // Exceptions while handling one ECU are discarded here, so one failing
                            // ECU doesn't stop the others; the finally block still ends that ECU's
                            // transaction.
                            try
                            {
                                #region MyRegion

                                // A failed begin is followed by an explicit end before skipping;
                                // because the continue sits inside the try, the finally block runs
                                // as well and ends the transaction again.
                                if (VDSCore.MiddleWare.SAICECUBeginTransaction(family, ecuName).galberaResult != 0)
                                {
                                    VDSCore.MiddleWare.SAICECUEndTransaction(family, ecuName);
                                    continue;
                                }
                                // For the GIM family on the three listed InternalModel values,
                                // seed-key access with these fixed properties must pass through
                                // HexPlatInfo.SetGIMSeedKey before any read; a failure skips the
                                // ECU, and the finally block still ends its transaction.
                                if (family == "GIM")
                                {
                                    if (VDSCenter.Vehicle.InternalModel == "BP11" || VDSCenter.Vehicle.InternalModel == "MG7L" ||
                                        VDSCenter.Vehicle.InternalModel == "MG708"
                                       )
                                    {
                                        SecurityProperty spForGIMAccess = new SecurityProperty()
                                        {
                                            Name = "SeedKeyGIM",
                                            Logic = true,
                                            SeedLength = 4,
                                            SendKey = "2708",
                                            ReqSeed = "2707",
                                            AlgorithmNum = 39
                                        };
                                        if (!HexPlatInfo.SetGIMSeedKey(spForGIMAccess, family, ecuName)) continue;
                                    }

                                }
                                string tempReqType = string.Empty;
                                string tempSignal = string.Empty;
                                //读特征码
                                tempReqType = featureKeyReadProtocolService + featureKeyBlockNo;
                                GALBERAHexaResult tempHexaResult = null;
                                if (!string.IsNullOrEmpty(tempReqType))
                                {
                                    tempHexaResult = VDSCore.MiddleWare.GALBERAHexa(family, ecuName, tempReqType, false);
                                    if (tempHexaResult.galberaResult == 0 && tempHexaResult.hexaString != "")
                                    {
                                        // The echoed request prefix is cut off, then the byte
                                        // window is sliced at two hex characters per byte; e.g.
                                        // startByte 2 and endByte 5 give start index 4 and length
                                        // (5-2+1)*2 = 8. The slice is taken only when the
                                        // remainder is longer than 8; otherwise the whole
                                        // remainder is kept. A remainder of 9 to 11 characters
                                        // makes Substring throw, and the inner catch drops this
                                        // ECU.
                                        tempSignal = tempHexaResult.hexaString.Substring(tempReqType.Length);
                                        int tempHexaStartIndex = featureKeyStartByte * 2;
                                        int tempHexaEndIndex = (featureKeyEndByte - featureKeyStartByte + 1) * 2;
                                        if (tempSignal.Length > tempHexaEndIndex)
                                        {
                                            tempSignal = tempSignal.Substring(tempHexaStartIndex, tempHexaEndIndex);
                                        }

                                        // Results are keyed by family, not by ECU, so when two
                                        // ECUs share a family the later one in FIT order
                                        // overwrites the earlier value.
                                        if (featureKeyDictionary.Keys.Contains(family))
                                        {
                                            featureKeyDictionary[family] = tempSignal;
                                        }
                                        else
                                        {
                                            featureKeyDictionary.Add(family, tempSignal);
                                        }
                                    }
                                }
                                tempSignal = string.Empty;
                                //读VIN码
                                tempReqType = vinReadProtocolService + vinBlockNo;
                                if (!string.IsNullOrEmpty(tempReqType))
                                {
                                    tempHexaResult = VDSCore.MiddleWare.GALBERAHexa(family, ecuName, tempReqType, false);
                                    if (tempHexaResult.galberaResult == 0 && tempHexaResult.hexaString != "")
                                    {
                                        tempSignal = tempHexaResult.hexaString.Substring(tempReqType.Length);
                                        int tempHexaStartIndex = vinStartByte * 2;
                                        int tempHexaEndIndex = (vinEndByte - vinStartByte + 1) * 2;
                                        if (tempSignal.Length > tempHexaEndIndex)
                                        {
                                            tempSignal = tempSignal.Substring(tempHexaStartIndex, tempHexaEndIndex);
                                        }
                                        tempSignal = VDSCenter.HexSext2ASCII(tempSignal);
                                        if (vinDictionary.Keys.Contains(family))
                                        {
                                            vinDictionary[family] = tempSignal;
                                        }
                                        else
                                        {
                                            vinDictionary.Add(family, tempSignal);
                                        }
                                    }
                                }
                                #endregion
                            }
                            catch (Exception)
                            {
                            }
                            finally
                            {
                                VDSCore.MiddleWare.SAICECUEndTransaction(family, ecuName);
                            }


                            #endregion
                        }
                    }
                    else
                    {
                        // When the device is gone, a transaction is ended and the method returns
                        // early; the dictionaries keep whatever earlier ECUs already put into
                        // them.
                        VDSCore.MiddleWare.SAICECUEndTransaction(family, ecuName);
                        return;
                    }
                }
                #endregion
            }
            catch (Exception e)
            {
                //异常处理
                Console.WriteLine(e.ToString());
                VDSCore.Log.Append(e.ToString());
            }
        }

        #region 写VIN码和配置文件

        /// <summary>
        /// Shared state for the write path: GetWriteFeatureKeyAndVIN sets the run-wide fields and
        /// the current ecuNode, tempEcuNode and ecuElement, GetWritePreInfo fills the per-ECU
        /// request fields, and the Get*Info and WriteVIN helpers read them. Each run overwrites
        /// these fields, so calls must not overlap.
        /// </summary>
        private static string family = string.Empty;
        private static string ecuName = "";
        private static XmlNode configureNode = null;
        private static XmlNode featureKeyNode = null;
        private static XmlNode vinNode = null;

        private static string featureKeyVerifyItem = string.Empty;
        private static string featureKeyLogic = string.Empty;
        private static string featureKeyWriteProtocolService = string.Empty;
        private static string featureKeyBlockNo = string.Empty;
        private static int featureKeyStartByte = 0;
        private static int featureKeyEndByte = 0;

        private static string vinVerifyItem = string.Empty;
        private static string vinLogic = string.Empty;
        /// <summary>
        /// "22" is the read service used when the FIT node gives no readProtocolService;
        /// GetWritePreInfo restores this default before each ECU.
        /// </summary>
        private static string featureKeyReadProtocolService = "22";
        private static string vinReadProtocolService = "22";
        private static string dataBlockReadProtocolService = string.Empty;

        private static string vinWriteProtocolService = string.Empty;
        private static string vinBlockNo = string.Empty;
        private static int vinStartByte = 0;
        private static int vinEndByte = 0;
        private static XmlNode ecuNode = null;
        private static XmlNode tempEcuNode = null;
        private static string tempDispECU = "";
        private static XmlElement ecuElement = null;
        private static XmlAttribute ecuNameAttribute = null;

        private static string vehicleModel = "";
        private static string featureKey = "";
        private static string vin = "";

        private static XmlDocument xmlResult = null;
        private static bool result;

        private static string configFile = "";
        private static string datasetPath = "";
        private static string fitFile = "";
        private static string fileFullPath = "";

        private static Family family2 = null;
        private static ECU currentECU = null;
        /// <summary>
        /// 加载解密EEPROMCONF.DLL
        /// </summary>
        private static void LoadSMCSDLL()
        {
            // Uses datasetPath, vehicleModel, featureKey, vin and configFile from the static
            // fields, so GetWriteFeatureKeyAndVIN must assign all of them first; the setup folder
            // is the same model folder that holds the FIT file.
            CBrinetraSAICSMCSWrapper.Instance().SMCSSetup(string.Format("{0}{1}\\", datasetPath, vehicleModel));
            CBrinetraSAICSMCSWrapper.Instance().CreateConfigFromKey(featureKey, vin, configFile);
        }

        /// <summary>
        /// 获取写配置文件和VIN码必要信息
        /// </summary>
        private static void GetWritePreInfo()
        {
            //取ECU名称和DataBlock节点信息
            ecuName = Dataset.DispECUToInternalECU(vehicleModel,ecuNode.Attributes["name"].Value);
            //文件中ECU信息和家族名缩写的对应关系
            family = Dataset.GetFamilyNameByECUName(vehicleModel,ecuNode.Attributes["name"].Value);


            //configure
            configureNode = ecuNode.FirstChild.SelectSingleNode("Configure");

            // As on the read path, the FeatureKey and VIN nodes are searched under the ECU's first
            // child; the values taken from them below are the only source of the read requests and
            // byte windows that the writers use.
            featureKeyNode = ecuNode.FirstChild.SelectSingleNode("FeatureKey");
            vinNode = ecuNode.FirstChild.SelectSingleNode("VIN");

            // These fields are cleared before each ECU so that an attribute missing on this ECU
            // doesn't inherit the value read for the previous ECU in the same run.
            featureKeyVerifyItem = string.Empty;
            featureKeyWriteProtocolService = string.Empty;
            featureKeyBlockNo = string.Empty;
            featureKeyStartByte = 0;
            featureKeyEndByte = 0;

            vinVerifyItem = string.Empty;
            featureKeyReadProtocolService = "22";
            vinReadProtocolService = "22";
            dataBlockReadProtocolService = string.Empty;
            vinWriteProtocolService = string.Empty;
            vinBlockNo = string.Empty;
            vinStartByte = 0;
            vinEndByte = 0;
            if (featureKeyNode != null && featureKeyNode.Attributes["logic"] != null)
            {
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
            // The FeatureKey read service doubles as the read service for configuration data
            // blocks; it takes priority over the VIN node's value.
            if (featureKeyNode != null && featureKeyNode.Attributes["readProtocolService"] != null)
            {
                featureKeyReadProtocolService = featureKeyNode.Attributes["readProtocolService"].Value;
                dataBlockReadProtocolService = featureKeyNode.Attributes["readProtocolService"].Value;
            }

            //vin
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

            // Fallback order for data-block reads: FeatureKey readProtocolService, then VIN
            // readProtocolService, and if both are absent GetWriteConfigureInfo uses "22".
            if (dataBlockReadProtocolService == string.Empty)
            {
                if (vinNode != null && vinNode.Attributes["readProtocolService"] != null)
                {
                    dataBlockReadProtocolService = vinNode.Attributes["readProtocolService"].Value;
                }
            }
        }

        /// <summary>
        /// 写结果到文件中
        /// </summary>
        /// <param name="parentElement"></param>
        /// <param name="hexa"></param>
        /// <param name="hexaResult"></param>
        /// <param name="status">1：已读取配置  2：写入开始  3:再次读取。且读取后的值与机器中的一致  4：写入后，再读取，和机器中的不一致</param>
        private static void GetWriteResultFile(XmlElement parentElement, string hexa, GALBERAHexaResult hexaResult, int status)
        {
            // Appends a status element to parentElement for one step of a read-write-verify cycle
            // and sets its text to resource string 159 or 158. WriteTempFile also adds the
            // stripped response as a realValue sibling, so each call adds two children.
            XmlElement statusElement = null;
            string hexaString = "";
            // A null result, for example from WriteProgramingModeParaMeterHexa when one of its
            // steps fails, is recorded as an empty response and so is judged a failure below.
            if (hexaResult != null && hexaResult.hexaString != null)
            {
                hexaString = hexaResult.hexaString;
            }
            // Status 3 and 4 record the verifying re-read; the outcome is decided by the caller's
            // comparison, not by the response, and only status 4 clears the overall result flag.
            if (status == 3 || status == 4)//再次读取
            {
                statusElement = xmlResult.CreateElement("ReadStatusAgain");
                WriteTempFile(xmlResult, parentElement, statusElement, hexa, hexaString, status);
                if (status == 3)
                {
                    statusElement.InnerText = Dico.VdsString.GetVdsString(159);
                }
                else if (status == 4)
                {
                    statusElement.InnerText =  Dico.VdsString.GetVdsString(158);
                    result = false;
                }
            }
            else
            {
                if (status == 1)
                {
                    statusElement = xmlResult.CreateElement("ReadStatus");
                }
                else if (status == 2)
                {
                    statusElement = xmlResult.CreateElement("WriteStatus");
                }
                WriteTempFile(xmlResult, parentElement, statusElement, hexa, hexaString, status);
                // A read or write counts as successful when the middleware returns 0 and the
                // response is non-empty and doesn't start with "7F" in any letter case; e.g.
                // "7f1234" fails. A failure here changes only the element text and leaves result
                // as it is.
                if (hexaResult != null && hexaResult.galberaResult == 0 && !string.IsNullOrEmpty(hexaString) && hexaString.Substring(0, 2).ToUpper() != "7F")
                {
                    statusElement.InnerText = Dico.VdsString.GetVdsString(159);
                }
                else
                {
                    statusElement.InnerText = Dico.VdsString.GetVdsString(158);
                }
            }
        }

        /// <summary>
        /// 写特征码
        /// </summary>
        private static void GetWriteFeaturyKeyInfo()
        {
            // Reads the current feature key, writes featureKey only when it differs, then reads
            // again to verify. All three steps go into one FeatureKey element under the current
            // ECU. Does nothing when featureKey is null or empty.
            if (featureKey != null && featureKey != string.Empty && featureKey != "")
            {
                string tempReqType = string.Format("{0}{1}", featureKeyReadProtocolService, featureKeyBlockNo);
                string tempSignal = string.Empty;
                GALBERAHexaResult tempHexaResult = VDSCore.MiddleWare.GALBERAHexa(family, ecuName, tempReqType, false);
                XmlElement FeatureKeyElement = xmlResult.CreateElement("FeatureKey");

                // The echoed request is stripped only when the response is longer than the
                // request; otherwise tempSignal stays empty, which never equals the non-empty
                // featureKey and so always leads to a write.
                if (tempHexaResult.galberaResult == 0 && tempHexaResult.hexaString.Length > tempReqType.Length)
                {
                    tempSignal = tempHexaResult.hexaString.Substring(tempReqType.Length);
                }
                GetWriteResultFile(FeatureKeyElement, tempReqType, tempHexaResult, 1);
                // The first comparison ignores letter case, so a stored key that differs only in
                // case is left alone.
                if (!(tempSignal.ToUpper() == featureKey.ToUpper()))             
                {
                    string tempReqTypeWrite = string.Empty;
                    // The write request is the FIT write service, the block number and the new key
                    // as one string, sent to the same ECU transaction opened by the caller.
                    tempReqTypeWrite = featureKeyWriteProtocolService + featureKeyBlockNo + featureKey;
                    
                    GALBERAHexaResult tempHexaResultWrite = VDSCore.MiddleWare.GALBERAHexa(family, ecuName, tempReqTypeWrite, false);
                    GetWriteResultFile(FeatureKeyElement, tempReqTypeWrite, tempHexaResultWrite, 2);
                    tempHexaResult = VDSCore.MiddleWare.GALBERAHexa(family, ecuName, tempReqType, false);
                    if (tempHexaResult.galberaResult == 0 && tempHexaResult.hexaString.Length > tempReqType.Length)
                    {
                        tempSignal = tempHexaResult.hexaString.Substring(tempReqType.Length);
                    }
                    // The verification compares with exact letter case, unlike the first
                    // comparison, so a read-back that differs only in case is recorded as status 4
                    // and clears result.
                    if (featureKey == tempSignal)
                    {
                        GetWriteResultFile(FeatureKeyElement, tempReqType, tempHexaResult, 3);
                    }
                    else
                    {
                        GetWriteResultFile(FeatureKeyElement, tempReqType, tempHexaResult, 4);
                    }
                }
                else if (tempSignal == string.Empty)
                {
                    FeatureKeyElement.InnerText = Dico.VdsString.GetVdsString(158);
                    result = false;
                }

                // The FeatureKey element is attached to the current ECU element whatever the
                // outcome, so the result document always shows the read attempt.
                ecuElement.AppendChild(FeatureKeyElement);
            }
        }

        /// <summary>
        /// 写VIN码
        /// </summary>
        private static void GetWriteVinInfo()
        {
            // Runs only when a VIN was given and the generated configuration's ECU entry has a Vin
            // child. The read request comes from the FIT file, but the write request below comes
            // from that Vin child.
            if (!string.IsNullOrEmpty(vin) && tempEcuNode.SelectSingleNode("Vin") != null)
            {
                string tempReqType = string.Format("{0}{1}", vinReadProtocolService, vinBlockNo);
                string tempSignal = string.Empty;
                GALBERAHexaResult tempHexaResult = VDSCore.MiddleWare.GALBERAHexa(family, ecuName, tempReqType, false);
                XmlElement vinElement = xmlResult.CreateElement("VIN");

                if (tempHexaResult.galberaResult == 0 && tempHexaResult.hexaString.Length > tempReqType.Length)
                {
                    tempSignal = tempHexaResult.hexaString.Substring(tempReqType.Length);
                }
                GetWriteResultFile(vinElement, tempReqType, tempHexaResult, 1);
                // As with the feature key, the pre-check ignores case; vin is already hex text at
                // this point, upper-cased when the caller converted a 17-character VIN.
                if (!(tempSignal.ToUpper() == vin.ToUpper()))
                {
                    string tempReqTypeWrite = string.Empty;
                    // ProtocolService and BlockNo are read from the generated configuration's Vin
                    // node, not from the FIT writeProtocolService; either attribute may be missing
                    // and then adds nothing to the request.
                    string protocolService = tempEcuNode.SelectSingleNode("Vin").Attributes["ProtocolService"] == null ? string.Empty : tempEcuNode.SelectSingleNode("Vin").Attributes["ProtocolService"].Value;
                    string blockNO = tempEcuNode.SelectSingleNode("Vin").Attributes["BlockNo"] == null ? string.Empty : tempEcuNode.SelectSingleNode("Vin").Attributes["BlockNo"].Value;
                    tempReqTypeWrite = string.Format("{0}{1}{2}", protocolService, blockNO, vin);
                    GALBERAHexaResult tempHexaResultWrite = VDSCore.MiddleWare.GALBERAHexa(family, ecuName, tempReqTypeWrite, false);
                    GetWriteResultFile(vinElement, tempReqTypeWrite, tempHexaResultWrite, 2);
                    tempHexaResult = VDSCore.MiddleWare.GALBERAHexa(family, ecuName, tempReqType, false);
                    // A failed or too-short re-read clears tempSignal, so the comparison below
                    // records status 4 instead of reusing the value from the first read.
                    if (tempHexaResult.galberaResult == 0 && tempHexaResult.hexaString.Length > tempReqType.Length)
                    {
                        tempSignal = tempHexaResult.hexaString.Substring(tempReqType.Length);
                    }
                    else
                    {
                        tempSignal = "";
                    }
                    if (vin.ToUpper() == tempSignal.ToUpper())
                    {
                        GetWriteResultFile(vinElement, tempReqType, tempHexaResult, 3);
                    }
                    else
                    {
                        GetWriteResultFile(vinElement, tempReqType, tempHexaResult, 4);
                    }
                }
                else if (tempSignal == string.Empty)
                {
                    vinElement.InnerText = Dico.VdsString.GetVdsString(158);
                    result = false;
                }
                ecuElement.AppendChild(vinElement);
            }
        }

        /// <summary>
        /// 写配置文件
        /// </summary>
        private static void GetWriteConfigureInfo()
        {
            // Handles the data blocks of the current ECU from the generated configuration, but
            // only when the FIT ECU has a Configure node. Each block is checked, read, written if
            // needed and re-read, and each gets its own DataBlock element tagged with a blockNo
            // attribute.
            if (configureNode != null)
            {
                XmlElement configureElement = xmlResult.CreateElement("Configure");
                ecuElement.AppendChild(configureElement);
                // Blocks without a ReadFirst attribute are passed over completely, with no traffic
                // and no result element.
                XmlNodeList dataBlockNodeList = tempEcuNode.SelectNodes("DataBlock");
                foreach (XmlNode node in dataBlockNodeList)
                {
                    if (node.Attributes["ReadFirst"] != null)
                    {
                        string protocolService = "";
                        // Reads use the service chosen in GetWritePreInfo, or "22" when none was
                        // configured, while writes use the block's own ProtocolService attribute.
                        if (dataBlockReadProtocolService == string.Empty)
                        {
                            protocolService = "22";
                        }
                        else
                        {
                            protocolService = dataBlockReadProtocolService;
                        }

                        // ProtocolService, BlockNo, DataBytes, Mask and NumberOfBytes are required
                        // on every block that has ReadFirst; a missing one throws, ends the
                        // caller's ECU loop through its outer catch, and makes the run return
                        // false.
                        string protocolService1 = node.Attributes["ProtocolService"].Value;
                        string blockNO = node.Attributes["BlockNo"].Value;
                        string dataBytes = node.Attributes["DataBytes"].Value;
                        string mask = node.Attributes["Mask"].Value;
                        int numberOfBytes = VDSCenter.HexStr2Dec(node.Attributes["NumberOfBytes"].Value);
                        string readFirstStr = node.Attributes["ReadFirst"].Value.ToLower();
                        // dataBytes must hold exactly two hex characters per byte; e.g.
                        // NumberOfBytes "4" needs an 8-character dataBytes. Any mismatch records a
                        // DataBlock error for this blockNo and clears result without sending
                        // anything to the ECU.
                        if (dataBytes.Length != numberOfBytes * 2)
                        {
                            XmlElement xesult = xmlResult.CreateElement("DataBlock");
                            xesult.InnerText = Dico.VdsString.GetVdsString(393) +"！";

                            result = false;
                            configureElement.AppendChild(xesult);
                            XmlAttribute blockNoElement = xmlResult.CreateAttribute("blockNo");
                            blockNoElement.Value = blockNO;
                            xesult.Attributes.Append(blockNoElement);
                        }
                        else
                        {
                            
                            // ReadFirst is compared after lower-casing, so "True" and "TRUE" also
                            // select the branch that combines the value read from the ECU with the
                            // mask.
                            if (readFirstStr == "true")
                            {
                                string writeTempReq = string.Format("{0}{1}", protocolService, blockNO);
                                string currentValue = string.Empty;
                                // For these model, block and ECU combinations, ChangeTo02Session
                                // runs before the block is read; the matching restart after the
                                // block is at the end of this loop body.
                                if ((VDSCenter.Vehicle.InternalModel == "ZP11" && blockNO == "C050" && family.Equals("EMS")
                                        && VDSCenter.Vehicle[family].ActionEcu.HardwareNumber == "10035970")
                                    || (VDSCenter.Vehicle.InternalModel == "AP11" && blockNO == "C050" && family.Equals("EMS")
                                        && ecuName == "EMS_11001200"))
                                {
                                    ChangeTo02Session(string.Empty);
                                }
                                GALBERAHexaResult tempHexaResult = VDSCore.MiddleWare.GALBERAHexa(family, ecuName, writeTempReq, false);
                                XmlElement writeElement = xmlResult.CreateElement("DataBlock");
                                if (tempHexaResult.galberaResult == 0)
                                {
                                    // Only the first numberOfBytes*2 characters after the echoed
                                    // request are kept; e.g. 4 bytes and a 12-character remainder
                                    // keep the first 8. A failed read leaves currentValue empty.
                                    string readValue = tempHexaResult.hexaString.Substring(writeTempReq.Length);
                                    if (readValue.Length > numberOfBytes * 2)
                                    {
                                        currentValue = readValue.Substring(0,numberOfBytes*2);
                                    }
                                    else
                                    {
                                        currentValue = readValue; 
                                    }
                                }
                                GetWriteResultFile(writeElement, writeTempReq, tempHexaResult, 1);

                                //获取设备中掩码对应的数据
                                string invertedMask = string.Empty;
                                string writeValue = string.Empty;
                                // When the mask has any non-zero digit, the new value is built
                                // from currentValue, the mask and dataBytes through the VDSCenter
                                // and VDSCore helpers. An all-zero mask makes writeValue equal
                                // currentValue, so no write is sent.
                                if (mask.Replace("0", "").Trim() != "")
                                {
                                    invertedMask = VDSCenter.HexSec2Opposite(VDSCore.HexStr2Sec(mask));
                                    writeValue = VDSCenter.HexStr2Sixteen(VDSCenter.HexSecAddSec(VDSCore.HexStr2Sec(VDSCenter.SecAndSec(currentValue, VDSCenter.HexStr2Sixteen(invertedMask))), VDSCore.HexStr2Sec(dataBytes)));
                                    // The combined value is left-padded with '0' up to the block
                                    // length; e.g. numberOfBytes 4 and a 5-character result gets
                                    // three zeros in front to make 8 characters.
                                    if (writeValue.Length < numberOfBytes * 2)
                                    {
                                        int padLength = numberOfBytes * 2 - writeValue.Length;
                                        string padding = "";
                                        for (int i = 0; i < padLength; i++)
                                        {
                                            padding = padding + "0";
                                        }
                                        writeValue = padding + writeValue;
                                    }
                                }
                                else
                                {
                                    writeValue = currentValue;
                                }
                                // The write and its verification are skipped when the computed
                                // value already equals the device's value, so blocks that are
                                // already right aren't written again.
                                if (currentValue != writeValue) //特殊处理（当设备中的特征码与配置中的一致时，不用反复刷新）
                                {
                                    // The bare data is kept before writeValue gains its service
                                    // and block prefix, because the verifying re-read returns data
                                    // without that prefix.
                                    string expectedValue = writeValue;
                                    writeValue = string.Format("{0}{1}{2}", protocolService1, blockNO, writeValue);
                                    GALBERAHexaResult tempHexaResultWrite;
                                    // For this one model, family and block, the write goes through
                                    // WriteProgramingModeParaMeterHexa, which cycles the ECU and
                                    // repeats seed-key access; a failure there yields null, which
                                    // GetWriteResultFile records as a failed write.
                                    if (VDSCenter.Vehicle.InternalModel.Equals("IP22EU") && family.Equals("EMS") && blockNO.Equals("C050"))
                                    {
                                        SecurityProperty spECU = new SecurityProperty()
                                        {
                                            Name = "SeedKeyToEMS",
                                            Logic = true,
                                            SeedLength = 4,
                                            SendKey = "2706",
                                            ReqSeed = "2705",
                                            AlgorithmNum = 3
                                        };
                                        tempHexaResultWrite = WriteProgramingModeParaMeterHexa(family, ecuName, writeValue, spECU);
                                    }
                                    else
                                    {
                                        tempHexaResultWrite = VDSCore.MiddleWare.GALBERAHexa(family, ecuName, writeValue, false);
                                    }
                                    GetWriteResultFile(writeElement, writeValue, tempHexaResultWrite, 2);
                                    // After an A8 block write on these listed model and ECU
                                    // combinations, the extra request "31FB" is sent; its response
                                    // is neither checked nor logged.
                                    if (VDSCenter.Vehicle.InternalModel.Equals("BP13") && family.Equals("EMS") && blockNO.Equals("A8"))
                                    {
                                        VDSCore.MiddleWare.GALBERAHexa(family, ecuName, "31FB", false);
                                    }
                                    if (VDSCenter.Vehicle.InternalModel.Equals("IS12_18T") && family.Equals("ECM") && blockNO.Equals("A8"))
                                    {
                                        VDSCore.MiddleWare.GALBERAHexa(family, ecuName, "31FB", false);
                                    }
                                    if(VDSCenter.Vehicle.InternalModel.Equals("BP12") && ecuName=="EMS_11014600" && blockNO.Equals("A8"))
                                    {
                                        VDSCore.MiddleWare.GALBERAHexa(family, ecuName, "31FB", false);
                                    }
                                    if ((VDSCenter.Vehicle.InternalModel.Equals("IP21") && (ecuName == "EMS_10001000" || ecuName == "EMS_10008000"))
                                        || (VDSCenter.Vehicle.InternalModel.Equals("IP22") && (ecuName == "EMS_10008100" || ecuName == "EMS_10007500")))
                                    {
                                        if(blockNO.Equals("A8"))
                                        {

                                            VDSCore.MiddleWare.GALBERAHexa(family, ecuName, "31FB", false);
                                        }
                                    }
                                    
                                    // The verifying re-read is trimmed to the block length like
                                    // the first read; a failed or empty re-read sets currentValue
                                    // to "" and so always ends in status 4.
                                    tempHexaResult = VDSCore.MiddleWare.GALBERAHexa(family, ecuName, writeTempReq, false);
                                    if (tempHexaResult.galberaResult == 0 && tempHexaResult.hexaString.Length > writeTempReq.Length)
                                    {
                                        currentValue = tempHexaResult.hexaString.Substring(writeTempReq.Length);
                                        if (currentValue.Length > numberOfBytes * 2)
                                        {
                                            currentValue = currentValue.Substring(0, numberOfBytes * 2);
                                        }
                                    }
                                    else
                                    {
                                        currentValue = "";
                                    }
                                    if (currentValue == expectedValue)
                                    {
                                        GetWriteResultFile(writeElement, writeTempReq, tempHexaResult, 3);
                                    }
                                    else
                                    {
                                        GetWriteResultFile(writeElement, writeTempReq, tempHexaResult, 4);
                                    }
                                }
                                else if (currentValue == string.Empty)
                                {
                                    writeElement.InnerText =  Dico.VdsString.GetVdsString(158);
                                    result = false;
                                }

                                // The DataBlock element is attached and tagged with its block
                                // number whether or not a write took place.
                                configureElement.AppendChild(writeElement);
                                XmlAttribute blockNumberElement = xmlResult.CreateAttribute("blockNo");
                                blockNumberElement.Value = blockNO;
                                writeElement.Attributes.Append(blockNumberElement);
                            }
                            else
                            {
                                // Without ReadFirst "true" the block is replaced as a whole: the
                                // bytes read are compared with dataBytes directly and no mask is
                                // applied.
                                string writeTempReq = string.Format("{0}{1}", protocolService, blockNO);
                                string currentValue = string.Empty;
                                if ((VDSCenter.Vehicle.InternalModel == "ZP11" && blockNO == "C050" && family.Equals("EMS")
                                        && VDSCenter.Vehicle[family].ActionEcu.HardwareNumber == "10035970")
                                    || (VDSCenter.Vehicle.InternalModel == "AP11" && blockNO == "C050" && family.Equals("EMS")
                                        && ecuName == "EMS_11001200"))
                                {
                                    ChangeTo02Session(string.Empty);
                                }
                                
                                GALBERAHexaResult tempHexaResult = VDSCore.MiddleWare.GALBERAHexa(family, ecuName, writeTempReq, false);
                                XmlElement writeElement = xmlResult.CreateElement("DataBlock");
                                if (tempHexaResult.galberaResult == 0)
                                {
                                    string content = tempHexaResult.hexaString.Substring(writeTempReq.Length);
                                    if (content.Length > numberOfBytes * 2)
                                        
                                    {
                                        currentValue = content.Substring(0, numberOfBytes * 2);
                                    }
                                    else
                                    {
                                        currentValue = content;
                                    }
                                }

                                GetWriteResultFile(writeElement, writeTempReq, tempHexaResult, 1);

                                XmlElement writeStatusElement = xmlResult.CreateElement("WriteStatus");
                                if (currentValue != dataBytes)
                                {
                                    string writeRequest = string.Format("{0}{1}{2}", protocolService1, blockNO, dataBytes);
                                    GALBERAHexaResult tempHexaResultWrite = null;
                                    if (VDSCenter.Vehicle.InternalModel.Equals("IP22EU") && family.Equals("ECM") && blockNO.Equals("C050"))
                                    {
                                        SecurityProperty spECU = new SecurityProperty()
                                        {
                                            Name = "SeedKeyToEMS",
                                            Logic = true,
                                            SeedLength = 4,
                                            SendKey = "2706",
                                            ReqSeed = "2705",
                                            AlgorithmNum = 3
                                        };
                                        tempHexaResultWrite = WriteProgramingModeParaMeterHexa(family, ecuName, writeRequest, spECU);
                                    }
                                    else
                                    {
                                        // On these model and ECU combinations, block "50" is
                                        // written only after the request "1085" and EMSCONF
                                        // seed-key validation on the static currentECU; every
                                        // other block on them is written directly.
                                        if ((VDSCenter.Vehicle.InternalModel.Equals("IS12_18T") && family.Equals("ECM"))||
                                            (VDSCenter.Vehicle.InternalModel.Equals("BP12") && currentECU.Name == "EMS_11014600")||
                                            (VDSCenter.Vehicle.InternalModel.Equals("IP21")&&(ecuName == "EMS_10001000"|| ecuName == "EMS_10008000"))||
                                            (VDSCenter.Vehicle.InternalModel.Equals("IP22") && (ecuName == "EMS_10008100"|| ecuName == "EMS_10007500"))
                                            )
                                        {
                                            if (blockNO.Equals("50"))
                                            {
                                                if (VDSCore.MiddleWare.GALBERAHexa(family, ecuName, "1085", false).galberaResult != 0)
                                                {
                                                    // If "1085" is refused, the block is skipped at
                                                    // once: no write, no re-read and no DataBlock
                                                    // element for it, although its first read was
                                                    // already logged.
                                                    continue;
                                                }
                                                SecurityProperty spECU = new SecurityProperty()
                                                {
                                                    Name = "EMSCONF",
                                                    Logic = true,
                                                    SeedLength = 4,
                                                    SendKey = "2704",
                                                    ReqSeed = "2703",
                                                    AlgorithmNum = 3
                                                };

                                                currentECU.SetSecurityProperty(spECU);

                                                // A failed validation ends the ECU transaction and
                                                // leaves tempHexaResultWrite null, which the logging
                                                // below records as a failed write; the re-read that
                                                // follows is then sent without an open transaction.
                                                if (VDSCore.MiddleWare.SAICSKValidate(family, ecuName, spECU.Name).galberaResult != 0)
                                                {
                                                    VDSCore.MiddleWare.SAICECUEndTransaction(family, ecuName);
                                                }
                                                else
                                                {
                                                    tempHexaResultWrite = VDSCore.MiddleWare.GALBERAHexa(family, ecuName, writeRequest, false);
                                                }
                                                // "1101" is sent after the block-50 attempt whether
                                                // validation passed or not.
                                                VDSCore.MiddleWare.GALBERAHexa(family, ecuName, "1101", false);
                                            }
                                            else
                                            {
                                                tempHexaResultWrite = VDSCore.MiddleWare.GALBERAHexa(family, ecuName, writeRequest, false);
                                            }
                                        }
                                        else
                                        {
                                            tempHexaResultWrite = VDSCore.MiddleWare.GALBERAHexa(family, ecuName, writeRequest, false);
                                        }
                                    }
                                    GetWriteResultFile(writeElement, writeRequest, tempHexaResultWrite, 2);
                                    if (VDSCenter.Vehicle.InternalModel.Equals("BP13") && family.Equals("EMS") && blockNO.Equals("A8"))
                                    {
                                        VDSCore.MiddleWare.GALBERAHexa(family, ecuName, "31FB", false);
                                    }
                                    if (VDSCenter.Vehicle.InternalModel.Equals("IS12_18T") && family.Equals("ECM") && blockNO.Equals("A8"))
                                    {
                                        VDSCore.MiddleWare.GALBERAHexa(family, ecuName, "31FB", false);
                                    }
                                    if (VDSCenter.Vehicle.InternalModel.Equals("BP12") && ecuName == "EMS_11014600" && blockNO.Equals("A8"))
                                    {
                                        VDSCore.MiddleWare.GALBERAHexa(family, ecuName, "31FB", false);
                                    }
                                    if (VDSCenter.Vehicle.InternalModel.Equals("IP21"))
                                    {
                                        if (ecuName == "EMS_10001000" || ecuName == "EMS_10008000")
                                        {
                                            if (blockNO.Equals("A8"))
                                            {
                                                VDSCore.MiddleWare.GALBERAHexa(family, ecuName, "31FB", false);
                                            }
                                        }
                                    }
                                    if (VDSCenter.Vehicle.InternalModel.Equals("IP22"))
                                    {
                                        if (ecuName == "EMS_10008100" || ecuName == "EMS_10007500")
                                        {
                                            if (blockNO.Equals("A8"))
                                            {
                                                VDSCore.MiddleWare.GALBERAHexa(family, ecuName, "31FB", false);
                                            }
                                        }
                                    }
                                    // After a block-50 write on the listed ECUs, the transaction
                                    // is closed and reopened and seed-key access is repeated
                                    // before the verifying read; SendSeedKeySuccess also replaces
                                    // the static currentECU.
                                    if (VDSCenter.Vehicle.InternalModel.Equals("BP12") && ecuName == "EMS_11014600" && blockNO.Equals("50"))
                                    {
                                        VDSCore.MiddleWare.SAICECUEndTransaction(family, ecuName);
                                        VDSCore.MiddleWare.SAICECUBeginTransaction(family, ecuName);
                                        SendSeedKeySuccess();
                                    }
                                    if (VDSCenter.Vehicle.InternalModel.Equals("IP21"))
                                    {
                                        if (ecuName == "EMS_10001000" || ecuName == "EMS_10008000")
                                        {
                                            if (blockNO.Equals("50"))
                                            {
                                                VDSCore.MiddleWare.SAICECUEndTransaction(family, ecuName);
                                                VDSCore.MiddleWare.SAICECUBeginTransaction(family, ecuName);
                                                SendSeedKeySuccess();
                                            }
                                        }
                                    }
                                    if (VDSCenter.Vehicle.InternalModel.Equals("IP22"))
                                    {
                                        if (ecuName == "EMS_10008100" || ecuName == "EMS_10007500")
                                        {
                                            if (blockNO.Equals("50"))
                                            {
                                                VDSCore.MiddleWare.SAICECUEndTransaction(family, ecuName);
                                                VDSCore.MiddleWare.SAICECUBeginTransaction(family, ecuName);
                                                SendSeedKeySuccess();
                                            }
                                        }
                                    }
                                    // Unlike the ReadFirst branch, a failed re-read leaves
                                    // currentValue at the value from the first read, and that
                                    // value is what the comparison below checks.
                                    tempHexaResult = VDSCore.MiddleWare.GALBERAHexa(family, ecuName, writeTempReq, false);
                                    if (tempHexaResult.galberaResult == 0 && tempHexaResult.hexaString.Length > writeTempReq.Length)
                                    {
                                        currentValue = tempHexaResult.hexaString.Substring(writeTempReq.Length);
                                        if (currentValue.Length > numberOfBytes * 2)
                                        {
                                            currentValue = currentValue.Substring(0, numberOfBytes * 2);
                                        }
                                    }
                                    if (currentValue == dataBytes)
                                    {
                                        GetWriteResultFile(writeElement, writeTempReq, tempHexaResult, 3);
                                    }
                                    else
                                    {
                                        GetWriteResultFile(writeElement, writeTempReq, tempHexaResult, 4);
                                    }
                                }
                                else if (currentValue == string.Empty)
                                {
                                    writeStatusElement.InnerText = Dico.VdsString.GetVdsString(158);
                                    result = false;
                                }
                                configureElement.AppendChild(writeElement);
                                XmlAttribute blockNumberElement = xmlResult.CreateAttribute("blockNo");
                                blockNumberElement.Value = blockNO;
                                writeElement.Attributes.Append(blockNumberElement);
                            }
                            // For the same combinations that called ChangeTo02Session before the
                            // read, every processed block ends with "1101", a new transaction and
                            // repeated seed-key access, so the next block starts from a freshly
                            // opened ECU.
                            if ((VDSCenter.Vehicle.InternalModel == "ZP11" && blockNO == "C050" && family.Equals("EMS")
                                    && VDSCenter.Vehicle[family].ActionEcu.HardwareNumber == "10035970")
                                || (VDSCenter.Vehicle.InternalModel == "AP11" && blockNO == "C050" && family.Equals("EMS")
                                    && ecuName == "EMS_11001200"))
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
        /// 写临时文件
        /// </summary>
        /// <param name="xmlResult"></param>
        /// <param name="ParentElement"></param>
        /// <param name="statusElement"></param>
        /// <param name="tempReqType"></param>
        /// <param name="tempHexaString"></param>
        /// <param name="status"></param>
        private static void WriteTempFile(
            XmlDocument xmlResult,
            XmlElement ParentElement,
            XmlElement statusElement,
            string tempReqType,
            string tempHexaString,
            int status)
        {
            // The response minus a prefix as long as the request becomes realValue; e.g. a
            // 6-character request and a 14-character response give the last 8 characters,
            // upper-cased. A response no longer than the request gives an empty realValue.
            string tempSignal = "";
            if (tempHexaString.Length > tempReqType.Length)
            {
                tempSignal = tempHexaString.Substring(tempReqType.Length,
                    tempHexaString.Length - tempReqType.Length);
            }
            XmlElement realValue = xmlResult.CreateElement("realValue");
            realValue.InnerText = tempSignal.ToUpper();
            ParentElement.AppendChild(realValue);

            // Status 1 uses readReq and readRes, status 2 uses writeReq and writeRes, and every
            // other status, in practice 3 and 4, uses readReqAgain and readResAgain; the attribute
            // holds the full response, not the stripped one.
            if (status == 1)
            {
                XmlAttribute requestString = xmlResult.CreateAttribute("readReq");
                requestString.Value = tempReqType;
                statusElement.Attributes.Append(requestString);
                XmlAttribute responseString = xmlResult.CreateAttribute("readRes");
                responseString.Value = tempHexaString;
                statusElement.Attributes.Append(responseString);
                ParentElement.AppendChild(statusElement);
            }
            else if (status == 2)
            {
                XmlAttribute requestString = xmlResult.CreateAttribute("writeReq");
                requestString.Value = tempReqType;
                statusElement.Attributes.Append(requestString);
                XmlAttribute responseString = xmlResult.CreateAttribute("writeRes");
                responseString.Value = tempHexaString;
                statusElement.Attributes.Append(responseString);
                ParentElement.AppendChild(statusElement);
            }
            else
            {
                XmlAttribute requestString = xmlResult.CreateAttribute("readReqAgain");
                requestString.Value = tempReqType;
                statusElement.Attributes.Append(requestString);
                XmlAttribute responseString = xmlResult.CreateAttribute("readResAgain");
                responseString.Value = tempHexaString;
                statusElement.Attributes.Append(responseString);
                ParentElement.AppendChild(statusElement);
            }
        }

        /// <summary>
        /// change to the 02 session
        /// </summary>
        /// <param name="tempReqType"></param>
        /// <returns></returns>
        private static GALBERAHexaResult ChangeTo02Session(string tempReqType)
        {

            // Sends "1002" and then seed-key access with fixed properties; if "1002" is refused,
            // no seed-key attempt is made.
            GALBERAHexaResult hexaResult = VDSCore.MiddleWare.GALBERAHexa(family, ecuName, "1002", false);
            if (hexaResult.galberaResult != 0)
            {
                return null;
            }

            SecurityProperty spECU = null;
            bool bsuccessflag = false;
            spECU = new SecurityProperty();
            spECU.Name = "SeedKeyToEMS";
            spECU.Logic = true;
            spECU.SeedLength = 4;
            spECU.SendKey = "2706";
            spECU.ReqSeed = "2705";
            spECU.AlgorithmNum = 3;
            // The property goes to the static currentECU, which SendSeedKeySuccess assigns, so
            // this only works after SendSeedKeySuccess has run for the current ECU.
            currentECU.SetSecurityProperty(spECU);

            //calculates the Seed&Key...............
            bsuccessflag = currentECU.SetSeedKey(spECU);

            if (!bsuccessflag)
            {
                return null;
            }
            if (!VDSCore.DeviceStatus)
            {
                return null;
            }
            // Every path returns null, so callers use this method only for what it sends to the
            // ECU.
            return null;

        }
        /// <summary>
        /// 设置编程模式写
        /// </summary>
        /// <param name="strECUFamily"></param>
        /// <param name="strECUName"></param>
        /// <param name="strReqData"></param>
        /// <param name="spECU"></param>
        /// <returns></returns>
        private static GALBERAHexaResult WriteProgramingModeParaMeterHexa(string strECUFamily,string strECUName, string strReqData, SecurityProperty spECU)
        {
            // Runs one write that needs extra access: "1002", seed key, the write, then end
            // transaction, FireCycle.DoFireCycle, a DeviceStatus check, a new transaction and
            // SendSeedKeySuccess. Any failed step returns null, including steps after the write
            // was already sent.
            GALBERAHexaResult hexaResult = VDSCore.MiddleWare.GALBERAHexa(strECUFamily, strECUName, "1002", false);
            if (hexaResult.galberaResult != 0)
            {
                return null;
            }


            
            currentECU.SetSecurityProperty(spECU);

            //calculates the Seed&Key...............
            if (currentECU.SetSeedKey(spECU))
            {
                // The write response is kept while the ECU is cycled and reopened, and it is
                // returned only when every later step succeeds.
                GALBERAHexaResult CheckResult = VDSCore.MiddleWare.GALBERAHexa(strECUFamily, strECUName, strReqData, false);

                if (VDSCore.MiddleWare.SAICECUEndTransaction(strECUFamily, strECUName).galberaResult != 0)
                {
                    return null;
                }
                FireCycle.DoFireCycle();

                if (!VDSCore.DeviceStatus)
                {
                    return null;
                }
                if (VDSCore.MiddleWare.SAICECUBeginTransaction(strECUFamily, strECUName).galberaResult != 0)
                {
                    return null;
                }
               
                if (!SendSeedKeySuccess())
                {
                    return null;
                }
                return CheckResult;


            }
            else
            {
                return null;
            }

        }


        /// <summary>
        /// change to the 02 session and WritePlantDataByHexa
        /// </summary>
        /// <param name="familyName"></param>
        /// <param name="ecuName"></param>
        /// <param name="_vin">HEX string of the vin</param>
        /// <returns></returns>
        private static GALBERAHexaResult  WriteVINToECU_BP13(string familyName, string ecuName, string _vin)
        {
            // Looks up the family through the static family field rather than familyName, and sets
            // the security property on that family's ActionEcu. After "1085" and seed key it sends
            // "3B90" with the converted VIN, then "1101", a fire cycle, a new transaction and
            // SendSeedKeySuccess.
            Family vinFamily = VDSCenter.Vehicle[family];
            ECU eMS = new ECU();
            if (vinFamily.ActionEcu == null)
            {
                eMS = vinFamily[ecuName];
            }
            else
            {
                eMS = vinFamily.ActionEcu;
            }
            GALBERAHexaResult result = VDSCore.MiddleWare.GALBERAHexa(familyName, ecuName, "1085", false);
            if (result.galberaResult != 0)
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(familyName, ecuName);
                return null;
            }
            SecurityProperty spECU = null;
            bool bsuccessflag = false;
            spECU = new SecurityProperty();
            spECU.Name = "SeedKeyNewBCMCon";
            spECU.Logic = true;
            spECU.SeedLength = 4;
            spECU.SendKey = "2706";
            spECU.ReqSeed = "2705";
            spECU.AlgorithmNum = 3;
            vinFamily.ActionEcu.SetSecurityProperty(spECU);
            //calculates the Seed&Key...............
            bsuccessflag = vinFamily.ActionEcu.SetSeedKey(spECU);

            if (!bsuccessflag)
            {
                return null;
            }
            // The VIN text is converted with VDSCenter.HexASCIIStr2Sixteen before it is appended
            // to "3B90".
            _vin = VDSCenter.HexASCIIStr2Sixteen(_vin);

            GALBERAHexaResult hexaResult = VDSCore.MiddleWare.GALBERAHexa(familyName, ecuName, "3B90" + _vin, false);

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
            return hexaResult;
        }
        /// <summary>
        /// Loads the security settings for the current FIT ECU from Dataset.DispECUToCONF, then
        /// sets the static family2 and currentECU to the family's ActionEcu, or to the ECU found by
        /// ecuName when ActionEcu is null. It applies those settings and validates them. Relies on
        /// vehicleModel, ecuNode, family, ecuName and ecuElement from the current loop pass.
        /// </summary>
        private static bool SendSeedKeySuccess()
        {
            bool bSuccessFlag = false;
            string securityName = string.Empty;
            bool logic = false;
            int seedLength = 0;
            string sendKey = string.Empty;
            string reqSeed = string.Empty;
            int algorithmNum = 0;
            Dataset.DispECUToCONF(vehicleModel, ecuNode.Attributes["name"].Value, out securityName, out logic, out seedLength, out sendKey, out reqSeed, out algorithmNum);

            family2 = VDSCenter.Vehicle[family];

            currentECU = new ECU();
            if (family2.ActionEcu != null)
            {
                currentECU = family2.ActionEcu;
            }
            else
            {
                currentECU = family2[ecuName];
            }

            SecurityProperty spECU = new SecurityProperty();
            spECU.Name = securityName;
            spECU.Logic = logic;
            spECU.SeedLength = seedLength;
            spECU.SendKey = sendKey;
            spECU.ReqSeed = reqSeed;
            spECU.AlgorithmNum = algorithmNum;
            currentECU.SetSecurityProperty(spECU);



            // Validation uses the names of the Family and ECU objects just looked up, not the
            // static family and ecuName strings.
            bSuccessFlag = VDSCore.MiddleWare.SAICSKValidate(family2.Name, currentECU.Name, spECU.Name).galberaResult == 0;
            if (!bSuccessFlag)
            {
                // Setting InnerText replaces any child elements already added to this ECU's result
                // element, so a failure in the middle of the data blocks leaves only string 700
                // for that ECU.
                ecuElement.InnerText = Dico.VdsString.GetVdsString(700);

                VDSCore.MiddleWare.SAICECUEndTransaction(family2.Name,currentECU.Name);
            }
            return bSuccessFlag;
        }
        /// <summary>
        /// 写VIN码，特征码，配置文件
        /// </summary>
        /// <param name="VehicleModel"></param>
        /// <param name="familyName"></param>
        /// <param name="FeatureKey"></param>
        /// <param name="Vin"></param>
        /// <param name="XmlResult"></param>
        public static bool GetWriteFeatureKeyAndVIN(string VehicleModel,string familyName, string FeatureKey, string Vin, out XmlDocument XmlResult)
        {
            // Writes VIN, feature-key-derived configuration and model-specific VIN copies for
            // every ECU, or for one family's ECU, and returns false if any recorded step failed or
            // an exception occurred. A 17-character VIN is turned into upper-case text by
            // VDSCenter.Str2Hex; any other value is used unchanged as already-encoded text.
            if (Vin != null && Vin.Length == 17)
            {
                Vin = VDSCenter.Str2Hex(Vin).ToUpper();
            }
            // The out parameter first gets a blank document; it gets the filled result document
            // only in the loop's finally block, so if no ECU pair is processed the caller receives
            // this blank one.
            XmlResult = new XmlDocument();
            vehicleModel = VehicleModel;
            featureKey = FeatureKey;
            xmlResult = XmlResult;
            vin = Vin;
            result = true;

            #region 创建XML写结果
            // The result root is a Vehicle element carrying the model in vehicleSeries; each
            // processed ECU later adds one ECU element under it.
            xmlResult = new XmlDocument();
            xmlResult.LoadXml(@"<?xml version=""1.0"" encoding=""utf-8"" standalone=""no""?>
<!--This XML file represents the details of vehicle configuration-->
<Vehicle></Vehicle>");
            //写总的车系名称
            XmlNode rootNode = xmlResult.SelectSingleNode("Vehicle");
            XmlAttribute rootVehicleSeries = xmlResult.CreateAttribute("vehicleSeries");
            rootVehicleSeries.Value = vehicleModel;
            rootNode.Attributes.Append(rootVehicleSeries);
            #endregion

            try
            {
                #region 组建配置文件
                // The FIT file path is built the same way as on the read path and made absolute
                // before it is opened.
                datasetPath = Dataset.GetFilePath("Dataset");
                fitFile = Dataset.GetFileName(vehicleModel, "FITFile");
                fileFullPath = string.Format("{0}{1}\\{2}", datasetPath, vehicleModel, fitFile);
                fileFullPath = Path.GetFullPath(fileFullPath);
                XmlTextReader reader = new XmlTextReader(fileFullPath);
                XmlDocument dom = new XmlDocument();
                dom.Load(reader);
                reader.Close();
                //得到EMS的名称
                family = string.Empty;

                //读取定义好的ecuName
                XmlNodeList ecuNodeList = dom.SelectNodes("/ECUFitmentLogic/VehicleData/ECU");
                Dictionary<int, XmlNode> orderDictionary = new Dictionary<int, XmlNode>();
                Dictionary<int, XmlNode> tempDic = new Dictionary<int, XmlNode>();
                int index = 0;

                //读取二次编程方式生成的配置文件
                configFile = "tempConfig.xml";
                // LoadSMCSDLL must run before the next lines, which open the file named by
                // configFile in VdsExeDirectory, and it relies on the static fields assigned just
                // above.
                LoadSMCSDLL();

                reader = new XmlTextReader(Path.GetFullPath(Path.Combine(VDSCore.VdsExeDirectory, configFile)));
                dom = new XmlDocument();
                dom.Load(reader);
                reader.Close();

                XmlNodeList tempEcuNodeList = dom.SelectNodes("/VehicleConfigData/ECU");

                // Each FIT ECU is paired with the first generated ECU whose Name attribute matches
                // its name attribute, and both get the same index. FIT ECUs without a match are
                // dropped, and the FIT order is kept. FIT nodes need "name" and generated nodes
                // need "Name", or the comparison throws.
                foreach (XmlNode node in ecuNodeList)
                {
                    foreach (XmlNode tempNode in tempEcuNodeList)
                    {
                        if (node.Attributes["name"].Value == tempNode.Attributes["Name"].Value)
                        {
                            orderDictionary.Add(index, tempNode);
                            tempDic.Add(index, node);
                            index++;
                            break;
                        }
                    }
                }
                #endregion

                #region 写数据

                #region 逐个ECU写
                Family currentFamily = null;
                ECU currentECU = null;
                // At index i, ecuNode is the FIT entry, which drives the request parameters and
                // security settings, and tempEcuNode is the generated entry, which drives the Vin
                // and DataBlock content.
                for (int i = 0; i < orderDictionary.Count(); i++)
                {
                    ecuNode = tempDic[i];
                    tempEcuNode = orderDictionary[i];

                    tempDispECU = Dataset.GetECUNameByFamilyName(vehicleModel, familyName);

                    // With a non-blank familyName, only the FIT ECU whose name equals the display
                    // ECU name that Dataset gives for that family is processed; e.g. for a family
                    // "EMS" every other ECU is skipped without a result element.
                    if (familyName != null && familyName != string.Empty && familyName.Trim() != "" && ecuNode.Attributes["name"] != null && tempDispECU != ecuNode.Attributes["name"].Value)
                    {
                        continue;
                    }

                    //ECU信息
                    ecuElement = xmlResult.CreateElement("ECU");
                    // The ECU result element is attached before any ECU traffic, so even skipped
                    // ECUs that reach this point show up with a failure text.
                    rootNode.AppendChild(ecuElement);
                    ecuNameAttribute = xmlResult.CreateAttribute("name");
                    ecuNameAttribute.Value = ecuNode.Attributes["name"].Value;
                    ecuElement.Attributes.Append(ecuNameAttribute);


                    // Fills the static per-ECU fields from ecuNode, including family and ecuName,
                    // which the lookups below depend on.
                    GetWritePreInfo();
                    try
                    {
                        // The inner try has no catch: an exception ends the transaction in finally
                        // and then goes to the outer catch, which stops the remaining ECUs and
                        // returns false.
                        currentFamily = VDSCenter.Vehicle[family];
                        if (currentFamily == null)
                        {
                            ecuElement.InnerText = Dico.VdsString.GetVdsString(700);
                            continue;
                        }

                        // When a family was requested, the ECU found by an earlier scan
                        // (ActionEcu) is used; otherwise CommonFamilyOperation.VehicleSan4Single
                        // supplies it. Either way it must have the same name as the FIT ECU, or
                        // this ECU is skipped with string 700.
                        if (familyName != null && familyName != "")
                        {
                            currentECU = currentFamily.ActionEcu;
                        }
                        else
                        {
                            currentECU = CommonFamilyOperation.VehicleSan4Single(currentFamily);
                        }

                        //有些ECU用SAM扫不到，表现为ActionEcu为空的情况出现，我们需要去搜索duqu得到
                        //同时需要加入判断，如果配置文件中的ecu与读到的ecu不一样，也将被扫描动作覆盖，解决VGD1.3问题
                        if (currentECU == null || currentECU.Name != ecuName)
                        {
                            ecuElement.InnerText = Dico.VdsString.GetVdsString(700);
                            continue;
                        }


                        // Every continue in this block still runs the finally below, which ends a
                        // transaction whenever both currentFamily and currentECU are set.
                        if (VDSCore.MiddleWare.SAICECUBeginTransaction(currentFamily.Name, currentECU.Name).galberaResult != 0)
                        {
                            ecuElement.InnerText = Dico.VdsString.GetVdsString(700);
                            continue;
                        }

                        // Seed-key access must pass before any VIN or block write;
                        // SendSeedKeySuccess also sets the static currentECU that the writers and
                        // ChangeTo02Session use.
                        if (!SendSeedKeySuccess())
                        {
                            ecuElement.InnerText = Dico.VdsString.GetVdsString(700);
                            continue;
                        }

                        //写VIN码
                        GetWriteVinInfo();

                        //写配置文件
                        GetWriteConfigureInfo();
                        //BP13 车型，切换到02会话模式下重新再写一次VIN
                        if (VDSCenter.Vehicle.DisplayModel.Equals("BP13") && family.Equals("EMS"))
                        {
                            // For these model, family and ECU combinations, the VIN is written a
                            // second time through the EMSCONF route and "1101" is sent afterwards;
                            // BP13 is matched on DisplayModel, the others on InternalModel.
                            WriteVINToEMS_BP13(family, ecuName,vin);
                            VDSCore.MiddleWare.GALBERAHexa(familyName, ecuName, "1101", false);
                        }
                        else if (VDSCenter.Vehicle.InternalModel.Equals("IS12_18T") && family.Equals("ECM") &&ecuName.Equals("EMS_10002000"))
                        {
                            WriteVINToEMS_IS12(family, ecuName, vin);
                            VDSCore.MiddleWare.GALBERAHexa(familyName, ecuName, "1101", false);
                        }
                        else if (VDSCenter.Vehicle.InternalModel.Equals("BP12") && family.Equals("EMS")&&ecuName.Equals("EMS_11014600"))
                        {
                            WriteVINToEMS_IS12(family, ecuName, vin);
                            VDSCore.MiddleWare.GALBERAHexa(family, ecuName, "1101", false);
                        }
                        else if((VDSCenter.Vehicle.InternalModel.Equals("IP21") && (ecuName == "EMS_10001000" ||ecuName=="EMS_10008000")) 
                            ||(VDSCenter.Vehicle.InternalModel.Equals("IP22") && (ecuName == "EMS_10008100" || ecuName=="EMS_10007500")))
                        {
                            WriteVINToEMS_IS12(family, ecuName, vin);
                            VDSCore.MiddleWare.GALBERAHexa(family, ecuName, "1101", false);
                        }

                    }
                    finally
                    {
                        // Runs for every processed or skipped ECU, so the out parameter always
                        // holds the shared result document once the loop has started.
                        XmlResult = xmlResult;
                        if (currentFamily != null && currentECU != null)
                        {
                            VDSCore.MiddleWare.SAICECUEndTransaction(currentFamily.Name, currentECU.Name);
                        }
                    }

                }
                #endregion

                #endregion
            }
            catch (Exception e)
            {
                #region MyRegion

                // Any exception, including one raised inside the per-ECU block, ends the whole
                // run, is logged, and forces a false return.
                result = false;
                //异常处理
                Console.WriteLine(e.ToString());
                VDSCore.Log.Append(e.ToString());
                #endregion
            }

            // True only when no step set result to false: a failed verification, an empty read, a
            // bad data block length or an exception.
            return result;
        }
        /// <summary>
        /// 所有ECU都扫描一次
        /// </summary>
        /// <param name="family"></param>
        /// <returns></returns>
        private static ECU VehicleSan4Single(Family family)
        {
            // Clears the family's scan state, then tries its ECUs in list order and stops at the
            // first ECU whose parameter read succeeds and whose hardware number matches. That ECU
            // becomes ActionEcu, and the family's scan page entry is updated. Returns null if the
            // device drops out during the loop.
            family.ActionEcu = null;
            family.DtcCount = 0;
            family.Status = EcuStatus.unread;
            family.ScanResult = ScanResult.UNKONW;

            #region 逐个读参数号和DTC并判断Family状态

            // Holds at most one hardware-mismatched ECU per family name; nothing further in this
            // method reads it.
            List<ECU> ActionEcuList = new List<ECU>();
            foreach (var ecu in family.EcuList)
            {

                if (VDSCore.DeviceStatus)
                {
                    try
                    {
                        ecu.ScanResult = ScanResult.SCANNING;
                        // Security properties are set before the transaction, because the "RTD"
                        // property looked up after the parameter read comes from them; if it is
                        // missing, sp is null and the exception is only logged.
                        ecu.SetSecurityProperty();

                        
                        if (VDSCore.MiddleWare.SAICECUBeginTransaction(family.Name, ecu.Name).galberaResult != 0)
                        {
                            continue;
                        }
                        GALBERAReadParameterResult paramResult = VDSCore.MiddleWare.GALBERAReadParameter(family.Name, ecu.Name,
                            ecu.Parameter);
                        SecurityProperty sp = ecu.SecurityAccess.Properties.Find(spp => spp.Name == "RTD");

                        string[] dataForPolicy =
                            new string[]
                                {
                                    family.Name,
                                    ecu.Name,
                                    sp.Name,
                                    sp.Logic.ToString(),
                                    "ALGORITHM_MASK_PLACEHOLDER",
                                    sp.SeedLength.ToString(),
                                    sp.ReqSeed,
                                    sp.SendKey,
                                    sp.AlgorithmNum.ToString(),
                                    paramResult.galberaResult.ToString()
                                };
                        List<string> policyParameters=new List<string>();
                        policyParameters.AddRange(dataForPolicy);

                        // A parameter result of 118 marks the ECU NO_RESPONSE, and any other
                        // non-zero result or an empty parameter array marks it
                        // COMMUNICATION_ERROR; in both cases the next ECU is tried.
                        if (paramResult.galberaResult == 118)
                        {
                            ecu.ScanResult = ScanResult.NO_RESPONSE;
                            policyParameters.AddRange(new[] { "", "" });
                            var testConnect = ecu.HardwareNumber;
                            continue;
                        }

                        // Only the first entry of the parameter result is checked; an empty array
                        // throws and is logged by the catch, and the loop moves to the next ECU.
                        if (paramResult.galberaResult != 0 || paramResult.vecArrayParamId[0] == null ||
                            paramResult.vecArrayParamId[0].vecArrayParamIdInner[0] == null)
                        {
                            ecu.ScanResult = ScanResult.COMMUNICATION_ERROR;
                            policyParameters.AddRange(new[] { "", "" });
                            var testConnect = ecu.HardwareNumber;
                            continue;
                        }
                        string actionHardwareNumber = paramResult.vecArrayParamId[0].vecArrayParamIdInner[0].typeConvert;
                        List<string> hardwareList = new List<string>();
                        hardwareList = ecu.HardwareNumberList;
                        // On a mismatch the database hardware number is cleared and the value read
                        // is kept in ReadHardwareNumber when non-empty, so later code can tell
                        // this ECU from a matched one.
                        if (!HardwareNumberCompare(actionHardwareNumber, hardwareList, ecu))
                        {
                            System.Console.WriteLine("ECU Name = " + ecu.Name + "; ReadFromVehicle = " + "??" + "; DB indentifier = " + ecu.HardwareNumber);
                            

                            policyParameters.AddRange(new[] { "", "" });
                            ecu.ScanResult = ScanResult.MISMATCH;
                            var testConnect = ecu.HardwareNumber;
                            ecu.HardwareNumber = string.Empty;
                            if (!string.IsNullOrEmpty(actionHardwareNumber))
                            {
                                ecu.ReadHardwareNumber = actionHardwareNumber;
                            }
                            bool familyListed = false;
                            foreach (ECU listedEcu in ActionEcuList)
                            {
                                if (listedEcu.Family.Name==ecu.Family.Name)
                                {
                                    familyListed = true;
                                }
                            }
                            if (!familyListed)
                            {
                                ActionEcuList.Add(ecu);
                            }
                            continue;
                        }

                        //DTC读取，Family的状态更新
                        GALBERAReadDTCResult dtcResult = VDSCore.MiddleWare.GALBERAReadDTC(family.Name, ecu.Name);

                        // Only an ECU that passed both checks becomes ActionEcu; its DTC list then
                        // sets its state to DTC_STORED or NOT_STORED, with an empty or null array
                        // counting as none.
                        family.ActionEcu =ecu;

                        ecu.DtcInfoArray = dtcResult.vecArrayDTCInfo;
                        if (ecu.DtcInfoArray == null || ecu.DtcInfoArray.Length == 0)
                        {
                            ecu.ScanResult = ScanResult.NOT_STORED;
                        }
                        else
                        {
                            ecu.ScanResult = ScanResult.DTC_STORED;
                        }

                        
                        StringBuilder dtcs = new StringBuilder();
                        int dtcCount = ecu.DtcInfoArray == null
                            ? 0
                            : ecu.DtcInfoArray.Length;
                        if (ecu.DtcInfoArray != null)
                        {
                            foreach (DTCInfo dtcInfo in ecu.DtcInfoArray)
                            {
                                dtcs.AppendFormat("{0},", dtcInfo.dtcCode.code);
                            }
                        }

                        policyParameters.AddRange(new[] { dtcCount.ToString(), dtcs.ToString().TrimEnd(',') });

                        // Leaving at the first good ECU means later ECUs in EcuList are neither
                        // scanned nor reset by this call.
                        break;
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine(e.ToString());
                        VDSCore.Log.Append(e.ToString());
                    }
                    finally
                    {
                        // The transaction is ended for every ECU tried, including those left by
                        // continue or an exception, because the finally runs in all those cases.
                        VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, ecu.Name);
                    }
                }
                else
                {
                    // When the device is gone, the ECU is ended and null returned at once, so the
                    // family state stays as cleared above and the UI is not updated.
                    VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, ecu.Name);
                    return null;
                }
            }

            #endregion

            #region Policy控制器

            // Without an ActionEcu the family is marked unread with DtcCount -1 and its page entry
            // shows "X"; otherwise DtcCount is the DTC array length and the entry shows that
            // count.
            if (family.ActionEcu == null)
            {
                family.Status = EcuStatus.unread;
                family.DtcCount = -1;
                ThreadSafetyUIHelper.ChangeControlStatus(VDSCenter.VDSForm.vehicleScanPage_Total1.vehicleScanPage1.FamilyList[family.Name], "X");
                ThreadSafetyUIHelper.ChangeControlBackColor(VDSCenter.VDSForm.vehicleScanPage_Total1.vehicleScanPage1.FamilyList[family.Name], System.Drawing.Color.FromArgb(196, 196, 192));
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


                // Status hasDTC or noDTC follows DtcCount, and each case sets its own background
                // colour on the family's entry in the scan page.
                if (family.DtcCount > 0)
                {
                    family.Status = EcuStatus.hasDTC;
                    ThreadSafetyUIHelper.ChangeControlStatus(VDSCenter.VDSForm.vehicleScanPage_Total1.vehicleScanPage1.FamilyList[family.Name], family.DtcCount.ToString());
                    ThreadSafetyUIHelper.ChangeControlBackColor(VDSCenter.VDSForm.vehicleScanPage_Total1.vehicleScanPage1.FamilyList[family.Name], System.Drawing.Color.FromArgb(221, 27, 24));
                }
                else
                {
                    family.Status = EcuStatus.noDTC;
                    ThreadSafetyUIHelper.ChangeControlStatus(VDSCenter.VDSForm.vehicleScanPage_Total1.vehicleScanPage1.FamilyList[family.Name], family.DtcCount.ToString());
                    ThreadSafetyUIHelper.ChangeControlBackColor(VDSCenter.VDSForm.vehicleScanPage_Total1.vehicleScanPage1.FamilyList[family.Name], System.Drawing.Color.FromArgb(152, 222, 54));
                }
            }

            #endregion

            // Returns ActionEcu, which is null when no ECU both answered and matched a known
            // hardware number.
            family.updateScanResult();
            return family.ActionEcu;
        }
        private static bool HardwareNumberCompare(string practicalHardwareNumber, List<string> compareHardwareNumber, ECU ecu)
        {
            // The match is exact and case-sensitive; on the first match the matched number is
            // written back to ecu.HardwareNumber. An empty list returns false; e.g. "ABC" against
            // {"abc", "ABC"} matches the second entry.
            bool compareResult = false;
            foreach (string hardware in compareHardwareNumber)
            {
                if (practicalHardwareNumber == hardware)
                {
                    compareResult = true;
                    ecu.HardwareNumber = hardware;
                    break;
                }
                else
                {
                    compareResult = false;
                }

            }
            return compareResult;
        }
        /// <summary>
        /// 写VIN码到EMS
        /// </summary>
        /// <param name="familyName"></param>
        /// <param name="ecuName"></param>
        /// <param name="_vin"></param>
        /// <returns></returns>
        private static void WriteVINToEMS_BP13(string familyName, string ecuName, string _vin)
        {
            // The ECU must accept "1085", then pass EMSCONF validation with these properties set
            // on the static currentECU; a refusal returns with no VIN element, and a validation
            // failure also ends the transaction.
            if (VDSCore.MiddleWare.GALBERAHexa(familyName, ecuName, "1085", false).galberaResult != 0)
            {
                return;
            }
            SecurityProperty spECU = new SecurityProperty()
            {
                Name = "EMSCONF",
                Logic = true,
                SeedLength = 4,
                SendKey = "2706",
                ReqSeed = "2705",
                AlgorithmNum = 3
            };

            currentECU.SetSecurityProperty(spECU);

            if (VDSCore.MiddleWare.SAICSKValidate(familyName, ecuName, spECU.Name).galberaResult != 0)
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(family, ecuName);
                return;
            }

            #region 写VIN

            if (!string.IsNullOrEmpty(_vin))
            {
                // The VIN is read with the fixed request "2190" and written with "3B90" followed
                // by the static vin; callers pass that same vin, so _vin and vin hold the same
                // text.
                string tempReqType = "2190";
                string tempSignal = string.Empty;
                GALBERAHexaResult tempHexaResult = VDSCore.MiddleWare.GALBERAHexa(familyName, ecuName, tempReqType, false);
                XmlElement FeatureKeyElement = xmlResult.CreateElement("VIN");
                if (tempHexaResult.galberaResult == 0 && tempHexaResult.hexaString.Length > tempReqType.Length)
                {
                    tempSignal = tempHexaResult.hexaString.Substring(tempReqType.Length);
                }
                GetWriteResultFile(FeatureKeyElement, tempReqType, tempHexaResult, 1);
                // The pre-check ignores case but the verification below compares exactly, as in
                // GetWriteFeaturyKeyInfo; all three steps are logged into one VIN element under
                // the current ECU.
                if (tempSignal.ToUpper() != _vin.ToUpper())
                {
                    string tempReqTypeWrite = "3B90" + vin;
                    GALBERAHexaResult tempHexaResultWrite = null;
                    tempHexaResultWrite = VDSCore.MiddleWare.GALBERAHexa(familyName, ecuName, tempReqTypeWrite, false);
                    GetWriteResultFile(FeatureKeyElement, tempReqTypeWrite, tempHexaResultWrite, 2);
                    tempHexaResult = VDSCore.MiddleWare.GALBERAHexa(family, ecuName, tempReqType, false);//再读一次,VIN码已经被改变了
                    if (tempHexaResult.galberaResult == 0 && tempHexaResult.hexaString.Length > tempReqType.Length)
                    {
                        tempSignal = tempHexaResult.hexaString.Substring(tempReqType.Length);
                    }
                    // If the re-read fails, tempSignal keeps the first read's value, which
                    // differed from vin, so the result is status 4 and result becomes false.
                    if (vin == tempSignal)
                    {
                        GetWriteResultFile(FeatureKeyElement, tempReqType, tempHexaResult, 3);
                    }
                    else
                    {
                        GetWriteResultFile(FeatureKeyElement, tempReqType, tempHexaResult, 4);
                    }
                }
                else if (tempSignal == string.Empty)
                {
                    FeatureKeyElement.InnerText = Dico.VdsString.GetVdsString(158) + "！";
                    result = false;
                }
                ecuElement.AppendChild(FeatureKeyElement);
            }

            #endregion
        }
        private static void WriteVINToEMS_IS12(string familyName, string ecuName, string _vin)
        {
            // Same flow as WriteVINToEMS_BP13, but validation uses the EMSCONF property with
            // ReqSeed "2703" and SendKey "2704" instead of "2705" and "2706".
            if (VDSCore.MiddleWare.GALBERAHexa(familyName, ecuName, "1085", false).galberaResult != 0)
            {
                return;
            }
            SecurityProperty spECU = new SecurityProperty()
            {
                Name = "EMSCONF",
                Logic = true,
                SeedLength = 4,
                SendKey = "2704",
                ReqSeed = "2703",
                AlgorithmNum = 3
            };


            currentECU.SetSecurityProperty(spECU);

            if (VDSCore.MiddleWare.SAICSKValidate(familyName, ecuName, spECU.Name).galberaResult != 0)
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(family, ecuName);
                return;
            }

            #region 写VIN

            if (!string.IsNullOrEmpty(_vin))
            {
                string tempReqType = "2190";
                string tempSignal = string.Empty;
                GALBERAHexaResult tempHexaResult = VDSCore.MiddleWare.GALBERAHexa(familyName, ecuName, tempReqType, false);
                XmlElement FeatureKeyElement = xmlResult.CreateElement("VIN");
                if (tempHexaResult.galberaResult == 0 && tempHexaResult.hexaString.Length > tempReqType.Length)
                {
                    tempSignal = tempHexaResult.hexaString.Substring(tempReqType.Length);
                }
                GetWriteResultFile(FeatureKeyElement, tempReqType, tempHexaResult, 1);
                if (tempSignal.ToUpper() != _vin.ToUpper())
                {
                    string tempReqTypeWrite = "3B90" + vin;
                    GALBERAHexaResult tempHexaResultWrite = null;
                    tempHexaResultWrite = VDSCore.MiddleWare.GALBERAHexa(familyName, ecuName, tempReqTypeWrite, false);
                    GetWriteResultFile(FeatureKeyElement, tempReqTypeWrite, tempHexaResultWrite, 2);
                    tempHexaResult = VDSCore.MiddleWare.GALBERAHexa(family, ecuName, tempReqType, false);//再读一次,VIN码已经被改变了
                    if (tempHexaResult.galberaResult == 0 && tempHexaResult.hexaString.Length > tempReqType.Length)
                    {
                        tempSignal = tempHexaResult.hexaString.Substring(tempReqType.Length);
                    }
                    if (vin == tempSignal)
                    {
                        GetWriteResultFile(FeatureKeyElement, tempReqType, tempHexaResult, 3);
                    }
                    else
                    {
                        GetWriteResultFile(FeatureKeyElement, tempReqType, tempHexaResult, 4);
                    }
                }
                else if (tempSignal == string.Empty)
                {
                    FeatureKeyElement.InnerText = Dico.VdsString.GetVdsString(158) + "！";
                    result = false;
                }
                ecuElement.AppendChild(FeatureKeyElement);
            }

            #endregion
        }
        #endregion

        #region 
        public static void OrderList(ref int[] ints)
        {
            try
            {
                int key;
                // Sorts the array in place into ascending order by comparing each position with
                // every later one and swapping when the later value is smaller; e.g. [3,1,2]
                // becomes [1,3,2] and then [1,2,3]. Arrays of zero or one element are left
                // unchanged.
                for (int i = 0; i < ints.Length - 1; i++)
                {
                    for (int j = i + 1; j < ints.Length; j++)
                    {
                        if (ints[j] < ints[i])
                        {
                            key = ints[i];
                            ints[i] = ints[j];
                            ints[j] = key;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
                VDSCore.Log.Append(e.ToString());
            }
        }
        #endregion


    }
}
