/*
 * Defines a serializable exception with no extra state: each constructor passes its message and
 * optional inner exception straight to Exception, and the protected one lets the runtime rebuild
 * it from SerializationInfo.
 */
using System;
using System.Runtime.Serialization;

namespace TELDAREL.Devices.UART.Exceptions
{
    [Serializable]
    public class SerialDeviceException : Exception
    {
        public SerialDeviceException()
        {
        }

        public SerialDeviceException(string message)
            : base(message)
        {
        }

        public SerialDeviceException(string message, Exception inner)
            : base(message, inner)
        {
        }

        protected SerialDeviceException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
