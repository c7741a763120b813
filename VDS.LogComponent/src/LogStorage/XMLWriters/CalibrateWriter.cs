/*
 * Writes one entry as Reprogram/Reprogramming/Calibrate under parentNode, attaching each level
 * before the next. The base writer then fills the Calibrate node with the queued data.
 */
using System.Xml;

namespace VDS.LogComponent.LogStorage.XMLWriters
{
    class CalibrateWriter : XMLWriter
    {
        public override void WriteToXml(XmlNode parentNode)
        {
            XmlNode calibrateNode = parentNode.OwnerDocument.CreateElement("Calibrate");
            XmlNode reprogrammingNode = parentNode.OwnerDocument.CreateElement("Reprogramming");
            XmlNode reprogramNode = parentNode.OwnerDocument.CreateElement("Reprogram");
            parentNode.AppendChild(reprogramNode);
            reprogramNode.AppendChild(reprogrammingNode);
            reprogrammingNode.AppendChild(calibrateNode);
            base.WriteToXml(calibrateNode);
        }
    }
}
