/*
 * Logs a calibration search as Reprogram > Reprogramming > Search under parentNode, then passes
 * Search to the base writer; the import authorization writer builds the same first two levels.
 */
using System.Xml;

namespace VDS.LogComponent.LogStorage.XMLWriters
{
    class SearchCalibrationWriter : XMLWriter
    {
        public override void WriteToXml(XmlNode parentNode)
        {
            XmlNode node = parentNode.OwnerDocument.CreateElement("Search");
            XmlNode nodeReprogramming = parentNode.OwnerDocument.CreateElement("Reprogramming");
            XmlNode nodeReprogram = parentNode.OwnerDocument.CreateElement("Reprogram");
            parentNode.AppendChild(nodeReprogram);
            nodeReprogram.AppendChild(nodeReprogramming);
            nodeReprogramming.AppendChild(node);
           base.WriteToXml(node);
        }
    }

}
