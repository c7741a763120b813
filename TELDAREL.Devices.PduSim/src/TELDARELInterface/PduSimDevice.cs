/*
 * Simulates a diagnostic comms device, letting channels run without hardware. Channels get link
 * ids from a counter. Send and Receive pass messages to PduSimEngine, keyed by the protocol's ECU
 * name, and then sleep for a time scaled by message length to mimic bus timing. Each message sent
 * or read is logged through CommsLogger. Send records whether a reply is expected in the channel's
 * ExpectedCopHandle, which Receive checks before reading. The battery, filter, flush and
 * configuration calls return fixed success values without doing anything.
 */
using System.Collections.Generic;

using TELDAREL.Devices.PduSim.DeviceInterface;
using TELDAREL.Devices.PduSim.DataTypes;

using TELDAREL.Kernel.Configuration;
using TELDAREL.Kernel.Devices;
using TELDAREL.Kernel.Filters;
using TELDAREL.Kernel.LogicalLink;
using TELDAREL.Kernel.Protocols;
using TELDAREL.Messaging.Comms;
using TELDAREL.Messaging.Networks;
using TELDAREL.Messaging.Results;
using TELDAREL.Messaging.Results.Events;
using TELDAREL.Messaging.Results.Feedback;

using System;
using NLog;
using System.Threading;

namespace TELDAREL.Devices.PduSim.TELDARELInterface
{

    public class PduSimDevice : CommsDevice
    {
        private static Logger _logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// The next link id to hand out. It starts at 1 and is never reset, not even by CloseDevice
        /// or OpenDevice, so ids keep rising across sessions.
        /// </summary>
        private uint _channelId = 1;
        /// <summary>
        /// The ids handed out in the current session. CloseDevice clears it and OpenDevice replaces
        /// it. DeleteChannel does not remove an id from it.
        /// </summary>
        private List<uint> _channelIdInUse = new List<uint>();

        /// <summary>
        /// The device starts not open, so Send rejects every message until OpenDevice has run.
        /// </summary>
        public PduSimDevice(CommsDeviceInfoType deviceIdent)
        {
            DeviceIdentification = deviceIdent;
            DeviceIdentification.DeviceStatus = CommsDeviceInfoType.DeviceStatusType.Unattached;
            DeviceInError = false;
            DeviceOpen = false;
            DeviceDriverLoaded = true;
        }

        public override TeldarelResult OpenDevice(string deviceName)
        {
            return null;
        }

        public override System.Collections.Generic.List<string> GetBlockedDeviceList()
        {
            return new List<string>();
        }

        /// <summary>
        /// Fails when the channel is null or has no link id. The description is spliced into the
        /// text, so "send" yields "Could not send as channel id is null".
        /// </summary>
        public override TeldarelResult CheckForValidChannelId(LogicalLinkPort channel, string description)
        {
            TeldarelResult result = new TeldarelResult();
            if (channel == null || !channel.LinkLayerId.HasValue)
            {
                result = new TeldarelResult(new Exception("Could not " + description + " as channel id is null"), ExceptionClassification.Fatal,
                    TeldarelExceptionsFramework.NotACommsChannel, "Could not " + description + " as channel id is null", string.Empty);
            }

            return result;
        }

        #region Overrides

        public override Dictionary<string, string> DeviceInformationDictionary
        {
            get
            {
                // Comes from the shared PduSimInfo table; ReadDeviceSerialNumber reads its
                // "SerialNumber" entry.
                return PduSimInfo.InfoDictionary;
            }
        }

        /// <summary>
        /// Creates a new comms channel on the device with the specified protocol.
        /// </summary>
        /// <param name="protocol">The current diagnostic protocol object to use for this comms channel.</param>
        /// <param name="channel">Returns the LogicalLinkPort object created.</param>
        /// <returns>Returns the TeldarelResult object.</returns>
        public override TeldarelResult GetNewChannel(DiagnosticProtocol protocol, TeldarelConfig config,
            LogicalLinkPhysicalSettings physicalSettings, out LogicalLinkPort channel)
        {
            channel = null;
            TeldarelResult result = new TeldarelResult();
            PduSimChannel coreChannel = new PduSimChannel(this, protocol, config, physicalSettings);
            if (coreChannel == null)
            {
                return new TeldarelResult(new Exception(), ExceptionClassification.Error,
                    TeldarelExceptionsFramework.CouldNotCreateLogicalLink, "Unable to create channel", "");
            }
            channel = coreChannel;
            return result;
        }

