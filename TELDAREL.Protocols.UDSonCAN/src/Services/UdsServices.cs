/*
 * Runs ISO 14229 diagnostic requests on the ComponentService base, which supplies the _channel
 * link, the shared _dataOffset and the generic transaction calls. For a gatewayed request,
 * BuildLinMessage packs an eight-byte LIN frame, which is sent and received on _channel. Each
 * reply is screened by IsLinNegativeResponse, and response-pending replies are read past before
 * the frame is cut down to its parameter bytes. The other overrides shape standard requests:
 * reading the VIN by identifier 0xF190, building RoutineControl bodies, deciding when a reply is
 * suppressed, and running the seed and key exchange. Nested enums list the service, session and
 * response code values used with these calls.
 */
namespace TELDAREL.Protocols.UDSonCAN.Services
{
    using System;
    using System.IO;
    using System.Runtime.InteropServices;

    using TELDAREL.Support.Endianness;

    using TELDAREL.Kernel;
    using TELDAREL.Kernel.LogicalLink;
    using TELDAREL.Kernel.Configuration;
    using TELDAREL.Kernel.Services;
    using TELDAREL.Messaging;
    using TELDAREL.Messaging.Comms;
    using TELDAREL.Messaging.Results;
    using TELDAREL.Kernel.Security;
    using TELDAREL.Support.Conversion;
    
    /// <summary>
    /// UDS (ISO 14229) Services for vehicle communication.
    /// </summary>
    public class UdsServices : ComponentService
    {
        #region Public Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="UdsServices"/> class.
        /// </summary>
        public UdsServices(LogicalLinkPort channel, FaultCodeDecoder faultCodes, TeldarelConfig config)
            :base(channel, faultCodes, config)
        {
            // Sets _dataOffset after the base has stored the channel, decoder and config;
            // RoutineControl later passes that offset to ServiceTransaction.
            SetDefaultPropertyValues();
        }

