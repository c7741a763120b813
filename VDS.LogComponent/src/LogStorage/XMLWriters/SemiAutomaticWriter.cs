/*
 * Writes semi-automatic vehicle identification as VehicleIdentify > SemiAutomatic under
 * parentNode, with the base writer filling SemiAutomatic; the manual writer uses the same outer
 * element.
 */
using System.Xml;

namespace VDS.LogComponent.LogStorage.XMLWriters
{
    class SemiAutomaticWriter : XMLWriter
    {
        public override void WriteToXml(XmlNode parentNode)
        {
            XmlNode nodeVehicleIdentify = parentNode.OwnerDocument.CreateElement("VehicleIdentify");
            XmlNode node = parentNode.OwnerDocument.CreateElement("SemiAutomatic");
            parentNode.AppendChild(nodeVehicleIdentify);
            nodeVehicleIdentify.AppendChild(node);
            base.WriteToXml(node);
        }
    }
}
