/*
 * Acts as the comms device for the simulator, turning framework calls into calls on the static
 * SimEngine. Opening and closing the device opens and closes the engine. Send turns a CommsMessage
 * into a SimMessage tagged CAN or Keyword2000 and writes it on the channel's LinkLayerId handle.
 * Receive reads from handle 1, the value ConnectChannel gives every channel. Dispatch pairs a Send
 * with a Receive under a lock. Filter, configuration, comms start/stop and Ethernet operations
 * return a default result without touching the engine, and both directions of traffic are logged
 * under the simulator's logger name.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using TELDAREL.Kernel.Devices;
using TELDAREL.Kernel.Devices.Filters;
using TELDAREL.Kernel.Devices.TraceLog;
using TELDAREL.Kernel.Filters;
using TELDAREL.Kernel.LogicalLink;
using TELDAREL.Kernel.Protocols;
using TELDAREL.Messaging;
using TELDAREL.Messaging.Comms;
using TELDAREL.Messaging.Networks;
using TELDAREL.Messaging.Results;
using TELDAREL.Messaging.Results.Events;
using TELDAREL.Messaging.Results.Feedback;
using NLog;
using TELDAREL.Kernel.Configuration;
using TELDAREL.Devices.Sim.DataTypes;
using TELDAREL.Devices.Sim.DeviceInterface;
using TELDAREL.Configuration.Support;
using CommsDirection = TELDAREL.Kernel.Devices.CommsLogger.CommsDirection;

namespace TELDAREL.Devices.Sim.TELDARELInterface
{
    public class SimDevice : CommsDevice
    {
        protected CommsMessage fastInitCommsMessage;
        private SimResponses Simulator;
        private SimRespDictionary rxDictionary;

        public event EventHandler<FeedbackEventArgs> DeviceFeedbackEvent;

        #region Not in interface

        public override TeldarelResult OpenDevice(string deviceName)
        {
            /// not supported
            return null;
        }

        /// <summary>
        /// Starts in use, not in error, closed and with its driver marked loaded. DeviceOpen
        /// becomes true only in the parameterless OpenDevice.
        /// </summary>
        public SimDevice(CommsDeviceInfoType deviceIdent)
        {
            DeviceIdentification = deviceIdent;
            DeviceIdentification.DeviceStatus = CommsDeviceInfoType.DeviceStatusType.InUse;
            DeviceInError = false;
            DeviceOpen = false;
            DeviceDriverLoaded = true;
            _physicalChannelManager = new LogicalLinkManager();
        }

        #endregion

        #region From CommsDevice
        /// <summary>
        /// No device is reported as blocked.
        /// </summary>
        public override List<String> GetBlockedDeviceList()
        {
            return new List<string>();
        }

        /// <summary>
        /// Any channel id is accepted.
        /// </summary>
        public override TeldarelResult CheckForValidChannelId(LogicalLinkPort channel, String p)
        {
            return new TeldarelResult();
        }

        /// <summary>
        /// Info dictionary
        /// </summary>
        public override Dictionary<string, string> DeviceInformationDictionary
        {
            // Returns the shared SimInfo table itself, not a copy.
            get
            {
                return SimInfo.InfoDictionary;
            } // get
        }

        public override TeldarelResult GetNewChannel(DiagnosticProtocol protocol, TeldarelConfig config,
                                                LogicalLinkPhysicalSettings physicalSettings,
                                                out LogicalLinkPort channel)
        {
            channel = null;
            var result = new TeldarelResult();
            // Each call builds a fresh SimChannel bound to this device.
            var newChannel = new SimChannel(this, protocol, config, physicalSettings);
            if (newChannel == null)
            {
                return new TeldarelResult(new Exception(),
                                     ExceptionClassification.Fatal,
                                     ExceptionNumber.LLINK_CANT_CREATE_CHANNEL,
                                     "Unable to create channel",
                                     "");
            }
            else
            {
                channel = newChannel;
            }
            return result;
        }
        public override TeldarelResult CloseDevice()
        {
            // Closes the engine before clearing DeviceOpen, and reports success.
            SimEngine.CloseSim();
            DeviceOpen = false;
            return new TeldarelResult();
        }
        public override TeldarelResult CustomDeviceFunction(Object request, out object response)
        {
            response = new Object();
            return new TeldarelResult();
        }

        public override TeldarelResult OpenDevice()
        {
            SimEngine.OpenSim();
            DeviceOpen = true;
            return new TeldarelResult();
        }
        public override TeldarelResult ReadBatteryVoltage(out bool isConnected, out decimal voltage,
                                                     out VehicleBatteryStateOfCharge stateOfCharge)
        {
            // With no real bus, this reports connected at 0 V with unknown charge.
            isConnected = true;
            voltage = 0.0m;
            stateOfCharge = VehicleBatteryStateOfCharge.Unknown;
            return new TeldarelResult();
        }
        public override TeldarelResult ReadDeviceSerialNumber(out string serialNumber)
        {
            // The literal key matches SimInfo.SerialNumberKey, so this returns the table's serial
            // entry.
            serialNumber = SimInfo.InfoDictionary["SerialNumber"];
            return new TeldarelResult();
        }
        public override TeldarelResult FlushBuffers(LogicalLinkPort channel)
        {
            return new TeldarelResult();
        }
        public override TeldarelResult ConnectChannel(LogicalLinkPort channel)
        {
            var result = new TeldarelResult();
            // Every channel gets link id 1. Send uses it as the engine write handle, and Receive
            // reads from the fixed handle 1, so the two line up only while this value stays 1.
            channel.LinkLayerId = 1;
            result = _physicalChannelManager.AddChannel(this, channel.Config, channel);
            return result;
        }
        public override TeldarelResult FastInit(LogicalLinkPort channel, CommsMessage request, out CommsMessage response)
        {
            SimMessage rxMessage = new SimMessage();
            // The request bytes go to the engine, and the response length comes from the returned
            // data array rather than from DataSize.
            SimEngine.FastInitialise(new SimMessage(request.Data), out rxMessage);
            response = new CommsMessage(rxMessage.Data, rxMessage.Data.Length);
            return new TeldarelResult();
        }
        private void ConstructSimulatorMessageForReading
            (LogicalLinkPort channel, byte dataSize,
             out SimMessage simulatorMessage)
        {
            simulatorMessage = new SimMessage();
            var messageData = new byte[dataSize];
            // CAN is the default protocol; only channels whose endpoint type is Kwp2000 are tagged
            // Keyword2000. The dataSize-byte array is a zero-filled buffer.
            simulatorMessage.ProtocolId = SimCommsProtocol.CAN;
            if (channel.PhysicalSettings.EndPointType == BusEndPointType.Kwp2000)
            {
                // change protocol
                simulatorMessage.ProtocolId = SimCommsProtocol.Keyword2000;
            }
            simulatorMessage.DataSize = dataSize;
            simulatorMessage.Data = messageData;
        }
        private void ConstructSimulatorMessageForWriting(LogicalLinkPort channel, byte[] messageData,
            out SimMessage simulatorMessage)
        {
            simulatorMessage = new SimMessage();
            simulatorMessage.ProtocolId = SimCommsProtocol.CAN;
            if (channel.PhysicalSettings.EndPointType == BusEndPointType.Kwp2000)
            {
                // change protocol
                simulatorMessage.ProtocolId = SimCommsProtocol.Keyword2000;
            }
            // DataSize follows the payload length; for example, a 3-byte request gives 3.
            simulatorMessage.DataSize = (uint)messageData.Length;
            simulatorMessage.Data = messageData;
        }
        public override TeldarelResult Send(LogicalLinkPort channel, CommsMessage message)

        {
            SimMessage txMessage;
            ConstructSimulatorMessageForWriting(channel, message.Data, out txMessage);
            // we will use channel.linklayerid for write handle 
            SimResults result = SimEngine.WriteMessage((uint)channel.LinkLayerId, txMessage, (uint)channel.TxTimeout);
            // When called from SimChannel.Send, the message is already protocol-wrapped, so the
            // log shows the wrapped bytes.
            LogCommsMessage(message, CommsDirection.Tx, "TELDAREL.Simulator");
            return new TeldarelResult();
        }

        public override TeldarelResult Receive(LogicalLinkPort channel, out CommsMessage response)
        {
            SimMessage rxMessage;
            // A 4-byte message is prepared, but ReadMessage's out parameter replaces it with the
            // engine's reply.
            ConstructSimulatorMessageForReading(channel,4,out rxMessage);
            // we will use device header as the read channel value
            SimResults result = SimEngine.ReadMessage(1, out rxMessage, (uint)channel.RxTimeout);
            // transform into a csomms message 
            byte[] data = new byte[rxMessage.DataSize];
            // Only DataSize bytes are copied, into a buffer of that size. A zero size gives an
            // empty CommsMessage rather than an error.
            if (rxMessage.DataSize != 0)
            {
                Array.Copy(rxMessage.Data, data, rxMessage.DataSize);
            }
            response = new CommsMessage(data, data.Length);
            LogCommsMessage(response, CommsDirection.Rx, "TELDAREL.Simulator");
            return new TeldarelResult();
        }

        public override TeldarelResult Dispatch(LogicalLinkPort channel, CommsMessage request, out CommsMessage response)
        {
            // dispatchLock keeps each send/receive pair together, so concurrent dispatches cannot
            // take each other's replies.
            lock (dispatchLock)
            {
                // A null or empty request sends nothing and returns success with a null response,
                // which callers must allow for.
                response = null;
                if (request == null)
                {
                    return new TeldarelResult();
                }
                if (request.IsEmptyMessage)
                {
                    return new TeldarelResult();
                }
                var returnResult = Send(channel, request);
                if (returnResult.ErrorOccurred)
                {
                    return returnResult;
                }
                return Receive(channel, out response);
            }
        }
        /// <summary>
        /// Filters are accepted but nothing is filtered. CreateFilter, DeleteFilter, SetConfig and
        /// DeleteChannel all just report success.
        /// </summary>
        public override TeldarelResult CreateFilter(LogicalLinkPort channel, MessageFilter requiredFilter)
        {
            return new TeldarelResult();
        }
        public override TeldarelResult DeleteFilter(LogicalLinkPort channel, int filterId)
        {
            return new TeldarelResult();
        }
        public override TeldarelResult Disconnect(LogicalLinkPort channel)
        {
            // Each step overwrites returnResult, so the caller sees only the RemoveChannel result.
            var returnResult = new TeldarelResult();
            returnResult = FlushBuffers(channel);
            returnResult = RemoveFilters(channel, channel.Protocol.GetFilters());
            returnResult = _physicalChannelManager.RemoveChannel(this, channel.Config, channel);
            return returnResult;
        }
        public override TeldarelResult DeleteChannel(LogicalLinkPort channel)
        {
            return new TeldarelResult();
        }

        public override TeldarelResult SetConfig(LogicalLinkPort channel, DeviceConfigParameter[] config)
        {
            return new TeldarelResult();
        }
 
        public override TeldarelResult StartComms(LogicalLinkPort channel, CommsMessage request, out CommsMessage response)
        {
            // No start sequence is sent, and the response is null rather than CommsMessage.Empty.
            response = null;
            return new TeldarelResult();
        }
        public override TeldarelResult StopComms(LogicalLinkPort channel, CommsMessage request, out CommsMessage response)
        {
            response = null;
            return new TeldarelResult();
        }

        /// <summary>
        /// Ethernet switching and vehicle identification have no simulated behaviour and report
        /// success.
        /// </summary>
        public override TeldarelResult SetEthSwithState()
        {
            return new TeldarelResult();
        }
        public override TeldarelResult VehicleIdRequest()
        {
            return new TeldarelResult();
        }
    }

    #endregion
}
