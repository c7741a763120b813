/*
 * Runs an update where a DoIP unit pulls files from this machine. The unit's IP comes from an XML
 * map keyed by vehicle family, and the files are found in a folder, each wrapped in an
 * MPUFileInfo. Those files are served through HttpServerClass, and then a routine request asks the
 * unit to start. ExcuteStart runs Excute on a background thread. Excute calls ImportChildNodes
 * first, because MPUFileInit reads LocalHostIP, PhysicalMacAddress and MpuIPAddress, which the
 * earlier steps set. Static members (addresses, flags, progress) are shared by every instance and
 * by MPUFileInfo. Check reads MpuFileList, so it needs MPUFileInit to have run.
 */
using CommunionData;
using MWStub;
using Brinetra.DiagEngine;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml;
using VDS.AbstractForm;
using VDS.CAN;
using VDS.CAN.Commands.DiagCANDriver;
using VDS.Common.Debug;
using VDS.Common.Tools;
using VDS.Diagnostics;
using VDS.DOIP;
using VDS.DOIPDLL;
using VDS.RTD;
using VDS.RTD.Pages.OBD;
using VDS.RTD.Properties.LastUsed;
using VDS.Utils;

namespace VDS.Pages.MPU
{
    public class MPUPPFControl
    {


        /// <summary>
        /// Routine identifier passed to RoutineRequest; ImportChildNodes sets it to E202.
        /// </summary>
        public static string RID { get; set; } = string.Empty;
        public static int FileID = 0;
        public static string ECUName { get; set; } = string.Empty;
        public static string ECUname { get; set; } = string.Empty;
        public static string MpuIPAddress { get; set; }

        public List<MPUFileInfo> MPUFileListInfo = new List<MPUFileInfo>();
        public List<string> MpuFileList;
        public MPUSendDOIPData mpuSendDOIPData;

        /// <summary>
        /// Both addresses are filled only by GetIPinfo; if no adapter matches, they keep their
        /// previous value, which is null on a first run.
        /// </summary>
        public static PhysicalAddress PhysicalMacAddress;
        public static IPAddress LocalHostIP;
        /// <summary>The port that HttpServerClass serves the files on (setting MPUHttpPort, by default 80).</summary>
        public static int HttpPort = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["MPUHttpPort"] ?? "80");

        public byte ServiceID { get { return m_ServiceID; } set { m_ServiceID = value; } }

        private byte m_ServiceID;
        public HttpServerClass HttpServerClass;
        public static string EndModuleDopName { get; set; }
        public static string EndModuleNumber { get; set; }
        /// <summary>
        /// Only when this is true and the routine request succeeds does Excute start the monitor.
        /// </summary>
        public static bool CircleSendFlag = false;
        public static bool IsProcessing = false;
        public static int StopStatus = -1;
        public static int RoutingProcessStatus = -1;
        public string Level { get; set; }
        private byte _SeedLevel;
        public byte SeedLevel { get { return _SeedLevel; } }
        public string AlgorithmName
        {
            get { return _AlgorithmName; }
            set { _AlgorithmName = value; }
        }
        private string _AlgorithmName;
        public string VehicleName
        {
            get { return VDS.Utils.MiddleWare.vehicleModel; }
            set { VDS.Utils.MiddleWare.vehicleModel = value; }
        }
        public static GalberaMW galberaMW = new GalberaMW();
        private bool isFindDop;
        public string MPUResponseCodeDOPRef
        {
            get
            {
                return _MPUResponseCodeDOPRef;
            }

            set
            {
                _MPUResponseCodeDOPRef = value;
            }
        }
        /// <summary>
        /// Last value given to ReportProgress; ImportChildNodes resets it to 0 on each run.
        /// </summary>
        public static uint perscent = 0;

        string _MPUResponseCodeDOPRef = "";
        public MPUPPFControl() { }

        public MPUPPFControl(string keyWord, string xmlNodeName)
        {

        }

