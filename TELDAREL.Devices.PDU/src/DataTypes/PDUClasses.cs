using System.Runtime.InteropServices;

using TELDAREL.Devices.PDU.Configuration;

namespace TELDAREL.Devices.PDU.DataTypes
{
    ///<summary>
    ///Holds PDU extra info
    ///</summary>
    public class ExtraInfo
    {
        // Number of header bytes preceding the COP data bytes.
        public uint NumHeaderBytes
        {
            get { return _numHeaderBytes; }
        }

        // Number of footer bytes following the COP data bytes.
        public uint NumFooterBytes
        {
            get { return _numFooterBytes; }
        }

        // Header bytes. Its length will be specified with
        // NumHeaderBytes.
        public byte[] HeaderBytes
        {
            get { return _headerBytes; }
        }
        // Footer bytes. Its length will be specified with
        // NumFooterBytes.
        public byte[] FooterBytes
        {
            get { return _footerBytes; }
        }

        // The private variable that set the num of header of extra info
        uint _numHeaderBytes = 0;
        // The private variable that set the num of footer of extra info
        uint _numFooterBytes = 0;
        // The private variable that set the header of extra info
        byte[] _headerBytes = null;
        // The private variable that set the footer of extra info
        byte[] _footerBytes = null;

        ///<summary>
        /// Constructs ExtraInfo class instance
        /// </summary>
        /// <param name="pduExtraInfo">PDU_EXTRA_INFO</param>
        public ExtraInfo(PDU_EXTRA_INFO pduExtraInfo)
        {
            // Counts come straight from the native record, and each array is sized from its count,
            // so a byte array here always has exactly its count of elements.
            _numHeaderBytes = pduExtraInfo.NumHeaderBytes;
            _numFooterBytes = pduExtraInfo.NumFooterBytes;
            // With a count of zero the array stays null instead of empty, so callers must check
            // for null before reading HeaderBytes or FooterBytes.
            if (_numHeaderBytes != 0)
            {
                _headerBytes = new byte[_numHeaderBytes];
                // Marshal.Copy reads count bytes from the native pointer into managed memory, so
                // the header stays usable after the native record is released. The uint count is
                // cast to int, so a count above int.MaxValue turns negative and Copy throws.
                Marshal.Copy(pduExtraInfo.pHeaderBytes, _headerBytes, 0, (int)_numHeaderBytes);
            }
            if (_numFooterBytes != 0)
            {
                // Same rule as the header: no footer array is made when the native count is zero.
                _footerBytes = new byte[_numFooterBytes];
                Marshal.Copy(pduExtraInfo.pFooterBytes, _footerBytes, 0, (int)_numFooterBytes);
            }
        }
    }

    ///<summary>
    /// Holds copy control data
    ///</summary>
    public class CopCtrlData
    {
        // The time in [ms], between 2 successive frame transmissions.
        // '0' means that the "cop" shall be sent once only.
        public uint Time
        {
            get { return _time; }
        }
        // Number of attempts for triggering response
        // without response after the first transmission.
        // The default value is '0'.
        public int NumSendCycles
        {
            get { return _numSendCycles; }
        }

        // Number of attempts for waiting for a response after 
        // the first transmission. The default value is '1'.
        public int NumReceiveCycles
        {
            get { return _numReceiveCycles; }
        }

        // Defines if the above parameters shall be only valid
        // for this single COP repetition (FALSE) or if they shall overwrite
        // the current parameter list (TRUE).
        public uint TempParamUpdate
        {
            get 
            {
                // Maps the bool onto the 1/0 value the native interface uses for TRUE/FALSE.
                if(_tempUpdateParam)
                    return 1;
                else
                    return 0;
            }
        }

        // Byte field for defining which flags shall be transmitted.
        // If NULL the flags are not manipulated. Only
        // "non-interface-specific" flags are transmitted unchanged by default.
        public byte[] TxFlag
        {
            get 
            {
                // Returns the caller's own array, not a copy, so changes made through it after
                // construction are seen here too.
                if (_txFlagData == null)
                    return null;
                else
                    return _txFlagData; 
            }
        }

        // Number of possible responses. If '0', then no expected response shall take place.
        public uint NumPossibleExpectedResponses
        {
            get 
            {
                // A null array is reported as zero responses, so count and array never disagree;
                // an empty array also gives zero.
                if (_expectedResponseArray == null)
                    return 0;
                else
                    return (uint)_expectedResponseArray.Length; 
            }
        }

