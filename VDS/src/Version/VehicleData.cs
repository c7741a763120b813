using System;
using System.IO;
using System.Xml;

namespace VDS.Version
{
    /// <summary>The vehicle data's version, from ..\VDSCommon\VehicleData\VersionVehicleData.xml ("???" where unreadable).</summary>
    internal class VehicleData
    {
        private static VehicleData _instance;

        private string _vehicleDataVer = "???";

        private VehicleData(string verPath)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                using (StreamReader sr = new StreamReader(verPath))
                {
                    doc.Load(sr);
                }
                _vehicleDataVer = doc.SelectSingleNode("VersionInfo/Version").InnerText;
            }
            catch (Exception)
            {
            }
        }

        public string VehicleDataVersion
        {
            get { return _vehicleDataVer; }
        }

        public static VehicleData Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new VehicleData("..\\VDSCommon\\VehicleData\\VersionVehicleData.xml");
                }
                return _instance;
            }
        }
    }
}
