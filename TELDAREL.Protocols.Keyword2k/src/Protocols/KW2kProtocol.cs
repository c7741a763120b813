/*
 * Implements KWP2000 framing over K-line on top of DiagnosticProtocol. Configure sets the Test
 * Present keep-awake default and its expected reply, then applies addresses, the additional-length
 * flag and software checksum handling from configuration keys that are present. Outgoing payloads
 * pass through WrapMessage, which builds the format byte, address bytes, optional length byte,
 * data and optional checksum. Incoming frames go through UnwrapMessage and DecodeKLinePacket,
 * which strip that header off again. ResponseMatchesRequest checks the raw frame's addresses and
 * then the unwrapped service ID, and the remaining methods classify negative responses by their
 * third byte.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using TELDAREL.Kernel.Protocols;
using TELDAREL.Messaging.Comms;
using TELDAREL.Messaging.Results;
using TELDAREL.Kernel.Filters;
using TELDAREL.Support.Conversion;
using TELDAREL.Kernel.Node;
using TELDAREL.Kernel.Configuration;
using TELDAREL.Support;
using NLog;

namespace TELDAREL.Protocols.Keyword2k.Protocols
{
  public class KW2kProtocol : DiagnosticProtocol
  {
    /// <summary>
    /// This is the largest data length (63) that fits in the six low bits of the format byte;
    /// longer payloads need the separate length byte.
    /// </summary>
    protected const Byte MAX_FORMAT_BYTE_DATA_LENGTH = 0x3F;

    // Length of the checksum field at the end of meesages to/from ECU.
    // For future expansion is variable in length (even though in practice, never more than 1 byte)
    protected const byte csumLength = 1;

    /// <summary>
    /// When true, WrapKLineMessage always writes a separate length byte and DecodeKLinePacket may
    /// read the length from one. It is set from the AdditionalLength key in Configure.
    /// </summary>
    protected bool _hasAdditionalLengthByte = false;

    /// <summary>
    /// Negative response codes, compared against byte 2 of an unwrapped negative response.
    /// </summary>
    protected enum ResponseCode
    {
      ResponsePending = 0x78,
      RepeatRequest = 0x21,
      RepeatRoutineNotComplete = 0x23
    }

    /// <summary>
    /// Expected first byte of the reply to the keep-awake message; it is set both by Configure and
    /// by the KeepAwakeMessage setter.
    /// </summary>
    protected Byte _keepAwakeResponse;
    /// <summary>
    /// When true, WrapKLineMessage appends CalculateChecksum computed over the whole frame built so
    /// far.
    /// </summary>
    protected bool _swHandleChecksum = false;


    // Single byte Format Byte constants has format [LL]....
    private const Byte singleByteFmtByte = 0;
    // Functionally addressed format has format [111000LL]....
    private const Byte funcAddrFmtByte = 0xC0;
    // Physically addressed format has format [100000LL]....
    private const Byte physAddrFmtByte = 0x80;     // Has no Tgt or Src address bytes


    public KW2kProtocol(TeldarelConfig config) : base(config)
    {
      _name = "Keyword2000";
      _id = 0x00100003;
      // The Wakeup Address is of type byte and is nullable
      // KWP2000 uses the configured ECU Address unless WakeUp address is configured
      if (_config.KeyExists("WakeUpAddress"))
      {
        // Convert.ToByte on a string parses a decimal number, so this key needs a plain decimal
        // value, and a parse failure throws from the constructor.
        if (!string.IsNullOrEmpty( _config["WakeUpAddress"] ) )
        {
          _wakeupAddress = Convert.ToByte(_config["WakeUpAddress"]);
        }
      }
     }

    public override TeldarelResult Configure()
    {
      TeldarelResult result = base.Configure();


      // Set some defaults which may be overridden in try block
      if (!result.ErrorOccurred)
      {
        // A keep-awake message that was already assigned, for example through the KeepAwakeMessage
        // setter, is kept.
        if (_keepAwakeMessage == null) _keepAwakeMessage = new CommsMessage(new byte[] { 0x3E }, 1);   // Send Test Present

        // The reply SID is the request SID combined with the positive response offset: with an
        // offset of 0x40, 0x3E gives 0x7E. This line runs even when a keep-awake message was
        // already set, so it replaces the value the setter computed.
        _keepAwakeResponse = (Byte)(0x3E | _positiveResponseSidOffset);
      }
      if (!result.ErrorOccurred)
      {
        // Keys absent from the configuration leave the current values in place. If a conversion
        // fails part-way, the keys already read stay applied and an ErrProgram result is returned
        // instead of the exception.
        try
        {
          // If there are application specific requirements, override the defaults with them.
          // Only set those properties of which the app has a configured value - use app default value otherwise.
          if (_config.KeyExists("NodeEcuAddress")) _ecuAddress = TELDAREL.Support.Conversion.ConvertUtil.ToByte( _config["NodeEcuAddress"] );
          if (_config.KeyExists("NodeTesterAddress")) _testerAddress = TELDAREL.Support.Conversion.ConvertUtil.ToByte(_config["NodeTesterAddress"]);
          if (_config.KeyExists("NodeFunctionalAddress")) _functionalAddress = TELDAREL.Support.Conversion.ConvertUtil.ToByte(_config["NodeFunctionalAddress"]);
          // Flag for the presence of an Additional Length byte when Message data w/ length > (63 + 4)= 67 is present.
          if (_config.KeyExists("AdditionalLength")) _hasAdditionalLengthByte = Convert.ToBoolean(_config["AdditionalLength"]);

          // Determine if we are handling checksums internally, like .NET does,
          if (_config.KeyExists("CommsHandleChecksum"))  _swHandleChecksum = Convert.ToBoolean(_config["CommsHandleChecksum"]);
        }
        catch (Exception ex)
        {
          result = new TeldarelResult( ex,
                        ExceptionClassification.ErrProgram,
                        ExceptionNumber.E_PROTOCOL_KW2K, "KW2000Protocol.Configure try/catch exception",
                        "config error");
        }
      }
      return result;
    }

    #region MessageWrapping
    public override CommsMessage WrapMessage(CommsMessage message)
    {
      // Null or empty input returns null, whereas UnwrapMessage returns CommsMessage.Empty for the
      // same input.
      if (message == null || message.Length == 0) { return null; }

      CommsMessage msg = new CommsMessage();

      msg = WrapKLineMessage(message);

      return msg;
    }

    private CommsMessage WrapKLineMessage(CommsMessage message)
    {
      // form up KWP2000 message
      List<byte> frameBytes = new List<byte>();

      //determine format byte
      byte formatByte = 0x00;
      // The addressing mode fills the top two bits of the format byte: Physical gives 0x02 << 6 =
      // 0x80, Functional gives 0x03 << 6 = 0xC0, and any other mode gives 0x00.
      switch (_addressing)
      {
        case AddressingMode.Physical:
          formatByte = 0x02;
          break;
        case AddressingMode.Functional:
          formatByte = 0x03;
          break;
        default:
          formatByte = 0;
          break;
      }
      formatByte = (Byte)(formatByte << 6);
      bool lengthByteRequired = false;
      Byte length = 0;
      if (message != null)
      {
        // The (Byte) cast keeps only the low 8 bits, so a 300-byte message records a length of 44.
        length = (Byte)message.Length;
      }
      // Lengths up to 63 go into the low six bits. Those bits are still zero, so XOR acts as OR,
      // and a physical frame with 5 data bytes starts with 0x85. Otherwise the low bits stay zero
      // and a separate length byte is written.
      if ((!_hasAdditionalLengthByte) && (length <= MAX_FORMAT_BYTE_DATA_LENGTH))
      { formatByte ^= length; }
      else
      { lengthByteRequired = true; }
      frameBytes.Add(formatByte);

      // With FastInitTargetAddress set, a physical frame targets _wakeupAddress if it is set; in
      // every other case the target is the ECU or functional address. The tester address always
      // follows as the source, and broadcast frames carry no address bytes.
      if ( FastInitTargetAddress )
      {
        if (_addressing != AddressingMode.Broadcast)
        {
          if (_addressing == AddressingMode.Physical)
          {
            if (_wakeupAddress != null)
            { frameBytes.Add((Byte)_wakeupAddress); }
            else
            { frameBytes.Add(_ecuAddress); }
          }
          else
          { frameBytes.Add(_functionalAddress); }
          frameBytes.Add(_testerAddress);
        }
      }
      else
      {
        if (_addressing != AddressingMode.Broadcast)
        {
          if (_addressing == AddressingMode.Physical)
          { frameBytes.Add(_ecuAddress); }
          else
          { frameBytes.Add(_functionalAddress); }
          frameBytes.Add(_testerAddress);
        }
      }


      // Additional length byte following the address bytes
      if (lengthByteRequired)
      {
        // The length byte goes after target and source, so the frame reads format, target, source,
        // length, then data.
        frameBytes.Add(length);
      }

      // data
      if (message != null)
      {
        frameBytes.AddRange(message.Data);
      }
      // checksum handled internally in this protocol, because some operating systems handle the checksum byte and
      // some do not, leaving it to the protocol specification developer to add it to the transmitted message
      if (_swHandleChecksum) { frameBytes.Add(CalculateChecksum(frameBytes)); }

      return new CommsMessage(frameBytes.ToArray(), frameBytes.Count);
    }

    /// <summary>
    /// Sums every byte modulo 256, header bytes included: 0x81, 0x13, 0xF1 and 0x81 add up to 518,
    /// which gives 0x06. The method is virtual, so a subclass can replace the algorithm.
    /// </summary>
    virtual public Byte CalculateChecksum(IList<Byte> bytes)
    {
      byte checksum = 0x00;
      foreach (byte b in bytes)
      {
        checksum += b;
      }

      return checksum;
    }

    public override CommsMessage UnwrapMessage(CommsMessage message)
    {
      if ((message == null) || (message.Length == 0)) { return CommsMessage.Empty; }
       
      // Suppresses unwrapping if the 'unwrapping' has already been done by comms layer
      if (!_isCommsRawMod) { return message; }

      CommsMessage msg = new CommsMessage();

      bool isHeaderOk = false;

      // The header flag from DecodeKLinePacket is discarded, so a malformed frame shows up only as
      // an empty message.
      msg = DecodeKLinePacket(message, out isHeaderOk);

      return msg;
    }

    /// <summary>
    /// Returns only the data bytes, leaving out the header and any trailing checksum. For example,
    /// 0x83 0xF1 0x13 0xC1 0xE9 0x8F plus a checksum is physical, has length 3 at offset 3, and
    /// yields 0xC1 0xE9 0x8F. An IndexOutOfRangeException or ArgumentException, which Array.Copy
    /// raises when the declared length runs past the frame, gives CommsMessage.Empty with ok set
    /// false.
    /// </summary>
    public CommsMessage DecodeKLinePacket(CommsMessage message, out bool ok)
    {
      CommsMessage result;
      byte targetAddr, sourceAddr;
      Byte offset = 0;

      try
      {

        Byte formatByte = message[0];

        // Determine address type
        int addressingType = (formatByte & funcAddrFmtByte) >> 6;
        string addressType = "None";

        // In the top two bits, 2 means physical and 3 means functional; 0 and 1 are treated as
        // having no address bytes.
        switch (addressingType)
        {
          case 2:
            addressType = "Physical";
            break;
          case 3:
            addressType = "Functional";
            break;
          default:
            addressType = "None";
            break;
        }

        // These are the low six bits; zero means the length is carried in a separate byte.
        Byte length = (Byte)(formatByte & 0x3F);

        //determine if message fits AdditionalLength criteria
        bool isSingleByteFormat = true;
        if (length == 0)
        { isSingleByteFormat = false; }
            // determine actual length of data
        if (addressType == "None" && _hasAdditionalLengthByte)
        {
          // Assumes no address bytes follow
          length = message[1];
          offset = 2;
        }
        // The checks run in order, and later ones overwrite earlier values. For an addressed frame
        // the last two checks decide the result whatever _hasAdditionalLengthByte says: a nonzero
        // format-byte length gives offset 3 with that length, and a zero one takes the length from
        // byte 3 at offset 4.
        if (addressType != "None" && _hasAdditionalLengthByte)
        {
          targetAddr = message[1];
          sourceAddr = message[2];
          length = message[3];
          offset = 4;
        }
        if (addressType != "None" && !_hasAdditionalLengthByte)
        {
          targetAddr = message[1];
          sourceAddr = message[2];
          offset = 3;
        }
        // For an unaddressed frame, a nonzero format length sets offset 1 even after the
        // additional-length branch has run, and the length from byte 1 is kept. If the format
        // length is zero and there is no additional-length byte, length and offset both stay 0,
        // and an empty message is returned with ok true.
        if (addressType == "None" && isSingleByteFormat)
        {
          offset = 1;
        }
        // Following assumes source and target address bytes follow
        if (addressType != "None" && !isSingleByteFormat)
        {
          targetAddr = message[1];
          sourceAddr = message[2];
          length = message[3];
          offset = 4;
        }
        if (addressType != "None" && isSingleByteFormat )
        {
          targetAddr = message[1];
          sourceAddr = message[2];
          length = (Byte)((message[0] & 0x3F));
          offset = 3;
        }

        ok = true;
        // BYTE[] creation excludes the length byte, src and target address bytes
        byte[] msg = new byte[length];
        Array.Copy(message.Data, offset, msg, 0, length);

        result = new CommsMessage(msg, msg.Length);
      }
      catch (IndexOutOfRangeException)
      {
        ok = false;
        result = CommsMessage.Empty;
      }
      catch (ArgumentException)
      {
        ok = false;
        result = CommsMessage.Empty;
      }

      return result;
    }

    #endregion

    #region Filter

    /// <summary>
    /// Builds one KLineMessageFilter from the tester and ECU addresses as they stand at call time,
    /// so addresses read in Configure apply only if Configure ran first.
    /// </summary>
    public override List<MessageFilter> GetFilters()
    {
      List<MessageFilter> filters = new List<MessageFilter>();
      MessageFilter filter = null;

        filter = new KLineMessageFilter(_ecuName, this._testerAddress, this._ecuAddress, new byte[]{0},
          new byte[]{0}, MessageFilterTypes.Ok);

      filters.Add(filter);

      return filters;
    }

    #endregion

    #region resposneMatching

    /// <summary>
    /// Expects an unwrapped payload laid out as negative response SID, rejected SID, then code.
    /// Fewer than 3 bytes gives false.
    /// </summary>
    public override bool IsResponsePending(CommsMessage response)
    {
      if ( (response != null) && !(response.Length < 3) )
      {
        if (response[0] == _protocolNegRespSID)
        {
          if (response[2] == (byte)(ResponseCode.ResponsePending))
          {
            return true;
          }
        }
      }
      return false;
    }

    /// <summary>
    /// Both 0x21 and 0x23 count as a request to repeat.
    /// </summary>
    public override bool IsResponseRepeatRequest(CommsMessage responsePayload)
    {
      if ( (responsePayload != null) && !(responsePayload.Length < 3) )
      {
        if (responsePayload[0] == _protocolNegRespSID)
        {
          if (responsePayload[2] == (byte)(ResponseCode.RepeatRequest) ||
              responsePayload[2] == (byte)(ResponseCode.RepeatRoutineNotComplete))
          {
            return true;
          }
        }
      }
      return false;
    }

    #endregion

    #region KeepAwake

    public override CommsMessage KeepAwakeMessage
    {
      get { return _keepAwakeMessage; }
      // Null or empty values are ignored, and the previous message and reply stay in place. The
      // reply is the first byte plus 0x40, so 0x3E gives 0x7E. Convert.ToByte throws
      // OverflowException when the sum passes 255, as for a first byte of 0xC0, and by then
      // _keepAwakeMessage has already been replaced.
      set { 
        // bail if there is no data in input message
        if ((value == null) || (value.Length == 0))
        { return; }

        _keepAwakeMessage = value;

        _keepAwakeResponse = Convert.ToByte(_keepAwakeMessage[0] + 0x40);
      }
    }

    #endregion

    #region Response handling

    #region MIBENIX handling methods
    public override bool IsNegativeResponse(CommsMessage response)
    {
      if (response == null || response.Length == 0) return false;

      CommsMessage payload = response;

      // Only byte 0 is checked, so even a one-byte frame holding the negative SID counts as
      // negative.
      if (payload[0] == _protocolNegRespSID ) return true;

      return false;
    }

    public override ExceptionNumber NegativeResponse(CommsMessage response)
    {
      ExceptionNumber result = ExceptionNumber.E_NONE_ENUM;

      if (this.IsNegativeResponse(response))
      {
        if (!( response.Length < 3 ))
        {
          // The code byte is added to E_NEG_RSP, so code 0x31 maps to the enum value 49 above it.
          // Negative responses shorter than 3 bytes give E_NONE_ENUM.
          result = ExceptionNumber.E_NEG_RSP + response[2];
        }
      }
      return result;
    }

    /// <summary>
    /// Method to extract the negative response reason from its code byte
    /// </summary>
    /// <param name="response">response message containing negtaive response</param>
    public override String NegativeResponseReason(CommsMessage response)
    {

      // Null gives an empty string, and fewer than 3 bytes gives Unknown even for a positive
      // reply. A non-negative reply gives NoError, and an unlisted code gives the lowercase
      // unknown.
      if (response == null) { return string.Empty; }

      if (response.Length < 3)
      {
        return "Unknown";
      }

      if (! (response[0] == _protocolNegRespSID) )
        { return "NoError"; }

      // Byte 2 holds the code; 0x78 is the same code that IsResponsePending checks.
      switch (response[2])
      {
        case 0x10:
          return "GeneralReject";
        case 0x11:
          return "ServiceNotSupported";
        case 0x12:
          return "SubFunctionNotSupported";
        case 0x13:
          return "IncorrectMessageLengthOrInvalidFormat";
        case 0x14:
          return "ResponseTooLong";
        case 0x21:
          return "BusyRepeatRequest";
        case 0x22:
          return "ConditionsNotCorrect";
        case 0x23:
          return "RoutineNotComplete";
        case 0x24:
          return "RequestSequenceError";
        case 0x25:
          return "NoResponseFromSubnetComponent";
        case 0x26:
          return "FailurePreventsExecutionOfRequestedAction";
        case 0x31:
          return "RequestOutOfRange";
        case 0x33:
          return "SecurityAccessDenied";
        case 0x35:
          return "InvalidKey";
        case 0x36:
          return "ExceedNumberOfAttempts";
        case 0x37:
          return "RequiredTimeDelayNotExpired";
        case 0x40:
          return "DownloadNotAccepted";
        case 0x41:
          return "ImproperDownloadType";
        case 0x42:
          return "CantDownloadToSpecifiedAddress";
        case 0x43:
          return "CantDownloadNumberOfBytesRequested";
        case 0x50:
          return "UploadNotAccepted";
        case 0x51:
          return "ImproperUploadType";
        case 0x52:
          return "CantUploadFromSpecifiedAddress";
        case 0x53:
          return "CantUploadNumberOfBytesRequested";
        case 0x70:
          return "UploadDownloadNotAccepted";
        case 0x71:
          return "TransferDataSuspended";
        case 0x72:
          return "GeneralProgrammingFailure";
        case 0x73:
          return "WrongBlockSequenceCounter";
        case 0x74:
          return "IllegalAddressInBlockTransfer";
        case 0x75:
          return "IllegalByteCountInBlockTransfer";
        case 0x76:
          return "IllegalBlockTransferType";
        case 0x78:
          return "RequestCorrectlyReceived-ResponsePending";
        case 0x79:
          return "IncorrectByteCountDuringBlockTransfer";
        case 0x7E:
          return "SubFunctionNotSupportedInActiveSession";
        case 0x7F:
          return "ServiceNotSupportedInActiveSession";
        case 0x80:
          return "ServiceNotSupportedInActiveDiagnosticMode";
        case 0x81:
          return "RpmTooHigh";
        case 0x82:
          return "RpmTooLow";
        case 0x83:
          return "EngineIsRunning";
        case 0x84:
          return "EngineIsNotRunning";
        case 0x85:
          return "EngineRunTimeTooLow";
        case 0x86:
          return "TemperatureTooHigh";
        case 0x87:
          return "TemperatureTooLow";
        case 0x88:
          return "VehicleSpeedTooHigh";
        case 0x89:
          return "VehicleSpeedTooLow";
        case 0x8A:
          return "Throttle/PedalTooHigh";
        case 0x8B:
          return "Throttle/PedalTooLow";
        case 0x8C:
          return "TransmissionRangeNotInNeutral";
        case 0x8D:
          return "TransmissionRangeNotInGear";
        case 0x8F:
          return "BrakeSwitchNotClosed";
        case 0x90:
          return "ShifterLeverNotInPark";
        case 0x91:
          return "TorqueConverterClutchLocked";
        case 0x92:
          return "VoltageTooHigh";
        case 0x93:
          return "VoltageTooLow";

        default:
          return "unknown";

      }
    }
    #endregion

    #region Message Matching Methods

    public override bool ResponseMatchesRequest(CommsMessage requestPayload, CommsMessage response)
    {
      bool result = true;

      if ( (requestPayload == null) 
          || (response == null) )
      {
        result = false;
      }
      
      if (result)
      {
        // The response here is a raw frame. Byte 1 must equal the tester address, and for physical
        // addressing byte 2 must also equal the ECU address. Functional frames check only the
        // tester address, and broadcast frames check neither.
        if (_addressing != AddressingMode.Broadcast)
        {
          if (response[1] != _testerAddress)
          {
            result = false;
          }
          else if ((_addressing == AddressingMode.Physical) && (response[2] != _ecuAddress))
          {
            result = false;
          }
        }
      }

      if (result)
      {
        // unwrap the frame to get the payload
        CommsMessage unwrappedResponsePayload = this.UnwrapMessage(response);
        if ((unwrappedResponsePayload == null) || (unwrappedResponsePayload.Length == 0) || (requestPayload.Length == 0))
        {
          result = false;
        }
        else
        {
          // compare against expected response value
          if ((requestPayload[0] + _positiveResponseSidOffset) != unwrappedResponsePayload[0])
          {
            // A reply that is not the positive SID (request SID plus offset, for example 0x21 +
            // 0x40 = 0x61) still matches when it is a negative response naming the request SID in
            // byte 1.
            if ((unwrappedResponsePayload[0] == _protocolNegRespSID) &&
                (unwrappedResponsePayload[1] == requestPayload[0]))
            {
              result = true;
            }
            else
            {
              result = false;
            }
          }
        }
      }

      return result;
    }

    #endregion

    #endregion
  }
}
