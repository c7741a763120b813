/*
 * Reads a version XML file through a relative path and exposes its VersionInfo/Version text as
 * ELCVersion. The object is created on the first read of Instance and cached for later reads.
 */
using System;
using System.IO;
using System.Xml;

namespace VDS.Version
{
    internal class ELC
    {
        private XmlDocument _doc;
        private static ELC _instance;

        private string _elcVer = "001";

        private ELC(string verPath)
        {
            // The whole load sits inside the try. A missing file, bad XML or absent node each
            // yield "???", and the object is still created and cached.
            try
            {
                using (StreamReader sr = new StreamReader(verPath))
                {
                    _doc = new XmlDocument();
                    _doc.Load(sr);

                }
                _elcVer = _doc.SelectSingleNode("VersionInfo/Version").InnerText;
            }
            catch (Exception)
            {
                _elcVer = "???";
            }
        }

        public string ELCVersion
        {
            get { return _elcVer; }
        }

        public static ELC Instance
        {
            get
            {
                if (_instance == null)
                {
                    // This relative path resolves against the process's current working directory.
                    _instance = new ELC("..\\VDSCommon\\ELC\\VersionELC.xml");
                }
                return _instance;
            }
        }

    }
}
