using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using NLog;
using TELDAREL.Kernel.Configuration;
using TELDAREL.Kernel.ControlModules;
using TELDAREL.Kernel.Devices;
using TELDAREL.Kernel.LogicalLink;
using TELDAREL.Kernel.Services;
using TELDAREL.Messaging.Comms;
using TELDAREL.Messaging.Results;

namespace TELDAREL.Wrapper
{
    /// <summary>
    /// How a command is sent to the control module.
    /// </summary>
    public enum CmdType
    {
        SingleFrame
    }

    /// <summary>
    /// The program's way into the TELDAREL kernel: one open vehicle interface, the control modules
    /// opened on it by ECU name, and raw CAN monitor links opened by bus name on a monitor device.
    /// Commands and frames are hex text ("22F190", "000007DF0211810000000000").
    /// </summary>
    public sealed class TeldarelWrapper
    {
        public const uint StateOk = 0;
        public const uint StateOpenFailed = 1;
        public const uint StateNoDevice = 3;

        private static readonly Logger logger = LogManager.GetCurrentClassLogger();
        private static readonly TeldarelWrapper instance = new TeldarelWrapper();

        private readonly object _lock = new object();
        private CommsDevice _device;
        private CommsDevice _monitorDevice;
        private readonly Dictionary<string, IControlModule> _ecus = new Dictionary<string, IControlModule>();
        private readonly Dictionary<string, IControlModule> _monitors = new Dictionary<string, IControlModule>(StringComparer.OrdinalIgnoreCase);

        private TeldarelWrapper()
        {
        }

        public static TeldarelWrapper Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// Opens the interface named deviceName of the driver class deviceClass (any class when
        /// empty): 0 when open, 1 when it would not open, 3 when no such interface is found.
        /// </summary>
        public uint OpenDevice(string deviceClass, string deviceName)
        {
            lock (_lock)
            {
                CommsDevice device;
                uint state = Open(deviceClass, deviceName, out device);
                if (state == StateOk)
                    _device = device;
                return state;
            }
        }

        /// <summary>
        /// Closes the interface; closeControlModules also closes the control modules opened on it.
        /// </summary>
        public void CloseDevice(bool closeControlModules)
        {
            lock (_lock)
            {
                if (closeControlModules)
                {
                    foreach (string ecuName in _ecus.Keys.ToList())
                        CloseECU(ecuName);
                }
                if (_device != null)
                {
                    _device.CloseDevice();
                    _device = null;
                }
            }
        }

        /// <summary>
        /// Opens the control module ecuName with its vehicle interface parameters (bus type, pins,
        /// comparams) on the open interface, or on the configured default one, and starts comms.
        /// </summary>
        public bool OpenECU(string ecuName, Dictionary<string, string> vciParam)
        {
            lock (_lock)
            {
                if (_device == null && OpenDevice(ConfigurationManager.AppSettings["DefaultDeviceClass"], ConfigurationManager.AppSettings["DefaultDeviceName"]) != StateOk)
                    return false;
                TeldarelConfigReader reader = new TeldarelConfigReader();
                if (!reader.ConvertToTeldarelPduConfig(ecuName, new Dictionary<string, string>(vciParam)))
                {
                    logger.Error("The vehicle interface parameters of [{0}] could not be converted", ecuName);
                    return false;
                }
                IControlModule ecu = CreateControlModule(_device, new TeldarelConfig(reader.TeldarelConfigParams), true);
                if (ecu == null)
                    return false;
                CloseECU(ecuName);
                _ecus[ecuName] = ecu;
                return true;
            }
        }

        /// <summary>
        /// Sends the request tx (service and data) to the control module and gives its reply,
        /// negative replies included, in rx: 0 when a reply came, 1 otherwise.
        /// </summary>
        public uint SendCommand(string ecuName, string tx, CmdType cmdType, ref string rx)
        {
            rx = string.Empty;
            IControlModule ecu;
            lock (_lock)
            {
                if (!_ecus.TryGetValue(ecuName, out ecu))
                    return StateOpenFailed;
            }
            byte[] request = new CommsMessage(tx).Data;
            if (request.Length == 0)
                return StateOpenFailed;
            CommsDataStream stream = ecu.Services.DoServiceTransaction((ServiceID)request[0], request.Skip(1).ToArray());
            byte[] reply = stream.ResponsePayload.Data;
            rx = string.Concat(reply.Select(b => b.ToString("X2")));
            if (stream.ErrorOccurred)
                logger.Warn("[{0}] {1} -> {2}: {3}", ecuName, tx, rx, stream.ExceptionDetails);
            return reply.Length == 0 ? StateOpenFailed : StateOk;
        }

        public void CloseECU(string ecuName)
        {
            lock (_lock)
            {
                IControlModule ecu;
                if (_ecus.TryGetValue(ecuName, out ecu))
                {
                    ecu.Close();
                    _ecus.Remove(ecuName);
                }
            }
        }

        /// <summary>
        /// Opens the interface named deviceName for bus monitoring.
        /// </summary>
        public bool OpenCanMonitorDevice(string deviceName)
        {
            lock (_lock)
            {
                CommsDevice device;
                if (Open(null, deviceName, out device) != StateOk)
                    return false;
                _monitorDevice = device;
                return true;
            }
        }

