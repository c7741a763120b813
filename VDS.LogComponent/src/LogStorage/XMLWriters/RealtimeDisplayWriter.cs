/*
 * Creates BasicDiagnostic > RealtimeDisplay under parentNode for a realtime data session and
 * passes RealtimeDisplay to the base writer for the logged content.
 */
using System.Xml;

namespace VDS.LogComponent.LogStorage.XMLWriters
{
    class RealtimeDisplayWriter : XMLWriter
    {
        public override void WriteToXml(XmlNode parentNode)
        {
            XmlNode node = parentNode.OwnerDocument.CreateElement("RealtimeDisplay");
            XmlNode nodeBasicDiagnostic = parentNode.OwnerDocument.CreateElement("BasicDiagnostic");
            parentNode.AppendChild(nodeBasicDiagnostic);
            nodeBasicDiagnostic.AppendChild(node);
            base.WriteToXml(node);
        }
    }
}
