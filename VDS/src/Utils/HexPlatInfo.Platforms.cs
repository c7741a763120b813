using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using VDS.Login.Untils;

namespace VDS.Utils
{
    /// <summary>
    /// The platform readers IdentifyPlat calls: each reads the VIN (22F190) or the feature key
    /// (22F1A8) from the units of the identification vehicle (AutoIdent_Veh, whose units and reads
    /// VDS.Login's SUmulateVichlescanConfig lists), into VinList / FKList. A unit the vehicle does
    /// not have does not answer, so one reader serves every platform.
    /// </summary>
    public static partial class HexPlatInfo
    {
        /// <summary>The feature key's read request, beside the VIN's in SUmulateVichlescanConfig.</summary>
        public const string FeatureKeyRequest = "22F1A8";

        public static void HexAP3Vin() { ReadFromVehicle("22F190", true); }
        public static void HexAPVin() { ReadFromVehicle("22F190", true); }
        public static void HexASVin() { ReadFromVehicle("22F190", true); }
        public static void HexBP3Vin() { ReadFromVehicle("22F190", true); }
        public static void HexBPVin() { ReadFromVehicle("22F190", true); }
        public static void HexCommomVin() { ReadFromVehicle("22F190", true); }
        public static void HexCommonGetVin() { ReadFromVehicle("22F190", true); }
        public static void HexEP2HVin() { ReadFromVehicle("22F190", true); }
        public static void HexEP2Vin() { ReadFromVehicle("22F190", true); }
        public static void HexEPVin() { ReadFromVehicle("22F190", true); }
        public static void HexEX2Vin() { ReadFromVehicle("22F190", true); }
        public static void HexIP3Vin() { ReadFromVehicle("22F190", true); }
        public static void HexIPVin() { ReadFromVehicle("22F190", true); }
        public static void HexIS2Vin() { ReadFromVehicle("22F190", true); }
        public static void HexMG3Vin() { ReadFromVehicle("22F190", true); }
        public static void HexMG7Vin() { ReadFromVehicle("22F190", true); }
        public static void HexMGTFVin() { ReadFromVehicle("22F190", true); }
        public static void HexZPVin() { ReadFromVehicle("22F190", true); }
        public static void HexZS1EVin() { ReadFromVehicle("22F190", true); }
        public static void HexZS1Vin() { ReadFromVehicle("22F190", true); }
        public static void HexAP3FK() { ReadFromVehicle(FeatureKeyRequest, false); }
        public static void HexAPFK() { ReadFromVehicle(FeatureKeyRequest, false); }
        public static void HexASFK() { ReadFromVehicle(FeatureKeyRequest, false); }
        public static void HexBP3FK() { ReadFromVehicle(FeatureKeyRequest, false); }
        public static void HexBPFK() { ReadFromVehicle(FeatureKeyRequest, false); }
        public static void HexEP2FK() { ReadFromVehicle(FeatureKeyRequest, false); }
        public static void HexEP2HFK() { ReadFromVehicle(FeatureKeyRequest, false); }
        public static void HexEPFK() { ReadFromVehicle(FeatureKeyRequest, false); }
        public static void HexEX2FK() { ReadFromVehicle(FeatureKeyRequest, false); }
        public static void HexIP3FK() { ReadFromVehicle(FeatureKeyRequest, false); }
        public static void HexIPFK() { ReadFromVehicle(FeatureKeyRequest, false); }
        public static void HexIS2FK() { ReadFromVehicle(FeatureKeyRequest, false); }
        public static void HexISFK() { ReadFromVehicle(FeatureKeyRequest, false); }
        public static void HexMG3FK() { ReadFromVehicle(FeatureKeyRequest, false); }
        public static void HexMG7FK() { ReadFromVehicle(FeatureKeyRequest, false); }
        public static void HexMGTFFK() { ReadFromVehicle(FeatureKeyRequest, false); }
        public static void HexZPFK() { ReadFromVehicle(FeatureKeyRequest, false); }
        public static void HexZS1EFK() { ReadFromVehicle(FeatureKeyRequest, false); }
        public static void HexZS1FK() { ReadFromVehicle(FeatureKeyRequest, false); }

        private static void ReadFromVehicle(string request, bool vin)
        {
            (vin ? VinList : FKList).Clear();
            foreach (var unit in JsonConvert.DeserializeObject<List<SUmulateVichlescanConfig.VichleFkInfoEntity>>(SUmulateVichlescanConfig.VichleFkInfo).Select(u => new { u.Familyname, u.ECUName }).Distinct())
            {
                if (!(vin ? VinList : FKList).ContainsKey(Prefix(unit.Familyname)))
                {
                    if (vin) { getVin(unit.Familyname, unit.ECUName, request); } else { getFK(unit.Familyname, unit.ECUName, request); }
                }
            }
        }
    }
}
