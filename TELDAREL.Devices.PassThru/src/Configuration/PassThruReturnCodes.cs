/*
 * Maps the uint status returned by each native PassThru call to a named code: every
 * PassThruLibrary wrapper feeds the raw result through _errorCodes.Parse and returns that
 * TeldarelCode instead of the number. The set is created once in the library constructor and is
 * also exposed through its ErrorCodes property.
 */
using TELDAREL.Kernel.Configuration;

namespace TELDAREL.Devices.PassThru.Configuration
{
    public class PassThruReturnCodes : TeldarelCodeType
    {
        /// <summary>
        /// Registered as a parameter collection, unlike the mask used for connection flags, because
        /// these codes are sequential single values rather than bits to combine.
        /// </summary>
        public PassThruReturnCodes()
            : base(TeldarelCodeTypes.ParameterCollection)
        {
            ParameterTypeFriendlyName = "PassThru Return Value";
        }

        protected override void SetupParameters()
        {
            // Zero is the only success code; every other entry is an error.
            CreateParameter("STATUS_NO_ERROR", 0x00, "Successful");
            CreateParameter("ERR_NOT_SUPPORTED", 0x01, "Not supported");
            CreateParameter("ERR_INVALID_CHANNEL_ID", 0x02, "Channel Id is invalid");
            CreateParameter("ERR_INVALID_PROTOCOL_ID", 0x03, "Protocol Id is invalid");
            CreateParameter("ERR_NULLPARAMETER", 0x04, "Required parameter is missing");
            CreateParameter("ERR_INVALID_IOCTL_VALUE", 0x05, "IO control value is invalid");
            CreateParameter("ERR_INVALID_FLAGS", 0x06, "Invalid flag combination or out of of range");
            CreateParameter("ERR_FAILED", 0x07, "General failure.  No further information available");
            CreateParameter("ERR_DEVICE_NOT_CONNECTED", 0x08, "The device is not connected or the drivers are missing");
            CreateParameter("ERR_TIMEOUT", 0x09, "The operation timed out");
            CreateParameter("ERR_INVALID_MSG", 0x0A, "The message is invalid");
            CreateParameter("ERR_INVALID_TIME_INTERVAL", 0x0B, "The specified time is invalid");
            CreateParameter("ERR_EXCEEDED_LIMIT", 0x0C, "The upper bounds of the parameter have been exceeded");
            CreateParameter("ERR_INVALID_MSG_ID", 0x0D, "The specified message id is invalid");
            // The sequence skips 0x0F: no entry has that value, and the next code is
            // ERR_BUFFER_EMPTY at 0x10.
            CreateParameter("ERR_INVALID_ERROR_ID", 0x0E, "General error or invalid parameter");
            // The wrappers return error codes rather than throwing, so a caller polling
            // PassThruReadMsgs gets this code back as an ordinary result when nothing was waiting
            // in the channel.
            CreateParameter("ERR_BUFFER_EMPTY", 0x10, "No message was received by the channel");
            CreateParameter("ERR_BUFFER_FULL", 0x11, "The channels buffer capacity has been reached");
            CreateParameter("ERR_BUFFER_OVERFLOW", 0x12, "The channels buffer capacity has been exceeded");
            CreateParameter("ERR_PIN_INVALID", 0x13, "The specified pin or pin combination is invalid, or has not been set");
            CreateParameter("ERR_CHANNEL_IN_USE", 0x14, "The channel specified is already in use");
            CreateParameter("ERR_MSG_PROTOCOL_ID", 0x15, "The specified protocol id for the message is invalid");
            CreateParameter("ERR_INVALID_FILTER_ID", 0x16, "The specified filter id is invalid");
            CreateParameter("ERR_NO_FLOW_CONTROL", 0x17, "Flow control filters have not been configured");
            CreateParameter("ERR_NOT_UNIQUE", 0x18, "A duplicate parameter or or data has been specified");
            CreateParameter("ERR_INVALID_BAUDRATE", 0x19, "The requested link speed is not supported or is invalid");
            // This is the highest defined value, 0x1A.
            CreateParameter("ERR_INVALID_DEVICE_ID", 0x1A, "The specified device id cannot be found or is invalid");
        }
    }
}
