/*
 * Records a diagnostic session log as an object graph that DataContract serialization writes out,
 * holding base info, vehicle identification and a list of functions with their flows and signal
 * snapshots. Callers drive it in order: AddFunction opens a function and snapshots its ECU's
 * signals, AddFlow, StartFlow and EndFlow time a step inside it, and EndFunction stores the
 * result, takes the after-snapshot and closes the function. Two private cursor fields hold the
 * open function and flow, so only one of each is current at a time. Assigning VehicleInfo hands
 * the same vehicle to LogBaseInfo and LogVehicleIdentify, whose getters then read live vehicle
 * values.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.Serialization;
using System.Xml;
using SYRINEX.Commons;

namespace EventBus
{
    /// <summary>
    /// 转换成JOSN文件的类需要挂[DataContract]，方法成员需要挂[DataMember(Order = 1)]，第二个默认为1
    /// </summary>
    [DataContract]
    public class SyrinexLogJson
    {
        /// <summary>
        /// Has no DataMember attribute, so the vehicle itself is never written to the log; only the
        /// values that the child getters read from it are.
        /// </summary>
        CommonEvent.Vehicle vehicleInfo = null;
        public CommonEvent.Vehicle VehicleInfo
        {
            get { return vehicleInfo; }
            // Pushes the same vehicle reference into both children, so their VIN, odometer,
            // platform, model and VDI version getters read from it from now on.
            set 
            {
                vehicleInfo = value;
                BaseInfo.VehicleInfo = value;
                VehicleIdentify.VehicleInfo = value;
                // Copies the static connection text as it stands at this moment; a later
                // SetVDIConnect call reaches the log only if VehicleInfo is assigned again.
                BaseInfo.VDIConnect = _VehicleVDIConnect;                
            }
        }

        /// <summary>
        /// 日志文件名
        /// </summary>
        public string fileName = "";
        /// <summary>
        /// Serialized after Functions (order 30); fileName and LogFullFlieName carry no DataMember
        /// and stay out of the output.
        /// </summary>
        [DataMember(Order = 40)] public string UploadUrl = "";
        /// <summary>
        /// 日志文件名,包含路径
        /// </summary>
        private string _LogFullFlieName = "";
        /// <summary>
        /// 日志文件名称,包含路径
        /// </summary>
        public string LogFullFlieName
        {
            get { return _LogFullFlieName; }
            set { _LogFullFlieName = value; }
        }
        /// <summary>
        /// 基本信息
        /// </summary>
        private LogBaseInfo _BaseInfo = new LogBaseInfo();
        /// <summary>
        /// 车辆识别信息
        /// </summary>
        private LogVehicleIdentify _VehicleIdentify = new LogVehicleIdentify();
        /// <summary>
        /// 功能列表
        /// </summary>
        private List<LogFunction> _Functions = new List<LogFunction>();
        /// <summary>
        /// 基本信息
        /// </summary>
        [DataMember(Order = 10)]
        public LogBaseInfo BaseInfo
        {
            get{ return _BaseInfo; }
            set { _BaseInfo = value; }
        }
        /// <summary>
        /// 车辆识别信息
        /// </summary>
        [DataMember(Order = 20)]
        public LogVehicleIdentify VehicleIdentify
        {
            get { return _VehicleIdentify; }
            set { _VehicleIdentify = value; }
        }
        /// <summary>
        /// 功能列表
        /// </summary>
        [DataMember(Order = 30)]
        public List<LogFunction> Functions
        {
            get{ return _Functions; }
            set { _Functions = value; }
        }

        /// <summary>
        /// Static, so it is shared by every log instance, including one created afresh by
        /// GlobalData.InitData, and outlives any single session log.
        /// </summary>
        public static string _VehicleVDIConnect = "NoConnect";
        public static void SetVDIConnect(int Vci_Statu)
        {
            // Resets first, so any status value other than the WiFi and USB members also ends as
            // "NoConnect"; for example, a status of 99 gives "NoConnect".
            _VehicleVDIConnect = "NoConnect";
            if (Vci_Statu == (int)MyEnumConnectStatu.NoConnect)
            {
                _VehicleVDIConnect = "NoConnect";
            }
            else if (Vci_Statu == (int)MyEnumConnectStatu.WiFi_Connect)
            {
                _VehicleVDIConnect = "WiFi_Connect";
            }
            else if (Vci_Statu == (int)MyEnumConnectStatu.USB_Connect)
            {
                _VehicleVDIConnect = "USB_Connect";
            }
        }

        /// <summary>
        /// Cursors for the function and flow that are currently open; AddFlow, StartFlow, EndFlow,
        /// AddLogisticsRelated and EndFunction act only on these, never on earlier entries in
        /// Functions.
        /// </summary>
        LogFunction runLogFunction = null;
        LogFlow runLogFlow = null;
        /// <summary>
        /// 添加一个功能
        /// </summary>
        /// <param name="ecu"></param>
        /// <param name="ecuName"></param>
        /// <param name="function"></param>
        /// <param name="functionName"></param>
        public void AddFunction(String ecu,String ecuName, String function, String functionName, String hw, String channel, String channelName, String vciNum)
        {
            // Functions has a public setter and could have been set to null; in that case no
            // function is opened and the cursor keeps its old value.
            if (Functions != null)
            {
                runLogFunction = new LogFunction();
                runLogFunction.Ecu = ecu;
                runLogFunction.EcuName = ecuName;
                runLogFunction.HW = hw;
                runLogFunction.Function = function;
                runLogFunction.FunctionName = functionName;
                runLogFunction.Channel = channel;
                runLogFunction.ChannelName = channelName;
                runLogFunction.VCINumber = vciNum;
                Functions.Add(runLogFunction);
                // Takes the before-snapshot at once, so it reflects the ECU's signals at the
                // moment the function is opened.
                GetSignalBefore();
            }
        }

        /// <summary>
        /// 添加一个功能的流程
        /// </summary>
        /// <param name="flow"></param>
        /// <param name="flowName"></param>
        public void AddFlow(String flow, String flowName)
        {
            // A flow is attached only to an open function; between EndFunction and the next
            // AddFunction the call does nothing.
            if (runLogFunction != null)
            {
                runLogFlow = new LogFlow();
                runLogFlow.Flow = flow;
                runLogFlow.FlowName = flowName;
                // The start is stamped here already; StartFlow stamps it again when the step
                // really begins, and EndFlow measures from whichever stamp came last.
                runLogFlow.dateTimeStart = DateTime.Now;
                runLogFlow.StartTime = runLogFlow.dateTimeStart.ToString("yyyy-MM-dd HH:mm:ss");
                runLogFunction.Flows.Add(runLogFlow);
            }
        }
        /// <summary>
        /// 开始一个流程
        /// </summary>
        public void StartFlow()
        {
            // Acts on the last flow added; EndFunction does not clear this cursor, so the last
            // flow stays reachable here after its function is closed.
            if(runLogFlow!=null)
            {
                runLogFlow.dateTimeStart = DateTime.Now;
                runLogFlow.StartTime = runLogFlow.dateTimeStart.ToString("yyyy-MM-dd HH:mm:ss");
            }
        }

        /// <summary>
        /// 添加一个功能操作收集前数据
        /// </summary>
        public void GetSignalBefore()
        {
            if(runLogFunction != null)
            {
                // Both lists are replaced, so an after-snapshot left over from an earlier call on
                // this function is discarded together with the old before-snapshot.
                runLogFunction.LogisticsBefore = new List<syrinexLogSignal>();
                runLogFunction.LogisticsAfter = new List<syrinexLogSignal>();
                // The open function's Ecu selects the signals; when the lookup gives null the
                // before-list stays empty rather than null.
                List<CommonEvent.Signal> tempSignals = CommonEvent.GetEcuLogistics(runLogFunction.Ecu);
                if(tempSignals != null)
                {
                    foreach (CommonEvent.Signal signal in tempSignals)
                    {
                        syrinexLogSignal logSignal = new syrinexLogSignal();
                        logSignal.Name = signal.Name;
                        logSignal.RefName = signal.RefName;
                        logSignal.ShowName = CommonEvent.GetString(signal.RefName);
                        logSignal.Value = signal.Value;
                        logSignal.DBValue = signal.DBValue;
                        // The status and logistic type are stored as their ToString text, so the
                        // log holds names rather than the original typed values.
                        logSignal.SignalStatu = signal.SignalStatu.ToString();
                        logSignal.Description = signal.Description;
                        logSignal.TacOutRemark = signal.TacOutRemark;
                        logSignal.IsEqual = signal.IsEqual;
                        logSignal.IsShow = signal.IsShow;
                        logSignal.LogisticType = signal.LogisticType.ToString();
                        runLogFunction.LogisticsBefore.Add(logSignal);
                    }
                }
            }
        }
        /// <summary>
        /// 添加配置文件ReleateEcu相关的数据
        /// </summary>
        /// <param name="signal"></param>
        public void AddLogisticsRelated(CommonEvent.Signal signal)
        {
            // Unlike its neighbours this has no check for an open function, so it must be called
            // between AddFunction and EndFunction; the entry is added to LogisticsRelated, which
            // GetSignalBefore does not reset.
            syrinexLogSignal logSignal = new syrinexLogSignal();
            logSignal.Name = signal.Name;
            logSignal.RefName = signal.RefName;
            logSignal.ShowName = CommonEvent.GetString(signal.RefName);
            logSignal.Value = signal.Value;
            logSignal.DBValue = signal.DBValue;
            logSignal.SignalStatu = signal.SignalStatu.ToString();
            logSignal.Description = signal.Description;
            logSignal.TacOutRemark = signal.TacOutRemark;
            logSignal.IsEqual = signal.IsEqual;
            logSignal.IsShow = signal.IsShow;
            logSignal.LogisticType = signal.LogisticType.ToString();
            runLogFunction.LogisticsRelated.Add(logSignal);
        }
        /// <summary>
        /// 添加一个功能操作后 采集数据
        /// </summary>
        public void GetSignalAfter()
        {
            if (runLogFunction != null)
            {
                // Rebuilt on every call, so only the most recent after-snapshot is kept; the
                // before-list is left as it was.
                runLogFunction.LogisticsAfter = new List<syrinexLogSignal>();
                List<CommonEvent.Signal> tempSignals = CommonEvent.GetEcuLogistics(runLogFunction.Ecu);
                if(tempSignals != null )
                {
                    foreach (CommonEvent.Signal signal in tempSignals)
                    {
                        syrinexLogSignal logSignal = new syrinexLogSignal();
                        logSignal.Name = signal.Name;
                        logSignal.RefName = signal.RefName;
                        logSignal.ShowName = CommonEvent.GetString(signal.RefName);
                        logSignal.Value = signal.Value;
                        logSignal.DBValue = signal.DBValue;
                        logSignal.SignalStatu = signal.SignalStatu.ToString();
                        logSignal.Description = signal.Description;
                        logSignal.TacOutRemark = signal.TacOutRemark;
                        logSignal.IsEqual = signal.IsEqual;
                        logSignal.IsShow = signal.IsShow;
                        logSignal.LogisticType = signal.LogisticType.ToString();
                        runLogFunction.LogisticsAfter.Add(logSignal);
                    }
                }
            }
        }

        /// <summary>
        /// 结束功能的流程
        /// </summary>
        public void EndFlow(int flowResultFlag,String flowResult)
        {
            if (runLogFlow != null)
            {
                // Called after AddFlow and, where used, StartFlow; with no flow yet added the call
                // does nothing.
                runLogFlow.FlowResultFlag = flowResultFlag;
                runLogFlow.FlowResult = flowResult;
                runLogFlow.dateTimeEnd = DateTime.Now;
                runLogFlow.EndTime = runLogFlow.dateTimeEnd.ToString("yyyy-MM-dd HH:mm:ss");
                TimeSpan tmSpan = runLogFlow.dateTimeEnd - runLogFlow.dateTimeStart;
                // Convert.ToInt32 rounds to the nearest whole second, halves to even: 3.6 s gives
                // 4 and 2.5 s gives 2. A span beyond the Int32 range leaves Timespan unchanged
                // instead of throwing OverflowException.
                if (tmSpan.TotalSeconds >= Int32.MinValue && tmSpan.TotalSeconds <= Int32.MaxValue)
                {
                    runLogFlow.Timespan = Convert.ToInt32(tmSpan.TotalSeconds);
                }
            }
        }

        /// <summary>
        /// 结束功能
        /// </summary>
        public void EndFunction(int functionResultFlag, String functionResult)
        {
            if (runLogFunction != null)
            {
                runLogFunction.FunctionResultFlag = functionResultFlag;
                runLogFunction.FunctionResult = functionResult;
                // The after-snapshot is taken before the cursor is cleared, since GetSignalAfter
                // reads the ECU from the open function.
                GetSignalAfter();
                // Clearing the cursor closes the function: AddFlow and the signal methods do
                // nothing on it until AddFunction opens the next one.
                runLogFunction = null;
            }
        }

        /// <summary>
        /// 清空RelatedSignals信号集里的所有值
        /// </summary>
        public void RelatedSignalClear()
        {
            if (runLogFunction != null)
            {
                // Empties only the open function's related signals; with no function open nothing
                // is cleared.
                runLogFunction.LogisticsRelated.Clear();
            }
        }
 
    }

    /// <summary>
    /// 基本数据类
    /// </summary>
    [DataContract]
    public class LogBaseInfo
    {
        /// <summary>
        /// Set by SyrinexLogJson.VehicleInfo and not serialized; VDIVersion reads from it when
        /// present.
        /// </summary>
        CommonEvent.Vehicle vehicleInfo = null;
        public CommonEvent.Vehicle VehicleInfo
        {
            get { return vehicleInfo; }
            set
            {
                vehicleInfo = value;
            }
        }

        string _LogFileOriginal = "";
        /// <summary>
        /// 源文件
        /// </summary>
        [DataMember(Order = 10)]
        public string LogFileOriginal
        {
            get { return _LogFileOriginal; }
            set {
                // Also derives LogfileShortName by cutting off the text from the last dot:
                // "run.01.zip" gives "run.01", "trace" with no dot stays "trace", and null or
                // empty gives "".
                _LogFileOriginal = value;
                if (string.IsNullOrEmpty(_LogFileOriginal))
                {
                    _LogfileShortName = "";
                    return;
                }
                int point = LogFileOriginal.LastIndexOf(".");
                if (point == -1)
                {
                    _LogfileShortName = _LogFileOriginal;
                }
                else
                {
                    _LogfileShortName = _LogFileOriginal.Substring(0, point);
                }
            }
        }

        string[] _LogFileSplit = new string[0];
        /// <summary>
        /// 对应的物理文件夹
        /// </summary>
        [DataMember(Order = 15)]
        public string[] LogFileSplit
        {
            get { return _LogFileSplit; }
            set { _LogFileSplit = value; }
        }


        string[] _LogFile = new string[0];
        /// <summary>
        /// 对应的变压后文物理文件夹
        /// </summary>
        [DataMember(Order = 20)]
        public string[] LogFile
        {
            get { return _LogFile; }
            set { _LogFile = value; }
        }
        string _LogfileShortName = "";
        /// <summary>
        /// 存放的压缩文件的目录
        /// </summary>
        [DataMember(Order = 30)]
        public string LogfileShortName
        {
            get { return _LogfileShortName; }
            set { _LogfileShortName = value; }
        }
        public string _DataServiceLogFileOriginal = "";
        /// <summary>
        /// 源文件
        /// </summary>
        [DataMember(Order = 40)]
        public string DataServiceLogFileOriginal
        {
            get { return _DataServiceLogFileOriginal; }
            set
            {
                _DataServiceLogFileOriginal = value;
            }
        }

        string[] _DataServiceLogFileSplit = new string[0];
        /// <summary>
        /// 对应的物理文件夹
        /// </summary>
        [DataMember(Order = 45)]
        public string[] DataServiceLogFileSplit
        {
            get { return _DataServiceLogFileSplit; }
            set { _DataServiceLogFileSplit = value; }
        }

        string[] _DataServiceLogFile = new string[0];
        /// <summary>
        /// 对应的物理文件夹
        /// </summary>
        [DataMember(Order = 50)]
        public string[] DataServiceLogFile
        {
            get { return _DataServiceLogFile; }
            set { _DataServiceLogFile = value; }
        }

        string _JsonFileOriginal = "";
        /// <summary>
        /// 上传后展示原文件
        /// </summary>
        [DataMember(Order = 54)]
        public string JsonFileOriginal
        {
            get { return _JsonFileOriginal; }
            set { _JsonFileOriginal = value; }
        }

        string _JsonFile = "";
        /// <summary>
        /// json文件名称
        /// </summary>
        [DataMember(Order = 55)]
        public string JsonFile
        {
            get { return _JsonFile; }
            set
            {
                _JsonFile = value;
            }
        }
        /// <summary>
        /// Stamped when the object is built; DataContract deserialization skips field initializers,
        /// so a log read back keeps the time stored in the file.
        /// </summary>
        string _LogTimeStart = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        /// <summary>
        /// 日志开始时间
        /// </summary>
        [DataMember(Order = 60)]
        public string LogTimeStart
        {
            get { return _LogTimeStart; }
            set { _LogTimeStart = value; }
        }
        string _LogTimeEnd = "";
        /// <summary>
        /// 日志结束时间
        /// </summary>
        [DataMember(Order = 70)]
        public string LogTimeEnd
        {
            get
            {
                // The first read fixes the end time, so a log serialized without an explicit end
                // gets the moment of serialization; a null left by deserialization is handled the
                // same way.
                if (string.IsNullOrEmpty(_LogTimeEnd))
                {
                    _LogTimeEnd = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                }
                return _LogTimeEnd;
            }
            set { _LogTimeEnd = value; }
        }

        [DataMember(Order = 80)]
        public Int32 status = 0;


        
        [DataMember(Order = 85)]
        public Int32 ErrorFlag = 0;
        List<String> _UploadFiles = new List<string>();
        /// <summary>
        /// 压缩的附件，可能会有日志为多个文件.循环上传
        /// </summary>
        [DataMember(Order = 90)]
        public List<String> UploadFiles
        {
            get 
            {
                // Deserialization does not run the field initializer, so when the data holds no
                // list the field is null; the getter then creates an empty one and never returns
                // null.
                if (_UploadFiles == null)
                {
                    _UploadFiles = new List<string>();
                }
                return _UploadFiles; 
            }
            set { _UploadFiles = value;}
        }
        /// <summary>
        /// 上传次数0-n
        /// </summary>
        [DataMember(Order = 100)]
        public Int32 TryCount = 0;
        string _UserName = "";
        /// <summary>
        /// 操作人
        /// </summary>
        [DataMember(Order = 3)]
        public String UserName
        {
            // Asks the mediator; where no one answers (a log read back by the uploader), the stored name.
            get { return SYRINEX.Commons.Mediator.Publish(SYRINEX.Commons.EventStrings.SYRINEX_System_GetUser,null)?.ToString() ?? _UserName; }
            set{_UserName = value;}
        }

        string _Station = "";
        [DataMember(Order = 110)]
        public String Station
        {
            // Like UserName, any non-null answer from the mediator is turned into text with
            // ToString; only a null answer falls back to the stored station.
            get { return SYRINEX.Commons.Mediator.Publish(SYRINEX.Commons.EventStrings.SYRINEX_System_GetWorkshop, null)?.ToString() ?? _Station; }
            set { _Station = value; }
        }

        string _OS = "";
        /// <summary>
        /// 操作系统
        /// </summary>
        [DataMember(Order = 120)]
        public String OS
        {
            get { return _OS; }
            set { _OS = value; }
        }

        string _SyrinexVersion = "";
        /// <summary>
        /// 产品版本
        /// </summary>
        [DataMember(Order = 130)]
        public String SyrinexVersion
        {
            // As with the user name, the stored value stands where the mediator gives none.
            get { return SYRINEX.Commons.Mediator.Publish(SYRINEX.Commons.EventStrings.SYRINEX_System_VersionNum_Get, null) as string ?? _SyrinexVersion; }
            set { _SyrinexVersion = value; }
        }

        string _VDIVersion = "";
        /// <summary>
        /// 读出车辆的VDI版返回值本
        /// </summary>
        [DataMember(Order = 140)]
        public String VDIVersion
        {
            // The stored value where no vehicle is assigned, as in a log read back.
            get { return vehicleInfo == null ? _VDIVersion : vehicleInfo.VCISoftwareNumber; }
            set { _VDIVersion = value; }
        }
        string _VDIConnect = "";
        /// <summary>
        /// 连接方式
        /// </summary>
        [DataMember(Order = 150)]
        public String VDIConnect
        {
            get { return _VDIConnect; }
            set { _VDIConnect = value; }
        }
    }
    /// <summary>
    /// 车辆识别信息
    /// </summary>
    [DataContract]
    public class LogVehicleIdentify
    {
        CommonEvent.Vehicle vehicleInfo = null;
        public CommonEvent.Vehicle VehicleInfo
        {
            get { return vehicleInfo; }
            set
            {
                vehicleInfo = value;
            }
        }

        /// <summary>
        /// Defaults to automatic identification; GlobalData.VehicleIdentify overwrites it on the
        /// current log.
        /// </summary>
        string _IdentifyType = GlobalData.AUTOIDENTIFY;
        /// <summary>
        /// 车辆识别类型（自动、半自动、手动）
        /// </summary>
        [DataMember(Order = 10)]
        public String IdentifyType
        {
            get {return _IdentifyType; }
            set { _IdentifyType = value; }
        }
        string _VIN = "";
        /// <summary>
        /// 车辆识别信息VIN
        /// </summary>
        [DataMember(Order = 20)]
        public String VIN
        {
            // Read from the vehicle; the stored value where no vehicle is assigned (a log read back).
            get { return vehicleInfo == null ? _VIN : vehicleInfo.Vin;  }
            set { _VIN = value; }
        }
        string _Kilometre = "";
        /// <summary>
        /// 车辆识别信息公里数
        /// </summary>
        [DataMember(Order = 30)]
        public String Kilometre
        {
            // Read from the vehicle's Odo; the stored value where no vehicle is assigned.
            get { return vehicleInfo == null ? _Kilometre : vehicleInfo.Odo.ToString();  }
            set { _Kilometre = value; }
        }
        string _Country = "";
        /// <summary>
        /// 车辆识别信息国家
        /// </summary>
        [DataMember(Order = 40)]
        public String Country
        {
            get { return _Country; }
            set { _Country = value; }
        }
        string _Platform = "";
        /// <summary>
        /// 车辆识别信息平台
        /// </summary>
        [DataMember(Order = 50)]
        public String Platform
        {
            // Platform and Model follow the VIN pattern: the vehicle's Plat and Name when a
            // vehicle is assigned, otherwise the stored values.
            get { return vehicleInfo == null ? _Platform : vehicleInfo.Plat; }
            set { _Platform = value; }
        }
        string _Brand = "";
        /// <summary>
        /// 车辆识别信息品牌
        /// </summary>
        [DataMember(Order = 60)]
        public String Brand
        {
            get { return _Brand; }
            set { _Brand = value; }
        }
        string _Model = "";
        /// <summary>
        /// 车辆识别信息车辆
        /// </summary>
        [DataMember(Order = 70)]
        public String Model
        {
            get { return vehicleInfo == null ? _Model : vehicleInfo.Name; }
            set { _Model = value; }
        }
        string _Year = "";
        /// <summary>
        /// 车辆识别信息年代
        /// </summary>
        [DataMember(Order = 80)]
        public String Year
        {
            get { return _Year; }
            set { _Year = value; }
        }
        string _EngineModel = "";
        /// <summary>
        /// 发动机型号
        /// </summary>
        [DataMember(Order = 90)]
        public String EngineModel
        {
            get { return _EngineModel; }
            set { _EngineModel = value;}
        }
        string _TransmissionModel = "";
        /// <summary>
        /// 变速箱型号
        /// </summary>
        [DataMember(Order = 100)]
        public String TransmissionModel
        {
            get { return _TransmissionModel; }
            set { _TransmissionModel = value; }
        }
        string _FeatureCode = "";
        /// <summary>
        /// 车辆识别信息特征码
        /// </summary>
        [DataMember(Order = 110)]
        public String FeatureCode
        {
            get { return _FeatureCode; }
            set 
            {
                // The value must be well-formed XML whose root element has only element children;
                // with the resolver set to null, no external resources are loaded while it is
                // parsed.
                XmlDocument inputDocument = new XmlDocument();
                inputDocument.XmlResolver = null;
                inputDocument.LoadXml(value);
                XmlDocument feature = new XmlDocument();
                XmlElement Features = feature.CreateElement(XmlConvert.EncodeName("Features"));
                feature.AppendChild(Features);
                // Each child becomes one Feature element carrying its FeatureCode and FamilyCode,
                // and may also fill one of the identification fields below.
                foreach (XmlElement xmlElement in inputDocument.DocumentElement.ChildNodes)
                {
                    string FeatureCode = xmlElement.GetAttribute("FeatureCode");
                    if (FeatureCode == null)
                    {
                        FeatureCode = "";
                    }
                    string FamilyCode = xmlElement.GetAttribute("FamilyCode");
                    if (FamilyCode == null)
                    {
                        FamilyCode = "";
                    }
                    XmlElement Feature = feature.CreateElement("Feature");
                    Feature.SetAttribute("FeatureCode", FeatureCode);
                    Feature.SetAttribute("FamilyCode", FamilyCode);
                    Features.AppendChild(Feature);

                    // An empty family falls back to the feature code for the prefix tests:
                    // FeatureCode "C00X1" with no family gives family "C00X1", which matches none
                    // of the family prefixes, so the feature-code test sets EngineModel to
                    // "C00X1".
                    if (string.IsNullOrEmpty(FamilyCode))
                    {
                        FamilyCode = FeatureCode;
                    }
                    // The prefix tests ignore case under the current culture, so "k19..." matches
                    // like "K19...". The first match in the chain wins, later children overwrite
                    // earlier ones, and fields that nothing matches keep their previous values.
                    if (FamilyCode.StartsWith("2", StringComparison.CurrentCultureIgnoreCase))
                    {
                        _Year = FeatureCode;
                    }
                    else if (FamilyCode.StartsWith("3", StringComparison.CurrentCultureIgnoreCase))
                    {
                        _Country = FeatureCode;
                    }
                    else if (FamilyCode.StartsWith("K19", StringComparison.CurrentCultureIgnoreCase))
                    {
                        _Brand = FeatureCode;
                    }
                    else if (FeatureCode.StartsWith("C00", StringComparison.CurrentCultureIgnoreCase))
                    {
                        _EngineModel = FeatureCode;
                    }
                    else if (FeatureCode.StartsWith("E00", StringComparison.CurrentCultureIgnoreCase))
                    {
                        _TransmissionModel = FeatureCode;
                    }
                    else if (FeatureCode.StartsWith("A00", StringComparison.CurrentCultureIgnoreCase))
                    {
                    }
                }
                // Stores the rebuilt Features markup, not the input text, so the getter returns
                // only the FeatureCode and FamilyCode pairs.
                _FeatureCode = feature.InnerXml;
            }
        }
    }
}
