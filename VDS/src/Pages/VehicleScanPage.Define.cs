using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Xml;
using GALBERA.VDS.Web.Untils.OnlineVehInfo;
using VDS.RTDComponent;
using VDS.Units;
using VDS.Utils;

namespace VDS.Pages
{
    public partial class VehicleScanPage
    {
        /// <summary>The bus lines drawn on the ECU map; none is given by the vehicle definition files.</summary>
        private static readonly List<EcuInfo_Can> ecuInfo_Cans = new List<EcuInfo_Can>();

        /// <summary>
        /// Loads the vehicle's definition (data/VehicleScan/&lt;model&gt;/VehicleScanFramework.xml):
        /// its families by protocol, each with its map place and ECUs (name, identification
        /// parameter, hardware numbers, security access, parameter screens), then the discrete values of their
        /// live data.
        /// </summary>
        public void loadVehicleDefineFile()
        {
            LoadDefine(null, null);
        }

        /// <summary>
        /// As loadVehicleDefineFile, for a vehicle identified online: only the ECUs the server lists
        /// for it (ecus_Hd) are kept, and families are named by the A1 translations.
        /// </summary>
        public void loadVehicleDefineFile(Dictionary<string, Ecus_Hd> ecus_Hd, Dictionary<string, Dictionary<string, string>> A1_Translation, Dictionary<string, Dictionary<string, int>> ECU_Can, string mainEcuname)
        {
            LoadDefine(ecus_Hd, A1_Translation ?? new Dictionary<string, Dictionary<string, string>>());
        }

        private void LoadDefine(Dictionary<string, Ecus_Hd> ecus_Hd, Dictionary<string, Dictionary<string, string>> A1_Translation)
        {
            xmlDefineFile = Path.Combine(VDSCore.VdsExeDirectory, "data", "VehicleScan", VDSCenter.Vehicle.InternalModel, "VehicleScanFramework.xml");
            VDSCenter.Vehicle.Pro2FamilysDic.Clear();
            XmlDocument doc = new XmlDocument();
            try
            {
                doc.Load(xmlDefineFile);
            }
            catch (Exception ex)
            {
                VDSCore.Log.Append(ex.ToString());
                return;
            }
            XmlAttribute version = doc.DocumentElement.Attributes["Version"];
            VehicleScanFrameworkVersion = version == null ? "" : version.Value;
            foreach (XmlNode vehicleNode in doc.SelectSingleNode("//Vehicle").ChildNodes)
            {
                if (vehicleNode.NodeType != XmlNodeType.Element)
                {
                    continue;
                }
                string name = vehicleNode.Attributes["name"].Value.Trim();
                string label = vehicleNode.Attributes["label"].Value.Trim();
                string protocol = vehicleNode.Attributes["protocol"].Value.Trim();
                Point location = new Point(Convert.ToInt32(vehicleNode.Attributes["locationX"].Value), Convert.ToInt32(vehicleNode.Attributes["locationY"].Value));
                Size bmpSize = new Size(Convert.ToInt32(vehicleNode.Attributes["bmpWidth"].Value), Convert.ToInt32(vehicleNode.Attributes["bmpHeight"].Value));
                Size ecuSize = new Size(Convert.ToInt32(vehicleNode.Attributes["ecuWidth"].Value), Convert.ToInt32(vehicleNode.Attributes["ecuHeight"].Value));
                Family family = A1_Translation == null
                    ? new Family(name, label, protocol, location, bmpSize, ecuSize)
                    : new Family(A1_Translation, name, label, protocol, location, bmpSize, ecuSize);
                foreach (XmlNode ecuNode in vehicleNode.ChildNodes)
                {
                    if (ecuNode.NodeType != XmlNodeType.Element || (ecus_Hd != null && !ecus_Hd.ContainsKey(ecuNode.Attributes["name"].Value)))
                    {
                        continue;
                    }
                    family.EcuList.Add(LoadEcu(family, ecuNode));
                }
                if (ecus_Hd != null && family.EcuList.Count == 0)
                {
                    continue;
                }
                VDSCenter.Vehicle.Pro2FamilysDic.GetOrAdd(protocol, p => new List<Family>()).Add(family);
            }
            RTDDiscreteMappingForCurrentVehicle();
        }

