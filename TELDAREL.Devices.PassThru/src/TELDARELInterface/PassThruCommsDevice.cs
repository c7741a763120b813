using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using TELDAREL.Devices.PassThru.DataTypes;
using TELDAREL.Devices.PassThru.Library;
using TELDAREL.Kernel.Configuration;
using TELDAREL.Kernel.Devices;
using TELDAREL.Kernel.Filters;
using TELDAREL.Kernel.LogicalLink;
using TELDAREL.Kernel.Protocols;
using TELDAREL.Messaging.Comms;
using TELDAREL.Messaging.Results;

namespace TELDAREL.Devices.PassThru.TELDARELInterface
{
    /// <summary>
    /// A J2534 pass-through adapter, reached through the vendor's function library: the device is
    /// opened with PassThruOpen, each logical link is a PassThruConnect channel on the physical
    /// layer of its end point, and messages go through PassThruWriteMsgs / PassThruReadMsgs.
    /// </summary>
    public class PassThruCommsDevice : CommsDevice
    {
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        private readonly string _libraryPath;
        private PassThruLibrary _library;
        private readonly Dictionary<int, TeldarelCode> _channelProtocols = new Dictionary<int, TeldarelCode>();
        private string _firmwareVersion = string.Empty, _dllVersion = string.Empty, _apiVersion = string.Empty;

        public PassThruCommsDevice(CommsDeviceInfoType deviceIdent, string libraryPath)
        {
            DeviceIdentification = deviceIdent;
            _libraryPath = libraryPath;
            DeviceDriverLoaded = !string.IsNullOrEmpty(libraryPath);
        }

        public override Dictionary<string, string> DeviceInformationDictionary
        {
            get
            {
                return new Dictionary<string, string>
                {
                    { "FirmwareVersion", _firmwareVersion }, { "DllVersion", _dllVersion }, { "ApiVersion", _apiVersion }, { "Library", _libraryPath }
                };
            }
        }

        /// <summary>
        /// The parameters that configure a channel of this device: those of its physical settings.
        /// </summary>
        public List<DeviceConfigParameter> CreateDeviceConfigs(LogicalLinkPort channel)
        {
            return channel.PhysicalSettings.DeviceConfig;
        }

        public override TeldarelResult OpenDevice()
        {
            if (DeviceOpen)
                return new TeldarelResult();
            try
            {
                if (_library == null)
                    _library = new PassThruLibrary(_libraryPath);
                uint deviceId;
                TeldarelResult result = Check(_library.PassThruOpen(null, out deviceId), "PassThruOpen");
                if (result.ErrorOccurred)
                    return result;
                DeviceID = deviceId;
                DeviceOpen = true;
                DeviceInError = false;
                StringBuilder firmware = new StringBuilder(80), dll = new StringBuilder(80), api = new StringBuilder(80);
                if (!Check(_library.PassThruReadVersion(deviceId, firmware, dll, api), "PassThruReadVersion").ErrorOccurred)
                {
                    _firmwareVersion = firmware.ToString();
                    _dllVersion = dll.ToString();
                    _apiVersion = api.ToString();
                }
                return new TeldarelResult();
            }
            catch (Exception ex)
            {
                DeviceInError = true;
                return new TeldarelResult(ex, ExceptionClassification.HardwareFault, ExceptionNumber.GeneralHardwareFault, "Unable to open the pass-through device", _libraryPath);
            }
        }

        public override TeldarelResult OpenDevice(string deviceName)
        {
            return OpenDevice();
        }

        public override TeldarelResult CloseDevice()
        {
            if (!DeviceOpen)
                return new TeldarelResult();
            DeviceOpen = false;
            _channelProtocols.Clear();
            return Check(_library.PassThruClose(DeviceID), "PassThruClose");
        }

        public override List<string> GetBlockedDeviceList()
        {
            return new List<string>();
        }

