using System;

namespace TELDAREL.Messaging.Results
{
    /// <summary>
    /// Outcome of a kernel call: the empty constructor means success, the others carry the
    /// exception that describes the failure.
    /// </summary>
    public class TeldarelResult
    {
        private readonly TeldarelException _exception;

        public TeldarelResult()
        {
        }

        public TeldarelResult(TeldarelException exception)
        {
            _exception = exception;
        }

        public TeldarelResult(Exception exception, ExceptionClassification classification, ExceptionNumber number, string message, string details)
            : this(new TeldarelException(exception, classification, number, message, details))
        {
        }

        public TeldarelResult(Exception exception, ExceptionClassification classification, ExceptionNumber number, string message)
            : this(exception, classification, number, message, string.Empty)
        {
        }

        public TeldarelResult(Exception exception, ExceptionClassification classification, TeldarelExceptionsFramework number, string message, string details)
            : this(exception, classification, (ExceptionNumber)number, message, details)
        {
        }

        public bool ErrorOccurred { get { return _exception != null; } }

        public TeldarelException ExceptionContainer { get { return _exception; } }

        public string ExceptionMessage { get { return _exception == null ? string.Empty : _exception.Message; } }

        /// <summary>
        /// Return code of the device driver that failed, 0 when none was given.
        /// </summary>
        public uint DeviceReturnCode { get; set; }

        public string DeviceReturnCodeDetails { get { return _exception == null ? string.Empty : _exception.Details; } }

        public override string ToString()
        {
            return ErrorOccurred ? _exception.ToString() : "OK";
        }
    }
}
