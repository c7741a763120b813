/*
 * Holds a scripted list of timed simulator replies, together with a response mode and a read
 * cursor. The delay-and-message constructor seeds the list with one entry, and AddMessage appends
 * more. The dictionary constructor stores only the lookup table and leaves the list null, so
 * AddMessage, the indexer and TxMessages need the other constructor.
 */
using System;
using System.Collections.Generic;
using TELDAREL.Devices.Sim.DataTypes;

namespace TELDAREL.Devices.Sim.DeviceInterface
{
    public class SimResponses
    {
        public enum ResponseType
        {
            RespTypeSequence = 0x00,
            RespTypeCyclic = 0x01
        }

        private ResponseType type;
        private int msgIndex = 0;
        private List<SimTimedMessage> txMessages;

        private SimRespDictionary _respDictionary = null;

        public SimResponses(SimRespDictionary respDictionary)
        {
            _respDictionary = respDictionary;
        }

        private SimMessage _headerData;

        public SimResponses(SimResponses.ResponseType type, SimMessage responseMsg, int msDelay)
        {
            var txMsg = new SimTimedMessage(msDelay, responseMsg);
            txMessages = new List<SimTimedMessage>();
            txMessages.Add(txMsg);
            this.type = type;
            msgIndex = 0;
        }

        public void AddMessage(int msDelay, SimMessage responseMsg)
        {
            var txMsg = new SimTimedMessage(msDelay, responseMsg);
            txMessages.Add(txMsg);
        }

        public void AddMessage(SimMessage responseMsg)
        {
            // A message added without a delay gets 0 ms.
            var txMsg = new SimTimedMessage(0, responseMsg);
            txMessages.Add(txMsg);
        }

        public void AddMessage(SimTimedMessage tMsg)
        {
            txMessages.Add(tMsg);
        }

        public SimTimedMessage this[int index]
        {
            get
            {
                return txMessages[index];
            }

        }

        /// <summary>
        /// Nothing in this class reads Type or moves MsgIndex; both are left for callers to act on.
        /// </summary>
        public int MsgIndex { get { return msgIndex; } set { msgIndex = value; } }

        public ResponseType Type { get { return type; } }

        public List<SimTimedMessage> TxMessages { get { return txMessages; } }

        public SimMessage HeaderData { get { return _headerData; } set { _headerData = value; } }
    }
}
