using System.Data;
using System.Drawing;

namespace VDS.PDIReports
{
    /// <summary>What the PDI report (MG3EUPDIReport) prints for one vehicle.</summary>
    public class GALBERAReportData
    {
        public string VehicleSeries { get; set; }
        public string Vin { get; set; }
        public string Odometer { get; set; }
        public string Transponders { get; set; }
        public string PowerMode { get; set; }
        public string ServiceDue { get; set; }
        public string ServiceDistance { get; set; }
        public string FeatureKey { get; set; }
        /// <summary>The report's table; no table is printed while it is null.</summary>
        public DataView data { get; set; }
        /// <summary>Drawn under the text where set.</summary>
        public Image Watermark { get; set; }
    }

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
