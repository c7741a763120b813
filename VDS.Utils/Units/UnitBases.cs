using System.Collections.Generic;
using System.Linq;
using System.Threading;
using VDS.Utils;

namespace VDS.Units
{
    /// <summary>
    /// The identity of the vehicle under test; VDS's Vehicle adds its control-unit groups.
    /// </summary>
    public class VehicleBase
    {
        public string VIN { get; set; }
        public string FK { get; set; }
        /// <summary>The model name that the program's files are keyed by.</summary>
        public string InternalModel { get; set; }
        /// <summary>The model name shown to the user.</summary>
        public string DisplayModel { get; set; }
        /// <summary>The model found on the vehicle itself.</summary>
        public string ActualModel { get; set; }
        public int Mileage { get; set; }
        /// <summary>1 where the mileage was read from the vehicle, else 0.</summary>
        public int MileageAvailable { get; set; }
        /// <summary>True where the vehicle may not be reprogrammed.</summary>
        public bool DissableProg { get; set; }

        /// <summary>The vehicle's control-unit groups; VDS's Vehicle gives its Familys.</summary>
        public virtual IEnumerable<FamilyBase> FamilyBases
        {
            get { return new FamilyBase[0]; }
        }

        /// <summary>The name of the family whose selected ECU is ecuName, else "".</summary>
        public string GetFamilyNameByEcuName(string ecuName)
        {
            FamilyBase family = FamilyBases.FirstOrDefault(f => f.ActionEcuBase != null && f.ActionEcuBase.Name == ecuName);
            return family == null ? "" : family.Name;
        }

        /// <summary>The hardware number of the selected ECU named ecuName, else "".</summary>
        public string GetHardwareByEcuName(string ecuName)
        {
            ECU ecu = FamilyBases.Select(f => f.ActionEcuBase).FirstOrDefault(e => e != null && e.Name == ecuName);
            return ecu == null ? "" : ecu.HardwareNumber ?? "";
        }
    }

    /// <summary>
    /// A control-unit group: its name, scan result and the ECU selected for operations; VDS's
    /// Family adds the rest.
    /// </summary>
    public class FamilyBase
    {
        protected string name;
        protected ScanResult scanResult;

        public string Name
        {
            get { return name; }
        }

        public ScanResult ScanResult
        {
            get { return scanResult; }
            set { scanResult = value; }
        }

        public ECU ActionEcuBase { get; set; }
    }

    /// <summary>One control unit of a family.</summary>
    public class ECU
    {
        public string Name { get; set; }
        public FamilyBase Family { get; set; }
        public ScanResult ScanResult { get; set; }
        /// <summary>The hardware number the ECU is known by, and the numbers it may report.</summary>
        public string HardwareNumber { get; set; }
        public List<string> HardwareNumberList { get; set; } = new List<string>();
        /// <summary>The hardware number read from the vehicle.</summary>
        public string ReadHardwareNumber { get; set; }
        /// <summary>The vehicle features (',' or '|' separated) that the ECU is fitted with.</summary>
        public string UcString { get; set; }
        /// <summary>The parameter set read for identification (see MiddleWare.GALBERAReadParameter).</summary>
        public string Parameter { get; set; }
        /// <summary>The faults last read from the ECU; null until read.</summary>
        public DTCInfo[] DtcInfoArray { get; set; }
        public SecurityAccess SecurityAccess { get; set; } = new SecurityAccess();
        public OBDECUInfo OBDECUInfo { get; set; }
        /// <summary>The OBD service the ECU answers, where the definition gives one.</summary>
        public string OBDServiceID { get; set; }
        /// <summary>The ECU's IO controls, and their grouping where the definition gives one.</summary>
        public List<IOControl> IoControls { get; } = new List<IOControl>();
        public Group Group { get; set; }
        /// <summary>The ECU's parameter screens by name (e.g. "ECU_All_Parameters").</summary>
        public Dictionary<string, ScreenP> Screens { get; } = new Dictionary<string, ScreenP>();

        /// <summary>The private key the program's security access is computed with.</summary>
        private const uint PrivKey = 0x2ECDB585;

