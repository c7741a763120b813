/*
 * Logs a key read as Reprogram > KeyMatch > Read below parentNode, then lets the base writer fill
 * the Read element; a new chain is added on every call.
 */
using System.Xml;

namespace VDS.LogComponent.LogStorage.XMLWriters
{
    class ReadKeyWriter : XMLWriter
    {
        public override void WriteToXml(XmlNode parentNode)
        {
            XmlNode node = parentNode.OwnerDocument.CreateElement("Read");
            XmlNode nodeKeyMatch = parentNode.OwnerDocument.CreateElement("KeyMatch");
            XmlNode nodeReprogram = parentNode.OwnerDocument.CreateElement("Reprogram");
            parentNode.AppendChild(nodeReprogram);
            nodeReprogram.AppendChild(nodeKeyMatch);
            nodeKeyMatch.AppendChild(node);
            base.WriteToXml(node);
        }
    }
}
