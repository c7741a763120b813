/*
 * Implements UDS over CAN for the diagnostic protocol layer. Configure reads addressing,
 * keep-alive and extended-addressing settings, and WrapMessage prefixes each request with a 4-byte
 * CAN identifier, plus an extended address byte when enabled. UnwrapMessage strips that prefix
 * from replies when raw mode is on, GetFilters builds flow-control filters from the same
 * addresses, and the remaining methods classify negative responses by their NRC byte. Configure
 * must run before wrapping, unwrapping or matching, because _can29Bit, _routed, the addresses and
 * _extendedOffset all come from it. WrapMessage briefly changes the shared _addressing field and
 * restores it before returning.
 */
using System.Collections.Generic;
using TELDAREL.Support.Conversion;
using NLog;
using TELDAREL.Kernel.Configuration;
using TELDAREL.Kernel.Filters;
using TELDAREL.Kernel.Protocols;
using TELDAREL.Messaging.Comms;
using TELDAREL.Messaging.Results;

namespace TELDAREL.Protocols.UDSonCAN.Protocols
{
    public class UdsProtocol : DiagnosticProtocol
    {
        private static Logger _logger = NLog.LogManager.GetCurrentClassLogger();
        private const ushort _29BitPhysAddress = 0x18DA;
        private const ushort _29BitPhysAddressExtended = 0x18DC;
        private const ushort _11BitPhysAddress = 0x000;
        /// <summary>
        /// Number of CAN identifier bytes that WrapMessage prepends and that UnwrapMessage and
        /// ResponseMatchesRequest skip.
        /// </summary>
        private const int canAddressLength = 4;
        private const int canMaximum11BitAddress = 0x7FF;
        private bool _can29Bit;
        /// <summary>
        /// Bits given to the network number in a routed 29-bit identifier; 11 minus this value is
        /// the shift applied to the network addresses.
        /// </summary>
        private byte _subNetMask;
        private byte _mainNetworkAddress;
        private byte _subNetworkAddress;
        /// <summary>
        /// Selects the routed 29-bit identifier layout in Set29BitIdentifier and the routed filter
        /// in GetFilters; it only has an effect when 29-bit CAN is on.
        /// </summary>
        private bool _routed = false;

        /// <summary>
        /// When set on 11-bit CAN with an ECU address in the 0x7xx range, GetFilters creates eight
        /// filters covering 0x7E0-0x7E7 instead of one.
        /// </summary>
        public bool InEOBD = false;
        
        /// <summary>
        /// Expected keep-alive reply SID, set only when a custom keep-awake message is configured.
        /// </summary>
        protected byte _keepAwakeResponse;

        /// <summary>
        /// Negative response codes read from byte 2 of a negative reply.
        /// </summary>
        protected enum ResponseCode
        {
            ResponsePending = 0x78,
            RepeatRequest = 0x21,
        }


        /// <summary>
        /// 1 when extended addressing is on, else 0; it shifts the service ID position past the
        /// extended address byte when unwrapping and matching.
        /// </summary>
        protected int _extendedOffset;

        public UdsProtocol(TeldarelConfig config) : base(config)
        {
            _name = "UDSonCAN";
            _id = 0x100001;
        }

        /// <summary>
        /// For 11-bit CAN, addresses given as a single byte are moved into the 0x7xx range, so 0xE0
        /// becomes 0x7E0; 29-bit addresses are left untouched.
        /// </summary>
        private void CheckCanAddressFormat()
        {
            if (!_can29Bit)
            {
                if (_canEcuAddress < 0x100) _canEcuAddress |= 0x700;
                if (_canTesterAddress < 0x100) _canTesterAddress |= 0x700;
                if (_canFunctionalAddress < 0x100) _canFunctionalAddress |= 0x700;
            }
        }

