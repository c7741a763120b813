using System.Linq;
using TELDAREL.Messaging.DataFormats;
using TELDAREL.Messaging.Results;

namespace TELDAREL.Kernel.Services
{
    /// <summary>
    /// Defines the identifiers of commands handled by the TELDAREL.Kernel.
    /// </summary>
    public enum CommandId
    {
        /// <summary>
        /// Security command
        /// </summary>
        TeldarelSecurity = 0,

        /// <summary>
        /// Link speed command
        /// </summary>
        TeldarelLinkSpeed = 1,

        /// <summary>
        /// Flash from a hex file command
        /// </summary>
        TeldarelFlashHex = 2,

        /// <summary>
        /// Flash from an S19 file command
        /// </summary>
        TeldarelFlashS19 = 3
    }

    /// <summary>
    /// Defines a remote network slave type.
    /// <para>This type identifies the type of networks supported by the diagnostic link abilities</para>
    /// </summary>
    public enum RemoteNetworkType
    {
        /// <summary>
        /// Indicates the network type is CAN
        /// </summary>
        CAN = 0,

        /// <summary>
        /// Indicates the network type is LIN
        /// </summary>
        LIN = 1
    }

    /// <summary>
    /// Defines control actions for requesting a routine.
    /// </summary>
    public enum RoutineControlMode : byte
    {
        /// <summary>
        /// Parameter to request start of a routine
        /// </summary>
        StartRoutine = 1,

        /// <summary>
        /// Parameter to request a stop routine
        /// </summary>
        StopRoutine = 2,

        /// <summary>
        /// Parameter to request results of a routine
        /// </summary>
        RequestRoutineResults = 3
    }

    /// <summary>
    /// Defines how a service is allocated to a link.
    /// </summary>
    public enum ServiceAllocationType
    {
        /// <summary>
        /// Default allocation
        /// </summary>
        Default = 0,

        /// <summary>
        /// Allocation to an EOBD link
        /// </summary>
        EobdLink = 1,

        /// <summary>
        /// Allocation to an immobiliser slave link
        /// </summary>
        ImmoSlaveLink = 2
    }

    /// <summary>
    /// Defines enumerations for common ECU diagnostic functions.
    /// <para>The class management object should replace the Id property with the
    /// value that corresponds with the protocol class in use.  The management object is
    /// reponsbile to defining the mapping functions between diagnostic protocols.</para>
    /// </summary>
    public enum ServiceID : byte
    {
        /// <summary>
        /// OBD 01 Request Current Powertrain Diagnostic Data
        /// </summary>
        ObdDtcCurPtc = 0x01,
        
        /// <summary>
        /// OBD 02 Request current powertrain freeze frame data.
        /// </summary>
        ObdDtcCurFF = 0x02,
        
        /// <summary>
        /// OBD 03 Request emissions-related diagnostic trouble codes stored.
        /// </summary>
        ObdDtcCurEmiss = 0x03,
        
        /// <summary>
        /// OBD 04 Clear emissions-related diagnostic information.
        /// </summary>
        ObdDtcClear = 0x04,
        
        /// <summary>
        /// OBD 07 Request emissions-related diagnostic trouble codes detected during current or last completed driving cycle.
        /// </summary>
        ObdDtcCurLastDrvCyc = 0x07,
        
        /// <summary>
        /// OBD 05 Request Oxygen Sensor Monitoring Test Results
        /// </summary>
        ObdTestResO2Monitor = 0x05,
        
        /// <summary>
        /// OBD 06 Request On-Board Monitoring Test Results
        /// </summary>
        ObdTestResOther = 0x06,
        
        /// <summary>
        /// OBD 08 Request control of on-board system, test or component.
        /// </summary>
        ObdCtrlOutput = 0x08,
        
        /// <summary>
        /// OBD 09 Request vehicle information.
        /// </summary>
        ObdInfoVehicle = 0x09,
        
        /// <summary>
        /// Starts a new diagnostic session
        /// </summary>
        StartDiagnosticSession = 0x10,
        
        /// <summary>
        /// Resets the ECU's software
        /// </summary>
        EcuReset = 0x11,
        
