/*
 * Defines a serializable exception that can also record a timeout value, which its ToString prints
 * after the message in place of the standard exception text.
 */
using System;
using System.Runtime.Serialization;

namespace TELDAREL.Devices.UART.Exceptions
{
    [Serializable]
    public class DeviceTimeoutException : Exception
    {
        /// <summary>
        /// Set only by the (message, timeout) constructor; every other constructor leaves it at 0.
        /// </summary>
        private readonly int _timeout;

        public DeviceTimeoutException()
        {
        }

        public DeviceTimeoutException(string message)
            : base(message)
        {
        }

        public DeviceTimeoutException(string message, Exception inner)
            : base(message, inner)
        {
        }

        public DeviceTimeoutException(string message, int timeout)
            : base(message)
        {
            _timeout = timeout;
        }

        protected DeviceTimeoutException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public override string ToString()
        {
            // The output holds just the message and timeout, with no inner exception or stack
            // trace; e.g. message "no reply" with timeout 500 gives "Serial Device Timeout
            // Exception: no reply Timeout: 500".
            return string.Format("Serial Device Timeout Exception: {0} Timeout: {1}", Message, _timeout);
        }
    }
}