        public override TeldarelResult CheckForValidChannelId(LogicalLinkPort channel, string operationDescription)
        {
            if (channel != null && channel.LinkLayerId.HasValue && _channelProtocols.ContainsKey(channel.LinkLayerId.Value))
                return new TeldarelResult();
            return new TeldarelResult(null, ExceptionClassification.Fatal, ExceptionNumber.GeneralKernelError, "Could not " + operationDescription + " as channel id is not valid", string.Empty);
        }

        public override TeldarelResult GetNewChannel(DiagnosticProtocol protocol, TeldarelConfig config, LogicalLinkPhysicalSettings physicalSettings, out LogicalLinkPort channel)
        {
            channel = new PassThruChannel(this, protocol, config, physicalSettings);
            return new TeldarelResult();
        }

        /// <summary>
        /// Connects a channel on the physical layer of the link's end point, with the channel's
        /// connect flags and baud rate.
        /// </summary>
        public override TeldarelResult ConnectChannel(LogicalLinkPort channel)
        {
            if (!DeviceOpen)
                return new TeldarelResult(null, ExceptionClassification.HardwareFault, ExceptionNumber.VciChannel, "Device not open", string.Empty);
            TeldarelCode protocolId = _library.ProtocolIds.Parse(channel.PhysicalSettings.PhysicalLayer);
            uint channelId;
            TeldarelResult result = Check(_library.PassThruConnect(DeviceID, protocolId, channel.ConnectFlagValue, (uint)channel.PhysicalSettings.BaudRate, out channelId), "PassThruConnect");
            if (!result.ErrorOccurred)
            {
                channel.LinkLayerId = (int)channelId;
                _channelProtocols[(int)channelId] = protocolId;
            }
            return result;
        }

        public override TeldarelResult Disconnect(LogicalLinkPort channel)
        {
            if (!channel.LinkLayerId.HasValue)
                return new TeldarelResult();
            TeldarelResult result = Check(_library.PassThruDisconnect((uint)channel.LinkLayerId.Value), "PassThruDisconnect");
            _channelProtocols.Remove(channel.LinkLayerId.Value);
            channel.LinkLayerId = null;
            return result;
        }

        public override TeldarelResult DeleteChannel(LogicalLinkPort channel)
        {
            return Disconnect(channel);
        }

        public override TeldarelResult SetConfig(LogicalLinkPort channel, DeviceConfigParameter[] config)
        {
            TeldarelResult result = CheckForValidChannelId(channel, "set the configuration");
            if (result.ErrorOccurred || config.Length == 0)
                return result;
            int size = Marshal.SizeOf(typeof(uint)) * 2;
            PassThruConfigurationList configList = new PassThruConfigurationList { NumOfParams = (uint)config.Length, ConfigPtr = Marshal.AllocHGlobal(size * config.Length) };
            try
            {
                for (int i = 0; i < config.Length; i++)
                {
                    Marshal.WriteInt32(configList.ConfigPtr, i * size, (int)_library.ParameterIds.Parse(config[i].Parameter).Value);
                    Marshal.WriteInt32(configList.ConfigPtr, i * size + 4, (int)config[i].Value);
                }
                return Check(_library.PassThruIoctl((uint)channel.LinkLayerId.Value, _library.IoctlIds.Parse("SET_CONFIG"), configList), "SET_CONFIG");
            }
            finally
            {
                Marshal.FreeHGlobal(configList.ConfigPtr);
            }
        }

