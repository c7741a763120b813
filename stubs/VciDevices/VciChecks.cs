// Stand-in for the VCI checks of the vendors' APIs (the devices are not here): the Galbera VCI
// check and the ETAS VCI version. No VCI is connected, so the check fails and no version is known;
// with simulation=true the program does not ask.

namespace GALBERA.Tools
{
    public static class CheckVdiDevice
    {
        /// <summary>Whether the Galbera VCI answers; never, here.</summary>
        public static bool checkGalberaVci()
        {
            return false;
        }
    }
}

namespace VDS.VCI
{
    public static class VCIManager
    {
        /// <summary>The ETAS VCI's firmware version; empty with none.</summary>
        public static string GetETASVCIVersion()
        {
            return string.Empty;
        }
    }
}
