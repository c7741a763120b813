/*
 * Records a configuration import as parentNode > Reprogram > Configuration > Import, with the base
 * writer writing into Import; each call adds a new chain rather than reusing existing wrapper
 * elements.
 */
using System.Xml;

namespace VDS.LogComponent.LogStorage.XMLWriters
{
    class ImportConfigurationWriter:XMLWriter
    {
        public override void WriteToXml(XmlNode parentNode)
        {
            XmlNode node = parentNode.OwnerDocument.CreateElement("Import");
            XmlNode nodeConfiguration = parentNode.OwnerDocument.CreateElement("Configuration");
            XmlNode nodeReprogram = parentNode.OwnerDocument.CreateElement("Reprogram");
            parentNode.AppendChild(nodeReprogram);
            nodeReprogram.AppendChild(nodeConfiguration);
            nodeConfiguration.AppendChild(node);
            base.WriteToXml(node);
        }
    }
}
