/*
 * Plain data holder pairing a hardware name with a connection type string.
 */
namespace TELDAREL.Wrapper
{
    public class VCIInf
    {
        /// <summary>
        /// Both public fields start as empty strings, not null.
        /// </summary>
        public string HardwareName = "";
        public string ConnectType = "";
    }

}
