using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using TELDAREL.Devices.UART.Comms;
using TELDAREL.Devices.UART.DataTypes;
using TELDAREL.Devices.UART.Exceptions;
using TELDAREL.Devices.UART.DeviceInterface;
using System.Collections.ObjectModel;

namespace TELDAREL.Devices.UART.TELDARELInterface
{
    /// <summary>
    /// KeyWord 2000  UART Device Instance
    /// </summary>
    public sealed class Kw2kUartDevice : BaseUartDevice, IUartDevice
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="Kw2kUartDevice"/> class.
        /// </summary>
        /// <param name="port">The port.</param>
        /// <param name="disposePort">if set to <c>true</c> [dispose port].</param>
        public Kw2kUartDevice(IUartLinkPort port, bool disposePort)
            : base(port, disposePort)
        {
            port.DtrEnable = true;
            port.RtsEnable = false;
        }
        #endregion
        #region IUARTDevice implementation
        /// <summary>
        /// Access Key Bytes
        /// </summary>
        public byte[] KeyBytes
        {
            get { return new byte[2]; }
        }
        /// <summary>
        /// Gets the identification data.
        /// </summary>
        /// <value>
        /// The identification data.
        /// </value>
        public ReadOnlyCollection<byte[]> IdentificationData
        {
            get
            {
                List<byte[]> identificationData = new List<byte[]>();
                return identificationData.AsReadOnly();
            }
        }

        /// <summary>
        /// Sends the command with init.
        /// </summary>
        /// <param name="ecuId">The ECU id.</param>
        /// <param name="testerId">The tester id.</param>
        /// <param name="commandToSend">The command to send.</param>
        /// <param name="type">The type.</param>
        /// <returns></returns>
        public UartResponse SendCommandWithInit(byte ecuId, byte testerId, byte[] commandToSend, UartDeviceInitType type)
        {
            if (type == UartDeviceInitType.Extended)
            {
                return SendCommandWithInitFast(ecuId, testerId, commandToSend);
            }
            else
            {
                return SendCommandWithInitSlow(ecuId, testerId, commandToSend);
            }
        }
        /// <summary>
        /// Sends the command.
        /// </summary>
        /// <param name="ecuId">The ECU id.</param>
        /// <param name="testerId">The tester id.</param>
        /// <param name="commandToSend">The command to send.</param>
        /// <returns></returns>
        public UartResponse SendCommand(byte ecuId, byte testerId, byte[] commandToSend)
        {
            SendRequest(PrepareRequestMessage(ecuId, testerId, commandToSend));
            return GetResponse();
        }
        /// <summary>
        /// RequestInter Byte Time
        /// </summary>
        public int RequestInterByteTime
        {
            get { return _requestInterbyteTime; }
            set { _requestInterbyteTime = value; }
        }
        /// <summary>
        /// ECU Response Timeout
        /// </summary>
        public int EcuResponseTimeout
        {
            get { return _ecuResponseTimeout; }
            set { _ecuResponseTimeout = value; }
        }
        /// <summary>
        /// Response Inter byte Timeout
        /// </summary>
        public int EcuResponseInterbyteTimeout
        {
            get { return _ecuResponseInterByteTimeout; }
            set { _ecuResponseInterByteTimeout = value; }
        }
        #endregion 
        #region Public Constants

