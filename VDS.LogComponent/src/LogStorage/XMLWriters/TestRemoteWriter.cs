/*
 * Logs a remote test as Reprogram > Remote > Test under parentNode and hands the Test element to
 * the base writer, which writes the entry's content inside it.
 */
using System.Xml;

namespace VDS.LogComponent.LogStorage.XMLWriters
{
    class TestRemoteWriter : XMLWriter
    {
        public override void WriteToXml(XmlNode parentNode)
        {
            XmlNode node = parentNode.OwnerDocument.CreateElement("Test");
            XmlNode nodeRemote = parentNode.OwnerDocument.CreateElement("Remote");
            XmlNode nodeReprogram = parentNode.OwnerDocument.CreateElement("Reprogram");
            parentNode.AppendChild(nodeReprogram);
            nodeReprogram.AppendChild(nodeRemote);
            nodeRemote.AppendChild(node);
            base.WriteToXml(node);
        }
    }
}
