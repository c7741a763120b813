using System;
using System.IO;
using System.Xml.Linq;

namespace TELDAREL.Devices.PduSim.DeviceInterface
{
    public static partial class PduSimEngine
    {
        /// <summary>
        /// The simulator's response file, beside this assembly.
        /// </summary>
        public const string SimFileName = "TeldarelPduSim.xml";

        /// <summary>
        /// Loads the canned replies of the sim file: one Ecu element per control unit, named as the
        /// protocol's EcuName, each Message pairing a request payload with its reply (hex).
        /// </summary>
        private static void LoadTestData()
        {
            string path = Path.Combine(Path.GetDirectoryName(new Uri(typeof(PduSimEngine).Assembly.CodeBase).LocalPath), SimFileName);
            SimRespDictionary responses = new SimRespDictionary(path);
            foreach (XElement ecu in XDocument.Load(path).Root.Elements("Ecu"))
            {
                PduSimResponseMessage messages = new PduSimResponseMessage((string)ecu.Attribute("Name"),
                    (string)ecu.Attribute("EcuAddress"), (string)ecu.Attribute("TesterAddress"));
                foreach (XElement message in ecu.Elements("Message"))
                {
                    messages.AddMessage(((string)message.Attribute("Request")).Replace(" ", "").ToUpperInvariant(),
                        ((string)message.Attribute("Response")).Replace(" ", ""));
                }
                responses.Add(messages);
            }
            _responseDictionary = responses;
        }
    }
}