        // Array defining the expected response (positive, negative or all).
        public ExpectedRespData[] ExpectedResponseArray
        {
            get 
            {
                if (_expectedResponseArray == null)
                    return null;
                else
                    return _expectedResponseArray; 
            }
        }

        // The private variable that set the time param of
        // copy control data.
        uint _time = 0;
        // The private variable that set the copy control data
        // num of Send Cycle.
        int _numSendCycles = 1;
        // The private variable that set the copy control data
        // num of Receive Cycle.
        int _numReceiveCycles = 1;
        // The private variable that set temp update param variable
        // of copy control data.
        bool _tempUpdateParam = false;
        // The private variable that set txFlagData variable of 
        // copy control data
        byte[] _txFlagData = null;
        // The private variable that set the copy control data
        // Expected Response Array,which contains response id
        // and pattern,etc.
        ExpectedRespData[] _expectedResponseArray = null;

        ///<summary>
        /// Constructs CopCtrlData class instance
        /// 
        /// <param name="time">time of copy control data</param>
        /// <param name="sendCycles">number of send cycle of copy control data</param>
        /// <param name="rcvCycles">number of receive cycle of copy control data</param>
        /// <param name="tempUpdateParam">temp update parameter of copy control data</param>
        /// <param name="flagData">flag data of copy control data</param>
        /// <param name="expRspArray">expected response array of copy control data</param>
        /// </summary>
        public CopCtrlData(uint time, int sendCycles, 
                            int rcvCycles, byte[] flagData,
                            bool tempUpdateParam, ExpectedRespData[] expRspArray)
        {
            // The field initialisers (send and receive cycles of 1) are always overwritten here,
            // since this is the only constructor; callers must pass the values they want.
            _time = time;
            _numSendCycles = sendCycles;
            _numReceiveCycles = rcvCycles;
            _tempUpdateParam = tempUpdateParam;
            // No length or null check is done; a null flag array is kept as null.
            _txFlagData = flagData;
            // Stored by reference; NumPossibleExpectedResponses is worked out from this array on
            // each call, so it keeps up with the array.
            _expectedResponseArray = expRspArray;
        }
    }

    ///<summary>
    /// Holds expected response data
    ///</summary>
    public class ExpectedRespData
    {
        // Response type
        // True -- positive man,0x2z are possible for positive response,whatever z is.
        // False -- positive man,0x2z and 0x6z are possible for positive response,
        //          whetever z is.
        // Null -- possible response shall be always 0x7f followed any service and
        //         0x6z response,where z is a specific value.
        public uint ResponseType
        {
            // Casts the enum to its underlying number as the native layer expects.
            get { return (uint)_responseType; }
        }
        // Additional specification for the expected response,e.g. CAN-Id used in 
        // combination with negative response.If the response type is 'NULL' this
        // parameter shall be ignored.
        public uint AcceptanceId
        {
            get { return _acceptanceId; }
        }
        // Length of the mask and pattern bytes in byte field "Pattern" and Mask.
        // If this parameter is '0', mask handling shall be disabled. If only the 
        // length is provided mask handling shall be enabled by providing any pattern.
        // The mask and pattern field shall then be ignored.
        public uint NumMaskPatternBytes
        {
            get 
            {
                // The byte count is taken from the mask array only. The pattern array is not
                // checked, so a caller must pass a pattern at least as long as the mask, or the
                // count will not describe it.
                if (_maskData == null)
                    return 0;
                else
                    return (uint)_maskData.Length; 
            }
        }
        // Contains the masks to be defined e.g. link layer CAN_ID is 
        // 11 bits (0x7FF)
        public byte[] MaskData
        {
            get { return _maskData; }
        }
        // Contains the pattern to be defined.
        // If the response is expected from CAN Id 0x100-0x105 the mask bytes
        // could be {0x07, 0xFC... } and the related pattern bytes could be
        // {0x01, 0x00...},{0x01, 0x01...}. With this parameter the response can 
        // be defined flexible. It is possible to define any response
        // "range" using this parameter.
        public byte[] PatternData
        {
            get { return _patternData; }
        }
        // Number of unique response IDs. If this value more than 1 then
        // Array "UniqueRespIds" contains the response ids.
        public uint NumUniqueRespIds
        {
            get 
            {
                // A null array is reported as zero unique ids, so the count never disagrees with
                // UniqueRespIds.
                if (_uniqueRespIds == null)
                    return 0;
                else
                    return (uint)_uniqueRespIds.Length; 
            }
        }
        // Contains unique response identifier uint which.
        // This value is useful when specifying a set of allowable
        // identifiers of a response message.
        public uint[] UniqueRespIds
        {
            get { return _uniqueRespIds; }
        }

