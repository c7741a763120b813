/*
 * Writes one entry as BasicDiagnostic/ECUInformation, only two levels deep, and lets the base
 * writer fill the ECUInformation node.
 */
using System.Xml;

namespace VDS.LogComponent.LogStorage.XMLWriters
{
    class ECUInformationWriter:XMLWriter
    {
        public override void WriteToXml(XmlNode parentNode)
        {
            XmlNode ecuInformationNode = parentNode.OwnerDocument.CreateElement("ECUInformation");
            XmlNode basicDiagNode = parentNode.OwnerDocument.CreateElement("BasicDiagnostic");
            parentNode.AppendChild(basicDiagNode);
            basicDiagNode.AppendChild(ecuInformationNode);
            base.WriteToXml(ecuInformationNode);
        }
    }
}