        /// <summary>
        /// A CAN flow control filter pairs the control module's reply identifier with its request
        /// identifier; the other filters pass the messages that match their mask and pattern.
        /// </summary>
        public override TeldarelResult CreateFilter(LogicalLinkPort channel, MessageFilter requiredFilter)
        {
            TeldarelResult result = CheckForValidChannelId(channel, "create a filter");
            if (result.ErrorOccurred)
                return result;
            uint protocolId = _channelProtocols[channel.LinkLayerId.Value].Value;
            uint filterId;
            CanFlowControlFilter canFilter = requiredFilter as CanFlowControlFilter;
            if (canFilter != null)
            {
                PassThruMessage mask = new PassThruMessage(protocolId, channel.TxFlagValue.Value, IdBytes(canFilter.Is29Bit ? 0x1FFFFFFFu : 0x7FFu));
                // 11-bit identifiers are the addresses; 29-bit ones put target and source in the
                // low bytes of the base identifier.
                uint reply = canFilter.Is29Bit ? canFilter.BaseAddress | (uint)(canFilter.TesterAddress & 0xFF) << 8 | (uint)(canFilter.EcuAddress & 0xFF) : (uint)canFilter.TesterAddress;
                uint request = canFilter.Is29Bit ? canFilter.BaseAddress | (uint)(canFilter.EcuAddress & 0xFF) << 8 | (uint)(canFilter.TesterAddress & 0xFF) : (uint)canFilter.EcuAddress;
                PassThruMessage pattern = new PassThruMessage(protocolId, channel.TxFlagValue.Value, IdBytes(reply));
                PassThruMessage flowControl = new PassThruMessage(protocolId, channel.TxFlagValue.Value, IdBytes(request));
                result = Check(_library.PassThruStartMsgFilter((uint)channel.LinkLayerId.Value, _library.FilterTypes.Parse("FLOW_CONTROL_FILTER"), ref mask, ref pattern, ref flowControl, out filterId), "PassThruStartMsgFilter");
            }
            else
            {
                byte[] maskBytes = new byte[] { 0 }, patternBytes = new byte[] { 0 };
                KLineMessageFilter kLine = requiredFilter as KLineMessageFilter;
                DS2MessageFilter ds2 = requiredFilter as DS2MessageFilter;
                if (kLine != null) { maskBytes = kLine.Mask; patternBytes = kLine.Pattern; }
                if (ds2 != null) { maskBytes = ds2.Mask; patternBytes = ds2.Pattern; }
                PassThruMessage mask = new PassThruMessage(protocolId, 0, maskBytes);
                PassThruMessage pattern = new PassThruMessage(protocolId, 0, patternBytes);
                result = Check(_library.PassThruStartMsgFilter((uint)channel.LinkLayerId.Value, _library.FilterTypes.Parse("PASS_FILTER"), ref mask, ref pattern, out filterId), "PassThruStartMsgFilter");
            }
            if (!result.ErrorOccurred)
                requiredFilter.FilterId = (int)filterId;
            return result;
        }

        public override TeldarelResult DeleteFilter(LogicalLinkPort channel, int filterId)
        {
            TeldarelResult result = CheckForValidChannelId(channel, "delete a filter");
            return result.ErrorOccurred ? result : Check(_library.PassThruStopMsgFilter((uint)channel.LinkLayerId.Value, (uint)filterId), "PassThruStopMsgFilter");
        }

        public override TeldarelResult FlushBuffers(LogicalLinkPort channel)
        {
            TeldarelResult result = CheckForValidChannelId(channel, "flush the buffers");
            if (result.ErrorOccurred)
                return result;
            uint none = 0;
            result = Check(_library.PassThruIoctl((uint)channel.LinkLayerId.Value, _library.IoctlIds.Parse("CLEAR_TX_BUFFER"), 0, ref none), "CLEAR_TX_BUFFER");
            return result.ErrorOccurred ? result : Check(_library.PassThruIoctl((uint)channel.LinkLayerId.Value, _library.IoctlIds.Parse("CLEAR_RX_BUFFER"), 0, ref none), "CLEAR_RX_BUFFER");
        }

