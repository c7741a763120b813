using System.Collections.Generic;

namespace VDS.Units
{
    /// <summary>
    /// What a family's reprogramming file says about it: replacement, key match and refresh data
    /// (filled by the scan page from the vehicle's Reprogramming XML).
    /// </summary>
    public class ProgrammingInfo
    {
        public List<ECUReplaceInfo> ECUReplaceInfos { get; set; }
        public ECUKeyMatchInfo ECUKeyMatchInfo { get; set; }
        public ECUKeyMatchInfo ECUKeyMatchInfoForPEPS { get; set; }
        /// <summary>The first refresh entry read for the family.</summary>
        public ECURefreshInfo ECURefreshInfo { get; set; }
        public List<ECURefreshInfo> ECURefreshInfos { get; } = new List<ECURefreshInfo>();
    }

    /// <summary>An ECU that may be replaced: its security access and the check of its state.</summary>
    public class ECUReplaceInfo
    {
        public string IconName { get; set; }
        public string ECUName { get; set; }
        public HashSet<string> HardwareNumber { get; set; }
        public string ProcessFlow { get; set; }
        public SecurityProperty SecurityProperty { get; set; }
        public ECUCheckState ECUCheckState { get; set; }
    }

    /// <summary>The request whose response tells whether an ECU is new (masked byte at Index).</summary>
    public class ECUCheckState
    {
        public bool Logic { get; set; }
        public string Req { get; set; }
        public string Res { get; set; }
        public int Index { get; set; }
        public int Mask { get; set; }
        public bool New { get; set; }
    }

    /// <summary>The ECU that keys are matched through.</summary>
    public class ECUKeyMatchInfo
    {
        public string ECUName { get; set; }
        public SecurityProperty SecurityProperty { get; set; }
        public int KeyNumbers { get; set; }
        public string ProcessFlow { get; set; }
    }

    /// <summary>An ECU that may be reprogrammed, and the format of its update file.</summary>
    public class ECURefreshInfo
    {
        public string IconName { get; set; }
        public string ECUName { get; set; }
        public string FakeFamily { get; set; }
        public string FakeECU { get; set; }
        public string Tip { get; set; } = "";
        public HashSet<string> HardwareNumbers { get; set; }
        public UpdateFileFormat UpdateFileFormat { get; set; }
    }
}
