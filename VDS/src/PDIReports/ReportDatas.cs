using System.Data;
using System.Drawing;

namespace VDS.PDIReports
{
    /// <summary>What the OBD service report (SAICOBDServiceReport) writes.</summary>
    public class SAICOBDServiceReportData
    {
        public string Vin { get; set; }
        public string FeatureKey { get; set; }
        public string Odometer { get; set; }
        public OBDServiceMsgData OBDDatas { get; set; }
    }

    /// <summary>The OBD service values read: OBDInfo's rows hold a parameter name and its value.</summary>
    public class OBDServiceMsgData
    {
        public string ParameterName { get; set; }
        public string ParameterValue { get; set; }
        public DataView OBDInfo { get; set; }
    }
}
