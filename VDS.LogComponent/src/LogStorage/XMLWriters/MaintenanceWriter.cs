/*
 * Writes a maintenance shortcut entry as Shortcut > Maintenance > Function beneath parentNode, and
 * the base writer fills Function. parentNode must not be an XmlDocument itself, whose
 * OwnerDocument is null.
 */
using System.Xml;

namespace VDS.LogComponent.LogStorage.XMLWriters
{
    class MaintenanceWriter : XMLWriter
    {
        public override void WriteToXml(XmlNode parentNode)
        {
            XmlNode nodeShortcut = parentNode.OwnerDocument.CreateElement("Shortcut");
            XmlNode nodeMaintenance = parentNode.OwnerDocument.CreateElement("Maintenance");
            XmlNode node = parentNode.OwnerDocument.CreateElement("Function");
            parentNode.AppendChild(nodeShortcut);
            nodeShortcut.AppendChild(nodeMaintenance);
            nodeMaintenance.AppendChild(node);
            base.WriteToXml(node);
        }
    }
}
