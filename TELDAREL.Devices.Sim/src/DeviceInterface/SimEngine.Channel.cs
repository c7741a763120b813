using System;
using TELDAREL.Devices.Sim.DataTypes;
using System.ComponentModel.Composition;
using TELDAREL.Support.Conversion;

namespace TELDAREL.Devices.Sim.DeviceInterface
{
    /// <summary>
    /// Mock the Sim API
    /// </summary>
    public static partial class SimEngine
    {

        /// <summary>
        /// Close open Sim instances (mock)
        /// </summary>
        public static void CloseSim()
        {
        }

        /// <summary>
        /// Set Sim configuration
        /// </summary>
        /// <param name="param">Hardware parameter to set</param>
        /// <param name="value">Value to set</param>
        /// <returns>NoError under normal conditions</returns>
        public static SimResults SetConfiguration(string param, uint value)
        {
            return SimResults.NoError;
        }

        /// <summary>
        /// Connect to Sim app
        /// </summary>
        /// <param name="deviceId">Id provided from ADDemoSim.DLL instance</param>
        /// <param name="protocol">Requested communications protocol</param>
        /// <param name="baudrate">Requested baudrate of connection</param>
        /// <param name="channelId">Channel id of the opened connection</param>
        /// <returns></returns>
        public static SimResults Connect(uint deviceId, SimCommsProtocol protocol, uint baudrate, out uint channelId)
        {
            channelId = 1;

            return SimResults.NoError;
        }

        /// <summary>
        /// Disconnect from Sim application (mock)
        /// </summary>
        /// <param name="channelId"></param>
        /// <returns></returns>
        public static SimResults Disconnect(uint channelId)
        {
            return SimResults.NoError;
        }

        /// <summary>
        /// Write to a Sim application (mock)
        /// </summary>
        /// <param name="channelId">Id returned from connect method</param>
        /// <param name="message">Message to send to the Sim instance</param>
        /// <param name="timeout">Time, in ms, to wait before checking for responses</param>
        /// <returns></returns>
        public static SimResults WriteMessage(uint channelId, SimMessage message, uint timeout)
        {
            byte[] sendData = message.Data;

            byte[] adjustedData = null;

            byte[] newHeader = new byte[4];

            byte id = 0;

            if(message.ProtocolId == SimCommsProtocol.CAN)
            {
                // A CAN frame carries a 4-byte header; only longer messages have a payload to
                // split off.
                if (sendData.Length > 4)
                {
                    adjustedData = new byte[sendData.Length - 4];
                    Array.Copy(sendData, 4, adjustedData, 0, adjustedData.Length);

                    Array.Copy(sendData, 0, newHeader, 0, 4);
                    // The reply header is the request header with 8 added to its last byte, so a
                    // request to 0x740 is answered from 0x748.
                    newHeader[3] += 8;
                }
                else
                {
                    // With four bytes or fewer there is no header to strip, the whole message is
                    // treated as payload and newHeader stays all zero.
                    adjustedData = new byte[sendData.Length];
                    Array.Copy(sendData, adjustedData, sendData.Length);
                }

                // Reads the first payload byte after the header is stripped, so an empty CAN
                // payload of exactly four bytes throws here.
                id = adjustedData[0];
            }

            // The hex string of the full message, header included, is the key for matching and for
            // the canned response lookup.
            string buildMessageString = ConvertUtil.HexBytestoStr(sendData.Length, sendData);

            //handle input to 7DF
            if( buildMessageString.StartsWith("000007DF")  )
            {
                string replyHex = buildMessageString.Replace("000007DF", "");
                string serviceIdHex = replyHex.Substring(0, 2);
                // The first byte after the header is the service id.
                int serviceId = Convert.ToInt32(serviceIdHex, 16);

                // A positive reply echoes the service id plus 0x40, so a request for 0x01 becomes
                // 0x41.
                serviceId += 64;

                // Convert.ToString gives no leading zero, so an id below 0x10 yields one hex digit
                // and shifts the rest of the string.
                string replyServiceIdHex = Convert.ToString(serviceId, 16);

                replyHex = replyServiceIdHex + replyHex.Substring(2);

                // Functional 0x7DF requests are always answered from 0x748, whatever the request
                // bytes.
                replyHex = "00000748" + replyHex;

                SimMessage response = new SimMessage(replyHex);

                _sim = new SimResponses(SimResponses.ResponseType.RespTypeSequence, response, 0);
            }
            else if (buildMessageString.StartsWith("000007402702")  
                || buildMessageString.StartsWith("000007402706")  
                || buildMessageString.StartsWith("00000740270A")
                || buildMessageString.StartsWith("000007402762") )
            {
                //general response, single element
                SimMessage response = new SimMessage(new byte[] 
                    {  
                        newHeader[0], 
                        newHeader[1], 
                        newHeader[2], 
                        newHeader[3], 
                        0x67, 
                        adjustedData[1]
                    }
                );

                // A request starting 0x27 with one of these sub-functions is answered with 0x67
                // and the sub-function byte only.
                _sim = new SimResponses(SimResponses.ResponseType.RespTypeSequence, response, 0);
            }
            else
            {
                //we don't care what is being not found, just want to be sure something is always getting sent back
                if (!_responseDictionary.ContainsKey(buildMessageString))
                {
                    //if the request being sent in doesn't exist in my canned responses, respond with serviceNotSupported for the requestID
                    SimMessage response = new SimMessage(new byte[] 
                        { 
                            newHeader[0], 
                            newHeader[1], 
                            newHeader[2], 
                            newHeader[3], 
                            0x7F, 
                            id, 
                            0x99 
                        }
                    );

                    // Negative reply 0x7F echoes the request's first payload byte, which stays
                    // zero for non-CAN messages.
                    _sim = new SimResponses(SimResponses.ResponseType.RespTypeSequence, response, 0);
                }
                else
                {
                    // The stored entry is reused, not copied.
                    _sim = _responseDictionary[buildMessageString];
                }
            }
            return SimResults.NoError;
        }

        /// <summary>
        /// Read from a Sim application (mock)
        /// </summary>
        /// <param name="channelId">Channel ID returned by the connect method</param>
        /// <param name="message">SimMessage object to be returned to calling method</param>
        /// <param name="timeout">Time, in ms, to wait before timing out</param>
        /// <returns></returns>
        public static SimResults ReadMessage(uint channelId, out SimMessage message, uint timeout)
        {
            // If nothing was written yet or the response list is empty, the exception is swallowed
            // and this empty message with null Data is returned.
            message = new SimMessage();

            try
            {
                // Only the first response of the last write is returned; reading again returns it
                // again.
                message = _sim.TxMessages[0].Response;
            }
            catch { }

            return SimResults.NoError;
        }
    }
}
