using System.Data;
using System.IO;
using System.Security;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace VDS.Utils
{
    /// <summary>Report data as XML fragments: a table's rows, or an object's properties.</summary>
    public static class DataToXml
    {
        /// <summary>
        /// &lt;listName&gt; then the view's rows as &lt;rowName&gt; elements of their columns, in the
        /// DocumentElement wrapper that DataTable writes (callers strip it), then &lt;/listName&gt;.
        /// </summary>
        public static string CDataToXml(DataView view, string listName, string rowName)
        {
            DataTable table = view.ToTable(rowName);
            StringBuilder sb = new StringBuilder();
            using (XmlWriter writer = XmlWriter.Create(sb, new XmlWriterSettings { OmitXmlDeclaration = true }))
            {
                table.WriteXml(writer);
            }
            return "<" + listName + ">" + sb + "</" + listName + ">";
        }

        /// <summary>&lt;name&gt; holding one element per public property of the object, with its value as text.</summary>
        public static string EntityDataToXml(string name, object entity)
        {
            StringBuilder sb = new StringBuilder("<" + name + ">");
            foreach (var property in entity.GetType().GetProperties())
            {
                sb.Append("<" + property.Name + ">" + SecurityElement.Escape(System.Convert.ToString(property.GetValue(entity, null)) ?? "") + "</" + property.Name + ">");
            }
            return sb.Append("</" + name + ">").ToString();
        }
    }

    /// <summary>XML text laid out with indented elements.</summary>
    public static class UXMLFormat
    {
        public static string FormatXml(string xml)
        {
            XDocument doc = XDocument.Parse(xml);
            return (doc.Declaration == null ? "" : doc.Declaration + "\n") + doc.ToString();
        }
    }

    /// <summary>The result code of a middleware operation that succeeded (galberaResult).</summary>
    public static class OperationResult
    {
        public const int SUCC = 0;
    }
}
