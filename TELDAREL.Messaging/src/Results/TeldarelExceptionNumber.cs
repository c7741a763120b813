namespace TELDAREL.Messaging.Results
{
    /// <summary>
    /// Numbers of the pass-through device driver's failures, cast to ExceptionNumber where reported.
    /// </summary>
    public enum TeldarelExceptionNumber
    {
        PassThru_InitChannelUnknownException = 3000, PassThru_ChannelIdIsNull, PassThru_TesterPresentInvalidResponse, PassThru_DeviceInErrorReadVersion
    }
}
