using System;
using System.Collections.Generic;
using TELDAREL.Kernel.Configuration;
using TELDAREL.Kernel.Filters;
using TELDAREL.Kernel.LogicalLink;
using TELDAREL.Kernel.Protocols;
using TELDAREL.Messaging.Comms;
using TELDAREL.Messaging.Results;
using TELDAREL.Messaging.Results.Events;
using TELDAREL.Messaging.Results.Feedback;

namespace TELDAREL.Kernel.Devices
{
    /// <summary>
    /// Base of the device drivers: a vehicle interface that opens, gives logical link channels
    /// and moves messages on them. The drivers implement the device calls; link bookkeeping,
    /// filter lists and comms logging are shared here.
    /// </summary>
    public abstract class CommsDevice
    {
        protected LogicalLinkManager _physicalChannelManager = new LogicalLinkManager();
        protected object dispatchLock = new object();

        public event EventHandler<FeedbackEventArgs> DeviceFeedbackEvent;
        public event EventHandler<ReceivedDataEventArgs> ReceivedDataEvent;

        public CommsDeviceInfoType DeviceIdentification { get; protected set; }
        public bool DeviceInError { get; protected set; }
        public bool DeviceOpen { get; protected set; }
        public bool DeviceDriverLoaded { get; protected set; }

        /// <summary>
        /// The driver's handle of the opened device, and the serial number it reports.
        /// </summary>
        public uint DeviceID { get; protected set; }
        public string SerialNumber { get; protected set; }

        public string FullName
        {
            get { return DeviceIdentification == null ? string.Empty : DeviceIdentification.DeviceFullName; }
        }

        public abstract Dictionary<string, string> DeviceInformationDictionary { get; }

        public abstract TeldarelResult OpenDevice();
        public abstract TeldarelResult OpenDevice(string deviceName);
        public abstract TeldarelResult CloseDevice();
        public abstract List<string> GetBlockedDeviceList();
        public abstract TeldarelResult CheckForValidChannelId(LogicalLinkPort channel, string operationDescription);
        public abstract TeldarelResult GetNewChannel(DiagnosticProtocol protocol, TeldarelConfig config, LogicalLinkPhysicalSettings physicalSettings, out LogicalLinkPort channel);
        public abstract TeldarelResult ConnectChannel(LogicalLinkPort channel);
        public abstract TeldarelResult Disconnect(LogicalLinkPort channel);
        public abstract TeldarelResult DeleteChannel(LogicalLinkPort channel);
        public abstract TeldarelResult SetConfig(LogicalLinkPort channel, DeviceConfigParameter[] config);
        public abstract TeldarelResult CreateFilter(LogicalLinkPort channel, MessageFilter requiredFilter);
        public abstract TeldarelResult DeleteFilter(LogicalLinkPort channel, int filterId);
        public abstract TeldarelResult FlushBuffers(LogicalLinkPort channel);
        public abstract TeldarelResult Send(LogicalLinkPort channel, CommsMessage message);
        public abstract TeldarelResult Receive(LogicalLinkPort channel, out CommsMessage response);
        public abstract TeldarelResult FastInit(LogicalLinkPort channel, CommsMessage request, out CommsMessage response);
        public abstract TeldarelResult StartComms(LogicalLinkPort channel, CommsMessage request, out CommsMessage response);
        public abstract TeldarelResult StopComms(LogicalLinkPort channel, CommsMessage request, out CommsMessage response);
        public abstract TeldarelResult ReadBatteryVoltage(out bool isConnected, out decimal voltage, out VehicleBatteryStateOfCharge stateOfCharge);
        public abstract TeldarelResult ReadDeviceSerialNumber(out string serialNumber);
        public abstract TeldarelResult CustomDeviceFunction(object request, out object response);
        public abstract TeldarelResult SetEthSwithState();
        public abstract TeldarelResult VehicleIdRequest();

