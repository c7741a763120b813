/*
 * Parses the payload from a hex string through the CommsMessage string constructor and stores the
 * protocol id, target address, delay and id exactly as given, with no checks.
 */
namespace TELDAREL.Messaging.Comms
{
    public class PeriodicMessage : CommsMessage
    {
        public string ProtocolId { get; set; }
        public int PeriodicMsgTargetAddress { get; set; }
        public int PeriodicMsgDelay { get; set; }
        public int PeriodicMsgId { get; set; }

        public PeriodicMessage(string protocolId, int msgTargetAddress, string msgData, int msgTimeInterval, int msgId)
            : base(msgData)
        {
            ProtocolId = protocolId;
            PeriodicMsgTargetAddress = msgTargetAddress;
            PeriodicMsgDelay = msgTimeInterval;
            PeriodicMsgId = msgId;
        }
    }
}
