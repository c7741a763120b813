using System;
using System.Linq;
using System.Collections.Generic;
using TELDAREL.Kernel.Filters;
using TELDAREL.Kernel.Configuration;
using TELDAREL.Kernel.Protocols;

using TELDAREL.Messaging.Exceptions;
using TELDAREL.Messaging.Results;
using TELDAREL.Messaging.Comms;

using TELDAREL.Support.Conversion;

namespace TELDAREL.Protocols.DS2.Protocols 
{
    /// <summary>
    /// Four Byte Header Format
    /// | Destination | Length | Data | Checksum |
    /// </summary>
    public class DS2Protocol : DiagnosticProtocol
    {
        #region Enums

        protected enum ResponseCode
        {
            Acknowledge = 0xA0,
            Busy = 0xA1,
            Rejected = 0xA2,
            ParameterError = 0xB0,
            FunctionError = 0xB1,
            ErrorNumber = 0xB2,
            NotAcknowledge = 0xFF

        }

        #endregion

        #region Constructor

        /// <summary>
        /// Largest value the single length byte can hold; a frame counts address, length and
        /// checksum, so at most 252 data bytes fit.
        /// </summary>
        const byte _maxLength = 0xff;
        /// <summary>
        /// DS2 Protocol CTOR
        /// </summary>
        /// <param name="config">The configuration item for this project</param>
        public DS2Protocol(TeldarelConfig config) : base(config)
        {
            _name = "DS2";
            _id = 0x100002;
        }

        #endregion

        #region public methods
        /// <summary>
        /// Configures the protocol
        /// </summary>
        /// <returns>Returns true if the method succeeds, otherwise false (e.g. any param is out of range).</returns>
        public override TeldarelResult Configure()
        {
            // Since this is incremental configuration, let the base class do it's thing first
            TeldarelResult result = base.Configure();
            if (!result.ErrorOccurred)
            {
                try
                {
                    // The ECU address is optional in configuration; when the key is absent the
                    // address keeps its earlier value.
                    if (_config.KeyExists("NodeEcuAddress"))
                        _ds2EcuAddress = ConvertUtil.ToInt32(_config["NodeEcuAddress"]);
                }
                catch (Exception ex)
                {
                    // A non-numeric address is reported as a terminating configuration error
                    // rather than thrown.
                    result = new TeldarelResult(
                        ex, 
                        ExceptionClassification.DeveloperErrorAppTerminate, 
                        ExceptionNumber.DS2ConfigurationExceptionError, 
                        "TELDAREL.Protocols.DS2.Protocols.Configure try/catch exception", 
                        "Possible config errors - EcuAddress");
                }
            }

            return result;
        }
        
        /// <summary>
        /// Creates the message.
        /// </summary>
        /// CommsMessage message: DS2 Payload Used to compute the message length.
        /// <returns>A CommsMessage with the Diagnostic PDU to be sent</returns>
        public override CommsMessage WrapMessage(CommsMessage message)
        {
            // Checking for null message
            if (message == null || message.Length == 0)
                return null;

            // Getting the DS2 message
            CommsMessage ds2Message = new CommsMessage ();
            // The empty message built on the line above is discarded and replaced by this result.
            ds2Message = WrapDS2Message(message);

            return ds2Message;
        }

