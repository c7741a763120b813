/*
 * Builds UDS ReadDTC and ClearDTC requests as hex-digit strings and decodes the hex replies into
 * DTC records. Each public Msg_ method gets protocol and DTC settings through Utility.A5BasicInfo
 * and then calls a protected Diag_ method that builds or parses the raw hex. Msg_Rx_ReadDTC also
 * converts each record's code and status and looks up its name in the item's DTC table. Requests
 * and replies are handled as unbroken hex-digit strings without separators, since parsing cuts
 * them at fixed character offsets. Results come back through a returned ErrorContain, and on most
 * failure paths the out values are null.
 */
using System;
using System.Collections.ObjectModel;

using NLog;

using SYMELOR.Application.Definition;
using SYMELOR.Support.Error;
using SYMELOR.Support.Utilty.Data;

using System.Windows.Forms;
using SYMELOR.Support.Utilty;

namespace SYMELOR.Application.Interface
{
    /// <summary>
    /// Turns fault-code requests and replies for one ECU into UDS hex strings and decoded DTC
    /// records. Every public Msg_ method first reloads the protocol and DTC settings from the
    /// SYMELOR item into the private fields, so an instance holds the settings of whichever item
    /// it last handled.
    /// </summary>
    public class FaultDetection
    {
        #region Logger
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        #endregion

        #region 数据接口
        #region DTC
        /// <summary>
        /// One decoded fault record returned to callers; Msg_Rx_ReadDTC fills the code, name,
        /// status and flag fields.
        /// </summary>
        public class DTC
        {
            /// <summary>
            /// Six hex digits of the three-byte DTC, exactly as cut from the reply.
            /// </summary>
            public string DTCCode_HEX;

            /// <summary>
            /// Display form from Convert_DTCCode, or the raw hex when that conversion fails.
            /// </summary>
            public string DTCCode;
            public string DTCName_Kw;
            /// <summary>
            /// Status keyword from Convert_DTCStatus, or the raw two-digit status hex when the
            /// status cannot be decoded.
            /// </summary>
            public string DTCST_Kw;

            /// <summary>
            /// Taken from status bit 0x80 only when the status decodes; otherwise it stays false.
            /// </summary>
            public bool MILReq;
            /// <summary>
            /// Taken from the matching DTC table entry's Disable text, and false when no entry
            /// matches.
            /// </summary>
            public bool Disabled;

            public string DTCdesc;
            public string DTCst;
        }
        /// <summary>
        /// Raw pair cut from one eight-digit reply record: six digits of code and two of status.
        /// </summary>
        public class DTCCode
        {
            public string DTCCode_Hex;
            public string DTCST_Hex;
        }
        #endregion

        #region SSInfos
        public class SSInfos
        {
            public string dtccode;
            public string dtcdesc;
            public string dtcstatus;
        	public Collection<ParameterValue> SSParameters = new Collection<ParameterValue>();
	    }
        #endregion
        #endregion

        #region EcuName DiagProtocol DTCCodeType DTCStatusType DTCReadType MaxNumberOfDIDPackage
        /// <summary>
        /// DiagProtocol selects the message format, DTCReadType the status masks requested, and
        /// DTCStatusType how status bytes are decoded.
        /// </summary>
        private string EcuName;
        private string DiagProtocol;
        private string DTCCodeType;
        private string DTCStatusType;
        private string DTCReadType;
        private string MaxNumberOfDIDPackage;
        #endregion

