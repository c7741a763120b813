/*
 * Wraps one ECU, named by FamilyName and Variant, as a thin adapter over a MiddleWare instance:
 * each call forwards those two names plus its own arguments and turns the middleware's
 * galberaResult code into a bool, a nullable bool or a raw int. Security access first pushes the
 * seed-key settings of a SecurityProperty to the middleware, then asks it to validate. The
 * hardware number set is created once and exposed by reference, so callers fill it in place.
 */
using System;
using System.Collections.Generic;
using VDS.Utils;
using VDS.Units;

namespace VDS.Core
{
    public class GenericEcu : IEcu
    {
        private const uint PrivKeyPlaceholder = 0u;

        MiddleWare _middleWare;
        HashSet<string> _harwareNumbs = new HashSet<string>();
        SecurityProperty security = new SecurityProperty();

        public GenericEcu(MiddleWare m)
        {
            _middleWare = m;
        }

        public string VehicleName { get; set; }

        public string FamilyName { get; set; }

        public string Title { get; set; }

        public string A1File { get; set; }

        public string A4File { get; set; }

        public string Variant { get; set; }

        public string KeyCode { get; set; }

        public string CurrentHardwareNumber { get; set; }

        public HashSet<string> HardwareNumbers => _harwareNumbs;

        public SecurityProperty Security
        {
            get { return security; }
            set
            {
                security = value;
            }
        }

        public bool? HexaExp(string command)
        {
            string response;
            return HexaExp(command, out response);
        }

        /// <summary>
        /// Gives three outcomes: null when the middleware reports a nonzero galberaResult, false
        /// when the reply hex starts with "7F", and true otherwise. The response is assigned before
        /// either check, so it holds the reply even when null or false is returned.
        /// </summary>
        public bool? HexaExp(string command, out string response)
        {
            GALBERAHexaResult result = _middleWare.GALBERAHexa(FamilyName, Variant, command, false);
            response = result.hexaString;
            if (result.galberaResult != 0)
                return null;

            if (result.hexaString.StartsWith("7F"))
                return false;
            else
                return true;
        }

        /// <summary>
        /// Maps outcomes the same way as the two-argument form, but passes isThrow7FError to the
        /// five-argument GALBERAHexa call instead of using the four-argument call with false.
        /// </summary>
        public bool? HexaExp(string command, out string response, bool isThrow7FError)
        {
            GALBERAHexaResult result = _middleWare.GALBERAHexa(FamilyName, Variant, command, isThrow7FError, false);
            response = result.hexaString;
            if (result.galberaResult != 0)
                return null;

            if (result.hexaString.StartsWith("7F"))
                return false;
            else
                return true;
        }

        public string A4Title()
        {
            return this.Title;
        }

        public string A1FileName()
        {
            return this.A1File;
        }

        public string A4FileName()
        {
            return A4File;
        }

        public bool SecurityAccess(bool isThrow7FError)
        {
            return SecurityAccess(Security, isThrow7FError);
        }

        /// <summary>
        /// The SKV configuration is set before SAICSKValidate, so validation uses this property's
        /// name, logic, seed length, request and send-key settings and algorithm number. A
        /// galberaResult of zero counts as success.
        /// </summary>
        public bool SecurityAccess(SecurityProperty security, bool isThrow7FError)
        {
            _middleWare.GALBERASetSKVConf(FamilyName, Variant, security.Name, security.Logic, PrivKeyPlaceholder, security.SeedLength, security.ReqSeed, security.SendKey, security.AlgorithmNum);
            GALBERAResult r = _middleWare.SAICSKValidate(FamilyName, Variant, security.Name, isThrow7FError, false);
            return r.galberaResult == 0;
        }

        /// <summary>
        /// Runs the same two steps as SecurityAccess, but uses the stored security field instead of
        /// a parameter. The AS28ECM validation also reports a voltage check code through
        /// voltageCheckRet.
        /// </summary>
        public bool SecurityAccess_AS28ECM(bool isThrow7FError, out int voltageCheckRet)
        {
            _middleWare.GALBERASetSKVConf(FamilyName, Variant, security.Name, security.Logic, PrivKeyPlaceholder, security.SeedLength, security.ReqSeed, security.SendKey, security.AlgorithmNum);
            GALBERAResult r = _middleWare.SAICSKValidate_AS28ECM(FamilyName, Variant, security.Name, isThrow7FError, false, out voltageCheckRet);
            return r.galberaResult == 0;
        }

        /// <summary>
        /// Returns the raw middleware code, unlike Connect and Disconnect, which reduce it to a
        /// bool that is true on zero.
        /// </summary>
        public int ClearDTC()
        {
            return _middleWare.GALBERAClearDTC(FamilyName, Variant, "dtc").galberaResult;
        }

        public void ClearALLDTC()
        {
            _middleWare.GALBERAClearALLDTC();
        }

        public GALBERAReadParameterResult GALBERAReadParameter(string para)
        {
            return _middleWare.GALBERAReadParameter(FamilyName, Variant, para);
        }

        public GALBERAReadParameterResult GALBERAReadParameter(string familyName, string ecuName, string para)
        {
            return _middleWare.GALBERAReadParameter(familyName, ecuName, para);
        }
        /// <summary>
        /// Forwards the given name to HardwareStopOnAllCan; nothing is returned to the caller.
        /// </summary>
        public void HardwareResetOnAllCan(string HSEcuName)
        {
            _middleWare.HardwareStopOnAllCan(HSEcuName);
        }

        public GALBERAResult GALBERACloseVehicle()
        {
            return _middleWare.GALBERACloseVehicle();
        }

        public GALBERAResult GALBERAOpenVehicle()
        {
            return _middleWare.GALBERAOpenVehicle(VehicleName, 1);
        }

        public GALBERAReadDTCResult ReadDTC(bool isThrow7FError)
        {
            return _middleWare.GALBERAReadDTC(this.FamilyName, this.Variant, isThrow7FError, false);
        }

        /// <summary>
        /// Begins an ECU transaction and returns true only when the middleware returns zero;
        /// Disconnect ends that transaction the same way.
        /// </summary>
        public bool Connect()
        {
            if (this._middleWare.SAICECUBeginTransaction(this.FamilyName, this.Variant, true, false).galberaResult == 0)
                return true;
            else
                return false;
        }

        public bool Disconnect()
        {
            if (this._middleWare.SAICECUEndTransaction(this.FamilyName, this.Variant).galberaResult == 0)
                return true;
            else
                return false;
        }
    }
}
