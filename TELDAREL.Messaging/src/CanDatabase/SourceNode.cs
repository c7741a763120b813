using System.Collections.Generic;

namespace TELDAREL.Messaging.CanDatabase
{
    /// <summary>
    /// A node of a .dbc file (BU_ line) with the frames it sends.
    /// </summary>
    public class SourceNode
    {
        public SourceNode(string nodeName)
        {
            NodeName = nodeName;
            Frames = new List<MessageFrame>();
        }

        public string NodeName { get; private set; }

        public List<MessageFrame> Frames { get; private set; }

        public void AddFrame(MessageFrame frame)
        {
            Frames.Add(frame);
        }
    }

    /// <summary>
    /// A signal of a frame (SG_ line), e.g. "SG_ EngineSpeed : 24|16@1+ (0.25,0) [0|16383.75] "rpm" ECU".
    /// </summary>
    public class SignalDefinition
    {
        public SignalDefinition(int arbitrationId, string dbcSGEntry)
        {
            ArbitrationId = arbitrationId;
            string[] parts = dbcSGEntry.Trim().Split(new[] { ' ' }, 3, System.StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length < 3 || parts[0] != "SG_")
                throw new System.FormatException(dbcSGEntry);
            Name = parts[1];
            Definition = parts[2].TrimStart(':', ' ');
        }

        public int ArbitrationId { get; private set; }

        public string Name { get; private set; }

        /// <summary>
        /// The rest of the line after the name: position, scaling, range, unit and receivers.
        /// </summary>
        public string Definition { get; private set; }
    }

    public enum MessageSendType
    {
    }
}
