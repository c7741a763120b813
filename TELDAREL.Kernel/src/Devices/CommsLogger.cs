/*
 * Writes comms traffic lines to an NLog logger, each prefixed with its direction and an ECU name.
 * The constructors fix the ECU name and logger name once. WriteTxMessage and WriteRxMessage both
 * route through WriteMessage, which builds the text and logs it at Info level.
 */
namespace TELDAREL.Kernel.Devices
{
    using System.Linq;
    using System.Text;

    using global::NLog;

    public class CommsLogger
    {
        private Logger _logger; // access to the NLog library at runtime
        public string LoggerName { get { return _defaultLoggerName; } }
        public string DefaultEcuName { get { return _defaultEcuName; } }

        private string _defaultLoggerName = "TELDAREL.VehicleComms";
        private string _defaultEcuName = "NA";

        public enum CommsDirection
        {
            Transmit = 0,
            Receive,
            /// <summary>
            /// The aliases share the two underlying values, so Rx or Received compare equal to
            /// Receive in WriteMessage.
            /// </summary>
            Tx = Transmit, Send = Transmit, Sent = Transmit,
            Rx = Receive, Received = Receive
        }

        public CommsLogger(string ecuName, string loggerName)
        {
            // Null or empty keeps "TELDAREL.VehicleComms", so devices without a name share one
            // NLog logger.
            if (!string.IsNullOrEmpty(loggerName)) _defaultLoggerName = loggerName; // to reflect which comms device is being logged
            if (!string.IsNullOrEmpty(ecuName)) _defaultEcuName = ecuName;
            _logger = NLog.LogManager.GetLogger(_defaultLoggerName);
        }

        public CommsLogger(string ecuName)
        {
            if (!string.IsNullOrEmpty(ecuName)) _defaultEcuName = ecuName;
            // Keeps the logger name "TELDAREL.VehicleComms", the same NLog logger the two-argument
            // constructor uses when given an empty name.
            _logger = NLog.LogManager.GetLogger(_defaultLoggerName);
        }

        public void WriteMessage(string message, CommsDirection direction)
        {
            StringBuilder sb = new StringBuilder();
            // Any value other than Receive is written as Tx. Example: ECU "NA", Receive and
            // message "10 01" give "Rx: [NA] 10 01".
            if (direction == CommsDirection.Receive)
            {
                sb.Append("Rx: [" + _defaultEcuName + "] ");
            }
            else
            {
                sb.Append("Tx: [" + _defaultEcuName + "] ");
            }

            sb.Append(message);

            LogEventInfo logEvent_new = new LogEventInfo(NLog.LogLevel.Info, this._logger.Name, sb.ToString());
            // The ECU name also goes into the event's "username" property, for NLog layouts that
            // read event properties.
            logEvent_new.Properties["username"] = _defaultEcuName;
            
            // Passing CommsLogger as the wrapper type lets NLog skip this class's frames when it
            // finds the call site.
            this._logger.Log(typeof(CommsLogger), logEvent_new);
        }

        public void WriteTxMessage(string message)
        {
            WriteMessage(message, CommsDirection.Transmit);
        }

        public void WriteRxMessage(string message)
        {
            WriteMessage(message, CommsDirection.Receive);
        }
    }
}
