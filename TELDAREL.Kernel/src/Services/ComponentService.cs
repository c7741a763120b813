using System;
using System.Collections.Generic;
using TELDAREL.Kernel.Configuration;
using TELDAREL.Kernel.LogicalLink;
using TELDAREL.Messaging;
using TELDAREL.Messaging.Comms;
using TELDAREL.Messaging.Results;
using TELDAREL.Messaging.Results.Feedback;

namespace TELDAREL.Kernel.Services
{
    /// <summary>
    /// Base of the protocols' diagnostic services: builds service requests, runs them as
    /// transactions on the logical link, and starts and stops comms with the control module.
    /// </summary>
    public abstract class ComponentService
    {
        protected LogicalLinkPort _channel;
        protected FaultCodeDecoder _faultCodes;
        protected TeldarelConfig _config;

        /// <summary>
        /// Payload position of the data in a reply, for CommsDataStream.PayloadData.
        /// </summary>
        protected int _dataOffset;

        /// <summary>
        /// The same payload position under the name some protocols set.
        /// </summary>
        protected int _dataPayloadOffset
        {
            get { return _dataOffset; }
            set { _dataOffset = value; }
        }

        /// <summary>
        /// Decides whether a transaction reads further replies; null reads one.
        /// </summary>
        protected CommsDataStream.MoreToReadDelegate _readMultipleDelegate;

        public event EventHandler<FeedbackEventArgs> ServiceFeedbackEvent;
        public event EventHandler<TeldarelExceptionEventArgs> CommsErrorEvent;

        protected ComponentService(LogicalLinkPort channel, FaultCodeDecoder faultCodes, TeldarelConfig config)
        {
            _channel = channel;
            _faultCodes = faultCodes;
            _config = config;
            EcuMnemonic = config["NodeSystemName"];
            if (_channel != null)
            {
                _channel.ChannelFeedbackEvent += (sender, e) => { if (ServiceFeedbackEvent != null) ServiceFeedbackEvent(sender, e); };
                _channel.CriticalCommsErrorEvent += (sender, e) => { if (CommsErrorEvent != null) CommsErrorEvent(sender, e); };
            }
        }

        public string EcuMnemonic { get; set; }

        public LogicalLinkPort Channel
        {
            get { return _channel; }
        }

        public FaultCodeDecoder FaultCodes
        {
            get { return _faultCodes; }
        }

        public bool IsCommsRunning
        {
            get { return _channel != null && _channel.IsCommsRunning; }
        }

        /// <summary>
        /// Starts comms on the link; keyBytes holds the reply to the start request, if any.
        /// </summary>
        public virtual TeldarelResult StartComms(out byte[][] keyBytes)
        {
            keyBytes = new byte[0][];
            CommsMessage response;
            TeldarelResult result = _channel.StartComms(CommsMessage.Empty, out response);
            if (!result.ErrorOccurred && response != null && !response.IsEmptyMessage)
            {
                keyBytes = new byte[][] { response.Data };
            }
            return result;
        }

        public virtual TeldarelResult StopComms(out byte[] keyBytes)
        {
            keyBytes = new byte[0];
            CommsMessage response;
            TeldarelResult result = _channel.StopComms(CommsMessage.Empty, out response);
            if (!result.ErrorOccurred && response != null)
            {
                keyBytes = response.Data;
            }
            return result;
        }

        public virtual TeldarelResult Close()
        {
            return _channel.Close();
        }

        /// <summary>
        /// Sends the service with its parameter bytes and reads the reply.
        /// </summary>
        public CommsDataStream DoServiceTransaction(ServiceID serviceId, params byte[] parameterData)
        {
            return ServiceTransaction((byte)serviceId, null, _dataOffset, parameterData);
        }

