using System;
using TELDAREL.Messaging.Results;

namespace TELDAREL.Messaging.Comms
{
    /// <summary>
    /// State of a transaction. The link keeps receiving while the state is at or before
    /// InProgress (a reply is awaited, or a pending reply came), so the order matters.
    /// </summary>
    public enum CommsDataStreamStatus
    {
        Idle, Waiting, Pending, InProgress,
        Complete, Busy, Retry, Rejected, OtherNodeResponse, NullResponse, Timeout, Error, LinkEstablishmentFailed, FATAL
    }

    public enum AddressingMode
    {
        Physical, Functional, Broadcast
    }

    /// <summary>
    /// Sends one keep-alive (tester present) message.
    /// </summary>
    public delegate TeldarelResult keepAliveDelegate();

    public class CommsExceptionEventArgs : EventArgs
    {
        public CommsExceptionEventArgs(TeldarelResult result)
        {
            Result = result;
        }

        public TeldarelResult Result { get; private set; }
    }
}
