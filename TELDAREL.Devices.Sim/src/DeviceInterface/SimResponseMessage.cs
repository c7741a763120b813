/*
 * Collects request-to-response string pairs for one simulated ECU and returns them with addressing
 * prefixed. The constructor picks the physical and functional addresses out of a tagged list,
 * AddMessage fills the table, and GetAllMessages builds the prefixed copy.
 */
using System;
using System.Collections.Generic;

namespace TELDAREL.Devices.Sim.DeviceInterface
{
    public class SimResponseMessage
    {
        public Dictionary<String, String> MessageDictionary { get; private set; }
        public String SecurityAccess { get; private set; }
        public String SessionId { get; private set; }

        public String EcuAddress { get; private set; }
        public String FunctionalAddress { get; private set; }
        public String TesterAddress { get; private set; }

        public String Name { get; private set; }

        public byte[] NoResponseMessage = new byte[] { 0x7F, 0x00, 0x00 };


        public SimResponseMessage(String name, List<String> ecuAddresses, String testerAddress, String sessionId, String securityAccess)
        {
            Name = name;
            SecurityAccess = securityAccess;
            SessionId = sessionId;
            TesterAddress = testerAddress;
            // assign the ecu and funct address 
            foreach (var address in ecuAddresses)
            {
                // Entries are tagged by their first character: "P7E0" sets EcuAddress to "7E0" and
                // "F7DF" sets FunctionalAddress to "7DF". Untagged entries are ignored, and if a
                // tag repeats, the last one wins.
                if (address.StartsWith("P"))
                {
                    EcuAddress = address.Substring(1);
                }
                if (address.StartsWith("F"))
                {
                    FunctionalAddress = address.Substring(1);
                }
            }
            MessageDictionary = new Dictionary<String, String>();
        }

        public void AddMessage(String request, String response)
        {
            // The first response stored for a request is kept, and later ones for the same request
            // are silently dropped.
            if (!MessageDictionary.ContainsKey(request))
                MessageDictionary.Add(request, response);
        }

        public void SetNotDefinedMessage(byte negRespCode, byte failureCode)
        {
        }

        public Dictionary<String, String> GetAllMessages()
        {
            // prefix the addresses 
            var returnData = new Dictionary<String, String>();
            foreach (var key in MessageDictionary.Keys)
            {
                // Keys get the ECU address and values get the tester address. For example, key
                // "22F190" with EcuAddress "7E0" becomes "7E022F190". If no P entry was given,
                // EcuAddress is null and the key passes through unprefixed.
                returnData.Add(EcuAddress + key, TesterAddress + MessageDictionary[key]);
            }
            return returnData;
        }

    }
}
