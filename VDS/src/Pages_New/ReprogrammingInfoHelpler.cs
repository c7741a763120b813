using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using VDS.Units;

namespace VDS.Utils
{
    /// <summary>
    /// What the key-match and replacement pages read from the vehicle's reprogramming file
    /// (Data/Reprogramming/&lt;model&gt;/ReprogrammingFramework.xml, as the scan page reads it):
    /// a family's key-match unit and a replaceable unit's security access.
    /// </summary>
    public static class ReprogrammingInfoHelpler
    {
        /// <summary>The file's Vehicle element when it is the identified vehicle's, else null.</summary>
        private static XElement VehicleElement()
        {
            string model = VDSCenter.Vehicle.InternalModel;
            string path = Path.Combine(VDSCore.VdsExeDirectory, "Data", "Reprogramming", model, "ReprogrammingFramework.xml");
            if (!File.Exists(path))
            {
                return null;
            }
            XElement vehicle = XDocument.Load(path).Element("Reprogramming").Element("Vehicle");
            return vehicle.Attribute("name").Value == model ? vehicle : null;
        }

        /// <summary>The security property of an ECU's access element (EKM, ECUR), or null where it has none.</summary>
        private static SecurityProperty Property(XElement ecu, string access)
        {
            XElement element = ecu.Element("SecurityAccess") == null ? null : ecu.Element("SecurityAccess").Element(access);
            if (element == null)
            {
                return null;
            }
            SecurityProperty property = new SecurityProperty { Name = element.Name.LocalName, Logic = bool.Parse(element.Attribute("logic").Value) };
            if (property.Logic)
            {
                property.SeedLength = int.Parse(element.Attribute("seedLength").Value);
                property.ReqSeed = element.Attribute("reqSeed").Value;
                property.SendKey = element.Attribute("sendKey").Value;
                property.AlgorithmNum = Convert.ToInt32(element.Attribute("algrithmNum").Value, 16);
            }
            return property;
        }

        /// <summary>Sets the family's key-match unit (for PEPS its PEPS one) from the file.</summary>
        public static void GetKeyMatchInfo(Family family)
        {
            XElement vehicle = VehicleElement();
            XElement familyElement = vehicle == null || vehicle.Element("ECUKeyMatch") == null ? null
                : vehicle.Element("ECUKeyMatch").Elements("Family").FirstOrDefault(f => f.Attribute("name").Value == family.Name);
            if (familyElement == null || familyElement.Element("ECU") == null)
            {
                return;
            }
            XElement ecu = familyElement.Element("ECU");
            ECUKeyMatchInfo info = new ECUKeyMatchInfo { ECUName = ecu.Attribute("name").Value, SecurityProperty = Property(ecu, "EKM") };
            if (family.Name == "PEPS")
            {
                family.ProgrammingInfo.ECUKeyMatchInfoForPEPS = info;
            }
            else
            {
                family.ProgrammingInfo.ECUKeyMatchInfo = info;
            }
        }

        /// <summary>The security access of a replaceable ECU of the family, or null when the file has none.</summary>
        public static SecurityProperty GetMatchInfoSecurityAccess(string familyName, string ecuName)
        {
            XElement vehicle = VehicleElement();
            if (vehicle == null || vehicle.Element("ECUReplace") == null)
            {
                return null;
            }
            XElement ecu = vehicle.Element("ECUReplace").Elements("Family")
                .Where(f => f.Attribute("name").Value == familyName)
                .SelectMany(f => f.Elements())
                .FirstOrDefault(e => e.Attribute("name") != null && e.Attribute("name").Value == ecuName);
            return ecu == null ? null : Property(ecu, "ECUR");
        }
    }
}
