/*
 * Reads a version XML file from the folder returned by Utils.Dataset.GetFilePath("Dataset") and
 * exposes its VersionInfo/Version text as DatasetVersion. The first read of Instance builds the
 * object. Later reads reuse it and never reread the file.
 */
using System;
using System.IO;
using System.Xml;
using VDS.Utils;

namespace VDS.Version
{
    internal class Dataset
    {
        private XmlDocument _doc;
        private static Dataset _instance;

        /// <summary>
        /// This default is overwritten whenever construction finishes, either with the file's text
        /// or with "???".
        /// </summary>
        private string _datasetVer = "001";

        private Dataset(string verPath)
        {
            using (StreamReader sr = new StreamReader(verPath))
            {
                _doc = new XmlDocument();
                _doc.Load(sr);
                // Only the node lookup is guarded. If the node is absent, SelectSingleNode returns
                // null and InnerText throws, which gives "???". A missing file or malformed XML
                // throws out of the constructor, so _instance stays null and the next Instance
                // read tries again.
                try
                {
                    _datasetVer = _doc.SelectSingleNode("VersionInfo/Version").InnerText;
                }
                catch (Exception)
                    {
                    _datasetVer = "???";
                }
            }
        }

        public string DatasetVersion
        {
            get { return _datasetVer; }
        }

        public static Dataset Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new Dataset(Utils.Dataset.GetFilePath("Dataset") + "\\VersionDataset.xml");
                }
                return _instance;
            }
        }

    }
}