        /// <summary>
        /// After this, Send fails with "Device not open". Clearing the id list makes the next
        /// ConnectChannel give every channel a fresh id.
        /// </summary>
        public override TeldarelResult CloseDevice()
        {
            // send this to DLL
            PduSimEngine.CloseSim();
            DeviceOpen = false;

            _channelIdInUse.Clear();

            return new TeldarelResult();
        }

        public override TeldarelResult CustomDeviceFunction(object request, out object response)
        {
            response = new object();
            return new TeldarelResult();
        }

        public override void OnDeviceFeedback(FeedbackEventArgs e)
        {
            throw new NotImplementedException();
        }

        public override void OnReceivedData(ReceivedDataEventArgs e)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Opens the engine and starts a fresh, empty id list, while the id counter keeps its
        /// value.
        /// </summary>
        public override TeldarelResult OpenDevice()
        {
            // Send request to DLL
            PduSimEngine.OpenSim();
            DeviceOpen = true;

            _channelIdInUse = new List<uint>();

            return new TeldarelResult();
        }

        /// <summary>
        /// Reports a fixed connected, fully charged battery at zero volts.
        /// </summary>
        public override TeldarelResult ReadBatteryVoltage(out bool isConnected, out decimal voltage, out VehicleBatteryStateOfCharge stateOfCharge)
        {
            isConnected = true;
            voltage = 0.0M;
            stateOfCharge = VehicleBatteryStateOfCharge.FullyCharged;

            return new TeldarelResult();
        }

        public override TeldarelResult ReadDeviceSerialNumber(out string serialNumber)
        {
            // Throws KeyNotFoundException if the info table has no "SerialNumber" key.
            serialNumber = PduSimInfo.InfoDictionary["SerialNumber"];

            return new TeldarelResult();
        }


        public override TeldarelResult FlushBuffers(LogicalLinkPort channel)
        {
            return new TeldarelResult();
        }

        public override TeldarelResult Connect(LogicalLinkPort channel)
        {
            _logger.Debug("Try to connect channel on CLL[{0}]", channel.LinkLayerId);
            return new TeldarelResult();
        }

        /// <summary>
        /// Keeps a channel's id if it is still in the in-use list; otherwise it assigns the next
        /// counter value. Example: the first two channels get 1 and 2. After CloseDevice and
        /// OpenDevice, the channel holding 1 reconnects and gets 3.
        /// </summary>
        public override TeldarelResult ConnectChannel(LogicalLinkPort channel)
        {
            TeldarelResult result = new TeldarelResult();

            // check channel id has a value and if so do not change
            if (channel.LinkLayerId != null && _channelIdInUse.Contains((uint)channel.LinkLayerId))
            {
                return result;
            }

            // The post-increment hands out the current value and moves the counter on for the next
            // channel.
            uint ChannelIndex = _channelId++;

            channel.LinkLayerId = (int)ChannelIndex;

            _channelIdInUse.Add(ChannelIndex);

            return result;
        }

        public override TeldarelResult FastInit(LogicalLinkPort channel, CommsMessage request, out CommsMessage response)
        {
            response = null;
            return new TeldarelResult();
        }

