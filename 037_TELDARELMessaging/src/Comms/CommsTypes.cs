using System;
using TELDAREL.Messaging.Results;

namespace TELDAREL.Messaging.Comms
{
    public enum CommsDataStreamStatus
    {
        Idle, Waiting, InProgress, Busy, Pending, Retry, Complete, Rejected, OtherNodeResponse, NullResponse, Timeout,
        Error, LinkEstablishmentFailed, FATAL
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