        public override TeldarelResult Configure()
        {
            // Base settings load first, and any error there is returned without reading the UDS
            // keys.
            TeldarelResult result = base.Configure();
            if (result.ErrorOccurred)
            {
                return result;
            }

            bool keepAwakeSendFunctional = false;
            bool keepAwakeResponseRequired = false;

            if (_config.KeyExists("KeepAliveSendFunctional"))
            {
                keepAwakeSendFunctional = System.Convert.ToBoolean(_config["KeepAliveSendFunctional"]);
            }
            if (_config.KeyExists("KeepAliveResponseRequired"))
            {
                keepAwakeResponseRequired = System.Convert.ToBoolean(_config["KeepAliveResponseRequired"]);
            }
            // TesterPresent 0x3E with sub-function 0x80 sets the suppress-positive-response bit.
            // It is used only when the message is sent functionally and no reply is required;
            // every other combination sends 0x3E 0x00.
            if ((keepAwakeSendFunctional) && (!keepAwakeResponseRequired))
            {
                _keepAwakeMessage = new CommsMessage(new byte[] { 0x3e, 0x80 }, 2);
            }
            else
            {
                _keepAwakeMessage = new CommsMessage(new byte[] { 0x3e, 0x00 }, 2);
            }

            if (_config.KeyExists("TimingAutoAdjust"))
            {
                _autoUpdateTiming = System.Convert.ToBoolean(_config["TimingAutoAdjust"]);
            }

            // A conversion failure for any key in this block becomes one fatal
            // INVALID_CONFIG_VALUE result, and any keys after the failing one are left unread.
            try
            {
                if (_config.KeyExists("NodeCanIs29Bit"))
                {
                    _can29Bit = System.Convert.ToBoolean(_config["NodeCanIs29Bit"]);
                }

                if (_config.KeyExists("Routed"))
                {
                    _routed = System.Convert.ToBoolean(_config["Routed"]);
                }
                if (_config.KeyExists("SubnetMask"))
                {
                    _subNetMask = System.Convert.ToByte(_config["SubnetMask"]);
                }
                if (_config.KeyExists("MainNetworkAddress"))
                {
                    _mainNetworkAddress = System.Convert.ToByte(_config["MainNetworkAddress"]);
                }
                if (_config.KeyExists("SubNetworkAddress"))
                {
                    _subNetworkAddress = System.Convert.ToByte(_config["SubNetworkAddress"]);
                }

                if (_config.KeyExists("NodeEcuAddress"))
                    _canEcuAddress = ConvertUtil.ToInt32(_config["NodeEcuAddress"]);
                if (_config.KeyExists("NodeTesterAddress"))
                    _canTesterAddress = ConvertUtil.ToInt32(_config["NodeTesterAddress"]);
                if (_config.KeyExists("NodeFunctionalAddress"))
                {
                    _canFunctionalAddress = ConvertUtil.ToInt32(_config["NodeFunctionalAddress"]);
                }

                if (_config.KeyExists("NodeExtendedAddressing"))
                {
                    _extendedAddressing = System.Convert.ToBoolean(_config["NodeExtendedAddressing"]);
                }
                // Set even when the flag is absent, so it follows whatever _extendedAddressing
                // already holds.
                _extendedOffset = (_extendedAddressing) ? 1 : 0;

                if (_extendedAddressing)
                {
                    // Both extended bytes are read unconditionally once extended addressing is on;
                    // a value that fails conversion ends up in the catch below.
                    _extendedEcuAddress = ConvertUtil.ToByte(_config["NodeExtendedEcuAddress"]);
                    _extendedTesterAddress = ConvertUtil.ToByte(_config["NodeExtendedTesterAddress"]);
                }
            }
            catch (System.Exception excp)
            {
                result = new TeldarelResult(
                    excp,
                    ExceptionClassification.Fatal,
                    ExceptionNumber.INVALID_CONFIG_VALUE,
                    "GALBERA.Comms.Core.Protocols.ISO14229Protocol.Configure try/catch exception",
                    "Possible config errors - FunctionalAddress, NodeCanIs29Bit, Routed, SubnetMask, MainNetworkAddress, SubNetworkAddress, EcuAddress or TesterAddress");
            }
            // The keep-awake override is read only if the addressing block succeeded, so a second
            // error cannot overwrite the first.
            if (!result.ErrorOccurred)
            {
                try
                {
                    if (_config.KeyExists("BypassSetKeepAwake"))
                    {
                        // Replaces the TesterPresent message built above only when the bypass flag
                        // is true and a message is supplied; the expected reply is 0x3E with the
                        // positive-response offset ORed in.
                        if (System.Convert.ToBoolean(_config["BypassSetKeepAwake"]) && _config.KeyExists("keepAwakeMessage"))
                        {
                            _keepAwakeMessage = new TELDAREL.Messaging.Comms.CommsMessage(_config["keepAwakeMessage"]);
                            _keepAwakeResponse = (byte)(0x3e | _positiveResponseSidOffset);
                        }
                    }
                }
                catch (System.Exception excp)
                {
                    result = new TeldarelResult(
                        excp,
                        ExceptionClassification.Fatal,
                        ExceptionNumber.INVALID_CONFIG_VALUE,
                        "GALBERA.Comms.Core.Protocols.ISO14229Protocol.Configure try/catch exception",
                        "Possible config errors - AdditionalLength, BypassSetKeepAwake or keepAwakeMessage");
                }
            }

            return result;
        }


