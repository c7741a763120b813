namespace TELDAREL.Messaging.Comms
{
    /// <summary>
    /// Mutable holder for the outcome of a negative response. The setters let one instance be
    /// reused and updated as a response is handled.
    /// </summary>
    public class MIBENIXDetails
    {
        /// <summary>
        /// Zero together with "NoError" and a false link flag is the default state set by the
        /// parameterless constructor.
        /// </summary>
        public int DeviceReturnCode { get; private set; }
        /// <summary>
        /// Negative response reason.
        /// </summary>
        public string NegativeResponseReason { get; private set; }
        /// <summary>
        /// Whether the logical link is in error.
        /// </summary>
        public bool LogicalLinkInError { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="MIBENIXDetails"/> class.
        /// </summary>
        /// <param name="deviceReturnCode">The device return code.</param>
        /// <param name="mibenixReason">The mibenix reason.</param>
        /// <param name="channelInError">if set to <c>true</c> [channel in error].</param>
        public MIBENIXDetails(int deviceReturnCode, string mibenixReason, bool channelInError)
        {
            NegativeResponseReason = mibenixReason;
            LogicalLinkInError = channelInError;
            DeviceReturnCode = deviceReturnCode;
        }

        /// <summary>
        /// Sets the mibenix reason.
        /// </summary>
        /// <param name="mibenixReason">The mibenix reason.</param>
        public void SetMibenixReason(string mibenixReason)
        {
            NegativeResponseReason = mibenixReason;
        }

        /// <summary>
        /// Sets the link in error.
        /// </summary>
        /// <param name="inError">if set to <c>true</c> [in error].</param>
        public void SetLinkInError(bool inError)
        {
            LogicalLinkInError = inError;
        }

        /// <summary>
        /// Sets the device return code.
        /// </summary>
        /// <param name="devReturnCode">The dev return code.</param>
        public void SetDeviceReturnCode(int devReturnCode)
        {
            DeviceReturnCode = devReturnCode;
        }

        /// <summary>
        /// Defaults describe a success: return code 0, reason "NoError", link not in error.
        /// </summary>
        public MIBENIXDetails()
        {
            this.DeviceReturnCode = 0;
            this.NegativeResponseReason = "NoError";
            this.LogicalLinkInError = false;
        }
    }
}
