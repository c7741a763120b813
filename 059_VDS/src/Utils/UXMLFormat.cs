using System.IO;
using System.Text;
using System.Xml;

namespace VDS.Utils
{
    public static class UXMLFormat
    {
        /// <summary>The XML text indented, one element a line.</summary>
        public static string FormatXml(string xml)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);
            StringBuilder sb = new StringBuilder();
            using (XmlWriter writer = XmlWriter.Create(new StringWriter(sb), new XmlWriterSettings { Indent = true, OmitXmlDeclaration = true }))
            {
                doc.Save(writer);
            }
            return sb.ToString();
        }
    }
}
