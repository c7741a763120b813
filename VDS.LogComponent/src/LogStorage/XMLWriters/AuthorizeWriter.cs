/*
 * Writes one entry as Reprogram/Reprogramming/Authorization under parentNode. The inner chain is
 * linked before Reprogram is attached, which gives the same tree, and the base writer fills
 * Authorization.
 */
using System.Xml;

namespace VDS.LogComponent.LogStorage.XMLWriters
{
    class AuthorizeWriter : XMLWriter
    {
        public override void WriteToXml(XmlNode parentNode)
        {
            XmlNode authorizationNode = parentNode.OwnerDocument.CreateElement("Authorization");
            XmlNode reprogrammingNode = parentNode.OwnerDocument.CreateElement("Reprogramming");
            XmlNode reprogramNode = parentNode.OwnerDocument.CreateElement("Reprogram");
            reprogramNode.AppendChild(reprogrammingNode);
            reprogrammingNode.AppendChild(authorizationNode);
            parentNode.AppendChild(reprogramNode);
            base.WriteToXml(authorizationNode);
        }
    }
}