        /// <summary>
        /// Runs one of the kernel's composite commands: TeldarelSecurity unlocks the security
        /// level that parameter packs (see the protocol's TeldarelSecurityAccess).
        /// </summary>
        public CommsDataStream DoTeldarelCommand(CommandId commandId, int parameter)
        {
            if (commandId == CommandId.TeldarelSecurity)
            {
                return TeldarelSecurityAccess(parameter);
            }
            CommsDataStream stream = new CommsDataStream();
            stream.SetErrorDetail(new TeldarelResult(new NotSupportedException(commandId.ToString()), ExceptionClassification.NotSupported,
                ExceptionNumber.FeatureNotSupported, commandId + " is not supported by " + GetType().Name, string.Empty));
            return stream;
        }

        protected CommsDataStream ServiceTransaction(byte serviceId, CommsDataStream.MoreToReadDelegate moreToRead, int dataOffset, params byte[] parameterData)
        {
            parameterData = parameterData ?? new byte[0];
            CommsDataStream stream = new CommsDataStream(dataOffset, IsTranactionResponseRequired((ServiceID)serviceId, parameterData));
            byte[] request = new byte[parameterData.Length + 1];
            request[0] = serviceId;
            Array.Copy(parameterData, 0, request, 1, parameterData.Length);
            stream.RequestPayload = new CommsMessage(request, request.Length);
            stream.Protocol = _channel.Protocol;
            stream.IsMoreToReadDelegate = moreToRead;
            stream.CurrentRxTimeout = _config.GetConfigItem("TimingMaxReqRespTime", 5500);
            stream.Retries = Math.Max(1, _channel.CommsRetries);
            _channel.Dispatch(ref stream);
            return stream;
        }

        protected virtual bool IsTranactionResponseRequired(ServiceID serviceId, byte[] parameterData)
        {
            return true;
        }

        /// <summary>
        /// Requests the security seed of the level in the low byte of teldarelSecurityId.
        /// </summary>
        public CommsDataStream SecurityAccess(int teldarelSecurityId)
        {
            return DoServiceTransaction(ServiceID.SecurityAccess, (byte)(teldarelSecurityId & 0xFF));
        }

        /// <summary>
        /// Sends the key for the level in the low byte of teldarelSecurityId (sub-function level + 1).
        /// </summary>
        public CommsDataStream SecurityAccess(int teldarelSecurityId, byte[] key)
        {
            byte[] parameters = new byte[key.Length + 1];
            parameters[0] = (byte)((teldarelSecurityId & 0xFF) + 1);
            Array.Copy(key, 0, parameters, 1, key.Length);
            return DoServiceTransaction(ServiceID.SecurityAccess, parameters);
        }

        protected virtual CommsDataStream TeldarelSecurityAccess(int teldarelSecurityId)
        {
            return SecurityAccess(teldarelSecurityId);
        }

        public virtual CommsDataStream ReadVin(out string decodedVin)
        {
            decodedVin = "NotRead";
            return NotSupported("ReadVin");
        }

        public virtual CommsDataStream RoutineControl(RoutineControlMode routineControlMode, ushort routineId, params byte[] routineEntryOption)
        {
            return NotSupported("RoutineControl");
        }

        public virtual CommsDataStream DoGatewaydServiceTransaction(RemoteNetworkType destinationNetwork, uint destinationNodeAddress, ServiceID serviceId, byte[] parameterData)
        {
            return NotSupported("DoGatewaydServiceTransaction");
        }

        public virtual TeldarelResult TeldarelLinkSpeedFast()
        {
            return NotSupported("TeldarelLinkSpeedFast").ExceptionDetails;
        }

        public virtual TeldarelResult TeldarelLinkSpeedNormal(Dictionary<string, string> parameters)
        {
            return NotSupported("TeldarelLinkSpeedNormal").ExceptionDetails;
        }

        private CommsDataStream NotSupported(string service)
        {
            CommsDataStream stream = new CommsDataStream();
            stream.SetErrorDetail(new TeldarelResult(new NotSupportedException(service), ExceptionClassification.NotSupported,
                ExceptionNumber.FeatureNotSupported, service + " is not supported by " + GetType().Name, string.Empty));
            return stream;
        }
    }
}