        /// <summary>
        /// Wrap the DS2 messages o send to the ECU the uses DS2 protocol
        /// </summary>
        /// CommsMessage message: DS2 Payload Used to compute the message length.
        /// <returns>A DS2 message (DS2 protocol)</returns> 
        private CommsMessage WrapDS2Message(CommsMessage message)
        {
            List<byte> data = new List<byte>();

            // On a DS2 packet, the length returned is only the user data length on the message, on a DS2 packet the format is:
            // Src or Dst valid = [ECU  Addr] + [ Length ] + [ Data ] + [ Checksum ]
            Byte length = 0x00;
            if (message != null)
            {
                // The cast keeps only the low 8 bits, so a payload of 256 bytes or more wraps the
                // length byte.
                length = (Byte)message.Length;
            }            

            // Only the low byte of the configured address is sent.
            data.Add((byte)_ds2EcuAddress);  // DST or SRC, valid
            // The length always counts three framing bytes, even when the checksum is not
            // appended. Example: a 2-byte payload gives length 0x05.
            length += 0x03;          // Address, length and checksum bytes
            data.Add(length);

            if (message != null)
            {
                data.AddRange(message.Data);     // DATA
            }            

            // Checksum added by default, in service the protocol is set to false.
            // In SID 0x81 requested this information, the protocol must not add the checksum, because this service calculates the Checksum of one message
            if (_config.KeyExists("CommsHandleChecksum"))
            {
                // With the flag false, or the key missing, no checksum byte is added; the link
                // defaults set it false.
                if (Convert.ToBoolean(_config["CommsHandleChecksum"]))
                {
                    // The XOR covers the address, the length and the data that are already in the
                    // list, so it must be added last.
                    data.Add(CalculateChecksum(data)); // Checksum
                }
            }
            
            return new CommsMessage(data.ToArray(), data.Count);
        }

        /// <summary>
        /// Calculate the exclusive or of all bytes individually
        /// </summary>
        /// List<byte> bytes: Values to compute parity
        /// <returns>Byte with the value of XOR on all bytes individually</returns>
        public byte CalculateChecksum(IList<byte> bytes)
        {
            // only need exclusive or the bytes individually
            byte checksum = 0;
            
            // A list that is empty gives 0. Example: 0x12, 0x05, 0x01 gives 0x16.
            foreach(byte b in bytes)
            {
                checksum ^= b;
            }

            return checksum;
        }
        #endregion

        #region virtual methods

        public override CommsMessage UnwrapMessage(CommsMessage message)
        {
            // Checking for null message
            if (message == null || message.Length == 0)
                return CommsMessage.Empty;

            //the payload is returned as is unless CommsRaw mode is switched on.
            if (!_isCommsRawMod)
                return message;

            //Show all the bytes received for analysis
            CommsMessage encapsulatedCommsMessage = new CommsMessage();
            //Bool indicator that the decoding was successful
            bool decodeOk;

            // The decode flag is not checked, so a frame that is too short comes back as an empty
            // message.
            encapsulatedCommsMessage = DecodeDS2Packet(message, out decodeOk);
            
            return encapsulatedCommsMessage;
        }

        private CommsMessage DecodeDS2Packet(CommsMessage message, out bool ok)
        {
            CommsMessage clippedMessage;
            int byteValue = 0;
            byte serviceByteCounter  = 0x00;
            byte bytesInService      = 0x00;
            try
            {
                byteValue = message[0];

                bytesInService = message[1];
                // Byte arithmetic wraps: a length byte below 3 gives a large count, and the copy
                // then fails on the short array.
                bytesInService -= 0x03; // remove the address, length and checksum bytes
                serviceByteCounter = 0x02; // index of the first data byte

                ok = true;

                // The result holds only the data bytes, and the trailing checksum is not verified.
                byte[] clippedMsgData = new byte[bytesInService];
                // Array.Copy reports a short source with ArgumentException, not
                // IndexOutOfRangeException, so that case has its own catch below.
                Array.Copy(message.Data, serviceByteCounter, clippedMsgData, 0, bytesInService);             
                //We create a new CommsMessage from the full message.  Start at byte 2 (after address and length).
                clippedMessage = new CommsMessage(clippedMsgData, clippedMsgData.Length);
            }
            catch (IndexOutOfRangeException)
            {
                ok = false;
                clippedMessage = CommsMessage.Empty;
            }
            catch (ArgumentException)
            {
                ok = false;
                clippedMessage = CommsMessage.Empty;
            }
            
            return clippedMessage;
        }

