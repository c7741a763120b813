/*
 * Writes a replacement entry as Reprogram > Replacement under parentNode, one nesting level
 * shallower than the other Reprogram writers, and the base writer then writes into Replacement.
 */
using System.Xml;

namespace VDS.LogComponent.LogStorage.XMLWriters
{
    class ReplacementWriter:XMLWriter
    {
        public override void WriteToXml(XmlNode parentNode)
        {
            XmlNode node = parentNode.OwnerDocument.CreateElement("Replacement");
            XmlNode nodeReprogram = parentNode.OwnerDocument.CreateElement("Reprogram");
            parentNode.AppendChild(nodeReprogram);
            nodeReprogram.AppendChild(node);
            base.WriteToXml(node);
        }
    }
}
