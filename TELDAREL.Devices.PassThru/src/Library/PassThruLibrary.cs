using System;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using TELDAREL.Support.Interop;
using TELDAREL.Devices.PassThru.DataTypes;
using TELDAREL.Devices.PassThru.Configuration;
using TELDAREL.Kernel.Configuration;
using TELDAREL.Kernel.LogicalLink;
using NLog;

namespace TELDAREL.Devices.PassThru.Library
{
    /// <summary>
    /// Wraps one native pass-through driver. Each public call forwards to a bound native entry
    /// point and turns the raw numeric status into a named code through the return code table, so
    /// callers never see the bare number.
    /// </summary>
    public class PassThruLibrary : ExternalLibrary
    {
        /// <summary>
        /// One logger is shared by every instance of this class. It is used only to trace the
        /// binding step.
        /// </summary>
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        #region Delegates

        /// <summary>
        /// The native exports are bound with the Winapi calling convention. On the platform this
        /// resolves to stdcall, and a mismatch would corrupt the stack on every call.
        /// </summary>
        [UnmanagedFunctionPointerAttribute(CallingConvention.Winapi)]
        protected delegate uint PassThruOpenDelegate1([MarshalAs(UnmanagedType.LPStr)] string test, out uint deviceId);

        /// <summary>
        /// This binds the same PassThruOpen export as the delegate above, but takes a plain zero
        /// instead of a string. A uint holds only 32 bits, so this form matches a native pointer
        /// argument only in a 32-bit process.
        /// </summary>
        [UnmanagedFunctionPointerAttribute(CallingConvention.Winapi)]
        protected delegate uint PassThruOpenDelegate2(uint voidptr, out uint deviceId);

        [UnmanagedFunctionPointerAttribute(CallingConvention.Winapi)]
        protected delegate uint PassThruCloseDelegate(uint deviceId);

        [UnmanagedFunctionPointerAttribute(CallingConvention.Winapi)]
        protected delegate uint PassThruConnectDelegate(uint deviceId, uint protocolId, uint flags, uint baudrate, out uint channelId);

        [UnmanagedFunctionPointerAttribute(CallingConvention.Winapi)]
        protected delegate uint PassThruReadVersionDelegate(uint deviceId, [MarshalAs(UnmanagedType.LPStr)]StringBuilder firmwareVersion, [MarshalAs(UnmanagedType.LPStr)]StringBuilder dllVersion, [MarshalAs(UnmanagedType.LPStr)]StringBuilder apiVersion);

        [UnmanagedFunctionPointerAttribute(CallingConvention.Winapi)]
        protected delegate uint PassThruSetProgrammingVoltageDelegate(uint deviceId, uint pinNumber, uint voltage);

        [UnmanagedFunctionPointerAttribute(CallingConvention.Winapi)]
        protected delegate uint PassThruDisconnectDelegate(uint channelId);

        /// <summary>
        /// This read form marshals a single message by reference. It therefore has room for only
        /// one message, and numMsgs above one would overrun it.
        /// </summary>
        [UnmanagedFunctionPointerAttribute(CallingConvention.Winapi)]
        protected delegate uint PassThruReadMsgsDelegate(uint ChannelId, ref PassThruMessage pMsgs, ref uint pNumMsgs, uint Timeout);
        /// <summary>
        /// This read form takes a raw pointer. The caller owns the buffer and must size it for
        /// numMsgs messages before the call and keep it alive until the call returns.
        /// </summary>
        [UnmanagedFunctionPointerAttribute(CallingConvention.Winapi)]
        protected delegate uint PassThruReadMsgsDelegate1(uint channelId, IntPtr message, ref uint numMsgs, uint timeout);

        [UnmanagedFunctionPointerAttribute(CallingConvention.Winapi)]
        protected delegate uint PassThruWriteMsgsDelegate(uint channelId, ref PassThruMessage pMsgs, ref uint pNumMsgs, uint Timeout);

        [UnmanagedFunctionPointerAttribute(CallingConvention.Winapi)]
        protected delegate uint PassThruStartPeriodicMsgDelegate(uint channelId, ref PassThruMessage message, out uint messageId, uint timeInterval);

        [UnmanagedFunctionPointerAttribute(CallingConvention.Winapi)]
        protected delegate uint PassThruStopPeriodicMsgDelegate(uint channelId, uint msgId);

        /// <summary>
        /// This filter form passes a real flow control message. The form below passes a zero in
        /// that position instead.
        /// </summary>
        [UnmanagedFunctionPointerAttribute(CallingConvention.Winapi)]
        protected delegate uint PassThruStartMsgFilterDelegate1(uint channelId, uint filterType, ref PassThruMessage maskMsg, ref PassThruMessage patternMsg, ref PassThruMessage flowControlMsg, out uint filterId);
        [UnmanagedFunctionPointerAttribute(CallingConvention.Winapi)]
        protected delegate uint PassThruStartMsgFilterDelegate2(uint channelId, uint filterType, ref PassThruMessage maskMsg, ref PassThruMessage patternMsg, uint nulled, out uint filterId);

