using SYMELOR.Application.Definition;
using SYMELOR.Application.Interface;
using SYMELOR.Support.Error;
using TELDAREL.Wrapper;
using NLog;
using WELDEMEX;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using VDS.Dico;
using VDS.NLogII;

namespace VDS.A5_A5Utils
{
    /// <summary>
    /// All state is held in static fields shared by every caller. OpenA5A6withEncode, UpdateA5Item
    /// and CheckFamily4A5 are instance methods, and OpenA5 creates a new instance of the class only
    /// to reach the first two.
    /// </summary>
    public class A5_A5Utils
    {

        #region variables
        /// <summary>
        /// IsA5Ready(dbName, ecuName) is the only method here that reads this value. It compares it
        /// with "Online" using a case-sensitive Equals, so the default "" never counts as online.
        /// </summary>
        private static string identifyWay = "";

        public static string IdentifyWay
        {
            get { return A5_A5Utils.identifyWay; }
            set { A5_A5Utils.identifyWay = value; }
        }
        /// <summary>
        /// Shared NLog logger. It records the In/Out markers of GetA5RTDParameterValues, the
        /// progress of UpdateA5Item and the result of CheckFamily4A5.
        /// </summary>
        private static Logger _logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// UpdateA5Item takes this lock around each send and its reply. Because the field is
        /// static, it serializes those exchanges across all instances and all ECUs.
        /// </summary>
        private static object syncRoot = new object();

        /// <summary>
        /// VdsMode来区分版本
        /// VDS2
        /// VDS3
        /// </summary>
        private static string configString = (System.Configuration.ConfigurationManager.AppSettings["VdsMode"] ?? "VDS2").Trim().ToUpper();
        /// <summary>
        /// OpenA5 holds this lock for its whole cache lookup and file opening, including the ECU
        /// traffic that UpdateA5Item performs during an open, so two OpenA5 calls never run their
        /// bodies at the same time.
        /// </summary>
        private static object LockOpenA5 = new object();
        /// <summary>
        /// Only the GetDTCRequest overload that takes file names locks this object.
        /// </summary>
        private static object objLock = new object();
        /// <summary>
        /// OpenA5 passes this value to UpdateA5 only when it opens files. Entries already in the
        /// cache keep the features that were current when they were opened.
        /// </summary>
        public static string vehicleFeatures { get; set; }
        /// <summary>
        /// IsServerA5 sends this static VIN to the server, so it must be set before that call.
        /// </summary>
        public static string VIN = string.Empty;
        // 从外部获取 FamilyName 的委托
        public delegate string dGetFamilyNameByEcuName(string ecuName);
        // 从外部获取 Hardware 的委托
        public delegate string dGetHardwareByEcuName(string ecuName);
        //从外部获取FamilyName的委托，为了解决VDS添加的FamilyName与VIN无法匹配问题
        public static dGetFamilyNameByEcuName GetFamilyNameByEcuName = null;
        /// <summary>
        /// GetA5SnapShotInfo, GetA5LiveDataInfo and GetA5ECUIDInfo call this delegate first and
        /// return false when it yields null or "". Invoking it while it is unassigned throws a
        /// NullReferenceException in those methods.
        /// </summary>
        public static dGetHardwareByEcuName GetHardwareByEcuName = null;
        /// <summary>
        /// CheckFamily4A5 compares this value and product exactly against ProductInfoMapping.xml
        /// entries. If either is empty, it returns an empty list without reading the file.
        /// </summary>
        public static string modelYear = "";
        public static string product = "";
        /// <summary>
        /// Family names listed here make OpenA5 skip the lookup by family name and resolve the
        /// files by dbName only. The list is compared with Contains, so the comparison is exact and
        /// case-sensitive.
        /// </summary>
        public static List<string> downloadA5Ecus = new List<string>();
        //默认支付数据文件名 
        public static ConcurrentDictionary<string, ConcurrentDictionary<string, ConcurrentDictionary<string, string>>> a5a6FileNames
            = new ConcurrentDictionary<string, ConcurrentDictionary<string, ConcurrentDictionary<string, string>>>();
        /// <summary>
        /// The OpenA5 cache. OpenA5 empties it as soon as it meets an entry for another database,
        /// so at any time it holds entries for a single database.
        /// </summary>
        private static List<A5FileInfo> lstPreA5Info = new List<A5FileInfo>();
        /// <summary>
        /// Assigning this property replaces the list that both OpenA5 and IsA5Ready(dbName,
        /// ecuName) search.
        /// </summary>
        public static List<A5FileInfo> ListPreA5Info
        {
            get { return A5_A5Utils.lstPreA5Info; }
            set { A5_A5Utils.lstPreA5Info = value; }
        }
        public class RTDALLParameters
        {
            public String name = "";
            public String label = "";
            public String unit = "";
            public String Reallabel = "";
            public String Realunit = "";
        }

        /// <summary>
        /// One row of a UI parameter list. ParameterID and name both hold the parameter ID, label
        /// and unit hold the database keywords, and Reallabel and Realunit hold their A6
        /// translations.
        /// </summary>
        public class ShowListParameters
        {
            public String ParameterID = "";
            public String name = "";
            public String label = "";
            public String unit = "";
            public String Reallabel = "";
            public String Realunit = "";
        }

        public class ParameterResponse
        {
            public String LocalTime = "";
            public String Name = "";
            public String RawValue = "";
            public String Value = "";
            public String unit = "";
        }

        public class RTDALLParDID
        {
            public String ParameterID = "";
            public String DID = "";
            public String DIDName_Eng = "";
        }

        /// <summary>
        /// One decoded value from GetA5RTDParameterValues. Value holds the translated text, and
        /// Raw_Value holds a copy of that text or the literal "null".
        /// </summary>
        public class RTDShowParVal
        {
            public String ParameterID = "";
            public String Value = "";
            public String Raw_Value = "";
        }

        /// <summary>
        /// One cache entry: the opened A5 and A6 objects for a database and ECU name pair.
        /// </summary>
        public class A5FileInfo
        {
            /// <summary>
            /// Vehicle and EcuName form the cache key. OpenA5 adds an entry only when both are
            /// non-empty and both detail objects are non-null.
            /// </summary>
            public string Vehicle = "";
            public string EcuName = "";
            public A5Item A5Detail;
            public A6Item A6Detail;
        }

        private static Dictionary<string, Dictionary<string, List<RTDALLParameters>>> dicRTDALLCache = new Dictionary<string, Dictionary<string, List<RTDALLParameters>>>();
        private static Dictionary<string, Dictionary<string, List<RTDALLParDID>>> dicRTDALLDIDCache = new Dictionary<string, Dictionary<string, List<RTDALLParDID>>>();
        /// <summary>
        /// UpdateA5Item passes this dictionary to DBInstance.GetVCIParam, and only when it opens
        /// the ECU in non-A5 mode.
        /// </summary>
        public static ConcurrentDictionary<string, string> TransactionTypes = new ConcurrentDictionary<string, string>();
        public  static ConcurrentDictionary<string, string> TransactionType = new ConcurrentDictionary<string, string>();
        /// <summary>
        /// A single SecurityAccess instance, shared by both GALBERASetSKVConf overloads.
        /// </summary>
        private static SecurityAccess securityAccess = new SecurityAccess();

        #endregion
        #region A5_UC53