        /// <summary>
        /// Can return more than one request: with DTCReadType "2F4F6F" there are three, and each
        /// reply must go through Msg_Rx_ReadDTC separately.
        /// </summary>
        public ErrorContain Msg_Tx_ReadDTC(A5Item A5FileItem, string DTCReqType, out Collection<string> TxMsg)
        {
            // Only DTCReqType is checked here; an empty DiagProtocol or DTCReadType is caught
            // later by Diag_Tx_ReadDTC.
            if (A5FileItem == null || DTCReqType == null || DTCReqType == "")
            {
                TxMsg = null;
                return new ErrorContain(true, ErrorNumberType.ModuleInput_NotDetect);
            }

            ErrorContain err = new ErrorContain();
            err = Utility.A5BasicInfo(A5FileItem, out EcuName, out DiagProtocol, out DTCCodeType, out DTCStatusType, out DTCReadType, out MaxNumberOfDIDPackage);
            if (err.ErrorOccurred)
            {
                TxMsg = null;
                return new ErrorContain(true, err.ReturnCode);
            }
            err = Diag_Tx_ReadDTC(DiagProtocol, DTCReadType, DTCReqType, out TxMsg);
            if (err.ErrorOccurred)
            {
                TxMsg = null;
                return new ErrorContain(true, err.ReturnCode);
            }
            return new ErrorContain();//normal
        }
        /// <summary>
        /// Decodes one ReadDTC reply. A failure on a single record never fails the call, because
        /// each field falls back to raw hex or stays unset, so errors come only from settings or
        /// reply framing.
        /// </summary>
        public ErrorContain Msg_Rx_ReadDTC(A5Item A5FileItem, string RxMsg, out Collection<DTC> DTC)
        {
            DTC = new Collection<DTC>();            
            uint DTCNumber = 0;
            string DTCName_Kw;
            string DTCCode;
            string DTCStatus_Kw;
            bool DTCDisableTemp;
            bool MILReqTemp;

            Collection<DTCCode> DTCInfo = new Collection<DTCCode>();
            ErrorContain err = new ErrorContain();

            err = Utility.A5BasicInfo(A5FileItem, out EcuName, out DiagProtocol, out DTCCodeType, out DTCStatusType, out DTCReadType, out MaxNumberOfDIDPackage);
            if (err.ErrorOccurred)
            {
                DTC = null;
                return new ErrorContain(true, err.ReturnCode);
            }
            err = Diag_Rx_ReadDTC(DiagProtocol, RxMsg, out DTCNumber, out DTCInfo);
            if (err.ErrorOccurred)
            {
                DTC = null;
                return new ErrorContain(true, err.ReturnCode);
            }
            // DTCNumber equals DTCInfo.Count here, because Diag_Rx_ReadDTC adds one entry per
            // eight-digit record; a reply with no records yields an empty, non-null collection.
            for (int i = 0; i < DTCNumber; i++)
            {
                DTC DTCTemp = new DTC();
                DTCTemp.DTCCode_HEX = DTCInfo[i].DTCCode_Hex;
                // The code type comes from A5FileItem.BaseInfo directly and not from the
                // DTCCodeType field loaded above.
                err = Convert_DTCCode(A5FileItem.BaseInfo.DTCCodeType, DTCInfo[i].DTCCode_Hex, out DTCCode);
                if (err.ErrorOccurred)
                {
                    DTCTemp.DTCCode = DTCTemp.DTCCode_HEX;
                }
                else
                {
                    DTCTemp.DTCCode = DTCCode;
                }
                // A code with no table entry still succeeds and gets the placeholder name, so only
                // Disabled and the name can come from the table.
                err = A5File_DTCName(A5FileItem, DTCInfo[i].DTCCode_Hex, out DTCName_Kw, out DTCDisableTemp);
                if (!err.ErrorOccurred)
                {
                    DTCTemp.DTCName_Kw = DTCName_Kw;
                    DTCTemp.Disabled = DTCDisableTemp;
                }
                // Decoding fails for status types other than "1B-UDS"; the record then shows the
                // raw status hex and MILReq keeps its default false.
                err = Convert_DTCStatus(DTCInfo[i].DTCST_Hex, DTCStatusType, out DTCStatus_Kw, out MILReqTemp);
                if (err.ErrorOccurred)
                {
                    DTCTemp.DTCST_Kw = DTCInfo[i].DTCST_Hex;
                    MILReqTemp = false;
                }
                else
                {
                    DTCTemp.DTCST_Kw = DTCStatus_Kw;
                    DTCTemp.MILReq = MILReqTemp;
                }
                DTC.Add(DTCTemp);
            }
            return new ErrorContain();
        }

