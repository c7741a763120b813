namespace Reprogramming
{
    /// <summary>Error codes of the download steps, put in the status's error_code.</summary>
    enum ProgKeyCode
    {
        eXO_ProgCode_Ok = 0,
        eXO_ProgCode_Nok,
        eXO_ProgCode_ErrCommunication,
        eXO_ProgCode_ErrProgCommunication,
        eXO_ProgCode_ErrSKV,
        eXO_ProgCode_ErrCheckPreprogram,
        eXO_ProgCode_ErrInvalidHexFile,
        eXO_ProgCode_ErrDataTransfer,
        eXO_ProgCode_ErrTransExit,
        eXO_ProgCode_ErrTransExitResp,
        eXO_ProgCode_ErrAppChkError,
        eXO_ProgCode_ErrAppChkDepend
    }

    /// <summary>
    /// Error codes of ECUDownloadBase's own flows: the failed vehicle switch is -1 and a failed
    /// transaction start 161, as ECUDownloadBase writes them.
    /// </summary>
    static class PROG_ERROR_CODE
    {
        public const int InternalError = -1;
        public const int EBeginTransaction = 161;
        public const int EAccessSecurity = 162;
    }
}

namespace Reprogramming
{
    /// <summary>
    /// Status error codes of the IP21/IP24 download classes: no reply 1 and a wrong reply 2, as
    /// ECUDownloadBase writes them.
    /// </summary>
    enum ErrorCodes
    {
        SUCCESS = 0,
        RESPONSE_NOT_RECEIVED = 1,
        WRONG_NEGATIVE_RESPONSE = 2,
        NEGATIVE_RESPONSE = 3,
        PostConfirmMemBin = 4
    }

    enum ResponseErrorCode
    {
        TRANSMISSIONFAILED = 1,
        GENERALREJECT = 2
    }

    /// <summary>The status's propotion when all transfers are done.</summary>
    enum ProgressStatus
    {
        prgfinished = 101
    }

    static class ErroCodeDesciption
    {
        public const string CONFIRM_FAILED = "Transfer data confirm failed.";
        public const string DOWNLOAD_SERVICE_REQEST_FAILED = "Download service request failed.";
    }

    /// <summary>Result codes of the middleware (SAICMW) compared with galberaResult.</summary>
    static class SAICMW
    {
        public const int GALBERA_SUCCESS = (int)VDS.Utils.EMiddlewareReturn.GALBERA_SUCCESS;
    }

    static class CommonFunction
    {
        /// <summary>Each digit as its ASCII code in hex: "1234" gives "31323334".</summary>
        public static string BCDToAscii(string digits)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            foreach (char c in digits)
            {
                sb.Append(((int)c).ToString("X2"));
            }
            return sb.ToString();
        }
    }
}
