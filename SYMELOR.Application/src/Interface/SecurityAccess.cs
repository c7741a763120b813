/*
 * Each public method validates its input, loads the unit's basic info, and passes the work to two
 * protected helpers. One helper maps between a security level, its sub-function text and its
 * algorithm number, using the item's algorithm list. The other builds or parses the frame for the
 * protocol. On the request-seed path the level becomes the sub-function, and the reply gives back
 * the seed and the echoed sub-function, which maps to an algorithm number. On the send-key path
 * the same level gives a sub-function that is raised by one before the key is appended. Every
 * failure returns a populated ErrorContain and nulls all out values. Only the "UDS" protocol
 * produces frames.
 */
using System;
using SYMELOR.Support.Error;
using SYMELOR.Application.Definition;
using NLog;
namespace SYMELOR.Application.Interface
{
    /// <summary>
    /// Turns a security level into the UDS request-seed and send-key frames (service 0x27) as hex
    /// strings, and checks the replies. Each public method first reloads the unit's basic info from
    /// the SYMELOR item into the fields below, so a call never relies on state left by an earlier
    /// one.
    /// </summary>
    public class SecurityAccess
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Filled by Utility.A5BasicInfo at the start of each public method; DiagProtocol is the
        /// one that selects the frame format in the helpers below.
        /// </summary>
        String EcuName;
        String DiagProtocol;
        String DTCCodeType;
        String DTCStatusType;
        String DTCReadType;
        String MaxNumberOfDIDPackage;

        //Tx
        public ErrorContain Msg_Tx_SAReqSeed(SYMELOR.Application.Definition.A5Item A5FileItem, string SecurityLevel, out string TxMsg)
        {
            ErrorContain e;
            string SecurityAccessMsg = "";
            // SecurityLevel is checked before anything is loaded, and it must already be two
            // characters, such as "01", because A5File_SAMsg compares it with the zero-padded
            // level from the item.
            if (SecurityLevel == null || SecurityLevel == "")
            {
                TxMsg = null;
                return (new ErrorContain(true, ErrorNumberType.ITEM_NULL));
            }
            e = Utility.A5BasicInfo(A5FileItem, out EcuName, out DiagProtocol, out DTCCodeType, out DTCStatusType, out DTCReadType, out MaxNumberOfDIDPackage);
            if (e.ErrorOccurred)
            {
                TxMsg = null;
                return (new ErrorContain(true, e.ReturnCode));
            }
            // Turns the level into its sub-function text; a level with no matching algorithm entry
            // ends here with SA_LEVEL_ERROR.
            e = A5File_SAMsg(A5FileItem, SecurityLevel, out SecurityAccessMsg);
            if (e.ErrorOccurred)
            {
                TxMsg = null;
                return (new ErrorContain(true, e.ReturnCode));
            }
            // Here the protocol is read straight from the item's BaseInfo, while the other public
            // methods pass the DiagProtocol field loaded above.
            e = Diag_Tx_SAReqSeed(A5FileItem.BaseInfo.DiagProtocol, SecurityAccessMsg, out TxMsg);
            if (e.ErrorOccurred)
            {
                TxMsg = null;
                return (new ErrorContain(true, e.ReturnCode));
            }
            // On success TxMsg holds the full frame, e.g. level "01" with sub-function "01" gives
            // "2701".
            return (new ErrorContain());
        }

        //Rx
        public ErrorContain Msg_Rx_SAReqSeed(SYMELOR.Application.Definition.A5Item A5FileItem, string RxMsg, out string SASeed, out string AlgorithnNumber)
        {
            ErrorContain e;
            string SecurityAccessMsg = "";
            // A null or empty reply is rejected first, and SASeed and AlgorithnNumber are nulled
            // on every failure path below.
            if (RxMsg == null || RxMsg == "")
            {
                SASeed = null;
                AlgorithnNumber = null;
                return (new ErrorContain(true, ErrorNumberType.ITEM_NULL));
            }
            e = Utility.A5BasicInfo(A5FileItem, out EcuName, out DiagProtocol, out DTCCodeType, out DTCStatusType, out DTCReadType, out MaxNumberOfDIDPackage);
            if (e.ErrorOccurred)
            {
                SASeed = null;
                AlgorithnNumber = null;
                return (new ErrorContain(true, e.ReturnCode));
            }
            // Splits the reply into the seed and the sub-function the unit echoed back, without
            // looking at the requested level.
            e = Diag_Rx_SAReqSeed(DiagProtocol, RxMsg, out SASeed, out SecurityAccessMsg);
            if (e.ErrorOccurred)
            {
                SASeed = null;
                AlgorithnNumber = null;
                return (new ErrorContain(true, e.ReturnCode));
            }
            // Maps the echoed sub-function back to its algorithm entry and returns that entry's
            // AlgorithmNumber.
            e = A5File_AlgorithnNumber(A5FileItem, SecurityAccessMsg, out AlgorithnNumber);
            if (e.ErrorOccurred)
            {
                SASeed = null;
                AlgorithnNumber = null;
                return (new ErrorContain(true, e.ReturnCode));
            }
            return (new ErrorContain());
        }