        /// <summary>
        /// 获取快照请求
        /// </summary>
        /// <param name="Vehicle">车辆信息</param>
        /// <param name="EcuName">ECU名</param>
        /// <param name="DTCCode">故障码</param>
        /// <param name="lstRecNum">所需快照列表</param>
        /// <param name="lstRequests">输出</param>
        /// <returns>true 成功 false 失败</returns>
        public static bool GetSnapShootRequest(String Vehicle, String EcuName, String DTCCode, List<string> lstRecNum, out List<string> lstRequests)
        {
            // The list is created before OpenA5, so the caller gets a non-null list even when the
            // call fails. A failure inside the loop leaves the requests built for earlier record
            // numbers in the list.
            lstRequests = new List<string>();
            //打开A5
            A5Item a5;
            A6Item a6;
            if (!OpenA5(Vehicle, EcuName, out a5, out a6))
            {
                return false;
            }
            try
            {
                //构造请求
                SnapShotFunc objSnapShotFun = new SnapShotFunc();
                string Request = "";
                // One request is built per record number, in the order given. An empty lstRecNum
                // returns true with an empty list.
                foreach(string strRecNum in lstRecNum)
                {
                    Request = "";
                    //获取快照请求
                    if (!objSnapShotFun.Msg_Tx_SnapShot(a5, DTCCode, strRecNum, out Request).ErrorOccurred)
                    {
                        // A null or empty request for any record number stops the whole batch with
                        // false.
                        if (Request != null && Request != null && Request != "")
                        {
                            lstRequests.Add(Request);
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        //获取失败
                        return false;
                    }
                }
                
            }
            catch (Exception ex)
            {
                // An exception from the snapshot library gives false, and any requests added
                // before it remain in lstRequests.
                return false;
            }
            
            return true;
        }

        /// <summary>
        /// 获取快照请求
        /// </summary>
        /// <param name="Vehicle">车辆信息</param>
        /// <param name="EcuName">ECU名</param>
        /// <param name="DTCCode">故障码</param>
        /// <param name="lstRecNum">所需快照列表</param>
        /// <param name="lstRequests">输出</param>
        /// <returns>true 成功 false 失败</returns>
        public static bool GetSnapShootRequest(String Vehicle, String EcuName, String A5Filename, string a6FileName, String DTCCode, List<string> lstRecNum, out List<string> lstRequests)
        {
            // Works the same way as the previous overload and only adds the trailing request. The
            // files are chosen by OpenA5 from Vehicle and EcuName.
            lstRequests = new List<string>();
            //打开A5
            A5Item a5;
            A6Item a6;
            if (!OpenA5(Vehicle, EcuName, out a5, out a6))
            {
                return false;
            }
            try
            {
                //构造请求
                SnapShotFunc objSnapShotFun = new SnapShotFunc();
                string Request = "";
                // With an empty lstRecNum, the result holds only the trailing request.
                foreach (string strRecNum in lstRecNum)
                {
                    Request = "";
                    //获取快照请求
                    if (!objSnapShotFun.Msg_Tx_SnapShot(a5, DTCCode, strRecNum, out Request).ErrorOccurred)
                    {
                        if (Request != null && Request != null && Request != "")
                        {
                            lstRequests.Add(Request);
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        //获取失败
                        return false;
                    }
                }

                // The "1906"+DTC+"01" request is appended after all snapshot requests, so it is
                // always the last one sent. For DTC "012345" it is "190601234501".
                lstRequests.Add("1906" + DTCCode + "01");
            }
            catch (Exception ex)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 获取同型号车辆上快照信息
        /// </summary>
        /// <param name="Vehicle">车辆A5数据库</param>
        /// <param name="ecuname">ECU</param>
        /// <param name="lstInfo">输出项</param>
        /// <returns></returns>
        public static bool GetA5SnapShotInfo(String Vehicle, String ecuname, String type, ref List<ShowListParameters> lstSnapShot)
        {
            // 是否存在硬件信息
            if (string.IsNullOrEmpty(GetHardwareByEcuName(ecuname)))
            {
                // A missing hardware entry ends the method with false before any database is
                // opened.
                return false;
            }

            A5Item a5; A6Item a6;
            // Opens the database, or takes it from the cache, only after the hardware check has
            // passed.
            if (!OpenA5(Vehicle, ecuname, out a5, out a6))
            {
                return false;
            }
            //构造请求
            SnapShotFunc objSnapShotFun = new SnapShotFunc();//创建快照功能对象
           
            //回复消息
            Collection<String> ResponseRead = new Collection<string>();//创建存储回复报文的单元格
            ResponseRead.Add("AAB3");
            ResponseRead.Add("C00Q");
            Collection<SYMELOR.Application.Interface.ParameterValue> valuescured = new Collection<SYMELOR.Application.Interface.ParameterValue>();
            Collection<SYMELOR.Application.Interface.ParameterValue> valuesconfirmed = new Collection<SYMELOR.Application.Interface.ParameterValue>();
            Collection<SYMELOR.Application.Interface.ParameterValue> valuesobddonly = new Collection<SYMELOR.Application.Interface.ParameterValue>();
            // UI_SnapShotList fills three parameter groups. If it reports an error, or if any
            // group is null, the method still returns true and leaves lstSnapShot unchanged.
            if (!objSnapShotFun.UI_SnapShotList(a5, out valuesobddonly, out valuescured, out valuesconfirmed).ErrorOccurred)
            {
                if (valuescured != null && valuesconfirmed != null && valuesobddonly != null)
                {
                    // Type A collects both the G (cured) and the L (confirmed) groups. B collects
                    // only the OBD group. Duplicate parameter IDs are skipped, so the first group
                    // added wins.
                    if (type == "A" || type == "G")
                    {
                        lstSnapShot = SelectFreezeFrame(a5,a6,valuescured, lstSnapShot); ;
                    }

                    if (type == "A" || type == "L")
                    {
                        lstSnapShot = SelectFreezeFrame(a5, a6, valuesconfirmed, lstSnapShot);
                    }

                    if (type == "B")
                    {
                        lstSnapShot = SelectFreezeFrame(a5, a6, valuesobddonly, lstSnapShot);
                    }
                }
            }
            // Returns true whenever the database opened, even when nothing was added. One example
            // is a type letter other than A, G, L or B.
            return true;
        }

        /// <summary>
        /// 检查快照报文正确性并返回相应结果
        /// </summary>
        /// <param name="Vehicle">车辆请求的数据库</param>
        /// <param name="EcuName">车辆名称</param>
        /// <param name="Response">车辆A5回应正确,VDS做出的回应</param>
        /// <param name="retSnapshot"> 返回的Snapshot，包含Value</param>
        /// <returns></returns>
        public static bool CheckSnapshootResponse(String Vehicle, String EcuName, String Response, ref Snapshot retSnapshot)
        {
            //打开A5
            A5Item a5 ;
            // The database is opened here, and GetA5SnapShotInfo below opens it again from the
            // cache to build the list of expected IDs.
            A6Item a6 ;
            if (!OpenA5(Vehicle, EcuName, out a5, out a6))
            {
                return false;
            }
            // Any exception inside this block gives false. Examples are a Response too short for
            // the group selector or an unknown ID from the decoder. By then retSnapshot may
            // already hold some parameters.
            try
            {

                //创建将消息转换为相应结果的对象
                Collection<SYMELOR.Application.Interface.ParameterValue> values = new Collection<SYMELOR.Application.Interface.ParameterValue>();//创建储存回复结果信息的单元格
                SnapShotFunc objSnapShotFun = new SnapShotFunc();
                //创建将消息转换为相应结果的对象 //赋值所有的帧枚举值
                List<ShowListParameters> lstParameter = new List<ShowListParameters>();
                String type = "A";
                // Characters 12–13 of the reply select the frame group: "00" maps to B, "01" to G,
                // "02" to L, and anything else to A (all). A reply shorter than 14 characters
                // throws and ends in false.
                switch (Response.Substring(12, 2))
                {
                    case "00":
                        type = "B";
                        break;
                    case "01":
                        type = "G";
                        break;
                    case "02":
                        type = "L";
                        break;
                }

                // Only the parameter IDs listed for the selected group are passed to the decoder
                // as the expected contents of the reply.
                if (GetA5SnapShotInfo(Vehicle, EcuName, type, ref lstParameter))
                {
                    Collection<String> ResponseRead = new Collection<string>();//创建存储回复报文的单元格
                    foreach (ShowListParameters var in lstParameter)
                    {
                        ResponseRead.Add(var.ParameterID);
                    }

                    ErrorContain errorContain = objSnapShotFun.Msg_Rx_SnapShot(a5, Response, ResponseRead, out values);
                    string linecontext = @"A5Log:" + a5.FileName + "|" + Response + "|";
                    foreach (SYMELOR.Application.Interface.ParameterValue parameterValue in values)
                    {
                        linecontext += parameterValue.ParameterID + ":" + parameterValue.Value+ "|";
                    }
                    NewNLog.Log(linecontext);
                    if (!errorContain.ErrorOccurred)
                    {
                        if (values != null && values.Count > 0)
                        {
                            foreach (SYMELOR.Application.Interface.ParameterValue parameterValue in values)
                            {
                                // Parameters with a null value are dropped. If all values are
                                // null, the method still returns true and adds nothing.
                                if (parameterValue.Value != null)
                                {
                                    RealTimeParameter rtp = new RealTimeParameter();

                                    // For replies starting with "5906", names come from the
                                    // translated keyword. For all other replies they come from the
                                    // snapshot list built by GetA5SnapShotInfo.
                                    if (Response.StartsWith("5906"))
                                    {
                                        rtp.Name = A6Api.Req_Translation(a6, parameterValue.Parameter_Kw);
                                        rtp.NameLabel = A6Api.Req_Translation(a6, parameterValue.Parameter_Kw);
                                        rtp.RealTimeParameter_Value = A6Api.Req_Translation(a6, parameterValue.Value);
                                        rtp.LocalTime = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss fff");

                                        retSnapshot.RealTimeParameters.Add(rtp);
                                    }
                                    else
                                    {
                                        rtp = new RealTimeParameter();
                                    
                                        //切换到实时参数
                                        ShowListParameters slp = lstParameter.Where(item => item.ParameterID == parameterValue.ParameterID).FirstOrDefault();
                                        rtp.Name = parameterValue.ParameterID;
                                        rtp.NameLabelCode = slp.label;
                                        rtp.NameLabel = slp.Reallabel;
                                        rtp.UnitLabelCode = slp.unit;
                                        rtp.UnitLabel = slp.Realunit;
                                        // The value is translated through A6 just like the labels,
                                        // so keyword values are shown in the current language.
                                        rtp.RealTimeParameter_Value = A6Api.Req_Translation(a6, parameterValue.Value);
                                        rtp.LocalTime = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss fff");
                                        retSnapshot.RealTimeParameters.Add(rtp);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // A decode without errors that yields no values still counts as
                            // failure.
                            return false;
                        }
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
            catch (Exception ex)
            {
                return false;
            }
            return true;
        }
        #endregion

        #region A5_UC52

        /// <summary>
        /// 检查清DTC报文正确性并返回相应结果
        /// </summary>
        /// <param name="Vehicle">车辆请求的数据库</param>
        /// <param name="EcuName">车辆名称</param>
        /// <param name="Response">车辆A5回应正确,VDS做出的回应</param>
        /// <returns></returns>
        public static bool CheckClearDTCResponse(String Vehicle, String EcuName, String Response)
        {
            //打开A5
            A5Item a5 ;
            A6Item a6 ;
            if (!OpenA5(Vehicle, EcuName, out a5, out a6))
            {
                return false;
            }
            try
            {
                //获取故障诊断功能对象
                FaultDetection objFaultDetection = new FaultDetection();
                // Only a decode with no error returns true. A library error falls through to the
                // false at the end.
                if (!objFaultDetection.Msg_Rx_ClearDTC(a5, Response).ErrorOccurred)
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                return false;
            }
            return false;
        }
        #endregion

        #region A5_UC51
        /// <summary>
        /// 获取清DTC报文
        /// </summary>
        /// <param name="Vehicle">车辆基本型</param>
        /// <param name="EcuName">ECU名称</param>
        /// <param name="lstRequests">输出</param>
        /// <returns>false 失败 ture 成功</returns>
        public static bool GetClearDTCRequest(String Vehicle, String EcuName, out List<string> lstRequests)
        {
            lstRequests = new List<string>();
            //打开A5
            A5Item a5;
            A6Item a6;
            if (!OpenA5(Vehicle, EcuName, out a5, out a6))
            {
                return false;
            }

            try
            {

                //获取清DTC报文
                FaultDetection objFaultDetection = new FaultDetection();
                string mTmpDTCResp = "";
                // The clear request is a single string, and a null or empty result counts as
                // failure.
                if (!objFaultDetection.Msg_Tx_ClearDTC(a5, out mTmpDTCResp).ErrorOccurred)
                {
                    if (mTmpDTCResp != null && mTmpDTCResp != "")
                    {
                        lstRequests.Add(mTmpDTCResp);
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
            catch (Exception ex)
            {
                return false;
            }
            return true;
        }

        #endregion

        #region A5_UC50

        /// <summary>
        /// 获取DTC报文
        /// </summary>
        /// <param name="Vehicle">车辆基本型</param>
        /// <param name="EcuName">ECU名称</param>
        /// <param name="lstRequests">输出</param>
        /// <returns>false 失败 true 成功</returns>
        public static bool GetDTCRequest(String Vehicle, String EcuName, out List<string> lstRequests)
        {
            lstRequests = new List<string>();
            //打开A5
            A5Item a5;
            A6Item a6;
            if (!OpenA5(Vehicle, EcuName, out a5, out a6))
            {
                return false;
            }
            try
            {
                //故障诊断功能的方法
                FaultDetection objFaultDetection = new FaultDetection();
                //该获的文件容器
                Collection<string> mTmpdtcResp = new Collection<String>();
                //获取报文
                if (!objFaultDetection.Msg_Tx_ReadDTC(a5, "Current", out mTmpdtcResp).ErrorOccurred)
                {

                    if (mTmpdtcResp != null && mTmpdtcResp.Count > 0)
                    {
                        foreach (string s in mTmpdtcResp)
                        {
                            lstRequests.Add(s);
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    //获取失败
                    return false;
                }

            }
            catch (Exception ex)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 获取DTC报文
        /// </summary>
        /// <param name="Vehicle">车辆基本型</param>
        /// <param name="EcuName">ECU名称</param>
        /// <param name="lstRequests">输出</param>
        /// <returns>false 失败 true 成功</returns>
        public static bool GetDTCRequest(String Vehicle, String EcuName, out List<string> lstRequests, string A5Filename, string a6FileName)
        {
            // Only this overload is serialized on objLock. The other GetDTCRequest overload runs
            // unlocked.
            lock (objLock)
            {
                lstRequests = new List<string>();
                //打开A5
                SYMELOR.Application.Definition.A5Item a5;
                SYMELOR.Application.Definition.A6Item a6;
                // Opening happens inside objLock, so callers of this overload also wait for each
                // other while files are being opened.
                if (!OpenA5(Vehicle, EcuName, out a5, out a6))
                {
                    return false;
                }
                try
                {
                    //故障诊断功能的方法
                    SYMELOR.Application.Interface.FaultDetection objFaultDetection = new SYMELOR.Application.Interface.FaultDetection();
                    //该获的文件容器
                    Collection<string> mTmpdtcResp = new Collection<String>();
                    //获取报文
                    if (!objFaultDetection.Msg_Tx_ReadDTC(a5, "Current", out mTmpdtcResp).ErrorOccurred)
                    {

                        if (mTmpdtcResp != null && mTmpdtcResp.Count > 0)
                        {
                            foreach (string s in mTmpdtcResp)
                            {
                                lstRequests.Add(s);
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        //获取失败
                        return false;
                    }

                }
                catch (Exception ex)
                {
                    return false;
                }
                return true;
            }
        }
        /// <summary>
        /// 检查DTC报文正确性并返回相应结果
        /// </summary>
        /// <param name="Vehicle">车辆请求的数据库</param>
        /// <param name="EcuName">车辆名称</param>
        /// <param name="Response">车辆A5回应正确,VDS做出的回应</param>
        /// <param name="lstDTC">DTC详细</param>
        /// <returns></returns>
        public static bool CheckDTCResponse(String Vehicle, String EcuName, String Response, out List<Job_DTC> lstDTC)
        {
            lstDTC = new List<Job_DTC>();
            //打开A5
            A5Item a5;
            A6Item a6;
            if (!OpenA5(Vehicle, EcuName, out a5, out a6))
            {
                return false;
            }
            try
            {
                //获取故障诊断功能对象
                FaultDetection objFaultDetection = new FaultDetection();
                //创建DTC的接收容器
                Collection<FaultDetection.DTC> mTmpDTC = new Collection<FaultDetection.DTC>();
                //进行DTC数据的获取
                ErrorContain Err = objFaultDetection.Msg_Rx_ReadDTC(a5, Response, out mTmpDTC);
                // On success, each decoded DTC becomes one Job_DTC. An empty decode returns true
                // with an empty list.
                if (Err.ErrorOccurred == false)
                {
                    foreach (FaultDetection.DTC dtc in mTmpDTC)
                    {
                        Job_DTC _DTC = new Job_DTC();
                        // The first five characters form the code, and the two after the separator
                        // at index 5 form the FTB. For example, "P0123 4A" gives code "P0123" and
                        // FTB "4A". A shorter DTCCode throws, and the method returns false.
                        _DTC.DTC_Code = dtc.DTCCode.Substring(0, 5);
                        _DTC.DTC_CodeRawData = dtc.DTCCode_HEX;
                        _DTC.DTC_FTB = dtc.DTCCode.Substring(_DTC.DTC_Code.Length + 1, 2);
                        _DTC.DTC_Group = "";
                        // The name is the five-character code itself. The group and the raw status
                        // are left empty.
                        _DTC.DTC_Name = _DTC.DTC_Code;
                        // Name and status each keep their keyword as a label code, plus the A6
                        // translation as the displayed label.
                        _DTC.DTC_NameLabel = A6Api.Req_Translation(a6, dtc.DTCName_Kw);
                        _DTC.DTC_NameLabelCode = dtc.DTCName_Kw;
                        _DTC.DTC_Status = dtc.DTCST_Kw;
                        _DTC.DTC_StatusLabel = A6Api.Req_Translation(a6, dtc.DTCST_Kw);
                        _DTC.DTC_StatusLabelCode = dtc.DTCST_Kw;
                        _DTC.DTC_StatusRawData = "";
                        // Local time, formatted as year/month/day hour:minute:second, followed by
                        // a space and milliseconds.
                        _DTC.LocalTime = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss fff");
                        lstDTC.Add(_DTC);
                    }

                }
                else
                {
                    // A library error gives false with lstDTC still empty.
                    return false;
                }
            }
            catch (Exception ex)
            {
                // An exception in the middle of the loop gives false, and lstDTC keeps the DTCs
                // converted before the exception.
                return false;
            }
            return true;
        }

        #endregion

        #region A5_UC30

        /// <summary>
        /// 检查ParameterID报文正确性并返回相应结果
        /// </summary>
        /// <param name="Vehicle">车辆请求的数据库</param>
        /// <param name="EcuName">车辆名称</param>
        /// <param name="ParameterID">需获得的数据ID</param>
        /// <param name="Response">车辆A5回应正确,VDS做出的回应</param>
        /// <param name="lstParameter">返回Value值的参数</param>
        /// <returns></returns>
        public static bool checkGALBERAReadParameterResponse(String Vehicle, String EcuName, List<string> ParameterID, String Response, out List<RealTimeParameter> lstParameter)
        {
            lstParameter = new List<RealTimeParameter>();
            //打开A5
            A5Item a5;
            A6Item a6;
            if (!OpenA5(Vehicle, EcuName, out a5, out a6))
            {
                return false;
            }
            try
            {
                List<RTDShowParVal> lstValues = new List<RTDShowParVal>();
                List<string> Responses = new List<string>();
                // The single reply is wrapped in a list because GetA5RTDParameterValues accepts
                // several replies in one decode.
                Responses.Add(Response);
                // That call takes the same cache entry, decodes and translates the values, and
                // appends them to lstValues. Its failure gives false with lstParameter empty.
                if (!GetA5RTDParameterValues(Vehicle, EcuName, ParameterID, Responses, ref lstValues))
                {
                    return false;
                }
                foreach (RTDShowParVal tmpVal in lstValues)
                {
                    RealTimeParameter rtp = new RealTimeParameter();
                    // A parameter ID missing from the A5 dictionary makes p null and throws.
                    // Factor and Offset must be convertible to double for the same reason.
                    Parameter p = a5.paras.ParameterDictionary.Where(item => item.ParameterID == tmpVal.ParameterID).FirstOrDefault();
                    rtp.Name = p.ParaName_Eng;
                    // The raw value and the displayed value both get the translated text from
                    // GetA5RTDParameterValues, not the bytes of the reply.
                    rtp.RealTimeParameter_RawValue = tmpVal.Value;
                    rtp.RealTimeParameter_Value = tmpVal.Value;
                    rtp.Unit = p.UnitName_Kw;
                    rtp.IdInner = "";
                    rtp.LocalTime = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss fff");
                    rtp.NameLabelCode = p.ParaName_Kw;
                    // The name and unit keywords are translated through A6 for display, and their
                    // keywords are kept as label codes.
                    rtp.NameLabel = A6Api.Req_Translation(a6, p.ParaName_Kw);
                    rtp.UnitLabelCode = p.UnitName_Kw;
                    rtp.UnitLabel = A6Api.Req_Translation(a6, p.UnitName_Kw);
                    rtp.DataTypeName = "";
                    rtp.ParaDataEncode = p.ConvertType;
                    rtp.ParaDataType = "";
                    rtp.ParameterType = "";
                    rtp.DispValue = "";
                    rtp.ParameterSaveValue = tmpVal.Value;
                    rtp.Factor = Convert.ToDouble(p.Factor);
                    rtp.Offset = Convert.ToDouble(p.Offset);
                    lstParameter.Add(rtp);
                }
            }
            catch (Exception ex)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 获取离散值类型
        /// </summary>
        /// <param name="Vehicle">数据库名</param>
        /// <param name="EcuName">ECU名称</param>
        /// <param name="ParameterID">PVID</param>
        /// <param name="strShowType">显示类型 Discrete 或者Numercial</param>
        /// <param name="DiscreteMap">离散值 和 离散值里提取到的数字型集合</param>
        /// <param name="NumericMap">数字型集合</param>
        /// <returns></returns>
        public static bool GetDiscretType(String Vehicle, String EcuName, String ParameterID, out String ShowType,
           out Dictionary<string, double> DiscreteMap, out Dictionary<double, string> NumericMap)
        {
            ShowType = "";
            DiscreteMap = new Dictionary<string, double>();
            NumericMap = new Dictionary<double, string>();
            A5Item a5;
            A6Item a6;
            if (!OpenA5(Vehicle, EcuName, out a5, out a6))
            {
                return false;
            }
            try
            {
                // An unknown ParameterID makes FirstOrDefault return null. Accessing it throws, so
                // the method returns false with ShowType left empty.
                DiscretValues dis = a5.paras.ParameterDictionary.Where(item => item.ParameterID == ParameterID).FirstOrDefault().DiscretValuesobj;
                // "Discrete" only when at least one discrete value is defined. An empty or absent
                // table means "Numerical".
                if (dis != null && dis.DiscretValueDictionary.Count > 0)
                {
                    ShowType = "Discrete";
                }
                else
                {
                    ShowType = "Numerical";
                }
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// 获取ECU的radioButtons
        /// </summary>
        /// <param name="Response">ECU的返回</param>
        /// <param name="lstReadzd">ECU的所需</param>
        /// <param name="ListValues">ECU的返回值</param>
        /// <returns></returns>
        public static bool GetA5RTDParameterValues(string dbname, string ecuname, List<string> ParameterID, List<string> Response,
            ref List<RTDShowParVal> LstValues)
        {
            // Each early exit returns this variable while it is still false, so open failures,
            // decode errors, empty results and exceptions all give false.
            bool erroroccur = false;
            A5Item a5Item;
            A6Item A6Item;
            _logger.Log(LogLevel.Info, "===OpenA5 In===");
            if (!OpenA5(dbname, ecuname, out a5Item, out A6Item))
            {
                _logger.Log(LogLevel.Info, "===OpenA5 Out===");
                return erroroccur;
            }
            _logger.Log(LogLevel.Info, "===OpenA5 Out===");

            try
            {
                //构建读取数值的A5对象
                Data objData = new Data();
                //构建读取回应的单元格
                Collection<string> ResponseRead = new Collection<string>();
                //构建读取需求的单元格
                Collection<string> ReadRequestRead = new Collection<string>();
                //构建读取需求的单元格
                Collection<string> valueRead = new Collection<string>();
                //构建读取结果的单元格
                Collection<ParameterValue> values = new Collection<ParameterValue>();
                // All replies and all requested IDs are passed together to a single
                // Msg_Rx_ReadData call.
                foreach (string itr in Response)
                {
                    ResponseRead.Add(itr);
                }
                foreach (string parameterId in ParameterID)
                {
                    ReadRequestRead.Add(parameterId);
                }
                _logger.Log(LogLevel.Info, "===Msg_Rx_ReadData In===");
                ErrorContain error = objData.Msg_Rx_ReadData(a5Item, ResponseRead, ReadRequestRead, out values);
                _logger.Log(LogLevel.Info, "===Msg_Rx_ReadData Out===");
                _logger.Log(LogLevel.Info, "===OnlineLog In===");
                StringBuilder linecontext = new StringBuilder();
                linecontext.Append(@"A5log:" + a5Item.FileName + "|");
                foreach (string s in ResponseRead)
                {
                    linecontext.Append(s + "|");
                }
                foreach (SYMELOR.Application.Interface.ParameterValue itf in values)
                {
                    linecontext.Append(itf.ParameterID + ":" + itf.Value + "|");
                }
                _logger.Log(LogLevel.Info, "===OnlineLog Out===");
                // The error flag is checked only after the replies and values have been collected
                // into linecontext.
                if (!error.ErrorOccurred)
                {
                    if (values != null && values.Count > 0)
                    {
                        foreach (SYMELOR.Application.Interface.ParameterValue itf in values)
                        {
                            RTDShowParVal RT = new RTDShowParVal();
                            RT.ParameterID = itf.ParameterID;
                            // A null value keeps Value as "" and marks Raw_Value with the literal
                            // "null".
                            if (itf.Value == null)
                            {
                                RT.Raw_Value = "null";
                            }
                            else if (itf.Value.IndexOf(";") < 0)
                            {
                                RT.Value = A6Api.Req_Translation(A6Item, itf.Value);
                                RT.Raw_Value = RT.Value;
                            }
                            else
                            {
                                // A value containing ";" is translated as a whole. Each CRLF pair
                                // in the translation becomes "↲", and one more "↲" is appended, so
                                // "A\r\nB" becomes "A↲B↲". Raw_Value ends up holding that same
                                // text.
                                RT.Value = "";
                                RT.Raw_Value = "0";
                                    RT.Value = A6Api.Req_Translation(A6Item, itf.Value);
                                    RT.Value = RT.Value.Replace("\r\n", "↲") + "↲";
                                RT.Raw_Value = RT.Value;
                            }
                            // Values are appended to the caller's list, which is not cleared
                            // first, so repeated calls build up entries.
                            LstValues.Add(RT);
                        }
                    }
                    else
                    {
                        // No values from the decoder counts as failure, even when the library
                        // reported no error.
                        return erroroccur;
                    }
                }
                else
                {
                    return erroroccur;
                }
            }
            catch (Exception e)
            {
                // On an exception, values appended before it remain in LstValues while the method
                // returns false.
                return erroroccur;
            }
            // erroroccur doubles as the success flag: it becomes true only when decoding succeeded
            // and produced at least one value.
            erroroccur = true;
            return erroroccur;
        }

        #endregion

        #region A5_UC23

        /// <summary>
        /// 获取车辆的实时数据list
        /// </summary>
        /// <param name="Vehicle">车辆基本型</param>
        /// <param name="lstLiveData">实时数据list</param>
        /// <returns>成功/失败</returns>
        public static bool GetA5LiveDataInfo(String Vehicle, String ecuname, List<string> VehicleFeatures, ref List<ShowListParameters> lstLiveData)
        {

            // 是否存在硬件信息
            if (string.IsNullOrEmpty(GetHardwareByEcuName(ecuname)))
            {
                // A missing hardware entry gives false before any database is opened.
                return false;
            }

            A5Item a5; A6Item a6;
            //打开A5库
            if (!OpenA5(Vehicle, ecuname, out a5, out a6))
            {
                return false;
            }

            // UI_LiveDataList is called through the type. The object created here is not needed
            // for that call.
            LiveDataFunc objLiveDataFunc = new LiveDataFunc();

            Collection<string> ResponseRead = new Collection<string>();
            Collection<ParameterValue> parametervalues = new Collection<ParameterValue>();
            Collection<ParameterGroup> parametergroupvalues = new Collection<ParameterGroup>();

            ErrorContain check = new ErrorContain();
            // A library error or an empty list leaves lstLiveData unchanged and the method still
            // returns true. The returned parameter groups are not read.
            if (LiveDataFunc.UI_LiveDataList(a5, out parametervalues, out parametergroupvalues).ErrorOccurred == false)
            {
                if (parametervalues != null && parametervalues.Count() > 0)
                {
                    foreach (ParameterValue itfp in parametervalues)
                    {
                        // An ID already in lstLiveData is not added again, so the caller's list
                        // can be built up across calls.
                        if (lstLiveData.Where(t => t.ParameterID == itfp.ParameterID).Count() <= 0)
                        {
                            ShowListParameters result = new ShowListParameters();
                            result.ParameterID = itfp.ParameterID;
                            result.name = itfp.ParameterID;
                            result.label = itfp.Parameter_Kw;
                            result.unit = itfp.Unit_Kw;
                            // The label and unit keywords are translated through A6 for display.
                            result.Reallabel = A6Api.Req_Translation(a6, result.label);
                            result.Realunit = A6Api.Req_Translation(a6, result.unit);
                            lstLiveData.Add(result);
                        }
                    }
                }
            }
            return true;
        }
        #endregion

        #region A5_UC22

        /// <summary>
        /// 获取车辆的ECUID list
        /// </summary>
        /// <param name="Vehicle">车辆基本型</param>
        /// <param name="lstECUID">实时数据list</param>
        /// <returns>成功/失败</returns>
        public static bool GetA5ECUIDInfo(String Vehicle, String ecuname, ref List<ShowListParameters> lstECUID)
        {
            // 是否存在硬件信息
            if (string.IsNullOrEmpty(GetHardwareByEcuName(ecuname)))
            {
                return false;
            }
            A5Item a5; A6Item a6;
            if (!OpenA5(Vehicle, ecuname, out a5, out a6))
            {
                return false;
            }
            //构造参数接口对象
            SYMELOR.Application.Interface.ECUID objECUIDFunc = new ECUID();
            //响应消息
            Collection<ParameterValue> ECUIDValue = new Collection<ParameterValue>();
            Collection<ParameterValue> AllECU = new Collection<ParameterValue>();
            // Both collections must be non-null. Entries from ECUIDValue are added before those
            // from AllECU, and an ID already in lstECUID is never added twice.
            if (!objECUIDFunc.UI_ECUIDList(a5, out ECUIDValue, out AllECU).ErrorOccurred)
            {
                if (ECUIDValue != null && AllECU != null)
                {
                    foreach (ParameterValue itfp in ECUIDValue)
                    {
                        if (lstECUID.Where(t => t.ParameterID == itfp.ParameterID).Count() <= 0)
                        {
                            ShowListParameters result = new ShowListParameters();
                            result.ParameterID = itfp.ParameterID;
                            result.name = itfp.ParameterID;
                            result.label = itfp.Parameter_Kw;
                            result.unit = itfp.Unit_Kw;
                            result.Reallabel = A6Api.Req_Translation(a6, result.label);
                            result.Realunit = A6Api.Req_Translation(a6, result.unit);
                            lstECUID.Add(result);
                        }
                    }
                    foreach (ParameterValue itfp in AllECU)
                    {
                        if (lstECUID.Where(t => t.ParameterID == itfp.ParameterID).Count() <= 0)
                        {
                            ShowListParameters result = new ShowListParameters();
                            result.ParameterID = itfp.ParameterID;
                            result.name = itfp.ParameterID;
                            result.label = itfp.Parameter_Kw;
                            result.unit = itfp.Unit_Kw;
                            result.Reallabel = A6Api.Req_Translation(a6, result.label);
                            result.Realunit = A6Api.Req_Translation(a6, result.unit);
                            lstECUID.Add(result);
                        }
                    }
                }
            }
            // Returns true whenever the database opened, including when the library reports an
            // error or returns null collections.
            return true;
        }
        #endregion

        #region A5_UC01

        /// <summary>
        /// 获取ParameterID的上行报文
        /// </summary>
        /// <param name="Vehicle">车辆基本型</param>
        /// <param name="EcuName">ECU名称</param>
        /// <param name="ParameterID">读取项目</param>
        /// <param name="strRequest">输出</param>
        /// <returns>成功/失败</returns>
        public static bool GetA5ParaIDRequest(String Vehicle, String EcuName, List<string> m_tmpParaList, ref List<string> lstRequests)
        {

            //打开A5
            A5Item a5;
            A6Item a6;
            if (!OpenA5(Vehicle, EcuName, out a5, out a6))
            {
                return false;
            }
            //构造参数接口对象
            SYMELOR.Application.Interface.Data objData = new SYMELOR.Application.Interface.Data();
            //构造请求的集合
            Collection<string> ParameterID = new Collection<String>();
            // The IDs are copied into a Collection in the caller's order, because the library
            // takes Collection arguments.
            foreach (String PID in m_tmpParaList)
            {
                ParameterID.Add(PID);
            }

            //响应消息
            Collection<string> strResponse = new Collection<String>();
            string SecurityLevel = "";

            // Requests are appended to the caller's list without clearing it. The method returns
            // true even when none were produced.
            if (!objData.Msg_Tx_ReadData(a5, ParameterID, out strResponse, out SecurityLevel).ErrorOccurred)
            {
                if (strResponse != null && strResponse.Count() > 0)
                {
                    foreach (string s in strResponse)
                    {
                        lstRequests.Add(s);
                    }
                }
            }
            return true;
        }


        /// <summary>
        /// 获取ParameterID的上行报文
        /// </summary>
        /// <param name="Vehicle">车辆基本型</param>
        /// <param name="EcuName">ECU名称</param>
        /// <param name="ParameterID">读取项目</param>
        /// <param name="strRequest">输出</param>
        /// <returns>成功/失败</returns>
        public static bool GetA5ParaIDRequestRealTimeDisplay(String Vehicle, String EcuName, List<string> m_tmpParaList, ref List<string> lstRequests)
        {
            //打开A5
            A5Item a5;
            // Works the same way as GetA5ParaIDRequest. Requests are appended to lstRequests
            // without clearing it, and true is returned once the database opened, even if the
            // library reports an error.
            A6Item a6;
            if (!OpenA5(Vehicle, EcuName, out a5, out a6))
            {
                return false;
            }
            //构造参数接口对象
            SYMELOR.Application.Interface.Data objData = new SYMELOR.Application.Interface.Data();
            //构造请求的集合
            Collection<string> ParameterID = new Collection<String>();
            foreach (String PID in m_tmpParaList)
            {
                ParameterID.Add(PID);
            }

            //响应消息
            Collection<string> strResponse = new Collection<String>();
            string SecurityLevel = "";

            if (!objData.Msg_Tx_ReadData(a5, ParameterID, out strResponse, out SecurityLevel).ErrorOccurred)
            {
                if (strResponse != null && strResponse.Count() > 0)
                {
                    foreach (string s in strResponse)
                    {
                        lstRequests.Add(s);
                    }
                }
            }

            return true;
        }

        #endregion

        #region A5内部变量的获取
        /// <summary>
        /// 打开A5
        /// </summary>
        /// <param name="dbName">数据库名</param>
        /// <param name="ecuname">ECU名称</param>
        /// <param name="a5">A5对象</param>
        /// <param name="a6">A6对象</param>
        /// <returns></returns>
        public static bool OpenA5(string dbName, string ecuname, out A5Item a5, out A6Item a6)
        {
            // The outputs start as null and false, so every failure path hands back null objects.
            bool ret = false;
            a5 = null;
            a6 = null;
            // The lock covers the whole try statement. Cache lookup, file opening and the ECU
            // exchange in UpdateA5Item therefore run one at a time for all OpenA5 callers, and a
            // slow open delays every other operation that needs a database.
            lock (LockOpenA5)
            try
            {
                // The cache holds entries for one vehicle database at a time. The first entry
                // whose Vehicle differs from dbName empties the whole list, so switching database
                // drops every cached ECU.
                foreach (A5FileInfo tmpfile in lstPreA5Info)
                {
                    if (tmpfile.Vehicle != dbName)
                    {
                        lstPreA5Info.Clear();
                        break;
                    }
                    if (tmpfile.Vehicle == dbName)
                    {
                        // A hit returns the cached objects without reopening the files or
                        // rerunning UpdateA5Item.
                        if (tmpfile.EcuName == ecuname)
                        {
                            a5 = tmpfile.A5Detail;
                            a6 = tmpfile.A6Detail;
                            ret = true;
                            break;
                        }
                        else
                        {
                            continue;
                        }
                    }
                }
                if (!ret)
                {
                    // If GetFamilyNameByEcuName has not been assigned, invoking it throws, and the
                    // catch below returns false.
                    string FamilyName = GetFamilyNameByEcuName(ecuname);
                    // Whichever GetFileName call succeeds fills these names. When the lookup by
                    // family name succeeds, short-circuit evaluation skips the lookup by dbName,
                    // so the family's files are used. For a family listed in downloadA5Ecus, only
                    // the lookup by dbName runs.
                    string A5Filename = string.Empty, a6Filename = string.Empty;
                    // File lookup order: by FamilyName first, unless that family is in
                    // downloadA5Ecus, then by dbName. The method gives up only when both lookups
                    // fail.
                    if ((downloadA5Ecus.Contains(FamilyName) || !Common.GetFileName(FamilyName, ecuname, ref A5Filename, ref a6Filename)) && //先基于FamilyName获取
                        !Common.GetFileName(dbName, ecuname, ref A5Filename, ref a6Filename))//再基于dbName 获取
                    {
                        // Neither lookup found files, so false is returned with a5 and a6 still
                        // null.
                        return ret;
                    }

                    //从默认的文件夹读取A5
                    Utility objUtility = new Utility();
                    A5Item tmpa5 = new A5Item();
                    A6Item tmpa6 = new A6Item();
                    string a5err;
                    string a6err;
                    // The returned ErrorContain is not inspected. Whether the result is cached
                    // depends only on the names being non-empty and both objects being non-null.
                    new A5_A5Utils().OpenA5A6withEncode(true, A5Filename, a6Filename, objUtility, dbName, ecuname, vehicleFeatures, out tmpa5, out tmpa6, out a5err, out a6err);
                    //打开A5成功才更新A5对象，否则返回冻结帧读取失败
                    A5FileInfo tmpfile = new A5FileInfo();
                    // Only complete entries enter the cache. Otherwise the objects are still
                    // handed back for this call, which fails if either is null, and are reopened next time.
                    if (!string.IsNullOrEmpty(dbName) && !string.IsNullOrEmpty(ecuname)
                        && tmpa5 != null && tmpa6 != null)
                    {
                        tmpfile.Vehicle = dbName;
                        tmpfile.EcuName = ecuname;
                        tmpfile.A5Detail = tmpa5;
                        tmpfile.A6Detail = tmpa6;
                        lstPreA5Info.Add(tmpfile);
                    }
                    // The objects are handed back even when they were not cached.
                    a5 = tmpa5;
                    a6 = tmpa6;
                    ret = tmpa5 != null && tmpa6 != null;
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the delegate, the file lookup or the opening give false.
                ret = false;
                return ret;
            }
            return ret;
        }

        /// <summary>
        /// 打开A5-->底层库接口
        /// </summary>
        /// <param name="a5path">文件路径</param>
        /// <param name="a6path">文件路径</param>
        /// <param name="u">工具类对象</param>
        /// <param name="a5">A5对象</param>
        /// <param name="a6">A6对象</param>
        /// <param name="a5err">错误信息</param>
        /// <param name="a6err">错误信息</param>
        public ErrorContain OpenA5A6withEncode(bool isOpenA5, string a5path, string a6path, Utility u, string dbName,
            string ecuname, string vehicleFeatures, out A5Item a5, out A6Item a6, out string a5err, out string a6err)
        {
            // The files are opened first. The ErrorContain of this open is returned unchanged,
            // whatever UpdateA5Item does afterwards.
            ErrorContain ret = u.OpenHandlewithoutEncode(a5path, a6path, out a5, out a6, out a5err, out a6err);
            // A new instance is created for the update, which keeps no instance state. If the open
            // left a5 null, reading a5.paras in UpdateA5Item throws inside that method's own try
            // and is caught there.
            new A5_A5Utils().UpdateA5Item(isOpenA5, dbName, ecuname, u, a5, vehicleFeatures);
            return ret;
        }

        /// <summary>
        /// 更新A5库
        /// </summary>
        /// <param name="isOpenA5">true:打开A5 false:打开SOBD0xFC</param>
        /// <param name="dbName">数据库名</param>
        /// <param name="ecuname">ECU名称</param>
        /// <param name="u">工具类对象</param>
        /// <param name="a5">A5对象</param>
        public void UpdateA5Item(bool isOpenA5, string dbName, string ecuname, Utility u, A5Item a5, string vehicleFeatures)
        {
            // A null session ID is passed to getECUCodesRqsCmd, and EcuCodesResp carries the most
            // recent reply between loop iterations.
            string SessionID = null;
            string EcuCodesResp = null;
            //从底层接口获得Request对象
            Collection<ECItem> ECUCodesRsp = new Collection<ECItem>();
            try
            {
                _logger.Log(LogLevel.Info, ecuname + "==sendECUCodesRsp开始");
                u.getECUCodesRqsCmd(a5, ECUCodesRsp, SessionID);
                _logger.Log(LogLevel.Info, "sendECUCodesRsp-begin ECUCodesRsp.count =" + ECUCodesRsp.Count.ToString());
                if (ECUCodesRsp.Count > 0)
                {
                    Dictionary<string, string> VCIParam = null;
                    // In A5 mode ret stays 0, and that also keeps the close below from running.
                    uint ret = 0;
                    if (!isOpenA5)
                    {
                        // VCI parameters are fetched and the ECU is opened only in the non-A5
                        // mode. The close further down uses the same condition, so every open is
                        // paired with a close.
                        ret = DBInstancenamespace.DBInstance.GetVCIParam(TransactionTypes, dbName, GetFamilyNameByEcuName(ecuname), ecuname, out VCIParam);
                        if (ret != 0 && VCIParam != null)
                        {
                            TeldarelWrapper.Instance.OpenECU(ecuname, VCIParam);
                        }
                    }

                    // Items are sent one after another in collection order, and each reply is
                    // stored in the rx of the item that was sent.
                    foreach (ECItem tmpECUCodeRsp in ECUCodesRsp)//查询车辆对象
                    {
                        // Each request and its reply are handled under syncRoot, so replies from
                        // concurrent callers cannot be written into another item.
                        lock (syncRoot)
                        {
                            if (tmpECUCodeRsp.tx != null)
                            {
                                // SendCommand writes the ECU reply into EcuCodesResp by reference,
                                // as a single-frame command for this ECU.
                                TeldarelWrapper.Instance.SendCommand(ecuname, tmpECUCodeRsp.tx, CmdType.SingleFrame, ref EcuCodesResp);
                            }
                            // EcuCodesResp is shared across the loop. An item with a null tx
                            // receives whatever the variable currently holds.
                            tmpECUCodeRsp.rx = EcuCodesResp;//将回复报文封装入ECU
                        }
                    }

                    if (!isOpenA5 && ret != 0 && VCIParam != null)
                    {
                        TeldarelWrapper.Instance.CloseECU(ecuname);
                    }
                }
                _logger.Log(LogLevel.Info, "sendECUCodesRsp-end,UpdateA5-begin");
                // The dictionary size is logged before and after UpdateA5, so the log shows how
                // many parameters the update added or removed.
                _logger.Log(LogLevel.Info, a5.paras.ParameterDictionary.Count.ToString());
                a5.paras.ParameterDictionary.Count.ToString();
                // UpdateA5 runs even when no ECU code requests were produced. In that case it
                // receives an empty collection.
                u.UpdateA5(a5, ECUCodesRsp, vehicleFeatures);//创建A5对象
                _logger.Log(LogLevel.Info, "UpdateA5-end");
                _logger.Log(LogLevel.Info, a5.paras.ParameterDictionary.Count.ToString());
            }
            catch (Exception ex)
            {
                // Any failure, including a null a5 or a send error, is written to the console and
                // swallowed. The caller cannot tell that it happened, and UpdateA5 may not have
                // run.
                Console.WriteLine(ex.Message);
                EcuCodesResp = null;
            }
        }

        /// <summary>
        /// 获取服务器确认
        /// </summary>
        /// <returns>true/false</returns>
        public static bool IsServerA5(string dbName, string ecuName)
        {
            try
            {
                // The current language is sent in lower case, together with the job's session ID.
                string language = SM32Wrapper.GetLanguage().ToLower();
                string lsid = Jobs.SessionID;

                // The server is asked with the static VIN field, so VIN must already be set.
                List<object> ps = WELDEMEX.Jobs.getSAICA5A6(dbName, VIN, lsid, language);
                if (ps != null)
                {
                    // Results with zero entries, more than one entry or a null element all count
                    // as not confirmed.
                    if (ps.Count == 1)
                    {
                        if(ps[0]==null)
                        {
                            return false;
                        }

                        // Only a single-element result whose text is "1" counts as confirmed. Any
                        // exception counts as not confirmed.
                        if (ps[0].ToString().Equals("1"))
                        {
                            return true;
                        }
                    }
                }
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// 确认是否存在A5和A6
        /// </summary>
        /// <returns></returns>
        public static bool IsA5Ready(string familyName)
        {
            string A5Filename = "";
            string a6Filename = "";
            // Only checks that file names can be resolved for the family. Nothing is opened or
            // cached.
            return Common.GetFileName(familyName, ref A5Filename, ref a6Filename);
        }

        /// <summary>
        /// 为切请求检查A5A6是否存在
        /// </summary>
        /// <returns></returns>
        public static bool IsA5Ready(string dbName, string ecuName)
        {
            bool ret = false;
            // A cache entry for exactly this database and ECU pair counts as ready.
            if (lstPreA5Info.Where(t => t.Vehicle == dbName && t.EcuName == ecuName).Count() > 0)
            {
                ret = true;
            }
            // In VDS3 online mode a missing cache entry still counts as ready, without checking
            // for local files.
            if (!ret && configString == "VDS3" && identifyWay.Equals("Online"))
            {
                return true;
            }
            // The fallback lookup uses dbName only, not the family name that OpenA5 tries first,
            // so it can answer differently from what OpenA5 would do.
            if (!ret)
            {
                string A5Filename = "";
                string A6Filename = "";
                ret = Common.GetFileName(dbName, ecuName, ref A5Filename, ref A6Filename);
            }
            return ret;
        }

        /// <summary>
        /// 更改模式/读写请求保存以及安全访问输出
        /// </summary>
        /// <param name="a5">ASAP2</param>
        /// <param name="securityLevel">安全等级</param>
        /// <param name="seedCmd">请求种子指令</param>
        /// <param name="keyCmd">下发密钥指令</param>
        /// <param name="algoNumber">算法号</param>
        /// <returns>SAIC处理结果对象</returns>
        public static GALBERAResult GALBERASetSKVConf(A5Item a5, string securityLevel ,out string seedCmd, out string keyCmd, out int algoNumber)
        {
            // The result starts as code 0 with "no error", and any failure replaces it with 401.
            GALBERAResult result = new GALBERAResult();
            result.galberaResult = 0;
            result.message = "no error";
            seedCmd = "";
            keyCmd = "";
            algoNumber = 0;

            try
            {
                // The level is given as hex text. For example, "0B" parses to 11. A parse failure
                // yields result 401 with the exception text.
                int intSecurityLevel = int.Parse(securityLevel, System.Globalization.NumberStyles.HexNumber);
                // On a successful parse, the integer overload's result is returned directly,
                // including its 401 codes.
                return GALBERASetSKVConf(a5, intSecurityLevel, out seedCmd, out keyCmd, out algoNumber);
            }
            catch (Exception ex)
            {
                result.galberaResult = 401;
                result.message = ex.ToString();
            }
            return result;
        }

        /// <summary>
        ///更改模式/读写请求保存以及安全访问输出
        /// </summary>
        /// <param name="a5">ASAP2</param>
        /// <param name="intSecurityLevel">安全等级</param>
        /// <param name="seedCmd">请求种子指令</param>
        /// <param name="keyCmd">下发密钥指令</param>
        /// <param name="algoNumber">算法号</param>
        /// <returns>SAIC处理结果对象</returns>
        public static GALBERAResult GALBERASetSKVConf(A5Item a5, int intSecurityLevel, out string seedCmd, out string keyCmd, out int algoNumber)
        {
            GALBERAResult result = new GALBERAResult();
            result.galberaResult = 0;
            result.message = "no error";
            seedCmd = "";
            keyCmd = "";
            algoNumber = 0;
            try
            {
                // The level goes to the seed request as two hex digits (11 → "0B"). The algorithm
                // table below is searched with its decimal text (11 → "11").
                string strSecurityLevel = intSecurityLevel.ToString("X2");
                string SecurityLevelStr = "";
                string algoValue = "";
                //从A5A6中读取算法号，请求种子报文
                SecurityLevelStr = a5.BaseInfo.SecuritAccessobj.AlgorithmDictionary.Where(t => t.SecurityLevel == intSecurityLevel.ToString()).FirstOrDefault().SecurityAccessMsg;

                //下发请求种子
                string RespSecurityLevel = "", strResp;
                // A seed reply is assembled here from the table's message and an "FFFFFFFF" seed,
                // and then parsed. The parse is done only to read back the algorithm number.
                strResp = "67" + SecurityLevelStr.ToUpper() + "FFFFFFFF";
                // A parse error stops the method before the seed request is built, so seedCmd
                // stays empty.
                if (securityAccess.Msg_Rx_SAReqSeed(a5, strResp, out RespSecurityLevel, out algoValue).ErrorOccurred == true)
                {
                    result.galberaResult = 401;
                    result.message = "Security_Access_Failed";
                    return result;
                }
                // The seed request itself is built from the two-digit level, separately from the
                // parse above.
                if (securityAccess.Msg_Tx_SAReqSeed(a5, strSecurityLevel, out seedCmd).ErrorOccurred == true)
                {
                    result.galberaResult = 401;
                    result.message = "Security_Access_Failed";
                    return result;
                }
                //得到当前的算法号
                algoNumber = int.Parse(algoValue, System.Globalization.NumberStyles.HexNumber);

                //计算下载的request Dsiplay
                keyCmd = (int.Parse(seedCmd, System.Globalization.NumberStyles.HexNumber) + 1).ToString("X2");
            }
            catch (Exception ex)
            {
                // Outputs assigned before the exception, such as seedCmd or algoNumber, keep their
                // values.
                result.galberaResult = 401;
                result.message = ex.ToString();
            }
            return result;
        }

        /// <summary>
        ///读取安全等级
        /// </summary>
        /// <param name="str_DB">数据库名</param>
        /// <param name="str_ECUName">ECU名称</param>
        /// <param name="lst_Paramerter">PVID列表</param>
        /// <param name="SecurityLevel">返回的安全等级</param>
        /// <param name="tmpA5">返回的创建的数据库对象</param>
        /// <returns>SAIC处理结果对象</returns>
        public static bool GetRTDSecurityLevel(String str_DB, String str_ECUName, List<string> lst_Paramerter, out string SecurityLevel, out A5Item tmpA5)
        {
            SecurityLevel = "";
            // OpenA5 overwrites this object. After a failed open tmpA5 is null, not the new
            // A5Item.
            tmpA5 = new A5Item();
            A6Item a6;
            if (!OpenA5(str_DB, str_ECUName, out tmpA5, out a6))
            {
                return false;
            }

            SYMELOR.Application.Interface.Data objData = new SYMELOR.Application.Interface.Data();
            Collection<string> strResponse = new Collection<string>();
            Collection<string> PIDList = new Collection<string>();
            // The IDs are copied into a Collection in the caller's order for Msg_Tx_ReadData.
            foreach (string PID in lst_Paramerter)
            {
                PIDList.Add(PID);
            }
            // The read request is built only to obtain SecurityLevel. Its ErrorContain is ignored,
            // and true is returned once OpenA5 succeeded.
            objData.Msg_Tx_ReadData(tmpA5, PIDList, out strResponse, out SecurityLevel);
            return true;
        }

        /// <summary>
        /// 启动诊断会话
        /// </summary>
        /// <param name="a5Item">ASAP2</param>
        /// <param name="SecurityLevel">安全等级</param>
        /// <param name="seedCmd">发送的报文</param>
        /// <returns>成功/失败</returns>
        public static bool GetECUDiagSession(A5Item a5Item, string SecurityLevel, out string seedCmd)
        {
            bool ret = false;
            SYMELOR.Application.Interface.Service objServer = new SYMELOR.Application.Interface.Service();
            // The diagnostic session request is built from the A5 object and the given level.
            objServer.Msg_Tx_DiagSession(a5Item, SecurityLevel, out seedCmd);
            // Success means only that the session request text is non-empty.
            if (!string.IsNullOrEmpty(seedCmd))
            {
                ret = true;
            }
            return ret;
        }

        #endregion

        /// <summary>
        /// 根据年款车型+Product 查询 FamilyName
        /// </summary>
        /// <returns></returns>
        public List<string> CheckFamily4A5()
        {
            List<string> familyNameGroup = new List<string>();
            // An empty modelYear or product, a missing ProductInfoMapping.xml in the current
            // directory, or a parse error all give an empty list.
            if(!string.IsNullOrEmpty(modelYear) && !string.IsNullOrEmpty(product))
            {
                try
                {
                    // The file is read from the process's current working directory.
                    List<A5Utils.Models.VehInfo> dBVehInfo = Common.DeSerializerXML(Environment.CurrentDirectory + @"\ProductInfoMapping.xml");
                    foreach (A5Utils.Models.VehInfo vehInfo in dBVehInfo)
                    {
                        // Matching is exact and case-sensitive. Several entries may match, and
                        // duplicate family names are kept in order.
                        if (vehInfo.modelYear.Equals(modelYear) && vehInfo.product.Equals(product))
                        {
                            familyNameGroup.Add(vehInfo.familyName);
                        }
                    }
                    _logger.Log(LogLevel.Info, "-->A5Download Info:ecuCount = " + familyNameGroup.Count + ",product = " + product + ",modelYear = " + modelYear);
                }
                catch (Exception e)
                {
                    // Errors are logged at Info level, and the families matched before the error
                    // are still returned.
                    _logger.Log(LogLevel.Info, "-->A5Download Error:" + e.Message);
                }
                return familyNameGroup;
            }
            return familyNameGroup;
        }

        /// <summary>
        /// 抓出Freeze快照詳細
        /// </summary>
        /// <param name="a5"></param>
        /// <param name="a6"></param>
        /// <param name="parameterValues"></param>
        /// <param name="lstSnapShot"></param>
        public static List<ShowListParameters> SelectFreezeFrame(A5Item a5, A6Item a6, Collection<ParameterValue> parameterValues, List<ShowListParameters> lstSnapShot)
        {
            // The caller's list is extended in place and also returned. Existing IDs are kept and
            // not replaced.
            foreach (ParameterValue itfp in parameterValues)
            {
                // Each item is checked with a linear scan of the list, so already present IDs are
                // skipped in the order the items arrive.
                if (lstSnapShot.Where(t => t.ParameterID == itfp.ParameterID).Count() <= 0)
                {
                    ShowListParameters result = new ShowListParameters();
                    result.ParameterID = itfp.ParameterID;
                    result.name = itfp.ParameterID;
                    result.label = itfp.Parameter_Kw;
                    result.unit = itfp.Unit_Kw;
                    // The label and unit keywords are translated through A6 for display.
                    result.Reallabel = A6Api.Req_Translation(a6, result.label);
                    result.Realunit = A6Api.Req_Translation(a6, result.unit);
                    lstSnapShot.Add(result);
                }
            }
            return lstSnapShot;
        }

    }
}
