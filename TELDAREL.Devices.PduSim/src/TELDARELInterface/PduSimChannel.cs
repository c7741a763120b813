/*
 * Adapts the simulated device to the LogicalLinkPort contract so the rest of the stack can drive
 * it like any other channel. Open asks the device to attach the channel. Configure then reads the
 * bus endpoint type, keep-awake and wakeup settings from the config and configures the protocol.
 * Dispatch runs one request/response transaction at a time through Send and Receive, which hand
 * the bytes to the device and restart the keep-alive timer around the traffic. The keep-alive
 * object calls TesterPresent, which builds its own transaction and goes through the same Dispatch
 * path. Close stops keep-alive, has the device clear the link id and resets local state; Reset is
 * Close followed by Open.
 */
using System;
using TELDAREL.Kernel.Configuration;
using TELDAREL.Kernel.Configuration.Validation;
using TELDAREL.Kernel.Devices;
using TELDAREL.Kernel.LogicalLink;
using TELDAREL.Kernel.Protocols;
using TELDAREL.Messaging.Comms;
using TELDAREL.Messaging.Networks;
using TELDAREL.Messaging.Results;
using TELDAREL.Messaging.Results.Events;
using TELDAREL.Messaging.Results.Feedback;
using NLog;
using TELDAREL.Support.Conversion;
using System.Collections.Generic;

namespace TELDAREL.Devices.PduSim.TELDARELInterface
{
    public class PduSimChannel : LogicalLinkPort
    {
        private static Logger _logger = LogManager.GetCurrentClassLogger();

        #region fields

        protected bool _keepAwakeSet = false;

        #endregion fields



        #region methods

        #region initialization

        public PduSimChannel( CommsDevice device, DiagnosticProtocol protocol, TeldarelConfig config, LogicalLinkPhysicalSettings physicalSettings)
            : base(device, protocol, config, physicalSettings)
        {
            _logger.Trace("PduSim Channel Constructor   device {0}, protocol {1}, config {2}, phsyical {3}", device, protocol, config, physicalSettings);
            _config = config;
            _protocol.IsCommsRawMod = false;
        }


        /// <summary>
        /// Returns the keep-alive, running and timeout state to zero or false and always reports
        /// success. Close calls it after the device drops the channel. It drops the keep-alive
        /// reference without stopping it, so callers stop the timer first, as Close does.
        /// _forcedKeepAwake, _keepAliveSendFunctional and _wakeUpMode are left as they are until
        /// Configure sets them again.
        /// </summary>
        public override TeldarelResult InitChannel()
        {

            TeldarelResult result = new TeldarelResult();

            _commsKeepAlive = null;
            _isCommsRunning = false;
            _keepAliveEnabled = false;
            _keepAliveResponseRequired = false;

            _rxTimeout = 0;
            _txTimeout = 0;

            return result;
        }

        /// <summary>
        /// attempts to open the communications channel
        /// </summary>
        /// <returns></returns>
        public override TeldarelResult Open()
        {
            _logger.Trace("Attempting to open logical link...");
            TeldarelResult result = new TeldarelResult();

            // connect the channel with the device
            result = Device.ConnectChannel(this);
            // If the device cannot attach the channel, Configure is not run, so no keep-alive
            // object is created and the protocol is not configured.
            if (result.ErrorOccurred)
            {
                return result;
            }

            // configure the channel - baud, tx and rx addr etc
            result = Configure();
            return result;
        }

        #endregion initialization

        #region Public Methods


        /// <summary>
        /// Tears the channel down in a fixed order: the keep-alive timer first, so TesterPresent is
        /// no longer scheduled, then the device link, then local state.
        /// </summary>
        public override TeldarelResult Close()
        {
            // stop comms keep alive
            if (_commsKeepAlive != null)
            {
                _commsKeepAlive.StopKeepAlive();
            }
            TeldarelResult result = Device.DeleteChannel(this); // close the lin link
            // The DeleteChannel result is overwritten here, so the returned result only reflects
            // InitChannel.
            result = InitChannel();
            return result;
        }

        /// <summary>
        /// Reopening asks the device for a link id again and reruns Configure with the stored
        /// config. A Close error returns before anything is reopened.
        /// </summary>
        public override TeldarelResult Reset()
        {
            TeldarelResult result = Close();
            if (result.ErrorOccurred)
            {
                return result;
            }
            return Open();
        }


        #region Send & Receive

        public override TeldarelResult StartComms(CommsMessage request, out CommsMessage response)
        {
            // Null is what the caller gets if Connect fails or the device has no reply to give.
            response = null;

            // create the result to be returned
            TeldarelResult result = new TeldarelResult();

            // connect to the device
            result = _device.Connect( this );
            if( result.ErrorOccurred )
            {
                return result;
            }

            // The device sends the request and reads a reply only when the request is non-empty;
            // an empty request is a successful no-op.
            result = Device.StartComms(this, request, out response);
            if (!result.ErrorOccurred )
            {
                // The running flag is set only after the device reports success, so a failed start
                // leaves the channel marked as not running.
                _isCommsRunning = true;
                _logger.Debug("Start Comms successfully...");
            }

            return result;
        }

