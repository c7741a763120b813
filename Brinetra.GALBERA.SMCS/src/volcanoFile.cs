/*
 * Holds one file entry of the volcano config: an ECU part number, a volcano part number and a
 * volcano file name, each kept as an XML attribute. It handles its own XML through
 * IXmlSerializable. ReadXml loads the three attributes and moves the reader on, and WriteXml
 * writes them back. GetSchema reads a schema from the file path set in GetSchemaFileName.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;


namespace Brinetra.GALBERA.SMCS
{
    /// <summary>
    /// Summary description for volcanoFile.
    /// </summary>
    [Serializable()]
    public class volcanoFile : System.Xml.Serialization.IXmlSerializable
    {
        private string _ecuPartNumber;
        private string _volcanoPartNumber;
        private string _volcanoFileName;

        /// <summary>
        /// Path used only by GetSchema; it is neither read from nor written to XML.
        /// </summary>
        private string _getSchemaFileName;

        public volcanoFile()
        {
        }
        /// <summary>
        /// Overloaded constructor
        /// </summary>
        public volcanoFile(string ecuPartNumber)
        {
            // The other two numbers stay null here, so WriteXml leaves out their attributes until
            // they are set.
            _ecuPartNumber = ecuPartNumber;
        }


        [System.Xml.Serialization.XmlAttribute]
        public string ecuPartNumber
        {
            get { return _ecuPartNumber; }
            set { _ecuPartNumber = value; }
        }

        [System.Xml.Serialization.XmlAttribute]
        public string volcanoPartNumber
        {
            get { return _volcanoPartNumber; }
            set { _volcanoPartNumber = value; }
        }

        [System.Xml.Serialization.XmlAttribute]
        public string volcanoFileName
        {
            get { return _volcanoFileName; }
            set { _volcanoFileName = value; }
        }

        public string GetSchemaFileName
        {
            get { return _getSchemaFileName; }
            set { _getSchemaFileName = value; }
        }
        
        public XmlSchema GetSchema()
        {
            // The schema is read from the file named by GetSchemaFileName. GetSchemaFileName must be
            // set before this is called, because a null value makes it throw.
            StreamReader SchemaReader = new StreamReader(_getSchemaFileName); // This is your schema to validate the document above against
            XmlSchema Schema = new XmlSchema();
            Schema = XmlSchema.Read(SchemaReader, new ValidationEventHandler(ReaderSettings_ValidationEventHandler));
            XmlReaderSettings ReaderSettings = new XmlReaderSettings();
            ReaderSettings.ValidationType = ValidationType.Schema;
            ReaderSettings.Schemas.Add(Schema);
            return Schema;
        }

        public void ReadXml(XmlReader r)
        {
            // GetAttribute returns null for an attribute that is absent, so a missing attribute
            // leaves its field null.
            this._ecuPartNumber = r.GetAttribute("ecuPartNumber");
            this._volcanoPartNumber = r.GetAttribute("volcanoPartNumber");
            this._volcanoFileName = r.GetAttribute("volcanoFileName");
            // Moving past the element is needed so the serializer calling this carries on from the
            // next node rather than this one.
            r.Read();
        }

        public void WriteXml(XmlWriter w)
        {
            // ecuPartNumber is written in every case, while the two attributes below are written
            // only when not null.
            w.WriteAttributeString("ecuPartNumber", this._ecuPartNumber);
            if (_volcanoPartNumber != null)
                w.WriteAttributeString("volcanoPartNumber", this._volcanoPartNumber);
            if (_volcanoFileName != null)
                w.WriteAttributeString("volcanoFileName", this._volcanoFileName);
        }

        private void ReaderSettings_ValidationEventHandler(object sender, ValidationEventArgs args)
        {
        }
    }
}
