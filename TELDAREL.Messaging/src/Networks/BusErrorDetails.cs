using System.Text;

namespace TELDAREL.Messaging.Networks
{
    /// <summary>
    /// Whilst not part of the ISO-14229 standard, the can buses reporting bus events has been discussed as a future
    /// idea, this object represents a single bus event (error)
    /// </summary>
    public class BusErrorDetails
    {
        /// <summary>
        /// The numeric value of the error itself.
        /// </summary>
        public int ErrorNumber { get; private set; }

        /// <summary>
        /// A short mnemonic describing the event itself.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// A longer description of the event itself.
        /// </summary>
        public string Description { get; private set; }

        /// <summary>
        /// How severe is it 1 = advisory, 2 = serious, 3 = critical.
        /// </summary>
        public int SeverityLevel { get; private set; }

        /// <summary>
        /// Be uaware that the error might cause the bus itself to go down, which means nothing can
        /// communicate on it, so we need to restart the host and try again to re-establish communications.
        /// </summary>
        public bool BusRequiresRestarting { get; private set; }

        /// <summary>
        /// The bus event
        /// </summary>
        /// <param name="errorNumber">Error number</param>
        /// <param name="name">Error name</param>
        /// <param name="description">Error description</param>
        /// <param name="severity">Severity</param>
        /// <param name="restartRequired">Should bus be restarted</param>
        public BusErrorDetails(int errorNumber, StringBuilder name, StringBuilder description, int severity, bool restartRequired)
        {
            ErrorNumber = errorNumber;
            Name = name.ToString();
            Description = description.ToString();
            SeverityLevel = severity;
            BusRequiresRestarting = restartRequired;
        }

        /// <summary>
        /// A nicer string rep for the bus event.
        /// </summary>
        /// <returns>friendly string</returns>
        public override string ToString()
        {
            // Example: error 5, severity 2, name "X", description "Y" gives "Can Bus Error.  Id
            // [5] Severity [2] Error [X] Description [Y]".
            StringBuilder sb = new StringBuilder();

            sb.Append("Can Bus Error.  Id [");
            sb.Append(ErrorNumber);
            sb.Append("] Severity [");
            sb.Append(SeverityLevel);
            sb.Append("] Error [");
            sb.Append(Name);
            sb.Append("] Description [");
            sb.Append(Description);
            sb.Append("]");

            // The restart note is added only when the error needs a bus restart.
            if (BusRequiresRestarting)
            {
                sb.Append(" Requires a bus restart!");
            }

            return sb.ToString();
        }
    }
}