        /// <summary>
        /// When using filters for an RPD session build the appropriate filters here
        /// </summary>
        public override List<MessageFilter> GetFilters()
        {
            List<MessageFilter> result = new List<MessageFilter>();
            // A single payload-only filter keyed on the configured ECU address, with a one-byte
            // zero pattern and mask.
            result.Add(new DS2MessageFilter(_ecuName, _ds2EcuAddress, new byte[] { 0 }, new byte[] { 0 }, MessageFilterTypes.PayloadOnly));
            return result;
        }

        /// <summary>
        /// Takes the payload and determines if a ResponsePending has been returned by the ECU
        /// </summary>
        /// <param name="response">The CommsMessage that contains the response</param>
        /// <returns>Always false</returns>
        public override bool IsResponsePending(CommsMessage response)
        {
            // This protocol has no response-pending reply, so callers never wait for a later
            // answer.
            return false;
        }

        /// <summary>
        /// Determines if the repsonse from the ECU was a "BUSY - Repeat Request"
        /// called from the Services when it is determined that the ECU is not ready for our request
        /// </summary>
        /// <param name="responsePayload"></param>
        /// <returns></returns>
        public override bool IsResponseRepeatRequest(CommsMessage responsePayload)
        {
            if (responsePayload != null && responsePayload.Length > 0)
            {
                // Only the first payload byte is checked, so the payload must start with the
                // status code and not the address.
                if (responsePayload[0] == (byte)ResponseCode.Busy)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Determines if the repsonse from the ECU was a NegativeResponse
        /// </summary>
        /// <param name="responsePayload"></param>
        /// <returns></returns>
        public override bool IsNegativeResponse(CommsMessage responsePayload)
        {
            if (responsePayload == null || responsePayload.Length == 0)
            {
                return false;                
            }            

            CommsMessage checkMsg = responsePayload;
            // Any first byte other than Acknowledge counts as negative, including Busy and codes
            // this class does not know.
            if (checkMsg[0] == (byte)ResponseCode.Acknowledge)
                return false;
            else
                return true;
        }

        /// <summary>
        /// Determines if the response matches the request, i.e. whether the first byte of the response
        /// is the configured ECU address.
        /// </summary>
        /// <param name="requestPayload"></param>
        /// <param name="response"></param>
        /// <returns></returns>
        public override bool ResponseMatchesRequest(CommsMessage requestPayload, CommsMessage response)
        {
            bool foundMatch = true;
            int value = 0;
            
            if (requestPayload == null || response == null || response.Length == 0)
            {
                foundMatch = false;
            } 
            else
            {
                // Only the address byte is compared, never the request contents.
                value = response[0];
                if (value == _ds2EcuAddress)
                {
                    foundMatch = true;
                }
                else
                {
                    foundMatch = false;
                }
               
            }            

            return foundMatch;
        }

        public override string NegativeResponseReason(CommsMessage responsePayload)
        {
            // An empty non-null payload is not guarded and fails at the index that follows.
            if (responsePayload == null)
            {
                return string.Empty;
            }                
            else if (responsePayload[0] == (byte)ResponseCode.Acknowledge)
            {
                return "NoError";
            }             

            // 0xD3 has a name here but no member in ResponseCode; any code that is not listed
            // gives "unknown".
            switch (responsePayload[0])
            {
                /*
                 *  Name,Code
                 *  NoError,0xA0
                 *  Busy,0xA1
                 * Rejected,0xA2
                 * ParameterError,0xB0
                 * FunctionError,0xB1
                 * ErrorNumber,0xB2
                 * PlipResponse,0xD3
                 * NotAcknowledged,0xFF
                 * 
                 */
                case 0xA1:
                    {
                        return "Busy";
                    }
                case 0xA2:
                    {
                        return "Rejected";
                    }
                case 0xB0:
                    {
                        return "ParameterError";
                    }
                case 0xB1:
                    {
                        return "FunctionError";
                    }
                case 0xB2:
                    {
                        return "ErrorNumber";
                    }
                case 0xD3:
                    {
                        return "PlipResponse";
                    }
                case 0xFF:
                    {
                        return "NotAcknowledged";
                    }
                default:
                    {
                        return "unknown";
                    }
            }
        }
        #endregion
    }
}
