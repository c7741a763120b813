/*
 * Defines a serializable exception that adds nothing to Exception: its constructors pass message
 * and inner exception through, and the protected one supports rebuilding from SerializationInfo.
 */
using System;
using System.Runtime.Serialization;

namespace TELDAREL.Devices.UART.Exceptions
{
    [Serializable]
    public class UsbPortException : Exception
    {
        public UsbPortException()
        {
        }

        public UsbPortException(string message)
            : base(message)
        {
        }

        public UsbPortException(string message, Exception inner)
            : base(message, inner)
        {
        }

        protected UsbPortException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
