namespace TELDAREL.Messaging.Exceptions
{
    /// <summary>
    /// Numbers of the control module system's failures, cast to ExceptionNumber where reported.
    /// </summary>
    public enum TeldarelExceptionNumbers
    {
        EcuSystemInvalidConfiguration = 2000, EcuSystemComponentInvalid, EcuSystemFactoryFailedToCreateEcu
    }
}
