/*
 * Adapts a logical link to a PassThru comms device. Open opens the device, computes connect flags,
 * connects this channel and runs Configure, which computes Tx flags and pushes device settings;
 * Close and StopComms undo this. InitChannel resets the shared keep-alive, timeout and flag state,
 * and _keepAwakeSet records whether the keep-alive no-response handler is attached. Sends wrap
 * payloads through the protocol, and every device send or receive holds sendReceiveLock. Receive
 * can also shorten the timeout while probing a CAN node that has not yet answered.
 */
using System;
using System.Collections.Generic;
using TELDAREL.Kernel;
using TELDAREL.Kernel.Filters;
using TELDAREL.Kernel.Configuration;
using TELDAREL.Kernel.Configuration.Validation;
using TELDAREL.Kernel.Devices;
using TELDAREL.Kernel.Protocols;
using TELDAREL.Kernel.LogicalLink;
using TELDAREL.Messaging;
using TELDAREL.Messaging.Comms;
using TELDAREL.Messaging.Networks;
using TELDAREL.Messaging.Results;
using TELDAREL.Messaging.Results.Feedback;
using TELDAREL.Messaging.Operations;

namespace TELDAREL.Devices.PassThru.TELDARELInterface
{
    public class PassThruChannel : LogicalLinkPort
    {
        /// <summary>
        /// True while _keepAwake__noKeepAwakeResponseEvent is attached to _commsKeepAlive;
        /// Configure checks it so it does not attach twice, and Close and StopComms check it before
        /// detaching.
        /// </summary>
        protected bool _keepAwakeSet;
        /// <summary>
        /// GetConnectFlags parses connect flag names such as CAN_29BIT_ID, ISO9141_NO_CHECKSUM and
        /// ISO9141_K_LINE_ONLY from this set.
        /// </summary>
        protected ITeldarelCodeType _connectFlags = new Configuration.PassThruConnectionFlags();
        protected ITeldarelCodeType _txFlags = new Configuration.PassThruTxFlags();
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        #region Constructor

        public PassThruChannel(CommsDevice device, DiagnosticProtocol protocol, TeldarelConfig config, LogicalLinkPhysicalSettings physicalSettings) 
            : base(device, protocol, config, physicalSettings)
        {
            // Both flag values start at NONE; Open and Configure replace them with the values for
            // the end point type.
            _connectFlagValue = _connectFlags.Parse("NONE");
            _txFlagValue = _txFlags.Parse("NONE");

            logger.Trace("Creating PassThruChannel.{0} with protocol {1} on device {2} using config category {3}", physicalSettings.EndPointType, protocol.Name, device.FullName, config.CurrentCategory);

            _config = config;
        }

        #endregion // Constructor

        #region Public

        /// <summary>
        /// Returns a fresh result after clearing keep-alive state, timeouts, flags and wake-up
        /// mode, without touching the device. Because it nulls _commsKeepAlive, Close detaches the
        /// no-response handler before calling it; detaching afterwards would dereference null.
        /// </summary>
        public override TeldarelResult InitChannel()
        {
            var nr = new TeldarelResult();

            // Reset keep awake
            _commsKeepAlive = null;
            _isCommsRunning = false;
            _keepAliveEnabled = false;
            _keepAliveResponseRequired = false;
            _rxTimeout = 0;
            _txTimeout = 0;

            // Reset Tx & Connect Flags
            _txFlagValue = _txFlags.Parse("NONE");
            _connectFlagValue = _connectFlags.Parse("NONE");
            // _keepAwakeSet is cleared here without detaching the handler, so callers detach
            // first, as Close does.
            _wakeUpMode = "None";
            _keepAwakeSet = false;

            return nr;
        }