        /// <summary>
        /// Opens a link on the bus (a link end point name such as PowertrainCan) of the monitor
        /// device, with the given configuration items if any.
        /// </summary>
        public bool OpenCanMonitor(string busName, Dictionary<string, string> comParams)
        {
            lock (_lock)
            {
                if (_monitorDevice == null)
                    return false;
                Dictionary<string, string> items = comParams == null ? new Dictionary<string, string>() : new Dictionary<string, string>(comParams);
                items["LinkEndPointType"] = busName;
                items["NodeSystemName"] = busName;
                items["CommsProtocolName"] = CanProtocolName;
                IControlModule monitor = CreateControlModule(_monitorDevice, new TeldarelConfig(items), false);
                if (monitor == null)
                    return false;
                _monitors[busName] = monitor;
                return true;
            }
        }

        /// <summary>
        /// Sends whole frames (identifier and data) on the monitored bus.
        /// </summary>
        public bool Send(string busName, List<string> frames)
        {
            LogicalLinkPort link = MonitorLink(busName);
            if (link == null)
                return false;
            foreach (string frame in frames)
            {
                if (link.Device.Send(link, new CommsMessage(frame)).ErrorOccurred)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Reads frames from the monitored bus until count frames whose identifier is one of
        /// frameIds (all frames when none is given) have come, a read brings none, or the receive
        /// window has passed.
        /// </summary>
        public List<string> Receive(string busName, int count, List<string> frameIds)
        {
            List<string> received = new List<string>();
            LogicalLinkPort link = MonitorLink(busName);
            if (link == null)
                return received;
            DateTime end = DateTime.UtcNow.AddMilliseconds(ReceiveWindowMs);
            while (received.Count < count && DateTime.UtcNow < end)
            {
                List<CommsMessage> messages;
                if (link.Device.ReceiveMultiple(link, out messages).ErrorOccurred || messages.Count == 0)
                    break;
                foreach (CommsMessage message in messages)
                {
                    string frame = string.Concat(message.Data.Select(b => b.ToString("X2")));
                    if (frameIds == null || frameIds.Count == 0 || frameIds.Any(id => frame.StartsWith(id, StringComparison.OrdinalIgnoreCase)))
                        received.Add(frame);
                }
            }
            return received.Take(count).ToList();
        }

        public bool ClearBuffer(string busName)
        {
            LogicalLinkPort link = MonitorLink(busName);
            return link != null && !link.Device.FlushBuffers(link).ErrorOccurred;
        }

        public void CloseCanMonitor(string busName)
        {
            lock (_lock)
            {
                IControlModule monitor;
                if (_monitors.TryGetValue(busName, out monitor))
                {
                    monitor.Services.Channel.Close();
                    _monitors.Remove(busName);
                }
            }
        }

        public void CloseCanMonitorDevice()
        {
            lock (_lock)
            {
                foreach (string busName in _monitors.Keys.ToList())
                    CloseCanMonitor(busName);
                if (_monitorDevice != null)
                {
                    _monitorDevice.CloseDevice();
                    _monitorDevice = null;
                }
            }
        }

        /// <summary>
        /// The protocol plug-in whose links carry the monitored CAN buses.
        /// </summary>
        private const string CanProtocolName = "UDSonCAN";

        /// <summary>
        /// How long Receive waits for the frames asked for.
        /// </summary>
        private const int ReceiveWindowMs = 1000;

        private static uint Open(string deviceClass, string deviceName, out CommsDevice device)
        {
            device = null;
            foreach (ICommsInterface commsInterface in DeviceFactory.Instance.CommsInterfaces)
            {
                if (!string.IsNullOrEmpty(deviceClass) && !string.Equals(commsInterface.HardwareClassification.ToString(), deviceClass, StringComparison.OrdinalIgnoreCase))
                    continue;
                foreach (CommsDeviceInfoType info in commsInterface.GetAvailableDevices())
                {
                    if (info.DeviceModuleName != deviceName && info.DeviceFriendlyName != deviceName)
                        continue;
                    if (commsInterface.GetCommsHandler(info, out device).ErrorOccurred)
                        return StateOpenFailed;
                    TeldarelResult result = device.OpenDevice();
                    if (result == null || result.ErrorOccurred)
                    {
                        logger.Error("Device [{0}] did not open: {1}", deviceName, result);
                        device = null;
                        return StateOpenFailed;
                    }
                    return StateOk;
                }
            }
            logger.Error("No device [{0}] of class [{1}]", deviceName, deviceClass);
            return StateNoDevice;
        }

        private static IControlModule CreateControlModule(CommsDevice device, TeldarelConfig config, bool startComms)
        {
            IControlModule ecu;
            TeldarelResult result = ControlModuleFactory.Instance.CreateEcu(config, DeviceFactory.Instance.GetServiceClassList(config["CommsProtocolName"]), device, false, out ecu);
            if (!result.ErrorOccurred && ecu != null)
            {
                result = ecu.Open(startComms);
                if (!result.ErrorOccurred)
                    return ecu;
                ecu.Close();
            }
            logger.Error("Control module [{0}] could not be opened: {1}", config["NodeSystemName"], result);
            return null;
        }

        private LogicalLinkPort MonitorLink(string busName)
        {
            lock (_lock)
            {
                IControlModule monitor;
                return _monitors.TryGetValue(busName, out monitor) ? monitor.Services.Channel : null;
            }
        }
    }
}
