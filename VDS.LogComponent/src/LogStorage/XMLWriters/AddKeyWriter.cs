/*
 * Two writers that add one entry under a new Reprogram element: AddKeyWriter uses
 * Reprogram/KeyMatch/Add and AddRemoteWriter uses Reprogram/Remote/Add. The base writer then
 * writes attributes, ECU info, parameters and the Unit into the Add node.
 */
using System.Xml;

namespace VDS.LogComponent.LogStorage.XMLWriters
{
    class AddKeyWriter : XMLWriter
    {
        public override void WriteToXml(XmlNode parentNode)
        {
            XmlNode addNode = parentNode.OwnerDocument.CreateElement("Add");
            XmlNode keyMatchNode = parentNode.OwnerDocument.CreateElement("KeyMatch");
            XmlNode reprogrammingNode = parentNode.OwnerDocument.CreateElement("Reprogram");
            parentNode.AppendChild(reprogrammingNode);
            reprogrammingNode.AppendChild(keyMatchNode);
            keyMatchNode.AppendChild(addNode);
            base.WriteToXml(addNode);
        }
    }

    class AddRemoteWriter : XMLWriter
    {
        public override void WriteToXml(XmlNode parentNode)
        {
            XmlNode addNode = parentNode.OwnerDocument.CreateElement("Add");
            // Here keyMatchNode holds an element named Remote.
            XmlNode keyMatchNode = parentNode.OwnerDocument.CreateElement("Remote");
            XmlNode reprogrammingNode = parentNode.OwnerDocument.CreateElement("Reprogram");
            parentNode.AppendChild(reprogrammingNode);
            reprogrammingNode.AppendChild(keyMatchNode);
            keyMatchNode.AppendChild(addNode);
            base.WriteToXml(addNode);
        }
    }
}
