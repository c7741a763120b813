/*
 * Simulates a device link: FastInitialise always reports success with a fixed reply, ignoring its
 * request, and OpenSim loads test data at most once, guarded by a static flag.
 */
using TELDAREL.Devices.Sim.DataTypes;

namespace TELDAREL.Devices.Sim.DeviceInterface
{
    public static partial class SimEngine
    {
        private static bool _openedThisSession;
        private static byte[] _responseBuffer;
        private static SimRespDictionary _responseDictionary;
        private static SimResponses _sim;

        public static SimResults FastInitialise(SimMessage txMessage, out SimMessage rxMessage)
        {
            //simulate successful response
            byte[] rxBuffer = new byte[] { 0x83, 0xF1, 0x13, 0xC1, 0xEF, 0x8F, 0xC6 };
            rxMessage = new SimMessage(rxBuffer);
            return SimResults.NoError;
        }

        public static void OpenSim()
        {
            if (!_openedThisSession)
            {
                LoadTestData();
                // Set only after LoadTestData returns, so if loading throws, the next OpenSim call
                // tries again.
                _openedThisSession = true;
            }
        }
    }
}
