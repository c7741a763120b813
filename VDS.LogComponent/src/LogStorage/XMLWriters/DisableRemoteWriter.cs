/*
 * Writes one entry as Reprogram/Remote/Disable under parentNode. The element stored in
 * keyMatchNode is named Remote, and the base writer fills the Disable node.
 */
using System.Xml;

namespace VDS.LogComponent.LogStorage.XMLWriters
{
    class DisableRemoteWriter : XMLWriter
    {
        public override void WriteToXml(XmlNode parentNode)
        {
            XmlNode disableNode = parentNode.OwnerDocument.CreateElement("Disable");
            XmlNode keyMatchNode = parentNode.OwnerDocument.CreateElement("Remote");
            XmlNode reprogrammingNode = parentNode.OwnerDocument.CreateElement("Reprogram");
            parentNode.AppendChild(reprogrammingNode);
            reprogrammingNode.AppendChild(keyMatchNode);
            keyMatchNode.AppendChild(disableNode);
            base.WriteToXml(disableNode);
        }
    }
}
