/*
 * Implements a logical link channel over the simulated device. It opens and connects the device,
 * wraps outgoing payloads through the protocol, and routes sends and receives to the device under
 * a shared lock. Open runs OpenDevice, Connect and Configure in that order and stops at the first
 * error. Configure attaches a do-nothing handler to the keep-alive object's no-response event, and
 * Close and StopComms stop the keep-alive and detach that handler. TesterPresent sends the
 * protocol's keep-awake message, either as a plain send or as a checked request/response.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using NLog;
using TELDAREL.Devices.Sim.DataTypes;
using TELDAREL.Devices.Sim.DeviceInterface;
using TELDAREL.Kernel.Configuration;
using TELDAREL.Kernel.Configuration.Validation;
using TELDAREL.Kernel.Devices;
using TELDAREL.Kernel.Devices.Filters;
using TELDAREL.Kernel.Filters;
using TELDAREL.Kernel.LogicalLink;
using TELDAREL.Kernel.Protocols;
using TELDAREL.Messaging.Comms;
using TELDAREL.Messaging.Networks;
using TELDAREL.Messaging.Results;
using TELDAREL.Messaging.Results.Events;
using TELDAREL.Messaging.Results.Feedback;
using Object = System.Object;

namespace TELDAREL.Devices.Sim.TELDARELInterface
{
    public class SimChannel : LogicalLinkPort
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// True while the handler is attached to _commsKeepAlive's no-response event. Configure
        /// checks it to avoid a second subscription, and the teardown paths clear it after
        /// unsubscribing.
        /// </summary>
        protected bool _keepAwakeSet = false;
        public SimChannel(CommsDevice device, DiagnosticProtocol protocol, TeldarelConfig config,
                           LogicalLinkPhysicalSettings physicalSettings)
            : base(device, protocol, config, physicalSettings)
        {
            logger.Trace("Sim Channel Constructor   device {0}, protocol {1}, config {2}, phsyical {3}", device,
                         protocol, config, physicalSettings);
            _config = config;
        }
        #region LogicalLinkPort implemented abstract members
        /// <summary>
        /// Returns link state to its unopened defaults. It also nulls _commsKeepAlive, so any
        /// unsubscribing must be done before this runs, as Close does.
        /// </summary>
        public override TeldarelResult InitChannel()
        {
            var returnResult = new TeldarelResult();
            _commsKeepAlive = null;
            _isCommsRunning = false;
            _keepAliveEnabled = false;
            _keepAliveResponseRequired = false;
            _rxTimeout = 0;
            _txTimeout = 0;
            _wakeUpMode = "None";
            _keepAwakeSet = false;
            return returnResult;
        }
        public override TeldarelResult Open()
        {
            logger.Trace("Opening channel");
            // Open the device.
            var returnResult = new TeldarelResult();
            returnResult = Device.OpenDevice();
            if (!returnResult.ErrorOccurred)
            {
                returnResult = Device.Connect(this);
                if (!returnResult.ErrorOccurred) { returnResult = Configure(); }
            }
            return returnResult;
        }
        public override TeldarelResult Close()
        {
            if (_commsKeepAlive != null)
            {
                _commsKeepAlive.StopKeepAlive();
            }
            if (_keepAwakeSet)
            {
                _commsKeepAlive._noKeepAwakeResponseEvent -=
                    _keepAwake__noKeepAwakeResponseEvent;
                _keepAwakeSet = false;
            }
            // Each step overwrites returnResult, so the caller sees only the CloseDevice result.
            var returnResult = InitChannel();
            returnResult = Device.RemoveFilters(this, Protocol.GetFilters());
            returnResult = Device.CloseDevice();
            return returnResult;
        }
        public override TeldarelResult Reset()
        {
            var returnResult = new TeldarelResult();
            returnResult = Close();
            return returnResult;
        }
        public override TeldarelResult StopComms(CommsMessage request, out CommsMessage response)
        {
            if (request == null)
            {
                logger.Trace("Stop comms - no request message");
            }
            else
            {
                logger.Trace("Stop comms - request message [{0}]", request.ToString());
            }
            // Here the keep-alive is stopped only if it was enabled, whereas Close stops any
            // existing keep-alive object.
            if ((_commsKeepAlive != null) && (_keepAliveEnabled))
            {
                logger.Trace("Stopping KeepAlive");
                _commsKeepAlive.StopKeepAlive();
            }
            if (_keepAwakeSet)
            {
                _commsKeepAlive._noKeepAwakeResponseEvent -=
                    _keepAwake__noKeepAwakeResponseEvent;
                _keepAwakeSet = false;
            }
            _isCommsRunning = false;
            // The response stays Empty when no request is given or when the send or receive fails.
            response = CommsMessage.Empty;      // by default

            var returnResult = new TeldarelResult();
            CommsMessage rxMsg = CommsMessage.Empty;
            // A null or empty request means no bus traffic: the link is only marked stopped and
            // success is returned.
            if (request != null && !request.IsEmptyMessage)
            {
                // Some networks do not send a response to the stopcomms 
                returnResult = Send(request);
                if (!returnResult.ErrorOccurred)
                {
                    returnResult = Receive(out rxMsg);
                }
                if (!returnResult.ErrorOccurred)
                {
                    // The raw reply is unwrapped by the protocol, mirroring the WrapMessage done
                    // in Send.
                    response = Protocol.UnwrapMessage(rxMsg);
                    logger.Debug("Stop comms successfully...");
                }
            }
            return returnResult;
        }
        public override TeldarelResult Configure()
        {
            var returnResult = base.Configure();
            // Runs after base.Configure and only while not already attached, so repeated Configure
            // calls do not stack handlers.
            if (_commsKeepAlive != null && !_keepAwakeSet)
            {
                _commsKeepAlive._noKeepAwakeResponseEvent +=
                    _keepAwake__noKeepAwakeResponseEvent;
                _keepAwakeSet = true;
            }
            return returnResult;
        }
         /// <summary>
         /// A missing keep-awake reply raises this event and is ignored here.
         /// </summary>
         private void _keepAwake__noKeepAwakeResponseEvent(object obj, CommsExceptionEventArgs e)
        {
            /// DO nothing
        }
        public override TeldarelResult Receive(out CommsMessage response)
        {
            // Send also takes sendReceiveLock, so a receive cannot interleave with another
            // thread's device write.
            lock (sendReceiveLock)
            {
                return Device.Receive(this, out response);
            }
        }
        public override TeldarelResult ReceiveMultiple(out List<CommsMessage> responses)
        {
            lock (sendReceiveLock)
            {
                return Device.ReceiveMultiple(this, out responses);
            }
        }
        public override TeldarelResult TesterPresent()
        {
            // _id is unset until the channel has been set up. Without it the call fails with a
            // fatal SIM_NOT_CONFIGURED result.
            if (!_id.HasValue)
            {
                return new TeldarelResult(new Exception("Channel not setup"),
                                                   ExceptionClassification.Fatal,
                                                   ExceptionNumber.SIM_NOT_CONFIGURED,
                                                   "TesterPresent : Channel ID is null",
                                                   string.Empty);
            }
            var response = new CommsDataStream();
            response.CurrentRxTimeout = _rxTimeout;
            var returnResult = new TeldarelResult();
            // When the device is in error nothing is sent, and the default, error-free result is
            // returned.
            if (!Device.DeviceInError)
            {
                response.RequestPayload = Protocol.KeepAwakeMessage;
                // Convert.ToBoolean reads "True"/"False" text case-insensitively and turns null
                // into false, so a null setting keeps physical addressing.
                if (Convert.ToBoolean(Config["KeepAliveSendFunctional"]))
                {
                    response.RequestPayload.AddressingType = AddressingMode.Functional;
                }
                if (_keepAliveResponseRequired)
                {
                    // When a reply is required, the exchange goes through Dispatch and the
                    // protocol then checks the reply against the request. Otherwise the message is
                    // only sent.
                    Dispatch(ref response);
                    returnResult = response.ExceptionDetails;
                    if (!returnResult.ErrorOccurred)
                    {
                        // check the response
                        if (!Protocol.ResponseMatchesRequest(Protocol.KeepAwakeMessage,
                                                                             response.FullResponse))
                        {
                            returnResult = new TeldarelResult(new Exception("Invalid KeepAwake response"),
                                                         ExceptionClassification.InvalidComms,
                                                         ExceptionNumber.SIM_INVALID_KEEP_AWAKE_RESPONSE,
                                                         "Invalid Keep awake response",
                                                         string.Empty);
                        }
                    }
                }
                else
                {
                    returnResult = Send(response.RequestPayload);
                }
            }
            return returnResult;
        }
        public override TeldarelResult Send(CommsMessage requestPayload)
        {
            // wrap the message 
            CommsMessage message = Protocol.WrapMessage(requestPayload);
            // The keep-alive timer is restarted before and after the device write, so the idle
            // period counts from the end of this transmission. When keep-awake is forced, the
            // timer is not reset.
            if (_keepAliveEnabled && !_forcedKeepAwake)
            {
                _commsKeepAlive.ResetKeepAliveTimer();
            }
            var returnResult = new TeldarelResult();
            // Only the device write is locked; wrapping happens outside the lock.
            lock (sendReceiveLock)
            {
                returnResult = Device.Send(this, message);
            }
            if (_keepAliveEnabled && !_forcedKeepAwake)
            {
                _commsKeepAlive.ResetKeepAliveTimer();
            }
            return returnResult;
        }
        protected override void OnChannelFeedback(FeedbackEventArgs e)
        {
            base.OnChannelFeedback(e);
        }
        #endregion

    }
}