        /// <summary>
        /// Stops at the first failing step and returns its result; on success the result is
        /// Configure's. Connect flags are computed after the device opens and before the channel is
        /// passed to Connect. GetConnectFlags is not inside a try, so a config value that
        /// Convert.ToBoolean rejects leaves Open as an exception.
        /// </summary>
        public override TeldarelResult Open()
        {
            logger.Trace("Attempting to open logical link...");
            var nr = new TeldarelResult();

            // Open PassThru Device
            nr = _device.OpenDevice();
            if (nr.ErrorOccurred) { return nr; }

            // Retrieve connect Flags
            GetConnectFlags();

            // Connect to Logical Link
            nr = _device.Connect(this);
            if (nr.ErrorOccurred) { return nr; }

            // Configure Channel
            return Configure();
        }

        /// <summary>
        /// Stops the keep-alive without checking _keepAliveEnabled, detaches the handler, then
        /// resets state with InitChannel; the detach must come first because InitChannel nulls
        /// _commsKeepAlive. Each later step overwrites nr, so the returned result is CloseDevice's,
        /// and a failed filter removal still lets the device close.
        /// </summary>
        public override TeldarelResult Close()
        {
            // Stop Keep Awake
            if (_commsKeepAlive != null) _commsKeepAlive.StopKeepAlive();

            if (_keepAwakeSet)
            {
                _commsKeepAlive._noKeepAwakeResponseEvent -= new CommsKeepAlive.NoKeepAliveResponseEventHandler(this._keepAwake__noKeepAwakeResponseEvent);
                _keepAwakeSet = false;
            }

            // Reset the representation of the logical link
            var nr = InitChannel();

            // Remove Filters
            nr = _device.RemoveFilters(this, _protocol.GetFilters());

            // Close Device
            nr = _device.CloseDevice();

            return nr;
        }

        /// <summary>
        /// A failed Close skips Open; otherwise the result is Open's, which reconnects and
        /// reconfigures from scratch.
        /// </summary>
        public override TeldarelResult Reset()
        {
            var nr = Close();
            if (nr.ErrorOccurred) { return nr; }

            return Open();
        }

        /// <summary>
        /// Unlike Close, this stops the keep-alive only when it is enabled, and it calls neither
        /// InitChannel nor CloseDevice. A non-empty request goes through Send, so the protocol
        /// wraps it, and a reply is awaited with Receive; a failure there returns before any
        /// filters are removed. A failed filter removal is logged and its result returned.
        /// </summary>
        public override TeldarelResult StopComms(CommsMessage request, out CommsMessage response)
        {
            response = CommsMessage.Empty;
            var nr = new TeldarelResult();

            // Stop Keep Awake
            if (_commsKeepAlive != null && _keepAliveEnabled) { logger.Trace("Stopping KeepAlive"); _commsKeepAlive.StopKeepAlive(); }

            // Stop Keep Awake
            if (_keepAwakeSet)
            {
                _commsKeepAlive._noKeepAwakeResponseEvent -= new CommsKeepAlive.NoKeepAliveResponseEventHandler(this._keepAwake__noKeepAwakeResponseEvent);
                _keepAwakeSet = false;
            }

            _isCommsRunning = false;

            // Stop Comms 
            var resp = CommsMessage.Empty;
            if (!request.IsEmptyMessage)
            {
                nr = this.Send(request);
                if (!nr.ErrorOccurred)
                {
                    nr = this.Receive(out resp);
                }
                if (nr.ErrorOccurred) { logger.Warn("Unable to stop comms on end point type {0} due to error {1}", this._physicalSettings.EndPointType, nr.ExceptionMessage); return nr; }
            }
            logger.Debug("Stop comms successfully...");

            // Remove filters from comms device
            var _removableFilters = new List<MessageFilter>();
            foreach (var item in _protocol.GetFilters()) { _removableFilters.Add(item); }
            nr = _device.RemoveFilters(this, _removableFilters);
            if (nr.ErrorOccurred) { logger.Warn("Remove filters failed"); }
            else { logger.Debug("Successfully Remove filters"); }

            return nr;
        }