        /// <summary>
        /// Resets progress, resolves the unit's IP, fixes the service and ECU identifiers to
        /// constant values, then finds the local address and builds the file list. The last two
        /// calls must stay in this order.
        /// </summary>
        public void ImportChildNodes()
        {
            perscent = 0;
            MpuIPAddress = LoadMPUConfig();

            // Parsed as hex, so the service ID is 0x31 (49).
            byte.TryParse("31", System.Globalization.NumberStyles.HexNumber, null, out m_ServiceID);
            RID = "E202";
            ECUname = "TBOX_11080604";
            ECUName = "TBOX_DOIP";
            EndModuleDopName = "GW";
            Level = "01";
            AlgorithmName = "0x4E";

            byte.TryParse("2701", System.Globalization.NumberStyles.HexNumber, null, out _SeedLevel);
            GetIPinfo();
            MPUFileInit();
        }
        /// <summary>
        /// Builds a familyName to MpuIP map from the Family nodes under MpuIPList in
        /// Pages/MPU/MPUConfig.xml. It returns the entry for the current ECU family, or an empty
        /// string. A missing file makes Load throw, and a missing MpuIPList node makes SelectNodes
        /// throw.
        /// </summary>
        public string LoadMPUConfig()
        {
            string ipAddress = string.Empty;
            string file = string.Empty;
            string path = Path.Combine(VDSCore.VdsExeDirectory, "Pages", "MPU", "MPUConfig.xml");
            List<string> list = new List<string>();
            Dictionary<string, string> dic = new Dictionary<string, string>();
            XmlDocument doc = new XmlDocument();
            doc.Load(path);

            XmlElement rootElement = doc.DocumentElement;
            XmlNode MPUVehicleList = rootElement.SelectSingleNode("MPUVehicleList");
            XmlNode MPUIPList = rootElement.SelectSingleNode("MpuIPList");
            XmlNodeList ipNodeList = MPUIPList.SelectNodes("Family");

            foreach (XmlNode childNode in ipNodeList)
            {
                string familyName = string.Empty;
                string mpuIP = string.Empty;
                // A node lacking either attribute leaves both strings empty and is skipped by the
                // next test.
                if (childNode.Attributes["familyName"] != null && childNode.Attributes["MpuIP"] != null)
                {
                    familyName = childNode.Attributes["familyName"].Value.ToString();
                    mpuIP = childNode.Attributes["MpuIP"].Value.ToString();
                }
                if (!string.IsNullOrEmpty(familyName) && !string.IsNullOrEmpty(mpuIP))
                {
                    // For a repeated family name the first entry wins.
                    if (!dic.ContainsKey(familyName))
                    {
                        dic.Add(familyName, mpuIP);
                    }
                }
            }

            // An unknown family leaves the result empty, which Check then rejects.
            if (dic.ContainsKey(MPU.EcuCurrent.Family.Name))
            {
                ipAddress = dic[MPU.EcuCurrent.Family.Name];
            }
            return ipAddress;
        }

        /// <summary>
        /// Returns true only when the IP both matches the dotted pattern and passes the range test.
        /// Every other path returns false, and nextstep and ErrorMessage are left untouched.
        /// </summary>
        public bool Check(ref BaseSentences.Step nextstep, ref string ErrorMessage)
        {
            if (!isFindDop)
            {
                return false;
            }

            #region MPU 本地文件检查
            if (MpuFileList.Count == 0)
            {
                return false;
            }
            #endregion
            #region MPU IP检查

            if (string.IsNullOrEmpty(MpuIPAddress) || MpuIPAddress.Length > 15)
            {
                EventBus.CommonEvent.WriteLog(0, "MPUIPAddress is Error, is: ", SYRINEX.Commons.LogKind.Error, "");
                return false;
            }
            if (Regex.IsMatch(MpuIPAddress, @"[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}"))
            {
                string[] ipArray = MpuIPAddress.Split('.');
                if (ipArray.Length == 4 || ipArray.Length == 6)
                {
                    if (int.Parse(ipArray[0]) < 256 && int.Parse(ipArray[1]) < 256 && int.Parse(ipArray[2]) < 256 && int.Parse(ipArray[3]) < 256)
                    {
                        return true;
                    }
                    else
                    {
                        EventBus.CommonEvent.WriteLog(0, "MPUIPAddress is Error, is: ", SYRINEX.Commons.LogKind.Error, "");
                        return false;
                    }
                }
                else
                {
                    EventBus.CommonEvent.WriteLog(0, "MPUIPAddress is Error, is: " + MpuIPAddress, SYRINEX.Commons.LogKind.Error, "");
                    return false;
                }
            }
            #endregion
            return false;
        }

