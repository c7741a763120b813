/*
 * Reads and writes one XML element as a file object. The name and fileType attributes go into
 * fields, and every other attribute goes into a name-value collection. WriteXml emits the same
 * attributes back, so the two methods round-trip each other.
 */
using System;
using System.Collections.Specialized;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Brinetra.GALBERA.SMCS
{
    /// <summary>
    /// One file of an assembly: its name, its type, and named attributes such as partNumber and
    /// filename, each written as an XML attribute.
    /// </summary>
    [Serializable]
    public class file : IXmlSerializable
    {
        private string _name;
        private st_fileType _fileType;
        /// <summary>
        /// Starts empty so that an instance made by the parameterless constructor can be filled by
        /// ReadXml.
        /// </summary>
        private NameValueCollection _attributes = new NameValueCollection();

        public enum st_fileType
        {
            software,
            data,
            network
        }

        public file()
        {
        }

        public file(string name, NameValueCollection attributes, st_fileType fileType)
        {
            _name = name;
            _attributes = attributes;
            _fileType = fileType;
        }

        public st_fileType fileType
        {
            get { return _fileType; }
        }

        public string filename
        {
            // Null when no filename attribute was read or supplied.
            get { return _attributes["filename"]; }
        }

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader r)
        {
            _name = r.GetAttribute("name");
            // Enum.Parse throws if fileType is missing or is not one of the enum names.
            _fileType = (st_fileType)Enum.Parse(typeof(st_fileType), r.GetAttribute("fileType"));
            while (r.MoveToNextAttribute())
            {
                if (r.Name != "name" && r.Name != "fileType")
                    _attributes.Add(r.Name, r.Value);
            }
            // Returns from the attributes to the element, so Skip consumes the whole element,
            // children included.
            r.MoveToElement();
            r.Skip();
        }

        public void WriteXml(XmlWriter w)
        {
            w.WriteAttributeString("name", _name);
            w.WriteAttributeString("fileType", _fileType.ToString());
            foreach (string key in _attributes.AllKeys)
                w.WriteAttributeString(key, _attributes[key]);
        }
    }
}