        public ErrorContain Msg_Tx_SASendKey(SYMELOR.Application.Definition.A5Item A5FileItem, string SecurityLevel, string SAKey, out string TxMsg)
        {
            ErrorContain e;
            string SecurityAccessMsg = "";
            // Both the level and the key are required; the key is appended to the frame unchanged,
            // so it must already be hex text.
            if (SecurityLevel == null || SecurityLevel == "" || SAKey == null || SAKey == "")
            {
                TxMsg = null;
                return (new ErrorContain(true, ErrorNumberType.ITEM_NULL));
            }
            e = Utility.A5BasicInfo(A5FileItem, out EcuName, out DiagProtocol, out DTCCodeType, out DTCStatusType, out DTCReadType, out MaxNumberOfDIDPackage);
            if (e.ErrorOccurred)
            {
                TxMsg = null;
                return (new ErrorContain(true, e.ReturnCode));
            }
            e = A5File_SAMsg(A5FileItem, SecurityLevel, out SecurityAccessMsg);
            if (e.ErrorOccurred)
            {
                TxMsg = null;
                return (new ErrorContain(true, e.ReturnCode));
            }
            // Diag_Tx_SASendKey derives the send-key sub-function from the request-seed
            // sub-function of the same level.
            e = Diag_Tx_SASendKey(DiagProtocol, SecurityAccessMsg, SAKey, out TxMsg);
            if (e.ErrorOccurred)
            {
                TxMsg = null;
                return (new ErrorContain(true, e.ReturnCode));
            }
            return (new ErrorContain());
        }

        public ErrorContain Msg_Rx_SASendKey(SYMELOR.Application.Definition.A5Item A5FileItem, string RxMsg)
        {
            ErrorContain e;
            if ( RxMsg == null || RxMsg == "")
            {
                return (new ErrorContain(true, ErrorNumberType.ITEM_NULL));
            }
            // The item is checked for null here before A5BasicInfo runs, because this path never
            // calls A5File_SAMsg.
            if (A5FileItem == null)
            {
                return (new ErrorContain(true, ErrorNumberType.A5FILE_EMPTY));
            }
            e = Utility.A5BasicInfo(A5FileItem, out EcuName, out DiagProtocol, out DTCCodeType, out DTCStatusType, out DTCReadType, out MaxNumberOfDIDPackage);
            if (e.ErrorOccurred)
            {
                return (new ErrorContain(true, e.ReturnCode));
            }
            e = Diag_Rx_SASendKey(DiagProtocol, RxMsg);
            if (e.ErrorOccurred)
            {
                return (new ErrorContain(true, e.ReturnCode));
            }
            return (new ErrorContain());
        }

        /// <summary>
        /// Linear scan of the algorithm list for the first entry whose level, left-padded with '0'
        /// to two characters, equals SecurityLevel. An item level "1" matches the caller's "01",
        /// but a caller's "1" matches nothing, since padded values are at least two characters
        /// long.
        /// </summary>
        protected ErrorContain A5File_SAMsg(A5Item A5FileItem, string SecurityLevel, out string SecurityAccessMsg)
        {
            if (A5FileItem == null)
            {
                SecurityAccessMsg = null;
                return (new ErrorContain(true, ErrorNumberType.A5FILE_EMPTY));
            }
            foreach (Algorithm AlgorithmItem in A5FileItem.BaseInfo.SecuritAccessobj.AlgorithmDictionary)
            {
                if (AlgorithmItem.SecurityLevel.PadLeft(2,'0') == SecurityLevel)
                {
                    SecurityAccessMsg = AlgorithmItem.SecurityAccessMsg;
                    return (new ErrorContain());
                }
            }
            SecurityAccessMsg = null;
            return (new ErrorContain(true, ErrorNumberType.SA_LEVEL_ERROR));
        }

        /// <summary>
        /// Reverse lookup by exact, case-sensitive string equality, so "0a" does not match an entry
        /// stored as "0A"; with duplicate entries the first one in the list wins.
        /// </summary>
        protected ErrorContain A5File_AlgorithnNumber(A5Item A5FileItem, string SecurityAccessMsg, out string AlgorithnNumber)
        {
            if (SecurityAccessMsg == null || SecurityAccessMsg == "")
            {
                AlgorithnNumber = null;
                return (new ErrorContain(true, ErrorNumberType.ITEM_NULL));
            }
            if (A5FileItem == null)
            {
                AlgorithnNumber = null;
                return (new ErrorContain(true, ErrorNumberType.A5FILE_EMPTY));
            }
            foreach (Algorithm AlgorithmItem in A5FileItem.BaseInfo.SecuritAccessobj.AlgorithmDictionary)
            {
                if (AlgorithmItem.SecurityAccessMsg == SecurityAccessMsg)
                {
                    AlgorithnNumber = AlgorithmItem.AlgorithmNumber;
                    return (new ErrorContain());
                }
            }
            AlgorithnNumber = null;
            return (new ErrorContain(true, ErrorNumberType.SA_LEVEL_ERROR));
        }