        public override CommsMessage WrapMessage(CommsMessage request)
        {
            CommsMessage result = TELDAREL.Messaging.Comms.CommsMessage.Empty;
            // The shared addressing mode is saved here and restored after the identifier is built.
            // A functional request must switch it temporarily so that Set29BitIdentifier or
            // Set11BitIdentifier picks the functional address.
            AddressingMode copy = _addressing;

            if (request != null)
            {
                // add CAN ID
                List<byte> wrapped = new List<byte>(5 + request.Data.Length);
                if (request.AddressingType == TELDAREL.Messaging.Comms.AddressingMode.Functional)
                {
                    _addressing = TELDAREL.Messaging.Comms.AddressingMode.Functional;
                }

                if (_can29Bit)
                {
                    wrapped = Set29BitIdentifier(wrapped);
                }
                else
                {
                    wrapped = Set11BitIdentifier(wrapped);
                }
                // Layout is identifier (4 bytes), then the optional extended ECU address byte,
                // then the request data; UnwrapMessage and ResponseMatchesRequest rely on the same
                // offsets.
                if (_extendedAddressing)
                {
                    wrapped.Add((byte)_extendedEcuAddress);
                }
                _addressing = copy;

                wrapped.AddRange(request.Data);

                result = new CommsMessage(wrapped.ToArray(), wrapped.Count);
            }

            return result;
        }



        protected virtual List<byte> Set29BitIdentifier(List<byte> result)
        {
            // Unrouted layout is 0x18, then 0xDA for physical or 0xDB for functional, then the
            // target address byte and the tester address byte. ECU 0x10 and tester 0xF1 addressed
            // physically give 18 DA 10 F1.
            if (!_routed)
            {
                result.Add(0x18);

                if (_addressing == AddressingMode.Physical)
                {
                    result.Add(0xDA);
                    result.Add((byte)(_canEcuAddress & 0xFF));
                }
                else
                {
                    result.Add(0xDB);
                    result.Add((byte)(_canFunctionalAddress & 0xFF));
                }

                result.Add((byte)(_canTesterAddress & 0xFF));
            }
            else
            {
                // Routed: each 11-bit source puts a network number above the node address. With
                // mask 3 the shift is 8, so sub-network 2 and ECU 0x10 give 0x210, and main
                // network 1 and tester 0xF1 give 0x1F1. The id is then 0x1BC00000 | (0x1F1 << 11)
                // | 0x210 = 0x1BCF8A10.
                int shift = 11 - _subNetMask;
                uint SourceEcu = 0x7FF & (((uint)_subNetworkAddress << shift) | (uint)_canEcuAddress);
                uint SourceTester = 0x7FF & (((uint)_mainNetworkAddress << shift) | (uint)_canTesterAddress);
                uint id = 0x1BC00000 | (SourceTester << 11) | SourceEcu;

                // Written big-endian, so 0x1BCF8A10 becomes 1B CF 8A 10.
                result.Add((byte)((id & 0xFF000000) >> 24));
                result.Add((byte)((id & 0x00FF0000) >> 16));
                result.Add((byte)((id & 0x0000FF00) >> 8));
                result.Add((byte)(id & 0x000000FF));
            }

            return result;
        }