        /// <summary>
        /// A background thread does not block the caller and does not keep the process alive on
        /// exit.
        /// </summary>
        public void ExcuteStart()
        {
            Thread excuteThread = new Thread(Excute);
            excuteThread.IsBackground = true;
            excuteThread.Start();
        }

        /// <summary>
        /// Loads settings and files, opens the vehicle and an ECU transaction, starts the HTTP
        /// server, reads the end module number, then requests the routine. The server is started
        /// before the request so the files are already available when the unit asks for them.
        /// </summary>
        public void Excute()
        {
            try
            {
                ImportChildNodes();
                HexPlatInfo.NewFirewall("GW_DOIP", "GW_123");
                MPUPPFControl.galberaMW.GALBERAOpenVehicle(VehicleName, 0);
                MPUPPFControl.galberaMW.SAICECUBeginTransaction(VehicleName, ECUName, ECUname);
                mpuSendDOIPData = new MPUSendDOIPData();
                StartHttpServer();
                // Reads identifier F187 with service 0x22. A positive reply begins 62F187 (0x22 +
                // 0x40), so "62F187ABCD" is cut to "ABCD". Any other reply is kept whole.
                EndModuleNumber = galberaMW.GALBERAHexa(ECUName, ECUname, "22" + "F187", false).hexaString;
                if (EndModuleNumber.StartsWith("62F187") && EndModuleNumber.Length > 6)
                {
                    EndModuleNumber = EndModuleNumber.Substring(6);
                }
                // On failure only a warning is logged. The HTTP server started above is left
                // running.
                if (mpuSendDOIPData.RoutineRequest(this, ECUName, ECUname, RID))
                {
                    if (CircleSendFlag)
                    {
                        mpuSendDOIPData.StartMonitor(this, ECUName, ECUname);
                    }
                }
                else
                {
                    EventBus.CommonEvent.WriteLog(0, "update failed", SYRINEX.Commons.LogKind.Warning, ECUName);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Rebuilds MPUFileListInfo from scratch, with one entry per found file. Each entry records
        /// the whole file length as its package size and starts with Process at -1 and TaskId at 0.
        /// </summary>
        private void MPUFileInit()
        {
            MPUFileListInfo.Clear();
            MpuFileList = FindMPUFile();
            if ((MpuFileList != null) && (MpuFileList.Count > 0))
            {
                foreach (string filepath in MpuFileList)
                {
                    FileInfo fileInfo = new FileInfo(filepath);
                    MPUFileInfo mpuFile = new MPUFileInfo
                    {
                        FilePath = filepath,
                        Filename = fileInfo.Name,
                        Fileinfo = fileInfo,
                        Port = HttpPort,
                        IPaddress = MpuIPAddress,
                        TaskId = 0,
                        ServerIP = LocalHostIP.GetAddressBytes(),
                        ServerMac = PhysicalMacAddress.GetAddressBytes(),
                        Process = -1,
                        oneFilePackageSize = fileInfo.Length
                    };
                    MPUFileListInfo.Add(mpuFile);
                }
            }
        }

        /// <summary>
        /// Resets the start flag, then gives up without a server if there are no files or any entry
        /// lacks a path. Otherwise the same list object goes to both mpuSendDOIPData and the
        /// server, so entries updated by one are seen by the other.
        /// </summary>
        private void StartHttpServer()
        {
            mpuSendDOIPData.start = false;

            if (MPUFileListInfo.Count == 0)
            {
                return;
            }
            foreach (MPUFileInfo completfileinfo in MPUFileListInfo)
            {
                if (string.IsNullOrEmpty(completfileinfo.FilePath))
                {
                    return;
                }
                if (completfileinfo.URL == null)
                {
                    return;
                }
            }
            mpuSendDOIPData.requestInfoList = MPUFileListInfo;
            HttpServerClass = new HttpServerClass(MPUFileListInfo);
            HttpServerClass.Start();
        }



        /// <summary>
        /// Collects candidate files as full paths. If the list is still empty, it scans only the
        /// top level of MPU.MPUFilePath, so subfolders are ignored. A missing folder gives an empty
        /// list, and an IO error is logged while the files already collected are returned.
        /// </summary>
        public List<string> FindMPUFile()
        {
            List<string> FindMPUFileList = new List<string>();

            List<string> UdsZipFileList = new List<string>();
            foreach (string filePath in UdsZipFileList)
            {
                uint tempSwid;
                // A numeric extension such as ".53" gives 53 and is kept; a non-numeric one parses
                // to 0 and is dropped.
                uint.TryParse(Path.GetExtension(filePath).Replace(".", ""), out tempSwid);
                if ((tempSwid >= 50) && (tempSwid < 60))
                {
                    FindMPUFileList.Add(filePath);
                }
            }

            if (FindMPUFileList.Count == 0)
            {
                string targetPath = MPU.MPUFilePath;
                if (!Directory.Exists(targetPath))
                {
                    return FindMPUFileList;
                }
                try
                {
                    List<string> lstFilePath = new List<string>(Directory.GetFiles(targetPath));
                    foreach (string filePath in lstFilePath)
                    {
                        // The test is by extension prefix, e.g. "a.51" and "b.zip" pass but
                        // "c.bin" does not.
                        if (Path.GetExtension(filePath).StartsWith(".5") || Path.GetExtension(filePath).StartsWith(".zip") || Path.GetExtension(filePath).StartsWith(".rar"))
                        {
                            FindMPUFileList.Add(filePath);
                        }
                    }
                }
                catch (Exception ex)
                {
                    EventBus.CommonEvent.WriteLog(0, "MPULocalFile get failed " + ex.Message, SYRINEX.Commons.LogKind.Error, "");
                }
            }
            return FindMPUFileList;
        }

        /// <summary>
        /// 上报升级进度
        /// </summary>
        /// <param name="currentPercent"></param>
        internal void ReportProgress(uint currentPercent)
        {
            int currentProcess = Convert.ToInt32(currentPercent);
            // Stored in the shared static field, so any code reading perscent sees the latest
            // value.
            perscent = currentPercent;
        }

        /// <summary>
        /// The address this machine serves the files from: the adapter holding the address that the
        /// setting MPUHostIP names (App.config), and its MAC address.
        /// </summary>
        private static void GetIPinfo()
        {
            IPAddress wanted = IPAddress.Parse(System.Configuration.ConfigurationManager.AppSettings["MPUHostIP"] ?? "127.0.0.1");
            foreach (NetworkInterface adapter in NetworkInterface.GetAllNetworkInterfaces())
            {
                foreach (UnicastIPAddressInformation address in adapter.GetIPProperties().UnicastAddresses)
                {
                    if (address.Address.Equals(wanted))
                    {
                        LocalHostIP = address.Address;
                        SetMacAddress(adapter.Description);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Looks the adapter up again by description; if two adapters share a description, the
        /// first one listed is used.
        /// </summary>
        private static void SetMacAddress(string description)
        {
            foreach (NetworkInterface adapter in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (adapter.Description == description)
                {
                    PhysicalMacAddress = adapter.GetPhysicalAddress();
                    return;
                }
            }
        }
    }
}