        /// <summary>
        /// Produces the single UDS ClearDiagnosticInformation request covering all DTC groups.
        /// </summary>
        public ErrorContain Msg_Tx_ClearDTC(A5Item A5FileItem, out string TxMsg)
        {
            if (A5FileItem == null)
            {
                TxMsg = null;
                return new ErrorContain(true, ErrorNumberType.ModuleInput_NotDetect);
            }
            ErrorContain err = new ErrorContain();
            err = Utility.A5BasicInfo(A5FileItem, out EcuName, out DiagProtocol, out DTCCodeType, out DTCStatusType,out DTCReadType, out MaxNumberOfDIDPackage);
            if (err.ErrorOccurred)
            {
                TxMsg = null;
                return new ErrorContain(true, err.ReturnCode);
            }
            // On failure Diag_Tx_ClearDTC has already set TxMsg to null, so it is not reassigned
            // here.
            err = Diag_Tx_ClearDTC(DiagProtocol,out TxMsg);
            if (err.ErrorOccurred)
            {
                return new ErrorContain(true, err.ReturnCode);
            }
            return new ErrorContain();//normal
        }
        /// <summary>
        /// Checks that a ClearDTC reply is a positive response. An empty reply is rejected before
        /// the SYMELOR settings are read.
        /// </summary>
        public ErrorContain Msg_Rx_ClearDTC(A5Item A5FileItem, string RxMsg)
        {
            if (RxMsg == null || RxMsg == "")
            {
                return new ErrorContain(true, ErrorNumberType.ModuleInput_NotDetect);
            }
            ErrorContain err = new ErrorContain();
            err = Utility.A5BasicInfo(A5FileItem, out EcuName, out DiagProtocol, out DTCCodeType, out DTCStatusType, out DTCReadType, out MaxNumberOfDIDPackage);
            if (err.ErrorOccurred)
            {
                return new ErrorContain(true, err.ReturnCode);
            }
            // Diag_Rx_ClearDTC reads the first two characters, so RxMsg needs at least two.
            err = Diag_Rx_ClearDTC(DiagProtocol,RxMsg);
            if (err.ErrorOccurred)
            {
                return new ErrorContain(true, err.ReturnCode);
            }
            return new ErrorContain();
        }


        /// <summary>
        /// Returns the name keyword and disable flag of the first DTC table entry whose hex code
        /// equals DTCCode_Hex exactly, with case-sensitive comparison.
        /// </summary>
        public ErrorContain A5File_DTCName(A5Item A5FileItem, string DTCCode_Hex ,out string DTCName_Kw,out bool Disabled)
        {
            if (A5FileItem == null)
            {
                DTCName_Kw = null;
                Disabled = false;
                return new ErrorContain(true, ErrorNumberType.ModuleInput_NotExist);
            }
            if (DTCCode_Hex == null || DTCCode_Hex == "")
            {
                DTCName_Kw = null;
                Disabled = false;
                return new ErrorContain(true, ErrorNumberType.ModuleInput_NotDetect);
            }
            foreach (SYMELOR.Application.Definition.DTC DTC in A5FileItem.dtcs.DTCDictionary)
            {
                if (DTCCode_Hex == DTC.DTCCode_Hex)
                {
                    // Only "1" and "true" disable the DTC; any other text, including "True" or an
                    // empty value, leaves it enabled.
                    switch (DTC.Disable)
                    {
                        case "0":
                        case "false":
                            Disabled = false;
                            break;
                        case "1":
                        case "true":
                            Disabled = true;
                            break;
                        default:
                            Disabled = false;
                            break;
                    }
                    DTCName_Kw = DTC.DTCName_Kw;
                    return new ErrorContain();
                }
            }
            // No matching entry still counts as success, and the placeholder name lets the caller
            // show a code that has no definition.
            DTCName_Kw = "RS-No_DTC_Definition";
            Disabled = false;
            return new ErrorContain();
        }

