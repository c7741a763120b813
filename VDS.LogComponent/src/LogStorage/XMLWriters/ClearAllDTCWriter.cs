/*
 * Writes one entry as BasicDiagnostic/VehicleScan/ClearAllDTC under parentNode. Each call creates
 * its own BasicDiagnostic element, and the base writer fills ClearAllDTC with the queued data.
 */
using System.Xml;

namespace VDS.LogComponent.LogStorage.XMLWriters
{
    class ClearAllDTCWriter : XMLWriter
    {
        public override void WriteToXml(XmlNode parentNode)
        {
            XmlNode clearAllDtcNode = parentNode.OwnerDocument.CreateElement("ClearAllDTC");
            XmlNode vehicleScanNode = parentNode.OwnerDocument.CreateElement("VehicleScan");
            XmlNode basicDiagNode = parentNode.OwnerDocument.CreateElement("BasicDiagnostic");
            parentNode.AppendChild(basicDiagNode);
            basicDiagNode.AppendChild(vehicleScanNode);
            vehicleScanNode.AppendChild(clearAllDtcNode);
            base.WriteToXml(clearAllDtcNode);
        }
    }
}
