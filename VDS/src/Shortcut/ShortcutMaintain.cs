using VDS.Dico;
using VDS.Units;
using VDS.Utils;

namespace VDS.Shortcut
{
    /// <summary>
    /// Service-reminder reset of the instrument cluster, the maintenance shortcut of the Maintain
    /// and PDI pages: secured transaction, seed-key access (27 01 / 27 02), routine 700B started
    /// (31 01) and its result read (31 03), whose status byte 00 is success. The steps and the
    /// failure texts are those of the PDI page's own maintenance and power-mode routines.
    /// </summary>
    class ShortcutMaintain
    {
        public bool MaintainVehicle(out string resultMess)
        {
            resultMess = "";
            Family ipk = VDSCenter.Vehicle["IPK"];
            if (ipk.ActionEcu == null)
            {
                ipk.ActionEcu = ipk.SelectECUByUser();
            }
            if (ipk.ActionEcu == null)
            {
                resultMess = VdsString.GetVdsString(1025);
                return false;
            }
            GALBERAResult beginResult = VDSCore.MiddleWare.SAICECUBeginTransaction(ipk.Name, ipk.ActionEcu.Name);
            if (beginResult.galberaResult != 0)
            {
                resultMess = MiddleWareHelper.CommonCheckResult(beginResult, ipk.ActionEcu.Name) ?? VdsString.GetVdsString(711);
                return false;
            }
            try
            {
                int algorithmNum = 22;
                if (VDSCenter.Vehicle.InternalModel == "ZP11")
                {
                    algorithmNum = 11;
                }
                else if (VDSCenter.Vehicle.InternalModel == "AP12")
                {
                    algorithmNum = 35;
                }
                SecurityProperty sp = new SecurityProperty { Name = "MaintainSP", Logic = true, SeedLength = 4, SendKey = "2702", ReqSeed = "2701", AlgorithmNum = algorithmNum };
                ipk.ActionEcu.SetSecurityProperty(sp);
                if (!ipk.ActionEcu.SetSeedKey(sp))
                {
                    resultMess = VdsString.GetVdsString(1946);
                    return false;
                }
                GALBERAHexaResult routineResult = VDSCore.MiddleWare.GALBERAHexa(ipk.Name, ipk.ActionEcu.Name, "3101700B", false);
                if (routineResult.galberaResult != 0 || !routineResult.hexaString.StartsWith("7101700B"))
                {
                    resultMess = MiddleWareHelper.CommonCheckHexaResult(routineResult, ipk.ActionEcu.Name) ?? VdsString.GetVdsString(1026);
                    return false;
                }
                routineResult = VDSCore.MiddleWare.GALBERAHexa(ipk.Name, ipk.ActionEcu.Name, "3103700B", false);
                if (routineResult.galberaResult != 0 || !routineResult.hexaString.StartsWith("7103700B") || routineResult.hexaString.Length < 10)
                {
                    resultMess = MiddleWareHelper.CommonCheckHexaResult(routineResult, ipk.ActionEcu.Name) ?? VdsString.GetVdsString(1027);
                    return false;
                }
                switch (routineResult.hexaString.Substring(8, 2))
                {
                    case "00":
                        return true;
                    case "02":
                        resultMess = VdsString.GetVdsString(1028);
                        return false;
                    case "FF":
                        resultMess = VdsString.GetVdsString(1356);
                        return false;
                    default:
                        resultMess = VdsString.GetVdsString(1027);
                        return false;
                }
            }
            finally
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(ipk.Name, ipk.ActionEcu.Name);
            }
        }
    }
}
