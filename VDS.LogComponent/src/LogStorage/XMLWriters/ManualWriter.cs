/*
 * Logs manual vehicle identification as VehicleIdentify > Manual under rootNode and has the base
 * writer fill the Manual element.
 */
using System.Xml;

namespace VDS.LogComponent.LogStorage.XMLWriters
{
    class ManualWriter:XMLWriter
    {
        public override void WriteToXml(XmlNode rootNode)
        {
            XmlNode node = rootNode.OwnerDocument.CreateElement("Manual");
            XmlNode nodeVehicleIdentify = rootNode.OwnerDocument.CreateElement("VehicleIdentify");
            rootNode.AppendChild(nodeVehicleIdentify);
            nodeVehicleIdentify.AppendChild(node);
            base.WriteToXml(node);
        }
    }
}
