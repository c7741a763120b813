using System;
using System.IO;
using System.Xml;

namespace VDS.Version
{
    /// <summary>The program's version, pack time and patch, from ..\VDSCommon\VDS\VersionVDS.xml ("???" where unreadable).</summary>
    internal class VDS
    {
        private static VDS _instance;

        private string _vdsVer = "???";
        private string _packTime = "???";
        private string _patchVer = "???";

        private VDS(string verPath)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                using (StreamReader sr = new StreamReader(verPath))
                {
                    doc.Load(sr);
                }
                _vdsVer = doc.SelectSingleNode("VersionInfo/Version").InnerText;
                _packTime = doc.SelectSingleNode("VersionInfo/PackTime")?.InnerText ?? "???";
                _patchVer = doc.SelectSingleNode("VersionInfo/Patch")?.InnerText ?? "???";
            }
            catch (Exception)
            {
            }
        }

        public string VDSVersion
        {
            get { return _vdsVer; }
        }

        public string VDSPackTime
        {
            get { return _packTime; }
        }

        public string PatchVersion
        {
            get { return _patchVer; }
        }

        public static VDS Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new VDS("..\\VDSCommon\\VDS\\VersionVDS.xml");
                }
                return _instance;
            }
        }
    }
}
