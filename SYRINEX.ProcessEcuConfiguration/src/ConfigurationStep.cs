/*
 * Runs one ECU configuration step in a process. It reads its settings from an XML node, finds the
 * process's first .95 file and loads it into an AFSECFControl. It then checks the ECU, unlocks it
 * with a session change and a seed/key exchange, selects feature codes and fills DID values from
 * DOPs. Finally it lets the control run, with this class's read and write callbacks doing the ECU
 * communication. A failure at any stage sets ok to false so later stages are skipped, and records
 * a numeric code and a message in the configured result and error DOPs. On failure the Handle
 * attribute decides whether the process ends, the sub-process ends, or flow moves on.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using SYRINEX.ProcessEcuConfiguration;
using BaseSentences;
using EventBus;
using SYRINEX.Commons;
using System.IO;
using System.Threading;

namespace SYRINEX.ProcessEcuConfiguration
{
    public class ConfigurationStep : Step
    {
        /// <summary>
        /// Name of the DOP that receives the numeric outcome. On success it is
        /// RESULT_STATUS_NOERROR. On failure it is one of the RESULT_ERR codes or the control's own
        /// error value.
        /// </summary>
        public String ConfigurationResultDopName
        {
            get { return _ConfigurationResultDopName; }
            set { _ConfigurationResultDopName = value; }
        }

        /// <summary>
        /// Root step's progress value captured at the start of Excute. Both progress calculations
        /// add this step's share on top of it.
        /// </summary>
        public uint StartPercent
        {
            get { return _StartPercent; }
        }

        /// <summary>
        /// Values of the Handle attribute that Excute compares against when the step fails.
        /// </summary>
        public const string HANDLE_CONTINUE = "Continue"; //点击“Continue/继续”按钮
        public const string HANDLE_ENDPROCESS = "EndProcess"; //点击了“Stop process/停止过程”按钮
        public const string HANDLE_ENDSUBPROCESS = "EndSubProcess"; //点击“Stop sub-process/停止子过程”按钮

        /// <summary>
        /// Codes written to the result DOP. SecurityAccess returns 0x04 to 0x06 through its code
        /// argument, and GetErrorStringFromCode maps 0x01 to 0x06 to resource names.
        /// </summary>
        public const uint RESULT_STATUS_NOERROR = 0x00;//无错误，配置成功
        public const uint RESULT_ERR_OTHER = 0x01;//其他通信错误
        public const uint RESULT_ERR_READDIDERROR = 0x02; //读取DID失败
        public const uint RESULT_ERR_WRITEDIDERROR = 0x03; //写入DID失败
        public const uint RESULT_ERR_DSCERROR = 0x04; //切换诊断会话失败
        public const uint RESULT_ERR_SAERROR = 0x05;//安全等级失败
        public const uint RESULT_ERR_SACACULATE = 0x06;//安全等级计算失败

        public String Handle
        {
            get { return _Handle; }
            set { _Handle = value; }
        }

        /// <summary>
        /// Falls back to the root step's ECU name when the ECU attribute is empty or absent. Every
        /// request this class sends goes to the name returned here.
        /// </summary>
        public String ECUName //进行写DID的ECU名称
        {
            get
            {
                if (String.IsNullOrEmpty(_ECUName))
                {                    
                    return this.RootStep.ECUName;
                }
                else
                    return _ECUName;
            }
            set { _ECUName = value; }
        }

        private String _ConfigurationResultDopName = "";
        private String _ErrorInforDopName = "";
        /// <summary>
        /// Share of the overall progress, in percent, that this step covers.
        /// </summary>
        private uint _Percent = 100;
        private List<InputItem> _AllInputItem = new List<InputItem>();
        private SimulateLogCenter LogHandle = new SimulateLogCenter();

        private uint _StartPercent = 0;
        private String _Handle = "";
        private String _ECUName = string.Empty; //进行写DID的ECU名称


        public ConfigurationStep(String keyWord, String xmlNodeName)
            : base(keyWord, xmlNodeName)
        {


        }

        public override void ImportChildNodes(XmlNode node)
        {
            _ConfigurationResultDopName = CommonBaseSentences.LoadAttributeValue(node, "ConfigurationResultDop");
            _ErrorInforDopName = CommonBaseSentences.LoadAttributeValue(node, "ErrorInforDop");
            // A missing or non-numeric Percent attribute sets the share to 0, not 100, because
            // TryParse outputs 0 on failure.
            uint.TryParse(CommonBaseSentences.LoadAttributeValue(node, "Percent"), out _Percent);

            _Handle = CommonBaseSentences.LoadAttributeValue(node, "Handle");

            XmlNodeList inputItemList = node.SelectNodes("Input/InputItem");

			// The list is rebuilt on each import so items from an earlier import are not kept.
			_AllInputItem = new List<InputItem>();

            _ECUName = CommonBaseSentences.LoadAttributeValue(node, "ECU");

            foreach (XmlNode inputItemNode in inputItemList)
			{
				InputItem inputItem = new InputItem();
                inputItem.ImportXmlNode(inputItemNode);
				_AllInputItem.Add(inputItem);				
			}

            // The base class receives the node only after this step's own attributes and input
            // items are loaded.
            base.ImportChildNodes(node);
        }

        /// <summary>
        /// 设置配置结果的dop值，0表示通过，其他值为错误码
        /// </summary>
        /// <param name="result"></param>
        private void SetResultDopValue(uint result)
        {
            // When the ConfigurationResultDop attribute is empty or names a DOP that cannot be
            // found, the result is simply not stored.
            if (_ConfigurationResultDopName.Length > 0)
            {            
                DOPStep dop = this.FindDop(_ConfigurationResultDopName);
                if (dop != null)
                {
                    dop.Value = result;
                }
            }
        }

        private void SetErrorInfoDopValue(String result)
        {
            // Same pattern as SetResultDopValue, but stores a text message in the DOP named by
            // ErrorInforDop.
            if (_ErrorInforDopName.Length > 0)
            {
                DOPStep dop = this.FindDop(_ErrorInforDopName);
                if (dop != null)
                {
                    dop.Value = result;
                }
            }
        }
        
        /// <summary>
        /// Stages run in a fixed order, each guarded by ok: file lookup, file import, ECU check,
        /// security access, vehicle information, DID values, then the control's run. The return
        /// value and NextStep are then chosen from the outcome and Handle.
        /// </summary>
        public override bool Excute(ExcuteControl excuteControl, ref Step NextStep)
        {
            bool ok = true;
            String errorResourse = "";

            String filePath = "";

            _StartPercent = this.RootStep.Percent;

       
            
            // Only the first internal file with a .95 extension is considered. If that file does
            // not exist the loop still stops, and filePath stays empty.
            foreach (String file in this.RootStep.ProcessInternalFiles)
            {
                FileInfo fileInfo = new FileInfo(file);                
                if (fileInfo.Extension.ToUpper().Equals(".95"))
                {
                    if (File.Exists(file))
                    {
                        filePath = file;                    
                    }

                    break;
                }
            }         

            if (filePath.Length == 0)
            { 
                ok = false;
                this.RootStep.ReportLog(GetResourceString("Soft_ERR_Common_Config_FILENOTEXIST"), true);
               
                SetResultDopValue(RESULT_ERR_OTHER);
                SetErrorInfoDopValue(GetResourceString("Soft_ERR_Common_Config_FILENOTEXIST"));
                errorResourse = "Soft_ERR_Common_Config_FILENOTEXIST";
            }
            else
            {
                // A new control is created for each run, and the finally block closes its handle
                // whatever happens inside the try.
                AFSECFControl ECFControl = new AFSECFControl();
                try
                {
                    if (ok)
                    {
                        ok = ECFControl.ImportECSFile(filePath);
                        if (!ok)
                        {
                            errorResourse = ECFControl.GetLastError();
                            ECFControl.CloseHandle();
                            ok = false;
                            this.RootStep.ReportLog(GetResourceString("Soft_ERR_Common_Config_FILEINVALID"), true);
                            SetResultDopValue(RESULT_ERR_OTHER);
                            SetErrorInfoDopValue(GetResourceString("Soft_ERR_Common_Config_FILEINVALID"));
                            errorResourse = "Soft_ERR_Common_Config_FILEINVALID";
                        }
                    }

                    // If GetEcuInfo returns null for the resolved ECUName, the run ends before any
                    // request is sent to the ECU.
                    if (ok && EventBus.CommonEvent.GetEcuInfo(ECUName) == null)
                    {
                        ok = false;
                        this.RootStep.ReportLog(GetResourceString("Soft_ERR_Common_Config_ECUINVALID"), true);
                        SetResultDopValue(RESULT_ERR_OTHER);
                        SetErrorInfoDopValue(GetResourceString("Soft_ERR_Common_Config_ECUINVALID"));
                        errorResourse = "Soft_ERR_Common_Config_ECUINVALID";

                    }


                    uint codeValue = 0;
                    // SecurityAccess fills codeValue with 0x04, 0x05 or 0x06. That value becomes
                    // the result DOP value and, through GetErrorStringFromCode, the message
                    // resource.
                    if (ok && !SecurityAccess(ECFControl.Ecu, ref codeValue))
                    {
                        ok = false;
                        this.RootStep.ReportLog(this.RootStep.GetExternalString("Soft_ERR_Common_Config_SA"), true);

                        SetResultDopValue(codeValue);

                        String resourcePoint = GetErrorStringFromCode(codeValue);
                        SetErrorInfoDopValue(this.RootStep.GetExternalString(resourcePoint));
                        errorResourse = resourcePoint;

                    }

                    if (ok)
                    {
                        Object[] result = new Object[3];
                        // A nonzero status from the VehicleInformation publish counts as failure.
                        // On zero, slots 1 and 2 of the array are read as XML nodes whose children
                        // carry the codes to select.
                        int statusCode = (int)Mediator.Publish("DataService/VehicleInformation", result);
                        if (statusCode != 0)
                        {
                            ok = false;
                            SetResultDopValue(RESULT_ERR_OTHER);
                            this.RootStep.ReportLog(this.RootStep.GetExternalString("Soft_ERR_Common_Config_ECUINVALID"), true);

                        }
                        else
                        {
                            // A slot that is missing or not an XmlNode leaves the selections
                            // unchanged.
                            XmlNode FeatureCodes = result[2] as XmlNode;
                            if (FeatureCodes != null)
                            {

                                // A child without the named attribute throws a
                                // NullReferenceException on Value, which the outer catch turns
                                // into RESULT_ERR_OTHER.
                                foreach (XmlNode Code in FeatureCodes.ChildNodes)
                                {
                                    ECFControl.AddFeatureCode(Code.Attributes["ModelDesignatorName"].Value);
                                }
                            }

                            XmlNode ModelDesignators = result[1] as XmlNode;
                            if (ModelDesignators != null)
                            {
                                foreach (XmlNode Md in ModelDesignators.ChildNodes)
                                {
                                    ECFControl.AddFeatureCode(Md.Attributes["FeatureCode"].Value);
                                    
                                }
                            }
                        }

                       
                    }

                    if (ok)
                    { 
                        // Each input item copies the bytes of its DOP into the DID whose number it
                        // gives in hex. For example, ECSDidNo "F190" parses to 0xF190 (61840).
                        // Items whose DOP is not found are skipped without a log entry.
                        foreach ( InputItem item in _AllInputItem)
                        {
                            DOPStep dopStep = this.FindDop(item.InputDopName);
                            if (dopStep != null)
                            {
                                uint didNo = 0;
                                try
                                {
                                    // A DID number that is not valid hex throws here and is only
                                    // logged. That item is skipped, the rest continue, and ok
                                    // stays true.
                                    didNo = UInt32.Parse(item.ECSDidNoName, System.Globalization.NumberStyles.HexNumber);
                                    ECFControl.SetDidNoValue(didNo, dopStep.GetBytes().ToArray());
                                }
                                catch
                                {
                                   this.RootStep.ReportLog(item.ECSDidNoName + ":" + GetResourceString("Soft_Configuration_Did_Invalid"), true);
                                }
                                
                            }
                        }

                    }

                    if (ok)
                    {

                        // Handlers are cleared before subscribing and again after Start. During
                        // Start only this step's log, read, write and count callbacks are
                        // attached, and none remain afterwards.
                        ECFControl.LogEvent = null;
                        ECFControl.WriteDidEvent = null;
                        ECFControl.ReadDidEvent = null;
                        ECFControl.ReportWriteDiDCount = null;

                        ECFControl.LogEvent += new ReportLogDelegate(ReportLog);
                        ECFControl.WriteDidEvent += new WriteDidDelegate(WriteOneDid);
                        ECFControl.ReadDidEvent += new ReadDidDelegate(ReadOneDid);
                        ECFControl.ReportWriteDiDCount += new Action<uint>(ReportWriteDidCount);


                        // Start talks to the ECU through the attached callbacks. On failure, the
                        // control's last error text and its own error DOP value are stored.
                        ok = ECFControl.Start();
                        if (!ok)
                        {
                            String lastError = ECFControl.GetLastError();
                            CommonEvent.WriteLog(0, lastError, LogKind.Error);
                            
                            Mediator.Publish(SYRINEX.Commons.EventStrings.SYRINEX_DataDefine_LogTrace, CommonEvent.GetString("Soft_ConfigurationError"));
                            ok = false;
                            SetResultDopValue(ECFControl.GetLastErrorDopValue());
                            SetErrorInfoDopValue(lastError);
                            errorResourse = ECFControl.GetLastError();
                        }

                        ECFControl.LogEvent = null;
                        ECFControl.WriteDidEvent = null;
                        ECFControl.ReadDidEvent = null;
                        ECFControl.ReportWriteDiDCount = null;
                    }
                }
                catch(Exception innerException)
                {
                    // Any exception from the stages, including those from the callbacks, maps to
                    // RESULT_ERR_OTHER, with the full exception text as the error message.
                    ok = false;
                    this.RootStep.ReportLog(innerException.ToString(), true);
                    CommonEvent.WriteLog(0, innerException, LogKind.Error);
                    SetResultDopValue(RESULT_ERR_OTHER);
                    String resourcePoint = "Soft_Software_Exception";
                    SetErrorInfoDopValue(innerException.ToString());
                    errorResourse = resourcePoint;


                }
                finally
                {
                    try
                    {
                        // Errors from CloseHandle are discarded so they cannot replace the step's
                        // outcome.
                        ECFControl.CloseHandle();
                    }
                    catch
                    {
                    }
                }
            }

            if (ok)
            {
                // On success, progress jumps to the step's full share. For example, StartPercent
                // 40 plus Percent 100 gives 140, which is clamped to 100. The result DOP is then
                // set to 0, overwriting nothing but the success code.
                NextStep = this.FindNextStep();
                uint currentProcess = StartPercent + this._Percent;
                if (currentProcess > 100)
                {
                    currentProcess = 100;
                }
                this.RootStep.ReportProgress(currentProcess);

                SetResultDopValue(RESULT_STATUS_NOERROR);
            }
            else
            {

                // With EndSubProcess, the end step runs and flow continues after the enclosing
                // functionary step. Excute returns true.
                if (Handle == ConfigurationStep.HANDLE_ENDSUBPROCESS)
                {
                    EndSubProcess endStep = new EndSubProcess("", "");
                    endStep.EndType = EndEnum.EndNotOKEnd;
                    endStep.EndInformationResourse = errorResourse;
                    this.SetTmpStepRelation(endStep);
                    endStep.Excute(excuteControl, ref NextStep);
                    NextStep = this.FunctionaryStep.FindNextStep(); 
                }
                else if (Handle.Length == 0 || Handle == ConfigurationStep.HANDLE_ENDPROCESS)
                {
                    // An empty Handle is treated like EndProcess: the process ends, NextStep is
                    // null, and Excute returns false.
                    EndProcess endStep = new EndProcess("", "");
                    endStep.EndType = EndEnum.EndNotOKEnd;
                    endStep.EndInformationResourse = errorResourse;

                    this.SetTmpStepRelation(endStep);
                    endStep.Excute(excuteControl, ref NextStep);
                    NextStep = null;
                    
                    return false;
                }
                else
                {
                    // Any other Handle value, such as Continue, moves to the next step despite the
                    // failure and returns true.
                    NextStep = this.FindNextStep();
                }
                return true;
            }

            return ok;


        }

        /// <summary>
        /// Maps an error code to a resource name. Any code outside 0x01 to 0x06, including 0, gives
        /// an empty string.
        /// </summary>
        private String GetErrorStringFromCode(uint code)
        {
            String result = String.Empty;
            switch (code)
            {
                case 0x01://其他错误
                    result = "Soft_RS_ERR_Common_Other";
                    break;
                case 0x02://读DID错误
                    result = "Soft_RS_ERR_Common_Config_ReadDID";
                    break;
                case 0x03://写DID错误
                    result = "Soft_RS_ERR_Common_Config_WriteDID";
                    break;
                case 0x04://DSC错误
                    result = "Soft_RS_ERR_Common_Config_DSC";
                    break;
                case 0x05://SA错误
                    result = "Soft_ERR_Common_Config_SA";
                    break;
                case 0x06://SA计算错误
                    result = "Soft_RS_ERR_Common_Config_SACaculate";
                    break;

            }

            return result;
            
        }

        /// <summary>
        /// Total number of DIDs to write, as reported by the control. While it is 0, WriteOneDid
        /// reports no progress.
        /// </summary>
        private uint _WriteDidCount = 0;
        /// <summary>
        /// 设置要写入DID的数量
        /// </summary>
        /// <param name="value"></param>
        private void ReportWriteDidCount(uint value)
        {
            _WriteDidCount = value;
        }

        /// <summary>
        /// Count of write requests sent so far. WriteOneDid increments it after each request,
        /// whatever the response.
        /// </summary>
        private uint _CurrentWriteDidCount = 0;

        /// <summary>
        /// 报告当前的进度
        /// </summary>
        /// <param name="currentPercent"></param>
        internal void ReportProgress(uint currentPercent)
        {
            // Scales a 0 to 100 value into this step's share. For example, StartPercent 40,
            // Percent 50 and currentPercent 60 give 40 + 50*60/100 = 70. Results above 100 are
            // clamped.
            uint currentProcess = StartPercent + this._Percent * currentPercent / 100;
            if (currentProcess > 100)
            { 
                currentProcess = 100;            
            }
            this.RootStep.ReportProgress(currentProcess);

        }

        private void ReportLog(String logInfo)
        {
            // The log text is treated as a resource key. Its localized form goes to the log trace
            // event, and its English form goes to the trace log.
            String displayResult = CommonEvent.GetString(logInfo);
            String enString = CommonEvent.GetStringEn(logInfo);
            Mediator.Publish(SYRINEX.Commons.EventStrings.SYRINEX_DataDefine_LogTrace, displayResult);

            CommonEvent.WriteLog(0, enString, LogKind.Trace);           
        }


        /// <summary>
        /// Builds a read request from the protocol's service byte and the DID bytes, sends it, and
        /// returns only the data after the header. For an ISO14229 ECU and DID 0xF190, the request
        /// is 22 F1 90, headLength is 3, and response bytes from index 3 onward become DidData.
        /// </summary>
        private ResposneStatusType ReadOneDid(EcuInformationClass ecu, uint Did,uint DidLength, ref List<byte> DidData)
        {
            List<byte> DidRequestData = new List<byte>();
            //读或者写服务
            DidRequestData.Add(GetServiceID(true, ecu));
            DidRequestData.AddRange(GetDidValue(Did, ecu));

            int headLength = DidRequestData.Count;

            List<byte> RequestData = new List<byte>();
            DidData = new List<byte>();
            RESPONSESTATUS status = default(RESPONSESTATUS);
            
            this.Request(ECUName, DidRequestData, ref RequestData, ref status);
            if (status == RESPONSESTATUS.Success)
            {
                // A response shorter than the request header counts as an error even when the
                // request itself passed.
                if (RequestData.Count < headLength)
                {
                    return ResposneStatusType.Error;
                }

                for (int j = headLength; j < RequestData.Count; j++)
                {
                    DidData.Add(RequestData[j]);
                }

                return ResposneStatusType.Positive;
            }
            else if (status == RESPONSESTATUS.Negtive)
            {
                return ResposneStatusType.Negative;
            }
            else
            {
                return ResposneStatusType.Error;
            }
        }



        /// <summary>
        /// Sends the service byte, DID bytes and data in one request. Progress advances before the
        /// status is mapped, so failed writes also move it. With 8 DIDs to write, the third call
        /// reports 100*3/8 = 37.
        /// </summary>
        private ResposneStatusType WriteOneDid(EcuInformationClass ecu, uint Did, List<byte> DidData, ref List<byte> ResponseData)
        {

             byte serviceId = GetServiceID(false, ecu);

            List<byte> DidRequestData = new List<byte>();
            //读或者写服务
            DidRequestData.Add(serviceId);
            DidRequestData.AddRange(this.GetDidValue(Did, ecu));
            DidRequestData.AddRange(DidData);

            RESPONSESTATUS status = default(RESPONSESTATUS);
            this.Request(ECUName, DidRequestData, ref ResponseData, ref status);

            if (this._WriteDidCount != 0)
            {
                this._CurrentWriteDidCount++;
                uint tmpProgress = 100 * _CurrentWriteDidCount / this._WriteDidCount;
                if (tmpProgress > 100)
                {
                    tmpProgress = 100;                
                }
                this.ReportProgress(tmpProgress);
            }

            if (status == RESPONSESTATUS.Success)
            {
                return ResposneStatusType.Positive;
            }
            else if (status == RESPONSESTATUS.Negtive)
            {
                return ResposneStatusType.Negative;
            }
            else
            {
                return ResposneStatusType.Error;
            }
        }

        /// <summary>
        /// 获取Serivce Id,isRead,true为读服务，false则为写服务
        /// </summary>
        /// <param name="isRead"></param>
        /// <param name="ecu"></param>
        /// <returns></returns>
        private byte GetServiceID(bool isRead,EcuInformationClass ecu)
        {
            // ISO14229 ECUs use the UDS services ReadDataByIdentifier (0x22) and
            // WriteDataByIdentifier (0x2E). Every other protocol value uses 0x21 and 0x3B, the
            // ISO14230 local-identifier read and write services.
            if (isRead)
            {      
                if (ecu.ApplicationProtocolType == APPLICATIONPROTOCOLTYPE.ISO14229 )
                {
                    const byte serviceId = 0x22;
                    return serviceId;
                }
                else
                {
                    const byte serviceId = 0x21;                    
                    return serviceId;
                }
            }
            else
            {
                if (ecu.ApplicationProtocolType == APPLICATIONPROTOCOLTYPE.ISO14229)
                {
                    const byte serviceId = 0x2E;
                    return serviceId;
                }
                else
                {
                    const byte serviceId = 0x3B;
                    return serviceId;
                }
            }
        }
        /// <summary>
        /// 获取Did号，2004协议的2个字节如果是ECS文件中，则使用大端模式
        /// </summary>
        /// <param name="DidNo"></param>
        /// <param name="ecu"></param>
        /// <returns></returns>
        private List<byte> GetDidValue(uint DidNo, EcuInformationClass ecu)
        {
            List<byte> didNoLst = new List<byte>();

            // ISO14229 DIDs are sent as two big-endian bytes, so 0xF190 becomes F1 90 and bits
            // above 16 are dropped. Other protocols send only the low byte, for example 0x90.
            if (ecu.ApplicationProtocolType == APPLICATIONPROTOCOLTYPE.ISO14229)
            {
                didNoLst.Add((byte)(DidNo / 256));
                didNoLst.Add((byte)(DidNo % 256));

            }
            else
            {
                didNoLst.Add((byte)(DidNo));
            }

            return didNoLst;


        }

        /// <summary>
        /// 与ECU进行通信
        /// </summary>
        internal void Request(String ECUName, List<byte> requestData, ref List<byte> responseData, ref RESPONSESTATUS ResponseStatus)
        {
            
            Boolean SuppressPositiveResponse = false;
            // The caller's list is cleared before the call, so responseData must not be null. Any
            // status other than pass, negative response or other error is reported as PhysicError.
            responseData.Clear();

            Response_Status Status = this.RootStep.StartECUSession(ECUName, SuppressPositiveResponse, requestData, ref responseData, false);
            if (Status == Response_Status.Result_Status_NegativeResponse)
            {
                ResponseStatus = RESPONSESTATUS.Negtive;
            }
            else if (Status == Response_Status.Result_Status_Pass)
            {
                ResponseStatus = RESPONSESTATUS.Success;
            }
            else if (Status == Response_Status.Result_Status_OtherError)
            {
                ResponseStatus = RESPONSESTATUS.OtherException;
            }
            else
            {
                ResponseStatus = RESPONSESTATUS.PhysicError;
            }
        }


        /// <summary>
        /// Unlocks the ECU in four steps. It sends 10 03 to change the diagnostic session and waits
        /// one second. It requests a seed with 27 plus the ECU's security level. It computes the
        /// key through the root step and sends it with 27 plus level + 1. Each failure sets code to
        /// the matching RESULT_ERR value and returns false. On success, code is left unchanged.
        /// </summary>
        public Boolean SecurityAccess(EcuInformationClass ecu, ref uint code )
        {

            List<byte> requestData = GetHexByte("1003");
            List<byte> responseData = new List<byte>();
            RESPONSESTATUS responseStatus = default(RESPONSESTATUS);
            Request(ECUName, requestData, ref responseData, ref responseStatus);


            if (responseStatus != RESPONSESTATUS.Success) //切换会话失败
            {
                code = RESULT_ERR_DSCERROR;
                return false;
            }


            Thread.Sleep(1000);


            //27 0x01 申请种子
            String requestHex = "27" + ecu.SecurityLevel.ToString("X2");
            // For security level 1 this sends bytes 27 01.
            requestData = GetHexByte(requestHex);
            responseData.Clear();
            
            Request(ECUName, requestData, ref responseData, ref responseStatus);

            if (responseStatus == RESPONSESTATUS.Negtive)
            {
                String tmpnegativeReason = CommonEvent.ListByteToString(responseData).Replace(" ", "");
                // A 7F 27 37 negative response (required time delay not expired) triggers one
                // retry after ten seconds. Any other negative response fails at once.
                if (tmpnegativeReason == "7F2737")
                {
                    Thread.Sleep(10000);
                    responseData.Clear();
                    Request(ECUName, requestData, ref responseData, ref responseStatus);         

                }  
  
            }

            if (responseStatus != RESPONSESTATUS.Success)//请求种子失败
            {
                code = RESULT_ERR_SAERROR;
                return false;
            }


           
            // Bytes 0 and 1 of a positive seed response hold the echoed service and level. At
            // least 3 bytes are therefore needed to carry a one-byte seed.
            if (responseData.Count < 3)
            {
                code = RESULT_ERR_SAERROR;

                return false;
            }

            List<byte> SecuritySeeds = new List<byte>();
            for (int j = 2; j < responseData.Count; j++)
            {
                SecuritySeeds.Add(responseData[j]);
            }

            List<byte> SendKeys = new List<byte>();

            if (!CalculateKeyFromSeed(ecu.ECUName, SecuritySeeds, ref SendKeys, ecu.AlgorithmNumber))
            {
                code = RESULT_ERR_SACACULATE;
                return false;
            }

            // The key is sent with the next level: level 0x01 gives 27 02 followed by the key
            // bytes. Request clears the old seed response before filling it again.
            requestHex = "27" + (ecu.SecurityLevel + 1).ToString("X2");
            requestData = GetHexByte(requestHex);

            requestData.AddRange(SendKeys);
            Request(ECUName, requestData, ref responseData, ref responseStatus);

            if (responseStatus != RESPONSESTATUS.Success)
            {
                code = RESULT_ERR_SAERROR;
                return false;
            }
             

            return true;
        }

        /// <summary>
        /// 获取解密算法
        /// </summary>
        /// <param name="seed"></param>
        /// <param name="key"></param>
        /// <param name="AlgorithmNumber"></param>
        /// <returns></returns>
        private Boolean CalculateKeyFromSeed(String ECUName, List<byte> seed, ref List<byte> key, ushort AlgorithmNumber)
        {
            // The key is reset to an empty list on failure, so callers never see a partial key.
            key = new List<byte>();
            Boolean ok = this.RootStep.CaculateKey(ECUName, seed, ref key, AlgorithmNumber);
            if (!ok)
            {
                key = new List<byte>();
            }

            return ok;
        }




        public static List<byte> GetHexByte(String TmpString)
        {
            // Converts hex text into bytes two digits at a time, adding a leading 0 when the
            // length is odd. For example, "1003" gives 10 03 and "ABC" gives 0A BC. A pair that is
            // not valid hex becomes 0, and null input ends in the catch with an empty list.
            List<byte> lstData = new List<byte>();
            try
            {
                String paddedHex;
                byte parsedByte;

                paddedHex = TmpString;
                if ((paddedHex.Length % 2) == 1)
                {
                    paddedHex = "0" + paddedHex;
                }
                for (int i = 0; i < paddedHex.Length; i += 2)
                {
                    parsedByte = new byte();
                    String hexPair = paddedHex.Substring(i, 2);
                    Byte.TryParse(hexPair, System.Globalization.NumberStyles.HexNumber, null, out parsedByte);
                    lstData.Add(parsedByte);
                }
            }
            catch (Exception)
            {
            }
            return lstData;
        }


        /// <summary>
        /// One Input/InputItem XML entry: the DOP that supplies the bytes, and the DID number, as
        /// hex text, that receives them.
        /// </summary>
        internal class InputItem
        {
            internal String InputDopName
            {
                get { return _InputDopName; }
                set { _InputDopName = value; }
            }

            internal String ECSDidNoName
            {
                get { return _ECSDidNoName; }
                set { _ECSDidNoName = value; }
            }

            internal void ImportXmlNode(XmlNode itemNode)
            {
               
                _InputDopName = CommonBaseSentences.LoadAttributeValue(itemNode, "InputDop");
                _ECSDidNoName = CommonBaseSentences.LoadAttributeValue(itemNode, "ECSDidNo");
                
            }

            private String _InputDopName = String.Empty;
            private String _ECSDidNoName = String.Empty;
        }
    }
}