        /// <summary>
        /// Read diagnostic trouble codes
        /// </summary>
        ReadDiagnosticTroubleCodes = 0x13,
        
        /// <summary>
        /// Clears all diagnostic trouble codes
        /// </summary>
        ClearDiagnosticInformation = 0x14,
        
        /// <summary>
        /// Reads status of diagnostic trouble codes
        /// </summary>
        ReadStatusOfDiagnosticTroubleCodes = 0x17,
        
        /// <summary>
        /// Read ECU diagnostic trouble codes by status
        /// </summary>
        ReadDiagnosticTroubleCodesByStatus = 0x18,
        
        /// <summary>
        /// Reads a single diagnostic trouble code and its associated freeze frame data (at request)
        /// </summary>
        ReadDTCInformation = 0x19,
        
        /// <summary>
        /// Stops a previously started diagnostic session
        /// </summary>
        StopDiagnosticSession = 0x20,
        
        /// <summary>
        /// Reads ECU data at a local identifier
        /// </summary>
        ReadDataByLocalIdentifier = 0x21,
        
        /// <summary>
        /// Reads ECU data by common identifier
        /// </summary>
        ReadDataByIdentifier = 0x22,
        
        /// <summary>
        /// Reads ECU memory by address
        /// </summary>
        ReadMemoryByAddress = 0x23,
        
        /// <summary>
        /// Attempts to obtain ECU security access
        /// </summary>
        SecurityAccess = 0x27,
        
        /// <summary>
        /// Controls normal communications messages
        /// </summary>
        CommunicationControl = 0x28,
        
        /// <summary>
        /// Dynamically defines ECU local identifier.  Used for dynamic diagnostic data
        /// </summary>
        DynamicallyDefineLocalIdentifier = 0x2C,

        /// <summary>
        /// Writes ECU data with a common identifier
        /// </summary>
        WriteDataByIdentifier = 0x2E,

        /// <summary>
        /// Controls input/output of an ECU by common identifier
        /// </summary>
        InputOutputControlByCommonIdentifier = 0x2F,
        
        /// <summary>
        /// Controls input/output of an ECU by local identifier
        /// </summary>
        InputOutputControlByLocalIdentifier = 0x30,

        /// <summary>
        /// Starts a routine on an ECU by identifier
        /// </summary>
        StartRoutineByIdentifier = 0x31,
        RoutineControl = 0x31,

        /// <summary>
        /// Requests a download, used for programming/flashing the ECU
        /// </summary>
        RequestDownload = 0x34,
        
        /// <summary>
        /// Requests an upload, used for reading memory locations
        /// </summary>
        RequestUpload = 0x35,
        
        /// <summary>
        /// Transfers data used for flasind
        /// </summary>
        TransferData = 0x36,
        
        /// <summary>
        /// Requests the transfer ext during flashing
        /// </summary>
        RequestTransferExit = 0x37,

        /// <summary>
        /// Write ECU data with a local ECU identifier
        /// </summary>
        WriteDataByLocalIdentifier = 0x3B,
        
        /// <summary>
        /// Writing memory by ECU address
        /// </summary>
        WriteMemoryByAddress = 0x3D,
        
        /// <summary>
        /// Tester Present message used to maintain ECU active status
        /// </summary>
        TesterPresent = 0x3E,

        /// <summary>
        /// Initial request for starting communications on a diagosti bus - KWP2000 only
        /// </summary>
        StartCommunication = 0x81,
        
        /// <summary>
        /// Request to stop communications on a diagnostic bus - KWP2000 only
        /// </summary>
        StopCommunication = 0x82,
        
        /// <summary>
        /// Request reading and updating of ECU timing parameters - KWP2000 only
        /// </summary>
        AccessTimingParameters = 0x83,

        /// <summary>
        /// Same as service_21
        /// </summary>
        OBD01 = 1,

        /// <summary>
        /// Same as service_3x
        /// </summary>
        OBD02 = 2,

        /// <summary>
        /// Same as service_18
        /// </summary>
        OBD03 = 3,

