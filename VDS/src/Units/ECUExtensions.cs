using VDS.Utils;

namespace VDS.Units
{
    /// <summary>The ECU replacement page's reads of the unit fitted in the vehicle.</summary>
    public static class ECUExtensions
    {
        /// <summary>
        /// Reads the hardware number of the unit fitted in the vehicle (the ECU's identification
        /// parameter, as the scan reads it). needToMainFrom is 1 when the unit does not answer.
        /// </summary>
        public static string ReadCurrentHardware(this ECU ecu, out int needToMainFrom)
        {
            needToMainFrom = 0;
            string familyName = ecu.Family == null ? null : ecu.Family.Name;
            if (VDSCore.MiddleWare.SAICECUBeginTransaction(familyName, ecu.Name).galberaResult != 0)
            {
                needToMainFrom = 1;
                return "";
            }
            try
            {
                var readParameterResult = VDSCore.MiddleWare.GALBERAReadParameter(familyName, ecu.Name, ecu.Parameter);
                if (readParameterResult.galberaResult != 0 || readParameterResult.vecArrayParamId == null
                    || readParameterResult.vecArrayParamId.Length == 0 || readParameterResult.vecArrayParamId[0] == null
                    || readParameterResult.vecArrayParamId[0].vecArrayParamIdInner == null
                    || readParameterResult.vecArrayParamId[0].vecArrayParamIdInner.Length == 0
                    || readParameterResult.vecArrayParamId[0].vecArrayParamIdInner[0] == null)
                {
                    needToMainFrom = 1;
                    return "";
                }
                ecu.ReadHardwareNumber = readParameterResult.vecArrayParamId[0].vecArrayParamIdInner[0].typeConvert;
                return ecu.ReadHardwareNumber;
            }
            finally
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(familyName, ecu.Name);
            }
        }

        /// <summary>True when the unit fitted in the vehicle answers with this ECU's hardware number.</summary>
        public static bool Verify(this ECU ecu)
        {
            int needToMainFrom;
            string hardwareNumber = ecu.ReadCurrentHardware(out needToMainFrom);
            return needToMainFrom == 0 && (hardwareNumber == ecu.HardwareNumber || ecu.HardwareNumberList.Contains(hardwareNumber));
        }
    }
}
