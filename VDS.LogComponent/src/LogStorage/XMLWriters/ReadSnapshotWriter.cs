/*
 * Writes a snapshot read as BasicDiagnostic > DTC > ReadSnapshot beneath parentNode, with the base
 * writer writing the function content into ReadSnapshot.
 */
using System.Xml;

namespace VDS.LogComponent.LogStorage.XMLWriters
{
    class ReadSnapshotWriter : XMLWriter
    {
        public override void WriteToXml(XmlNode parentNode)
        {
            XmlNode node = parentNode.OwnerDocument.CreateElement("ReadSnapshot");
            XmlNode nodeDTC = parentNode.OwnerDocument.CreateElement("DTC");
            XmlNode nodeBasicDiagnostic = parentNode.OwnerDocument.CreateElement("BasicDiagnostic");
            parentNode.AppendChild(nodeBasicDiagnostic);
            nodeBasicDiagnostic.AppendChild(nodeDTC);
            nodeDTC.AppendChild(node);
            base.WriteToXml(node);
        }
    }
}
