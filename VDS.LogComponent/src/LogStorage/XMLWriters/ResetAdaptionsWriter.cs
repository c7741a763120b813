/*
 * Logs an adaption reset as Shortcut > ResetAdaptions > Function beneath parentNode. As in the
 * other shortcut writers, the base writer fills Function, and only the middle element name
 * differs.
 */
using System.Xml;

namespace VDS.LogComponent.LogStorage.XMLWriters
{
    class ResetAdaptionsWriter : XMLWriter
    {
        public override void WriteToXml(XmlNode parentNode)
        {
            XmlNode nodeShortcut = parentNode.OwnerDocument.CreateElement("Shortcut");
            XmlNode nodeResetAdaptions = parentNode.OwnerDocument.CreateElement("ResetAdaptions");
            XmlNode node = parentNode.OwnerDocument.CreateElement("Function");
            parentNode.AppendChild(nodeShortcut);
            nodeShortcut.AppendChild(nodeResetAdaptions);
            nodeResetAdaptions.AppendChild(node);
            base.WriteToXml(node);
        }
    }
}