        /// <summary>
        /// For code type "6B-PBCU" the first hex digit becomes a system letter and digit and the
        /// rest is kept: 0-3 give P0-P3, 4-7 give C0-C3, 8-b give B0-B3 and c-f give U0-U3,
        /// followed by the next three digits, a space and the last two. Example: "C10A12" starts
        /// with c, so it becomes "U010A 12".
        /// </summary>
        protected ErrorContain Convert_DTCCode(string DTCCodeType ,string DTCCode_Hex, out string DTCCode)
        {
            if (DTCCodeType == null || DTCCodeType == ""
                || DTCCode_Hex == null || DTCCode_Hex == "")
            {
                DTCCode = null;
                return new ErrorContain(true, ErrorNumberType.ModuleInput_NotDetect);
            }
            // DTCCode_Hex must hold at least six characters here, or Substring throws
            // ArgumentOutOfRangeException.
            if (DTCCodeType == "6B-PBCU")
            {
                // Lowercasing lets upper- and lower-case hex digits share one case label; a
                // non-hex first character falls through to the error below.
                switch (DTCCode_Hex.Substring(0, 1).ToLower())
                {
                    case "0":
                        DTCCode = "P0" + DTCCode_Hex.Substring(1, 3) + " " + DTCCode_Hex.Substring(4, 2);
                        return new ErrorContain();
                    case "1":
                        DTCCode = "P1" + DTCCode_Hex.Substring(1, 3) + " " + DTCCode_Hex.Substring(4, 2);
                        return new ErrorContain();
                    case "2":
                        DTCCode = "P2" + DTCCode_Hex.Substring(1, 3) + " " + DTCCode_Hex.Substring(4, 2);
                        return new ErrorContain();
                    case "3":
                        DTCCode = "P3" + DTCCode_Hex.Substring(1, 3) + " " + DTCCode_Hex.Substring(4, 2);
                        return new ErrorContain();
                    case "4":
                        DTCCode = "C0" + DTCCode_Hex.Substring(1, 3) + " " + DTCCode_Hex.Substring(4, 2);
                        return new ErrorContain();
                    case "5":
                        DTCCode = "C1" + DTCCode_Hex.Substring(1, 3) + " " + DTCCode_Hex.Substring(4, 2);
                        return new ErrorContain();
                    case "6":
                        DTCCode = "C2" + DTCCode_Hex.Substring(1, 3) + " " + DTCCode_Hex.Substring(4, 2);
                        return new ErrorContain();
                    case "7":
                        DTCCode = "C3" + DTCCode_Hex.Substring(1, 3) + " " + DTCCode_Hex.Substring(4, 2);
                        return new ErrorContain();
                    case "8":
                        DTCCode = "B0" + DTCCode_Hex.Substring(1, 3) + " " + DTCCode_Hex.Substring(4, 2);
                        return new ErrorContain();
                    case "9":
                        DTCCode = "B1" + DTCCode_Hex.Substring(1, 3) + " " + DTCCode_Hex.Substring(4, 2);
                        return new ErrorContain();
                    case "a":
                        DTCCode = "B2" + DTCCode_Hex.Substring(1, 3) + " " + DTCCode_Hex.Substring(4, 2);
                        return new ErrorContain();
                    case "b":
                        DTCCode = "B3" + DTCCode_Hex.Substring(1, 3) + " " + DTCCode_Hex.Substring(4, 2);
                        return new ErrorContain();
                    case "c":
                        DTCCode = "U0" + DTCCode_Hex.Substring(1, 3) + " " + DTCCode_Hex.Substring(4, 2);
                        return new ErrorContain();
                    case "d":
                        DTCCode = "U1" + DTCCode_Hex.Substring(1, 3) + " " + DTCCode_Hex.Substring(4, 2);
                        return new ErrorContain();
                    case "e":
                        DTCCode = "U2" + DTCCode_Hex.Substring(1, 3) + " " + DTCCode_Hex.Substring(4, 2);
                        return new ErrorContain();
                    case "f":
                        DTCCode = "U3" + DTCCode_Hex.Substring(1, 3) + " " + DTCCode_Hex.Substring(4, 2);
                        return new ErrorContain();
                }
            }
            // Reached for any other code type or an unmatched first digit, and the caller then
            // shows the raw hex.
            DTCCode = null;
            return new ErrorContain(true , ErrorNumberType.ModuleInput_NotDetect);
        }
        /// <summary>
        /// Only the "1B-UDS" status type is decoded. Bit 0x01 gives "RS-Current"; otherwise bit
        /// 0x04 or 0x08 gives "RS-Intermittent", and anything else gives "RS-Aging". Example: 0x8C
        /// has 0x01 clear and 0x04 set, so it gives "RS-Intermittent" with MILReq true.
        /// </summary>
        protected ErrorContain Convert_DTCStatus(string DTCST_Hex, string DTCStatusType, out string DTCST_Kw, out bool MILReq)
        {
            if (DTCST_Hex == null || DTCST_Hex == "")
            {
                DTCST_Kw = null;
                MILReq = false;
                return new ErrorContain(true, ErrorNumberType.ModuleInput_NotDetect);
            }
            int DTCStatus = DataTypes.StrToInt(DTCST_Hex);

            if (DTCStatusType == "1B-UDS")
            {
                // Bit 0x01 is tested first, so a DTC that is failing now reads as current even
                // when its pending or confirmed bits are also set.
                if ((DTCStatus & 0x01) == 0x01)//Test Failed
                    DTCST_Kw = "RS-Current";
                else
                {
                    if ((DTCStatus & 0x04) == 0x04 || (DTCStatus & 0x08) == 0x08)//Pending or confirmed DTC
                        DTCST_Kw = "RS-Intermittent";
                    else
                        DTCST_Kw = "RS-Aging";
                }
                // The MIL request is decided independently of the keyword chosen above.
                if ((DTCStatus & 0x80) == 0x80)//DTC MIL Request
                    MILReq = true;
                else
                    MILReq = false;
                return new ErrorContain();
            }
            DTCST_Kw = null;
            MILReq = false;
            return new ErrorContain(true, ErrorNumberType.ModuleInput_NotDetect);
        }