        [UnmanagedFunctionPointerAttribute(CallingConvention.Winapi)]
        protected delegate uint PassThruStopMsgFilterDelegate(uint channelId, uint filterId);

        [UnmanagedFunctionPointerAttribute(CallingConvention.Winapi)]
        protected delegate uint PassThruGetLastErrorDelegate([MarshalAs(UnmanagedType.LPStr)] StringBuilder errorDescription);

        /// <summary>
        /// These four delegates all bind the same PassThruIoctl export, each with a different
        /// marshalling of input and output. The caller must pick the overload whose shapes match
        /// what the chosen control ID expects from the driver.
        /// </summary>
        [UnmanagedFunctionPointerAttribute(CallingConvention.Winapi)]
        protected delegate uint PassThruIoctlDelegate1(uint channelId, uint ioctlId, uint input, ref uint output);
        [UnmanagedFunctionPointerAttribute(CallingConvention.Winapi)]
        protected delegate uint PassThruIoctlDelegate2(uint channelId, uint ioctlId, ref PassThruMessage input, ref PassThruMessage output);
        [UnmanagedFunctionPointerAttribute(CallingConvention.Winapi)]
        protected delegate uint PassThruIoctlDelegate3(uint channelId, uint ioctlId, PassThruConfigurationList input, uint output);
        [UnmanagedFunctionPointerAttribute(CallingConvention.Winapi)]
        protected delegate uint PassThruIoctlDelegate4(uint channelId, uint ioctlId, ref PassThruByteArray input, ref PassThruByteArray output);

        #endregion

        #region DefinedParameters

        /// <summary>
        /// The fields below are null until BindLibrary has run. Calling any API method before
        /// binding throws a NullReferenceException.
        /// </summary>
        protected PassThruOpenDelegate1 _passThruOpen1;
        protected PassThruOpenDelegate2 _passThruOpen2;
        protected PassThruCloseDelegate _passThruClose;

        protected PassThruConnectDelegate _passThruConnect;
        protected PassThruSetProgrammingVoltageDelegate _passThruSetProgrammingVoltage;

        protected PassThruReadVersionDelegate _passThruReadVersion;
        protected PassThruDisconnectDelegate _passThruDisconnect;

        protected PassThruReadMsgsDelegate _passThruReadMsgs;
        protected PassThruReadMsgsDelegate1 _passThruReadMsgs1;
        protected PassThruWriteMsgsDelegate _passThruWriteMsgs;

        protected PassThruStartPeriodicMsgDelegate _passThruStartPeriodicMsg;
        protected PassThruStopPeriodicMsgDelegate _passThruStopPeriodicMsg;

        protected PassThruStartMsgFilterDelegate1 _passThruStartMsgFilter1;
        protected PassThruStartMsgFilterDelegate2 _passThruStartMsgFilter2;
        protected PassThruStopMsgFilterDelegate _passThruStopMsgFilter;

        protected PassThruGetLastErrorDelegate _passThruGetLastError;

        protected PassThruIoctlDelegate1 _passThruIoctl1;
        protected PassThruIoctlDelegate2 _passThruIoctl2;
        protected PassThruIoctlDelegate3 _passThruIoctl3;
        protected PassThruIoctlDelegate4 _passThruIoctl4;

        #endregion

        /// <summary>
        /// The code tables are built in the constructor. They do not depend on binding and are
        /// usable as soon as an instance exists.
        /// </summary>
        protected PassThruReturnCodes _errorCodes;
        protected PassThruFilterIds _filterTypes;
        protected PassThruIoctlIds _ioctlIds;
        protected PassThruParameterIds _parameterIds;
        protected PassThruProtocolIds _protocolIds;
        protected PassThruTxFlags _txFlags;
        protected PassThruRxFlags _rxFlags;
        protected PassThruConnectionFlags _connectionFlags;






        #region Findable Parameter Lists
        /// <summary>
        /// Each Create method builds a fresh table. Calling one again replaces the table that the
        /// matching public property hands out.
        /// </summary>
        protected void CreateErrorCodes()
        {
            _errorCodes = new PassThruReturnCodes();
        }

        protected void CreateFilterTypes()
        {
            _filterTypes = new PassThruFilterIds();
        }

        protected void CreateIoctlIds()
        {
            _ioctlIds = new PassThruIoctlIds();
        }

        protected void CreateParameterIds()
        {
            _parameterIds = new PassThruParameterIds();
        }

        protected void CreateProtocolIds()
        {
            _protocolIds = new PassThruProtocolIds();
        }

        protected void CreateRxFlags()
        {
            _rxFlags = new PassThruRxFlags();
        }

        protected void CreateTxFlags()
        {
            _txFlags = new PassThruTxFlags();
        }

        protected void CreateConnectionFlags()
        {
            _connectionFlags = new PassThruConnectionFlags();
        }
        #endregion