        /// <summary>
        /// Same as service_14
        /// </summary>
        OBD04 = 4,

        /// <summary>
        /// Same as service_5x
        /// </summary>
        OBD05 = 5,

        /// <summary>
        /// Same as service_6x
        /// </summary>
        OBD06 = 6,

        /// <summary>
        /// Same as service_85
        /// </summary>
        OBD07 = 7,

        /// <summary>
        /// Is manufacturer specific
        /// </summary>
        OBD08 = 8,

        /// <summary>
        /// Is manufacturer specific
        /// </summary>
        OBD09 = 9,

        /// <summary>
        /// Same as service_21
        /// </summary>
        ReadIdentification = 0,

        /// <summary>
        /// Is manufacturer specific
        /// </summary>
        WriteIdentification = 1,

        /// <summary>
        /// Same as service_2e
        /// </summary>
        ReadUserInformationField = 2,

        /// <summary>
        /// Is manufacturer specific
        /// </summary>
        WriteUserInformationField = 3,

        /// <summary>
        /// Same as service_18
        /// </summary>
        ReadDiagnosticTroubleCodeMemory = 4,

        /// <summary>
        /// Same as service_14
        /// </summary>
        EraseDiagnosticTroubleCodeMemory = 5,

        /// <summary>
        /// Same as service_23
        /// </summary>
        ReadMemory = 6,

        /// <summary>
        /// Same as service_3d
        /// </summary>
        WriteMemory = 7,

        /// <summary>
        /// Same as service_21
        /// </summary>
        ReadCodingData = 8,

        /// <summary>
        /// Same as service_3c
        /// </summary>
        WriteCodingData = 9,

        /// <summary>
        /// Same as CheckMemory
        /// </summary>
        QueryChecksum = 10,

        /// <summary>
        /// Same as service_30
        /// </summary>
        ReadInputOutputStatus = 11,

        /// <summary>
        /// Same as service_31
        /// </summary>
        WriteOutputStatus = 12,

        /// <summary>
        /// Is manufacturer specific
        /// </summary>
        ReadSystemSpecificAddress = 13,

        /// <summary>
        /// Is manufacturer specific
        /// </summary>
        ReadTestStamp = 14,

        /// <summary>
        /// Is manufacturer specific
        /// </summary>
        WriteTestStamp = 15,

        /// <summary>
        /// Overwrites complete memory with individual address range
        /// </summary>
        EraseMemoryArea = 16,

        /// <summary>
        /// Associated to flashing
        /// </summary>
        EnterBootMode = 17,

        /// <summary>
        /// Is manufacturer specific
        /// </summary>
        ECUReset = 18,

        /// <summary>
        /// Same as service_18
        /// </summary>
        ReadShadowErrorMemory = 20,

        /// <summary>
        /// Same as service_21
        /// </summary>
        ReadECUStatus = 27,

        /// <summary>
        /// Same as service_31
        /// </summary>
        SpecifyECUStatus = 28,

        /// <summary>
        /// Same as service_31
        /// </summary>
        SelfTest = 48,

        /// <summary>
        /// Same as service_34
        /// </summary>
        DownloadTestProgram = 49,

        /// <summary>
        /// Same as service_31
        /// </summary>
        StarTestProgram = 50,

        /// <summary>
        /// Same as service_32
        /// </summary>
        StopTestProgram = 51,

        /// <summary>
        /// Is manufacturer specific
        /// </summary>
        ManufacturerSelfTest = 52,

        /// <summary>
        /// Same as service_2e
        /// </summary>
        ReadCalibrationValue = 64,

        /// <summary>
        /// Same as service_3B
        /// </summary>
        SpecifyCalibrationValue = 65,

        /// <summary>
        /// Same as service_36
        /// </summary>
        ProgramCalibrationValue = 66,

        /// <summary>
        /// Same as service_31
        /// </summary>
        EraseAdaptiveValue = 67,

        /// <summary>
        /// Same as service_3B
        /// </summary>
        ProgramStepperMotorAddress = 80,

        /// <summary>
        /// Same as service_21
        /// </summary>
        ReadStepperMotorAddress = 81,