        /// <summary>
        /// Returns the stream with RequestPayload, FullResponse and ResponsePayloadDataOnly filled
        /// on success. Each failure point instead sets error detail and returns early. Only LIN is
        /// accepted, and any other network type throws rather than returning an error.
        /// </summary>
        public override CommsDataStream DoGatewaydServiceTransaction(
                  TELDAREL.Kernel.Services.RemoteNetworkType destinationNetwork,
                  uint destinationNodeAddress,
                  TELDAREL.Kernel.Services.ServiceID serviceId,
                  byte[] parameterData)
        {
            CommsDataStream commsDataStream = new CommsDataStream();


            if (destinationNetwork != RemoteNetworkType.LIN)
            {
                throw (new TeldarelException("Gatewaying to the requested network type is not supported."));
            }

            // Only the low byte goes into the frame, so address 0x1234 is sent as node 0x34; error
            // details still show the full value.
            byte destNodeAddrAsByte = (byte)(destinationNodeAddress & 0xff);


            // Null here means the parameter data did not fit in the five data bytes that
            // BuildLinMessage allows.
            byte[] txMessageBytesAsByteArray = BuildLinMessage(destNodeAddrAsByte, serviceId, parameterData);
            if (txMessageBytesAsByteArray == null)
            {
                commsDataStream.SetErrorDetail(new TeldarelResult(null,
                                                                  ExceptionClassification.PROTOCOL_ERROR,
                                                                  ExceptionNumber.InvalidFrame,
                                                                  "Gateway request data does not fit in a LIN frame",
                                                                  destinationNodeAddress.ToString()));
                return commsDataStream;
            }

            CommsMessage txMessage = new CommsMessage(txMessageBytesAsByteArray, txMessageBytesAsByteArray.Length);

            // The request is stored before sending, so it is in the stream even when a later step
            // fails.
            commsDataStream.RequestPayload = txMessage;

            // Send the request
            TeldarelResult result = _channel.Send(txMessage);
            if (result.ErrorOccurred)
            {
                commsDataStream.SetErrorDetail(result);
                return commsDataStream;
            }

            bool negativeResponseHandled = false;
            byte errorResponseCode = 0;
            // Starts at ten and drops by one per read, so the loop below reads at most ten frames.
            int handleWaitPendingResponseMaxLoop = 10;
            CommsMessage txPDU = new CommsMessage();


            // Frames are read while IsLinNegativeResponse reports a response-pending reply, up to
            // ten reads. The last frame read is the one parsed below.
            do
            {
                txPDU = new CommsMessage();
                result = _channel.Receive(out txPDU);
                if (result.ErrorOccurred)
                {
                    commsDataStream.SetErrorDetail(result);
                    return commsDataStream;
                }
                // Check MIBENIX
                negativeResponseHandled = IsLinNegativeResponse((byte)serviceId, txPDU.Data, out errorResponseCode);
                handleWaitPendingResponseMaxLoop--;
            } while (negativeResponseHandled &&
                        (errorResponseCode == (byte)NegativeResponseCode.ResponsePending) &&
                        (handleWaitPendingResponseMaxLoop > 0));

            // This is true both for a real negative reply and after ten response-pending replies
            // in a row. In both cases the reported code comes from the last frame read, and frames
            // that are too short or start with an unexpected byte report 10.
            if (negativeResponseHandled)
            {
                commsDataStream.SetErrorDetail(new TeldarelResult(null,
                                                                  ExceptionClassification.PROTOCOL_ERROR,
                                                                  ExceptionNumber.InvalidFrame,
                                                                  "Gateway negative response code " + errorResponseCode.ToString(),
                                                                  destinationNodeAddress.ToString()));
                return commsDataStream;
            }

            // Handle the response
            byte txLen = (byte)(txMessage[1] & 0x0f);
            byte[] rxData = txPDU.Data;
            if (rxData == null || rxData.Length < 6 ||
                (rxData[5] & 0x0f) < txLen ||
                rxData.Length < 6 + (rxData[5] & 0x0f))
            {
                commsDataStream.SetErrorDetail(new TeldarelResult(null,
                                                                  ExceptionClassification.PROTOCOL_ERROR,
                                                                  ExceptionNumber.InvalidFrame,
                                                                  "Gateway response length does not match the received frame",
                                                                  destinationNodeAddress.ToString()));
                return commsDataStream;
            }
            byte rxLen = (byte)(txPDU[5] & 0x0f);
            // Skips txLen bytes after the six-byte header and keeps the rest; equal lengths give
            // an empty array.
            byte[] parameterDataRx = new byte[rxLen - txLen];
            System.Array.Copy(txPDU.Data, 6 + txLen, parameterDataRx, 0, parameterDataRx.Length);

            // FullResponse keeps the whole frame, header included, next to the trimmed parameter
            // bytes.
            commsDataStream.FullResponse = txPDU;
            commsDataStream.ResponsePayloadDataOnly = parameterDataRx;

            return (commsDataStream);

        }

        /// <summary>
        /// Returns an eight-byte LIN master frame, or null when building it throws. Byte 1 holds 1
        /// plus the data length, so the service byte is counted, and unused data bytes stay 0xFF.
        /// For example, node 0x0A, service 0x22 and data {0xF1, 0x90} give 0A 03 22 F1 90 FF FF FF.
        /// More than five data bytes overrun the buffer in Array.Copy, and the catch turns that
        /// into null.
        /// </summary>
        protected byte[] BuildLinMessage(byte nodeAddress, ServiceID service, params byte[] data)
        {
            byte[] txBuffer;

            // Byte[0]  = Node Address
            // Byte[1]  = Frame type[7:4] = 0x0h (LIN Master);
            //            Payload Length[3:0]
            // Byte[2]  = Service
            // Byte[3]  = D0
            // Byte[4]  = D1
            // Byte[5]  = D2
            // Byte[6]  = D3
            // Byte[7] = D4

            try
            {

                txBuffer = new byte[8];
                txBuffer[0] = nodeAddress; // send
                txBuffer[1] = 0; // LIN Master

                // A length large enough to reach the high nibble also makes the copy below throw,
                // so a returned frame always carries a length of 6 or less.
                txBuffer[1] |= (byte)(1 + (data == null ? 0 : data.Length));

                txBuffer[2] = (byte)service;
                txBuffer[3] = 0xFF;
                txBuffer[4] = 0xFF;
                txBuffer[5] = 0xFF;
                txBuffer[6] = 0xFF;
                txBuffer[7] = 0xFF;


                if (data != null)
                {
                    System.Array.Copy(data, 0, txBuffer, 3, data.Length);
                }
            }
            catch
            {
                return null;
            }
            return txBuffer;
        }


