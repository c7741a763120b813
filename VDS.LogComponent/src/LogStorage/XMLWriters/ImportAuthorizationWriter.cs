/*
 * Builds the chain Reprogram > Reprogramming > ImportAuthorization, attaches Reprogram to
 * parentNode, then passes the innermost element to the base writer, so the base content lands
 * inside ImportAuthorization.
 */
using System.Xml;

namespace VDS.LogComponent.LogStorage.XMLWriters
{
    class ImportAuthorizationWriter : XMLWriter
    {
        public override void WriteToXml(XmlNode parentNode)
        {
            XmlNode node = parentNode.OwnerDocument.CreateElement("ImportAuthorization");
            XmlNode nodeReprogramming = parentNode.OwnerDocument.CreateElement("Reprogramming");
            XmlNode nodeReprogram = parentNode.OwnerDocument.CreateElement("Reprogram");
            nodeReprogram.AppendChild(nodeReprogramming);
            nodeReprogramming.AppendChild(node);
            parentNode.AppendChild(nodeReprogram);
            base.WriteToXml(node);
        }
    }

}
