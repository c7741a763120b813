using System;
using System.Collections.Generic;
using VDS.Units;

namespace VDS.Utils
{
    /// <summary>
    /// Reads the VIN and feature keys that a platform's ECUs hold, with raw diagnostic requests, and
    /// opens the new firewall before a unit is worked on. Values are kept by the family's prefix
    /// ("EMS" for EMS_K7_13, "GW", "GIM", "BCM", ...).
    /// </summary>
    public static partial class HexPlatInfo
    {
        public static Dictionary<string, string> VinList = new Dictionary<string, string>();

        public static Dictionary<string, string> FKList = new Dictionary<string, string>();

        /// <summary>
        /// Sends the read request (e.g. "22F190" or "2190") to the ECU; on a positive answer the VIN
        /// that follows the echo is kept under the family's prefix. True when one was read.
        /// </summary>
        public static bool getVin(string family, string ecu, string command)
        {
            string data = Read(family, ecu, command);
            if (data == null)
            {
                return false;
            }
            VinList[Prefix(family)] = VDSCenter.HexSext2ASCII(data);
            return true;
        }

        /// <summary>As getVin, for a feature key (kept as hex).</summary>
        public static bool getFK(string family, string ecu, string command)
        {
            string data = Read(family, ecu, command);
            if (data == null)
            {
                return false;
            }
            FKList[Prefix(family)] = data;
            return true;
        }

        /// <summary>Opens the new firewall at the gateway (or BCM) ECU with its "Firewall" security access.</summary>
        public static bool NewFirewall(string family, string ecu)
        {
            return VDSCore.MiddleWare.SAICSKValidate(family, ecu, "Firewall").galberaResult == 0;
        }

        /// <summary>Registers the GIM's security access on the ECU and unlocks it with it.</summary>
        public static bool SetGIMSeedKey(SecurityProperty securityProperty, string family, string ecuName)
        {
            VDSCore.MiddleWare.GALBERASetSKVConf(family, ecuName, securityProperty.Name, securityProperty.Logic, 0x2ECDB585,
                securityProperty.SeedLength, securityProperty.ReqSeed, securityProperty.SendKey, securityProperty.AlgorithmNum);
            return VDSCore.MiddleWare.SAICSKValidate(family, ecuName, securityProperty.Name).galberaResult == 0;
        }

        /// <summary>The answer's data after the positive echo of the request; null where there is none.</summary>
        private static string Read(string family, string ecu, string command)
        {
            GALBERAHexaResult result = VDSCore.MiddleWare.GALBERAHexa(family, ecu, command);
            if (result == null || result.galberaResult != 0 || string.IsNullOrEmpty(result.hexaString))
            {
                return null;
            }
            string echo = (Convert.ToByte(command.Substring(0, 2), 16) + 0x40).ToString("X2") + command.Substring(2);
            string answer = result.hexaString.Replace(" ", "").ToUpper();
            return answer.StartsWith(echo) && answer.Length > echo.Length ? answer.Substring(echo.Length) : null;
        }

        private static string Prefix(string family)
        {
            int i = family.IndexOf('_');
            return i < 0 ? family : family.Substring(0, i);
        }
    }
}