        /// <summary>
        /// The no-response handler is attached whenever a keep-alive object exists and is not
        /// already attached, even if base.Configure reported an error. Tx flags and device settings
        /// are applied only after a successful base call.
        /// </summary>
        public override TeldarelResult Configure()
        {
            var nr = base.Configure();

            if (_commsKeepAlive != null && !_keepAwakeSet)
            {
                _commsKeepAlive._noKeepAwakeResponseEvent += new CommsKeepAlive.NoKeepAliveResponseEventHandler(this._keepAwake__noKeepAwakeResponseEvent);
                _keepAwakeSet = true;
            }

            if (!nr.ErrorOccurred)
            {
                try
                {
                    GetTxFlags();
                    // SetIOCtrl needs a channel id, so while _id is null only the Tx flags are
                    // computed and the base result is returned.
                    if (_id != null) { nr = SetIOCtrl(); }
                }
                catch (Exception ex)
                {
                    // Any exception, such as Convert.ToBoolean rejecting a config value in
                    // GetTxFlags or the PassThruCommsDevice cast in SetIOCtrl failing, becomes a
                    // Fatal result instead of propagating.
                    nr = new TeldarelResult(ex, ExceptionClassification.Fatal, (ExceptionNumber)TeldarelExceptionNumber.PassThru_InitChannelUnknownException, "Unknown Exception : Unable to Configure PassThru Channel");
                }
            }

            return nr;
        }

        /// <summary>
        /// Casts _device to PassThruCommsDevice, which builds the settings list from this channel;
        /// an empty list skips SetConfig and returns the default result.
        /// </summary>
        protected virtual TeldarelResult SetIOCtrl()
        {
            var nr = new TeldarelResult();

            // Create Device Config Params to Set
            List<DeviceConfigParameter> _listDCP = ((PassThruCommsDevice)_device).CreateDeviceConfigs(this);

            if (_listDCP.Count > 0)
            {
                DeviceConfigParameter[] _devConfigParams = _listDCP.ToArray();
                nr = _device.SetConfig(this, _devConfigParams);
            }

            return nr;
        }
        #endregion // Public

        #region Validation - Timout count etc

        /// <summary>
        /// Attached in Configure and detached in Close and StopComms.
        /// </summary>
        void _keepAwake__noKeepAwakeResponseEvent(object obj, CommsExceptionEventArgs e)
        { }

        #endregion // Validation

        #region Comms Send and Receive

        /// <summary>
        /// WrapMessages returns the packaged messages, which are sent in order; if it returns an
        /// empty list nothing is sent and the default result is returned.
        /// </summary>
        public override TeldarelResult SendMultiple(CommsMessage requestPayload)
        {
            // Package the message
            List<CommsMessage> _packagedMessages = _protocol.WrapMessages(requestPayload);

            // The keep-alive timer is restarted before and after the transmission unless
            // keep-alive is off or _forcedKeepAwake is set; _commsKeepAlive must be non-null
            // whenever _keepAliveEnabled is true.
            if (_keepAliveEnabled && !_forcedKeepAwake)
            {
                _commsKeepAlive.ResetKeepAliveTimer(); 
            }

            // Send Message
            var nr = new TeldarelResult();
            // The same lock guards Send, Receive and ReceiveMultiple, so device calls on this
            // channel from different threads do not interleave; it is held for each call, not
            // across a send and its reply.
            lock (sendReceiveLock)
            {
                // Sending stops at the first packaged message that fails, and that result is
                // returned.
                foreach (var item in _packagedMessages)
                {
                    nr = Device.Send(this, item);
                    if (nr.ErrorOccurred) { break; }
                }
            }

            if (_keepAliveEnabled && !_forcedKeepAwake)
            { 
                _commsKeepAlive.ResetKeepAliveTimer(); 
            }

            return nr;
        }

        /// <summary>
        /// Does for a single message what SendMultiple does: WrapMessage packages the payload, the
        /// device send runs under sendReceiveLock, and the keep-alive timer is restarted on both
        /// sides.
        /// </summary>
        public override TeldarelResult Send(CommsMessage requestPayload)
        {
            // Package the message
            CommsMessage _packagedMessage = _protocol.WrapMessage(requestPayload);

            if (_keepAliveEnabled && !_forcedKeepAwake)
            {
                _commsKeepAlive.ResetKeepAliveTimer(); 
            }

            // Send Message
            var nr = new TeldarelResult();
            lock (sendReceiveLock)
            {
                nr = Device.Send(this, _packagedMessage);
            }

            if (_keepAliveEnabled && !_forcedKeepAwake)
            {
                _commsKeepAlive.ResetKeepAliveTimer(); 
            }

            return nr;
        }