        public override TeldarelResult StopComms(CommsMessage request, out CommsMessage response)
        {
            // Starts as an empty message, but the device StopComms overwrites it, with null when
            // nothing is sent or read.
            response = CommsMessage.Empty;

            // create the result to be returned
            TeldarelResult result = new TeldarelResult();

            // disable comms keep alive
            if (_commsKeepAlive != null && _keepAliveEnabled)
            {
                _logger.Trace("Stopping KeepAlive");
                _commsKeepAlive.StopKeepAlive();
            }

            // Cleared before the stop request, so the flag reads false even if the device call
            // below fails.
            _isCommsRunning = false;

            result = Device.StopComms(this, request, out response);

            // store results on channel
            if (result.ErrorOccurred)
            {
                _logger.Warn("Unable to stop comms on end point type {0} due to error {1}", _physicalSettings.EndPointType, result.ExceptionMessage);
                // On a failed stop the device is not disconnected.
                return result;
            }

            result = _device.Disconnect(this);
            if (!result.ErrorOccurred)
            {
                _logger.Debug("Stop comms successfully...");
            }

            return result;
        }

        /// <summary>
        /// Rejects the channel with NotLicensed when BusEndPointType is missing or fails
        /// IsValidEndPointType; keep-alive and wakeup state are not touched in that case. Otherwise
        /// it loads keep-alive and wakeup settings, configures the protocol, and pushes parameters
        /// to the device when the channel has an id. Any exception becomes a fatal
        /// CouldNotConfigureLogicalLink result.
        /// </summary>
        public override TeldarelResult Configure()
        {
            // result to be returned
            TeldarelResult result = new TeldarelResult();
            try
            {
                bool isEndPointTypeValid = false;
                if (_config.KeyExists(ConfigParameter.BusEndPointType))
                {
                    isEndPointTypeValid = IsValidEndPointType(_config[ConfigParameter.BusEndPointType.ToString()]);
                }

                if (!isEndPointTypeValid)
                {
                    return new TeldarelResult(GenericTeldarelExceptions.NotLicensed);
                }

                #region Keep Alive
                // Defaults to disabled. A value that bool.TryParse rejects leaves it disabled. An
                // existing keep-alive is stopped only when the key is present and the result is
                // disabled.
                _keepAliveEnabled = false;
                if (_config.KeyExists(ConfigParameter.ProtocolKeepAwakeEnable))
                {
                    bool isBool = false;
                    if (bool.TryParse(_config[ConfigParameter.ProtocolKeepAwakeEnable.ToString()], out isBool))
                    {
                        _keepAliveEnabled = isBool;
                    }

                    if (_commsKeepAlive != null && !_keepAliveEnabled)
                    {
                        _commsKeepAlive.StopKeepAlive();
                    }
                }

                // Forced mode is on only when KeepAwakeType equals the SFKeepAwake name exactly.
                // In forced mode Dispatch, Send and SendMultiple never restart the timer, so
                // tester-present fires on its own interval whatever the traffic.
                _forcedKeepAwake = false;
                if (_config.KeyExists(ConfigParameter.KeepAwakeType))
                {
                    if (_config[ConfigParameter.KeepAwakeType.ToString()] == ConfigParamEnums.SFKeepAwake.ToString())
                    {
                        _forcedKeepAwake = true;
                    }
                }

                // extract the rest of the parameters we need...
                _keepAliveSendFunctional = Convert.ToBoolean(_config[ConfigParameter.ProtocolKeepAwakeRequestType.ToString()]);
                _keepAliveResponseRequired = Convert.ToBoolean(_config[ConfigParameter.KeepAwakeEnableResponse.ToString()]);
                _keepAliveCallbackTime = ConvertUtil.ToInt32(_config[ConfigParameter.KeepAwakeTimeout.ToString()]);

                // setup the comms keep alive
                if (_keepAliveCallbackTime != 0)
                {
                    if (_commsKeepAlive != null)
                    {
                        _commsKeepAlive.KeepAwakeTimeout = _keepAliveCallbackTime;
                    }
                    else
                    {
                        // The keep-alive callback is TesterPresent, so each tick goes through
                        // Dispatch and takes dispatchLock like normal traffic.
                        _commsKeepAlive = new CommsKeepAlive(this.TesterPresent, _keepAliveCallbackTime);
                    }
                }
                #endregion Keep Alive

                // Standard wakeup is used unless the config names a WakeupMode.
                _wakeUpMode = ConfigParamEnums.StandardWakeup.ToString();

                if (_config.KeyExists(ConfigParameter.WakeupMode))
                {
                    _wakeUpMode = _config[ConfigParameter.WakeupMode.ToString()];
                }

                // configure the protocol
                result = Protocol.Configure();


                // load parameters onto device
                if (!result.ErrorOccurred)
                {
                    // Device parameters are loaded only when the protocol configured without error
                    // and _id is set.
                    if (_id != null)
                    {
                        result = SetIOCtrl();
                    }
                }
            }
            catch (Exception e)
            {
                // After an exception the channel is marked as having keep-alive disabled and comms
                // not running.
                _keepAliveEnabled = false;
                _isCommsRunning = false;
                result = new TeldarelResult(e, ExceptionClassification.Fatal,
                    TeldarelExceptionsFramework.CouldNotConfigureLogicalLink,
                    "Could not configure PduChannel", string.Empty);
            }
            return result;
        }

