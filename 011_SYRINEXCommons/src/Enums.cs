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
    /// Timeout, ComError), the communication layer's codes and the configuration result codes.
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
        Result_Status_Pass,
        Result_Status_NegativeResponse,
        Result_Status_OtherError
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
