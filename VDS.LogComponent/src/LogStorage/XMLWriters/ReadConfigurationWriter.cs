/*
 * Logs a configuration read as Reprogram > Configuration > Read beneath parentNode. The elements
 * come from parentNode's OwnerDocument, so parentNode cannot be the XmlDocument itself, whose
 * OwnerDocument is null.
 */
using System.Xml;

namespace VDS.LogComponent.LogStorage.XMLWriters
{
    class ReadConfigurationWriter:XMLWriter
    {
        public override void WriteToXml(XmlNode parentNode)
        {
            XmlNode node = parentNode.OwnerDocument.CreateElement("Read");
            XmlNode nodeConfiguration = parentNode.OwnerDocument.CreateElement("Configuration");
            XmlNode nodeReprogram = parentNode.OwnerDocument.CreateElement("Reprogram");
            parentNode.AppendChild(nodeReprogram);
            nodeReprogram.AppendChild(nodeConfiguration);
            nodeConfiguration.AppendChild(node);
            base.WriteToXml(node);
        }
    }
}