        /// <summary>
        /// Applies the same length rules as the inline check in DoGatewaydServiceTransaction but
        /// throws a TeldarelException instead of setting error detail. It returns the rxLen minus
        /// txLen bytes that follow the six-byte header and the first txLen bytes.
        /// </summary>
        protected byte[] ExtractLinPduData(byte[] rxPDU, byte[] txPDU)
        {
            byte txLen = (byte)(txPDU[1]&0x0f);
            if (rxPDU == null || rxPDU.Length < 6)
            {
                throw (new TeldarelException("Response frame is too short."));
            }
            byte rxLen = (byte)(rxPDU[5]&0x0f);
            if (rxLen < txLen || rxPDU.Length < 6 + rxLen)
            {
                throw (new TeldarelException("Response length does not match the received frame."));
            }

            byte[] parameterDataRx = new byte[rxLen - txLen];

            System.Array.Copy(rxPDU, 6+txLen, parameterDataRx, 0, parameterDataRx.Length);
            return (parameterDataRx);
        }

        /// <summary>
        /// Returns all rxLen bytes after the six-byte header, with rxLen taken from the low nibble
        /// of byte 5. A frame shorter than six bytes, or than six plus rxLen, throws. For example,
        /// a byte 5 of 0x02 in an eight-byte frame returns bytes 6 and 7.
        /// </summary>
        protected byte[] ExtractLinPdu(byte[] rxPDU)
        {
            if (rxPDU == null || rxPDU.Length < 6)
            {
                throw (new TeldarelException("Response frame is too short."));
            }
            byte rxLen = (byte)(rxPDU[5] & 0x0f);
            if (rxPDU.Length < 6 + rxLen)
            {
                throw (new TeldarelException("Response length does not match the received frame."));
            }

            byte[] parameterDataRx = new byte[rxLen];

            System.Array.Copy(rxPDU, 6, parameterDataRx, 0, parameterDataRx.Length);
            return (parameterDataRx);
        }

        /// <summary>
        /// A first byte equal to the service plus 0x40 (0x62 for service 0x22) returns false with
        /// code 0. A first byte of 0x7F returns true with byte 1 as the code, which is how
        /// ResponsePending reaches the gateway loop. Null, empty, one-byte and otherwise unexpected
        /// replies return true with code 10. The length checks come first, so byte 1 is read only
        /// when it exists.
        /// </summary>
        protected bool IsLinNegativeResponse(byte service, byte[] pdu, out byte errorResponseCode)
        {
            bool isNegativeResponse = false;
            errorResponseCode = 0;
            if (pdu == null)
            {
                errorResponseCode = 10;
                isNegativeResponse = true;
            }
            else if (pdu.Length == 0)
            {
                errorResponseCode = 10;
                isNegativeResponse = true;
            }
            else if (pdu.Length < 2)
            {
                errorResponseCode = 10;
                isNegativeResponse = true;
            }
            else if (pdu[0] != (service + 0x40) && pdu[0] != 0x7f)
            {
                errorResponseCode = 10;
                isNegativeResponse = true;
            }
            else if (pdu[0] == 0x7f)
            {
                errorResponseCode = pdu[1];
                isNegativeResponse = true;
            }
            return (isNegativeResponse);
        }

        #endregion
        #region Service Properties

