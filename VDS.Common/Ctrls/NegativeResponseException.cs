using System;

namespace VDS.Ctrls
{
    /// <summary>
    /// A negative (7F) or missing ECU reply met by a routine step; the pages catch it and show
    /// its message. Response is the reply that was received, when there was one.
    /// </summary>
    public class NegativeResponseException : Exception
    {
        public string Response { get; private set; }

        public NegativeResponseException(string message)
            : this(message, string.Empty)
        {
        }

        public NegativeResponseException(string message, string response)
            : base(message)
        {
            Response = response ?? string.Empty;
        }
    }
}