        public override TeldarelResult Receive(out CommsMessage response)
        {
            lock (sendReceiveLock)
            {
                // Defaults to known, so without fast scan timing the timeout and the node list are
                // left alone.
                bool isNodeKnown = true;
                string nodeId = string.Empty;
                if (UseFastScanTiming)
                {
                    // CanEcuAddress is cast to uint both for this lookup and for the BusNodeInfo
                    // added later, so both use the same key.
                    isNodeKnown = LinkInformation.IsNodeKnown((uint)_protocol.CanEcuAddress);
                    if (!isNodeKnown)
                    {
                        // Example: end point ISO15765_1 and address 0x1A give nodeId
                        // ISO15765_1_1A; X2 pads to at least two hex digits, so 0x7E8 gives 7E8.
                        nodeId = base.PhysicalSettings.EndPointType.ToString() + "_" + String.Format("{0:X2}", _protocol.CanEcuAddress);
                        // This only shortens the timeout: with RxTimeout 1000 and TimingCanEcuScan
                        // 50 the receive waits 50ms, while a scan value of 2000 leaves 1000 in
                        // place.
                        if (TimingCanEcuScan < base.RxTimeout)
                        {
                            base.RxTimeout = TimingCanEcuScan;
                            logger.Debug("Node {0} status is unknown, reducing timeout to {1}ms", nodeId, base.RxTimeout);
                        }
                    }
                }

                var nr = Device.Receive(this, out response);

                // A successful reply marks the node known, so later receives skip the scan path;
                // after a failed receive the node stays unknown and the shortened timeout remains
                // set.
                if (UseFastScanTiming && !isNodeKnown && !nr.ErrorOccurred)
                {
                    logger.Debug("Node {0} has been marked as active", nodeId);
                    LinkInformation.AddNode(new BusNodeInfo((uint)_protocol.CanEcuAddress, nodeId));

                    int originalTimeout;
                    // The normal timeout is re-read from the ECUReceiveTimeout config entry; if
                    // that text is not an integer, RxTimeout keeps the scan value.
                    if (int.TryParse(_config[ConfigParameter.ECUReceiveTimeout.ToString()], out originalTimeout) && base.RxTimeout != originalTimeout)
                    {
                        base.RxTimeout = originalTimeout;
                        logger.Debug("Resetting node {0} timeout to {1}ms", nodeId, base.RxTimeout);
                    }
                }

                return nr;
            }
        }

        /// <summary>
        /// This only serialises with the other device calls; no fast-scan timeout handling is
        /// applied here.
        /// </summary>
        public override TeldarelResult ReceiveMultiple(out List<CommsMessage> responses)
        {
            lock (sendReceiveLock)
            {
                return Device.ReceiveMultiple(this, out responses);
            }
        }

        public override TeldarelResult TesterPresent()
        {
            // Requires a channel id; when the device is in error nothing is sent and the default
            // result is returned.
            if (_id == null) { return new TeldarelResult(new Exception("Channel not setup"), ExceptionClassification.Fatal, (ExceptionNumber)TeldarelExceptionNumber.PassThru_ChannelIdIsNull, "TesterPresent : Channel ID is null"); }

            var stream = new CommsDataStream();
            // Carries the channel's receive timeout into the stream handed to Dispatch.
            stream.CurrentRxTimeout = _rxTimeout;
            var nr = new TeldarelResult();

            if (!Device.DeviceInError)
            {
                stream.RequestPayload = Protocol.KeepAwakeMessage;

                // Convert.ToBoolean accepts true or false in any case, gives false for null and
                // throws FormatException on other text; true switches the keep-awake message to
                // broadcast addressing.
                if (Convert.ToBoolean(Config["KeepAliveSendFunctional"]))
                { stream.RequestPayload.AddressingType = AddressingMode.Broadcast; }

                // When a reply is required the message goes through Dispatch and any stream error
                // becomes a Warning result; otherwise it is only sent through Send, which also
                // restarts the keep-alive timer when that is enabled.
                if (_keepAliveResponseRequired)
                {
                    Dispatch(ref stream);
                    if (stream.ErrorOccurred) { nr = new TeldarelResult(new Exception("Invalid KeepAwake response"), ExceptionClassification.Warning, (ExceptionNumber)TeldarelExceptionNumber.PassThru_TesterPresentInvalidResponse, "Invalid Keep awake response"); }
                }
                else
                {
                    nr = Send(stream.RequestPayload);
                }
            }
            return nr;
        }