        /// <summary>
        /// Missing or empty parameter data always wants a reply. For services 0x10, 0x11 and 0x3E,
        /// bit 7 of the first byte is the ISO 14229 suppress-positive-response bit: TesterPresent
        /// with {0x80} returns false, while {0x00} returns true. Every other service returns true.
        /// </summary>
        protected override bool IsTranactionResponseRequired(ServiceID serviceId, byte[] parameterData)
        {
            bool reply = true;
            if (parameterData == null)
            {
                return (true);
            }
            else if (parameterData.Length == 0)
            {
                return (true);
            }

            switch (serviceId)
            {
                // 0x10, 0x11 and 0x3E
                case ServiceID.StartDiagnosticSession:
                case ServiceID.ECUReset:
                case ServiceID.TesterPresent:
                    //if parameter data 0th byte last bit is set then suppress response
                    if ((parameterData[0] & 0x80) == 0x80)
                    {
                        reply = false;
                    }
                    break;

            }
            return (reply);

        }

        /// <summary>
        /// Sets all of the properties of this instance.
        /// </summary>
        private void SetDefaultPropertyValues()
        {
            // _dataOffset is inherited; the value 4 is what RoutineControl passes to
            // ServiceTransaction.
            _dataOffset = 4;
        }

        /// <summary>
        /// Returns the transaction stream unchanged and reports the outcome through decodedVin. The
        /// value is ReadError when the transaction fails and LengthError when the payload minus its
        /// first three bytes is not 17 bytes. It stays NotSet when any byte is 0x00 or 0xFF, and
        /// becomes ASCII text only when all 17 bytes pass.
        /// </summary>
        public override CommsDataStream ReadVin(out string decodedVin)
        {
            decodedVin = "NotRead";
            CommsDataStream commsDataStream = new CommsDataStream();

            commsDataStream = this.DoServiceTransaction(ServiceID.ReadDataByIdentifier, 0xF1, 0x90);

            if (commsDataStream.ErrorOccurred)
            {
                decodedVin = "ReadError";
                return commsDataStream;
            }
            else
            {
                //Now for the VIN, which is extracted from the data response
                decodedVin = "NotSet";
                byte[] txMessage = commsDataStream.ResponsePayload.Data;
                byte[] dataResponse = new byte[txMessage.Length -3];
                Array.Copy(txMessage, 3, dataResponse, 0, dataResponse.Length);

                if (dataResponse.Length != 17)// NHTSA VIN message is 17 bytes
                {
                    decodedVin = "LengthError";
                    return commsDataStream;
                }
                bool errorsInVIN=false;
                foreach (byte vinByte in dataResponse)//check for errors like 0x00 and 0xFF
                {
                    if (vinByte == 0x00 || vinByte == 0xFF)
                    { errorsInVIN = true; break; }
                }
                if(!errorsInVIN)
                    {
                        decodedVin = ConvertUtil.ASCIItoStr(dataResponse.Length, dataResponse);
                    }
                return commsDataStream;
            }
        }

        /// <summary>
        /// Builds the body as the mode byte, the routine identifier as two big-endian bytes, then
        /// the entry options. The buffer is sized exactly for these, so the fixed MemoryStream
        /// cannot grow. For example, mode 1, identifier 0x0203 and options {0xAA} give 01 02 03 AA,
        /// which is sent under service 0x31 with _readMultipleDelegate and _dataOffset.
        /// </summary>
        public override CommsDataStream RoutineControl(RoutineControlMode routineControlMode, ushort routineId, params byte[] routineEntryOption)
        {
            byte[] routineControlHeader = new byte[3 + routineEntryOption.Length];

            MemoryStream ms = new MemoryStream(routineControlHeader);
            EndianBinaryWriter ebw = new EndianBinaryWriter(EndianBitConverter.Big, ms);

            ebw.Write((byte)routineControlMode);
            ebw.Write(routineId);
            ebw.Write(routineEntryOption);

            return this.ServiceTransaction((byte)ServiceID.RoutineControl, _readMultipleDelegate, _dataOffset, routineControlHeader);

        }