        #region API Functions

        /// <SUMMARY>
        /// Initialises the specified PassThru API DLL for communication
        /// </SUMMARY>
        /// <PARAM name="aString">Specifies the path to the hardware simulator to communicate with. NULL is used where it is else not specified</PARAM>
        /// <PARAM name="deviceId">Specifies a pointer by reference to where the handle for the device instance is to be written</PARAM>
        /// <RETURNS>Returns the status of the operation.  The operation may return any of the following:
        /// STATUS_NO_ERROR - when the function completes without error
        /// ERR_DEVICE_NOT_CONNECTED - the device is not connected or the drivers are missing
        /// ERR_FAILED - the function failed and no other information is available
        /// </RETURNS>
        public TeldarelCode PassThruOpen(String aString, out uint deviceId)
        {
            // A null aString is marshalled as a null pointer, the same as the parameterless
            // overload.
            uint result = _passThruOpen1(aString, out deviceId);
            return _errorCodes.Parse(result);
        }

        /// <SUMMARY>
        /// Initialises the specified PassThru API DLL for communication
        /// </SUMMARY>
        /// <PARAM name="deviceId">Specifies a pointer by reference to where the handle for the device instance is to be written</PARAM>
        /// <RETURNS>Returns the status of the operation.  The operation may return any of the following:
        /// STATUS_NO_ERROR - when the function completes without error
        /// ERR_DEVICE_NOT_CONNECTED - the device is not connected or the drivers are missing
        /// ERR_FAILED - the function failed and no other information is available
        /// </RETURNS>
        public TeldarelCode PassThruOpen(out uint deviceId)
        {
            // The zero is passed where the native side expects a name pointer, so it arrives as a
            // null pointer.
            uint result = _passThruOpen2(0, out deviceId);
            return _errorCodes.Parse(result);
        }

        /// <SUMMARY>
        /// Closes communications with the device and the driver instance
        /// </SUMMARY>
        /// <PARAM name="deviceId">Specifies the PassThru device handle</PARAM>
        public TeldarelCode PassThruClose(uint deviceId)
        {
            uint result = _passThruClose(deviceId);
            return _errorCodes.Parse(result);
        }

        /// <SUMMARY>
        /// Creates a logical connection to a physical bus device
        /// </SUMMARY>
        /// <PARAM name="deviceId">Specifies the PassThru device handle</PARAM>
        /// <PARAM name="protocolId">Specifies the protocol to be used on the connection</PARAM>
        /// <PARAM name="connectionFlags">Flags for optional settings</PARAM>
        /// <PARAM name="baudrate">Specifies the baud rate to communicate on</PARAM>
        /// <PARAM name="channelId">This is written with the unique channel handle for the connection that has been made</PARAM>
        /// <RETURNS>Returns the status of the operation.  The operation may return any of the following:
        /// STATUS_NO_ERROR - when the function completes without error
        /// ERR_NOT_SUPPORTED - a value in the ProtocolID or Flags parameters is not supported
        /// ERR_INVALID_PROTOCOL_ID - the protocol id is invalid
        /// ERR_NULL_PARAMETER - The channelID parameter was not specified
        /// ERR_INVALID_FLAGS - either the Reserved flags are not 0, or they conflict with what protocol is selected
        /// ERR_FAILED - the function failed and no other information is available
        /// ERR_DEVICE_NOT_CONNECTED - the device is not connected or the drivers are missing
        /// ERR_INVALID_BAUDRATE - The requested link speed is not supported or is invalid
        /// </RETURNS>
        public TeldarelCode PassThruConnect(uint deviceId, TeldarelCode protocolId, TeldarelCode connectionFlags, UInt32 baudrate, out uint channelId)
        {
            // The connection flags value is passed through unchanged, so several flags must
            // already be combined into one mask by the caller. For example, CAN_29BIT_ID with
            // CAN_ID_BOTH gives 0x100 | 0x800 = 0x900.
            uint result = _passThruConnect(deviceId, protocolId.Value, connectionFlags.Value, baudrate, out channelId);
            return _errorCodes.Parse(result);
        }

        /// <SUMMARY>
        /// Identifies the device firmware, and the API and DLL version to which the device complies
        /// </SUMMARY>
        /// <PARAM name="deviceId">Specifies the PassThru device handle</PARAM>
        /// <PARAM name="firmwareVersion">Provided by the device firmware, this string identifies the Firmware version of the device</PARAM>
        /// <PARAM name="dllVersion">Provided by the DLL, this string identifies the version of the DLL which is running</PARAM>
        /// <PARAM name="apiVersion">This string identifies the J2534 API version that the DLL/Firmware complies with</PARAM>
        /// <RETURNS>Returns the status of the operation.  The operation may return any of the following:
        /// STATUS_NO_ERROR - when the function completes without error
        /// ERR_FAILED - the function failed and no other information is available
        /// ERR_DEVICE_NOT_CONNECTED - the device is not connected or the drivers are missing
        /// </RETURNS>
        public TeldarelCode PassThruReadVersion(uint deviceId, StringBuilder firmwareVersion, StringBuilder dllVersion, StringBuilder apiVersion)
        {
            // The native side writes text into each StringBuilder. Each builder must already have
            // enough capacity for the returned text, because the wrapper does not size them.
            uint result = _passThruReadVersion(deviceId, firmwareVersion, dllVersion, apiVersion);
            return _errorCodes.Parse(result);
        }