        /// <summary>
        /// Same as service_31
        /// </summary>
        EraseStepperMotorAddress = 82,

        /// <summary>
        /// Is manufacturer specific
        /// </summary>
        ReadManufacturerSpecificData = 83,

        /// <summary>
        /// Is manufacturer specific
        /// </summary>
        WriteManufacturerSpecificData = 84,

        /// <summary>
        /// Is manufacturer specific
        /// </summary>
        GM6UnlockDiags = 100,

        /// <summary>
        /// Is manufacturer specific
        /// </summary>
        TransmitDS2CAN = 112,

        /// <summary>
        /// Is manufacturer specific
        /// </summary>
        RetrieveDS2CAN = 113,

        /// <summary>
        /// Same as service_2e
        /// </summary>
        ReadCrashTelegram = 128,

        /// <summary>
        /// Is manufacturer specific
        /// </summary>
        EraseCrashTelegram = 129,

        /// <summary>
        /// Is manufacturer specific
        /// </summary>
        LogIn = 144,

        /// <summary>
        /// Is manufacturer specific
        /// </summary>
        ChangeBaudRate = 145,

        /// <summary>
        /// Is manufacturer specific
        /// </summary>
        RetrieveSecurityKey = 147,

        /// <summary>
        /// Is manufacturer specific
        /// </summary>
        TransmitSecuritySeed = 148,

        /// <summary>
        /// Is manufacturer specific
        /// </summary>
        EnterPowerDown = 157,

        /// <summary>
        /// Is manufacturer specific
        /// </summary>
        MaintainDiagMode = 158,

        /// <summary>
        /// Is manufacturer specific
        /// </summary>
        ExitDiagMode = 159,

        /// <summary>
        /// User definable function for special product specific uses.
        /// </summary>
        CustomServiceId = 0xff,
    }

    /// <summary>
    /// Defines common digonstic enumerations that can be applied to the
    /// different diagnostic protocols in the various functions as well as
    /// to the TELDAREL.Kernel. These keybytes have been reversed to simplify
    /// the conversion mechanism.
    /// </summary>
    public enum Keybytes
    {
        #region  KWP2000 KeyBytes (Little Endian)
        /// <summary>
        /// This is the only member marked little endian. Its high byte is 0x55 and its low byte is
        /// 0xAA, so splitting it with the same byte order as the groups below would swap these two
        /// bytes.
        /// </summary>
        NO_ADDRESSING_LENGTH_BYTE_ONLY = 0x55AA,
        #endregion KWP2000 KeyBytes

        #region (Big Endian)
        /// <summary>
        /// The members from here on share the high byte 0x8F and differ only in the low byte. For
        /// 0x8FD0, value &gt;&gt; 8 gives 0x8F and value &amp; 0xFF gives 0xD0. The enum is int
        /// based, and every member fits in 16 bits, so a cast to ushort loses nothing.
        /// </summary>
        NO_INFORMATION_GIVEN = 0x8FD0,

        /// <summary>
        /// Each addressing group has three members: FORMAT_BYTE, LENGTH_BYTE and BOTH_LENGTH_MODES.
        /// The third is not the bitwise OR of the first two. For example, 0x8FD5 | 0x8FD6 gives
        /// 0x8FD7, but BOTH_LENGTH_MODES here is 0x8F57.
        /// </summary>
        EXTENDED_NO_ADDRESSING_FORMAT_BYTE = 0x8FD5,
        EXTENDED_NO_ADDRESSING_LENGTH_BYTE = 0x8FD6,
        /// <summary>
        /// Value order does not follow declaration order. 0x8F57 is below FORMAT_BYTE at 0x8FD5, so
        /// sorting or range checks by value put this member before its siblings.
        /// </summary>
        EXTENDED_NO_ADDRESSING_BOTH_LENGTH_MODES = 0x8F57,