        // The private variable that set the response type of
        // expected response.
        ExpectedRespType _responseType = ExpectedRespType.Positive;
        // The private variable that set the special acceptance
        // identifier of the expected response.
        uint _acceptanceId = 0;
        // The private variable that set the mask data of the
        // expected response.
        byte[] _maskData = null;
        // The private variable that set the pattern data of the
        // expected response,response id acceptable range with 
        // the pattern data and mask data.
        byte[] _patternData = null;
        // The private variable that set the unique response id
        // in an array.
        uint[] _uniqueRespIds = null;

        ///<summary>
        /// Constructs ExpectedRespData class instance
        /// 
        /// <param name="respType">response type of the specified expected response</param>
        /// <param name="respId">acceptance id of the specified expected response</param>
        /// <param name="maskData">mask data of the specified expected response</param>
        /// <param name="patternData">pattern data of the specified expected response</param>
        /// <param name="uniqueRespId">unique response id of the specified expected response</param>
        /// </summary>
        public ExpectedRespData(ExpectedRespType respType,
                                uint respId,
                                byte[] maskData,
                                byte[] patternData,
                                uint[] uniqueRespId)
        {
            // All arguments are stored as given, with no copy or validation; null mask, pattern or
            // id arrays are allowed and read as zero-length through the count properties.
            _responseType = respType;
            _acceptanceId = respId;
            _maskData = maskData;
            _patternData = patternData;
            _uniqueRespIds = uniqueRespId;
        }
    }

    ///<summary>
    ///Holds PDU event items
    ///</summary>
    public class EventItem
    {
        /// <summary>
        /// Decides which one of the data fields below is filled; the other fields keep their
        /// defaults.
        /// </summary>
        private T_PDU_IT _itemType;
        // Info data of the event
        private PDU_INFO_DATA _infoData;
        // Error data of the event
        private PDU_ERROR_DATA _errorData;

        // TYPE of item
        public T_PDU_IT ItemType
        {
            get { return _itemType; }
        }
        // Copy Controlling Object
        public uint hCop
        {
            get { return _hCop; }
        }
        // Time, when the frame was received.
        public uint Timestamp
        {
            get { return _timestamp; }
        }
        // Indicates the not inline fault.Possible values are:
        // STATUS_INTERFACE_DIS_CONN, STATUS_INTERFACE_CONNECTED.
        public uint StatusData
        {
            get { return _statusData; }
        }
        // Indicates information about status
        public PDU_INFO_DATA InfoData
        {
            get { return _infoData; }
        }
        // Indicates error related to a PDU_COP control that
        // does not have a synchronous return value e.g when a comctrl_Start
        // is executed on a completed copy object
        public PDU_ERROR_DATA ErrorData
        {
            get { return _errorData; }
        }
        // Indicates data received on a COP 
        public ResultData PduResultData
        {
            get { return _resultData; }
        }

        // The private variable that set the handle to a copy object,
        // which generates the event.
        uint _hCop = 0;
        // The private variable that set the time stamp when the 
        // event generates.
        uint _timestamp = 0;
        // This variable indicates fault because not inlined with the time frame
        uint _statusData = 0;
        // Result data of the event
        ResultData _resultData = null;