        /// <summary>
        /// These properties return the live tables rather than copies, so a caller that changes a
        /// table changes it for this library as well.
        /// </summary>
        public ITeldarelCodeType ProtocolIds { get { return _protocolIds; } }
        public ITeldarelCodeType FilterTypes { get { return _filterTypes; } }
        public ITeldarelCodeType IoctlIds { get { return _ioctlIds; } }
        public ITeldarelCodeType ParameterIds { get { return _parameterIds; } }
        public ITeldarelCodeType ErrorCodes { get { return _errorCodes; } }
        public ITeldarelCodeType ConnectionFlags { get { return _connectionFlags; } }
        public ITeldarelCodeType TxFlags { get { return _txFlags; } }
        public ITeldarelCodeType RxFlags { get { return _rxFlags; } }

        /// <summary>
        /// The base constructor runs first and receives the driver path. The tables are created
        /// afterwards and depend on nothing the base does.
        /// </summary>
        public PassThruLibrary(string path)
            : base(path)
        {
            CreateErrorCodes();
            CreateFilterTypes();
            CreateIoctlIds();
            CreateParameterIds();
            CreateProtocolIds();
            CreateRxFlags();
            CreateTxFlags();
            CreateConnectionFlags();
        }

        /// <SUMMARY>
        /// Gets the string description of this library type
        /// </SUMMARY>
        public override String LibraryDescription
        {
            get { return "J2534 Dash 2 API"; }
        }

        /// <SUMMARY>
        /// Binds the external functions to the executing code
        /// </SUMMARY>
        protected override void BindLibrary()
        {
            // Several delegates below look up the same export name. Each lookup creates a separate
            // typed view of one native function, not a second function.
            logger.Trace("Binding PassThru API Functions...");

            _passThruOpen1 = (PassThruOpenDelegate1)GetDelegateForFunction(typeof(PassThruOpenDelegate1), "PassThruOpen");
            _passThruOpen2 = (PassThruOpenDelegate2)GetDelegateForFunction(typeof(PassThruOpenDelegate2), "PassThruOpen");
            _passThruClose = (PassThruCloseDelegate)GetDelegateForFunction(typeof(PassThruCloseDelegate), "PassThruClose");
            _passThruConnect = (PassThruConnectDelegate)GetDelegateForFunction(typeof(PassThruConnectDelegate), "PassThruConnect");
            _passThruReadVersion = (PassThruReadVersionDelegate)GetDelegateForFunction(typeof(PassThruReadVersionDelegate), "PassThruReadVersion");
            _passThruSetProgrammingVoltage = (PassThruSetProgrammingVoltageDelegate)GetDelegateForFunction(typeof(PassThruSetProgrammingVoltageDelegate), "PassThruSetProgrammingVoltage");
            _passThruDisconnect = (PassThruDisconnectDelegate)GetDelegateForFunction(typeof(PassThruDisconnectDelegate), "PassThruDisconnect");
            _passThruReadMsgs = (PassThruReadMsgsDelegate)GetDelegateForFunction(typeof(PassThruReadMsgsDelegate), "PassThruReadMsgs");
            _passThruReadMsgs1 = (PassThruReadMsgsDelegate1)GetDelegateForFunction(typeof(PassThruReadMsgsDelegate1), "PassThruReadMsgs");
            _passThruWriteMsgs = (PassThruWriteMsgsDelegate)GetDelegateForFunction(typeof(PassThruWriteMsgsDelegate), "PassThruWriteMsgs");
            _passThruStartPeriodicMsg = (PassThruStartPeriodicMsgDelegate)GetDelegateForFunction(typeof(PassThruStartPeriodicMsgDelegate), "PassThruStartPeriodicMsg");
            _passThruStopPeriodicMsg = (PassThruStopPeriodicMsgDelegate)GetDelegateForFunction(typeof(PassThruStopPeriodicMsgDelegate), "PassThruStopPeriodicMsg");
            _passThruStartMsgFilter1 = (PassThruStartMsgFilterDelegate1)GetDelegateForFunction(typeof(PassThruStartMsgFilterDelegate1), "PassThruStartMsgFilter");
            _passThruStartMsgFilter2 = (PassThruStartMsgFilterDelegate2)GetDelegateForFunction(typeof(PassThruStartMsgFilterDelegate2), "PassThruStartMsgFilter");
            _passThruStopMsgFilter = (PassThruStopMsgFilterDelegate)GetDelegateForFunction(typeof(PassThruStopMsgFilterDelegate), "PassThruStopMsgFilter");
            _passThruGetLastError = (PassThruGetLastErrorDelegate)GetDelegateForFunction(typeof(PassThruGetLastErrorDelegate), "PassThruGetLastError");
            _passThruIoctl1 = (PassThruIoctlDelegate1)GetDelegateForFunction(typeof(PassThruIoctlDelegate1), "PassThruIoctl");
            _passThruIoctl2 = (PassThruIoctlDelegate2)GetDelegateForFunction(typeof(PassThruIoctlDelegate2), "PassThruIoctl");
            _passThruIoctl3 = (PassThruIoctlDelegate3)GetDelegateForFunction(typeof(PassThruIoctlDelegate3), "PassThruIoctl");
            _passThruIoctl4 = (PassThruIoctlDelegate4)GetDelegateForFunction(typeof(PassThruIoctlDelegate4), "PassThruIoctl");

            logger.Trace("Function Binding Complete");
        }