        public override TeldarelResult Send(LogicalLinkPort channel, CommsMessage message)
        {
            if (!DeviceOpen)
                return new TeldarelResult(null, ExceptionClassification.HardwareFault, ExceptionNumber.VciChannel, "Device not open", string.Empty);
            TeldarelResult result = CheckForValidChannelId(channel, "send");
            if (result.ErrorOccurred)
                return result;
            if (message == null || message.IsEmptyMessage)
                return new TeldarelResult(null, ExceptionClassification.HardwareFault, ExceptionNumber.MessageStructurePayloadNullOrEmpty, "No message to send", string.Empty);
            PassThruMessage msg = new PassThruMessage(_channelProtocols[channel.LinkLayerId.Value].Value, channel.TxFlagValue.Value, message.Data);
            uint count = 1;
            result = Check(_library.PassThruWriteMsgs((uint)channel.LinkLayerId.Value, ref msg, ref count, (uint)channel.TxTimeout), "PassThruWriteMsgs");
            if (!result.ErrorOccurred)
                LogCommsMessage(message, CommsLogger.CommsDirection.Sent, channel.Protocol.EcuName);
            return result;
        }

        /// <summary>
        /// Reads until a received message arrives; transmit echoes and start-of-message
        /// indications are passed over.
        /// </summary>
        public override TeldarelResult Receive(LogicalLinkPort channel, out CommsMessage response)
        {
            response = CommsMessage.Empty;
            TeldarelResult result = CheckForValidChannelId(channel, "receive");
            if (result.ErrorOccurred)
                return result;
            uint skip = _library.RxFlags.Parse("TX_MSG_TYPE").Value | _library.RxFlags.Parse("START_OF_MESSAGE").Value;
            while (true)
            {
                PassThruMessage msg = new PassThruMessage(0, 0, new byte[0]);
                result = Check(_library.PassThruReadMsgs(channel, ref msg), "PassThruReadMsgs");
                if (result.ErrorOccurred)
                    return result;
                if ((msg.RxStatus & skip) == 0)
                {
                    byte[] data = new byte[msg.DataSize];
                    Array.Copy(msg.Data, data, data.Length);
                    response = new CommsMessage(data, data.Length);
                    LogCommsMessage(response, CommsLogger.CommsDirection.Received, channel.Protocol.EcuName);
                    return result;
                }
            }
        }

        public override TeldarelResult FastInit(LogicalLinkPort channel, CommsMessage request, out CommsMessage response)
        {
            response = CommsMessage.Empty;
            TeldarelResult result = CheckForValidChannelId(channel, "fast init");
            if (result.ErrorOccurred)
                return result;
            uint protocolId = _channelProtocols[channel.LinkLayerId.Value].Value;
            PassThruMessage input = new PassThruMessage(protocolId, channel.TxFlagValue.Value, request.Data);
            PassThruMessage output = new PassThruMessage(protocolId, 0, new byte[0]);
            result = Check(_library.PassThruIoctl((uint)channel.LinkLayerId.Value, _library.IoctlIds.Parse("FAST_INIT"), ref input, ref output), "FAST_INIT");
            if (!result.ErrorOccurred)
            {
                byte[] data = new byte[output.DataSize];
                Array.Copy(output.Data, data, data.Length);
                response = new CommsMessage(data, data.Length);
            }
            return result;
        }

        public override TeldarelResult StartComms(LogicalLinkPort channel, CommsMessage request, out CommsMessage response)
        {
            return Exchange(channel, request, out response);
        }

        public override TeldarelResult StopComms(LogicalLinkPort channel, CommsMessage request, out CommsMessage response)
        {
            return Exchange(channel, request, out response);
        }

        public override TeldarelResult StartPeriodicMessage(LogicalLinkPort channel, CommsMessage message, string id, out int periodicMsgId, int timeout)
        {
            periodicMsgId = -1;
            TeldarelResult result = CheckForValidChannelId(channel, "start a periodic message");
            if (result.ErrorOccurred)
                return result;
            PassThruMessage msg = new PassThruMessage(_channelProtocols[channel.LinkLayerId.Value].Value, channel.TxFlagValue.Value, message.Data);
            uint msgId;
            result = Check(_library.PassThruStartPeriodicMsg((uint)channel.LinkLayerId.Value, ref msg, out msgId, (uint)timeout), "PassThruStartPeriodicMsg");
            if (!result.ErrorOccurred)
                periodicMsgId = (int)msgId;
            return result;
        }

