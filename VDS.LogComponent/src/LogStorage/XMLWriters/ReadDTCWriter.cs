/*
 * Writes a DTC read as BasicDiagnostic > DTC > ReadDTC under parentNode and hands ReadDTC to the
 * base writer; the snapshot writer uses the same DTC wrapper with ReadSnapshot.
 */
using System.Xml;

namespace VDS.LogComponent.LogStorage.XMLWriters
{
    class ReadDTCWriter : XMLWriter
    {
        public override void WriteToXml(XmlNode parentNode)
        {
            XmlNode node = parentNode.OwnerDocument.CreateElement("ReadDTC");
            XmlNode nodeDTC = parentNode.OwnerDocument.CreateElement("DTC");
            XmlNode nodeBasicDiagnostic = parentNode.OwnerDocument.CreateElement("BasicDiagnostic");
            parentNode.AppendChild(nodeBasicDiagnostic);
            nodeBasicDiagnostic.AppendChild(nodeDTC);
            nodeDTC.AppendChild(node);
            base.WriteToXml(node);
        }
    }
}
