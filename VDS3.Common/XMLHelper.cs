using System.IO;
using System.Xml;

namespace VDS3.Common
{
    /// <summary>
    /// Reads and writes single nodes of an XML file by XPath.
    /// </summary>
    public static class XMLHelper
    {
        /// <summary>
        /// The callers build Windows paths; saving one as it is would make a file named with
        /// backslashes on Unix.
        /// </summary>
        private static string Map(string path)
        {
            return path.Replace('\\', Path.DirectorySeparatorChar);
        }

        /// <summary>
        /// Returns the node at xpath in the file, or null when the node is missing.
        /// </summary>
        public static XmlNode GetXmlNodeByXpath(string xmlFileName, string xpath)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(Map(xmlFileName));
            return doc.SelectSingleNode(xpath);
        }

        /// <summary>
        /// Sets the text of the child nodeName under xpath, creating the child when it is missing.
        /// </summary>
        public static bool CreateOrUpdateXmlNodeByXPath(string xmlFileName, string xpath, string nodeName, string innerText)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(Map(xmlFileName));
            XmlNode parent = doc.SelectSingleNode(xpath);
            if (parent == null)
            {
                return false;
            }
            XmlNode node = parent.SelectSingleNode(nodeName);
            if (node == null)
            {
                node = parent.AppendChild(doc.CreateElement(nodeName));
            }
            node.InnerText = innerText;
            doc.Save(Map(xmlFileName));
            return true;
        }

        /// <summary>
        /// Sets the attribute of the node at xpath, creating the attribute when it is missing.
        /// </summary>
        public static bool CreateOrUpdateXmlAttributeByXPath(string xmlFileName, string xpath, string attributeName, string value)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(Map(xmlFileName));
            XmlElement node = doc.SelectSingleNode(xpath) as XmlElement;
            if (node == null)
            {
                return false;
            }
            node.SetAttribute(attributeName, value);
            doc.Save(Map(xmlFileName));
            return true;
        }
    }
}