        /// <summary>
        /// Unpacks one integer into the exchange settings. Bit 20 picks the key source, bits 16 to
        /// 19 give the key length, and bits 8 to 15 give the seed parameter. For example,
        /// 0x00041205 selects the external library, a 4-byte key and parameter 0x12. 0x00140301
        /// selects the native helper with a 4-byte key.
        /// </summary>
        protected override CommsDataStream TeldarelSecurityAccess(int teldarelSecurityId)
        {

            // Shifting bit 20 right by 16 leaves 0x10, the value compared on the next line.
            byte internalKeyFlag = (byte)((teldarelSecurityId & 0x00100000) >> 16);
            bool useInternalDllForKeyGeneration = internalKeyFlag == 0x10;
            byte keyLength = (byte)((teldarelSecurityId & 0x000F0000) >> 16);
            byte spk = (byte)((teldarelSecurityId & 0x0000FF00) >> 8); //seed parameter key
            byte securityLevelAsX25 = (byte)(teldarelSecurityId & 0x000000FF);

            CommsDataStream securityAccessStream = new CommsDataStream();
            // Requests the seed; the same call with a key array added, further down, sends the
            // key.
            securityAccessStream = this.SecurityAccess(teldarelSecurityId);
            if (securityAccessStream.ErrorOccurred)
            {
                logger.Error(string.Format("Unable to get seed.  Response [{0}]", securityAccessStream.ResponsePayload.ToString()));
                return securityAccessStream;
            }
            byte[] seedArray = new byte[keyLength];
            byte[] responsePayload = securityAccessStream.ResponsePayload.GetData();
            // A 4-byte key needs a 6-byte payload, whose bytes 2 to 5 become the seed; any other
            // length is reported as a protocol error.
            int serviceResponseLength = responsePayload.Length - 2; //2 is Service OD and PSK response bytes that need to be removed



            if (serviceResponseLength != keyLength)
            {
                securityAccessStream.SetErrorDetail(new TeldarelResult(null,
                                                                  ExceptionClassification.PROTOCOL_ERROR,
                                                                  ExceptionNumber.InvalidFrame,
                                                                  "Response seed length does match expected length",
                                                                  teldarelSecurityId.ToString()));
                return securityAccessStream;
            }
            Array.Copy(responsePayload, 2, seedArray, 0, keyLength); // remove the service OD (1 byte) and PSK (1 byte) from the seed

            uint key = 0;
            byte[] keyArray = new byte[keyLength];
            bool zeroSeed = true;
            foreach (byte seedItem in seedArray)
            {
                if (seedItem != 0x00)
                {
                    zeroSeed = false;
                }
            }

            // An all-zero seed ends the exchange here and returns the seed response as it is, with
            // no key computed or sent.
            if (zeroSeed)
            {
                return (securityAccessStream);
            }

            if (!useInternalDllForKeyGeneration)
            {
                SeedToKeyLibrary keyGenerator = new SeedToKeyLibrary(_defaultLibraryName);
                // Marshal.SizeOf of a byte is 1, so this is the seed length. The seed is copied to
                // unmanaged memory for the library call and freed right after it.
                ushort seedLength = Convert.ToUInt16(Marshal.SizeOf(seedArray[0]) * seedArray.Length);
                IntPtr seedPointer = Marshal.AllocHGlobal(seedLength);
                Marshal.Copy(seedArray, 0, seedPointer, seedLength);
                ushort maxKeyLength = keyLength;
                bool computeKeyFromSeed = keyGenerator.ComputeKeyFromSeed(VendorCode,
                                                                            seedPointer,
                                                                            keyLength,
                                                                            out key,
                                                                            out maxKeyLength,
                                                                            spk);
                Marshal.FreeHGlobal(seedPointer);
                if (!computeKeyFromSeed)
                {
                    securityAccessStream.SetErrorDetail(new TeldarelResult(null,
                                                               ExceptionClassification.PROTOCOL_ERROR,
                                                               ExceptionNumber.InvalidFrame,
                                                               "ComputeKeyFromSeed failed in external library",
                                                               teldarelSecurityId.ToString()));
                    // Marks the stream FATAL in addition to the error detail, which the
                    // key-rejection path does not do.
                    securityAccessStream.Status = CommsDataStreamStatus.FATAL;
                    return securityAccessStream;
                }
                // Splits the integer key least significant byte first. For 0x11223344, length 4
                // gives 44 33 22 11 and length 2 gives 44 33.
                keyArray = new byte[keyLength];
                if (keyLength == 2 || keyLength == 4)
                {
                    keyArray[0] = (byte)(key & 0x00FF);
                    keyArray[1] = (byte)((key & 0xFF00) >> 8);

                }
                if (keyLength == 4)
                {
                    keyArray[2] = (byte)((key & 0x00FF0000) >> 16);
                    keyArray[3] = (byte)((key & 0xFF000000) >> 24);
                }
            }
            else //use the 'C' DLL.
            {
                // The native helper returns the key bytes itself, so keyLength does not size the
                // array on this path.
                NativeSeedToKey seedToKeyObject = new NativeSeedToKey();
                keyArray = seedToKeyObject.GetKey(seedArray, spk, out key);
            }
            // Sends the key for the same identifier; this response replaces the seed stream as the
            // result.
            securityAccessStream = this.SecurityAccess(teldarelSecurityId, keyArray);
            if (securityAccessStream.ErrorOccurred)
            {
                logger.Error(string.Format("Key was rejected.  Response [{0}]", securityAccessStream.ResponsePayload.ToString()));
                return securityAccessStream;
            }

            return (securityAccessStream);
        }