        /// <summary>
        /// The FORMAT_BYTE low bytes of the three EXTENDED groups are 0xD5, 0xD9 and 0x5D, which
        /// are not evenly spaced. A member therefore cannot be computed from the first group plus a
        /// fixed step. Within a group, LENGTH_BYTE is FORMAT_BYTE + 1, as in 0x8FD9 and 0x8FDA.
        /// </summary>
        EXTENDED_ADDRESSING_FORMAT_BYTE = 0x8FD9,
        EXTENDED_ADDRESSING_LENGTH_BYTE = 0x8FDA,
        EXTENDED_ADDRESSING_BOTH_LENGTH_MODES = 0x8F5B,

        /// <summary>
        /// Here FORMAT_BYTE and LENGTH_BYTE have the smaller low bytes (0x5D, 0x5E) and
        /// BOTH_LENGTH_MODES has the larger one (0xDF). This is the reverse of the two groups
        /// above, so each value has to be kept as written rather than derived from a neighbouring
        /// group.
        /// </summary>
        EXTENDED_BOTH_ADDRESS_MODES_FORMAT_BYTE = 0x8F5D,
        EXTENDED_BOTH_ADDRESS_MODES_LENGTH_BYTE = 0x8F5E,
        EXTENDED_BOTH_ADDRESS_MODES_BOTH_LENGTH_MODES = 0x8FDF,

        /// <summary>
        /// Each NORMAL member equals its EXTENDED counterpart plus 0x10, for example 0x8FE5 =
        /// 0x8FD5 + 0x10. This holds for all nine pairs. Every value in the enum is distinct, so
        /// each value maps back to exactly one name.
        /// </summary>
        NORMAL_NO_ADDRESSING_FORMAT_BYTE = 0x8FE5,
        NORMAL_NO_ADDRESSING_LENGTH_BYTE = 0x8FE6,
        NORMAL_NO_ADDRESSING_BOTH_LENGTH_MODES = 0x8F67,

        /// <summary>
        /// This group has the same layout as EXTENDED_ADDRESSING. Its low bytes 0xE9, 0xEA and 0x6B
        /// are each 0x10 above 0xD9, 0xDA and 0x5B.
        /// </summary>
        NORMAL_ADDRESSING_FORMAT_BYTE = 0x8FE9,
        NORMAL_ADDRESSING_LENGTH_BYTE = 0x8FEA,
        NORMAL_ADDRESSING_BOTH_LENGTH_MODES = 0x8F6B,

        /// <summary>
        /// Like EXTENDED_BOTH_ADDRESS_MODES, this group has FORMAT_BYTE and LENGTH_BYTE below 0x80
        /// in the low byte and BOTH_LENGTH_MODES above it (0x6D, 0x6E, 0xEF).
        /// </summary>
        NORMAL_BOTH_ADDRESS_MODES_FORMAT_BYTE = 0x8F6D,
        NORMAL_BOTH_ADDRESS_MODES_LENGTH_BYTE = 0x8F6E,
        /// <summary>
        /// At 0x8FEF, this is the largest value with high byte 0x8F. It is also the largest value
        /// in the enum below 0x8FFF.
        /// </summary>
        NORMAL_BOTH_ADDRESS_MODES_BOTH_LENGTH_MODES = 0x8FEF,
        #endregion KWP2000 KeyBytes

        #region (Big Endian)
        /// <summary>
        /// This region shares the high byte 0x46 and, unlike the 0x8F groups, holds only a
        /// NORMAL_ADDRESSING triplet. Ordered by value the members run LENGTH_BYTE, FORMAT_BYTE,
        /// BOTH_LENGTH_MODES (0x43, 0xC2, 0xC4).
        /// </summary>
        KWFB_NORMAL_ADDRESSING_FORMAT_BYTE = 0x46C2,
        /// <summary>
        /// The +1 step between FORMAT_BYTE and LENGTH_BYTE seen in the 0x8F groups does not apply
        /// here. 0x4643 is 0x7F below 0x46C2, and BOTH_LENGTH_MODES (0x46C4) is 2 above
        /// FORMAT_BYTE.
        /// </summary>
        KWFB_NORMAL_ADDRESSING_LENGTH_BYTE = 0x4643,
        KWFB_NORMAL_ADDRESSING_BOTH_LENGTH_MODES = 0x46C4,
        #endregion KWP2000 KeyBytes
    }
}
