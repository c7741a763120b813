/*
 * Represents one CAN message entry from a dbc file. It is built either by parsing a single BO_
 * line or from separate values, and ToString writes it back in that line form. A constructed frame
 * starts with empty Signals and SignalsMap lists that callers append to, and Timings stays null
 * until AddTimings is called. A line starting with BO_TX is the exception: it leaves every
 * property at its default. Each instance gets a new Guid, so two frames with the same arbitration
 * id still differ by UniqueId.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace TELDAREL.Messaging.CanDatabase
{
    public class MessageFrame
    {
        public int ArbitrationId { get; private set; }
        public string Description { get; private set; }
        public int DataLength { get; private set; }
        public string SourceNode { get; private set; }
        public MessageTiming Timings { get; private set; }
        public List<SignalDefinition> Signals { get; private set; }
        public List<MessageDisplayFormat> SignalsMap { get; private set; }
        public Guid UniqueId { get; private set; }

        /// <summary>
        /// Appends in call order without checking for a repeated signal.
        /// </summary>
        public void AddSignal(SignalDefinition signal)
        {
            this.Signals.Add(signal);
        }

        /// <summary>
        /// Replaces any earlier timings, since a frame holds only one MessageTiming.
        /// </summary>
        public void AddTimings(MessageTiming timings)
        {
            Timings = timings;
        }

        /// <summary>
        /// Expects fields separated by single spaces, e.g. "BO_ 100 EngineData: 8 ECU1" gives id
        /// 100, name "EngineData", length 8 and node "ECU1". A run of spaces adds empty parts, so
        /// the count is no longer five and a FormatException is thrown. Convert.ToInt32 reads the
        /// id and length as decimal and throws on anything else.
        /// </summary>
        public MessageFrame(string dbcBOEntry)
        {
            //Do not parse Tx lines
            if (dbcBOEntry.StartsWith("BO_TX") == true)
            {
            }
            else
            {
                string bo = dbcBOEntry.TrimEnd();
                bo = bo.TrimStart();

                // Leading and trailing whitespace has already been removed, so the first part is
                // the prefix.
                string[] parts = bo.Split(new char[] { ' ' });

                if (parts.Length != 5)
                {
                    throw new FormatException();
                }

                string prefix = parts[0];
                int arb_id = System.Convert.ToInt32(parts[1]);
                string msg_name = parts[2];
                int dlc = System.Convert.ToInt32(parts[3]);
                string source_node = parts[4];

                if (prefix != "BO_") //"Start of Message" string - is not BO_!
                {
                    throw new FormatException();
                }

                // The dbc form puts the colon directly after the name, so it arrives as part of
                // that token.
                if (msg_name.EndsWith(":")) //Remove colon from BO_ entries
                {
                    msg_name = msg_name.Remove(msg_name.Length - 1, 1);
                }

                this.ArbitrationId = arb_id;
                this.Description = msg_name;
                this.DataLength = dlc;
                this.SourceNode = source_node;
                this.Signals = new List<CanDatabase.SignalDefinition>();
                //this.Timings is left as null until timings are added
                this.SignalsMap = new List<MessageDisplayFormat>();
                this.UniqueId = Guid.NewGuid();
            }
        }

        /// <summary>
        /// Every "BO_" anywhere in the description is removed before trimming, so " BO_ Speed "
        /// becomes "Speed".
        /// </summary>
        public MessageFrame(int arbitrationId, string description, int dlc, string sourceNode)
        {
            //Clean up the description in case the contents starts with BO_
            if (description.Contains("BO_"))
            {
                description = description.Replace("BO_", "");
            }
            description = description.Trim();
            sourceNode = sourceNode.Trim();

            this.ArbitrationId = arbitrationId;
            this.Description = description;
            this.DataLength = dlc;
            this.SourceNode = sourceNode;
            this.Signals = new List<CanDatabase.SignalDefinition>();
            //this.Timings is left as null until user adds timings to arbitrationId
            this.SignalsMap = new List<MessageDisplayFormat>();
            this.UniqueId = Guid.NewGuid();
        }

        /// <summary>
        /// When the name and node contain no spaces, passing this output to the string constructor
        /// gives back the same id, name, length and node.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("BO_ ");
            sb.Append(this.ArbitrationId.ToString());
            sb.Append(" ");
            sb.Append(this.Description);
            sb.Append(": ");
            sb.Append(this.DataLength.ToString());
            sb.Append(" ");
            sb.Append(this.SourceNode);

            return sb.ToString();
        }
    }
}
