/*
 * Holds the name, start bit, bit length and display colour of one signal. Every value is set only
 * by the constructor, which does no range or null checks.
 */
namespace TELDAREL.Messaging.CanDatabase
{
    public class MessageDisplayFormat
    {
        public int SignalStartBit { get; private set; }
        public int SignalBitLength { get; private set; }
        public string SignalName { get; private set; }
        public System.Drawing.Color SignalColor { get; private set; }

        public MessageDisplayFormat(string signalName, int signalStartBit, int signalBitLength, System.Drawing.Color signalColor)
        {
            SignalStartBit = signalStartBit;
            SignalBitLength = signalBitLength;
            SignalName = signalName;
            SignalColor = signalColor;
        }
    }
}
