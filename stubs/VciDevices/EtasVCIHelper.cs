// Stand-in for the ETAS VCI helper (a device reached through its vendor's API, neither here): the
// members the main window calls. No ETAS VCI assemblies are installed here, so LoadAssemblies says so,
// no serial number is known and no vehicle voltage is reported.
using System;

namespace VDS.VCI
{
    public class EtasVCIHelper
    {
        /// <summary>Raised with the vehicle voltage (e.g. "13.2") that the VCI measures.</summary>
        public event Action<string> VoltageUpdated;

        /// <summary>The connected VCI's serial number; empty with none.</summary>
        public string VciSN { get; private set; } = string.Empty;

        /// <summary>Loads the VCI's API; false when it is not installed (always, here).</summary>
        public bool LoadAssemblies()
        {
            return false;
        }

        /// <summary>Starts reading the VCI; only called once LoadAssemblies succeeded.</summary>
        public void EtasCall()
        {
        }
    }
}
