using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using BaseConfig;
using GALBERA.VDS.Bussiness.Active;
using GALBERA.VDS.Web;
using WebConnection;

namespace WELDEMEX
{
    /// <summary>
    /// The diagnostic jobs of an ECU: finds the job's functions (the vehicle database, or the web
    /// service in VDS3 mode), builds the request frames from their request layouts and checks the
    /// replies against their answer layouts. Frames are hex text, two digits a byte; spaces are
    /// ignored. Also the session and the online files of the web service.
    /// </summary>
    public class Jobs
    {
        public enum ResponseStatus
        {
            Positive,
            Negative,
            NoResponse,
            UNKONOW
        }

        private static Jobs instance;
        private static readonly object syncRoot = new object();
        private readonly Dictionary<string, ECUJob> ecuJobs = new Dictionary<string, ECUJob>();

        public static Jobs getInstance()
        {
            lock (syncRoot)
            {
                if (instance == null)
                {
                    instance = new Jobs();
                }
                return instance;
            }
        }

        /// <summary>
        /// The session of the logged-in user.
        /// </summary>
        public static string SessionID
        {
            get { return AutoActiveAccountV1.SeesionID; }
        }

        #region 作业查找
        private List<JobID> getJobs(string VehicleName, string ECUName, params string[] JobNames)
        {
            List<JobID> map;
            if (ApplicationConfig.VDSMode == "VDS3")
            {
                map = ECUJobWeb.ECUJobMap(VehicleName, ECUName);
            }
            else
            {
                map = getECUJob(VehicleName, ECUName).m_ECUJobMap.m_JobIDs;
            }
            List<JobID> found = map == null ? new List<JobID>() : map.FindAll(item => JobNames.Contains(item.Name));
            return found.Count > 0 ? found : null;
        }

        private ECUJob getECUJob(string VehicleName, string ECUName)
        {
            string key = VehicleName + "|" + ECUName;
            lock (ecuJobs)
            {
                ECUJob job;
                if (!ecuJobs.TryGetValue(key, out job) || job.m_ECUJobMap == null || job.m_ECUJobMap.m_ECUName == null)
                {
                    job = new ECUJob();
                    job.m_ECUName = ECUName;
                    job.createECUJobMapbyECUName(VehicleName, ECUName);
                    ecuJobs[key] = job;
                }
                return job;
            }
        }

        private List<ECUFunction> getFunctions(string VehicleName, string ECUName, string JobName)
        {
            if (ApplicationConfig.VDSMode == "VDS3")
            {
                return ECUJobWeb.getECUJobFunctions(VehicleName, ECUName, JobName);
            }
            ECUJob job = getECUJob(VehicleName, ECUName);
            lock (job)
            {
                return job.createFunctionsbyJobName(VehicleName, JobName);
            }
        }

        public List<JobID> getGALBERAClearDTCJobs(string VehicleName, string ECUName) { return getJobs(VehicleName, ECUName, "CLEAR_DTC"); }

        public List<JobID> getGALBERAReadDTCJobs(string VehicleName, string ECUName) { return getJobs(VehicleName, ECUName, "READ_DTC"); }

        public List<JobID> getGALBERAReadSnapshotJobs(string VehicleName, string ECUName) { return getJobs(VehicleName, ECUName, "DTC_SNAPSHOT_DATA"); }

        public List<JobID> getSAICECUBeginTransactionJobs(string VehicleName, string ECUName) { return getJobs(VehicleName, ECUName, "INIT_DIAG", "SPEC_INITDIAG_MESS"); }

        public List<JobID> getSAICECUEndTransactionJobs(string VehicleName, string ECUName) { return getJobs(VehicleName, ECUName, "END_DIAG"); }

        public List<JobID> getGALBERACommandJobs(string VehicleName, string ECUName) { return getJobs(VehicleName, ECUName, "IO_CONTROL_GENERIC"); }

        public List<JobID> getGALBERACommandStopJobs(string VehicleName, string ECUName) { return getJobs(VehicleName, ECUName, "IO_CONTROL_GENERIC"); }