        private static VDS.Units.ECU LoadEcu(Family family, XmlNode ecuNode)
        {
            VDS.Units.ECU ecu = new VDS.Units.ECU();
            ecu.Family = family;
            ecu.Name = ecuNode.Attributes["name"].Value;
            ecu.Parameter = ecuNode.Attributes["parameter"] == null ? null : ecuNode.Attributes["parameter"].Value;
            if (ecuNode.Attributes["obdServiceID"] != null)
            {
                ecu.OBDServiceID = ecuNode.Attributes["obdServiceID"].Value;
            }
            if (ecuNode.Attributes["identifier"] != null)
            {
                ecu.HardwareNumberList.AddRange(ecuNode.Attributes["identifier"].Value.Split(','));
            }
            foreach (XmlNode screenNode in ecuNode.ChildNodes)
            {
                if (screenNode.Name != "Screen")
                {
                    continue;
                }
                ScreenP screen = new ScreenP(screenNode.Attributes["name"].Value);
                foreach (XmlNode parameterNode in screenNode.ChildNodes)
                {
                    if (parameterNode.NodeType == XmlNodeType.Element)
                    {
                        screen.addDataParameter(Factory.CreateParameter(parameterNode.Attributes["name"].Value,
                            VDSCore.Label2Text(parameterNode.Attributes["label"].Value), VDSCore.Label2Text(parameterNode.Attributes["unit"].Value)));
                    }
                }
                ecu.Screens[screen.Name] = screen;
            }
            // Security access by function (DTC, IOC, RTD, ...), registered for the ECU when it is scanned.
            foreach (XmlNode access in ecuNode.SelectNodes("SecurityAccess/*"))
            {
                bool logic = access.Attributes["logic"] != null && bool.Parse(access.Attributes["logic"].Value);
                ecu.SecurityAccess.Properties.Add(!logic ? new SecurityProperty { Name = access.Name } : new SecurityProperty { Name = access.Name, Logic = true,
                    SeedLength = int.Parse(access.Attributes["seedLength"].Value), ReqSeed = access.Attributes["reqSeed"].Value,
                    SendKey = access.Attributes["sendKey"].Value, AlgorithmNum = Convert.ToInt32(access.Attributes["algrithmNum"].Value, 16) });
            }
            // The IO controls the IO control page lists: on/off, or in the steps given.
            foreach (XmlElement node in ecuNode.SelectNodes("IOCs/IOC"))
            {
                IOControl io = new IOControl { Name = node.GetAttribute("name"), ShowLabel = VDSCore.Label2Text(node.GetAttribute("label")), Ecu = ecu,
                    Automatic = node.GetAttribute("automatic") == "true", Min = node.GetAttribute("min"), Max = node.GetAttribute("max"),
                    MinLabel = node.GetAttribute("minLabel"), MaxLabel = node.GetAttribute("maxLabel") };
                foreach (XmlElement step in node.SelectNodes("StepIOC"))
                {
                    io.IOCSteps.Add(new IOCStep { Name = step.GetAttribute("name"), Value = step.GetAttribute("value"), Label = step.GetAttribute("label") });
                }
                io.ParaStyle = io.IOCSteps.Count > 0 ? VDS.Ctrls.ParaStyle.STEP : VDS.Ctrls.ParaStyle.ON_OFF;
                ecu.IoControls.Add(io);
            }
            return ecu;
        }
    }

    /// <summary>A bus line of the ECU map: its ends, colour, and the lines from it to its ECUs (start to end).</summary>
    public class EcuInfo_Can
    {
        public Point StartPoint { get; set; }
        public Point EndPoint { get; set; }
        public Color Color_Can { get; set; }
        public Dictionary<Point, Point> LineforEcuAndCans { get; } = new Dictionary<Point, Point>();
    }

    /// <summary>The design size of the vehicle's ECU map (its families' map size), that the map is scaled from.</summary>
    public class DynamicBMP
    {
        public DynamicBMP()
        {
            Family family = VDSCenter.Vehicle.Familys.FirstOrDefault();
            W_BMP = family == null ? 1 : family.Size.Width;
            H_BMP = family == null ? 1 : family.Size.Height;
        }

        public int W_BMP { get; private set; }
        public int H_BMP { get; private set; }
    }
}
