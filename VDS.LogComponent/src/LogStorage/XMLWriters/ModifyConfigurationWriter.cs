/*
 * Writes a configuration change as Reprogram > Configuration > Modify under parentNode, and the
 * base writer then writes into Modify; the Read, Save and Import configuration writers use the
 * same layout apart from the last element.
 */
using System.Xml;

namespace VDS.LogComponent.LogStorage.XMLWriters
{
    class ModifyConfigurationWriter : XMLWriter
    {
        public override void WriteToXml(XmlNode parentNode)
        {
            XmlNode node = parentNode.OwnerDocument.CreateElement("Modify");
            XmlNode nodeConfiguration = parentNode.OwnerDocument.CreateElement("Configuration");
            XmlNode nodeReprogram = parentNode.OwnerDocument.CreateElement("Reprogram");
            parentNode.AppendChild(nodeReprogram);
            nodeReprogram.AppendChild(nodeConfiguration);
            nodeConfiguration.AppendChild(node);
            base.WriteToXml(node);
        }
    }

}