        #region Private Static Members

        /// <summary>
        /// The Logger
        /// </summary>
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        #endregion
        #region Protected Static Members

        /// <summary>
        /// Encryption vector for the seed to key library
        /// </summary>
        protected const uint VendorCode = 0x2ECDB585;  //security constant  32 bit

        /// <summary>
        /// File name given to SeedToKeyLibrary on the path taken when bit 20 of the security
        /// identifier is clear.
        /// </summary>
        protected const string _defaultLibraryName = "Seed2Key.dll";

        #region Protected Static Properties
        public enum AccessTimingParameterMode : byte
        {
            ReadExtendedTimingParameterSet = 0x1,
            SetTimingParametersToDefault = 0x2,
            ReadCurrentlyActiveTimingParameters = 0x3,
            SetTimingParametersToGivenValues = 0x4
        }

        /// <summary>
        /// Values 0 to 3 enable or disable receive and transmit separately, in the order the names
        /// give.
        /// </summary>
        public enum CommunicationControlMode : byte
        {
            EnableRxAndTx = 0,
            EnableRxAndDisableTx = 1,
            DisableRxAndEnableTx = 2,
            DisableRxAndTx = 3
        }

        public enum CommunicationControlType : byte
        {
            ISOSAEReserved = 0,
            NormalCommsMessages = 1,
            NetManagementCommsMessages = 2,
            NetManagementCommsAndNormalCommsMessages = 3
        }

        /// <summary>
        /// ExtendedSession is 3, the same number UdsLinkParameters sets as StartCommsSession.
        /// </summary>
        public enum DiagnosticSession : byte
        {
            DefaultSession = 1,
            ProgrammingSession = 2,
            ExtendedSession = 3
        }

        /// <summary>
        /// Each member is one bit of a status byte, so values can be combined with OR; 0x09 is
        /// TestFailed plus ConfirmedDTC.
        /// </summary>
        public enum DtcStatusMask : byte
        {
            TestFailed = 0x01,
            TestFailedThisOperationCycle = 0x02,
            PendingDTC = 0x04,
            ConfirmedDTC = 0x08,
            TestNotCompletedSinceLastClear = 0x10,
            TestFailedSinceLastClear = 0x20,
            TestNotCompletedThisOperationCycle = 0x40,
            WarningIndicatorRequested = 0x80
        }