        ///<summary>
        /// Constructs EventItem class instance
        /// </summary>
        /// <param name="pduEventItem">PduEventItem</param>
        public EventItem(PDU_EVENT_ITEM pduEventItem)
        {
            // Handle and timestamp are copied for every item type before the switch, so they are
            // valid whatever the payload is.
            _itemType = pduEventItem.ItemType;
            _hCop = pduEventItem.hCop;
            _timestamp = pduEventItem.Timestamp;

            // Exactly one payload is read, chosen by item type; for any type not listed no payload
            // is read, and the result stays null and the status stays zero.
            switch (_itemType)
            {
                // The pdu result data of the event
                case T_PDU_IT.PDU_IT_RESULT:
                    // pData points at a native PDU_RESULT_DATA for result items; it is copied to a
                    // managed struct and then wrapped, so no native pointer is kept in this
                    // object.
                    PDU_RESULT_DATA resultData = (PDU_RESULT_DATA)Marshal.PtrToStructure
                                                               (pduEventItem.pData,
                                                               typeof(PDU_RESULT_DATA));
                    _resultData = new ResultData(resultData);
                    break;
                // The status data of the event
                case T_PDU_IT.PDU_IT_STATUS:
                    // For status items pData points at a single 32-bit value, read out by boxing
                    // and unboxing a uint.
                    _statusData = (uint)Marshal.PtrToStructure(pduEventItem.pData, typeof(uint));
                    break;
                // The info data of the event
                case T_PDU_IT.PDU_IT_INFO:
                    // Copies the native info structure by value; InfoData keeps its default for
                    // other item types.
                    _infoData = (PDU_INFO_DATA)Marshal.PtrToStructure(pduEventItem.pData, 
                                typeof(PDU_INFO_DATA));
                    break;
                // The error data of the event
                case T_PDU_IT.PDU_IT_ERROR:
                    // Copies the native error structure by value; ErrorData keeps its default for
                    // other item types.
                    _errorData = (PDU_ERROR_DATA)Marshal.PtrToStructure(pduEventItem.pData, 
                                typeof(PDU_ERROR_DATA));
                    break;
            }
        }
    }

    /// <summary>
    /// Holds one I/O control setting. Each constructor sets ItemType plus exactly one value
    /// property; all other properties keep their defaults (null or zero), so a reader must choose
    /// the property by the kind of setting.
    /// </summary>
    public class IoCtrlData
    {
        public T_PDU_IT ItemType
        {
            get;
            private set;
        }

        public uint UintValue
        {
            get;
            private set;
        }

        public PDU_IO_PROG_VOLTAGE_DATA ProVoltageData
        {
            get;
            private set;
        }

        public byte[] ByteArrayData
        {
            get;
            private set;
        }

        public PDU_IO_FILTER_DATA[] FilterDataArray
        {
            get;
            private set;
        }

        public PDU_IO_EVENT_QUEUE_PROPERTY_DATA EventQueuePropertyData
        {
            get;
            private set;
        }

        public PDU_IO_ETH_SWITCH_STATE_DATA EthSwithchStateData
        {
            get;
            private set;
        }

        public PDU_IO_VEHICLE_ID_REQUEST_DATA VehicleIdRequestData
        {
            get;
            private set;
        }

        /// <summary>
        /// Used for settings whose value is a single 32-bit number.
        /// </summary>
        public IoCtrlData(T_PDU_IT itemType, uint value)
        {
            ItemType = itemType;
            UintValue = value;
        }

        public IoCtrlData(T_PDU_IT itemType, PDU_IO_PROG_VOLTAGE_DATA proVoltageData)
        {
            ItemType = itemType;
            ProVoltageData = proVoltageData;
        }

        /// <summary>
        /// The array is kept by reference, not copied.
        /// </summary>
        public IoCtrlData(T_PDU_IT itemType, byte[] byteArrayData)
        {
            ItemType = itemType;
            ByteArrayData = byteArrayData;
        }

        /// <summary>
        /// The filter array is kept by reference; a null array is stored as is.
        /// </summary>
        public IoCtrlData(T_PDU_IT itemType, PDU_IO_FILTER_DATA[] filterDataArray)
        {
            ItemType = itemType;
            FilterDataArray = filterDataArray;
        }

        public IoCtrlData(T_PDU_IT itemType, PDU_IO_EVENT_QUEUE_PROPERTY_DATA evtQueProData)
        {
            ItemType = itemType;
            EventQueuePropertyData = evtQueProData;
        }

        public IoCtrlData(T_PDU_IT itemType, PDU_IO_ETH_SWITCH_STATE_DATA ethSwithchStateData)
        {
            ItemType = itemType;
            EthSwithchStateData = ethSwithchStateData;
        }

        public IoCtrlData(T_PDU_IT itemType, PDU_IO_VEHICLE_ID_REQUEST_DATA vehicleIdRequestData)
        {
            ItemType = itemType;
            VehicleIdRequestData = vehicleIdRequestData;
        }
    }
}
