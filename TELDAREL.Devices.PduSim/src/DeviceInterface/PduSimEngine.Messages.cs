/*
 * Simulates an ECU link. WriteMessage looks up a canned reply for the request and holds it in the
 * shared _response field. ReadMessage then turns that pending reply into a CommsMessage. Calls
 * must go write then read, because only one reply is held and a second write replaces it.
 */
using System.Threading;
using TELDAREL.Devices.PduSim.DataTypes;
using TELDAREL.Messaging.Comms;
using TELDAREL.Support.Conversion;
using NLog;

namespace TELDAREL.Devices.PduSim.DeviceInterface
{
    public static partial class PduSimEngine
    {
        private static Logger _logger = LogManager.GetCurrentClassLogger();
        private static bool _openedThisSession = false;
        private static string _response = null;

        public static void CloseSim()
        {
        }

        public static PduSimResults WriteMessage(string ecuName, CommsMessage message, uint timeout)
        {
            if (message == null || message.IsEmptyMessage)
                return PduSimResults.CommsError;

            // For an ECU absent from _responseDictionary, no reply is stored, so the next read
            // returns NullResponse.
            if (!_responseDictionary.ContainsKey(ecuName))
            {
                _response = null;
                System.Threading.Thread.Sleep((int)timeout);
                return PduSimResults.NoError;
            }

            byte[] receivedBytes = message.Data;
            // The request's hex string is the key into that ECU's table of replies.
            string reqMsg = ConvertUtil.HexBytestoStr(receivedBytes.Length, receivedBytes);

            // For example, an unmatched request starting with 0x0A gives "7F0AFF". PadLeft keeps
            // single-digit bytes two characters wide.
            if (!_responseDictionary[ecuName].ContainsKey(reqMsg))
            {
                // PDU sim will send negative response 7F <service id> FF
                _response = "7F" + receivedBytes[0].ToString("X").PadLeft(2, '0') + "FF";
            }
            else
            {
                _response = _responseDictionary[ecuName][reqMsg];
            }

            return PduSimResults.NoError;
        }

        public static PduSimResults ReadMessage(string ecuName, out CommsMessage message, uint timeout)
        {
            message = null;
            try
            {

                if (string.IsNullOrEmpty(_response))
                {
                    _logger.Error("Receive null. The Ecu[{0}] may not exist", ecuName);
                    System.Threading.Thread.Sleep((int)timeout);
                    return PduSimResults.NullResponse;
                }

                byte[] bytes = ConvertUtil.ToByteArray(_response);
                message = new CommsMessage(bytes, bytes.Length);
                // Clearing the reply makes a repeat read without a new write return NullResponse.
                _response = string.Empty;
            }
            catch { }
            return PduSimResults.NoError;
        }

  }
}
