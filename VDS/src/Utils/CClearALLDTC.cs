/*
 * Clears diagnostic trouble codes on one ECU of a family. Each ECU in the family's list gets a
 * middleware transaction, a parameter read for its hardware number, and a check against its
 * allowed numbers. If any step fails, the ECU's ScanResult is set, the transaction is ended and
 * the loop moves on. The first ECU that passes and gets seed-key access becomes ActionEcu. Its
 * DTCs are cleared and read back into DtcCount and Status, and then the method returns.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using VDS.Common;
using VDS.Common.Ctrls;
using VDS.Units;

namespace VDS.Utils
{
    class CClearAllDTC
    {
        private Family family;

        public Family Family
        {
            get { return family; }
            set { family = value; }
        }

        public CClearAllDTC(Family family)
        {
            Family = family;
        }

        public void ClearAllDTC()
        {
            foreach (ECU ecu in Family.EcuList)
            {
                // The test is on the family name, not the ECU, so for MBB and CSM every ECU is
                // skipped and the call changes nothing.
                if (!(family.Name == "MBB" || family.Name == "CSM"))
                {
                    // The result is reset first, and every exit below overwrites it except the
                    // path where the read-back DTC array is empty.
                    ecu.ScanResult = ScanResult.Initital;
                    ecu.SetSecurityProperty();

                    // The GW pair is passed only when CheckDoNewFirewall returns true, while the
                    // BCM pair is passed on both branches.
                    if (VDS.Business.Common.FirewallAttributeInA2.CheckDoNewFirewall())
                    {
                        HexPlatInfo.NewFirewall("GW_710_CAN614", "GW_11643400");
                        HexPlatInfo.NewFirewall("BCM_CAN614_740", "BCM_740_CAN614");
                    }
                    else
                    {
                        HexPlatInfo.NewFirewall("BCM_CAN614_740", "BCM_740_CAN614");
                    }
                    // A nonzero galberaResult means the transaction did not open, but it is still
                    // ended before skipping, as on every later exit, and ActionEcu is cleared on
                    // each failure path.
                    if (VDSCore.MiddleWare.SAICECUBeginTransaction(family.Name, ecu.Name).galberaResult != 0)
                    {
                        VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, ecu.Name);
                        ecu.ScanResult = ScanResult.Failed;
                        family.ActionEcu = null;
                        continue;
                    }

                    GALBERAReadParameterResult readParameterResult = VDSCore.MiddleWare.GALBERAReadParameter(family.Name, ecu.Name, ecu.Parameter);

                    // Without an RTD property, logMsg stays empty; with one, it gets the property
                    // fields, a literal placeholder for the mask, and the read result code.
                    SecurityProperty securityProperty = ecu.SecurityAccess.Properties.Find(spp => spp.Name == "RTD");
                    List<string> logMsg = new List<string>();
                    if (securityProperty != null)
                    {
                        string[] msg = new string[]{family.Name, ecu.Name,securityProperty.Name,
                                                                securityProperty.Logic.ToString(),"<security-mask>",
                                                                securityProperty.SeedLength.ToString(),
                                                                securityProperty.ReqSeed,securityProperty.SendKey,
                                                                securityProperty.AlgorithmNum.ToString(),
                                                                readParameterResult.galberaResult.ToString()};
                        logMsg.AddRange(msg);
                    }

                    // Code 118 maps to Noresponse, while any other nonzero code, or a missing
                    // array, first entry or first inner entry, maps to failLoading; the || chain
                    // short-circuits, so each index is taken only after the level above has proved
                    // non-null.
                    if (readParameterResult.galberaResult == 118)
                    {
                        VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, ecu.Name);
                        ecu.ScanResult = ScanResult.Noresponse;
                        family.ActionEcu = null;
                        logMsg.AddRange(new string[] { "", "" });
                        continue;
                    }
                    else if (readParameterResult.galberaResult != 0
                        || readParameterResult.vecArrayParamId == null
                        || readParameterResult.vecArrayParamId[0] == null
                        || readParameterResult.vecArrayParamId[0].vecArrayParamIdInner[0] == null)
                    {
                        VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, ecu.Name);
                        ecu.ScanResult = ScanResult.failLoading;
                        family.ActionEcu = null;
                        logMsg.AddRange(new string[] { "", "" });
                        continue;
                    }

                    string practicalHardwareNumber = readParameterResult.vecArrayParamId[0].vecArrayParamIdInner[0].typeConvert;
                    List<string> compareHardwareNumber = new List<string>();
                    // HardwareNumberList replaces the empty list created above, and feature-based
                    // matching runs only when vehicle features are loaded and the ECU has a UC
                    // string.
                    compareHardwareNumber = ecu.HardwareNumberList;
                    bool result = false;
                    if (VDSCore.vehicleFeatures != null&&VDSCore.vehicleFeatures.Count>0&&!string.IsNullOrEmpty(ecu.UcString))
                    {
                        result = HardwareNumberCompare(practicalHardwareNumber, compareHardwareNumber, ecu, VDSCore.vehicleFeatures, ecu.UcString);
                    }
                    else
                    {
                        result = this.HardwareNumberCompare(practicalHardwareNumber, compareHardwareNumber, ecu);
                    }
                    // A mismatch sets Status 1 and blanks HardwareNumber, while ReadHardwareNumber
                    // keeps the value read unless it is null or empty.
                    if (!result)
                    {
                        logMsg.AddRange(new string[] { "", "" });
                        ecu.ScanResult = ScanResult.Incompliance;
                        family.Status = 1;
                        ecu.HardwareNumber = "";
                        family.ActionEcu = null;
                        if (!string.IsNullOrEmpty(practicalHardwareNumber))
                        {
                            ecu.ReadHardwareNumber = practicalHardwareNumber;
                        }
                        VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, ecu.Name);
                        continue;
                    }

                    // SetSeedKey and the DTC calls below all go through family.ActionEcu, so it is
                    // assigned first.
                    family.ActionEcu = ecu;
                    if (!family.ActionEcu.SetSeedKey("DTC"))
                    {
                        VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, ecu.Name);
                        ecu.ScanResult = ScanResult.Failed;
                        family.ActionEcu = null;
                        continue;
                    }
                    //sa1，此特定ecu必须先读dtc才能将dtc成功清除。
                    if (VDSCenter.Vehicle.InternalModel == "BP12" || VDSCenter.Vehicle.InternalModel == "BP13")
                    {
                        if (family.Name == "SRS")
                        {
                            GALBERAReadDTCResult srsReadDTCResult = VDSCore.MiddleWare.GALBERAReadDTC(family.Name, family.ActionEcu.Name);
                        }
                    }
                    // Reading straight after the clear means DtcInfoArray holds what remains after
                    // clearing, not what was there before.
                    GALBERAResult clrDTCResult=VDSCore.MiddleWare.GALBERAClearDTC(family.Name, family.ActionEcu.Name, "test");
                    GALBERAReadDTCResult readDTCResult = VDSCore.MiddleWare.GALBERAReadDTC(family.Name, family.ActionEcu.Name);
                    family.ActionEcu.DtcInfoArray = readDTCResult.vecArrayDTCInfo;

                    // A null array gives DTCNoresponse, DtcCount 0 and Status 3; three remaining
                    // codes, for example, give HaveDTCNoresponse, DtcCount 3 and Status 2; an
                    // empty array gives DtcCount 0 and leaves ScanResult and Status unchanged.
                    if (family.ActionEcu.DtcInfoArray==null)
                    {
                        ecu.ScanResult = ScanResult.DTCNoresponse;
                        family.DtcCount = 0;
                        family.Status = 3;
                    }
                    else
                    {
                        family.DtcCount = family.ActionEcu.DtcInfoArray.Length;
                        if (family.DtcCount > 0)
                        {
                            ecu.ScanResult = ScanResult.HaveDTCNoresponse;
                            family.Status = 2;
                        }
                    }
                    VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, ecu.Name);
                    // At most one ECU per call reaches the clear, and the rest of the list is not
                    // visited.
                    return;
                }
            }
        }
        /// <summary>
        /// Linear search with ordinal string equality: reading "B" against ["A", "B"] stores "B" in
        /// ecu.HardwareNumber and returns true, while no match or an empty list returns false and
        /// leaves HardwareNumber as it was.
        /// </summary>
        private bool HardwareNumberCompare(string practicalHardwareNumber,List<string> compareHardwareNumber,ECU ecu)
        {
            bool result = false;
            foreach (string item in compareHardwareNumber)
            {
                if (practicalHardwareNumber == item)
                {
                    result = true;
                    ecu.HardwareNumber = item;
                    break;
                }
                else
                {
                    result = false;
                }
            }
            return result;       
        }

        /// <summary>
        /// 匹配硬件
        /// </summary>
        private static bool HardwareNumberCompare(string practicalHardwareNumber, List<string> compareHardwareNumber, ECU ecu, List<string> vehicleFeatures, string ucString)
        {
            bool result = false;
            // Unless ucString's feature is in vehicleFeatures, the result is false whatever the
            // number, so this overload can reject what the plain one would accept.
            if (VDSCore.ContainFeature(vehicleFeatures, ucString))
            {
                if (VDSCore.VehicleBase.InternalModel == "IP24")
                {
                    // && binds tighter than ||, so this reads as (MBB and MBB_11043000) or (CSM
                    // and CSM_11043000); on IP24 these two accept any read number and store it as
                    // HardwareNumber.
                    if (ecu.Family.Name == "MBB" && ecu.Name == "MBB_11043000" || ecu.Family.Name == "CSM" && ecu.Name == "CSM_11043000")
                    {
                        result = true;
                        ecu.HardwareNumber = practicalHardwareNumber;
                        return result;
                    }
                }
                foreach (string item in compareHardwareNumber)
                {
                    if (practicalHardwareNumber == item)
                    {
                        result = true;
                        ecu.HardwareNumber = item;
                        break;
                    }
                    else
                    {
                        result = false;
                    }
                }
            }
            return result;
        }
    }
}
