/*
 * Finds a vehicle ECU's A5 and A6 data files, reads the live-data parameters and display groups
 * they define, and keeps the results in static caches keyed by A5 file path and then ECU name.
 * File paths come from an online look-up (getSAICA5A6, then getPath) or, as a fallback, from
 * AXUtils.Common.GetFileName. The A5 file is then parsed either through the SYMELOR live-data API
 * or directly as XML. GetA5RealTimeDisplayGroup, GetA5RTDALLParameter and UrlMsg take the static
 * objLock before their work. UrlMsg downloads the A5/A6 files named in a JSON queue message,
 * records their local paths in A5_A5Utils.a5a6FileNames and posts a JSON reply to a second queue.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml;
using System.IO;
using Message = System.Windows.Forms.Message;
using VDS.A5_A5Utils;
using System.Windows.Forms;
using System.Collections.Concurrent;
using Newtonsoft.Json;
using AXUtils.A5Utils;
using VDS.Common;
using VDS.Ctrls;
using VDS.Dico;
using SYMELOR.Application.Interface;
using SYMELOR.Support.Error;
using MessageQueueCommon.MQInterface;
using MessageQueueCommon;
using A5ApplicationDefinition = SYMELOR.Application.Definition;
using A5A6Utils = VDS.A5_A5Utils.A5_A5Utils;

namespace VDS.A5Utils
{
    /// <summary>
    /// A5实时信号组显示.Net版，整合A5Util和A5A6Path
    /// </summary>
    public class A5Util
    {
         

        #region 新接口

        /// <summary>
        /// Held by GetA5RealTimeDisplayGroup, GetA5RTDALLParameter and UrlMsg, so their loading,
        /// caching and queue work never overlap across threads; the plain Dictionary caches give no
        /// thread safety of their own.
        /// </summary>
        static object objLock = new object();
        /// <summary>
        /// Display groups keyed by A5 file path, then by ECU name; an entry is written once, after
        /// the first successful parse, and is not replaced afterwards.
        /// </summary>
        static Dictionary<string, Dictionary<string, List<RealTimeDisplayGroup>>> dicCache= new Dictionary<string, Dictionary<string, List<RealTimeDisplayGroup>>>();

        // Hands these look-ups to A5_A5Utils, whose delegates nothing else assigns.
        static A5Util()
        {
            A5A6Utils.GetFamilyNameByEcuName = GetFamilyNameByEcuName;
            A5A6Utils.GetHardwareByEcuName = GetHardwareByEcuName;
        }

        public static string GetFamilyNameByEcuName(string ecuName)
        {
            // Reads from the current vehicle held in Utils.VDSCore.VehicleBase; the same method
            // also serves A5_A5Utils through the delegate set in the static constructor.
            return Utils.VDSCore.VehicleBase.GetFamilyNameByEcuName(ecuName);
        }

        public static string GetHardwareByEcuName(string ecuName)
        {
            return Utils.VDSCore.VehicleBase.GetHardwareByEcuName(ecuName);
        }

        /// <summary>
        /// 获取A5(目前)的实时数据显示组。
        /// </summary>
        /// <param name="familyName"></param>
        /// <param name="ecuName"></param>
        /// <param name="lstShowParameters1">信号列表，提供现在实时数据GetParameterNode用的。</param>
        /// <param name="realTimeDisplayGroups">可按树展示</param>
        /// <returns></returns>
        public static bool GetA5RealTimeDisplayGroup(string familyName, string ecuName,
           ref List<A5A6Utils.ShowListParameters> lstShowParameters1, ref List<RealTimeDisplayGroup> realTimeDisplayGroups)
        {
            // Both outputs are replaced with new lists first, so a failure before any group is
            // built leaves the caller with empty, non-null lists.
            realTimeDisplayGroups = new List<RealTimeDisplayGroup>();
            lstShowParameters1 = new List<A5A6Utils.ShowListParameters>();
            // The vehicle's internal model name is passed as the database name for the file
            // look-up.
            var internalModel = Utils.VDSCore.VehicleBase.InternalModel;
            var vin = Utils.VDSCore.VehicleBase.VIN;

            lock (objLock)
            {
                try
                {
                    // The five-argument overload resolves both file names through the
                    // four-argument AXUtils.Common.GetFileName and then parses them; any exception
                    // becomes false.
                    return GetA5RealTimeDisplayGroup(internalModel, familyName, ecuName, ref lstShowParameters1, ref realTimeDisplayGroups);
                }
                catch (Exception ex)
                {
                    return false;
                }
            }
        }

        #endregion
        
        /// <summary>
        /// Handles at most one message per call. If downloadMq holds a message, it is read as
        /// Ecus_Hd JSON and each hardware number's A5 and A6 files are fetched with getOnlineFile.
        /// The local paths then go into a reply sent to scanmq and into A5_A5Utils.a5a6FileNames.
        /// Errors are only written to the console.
        /// </summary>
        public void UrlMsg()
        {
            IMQCreate iMQCreate = new InitMessageQueue();
            // The .\Private$\ form names a private queue on the local machine; CreateMessageQueue
            // is called for both queues on every invocation, before the lock is taken.
            var downloadMq = @".\Private$\downloadMq";
            iMQCreate.CreateMessageQueue(downloadMq);

            IMQCreate Scaniwc = new InitMessageQueue();
            string scanmq = @".\Private$\scanmq";
            Scaniwc.CreateMessageQueue(scanmq);

            var fileName = string.Empty;
            var a6FileName = string.Empty;

            lock (objLock)
            {
                // Nothing happens when the download queue is empty.
                if (iMQCreate.GetMessageCount() > 0)
                {
                    try
                    {
                        var msg = iMQCreate.MessageReceve();
                        var jsonResult = JsonConvert.DeserializeObject<Ecus_Hd>(msg);

                        A5A6Path jsonresultou = new A5A6Path();
                        jsonresultou.hdNumbers = new List<HdNumbers>();

                        var ecuName = jsonResult.ecuName.ToString();

                        jsonresultou.ecuName = jsonResult.ecuName.ToString();

                        // Maps each hardware number to a small map with keys A5File and A6File,
                        // e.g. "123" -> {A5File: local a5 path, A6File: local a6 path}; TryAdd
                        // keeps the first entry if a number repeats in one message.
                        ConcurrentDictionary<string, ConcurrentDictionary<string, string>> a5a6FileName = new ConcurrentDictionary<string, ConcurrentDictionary<string, string>>();
                        foreach (var jsonrs in jsonResult.hdNumbers)
                        {
                            var hdNumbers = new HdNumbers();

                            hdNumbers.Number = jsonrs.Number.ToString();

                            var A5Url = jsonrs.a5.url.ToString();
                            var A5Crc32 = jsonrs.a5.crc32.ToString();

                            var A6Url = jsonrs.a6.url.ToString();
                            var A6Crc32 = jsonrs.a6.crc32.ToString();
                            string a5Path = string.Empty;
                            string a6Path = string.Empty;
                            Dictionary<string, string> dict = new Dictionary<string, string>();

                            // URLs starting with sftp use the SFTP helper type and any other URL
                            // uses the OSS download helper type; the helper is named by a string
                            // passed to getOnlineFile along with the file's CRC32 value.
                            if (A5Url.StartsWith("sftp"))
                            {
                                a5Path = WELDEMEX.Jobs.getOnlineFile(A5Url, A5Crc32, "VDS3.Common.SFTPHelper");
                            }
                            else
                            {
                                a5Path = WELDEMEX.Jobs.getOnlineFile(A5Url, A5Crc32, "VDS3.Common.OssDownload");
                            }
                            if (A5Url.StartsWith("sftp"))
                            {
                                a6Path = WELDEMEX.Jobs.getOnlineFile(A6Url, A6Crc32, "VDS3.Common.SFTPHelper");
                            }
                            else
                            {
                                a6Path = WELDEMEX.Jobs.getOnlineFile(A6Url, A6Crc32, "VDS3.Common.OssDownload");
                            }

                            

                            hdNumbers.a5Path = a5Path;
                            hdNumbers.a6Path = a6Path;

                            ConcurrentDictionary<string, string> hdNumbedict =
                                new ConcurrentDictionary<string, string>();
                            hdNumbedict.TryAdd("A5File", a5Path);
                            hdNumbedict.TryAdd("A6File", a6Path);

                            // The reply carries each hardware number with its two local paths in
                            // place of the URLs and CRC values of the request.
                            jsonresultou.hdNumbers.Add(hdNumbers);

                            a5a6FileName.TryAdd(jsonrs.Number.ToString(), hdNumbedict);

                        }

                        var replyJson = JsonConvert.SerializeObject(jsonresultou);
                        // TryAdd does not overwrite: if this ECU name is already in a5a6FileNames,
                        // the map built from this message is not stored, though the reply is still
                        // sent.
                        A5A6Utils.a5a6FileNames.TryAdd(ecuName, a5a6FileName);

                        //将返回结果写到ecuscan 消息队列中
                        if (Scaniwc.getMessageQueue() != null)
                        {
                            // The send runs under a lock on the queue object returned by
                            // getMessageQueue, and is skipped when that returns null.
                            lock (Scaniwc.getMessageQueue())
                            {
                                Scaniwc.MessageSend(replyJson);
                            }
                        }

                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex.Message);
                    }
                }
            }

        }

        /// <summary>
        /// 通过数据库和硬件号获得对应的A5文件和A6文件
        /// </summary>
        /// <param name="dbName">A5A6所在数据库</param>
        /// <param name="ecuName">ECU的名称</param>
        /// <param name="fileName">A5文件的完整路径</param>
        /// <param name="a6FileName">A6文件的完整路径</param>
        /// <returns>成功返回true，否则返回false</returns>
        static bool GetA5A6FileName(string dbName, string ecuName, string Hardware,
            string VIN, ref string fileName, ref string a6FileName, ref bool IsA5)
        {
            // find becomes true only when the online look-up yields exactly two paths; in every
            // other case, including an exception, both files come from AXUtils.Common.GetFileName.
            var find = false;
            try
            {
                //取网船文件路径
                var ret = WELDEMEX.Jobs.getSAICA5A6(dbName, VIN, WELDEMEX.Jobs.SessionID, SM32Wrapper.GetLanguage().ToLower());

                // The online route applies only when getSAICA5A6 returns a single element whose
                // text is "1"; IsA5 is then set true even if getPath yields no usable pair.
                if (ret != null && ret.Count == 1 && ret[0].ToString().Equals("1"))
                {
                    IsA5 = true;

                    var familyName = GetFamilyNameByEcuName(ecuName);

                    List<string> ecuHds = WELDEMEX.Jobs.getPath(Hardware, familyName, ecuName, VIN);

                    if (ecuHds != null && ecuHds.Count == 2)
                    {
                        // The pair's order is not fixed: the first path is the A5 file when it
                        // ends in .a5 (case-insensitive), otherwise the second is; e.g. ["x.a6",
                        // "x.A5"] gives fileName "x.A5" and a6FileName "x.a6".
                        if (ecuHds[0].ToLower().EndsWith(".a5"))
                        {
                            fileName = ecuHds[0];
                            a6FileName = ecuHds[1];
                        }
                        else
                        {
                            fileName = ecuHds[1];
                            a6FileName = ecuHds[0];
                        }

                        find = true;
                    }
                }
            }
            catch
            {
            }

            // Fallback look-ups: failing to find either file by name returns false.
            if (!find)
            {
                if (!AXUtils.Common.GetFileName(dbName, ecuName, "A5File", ref fileName))
                    return false;
            }
              
            if (!find)
            {
                if (!AXUtils.Common.GetFileName(dbName, ecuName, "A6File", ref a6FileName))
                    return false;
            }
               

            return true;
        }

        /// <summary>
        /// 得到实时数据显示组的数据
        /// </summary>
        /// <param name="dbName">A5A6所在数据库</param>
        /// <param name="familyName">ECU的家族名</param>
        /// <param name="ecuName">ECU的名称</param>
        /// <param name="realTimeDisplayGroups">实时数据显示组</param>
        /// <returns>成功返回true，否则返回false</returns>
        static bool GetA5RealTimeDisplayGroup(string dbName, string familyName, string ecuName,
            ref List<RealTimeDisplayGroup> realTimeDisplayGroups, string A5A6)
        {
            // Same online-then-fallback resolution as GetA5A6FileName, using the current vehicle's
            // VIN and the ECU's hardware number; the live-data list filled by the parse is local
            // here, so only the groups reach the caller.
            string fieName = string.Empty;
            var find = false; 
            string A6FileName = string.Empty;
            var locale = SM32Wrapper.GetLanguage().ToLower();
            var sessionID = WELDEMEX.Jobs.SessionID;
            var vehicle = Utils.VDSCore.VehicleBase.VIN;
            List<A5A6Utils.ShowListParameters> lstLiveData = new List<A5A6Utils.ShowListParameters>();
            try
            {
                //取网船文件路径
                var ret = WELDEMEX.Jobs.getSAICA5A6(dbName, vehicle, sessionID, locale);

                if (ret != null && ret.Count == 1 && ret[0].ToString().Equals("1"))
                {
                    var hardware = GetHardwareByEcuName(ecuName);
                    var ecuFamilyName = GetFamilyNameByEcuName(ecuName);
                    var vin = Utils.VDSCore.VehicleBase.VIN;

                    List<string> ecuHds = WELDEMEX.Jobs.getPath(hardware, ecuFamilyName, ecuName, vin);
                    if (ecuHds != null && ecuHds.Count == 2) 
                    {
                        if (ecuHds[0].ToLower().EndsWith(".a5"))
                        {
                            fieName = ecuHds[0];
                            A6FileName = ecuHds[1];
                        }
                        else
                        {
                            fieName = ecuHds[1];
                            A6FileName = ecuHds[0];
                        }

                        find = true;
                    }
                      
                    
                }
            }
            catch (Exception EX)
            {
            }

            if (!find)
            {
                if (!AXUtils.Common.GetFileName(dbName, ecuName, "A5File", ref fieName))
                    return false;
            } 

            if (!find)
            {
                if (!AXUtils.Common.GetFileName(dbName, ecuName, "A6File", ref A6FileName))
                    return false;
            }
                 

            return GetA5RealTimeDisplayGroupByFileName(dbName, fieName, A6FileName, ecuName, ref lstLiveData, ref realTimeDisplayGroups);

            
        }

        /// <summary>
        /// 得到实时数据显示组的数据
        /// </summary>
        /// <param name="dbName">A5A6所在数据库</param>
        /// <param name="familyName">ECU的家族名</param>
        /// <param name="ecuName">ECU的名称</param>
        /// <param name="lstShowParameters1">A6协议定义的实时数据显示组参数</param>
        /// <returns>成功返回true，否则返回false</returns>
        static bool GetA5RealTimeDisplayGroup(string dbName, string familyName, string ecuName,
            ref List<A5A6Utils.ShowListParameters> lstShowParameters1,
            ref List<RealTimeDisplayGroup> realTimeDisplayGroups)
        {
            string fieName = String.Empty;
            string A6FileName = String.Empty;

            // The four-argument overload yields both the A5 and the A6 path in one call; a false
            // result ends here.
            if (!AXUtils.Common.GetFileName(dbName, ecuName, ref fieName, ref A6FileName))
                return false;
            return GetA5RealTimeDisplayGroupByFileName(dbName, fieName, A6FileName, ecuName, ref lstShowParameters1, ref realTimeDisplayGroups);
        }


        /// <summary>
        /// 通过文件名得到实时数据显示组的数据
        /// </summary>
        /// <param name="A5FieName">A5文件的全路径</param>
        /// <param name="ecuName">ECU的名称</param>
        /// <param name="lstLiveData">A6协议定义的实时数据显示组参数</param>
        /// <returns>成功返回true，否则返回false</returns>
        private static bool GetA5RealTimeDisplayGroupByFileName(string dbName, string A5FieName, string A6FileName,
            string ecuName, ref List<A5A6Utils.ShowListParameters> lstLiveData, ref List<RealTimeDisplayGroup> realTimeDisplayGroups)
        {
            try
            {
                // A cache hit only pre-fills the output and does not return. If a file is now
                // missing the method still returns false, and a parse that yields groups replaces
                // the list with a newly built one.
                if (dicCache.ContainsKey(A5FieName) && dicCache[A5FieName].ContainsKey(ecuName))
                {
                    realTimeDisplayGroups = dicCache[A5FieName][ecuName];
                }

                if (File.Exists(A5FieName) == false) return false;
                if (File.Exists(A6FileName) == false) return false;

                SYMELOR.Application.Interface.Utility itf = new Utility();

                A5ApplicationDefinition.A5Item a5 = new A5ApplicationDefinition.A5Item();
                A5ApplicationDefinition.A6Item a6 = new A5ApplicationDefinition.A6Item();
                String vehicleFeaturesStr = "";
                String keyWordLanguageStr = "";
                Collection<ParameterValue> mpara = new Collection<ParameterValue>();
                Collection<ParameterGroup> mpGroup = new Collection<ParameterGroup>();
                A5A6Utils A5A6 = new A5A6Utils();
                // Opens both files with the shared vehicleFeatures; a5 then supplies the live-data
                // definitions and a6 the translations used for labels and units below.
                A5A6.OpenA5A6withEncode(true, A5FieName, A6FileName, itf, dbName, ecuName, A5A6Utils.vehicleFeatures, out a5, out a6, out vehicleFeaturesStr, out keyWordLanguageStr);

                LiveDataFunc LD = new LiveDataFunc();
                mpara = new Collection<ParameterValue>();
                mpGroup = new Collection<ParameterGroup>();
                Collection<String> mGroupName = new Collection<String>();

                // mpara receives every live-data parameter and mpGroup the display groups with
                // their member parameters; an error flag ends the method with false and nothing is
                // cached.
                ErrorContain EC = LiveDataFunc.UI_LiveDataList(a5, out mpara, out mpGroup);

                if (EC.ErrorOccurred)
                {
                    return false;
                }
                if (mpGroup != null)
                {
                    // The output list is rebuilt only when groups come back; with null groups the
                    // caller keeps whatever list it had, possibly the cached one.
                    realTimeDisplayGroups = new List<RealTimeDisplayGroup>();
                    foreach (ParameterGroup GN in mpGroup)
                    {
                        RealTimeDisplayGroup displayGroup = new RealTimeDisplayGroup();
                        // The group keyword serves as both ID and keyword; the label is its
                        // translation from the A6 dictionary.
                        displayGroup.GroupID = GN.GpName_Kw;
                        displayGroup.GpName_Kw = displayGroup.GroupID;
                        displayGroup.GroupLabel = AXUtils.A6Utils.A6Dictionary.Req_Translation(a6, GN.GpName_Kw);
                        realTimeDisplayGroups.Add(displayGroup);

                        foreach (var itfp in GN.parameters)
                        {
                            // Each member becomes its own A6Parameter, so a parameter that appears
                            // in two groups yields two separate objects with the same ID.
                            A6Parameter a6Parameter = new A6Parameter();
                            a6Parameter = new A6Parameter();
                            a6Parameter.ParameterID = itfp.ParameterID;
                            a6Parameter.ParaName_Kw = itfp.Parameter_Kw;
                            a6Parameter.ParaLabel = AXUtils.A6Utils.A6Dictionary.Req_Translation(a6, itfp.Parameter_Kw);
                            displayGroup.A6Parameters.Add(a6Parameter);
                        }

                    }
                }

                //将所有信号填充到 lstLiveData
                if ( (!EC.ErrorOccurred) && (mpara!=null) && (mpara.Count() > 0))
                {
                    foreach (var itfp in mpara)
                    {
                        // Adds only IDs not yet in lstLiveData, so a repeated parameter keeps its
                        // first entry; this check rescans the list for every parameter. name and
                        // ParameterID both hold the ID, label and unit hold keywords, and the Real
                        // fields hold their translations.
                        if (lstLiveData.Where(t => t.ParameterID == itfp.ParameterID).Count() <= 0)
                        {
                            A5A6Utils.ShowListParameters newItem = new A5A6Utils.ShowListParameters();
                            newItem.ParameterID = itfp.ParameterID;
                            newItem.name = itfp.ParameterID;
                            newItem.label = itfp.Parameter_Kw;
                            newItem.unit = itfp.Unit_Kw;
                            newItem.Reallabel = A5_A5Utils.A6Api.Req_Translation(a6, newItem.label);
                            newItem.Realunit = A5_A5Utils.A6Api.Req_Translation(a6, newItem.unit);
                            lstLiveData.Add(newItem);
                        }
                    } 
                }
                 

            }
            catch
            {
                // Any exception, including one from opening the files, returns false before the
                // cache is touched.
                return false;
            }

            // Caching is write-once per file and ECU: the first successful list is stored, and
            // lists rebuilt later are returned but not stored. The stored list is the same
            // instance the caller receives, so the caller's changes to it show up in later hits.
            Dictionary<string, List<RealTimeDisplayGroup>> dicAA = new Dictionary<string, List<RealTimeDisplayGroup>>();
            if (dicCache.ContainsKey(A5FieName))
            {
                dicAA = dicCache[A5FieName];
            }
            else
            {
                dicCache.Add(A5FieName, dicAA);
            }
             
            if (!dicAA.ContainsKey(ecuName))
            {
                dicAA.Add(ecuName, realTimeDisplayGroups);
            }
            return true;
        }


        /// <summary>
        /// Scans groups in order and returns the first parameter whose ID matches, or null for a
        /// null list or no match; a parameter in several groups is found in the earliest one.
        /// </summary>
        public static A6Parameter FindA6Parameters(List<RealTimeDisplayGroup> realTimeDisplayGroups, string ParameterID)
        {
            A6Parameter FindA6Parameters = null;
            if (realTimeDisplayGroups == null)
            {
                return null;
            }
            foreach (RealTimeDisplayGroup reaGp in realTimeDisplayGroups)
            {
                FindA6Parameters = (from p in reaGp.A6Parameters where p.ParameterID == ParameterID select p).FirstOrDefault<A6Parameter>();

                if (FindA6Parameters != null)
                    break;
            }
            return FindA6Parameters;
        }


        /// <summary>
        /// Same scan keyed on the translated label, so the result depends on the language in use
        /// when the groups were built; duplicate labels return the first in group order.
        /// </summary>
        public static A6Parameter FindA6ParametersByLabel(List<RealTimeDisplayGroup> realTimeDisplayGroups, string ParaLabel)
        {
            A6Parameter FindA6Parameters = null;
            if (realTimeDisplayGroups == null)
            {
                return null;
            }
            foreach (RealTimeDisplayGroup reaGp in realTimeDisplayGroups)
            {
                 
                FindA6Parameters = (from p in reaGp.A6Parameters where p.ParaLabel == ParaLabel select p).FirstOrDefault<A6Parameter>();

                if (FindA6Parameters != null)
                    break;
            }
            return FindA6Parameters;
        }


        /// <summary>
        /// Same ID search as FindA6Parameters, returning null for a null list or no match.
        /// </summary>
        public static A6Parameter FindA6ParametersByParameterID(List<RealTimeDisplayGroup> realTimeDisplayGroups, string ParameterID)
        {
            A6Parameter FindA6Parameters = null;
            if (realTimeDisplayGroups == null)
            {
                return null;
            }
            foreach (RealTimeDisplayGroup reaGp in realTimeDisplayGroups)
            {
                FindA6Parameters = (from p in reaGp.A6Parameters where p.ParameterID == ParameterID select p).FirstOrDefault<A6Parameter>();

                if (FindA6Parameters != null)
                    break;
            }
            return FindA6Parameters;
        }

        #region A5文件中取AllParameter列表

        /// <summary>
        /// One entry of the AllParameters list: name holds the ParameterID, label and unit hold
        /// keywords, and Reallabel and Realunit hold their A6 translations.
        /// </summary>
        public class RTDALLParameters
        {
            public string name = "";
            public string label = "";
            public string unit = "";
            public string Reallabel = "";
            public string Realunit = "";
        }


        /// <summary>
        /// Starts from a new list, takes objLock and resolves the A5 file from the vehicle's
        /// internal model; only the A5 file is read, and any exception gives false.
        /// </summary>
        public static bool GetA5RTDALLParameter(string ecuName, ref List<RTDALLParameters> lstRTDParameters)
        {
            lstRTDParameters = new List<RTDALLParameters>();
            var dBName = Utils.VDSCore.VehicleBase.InternalModel;
            lock (objLock)
            {
                try
                {
                    return GetA5RTDALLParameter(dBName, ecuName, ref lstRTDParameters, "A5File");
                }
                catch (Exception ex)
                {
                    return false;
                }
            }
        }

        static bool GetA5RTDALLParameter(string dbName, string ecuName,
           ref List<RTDALLParameters> lstRTDParameters, string A5A6)
        {
            string fieName = String.Empty;

            // No online look-up is tried here; the A5 path comes only from GetFileName.
            if (!AXUtils.Common.GetFileName(dbName, ecuName, "A5File", ref fieName))
                return false;


            return GetA5RTDALLParameterByFileName(fieName, ecuName, ref lstRTDParameters);
        }

        /// <summary>
        /// Cache of AllParameters lists keyed by A5 path and ECU name; it is written once per pair,
        /// like dicCache.
        /// </summary>
        static Dictionary<string, Dictionary<string, List<RTDALLParameters>>> dicRTDALLCache = new Dictionary<string, Dictionary<string, List<RTDALLParameters>>>();
        static bool GetA5RTDALLParameterByFileName(string fieName, string ecuName, ref List<RTDALLParameters> lstRTDParameters)
        {
            try
            {
                // Unlike dicCache, a hit here returns at once and hands back the cached list
                // instance itself.
                if (dicRTDALLCache.ContainsKey(fieName) && dicRTDALLCache[fieName].ContainsKey(ecuName))
                {
                    lstRTDParameters = dicRTDALLCache[fieName][ecuName];
                    return true;
                }
                if (File.Exists(fieName) == false) return false;
                XmlDocument xmlDoc = new XmlDocument();
                // The file is read as plain XML: AllParameters lists the parameter IDs to show and
                // Parameters holds their definitions; if either node is missing the method gives
                // false.
                xmlDoc.Load(fieName);

                XmlNode UIGroupnode = xmlDoc.SelectSingleNode("/GALBERAEcuDiagnosticData/UIGroup/LiveData/AllParameters");
                if (UIGroupnode == null)
                    return false;
                XmlNode Parametersnode = xmlDoc.SelectSingleNode("/GALBERAEcuDiagnosticData/Parameters");
                if (Parametersnode == null)
                    return false;

                Dictionary<string, A5Util.RTDALLParameters> definitions = new Dictionary<string, A5Util.RTDALLParameters>();
                // Definitions are keyed by ParameterID. A duplicate ID makes Dictionary.Add throw,
                // and a missing ParameterID or ParaName_Kw attribute throws too; each is caught
                // below as false. UnitName_Kw is optional, and without it unit and Realunit stay
                // empty.
                foreach (XmlNode ParaItem in Parametersnode.ChildNodes)
                {
                    if (ParaItem != null)
                    {
                        A5Util.RTDALLParameters Item = new A5Util.RTDALLParameters();
                        Item.name = ParaItem.Attributes["ParameterID"].Value;
                        Item.label = ParaItem.Attributes["ParaName_Kw"].Value;
                        Item.Reallabel = AXUtils.A6Utils.A6Dictionary.GetA6String(Utils.VDSCore.VehicleBase.InternalModel, ecuName, Item.label);
                        Item.unit = ParaItem.Attributes["UnitName_Kw"] == null ? "" : ParaItem.Attributes["UnitName_Kw"].Value;
                        Item.Realunit = Item.unit == "" ? "" : AXUtils.A6Utils.A6Dictionary.GetA6String(Utils.VDSCore.VehicleBase.InternalModel, ecuName, Item.unit);
                        definitions.Add(ParaItem.Attributes["ParameterID"].Value, Item);
                    }
                }
                foreach (XmlNode parameterNode in UIGroupnode.ChildNodes)
                {
                    if (parameterNode != null)
                    {
                        // Each listed ID (the node's InnerText) is matched against the definitions
                        // by a linear scan; with no match the default pair has a null Value and
                        // the ID is skipped. Output order follows AllParameters.
                        var definition = definitions.Where(x => x.Key == parameterNode.InnerText).FirstOrDefault();
                        if (definition.Value != null)
                        {
                            lstRTDParameters.Add(definition.Value);
                        }
                    }
                }

                // Distinct compares by reference, because RTDALLParameters does not override
                // equality; an ID listed twice adds the same object twice, so the repeat is
                // dropped, e.g. AllParameters [P1, P2, P1] gives [P1, P2].
                lstRTDParameters = lstRTDParameters.Distinct().ToList();
            }
            catch
            {
                return false;
            }

            // Only a successful parse is cached; after a failure the file is read again on the
            // next call.
            Dictionary<string, List<RTDALLParameters>> dicAA = new Dictionary<string, List<RTDALLParameters>>();
            if (dicRTDALLCache.ContainsKey(fieName))
            {
                dicAA = dicRTDALLCache[fieName];
            }
            else
            {
                dicRTDALLCache.Add(fieName, dicAA);
            }
             
            if (!dicAA.ContainsKey(ecuName))
            {
                dicAA.Add(ecuName, lstRTDParameters);
            }
            return true;
        }

        #endregion


        #region 通过参数ID找到对应DID

        /// <summary>
        /// Pairs a parameter with the DID found for it; DIDName_Eng holds the parameter's English
        /// name that was used for matching.
        /// </summary>
        public class RTDALLParDID
        {
            public string ParameterID = "";
            public string DID = "";
            public string DIDName_Eng = "";
        }
        /// <summary>
        /// Resolves the A5 file from the vehicle's internal model, finds the parameter's DID and
        /// prefixes "22" when the DID has at least four characters: "F190" becomes "22F190", while
        /// "" or a shorter value comes back unchanged. Returns "" when the file cannot be resolved.
        /// Unlike the static loaders, it takes no lock.
        /// </summary>
        public  string GetDIDByParameterID(string dbName, string ecuName, string ParameterID)
        {
            string strDID = "";
            string fieName = String.Empty;
            if (!AXUtils.Common.GetFileName(Utils.VDSCore.VehicleBase.InternalModel, ecuName, "A5File", ref fieName))
                return strDID;


            strDID = GetA5RTDDIDByFileName(fieName, ecuName, ParameterID);
            if (strDID.Length >= 4)
            {
                strDID = "22" + strDID;
            }
            return strDID;
        }

        /// <summary>
        /// DID cache keyed by A5 path and ECU name, holding one entry per Parameters child; it is
        /// written once per pair.
        /// </summary>
        static Dictionary<string, Dictionary<string, List<RTDALLParDID>>> dicRTDALLDIDCache = new Dictionary<string, Dictionary<string, List<RTDALLParDID>>>();
        /// <summary>
        /// 根据指定内容获取指定节点值
        /// </summary>
        /// <param name="fieName"></param>
        /// <param name="ecuName"></param>
        /// <param name="ParameterID"></param>
        /// <returns></returns>
        string GetA5RTDDIDByFileName(string fieName, string ecuName, string ParameterID)
        {
            string DID = "";
            List<A5Util.RTDALLParDID> lstRTDParDID = new List<A5Util.RTDALLParDID>();
            try
            {
                // A cache hit sets DID, but parsing continues and recomputes it; if the ID is
                // absent from the cached list, FirstOrDefault gives null, reading .DID throws, and
                // the catch returns "".
                if (dicRTDALLDIDCache.ContainsKey(fieName) && dicRTDALLDIDCache[fieName].ContainsKey(ecuName))
                {
                    var tmpVal = new List<A5Util.RTDALLParDID>();
                    DID = dicRTDALLDIDCache[fieName][ecuName].Where(a => a.ParameterID == ParameterID).FirstOrDefault().DID;
                }
                // A missing file returns whatever the cache supplied, otherwise "".
                if (File.Exists(fieName) == false) return DID;
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(fieName);

                XmlNode Parametersnode = xmlDoc.SelectSingleNode("/GALBERAEcuDiagnosticData/Parameters");
                XmlNode DIDInformationnode = xmlDoc.SelectSingleNode("/GALBERAEcuDiagnosticData/DIDInformation");
                if (Parametersnode == null || DIDInformationnode == null)
                    return DID;

                var lstDID_Eng = new List<string>();
                foreach (XmlNode did_EngItem in DIDInformationnode.ChildNodes)
                {
                    // Each DIDInformation child becomes "DID|name", e.g. "F190|VIN", and Distinct
                    // drops exact repeats of these strings; a child lacking either attribute
                    // throws, and the method returns "".
                    lstDID_Eng.Add(did_EngItem.Attributes["DID"].Value + "|" + did_EngItem.Attributes["DIDName_Eng"].Value);
                }
                lstDID_Eng = lstDID_Eng.Distinct().ToList();

                foreach (XmlNode ParaItem in Parametersnode.ChildNodes)
                {
                    A5Util.RTDALLParDID tmpAllDID = new A5Util.RTDALLParDID();
                    tmpAllDID.ParameterID = ParaItem.Attributes["ParameterID"].Value;
                    tmpAllDID.DIDName_Eng = ParaItem.Attributes["ParaName_Eng"].Value;

                    // An exact match on the name part after the bar is preferred. Otherwise IndexOf
                    // greater than zero requires the name to appear after the first character, and
                    // no match at all gives an empty DID.
                    string fullDIDName_Eng = lstDID_Eng.FirstOrDefault(a => a.Substring(a.IndexOf('|') + 1) == tmpAllDID.DIDName_Eng)
                        ?? lstDID_Eng.FirstOrDefault(a => a.IndexOf(tmpAllDID.DIDName_Eng) > 0) ?? "";
                    // The DID is the text before the bar: "F190|VIN" gives "F190", and the empty
                    // fallback gives "".
                    tmpAllDID.DID = fullDIDName_Eng.Split('|')[0].ToString();
                    lstRTDParDID.Add(tmpAllDID);
                }

                lstRTDParDID = lstRTDParDID.Distinct().ToList();

                // A ParameterID not among the Parameters children gives null here, so .DID throws
                // and the method returns "" without caching.
                DID = lstRTDParDID.Where(a => a.ParameterID == ParameterID).FirstOrDefault().DID;
            }
            catch
            { return ""; }

            // Write-once caching as in the other loaders: the first successful list for a file and
            // ECU is kept.
            Dictionary<string, List<RTDALLParDID>> dicAA = new Dictionary<string, List<RTDALLParDID>>();
            if (dicRTDALLDIDCache.ContainsKey(fieName))
            {
                dicAA = dicRTDALLDIDCache[fieName];
            }
            else
            {
                dicRTDALLDIDCache.Add(fieName, dicAA);
            }
             
            if (!dicAA.ContainsKey(ecuName))
            {
                dicAA.Add(ecuName, lstRTDParDID);
            }
            return DID;
        }
        #endregion


        /// <summary>
        /// 获取name节点的项目
        /// </summary>
        /// <param name="xmlNode"></param>
        /// <returns></returns>
        public static string GetXmlNodeTextValue(XmlNode xmlNode)
        {
            // Returns the value of the first direct XmlText child, e.g. "abc" for
            // <name>abc</name>; CDATA sections and whitespace nodes are not XmlText, so a node
            // holding only those, or nothing at all, gives "".
            if (xmlNode == null)
                return "";
            if (xmlNode.ChildNodes == null)
                return "";
            foreach (XmlNode item in xmlNode.ChildNodes)
            {
                if (item is XmlText)
                    return item.Value;
            }
            return "";
        }
    }

    #region A6
    /// <summary>
    /// A6实时数据-参数
    /// </summary>
    public class A6Parameter
    {
        /// <summary>
        /// The loaders here fill only ParameterID, ParaName_Kw and ParaLabel; the display
        /// parameter, table item and tree nodes are left at their defaults.
        /// </summary>
        public VDS.RTDComponent.IParameter RealTimeDisplayParameter;
        public TableItem item;
        public string ParameterID = "";
        public string ParaName_Kw = "";
        public string ParaLabel = "";
        public List<TreeNode> treeNodes = new List<TreeNode>();
    }

    /// <summary>
    /// 实时数据显示组
    /// </summary>
    public class RealTimeDisplayGroup
    {
        /// <summary>
        /// The loaders here leave treeNode null; GroupID and GpName_Kw both receive the group
        /// keyword and GroupLabel its translation.
        /// </summary>
        public TreeNode treeNode;
        public string GroupID = "";
        public string GroupLabel = "";
        public string GpName_Kw = "";
        /// <summary>
        /// Holds one A6Parameter per group member, in the order UI_LiveDataList returns them.
        /// </summary>
        public List<A6Parameter> A6Parameters = new List<A6Parameter>();
    } 
    #endregion
}//namespace