        public List<JobID> getGALBERAReadParameterJobs(string VehicleName, string ECUName) { return getJobs(VehicleName, ECUName, "READ_PARAM_GENERIC"); }
        #endregion

        #region 请求
        public List<RawDatawithService> getCLEAR_DTCJobsRequest(string VehicleName, string ECUName) { return buildRequests(VehicleName, ECUName, "CLEAR_DTC", null); }

        public List<RawDatawithService> getREAD_DTCJobsRequest(string VehicleName, string ECUName) { return buildRequests(VehicleName, ECUName, "READ_DTC", null); }

        public List<RawDatawithService> getINIT_DIAGJobsRequest(string VehicleName, string ECUName) { return buildRequests(VehicleName, ECUName, "INIT_DIAG", null); }

        public List<RawDatawithService> getSPEC_INITDIAG_MESSJobsRequest(string VehicleName, string ECUName) { return buildRequests(VehicleName, ECUName, "SPEC_INITDIAG_MESS", null); }

        public List<RawDatawithService> getEND_DIAGJobsRequest(string VehicleName, string ECUName) { return buildRequests(VehicleName, ECUName, "END_DIAG", null); }

        /// <summary>
        /// The DTC's raw code goes into the request's open parameter.
        /// </summary>
        public List<RawDatawithService> getDTC_SNAPSHOT_DATAJobsRequest(string VehicleName, string ECUName, ref Job_DTC DTC)
        {
            string code = DTC.DTC_CodeRawData;
            return buildRequests(VehicleName, ECUName, "DTC_SNAPSHOT_DATA", p => code);
        }

        /// <summary>
        /// The open parameter takes the value named IOCParameter whose role actuates (the stop
        /// request: whose role stops).
        /// </summary>
        public List<RawDatawithService> getIO_CONTROL_GENERIC_GALBERACommandJobsRequest(string VehicleName, string ECUName, string IOCParameter)
        {
            return buildRequests(VehicleName, ECUName, "IO_CONTROL_GENERIC", p => namedValue(p, IOCParameter, DataValue.ServiceRole.STOP));
        }

        public List<RawDatawithService> getIO_CONTROL_GENERIC_GALBERACommandStopJobsRequest(string VehicleName, string ECUName, string IOCParameter)
        {
            return buildRequests(VehicleName, ECUName, "IO_CONTROL_GENERIC", p => namedValue(p, IOCParameter, DataValue.ServiceRole.ACTUATE));
        }

        /// <summary>
        /// One request for each function whose answer carries one of the parameters asked for.
        /// </summary>
        public List<RawDatawithService> getREAD_PARAM_GENERICJobsRequest(string VehicleName, string ECUName, List<string> RealParameters)
        {
            return buildRequests(VehicleName, ECUName, "READ_PARAM_GENERIC", null, f => f.m_ResponseOKRawData != null && f.m_ResponseOKRawData.Exists(p => RealParameters.Contains(p.Name)));
        }

        private List<RawDatawithService> buildRequests(string VehicleName, string ECUName, string JobName, Func<RawData_Parameter, string> openValue, Predicate<ECUFunction> use = null)
        {
            List<ECUFunction> functions = getFunctions(VehicleName, ECUName, JobName);
            if (functions == null)
            {
                return null;
            }
            List<RawDatawithService> requests = new List<RawDatawithService>();
            foreach (ECUFunction function in functions)
            {
                if (function.m_RequestRawData == null || (use != null && !use(function)))
                {
                    continue;
                }
                byte[] frame = new byte[frameLength(function.m_RequestRawData)];
                foreach (RawData_Parameter p in function.m_RequestRawData)
                {
                    string value = fixedValue(p) ?? (openValue != null ? openValue(p) : null);
                    if (value == null && p.DataValues != null && p.DataValues.Count > 0)
                    {
                        value = p.DataValues[0].Value;
                    }
                    if (value != null)
                    {
                        writeValue(frame, p, parseValue(value, p.BytesInfo.ByteSize));
                    }
                }
                RawDatawithService request = new RawDatawithService();
                request.Request = toHex(frame);
                request.RequestFunctionType = function.m_FunctionType;
                request.Service.ServiceName = function.ServiceName;
                request.Service.ServiceUnitName = function.ServiceUnitName;
                requests.Add(request);
            }
            return requests;
        }

