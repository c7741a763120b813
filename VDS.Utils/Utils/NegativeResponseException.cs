using System;

namespace VDS.Utils
{
    /// <summary>A negative response (7F) of the ECU to a request, for callers that stop an operation on it.</summary>
    public class NegativeResponseException : Exception
    {
        public NegativeResponseException(string message) : base(message)
        {
        }
    }
}