        public enum ForceTypes
        {
            NONBITMAPPED = 0,
            BITMAPPED_WITH_MASK = 1,
            BITMAPPED_WO_MASK = 2
        }
        public enum LinkControlMode : byte
        {
            VerifyBaudrateTransitionWithFixedBaudrate = 0x1,
            VerifyBaudrateTransitionWithSpecificBaudrate = 0x2,
            TransitionBaudrate = 0x3
        }

        /// <summary>
        /// ResponsePending (0x78) is the only code that keeps the gateway receive loop reading; any
        /// other code ends the loop as an error.
        /// </summary>
        public enum NegativeResponseCode : byte
        {
            ServiceNotSupported = 0x11,
            SubFunctionNotSupported = 0x12,
            IncorrectMessageLength = 0x13,
            BusyRepeatRequest = 0x21,
            ConditionsNotCorrect = 0x22,
            RequestOutOfRange = 0x31,
            SecurityAccessDenied = 0x33,
            InvalidKey = 0x35,
            ExceedNumberOfAttempts = 0x36,
            RequiredTimeDelayNotExpired = 0x37,
            UploadDownloadNotAccepted = 0x70,
            TransferDataSuspended = 0x71,
            GeneralProgrammingFailure = 0x72,
            ResponsePending = 0x78,
            VoltageOutOfRange = 0x7B,
            ServiceNotSupportedInActiveSession = 0x80
        }

        public enum ReadDTCInformationMode : byte
        {
            ReportNumberOfDTCByStatusMask = 1,
            ReportDTCByStatusMask = 2,
            ReportDTCSnapshotId = 3,
            ReportDTCSnapshotRecordByDTCNumber = 4,
            ReportDTCSnapshotRecordByRecordNumber = 5,
            ReportDTCExtendedDataRecordByDTCNumber = 6,
            ReportNumberOfDTCBySeverityMaskRecord = 7,
            ReportDTCBySeverityMaskRecord = 8,
            ReportSeverityInformationOfDTC = 9,
            ReportSupportedDTC = 10,
            ReportFirstTestFailedDTC = 11,
            ReportFirstConfirmedDTC = 12,
            ReportMostRecentTestFailedDTC = 13,
            ReportMostRecentConfirmedDTC = 14,
            ReportMirrorMemoryDTCByStatusMask = 15,
            ReportMirrorMemoryDTCExtendedDataRecordByDTCNumber = 16
        }

        public enum ResponseOnEventMode : byte
        {
            StopResponseOnEvent = 0x00,
            OnDTCStatusChange = 0x01,
            OnTimerInterrupt = 0x02,
            OnChangeOfRecordDataIdentifier = 0x03,
            ReportActivatedEvents = 0x04
        }

        /// <summary>
        /// Kept apart from the kernel ServiceID enum; RoutineControl in this class sends
        /// ServiceID.RoutineControl rather than this list's member.
        /// </summary>
        public enum ServiceID14229 : byte
        {
            ReadScalingDataById = 0x24,
            CommunicationControl = 0x28,
            ReadDataByPeriodicId = 0x2A,
            RoutineControl = 0x31,
            SecuredDataTransmission = 0x84,
            ControlDTCSetting = 0x85,
            ResponseOnEvent = 0x86,
            LinkControl = 0x87
        }

        /// <summary>
        /// Values step by 0x10, so each subnet sits in the high nibble of a byte, and 0x00 means
        /// all subnets.
        /// </summary>
        public enum SubnetNumber : byte
        {
            AllSubnets = 0x00,
            Subnet1 = 0x10,
            Subnet2 = 0x20,
            Subnet3 = 0x30,
            Subnet4 = 0x40,
            Subnet5 = 0x50,
            Subnet6 = 0x60,
            Subnet7 = 0x70,
            Subnet8 = 0x80,
            Subnet9 = 0x90,
            SubnetA = 0xA0,
            SubnetB = 0xB0,
            SubnetC = 0xC0,
            SubnetD = 0xD0,
            SubnetE = 0xE0
        }
        #endregion
        #endregion

        #endregion
    }
}