        protected List<byte> Set11BitIdentifier(List<byte> result)
        {
            // 11-bit identifiers are padded to the same 4-byte width as 29-bit ones, so physical
            // ECU 0x7E0 gives 00 00 07 E0.
            result.Add(0);
            result.Add(0);
            if (_addressing == AddressingMode.Physical)
            {
                result.Add((byte)((_canEcuAddress & 0xFF00) >> 8));
                result.Add((byte)(_canEcuAddress & 0xFF));
            }
            else
            {
                result.Add((byte)((_canFunctionalAddress & 0xFF00) >> 8));
                result.Add((byte)(_canFunctionalAddress & 0xFF));
            }

            return result;
        }

        public override CommsMessage UnwrapMessage(CommsMessage response)
        {
            // Outside raw mode the response is passed through unchanged, with null replaced by the
            // empty message.
            if (!_isCommsRawMod)
            {
                if (response is null)
                {
                    return TELDAREL.Messaging.Comms.CommsMessage.Empty;
                }
                else
                    return response;
            }
            else
            {
                // Needs more than the 4 identifier bytes; with extended addressing, a 5-byte reply
                // yields an empty payload.
                if (response is null || !(response.Length > canAddressLength))
                {
                    return TELDAREL.Messaging.Comms.CommsMessage.Empty;
                }
                else
                {
                    // Strips the identifier and any extended byte, so 00 00 07 E8 62 F1 90 without
                    // extended addressing becomes 62 F1 90.
                    byte[] unwrapped = new byte[response.Length - (canAddressLength + _extendedOffset)];
                    System.Array.Copy(response.Data, (canAddressLength + _extendedOffset), unwrapped, 0, response.Length - (canAddressLength + _extendedOffset));
                    return new CommsMessage(unwrapped, unwrapped.Length);
                }
            }
        }

        public override List<MessageFilter> GetFilters()
        {
            List<MessageFilter> filterList = new List<MessageFilter>();
            CanFlowControlFilter filter = null;

            // Upper byte of each address; for an 11-bit ECU at 0x7E0 this is 0x07, which selects
            // the OBD range below.
            ushort physTester = (ushort)(_canTesterAddress >> 8);
            ushort physEcu = (ushort)(_canEcuAddress >> 8);

            if (_extendedAddressing)
            {
                if (_can29Bit)
                {
                    // Extended 29-bit addressing uses the 0x18DC prefix and passes both the CAN
                    // addresses and the extended addresses.
                    filter = new CanFlowControlFilter(_ecuName, _29BitPhysAddressExtended,
                                                      _canTesterAddress, _extendedTesterAddress,
                                                      _canEcuAddress, _extendedEcuAddress, _can29Bit);
                    filterList.Add(filter);
                }
                else
                {
                    filterList.Add(new CanFlowControlFilter(_ecuName, physTester, _canTesterAddress, _extendedTesterAddress,
                                                           physEcu, _canEcuAddress, _extendedEcuAddress, _can29Bit));
                }
            }
            else
            {
                if (_can29Bit)
                {
                    if (!_routed)
                    {
                        filter = new CanFlowControlFilter(_ecuName, _29BitPhysAddress, _canTesterAddress, _canEcuAddress, _can29Bit);
                        filterList.Add(filter);
                    }
                    else
                    {
                        // The routed filter uses the same 0x1BC00000 base and network fields as
                        // Set29BitIdentifier, with both node addresses cut to a byte.
                        filter = new CanFlowControlFilter(_ecuName, 0x1BC00000u, (byte)_canEcuAddress, (byte)_canTesterAddress,
                                                          _subNetMask, _mainNetworkAddress, _subNetworkAddress);
                        filterList.Add(filter);
                    }
                }
                else
                {
                    if (InEOBD && physEcu == 0x07)
                    {
                        int testIndex = 0x7E8;

                        // Passes ECU IDs 0x7E0-0x7E7 together with 0x7E8-0x7EF in the tester
                        // position, one filter per pair, giving eight filters.
                        for (int ecuIndex = 0x7E0; ecuIndex < 0x7E8; ecuIndex++)
                        {
                            filter = new CanFlowControlFilter(_ecuName, physEcu, testIndex++, ecuIndex, _can29Bit);
                            filterList.Add(filter);
                        }
                    }
                    else
                    {
                        filter = new CanFlowControlFilter(_ecuName, physEcu, _canTesterAddress, _canEcuAddress, _can29Bit);
                        filterList.Add(filter);
                    }

                }
            }

            // Every path except the OBD range returns exactly one filter.
            return filterList;
        }

