using System;
using System.Runtime.InteropServices;
using TELDAREL.Kernel.Configuration;

// The D-PDU API (ISO 22900-2) types of the native library, as the driver marshals them.
namespace TELDAREL.Devices.PDU.Configuration
{
    public enum T_PDU_ERROR : uint
    {
        PDU_STATUS_NOERROR = 0x00000000,
        PDU_ERR_FCT_FAILED = 0x00000001,
        PDU_ERR_CLL_NOT_CONNECTED = 0x00000040,
        PDU_ERR_INVALID_PARAMETERS = 0x00000050,
        PDU_ERR_INVALID_HANDLE = 0x00000060,
        PDU_ERR_EVENT_QUEUE_EMPTY = 0x00000071,
        PDU_ERR_CLL_CONNECTED = 0x00000084,
        // the driver's own codes, outside the library's range
        PDU_ERR_UNKNOWN = 0x0000FFFE,
        PDU_ERR_INVALID_TELDAREL_PARAMETER = 0x0000FFFF
    }

    public enum T_PDU_IT : uint
    {
        PDU_IT_IO_UNUM32 = 0x1000,
        PDU_IT_IO_PROG_VOLTAGE = 0x1001,
        PDU_IT_IO_BYTEARRAY = 0x1002,
        PDU_IT_IO_FILTER = 0x1003,
        PDU_IT_IO_EVENT_QUEUE_PROPERTY = 0x1004,
        PDU_IT_RSC_STATUS = 0x1100,
        PDU_IT_PARAM = 0x1200,
        PDU_IT_RESULT = 0x1300,
        PDU_IT_STATUS = 0x1301,
        PDU_IT_ERROR = 0x1302,
        PDU_IT_INFO = 0x1303,
        PDU_IT_RSC_ID = 0x1400,
        PDU_IT_RSC_CONFLICT = 0x1500,
        PDU_IT_MODULE_ID = 0x1600,
        PDU_IT_UNIQUE_RESP_ID_TABLE = 0x1700,
        PDU_IT_IO_VEHICLE_ID_REQUEST = 0x1800,
        PDU_IT_ETH_SWITCH_STATE = 0x1801
    }

    public enum T_PDU_PC : uint
    {
        PDU_PC_TIMING = 1, PDU_PC_INIT = 2, PDU_PC_COM = 3, PDU_PC_ERRHDL = 4, PDU_PC_BUSTYPE = 5, PDU_PC_UNIQUE_ID = 6, PDU_PC_TESTER_PRESENT = 7
    }

    public enum T_PDU_PT : uint
    {
        PDU_PT_UNUM32 = 0x105, PDU_PT_BYTEFIELD = 0x107, PDU_PT_STRUCTFIELD = 0x108, PDU_PT_LONGFIELD = 0x109
    }

    public enum T_PDU_OBJT : uint
    {
        PDU_OBJT_PROTOCOL = 0x8021, PDU_OBJT_BUSTYPE = 0x8022, PDU_OBJT_IO_CTRL = 0x8023, PDU_OBJT_COMPARAM = 0x8024, PDU_OBJT_PINTYPE = 0x8025
    }

    public enum T_PDU_STATUS : uint
    {
        PDU_COPST_IDLE = 0x8010, PDU_COPST_EXECUTING = 0x8011, PDU_COPST_FINISHED = 0x8012, PDU_COPST_CANCELLED = 0x8013, PDU_COPST_WAITING = 0x8014,
        PDU_CLLST_OFFLINE = 0x8050, PDU_CLLST_ONLINE = 0x8051, PDU_CLLST_COMM_STARTED = 0x8052,
        PDU_MODST_READY = 0x8060, PDU_MODST_NOT_READY = 0x8061, PDU_MODST_NOT_AVAIL = 0x8062, PDU_MODST_AVAIL = 0x8063
    }

    public enum T_PDU_COPT : uint
    {
        PDU_COPT_STARTCOMM = 0x8001, PDU_COPT_STOPCOMM = 0x8002, PDU_COPT_UPDATEPARAM = 0x8003, PDU_COPT_SENDRECV = 0x8004
    }

    public enum T_PDU_CPST : uint
    {
        PDU_CPST_SESSION_TIMING = 0x00000001, PDU_CPST_ACCESS_TIMING = 0x00000002
    }

    public enum T_PDU_EVT_DATA : uint
    {
        PDU_EVT_DATA_AVAILABLE = 0x0801, PDU_EVT_DATA_LOST = 0x0802
    }

    public enum T_PDU_ERR_EVT : uint
    {
        PDU_ERR_EVT_NOERROR = 0x00000000
    }

    /// <summary>
    /// Whether an expected response of a ComPrimitive is a positive or a negative one.
    /// </summary>
    public enum ExpectedRespType : uint
    {
        Positive = 0, Negative = 1
    }

    /// <summary>
    /// The library's return codes by name.
    /// </summary>
    public class PduReturnCodes : TeldarelCodeType
    {
        public PduReturnCodes() : base(TeldarelCodeTypes.Parameter) { }

