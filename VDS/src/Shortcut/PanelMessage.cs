using VDS.Units;

namespace VDS
{
    /// <summary>
    /// What one routine button of the Maintain, StudyAdjust, Others and PDI pages runs: its texts, the
    /// Shortcut engine routine (BackProcessName), the ignition cycle and DTC clear that follow it, and
    /// the family and security access it needs. ShortCutInvoker fills it from the panel configuration.
    /// </summary>
    public class PanelMessage
    {
        public string TitleMessage { get; set; }
        public string StartMessage { get; set; }
        public string ConfirmMessage { get; set; }
        public string BackProcessName { get; set; }
        public string FamilyName { get; set; }
        public bool HaveFireCycle { get; set; }
        /// <summary>The two counts the page's ignition cycle (FireCycle) waits through.</summary>
        public int Sec1 { get; set; }
        public int Sec2 { get; set; }
        public bool ClearDTC { get; set; }
        public SecurityProperty SecurityData { get; set; }
    }
}