        private static string namedValue(RawData_Parameter p, string name, DataValue.ServiceRole otherRole)
        {
            DataValue value = p.DataValues == null ? null : p.DataValues.Find(v => v.Name == name && v.IOCServiceRole != otherRole);
            return value == null ? null : value.Value;
        }
        #endregion

        #region 响应
        public List<ResponseStatus> checkCLEAR_DTCJobsResponse(string VehicleName, string ECUName, string Response) { return checkAll(VehicleName, ECUName, "CLEAR_DTC", Response); }

        public List<ResponseStatus> checkINIT_DIAGJobsResponse(string VehicleName, string ECUName, string Response) { return checkAll(VehicleName, ECUName, "INIT_DIAG", Response); }

        public List<ResponseStatus> checkEND_DIAGJobsResponse(string VehicleName, string ECUName, string Response) { return checkAll(VehicleName, ECUName, "END_DIAG", Response); }

        public List<ResponseStatus> checkIO_CONTROL_GENERIC_GALBERACommandJobsResponse(string VehicleName, string ECUName, string Response, string IOCParameter) { return checkAll(VehicleName, ECUName, "IO_CONTROL_GENERIC", Response); }

        public List<ResponseStatus> checkIO_CONTROL_GENERIC_GALBERACommandStopJobsResponse(string VehicleName, string ECUName, string Response, string IOCParameter) { return checkAll(VehicleName, ECUName, "IO_CONTROL_GENERIC", Response); }

        public List<ResponseStatus> checkSPEC_INITDIAG_MESSJobsResponse(string VehicleName, string ECUName, string ServiceName, string ServiceUnitName, string Response)
        {
            ECUFunction function = findFunction(VehicleName, ECUName, "SPEC_INITDIAG_MESS", ServiceName, ServiceUnitName);
            return function == null ? null : new List<ResponseStatus> { check(function, fromHex(Response)) };
        }

        /// <summary>
        /// Reads the DTC records that follow the answer's head: the first parameter of a record
        /// is the DTC (two code bytes and the failure type byte), the second its status.
        /// </summary>
        public List<ResponseStatus> checkREAD_DTCJobsResponse(string VehicleName, string ECUName, string ServiceName, string ServiceUnitName, string Response, out List<Job_DTC> DTCs)
        {
            DTCs = null;
            ECUFunction function = findFunction(VehicleName, ECUName, "READ_DTC", ServiceName, ServiceUnitName);
            if (function == null)
            {
                return null;
            }
            byte[] frame = fromHex(Response);
            ResponseStatus status = check(function, frame);
            RawData record = function.m_ResponseOKRawData == null ? null : function.m_ResponseOKRawData.subRawData;
            if (status == ResponseStatus.Positive && record != null && record.Count > 0)
            {
                DTCs = new List<Job_DTC>();
                int head = frameLength(function.m_ResponseOKRawData);
                int size = frameLength(record);
                for (int start = head; size > 0 && start + size <= frame.Length; start += size)
                {
                    byte[] item = new byte[size];
                    Array.Copy(frame, start, item, 0, size);
                    byte[] code = readBytes(item, record[0]);
                    Job_DTC dtc = new Job_DTC();
                    dtc.DTC_CodeRawData = toHex(code);
                    dtc.DTC_Code = dtcText(code);
                    dtc.DTC_FTB = code.Length > 2 ? code[2].ToString("X2") : "";
                    dtc.DTC_Name = dtc.DTC_Code;
                    if (record.Count > 1)
                    {
                        dtc.DTC_StatusRawData = toHex(readBytes(item, record[1]));
                        dtc.DTC_Status = dtc.DTC_StatusRawData;
                    }
                    dtc.LocalTime = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss fff");
                    DTCs.Add(dtc);
                }
            }
            return new List<ResponseStatus> { status };
        }

