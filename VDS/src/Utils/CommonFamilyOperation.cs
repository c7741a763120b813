/*
 * Scans one family for its first ECU that responds with a matching hardware number, reads that
 * ECU's DTCs, and reports the outcome on the Family object and on the family's control in the scan
 * page. Each ECU runs inside a middleware transaction that is ended in a finally block, so ending
 * happens on continue, break and exceptions alike. The two HardwareNumberCompare overloads decide
 * whether an ECU is accepted. The first accepted ECU becomes ActionEcu and stops the loop.
 * Afterwards, ActionEcu and its DTC array choose Status, DtcCount and what the control shows, and
 * then updateScanResult runs.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text;
using VDS.Common;
using VDS.Common.Ctrls;
using VDS.Units;

namespace VDS.Utils
{

    public class CommonFamilyOperation
    {
        public static ECU VehicleSan4Single(Family family)
        {

            // Family state is reset so that, if no ECU is accepted, ActionEcu is still null after
            // the loop and the family is shown as failed.
            family.ActionEcu = null;
            family.DtcCount = 0;
            family.Status = 1;
            family.ScanResult = ScanResult.Initital;
            List<ECU> noMatchHardeareIds = new List<ECU>();
            foreach (ECU ecu in family.EcuList)
            {
                // This check comes before the try, so the finally does not apply; the current
                // ECU's transaction is ended here, and returning null skips the UI update and
                // updateScanResult.
                if (!VDSCore.DeviceStatus)
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, ecu.Name);
                    return null;
                }

                try
                {
                    // The status starts as Failed, so an ECU whose transaction does not open, or
                    // that throws before another result is set, keeps that status.
                    ecu.ScanResult = ScanResult.Failed;
                    ecu.SetSecurityProperty();
                    if (VDSCore.MiddleWare.SAICECUBeginTransaction(family.Name, ecu.Name).galberaResult != 0)
                    {
                        continue;
                    }

                    GALBERAReadParameterResult readParameterResult = VDSCore.MiddleWare.GALBERAReadParameter(family.Name, ecu.Name, ecu.Parameter);
                    SecurityProperty securityProperty = ecu.SecurityAccess.Properties.Find(spp => spp.Name == "RTD");
                    string[] msg = new string[]{family.Name, ecu.Name,securityProperty.Name,
                                                                securityProperty.Logic.ToString(),"<security-mask>",
                                                                securityProperty.SeedLength.ToString(),
                                                                securityProperty.ReqSeed,securityProperty.SendKey,
                                                                securityProperty.AlgorithmNum.ToString(),
                                                                readParameterResult.galberaResult.ToString()};
                    List<string> logMsg = new List<string>();
                    logMsg.AddRange(msg);

                    // Code 118 maps to Noresponse, and other nonzero codes or missing first
                    // entries map to failLoading; both go on to the next ECU, and the finally ends
                    // the transaction.
                    if (readParameterResult.galberaResult == 118)
                    {
                        ecu.ScanResult = ScanResult.Noresponse;
                        logMsg.AddRange(new string[] { "", "" });
                        var hardwareNumber = ecu.HardwareNumber;
                        continue;
                    }
                    else if (readParameterResult.galberaResult != 0
                        || readParameterResult.vecArrayParamId[0] == null
                        || readParameterResult.vecArrayParamId[0].vecArrayParamIdInner[0] == null)
                    {
                        ecu.ScanResult = ScanResult.failLoading;
                        logMsg.AddRange(new string[] { "", "" });
                        var hardwareNumber = ecu.HardwareNumber;
                        continue;
                    }
                    string practicalHardwareNumber = readParameterResult.vecArrayParamId[0].vecArrayParamIdInner[0].typeConvert;
                    List<string> compareHardwareNumber = new List<string>();
                   compareHardwareNumber = ecu.HardwareNumberList;
                    bool result = false;
                    if (VDSCore.vehicleFeatures != null && VDSCore.vehicleFeatures.Count > 0 && !string.IsNullOrEmpty(ecu.UcString))
                    {
                        result = HardwareNumberCompare(practicalHardwareNumber, compareHardwareNumber, ecu, VDSCore.vehicleFeatures, ecu.UcString);
                    }
                    else
                    {
                        result = HardwareNumberCompare(practicalHardwareNumber, compareHardwareNumber, ecu);
                    }
                    // The stored identifier is printed and copied before HardwareNumber is
                    // blanked, and ReadHardwareNumber gets the vehicle value unless it is null or
                    // empty.
                    if (!result)
                    {
                        Console.WriteLine("ECU Name = " + ecu.Name + "; ReadFromVehicle = ??; DB indentifier = " + ecu.HardwareNumber);
                        logMsg.AddRange(new string[] { "", "" });
                        ecu.ScanResult = ScanResult.Incompliance;
                        var hardwareNumber = ecu.HardwareNumber;
                        ecu.HardwareNumber = "";
                        if (!string.IsNullOrEmpty(practicalHardwareNumber))
                        {
                            ecu.ReadHardwareNumber = practicalHardwareNumber;
                        }

                        // Only the first mismatched ECU for each family name is kept in
                        // noMatchHardeareIds; later ones are found by the name scan and not added.
                        bool familyRecorded = false;
                        foreach (var item in noMatchHardeareIds)
                        {
                            if (item.Family.Name == ecu.Family.Name)
                            {
                                familyRecorded = true;
                            }
                        }
                        if (!familyRecorded)
                        {
                            noMatchHardeareIds.Add(ecu);
                        }
                      
                        continue;
                    }


                    // Reaching this point means the ECU matched: it becomes ActionEcu, and a null
                    // or empty DTC array gives DTCNoresponse, while any codes give
                    // HaveDTCNoresponse.
                    GALBERAReadDTCResult readDTCResult = VDSCore.MiddleWare.GALBERAReadDTC(family.Name, ecu.Name);
                    family.ActionEcu = ecu;
                    family.ActionEcu.DtcInfoArray = readDTCResult.vecArrayDTCInfo;
                    if (family.ActionEcu.DtcInfoArray == null || family.ActionEcu.DtcInfoArray.Length == 0)
                    {
                        ecu.ScanResult = ScanResult.DTCNoresponse;
                    }
                    else
                    {
                        ecu.ScanResult = ScanResult.HaveDTCNoresponse;
                    }
                   





                    // Codes are joined with trailing commas and then trimmed: codes a and b give
                    // "a,b," and then "a,b", logged with count 2, while a null array gives count 0
                    // and an empty string.
                    StringBuilder dtc = new StringBuilder();
                    int count = (family.ActionEcu.DtcInfoArray == null) ? 0 : (family.ActionEcu.DtcInfoArray.Length);
                    if (family.ActionEcu.DtcInfoArray != null)
                    {
                        foreach (var item in family.ActionEcu.DtcInfoArray)
                        {
                            dtc.AppendFormat("{0},", item.dtcCode.code);
                        }
                    }
                    logMsg.AddRange(new string[] { count.ToString(), dtc.ToString().TrimEnd(',') });
                    // The loop stops at the first accepted ECU, and the finally still ends its
                    // transaction before the loop exits.
                    break;
                }
                catch (Exception e)
                {
                    // Exceptions are written to the console and to VDSCore.Log, and the loop then
                    // tries the next ECU after the finally has ended this one's transaction.
                    Console.WriteLine(e.ToString());
                    VDSCore.Log.Append(e.ToString());
                }
                finally
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, ecu.Name);
                }
            }
            // With no accepted ECU, the family gets Status 1, DtcCount -1, and an "X" on its
            // control with a grey background.
            if (family.ActionEcu == null)
            {
                family.Status = 1;
                family.DtcCount = -1;
                ThreadSafetyUIHelper.ChangeControlStatus(VDSCenter.VDSForm.vehicleScanPage_Total1.vehicleScanPage1.FamilyList[family.Name], "X");
                ThreadSafetyUIHelper.ChangeControlBackColor(VDSCenter.VDSForm.vehicleScanPage_Total1.vehicleScanPage1.FamilyList[family.Name], System.Drawing.Color.FromArgb(196, 196, 192));
            }
            else
            {
                // DtcCount is the array length, or 0 when the array is null; a positive count sets
                // Status 2 and shows the count on red, while zero sets Status 3 and shows "0" on
                // green.
                if (family.ActionEcu.DtcInfoArray == null)
                {
                    family.DtcCount = 0;
                }
                else
                {
                    family.DtcCount = family.ActionEcu.DtcInfoArray.Length;
                }
                if (family.DtcCount > 0)
                {
                    family.Status = 2;
                    ThreadSafetyUIHelper.ChangeControlStatus(VDSCenter.VDSForm.vehicleScanPage_Total1.vehicleScanPage1.FamilyList[family.Name], family.DtcCount.ToString());
                    ThreadSafetyUIHelper.ChangeControlBackColor(VDSCenter.VDSForm.vehicleScanPage_Total1.vehicleScanPage1.FamilyList[family.Name], System.Drawing.Color.FromArgb(221, 27, 24));
                }
                else
                {
                    family.Status = 3;
                    ThreadSafetyUIHelper.ChangeControlStatus(VDSCenter.VDSForm.vehicleScanPage_Total1.vehicleScanPage1.FamilyList[family.Name], family.DtcCount.ToString());
                    ThreadSafetyUIHelper.ChangeControlBackColor(VDSCenter.VDSForm.vehicleScanPage_Total1.vehicleScanPage1.FamilyList[family.Name], System.Drawing.Color.FromArgb(152, 222, 54));
                }
            }

            family.updateScanResult();
            return family.ActionEcu;
        }

        /// <summary>
        /// This is the same linear search as the plain overload in CClearAllDTC: the first equal
        /// entry is stored in ecu.HardwareNumber and true is returned, while no match or an empty
        /// list gives false.
        /// </summary>
        private static bool HardwareNumberCompare(string practicalHardwareNumber, List<string> compareHardwareNumber, ECU ecu)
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
        /// 特征版本扫描----匹配ECU硬件版本号的方法
        /// </summary>
        /// <param name="practicalHardwareNumber">字节源一</param>
        /// <param name="compareHardwareNumber">字节源二</param>
        /// <param name="ecu">ecu对象</param>
        /// <param name="vehicleFeatures">特征列表</param>
        /// <param name="ucString">特征的uc</param>
        private static bool HardwareNumberCompare(string practicalHardwareNumber, List<string> compareHardwareNumber, ECU ecu, List<string> vehicleFeatures, string ucString)
        {
            bool result = false;
            // Returns false unless ucString's feature is among vehicleFeatures; within that case,
            // IP24 accepts MBB_11043000 in MBB or CSM_11043000 in CSM with any read number, and
            // every other ECU falls back to the list search.
            if (VDSCore.ContainFeature(vehicleFeatures, ucString))
            {
                if (VDSCore.VehicleBase.InternalModel == "IP24")
                {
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
