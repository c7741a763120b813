/*
 * Holds one logical link between a communications device and a diagnostic protocol. The
 * constructors bind the device, protocol, config and physical settings, and they reject any
 * endpoint/protocol pair that EndPointIsCompatibleWithProtocol does not list. Configure copies
 * config values into the timing, retry, wake-up and keep-alive fields that StartComms and the
 * dispatch methods use; until it runs, those fields keep their initial values. StartComms installs
 * the protocol's filters and wakes the link. Dispatch, DispatchMultiple and LoggingDispatch then
 * run send/receive cycles on a CommsDataStream, retrying on busy, timeout and pending statuses
 * through the virtual Send and Receive, which throw NotImplementedException here.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using System.Threading;
using NLog;
using TELDAREL.Kernel.Configuration;
using TELDAREL.Kernel.Configuration.Validation;
using TELDAREL.Support.Conversion;
using TELDAREL.Kernel.Devices;
using TELDAREL.Kernel.Protocols;
using TELDAREL.Kernel.Encryption;
using TELDAREL.Kernel.Filters;
using TELDAREL.Messaging.Comms;
using TELDAREL.Messaging.Networks;
using TELDAREL.Messaging.Results;
using TELDAREL.Messaging.Results.Feedback;
using TELDAREL.Support.Collections;
using TELDAREL.Kernel.Authentication;
using TELDAREL.Messaging.Results.Events;
using TELDAREL.Kernel.Tasks;
#endregion
namespace TELDAREL.Kernel.LogicalLink
{
    public class LogicalLinkPort
    {
        // Link Layer
        protected int? _id;
        private bool _disableDuplicateBusIdleTimeNotSetMessages = false;
        private bool _disableDuplicateFuncBusIdleTimeNotSetMessages = false;
        /// <summary>
        /// True only when the UserDefinedEndPoints license check in a constructor passes; nothing
        /// in this class sets it back to false.
        /// </summary>
        public bool AllowEndPointTypeModification { get; private set; }
        /// <summary>
        /// Holds "None" until Configure sets NormalComms or the StartCommsType text. StartComms
        /// compares it to the FastInit, DS2Comms and NormalComms names by exact string equality, so
        /// a differently cased value matches none of them.
        /// </summary>
        protected string _wakeUpMode = ConfigParamEnums.None.ToString();
        /// <summary>
        /// Configure sets this receive timeout, and the dispatch methods overwrite it per
        /// transaction and per pending cycle. A value written through RxTimeout therefore lasts
        /// only until the next dispatch.
        /// </summary>
        protected int _rxTimeout;
        protected int _txTimeout;
        /// <summary>
        /// Configure defaults this to true. When it is false, Dispatch stops waiting at the first
        /// pending response.
        /// </summary>
        protected bool _handleRespPending;
        /// <summary>
        /// Milliseconds allowed for a whole run of consecutive pending responses in Dispatch; zero
        /// or less means Configure creates no timer to enforce it.
        /// </summary>
        protected int _responsePendingLimit;
        /// <summary>
        /// Receive timeout Dispatch uses while waiting after a pending response; Configure defaults
        /// it to 10000.
        /// </summary>
        protected int _reqRespPendingTime;
        protected int? _periodicMsgId;

        public int FirmwareTPHandling
        {
            get
            {
                return _FirmwareTPHandling;
            }
            set
            {
                _FirmwareTPHandling = value;
            }
        }

        public uint ExpectedCopHandle
        {
            get
            {
                return _expectedCopHandle;
            }
            set
            {
                _expectedCopHandle = value;
            }
        }
        public virtual TeldarelCode TxFlagValue
        {
            get { return _txFlagValue; }
        }
        public virtual TeldarelCode ConnectFlagValue
        {
            get { return _connectFlagValue; }
        }
        public virtual bool UseFastScanTiming { get; protected set; }
        public virtual int TimingCanEcuScan { get; protected set; }
        /// <summary>
        /// Configure sets the backing field to 3, or to a parsed CommsRetryAttempts value.
        /// SetCommsRetries and SetRetries change it only until the next Configure. DispatchMultiple
        /// starts its retry count from it.
        /// </summary>
        public int CommsRetries
        {
            get
            {
                return _commsRetries;
            }
        }

        /// <summary>
        /// Derived by Configure from CommsIndicationWaitTime divided by 5.
        /// </summary>
        public int CommsIndicationLoops
        {
            get
            {
                return _indicationLoops;
            }
        }


        /// <summary>
        /// Dispatch, DispatchMultiple and LoggingDispatch overwrite the backing field with the
        /// transaction's CurrentRxTimeout, so a value set here does not survive a dispatch.
        /// </summary>
        public int RxTimeout
        {
            get
            {
                return _rxTimeout;
            }
            set
            {
                _rxTimeout = value;
            }
        }

        /// <summary>
        /// Set by Configure to 5500, or to a parsed TimingMaxReqAckTime value.
        /// </summary>
        public int TxTimeout
        {
            get
            {
                return _txTimeout;
            }
        }

        /// <summary>
        /// Configure sets the backing field only when KeepAliveCallbackType is the exact text
        /// Cyclic. While it is true, Dispatch does not restart the keep-alive timer on each receive
        /// cycle.
        /// </summary>
        public bool KeepAwakeModeIsCyclic
        {
            get
            {
                return _forcedKeepAwake;
            }
            set
            {
                _forcedKeepAwake = value;
            }
        }

        public bool KeepAwakeResponseRequired
        {
            get
            {
                return _keepAliveResponseRequired;
            }
            set
            {
                _keepAliveResponseRequired = value;
            }
        }

        /// <summary>
        /// Reads true only while both the keep-alive flag and the running-comms flag are set.
        /// </summary>
        public bool KeepAwakeEnabled
        {
            get { return _keepAliveEnabled && _isCommsRunning; }
            // The setter stores value && IsCommsRunning in both the field and the config text.
            // Enabling before StartComms has succeeded therefore stops any keep-alive and writes
            // "False".
            set
            {
                // No keep-alive object exists until Configure runs with a non-zero
                // KeepAliveCallbackTime, so before that only the field and the config change.
                if (_commsKeepAlive != null)
                {
                    if (value && _isCommsRunning)
                    {
                        _commsKeepAlive.StartKeepAlive();
                    }
                    else
                    {
                        _commsKeepAlive.StopKeepAlive();
                    }
                }
                _config[ConfigParameter.KeepAliveEnabled.ToString()] = (value && _isCommsRunning).ToString();
                _keepAliveEnabled = (value && _isCommsRunning);
            }
        }
        
        public int KeepAwakeTime
        {
            get { return _keepAliveCallbackTime; }
        }

        public string WakeUpMode
        {
            get { return _wakeUpMode; }
            set { _wakeUpMode = value; }
        }
        #region Properties
        /// <summary>
        /// Rebuilt by each Configure from the LinkEndPointType config text.
        /// </summary>
        public virtual BusInformation LinkInformation { get; protected set; }

        public virtual string PortUseDescription { get; private set; }
        public virtual string PortName { get; private set; }
        
        public bool IsCommsRunning { get { return _isCommsRunning; } }
        public bool LinkDevelopmentLoggingEnabled { get { return _linkDeveloperLoggingEnabled; } }
        public bool CommsDevelopmentLoggingEnabled { get { return _commsDeveloperLoggingEnabled; } }
        public bool TimingDevelopmentLoggingEnabled { get { return _timingDeveloperLoggingEnabled; } }
        /// <summary>
        /// Gives Undefined when no physical settings were supplied, instead of dereferencing null.
        /// </summary>
        public BusEndPointType CommsBus
        {
            get
            {
                if (_physicalSettings == null)
                {
                    return BusEndPointType.Undefined;
                }
                return _physicalSettings.EndPointType;
            }
        }
        /// <summary>
        /// The lock table is static, so every port of the same endpoint type receives the same
        /// object. UDS_IS014229_252 and UDSonCAN are redirected to the UDS_IS014229_251 entry, so
        /// ports of those three types contend for one lock. Dispatch takes no lock of its own.
        /// </summary>
        public object LinkDispatchLock
        {
            get
            {
                if (_physicalSettings.EndPointType == BusEndPointType.UDS_IS014229_252 || _physicalSettings.EndPointType == BusEndPointType.UDSonCAN)
                {
                    return _dispatchLocker[BusEndPointType.UDS_IS014229_251];
                }
                return _dispatchLocker[_physicalSettings.EndPointType];
            }
        }
        /// <summary>
        /// Replacing the config affects only later reads; values Configure already copied into
        /// fields keep their values until Configure runs again.
        /// </summary>
        public TeldarelConfig Config
        {
            get { return _config; }
            set { _config = value; }
        }
        public CommsDevice Device
        {
            get { return _device; }
        }
        public DiagnosticProtocol Protocol
        {
            get { return _protocol; }
        }
        public LogicalLinkPhysicalSettings PhysicalSettings { get { return _physicalSettings; } }
        public int? LinkLayerId
        {
            get { return _id; }
            set { _id = value; }
        }
        public CommsMessage UnsolicitedResponse
        {
            get { return _unsolicitedResponse; }
        }
        #endregion

        #region Member Variables
        /// <summary>
        /// Per-port retry, timing and keep-alive settings, filled in by Configure from the config.
        /// </summary>
        protected int _commsRetries;
        protected int _initRetries;
        protected int _busyRetries;
        /// <summary>
        /// Matches a CommsIndicationWaitTime of 1000 after Configure divides by 5.
        /// </summary>
        protected int _indicationLoops = 200;
        protected int _rxRetries;
        protected int _keepAliveCallbackTime;
        protected bool _keepAliveEnabled;
        protected bool _forcedKeepAwake;
        protected bool _keepAliveResponseRequired;
        protected bool _keepAliveSendFunctional;
        protected int _FirmwareTPHandling;
        protected CommsMessage _unsolicitedResponse;
        protected uint _expectedCopHandle;
        
        protected TeldarelConfig _config;
        protected CommsDevice _device;
        protected DiagnosticProtocol _protocol;
        protected LogicalLinkPhysicalSettings _physicalSettings;
        protected CommsKeepAlive _commsKeepAlive;
        protected TeldarelCode _txFlagValue;
        protected TeldarelCode _connectFlagValue;
        static NLog.Logger _logger = NLog.LogManager.GetCurrentClassLogger();
        /// <summary>
        /// One lock object per listed endpoint type, created once for the process and shared by
        /// every port instance; LinkDispatchLock is the only reader.
        /// </summary>
        static readonly Dictionary<BusEndPointType, object> _dispatchLocker = new Dictionary<BusEndPointType, object>
        {
             {BusEndPointType.UDS_IS014229_251,new object()},
			 {BusEndPointType.UDSonK_KWP2000,new object()},
			 {BusEndPointType.ISO15031_ISO15765_4,new object()},
			 {BusEndPointType.KWP2000_ISO14230_4,new object()},
			 {BusEndPointType.UDSonIP_IS013400,new object()},
			 {BusEndPointType.CCP_ASAM_2_MC_V1_2_1,new object()} ,
			 {BusEndPointType.UDSonCAN_IS015765_250,new object()} ,
			 {BusEndPointType.UDSonCAN_IS015765_500,new object()}
        };
        /// <summary>
        /// Set true by StartComms on success and cleared by the catch block in Configure; it gates
        /// KeepAwakeEnabled.
        /// </summary>
        protected bool _isCommsRunning;

        protected object sendReceiveLock;

        protected bool _linkDeveloperLoggingEnabled;
        protected bool _commsDeveloperLoggingEnabled;
        protected bool _timingDeveloperLoggingEnabled;

        /// <summary>
        /// State of the response-pending timer. _respPendTimerEnabled true means the next pending
        /// response may start the timer. _respPendTimerStarted marks a running timer.
        /// _respPendLimitReached is set by the timer callback on a thread-pool thread and read by
        /// Dispatch.
        /// </summary>
        protected TimerCallback _respPendingMaxTimeCallback;
        protected System.Threading.Timer _respPendingTimer;
        protected bool _respPendLimitReached;
        protected bool _respPendTimerEnabled;
        protected bool _respPendTimerStarted;
        #endregion

        #region Eventing
        /// <summary>
        /// Raised for feedback from both the device and the protocol. The forwarding handlers pass
        /// the original sender, while OnChannelFeedback passes this port.
        /// </summary>
        internal event EventHandler<FeedbackEventArgs> ChannelFeedbackEvent;
        public event EventHandler<ReceivedDataEventArgs> ReceivedDataEvent;
        internal event EventHandler<TeldarelExceptionEventArgs> CriticalCommsErrorEvent;
        #endregion
        #region Constructor(s)
        /// <summary>
        /// A null protocol, or one whose Name is not a ConfigProtocolType name, fails the
        /// compatibility check and the constructor throws InvalidOperationException. A null
        /// physicalSettings throws at the EndPointType read instead. Feedback handlers are attached
        /// before either check runs.
        /// </summary>
        public LogicalLinkPort(CommsDevice device, DiagnosticProtocol protocol, TeldarelConfig config, LogicalLinkPhysicalSettings physicalSettings, string portName, string useDescription)
        {
            _device = device;
            _protocol = protocol;
            _config = config;
            _physicalSettings = physicalSettings;
            PortUseDescription = useDescription;
            PortName = portName;
            CheckUserDefinedLicense();
            dispatchLock = new object();
            sendReceiveLock = new object();
            if (_device != null) { _device.DeviceFeedbackEvent += DeviceFeedbackEventHandler; }
            if (_protocol != null) { _protocol.ProtocolFeedbackEvent += ProtocolFeedbackEventHandler; }
            if (!EndPointIsCompatibleWithProtocol(physicalSettings.EndPointType, protocol)) { throw new InvalidOperationException("The protocol and end point combination is not supported"); }
        }

        /// <summary>
        /// Same as the other constructor, except that PortName and PortUseDescription stay null.
        /// </summary>
        public LogicalLinkPort(CommsDevice device, DiagnosticProtocol protocol, TeldarelConfig config, LogicalLinkPhysicalSettings phyiscalSettings)
        {
            _device = device;
            _protocol = protocol;
            _config = config;
            _physicalSettings = phyiscalSettings;
            dispatchLock = new object();
            sendReceiveLock = new object();
            CheckUserDefinedLicense();
            if (_device != null) { _device.DeviceFeedbackEvent += DeviceFeedbackEventHandler; }
            if (_protocol != null) { _protocol.ProtocolFeedbackEvent += ProtocolFeedbackEventHandler; }
            if (!EndPointIsCompatibleWithProtocol(phyiscalSettings.EndPointType, protocol)) { throw new InvalidOperationException("The protocol and end point combination is not supported"); }
        }

        /// <summary>
        /// Only ever sets the flag to true; without the license it keeps its default of false.
        /// </summary>
        private void CheckUserDefinedLicense()
        {
            if (LicensedElements.Instance.IsLicensedForUse("UserDefinedEndPoints"))
            {
                AllowEndPointTypeModification = true;
            }
        }
        #endregion

        #region Public Method
        /// <summary>
        /// periodic message
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="id"></param>
        /// <param name="periodicMsgId"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        public virtual TeldarelResult StartPeriodicMessage(CommsMessage msg, string id, out int periodicMsgId, int timeout)
        {
            // This -1 is always replaced on a normal return, because the device call must assign
            // its out argument.
            periodicMsgId = -1;
            return _device.StartPeriodicMessage(this, msg, id, out periodicMsgId, timeout);
        }

        public virtual TeldarelResult StopPeriodicMessage(int periodicMsgId)
        {
            // The port itself is passed so the device can tell which link owns the periodic
            // message.
            return _device.StopPeriodicMessage(this, periodicMsgId);
        }

        public void FlushBuffers()
        {
            _device.FlushBuffers(this);
        }

        /// <summary>
        /// Same effect as SetRetries; the next Configure or ChangeConfigure resets the count from
        /// config.
        /// </summary>
        public void SetCommsRetries(int overrideValue)
        {
            _commsRetries = overrideValue;
        }
        #endregion

        #region virtual methods
        /// <summary>
        /// Re-raises device feedback with the device as sender, so subscribers see where the
        /// feedback came from rather than this port.
        /// </summary>
        protected virtual void DeviceFeedbackEventHandler(object sender, FeedbackEventArgs e)
        {
            if (ChannelFeedbackEvent != null)
            {
                ChannelFeedbackEvent(sender, e);
            }
        }
        protected virtual void ProtocolFeedbackEventHandler(object sender, FeedbackEventArgs e)
        {
            if (ChannelFeedbackEvent != null)
            {
                ChannelFeedbackEvent(sender, e);
            }
        }
        /// <summary>
        /// Entry point for other kernel code to raise CriticalCommsErrorEvent; with no subscribers,
        /// nothing happens.
        /// </summary>
        internal void CriticalErrorEvent(object sender, TeldarelExceptionEventArgs eventArgs)
        {
            if (CriticalCommsErrorEvent != null) { CriticalCommsErrorEvent(sender, eventArgs); }
        }
        /// <summary>
        /// Configure binds this method as the keep-alive delegate. The base version throws, so a
        /// keep-alive only works through a derived override.
        /// </summary>
        public virtual TeldarelResult TesterPresent()
        {
            throw new NotImplementedException();
        }
        public virtual TeldarelResult Open()
        {
            return Device.OpenDevice();
        }
        /// <summary>
        /// Request
        /// </summary>
        /// <returns></returns>
        public virtual TeldarelResult StartComms(CommsMessage request, out CommsMessage response)
        {
            TeldarelResult result = new TeldarelResult();
            response = CommsMessage.Empty;

            // The protocol's filters are copied into a list and installed before any wake-up
            // attempt. If installing fails, the method returns that result and comms stay not
            // running.
            List<MessageFilter> filters = new List<MessageFilter>();
            foreach (MessageFilter item in _protocol.GetFilters())
            {
                filters.Add(item);
            }
            result = _device.AddFilters(this, filters);
            if (result.ErrorOccurred)
            {
                return result;
            }
            _logger.Debug("Device add filters successfully");
            
            // The do-while always makes one attempt, then repeats while attempts fail, up to
            // _initRetries attempts in total. With _initRetries 3 and every attempt failing, three
            // attempts run; with 0 or 1, exactly one runs.
            int i = 0;
            do
            {
                if (_wakeUpMode == ConfigParamEnums.FastInit.ToString())
                {
                    // The flag is set only around the FastInit wrap and device call, and it is
                    // cleared after the loop whatever the outcome.
                    Protocol.FastInitTargetAddress = true;
                    CommsMessage msg = _protocol.WrapMessage(request);
                    result = _device.FastInit(this, msg, out response);
                }
                else if (_wakeUpMode == ConfigParamEnums.DS2Comms.ToString())
                {
                    // DS2Comms sends the request as given and reads the reply through the derived
                    // Send and Receive, with no protocol wrapping here.
                    result = Send(request);
                    if (!result.ErrorOccurred)
                    {
                        result = Receive(out response);
                    }
                }
                else if (request.IsEmptyMessage && PhysicalSettings.EndPointType != BusEndPointType.ISO15031_ISO15765_4 && PhysicalSettings.EndPointType != BusEndPointType.KWP2000_ISO14230_4 && PhysicalSettings.EndPointType != BusEndPointType.Undefined)
                {
                    //Node Verification
                    if (_config.KeyExists(ConfigParameter.NodeVerificationMessage.ToString()))
                    {
                        // Node verification applies only to an empty request on endpoints other
                        // than ISO15031_ISO15765_4, KWP2000_ISO14230_4 and Undefined, and only
                        // when the config holds a non-empty message, which replaces the request.
                        // In any other case nothing is sent: result keeps the successful
                        // AddFilters value, the loop ends at once, and comms are marked running
                        // with an empty response.
                        if (!string.IsNullOrEmpty(_config[ConfigParameter.NodeVerificationMessage.ToString()]))
                        {
                            request = new CommsMessage(_config[ConfigParameter.NodeVerificationMessage.ToString()]);
                            result = Send(request);
                            if (!result.ErrorOccurred)
                            {
                                result = Receive(out response);
                            }
                        }
                    }
                }
                // The first successful attempt ends the retries.
                if (!result.ErrorOccurred) { break; }
                i++;
            } while (i < _initRetries);
            Protocol.FastInitTargetAddress = false;
            if (!result.ErrorOccurred)
            {
                // Only FastInit and NormalComms responses are unwrapped by the protocol; a
                // DS2Comms response, or an empty one, is returned as received.
                if (!response.IsEmptyMessage)
                {
                    if (_wakeUpMode == ConfigParamEnums.FastInit.ToString() || _wakeUpMode == ConfigParamEnums.NormalComms.ToString())
                    {
                        response = _protocol.UnwrapMessage(response);
                    }
                }
                // Marks the link running, which is what lets KeepAwakeEnabled become true
                // afterwards.
                _isCommsRunning = true;
            }
            else
            {
                // On failure, the same protocol filters are removed again. A failed removal is
                // only logged, and the wake-up result is still what is returned.
                filters = new List<MessageFilter>();
                foreach (MessageFilter item in _protocol.GetFilters())
                {
                    filters.Add(item);
                }
                if (_device.RemoveFilters(this, filters).ErrorOccurred)
                {
                    _logger.Warn("Remove filters failed");
                }
                else
                {
                    _logger.Debug("Successfully Remove filters");
                }
            }
            return result;
        }

        protected virtual bool IsValidEndPointType(string linkEndPoint)
        {
            try
            {
                // The parse ignores case. Any failure, including a null or empty string, falls to
                // the catch block, which logs and gives false.
                BusEndPointType endPointType = (BusEndPointType)Enum.Parse(typeof(BusEndPointType), linkEndPoint, true);
                return true;
            }
            catch
            {
                _logger.Error("Unknown or invalid Logical Link End Point specified [{0}]", linkEndPoint);
            }
            return false;
        }

        public virtual TeldarelResult Configure()
        {
            // Copies link settings from the config into fields. A default applies where a key is
            // absent or its text fails to parse. The protocol's own Configure runs last, and its
            // result becomes the return value. ChangeConfigure and SetBaudRate rerun this method,
            // so every call resets overrides made through SetCommsRetries, SetRetries,
            // SetReqRespPendingTime and RxTimeout.
            TeldarelResult configChannelResult = new TeldarelResult();
            try
            {
                bool isValidLinkEndPointType = false;
                // A missing or unparsable LinkEndPointType returns a NotLicensed result here,
                // before any other setting is read.
                if (_config.KeyExists(ConfigParameter.LinkEndPointType))
                {
                    isValidLinkEndPointType = IsValidEndPointType(_config[ConfigParameter.LinkEndPointType.ToString()]);
                }
                if (!isValidLinkEndPointType)
                {
                    return new TeldarelResult(GenericTeldarelExceptions.NotLicensed);
                }

                LinkInformation = new BusInformation(_config[ConfigParameter.LinkEndPointType.ToString()]);
                LinkInformation.ResetData();

                // A positive TimingRespPendingMaxCmpd creates a timer with due time Infinite, so
                // it is not running until Dispatch starts it. Zero or negative disposes any
                // existing timer and turns the limit off. Text that does not parse leaves the
                // timer state as it was.
                if (_config.KeyExists(ConfigParameter.TimingRespPendingMaxCmpd))
                {
                    int respPendTimeLimit = 0;
                    if (Int32.TryParse(_config[ConfigParameter.TimingRespPendingMaxCmpd.ToString()], out respPendTimeLimit))
                    {
                        _responsePendingLimit = respPendTimeLimit;
                        if (_responsePendingLimit > 0)
                        {
                            _respPendTimerEnabled = true;
                            _respPendingMaxTimeCallback = new TimerCallback(RespPendCallback);
                            _respPendingTimer = new System.Threading.Timer(_respPendingMaxTimeCallback, null, Timeout.Infinite, _responsePendingLimit);
                        }
                        else
                        {
                            if (_respPendingTimer != null)
                            {
                                _respPendingTimer.Dispose();
                                _respPendingTimer = null;
                            }
                            _respPendTimerEnabled = false;
                            _responsePendingLimit = 0;
                        }
                        // Clears a limit flag left over from an earlier dispatch, so the first
                        // pending run after reconfiguring starts clean.
                        _respPendLimitReached = false;
                    }
                }
                // Unlike most settings below, busy retries, receive retries, fast-scan timing and
                // CAN scan timing have no default here. A missing or unparsable key keeps whatever
                // value the field held before.
                if (_config.KeyExists(ConfigParameter.CommsRespBusyRetries))
                {
                    int busyRetries = 0;
                    if (Int32.TryParse(_config[ConfigParameter.CommsRespBusyRetries.ToString()], out busyRetries))
                    {
                        _busyRetries = busyRetries;
                    }
                }
                if (_config.KeyExists(ConfigParameter.CommsReceiveRetryAttempts))
                {
                    int rxRetries = 0;
                    if (Int32.TryParse(_config[ConfigParameter.CommsReceiveRetryAttempts.ToString()], out rxRetries))
                    {
                        _rxRetries = rxRetries;
                    }
                }
                if (_config.KeyExists(ConfigParameter.TimingUsingFastEcuScan))
                {
                    bool userFastScanTiming = false;
                    if (Boolean.TryParse(_config[ConfigParameter.TimingUsingFastEcuScan.ToString()], out userFastScanTiming))
                    {
                        UseFastScanTiming = userFastScanTiming;
                    }
                }
                

                if (_config.KeyExists(ConfigParameter.TimingCanEcuScan))
                {
                    int timingCanEcuScan = 0;
                    if (Int32.TryParse(_config[ConfigParameter.TimingCanEcuScan.ToString()], out timingCanEcuScan))
                    {
                        TimingCanEcuScan = timingCanEcuScan;
                    }
                }
              
                #region keepalive related
                //tester present
                string forcedAwakeParam = "";

                // Keep-alive starts disabled on every run. A parsed true enables it; a parsed
                // false also stops a keep-alive that is already running.
                _keepAliveEnabled = false;
                if (_config.KeyExists(ConfigParameter.KeepAliveEnabled))
                {
                    bool keepAliveEnabled = false;
                    if (Boolean.TryParse(_config[ConfigParameter.KeepAliveEnabled.ToString()], out keepAliveEnabled))
                    {
                        _keepAliveEnabled = keepAliveEnabled;
                    }
                    if (_commsKeepAlive != null && !_keepAliveEnabled)
                    {
                        _commsKeepAlive.StopKeepAlive();
                    }
                }

                // Only the exact text Cyclic selects cyclic keep-alive; any other value, or no
                // key, leaves it off.
                _forcedKeepAwake = false;
                if (_config.KeyExists(ConfigParameter.KeepAliveCallbackType))
                {
                    forcedAwakeParam = _config[ConfigParameter.KeepAliveCallbackType.ToString()];
                    if (forcedAwakeParam == ConfigParamEnums.Cyclic.ToString())
                    {
                        _forcedKeepAwake = true;
                    }
                }

                // Convert.ToBoolean accepts only true/false text, ignoring case and surrounding
                // spaces, and gives false for null. Other text throws FormatException, which the
                // catch block turns into a failed result with keep-alive off.
                _keepAliveResponseRequired = Convert.ToBoolean(_config[ConfigParameter.KeepAliveResponseRequired.ToString()]);
                _keepAliveCallbackTime = ConvertUtil.ToInt32(_config[ConfigParameter.KeepAliveCallbackTime.ToString()]);
                // A callback time of zero leaves any existing keep-alive object unchanged. A
                // non-zero time updates the existing object, or creates one bound to TesterPresent
                // at that interval.
                if (_keepAliveCallbackTime != 0)
                {
                    if (_commsKeepAlive != null)
                    {
                        //update the value here when device connected;
                        _commsKeepAlive.KeepAwakeTimeout = _keepAliveCallbackTime;
                    }
                    else
                    {
                        _commsKeepAlive = new CommsKeepAlive(new keepAliveDelegate(TesterPresent), _keepAliveCallbackTime);
                    }
                }

                #endregion keepalive related


                // Wake-up mode falls back to NormalComms when StartCommsType is absent; its value
                // is not validated here.
                string commsProperty = ConfigParamEnums.NormalComms.ToString();
                _wakeUpMode = commsProperty;
                if (_config.KeyExists(ConfigParameter.StartCommsType))
                {
                    _wakeUpMode = _config[ConfigParameter.StartCommsType.ToString()];
                }
                // Defaults to one attempt. A parsed 0 or negative value still allows one
                // StartComms attempt, because StartComms loops with do-while.
                _initRetries = 1;
                if (_config.KeyExists(ConfigParameter.CommsInitAttempts))
                {
                    int initRetries = 0;
                    if (Int32.TryParse(_config[ConfigParameter.CommsInitAttempts.ToString()], out initRetries))
                    {
                        _initRetries = initRetries;
                    }
                }
                // Pending responses are handled unless CommsHandleRespPending parses to false.
                _handleRespPending = true;
                if (_config.KeyExists(ConfigParameter.CommsHandleRespPending))
                {
                    bool handlePend = false;
                    if (Boolean.TryParse(_config[ConfigParameter.CommsHandleRespPending.ToString()], out handlePend))
                    {
                        _handleRespPending = handlePend;
                    }
                }
                // Defaults to 10000 ms. On a parse failure TryParse writes 0 into the local, but
                // the field keeps 10000 because it is assigned only on success.
                _reqRespPendingTime = 10000;
                if (_config.KeyExists(ConfigParameter.TimingRespPendingTimeToLive))
                {
                    int respPendTime = 10000;
                    if (Int32.TryParse(_config[ConfigParameter.TimingRespPendingTimeToLive.ToString()], out respPendTime))
                    {
                        _reqRespPendingTime = respPendTime;
                    }
                }
                // Receive and transmit timeouts both default to 5500 when their keys are missing
                // or unparsable.
                _rxTimeout = 5500;
                if (_config.KeyExists(ConfigParameter.TimingMaxReqRespTime))
                {
                    int rxtimeout;
                    if (Int32.TryParse(_config[ConfigParameter.TimingMaxReqRespTime.ToString()], out rxtimeout))
                    {
                        _rxTimeout = rxtimeout;
                    }
                }
                _txTimeout = 5500;
                if (_config.KeyExists(ConfigParameter.TimingMaxReqAckTime))
                {
                    int txtimeout;
                    if (Int32.TryParse(_config[ConfigParameter.TimingMaxReqAckTime.ToString()], out txtimeout))
                    {
                        _txTimeout = txtimeout;
                    }
                }
                // Defaults to 3 retries, replacing any earlier override.
                _commsRetries = 3;
                if (_config.KeyExists(ConfigParameter.CommsRetryAttempts))
                {
                    int commsRetries = 0;
                    if (Int32.TryParse(_config[ConfigParameter.CommsRetryAttempts.ToString()], out commsRetries))
                    {
                        _commsRetries = commsRetries;
                    }
                }
                if (_config.KeyExists(ConfigParameter.LinkDevLogging))
                {
                    bool value = false;
                    if (Boolean.TryParse(_config[ConfigParameter.LinkDevLogging.ToString()], out value))
                    {
                        _linkDeveloperLoggingEnabled = value;
                    }
                }
                // Whenever the key exists, developer comms logging is first reset to off. It is
                // turned on only for a parsed true with the EngineeringFunctions license; without
                // the license a warning is logged and it stays off.
                if (_config.KeyExists(ConfigParameter.CommsDevLogging))
                {
                    _commsDeveloperLoggingEnabled = false;
                  
                    bool value = false;
                    if (Boolean.TryParse(_config[ConfigParameter.CommsDevLogging.ToString()], out value))
                    {
                        if (value)                       
                        {
                            if (LicensedElements.Instance.IsLicensedForUse("EngineeringFunctions"))
                            {
                                _commsDeveloperLoggingEnabled = true;
                            }
                            else
                            {
                                _logger.Warn("Trying to enable engineering debug functions without license - disabling");
                            }
                        }
                    }
                }
                if (_config.KeyExists(ConfigParameter.TimingDevLogging))
                {
                    bool value = false;
                    if (Boolean.TryParse(_config[ConfigParameter.TimingDevLogging.ToString()], out value))
                    {
                        _timingDeveloperLoggingEnabled = value;
                    }
                }
                if (_config.KeyExists(ConfigParameter.CommsIndicationWaitTime))
                {
                    int indicationLoops = 0;
                    if (Int32.TryParse(_config[ConfigParameter.CommsIndicationWaitTime.ToString()], out indicationLoops))
                    {
                        // Integer division by 5: a wait time of 1000 gives 200 loops, and 7 gives
                        // 1.
                        _indicationLoops = indicationLoops / 5;
                    }
                }
                // Runs after all link fields are set, and its result replaces the success result
                // created at the start.
                configChannelResult = Protocol.Configure();
            }
            catch(Exception ex)
            {
                // Goes through the KeepAwakeEnabled setter, so any keep-alive is stopped and False
                // is written into the config, not just the field.
                KeepAwakeEnabled = false;
                _isCommsRunning = false;
                configChannelResult = new TeldarelResult(ex, ExceptionClassification.Error, ExceptionNumber.CommsDeviceKeepAwakeModeFailed, "Could not configure Channel", string.Empty);
            }
            return configChannelResult;
        }
        public virtual TeldarelResult Close()
        {
            throw new NotImplementedException();
        }
        public virtual TeldarelResult Reset()
        {
            throw new NotImplementedException();
        }
        public virtual TeldarelResult StopComms(CommsMessage request, out CommsMessage response)
        {
            throw new NotImplementedException();
        }
        public virtual TeldarelResult Send(CommsMessage requestPayload)
        {
            throw new NotImplementedException();
        }
        public virtual TeldarelResult SendMultiple(CommsMessage requestPayload)
        {
            throw new NotImplementedException();
        }
        public virtual TeldarelResult Receive(out CommsMessage response)
        {
            throw new NotImplementedException();
        }

        public virtual TeldarelResult ReceiveMultiple(out List<CommsMessage> responses)
        {
            throw new NotImplementedException();
        }
        public virtual TeldarelResult InitChannel()
        {
            throw new NotImplementedException();
        }
        public virtual TeldarelResult PermanentUpdateParam(Dictionary<string,string> configDic)
        {
            throw new NotImplementedException();
        }

        public virtual TeldarelResult UpdateParam(Dictionary<string, string> configDic)
        {
            throw new NotImplementedException();
        }
        /// <summary>
        /// True only for Error and LinkEstablishmentFailed; every other status, including Timeout
        /// and Busy, gives false.
        /// </summary>
        protected bool TransactFail(CommsDataStreamStatus status)
        {
            if (status == CommsDataStreamStatus.Error || status == CommsDataStreamStatus.LinkEstablishmentFailed)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Compares underlying enum values, so every status declared at or before InProgress counts
        /// as still awaiting a response.
        /// </summary>
        protected bool TransactRetry(CommsDataStreamStatus status)
        {
            if (status <= CommsDataStreamStatus.InProgress)
            {
                return true;
            }
            return false;
        }

        public virtual void Dispatch(ref CommsDataStream transaction)
        {
            try
            {
                // A transaction without its own protocol uses this port's protocol.
                if (transaction.Protocol == null) { transaction.Protocol = Protocol; }
                // cnt is overwritten by the retry bookkeeping at the end of each pass, before the
                // loop condition reads it.
                int cnt = 1;
                // Non-busy repeats use up the transaction's own Retries, and busy repeats use up a
                // per-call copy of _busyRetries; the two counts are independent.
                int retries = transaction.Retries;
                int busyRetries = _busyRetries;
                bool busyFailure = false;
                // The transaction's receive timeout replaces whatever _rxTimeout held. It is
                // restored after each receive phase, because pending handling changes it.
                _rxTimeout = transaction.CurrentRxTimeout;
                do
                {
                    transaction.Reset();
                    busyFailure = false;

                    #region Send
                    // A null or empty request skips the send, so the pass only receives.
                    if ((transaction.RequestPayload != null) && (!transaction.RequestPayload.IsEmptyMessage))
                    {
                        TeldarelResult sendResult = Send(transaction.RequestPayload);
                        transaction.SetErrorDetail(sendResult);
                    }
                    else
                    {
                        cnt = 0;
                    }
                    #endregion

                    #region Receive
                    //Receive attempts for pending messages
                    int Rec_Cnt = 0;
                    // Keeps receiving while the status is at or before InProgress and
                    // ErrorOccurred is false. If the send's result leaves ErrorOccurred true, no
                    // receive is attempted.
                    while (TransactRetry(transaction.Status) && !transaction.ErrorOccurred)
                    {
                        // Each receive cycle restarts the keep-alive timer while keep-alive is
                        // enabled and not cyclic.
                        if (_keepAliveEnabled && !_forcedKeepAwake && _commsKeepAlive != null)
                        {
                            _commsKeepAlive.ResetKeepAliveTimer();
                        }

                        busyFailure = false;
                        if (transaction.ResponseRequired)
                        { //Begin transaction receive
                            CommsMessage response;
                            // The response is stored on the transaction even when Receive reports
                            // an error.
                            TeldarelResult receiveResult = Receive(out response);
                            if (receiveResult.ErrorOccurred) { transaction.SetErrorDetail(receiveResult); }
                            Rec_Cnt++;
                            transaction.FullResponse = response;
                            //outside of while loop
                            if (transaction.Status != CommsDataStreamStatus.InProgress)
                            {
                                //Cyclic Response Pending function.
                                //Can provide a dummy response to keep TELDAREL 'awake'. Response is not passed back to calling function
                                //response required by calling funtion is then succesfully captured on a later cycle of while loop
                                #region Cyclic Response Pending Function
                                if (transaction.Status == CommsDataStreamStatus.Pending)
                                {
                                    // With pending handling off, the loop stops at the first
                                    // pending response and the status stays Pending. The final
                                    // check below then turns that into a
                                    // DS_ChannelDispatchFailureUnspecified error.
                                    if (!_handleRespPending)
                                    {
                                        _logger.Warn("Pending response was not handled...");
                                        break;
                                    }
                                    // Only the first pending response of a run starts the timer.
                                    // The enabled flag is cleared here and set again when the run
                                    // ends or times out.
                                    if (_respPendTimerEnabled)
                                    {
                                        _respPendTimerEnabled = false;
                                        ResetAndStartRespPendingTimer();
                                    }
                                    // RespPendCallback sets this flag on a timer thread once
                                    // _responsePendingLimit ms have passed since the first pending
                                    // response. Example: with a limit of 3000 and pending
                                    // responses every 2000 ms, the pending response at 4000 ms
                                    // sees the flag, the status becomes Timeout, and the loop
                                    // stops.
                                    if (_respPendLimitReached)
                                    {
                                        _respPendTimerEnabled = true;
                                        _respPendLimitReached = false;
                                        transaction.Status = CommsDataStreamStatus.Timeout;
                                        _logger.Error("Pending completion time-out...");
                                        break;
                                    }
                                    // The next Receive in this loop runs while _rxTimeout holds
                                    // the pending wait time instead of the transaction's timeout.
                                    _rxTimeout = _reqRespPendingTime;
                                }
                                #endregion
                                else
                                {
                                    // Any status other than Pending or InProgress ends a pending
                                    // run. A started or expired timer is stopped, and the flags
                                    // are reset so the next run can start it again.
                                    if (_respPendingTimer != null && (_respPendTimerStarted || _respPendLimitReached))
                                    {
                                        _respPendTimerEnabled = true;
                                        _respPendLimitReached = false;
                                        _respPendTimerStarted = false;
                                        _respPendingTimer.Change(Timeout.Infinite, 1);
                                    }
                                    _rxTimeout = transaction.CurrentRxTimeout;                                                                 
                                }
                            }
                            // An empty response with a Timeout status, or a
                            // LinkEstablishmentFailed status, marks the pass for a repeat.
                            if (transaction.FullResponse == null || transaction.FullResponse.Length == 0)
                            {
                                if (transaction.Status == CommsDataStreamStatus.Timeout)
                                {
                                    busyFailure = true;
                                }
                            }
                            if (transaction.Status == CommsDataStreamStatus.LinkEstablishmentFailed)                                
                            {
                                busyFailure = true;
                            }
                        }
                        else
                        {
                            // When no response is needed, the transaction completes right after
                            // sending and the receive loop ends.
                            transaction.Status = CommsDataStreamStatus.Complete;
                            busyFailure = false;
                            cnt = 0;
                        }
                    }
                    #endregion
                    // Restores the transaction timeout that pending handling may have replaced.
                    _rxTimeout = transaction.CurrentRxTimeout;

                    // Example: with _busyRetries 2 and Busy on every pass, three passes run; with
                    // Retries 3 and an empty timeout on every pass, three passes also run. A Busy
                    // pass does not use up Retries, and other failures leave busyFailure false and
                    // end the loop.
                    if (transaction.Status == CommsDataStreamStatus.Busy)
                    {
                        busyFailure = true;
                        busyRetries--;
                        cnt = busyRetries;
                    }
                    else
                    {
                        retries--;
                        cnt = retries;
                    }
                    // For ReadUntilTimeout transactions a timeout is the normal end, so the status
                    // becomes Complete and the recorded error is replaced with an empty result.
                    if (transaction.Status == CommsDataStreamStatus.Timeout && (transaction.IsMoreToReadDelegate == CommsDataStream.ReadUntilTimeout))
                    {
                        transaction.Status = CommsDataStreamStatus.Complete;
                        transaction.SetErrorDetail(new TeldarelResult()); //Clear the error
                    }
                } while ((busyFailure) && (cnt > 0));

                // A status still not Complete, with no error recorded, becomes a
                // DS_ChannelDispatchFailureUnspecified error that names the status.
                if (!transaction.ErrorOccurred && transaction.Status != CommsDataStreamStatus.Complete)
                {
                    transaction.SetErrorDetail(new TeldarelResult(null, ExceptionClassification.Error, ExceptionNumber.DS_ChannelDispatchFailureUnspecified, string.Format("Transaction status is not \'Complete\' (Status = {0})", transaction.Status.ToString()), ""));                    
                }
            

            }
            catch (Exception ex)
            {
                // Exceptions are recorded on the transaction as Fatal instead of propagating, so
                // callers must check the transaction afterwards.
                transaction.SetErrorDetail(new TeldarelResult(ex, ExceptionClassification.Fatal, ExceptionNumber.DiagnosticsDispatchError, "Unknown Exception in Channel.Dispatch", string.Empty));
            }
        }
        public virtual void DispatchMultiple(ref CommsDataStream transaction)
        {
            try
            {
                // Holds this port's own dispatchLock for the whole exchange, so DispatchMultiple
                // and LoggingDispatch on the same port never overlap; Dispatch does not take this
                // lock.
                lock (dispatchLock)
                {
                    if (transaction.Protocol == null) { transaction.Protocol = Protocol; }
                    // Retries come from _commsRetries here, not from the transaction as they do in
                    // Dispatch.
                    int retryCnt = _commsRetries;
                    int busyRetryCnt = _busyRetries;
                    bool retryFailure = false;
                    do
                    {
                        transaction.Reset();
                        retryFailure = false;
                        #region Send
                        // Unlike Dispatch, a non-null but empty request is still sent.
                        if (transaction.RequestPayload != null)
                        {

                            transaction.SetErrorDetail(SendMultiple(transaction.RequestPayload));
                        }
                        else
                        {
                            retryCnt = 0;
                        }
                        #endregion
                        #region Receive
                        //Receive attempts for pending messages
                        byte busyRetries = 0;

                        // Receives while the status is Idle or Pending, or is Error with fewer
                        // than five receives so far in this pass, and only while no exception
                        // detail is recorded.
                        while (((transaction.Status == CommsDataStreamStatus.Idle) ||
                            (transaction.Status == CommsDataStreamStatus.Pending) ||
                            ((transaction.Status == CommsDataStreamStatus.Error) && (busyRetries < 5))) &&
                            (transaction.ExceptionDetails == null))
                        {
                            if (transaction.Status == CommsDataStreamStatus.Pending)
                            {
                                // Pending responses use TimingRespPendingTimeToLive read straight
                                // from the config, or 2000 ms. Dispatch uses _reqRespPendingTime
                                // instead, and there is no pending-run timer here.
                                _rxTimeout = 2000;
                                if (_config.KeyExists(ConfigParameter.TimingRespPendingTimeToLive))
                                {
                                    int time = 2000;
                                    if (Int32.TryParse(_config[ConfigParameter.TimingRespPendingTimeToLive.ToString()], out time))
                                    {
                                        _rxTimeout = time;
                                    }
                                }
                            }
                            else
                            {
                                _rxTimeout = transaction.CurrentRxTimeout;
                            }
                            CommsMessage response;
                            transaction.SetErrorDetail(Receive(out response));
                            busyRetries++;
                            transaction.FullResponse = response;

                            if (transaction.FullResponse == null || transaction.FullResponse.Length == 0)
                            {
                                if (transaction.Status == CommsDataStreamStatus.Timeout)
                                {
                                    retryFailure = true;
                                }
                            }
                            // An Error status marks the pass for a repeat, as an empty timeout
                            // does.
                            if (transaction.Status == CommsDataStreamStatus.Error)
                            {
                                retryFailure = true;
                            }
                        }
                        #endregion
                        _rxTimeout = transaction.CurrentRxTimeout;

                        // Example: with _busyRetries 2 and Busy on every pass, retryCnt takes the
                        // values 2, 1 and 0, so three passes run.
                        if (transaction.Status == CommsDataStreamStatus.Busy)
                        {
                            retryFailure = true;
                            // Post-decrement of a per-call copy: retryCnt gets the value before
                            // the decrement, and the configured count is not consumed.
                            retryCnt = busyRetryCnt--;
                        }
                        else
                        {
                            // Non-busy repeats count down from _commsRetries; with 3 and a timeout
                            // on every pass, three passes run.
                            retryCnt--;
                        }
                        if (transaction.Status == CommsDataStreamStatus.Timeout && (transaction.IsMoreToReadDelegate == CommsDataStream.ReadUntilTimeout))
                        {
                            transaction.Status = CommsDataStreamStatus.Complete;
                        }
                    } while ((retryFailure) && (retryCnt > 0));
                }
            }
            catch (Exception ex)
            {
                transaction.SetErrorDetail(new TeldarelResult(ex, ExceptionClassification.Fatal, ExceptionNumber.DiagnosticsDispatchError, "Unknown Exception in Channel.Dispatch", string.Empty));
            }

            if (transaction.ExceptionDetails != null)
            {
                // Debug.WriteLine is compiled only into DEBUG builds, so release builds report
                // nothing here.
                System.Diagnostics.Debug.WriteLine(string.Format("CommsDataStream Error  {0}", transaction.ExceptionDetails));
            }
        }
        /// <summary>
        /// Receive-only counterpart that reads through Device.ReceiveMultiple without sending, and
        /// returns the transaction it was given.
        /// </summary>
        public virtual CommsDataStream LoggingDispatch(CommsDataStream transaction)
        {
            try
            {
                lock (dispatchLock)
                {
                    if (transaction.Protocol == null) { transaction.Protocol = Protocol; }
                    // Because retryCnt starts at 0, the post-decrement test in the loop condition
                    // is false the first time it is checked, so the outer loop makes a single
                    // pass.
                    int retryCnt = 0;
                    bool retryFailure = false;
                    do
                    {
                        transaction.Reset();
                        retryFailure = false;

                        #region Receive
                        //Receive
                        while (((transaction.Status == CommsDataStreamStatus.Idle) ||
                            (transaction.Status == CommsDataStreamStatus.Pending)) &&
                            (transaction.ExceptionDetails == null))
                        {
                            _rxTimeout = transaction.CurrentRxTimeout;

                            List<CommsMessage> response = new List<CommsMessage>();
                            TeldarelResult receiveResult = Device.ReceiveMultiple(this, out response);
                            transaction.SetErrorDetail(receiveResult);

                            // Each received message is assigned to FullResponse in order; an empty
                            // list leaves FullResponse as it was.
                            foreach (CommsMessage itm in response)
                            {
                                transaction.FullResponse = itm;
                            }
                            if (transaction.FullResponse == null || transaction.FullResponse.Length == 0)
                            {
                                if (transaction.Status == CommsDataStreamStatus.Timeout)
                                {
                                    retryFailure = true;
                                }
                                else
                                {
                                    // An empty read that is not a timeout pauses 1 ms before
                                    // polling again, instead of spinning.
                                    System.Threading.Thread.Sleep(1);
                                }
                            }
                        }
                        #endregion
                        if (transaction.Status == CommsDataStreamStatus.Busy)
                        {
                            retryFailure = true;
                        }
                        if (transaction.Status == CommsDataStreamStatus.Timeout && (transaction.IsMoreToReadDelegate == CommsDataStream.ReadUntilTimeout))
                        {
                            transaction.Status = CommsDataStreamStatus.Complete;
                        }
                    } while ((retryFailure) && (retryCnt-- > 0));
                }
            }
            catch (Exception ex)
            {
                transaction.SetErrorDetail(new TeldarelResult(ex, ExceptionClassification.Fatal, ExceptionNumber.DiagnosticsDispatchError, "Unknown Exception in Channel.Dispatch", string.Empty));
            }
            return transaction;
        }

        /// <summary>
        /// Change configure. only when link is existed
        /// </summary>
        /// <param name="configDic"></param>
        /// <returns></returns>
        public virtual TeldarelResult ChangeConfigure(Dictionary<string, string> configDic)
        {
            // Writes each key that already exists, then reruns Configure after each one. With n
            // known keys, Configure runs n times and the last run's result is returned, replacing
            // any earlier failure. Unknown keys are logged and skipped; if none match, the newly
            // created result is returned. A null dictionary throws inside the try and yields the
            // Fatal result.
            TeldarelResult result = new TeldarelResult();
            try
            {
                foreach (string key in configDic.Keys)
                {
                    if (_config.KeyExists(key))
                    {
                        _config[key] = configDic[key];
                        result = Configure();
                    }
                    else
                    {
                        _logger.Warn("Can't find parameter[{0}] in TELDAREL ConfigData. skipped it.", key);
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.Error("Exception occurred when changing configure. Details: {0}", ex.Message);
                return new TeldarelResult(ex, ExceptionClassification.Fatal, ExceptionNumber.ChangeConfigurationUnknowError, "Unknown Exception in Channel.ChangeConfigure", string.Empty);
            }
            return result;
        }

        public virtual TeldarelResult SetBaudRate(int channelSpeed)
        {
            // Configure then rereads the whole config, not just the speed, so every other override
            // is reset too.
            _physicalSettings.SetBaudRate(channelSpeed);
            return Configure();
        }

        public virtual bool EndPointIsCompatibleWithProtocol(BusEndPointType endPointType, DiagnosticProtocol protocol)
        {
            // Endpoint types not named in the switch, such as Undefined, leave the list empty and
            // always give false. Example: UDSonCAN_IS015765_500 with a protocol named CCP gives
            // true, and with DS2 gives false.
            List<ConfigProtocolType> compatibleProtocols = new List<ConfigProtocolType>();
            switch (endPointType)
            {
                case BusEndPointType.UDSonCAN_IS015765_250:
                case BusEndPointType.UDSonCAN_IS015765_500:
                case BusEndPointType.UDS_IS014229_251:
                case BusEndPointType.UDS_IS014229_252:
                case BusEndPointType.UDSonCAN:
                case BusEndPointType.PowertrainCan:
                case BusEndPointType.TertiaryCan:
                case BusEndPointType.UDSonK_KWP2000:
                case BusEndPointType.CCP_ASAM_2_MC_V1_2_1:
                    compatibleProtocols.Add(ConfigProtocolType.UDSonCAN);
                    compatibleProtocols.Add(ConfigProtocolType.CCP);
                    break;
                case BusEndPointType.UDSonIP_IS013400:
                    compatibleProtocols.Add(ConfigProtocolType.UDSonIP);
                    break;
                case BusEndPointType.ISO15031_ISO15765_4:
                    compatibleProtocols.Add(ConfigProtocolType.DS2);
                    break;
                case BusEndPointType.KWP2000_ISO14230_4:
                    compatibleProtocols.Add(ConfigProtocolType.Keyword2000);
                    break;
               
            }

            try
            {
                // The protocol name must match a ConfigProtocolType name exactly, including case.
                // A parse failure or a null protocol throws into the empty catch, and the method
                // returns false.
                ConfigProtocolType portType = (ConfigProtocolType)Enum.Parse(typeof(ConfigProtocolType), protocol.Name);
                if (compatibleProtocols.Contains(portType)) { return true; }
            }
            catch { }
            return false;
        }
        #endregion

        #region protected methods
        protected virtual void OnChannelFeedback(FeedbackEventArgs e)
        {
            // Copying the delegate first means a handler removed between the null check and the
            // call cannot cause a NullReferenceException.
            EventHandler<FeedbackEventArgs> handler = ChannelFeedbackEvent;
            if (handler != null) { handler(this, e); }
        }

        public virtual void OnReceivedData(ReceivedDataEventArgs e)
        {
            // Raises ReceivedDataEvent with this port as sender; nothing in this class calls it
            // itself.
            EventHandler<ReceivedDataEventArgs> handler = ReceivedDataEvent;
            if (handler != null) { handler(this, e); }

        }
        #endregion
        #region Helper Methods

        /// <summary>
        /// Writes the same field as SetCommsRetries, with the same reset on the next Configure.
        /// </summary>
        public void SetRetries(int count)
        {
            _commsRetries = count;
        }

        protected void ResetAndStopRespPendingTimer()
        {
            // Run from the timer callback: it records that the limit was reached, for Dispatch to
            // see on its next pending response, and disables the timer by setting the due time to
            // Infinite.
            _respPendLimitReached = true;
            _respPendTimerStarted = false;
            _respPendingTimer.Change(Timeout.Infinite, 1);
        }

        protected void RespPendCallback(object state)
        {
            ResetAndStopRespPendingTimer();
        }

        protected void ResetAndStartRespPendingTimer()
        {
            // Starts counting from zero, with the first firing after _responsePendingLimit ms.
            // Dispatch calls this only when _respPendTimerEnabled is true, and Configure sets that
            // flag only when it creates the timer.
            _respPendLimitReached = false;
            _respPendTimerStarted = true;
            if (_responsePendingLimit > 0)
            {
                _respPendingTimer.Change(_responsePendingLimit, _responsePendingLimit);
            }
        }

        public void SetReqRespPendingTime(int newTimeToLive)
        {
            // Overwritten by the next Configure, which rereads TimingRespPendingTimeToLive or
            // restores 10000.
            _reqRespPendingTime = newTimeToLive;
        }

        public void StopKeepAwake()
        {
            // Does nothing until Configure has created the keep-alive object with a non-zero
            // callback time; the same holds for StartKeepAwake and ForceKeepAwake.
            if (_commsKeepAlive != null)
            {
                _commsKeepAlive.StopKeepAlive();
            }
        }

        /// <summary>
        /// Starts the keep-alive directly, without checking IsCommsRunning as the KeepAwakeEnabled
        /// setter does.
        /// </summary>
        public void StartKeepAwake()
        {
            if (_commsKeepAlive != null)
            {
                _commsKeepAlive.StartKeepAlive();
            }
        }

        public void ForceKeepAwake()
        {
            if (_commsKeepAlive != null)
            {
                _commsKeepAlive.ForceKeepAlive();
            }
        }
        /// <summary>
        /// Per-instance lock, created here and again in each constructor, and separate from the
        /// static per-endpoint locks returned by LinkDispatchLock.
        /// </summary>
        protected object dispatchLock = new object();
        #endregion
    }
}
