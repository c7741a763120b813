/*
 * Writes a configuration save as Reprogram > Configuration > Save under parentNode. The elements
 * are created from its OwnerDocument, so parentNode must be a node inside a document, not the
 * document itself.
 */
using System.Xml;

namespace VDS.LogComponent.LogStorage.XMLWriters
{
    class SaveConfigurationWriter:XMLWriter
    {
        public override void WriteToXml(XmlNode parentNode)
        {
            XmlNode node = parentNode.OwnerDocument.CreateElement("Save");
            XmlNode nodeConfiguration = parentNode.OwnerDocument.CreateElement("Configuration");
            XmlNode nodeReprogram = parentNode.OwnerDocument.CreateElement("Reprogram");
            parentNode.AppendChild(nodeReprogram);
            nodeReprogram.AppendChild(nodeConfiguration);
            nodeConfiguration.AppendChild(node);
            base.WriteToXml(node);
        }
    }

}
