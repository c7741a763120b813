namespace TELDAREL.Devices.PduSim.DeviceInterface
{
    public static partial class PduSimEngine
    {
        private static SimRespDictionary _responseDictionary;

        public static void OpenSim()
        {
            // Once the flag is set, later calls skip this block and leave the loaded data and
            // response as they are.
            if (!_openedThisSession)
            {
                LoadTestData();
                // The flag is set only after loading, so if LoadTestData throws, it stays false
                // and the next call tries again.
                _openedThisSession = true;
                _response = string.Empty;
            }
        }
    }
}
