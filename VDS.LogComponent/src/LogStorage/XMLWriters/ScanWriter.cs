/*
 * Records a vehicle scan as BasicDiagnostic > VehicleScan > Scan beneath parentNode and lets the
 * base writer fill the Scan element; repeated calls add separate BasicDiagnostic chains.
 */
using System.Xml;

namespace VDS.LogComponent.LogStorage.XMLWriters
{
    class ScanWriter : XMLWriter
    {
        public override void WriteToXml(XmlNode parentNode)
        {
            XmlNode node = parentNode.OwnerDocument.CreateElement("Scan");
            XmlNode nodeVehicleScan = parentNode.OwnerDocument.CreateElement("VehicleScan");
            XmlNode nodeBasicDiagnostic = parentNode.OwnerDocument.CreateElement("BasicDiagnostic");
            parentNode.AppendChild(nodeBasicDiagnostic);
            nodeBasicDiagnostic.AppendChild(nodeVehicleScan);
            nodeVehicleScan.AppendChild(node);
            base.WriteToXml(node);
        }
    }
}
