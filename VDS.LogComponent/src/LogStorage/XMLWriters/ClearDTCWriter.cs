/*
 * Writes one entry as BasicDiagnostic/DTC/ClearDTC under parentNode, then lets the base writer put
 * attributes, ECU info, parameters and the Unit inside ClearDTC.
 */
using System.Xml;

namespace VDS.LogComponent.LogStorage.XMLWriters
{
    class ClearDTCWriter : XMLWriter
    {
        public override void WriteToXml(XmlNode parentNode)
        {
            XmlNode clearDtcNode = parentNode.OwnerDocument.CreateElement("ClearDTC");
            XmlNode dtcNode = parentNode.OwnerDocument.CreateElement("DTC");
            XmlNode basicDiagNode = parentNode.OwnerDocument.CreateElement("BasicDiagnostic");
            parentNode.AppendChild(basicDiagNode);
            basicDiagNode.AppendChild(dtcNode);
            dtcNode.AppendChild(clearDtcNode);
            base.WriteToXml(clearDtcNode);
        }
    }
}
