using System;

namespace TELDAREL.Messaging.Results
{
    /// <summary>
    /// A kernel failure with its classification, number and details.
    /// </summary>
    public class TeldarelException : Exception
    {
        public TeldarelException(string message)
            : this(null, ExceptionClassification.Error, ExceptionNumber.GenericBase, message, string.Empty)
        {
        }

        public TeldarelException(Exception innerException, ExceptionClassification classification, ExceptionNumber number, string message, string details)
            : base(string.IsNullOrEmpty(message) && innerException != null ? innerException.Message : message, innerException)
        {
            Classification = classification;
            Number = number;
            Details = details ?? string.Empty;
        }

        public ExceptionClassification Classification { get; private set; }

        public ExceptionNumber Number { get; private set; }

        public string Details { get; private set; }

        public string ErrorDescription { get { return Message; } }

        public override string ToString()
        {
            return string.Format("{0} {1}: {2} {3}", Classification, Number, Message, Details).TrimEnd();
        }
    }

    /// <summary>
    /// The failures that many parts of the kernel report the same way.
    /// </summary>
    public static class GenericTeldarelExceptions
    {
        public static TeldarelException InvalidConfiguraration
        {
            get { return new TeldarelException(null, ExceptionClassification.CONF, ExceptionNumber.INVALID_CONFIG_VALUE, "Invalid configuration", string.Empty); }
        }

        public static TeldarelException MissingOrInvalidEndPointType
        {
            get { return new TeldarelException(null, ExceptionClassification.CONF, ExceptionNumber.INVALID_CONFIG_VALUE, "Missing or invalid end point type", string.Empty); }
        }

        public static TeldarelException DataIsNullOrEmpty
        {
            get { return new TeldarelException(null, ExceptionClassification.Error, ExceptionNumber.MessageStructurePayloadNullOrEmpty, "Data is null or empty", string.Empty); }
        }

        public static TeldarelException NotLicensed
        {
            get { return new TeldarelException(null, ExceptionClassification.NotSupported, ExceptionNumber.FeatureNotAvailable, "Not licensed", string.Empty); }
        }

        public static TeldarelException DataDecodeException(Exception ex)
        {
            return new TeldarelException(ex, ExceptionClassification.Error, ExceptionNumber.InvalidResponseFormat, "Data could not be decoded", ex.Message);
        }
    }

    public class TeldarelExceptionEventArgs : EventArgs
    {
        public readonly TeldarelResult exceptionEventData;

        public TeldarelExceptionEventArgs(TeldarelResult result)
        {
            exceptionEventData = result;
        }
    }

    public enum ExceptionClassification
    {
        Information, Warning, Recoverable, Error, Severe, Critical, Fatal, HardwareFault, NotSupported,
        Application, FALT, CONF, PROTOCOL_ERROR, ErrProgram, InvalidComms, DeveloperErrorAppTerminate
    }

    public enum ExceptionNumber
    {
        NOERROR, GenericBase, UnknownException, CaughtException, GeneralHardwareFault, GeneralKernelError, GeneralOutOfResources,
        FeatureNotAvailable, FeatureNotSupported, NoSupport, VciChannel, NullHandle, InvalidFrame, InvalidResponseFormat,
        NegativeResponse, ECUErroredResponse, MessageStructurePayloadNullOrEmpty, TransactionNullRequest, INVALID_CONFIG_VALUE,
        DiagnosticsDispatchError, DS_ChannelDispatchFailureUnspecified, LLINK_CANT_CREATE_CHANNEL, DataContainerInitError,
        Comms_TimeoutFromECU, Comms_TransactionResetFailed, Comms_ECUSystem_KeepAwakeStartFailed, Comms_ECUSystem_KeepAwakeStopFailed,
        Comms_ECUSystem_KeepAwakeResetFailed, CommsDeviceKeepAwakeModeFailed,
        UnableToCreateConfig, UnableToAddConfig, UnableToChangeConfig, UnableToRemoveConfigItem, UnableToResetConfig, ChangeConfigurationUnknowError,
        TELDARELFilterManager, TELDARELFilterNotFound, TELDARELFilterIdNull, TELDARELFilterException,
        SIM_NOT_CONFIGURED, SIM_INVALID_KEEP_AWAKE_RESPONSE, SerialPortNotFound, E_NONE_ENUM, E_NEG_RSP, E_PROTOCOL_KW2K,
        DS2ConfigurationExceptionError, UnableToParseSRecord, XSRecordObtainingTypeException, XFlashFileCantAddDataBlock, FlashBlockAddError,
        _09_B0_1005, _09_B0_1006, _09_B0_1007, _09_B0_1009, _09_B0_1010, _09_B0_1011
    }

    /// <summary>
    /// Numbers of the device framework's failures; they are passed where an ExceptionNumber is
    /// taken, so they start above it.
    /// </summary>
    public enum TeldarelExceptionsFramework
    {
        NotACommsChannel = 1000, ChannelNotSetup, MissingHandle, NullRequestData, InvalidEmptyRequest, CouldNotSendData,
        DeviceInErrorCannotSendData, CouldNotCreateLogicalLink, CouldNotConfigureLogicalLink, NegativeResponse,
        KeepAliveResponseError, UnknownExceptionInChannel
    }
}
