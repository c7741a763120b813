/*
 * Plugs the UART transport into the framework's CommsDevice contract by overriding its abstract
 * members, but no override here touches a port or keeps any state. Three members return without
 * throwing: OpenDevice(string) returns null, and SetEthSwithState and VehicleIdRequest each return
 * a newly constructed TeldarelResult. Every other override, including the
 * DeviceInformationDictionary getter, throws NotImplementedException. A caller that opens,
 * configures, sends or receives through this type therefore gets that exception instead of a
 * TeldarelResult.
 */
using System;
using System.Collections.Generic;
using TELDAREL.Kernel.Devices;
using TELDAREL.Messaging.Results;
using TELDAREL.Kernel.Protocols;
using TELDAREL.Kernel.Configuration;
using TELDAREL.Kernel.LogicalLink;
using TELDAREL.Messaging.Comms;
using TELDAREL.Kernel.Filters;
using TELDAREL.Messaging.Results.Feedback;
using TELDAREL.Messaging.Results.Events;
using TELDAREL.Devices.UART.DeviceInterface;

namespace TELDAREL.Devices.UART.TELDARELInterface
{
    ///<remarks>created:02-05-2012</remarks>
    public class UartCommsDevice : CommsDevice
    {
        /// <summary>
        /// UartDeviceInterface.GetCommsHandler passes the requested device identity here, but the
        /// constructor neither stores nor reads devInfo, so every instance behaves the same
        /// whichever listed device was chosen.
        /// </summary>
        public UartCommsDevice(CommsDeviceInfoType devInfo)
            : base()
        {
        }

        #region implemented abstract members of CommsDevice

        public override TeldarelResult OpenDevice(string deviceName)
        {
            // Returns null rather than a TeldarelResult, so any caller that inspects the result of
            // opening by name must test for null before dereferencing it.
            return null;
        }

        public override List<string> GetBlockedDeviceList()
        {
            throw new NotImplementedException();
        }

        public override TeldarelResult CheckForValidChannelId(LogicalLinkPort channel, string p)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Even reading this property throws, so any generic code that reads properties of every
        /// CommsDevice will raise NotImplementedException on this type.
        /// </summary>
        public override Dictionary<string, string> DeviceInformationDictionary
        {
            get { throw new NotImplementedException(); }
        }
        /// <summary>
        /// The method throws before assigning the out parameter, so the caller never receives a
        /// LogicalLinkPort from this override and cannot reach any of the channel-based members
        /// through one.
        /// </summary>
        public override TeldarelResult GetNewChannel(DiagnosticProtocol protocol, TeldarelConfig config, LogicalLinkPhysicalSettings physicalSettings, out LogicalLinkPort channel)
        {
            throw new NotImplementedException();
        }

        public override TeldarelResult CloseDevice()
        {
            throw new NotImplementedException();
        }
        public override TeldarelResult CustomDeviceFunction(object request, out object response)
        {
            throw new NotImplementedException();
        }

        public override void OnDeviceFeedback(FeedbackEventArgs e)
        {
            throw new NotImplementedException();
        }

        public override void OnReceivedData(ReceivedDataEventArgs e)
        {
            throw new NotImplementedException();
        }

        public override TeldarelResult OpenDevice()
        {
            throw new NotImplementedException();
        }

        public override TeldarelResult SetConfig(LogicalLinkPort channel, DeviceConfigParameter[] config)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// None of the three out values is produced, because the exception is raised before any
        /// assignment.
        /// </summary>
        public override TeldarelResult ReadBatteryVoltage(out bool isConnected, out decimal voltage, out VehicleBatteryStateOfCharge stateOfCharge)
        {
            throw new NotImplementedException();
        }

        public override TeldarelResult ReadDeviceSerialNumber(out string serialNumber)
        {
            throw new NotImplementedException();
        }

        public override TeldarelResult FastInit(LogicalLinkPort channel, TELDAREL.Messaging.Comms.CommsMessage request, out TELDAREL.Messaging.Comms.CommsMessage response)
        {
            throw new NotImplementedException();
        }

        public override TeldarelResult FlushBuffers(LogicalLinkPort channel)
        {
            throw new NotImplementedException();
        }

        public override TeldarelResult ConnectChannel(LogicalLinkPort channel)
        {
            throw new NotImplementedException();
        }

        public override TeldarelResult Send(LogicalLinkPort channel, CommsMessage message)
        {
            throw new NotImplementedException();
        }

        public override TeldarelResult Receive(LogicalLinkPort channel, out CommsMessage response)
        {
            throw new NotImplementedException();
        }

        public override TeldarelResult ReceiveMultiple(LogicalLinkPort channel, out List<CommsMessage> responses)
        {
            throw new NotImplementedException();
        }

        public override TeldarelResult CreateFilter(LogicalLinkPort channel, MessageFilter requiredFilter)
        {
            throw new NotImplementedException();
        }

        public override TeldarelResult DeleteFilter(LogicalLinkPort channel, int filterId)
        {
            throw new NotImplementedException();
        }

        public override TeldarelResult Disconnect(LogicalLinkPort channel)
        {
            throw new NotImplementedException();
        }

        public override TeldarelResult DeleteChannel(LogicalLinkPort channel)
        {
            throw new NotImplementedException();
        }

        public override TeldarelResult StartComms(LogicalLinkPort channel, TELDAREL.Messaging.Comms.CommsMessage request, out TELDAREL.Messaging.Comms.CommsMessage response)
        {
            throw new NotImplementedException();
        }

        public override TeldarelResult StopComms(LogicalLinkPort channel, TELDAREL.Messaging.Comms.CommsMessage request, out TELDAREL.Messaging.Comms.CommsMessage response)
        {
            throw new NotImplementedException();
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
            // No I/O takes place. The caller gets a new TeldarelResult from its default
            // constructor, so whatever status that constructor sets is what the caller sees.
            return new Messaging.Results.TeldarelResult();
        }

        public override TeldarelResult VehicleIdRequest()
        {
          // Behaves like SetEthSwithState: no request reaches the vehicle, and the result is a
          // fresh default-constructed TeldarelResult.
          return new Messaging.Results.TeldarelResult(); 
        }
        #endregion
    }
}