        /// <summary>
        /// Checks its preconditions in order (device open, not in error, link id set, message
        /// non-null, message non-empty), and the first one that fails decides the error. It then
        /// writes to the engine, records whether a reply is expected, sleeps for the simulated bus
        /// time and logs the message.
        /// </summary>
        public override TeldarelResult Send(LogicalLinkPort channel, CommsMessage message)
        {
            // check pre-conditions for comms
            if (!DeviceOpen)
            {
                string description = "Device not open";
                _logger.Error(description);
                return new TeldarelResult(null, ExceptionClassification.Error, TeldarelExceptionsFramework.CouldNotSendData, description, string.Empty);
            }
            else if (DeviceInError)
            {
                string description = "Device in error";
                _logger.Error(description);
                return new TeldarelResult(null, ExceptionClassification.Error, TeldarelExceptionsFramework.DeviceInErrorCannotSendData, description, string.Empty);
            }
            else if (!channel.LinkLayerId.HasValue)
            {
                string description = "Channel not defined";
                _logger.Error(description);
                return new TeldarelResult(null, ExceptionClassification.Error, TeldarelExceptionsFramework.MissingHandle, description, string.Empty);
            }
            else if (message == null)
            {
                string description = "No message to send - null";
                _logger.Error(description);
                return new TeldarelResult(null, ExceptionClassification.Error, TeldarelExceptionsFramework.InvalidEmptyRequest, description, string.Empty);
            }
            else if (message.IsEmptyMessage)
            {
                string description = "No message to send - empty";
                _logger.Error(description);
                return new TeldarelResult(null, ExceptionClassification.Error, TeldarelExceptionsFramework.InvalidEmptyRequest, description, string.Empty);
            }

            // create the return result
            TeldarelResult result = new TeldarelResult();



            # region normal request - not sniffer request

            try
            {
                string ecuName = channel.Protocol.EcuName;

                // The "-Broadcast" suffix only changes the logger name; the engine is still
                // addressed by the plain ECU name.
                if (message.AddressingType == AddressingMode.Functional)
                {
                    ecuName += "-Broadcast";
                }

                uint responseRequired = 0; // false
                if (message.IsResponseRequired)
                    responseRequired = 1;

                // do the send of the message...
                PduSimResults returnCode =
                    PduSimEngine.WriteMessage(channel.Protocol.EcuName, message, (uint)channel.TxTimeout);
                // Any non-zero engine code counts as failure, and the code is copied to
                // DeviceReturnCode. On failure ExpectedCopHandle keeps its earlier value.
                if (returnCode != 0)
                {
                    _logger.Error("Failed to Send Command. Status = {0}", returnCode.ToString());
                    result = new TeldarelResult(null, ExceptionClassification.Error, TeldarelExceptionsFramework.CouldNotSendData, "Failed to Send Command", string.Empty);
                    result.DeviceReturnCode = (uint)returnCode;
                }
                else
                {
                    // store the handle/cop returned from device
                    channel.ExpectedCopHandle = responseRequired;
                }

                // wait for delay
                int delay;

                // pull out the device dependent comms delay...
                switch (channel.PhysicalSettings.EndPointType)
                {
                    case BusEndPointType.MuxCAN:
                    case BusEndPointType.MuxCCD:
                    case BusEndPointType.MuxKWP2000:
                    case BusEndPointType.MuxSW2000:
                    case BusEndPointType.MuxVPW:
                    case BusEndPointType.MuxGmLanSwcan:
                    case BusEndPointType.MN88026:
                        delay = (int)(message.Data.Length * 0.1);
                        if (delay < 5)
                        {
                            delay = 5;
                        }
                        break;
                    case BusEndPointType.MuxISO9141:
                        delay = (int)(message.Data.Length * 0.5);
                        if (delay < 10)
                            delay = 10;
                        break;
                    case BusEndPointType.MuxJ2610:
                        delay = (int)(message.Data.Length * 0.5);
                        if (delay < 10)
                            delay = 10;
                        break;
                    default:
                        delay = (int)(message.Data.Length * 0.5);
                        if (delay < 10)
                            delay = 10;
                        break;
                }

                // Blocks the calling thread, which in the channel's Send still holds
                // sendReceiveLock.
                Thread.Sleep(delay);

                LogCommsMessage(message, CommsLogger.CommsDirection.Send, ecuName);
            }
            catch (Exception e)
            {
                // Exceptions such as a missing protocol or null message data end up here as
                // CouldNotSendData.
                result = new TeldarelResult(e, ExceptionClassification.Error, TeldarelExceptionsFramework.CouldNotSendData, "Exception Occurred when sending command", string.Empty);
            }

            #endregion sniffer request


            return result;
        }

        /// <summary>
        /// Returns success with a null response when the last successful Send needed no reply.
        /// Otherwise it reads from the engine, applies the same length-based delay as Send and logs
        /// the reply.
        /// </summary>
        public override TeldarelResult Receive(LogicalLinkPort channel, out CommsMessage response)
        {
            response = null;

            TeldarelResult result = new TeldarelResult();

            // if no response required, then don't bother getting a response
            if (channel.ExpectedCopHandle == 0)
            {
                return result;
            }

            // receive the message from the queue
            PduSimResults returnCode =
                PduSimEngine.ReadMessage(channel.Protocol.EcuName, out response, (uint)channel.RxTimeout);
            if (returnCode != 0)
            {
                _logger.Error("Failed to Get Response. Status = {0}", returnCode.ToString());
                // On failure there is no delay and no logging, and the response is whatever the
                // engine returned.
                result = new TeldarelResult(null, ExceptionClassification.Error, TeldarelExceptionsFramework.CouldNotSendData, "Failed to Receive response", string.Empty);
            }
            else
            {
                // wait for delay
                int delay;

                // pull out the device dependent comms delay...
                switch (channel.PhysicalSettings.EndPointType)
                {
                    // This table matches the one in Send except that MuxGmLanSwcan is not listed,
                    // so replies on that bus fall to the default of 0.5 ms per byte with a floor
                    // of 10.
                    case BusEndPointType.MuxCAN:
                    case BusEndPointType.MuxCCD:
                    case BusEndPointType.MuxKWP2000:
                    case BusEndPointType.MuxSW2000:
                    case BusEndPointType.MuxVPW:
                    case BusEndPointType.MN88026:
                        delay = (int)(response.Data.Length * 0.1);
                        if (delay < 5)
                            delay = 5;
                        break;
                    case BusEndPointType.MuxISO9141:
                        delay = (int)(response.Data.Length * 0.5);
                        if (delay < 10)
                            delay = 10;
                        break;
                    case BusEndPointType.MuxJ2610:
                        delay = (int)(response.Data.Length * 0.5);
                        if (delay < 10)
                            delay = 10;
                        break;
                    default:
                        delay = (int)(response.Data.Length * 0.5);
                        if (delay < 10)
                            delay = 10;
                        break;
                }

                Thread.Sleep(delay);

                LogCommsMessage(response, CommsLogger.CommsDirection.Receive, channel.Protocol.EcuName);
            }

            return result;
        }

