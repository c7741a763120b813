/*
 * Writes one entry as Reprogram/Remote/Read under parentNode. The variables addNode and
 * keyMatchNode hold the Read and Remote elements, and the base writer fills Read.
 */
using System.Xml;

namespace VDS.LogComponent.LogStorage.XMLWriters
{
    class ReadRemotetWriter : XMLWriter
    {
        public override void WriteToXml(XmlNode parentNode)
        {
            XmlNode addNode = parentNode.OwnerDocument.CreateElement("Read");
            XmlNode keyMatchNode = parentNode.OwnerDocument.CreateElement("Remote");
            XmlNode reprogrammingNode = parentNode.OwnerDocument.CreateElement("Reprogram");
            parentNode.AppendChild(reprogrammingNode);
            reprogrammingNode.AppendChild(keyMatchNode);
            keyMatchNode.AppendChild(addNode);
            base.WriteToXml(addNode);
        }
    }
}