        /// <SUMMARY>
        /// Close the physical connection to the logical link specified
        /// </SUMMARY>
        /// <PARAM name="channelId">Specifies the PassThru channel handle</PARAM>
        /// <RETURNS>Returns the status of the operation.  The operation may return any of the following:
        /// STATUS_NO_ERROR - when the function completes without error
        /// ERR_FAILED - the function failed and no other information is available
        /// ERR_INVALID_CHANNEL_ID - the specified channel id is invalid or non existent
        /// ERR_DEVICE_NOT_CONNECTED - the device is not connected or the drivers are missing
        /// </RETURNS>
        public TeldarelCode PassThruDisconnect(uint channelId)
        {
            uint result = _passThruDisconnect(channelId);
            return _errorCodes.Parse(result);
        }

        /// <SUMMARY>
        /// Read a logical link message of any type from the physical bus
        /// </SUMMARY>
        /// <PARAM name="channelId">Specifies the PassThru channel handle</PARAM>
        /// <PARAM name="pMsg">Specifies the message structure in which to place the read message</PARAM>
        /// <PARAM name="numMsgs">Specifies the number of messages to read from the connection</PARAM>
        /// <PARAM name="timeout">Specifies the physical link read timeout in ms</PARAM>
        /// <RETURNS>Returns the status of the operation.  The operation may return any of the following:
        /// STATUS_NO_ERROR - when the function completes without error
        /// ERR_NULLPARAMETER - A required input parameter was not specified
        /// ERR_INVALID_PROTOCOL_ID - A valid protocol was not specified in the connection information block
        /// ERR_NOT_SUPPORTED - the protocol is valid, but not supported by the specific DLL
        /// ERR_TIMEOUT - the operation timed out
        /// ERR_BUFFER_EMPTY - no messages in the channel buffer
        /// ERR_FAILED - the function failed and no other information is available
        /// ERR_DEVICE_NOT_CONNECTED - the device is not connected or the drivers are missing
        /// </RETURNS>
        public TeldarelCode PassThruReadMsgs(LogicalLinkPort channel, ref PassThruMessage msg)
        {
            // The channel's link layer ID and receive timeout are narrowed to uint. A negative or
            // oversized value would wrap silently in an unchecked context.
            return PassThruReadMsgs((uint)channel.LinkLayerId.Value, ref msg, (uint)channel.RxTimeout);
        }
        public TeldarelCode PassThruReadMsgs(uint channelId, ref PassThruMessage msg, uint timeout)
        {
            // A count of one matches the single message structure passed by reference. The driver
            // writes back how many messages it actually read, which may be zero on a timeout or an
            // empty buffer.
            uint i = 1;
            return PassThruReadMsgs(channelId, ref msg, ref i, timeout);
        }

        /// <SUMMARY>
        /// Read up to numMsgs PassThru messages from the physical bus
        /// </SUMMARY>
        /// <PARAM name="channelId">Specifies the PassThru channel handle</PARAM>
        /// <PARAM name="pMsg">Specifies the message structure in which to place the read message</PARAM>
        /// <PARAM name="numMsgs">Specifies the number of messages to read from the connection</PARAM>
        /// <PARAM name="timeout">Specifies the physical link read timeout in ms</PARAM>
        /// <RETURNS>Returns the status of the operation.  The operation may return any of the following:
        /// STATUS_NO_ERROR - when the function completes without error
        /// ERR_NULLPARAMETER - A required input parameter was not specified
        /// ERR_INVALID_PROTOCOL_ID - A valid protocol was not specified in the connection information block
        /// ERR_NOT_SUPPORTED - the protocol is valid, but not supported by the specific DLL
        /// ERR_TIMEOUT - the operation timed out
        /// ERR_BUFFER_EMPTY - no messages in the channel buffer
        /// ERR_FAILED - the function failed and no other information is available
        /// ERR_DEVICE_NOT_CONNECTED - the device is not connected or the drivers are missing
        /// </RETURNS>
        public TeldarelCode PassThruReadMsgs(uint channelId, ref PassThruMessage msg, ref uint numMsgs, uint timeout)
        {
            // On return, numMsgs holds the number of messages the driver processed. This can be
            // fewer than requested even when the status is not an error.
            uint result = _passThruReadMsgs(channelId, ref msg, ref numMsgs, timeout);
            return _errorCodes.Parse(result);
        }

