using System;
using System.Collections.Generic;
using System.IO;
using TELDAREL.Support.Conversion;

namespace TELDAREL.Devices.Sim.DeviceInterface
{
    public static partial class SimEngine
    {
        /// <summary>
        /// The simulator's response file, beside this assembly.
        /// </summary>
        public const string SimFileName = "TeldarelSim.xml";

        /// <summary>
        /// Loads the canned responses of the sim file. The file keys a request by its service and
        /// data ("22 F190") and gives the reply without CAN identifiers, while WriteMessage looks
        /// up the whole frame ("0000074022F190"); the entries are re-keyed with the ECU address of
        /// the file, and the replies come from that address + 8, as the engine's own replies do.
        /// </summary>
        private static void LoadTestData()
        {
            string path = Path.Combine(Path.GetDirectoryName(new Uri(typeof(SimEngine).Assembly.CodeBase).LocalPath), SimFileName);
            SimRespDictionary fileResponses = new SimRespDictionary(path);
            int ecuAddress = Convert.ToInt32(fileResponses.ECUAddress, 16);
            SimResponseMessage messages = new SimResponseMessage(SimInfo.Name, new List<string> { "P" + ecuAddress.ToString("X8") },
                                                                 (ecuAddress + 8).ToString("X8"), null, null);
            foreach (KeyValuePair<string, SimResponses> entry in fileResponses.RespDictionary)
            {
                byte[] reply = entry.Value.TxMessages[0].Response.Data;
                messages.AddMessage(entry.Key.Replace(" ", "").ToUpperInvariant(), ConvertUtil.HexBytestoStr(reply.Length, reply));
            }
            _responseDictionary = new SimRespDictionary();
            _responseDictionary.Add(messages);
        }
    }
}
