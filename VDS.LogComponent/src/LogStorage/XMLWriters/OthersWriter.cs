/*
 * Creates Shortcut > Others > Function beneath parentNode for functions logged as Others, and
 * passes the Function element to the base writer for its content.
 */
using System.Xml;

namespace VDS.LogComponent.LogStorage.XMLWriters
{
    class OthersWriter : XMLWriter
    {
        public override void WriteToXml(XmlNode parentNode)
        {
            XmlNode nodeShortcut = parentNode.OwnerDocument.CreateElement("Shortcut");
            XmlNode nodeOthers = parentNode.OwnerDocument.CreateElement("Others");
            XmlNode node = parentNode.OwnerDocument.CreateElement("Function");
            parentNode.AppendChild(nodeShortcut);
            nodeShortcut.AppendChild(nodeOthers);
            nodeOthers.AppendChild(node);
            base.WriteToXml(node);
        }
    }

}