        /// <summary>Registers the property with the middleware for this ECU, under its name.</summary>
        public void SetSecurityProperty(SecurityProperty securityProperty)
        {
            VDSCore.MiddleWare.GALBERASetSKVConf(Family == null ? null : Family.Name, Name, securityProperty.Name, securityProperty.Logic, PrivKey,
                securityProperty.SeedLength, securityProperty.ReqSeed, securityProperty.SendKey, securityProperty.AlgorithmNum);
        }

        /// <summary>Registers every property of the ECU's security access.</summary>
        public void SetSecurityProperty()
        {
            foreach (SecurityProperty securityProperty in SecurityAccess.Properties)
            {
                SetSecurityProperty(securityProperty);
            }
        }

        /// <summary>
        /// Unlocks the ECU with the registered property (seed and key); true when it succeeded.
        /// A refused try is repeated up to tryTimes tries, waitTime ms apart.
        /// </summary>
        public bool SetSeedKey(SecurityProperty securityProperty, int tryTimes = 1, int waitTime = 0)
        {
            // A property that carries its requests (vehicle data) is registered under its name first.
            if (!string.IsNullOrEmpty(securityProperty.ReqSeed))
                VDSCore.MiddleWare.GALBERASetSKVConf(Family == null ? null : Family.Name, Name, securityProperty.Name, securityProperty.Logic, 0, securityProperty.SeedLength, securityProperty.ReqSeed, securityProperty.SendKey, securityProperty.AlgorithmNum);
            for (int i = 1; ; i++)
            {
                if (SetSeedKey(securityProperty.Name))
                {
                    return true;
                }
                if (i >= tryTimes)
                {
                    return false;
                }
                Thread.Sleep(waitTime);
            }
        }

        /// <summary>Unlocks the ECU with the property registered under name (e.g. "DTC", "IOC").</summary>
        public bool SetSeedKey(string name)
        {
            return VDSCore.MiddleWare.SAICSKValidate(Family == null ? null : Family.Name, Name, name).galberaResult == 0;
        }
    }

    /// <summary>The security-access settings an ECU offers, by name (e.g. "RTD").</summary>
    public class SecurityAccess
    {
        public List<SecurityProperty> Properties { get; } = new List<SecurityProperty>();
    }

    /// <summary>What the ECU offers for OBD.</summary>
    public class OBDECUInfo
    {
        public bool IsSupportOBD { get; set; }
    }

    /// <summary>The security-access settings of an ECU (see MiddleWare.GALBERASetSKVConf).</summary>
    public class SecurityProperty
    {
        public string Name { get; set; }
        public bool Logic { get; set; }
        public int SeedLength { get; set; }
        /// <summary>The seed request, e.g. "2701".</summary>
        public string ReqSeed { get; set; }
        /// <summary>The key message without the key, e.g. "2702".</summary>
        public string SendKey { get; set; }
        public int AlgorithmNum { get; set; }
    }

    /// <summary>The result of scanning or operating a family or an ECU.</summary>
    public enum ScanResult
    {
        Initital,
        A,
        COMMUNICATION_ERROR,
        CommErr,
        Comuse,
        ConditionErr,
        ConfigError,
        DTCNoresponse,
        DTC_STORED,
        DTCsPresent,
        DsExtensionError,
        Error,
        Exception,
        ExistDtc,
        Fail,
        Failed,
        HDNoIdentifier,
        HDNotMatch,
        HasDTC,
        HaveDTCNoresponse,
        IdentCompleteAbort,
        IdentCompleteNotOK,
        IdentCompleteOK,
        Incompliance,
        Inconsistent,
        IsSelected,
        MISMATCH,
        Mismatch,
        NOT_STORED,
        NO_RESPONSE,
        NoDTC,
        NoDtc,
        NoSupport,
        No_Scan,
        Noresponse,
        Normal,
        OK,
        Offline,
        OfflineButDtcAccessDenied,
        OfflineDidButDtcAccessDenied,
        Pass,
        Pending,
        Rejected,
        SCANNING,
        Scanning,
        Successful,
        UNKONW,
        UnSupported,
        Unavailable,
        Unconneced,
        UnmatchedHardwareNumber,
        VoltageError,
        WithOldActiveEcu,
        failLoading
    }
}