        public TeldarelCode PassThruReadMsgs(uint channelId, IntPtr msg, ref uint numMsgs, uint timeout)
        {
            // The driver fills the caller's unmanaged buffer directly. The caller must marshal
            // each message out of that buffer afterwards.
            uint result = _passThruReadMsgs1(channelId, msg, ref numMsgs, timeout);
            return _errorCodes.Parse(result);
        }

        /// <SUMMARY>
        /// Write up to numMsgs messages to the physical bus
        /// </SUMMARY>
        /// <PARAM name="channelId">Specifies the PassThru channel handle</PARAM>
        /// <PARAM name="pMsg">Specifies an array of messages to write</PARAM>
        /// <PARAM name="numMsgs">Specifies the number of messages to send to the physical bus</PARAM>
        /// <PARAM name="timeout">Specifies a transmission timeout in ms</PARAM>
        /// <RETURNS>Returns the status of the operation.  The operation may return any of the following:
        /// STATUS_NO_ERROR - when the function completes without error
        /// ERR_TIMEOUT = The channel was busy for the duration of the timeout and the message could not be sent
        /// ERR_INVALID_PROTOCOL_ID - The protocol ID for the message is different to that specified in the connection information block
        /// ERR_TX_QUEUE_FULL = If the device internal message queue is full (block calls only)
        /// ERR_INVALID_MSG = The Tx flags are incorrectly used, such as ISO15765_PADDING when protocol is always padded
        /// ERR_INVALID_CHANNEL_ID - The channel handle is invalid
        /// ERR_FAILED - the function failed and no other information is available
        /// ERR_DEVICE_NOT_CONNECTED - the device is not connected or the drivers are missing
        /// </RETURNS>
        public TeldarelCode PassThruWriteMsgs(uint channelId, ref PassThruMessage msg, ref uint numMsgs, uint timeout)
        {
            // The message is passed by reference as a single structure. On return, numMsgs tells
            // how many were actually sent.
            uint result = _passThruWriteMsgs(channelId, ref msg, ref numMsgs, timeout);
            return _errorCodes.Parse(result);
        }

        /// <SUMMARY>
        /// Start a periodic message being sent by the hardware
        /// </SUMMARY>
        /// <PARAM name="channelId">Specifies the PassThru channel handle</PARAM>
        /// <PARAM name="pMsg">Specifies the message to begin sending periodically</PARAM>
        /// <PARAM name="pMsgId">By reference, the id of the current message transmissions</PARAM>
        /// <PARAM name="timeInterval">Specifies the interval in ms between periodic message sending</PARAM>
        /// <RETURNS>Returns the status of the operation.  The operation may return any of the following:
        /// STATUS_NO_ERROR - when the function completes without error
        /// ERROR_INVALID_PROTOCOL_ID - When the protocol id is not consistent with the message definition
        /// ERR_NOT_SUPPORTED - the device does not support hardware periodic repetition of messages
        /// ERR_TX_QUEUE_FULL - there are no more hardware periodic message slots available
        /// ERR_INVALID_TIME_INTERVAL - the time interval is invalid - refer to the SAE specification
        /// ERR_FAILED - the function failed and no other information is available
        /// ERR_DEVICE_NOT_CONNECTED - the device is not connected or the drivers are missing
        /// </RETURNS>
        public TeldarelCode PassThruStartPeriodicMsg(uint channelId, ref PassThruMessage msg, out uint msgId, uint timeInterval)
        {
            // The returned msgId is the only handle for stopping this periodic message later with
            // PassThruStopPeriodicMsg.
            uint result = _passThruStartPeriodicMsg(channelId, ref msg, out msgId, timeInterval);
            return _errorCodes.Parse(result);
        }

        /// <SUMMARY>
        /// Stops a periodic message previously started
        /// </SUMMARY>
        /// <PARAM name="channelId">Specifies the PassThru channel handle</PARAM>
        /// <PARAM name="msgId">Specifies the ID of the message to stop sending</PARAM>
        /// <RETURNS>Returns the status of the operation.  The operation may return any of the following:
        /// STATUS_NO_ERROR - when the function completes without error
        /// ERR_INVALID_MSG_ID - the specified message ID is invalid
        /// ERR_INVALID_ERROR_ID = a general error condition such as an invalid parameter has occurred
        /// ERR_FAILED - the function failed and no other information is available
        /// ERR_DEVICE_NOT_CONNECTED - the device is not connected or the drivers are missing
        /// </RETURNS>
        public TeldarelCode PassThruStopPeriodicMsg(uint channelId, uint messageId)
        {
            uint result = _passThruStopPeriodicMsg(channelId, messageId);
            return _errorCodes.Parse(result);
        }

