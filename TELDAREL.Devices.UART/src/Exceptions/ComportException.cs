/*
 * Defines a serializable exception that carries only a message and an optional inner exception,
 * both passed unchanged to Exception; the protected constructor lets the runtime rebuild it from
 * SerializationInfo.
 */
using System;
using System.Runtime.Serialization;

namespace TELDAREL.Devices.UART.Exceptions
{
    [Serializable]
    public class ComportException : Exception
    {
        public ComportException()
        {
        }

        public ComportException(string message)
            : base(message)
        {
        }

        public ComportException(string message, Exception inner)
            : base(message, inner)
        {
        }

        protected ComportException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
