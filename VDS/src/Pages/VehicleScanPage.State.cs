using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using System.Windows.Forms;
using VDS.Units;

namespace VDS.Pages
{
    /// <summary>The scan page's shared state that its pieces use and none of them declares.</summary>
    public partial class VehicleScanPage
    {
        /// <summary>Guards the static path properties.</summary>
        private static readonly object OBDCM_IPUR = new object();
        private static readonly object syncRoot = new object();
        private static readonly object syncRootA5 = new object();
        private static readonly object syncUiUpdate = new object();
        private static readonly object syncdtcCount = new object();
        private static string fileName;
        private static readonly Lazy<VehicleScanPage> lazy = new Lazy<VehicleScanPage>(() => new VehicleScanPage());
        /// <summary>The family labels of the ECU map, by family name.</summary>
        private static Dictionary<string, Label> labelList = new Dictionary<string, Label>();
        /// <summary>Set when DoScanReport has made the scan report (reset before the scan's AutoOpen makes it); pulsed (set, then reset) when the report service answers about the scan report.</summary>
        private static readonly ManualResetEvent _autoEvent = new ManualResetEvent(false);
        /// <summary>The Version of the VehicleScanFramework.xml last loaded ("" where it has none).</summary>
        public static string VehicleScanFrameworkVersion = "";
        /// <summary>True while the scan of the VDS3 queues runs.</summary>
        public static bool duringScan_VDS3;
        /// <summary>The scan's DTC table per family, and its ECU information table per family (for the report).</summary>
        public static ConcurrentDictionary<string, DataTable> DTCTable = new ConcurrentDictionary<string, DataTable>();
        public static ConcurrentDictionary<string, DataTable> ECUInfoTable = new ConcurrentDictionary<string, DataTable>();
        /// <summary>The same two of the last scan that ended, which the scan empties at its end: the scan report's.</summary>
        public static Dictionary<string, DataTable> LastScanDTCTable = new Dictionary<string, DataTable>();
        public static Dictionary<string, DataTable> LastScanECUInfoTable = new Dictionary<string, DataTable>();
        /// <summary>ECUs whose hardware number is not the expected one, and families whose ECU matched.</summary>
        public static List<VDS.Units.ECU> hdMismatchEcus = new List<VDS.Units.ECU>();
        public static List<Family> HDMatchEcus = new List<Family>();
        /// <summary>The A5 scan requests by ECU name, and the same in queueing order.</summary>
        private static ConcurrentDictionary<string, string> A5ValuePairs = new ConcurrentDictionary<string, string>();
        private static ConcurrentDictionary<int, string> A5ValuePairs1 = new ConcurrentDictionary<int, string>();
        /// <summary>The ECUs whose scan result the page still waits for, by name.</summary>
        private static ConcurrentDictionary<string, string> ui = new ConcurrentDictionary<string, string>();
    }
}
