using VDS.Units;

namespace VDS.Utils
{
    /// <summary>
    /// The platform readers IdentifyPlat calls: each reads the VIN (22F190) or the feature key
    /// (FeatureKeyRequest) from the units of the vehicle that is open, into VinList / FKList. The
    /// platform's units are the families of its vehicle definition, so one reader serves every platform.
    /// </summary>
    public static partial class HexPlatInfo
    {
        /// <summary>The feature key's read request (assumed: nothing in the program names its identifier).</summary>
        public const string FeatureKeyRequest = "22F1A5";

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
            foreach (Family family in VDSCenter.Vehicle.Familys)
            {
                foreach (ECU ecu in family.EcuList)
                {
                    if (vin ? getVin(family.Name, ecu.Name, request) : getFK(family.Name, ecu.Name, request))
                    {
                        break;
                    }
                }
            }
        }
    }
}
