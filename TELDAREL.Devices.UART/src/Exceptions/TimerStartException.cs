/*
 * Defines the serializable exception that HiResTimer.Start throws when the native call returns a
 * zero timer id; it carries only a message and optional inner exception, passed straight to
 * Exception.
 */
using System;
using System.Runtime.Serialization;

namespace TELDAREL.Devices.UART.Exceptions
{
    [Serializable]
    public class TimerStartException : Exception
    {
        public TimerStartException()
        {
        }

        public TimerStartException(string message)
            : base(message)
        {
        }

        public TimerStartException(string message, Exception inner)
            : base(message, inner)
        {
        }

        protected TimerStartException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
