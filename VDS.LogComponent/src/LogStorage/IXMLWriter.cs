/*
 * Contract for objects that write their content beneath a given XmlNode.
 */
using System.Xml;

namespace VDS.LogComponent.LogStorage
{
    interface IXMLWriter
    {
        void WriteToXml(XmlNode node);
    }
}