        /// <summary>
        /// Puts the channel on the device: reuses the link already open for its bus, or asks the
        /// device for a new one, then applies the link's physical settings.
        /// </summary>
        public virtual TeldarelResult Connect(LogicalLinkPort channel)
        {
            TeldarelResult result = _physicalChannelManager.GetChannelId(this, channel.Config, channel);
            if (result.ErrorOccurred)
                return result;
            if (!channel.LinkLayerId.HasValue)
            {
                result = ConnectChannel(channel);
                if (result.ErrorOccurred)
                    return result;
            }
            return SetConfig(channel, channel.PhysicalSettings.DeviceConfig.ToArray());
        }

        public virtual TeldarelResult AddFilters(LogicalLinkPort channel, List<MessageFilter> filters)
        {
            TeldarelResult result = new TeldarelResult();
            foreach (MessageFilter filter in filters)
            {
                result = _physicalChannelManager.AddFilter(channel, this, channel.Config, filter);
                if (result.ErrorOccurred)
                    break;
            }
            return result;
        }

        public virtual TeldarelResult RemoveFilters(LogicalLinkPort channel, List<MessageFilter> filters)
        {
            TeldarelResult result = new TeldarelResult();
            foreach (MessageFilter filter in filters)
            {
                result = _physicalChannelManager.RemoveFilter(channel, this, channel.Config, filter);
            }
            return result;
        }

        /// <summary>
        /// Sends the request and reads one reply.
        /// </summary>
        public virtual TeldarelResult Dispatch(LogicalLinkPort channel, CommsMessage request, out CommsMessage response)
        {
            response = CommsMessage.Empty;
            TeldarelResult result = Send(channel, request);
            if (result.ErrorOccurred)
                return result;
            return Receive(channel, out response);
        }

        /// <summary>
        /// Devices without a receive queue give the one reply Receive reads.
        /// </summary>
        public virtual TeldarelResult ReceiveMultiple(LogicalLinkPort channel, out List<CommsMessage> responses)
        {
            CommsMessage response;
            TeldarelResult result = Receive(channel, out response);
            responses = new List<CommsMessage>();
            if (!result.ErrorOccurred && response != null && !response.IsEmptyMessage)
                responses.Add(response);
            return result;
        }

        public virtual TeldarelResult StartPeriodicMessage(LogicalLinkPort channel, CommsMessage message, string id, out int periodicMsgId, int timeout)
        {
            periodicMsgId = -1;
            return NotSupported("StartPeriodicMessage");
        }

        public virtual TeldarelResult StopPeriodicMessage(LogicalLinkPort channel, int periodicMsgId)
        {
            return NotSupported("StopPeriodicMessage");
        }

        public virtual TeldarelResult SpeedChange(LogicalLinkPort channel, Dictionary<string, string> comParams, byte[] message, out CommsMessage response)
        {
            response = CommsMessage.Empty;
            return NotSupported("SpeedChange");
        }

        public virtual uint EnableStoreFrames(bool isenable)
        {
            return 0;
        }

        public virtual uint ClearFrames()
        {
            return 0;
        }

        public virtual List<string> GetFrames()
        {
            return new List<string>();
        }

        public virtual void OnDeviceFeedback(FeedbackEventArgs e)
        {
            EventHandler<FeedbackEventArgs> handler = DeviceFeedbackEvent;
            if (handler != null) { handler(this, e); }
        }

        public virtual void OnReceivedData(ReceivedDataEventArgs e)
        {
            EventHandler<ReceivedDataEventArgs> handler = ReceivedDataEvent;
            if (handler != null) { handler(this, e); }
        }

        /// <summary>
        /// Writes the message to the comms log named loggerName.
        /// </summary>
        protected virtual void LogCommsMessage(CommsMessage commsMessage, CommsLogger.CommsDirection commsDirection, string loggerName)
        {
            if (commsMessage != null)
            {
                new CommsLogger(null, loggerName).WriteMessage(commsMessage.ToLogMessage(), commsDirection);
            }
        }

        private TeldarelResult NotSupported(string function)
        {
            return new TeldarelResult(new NotSupportedException(function), ExceptionClassification.NotSupported, ExceptionNumber.FeatureNotSupported,
                function + " is not supported by this device", DeviceIdentification == null ? string.Empty : DeviceIdentification.DeviceFriendlyName);
        }
    }
}