        /// <summary>
        /// The state of the DTC records' code parameter whose name is the DTC, or whose value is
        /// its raw code.
        /// </summary>
        public DataValue getDTCGroupFromDTC(string VehicleName, string ECUName, string DTC, string DTCValue)
        {
            List<ECUFunction> functions = getFunctions(VehicleName, ECUName, "READ_DTC");
            if (functions == null)
            {
                return null;
            }
            foreach (ECUFunction function in functions)
            {
                RawData record = function.m_ResponseOKRawData == null ? null : function.m_ResponseOKRawData.subRawData;
                if (record == null || record.Count == 0 || record[0].DataValues == null)
                {
                    continue;
                }
                DataValue value = record[0].DataValues.Find(v => v.Name == DTC || (DTCValue != null && v.Value == DTCValue));
                if (value != null)
                {
                    return value;
                }
            }
            return null;
        }

        public List<ResponseStatus> checkDTC_SNAPSHOT_DATAJobsResponse(string VehicleName, string ECUName, string ServiceName, string ServiceUnitName, string Response, Job_DTC DTC, out Snapshot Snapshot)
        {
            Snapshot = null;
            ECUFunction function = findFunction(VehicleName, ECUName, "DTC_SNAPSHOT_DATA", ServiceName, ServiceUnitName);
            if (function == null)
            {
                return null;
            }
            byte[] frame = fromHex(Response);
            ResponseStatus status = check(function, frame);
            if (status == ResponseStatus.Positive)
            {
                Snapshot = new Snapshot();
                Snapshot.DTCCode = DTC.DTC_Code;
                Snapshot.GroupName = DTC.DTC_Group;
                Snapshot.RealTimeParameters = readParameters(function.m_ResponseOKRawData, frame, null);
            }
            return new List<ResponseStatus> { status };
        }

        public List<ResponseStatus> checkREAD_PARAM_GENERICJobsResponse(string VehicleName, string ECUName, string ServiceName, string ServiceUnitName, string Response, List<string> RealParameters, out List<RealTimeParameter> RealTimeParameterValues)
        {
            RealTimeParameterValues = null;
            ECUFunction function = findFunction(VehicleName, ECUName, "READ_PARAM_GENERIC", ServiceName, ServiceUnitName);
            if (function == null)
            {
                return null;
            }
            byte[] frame = fromHex(Response);
            ResponseStatus status = check(function, frame);
            if (status == ResponseStatus.Positive)
            {
                RealTimeParameterValues = readParameters(function.m_ResponseOKRawData, frame, RealParameters);
            }
            return new List<ResponseStatus> { status };
        }

        private ECUFunction findFunction(string VehicleName, string ECUName, string JobName, string ServiceName, string ServiceUnitName)
        {
            List<ECUFunction> functions = getFunctions(VehicleName, ECUName, JobName);
            return functions == null ? null : functions.Find(f => f.ServiceName == ServiceName && f.ServiceUnitName == ServiceUnitName);
        }

        private List<ResponseStatus> checkAll(string VehicleName, string ECUName, string JobName, string Response)
        {
            List<ECUFunction> functions = getFunctions(VehicleName, ECUName, JobName);
            if (functions == null)
            {
                return null;
            }
            byte[] frame = fromHex(Response);
            return functions.ConvertAll(f => check(f, frame));
        }

        /// <summary>
        /// Positive when the fixed values of the OK answer all stand in the frame, Negative when
        /// those of the KO answer do.
        /// </summary>
        private static ResponseStatus check(ECUFunction function, byte[] frame)
        {
            if (frame.Length == 0)
            {
                return ResponseStatus.NoResponse;
            }
            if (matches(function.m_ResponseOKRawData, frame))
            {
                return ResponseStatus.Positive;
            }
            if (matches(function.m_ResponseKORawData, frame))
            {
                return ResponseStatus.Negative;
            }
            return ResponseStatus.UNKONOW;
        }

