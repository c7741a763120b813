using System.Data;
using System.Drawing;

namespace VDS.PDIReports
{
    /// <summary>What the PDI report (MG3EUPDIReport) prints: the vehicle's readings, filled by the PDI print routine.</summary>
    public class GALBERAReportData
    {
        public string Vin { get; set; }
        public string FeatureKey { get; set; }
        public string VehicleSeries { get; set; }
        public string Odometer { get; set; }
        public string ServiceTime { get; set; }
        public string ServiceDue { get; set; }
        public string ServiceDistance { get; set; }
        public string PowerMode { get; set; }
        public string Transponders { get; set; }
        public Image Watermark { get; set; }
        public DataView data { get; set; }
    }
}
