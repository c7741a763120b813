/*
 * Writes one entry as Reprogram/KeyMatch/Disable under parentNode. A new Reprogram element is made
 * on each call, and the base writer fills the Disable node.
 */
using System.Xml;

namespace VDS.LogComponent.LogStorage.XMLWriters
{
    class DisableKeyWriter : XMLWriter
    {
        public override void WriteToXml(XmlNode parentNode)
        {
            XmlNode disableNode = parentNode.OwnerDocument.CreateElement("Disable");
            XmlNode keyMatchNode = parentNode.OwnerDocument.CreateElement("KeyMatch");
            XmlNode reprogrammingNode = parentNode.OwnerDocument.CreateElement("Reprogram");
            parentNode.AppendChild(reprogrammingNode);
            reprogrammingNode.AppendChild(keyMatchNode);
            keyMatchNode.AppendChild(disableNode);
            base.WriteToXml(disableNode);
        }
    }
}