        /// <SUMMARY>
        /// Starts a defined receive filter on the device
        /// </SUMMARY>
        /// <PARAM name="channelId">Specifies the PassThru channel handle</PARAM>
        /// <PARAM name="filterType">The type of filter to start filtering bus messages with</PARAM>
        /// <PARAM name="pMaskMsg">The mask message for which bits to compare</PARAM>
        /// <PARAM name="pPatternMsg">The pattern to compare arbitration id with using the mask message</PARAM>
        /// <PARAM name="filterId">Returns the unique handle of the filter</PARAM>
        /// <RETURNS>Returns the status of the operation.  The operation may return any of the following:
        /// STATUS_NO_ERROR - when the function completes without error
        /// ERR_INVALID_CHANNEL_ID - the specified channel id is invalid or non existent
        /// ERR_INVALID_PROTOCOL_ID - the message structs protocol id does not match that assigned to the channel
        /// ERR_NULLPARAMETER - The channelID parameter was not specified
        /// ERR_INVALID_FLAGS - the Tx flags are incorrectly used
        /// ERR_INVALID_MSG - the transmit message is not compatible with the channel protocol
        /// ERR_NOT_SUPPORTED - the filter type passed is valid, but not supported by the DLL
        /// ERR_EXCEEDED_LIMIT - no more than ten filters may be active for any channel
        /// ERR_INVALID_FILTER_ID - the filter id doesn't correspond to any created filter
        /// ERR_FAILED - the function failed and no other information is available
        /// ERR_DEVICE_NOT_CONNECTED - the device is not connected or the drivers are missing
        /// </RETURNS>
        public TeldarelCode PassThruStartMsgFilter(uint channelId, TeldarelCode filterType, ref PassThruMessage maskMessage, ref PassThruMessage patternMessage, out uint filterId)
        {
            // The filter type is checked against the local table before the native call. An
            // undefined type throws here and never reaches the driver.
            if (!_filterTypes.IsDefined(filterType)) throw new ArgumentException("Invalid filter type");
            // This overload sends a zero in place of the flow control message. The native side
            // receives this as a null pointer, which is the form used for pass and block filters.
            uint result = _passThruStartMsgFilter2(channelId, filterType.Value, ref maskMessage, ref patternMessage, 0, out filterId);
            return _errorCodes.Parse(result);
        }

        /// <SUMMARY>
        /// Starts a defined receive filter on the device
        /// </SUMMARY>
        /// <PARAM name="channelId">Specifies the PassThru channel handle</PARAM>
        /// <PARAM name="filterType">The type of filter to start filtering bus messages with</PARAM>
        /// <PARAM name="pMaskMsg">The mask message for which bits to compare</PARAM>
        /// <PARAM name="pPatternMsg">The pattern to compare arbitration id with using the mask message</PARAM>
        /// <PARAM name="pFlowControlMsg">The message used as a flow control message used in flow control filters</PARAM>
        /// <PARAM name="filterId">Returns the unique handle of the filter</PARAM>
        /// <RETURNS>Returns the status of the operation.  The operation may return any of the following:
        /// STATUS_NO_ERROR - when the function completes without error
        /// ERR_INVALID_CHANNEL_ID - the specified channel id is invalid or non existent
        /// ERR_INVALID_PROTOCOL_ID - the message structs protocol id does not match that assigned to the channel
        /// ERR_NULLPARAMETER - The channelID parameter was not specified
        /// ERR_INVALID_FLAGS - the Tx flags are incorrectly used
        /// ERR_INVALID_MSG - the transmit message is not compatible with the channel protocol
        /// ERR_NOT_SUPPORTED - the filter type passed is valid, but not supported by the DLL
        /// ERR_EXCEEDED_LIMIT - no more than ten filters may be active for any channel
        /// ERR_INVALID_FILTER_ID - the filter id doesn't correspond to any created filter
        /// ERR_FAILED - the function failed and no other information is available
        /// ERR_DEVICE_NOT_CONNECTED - the device is not connected or the drivers are missing
        /// </RETURNS>
        public TeldarelCode PassThruStartMsgFilter(uint channelId, TeldarelCode filterType, ref PassThruMessage maskMessage, ref PassThruMessage patternMessage, ref PassThruMessage flowControlMessage, out uint filterId)
        {
            // The flow control message is passed by reference, so it must be a fully built message
            // even though only flow control filters use it.
            if (!_filterTypes.IsDefined(filterType)) throw new ArgumentException("Invalid filter type");
            uint result = _passThruStartMsgFilter1(channelId, filterType.Value, ref maskMessage, ref patternMessage, ref flowControlMessage, out filterId);
            return _errorCodes.Parse(result);
        }