        /// <summary>
        /// Reads the PDU parameters from the physical settings and writes each key and value to the
        /// trace log. It always returns success.
        /// </summary>
        private TeldarelResult SetIOCtrl()
        {
            TeldarelResult result = new TeldarelResult();

            Dictionary<string, string> pduConfigParameters = new Dictionary<string, string>();
            Dictionary<string, string> pduIoCtrlCommand = new Dictionary<string, string>();

            Dictionary<string, string> pduParameters = PhysicalSettings.GetPduParameters();

            foreach (string key in pduParameters.Keys)
            {
                _logger.Trace("{0} = [{1}]", key, pduParameters[key]);
            }

            return result;
        }

        /// <summary>
        /// Runs a whole transaction under dispatchLock. Send then takes sendReceiveLock inside it,
        /// so the lock order is always dispatchLock before sendReceiveLock. Any exception thrown
        /// inside is recorded on the transaction as UnknownExceptionInChannel rather than thrown to
        /// the caller.
        /// </summary>
        public override void Dispatch(ref CommsDataStream transaction)
        {
            // ensure that only one thread can go into the dispatch at a time
            lock (dispatchLock)
            {
                try
                {
                    // ensure the protocol is set on the transaction
                    if (transaction.Protocol == null)
                    {
                        transaction.Protocol = Protocol;
                    }

                    transaction.Reset();

                    // check for valid message
                    if (transaction.RequestPayload == null || transaction.RequestPayload.IsEmptyMessage)
                    {
                        transaction.SetErrorDetail(new TeldarelResult(null,
                            ExceptionClassification.Fatal,
                            TeldarelExceptionsFramework.NullRequestData,
                            "Transaction request data is null", ""));
                    }

                    // send the data... 
                    if (!transaction.ErrorOccurred)
                    {
                        TeldarelResult result = Send(transaction.RequestPayload);
                        if (result.ErrorOccurred)
                        {
                            transaction.SetErrorDetail(result);
                        }
                    }

                    // get the response...
                    if (!transaction.ErrorOccurred)
                    {
                        // reset the keep keep alive online
                        if (_keepAliveEnabled && !_forcedKeepAwake && _commsKeepAlive != null)
                        {
                            _commsKeepAlive.ResetKeepAliveTimer(); // got response, reset keep alive timer
                        }

                        CommsMessage response;
                        // A receive error is recorded but does not stop the branch below, so
                        // Response is still assigned and passed to IsNegativeResponse.
                        TeldarelResult result = Receive(out response);
                        if (result.ErrorOccurred)
                        {
                            transaction.SetErrorDetail(result);
                        }

                        // When the transaction needs no response, whatever was read is discarded.
                        if (transaction.ResponseRequired)
                        {
                            transaction.Response = response;

                            //check for negative response 
                            if (Protocol.IsNegativeResponse(response))
                            {
                                transaction.SetErrorDetail(new TeldarelResult(null,
                                    ExceptionClassification.Fatal,
                                    TeldarelExceptionsFramework.NegativeResponse,
                                    "Negtive response", string.Empty));
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    _logger.Error("Unknown Exception in PduChannel.Dispatch");
                    transaction.SetErrorDetail(new TeldarelResult(e, ExceptionClassification.Error,
                        TeldarelExceptionsFramework.UnknownExceptionInChannel,
                        "Unknown Exception in PduChannel.Dispatch", string.Empty));
                }
            }
        }

        /// <summary>
        /// Holds sendReceiveLock for the whole device write. The timer is restarted both before and
        /// after the write, so the idle interval counts from the end of the device's simulated send
        /// delay.
        /// </summary>
        public override TeldarelResult Send(CommsMessage requestPayload)
        {
            // ensure that only one thread can go into the send/receive at a time
            lock (sendReceiveLock)
            {
                // reset the keep keep alive online
                if (_keepAliveEnabled && !_forcedKeepAwake && _commsKeepAlive != null)
                {
                    _commsKeepAlive.ResetKeepAliveTimer(); // got response, reset keep alive timer
                }

                TeldarelResult result = new TeldarelResult();

                // send the request and retrieve the response
                result = Device.Send(this, requestPayload);

                //// reset the keep keep alive online
                if (_keepAliveEnabled && !_forcedKeepAwake && _commsKeepAlive != null)
                {
                    _commsKeepAlive.ResetKeepAliveTimer(); // got response, reset keep alive timer
                }

                return result;
            }
        }

        /// <summary>
        /// Takes no lock of its own; Dispatch's dispatchLock is what keeps it paired with Send. The
        /// device returns success with a null response when the last send needed no reply.
        /// </summary>
        public override TeldarelResult Receive(out CommsMessage response)
        {
            TeldarelResult result = Device.Receive(this, out response);

            return result;
        }

        /// <summary>
        /// The protocol splits the payload into frames. All frames go out under one hold of
        /// sendReceiveLock, so frames from other callers cannot interleave. If the protocol returns
        /// no frames, the result stays a default success.
        /// </summary>
        public override TeldarelResult SendMultiple(CommsMessage requestPayload)
        {
            List<CommsMessage> messages = _protocol.WrapMessages(requestPayload);


            // reset the keep keep alive online
            if (_keepAliveEnabled && !_forcedKeepAwake && _commsKeepAlive != null)
            {
                _commsKeepAlive.ResetKeepAliveTimer(); // got response, reset keep alive timer
            }

            TeldarelResult result = new TeldarelResult();
            lock (sendReceiveLock)
            {
                // send the request and retrieve the response
                foreach (CommsMessage message in messages)
                {
                    // The loop stops at the first failed frame, and that frame's result is
                    // returned.
                    result = Device.Send(this, message);
                    if (result.ErrorOccurred)
                    {
                        break;
                    }
                }
            }

            // reset the keep keep alive online
            if (_keepAliveEnabled && !_forcedKeepAwake && _commsKeepAlive != null)
            {
                _commsKeepAlive.ResetKeepAliveTimer(); // got response, reset keep alive timer
            }
            return result;
        }

        /// <summary>
        /// Holds sendReceiveLock so a multi-frame read cannot overlap a send on this channel.
        /// </summary>
        public override TeldarelResult ReceiveMultiple(out List<CommsMessage> responses)
        {
            // ensure that only one thread can go into the send/receive at a time
            lock (sendReceiveLock)
            {
                return Device.ReceiveMultiple(this, out responses);
            }
        }


        /// <summary>
        /// Runs on each keep-alive tick. It returns ChannelNotSetup when the channel has no id, and
        /// returns success without sending anything while the device is in error.
        /// </summary>
        public override TeldarelResult TesterPresent()
        {
            // check that a channel has been setup on the device
            if ((_id == null))
            {
                string description = "Channel ID is null";
                return new TeldarelResult(new Exception("Channel not setup"), ExceptionClassification.Error, TeldarelExceptionsFramework.ChannelNotSetup, "TesterPresent : " + description, string.Empty);
            }

            // The transaction asks for a response only if the config asked for one, and it waits
            // using the channel's receive timeout.
            CommsDataStream transaction = new CommsDataStream(0, _keepAliveResponseRequired);
            transaction.CurrentRxTimeout = _rxTimeout;

            TeldarelResult result = new TeldarelResult();
            if (!Device.DeviceInError)
            {
                // use a generic keep awake rather than protocol specific...
                transaction.RequestPayload = Protocol.KeepAwakeMessage;
                if (_keepAliveSendFunctional)
                {
                    // Sent as a functional (broadcast) request when the request type setting was
                    // true.
                    transaction.RequestPayload.AddressingType = AddressingMode.Functional;
                }

                transaction.RequestPayload.IsResponseRequired = _keepAliveResponseRequired;
                Dispatch(ref transaction);


                // Any dispatch failure, including a negative response, is reduced to a
                // KeepAliveResponseError warning.
                if (transaction.ErrorOccurred)
                {
                    result = new TeldarelResult(new Exception("Invalid KeepAwake response"), ExceptionClassification.Warning, TeldarelExceptionsFramework.KeepAliveResponseError, "Invalid Keep awake response", string.Empty);
                }

            }
            return result;
        }

        #endregion Send & Receive



        #region commsNotification

        /// <summary>
        /// Passes feedback to the base class with no extra handling.
        /// </summary>
        protected override void OnChannelFeedback(FeedbackEventArgs e)
        {
            base.OnChannelFeedback(e);
        }

        #endregion commsNotification

        #endregion Public Methods

        #endregion methods
    }
}
