/*
 * Runs one PDU logical link over a comms device. Open connects the link, Configure reads
 * keep-alive and protocol settings from _config and writes PDU com parameters, and Close and
 * InitChannel tear the link down and clear its state. Requests go out through Dispatch, Send and
 * SendMultiple, which share locks and reset a keep-alive timer. That timer calls TesterPresent,
 * and TesterPresent routes its message back through Dispatch. ChangeConfigure applies runtime
 * updates, splitting plain config keys from com parameters.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using TELDAREL.Devices.PDU.Configuration;
using TELDAREL.Devices.PDU.DataTypes;
using TELDAREL.Messaging.Comms;
using TELDAREL.Messaging.Networks;
using TELDAREL.Messaging.Results;
using TELDAREL.Messaging.Results.Feedback;
using TELDAREL.Kernel.Configuration;
using TELDAREL.Kernel.Configuration.Validation;
using TELDAREL.Kernel.Devices;
using TELDAREL.Kernel.LogicalLink;
using TELDAREL.Kernel.Protocols;
using TELDAREL.Support.Conversion;
using NLog;

namespace TELDAREL.Devices.PDU.TELDARELInterface
{
    /// <summary>
    /// Every com-parameter operation casts _device to PduCommsDevice, so SetIOCtrl,
    /// UpdatePduComParam, GetPduComParam, TesterPresent and the two update methods throw
    /// InvalidCastException if the device given to the constructor is of any other type.
    /// </summary>
    public class PduChannel : LogicalLinkPort
    {
        private static Logger _logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Both flag fields are parsed from text names. "NONE" is the baseline that the
        /// constructor, InitChannel and GetConnectFlags reset to, and GetConnectFlags extends it
        /// with CHECKSUM_MODE.
        /// </summary>
        protected ITeldarelCodeType _cllCreateFlags = new PduCllCreateFlag();
        protected ITeldarelCodeType _txFlags = new PduTxFlags();
        /// <summary>
        /// TesterPresent sets this for the length of each call, and StopComms polls it so the
        /// keep-alive timer is stopped only after an in-flight keep-awake send.
        /// </summary>
        protected bool _isTesterPresentRunning = false;
        protected bool _isChannelConfigured = false;

        /// <summary>
        /// Only sets fields and logs; no device call is made here, so the link exists on the device
        /// only after Open.
        /// </summary>
        public PduChannel(TELDAREL.Kernel.Devices.CommsDevice device, DiagnosticProtocol protocol, TeldarelConfig config, LogicalLinkPhysicalSettings physicalSettings)
            : base(device, protocol, config, physicalSettings)
        {
            _connectFlagValue = _cllCreateFlags.Parse("NONE");
            _txFlagValue = _txFlags.Parse("NONE");
            _isTesterPresentRunning = false;
            _isChannelConfigured = false;
            // create and configure the PDU channel. Note that a connection is not created at this stage.
            _logger.Trace("Creating PduChannel.{0} with protocol {1} on device {2} using config category {3}", physicalSettings.EndPointType, device.FullName, protocol.Name, config.CurrentCategory);
            // The same config object given to the base constructor is stored again; Configure,
            // GetConnectFlags and UpdateNonPduComParam all read or write it.
            _config = config;
        }

        /// <summary>
        /// Returns the channel to its unconnected defaults and always returns a fresh success
        /// result. The keep-alive reference is dropped here without being stopped, which is why
        /// Close calls StopKeepAlive before calling this.
        /// </summary>
        public override TeldarelResult InitChannel()
        {
            TeldarelResult nr = new TeldarelResult();
            _commsKeepAlive = null;
            _isCommsRunning = false;
            _keepAliveEnabled = false;
            _keepAliveResponseRequired = false;
            _rxTimeout = 0;
            _txTimeout = 0;
            _txFlagValue = _txFlags.Parse("NONE");
            _connectFlagValue = _cllCreateFlags.Parse("NONE");
            _isTesterPresentRunning = false;
            _isChannelConfigured = false;
            return nr;
        }

        /// <summary>
        /// Steps run in a fixed order: connect flags, device ConnectChannel, Configure on the
        /// created link, then device Connect. A failure at any step returns its result at once, and
        /// the later steps are skipped.
        /// </summary>
        public override TeldarelResult Open()
        {
            // open the PduChannel.
            _logger.Trace("Attempting to open logical link...");
            TeldarelResult nr = Device.CheckForValidChannelId(this, "PduChannel Open");

            // The connect sequence runs only when the channel-id check returns an error. A
            // non-error check result is returned unchanged, and nothing is connected again.
            if (nr.ErrorOccurred)
            {
                // ok then ... do whatever's required to connect the channel, aka PduCreateComLogicalLink etc etc
                this.GetConnectFlags();
                // GetConnectFlags has just rebuilt _connectFlagValue from _config, before the
                // channel is handed to ConnectChannel.
                nr = this.Device.ConnectChannel(this);
                if (nr.ErrorOccurred)
                {
                    return nr;
                }

                // logical link ok so lets configure it 'ere
                nr = this.Configure();

                if (nr.ErrorOccurred)
                {
                    _logger.Error("Channel config error");
                    return nr;
                }

                // Runs only after Configure succeeded; its result, success or failure, is what
                // Open returns.
                nr = _device.Connect(this);
            }
            // ConnectChannel failures return earlier without reaching this log line; Configure
            // failures log their own line instead.
            if(nr.ErrorOccurred)
            {
                _logger.Error("Channel open error");
            }
            return nr;
        }

        /// <summary>
        /// The keep-alive is stopped first so TesterPresent does not fire against a channel being
        /// deleted. The value returned is the InitChannel result, not the DeleteChannel result.
        /// </summary>
        public override TeldarelResult Close()
        {
            if (_commsKeepAlive != null)
            {
                _commsKeepAlive.StopKeepAlive();
            }

            // Tear down this PDU channel.

            TeldarelResult nr = Device.DeleteChannel(this);
            nr = this.InitChannel();
            return nr;

        }

        /// <summary>
        /// Open runs only when Close returns without error. Because Close clears state through
        /// InitChannel, Open rebuilds the flags and configuration from _config.
        /// </summary>
        public override TeldarelResult Reset()
        {
            // Tear down this PDU channel.
            TeldarelResult nr = this.Close();
            if (nr.ErrorOccurred) { return nr; }

            nr = this.Open();
            return nr;
        }

        /// <summary>
        /// Node end points send the request and read its response directly on this channel; an
        /// empty request sends nothing and returns success with response left null. Other end point
        /// types hand the request to the device. Success sets _isCommsRunning, which the update
        /// methods check before restarting the keep-alive.
        /// </summary>
        public override TeldarelResult StartComms(CommsMessage request, out CommsMessage response)
        {
            response = null;
            TeldarelResult nr = new TeldarelResult();

            if (_physicalSettings.EndPointType == BusEndPointType.Node)
            {
                // Start Comms for PDUAPI
                // unlike the other interface types, in dealing directly
                // with a ECU, which may go offline and withdraw its CAN_ID at any time
                // for new channel, we always try to start comms
                if (!request.IsEmptyMessage)
                {
                    // send the message that Open process return
                    nr = this.Send(request);
                    if (!nr.ErrorOccurred)
                    {
                        // receive response
                        nr = this.Receive(out response);
                        // A failed receive deletes the channel on the device; the receive error is
                        // still the result returned, and the delete result is ignored.
                        if (nr.ErrorOccurred)
                        {
                            TeldarelResult deleteResult = Device.DeleteChannel(this);
                        }
                    }
                }
            }
            else
            {
                // start communications between the application and the ECU
                nr = this.Device.StartComms(this, request, out response);
            }

            if (!nr.ErrorOccurred)
            { _isCommsRunning = true; _logger.Debug("Start Comms successfully..."); }

            return nr;
        }

        /// <summary>
        /// The keep-alive is stopped and _isCommsRunning is cleared before any stop request is
        /// sent, so both hold even when the stop request later fails. For Node end points an empty
        /// request leaves response as CommsMessage.Empty and returns success.
        /// </summary>
        public override TeldarelResult StopComms(CommsMessage request, out CommsMessage response)
        {
            response = CommsMessage.Empty;
            TeldarelResult nr = new TeldarelResult();
            if (_commsKeepAlive != null && _keepAliveEnabled)
            {
                _logger.Trace("Stopping KeepAlive");
                int retry = 0;
                // Waits for an in-flight TesterPresent: up to 10 checks with a 500 ms sleep each,
                // so at most about 5 seconds. After that the timer is stopped whether or not the
                // flag cleared.
                while (_isTesterPresentRunning && retry++ < 10) {
                    Thread.Sleep(500);
                }
                _commsKeepAlive.StopKeepAlive();
            }

            _isCommsRunning = false;

            if (_physicalSettings.EndPointType == BusEndPointType.Node)
            {
                // Stop Comms for PDUAPI
                if (!request.IsEmptyMessage)
                {
                    nr = this.Send(request);
                    if (!nr.ErrorOccurred)
                    {
                        nr = this.Receive(out response);
                    }
                }
            }
            else
            {
                // stop communications between the application and the ECU
                nr = this.Device.StopComms(this, request, out response);
                // A device stop failure is only logged as a warning here; it is still returned to
                // the caller.
                if (nr.ErrorOccurred)
                {
                    _logger.Warn("Unable to stop comms on end point type {0} due to error {1}", _physicalSettings.EndPointType, nr.ExceptionMessage);
                }
            }

            if (!nr.ErrorOccurred)
            { _logger.Debug("Stop comms successfully..."); }

            return nr;
        }

       

        /// <summary>
        /// Applies settings in this order: end-point licence check, firmware TP handling,
        /// keep-alive flags and timer, protocol configuration, then com parameters once a channel
        /// id exists. An exception clears the keep-alive and comms-running flags and comes back as
        /// an error result rather than being thrown.
        /// </summary>
        public override TeldarelResult Configure()
        {
            TeldarelResult nr = new TeldarelResult();
            try
            {
                //check for license
                bool valid = false;
                // Without a PhysicalConnection key, valid stays false and the method returns
                // NotLicensed before reading any other setting.
                if (_config.KeyExists(ConfigParameter.PhysicalConnection)) {
                    valid = IsValidEndPointType(_config[ConfigParameter.PhysicalConnection.ToString()]);
                }
                if (!valid) { return new TeldarelResult(GenericTeldarelExceptions.NotLicensed); }

                if (_config.KeyExists(ConfigParameter.FirmwareTPHandling))
                {
                    FirmwareTPHandling = ConvertUtil.ToInt32(_config[ConfigParameter.FirmwareTPHandling.ToString()]);
                }

                // Keep-alive stays off unless the key exists and Boolean.TryParse gives true.
                // "True" or "true" turn it on; "yes", "1" or an empty value leave it off.
                _keepAliveEnabled = false;
                if (_config.KeyExists(ConfigParameter.KeepAliveEnabled))
                {
                    bool isKeepAliveEnabled = false;
                    bool parseSuccessful = Boolean.TryParse(_config[ConfigParameter.KeepAliveEnabled.ToString()], out isKeepAliveEnabled);
                    if (parseSuccessful)
                    {
                        _keepAliveEnabled = isKeepAliveEnabled;
                    }
                }

                _forcedKeepAwake = false;
                //keep Alive message check
                if (_config.KeyExists(ConfigParameter.KeepAliveForcedSending)) {
                    // Forced sending is on only when the value equals the text of
                    // ConfigParamEnums.Enabled. While it is on, the send and dispatch paths stop
                    // resetting the keep-alive timer.
                    if (_config[ConfigParameter.KeepAliveForcedSending.ToString()] == ConfigParamEnums.Enabled.ToString()) {
                        _forcedKeepAwake = true;
                    }
                }

                // Unlike the keys above, these three are read without a KeyExists check, and any
                // exception from the lookup or conversion ends up in the catch block below.
                _keepAliveSendFunctional = Convert.ToBoolean(_config[ConfigParameter.KeepAliveSendFunctional.ToString()]);
                _keepAliveResponseRequired = Convert.ToBoolean(_config[ConfigParameter.KeepAliveResponseRequired.ToString()]);
                _keepAliveCallbackTime = ConvertUtil.ToInt32(_config[ConfigParameter.KeepAliveCallbackTime.ToString()]);
                // A callback time of 0 leaves the timer as it is, or absent. A non-zero time
                // changes the interval of the existing timer or creates one bound to
                // TesterPresent, whatever _keepAliveEnabled says.
                if (_keepAliveCallbackTime != 0)
                {
                    if (_commsKeepAlive != null)
                    {
                        _commsKeepAlive.KeepAwakeTimeout = _keepAliveCallbackTime;
                    }
                    else
                    {
                        _commsKeepAlive = new CommsKeepAlive(TesterPresent, _keepAliveCallbackTime);
                    }
                    
                }



                // Protocol configuration runs before com parameters are written, and a protocol
                // error skips SetIOCtrl.
                nr = this.Protocol.Configure();

                if (!nr.ErrorOccurred)
                {
                    // jump if this is Open before OpenMultipleChannel().
                    if (_id != null) {
                        nr = SetIOCtrl();
                    }
                }

            }
            catch (Exception ex)
            {
                _keepAliveEnabled = false;
                _isCommsRunning = false;
                nr = new TeldarelResult(ex, ExceptionClassification.Error, ExceptionNumber.SerialPortNotFound, "Could not configure PduChannel", string.Empty);
            }
            return nr;
        }

       
        /// <summary>
        /// Keeps only recognised com parameters from the physical settings and splits them by
        /// parameter class. Unique-id parameters go through SetUniqueRespId and all others through
        /// SetPduComParam, and the unique ids are written only if the first call succeeds. Names
        /// that are not com parameters are dropped without notice.
        /// </summary>
        private TeldarelResult SetIOCtrl()
        {
            TeldarelResult nr = new TeldarelResult();

            // first of all, set ComParam
            Dictionary<string, string> configDic = new Dictionary<string, string>();
            Dictionary<string, string> uniqueIdDic = new Dictionary<string, string>();

            Dictionary<string, string> parameters = PhysicalSettings.GetPduParameters();

            foreach (string name in parameters.Keys)
            {
                if (PduComParamInfo.IsPduComParam(name))
                {
                    T_PDU_PC comType = PduComParamInfo.GetParamClass(name);
                    if (comType != T_PDU_PC.PDU_PC_UNIQUE_ID)
                    {
                        configDic.Add(name, parameters[name]);
                    }
                    else
                    {
                        uniqueIdDic.Add(name, parameters[name]);
                    }
                    _logger.Trace("{0} = [{1}]", name, parameters[name]);
                }
            }

            nr = ((PduCommsDevice)_device).SetPduComParam(this, configDic);
            if (!nr.ErrorOccurred)
            {
                nr = ((PduCommsDevice)_device).SetUniqueRespId(this, uniqueIdDic);
            }

            return nr;
        }

        /// <summary>
        /// Splits the keys into PDU com parameters and plain config keys. The config keys are
        /// applied first, and the com parameters are written only if that step had no error. An
        /// empty dictionary makes no call and returns success.
        /// </summary>
        public override TeldarelResult ChangeConfigure(Dictionary<string, string> configDic)
        {
            TeldarelResult nr = new TeldarelResult();
            // Devide input configDic into comParam and non comParam
            Dictionary<string, string> pduComParam = new Dictionary<string, string>();
            Dictionary<string, string> nonPduComParam = new Dictionary<string, string>();

            foreach (string name in configDic.Keys)
            {
                if (PduComParamInfo.IsPduComParam(name))
                {
                    pduComParam.Add(name, configDic[name]);
                }
                else
                {
                    nonPduComParam.Add(name, configDic[name]);
                }
            }

            if (nonPduComParam.Count > 0)
            {
                nr = this.UpdateNonPduComParam(nonPduComParam);
            }

            if (!nr.ErrorOccurred && pduComParam.Count > 0)
            {
                nr = this.UpdatePduComParam(pduComParam, false);
            }

            return nr;
        }

        /// <summary>
        /// Writes every key into _config, re-applies the keep-alive settings carried by this
        /// update, then reconfigures the protocol. Exceptions become a Warning result that carries
        /// the exception message.
        /// </summary>
        private TeldarelResult UpdateNonPduComParam(Dictionary<string, string> configDic)
        {
            TeldarelResult nr = new TeldarelResult();
            try
            {
                foreach (string key in configDic.Keys)
                {
                    _config[key] = configDic[key];
                }

                // Forced sending is cleared on every call and set again only when this update
                // carries KeepAliveForcedSending equal to Enabled. An update without that key
                // turns forced sending off, even though _config may still hold Enabled.
                _forcedKeepAwake = false;
                if (configDic.ContainsKey(ConfigParameter.KeepAliveForcedSending.ToString()))
                {
                    if (configDic[ConfigParameter.KeepAliveForcedSending.ToString()] == ConfigParamEnums.Enabled.ToString())
                    {
                        _forcedKeepAwake = true;
                    }
                }

                if (configDic.ContainsKey(ConfigParameter.KeepAliveSendFunctional.ToString()))
                {
                    _keepAliveSendFunctional = Convert.ToBoolean(configDic[ConfigParameter.KeepAliveSendFunctional.ToString()]);
                }

                if (configDic.ContainsKey(ConfigParameter.KeepAliveResponseRequired.ToString()))
                {
                    _keepAliveResponseRequired = Convert.ToBoolean(configDic[ConfigParameter.KeepAliveResponseRequired.ToString()]);
                }

                if (configDic.ContainsKey(ConfigParameter.KeepAliveCallbackTime.ToString()))
                {
                    _keepAliveCallbackTime = ConvertUtil.ToInt32(configDic[ConfigParameter.KeepAliveCallbackTime.ToString()]);
                    // As in Configure, 0 keeps the current interval. A non-zero value updates the
                    // timer or creates one.
                    if (_keepAliveCallbackTime != 0)
                    {
                        if (_commsKeepAlive != null)
                        {
                            _commsKeepAlive.KeepAwakeTimeout = _keepAliveCallbackTime;
                        }
                        else
                        {
                            _commsKeepAlive = new CommsKeepAlive(TesterPresent, _keepAliveCallbackTime);
                        }
                        
                    }
                }

                // The enable state is handled after the callback time, so a new interval in the
                // same update is already set. A value TryParse rejects keeps the previous flag,
                // and the stop or start below follows that previous value. Enabling starts the
                // timer only when one exists and comms are running.
                if (configDic.ContainsKey(ConfigParameter.KeepAliveEnabled.ToString()))
                {
                    bool isKeepAliveEnabled = false;
                    bool parseSuccessful = Boolean.TryParse(configDic[ConfigParameter.KeepAliveEnabled.ToString()], out isKeepAliveEnabled);
                    if (parseSuccessful)
                    {
                        _keepAliveEnabled = isKeepAliveEnabled;
                    }
                    if (_keepAliveEnabled == false)
                    {
                        if (_commsKeepAlive != null)
                        {
                            _commsKeepAlive.StopKeepAlive();
                        }
                    }
                    else
                    {
                        if ((_commsKeepAlive != null) && (_isCommsRunning))
                            _commsKeepAlive.StartKeepAlive();
                    }
                }

                nr = Protocol.Configure();
            }
            catch (Exception ex)
            {
                nr = new TeldarelResult(null, ExceptionClassification.Warning, ExceptionNumber.SerialPortNotFound, "Exception occurred when change configure", ex.Message);
            }
            
            return nr;
        }

        /// <summary>
        /// Each value becomes a uint (for example "50" becomes 50), and TempParamUpdateFlag is
        /// passed through to UpdateConfig. A permanent update (flag false) stops the keep-alive
        /// around the write and restarts it only while comms are running. A temporary update, as
        /// sent by Send, leaves the timer untouched.
        /// </summary>
        private TeldarelResult UpdatePduComParam(Dictionary<string, string> configDic, bool TempParamUpdateFlag)
        {
            TeldarelResult nr = new TeldarelResult();

            List<DeviceConfigParameter> parameterChange = new List<DeviceConfigParameter>();

            foreach (string ComParamName in configDic.Keys)
            {
                uint Value = ConvertUtil.ToUInt32(configDic[ComParamName]);
                parameterChange.Add(new DeviceConfigParameter(ComParamName, Value));
                _logger.Trace("Change ComParam[{0}] value to [{1}]", ComParamName, Value);
            }

            if (!TempParamUpdateFlag)
            {
                if (_keepAliveEnabled && _commsKeepAlive != null)
                {
                    _commsKeepAlive.StopKeepAlive();
                }
            }

            // An empty dictionary makes no device call and returns a fresh success result.
            if (parameterChange.Count > 0)
            {
                DeviceConfigParameter[] configChanges = parameterChange.ToArray();
                nr = ((PduCommsDevice)_device).UpdateConfig(this, configChanges, TempParamUpdateFlag);
            }

            if (!TempParamUpdateFlag)
            {
                if (_keepAliveEnabled && _commsKeepAlive != null && _isCommsRunning)
                {
                    _commsKeepAlive.StartKeepAlive();
                }
            }

            if (nr.ErrorOccurred)
            { _logger.Debug("Unable to change parameter value"); }

            return nr;
           
        }

        /// <summary>
        /// The dictionary created here is replaced by the one the device assigns through its out
        /// parameter.
        /// </summary>
        public TeldarelResult GetPduComParam(List<string> parameters, out Dictionary<string, string> outputData)
        {
            TeldarelResult nr = new TeldarelResult();
           
            outputData = new Dictionary<string, string>();
            nr = ((PduCommsDevice)_device).GetDeviceConfig(this, parameters, out outputData);

            return nr;
        }

       
        /// <summary>
        /// Runs one request/response transaction under dispatchLock, so Dispatch calls, including
        /// the one made by TesterPresent, run one at a time. Errors are recorded on the transaction
        /// rather than returned, and an exception is recorded as a Fatal UnknownException.
        /// </summary>
        public override void Dispatch(ref CommsDataStream transaction)
        {
            lock (dispatchLock)
            {
                try
                {
                    if (transaction.Protocol == null)
                        transaction.Protocol = Protocol;

                    transaction.Reset();

                    // A null or empty request is recorded as TransactionNullRequest. The error
                    // check below then skips the receive.
                    if (transaction.RequestPayload != null && !transaction.RequestPayload.IsEmptyMessage)
                    {
                        //Data is Already wrapped by the Diagnostic Protocol
                        TeldarelResult nr = new TeldarelResult();
                        nr = Send(transaction.RequestPayload);

                        if (nr.ErrorOccurred)
                        {
                            transaction.SetErrorDetail(nr);
                        }

                    }
                    else
                        transaction.SetErrorDetail(new TeldarelResult(null, ExceptionClassification.Error, ExceptionNumber.TransactionNullRequest, "Transaction request data is null", ""));

                    if (!transaction.ErrorOccurred)
                    {
                        // The timer is reset between send and receive unless forced sending is on
                        // or keep-alive is disabled.
                        if (_keepAliveEnabled && !_forcedKeepAwake && _commsKeepAlive != null)
                            _commsKeepAlive.ResetKeepAliveTimer();

                        CommsMessage response;
                        // Receive runs after every good send, even when no response is required;
                        // its error is recorded either way.
                        TeldarelResult nr = Receive(out response);

                        if (nr.ErrorOccurred)
                        {
                            transaction.SetErrorDetail(nr);
                        }

                        // The response is attached only when ResponseRequired is set; a negative
                        // response is attached and also marked as a NegativeResponse error.
                        if (transaction.ResponseRequired)
                        {
                            //Data is Already wrapped by the Diagnostic Protocol
                            transaction.Response = response;
                            if (_protocol.IsNegativeResponse(response))
                                transaction.SetErrorDetail(new TeldarelResult(null, ExceptionClassification.Error, ExceptionNumber.NegativeResponse, "Negtive response", string.Empty));
                        }
                    }
                }
                catch (Exception ex)
                {
                    _logger.Error("Unknown Exception in PduChannel.Dispatch");
                    transaction.SetErrorDetail(new TeldarelResult(ex, ExceptionClassification.Fatal, ExceptionNumber.UnknownException, "Unknown Exception in PduChannel.Dispatch", string.Empty));
                }
            }
        }

        /// <summary>
        /// Holds sendReceiveLock for the whole send. Functional requests first set
        /// CP_RequestAddrMode to "2" as a temporary com parameter and are sent only if that write
        /// succeeds; physical requests go straight to the device. The timer is reset before and
        /// after the send unless forced sending is on.
        /// </summary>
        public override TeldarelResult Send(CommsMessage requestPayload)
        {
            lock (sendReceiveLock)
            {
                if (_keepAliveEnabled && !_forcedKeepAwake && _commsKeepAlive != null)
                    _commsKeepAlive.ResetKeepAliveTimer();

                TeldarelResult nr = new TeldarelResult();

                if (requestPayload.AddressingType == AddressingMode.Functional)
                {
                    var tempConfig = new Dictionary<string, string>
                    {
                        { "CP_RequestAddrMode", "2" }
                    };

                    nr = this.UpdatePduComParam(tempConfig, true);
                }

                if (!nr.ErrorOccurred)
                    nr = Device.Send(this, requestPayload);

                if (_keepAliveEnabled && !_forcedKeepAwake && _commsKeepAlive != null)
                    _commsKeepAlive.ResetKeepAliveTimer();
                
                return nr;

            }
        }

        public override TeldarelResult Receive(out CommsMessage response)
        {
            // Passes straight to the device for this channel and makes no keep-alive timer reset.
            TeldarelResult nr = Device.Receive(this, out response);

            return nr;
        }

        /// <summary>
        /// The protocol splits the payload into frames, and each is sent in order under
        /// sendReceiveLock. The first failure stops the loop and is returned, and an empty list
        /// returns success with no device call.
        /// </summary>
        public override TeldarelResult SendMultiple(CommsMessage requestPayload)
        {
            List<CommsMessage> requests = _protocol.WrapMessages(requestPayload);

            if (_keepAliveEnabled && !_forcedKeepAwake && _commsKeepAlive != null)
                _commsKeepAlive.ResetKeepAliveTimer();

            TeldarelResult nr = new TeldarelResult();

            lock (sendReceiveLock)
            {
                foreach(CommsMessage comms in requests)
                {
                    nr = Device.Send(this, comms);
                    if (nr.ErrorOccurred)
                        break;
                }
            }

            if (_keepAliveEnabled && !_forcedKeepAwake && _commsKeepAlive != null)
                _commsKeepAlive.ResetKeepAliveTimer();

            return nr;
        }


        public override TeldarelResult ReceiveMultiple(out List<CommsMessage> responses)
        {
            lock (sendReceiveLock)
            {
                // Reads responses through the device's ReceiveMultiple while holding the lock that
                // the sends use.
                return Device.ReceiveMultiple(this, out responses);
            }
        }

        
        /// <summary>
        /// Called by the keep-alive timer. Without a channel id it returns a Fatal NullHandle
        /// result. When the device reports DeviceInError nothing is sent and success is returned.
        /// Otherwise the protocol's keep-awake message goes through Dispatch, and any transaction
        /// error becomes one Warning ECUErroredResponse result.
        /// </summary>
        public override TeldarelResult TesterPresent()
        {
            if (_id == null) 
            {
                return new TeldarelResult(new Exception("Channel not setup"), ExceptionClassification.Fatal, ExceptionNumber.NullHandle, "TesterPresent : Channel ID is null", string.Empty);
            }

            _isTesterPresentRunning = true;

            // The second argument is _keepAliveResponseRequired, and the receive timeout comes
            // from _rxTimeout, which InitChannel sets to 0.
            CommsDataStream dataStream = new CommsDataStream(0, _keepAliveResponseRequired);
            dataStream.CurrentRxTimeout = _rxTimeout;
            TeldarelResult nr = new TeldarelResult();

            if (!((PduCommsDevice)_device).DeviceInError)
            {
                dataStream.RequestPayload = Protocol.KeepAwakeMessage;

                // The addressing and response flags are set on the request after it is taken from
                // the protocol; functional addressing makes Send apply the temporary
                // CP_RequestAddrMode change.
                if (_keepAliveSendFunctional)
                {
                    dataStream.RequestPayload.AddressingType = AddressingMode.Functional;
                }

                dataStream.RequestPayload.IsResponseRequired = _keepAliveResponseRequired;
                this.Dispatch(ref dataStream);
                
                if (dataStream.ErrorOccurred)
                {
                    nr = new TeldarelResult(new Exception("Invalid KeepAwake response"), ExceptionClassification.Warning, ExceptionNumber.ECUErroredResponse, "Invalid Keep awake response", string.Empty);
                }
            }

            // Cleared before returning so the polling loop in StopComms can go on.
            _isTesterPresentRunning = false;

            return nr;
        }


        /// <summary>
        /// This function make config update permenant store -store to channel config
        /// so when do reconnect, it will be same value as before
        /// </summary>
        public override TeldarelResult PermanentUpdateParam(Dictionary<string, string> configDic) {
            TeldarelResult result = new TeldarelResult();
            // Passes the raw string values to the device's dictionary overload of UpdateConfig.
            // There is no keep-alive stop or start here, and no split into com and non-com keys.
            result = ((PduCommsDevice)_device).UpdateConfig(this, configDic);

            if (result.ErrorOccurred) { _logger.Debug("Unable to change parameter value"); }
            return result;
        }

        /// <summary>
        /// This function make config update only this time
        /// so when do reconnect, it will switch back to previous value 
        /// </summary>
        public override TeldarelResult UpdateParam(Dictionary<string, string> configDic) {

            TeldarelResult nr = new TeldarelResult();

            // Makes the same SetPduComParam call as SetIOCtrl, but without filtering names or
            // stopping and restarting the keep-alive.
            nr = ((PduCommsDevice)_device).SetPduComParam(this, configDic);

            if (nr.ErrorOccurred)
            { _logger.Debug("Unable to change parameter value"); }

            return nr;
        }

        protected override void OnChannelFeedback(FeedbackEventArgs e)
        {
            // Defers entirely to the base handler.
            base.OnChannelFeedback(e);
        }


        /// <summary>
        /// Rebuilds the flags from "NONE" on each call. For Node and Interface end points,
        /// CHECKSUM_MODE is added only when CommsHandleChecksum exists, is not null and parses to
        /// false. For example, "False" gives NONE plus CHECKSUM_MODE, while "true", "abc" or a
        /// missing key give NONE. Other end point types always get NONE.
        /// </summary>
        private void GetConnectFlags()
        {
            _connectFlagValue = _cllCreateFlags.Parse("NONE");

            switch (PhysicalSettings.EndPointType)
            {
                case BusEndPointType.Node:
                case BusEndPointType.Interface:
                {
                    bool handleChecksum = false;
                    if (_config.KeyExists(ConfigParameter.CommsHandleChecksum.ToString()))
                    {
                        if (_config[ConfigParameter.CommsHandleChecksum.ToString()] != null)
                        {
                            if (Boolean.TryParse(_config[ConfigParameter.CommsHandleChecksum.ToString()], out handleChecksum))
                            {
                                if (!handleChecksum)
                                {
                                    _connectFlagValue = _connectFlagValue.Union(_cllCreateFlags.Parse("CHECKSUM_MODE"));
                                }
                            }
                        }
                    }
                }
                    break;
            }

            _logger.Trace(String.Format("Cll Create Flags Value is [{0}]", _connectFlagValue.Value));
        }
    }
}
