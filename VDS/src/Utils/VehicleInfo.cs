/*
 * Fetches vehicle data from a web service through WebConn.GetResponse and turns it into per-ECU
 * dictionaries: A5/A6 file URLs and checksums, hardware numbers, and the A1 and A2 files.
 * getA1A2Info picks offline or downloaded file paths. ParsingA2Xml then reads the A2 file and
 * returns a resource-key-to-ECU map, which ParsingA1EcuTransation uses to build per-ECU
 * translations. ParsingA2Xml and getApiInfo both write the shared DBInstance.A2_ECUInfo and
 * TransactionTypes maps. getApiInfo clears and replaces them, so calling it after A2 parsing
 * discards what the A2 file added.
 */
using BaseConfig;
using DBInstancenamespace;
using MWStub;
using Newtonsoft.Json;
using GALBERA.VDS.Web;
using GALBERA.VDS.Web.Entity;
using GALBERA.VDS.Web.Untils.OnlineVehInfo;
using WELDEMEX;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Text;
using System.Xml;
using Ecu = GALBERA.VDS.Web.Untils.OnlineVehInfo.Ecu;
using Signal = GALBERA.VDS.Web.Untils.OnlineVehInfo.Signal;

namespace VDS.Utils
{
    /// <summary>
    /// Keeps no fields; each call reads country and brand from VDSCenter.Vehicle or
    /// ApplicationConfig and returns its results through out parameters, except getApiInfo, which
    /// only fills the shared maps.
    /// </summary>
    public class VehicleInfo
    {
        /// <summary>
        /// Getting addresses of A5 and A6 files getA5A6InfoList
        /// </summary>
        /// <param name="vin">车辆VIN码</param>
        /// <param name="session">webapi访问授权码</param>
        /// <param name="language">语言</param>
        /// <param name="keyValues">返回Key-value： key为Ecuname；value为：key（A5Url\A5Crc32\A6url\A6crc32），value（对应的值）</param>
        /// <returns></returns>
        public bool getA5A6Info(string vin, string session,string language,out Dictionary<string,Dictionary<string,string>> keyValues)
        {
            //A5和A6地址获取
            keyValues = new Dictionary<string, Dictionary<string, string>>();

            // The catch rethrows, so a failed request or parse reaches the caller, with keyValues
            // already set to an empty dictionary.
            try
            {
                var country = VDSCenter.Vehicle.Country;
                var brand = VDSCenter.Vehicle.Brand;

                string fileType = "A5";

                // The anonymous object takes its member names from the locals, so renaming vin,
                // session, fileType, language, country or brand changes what is sent to
                // WebConn.GetResponse.
                var request = new { vin, session, fileType, language, country, brand };

                var response = WebConn.GetResponse("getA5A6InfoList", request, 0);
                // The same endpoint is queried again with only fileType changed, so the A5 and A6
                // lists come from two separate responses parsed the same way.
                fileType = "A6";
                var request_A6 = new { vin, session, fileType, language, country, brand };

                var response_A6 = WebConn.GetResponse("getA5A6InfoList", request_A6, 0);
                var ds = new DeserializeJsonHelper();
                List<A5A6_FileUrl_Entity> list = ds.GetA5a6UrlList(response,country);
                List<A5A6_FileUrl_Entity> list_A6 = ds.GetA5a6UrlList(response_A6, country);
                // Both lists must be non-empty; if either is null or empty, nothing is added and
                // the method returns false, even when the other list has entries.
                if (list != null && list.Count > 0 && list_A6 != null && list_A6.Count>0)
                {
                    foreach (var item in list)
                    {
                        Dictionary<string, string> keyValues_value = new Dictionary<string, string>();
                        keyValues_value.Add("A5Url", item.url);
                        keyValues_value.Add("A5Crc32", item.crc32);
                        // Pairs each A5 entry with the first A6 entry of the same ecuName, and A5
                        // entries without a match are dropped. Example: A5 lists ECU1 and ECU2
                        // while A6 lists only ECU2, so keyValues holds ECU2 alone with all four
                        // keys and the method returns true.
                        var A6_Values = list_A6.Find(x => x.ecuName == item.ecuName);
                        if (A6_Values != null)
                        {
                            keyValues_value.Add("A6Url", A6_Values.url);
                            keyValues_value.Add("A6Crc32", A6_Values.crc32);
                            // If the A5 list repeats an ecuName, the first paired entry is kept
                            // and later ones are ignored.
                            if (!keyValues.ContainsKey(item.ecuName))
                            {
                                keyValues.Add(item.ecuName, keyValues_value);
                            }
                        }
                    }

                }
                if (keyValues.Count>0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Get ECUList getEcuHardWareNoList
        /// </summary>
        /// <param name="vin">车辆VIN码</param>
        /// <param name="session">webapi访问授权码</param>
        /// <param name="language">语言</param>
        /// <param name="ECUlist">返回Key-value： key为Ecuname；value为硬件号</param>
        /// <returns></returns>
        public bool getECUList(string vin, string session, string language, out Dictionary<string, List<string>> ECUlist)
        {
            var country = VDSCenter.Vehicle.Country;
            var brand = VDSCenter.Vehicle.Brand;
            var request = new { vin, session, language, country, brand};
            var response = WebConn.GetResponse("getEcuHardWareNoList", request, 0);
            var ds = new DeserializeJsonHelper();
            ECUlist = ds.GetHardWareList(response);
            // Returns true whatever the response held; callers must inspect ECUlist to learn
            // whether anything came back.
            return true;
        }
        public bool getECUListAndA5A6(string vin, string session, string language, out Dictionary<string, Ecus_Hd> ecus_Hd)
        {
            new VDS.Units.A5AndEculistEntity();
            var country = VDSCenter.Vehicle.Country;
            // Brand comes from ApplicationConfig.VdsBrand here, whereas getECUList sends
            // VDSCenter.Vehicle.Brand to the same getEcuHardWareNoList endpoint.
            var brand = BaseConfig.ApplicationConfig.VdsBrand;
            var request = new { vin, session, language, country, brand };
            var response = WebConn.GetResponse("getEcuHardWareNoList", request, 0);
            // Parsed directly with Json.NET into EcuListAndA5A6 rather than through
            // DeserializeJsonHelper; a null result or null ecus leaves ecus_Hd empty, and the
            // method still returns true.
            EcuListAndA5A6 ecuHardwareList = JsonConvert.DeserializeObject<EcuListAndA5A6>(response);
            ecus_Hd = new Dictionary<string, Ecus_Hd>();
            if (ecuHardwareList != null && ecuHardwareList.ecus!=null)
            {
                if ((ecuHardwareList.ecus.ecu.Count) > 0)
                {
                    foreach (Ecu item in ecuHardwareList.ecus.ecu)
                    {
                        // An ECU is considered only if it has a non-empty name and a logistics
                        // block with a signal list; each signal then needs a non-empty value,
                        // stored as Number, and an a5A6 file list.
                        if (!string.IsNullOrEmpty(item.ecuName) && item.logistics != null)
                        {
                            if (item.logistics.signal != null && item.logistics.signal.Count >= 0)
                            {
                                Ecus_Hd ecuHd = new Ecus_Hd();
                                ecuHd.hdNumbers = new List<HdNumbers>();
                                foreach (Signal signal in item.logistics.signal)
                                {

                                    if (!string.IsNullOrEmpty(signal.value) && signal.a5A6 != null)
                                    {
                                        if (signal.a5A6.file != null && signal.a5A6.file.Count >= 0)
                                        {
                                            HdNumbers hdNumber = new HdNumbers();
                                            hdNumber.Number = signal.value;
                                            hdNumber.a5 = new A5A6s();
                                            hdNumber.a6 = new A5A6s();
                                            foreach (File1 file in signal.a5A6.file)
                                            {
                                                // A file counts only when crc32, fileName and url
                                                // are all non-empty, and it is sorted by the
                                                // case-sensitive suffix of fileName. When several
                                                // files share a suffix, the last one wins, and a
                                                // name ending in neither A5 nor A6 is ignored.
                                                if (!string.IsNullOrEmpty(file.crc32) && !string.IsNullOrEmpty(file.fileName) && !string.IsNullOrEmpty(file.url))
                                                {
                                                    if (file.fileName.EndsWith("A5"))
                                                    {
                                                        hdNumber.a5.fileType = "A5";
                                                        hdNumber.a5.crc32 = file.crc32;
                                                        hdNumber.a5.url = file.url;
                                                    }
                                                    if (file.fileName.EndsWith("A6"))
                                                    {
                                                        hdNumber.a6.fileType = "A6";
                                                        hdNumber.a6.crc32 = file.crc32;
                                                        hdNumber.a6.url = file.url;
                                                    }
                                                }

                                            }
                                            // A hardware number is kept only when both an A5 and
                                            // an A6 URL were found for it.
                                            if (!string.IsNullOrEmpty(hdNumber.a6.url) && !string.IsNullOrEmpty(hdNumber.a5.url))
                                            {
                                                ecuHd.hdNumbers.Add(hdNumber);
                                            }
                                        }

                                    }
                                }
                                ecuHd.ecuName = item.ecuName;
                                // An ECU enters ecus_Hd only with at least one complete hardware
                                // number, and only the first ECU of a given name is kept. Example:
                                // ECU BCM with signal value 123 and files x.A5 and x.A6 gives
                                // ecus_Hd[BCM] one entry, Number 123, holding both URLs and CRCs.
                                if (ecuHd.hdNumbers.Count > 0 && !ecus_Hd.ContainsKey(item.ecuName))
                                {
                                    ecus_Hd.Add(item.ecuName, ecuHd);
                                }
                            }
                        }

                    }
                }
            }
            // Always true, so an empty ecus_Hd is the only sign that nothing usable came back.
            return true;
        }
        /// <summary>
        /// A1A1 A2数据解析 getA1A2FileInfo1 及 offline
        /// </summary>
        /// <param name="vin"></param>
        /// <param name="session"></param>
        /// <param name="A1_Translation"></param>
        /// <param name="ECU_Can"></param>
        /// <returns></returns>
        public  bool getA1A2Info( string vin, string session,string language,
            out Dictionary<string, Dictionary<string, string>> A1_Translation, 
            out Dictionary<string, Dictionary<string, int>> ECU_Can,
            out VDS.Units.MatchModel tempeMm, 
            out string mainEcuname)
        {
            bool fileIsDowLoadSucess = false;
            tempeMm = null;
            string getA1A2FileInfo_Method = string.Empty;
            string A1LocalPath = string.Empty;
            string A2LocalPath = string.Empty;

            string A1LocalPath_Offline = string.Empty;
            string A2LocalPath_Offline = string.Empty;
            // Fixed offline data file. When it exists, the FileName attributes of its
            // ResourceFileInfo and VehicleFileInfo nodes become the offline A1 and A2 paths; a
            // missing node or attribute throws out of this method, since this part sits outside
            // any try.
            string VDSOfflineData = @"C:\RENVARIO_WORKSHOPVDS2\Data\offlineData\VDSOfflineData.xml";           
            if (File.Exists(VDSOfflineData))
            {
                XmlDocument VDSOfflineData_xmlDoc = new XmlDocument();
                VDSOfflineData_xmlDoc.Load(VDSOfflineData);
                A1LocalPath_Offline = VDSOfflineData_xmlDoc.SelectSingleNode("//VehicleConfigure//ResourceFileInfo").Attributes["FileName"].Value;
                A2LocalPath_Offline = VDSOfflineData_xmlDoc.SelectSingleNode("//VehicleConfigure//VehicleFileInfo").Attributes["FileName"].Value;
            }

            mainEcuname = string.Empty;

            //响应对象
            Dictionary<string, string> A1_Translation_key = new Dictionary<string, string>();
            A1_Translation = new Dictionary<string, Dictionary<string, string>>();
            // ECU_Can is set here so that it stays an empty dictionary if ParsingA2Xml throws
            // before creating its own.
            ECU_Can = new Dictionary<string, Dictionary<string, int>>();


            // Offline files are used only when DataIsOffline is exactly the upper-case string TRUE
            // and both offline names were read; otherwise the files are located online, even if
            // the offline XML exists.
            if (BaseConfig.ApplicationConfig.DataIsOffline == "TRUE"&& !string.IsNullOrEmpty(A1LocalPath_Offline)&& !string.IsNullOrEmpty(A2LocalPath_Offline))
            {
                A1LocalPath = A1LocalPath_Offline;
                A2LocalPath = A2LocalPath_Offline;
            }
            else
            {
                //A1 A2 from web
                var country = VDSCenter.Vehicle.Country;
                var brand = BaseConfig.ApplicationConfig.VdsBrand;
                var request = new { vin, session, language, country, brand };
                var response = WebConn.GetResponse("getA1A2FileInfo", request, 0);
                var ds = new DeserializeJsonHelper();
                A1A2_FileUrl_Entity A1A2_FileUrl = new A1A2_FileUrl_Entity();
                A1A2_FileUrl = ds.GetA1A2UrlList(response);
                // Only null checks are made here; the value of responseCode is not examined before
                // downloading.
                if (A1A2_FileUrl.vehicleFileInfo != null && A1A2_FileUrl.resourceFileInfo != null && A1A2_FileUrl.responseCode != null)
                {
                 
                    // For Thailand, in any of its three spellings, the first download is skipped,
                    // so both paths stay empty and control falls to the SFTP branch below.
                    if (!country.Equals("泰国") && !country.Equals("Thailand") && !country.Equals("ประเทศไทย"))
                    {
                        // The value returned by Jobs.getOnlineFile is taken as the local file
                        // path; the last argument passes a helper type name as a string.
                        A1LocalPath = Jobs.getOnlineFile(A1A2_FileUrl.resourceFileInfo.url, A1A2_FileUrl.resourceFileInfo.crc32, "VDS3.Common.OssDownload");
                        A2LocalPath = Jobs.getOnlineFile(A1A2_FileUrl.vehicleFileInfo.url, A1A2_FileUrl.vehicleFileInfo.crc32, "VDS3.Common.OssDownload");
                    }
                }
                // A second endpoint, used only as a fallback when a file is absent or empty after
                // the first attempt.
                getA1A2FileInfo_Method = "getA1A2FileInfosftp";
                if (File.Exists(A1LocalPath) && File.Exists(A2LocalPath))
                {
                    FileInfo FileInfo_A1 = new FileInfo(A1LocalPath);
                    FileInfo FileInfo_A2 = new FileInfo(A2LocalPath);
                    // Both files exist, so a second request is made only if one of them is zero
                    // bytes, and only the empty one is fetched again with the SFTP helper; two
                    // non-empty files skip the fallback entirely.
                    if ( FileInfo_A1.Length==0 || FileInfo_A2.Length==0)
                    {
                        //A1 A2 from web
                         response = WebConn.GetResponse(getA1A2FileInfo_Method, request, 0);
                        A1A2_FileUrl = ds.GetSftpA1A2UrlList(response);
                        if (A1A2_FileUrl.vehicleFileInfo != null && A1A2_FileUrl.resourceFileInfo != null && A1A2_FileUrl.responseCode != null)
                        {
                            if (FileInfo_A1.Length==0)
                            {
                                A1LocalPath = Jobs.getOnlineFile(A1A2_FileUrl.resourceFileInfo.url, A1A2_FileUrl.resourceFileInfo.crc32, "VDS3.Common.SFTPHelper");
                            }
                            if (FileInfo_A2.Length==0)
                            {
                                A2LocalPath = Jobs.getOnlineFile(A1A2_FileUrl.vehicleFileInfo.url, A1A2_FileUrl.vehicleFileInfo.crc32, "VDS3.Common.SFTPHelper");
                            }
                        }
                    }
                }
                else
                {
                    //A1 A2 from web
                    response = WebConn.GetResponse(getA1A2FileInfo_Method, request, 0);
                    // At least one path is empty or names no file, which covers every Thailand
                    // case; each missing or zero-length file is fetched with the SFTP helper, and
                    // an existing non-empty file keeps its path.
                    A1A2_FileUrl = ds.GetSftpA1A2UrlList(response);
                    if (A1A2_FileUrl.vehicleFileInfo != null && A1A2_FileUrl.resourceFileInfo != null && A1A2_FileUrl.responseCode != null)
                    {
                        if (File.Exists(A1LocalPath))
                        {
                            FileInfo FileInfo_A1 = new FileInfo(A1LocalPath);
                            if (FileInfo_A1.Length==0)
                            {
                                A1LocalPath = Jobs.getOnlineFile(A1A2_FileUrl.resourceFileInfo.url, A1A2_FileUrl.resourceFileInfo?.crc32, "VDS3.Common.SFTPHelper");
                            }
                        }
                        else
                        {
                            A1LocalPath = Jobs.getOnlineFile(A1A2_FileUrl.resourceFileInfo.url, A1A2_FileUrl.resourceFileInfo.crc32, "VDS3.Common.SFTPHelper");
                        }
                        if (File.Exists(A2LocalPath))
                        {
                            FileInfo FileInfo_A2 = new FileInfo(A2LocalPath);
                            if (FileInfo_A2.Length == 0)
                            {
                                A2LocalPath = Jobs.getOnlineFile(A1A2_FileUrl.vehicleFileInfo.url, A1A2_FileUrl.vehicleFileInfo.crc32, "VDS3.Common.SFTPHelper");
                            }
                        }
                        else
                        {
                            A2LocalPath = Jobs.getOnlineFile(A1A2_FileUrl.vehicleFileInfo.url, A1A2_FileUrl.vehicleFileInfo.crc32, "VDS3.Common.SFTPHelper");
                        }
                    }
                }
            }
            
            // Both paths set means both file locations were found, which is the only case that
            // returns true.
            if (!string.IsNullOrEmpty(A1LocalPath) && !string.IsNullOrEmpty(A2LocalPath))
            {
                fileIsDowLoadSucess = true;
            }
            // Any exception from ParsingA2Xml is discarded. ECU_Can, tempeMm and mainEcuname then
            // hold whatever it wrote before failing, such as the empty values if the A2 file
            // cannot be opened, and the shared maps may be partly filled.
            try
            {
                ParsingA2Xml(A2LocalPath, out A1_Translation_key,
                out ECU_Can, out tempeMm, out mainEcuname);
            }
            catch (Exception)
            {

            }
            // A1 parsing runs even when A2 parsing failed; with an empty key map it yields an
            // empty result.
            A1_Translation = ParsingA1EcuTransation(A1LocalPath, A1_Translation_key);
            // The result reports only that both paths were set, not that either file parsed.
            return fileIsDowLoadSucess;
        }


        public static void getApiInfo()
        {
            #region 增加对DoIP的处理
            // Clears the shared TransactionTypes map and replaces A2_ECUInfo with a new empty
            // dictionary, so entries added earlier by ParsingA2Xml are lost; if the file below is
            // missing, both stay empty.
            GalberaMW.TransactionTypes.Clear();//清空       
            //清空存放MW参数集合
            DBInstance.A2_ECUInfo = new ConcurrentDictionary<string, ConcurrentDictionary<string, string>>();
            XmlDocument xmlDoc = new XmlDocument();
            // A relative path, resolved against the process's current directory.
            string A2Path = "..\\Data\\VDSTrace\\Api\\VCI_PARAMS.pi";
            if (File.Exists(A2Path))
            {
                xmlDoc.Load(A2Path);
                XmlNode keyModuleParent = xmlDoc.DocumentElement.SelectSingleNode("KeyModules");
                XmlNodeList keyModules = keyModuleParent.SelectNodes("KeyModule");
                foreach (XmlNode itemModule in keyModules)
                {
                    XmlNodeList ECUnodes = itemModule.SelectNodes("ECU");
                    foreach (XmlNode item in ECUnodes)
                    {
                        ConcurrentDictionary<string, string> keyValuePairs = new ConcurrentDictionary<string, string>();
                        XmlNode ComParameters = item.SelectSingleNode("ComParameters");
                        // Sets the transaction type per ECU name: ProtocalName DOIP gives the DoIP
                        // type, a missing ProtocalName attribute gives the default string below,
                        // and any other ProtocalName value adds no type, although the ECU's
                        // parameters are still stored.
                        if(ComParameters.Attributes["ProtocalName"]!=null)
                        {
                            if (ComParameters.Attributes["ProtocalName"].Value.Equals("DOIP"))
                            {
                                GalberaMW.TransactionTypes.TryAdd(item.Attributes["Name"].Value, "MVCI_ISO_13400_DoIP_Vehicle");
                            }
                        }
                        else
                        {
                            GalberaMW.TransactionTypes.TryAdd(item.Attributes["Name"].Value, "6520-GALBERA-Talberio");
                        }
                        XmlNodeList ComParametersList = ComParameters.SelectNodes("Parameters");
                        
                        foreach (XmlNode ItemComParameters in ComParametersList)
                        {
                            // Each Parameters child contributes its Name and Value, and a repeated
                            // Name keeps the first value.
                            keyValuePairs.TryAdd(ItemComParameters.Attributes["Name"].Value, ItemComParameters.Attributes["Value"].Value);
                        }
                        // TryAdd keeps the first parameter set when the same ECU name appears
                        // under several KeyModules.
                        DBInstance.A2_ECUInfo.TryAdd(item.Attributes["Name"].Value, keyValuePairs);
                    }

                }
            }
            #endregion
        }

        /// <summary>
        /// Builds per-ECU translations from the A1 file. Each string element under the root's
        /// Strings node whose key attribute appears in A1_Translation_key is stored under the ECU
        /// name that key maps to, with EN, ZH and TH texts.
        /// </summary>
        private Dictionary<string, Dictionary<string, string>> ParsingA1EcuTransation(string A1LocalPath,Dictionary<string,string> A1_Translation_key)
        {
            Dictionary<string, Dictionary<string, string>> A1_Translation = new Dictionary<string, Dictionary<string, string>>();
            try
            {

                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(A1LocalPath);

                XmlNode node = xmlDoc.DocumentElement.SelectSingleNode("Strings");

                XmlNodeList nodelist = node.SelectNodes("string");
                foreach (XmlNode item in nodelist)
                {
                    Dictionary<string, string> translation = new Dictionary<string, string>();
                    string key = item.Attributes["key"].Value.ToString();
                    // Keys not produced by ParsingA2Xml are skipped. Example: the map holds R1 to
                    // BCM and a string with key R1 has en text Body, so A1_Translation[BCM][EN]
                    // becomes Body.
                    if (A1_Translation_key.ContainsKey(key))
                    {
                        string EcuName = A1_Translation_key[key].ToString();
                        // Each matching string must have en, zh-cn and th children; a missing one
                        // throws and ends the whole loop.
                        translation.Add("EN", item.SelectSingleNode("en").InnerText);
                        translation.Add("ZH", item.SelectSingleNode("zh-cn").InnerText);
                        translation.Add("TH", item.SelectSingleNode("th").InnerText);
                        // When two keys map to the same ECU name, the first string in document
                        // order wins.
                        if (!A1_Translation.ContainsKey(EcuName))
                        {
                            A1_Translation.Add(EcuName, translation);
                        }
                    }
                }
                return A1_Translation;
            }
            catch (Exception)
            {
                // Any failure, including an empty or missing path, returns the entries collected
                // so far instead of throwing.
                return A1_Translation;
            }
        }

        /// <summary>
        /// A2 文件解析
        /// </summary>
        /// <param name="A2LocalPath"></param>
        /// <param name="A1_Translation_key"></param>
        /// <param name="ECU_Can"></param>
        /// <param name="tempeMm"></param>
        /// <param name="mainEcuname"></param>
        private void ParsingA2Xml(string A2LocalPath, 
            out Dictionary<string, string> A1_Translation_key, 
            out Dictionary<string, Dictionary<string, int>> ECU_Can, 
            out VDS.Units.MatchModel tempeMm,
            out string mainEcuname)
        {
            // A local override folder next to the working directory is created if absent. When it
            // holds exactly one .A2 file, that file replaces the passed path; with none or
            // several, the passed path is used.
            string ImmoPath = Environment.CurrentDirectory + "\\..\\Diagnostic\\localA2\\";
            DirectoryInfo TheFolder = new DirectoryInfo(ImmoPath);
            if (!TheFolder.Exists)
            {
                System.IO.Directory.CreateDirectory(ImmoPath);
            }

            // A fresh DirectoryInfo is made because the earlier instance would still report the
            // folder as missing after it was created.
            TheFolder = new DirectoryInfo(ImmoPath);
            if (TheFolder.Exists)
            {
                FileInfo[] fileArr = TheFolder.GetFiles("*.A2");                
                if (fileArr.Length == 1)
                {
                    A2LocalPath = fileArr[0].FullName;
                }
            }
            // Reset before the file is read, so the caller sees an empty name and a null model if
            // reading throws.
            mainEcuname = string.Empty;
            tempeMm = null;

            StreamReader fileText;
            fileText = new StreamReader(A2LocalPath, Encoding.UTF8);
            // The text goes through XmlString before parsing, which escapes ampersands and removes
            // line breaks and tabs; a control character below 0x20 throws instead.
            string XmlText_A2Path = XmlString(fileText.ReadToEnd());
            XmlDocument xmlA2Doc = new XmlDocument();
            
            A1_Translation_key = new Dictionary<string, string>();
            ECU_Can = new Dictionary<string, Dictionary<string, int>>();
            StringReader xStreamText = new StringReader(XmlText_A2Path);
            XmlReaderSettings a2Set = new XmlReaderSettings();
            //忽略文档里面的注释
            a2Set.IgnoreComments = true;
            XmlReader a2Reader = XmlReader.Create(xStreamText, a2Set);
            xmlA2Doc.Load(a2Reader);
            System.Xml.XmlElement p = xmlA2Doc.DocumentElement;//根元素

            //Environment
            string modelyear = p.Attributes["Name"].Value.ToString();
            VDS.Units.Enviroment enviroment = new VDS.Units.Enviroment();
            tempeMm = enviroment.Match(modelyear);
            // Only element children of the root are examined; each may be VehicleInformation and
            // may also hold ECUFamily children.
            foreach (XmlNode pNode in p.ChildNodes)//遍历子节点    
            {                                           
                if (pNode.NodeType == XmlNodeType.Element)//如果节点类型是元素节点   
                {                                        
                    if (pNode.Name.Equals("VehicleInformation"))
                    {
                        XmlNode VehicleInfo = pNode.SelectSingleNode("Odometer");
                        //获取mainEcuname
                        XmlNode pNode_DOIP = pNode.SelectSingleNode("//ECUDOIP//ComParameters");
                        if (pNode_DOIP != null)
                        {
                            if (pNode_DOIP.ChildNodes.Count>0)
                            {
                                foreach (XmlNode item in pNode_DOIP.ChildNodes)
                                {
                                    if (item.Attributes["Name"].Value.ToString().Equals("NodeSystemName"))
                                    {
                                        mainEcuname = item.Attributes["Value"].Value.ToString();
                                        break;
                                    }
                                    
                                }
                            }

                        }
                        else
                        {
                            XmlNode pNode_ECU = pNode.SelectSingleNode("//ECU//ComParameters");
                            if (pNode_ECU.ChildNodes.Count > 0)
                            {
                                foreach (XmlNode item in pNode_ECU.ChildNodes)
                                {
                                    if (item.Attributes["Name"].Value.ToString().Equals("NodeSystemName"))
                                    {
                                        mainEcuname = item.Attributes["Value"].Value.ToString();
                                        break;
                                    }

                                }
                            }
                        }
                        //获取Odometer
                        string ECUName = VehicleInfo.Attributes["ECUName"].Value.ToString();
                        string RequestMessage = VehicleInfo.Attributes["RequestMessage"].Value.ToString();
                        
                        ConcurrentDictionary<string, string> kv = new ConcurrentDictionary<string, string>();
                        kv.TryAdd("ECUName", ECUName);
                        kv.TryAdd("RequestMessage", RequestMessage);
                        DBInstance.A2_ECUInfo.TryAdd("Odometer", kv);
                    }

                    foreach (XmlNode descendants in pNode.SelectNodes("ECUFamily"))//换层。前面是直接子元素搜索，如果加descendants是查找所有的后代节点
                    {
                        //如果含有ShowName_Resource进行A1的映射
                        if (descendants.Attributes["Name"] != null && descendants.Attributes["ShowName_Resource"] != null
                            && !A1_Translation_key.ContainsKey(descendants.Attributes["ShowName_Resource"].Value.ToString()))
                        {
                            A1_Translation_key.Add(descendants.Attributes["ShowName_Resource"].Value.ToString(), descendants.Attributes["Name"].Value.ToString());
                        }
                        foreach (XmlNode descendants_v2 in descendants)//换层。前面是直接子元素搜索，如果加descendants是查找所有的后代节点
                        {

                            // Only the first child carrying Protocol_Resource counts per family,
                            // always with value 1. Example: family BCM with children whose
                            // Protocol_Resource is P1 then P2 gives ECU_Can[BCM] = {P1: 1}.
                            if (descendants_v2.Attributes["Protocol_Resource"] != null)
                            {
                                int t = 1;
                                Dictionary<string, int> ecucan = new Dictionary<string, int>();
                                if (!ecucan.ContainsKey(descendants_v2.Attributes["Protocol_Resource"].Value.ToString()))
                                {
                                    ecucan.Add(descendants_v2.Attributes["Protocol_Resource"].Value.ToString(), t);
                                }
                                if (!ECU_Can.ContainsKey(descendants.Attributes["Name"].Value.ToString()))
                                {
                                    ECU_Can.Add(descendants.Attributes["Name"].Value.ToString(), ecucan);
                                }
                            }

                            // Grandchildren named ComParameters supply the connection parameters
                            // stored per family name in the shared maps.
                            foreach (XmlNode @node in descendants_v2)//换层。前面是直接子元素搜索，如果加descendants是查找所有的后代节点
                            {
                                if (@node.Name.Equals("ComParameters"))
                                {
                                    if (@node.Attributes["ProtocalName"] != null)
                                    {
                                        // DoIP families are added with TryAdd, so an entry already
                                        // present, for example from getApiInfo, is kept; every
                                        // child here must have Name and Value attributes.
                                        if (@node.Attributes["ProtocalName"].Value.Equals("DOIP"))
                                        {
                                            ConcurrentDictionary<string, string> keyValuePairs = new ConcurrentDictionary<string, string>();
                                            foreach (XmlNode childNode in @node)
                                            {
                                                keyValuePairs.TryAdd(childNode.Attributes["Name"].Value, childNode.Attributes["Value"].Value);
                                            }

                                            GalberaMW.TransactionTypes.TryAdd(descendants.Attributes["Name"].Value.ToString(), "MVCI_ISO_13400_DoIP_Vehicle");
                                            DBInstance.A2_ECUInfo.TryAdd(descendants.Attributes["Name"].Value.ToString(), keyValuePairs);
                                        }
                                        else
                                        {
                                            // Every other protocol, and the case with no
                                            // ProtocalName below, takes only children with both
                                            // attributes. It adds CP_Baudrate 500000 unless the
                                            // file gave one, then replaces any existing entry. For
                                            // these families the A2 file overrides earlier data,
                                            // and a later ComParameters node of the same family
                                            // overrides an earlier one.
                                            ConcurrentDictionary<string, string> keyValuePairs = new ConcurrentDictionary<string, string>();
                                            foreach (XmlNode childNode in @node)//以下节点为broadrException是因A2文件中会出现空值
                                            {
                                                if (childNode.Attributes["Name"] != null && childNode.Attributes["Value"] != null)
                                                {
                                                    keyValuePairs.TryAdd(childNode.Attributes["Name"].Value.ToString(), childNode.Attributes["Value"].Value.ToString());

                                                }
                                            }
                                            keyValuePairs.TryAdd("CP_Baudrate", "500000");

                                            if (DBInstance.A2_ECUInfo.ContainsKey(descendants.Attributes["Name"].Value.ToString()))
                                            {
                                                // The transaction type is the DefaultDeviceName app
                                                // setting, which is null when that key is absent
                                                // from the configuration.
                                                GalberaMW.TransactionTypes[descendants.Attributes["Name"].Value.ToString()] = ConfigurationManager.AppSettings["DefaultDeviceName"];
                                                DBInstance.A2_ECUInfo[descendants.Attributes["Name"].Value.ToString()] = keyValuePairs;
                                            }
                                            else
                                            {
                                                GalberaMW.TransactionTypes.TryAdd(descendants.Attributes["Name"].Value.ToString(), ConfigurationManager.AppSettings["DefaultDeviceName"]);
                                                DBInstance.A2_ECUInfo.TryAdd(descendants.Attributes["Name"].Value.ToString(), keyValuePairs);
                                            }

                                        }
                                    }
                                    else
                                    {
                                        ConcurrentDictionary<string, string> keyValuePairs = new ConcurrentDictionary<string, string>();
                                        foreach (XmlNode childNode in @node)//以下节点为broadrException是因A2文件中会出现空值
                                        {
                                            if (childNode.Attributes["Name"] != null && childNode.Attributes["Value"] != null)
                                            {
                                                keyValuePairs.TryAdd(childNode.Attributes["Name"].Value.ToString(), childNode.Attributes["Value"].Value.ToString());

                                            }
                                        }
                                        keyValuePairs.TryAdd("CP_Baudrate", "500000");

                                        if (DBInstance.A2_ECUInfo.ContainsKey(descendants.Attributes["Name"].Value.ToString()))
                                        {
                                            GalberaMW.TransactionTypes[descendants.Attributes["Name"].Value.ToString()] = ConfigurationManager.AppSettings["DefaultDeviceName"];
                                            DBInstance.A2_ECUInfo[descendants.Attributes["Name"].Value.ToString()] = keyValuePairs;
                                        }
                                        else
                                        {
                                            GalberaMW.TransactionTypes.TryAdd(descendants.Attributes["Name"].Value.ToString(), ConfigurationManager.AppSettings["DefaultDeviceName"]);
                                            DBInstance.A2_ECUInfo.TryAdd(descendants.Attributes["Name"].Value.ToString(), keyValuePairs);
                                        }

                                    }
                                }
                            }
                        }

                    }
                }
            }
            // The shared TransactionTypes map is assigned to A5_A5Utils.TransactionTypes only when
            // parsing reaches this point; an exception earlier skips this assignment.
            VDS.A5_A5Utils.A5_A5Utils.TransactionTypes = MWStub.GalberaMW.TransactionTypes;
        }

        /// <summary>
        /// Prepares raw A2 text for XmlReader: every &amp; becomes &amp;amp;, CR, LF and tab are
        /// dropped, other characters below 0x20 throw InvalidOperationException with their code,
        /// and the rest is copied. Example: A&amp;B followed by CR LF gives A&amp;amp;B, and an
        /// existing entity such as &amp;lt; becomes &amp;amp;lt;, so it parses to the literal text
        /// &amp;lt;.
        /// </summary>
        private static string XmlString(string text)
        {
            StringBuilder txt = new StringBuilder(text.Length);
            foreach (char ch in text)
            {
                if (ch == '&')
                    txt.Append("&amp;");
                else if ((ch == (char)0xD) || (ch == (char)0xA) || ch == (char)0x9)
                    txt.Append("");
                else if (ch < 0x20)
                    throw new InvalidOperationException("Invalid character in Xml String. Chr " + Convert.ToInt16(ch) + " is illegal.");
                else
                    txt.Append(ch);
            }
            return txt.ToString();
        }
       
    }
}