        /// <summary>
        /// The default ecu response timeout
        /// </summary>
        public const int DefaultEcuResponseTimeout = 1500;
        /// <summary>
        /// The default request interbyte timeout
        /// </summary>
        public const int DefaultRequestInterbyteTimeout = 5;
        /// <summary>
        /// The default ecu response interbyte timeout
        /// </summary>
        public const int DefaultEcuResponseInterbyteTimeout = 100;
        #endregion 
        #region Private Methods
        /// <summary>
        /// Gets the response.
        /// </summary>
        /// <returns></returns>
        private UartResponse GetResponse()
        {
            // The response must start with the response header of 0xC0. (0xC0 = 128d onwards).
            //Next the responder ECU id (0x10, 0x58, 0x67, etc.) and tester id are expected. 
            byte[] result = WaitForBytes(1, _ecuResponseTimeout);
            if (result == null)
            {
                throw new DeviceTimeoutException("Failed to read response HEADER byte.", _ecuResponseTimeout);
            }
            int lenght = result[0] & 0x3F; //Some Vehicles ex 2010 volvo return Length data in header byte
            result = WaitForBytes(1, _ecuResponseInterByteTimeout);
            if (result == null)
            {
                throw new DeviceTimeoutException("Failed to read response SOURCE byte.", _ecuResponseInterByteTimeout);
            }
            
            result = WaitForBytes(1, _ecuResponseInterByteTimeout);
            if (result == null)
            {
                throw new DeviceTimeoutException("Failed to read response TARGET byte.", _ecuResponseInterByteTimeout);
            }

            if (lenght == 0)
            {
                //Next byte is the length of message to expect
                result = WaitForBytes(1, _ecuResponseInterByteTimeout);
                if (result == null)
                {
                    throw new DeviceTimeoutException("Failed to read response DATA LENGHT byte.", _ecuResponseInterByteTimeout);
                }
                lenght = result[0];
            }
            
            result = new byte[lenght];
            //read back the payload
            for (int sourceIndex = 0; sourceIndex < lenght; sourceIndex++)
            {
                byte[] data;
                data = WaitForBytes(1, _ecuResponseInterByteTimeout);
                if (data == null)
                {
                    throw new DeviceTimeoutException("Failed to read response DATA.", _ecuResponseInterByteTimeout);
                }
                result[sourceIndex] = data[0];
            }
            //Next is the check sum, wait for the response byte then end this bad boy! 
            if (WaitForBytes(1, _ecuResponseInterByteTimeout) == null)
            {
                throw new DeviceTimeoutException("Failed to read response CRC byte.", _ecuResponseInterByteTimeout);
            }
            return new UartKw2kResponse(result);
        }
        /// <summary>
        /// Sends the request.
        /// </summary>
        /// <param name="request">The request.</param>
        private void SendRequest(ICollection<byte> request)
        {
            Wait(60);
            foreach (byte messageByte in request)
            {
                Port.SendImmediate(messageByte);
                Wait(5);
            }
            if (WaitForBytes(request.Count, ReadbackTimeout) == null)
            {
                throw new DeviceTimeoutException("Failed to readback REQUEST message.",  _ecuResponseTimeout);
            }
        }
        /// <summary>
        /// Sends the command with init fast.
        /// </summary>
        /// <param name="ecuId">The ECU id.</param>
        /// <param name="testerId">The tester id.</param>
        /// <param name="commandToSend">The command to send.</param>
        /// <returns></returns>
        private UartResponse SendCommandWithInitFast(byte ecuId, byte testerId, byte[] commandToSend)
        {
            byte[] responsePayload;
            const int isobaudrate = 10400;
            const int headerlenght = 5;
            const byte header = 0x80;
            // Build the message
            byte[] requestMessage = new byte[headerlenght + commandToSend.Length];
            byte crc = 0;

            // Calculate the CRC
            crc += header;
            crc += ecuId;
            crc += testerId;
            crc += (byte)commandToSend.Length;
            for (int i = 0; i < commandToSend.Length; i++)
            {
                crc += commandToSend[i];
            }

            //Prepare Request
            // body of the request is Header + Mode (where appropriate) + ECUid + TesterId + Data.
            requestMessage[0] = header;
            // The mode is only required in initialisation. It's specified by the diagnostic tester and if the mode byte
            // is not set it defaults to normal operation (0x81) which is what we want to save time.
            requestMessage[1] = ecuId;
            requestMessage[2] = testerId;
            requestMessage[3] = (byte)commandToSend.Length;
            // Fill in the payload
            for (int i = 0; i < commandToSend.Length; i++)
            {
                requestMessage[4 + i] = commandToSend[i];
            }
            requestMessage[headerlenght + commandToSend.Length - 1] = crc;
            //DiagnosticProtocol KWP2000: 5.3.1 Defined timing of ExtendedDiagnosticMode-StartCommunication Messages
            //we now need a 300ms delay before doing the init of comms.
            Wait(300);
            Port.Purge();
            // clear out any old data
            byte[] requestInput;
            byte[] requestEcho;
            requestInput = Port.Input;
            Port.SendImmediate(0xF0); // start the comms port
            requestEcho = WaitForBytes(1, ReadbackTimeout);
            if (requestEcho == null)
            {
                throw new DeviceTimeoutException("Timeout reading INIT byte.", _ecuResponseTimeout);
            }
            // IMPORTANT: it must return F0.  This part of the init is NOT customisable, only the message during init.
            Port.SetBaudRate(isobaudrate);
            Port.DtrEnable = true;
            Port.RtsEnable = false;
            // Clear the input buffer, we do not care about the A5 received from the above request.
            Port.Purge();
            // Send our request message.
            foreach (byte messageByte in requestMessage)
            {
                Port.SendImmediate(messageByte);
                Wait(_requestInterbyteTime);
            }

            // Read back the request...
            requestEcho = WaitForBytes(requestMessage.Length, ReadbackTimeout);
           
            if (requestEcho == null)
            {
                throw new DeviceTimeoutException("Failed to read back request message.", _ecuResponseTimeout);
            }
            //We successfully read our message back - now check that we received what we sent.
            int echoIndex, requestIndex;
            if (!SyncArrays(requestMessage, requestEcho, out echoIndex, out requestIndex))
            {
                throw new SerialDeviceException("Failed to read back request message correctly.");
            }
            // Now clear out the extra bytes waiting to be check done after
            //return bytes that I dont want:
            if (Math.Abs(echoIndex - requestIndex) != 0)
            {
                requestInput = WaitForBytes(Math.Abs(echoIndex - requestIndex), ReadbackTimeout);
                if (requestInput == null)
                {
                    throw new DeviceTimeoutException("Failed to clear extra bytes.", _ecuResponseTimeout);
                }
            }
            // Now we should receive 0x81 as confirmation of start up
            // The response must start with the response header of 0xC0. (0xC0 = 128d onwards).
            //Next the responder ECU id (0x10, 0x58, 0x67, etc.) and tester id are expected.
            requestInput = WaitForBytes(1, _ecuResponseTimeout);
            if (requestInput == null)
            {
                throw new DeviceTimeoutException("Failed to read response HEADER byte.", _ecuResponseTimeout);
            }
#if DEBUG
            Debug.WriteLine("RESPONSE HEADER: " + requestInput[0].ToString("x"));
#endif
            int lenght = requestInput[0] & 0x3F;

            requestInput = WaitForBytes(1, _ecuResponseInterByteTimeout);
            if (requestInput == null)
            {
                throw new DeviceTimeoutException("Failed to read response TARGET byte.", _ecuResponseInterByteTimeout);
            }

            requestInput = WaitForBytes(1, _ecuResponseInterByteTimeout);
            if (requestInput == null)
            {
                throw new DeviceTimeoutException("Failed to read response SOURCE byte.", _ecuResponseInterByteTimeout);
            }
            
            //validate the length
            if (lenght == 0)
            {
                //Next byte is the length of message to expect
                requestInput = WaitForBytes(1, _ecuResponseInterByteTimeout);
                if (requestInput == null)
                {
                    throw new DeviceTimeoutException("Failed to read response DATA LENGHT byte.", _ecuResponseInterByteTimeout);
                }
                lenght = requestInput[0];
            }

            responsePayload = new byte[lenght];
            // Assume that we get 0x81 from the ECU accoridng to the spec - ignore this
            // - read the data payload now
            for (int sourceIndex = 0; sourceIndex < lenght; sourceIndex++)
            {
                requestInput = WaitForBytes(1, _ecuResponseInterByteTimeout);
                if (requestInput == null)
                {
                    throw new DeviceTimeoutException("Failed to read response DATA.", _ecuResponseInterByteTimeout);
                }
                responsePayload[sourceIndex] = requestInput[0];
            }
            //Next is the check sum, wait for the response byte then end this bad boy! 
            if (WaitForBytes(1, _ecuResponseInterByteTimeout) == null)
            {
                throw new DeviceTimeoutException("Failed to read response CRC byte.", _ecuResponseInterByteTimeout);
            }

            return new UartKw2kResponse(responsePayload);
        }
        /// <summary>
        /// Sends the command with init slow.
        /// </summary>
        /// <param name="ecuId">The ECU id.</param>
        /// <param name="testerId">The tester id.</param>
        /// <param name="commandToSend">The command to send.</param>
        /// <returns></returns>
        private UartResponse SendCommandWithInitSlow(byte ecuId, byte testerId, byte[] commandToSend)
        {
            const int isobaudrate = 10400;
            Port.SetBaudRate(isobaudrate);
            Port.DtrEnable = true;
            Port.RtsEnable = false;
            Wait(300);
            InitaliseEcu(ecuId);
            byte[] data;
            // Now we wait for response for 5 Baud Init
            // Receive Sync pattern first byte of response
            while (true)
            {
                data = WaitForBytes(1, InitreadbackTimeout);
                if (data == null)
                {
                    throw new DeviceTimeoutException("KWP01: Timeout reading INIT byte [1]", InitreadbackTimeout);
                }
                if (EnableTrace)
                {
                    Trace.WriteLine(UartResponse.DumpPacket(data));
                }
                // data from addres increment with K2 fastinit2
                if (data[0] == 0x55)
                    break;
                
            }
           
            // Receive both Keyboytes
            for (int index = 0; index < 2; index++)
            {
                data = WaitForBytes(1, InitreadbackTimeout);
                if (data == null)
                {
                    throw new DeviceTimeoutException("KWP03: Timeout reading KeyByes", InitreadbackTimeout);
                }
            }
            // wait for sc831 or VX9400 to turn off the K line transmitter - does nothing on J2534 devices.
            Wait(25);
            // Send inverted address
            Port.SendImmediate((Byte)~data[0]);
            for (int index = 0; index < 2; index++)
            {
                data = WaitForBytes(1, InitreadbackTimeout);
                if (data == null)
                {
                    throw new DeviceTimeoutException("KWP04: Timeout reading Inverted Address byte", InitreadbackTimeout);
                }
            }
            // vehicle fully initialised - send comms request and return response.
            return SendCommand(ecuId, testerId, commandToSend);
        }
        /// <summary>
        /// Prepares the request message.
        /// </summary>
        /// <param name="ecuId">The ECU id.</param>
        /// <param name="testerId">The tester id.</param>
        /// <param name="requestMessage">The request message.</param>
        /// <returns></returns>
        private static byte[] PrepareRequestMessage(byte ecuId, byte testerId, byte[] requestMessage)
        {
            const int headerlenght = 5;
            const byte header = 0x80;
            // Build the message
            byte[] result = new byte[headerlenght + requestMessage.Length];
            byte crc = 0;

            // Calculate the CRC
            crc += header;
            crc += ecuId;
            crc += testerId;
            crc += (byte)requestMessage.Length;
            for (int i = 0; i < requestMessage.Length; i++)
            {
                crc += requestMessage[i];
            }

            //Prepare Request
            // body of the request is Header + Mode (where appropriate) + ECUid + TesterId + Data.
            result[0] = header;
            // The mode is only required in initialisation. It's specified by the diagnostic tester and if the mode byte
            // is not set it defaults to normal operation (0x81) which is what we want to save time.
            result[1] = ecuId;
            result[2] = testerId;
            result[3] = (byte)requestMessage.Length;
            // Fill in the payload
            for (int i = 0; i < requestMessage.Length; i++)
            {
                result[4 + i] = requestMessage[i];
            }
            result[headerlenght + requestMessage.Length - 1] = crc;
            return result;
        }
        /// <summary>
        /// Syncs the arrays.
        /// </summary>
        /// <param name="arrayA">The array A.</param>
        /// <param name="arrayB">The array B.</param>
        /// <param name="indexA">The index A.</param>
        /// <param name="indexB">The index B.</param>
        /// <returns></returns>
        private static bool SyncArrays(byte[] arrayA, byte[] arrayB, out Int32 indexA, out Int32 indexB)
        {
            bool isMatch = false;
            indexB = 0;
            indexA = 0;
            for (indexA = 0; indexA < arrayA.Length; indexA++)
            {
                for (indexB = 0; indexB < arrayB.Length; indexB++)
                {
                    if (arrayA[indexA] == arrayB[indexB])
                    {
                        isMatch = true;
                        break;
                    }
                }
                if (isMatch)
                {
                    break;
                }
            }
            return isMatch;
        }

        /// <summary>
        /// The readback timeout
        /// </summary>
        private const int ReadbackTimeout = 1000;
        /// <summary>
        /// The isobaudrate
        /// </summary>
        private const int Isobaudrate = 10400;
        /// <summary>
        /// The headerlenght
        /// </summary>
        private const int Headerlenght = 5;
        /// <summary>
        /// The header
        /// </summary>
        private const byte Header = 0x80;
        #endregion 
        #region Private Fields

        /// <summary>
        /// The _request interbyte time
        /// </summary>
        private int _requestInterbyteTime = DefaultRequestInterbyteTimeout;
        /// <summary>
        /// The _ecu response timeout
        /// </summary>
        private int _ecuResponseTimeout = DefaultEcuResponseTimeout;
        /// <summary>
        /// The _ecu response inter byte timeout
        /// </summary>
        private int _ecuResponseInterByteTimeout = DefaultEcuResponseInterbyteTimeout;
        #endregion
    }
}
