/*
 * Two writers that wrap their entry in a new Reprogram element: ActiveKeyWriter nests
 * Reprogram/KeyMatch/Active and ActiveRemoteWriter nests Reprogram/Remote/Active. The path is
 * attached to parentNode first, then the base writer fills the innermost Active node.
 */
using System.Xml;

namespace VDS.LogComponent.LogStorage.XMLWriters
{
    class ActiveKeyWriter : XMLWriter
    {
        /// <summary>
        /// Each call adds a new Reprogram element, so two queued writers give two sibling Reprogram
        /// elements.
        /// </summary>
        public override void WriteToXml(XmlNode parentNode)
        {
            XmlNode activeNode = parentNode.OwnerDocument.CreateElement("Active");
            XmlNode keyMatchNode = parentNode.OwnerDocument.CreateElement("KeyMatch");
            XmlNode reprogrammingNode = parentNode.OwnerDocument.CreateElement("Reprogram");
            parentNode.AppendChild(reprogrammingNode);
            reprogrammingNode.AppendChild(keyMatchNode);
            keyMatchNode.AppendChild(activeNode);
            base.WriteToXml(activeNode);
        }
    }
    class ActiveRemoteWriter : XMLWriter
    {
        public override void WriteToXml(XmlNode parentNode)
        {
            XmlNode activeNode = parentNode.OwnerDocument.CreateElement("Active");
            // In this writer, the element held in keyMatchNode is named Remote.
            XmlNode keyMatchNode = parentNode.OwnerDocument.CreateElement("Remote");            
            XmlNode reprogrammingNode = parentNode.OwnerDocument.CreateElement("Reprogram");
            parentNode.AppendChild(reprogrammingNode);
            reprogrammingNode.AppendChild(keyMatchNode);
            keyMatchNode.AppendChild(activeNode);
            base.WriteToXml(activeNode);
        }
    }
}