        protected override void OnChannelFeedback(FeedbackEventArgs e)
        {
            base.OnChannelFeedback(e);
        }

        #endregion // Comms Send and Receive

        #region Periodic Messages

        /// <summary>
        /// periodicMsgId stays -1 unless the device starts the message; a null channel id gives a
        /// Fatal result, and a device in error returns the default result without calling the
        /// device.
        /// </summary>
        public override TeldarelResult StartPeriodicMessage(CommsMessage msg, string id, out int periodicMsgId, int timeout)
        {
            var nr = new TeldarelResult();
            periodicMsgId = -1;

            if (_id == null) { periodicMsgId = -1; return new TeldarelResult(new Exception("Channel not setup"), ExceptionClassification.Fatal, (ExceptionNumber)TeldarelExceptionNumber.PassThru_ChannelIdIsNull, "TesterPresent : Channel ID is null"); }

            if (!Device.DeviceInError) { nr = _device.StartPeriodicMessage(this, msg, id, out periodicMsgId, timeout); }

            return nr;
        }

        public override TeldarelResult StopPeriodicMessage(int periodicMsgId)
        {
            return base.StopPeriodicMessage(periodicMsgId);
        }

        #endregion // Periodic Messages

        #region Device Level Functions

        public virtual TeldarelResult ReadPassThruVersion(out string firmwareVersion, out string dllVersion, out string apiVersion)
        {
            var nr = new TeldarelResult();

            firmwareVersion = ""; dllVersion = ""; apiVersion = "";

            // When the device is in error the outputs stay empty and an Information-class result
            // is returned.
            if (!Device.DeviceInError)
            {
                
            }
            else { nr = new TeldarelResult(null, ExceptionClassification.Information, (ExceptionNumber)TeldarelExceptionNumber.PassThru_DeviceInErrorReadVersion, "Device is in error - ReadPassThruVersion()"); }

            return nr;
        }

        #endregion // Device Level Functions

