/*
 * Canned request-to-response tables for the simulator. PduSimResponseMessage maps request text to
 * response text for one named entry, which may also carry ECU and tester addresses, and
 * SimRespDictionary groups those entries by Name. Lookups at both levels never throw on a missing
 * key. Adding behaves differently at the two levels: a repeated request keeps its first response,
 * while a repeated name replaces the earlier message.
 */
using System.Collections.Generic;

namespace TELDAREL.Devices.PduSim.DeviceInterface
{
    public class PduSimResponseMessage
    {
        public Dictionary<string, string> MessageDictionary { get; private set; }
        public string EcuAddress { get; private set; }
        public string TesterAddress { get; private set; }
        public string Name { get; private set; }

        public PduSimResponseMessage(string name, string ecuAddress, string testerAddress)
        {
            Name = name;
            EcuAddress = ecuAddress;
            TesterAddress = testerAddress;
            MessageDictionary = new Dictionary<string, string>();
        }

        /// <summary>
        /// Leaves EcuAddress and TesterAddress null, so readers of a name-only message must cope
        /// with null addresses.
        /// </summary>
        public PduSimResponseMessage(string name)
        {
            Name = name;
            MessageDictionary = new Dictionary<string, string>();
        }

        public void AddMessage(string request, string response)
        {
            if (!MessageDictionary.ContainsKey(request))
            {
                MessageDictionary.Add(request, response);
            }
        }

        public bool ContainsKey(string request)
        {
            return MessageDictionary.ContainsKey(request);
        }

        public string this[string request]
        {
            get
            {
                // A request with no entry yields an empty string rather than throwing, so callers
                // cannot tell a missing request from one mapped to an empty response.
                if (MessageDictionary.ContainsKey(request))
                {
                    return MessageDictionary[request];
                } return string.Empty;
            }
        }
    }

    public class SimRespDictionary
    {
        private Dictionary<string, PduSimResponseMessage> _respDictionary = new Dictionary<string, PduSimResponseMessage>();
        /// <summary>
        /// Returns the backing dictionary itself, so entries added through it skip the empty-name
        /// check in Add.
        /// </summary>
        public Dictionary<string, PduSimResponseMessage> RespDictionary
        {
            get { return _respDictionary; }
        }

        public SimRespDictionary(string XMLPath)
        {
            _respDictionary = new Dictionary<string, PduSimResponseMessage>();
        }

        public SimRespDictionary()
        {
            _respDictionary = new Dictionary<string, PduSimResponseMessage>();
        }

        public void Add(PduSimResponseMessage simResponseMessages)
        {
            // A message with a null or empty Name is dropped without error and Count stays
            // unchanged.
            if (string.IsNullOrEmpty(simResponseMessages.Name)) return;
            if (_respDictionary.ContainsKey(simResponseMessages.Name))
            {
                _respDictionary[simResponseMessages.Name] = simResponseMessages;
            }
            else
            {
                _respDictionary.Add(simResponseMessages.Name, simResponseMessages);
            }
        }

        public bool ContainsKey(string ecuName)
        {
            return _respDictionary.ContainsKey(ecuName);
        }
        public PduSimResponseMessage this[string key]
        {
            get
            {
                // A missing key returns a fresh message with that name, and that message is not
                // stored. For example, this["X"] on an empty collection gives a message whose
                // ContainsKey is false for every request, and ContainsKey("X") stays false
                // afterwards.
                return _respDictionary.ContainsKey(key) ? _respDictionary[key] : new PduSimResponseMessage(key);
            }
        }

        public int Count
        {
            get { return _respDictionary.Count; }
        }

        public void Clear()
        {
            _respDictionary.Clear();
        }
    }
}