        public override TeldarelResult ReceiveMultiple(LogicalLinkPort channel, out List<CommsMessage> responses)
        {
            throw new NotImplementedException();
        }

        public override TeldarelResult CreateFilter(LogicalLinkPort channel, MessageFilter requiredFilter)
        {
            return new TeldarelResult();
        }

        public override TeldarelResult DeleteFilter(LogicalLinkPort channel, int filterId)
        {
            return new TeldarelResult();
        }

        /// <summary>
        /// Only logs; the simulated link keeps its id and stays usable.
        /// </summary>
        public override TeldarelResult Disconnect(LogicalLinkPort channel)
        {
            _logger.Debug("Try to disconnect channel on CLL[{0}]", channel.LinkLayerId);
            return new TeldarelResult();
        }

        /// <summary>
        /// Clears the channel's id, but the id stays in _channelIdInUse. The next ConnectChannel
        /// therefore sees a null id and assigns a new one.
        /// </summary>
        public override TeldarelResult DeleteChannel(LogicalLinkPort channel)
        {
            channel.LinkLayerId = null;

            return new TeldarelResult();
        }

        public override TeldarelResult SetConfig(LogicalLinkPort channel, DeviceConfigParameter[] config)
        {
            return new TeldarelResult();
        }

        /// <summary>
        /// An empty request succeeds with a null response and touches nothing. Otherwise it sends
        /// the request and reads a reply only if the send succeeded.
        /// </summary>
        public override TeldarelResult StartComms(LogicalLinkPort channel, CommsMessage request, out CommsMessage response)
        {
            response = null;
            TeldarelResult result = new TeldarelResult();

            // only send if not empty...
            if (!request.IsEmptyMessage)
            {
                result = Send(channel, request);
                if (!result.ErrorOccurred)
                {
                    result = Receive(channel, out response);
                }
            }

            return result;
        }

        /// <summary>
        /// Same send-then-receive sequence as StartComms; it keeps no state of its own about
        /// whether comms are running.
        /// </summary>
        public override TeldarelResult StopComms(LogicalLinkPort channel, CommsMessage request, out CommsMessage response)
        {
            response = null;
            TeldarelResult result = new TeldarelResult();

            if (!request.IsEmptyMessage)
            {
                result = Send(channel, request);
                if (!result.ErrorOccurred)
                {
                    result = Receive(channel, out response);
                }
            }

            return result;
        }

        #endregion Overrides

        #region private methods

        /// <summary>
        /// Null messages are skipped. Each message gets a new CommsLogger named after loggerName,
        /// which is the ECU name, with "-Broadcast" added for functional sends.
        /// </summary>
        protected override void LogCommsMessage(CommsMessage commsMessage, CommsLogger.CommsDirection commsDirection, string loggerName)
        {
            if ( commsMessage != null )
            {
                string message = commsMessage.ToLogMessage();
                CommsLogger loggerMessage = new CommsLogger(loggerName, null);
                loggerMessage.WriteMessage(message, commsDirection);
            }
        }

        public override List<string> GetFrames()
        {
            throw new NotImplementedException();
        }

        public override uint ClearFrames()
        {
            throw new NotImplementedException();
        }

        public override uint EnableStoreFrames(bool isenable)
        {
            throw new NotImplementedException();
        }



        public override TeldarelResult SetEthSwithState()
        {
            return new TeldarelResult();
        }

        public override TeldarelResult VehicleIdRequest()
        {
            return new TeldarelResult();
        }
        #endregion private methods
    }
}
