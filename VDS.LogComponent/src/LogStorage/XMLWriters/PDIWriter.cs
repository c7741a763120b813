/*
 * Writes a PDI shortcut entry as Shortcut > PDI > Function under parentNode, with the base writer
 * filling the innermost Function element.
 */
using System.Xml;

namespace VDS.LogComponent.LogStorage.XMLWriters
{
    class PDIWriter:XMLWriter
    {
        public override void WriteToXml(XmlNode parentNode)
        {
            XmlNode nodeShortcut = parentNode.OwnerDocument.CreateElement("Shortcut");
            XmlNode nodePDI = parentNode.OwnerDocument.CreateElement("PDI");
            XmlNode node = parentNode.OwnerDocument.CreateElement("Function");
            parentNode.AppendChild(nodeShortcut);
            nodeShortcut.AppendChild(nodePDI);
            nodePDI.AppendChild(node);
            base.WriteToXml(node);
        }
    }
}
