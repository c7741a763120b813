using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Xml.Linq;
using GALBERA.DataTypes;
using VDS.Pages;
using VDS.Units;

namespace VDS.Utils
{
    /// <summary>VDSCenter's members for the diagnosis pages: the scan table, the known models and the mileage reads.</summary>
    public static partial class VDSCenter
    {
        private static Enviroment enviroment;

        /// <summary>The scan page's table view (the second tab of the scan page).</summary>
        public static VehicleScanPage1 VechileScanPage11
        {
            get { return VDSForm.vehicleScanPage_Total1.vehicleScanPage11; }
        }

        /// <summary>The models the program knows (data\VehicleIdent\Enviroment.xml), loaded once.</summary>
        public static Enviroment Enviroment
        {
            get
            {
                if (enviroment == null)
                {
                    enviroment = new Enviroment();
                }
                return enviroment;
            }
        }

        /// <summary>True where the vehicle was identified from its A2 file, whose ECU information is then known.</summary>
        public static bool usingA2()
        {
            return DBInstancenamespace.DBInstance.A2_ECUInfo != null && DBInstancenamespace.DBInstance.A2_ECUInfo.Count > 0;
        }

        /// <summary>
        /// Reads the mileage by the model's data\VehicleScan\&lt;model&gt;\MileageInfo.xml (family, ECU and
        /// parameter of each place it may be read): { mileage, 1 } from the first place that answers, else { -1, 0 }.
        /// </summary>
        public static int[] readMileage(string internalModel)
        {
            int[] result = { -1, 0 };
            try
            {
                XDocument doc = XDocument.Load(System.IO.Path.Combine(VDSCore.VdsExeDirectory, "data", "VehicleScan", internalModel, "MileageInfo.xml"));
                foreach (XElement el in doc.Element("Mileages").Elements("Mileage"))
                {
                    string family = el.Attribute("family").Value;
                    string ecu = el.Attribute("ecu").Value;
                    if (VDSCore.MiddleWare.SAICECUBeginTransaction(family, ecu).galberaResult != GALBERAReturnCode.noError)
                    {
                        VDSCore.MiddleWare.SAICECUEndTransaction(family, ecu);
                        continue;
                    }
                    try
                    {
                        var read = VDSCore.MiddleWare.GALBERAReadParameter(family, ecu, el.Attribute("parameter").Value);
                        if (read.galberaResult == GALBERAReturnCode.noError)
                        {
                            result[0] = Convert.ToInt32(read.vecArrayParamId[0].vecArrayParamIdInner[0].typeConvert);
                            result[1] = 1;
                            break;
                        }
                    }
                    finally
                    {
                        VDSCore.MiddleWare.SAICECUEndTransaction(family, ecu);
                    }
                }
            }
            catch (Exception ex)
            {
                VDSCore.Log.Append(ex.ToString());
            }
            return result;
        }

        /// <summary>
        /// Reads the mileage by the A2 file's Odometer entry (ECU and request): the reply's data bytes
        /// after the echoed identifier, as one number. { mileage, 1 }, else { -1, 0 }.
        /// </summary>
        public static int[] readMileage2()
        {
            int[] result = { -1, 0 };
            ConcurrentDictionary<string, string> odometer;
            if (!usingA2() || !DBInstancenamespace.DBInstance.A2_ECUInfo.TryGetValue("Odometer", out odometer))
            {
                return result;
            }
            string ecu = odometer["ECUName"];
            string request = odometer["RequestMessage"].Replace(" ", "");
            string family = VDSCore.VehicleBase.GetFamilyNameByEcuName(ecu);
            var reply = VDSCore.MiddleWare.GALBERAHexa(family, ecu, request, false);
            if (reply.galberaResult == GALBERAReturnCode.noError && reply.hexaString != null)
            {
                string hex = reply.hexaString.Replace(" ", "");
                if (hex.Length > request.Length)
                {
                    result[0] = Convert.ToInt32(hex.Substring(request.Length), 16);
                    result[1] = 1;
                }
            }
            return result;
        }

        /// <summary>
        /// True where the family's ECU with this hardware number is one that the program does not
        /// diagnose (listed in data\VehicleScan\GDSHardware.xml as &lt;ECU family=".." hardware=".."/&gt;).
        /// </summary>
        public static bool IsGDS(string familyName, string hardwareNumber)
        {
            string path = System.IO.Path.Combine(VDSCore.VdsExeDirectory, "data", "VehicleScan", "GDSHardware.xml");
            if (!System.IO.File.Exists(path))
            {
                return false;
            }
            return XDocument.Load(path).Root.Elements("ECU").Any(e => (string)e.Attribute("family") == familyName && (string)e.Attribute("hardware") == hardwareNumber);
        }
    }
}
