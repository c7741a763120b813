#region Using Directives

using System.Windows.Forms;
using System.Xml.Serialization;

using SYMELOR.Support.Utilty;
using SYMELOR.Support.Utilty.Windows;

#endregion

namespace SYMELOR.Support.Error
{
    /// <summary>
    /// Codes are ushort values, so any new code must fit within 0 to 65535.
    /// </summary>
    [XmlType]
    public enum ErrorNumberType : ushort
    {
        [XmlEnum]
        Unset = 0,
        [XmlEnum]
        IncorrectFileFormat = 1001,
        InvalidA5File = 1002,//A5 is missing some required information
        /// <summary>
        /// General_Fail is 1000 even though it is declared after 1001 and 1002; the order of
        /// declaration does not set the values.
        /// </summary>
        General_Fail = 1000,
        InvalidInputParameters = 1003,// The user inputs aren't valid
        InvalidRsponseCommand = 1004,//The response got from VCI is not as expected
        MissingA5File = 1005,//A5 file is not is designated location
        MissingA6File = 1006,//A6 is not is designated location 
        IncorrectSecurityAccessMsg = 1007,// SecurityAccess msg is not in valid format
        InvalidSecurityAccessTxCmd = 1008,// SecurityAccess Command name to transmit is not valid
        InvalidSecrityAccessRxCmd = 1009,// SecurityAccess Command name to receive is not valid 
        InvalidAlgorithnNumber = 1010,
        IncorrectSecurityAccessLevel = 1011,
        /// <summary>
        /// 1012, 1024 and 1025 are not assigned; values from 1000 up are kept unique.
        /// </summary>
        InvalidDTC = 1013,
        InvalidReadDTCCmd = 1014,
        InvalidClearDTCCmd = 1015,
        InvalidDSCTxCmd = 1016, // It is either Not correctly Initialized or not loaded dll correctly
        InvalidA6File = 1017,
        DataFileDecrptFail = 1018,
        NoMatchedECUName = 1019,
        A5DecreptFail = 1020,
        A6DecreptFail = 1021,
        MissingTranslation = 1022,

        A5ItemMissed = 1023,//A5 validation found the  Error
        undefinedParameterinA5 = 1026,
        undefinedDIDinA5 = 1027,
        IncorrectByteLength = 1028,
        undefinedBitMaskinA5 = 1029,
        IncorrectConvertType = 1030,
        A2DecreptFail = 1031,
        // Codes used by SYMELOR.Application.
        DiagDataInputError = 1032,
        A5FileMissingError = 1033,
        ProtocolError = 1034,
        DiagParameterUndefinedError = 1035,
        DiagParameterDefinitionError = 1036,
        ModuleInput_NotDetect = 1037,
        OtherError = 1038,
        ModuleInput_NotExist = 1039,
        ModuleInput_FormatError = 1040,
        NullParameter = 1041,
        NoDSResponse = 1042,
        NullA5 = 1043,
        ParseError = 1044,
        NuLL2FSL = 1045,
        NoDIDItem = 1046,
        Bitmapped4Bytes = 1047,
        NullBitMask = 1048,
        ConvTypePayKeepReMark = 1049,
        ParameterNameNull = 1050,
        ITEM_NULL = 1051,
        A5FILE_EMPTY = 1052,
        SA_LEVEL_ERROR = 1053,
        RESPONSE_NAK = 1054,
        DIAG_PROT_NOT_SUPP = 1055,
        WrongInput = 1056,
        RxMsgLengthShort = 1057,
        DiagItemIsNull = 1058,
        MsgNullOrEmpty = 1059,
        ResolveDataError = 1060,
        UseA5FileItemIsNullError = 1061,
        BasicInfoNullError = 1062,
    }


}