        protected override void SetupParameters()
        {
            foreach (T_PDU_ERROR code in Enum.GetValues(typeof(T_PDU_ERROR)))
                CreateParameter(code.ToString(), (uint)code);
        }
    }

    /// <summary>
    /// Flag bits of PDUCreateComLogicalLink.
    /// </summary>
    public class PduCllCreateFlag : TeldarelCodeType
    {
        public PduCllCreateFlag() : base(TeldarelCodeTypes.Bitwise) { }

        protected override void SetupParameters()
        {
            CreateParameter("NONE", 0x00);
            CreateParameter("RAW_MODE", 0x80);
            CreateParameter("CHECKSUM_MODE", 0x40);
        }
    }

    /// <summary>
    /// Flag bits of a ComPrimitive's transmit flag.
    /// </summary>
    public class PduTxFlags : TeldarelCodeType
    {
        public PduTxFlags() : base(TeldarelCodeTypes.Bitwise) { }

        protected override void SetupParameters()
        {
            CreateParameter("NONE", 0x00);
            CreateParameter("SUPPRESS_RESPONSE", 0x40);
            CreateParameter("ENABLE_EXTRA_INFO", 0x02);
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct PDU_FLAG_DATA { public UInt32 NumFlagBytes; public IntPtr pFlagData; }

    [StructLayout(LayoutKind.Sequential)]
    public struct PDU_EVENT_ITEM { public T_PDU_IT ItemType; public UInt32 hCop; public IntPtr pCoPTag; public UInt32 Timestamp; public IntPtr pData; }

    [StructLayout(LayoutKind.Sequential)]
    public struct PDU_ERROR_DATA { public T_PDU_ERR_EVT ErrorCodeId; public UInt32 ExtraErrorInfoId; }

    [StructLayout(LayoutKind.Sequential)]
    public struct PDU_INFO_DATA { public UInt32 InfoCode; public UInt32 ExtraInfoData; }

    [StructLayout(LayoutKind.Sequential)]
    public struct PDU_DATA_ITEM { public T_PDU_IT ItemType; public IntPtr pData; }

    [StructLayout(LayoutKind.Sequential)]
    public struct PDU_MODULE_ITEM { public T_PDU_IT ItemType; public UInt32 NumEntries; public IntPtr pModuleData; }

    [StructLayout(LayoutKind.Sequential)]
    public struct PDU_MODULE_DATA
    {
        public UInt32 ModuleTypeId; public UInt32 hMod;
        [MarshalAs(UnmanagedType.LPStr)] public string pVendorModuleName;
        [MarshalAs(UnmanagedType.LPStr)] public string pVendorAdditionalInfo;
        public T_PDU_STATUS ModuleStatus;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct PDU_PIN_DATA { public UInt32 DLCPinNumber; public UInt32 DLCPinTypeId; }

    [StructLayout(LayoutKind.Sequential)]
    public struct PDU_RSC_DATA { public UInt32 BusTypeId; public UInt32 ProtocolId; public UInt32 NumPinData; public IntPtr pDLCPinData; }

    [StructLayout(LayoutKind.Sequential)]
    public struct PDU_RSC_ID_ITEM { public T_PDU_IT ItemType; public UInt32 NumModules; public IntPtr pResourceIdDataArray; }

    [StructLayout(LayoutKind.Sequential)]
    public struct PDU_RSC_STATUS_ITEM { public T_PDU_IT ItemType; public UInt32 NumEntries; public IntPtr pResourceStatusData; }

    [StructLayout(LayoutKind.Sequential)]
    public struct PDU_RSC_STATUS_DATA { public UInt32 hMod; public UInt32 ResourceId; public UInt32 ResourceStatus; }

    [StructLayout(LayoutKind.Sequential)]
    public struct PDU_RSC_CONFLICT_ITEM { public T_PDU_IT ItemType; public UInt32 NumEntries; public IntPtr pRscConflictData; }

    [StructLayout(LayoutKind.Sequential)]
    public struct PDU_RSC_CONFLICT_DATA { public UInt32 hMod; public IntPtr pRscData; }

    [StructLayout(LayoutKind.Sequential)]
    public struct PDU_PARAM_ITEM
    {
        public T_PDU_IT ItemType; public UInt32 ComParamId; public T_PDU_PT ComParamDataType; public T_PDU_PC ComParamClass; public IntPtr pComParamData;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct PDU_PARAM_STRUCTFIELD_DATA { public T_PDU_CPST ComParamStructType; public UInt32 ParamMaxEntries; public UInt32 ParamActEntries; public IntPtr pStructArray; }

    [StructLayout(LayoutKind.Sequential)]
    public struct PDU_PARAM_STRUCT_SESS_TIMING { public UInt16 session; public byte P2Max_high; public byte P2Max_low; public byte P2Star_high; public byte P2Star_low; }

    [StructLayout(LayoutKind.Sequential)]
    public struct PDU_PARAM_STRUCT_ACCESS_TIMING { public byte P2Min; public byte P2Max; public byte P3Min; public byte P3Max; public byte P4Min; public byte TimingSet; }

    [StructLayout(LayoutKind.Sequential)]
    public struct PDU_EXP_RESP_DATA
    {
        public UInt32 ResponseType; public UInt32 AcceptanceId; public UInt32 NumMaskPatternBytes; public IntPtr pMaskData; public IntPtr pPatternData;
        public UInt32 NumUniqueRespIds; public IntPtr pUniqueRespIds;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct PDU_COP_CTRL_DATA
    {
        public UInt32 Time; public Int32 NumSendCycles; public Int32 NumReceiveCycles; public UInt32 TempParamUpdate; public PDU_FLAG_DATA TxFlag;
        public UInt32 NumPossibleExpectedResponses; public IntPtr pExpectedResponseArray;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct PDU_UNIQUE_RESP_ID_TABLE_ITEM { public T_PDU_IT ItemType; public UInt32 NumEntries; public IntPtr pUniqueData; }

    [StructLayout(LayoutKind.Sequential)]
    public struct PDU_ECU_UNIQUE_RESP_DATA { public UInt32 UniqueRespIdentifier; public UInt32 NumParamItems; public IntPtr pParams; }

    [StructLayout(LayoutKind.Sequential)]
    public struct PDU_IO_PROG_VOLTAGE_DATA { public UInt32 ProgVoltage_mv; public UInt32 PinOnDLC; }

    [StructLayout(LayoutKind.Sequential)]
    public struct PDU_IO_BYTEARRAY_DATA { public UInt32 DataSize; public IntPtr pData; }

    [StructLayout(LayoutKind.Sequential)]
    public struct PDU_IO_FILTER_DATA
    {
        public UInt32 FilterNumber; public UInt32 FilterType; public UInt32 FilterCompareSize;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)] public byte[] FilterMaskMessage;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)] public byte[] FilterPatternMessage;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct PDU_IO_FILTER_LIST { public UInt32 NumFilterEntries; public IntPtr pFilterData; }

    [StructLayout(LayoutKind.Sequential)]
    public struct PDU_IO_EVENT_QUEUE_PROPERTY_DATA { public UInt32 QueueSize; public UInt32 QueueMode; }

    [StructLayout(LayoutKind.Sequential)]
    public struct PDU_IP_ADDR_INFO { public UInt32 IpVersion; public IntPtr pAddress; }

    [StructLayout(LayoutKind.Sequential)]
    public struct PDU_IO_VEHICLE_ID_REQUEST_DATA
    {
        public UInt32 PreselectionMode; public IntPtr PreselectionValue; public UInt32 CombinationMode; public UInt32 VehicleDiscoveryTime;
        public UInt32 NumDestinationAddresses; public IntPtr pDestinationAddresses;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct PDU_IO_ETH_SWITCH_STATE_DATA { public UInt32 EthernetSenseState; public UInt32 EthernetActPinNumber; }
}

// The structures that the driver's data types copy from, in their namespace.
namespace TELDAREL.Devices.PDU.DataTypes
{
    using System;
    using System.Runtime.InteropServices;
    using TELDAREL.Devices.PDU.Configuration;

    [StructLayout(LayoutKind.Sequential)]
    public struct PDU_EXTRA_INFO { public UInt32 NumHeaderBytes; public UInt32 NumFooterBytes; public IntPtr pHeaderBytes; public IntPtr pFooterBytes; }

    [StructLayout(LayoutKind.Sequential)]
    public struct PDU_RESULT_DATA
    {
        public PDU_FLAG_DATA RxFlag; public UInt32 UniqueRespIdentifier; public UInt32 AcceptanceId; public PDU_FLAG_DATA TimestampFlags;
        public UInt32 TxMsgDoneTimestamp; public UInt32 StartMsgTimestamp; public IntPtr pExtraInfo; public UInt32 NumDataBytes; public IntPtr pDataBytes;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct PDU_RSC_ID_ITEM_DATA { public UInt32 hMod; public UInt32 NumIds; public IntPtr pResourceIdArray; }

    [StructLayout(LayoutKind.Sequential)]
    public struct PDU_PARAM_BYTEFIELD_DATA { public UInt32 ParamMaxLen; public UInt32 ParamActLen; public IntPtr pDataArray; }

    [StructLayout(LayoutKind.Sequential)]
    public struct PDU_PARAM_LONGFIELD_DATA { public UInt32 ParamMaxLen; public UInt32 ParamActLen; public IntPtr pDataArray; }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct PDU_VERSION_DATA
    {
        public UInt32 MVCI_Part1StandardVersion; public UInt32 MVCI_Part2StandardVersion; public UInt32 HwSerialNumber;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)] public string HwName;
        public UInt32 HwVersion; public UInt32 HwDate; public UInt32 HwInterface;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)] public string FwName;
        public UInt32 FwVersion; public UInt32 FwDate;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)] public string VendorName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)] public string PDUApiSwName;
        public UInt32 PDUApiSwVersion; public UInt32 PDUApiSwDate;
    }
}