        /// <SUMMARY>
        /// Stops a receive message filter previously started
        /// </SUMMARY>
        /// <PARAM name="channelId">Specifies the PassThru channel handle</PARAM>
        /// <PARAM name="filterId">The unique identifier of the filter with which to stop</PARAM>
        /// <RETURNS>Returns the status of the operation.  The operation may return any of the following:
        /// STATUS_NO_ERROR - when the function completes without error
        /// ERR_INVALID_CHANNEL_ID - the specified channel id is invalid or non existent
        /// ERR_INVALID_FILTER_ID - the specified filter id is invalid or non existent
        /// ERR_FAILED - the function failed and no other information is available
        /// ERR_DEVICE_NOT_CONNECTED - the device is not connected or the drivers are missing
        /// </RETURNS>
        public TeldarelCode PassThruStopMsgFilter(uint channelId, uint filterId)
        {
            uint result = _passThruStopMsgFilter(channelId, filterId);
            return _errorCodes.Parse(result);
        }

        /// <SUMMARY>
        /// Retrieve a textual description of the most recent error to have occurred
        /// </SUMMARY>
        /// <PARAM name="errorDescription">When passed a pointer to a string, the last error description (if any) is returned into this string</PARAM>
        /// <RETURNS>Returns the status of the operation.  The operation may return any of the following:
        /// STATUS_NO_ERROR - when the function completes without error
        /// ERR_FAILED - The method could not reload the latest error description from the underlying system
        /// ERR_DEVICE_NOT_CONNECTED - the device is not connected or the drivers are missing
        /// </RETURNS>
        public TeldarelCode PassThruGetLastError(StringBuilder errorDescription)
        {
            // The native side fills the StringBuilder. Its capacity must already fit the
            // description, or the text may be cut short or overrun.
            uint result = _passThruGetLastError(errorDescription);
            return _errorCodes.Parse(result);
        }

        /// <SUMMARY>
        /// Provides a set of controls for hardware and parameter utilities
        /// </SUMMARY>
        /// <PARAM name="channelId">Specifies the PassThru channel handle</PARAM>
        /// <PARAM name="pIoctlId">The I/O control id which specifies whether to get
        /// parameters, set parameters, get controller version or provide some other controlling operation</PARAM>
        /// <PARAM name="pInput">If needed, the input message for the I/O control operation</PARAM>
        /// <PARAM name="pOutput">If needed, the output message for the I/O control operation</PARAM>
        /// <RETURNS>Returns the status of the operation.  The operation may return any of the following:
        /// STATUS_NO_ERROR - when the function completes without error
        /// ERR_INVALID_CHANNEL_ID - the specified channel id is invalid or non existent
        /// ERR_INVALID_IOCTL_ID - the ioctl call is not recognised by the DLL
        /// ERR_NOT_SUPPORTED - the IOCTL is not supported by the device, where the support is optional
        /// ERR_NULLPARAMETER - a required parameter is missing
        /// ERR_FAILED - the function failed and no other information is available
        /// ERR_DEVICE_NOT_CONNECTED - the device is not connected or the drivers are missing
        /// </RETURNS>
        public TeldarelCode PassThruIoctl(uint channelId, TeldarelCode ioctlId, ref PassThruMessage input, ref PassThruMessage output)
        {
            // Control IDs are checked against the local table. An ID not listed there throws
            // ArgumentException before the native call, even if the driver itself would accept it.
            if (!_ioctlIds.IsDefined(ioctlId)) throw new ArgumentException("Invalid ioctlId");
            uint result = _passThruIoctl2(channelId, ioctlId.Value, ref input, ref output);
            return _errorCodes.Parse(result);
        }

        public TeldarelCode PassThruIoctl(uint channelId, TeldarelCode ioctlId, uint input, ref uint output)
        {
            // The input is passed by value and the output is written back by reference. This form
            // suits controls that exchange single numbers.
            if (!_ioctlIds.IsDefined(ioctlId)) throw new ArgumentException("Invalid ioctlId");
            uint result = _passThruIoctl1(channelId, ioctlId.Value, input, ref output);
            return _errorCodes.Parse(result);
        }

        public TeldarelCode PassThruIoctl(uint channelId, TeldarelCode ioctlId, PassThruConfigurationList input)
        {
            // The configuration list is marshalled as it stands, and the output slot is sent as
            // zero, which is a null pointer on the native side. This form suits controls that take
            // a list and return nothing.
            if (!_ioctlIds.IsDefined(ioctlId)) throw new ArgumentException("Invalid ioctlId");
            uint result = _passThruIoctl3(channelId, ioctlId.Value, input, 0);
            return _errorCodes.Parse(result);
        }

        public TeldarelCode PassThruIoctl(uint channelId, TeldarelCode ioctlId, ref PassThruByteArray request, ref PassThruByteArray response)
        {
            // Both byte arrays are passed by reference. The response array must be prepared by the
            // caller so the driver has space to write into.
            if (!_ioctlIds.IsDefined(ioctlId)) throw new ArgumentException("Invalid ioctlId");
            uint result = _passThruIoctl4(channelId, ioctlId.Value, ref request, ref response);
            return _errorCodes.Parse(result);
        }
        #endregion API Functions
    }
}
