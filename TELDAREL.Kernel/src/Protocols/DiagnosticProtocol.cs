using System;
using System.Collections.Generic;
using TELDAREL.Kernel.Configuration;
using TELDAREL.Kernel.Filters;
using TELDAREL.Messaging.Comms;
using TELDAREL.Messaging.Results;
using TELDAREL.Messaging.Results.Feedback;
using TELDAREL.Support.Conversion;

namespace TELDAREL.Kernel.Protocols
{
    /// <summary>
    /// Base of the protocol plug-ins: frames requests for the link, reads replies back, and holds
    /// the node addressing and response conventions that configuration gives.
    /// </summary>
    public abstract class DiagnosticProtocol : ProtocolMessageWrapper
    {
        protected TeldarelConfig _config;
        protected string _name = string.Empty;
        protected int _id;
        protected string _ecuName = string.Empty;
        protected bool _isCommsRawMod;
        protected AddressingMode _addressing = AddressingMode.Physical;
        protected CommsMessage _keepAwakeMessage = CommsMessage.Empty;
        protected bool _autoUpdateTiming;
        protected byte _positiveResponseSidOffset = 0x40;
        protected byte _protocolNegRespSID = 0x7F;
        protected int _canEcuAddress;
        protected int _canTesterAddress;
        protected int _canFunctionalAddress;
        protected bool _extendedAddressing;
        protected int _extendedEcuAddress;
        protected int _extendedTesterAddress;
        protected int _ds2EcuAddress;
        protected byte _ecuAddress;
        protected byte _testerAddress;
        protected byte _functionalAddress;
        protected byte? _wakeupAddress;
        protected int _timingRespRepeatReqDelay;
        private List<PeriodicMessage> _periodicMessages = new List<PeriodicMessage>();

        public event EventHandler<FeedbackEventArgs> ProtocolFeedbackEvent;

        protected DiagnosticProtocol(TeldarelConfig config)
        {
            _config = config;
        }

        public string Name { get { return _name; } }

        public int Id { get { return _id; } }

        public string EcuName { get { return _ecuName; } }

        public int CanEcuAddress { get { return _canEcuAddress; } }

        /// <summary>
        /// Set when the device hands over whole frames (identifier included) rather than payloads.
        /// </summary>
        public bool IsCommsRawMod
        {
            get { return _isCommsRawMod; }
            set { _isCommsRawMod = value; }
        }

        /// <summary>
        /// Set by the link while it wraps a fast-init request.
        /// </summary>
        public bool FastInitTargetAddress { get; set; }

        public virtual CommsMessage KeepAwakeMessage
        {
            get { return _keepAwakeMessage; }
            set { _keepAwakeMessage = value; }
        }

        public override List<PeriodicMessage> PeriodicMessages
        {
            get { return _periodicMessages; }
            set { _periodicMessages = value; }
        }

        public override int TimingRespRepeatReqDelay
        {
            get { return _timingRespRepeatReqDelay; }
        }

        /// <summary>
        /// Reads the settings every protocol shares; the protocols read their own after this.
        /// </summary>
        public virtual TeldarelResult Configure()
        {
            try
            {
                _ecuName = _config["NodeSystemName"] ?? string.Empty;
                if (!string.IsNullOrEmpty(_config["ProtocolPosRespSIDOffset"]))
                    _positiveResponseSidOffset = ConvertUtil.ToByte(_config["ProtocolPosRespSIDOffset"]);
                if (!string.IsNullOrEmpty(_config["ProtocolNegRespSID"]))
                    _protocolNegRespSID = ConvertUtil.ToByte(_config["ProtocolNegRespSID"]);
                _timingRespRepeatReqDelay = ConvertUtil.ToInt32(_config["TimingRespRepeatReqDelay"]);
                _addressing = _config["CommsAddressMode"] == AddressingMode.Functional.ToString() ? AddressingMode.Functional : AddressingMode.Physical;
            }
            catch (Exception ex)
            {
                return new TeldarelResult(ex, ExceptionClassification.Fatal, ExceptionNumber.INVALID_CONFIG_VALUE, "Invalid protocol configuration", ex.Message);
            }
            return new TeldarelResult();
        }

        /// <summary>
        /// Wraps each request for the link; protocols that split requests override this.
        /// </summary>
        public virtual List<CommsMessage> WrapMessages(CommsMessage request)
        {
            return new List<CommsMessage> { WrapMessage(request) };
        }

        public abstract List<MessageFilter> GetFilters();

        /// <summary>
        /// The error number of a negative response, NOERROR for any other reply.
        /// </summary>
        public virtual ExceptionNumber NegativeResponse(CommsMessage response)
        {
            return IsNegativeResponse(response) ? ExceptionNumber.NegativeResponse : ExceptionNumber.NOERROR;
        }

        public override bool IsNegativeResponse(CommsMessage response, out string reason)
        {
            bool negative = IsNegativeResponse(response);
            reason = negative ? NegativeResponseReason(response) : string.Empty;
            return negative;
        }

        protected void OnProtocolFeedback(FeedbackEventArgs e)
        {
            EventHandler<FeedbackEventArgs> handler = ProtocolFeedbackEvent;
            if (handler != null) { handler(this, e); }
        }
    }
}