        /// <summary>
        /// Builds UDS service 0x19 requests. "AllSupport" uses subfunction 0x0A (report supported
        /// DTCs) whatever DTCReadType is, while "Current" uses subfunction 0x02 (report by status
        /// mask) with the mask taken from DTCReadType.
        /// </summary>
        protected ErrorContain Diag_Tx_ReadDTC( string DiagProtocal , string DTCReadType, string DTCReqType  , out Collection<string> TxMsg)
        {
            TxMsg = new Collection<string>();
            if (DiagProtocal == "" || DiagProtocal == null || DTCReadType == "" || DTCReadType == null)
            {
                TxMsg = null;
                return new ErrorContain(true , ErrorNumberType.ModuleInput_NotDetect);
            }
            if (DiagProtocal == "UDS")
            {
                if (DTCReqType == "AllSupport")
                {
                    TxMsg.Add("190A");
                    return new ErrorContain();
                }
                else if (DTCReqType == "Current")
                {
                    if (DTCReadType == "2C")//Pending DTC
                    {
                        TxMsg.Add("19022C");
                        return new ErrorContain();
                    }
                    else if (DTCReadType == "0C")//Confirmed DTC
                    {
                        TxMsg.Add("19020C");
                        return new ErrorContain();
                    }
                    else if (DTCReadType == "2F4F6F")//Maintence DTC(Pending+Confirmed)
                    {
                        // Mask "2F4F6F" is split into three requests with masks 0x2F, 0x4F and
                        // 0x6F, and each one gets its own reply.
                        TxMsg.Add("19022F");
                        TxMsg.Add("19024F");
                        TxMsg.Add("19026F");
                        return new ErrorContain();
                    }
                }
            }
            // Any other protocol, request type or read-type mask ends here with no message.
            TxMsg = null;
            return new ErrorContain(true, ErrorNumberType.ModuleInput_NotDetect);
        }
        /// <summary>
        /// Parses a positive reply: six digits of header (response ID 59, subfunction, availability
        /// mask) followed by eight-digit records, each holding three code bytes and one status
        /// byte.
        /// </summary>
        protected ErrorContain Diag_Rx_ReadDTC(string DiagProtocal , string RxMsg , out uint DTCNumber , out Collection<DTCCode> DTC)
        {
            DTC = new Collection<DTCCode>();
            if (DiagProtocal == "" || RxMsg == null || RxMsg == "")
            {
                DTCNumber = 0;
                DTC = null;
                return new ErrorContain(true , ErrorNumberType.ModuleInput_NotDetect);
            }
            // Rejects a reply whose length after the header is not a multiple of eight. Length 22
            // leaves 16, which is two records, while length 20 leaves 14 and fails. Replies
            // shorter than six digits fail too, since their negative remainder is not a multiple
            // of eight.
            if ((RxMsg.Length - 6) / 8 * 8 != RxMsg.Length - 6)
            {
                DTCNumber = 0;
                DTC = null;
                return new ErrorContain(true , ErrorNumberType.ModuleInput_FormatError);
            }
            switch (DiagProtocal)
            {
                case "UDS":
                    // Any reply not starting with 59, including a 7F negative response, is a
                    // format error.
                    if (RxMsg.Substring(0, 2) == "59")
                    {
                        // A header-only reply of length 6 returns success with zero records.
                        DTCNumber = (uint)(RxMsg.Length - 6) / 8;//format in UDS
                        if (DTCNumber == 0)
                            return new ErrorContain();
                        // Runs once per record: for length 6+8n the condition 8(i+1) < 6+8n holds
                        // exactly for i = 0..n-1, so length 22 gives records at offsets 6 and 14.
                        for (int i = 0; 8 * (i + 1) < RxMsg.Length; i++)//DTC = 3byte High+1byte ST
                        {
                            DTCCode DTCTemp = new DTCCode();
                            DTCTemp.DTCCode_Hex = RxMsg.Substring(8 * i + 6, 6);
                            DTCTemp.DTCST_Hex = RxMsg.Substring(8 * i + 6 + 6, 2);
                            DTC.Add(DTCTemp);
                        }
                        return new ErrorContain();
                    }
                    else
                    {
                        DTCNumber = 0;
                        DTC = null;
                        return new ErrorContain(true, ErrorNumberType.ModuleInput_FormatError);
                    }
                default:
                    DTCNumber = 0;
                    DTC = null;
                    return new ErrorContain(true, ErrorNumberType.ModuleInput_NotDetect);
            }
        }
        protected ErrorContain Diag_Tx_ClearDTC(string DiagProtocal, out string TxMsg)
        {
            // A null DiagProtocol passes this check, fails the "UDS" test and returns the same
            // error.
            if (DiagProtocal == "")
            {
                TxMsg = null;
                return new ErrorContain(true , ErrorNumberType.ModuleInput_NotDetect);
            }
            if (DiagProtocal == "UDS")
            {
                // Service 0x14 with group FFFFFF clears the DTCs of every group.
                TxMsg = "14FFFFFF";
                return new ErrorContain();
            }
            TxMsg = null;
            return new ErrorContain(true , ErrorNumberType.ModuleInput_NotDetect);
        }
        protected ErrorContain Diag_Rx_ClearDTC(string DiagProtocal, string RxMsg)
        {
            if (DiagProtocal == "")
            {
                return new ErrorContain(true , ErrorNumberType.ModuleInput_NotDetect);
            }
            if (DiagProtocal == "UDS")
            {
                // 0x54 is the positive response to service 0x14; any other reply, including a
                // negative one, is a format error.
                if (RxMsg.Substring(0, 2) == "54")
                {
                    return new ErrorContain();
                }
                else
                    return new ErrorContain(true, ErrorNumberType.ModuleInput_FormatError);
            }
            return new ErrorContain(true, ErrorNumberType.ModuleInput_NotDetect);
        }
    }
}
