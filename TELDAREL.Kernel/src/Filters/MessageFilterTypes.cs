using TELDAREL.Messaging;

namespace TELDAREL.Kernel.Filters
{
    /// <summary>
    /// The following message filtering in this class allow/control the message transmission path
    /// between the client and subordinate layers, for both tx and rx path, for the direction of
    /// messages.
    /// </summary>
    public enum MessageFilterTypes
    {
        /// <summary>
        /// The message filter type allows message pass through this filter
        /// </summary>
        Pass = 0,

        /// <summary>
        /// The message filter type blocks the message through this filter
        /// </summary>
        Block = 1,

        /// <summary>
        /// The message filter type is used for flow control
        /// </summary>
        FlowControl = 2,

        Ok = 3,

        PayloadOnly = 4
    }

}