        /// <summary>
        /// Rebuilds the Tx flag value from NONE on every call, so flags from an earlier
        /// configuration do not carry over; end point types not listed keep NONE.
        /// </summary>
        public virtual void GetTxFlags()
        {
            _txFlagValue = _txFlags.Parse("NONE");

            switch (this.PhysicalSettings.EndPointType)
            {
                case BusEndPointType.ISO15765_1:
                case BusEndPointType.ISO15765_10:
                case BusEndPointType.ISO15765_17:
                case BusEndPointType.ISO15765_18:
                case BusEndPointType.ISO15765_19:
                case BusEndPointType.ISO15765_3:
                case BusEndPointType.ISO15765_5:
                    // For the ISO15765 end points each true config key adds one flag; for example,
                    // NodeExtendedAddressing and CommsCanFramePadding both true add
                    // ISO15765_ADDR_TYPE (0x80) and ISO15765_FRAME_PAD (0x40). Convert.ToBoolean
                    // throws on text other than true or false.
                    if (_config.KeyExists("NodeExtendedAddressing")) { if (Convert.ToBoolean(_config["NodeExtendedAddressing"])) { _txFlagValue = _txFlagValue.Union(_txFlags.Parse("ISO15765_ADDR_TYPE")); } }
                    if (_config.KeyExists("CommsCanFramePadding")) { if (Convert.ToBoolean(_config["CommsCanFramePadding"])) { _txFlagValue = _txFlagValue.Union(_txFlags.Parse("ISO15765_FRAME_PAD")); } }
                    // The 29-bit flag also needs AllowEndPointTypeModification, matching the
                    // connect flag rule in GetConnectFlags.
                    if (_config.KeyExists("NodeCanIs29Bit") && AllowEndPointTypeModification) { if (Convert.ToBoolean(_config["NodeCanIs29Bit"])) { _txFlagValue = _txFlagValue.Union(_txFlags.Parse("CAN_29BIT_ID")); } }
                    break;
                case BusEndPointType.ISO9141_3:
                case BusEndPointType.ISO14230_5:
                    // bool.TryParse is used here, so unparsable text is ignored instead of thrown;
                    // only a parsed true adds WAIT_P3_MIN_ONLY (0x200).
                    if (_config.KeyExists("TimingOverrideReqResp")) 
                    { 
                        bool timingOverride = false; 
                        bool isValid = bool.TryParse(_config["TimingOverrideReqResp"], out timingOverride); 
                        if (isValid && timingOverride == true) 
                        { 
                            _txFlagValue = _txFlagValue.Union(_txFlags.Parse("WAIT_P3_MIN_ONLY")); 
                        } 
                    }
                    break;
            }
            logger.Trace(string.Format("Channel Tx Flags Value is [{0}]", _txFlagValue.Value));
        }

        /// <summary>
        /// Called by Open before Connect, this rebuilds the connect flag value from NONE the same
        /// way GetTxFlags rebuilds the Tx value.
        /// </summary>
        public virtual void GetConnectFlags()
        {
            _connectFlagValue = _connectFlags.Parse("NONE");

            switch (this.PhysicalSettings.EndPointType)
            {
                case BusEndPointType.ISO15765_1:
                case BusEndPointType.ISO15765_10:
                case BusEndPointType.ISO15765_17:
                case BusEndPointType.ISO15765_18:
                case BusEndPointType.ISO15765_19:
                case BusEndPointType.ISO15765_3:
                case BusEndPointType.ISO15765_5:
                    // Convert.ToBoolean here throws on invalid text, and Open does not catch it.
                    if (_config.KeyExists("NodeCanIs29Bit") && AllowEndPointTypeModification) { if (Convert.ToBoolean(_config["NodeCanIs29Bit"])) { _connectFlagValue = _connectFlagValue.Union(_connectFlags.Parse("CAN_29BIT_ID")); } }
                    break;
                case BusEndPointType.ISO9141_3:
                case BusEndPointType.ISO14230_5:
                    bool handleChecksum = false;
                    bool isValid;
                    // For the K-line end points, a parsed true CommsHandleChecksum adds
                    // ISO9141_NO_CHECKSUM; missing, null or unparsable values add nothing.
                    if (_config.KeyExists("CommsHandleChecksum")) 
                    { 
                        if (_config["CommsHandleChecksum"] != null)
                        {
                            isValid = bool.TryParse(_config["CommsHandleChecksum"], out handleChecksum); 
                            if (isValid  && handleChecksum)
                            { _connectFlagValue = _connectFlagValue.Union(_connectFlags.Parse("ISO9141_NO_CHECKSUM")); }
                        }
                    }

                    bool kLineWiredOnly = false;
                    if (_config.KeyExists("LinkUARTSingleLine"))
                    {
                        if (_config["LinkUARTSingleLine"] != null)
                        {
                            // The TryParse result is not checked because a failed parse sets
                            // kLineWiredOnly to false, so only the text true, in any case, adds
                            // ISO9141_K_LINE_ONLY.
                            bool.TryParse(_config["LinkUARTSingleLine"], out kLineWiredOnly);
                        }
                    }
                    if (kLineWiredOnly) { _connectFlagValue = _connectFlagValue.Union(_connectFlags.Parse("ISO9141_K_LINE_ONLY")); }

                    break;
            }
            logger.Trace(string.Format("Channel Connection Flags Value is [{0}]", _connectFlagValue.Value));
        }
    }
}
