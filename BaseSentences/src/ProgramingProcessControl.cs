/*
 * Drives a native library that loads an ECU programming-process file and runs its flashing
 * sequence. OpenHandle opens the native handle and reads communication parameters, DOP records and
 * modules into ComParameter, Dops and Modules; it then registers five managed callbacks, and any
 * failure after the handle opens closes it again. The callbacks let the native side send
 * diagnostic requests through the step's root, obtain security keys, change bus parameters, report
 * progress and log messages. Every checked native return code passes through IsError, so ErrorCode
 * holds the latest one.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using SYRINEX.Commons;
using System.Xml;
using System.Runtime.InteropServices;
using System.Threading;

namespace BaseSentences
{
    /// <summary>
    /// 封装编程流程文件操作类，用于设置编程流程的控制信息、刷写模块的配置、数据类参数和ECU的通讯参数
    /// </summary>
    public class ProgramingProcessControl
    {
        #region Private Fields ,Delegates and DllImport

        /// <summary>
        /// 编程流程DLL名称
        /// </summary>
        private const string PPCDllPath = "ProgramingProcessControl.dll";
        /// <summary>
        /// The five delegates given to the native SetCallback are kept in instance fields, so they
        /// stay reachable for as long as this object lives, not just during the registration call.
        /// </summary>
        private Request DelRequest;
        private IOCTRL DelIOCtrl;
        private ReportTransferData DelReportTransferData;
        private CalculateKeyFromSeed DelCalculateSA;
        private OutputInfo DelOutput;

        /// <summary>
        /// Takes the process file and schema paths. It returns, by reference, the DOP count, the
        /// module count and the handle that every later native call uses; zero means success.
        /// </summary>
        [DllImport(PPCDllPath, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        private static extern uint OpenProgramingHandle(
            string ProcessFilePath,
            string XsdFilePath,
            ref uint DOPNumber,
            ref uint MoudleNumber,
            ref IntPtr pHandle);

        [DllImport(PPCDllPath, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        private static extern uint CloseProgramingHandle(IntPtr hHandle);

        [DllImport(PPCDllPath, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        private static extern uint GetCommunicationParameter(
            IntPtr hHandle,
            ref COMMUNICATEPARAM CommunicateParam);

        /// <summary>
        /// The caller sizes the array from the count OpenProgramingHandle reported. The count is
        /// passed by reference, and its value afterwards bounds the wrapping loop in OpenHandle.
        /// </summary>
        [DllImport(PPCDllPath, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        private static extern uint GetModules(IntPtr hHandle,
            [In] [Out] MODULETYPE[] pModules,
            ref uint ModuleNumber);

        [DllImport(PPCDllPath, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        private static extern uint GetDOPs(IntPtr hHandle,
            [In] [Out] DOP[] pDOPs,
            ref uint DOPNumber);

        [DllImport(PPCDllPath, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        private static extern uint GetModule(IntPtr hHandle,
            uint ModuleID,
            [In] [Out] ref MODULETYPE pModule);

        [DllImport(PPCDllPath, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        private static extern uint GetDOP(IntPtr hHandle,
            string DOPName,
            [In] [Out] ref DOP pDOP);
        /// <summary>
        /// 设置刷写模块对应数据类的数值
        /// </summary>
        [DllImport(PPCDllPath, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        private static extern uint SetDOP(IntPtr hHandle,
           [In] [Out] ref DOP pDOP);
        /// <summary>
        /// 设置刷写模块的路径
        /// </summary>
        [DllImport(PPCDllPath, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        private static extern uint SetModule(IntPtr hHandle,
            [In] [Out] ref MODULETYPE pModule);

        [DllImport(PPCDllPath, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        private static extern uint Start(IntPtr hHandle);

        [DllImport(PPCDllPath, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        private static extern uint Stop(IntPtr hHandle);

        /// <summary>
        /// All five Set…Callback imports bind to the same native SetCallback entry point. Each
        /// declares its own delegate type so that callback is marshalled with its own signature.
        /// </summary>
        [DllImport(PPCDllPath, EntryPoint = "SetCallback", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        private static extern uint SetSACallback(IntPtr hHandle,CALLBACKTYPE CallbackFlag,CalculateKeyFromSeed fnCallback);

        [DllImport(PPCDllPath, EntryPoint = "SetCallback", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        private static extern uint SetRequestCallback(IntPtr hHandle, CALLBACKTYPE CallbackFlag, Request fnCallback);

        [DllImport(PPCDllPath, EntryPoint = "SetCallback", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        private static extern uint SetReportTransferDataCallback(IntPtr hHandle, CALLBACKTYPE CallbackFlag, ReportTransferData fnCallback);

        [DllImport(PPCDllPath, EntryPoint = "SetCallback", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        private static extern uint SetOutputInfoCallback(IntPtr hHandle, CALLBACKTYPE CallbackFlag, OutputInfo fnCallback);

        [DllImport(PPCDllPath, EntryPoint = "SetCallback", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        private static extern uint SetIOCTRLCallback(IntPtr hHandle, CALLBACKTYPE CallbackFlag, IOCTRL fnCallback);

        #endregion

        #region Property

        /// <summary>
        /// The last code recorded by IsError; 0 means the most recently checked native call
        /// succeeded.
        /// </summary>
        public uint ErrorCode { get { return _ErrorCode; } }
        
        #endregion
        /// <summary>
        /// DLL的变量
        /// </summary>
        private PPFControl _StepHandle = null;
        /// <summary>
        /// The native handle from OpenProgramingHandle; IntPtr.Zero means no process file is open.
        /// </summary>
        private IntPtr m_PPCHandle = IntPtr.Zero;
        /// <summary>
        /// 存储DLL中返回值的枚举量对应描述
        /// </summary>
        private Dictionary<uint, string> m_ErrorDictionary = new Dictionary<uint, string>();
        /// <summary>
        /// 存储IO控制枚举类
        /// </summary>
        private Dictionary<IOCTRLFLAG, uint> m_IOCtrlDictionary = new Dictionary<IOCTRLFLAG, uint>();

        /// <summary>
        /// OpenHandle fills this with one wrapper per DOP record, in the order the native side
        /// returns them, and clears it at the start of every call.
        /// </summary>
        public List<DopData> Dops = new List<DopData>();

        public List<ModuleData> Modules = new List<ModuleData>();

        public ComPara ComParameter = new ComPara();

        private uint _ErrorCode = 0;

        public ProgramingProcessControl(PPFControl controlStep)
        {
            _StepHandle = controlStep;
            // Each delegate is bound to this instance's handler, so callbacks work with this
            // object's ComParameter and step.
            DelRequest += new Request(this.Request);
            DelIOCtrl += new IOCTRL(this.IOCTRL);
            DelReportTransferData += new ReportTransferData(this.ReportTransferData);
            DelCalculateSA += new CalculateKeyFromSeed(this.CalculateKeyFromSeed);
            DelOutput += new OutputInfo(this.OutputInfo);
        }

        /// <summary>
        /// 判断Error Code，更新Error Code 属性
        /// </summary>
        /// <param name="ErrorCode"></param>
        /// <returns></returns>
        private bool IsError(uint ErrorCode)
        {
            // Every code is stored, including 0, so a success also clears an earlier error from
            // ErrorCode.
            _ErrorCode = ErrorCode;
            if (ErrorCode == 0)
                return false;
            else
                return true;
        }

        /// <summary>
        /// 获取Xsd文件的位置
        /// 依据编程流程文件是SAIC文件还是通用文件来判断
        /// </summary>
        /// <param name="PPCFilePath"></param>
        /// <returns></returns>
        private string GetXsdFilePath(string PPCFilePath)
        {
            try
            {
                string XsdFilePath = string.Empty;
                XmlDocument xDoc = new XmlDocument();
                // With no resolver, loading does not fetch external DTDs or entities; only the
                // root element's name is read afterwards.
                xDoc.XmlResolver = null;
                xDoc.Load(PPCFilePath);
                // The root element's qualified name, prefix included, selects the schema file; any
                // other root selects ProgramingProcess.xsd.
                if (xDoc.DocumentElement.Name == "GALBERA:ECUProgrammingProcessFile")
                {
                    XsdFilePath = "ProgramingProcessNew.xsd";
                }
                else
                {
                    XsdFilePath = "ProgramingProcess.xsd";
                }
                // Schema files are looked up beside the executable, under Application.StartupPath.
                XsdFilePath = Path.Combine(Application.StartupPath, XsdFilePath);

                return XsdFilePath;
            }
            catch (Exception)
            {
                // A missing or malformed file yields an empty schema path, which OpenHandle still
                // passes to the native open call.
                return string.Empty;
            }
        }

        #region 流程接口

        /// <summary>
        /// 打开编程流程文件
        /// </summary>
        /// <param name="PPCFilePath"></param>
        /// <returns></returns>
        public bool OpenHandle(string PPCFilePath)
        {
            uint DOPNumber = 0;
            uint ModuleNumber = 0;
            // Both lists are emptied first, so a failed open leaves them empty rather than holding
            // the previous file's data.
            Modules.Clear();
            Dops.Clear();
            try
            {
                // A handle still open from an earlier file is closed before it is overwritten.
                if (m_PPCHandle != IntPtr.Zero)
                {
                    CloseProgramingHandle(m_PPCHandle);
                    m_PPCHandle = IntPtr.Zero;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            
            // SetData appends tester-present bytes to the existing list, so a fresh instance keeps
            // bytes from an earlier file out.
            ComParameter = new ComPara();

            string XsdFilePath = GetXsdFilePath(PPCFilePath);

            uint ErrorCode = 0;
            try
            {
                // The handle is written by ref straight into m_PPCHandle, and the two counts size
                // the arrays allocated below.
                ErrorCode = OpenProgramingHandle(PPCFilePath, XsdFilePath, ref DOPNumber, ref ModuleNumber, ref m_PPCHandle);
                if (IsError(ErrorCode))
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }

            COMMUNICATEPARAM paraStruct = new COMMUNICATEPARAM();
            try
            {
                // From here on, every failure closes the handle and resets it to IntPtr.Zero
                // before returning false.
                ErrorCode = GetCommunicationParameter(m_PPCHandle, ref paraStruct);
                if (IsError(ErrorCode))
                {
                    CloseProgramingHandle(m_PPCHandle);
                    m_PPCHandle = IntPtr.Zero;
                    return false;
                }
            }
            catch (Exception)
            {
                CloseProgramingHandle(m_PPCHandle);
                m_PPCHandle = IntPtr.Zero;
                return false;
            }

            ComParameter.SetData(paraStruct);
            #region Get DOP
            // The array length comes from OpenProgramingHandle's count; a count of 3, for example,
            // allocates three default records for GetDOPs to fill.
            DOP[] inputDops = new DOP[DOPNumber];
            try
            {
                ErrorCode = GetDOPs(m_PPCHandle, inputDops, ref DOPNumber);
                if (IsError(ErrorCode))
                {
                    CloseProgramingHandle(m_PPCHandle);
                    m_PPCHandle = IntPtr.Zero;
                    return false;
                }
            }
            catch (Exception)
            {
                CloseProgramingHandle(m_PPCHandle);
                m_PPCHandle = IntPtr.Zero;
                return false;
            }

            // Each DopData takes its name, type and description from its record and validates the
            // value against that type; none is marked fixed here.
            for (int i = 0; i < DOPNumber; i++)
            {
                DopData dop = new DopData(inputDops[i],false);
                Dops.Add(dop);
            }
            #endregion
            #region Get Modules
            MODULETYPE[] inputModules = new MODULETYPE[ModuleNumber];
            try
            {
                ErrorCode = GetModules(m_PPCHandle, inputModules, ref ModuleNumber);
                if (IsError(ErrorCode))
                {
                    CloseProgramingHandle(m_PPCHandle);
                    m_PPCHandle = IntPtr.Zero;
                    return false;
                }
            }
            catch (Exception)
            {
                CloseProgramingHandle(m_PPCHandle);
                m_PPCHandle = IntPtr.Zero;
                return false;
            }

            // Uses the count as updated by GetModules and creates one ModuleData per record.
            for (int i = 0; i < ModuleNumber; i++)
            {
                ModuleData mod = new ModuleData(inputModules[i]);
                Modules.Add(mod);
            }
            #endregion

            // Callbacks are registered only after all data has been read; if any registration
            // fails, the handle is closed.
            if (!SetCallback())
            {
                CloseProgramingHandle(m_PPCHandle);
                m_PPCHandle = IntPtr.Zero;
                return false;
            }
            return true;
        }

        /// <summary>
        /// 关闭编程流程接口
        /// </summary>
        public void CloseHandle()
        {
            try
            {
                // Resetting the handle keeps OpenHandle from closing it a second time.
                CloseProgramingHandle(m_PPCHandle);
                m_PPCHandle = IntPtr.Zero;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 开始刷写
        /// </summary>
        public void Start()
        {
            try
            {
                // Clears ErrorCode so that a value from an earlier call is not reported for this
                // run.
                IsError(0);
                SetTesterPresentAddressMode();
                // Mediator publishes programming on before the native Start and off after it
                // returns, with the StartGlobalSilentEnd event published in between.
                Mediator.Publish(EventStrings.CommunicateControl_Programon, true);
                uint ErrorCode = Start(m_PPCHandle);
                Mediator.Publish(EventStrings.CommunicateControl_StartGlobalSilentEnd, null);
                Mediator.Publish(EventStrings.CommunicateControl_Programon, false);
                // The native result is recorded after the events, so ErrorCode reflects Start's
                // own return code.
                IsError(ErrorCode);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 终止刷写
        /// </summary>
        public void Stop()
        {
            try
            {
                // The native return code is not passed to IsError, so Stop leaves ErrorCode
                // unchanged.
                Stop(m_PPCHandle);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region Callback Methods

        /// <summary>
        /// 设置Request等回调函数
        /// </summary>
        /// <returns></returns>
        private bool SetCallback()
        {
            try
            {
                uint ErrorCode = 0;

                // Registration order is IOCTRL, output, transfer progress, diagnostic request,
                // then security key. The first failure returns false and leaves ErrorCode holding
                // that failure's code.
                ErrorCode = SetIOCTRLCallback(m_PPCHandle, CALLBACKTYPE.IOCtrl, DelIOCtrl);
                if (IsError(ErrorCode))
                {
                    return false;
                }

                ErrorCode = SetOutputInfoCallback(m_PPCHandle, CALLBACKTYPE.Output, DelOutput);
                if (IsError(ErrorCode))
                {
                    return false;
                }

                ErrorCode = SetReportTransferDataCallback(m_PPCHandle, CALLBACKTYPE.ReportTransferDataSize, DelReportTransferData);
                if (IsError(ErrorCode))
                {
                    return false;
                }

                ErrorCode = SetRequestCallback(m_PPCHandle, CALLBACKTYPE.DiagnosticRequest, DelRequest);
                if (IsError(ErrorCode))
                {
                    return false;
                }

                ErrorCode = SetSACallback(m_PPCHandle, CALLBACKTYPE.CalculateSecurityAccessKey, DelCalculateSA);
                if (IsError(ErrorCode))
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Request
        /// </summary>
        /// <param name="RequestAddrMode"></param>
        /// <param name="Request"></param>
        /// <param name="RequestLength"></param>
        /// <param name="Response"></param>
        /// <param name="ResponseLength"></param>
        /// <param name="ResponseStatus"></param>
        internal void Request(
            REQUESTADDRMODE RequestAddrMode,
            [In] [Out] [MarshalAs(UnmanagedType.LPArray, SizeConst = 4095)]byte[] Request,
            uint RequestLength,
            [In] [Out] [MarshalAs(UnmanagedType.LPArray, SizeConst = 4095)]byte[] Response,
            ref uint ResponseLength,
            ref RESPONSESTATUS ResponseStatus)
        {
            List<byte> SendData = new List<byte>();
            // Only the first RequestLength bytes of the fixed-size native buffer are copied into
            // the list that is sent.
            for (int i = 0; i < RequestLength; i++)
            {
                SendData.Add(Request[i]);
            }

            List<byte> RecData = new List<byte>();

            bool Type = false;
            // Functional addressing maps to true and physical addressing to false; StartECUSession
            // receives this as its second argument.
            if (RequestAddrMode == REQUESTADDRMODE.Functional)
            {
                Type = true;
            }

            Response_Status isSucceed = Response_Status.Timeout;
            try
            {
                if (Type)
                {
                    // For functional requests, the last argument is false in Bus mode and true in
                    // Vehicle mode. Any other mode sends nothing and keeps the Timeout status set
                    // above.
                    if (ComParameter.FunctionalRequestType == FUNCTIONALREQUESTTYPE.Bus)
                    {
                        isSucceed = _StepHandle.RootStep.StartECUSession(_StepHandle.ECUName, Type, SendData, ref RecData, false);
                    }
                    else if (ComParameter.FunctionalRequestType == FUNCTIONALREQUESTTYPE.Vehicle)
                    {
                        isSucceed = _StepHandle.RootStep.StartECUSession(_StepHandle.ECUName, Type, SendData, ref RecData, true);
                    }
                }
                else
                {
                    isSucceed = _StepHandle.RootStep.StartECUSession(_StepHandle.ECUName, Type, SendData, ref RecData, false);
                }

                // When the first request byte is 0x10, the callback blocks for 1000 ms before the
                // response is handed back to the native caller.
                if (SendData[0] == 0x10)
                {
                    Thread.Sleep(1000);
                }
                // ResponseLength is the count of received bytes; three received bytes, for
                // example, set it to 3 and fill Response[0] to Response[2] below.
                ResponseLength = (uint)RecData.Count;
            }
            catch (Exception ex)
            {
                try
                {
                    // A failure during the send stops the native flow, logs the exception and
                    // reports ComError, leaving ResponseLength and Response untouched.
                    this.Stop();
                    _StepHandle.RootStep.ReportLog(ex.ToString(), false);
                    ResponseStatus = RESPONSESTATUS.ComError;
                    return;
                }
                catch (Exception stopEx)
                {
                    throw stopEx;
                }
                
            }

            int responseIndex = 0;
            foreach (byte receivedByte in RecData)
            {
                Response[responseIndex++] = receivedByte;
            }

            // Negative, Positive and Timeout map one to one to the native status; any other
            // session result becomes ComError.
            if (isSucceed == Response_Status.Negative)
            {
                ResponseStatus = RESPONSESTATUS.Negative;
            }
            else if (isSucceed == Response_Status.Positive)
            {
                ResponseStatus = RESPONSESTATUS.Positive;
            }
            else if (isSucceed == Response_Status.Timeout)
            {
                ResponseStatus = RESPONSESTATUS.Timeout;
            }
            else
            {
                ResponseStatus = RESPONSESTATUS.ComError;
            }
        }

        /// <summary>
        /// IOCTRL
        /// </summary>
        /// <param name="Flag"></param>
        /// <param name="Value"></param>
        /// <returns></returns>
        internal bool IOCTRL(
            IOCTRLFLAG Flag,
            uint Value)
        {
            try
            {
                string para = string.Empty;
                // Translates the native parameter flag into an ECU parameter name; flags without a
                // mapped name produce an empty name.
                switch (Flag)
                {
                    case IOCTRLFLAG.CP_Baudrate:
                        para = "LinkSpeedKbs";
                        break;
                    case IOCTRLFLAG.CP_BitSamplePoint:
                        para = "BitSamplePoint";
                        break;
                    case IOCTRLFLAG.CP_BlockSize:
                        para = "BlockSize";
                        break;
                    case IOCTRLFLAG.CP_BlockSizeOverride:
                        para = "BlockSizeOverride";
                        break;
                    case IOCTRLFLAG.CP_CanMaxNumWaitFrames:
                        para = "";
                        break;
                    case IOCTRLFLAG.CP_Loopback:
                        para = "LoopbackTransmission";
                        break;
                    case IOCTRLFLAG.CP_P1Max:
                        para = "P1Max";
                        break;
                    case IOCTRLFLAG.CP_P3Min:
                        para = "P3Min";
                        break;
                    case IOCTRLFLAG.CP_P4Min:
                        para = "P4Min";
                        break;
                    case IOCTRLFLAG.CP_Stmin:
                        para = "MinimumSeparationTimeOverride";
                        break;
                    case IOCTRLFLAG.CP_StMinOverride:
                        para = "";
                        break;
                    case IOCTRLFLAG.CP_SyncJumpWidth:
                        para = "SyncJumpWidth";
                        break;
                    case IOCTRLFLAG.CP_TIdle:
                        para = "";
                        break;
                    case IOCTRLFLAG.CP_TInil:
                        para = "";
                        break;
                    case IOCTRLFLAG.CP_TWup:
                        para = "";
                        break;
                    case IOCTRLFLAG.CP_W1Max:
                        para = "";
                        break;
                    case IOCTRLFLAG.CP_W2Max:
                        para = "";
                        break;
                    case IOCTRLFLAG.CP_W3Max:
                        para = "";
                        break;
                    case IOCTRLFLAG.CP_W4Min:
                        para = "";
                        break;
                    case IOCTRLFLAG.J1962_PINS:
                        para = "";
                        break;
                    default:
                        para = "";
                        break;
                }
                string value = Value.ToString();
                // Publishes a nested map keyed by this step's ECU name. For example, CP_P3Min with
                // 50 gives {ECUName: {"P3Min": "50"}}, the value being the decimal text of Value.
                Dictionary<string, Dictionary<string, string>> dict = new Dictionary<string, Dictionary<string, string>>();
                Dictionary<string, string> ecuParameter = new Dictionary<string, string>();
                ecuParameter.Add(para, value);
                dict.Add(_StepHandle.ECUName, ecuParameter);
                Mediator.Publish(EventStrings.SYRINEX_DataDefine_ModifyECUParameter, dict);
            }
            catch
            {
                // Any exception stops the native flow and returns false to the native caller.
                this.Stop();
                return false;
            }
           
            return true;
        }

        /// <summary>
        /// 设置Tester Present的地址模式
        /// </summary>
        public void SetTesterPresentAddressMode()
        {
        }

        /// <summary>
        /// ReportTransferData
        /// </summary>
        /// <param name="SumSize"></param>
        /// <param name="TransferSize"></param>
        /// <returns></returns>
        internal void ReportTransferData(
            uint SumSize,
            uint TransferSize)
        {
            // Maps transferred bytes onto this step's share of overall progress, multiplying
            // before dividing to keep integer precision. With StartPercent 20, Percent 50, SumSize
            // 1000 and TransferSize 400, the result is 20 + 400*50/1000 = 40.
            uint percent = _StepHandle.StartPercent + TransferSize * _StepHandle.Percent / SumSize;
            // The result is clamped so the reported progress never exceeds 100.
            if (percent > 100)
            {
                percent = 100;
            }
            _StepHandle.ReportProgress(percent);
        }

        /// <summary>
        /// CalculateKeyFromSeed
        /// </summary>
        /// <param name="Seed"></param>
        /// <param name="SeedSize"></param>
        /// <param name="Key"></param>
        /// <param name="KeySize"></param>
        /// <param name="AlgorithmNumber"></param>
        /// <returns></returns>
        private bool CalculateKeyFromSeed(
            [In] [Out] [MarshalAs(UnmanagedType.LPArray, SizeConst = 4)] byte[] Seed,
            UInt16 SeedSize,
            [In] [Out] [MarshalAs(UnmanagedType.LPArray, SizeConst = 4)] byte[] Key,
            ref UInt16 KeySize,
            UInt16 AlgorithmNumber)
        {
            try
            {
                List<byte> SeedKey = new List<byte>();
                List<byte> Key_Result = new List<byte>();
                // Only SeedSize bytes of the seed buffer are copied; they go, with the ECU name
                // and algorithm number, to the root step's key calculation.
                for (int i = 0; i < SeedSize; i++)
                {
                    SeedKey.Add(Seed[i]);
                }

                bool ret = _StepHandle.RootStep.CaculateKey(_StepHandle.ECUName, SeedKey, ref Key_Result, AlgorithmNumber);

                // On success, KeySize becomes the key length and the key bytes are written into
                // Key; on failure, KeySize is 0 and false is returned.
                if (ret)
                {
                    KeySize = (ushort)Key_Result.Count;
                    for (int i = 0; i < KeySize; i++)
                    {
                        Key[i] = Key_Result[i];
                    }
                }
                else
                {
                    KeySize = 0;
                }
                return ret;
            }
            catch
            {
                // An exception stops the native flow and reports failure to the native caller.
                this.Stop();
                return false;
            }
            
        }

        /// <summary>
        /// OutputInfo
        /// </summary>
        /// <param name="Level"></param>
        /// <param name="Information"></param>
        /// <param name="Description"></param>
        internal void OutputInfo(
            OUTPUTLEVEL Level, 
            string Information,
            string Description)
        {
            // Logs the native message as "Information:Description" through the root step.
            _StepHandle.RootStep.ReportLog(Information + ":" + Description, false);
        }

        #endregion

        #region Public Approach

        /// <summary>
        /// 设置刷写模块路径
        /// </summary>
        /// <param name="data">要设置刷写模块的模块数据类</param>
        /// <param name="value">刷写模块的路径</param>
        /// <returns></returns>
        internal bool SetModuleData(ModuleData data,string value)
        {
            try
            {
                // The path goes into the stored record first because SetModule sends that record.
                // On failure, the record's path is cleared, while the ModuleData.Path property
                // keeps its old value.
                data.ModeRef.Path = value;
                uint ErrorCode = SetModule(m_PPCHandle, ref data.ModeRef);
                if (IsError(ErrorCode))
                {
                    data.ModeRef.Path = string.Empty;
                    return false;
                }
                else
                {
                    // On success, the wrapper refreshes its Path and stored record from the record
                    // as returned, while ID and description stay as set at construction.
                    data.SetModuleData(data.ModeRef);
                    return true;
                }
            }
            catch (Exception)
            {
                data.ModeRef.Path = string.Empty;
                return false;
            }
        }

        /// <summary>
        /// 设置刷写模块对应的数据类数值
        /// </summary>
        /// <param name="data">数据类</param>
        /// <param name="value">数据类数值</param>
        /// <returns></returns>
        internal bool SetDopData(DopData data,string value)
        {
            try
            {
                // The value is written into the stored record and sent. The wrapper is refreshed
                // from the record whatever the error code, and its Value setter drops a string
                // that fails type validation, keeping the previous value.
                data.DopRef.Value = value;
                uint ErrorCode = SetDOP(m_PPCHandle, ref data.DopRef);
                data.SetDopData(data.DopRef, data.IsFixed);
                if (IsError(ErrorCode))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 根据名称查询数据类
        /// </summary>
        /// <param name="DopName"></param>
        /// <returns></returns>
        internal DopData FindDopData(string DopName)
        {
            // A linear search with an exact, case-sensitive name comparison; it returns the first
            // match, or null when nothing matches.
            foreach (DopData dop in Dops)
            {
                if (dop.Name == DopName)
                {
                    return dop;
                }
            }
            return null;
        }
        #endregion
    }
}
