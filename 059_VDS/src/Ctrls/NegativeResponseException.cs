using System;

namespace VDS.Ctrls
{
    /// <summary>
    /// A unit answered with a negative response (Response holds its hex text, e.g. "7F2F31"), or
    /// could not be reached; the message says which.
    /// </summary>
    public class NegativeResponseException : Exception
    {
        public string Response { get; private set; }

        public NegativeResponseException(string message) : this(message, string.Empty)
        {
        }

        public NegativeResponseException(string message, string response) : base(message)
        {
            Response = response;
        }
    }
}