        protected ErrorContain Diag_Tx_SAReqSeed(string DiagProtocol, string SecurityAccessMsg, out string TxMsg)
        {
            // A null DiagProtocol passes this check, matches no case in the switch, and ends with
            // ITEM_NULL.
            if (DiagProtocol == "" || SecurityAccessMsg == null || SecurityAccessMsg == "")
            { 
                TxMsg = null;
                return (new ErrorContain(true, ErrorNumberType.ITEM_NULL)); 
            }
            switch (DiagProtocol)
            {
                
                case "UDS":
                    // The frame is the service byte followed by the sub-function, e.g. "01" gives
                    // "2701".
                    TxMsg = "27" + SecurityAccessMsg;
                    return (new ErrorContain());                
            }
            TxMsg = null;
            // Any protocol other than UDS also returns ITEM_NULL here, unlike the reply parser,
            // which returns DIAG_PROT_NOT_SUPP.
            return (new ErrorContain(true, ErrorNumberType.ITEM_NULL));
        }
        protected ErrorContain Diag_Rx_SAReqSeed(string DiagProtocol, string RxMsg, out string SASeed, out string SecurityAccessMsg)
        {
            if (DiagProtocol == "" || RxMsg == "")
            {
                SASeed = null;
                SecurityAccessMsg = null;
                return (new ErrorContain(true, ErrorNumberType.ITEM_NULL));
            }
            switch (DiagProtocol)
            {
                case "UDS":
                    // A reply must be exactly 12 hex characters: 2 for the response service, 2 for
                    // the sub-function and 8 for a 4-byte seed. Any other length, including a
                    // negative response, is reported as RESPONSE_NAK.
                    if (RxMsg.Length != 12)
                    {
                        SASeed = null;
                        SecurityAccessMsg = null;
                        return (new ErrorContain(true, ErrorNumberType.RESPONSE_NAK));
                    }
                    // "67" is the positive response to service 27 (0x27 + 0x40).
                    if (RxMsg.Substring(0, 2) == "67")
                    {
                        // E.g. "6701AABBCCDD" gives sub-function "01" and seed "AABBCCDD".
                        SASeed = RxMsg.Substring(4, 8);
                        SecurityAccessMsg = RxMsg.Substring(2, 2);
                        return (new ErrorContain());
                    }
                    else
                    {
                        SASeed = null;
                        SecurityAccessMsg = null;
                        return (new ErrorContain(true, ErrorNumberType.RESPONSE_NAK));
                    }             
            }
            SASeed = null;
            SecurityAccessMsg = null;
            // Reached only for protocols other than UDS.
            return (new ErrorContain(true, ErrorNumberType.DIAG_PROT_NOT_SUPP));
        }
        protected ErrorContain Diag_Tx_SASendKey(string DiagProtocol, string SecurityAccessMsg, string SAKey, out string TxMsg)
        {
            if (DiagProtocol == "" || SecurityAccessMsg == null || SecurityAccessMsg == "")
            {
                TxMsg = null;
                return (new ErrorContain(true, ErrorNumberType.ITEM_NULL));
            }
            switch (DiagProtocol)
            {

                case "UDS":
                    // The send-key sub-function is the request-seed sub-function plus one, written
                    // as at least two uppercase hex digits: "01" gives 2, so "2702"+key, and "0A"
                    // gives "0B". "FF" would give "100". Non-hex text makes Convert.ToInt16 throw
                    // a FormatException, which is not caught here.
                    TxMsg = "27" +((Convert.ToInt16(SecurityAccessMsg, 16)+1).ToString("X2")) +SAKey;
                    return (new ErrorContain());
            }
            TxMsg = null;
            return (new ErrorContain(true, ErrorNumberType.ITEM_NULL));
        }

        protected ErrorContain Diag_Rx_SASendKey(string DiagProtocol, string RxMsg)
        {
            // RxMsg is already non-empty when reached through Msg_Rx_SASendKey, so only the
            // protocol is checked here.
            if (DiagProtocol == "")
            {
                return (new ErrorContain(true, ErrorNumberType.ITEM_NULL));
            }
            switch (DiagProtocol)
            {
                case "UDS":
                    // Only the first two characters are checked, and the length is not, so any
                    // reply starting with "67" counts as success, while a one-character reply
                    // makes Substring throw.
                    if (RxMsg.Substring(0, 2) == "67") 
                    {                   
                        return (new ErrorContain());
                    }
                    else
                    {
                        return (new ErrorContain(true, ErrorNumberType.RESPONSE_NAK));
                    }              
            }
            // Protocols other than UDS end here with ITEM_NULL.
            return (new ErrorContain(true, ErrorNumberType.ITEM_NULL));
        }
    }
}