        public override bool IsResponsePending(CommsMessage response)
        {
            // Expects an unwrapped reply laid out as negative-response SID, requested SID, NRC;
            // only NRC 0x78 counts as pending.
            if (response != null && response.Length >= 3)
            {
                if (response[0] == _protocolNegRespSID)
                {
                    if (response[2] == (byte)ResponseCode.ResponsePending)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public override bool IsResponseRepeatRequest(CommsMessage response)
        {
            if (response is null)
            {
                return false;
            }
            else if (response.Length < 3)
            {
                return false;
            }
            else
            {
                // Same layout as IsResponsePending, but matching NRC 0x21.
                if (response[0] == _protocolNegRespSID)
                {
                    if (response[2] == (byte)ResponseCode.RepeatRequest)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public override bool IsNegativeResponse(CommsMessage message)
        {
            // Only the first byte is checked, so a 1-byte negative SID counts as negative even
            // though it carries no NRC.
            if (  message is null || message.Length == 0)
            {
                return false;
            }
            else if (message[0] == _protocolNegRespSID)
            {
                return true;
            }
            else
                return false;
        }

        public override bool IsNegativeResponse(CommsMessage response, out string reason)
        {
            return base.IsNegativeResponse(response, out reason);
        }

        public override ExceptionNumber NegativeResponse(CommsMessage response)
        {
            ExceptionNumber result = ExceptionNumber.NOERROR;
            if (IsNegativeResponse(response))
            {
                // A negative reply too short to carry an NRC stays NOERROR.
                if (response.Length >= 3)
                {
                    // The NRC is added to a fixed base, so NRC 0x31 maps to 0x10013031.
                    result = (ExceptionNumber)(0x10013000L + response[2]);
                }
            }
            return result;
        }

        public override string NegativeResponseReason(CommsMessage response)
        {
            if (response is null)
            {
                return string.Empty;
            }
            else if (response.Length<3)
            {
                return "Unknown";
            }
            else
            {
                if (response[0] != _protocolNegRespSID)
                {
                    return "NoError";
                }
                switch (response[2])
                {
                    case 0x10: return "GeneralReject";
                    case 0x11: return "ServiceNotSupported";
                    case 0x12: return "SubFunctionNotSupported";
                    case 0x13: return "IncorrectMessageLengthOrInvalidFormat";
                    case 0x14: return "ResponseTooLong";
                    case 0x21: return "BusyRepeatRequest";
                    case 0x22: return "ConditionsNotCorrect";
                    case 0x23: return "RoutineNotComplete";
                    case 0x24: return "RequestSequenceError";
                    case 0x25: return "NoResponseFromSubnetComponent";
                    case 0x26: return "FailurePreventsExecutionOfRequestedAction";
                    case 0x31: return "RequestOutOfRange";
                    case 0x33: return "SecurityAccessDenied";
                    case 0x35: return "InvalidKey";
                    case 0x36: return "ExceedNumberOfAttempts";
                    case 0x37: return "RequiredTimeDelayNotExpired";
                    case 0x40: return "DownloadNotAccepted";
                    case 0x41: return "ImproperDownloadType";
                    case 0x42: return "CantDownloadToSpecifiedAddress";
                    case 0x43: return "CantDownloadNumberOfBytesRequested";
                    case 0x50: return "UploadNotAccepted";
                    case 0x51: return "ImproperUploadType";
                    case 0x52: return "CantUploadFromSpecifiedAddress";
                    case 0x53: return "CantUploadNumberOfBytesRequested";
                    case 0x70: return "UploadDownloadNotAccepted";
                    case 0x71: return "TransferDataSuspended";
                    case 0x72: return "GeneralProgrammingFailure";
                    case 0x73: return "WrongBlockSequenceCounter";
                    case 0x74: return "IllegalAddressInBlockTransfer";
                    case 0x75: return "IllegalByteCountInBlockTransfer";
                    case 0x76: return "IllegalBlockTransferType";
                    case 0x78: return "RequestCorrectlyReceived-ResponsePending";
                    case 0x79: return "IncorrectByteCountDuringBlockTransfer";
                    case 0x7E: return "SubFunctionNotSupportedInActiveSession";
                    case 0x7F: return "ServiceNotSupportedInActiveSession";
                    case 0x80: return "ServiceNotSupportedInActiveDiagnosticMode";
                    case 0x81: return "RpmTooHigh";
                    case 0x82: return "RpmTooLow";
                    case 0x83: return "EngineIsRunning";
                    case 0x84: return "EngineIsNotRunning";
                    case 0x85: return "EngineRunTimeTooLow";
                    case 0x86: return "TemperatureTooHigh";
                    case 0x87: return "TemperatureTooLow";
                    case 0x88: return "VehicleSpeedTooHigh";
                    case 0x89: return "VehicleSpeedTooLow";
                    case 0x8A: return "Throttle/PedalTooHigh";
                    case 0x8B: return "Throttle/PedalTooLow";
                    case 0x8C: return "TransmissionRangeNotInNeutral";
                    case 0x8D: return "TransmissionRangeNotInGear";
                    case 0x8F: return "BrakeSwitchNotClosed";
                    case 0x90: return "ShifterLeverNotInPark";
                    case 0x91: return "TorqueConverterClutchLocked";
                    case 0x92: return "VoltageTooHigh";
                    case 0x93: return "VoltageTooLow";
                }
                // Codes not listed, such as 0x8E, fall through to lowercase unknown, which differs
                // from the short-reply Unknown.
                return "unknown";
            }
        }



        /// <summary>
        /// The response here still carries its 4-byte CAN identifier. Bytes 2 and 3 must equal the
        /// tester address, or byte 2 alone for an unrouted 29-bit identifier, and the service ID
        /// comes after the identifier and any extended address byte.
        /// </summary>
        public override bool ResponseMatchesRequest(CommsMessage requestPayload, CommsMessage response)
        {
            if (requestPayload is null || response is null )
            {
                return false;
            }
            else if (response.IsEmptyMessage)
            {
                return false;
            }

            // Example: 11-bit reply bytes 00 00 07 E8 give a source ID of 0x7E8. An unrouted 29-bit
            // reply such as 18 DA F1 10 carries the tester as its target in byte 2.
            int sourceId = (response[2] << 8);
            sourceId += response[3];
            if (_can29Bit && !_routed)
                sourceId = response[2];

            // Replies not addressed to this tester are rejected before the SID is checked.
            if (sourceId != _canTesterAddress)
            {
                return false;
            }

            // A positive reply matches when its SID minus the positive-response offset equals the
            // request SID; for example, request 0x22 matches reply 0x62 when the offset is 0x40.
            if (requestPayload[0] == ((response[4 + _extendedOffset]) - _positiveResponseSidOffset))
            {
                return true;
            }
            else if (response[4 + _extendedOffset] == _protocolNegRespSID)
            {
                // A negative reply matches when the byte after the negative SID echoes the request
                // SID.
                if (requestPayload[0] == (response[5 + _extendedOffset]))
                {
                    return true;
                }
            }
            return false;
        }

    }
}