        private static bool matches(RawData layout, byte[] frame)
        {
            if (layout == null || frame.Length < frameLength(layout))
            {
                return false;
            }
            foreach (RawData_Parameter p in layout)
            {
                if (fixedValue(p) != null)
                {
                    byte[] expected = new byte[frame.Length];
                    writeValue(expected, p, parseValue(fixedValue(p), p.BytesInfo.ByteSize));
                    if (!readBytes(frame, p).SequenceEqual(readBytes(expected, p)))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Values of the answer's open parameters: numeric ones through factor and offset, state
        /// ones by their state name, others as hex.
        /// </summary>
        private static List<RealTimeParameter> readParameters(RawData layout, byte[] frame, List<string> names)
        {
            List<RealTimeParameter> values = new List<RealTimeParameter>();
            foreach (RawData_Parameter p in layout)
            {
                if (fixedValue(p) != null || (names != null && !names.Contains(p.Name)) || p.BytesInfo.BytePosition + p.BytesInfo.ByteSize > frame.Length)
                {
                    continue;
                }
                byte[] raw = readBytes(frame, p);
                ulong number = 0;
                foreach (byte b in p.Direction == RawData_Parameter.BitDirect.BigEndian ? raw : Enumerable.Reverse(raw).ToArray())
                {
                    number = (number << 8) | b;
                }
                RealTimeParameter value = new RealTimeParameter();
                value.Name = p.Name;
                value.RealTimeParameter_RawValue = toHex(raw);
                value.ParameterSaveValue = number.ToString();
                value.DataTypeName = p.DataType.DataTypeName;
                value.ParaDataEncode = p.DataType.ParaDataEncode;
                value.ParaDataType = p.DataType.ParaDataType;
                value.LocalTime = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss fff");
                DataValue state = p.DataValues == null ? null : p.DataValues.Find(v => parseValue(v.Value, raw.Length) == number);
                if (p.DataConvert != null)
                {
                    value.Factor = p.DataConvert.Factor;
                    value.Offset = p.DataConvert.Offset;
                    value.Unit = p.DataConvert.Unit;
                    value.RealTimeParameter_Value = (number * p.DataConvert.Factor + p.DataConvert.Offset).ToString();
                }
                else if (state != null)
                {
                    value.RealTimeParameter_Value = state.Name;
                }
                else
                {
                    value.RealTimeParameter_Value = value.RealTimeParameter_RawValue;
                }
                value.DispValue = value.RealTimeParameter_Value;
                values.Add(value);
            }
            return values;
        }
        #endregion

        #region 报文
        /// <summary>
        /// A parameter's fixed value: its default, or the one state named after it that the
        /// database gives a parameter with a fixed ISPVALUE.
        /// </summary>
        private static string fixedValue(RawData_Parameter p)
        {
            if (p.defaultValue != null)
            {
                return p.defaultValue;
            }
            return p.DataValues != null && p.DataValues.Count == 1 && p.DataValues[0].Name == p.Name ? p.DataValues[0].Value : null;
        }

        private static int frameLength(RawData layout)
        {
            return layout.Count == 0 ? 0 : layout.Max(p => p.BytesInfo.BytePosition + p.BytesInfo.ByteSize);
        }

        /// <summary>
        /// "0x.." is hex, other text decimal; a hex text longer than the parameter (a DTC code) is
        /// taken as its bytes.
        /// </summary>
        private static ulong parseValue(string value, int size)
        {
            value = value.Trim();
            if (value.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
            {
                return Convert.ToUInt64(value.Substring(2), 16);
            }
            ulong number;
            if (ulong.TryParse(value, out number))
            {
                return number;
            }
            return Convert.ToUInt64(value.Replace(" ", ""), 16);
        }

        private static void writeValue(byte[] frame, RawData_Parameter p, ulong value)
        {
            int size = p.BytesInfo.ByteSize;
            for (int i = 0; i < size; i++)
            {
                int index = p.Direction == RawData_Parameter.BitDirect.BigEndian ? size - 1 - i : i;
                byte b = (byte)(value >> (8 * i));
                byte mask = p.BytesInfo.Mask != null && index < p.BytesInfo.Mask.Length ? p.BytesInfo.Mask[index] : (byte)0xFF;
                int position = p.BytesInfo.BytePosition + index;
                frame[position] = (byte)((frame[position] & ~mask) | (b & mask));
            }
        }

        private static byte[] readBytes(byte[] frame, RawData_Parameter p)
        {
            byte[] raw = new byte[p.BytesInfo.ByteSize];
            for (int i = 0; i < raw.Length; i++)
            {
                byte mask = p.BytesInfo.Mask != null && i < p.BytesInfo.Mask.Length ? p.BytesInfo.Mask[i] : (byte)0xFF;
                raw[i] = (byte)(frame[p.BytesInfo.BytePosition + i] & mask);
            }
            return raw;
        }

        private static string dtcText(byte[] code)
        {
            if (code.Length < 2)
            {
                return toHex(code);
            }
            return "PCBU"[code[0] >> 6] + ((code[0] >> 4) & 0x3).ToString() + (code[0] & 0xF).ToString("X") + code[1].ToString("X2");
        }

        private static string toHex(byte[] bytes)
        {
            return BitConverter.ToString(bytes).Replace("-", "");
        }

        private static byte[] fromHex(string text)
        {
            text = (text ?? "").Replace(" ", "");
            byte[] bytes = new byte[text.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
            {
                bytes[i] = Convert.ToByte(text.Substring(i * 2, 2), 16);
            }
            return bytes;
        }
        #endregion

        #region 在线服务
        public static List<object> getSAICA5A6(string VehicleName, string Vin, string Session, string Language)
        {
            return new List<object> { ECUJobWeb.getSAICA5A6(VehicleName, Vin, Session, Language) };
        }

        public static List<object> getGALBERAFeatureInfo(string VIN, string Language)
        {
            return ECUJobWeb.getGALBERAFeatureInfo(VIN, Language);
        }

        /// <summary>
        /// Local paths of the ECU's A5/A6 files: from the offline file when offline, else the
        /// files the service names, fetched into the online file folder. The callers name no
        /// channel or VCI, so the CAN channel and the default VCI are asked for.
        /// </summary>
        public static List<string> getPath(string Hardware, string Familyname, string ECUName, string VIN)
        {
            List<string> paths = new List<string>();
            if (Download.GetOfflineStatus() == "1")
            {
                foreach (System.Data.DataRow row in new Download().GetA5A6Info(ECUName, Hardware).Tables[0].Rows)
                {
                    paths.Add(row["URL"].ToString());
                }
                return paths;
            }
            List<WebConnection.Entity.EcuJobWeb_FileUrl_Entity> files = ECUJobWeb.getGALBERAFileURL(VIN, Familyname, ECUName, Hardware, "CAN", "VCI");
            if (files != null)
            {
                foreach (var file in files)
                {
                    string path = getOnlineFile(file.url, file.crc32, "VDS3.Common.OssDownload");
                    if (!string.IsNullOrEmpty(path))
                    {
                        paths.Add(path);
                    }
                }
            }
            return paths;
        }

        /// <summary>
        /// The file at url, kept in Data\OnlineFile under its own name and fetched again when its
        /// CRC32 (hex or decimal) differs. Fetches what WebClient reaches; the OSS and SFTP
        /// downloaders that Downloader names are not in the tree, so an sftp url gives null.
        /// </summary>
        public static string getOnlineFile(string url, string crc32, string Downloader)
        {
            if (string.IsNullOrEmpty(url) || url.StartsWith("sftp", StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }
            string dir = Path.Combine(ApplicationConfig.FristOutFileDir, "Data", "OnlineFile");
            Directory.CreateDirectory(dir);
            string path = Path.Combine(dir, Path.GetFileName(new Uri(url).LocalPath));
            if (!File.Exists(path) || !crcMatches(path, crc32))
            {
                using (WebClient client = new WebClient())
                {
                    client.DownloadFile(url, path);
                }
            }
            return path;
        }

        private static bool crcMatches(string path, string crc32)
        {
            ICSharpCode.SharpZipLib.Checksum.Crc32 crc = new ICSharpCode.SharpZipLib.Checksum.Crc32();
            crc.Update(File.ReadAllBytes(path));
            return string.IsNullOrEmpty(crc32) || crc.Value.ToString("X8").Equals(crc32.TrimStart('0', 'x').PadLeft(8, '0'), StringComparison.OrdinalIgnoreCase)
                || crc.Value.ToString() == crc32;
        }
        #endregion
    }
}
