/*
 * Writes one entry as BasicDiagnostic/VehicleScan/ScanReport under parentNode. Each call makes its
 * own BasicDiagnostic element, and the base writer fills ScanReport with the queued data.
 */
using System.Xml;

namespace VDS.LogComponent.LogStorage.XMLWriters
{
    class ScanReportWriter : XMLWriter
    {
        public override void WriteToXml(XmlNode parentNode)
        {
            XmlNode scanReportNode = parentNode.OwnerDocument.CreateElement("ScanReport");
            XmlNode vehicleScanNode = parentNode.OwnerDocument.CreateElement("VehicleScan");
            XmlNode basicDiagNode = parentNode.OwnerDocument.CreateElement("BasicDiagnostic");
            parentNode.AppendChild(basicDiagNode);
            basicDiagNode.AppendChild(vehicleScanNode);
            vehicleScanNode.AppendChild(scanReportNode);
            base.WriteToXml(scanReportNode);
        }
    }
}
