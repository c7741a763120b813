using System;

namespace VDS.Utils
{
    /// <summary>The VIN read from the vehicle is not a valid VIN; the message says why.</summary>
    public class InvalidityVINException : Exception
    {
        public InvalidityVINException(string message) : base(message)
        {
        }
    }

    /// <summary>The FK read from the vehicle is not valid; the message says why.</summary>
    public class InvalidityFKException : Exception
    {
        public InvalidityFKException(string message) : base(message)
        {
        }
    }
}
