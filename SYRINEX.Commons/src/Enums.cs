namespace SYRINEX.Commons
{
    /// <summary>
    /// Kind of a line written through CommonEvent.WriteLog.
    /// </summary>
    public enum LogKind
    {
        Message,
        NormalMessage,
        System,
        Trace,
        Debug,
        Warning,
        Error,
        Print,
        Script,
        TextLog
    }

    /// <summary>
    /// Status of an answer from the vehicle: the UDS outcome of a request (Positive, Negative,
    /// Timeout, ComError) and the communication layer's codes.
    /// </summary>
    public enum Response_Status
    {
        Positive,
        Negative,
        Timeout,
        ComError,
        Communication_Error,
        SYS_NO_ERROR,
        SYS_OPERATELIST_END,
        GALBERA_SUCCESS,
        GALBERA_WRONG_SESSION,
        // the configuration step's names for the same answers
        Result_Status_Pass = Positive,
        Result_Status_NegativeResponse = Negative,
        Result_Status_OtherError = ComError
    }

    /// <summary>
    /// How the VCI is connected (SyrinexLogJson.SetVDIConnect).
    /// </summary>
    public enum MyEnumConnectStatu
    {
        NoConnect,
        WiFi_Connect,
        USB_Connect
    }
}