        public override TeldarelResult StopPeriodicMessage(LogicalLinkPort channel, int periodicMsgId)
        {
            TeldarelResult result = CheckForValidChannelId(channel, "stop a periodic message");
            return result.ErrorOccurred ? result : Check(_library.PassThruStopPeriodicMsg((uint)channel.LinkLayerId.Value, (uint)periodicMsgId), "PassThruStopPeriodicMsg");
        }

        /// <summary>
        /// The voltage on the adapter's battery pin (READ_VBATT, in millivolts).
        /// </summary>
        public override TeldarelResult ReadBatteryVoltage(out bool isConnected, out decimal voltage, out VehicleBatteryStateOfCharge stateOfCharge)
        {
            isConnected = false;
            voltage = 0;
            stateOfCharge = VehicleBatteryStateOfCharge.Unknown;
            if (!DeviceOpen)
                return new TeldarelResult(null, ExceptionClassification.HardwareFault, ExceptionNumber.VciChannel, "Device not open", string.Empty);
            uint millivolts = 0;
            TeldarelResult result = Check(_library.PassThruIoctl(DeviceID, _library.IoctlIds.Parse("READ_VBATT"), 0, ref millivolts), "READ_VBATT");
            if (!result.ErrorOccurred)
            {
                voltage = millivolts / 1000m;
                isConnected = voltage > 0;
                stateOfCharge = voltage < 11m ? VehicleBatteryStateOfCharge.Depleted : voltage < 12.6m ? VehicleBatteryStateOfCharge.Low
                    : voltage <= 15m ? VehicleBatteryStateOfCharge.Normal : VehicleBatteryStateOfCharge.OverVoltage;
            }
            return result;
        }

        public override TeldarelResult ReadDeviceSerialNumber(out string serialNumber)
        {
            serialNumber = _firmwareVersion;
            return new TeldarelResult();
        }

        public override TeldarelResult CustomDeviceFunction(object request, out object response)
        {
            response = null;
            return new TeldarelResult(new NotSupportedException(), ExceptionClassification.NotSupported, ExceptionNumber.FeatureNotSupported, "CustomDeviceFunction is not supported by this device", string.Empty);
        }

        public override TeldarelResult SetEthSwithState()
        {
            return new TeldarelResult();
        }

        public override TeldarelResult VehicleIdRequest()
        {
            return new TeldarelResult();
        }

        private TeldarelResult Exchange(LogicalLinkPort channel, CommsMessage request, out CommsMessage response)
        {
            response = CommsMessage.Empty;
            if (request == null || request.IsEmptyMessage)
                return new TeldarelResult();
            TeldarelResult result = Send(channel, request);
            return result.ErrorOccurred ? result : Receive(channel, out response);
        }

        private static byte[] IdBytes(uint id)
        {
            return new byte[] { (byte)(id >> 24), (byte)(id >> 16), (byte)(id >> 8), (byte)id };
        }

        /// <summary>
        /// A library status other than STATUS_NO_ERROR as an error result, with the library's
        /// description of the last error.
        /// </summary>
        private TeldarelResult Check(TeldarelCode status, string function)
        {
            if (status.Value == 0)
                return new TeldarelResult();
            StringBuilder description = new StringBuilder(80);
            _library.PassThruGetLastError(description);
            logger.Error("{0} returned {1}: {2}", function, status.Value, description);
            TeldarelResult result = new TeldarelResult(null, ExceptionClassification.HardwareFault, ExceptionNumber.VciChannel, function + " failed", description.ToString());
            result.DeviceReturnCode = status.Value;
            return result;
        }
    }
}
