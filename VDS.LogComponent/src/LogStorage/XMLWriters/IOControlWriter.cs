/*
 * Writes an IOControl function entry: it creates a BasicDiagnostic element under parentNode, nests
 * IOControl inside it, and lets the base writer fill that IOControl element.
 */
using System.Xml;

namespace VDS.LogComponent.LogStorage.XMLWriters
{
    class IOControlWriter : XMLWriter
    {
        public override void WriteToXml(XmlNode parentNode)
        {
            XmlNode node = parentNode.OwnerDocument.CreateElement("IOControl");
            XmlNode nodeBasicDiagnostic = parentNode.OwnerDocument.CreateElement("BasicDiagnostic");
            parentNode.AppendChild(nodeBasicDiagnostic);
            nodeBasicDiagnostic.AppendChild(node);
            base.WriteToXml(node);
        }
    }
}
