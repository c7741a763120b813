namespace TELDAREL.Messaging.EcuIdent.Galbera
{
    #region

    using System.Collections.Generic;

    using TELDAREL.Messaging.DataFormats;

    #endregion

    /// <summary>
    /// The common data descriptors.
    /// </summary>
    public static class CommonDataDescriptors
    {
        /// <summary>
        /// Each read builds a new dictionary, so changes to the returned one are lost. The keys are
        /// names of fields below and the values repeat those fields' text. Editing a field's text
        /// does not update this dictionary.
        /// </summary>
        public static Dictionary<string, string> DataDescriptionDictionary
        {
            get
            {
                return new Dictionary<string, string>()
                { { "ConfigTraceField", "Configuration Traceability Field" },
                  { "EcuIndexInfo", "ECU Index Information" }   };
            }
        }

        /// <summary>
        /// The ecu ncf ref.
        /// </summary>
        public static readonly string EcuNcfRef = "ECU NCF Reference Number";

        /// <summary>
        /// The ecu index info.
        /// </summary>
        public static readonly string EcuIndexInfo = "ECU Index Information";

        /// <summary>
        /// The ecu sw ver.
        /// </summary>
        public static readonly string EcuSwVer = "ECU Software Version Number";

        /// <summary>
        /// The config trace field.
        /// </summary>
        public static readonly string ConfigTraceField = "Configuration Traceability Field";

        /// <summary>
        /// The ecu part no.
        /// </summary>
        public static readonly string EcuPartNo = "ECU Part Number";

        /// <summary>
        /// The sys sup id.
        /// </summary>
        public static readonly string SysSupId = "System Supplier Identifier";

        /// <summary>
        /// The ecu hw num.
        /// </summary>
        public static readonly string EcuHwNum = "ECU Hardware Number";

        /// <summary>
        /// The ecu app sw num.
        /// </summary>
        public static readonly string EcuAppSwNum = "ECU Application Software Number";

        /// <summary>
        /// The ecu conf file no.
        /// </summary>
        public static readonly string EcuConfFileNo = "ECU Configuration File Number";

        /// <summary>
        /// The ecu network num.
        /// </summary>
        public static readonly string EcuNetworkNum = "ECU Network File Number";

        /// <summary>
        /// The ecu prog proc num.
        /// </summary>
        public static readonly string EcuProgProcNum = "ECU Programming Process File Number";

        /// <summary>
        /// The ecu boot sw num.
        /// </summary>
        public static readonly string EcuBootSwNum = "ECU Bootloader Software Reference Number";

        /// <summary>
        /// The ecu serial num.
        /// </summary>
        public static readonly string EcuSerialNum = "ECU Serial Number";

        /// <summary>
        /// The sup ecu hw ref.
        /// </summary>
        public static readonly string SupEcuHwRef = "Supplier ECU Hardware Reference Number";

        /// <summary>
        /// The sup ecu sw ref.
        /// </summary>
        public static readonly string SupEcuSwRef = "Supplier ECU Software Reference Number";

        /// <summary>
        /// The fac nif.
        /// </summary>
        public static readonly string FacNif = "NIF - Factory Data";

        /// <summary>
        /// The cur nif.
        /// </summary>
        public static readonly string CurNif = "NIF - Current Data";

        /// <summary>
        /// The pif pointer.
        /// </summary>
        public static readonly string PifPointer = "PIF - Current Block Pointer";

        /// <summary>
        /// The ecu manuf date.
        /// </summary>
        public static readonly string EcuManufDate = "ECU Manufacture Date";
    }

    /// <summary>
    /// The common data encodings.
    /// </summary>
    public static class CommonDataEncodings
    {
        /// <summary>
        /// This dictionary is also rebuilt on every read. Its keys must stay the same as those of
        /// DataDescriptionDictionary so that a key found in one is found in the other. The indexer
        /// throws KeyNotFoundException for any other key.
        /// </summary>
        public static Dictionary<string, EcuIdentEncodingTypes> DataEncodingDictionary
        {
            get
            {
                return new Dictionary<string, EcuIdentEncodingTypes>()
                { { "ConfigTraceField", EcuIdentEncodingTypes.GenericHex },
                  { "EcuIndexInfo", EcuIdentEncodingTypes.GenericHex } };
            }
        }
    }
}
