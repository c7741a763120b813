using System;
using System.IO;
using System.Windows.Forms;
using System.Xml.Linq;

namespace VDS.Version
{
    /// <summary>
    /// The program's version, from VersionInfo.xml beside it (&lt;VersionInfo release="012" sp="005" packTime=".."/&gt;,
    /// as the update tool reads it): the release, its service pack (the patch) and when it was packed.
    /// "???" where the file can't be read.
    /// </summary>
    internal class VDS
    {
        private static VDS _instance;

        private VDS(string verPath)
        {
            try
            {
                XElement info = XDocument.Load(verPath).Element("VersionInfo");
                VDSVersion = info.Attribute("release").Value;
                PatchVersion = (string)info.Attribute("sp");
                VDSPackTime = (string)info.Attribute("packTime") ?? "";
            }
            catch (Exception)
            {
                VDSVersion = "???";
                VDSPackTime = "";
            }
        }

        public string VDSVersion { get; private set; }
        /// <summary>The service pack; null where there is none.</summary>
        public string PatchVersion { get; private set; }
        public string VDSPackTime { get; private set; }

        public static VDS Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new VDS(Path.Combine(Application.StartupPath, "VersionInfo.xml"));
                }
                return _instance;
            }
        }
    }

    /// <summary>The vehicle data's version, from ../VDSCommon/VehicleData/VersionVehicleData.xml (VersionInfo/Version), as ELC's; "???" where it can't be read.</summary>
    internal class VehicleData
    {
        private static VehicleData _instance;

        private VehicleData(string verPath)
        {
            try
            {
                VehicleDataVersion = XDocument.Load(verPath).Element("VersionInfo").Element("Version").Value;
            }
            catch (Exception)
            {
                VehicleDataVersion = "???";
            }
        }

        public string VehicleDataVersion { get; private set; }

        public static VehicleData Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new VehicleData(Path.Combine("..", "VDSCommon", "VehicleData", "VersionVehicleData.xml"));
                }
                return _instance;
            }
        }
    }
}
