/*
 * Runs vehicle service routines over the middleware diagnostic channel: an electronic parking
 * check, a PDI report printout, steering angle sensor calibration, DPF regeneration, an engine
 * learning reset and a timed diesel maintenance mode. Each routine looks up an ECU family in
 * VDSCenter.Vehicle and asks the user for an ECU when the family has none active. It then opens a
 * middleware transaction, usually passes a seed/key step, sends hex requests and matches the reply
 * prefixes. A reply counts as positive when it starts with the request's first byte plus 0x40
 * (31→71, 22→62, 2F→6F). Status text goes into the caller's StringBuilder or out string, and
 * finally blocks close each opened transaction so that early returns and exceptions still release
 * it.
 */
using NLog;
using Brinetra.Portal.ReportGenerator;
using GALBERA.DataTypes;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Printing;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using VDS.Business.TeldarelExBind;
using VDS.Ctrls;
using VDS.Dico;
using VDS.Forms;
using VDS.LogII;
using VDS.PDIReports;
using VDS.Ping;
using VDS.Pages.PDI;
using VDS.PmiToOss;
using VDS.ProgramAndCode;
using VDS.RTDComponent.Device.Middle;
using VDS.ScanCode;
using VDS.Services;
using VDS.Services.Logic;
using VDS.Tips;
using VDS.Utils;
using VDS.Utils.DataBaseUtils.ReadLineBytes;
using VDS.Utils.DataBaseUtils.WriteLineBytes;
using static VDS.Utils.VDSCore;
using VDS.Utils.WmiUtils;
using VDS.vehicleCenter;
using VDS.Vehicles;
using VDS.Vehicles.ECUs;
using VDS.Vehicles.Interfaces;
using VDS.Vehicles.Protocals;
using VDS.Vehicles.SecurityAccess;
using VDS.WebReq;
using static VDS.Dico.VdsString;
using Family = VDS.Units.Family;
using SecurityProperty = VDS.Units.SecurityProperty;
using VDSCore = VDS.Utils.VDSCore;
using VDS.VDSCan.OBDDAQ;
using VDS.VDSCan.CanSAE;
using VDS.Utils.ParseToTrigger;
using VDS.Ctrls.ComponentEx;
using NLog.Fluent;
using NLog.LayoutRenderers.Wrappers;
using VDS.Pages.FourBagsOne;
using VDS.Vehicles.WMIProperty;
using VDS.LHExport;
using VDS.SoftWareProperty;
using VDS.Utils.HTTP.ReqChengDu;
using VDS.KEEP;

namespace VDS.Shortcut
{
    partial class ShortcutTCUTest
    {
        /// <summary>
        /// 经验证EMP
        /// </summary>
        /// <param name="familyName"></param>
        /// <param name="sp"></param>
        /// <param name="resultMess"></param>
        /// <returns></returns>
        public bool EmpryoZP11EU(string familyName, SecurityProperty sp, StringBuilder resultMess)
        {

            // The family is looked up by the caller's familyName. If it has no active ECU, the
            // user picks one, and the choice is stored back on the family so that later routines
            // in this class reuse it without asking again.
            Family lcm1 = VDSCenter.Vehicle[familyName];
            if (lcm1.ActionEcu == null)
            {
                lcm1.ActionEcu = lcm1.SelectECUByUser();
            }
            // Selection can still leave the ECU null. The routine then stops before the try block,
            // so the finally block below never runs with a null ECU.
            if (lcm1.ActionEcu == null)
            {
                resultMess.Append(VdsString.GetVdsString(1603));
                return false;
            }

            try
            {
                // A non-zero galberaResult means the transaction could not be opened. The finally
                // block still runs after this return and calls SAICECUEndTransaction on the same
                // ECU.
                if (VDSCore.MiddleWare.SAICECUBeginTransaction(lcm1.Name, lcm1.ActionEcu.Name, true).galberaResult != 0)
                {
                    resultMess.Append(VdsString.GetVdsString(711));
                    return false;
                }
                // The security property is applied first, and SetSeedKey is then run with the same
                // property. If SetSeedKey returns false, the routine stops before any routine
                // request is sent.
                lcm1.ActionEcu.SetSecurityProperty(sp);

                if (!lcm1.ActionEcu.SetSeedKey(sp))
                {
                    resultMess.Append(VdsString.GetVdsString(711) + "(2)," + VdsString.GetVdsString(1945));
                    return false;
                }
                // Starts routine 7301 with request 31 01 7301, and only a reply that echoes
                // 71017301 counts as accepted. Any other reply, including an error frame, falls to
                // the else branch at the bottom and reports 1931.
                if (VDSCore.MiddleWare.GALBERAHexa(lcm1.Name, lcm1.ActionEcu.Name, "31017301").hexaString.StartsWith("71017301"))
                {
                    // After a fixed 5 s wait, results are polled every 100 ms with request
                    // 31037301. A reply with status 02 after the echo repeats the loop. The cap of
                    // 5000 polls gives roughly 500 s of polling, plus request time, before the
                    // routine gives up.
                    Thread.Sleep(5000);
                    int pollingNum = 0;
                    GALBERAHexaResult hexaResult = null;
                    do
                    {
                        Thread.Sleep(100);
                        hexaResult = VDSCore.MiddleWare.GALBERAHexa(lcm1.Name, lcm1.ActionEcu.Name, "31037301");
                        pollingNum++;
                        if (pollingNum > 5000)
                        {
                            resultMess.Append(VdsString.GetVdsString(1931));//-7301r响应超时
                            return false;
                        }
                    }
                    while (hexaResult.hexaString.StartsWith("7103730102"));
                    // Once the status is no longer 02, only status 01 is reported as success. Any
                    // other status or reply format is a failure.
                    if (hexaResult.hexaString.StartsWith("7103730101"))
                    { //example: 03 73 01 01 00 00 00
                        resultMess.Append(VdsString.GetVdsString(2059));//电子驻车正常
                        return true;
                    }
                    else
                    {
                        resultMess.Append(VdsString.GetVdsString(1931));
                        return false;
                    }
                }
                else
                {
                    resultMess.Append(VdsString.GetVdsString(1931));
                    return false;
                }
            }
            catch (NegativeResponseException rp)
            {
                // Negative responses arrive as NegativeResponseException. The message is added to
                // resultMess and also shown through MyFlatForm.showTransparentForm, and the box is
                // disposed afterwards. Other exception types are not caught here and propagate
                // after the finally block.
                resultMess.Append(rp.Message);
                using (MyMessageBox2 mb = new MyMessageBox2(rp.Message))
                {
                    MyFlatForm.showTransparentForm(mb);
                }
                return false;
            }
            finally
            {
                // Runs on every exit from the try, including after a failed begin. It ends the
                // transaction on the same family and ECU that the begin call used.
                VDSCore.MiddleWare.SAICECUEndTransaction(lcm1.Name, lcm1.ActionEcu.Name);
            }


        }

        /// <summary>
        /// 经验证PDIReportPrint
        /// </summary>
        /// <param name="familyName"></param>
        /// <param name="sp"></param>
        /// <param name="resultMess"></param>
        /// <returns></returns>
        public bool PDIReportPrint(string familyName, SecurityProperty sp, StringBuilder resultMess)
        {
            // Transponder and power-mode data come from the BCM family. It is resolved with the
            // same select-or-stop rule as the other routines before anything is read.
            Family control = VDSCenter.Vehicle["BCM"];

            if (control.ActionEcu == null)
            {
                control.ActionEcu = control.SelectECUByUser();
            }
            if (control.ActionEcu == null)
            {
                resultMess.Append(VdsString.GetVdsString(1603));
                return false;
            }
            // The outer try has no catch, so any exception from the reads below propagates to the
            // caller after the finally block has run.
            try
            {
                MG3EUPDIReport pdiReport = new MG3EUPDIReport();
                GALBERAReportData reportData = new GALBERAReportData();
                ReportDocument report = new ReportDocument();
                #region 显示发动机
                string vin;
                string fexKey;
                Dictionary<string, string> analysisKey;
                Dictionary<string, string> serialNo;
                // ReadConfig returns an OEM code for the displayed model, and gives the VIN, the
                // feature key and two dictionaries through out parameters. Only codes a1, a2 and b
                // put the VIN and feature key on the report. Every other code prints both as empty
                // strings, which also leaves the document name ending in an empty VIN.
                string OemNum = ReadConfig.Instance().Readconfig(VDSCenter.Vehicle.DisplayModel, out vin, out fexKey,out analysisKey, out serialNo);
                //赋值feature key 和vin
                if (OemNum == "a1" || OemNum == "a2" || OemNum == "b")
                {
                    reportData.Vin = vin;
                    reportData.FeatureKey = fexKey;
                }
                else
                {
                    reportData.Vin = "";
                    reportData.FeatureKey = "";
                }




                // Odometer and service data come from the instrument cluster, and its ECU variant
                // and identifiers depend on the internal model. ZP11EU uses IPK_11015200 with
                // 22C1CD/22C1D1, while IP22EU and IP22EUD use IPK_11019800 with 22C101/22C130. Any
                // other model leaves the odometer and service fields unset.
                if (VDSCenter.Vehicle.InternalModel == "ZP11EU")
                {
                    if (VDSCore.MiddleWare.SAICECUBeginTransaction("IPK", "IPK_11015200").galberaResult != 0)
                    {
                        // When the cluster transaction cannot be opened, it is ended at once and
                        // only the odometer is blanked. The report is still produced.
                        VDSCore.MiddleWare.SAICECUEndTransaction("IPK", "IPK_11015200");
                        reportData.Odometer = "";
                    }
                    else
                    {
                        try
                        {

                            // A non-zero read result blanks the odometer but does not stop the
                            // branch. The unit-dependent code below can still assign the field
                            // afterwards.
                            GALBERAReadParameterResult paramResultOdo = VDSCore.MiddleWare.GALBERAReadParameter("IPK", "IPK_11015200", "Odo_D_Value");
                            if (paramResultOdo.galberaResult != 0)
                            {
                                reportData.Odometer = "";
                            }

                            GALBERAHexaResult ServceTime = VDSCore.MiddleWare.GALBERAHexa("IPK", "IPK_11015200", "22C1CD", false, false);
                            GALBERAHexaResult ServceDue = VDSCore.MiddleWare.GALBERAHexa("IPK", "IPK_11015200", "22C1D1", false, false);

                            // Offsets count hex characters. Char 34 is the high nibble of byte 17
                            // of the ServceTime reply, and chars 8–11 are bytes 4–5 of the
                            // ServceDue reply, read as a 16-bit value. Example: the reply
                            // 62C1D1000BB8 gives Distance 0BB8, so Due is 3000.
                            string unitHex = ServceTime.hexaString.Substring(34, 1);
                            string Distance = ServceDue.hexaString.Substring(8, 4);
                            int unitNibble = Convert.ToInt32(unitHex, 16);
                            int Due = Convert.ToInt32(Distance, 16);
                            // Masking with 0x0C keeps bits 2 and 3 of the nibble, giving 0x00,
                            // 0x04, 0x08 or 0x0C. The value 0x0C matches no branch and leaves
                            // Odometer, ServiceDue and ServiceDistance unset. Example: nibble 0x6
                            // gives 0x04.
                            int timeUnit = unitNibble & 0x0C;
                            // ServiceTime is a fixed value for this model and is not taken from
                            // the replies.
                            reportData.ServiceTime = "12";
                            double odometerMiles;
                            int Total;
                            if (timeUnit == 0x00)//0x00 表示时间单位为月
                            {
                                // In this unit case the raw values are divided by 1.61 and
                                // labelled Miles. Convert.ToInt32 on a double rounds to the
                                // nearest integer, with halves going to the even value. Example:
                                // odometer 16100 and Due 3000 give 10000 Miles, ServiceDue
                                // 1863Miles and ServiceDistance 11863 Miles.
                                odometerMiles = Convert.ToInt32(Convert.ToInt32(paramResultOdo.vecArrayParamId[0].vecArrayParamIdInner[0].typeConvert) / 1.61);


                                reportData.Odometer = string.Format("{0} Miles", odometerMiles);
                                Total = Convert.ToInt32(odometerMiles) + Convert.ToInt32(Due / 1.61);
                                reportData.ServiceDue = string.Format("{0}Miles", Convert.ToInt32(Due / 1.61));
                                reportData.ServiceDistance = string.Format("{0} Miles", Total);
                            }
                            else if (timeUnit == 0x04)//0x04 表示时间单位为天
                            {
                                // In the day and week cases the raw values are printed unchanged
                                // as KM, and the service distance is their sum. Example: odometer
                                // 12000 and Due 3000 give ServiceDistance 15000 KM.
                                int odometerKm = Convert.ToInt32(paramResultOdo.vecArrayParamId[0].vecArrayParamIdInner[0].typeConvert);
                                reportData.Odometer = string.Format("{0} KM", odometerKm);
                                Total = odometerKm + Due;
                                reportData.ServiceDue = string.Format("{0}KM", Due);
                                reportData.ServiceDistance = string.Format("{0} KM", Total);
                            }
                            else if (timeUnit == 0x08)//0x08 表示时间单位为周
                            {
                                int odometerKm = Convert.ToInt32(paramResultOdo.vecArrayParamId[0].vecArrayParamIdInner[0].typeConvert);
                                reportData.Odometer = string.Format("{0} KM", odometerKm);
                                Total = odometerKm + Due;
                                reportData.ServiceDue = string.Format("{0}KM", Due);
                                reportData.ServiceDistance = string.Format("{0} KM", Total);

                            }

                        }
                        catch
                        {
                            // Any exception in the reads blanks the odometer and the distance. For
                            // example, a short reply makes Substring throw. ServiceDue and
                            // ServiceTime keep whatever was assigned before the failure.
                            reportData.Odometer = "";
                            reportData.ServiceDistance = "";
                        }
                        finally
                        {
                            // The cluster transaction is ended whether the reads succeed or fail,
                            // and this happens before the BCM transaction below is opened.
                            VDSCore.MiddleWare.SAICECUEndTransaction("IPK", "IPK_11015200");
                        }
                    }
                }
                else if (VDSCenter.Vehicle.InternalModel == "IP22EU" || VDSCenter.Vehicle.InternalModel == "IP22EUD")
                {
                    if (VDSCore.MiddleWare.SAICECUBeginTransaction("IPK", "IPK_11019800").galberaResult != 0)
                    {
                        VDSCore.MiddleWare.SAICECUEndTransaction("IPK", "IPK_11019800");
                        reportData.Odometer = "";
                    }
                    else
                    {
                        try
                        {

                            GALBERAReadParameterResult paramResultOdo = VDSCore.MiddleWare.GALBERAReadParameter("IPK", "IPK_11019800", "Odometer");
                            if (paramResultOdo.galberaResult != 0)
                            {
                                reportData.Odometer = "";
                            }

                            GALBERAHexaResult ServceTime = VDSCore.MiddleWare.GALBERAHexa("IPK", "IPK_11019800", "22C101", false, false);
                            GALBERAHexaResult ServceDue = VDSCore.MiddleWare.GALBERAHexa("IPK", "IPK_11019800", "22C130", false, false);

                            string unitHex = ServceTime.hexaString.Substring(34, 1);
                            string Distance = ServceDue.hexaString.Substring(8, 4);
                            int unitNibble = Convert.ToInt32(unitHex, 16);
                            int Due = Convert.ToInt32(Distance, 16);
                            int timeUnit = unitNibble & 0x0C;
                            // This branch follows the ZP11EU branch with other identifiers.
                            // ServiceTime is not assigned here, and the converted odometer is kept
                            // in an int rather than a double.
                            int Total;
                            if (timeUnit == 0x00)//0x00 表示时间单位为月
                            {
                                int odometer = Convert.ToInt32(Convert.ToInt32(paramResultOdo.vecArrayParamId[0].vecArrayParamIdInner[0].typeConvert) / 1.61);


                                reportData.Odometer = string.Format("{0} Miles", odometer);
                                Total = odometer + Convert.ToInt32(Due / 1.61);
                                reportData.ServiceDue = string.Format("{0}Miles", Convert.ToInt32(Due / 1.61));
                                reportData.ServiceDistance = string.Format("{0} Miles", Total);
                            }
                            else if (timeUnit == 0x04)//0x04 表示时间单位为天
                            {
                                int odometer = Convert.ToInt32(paramResultOdo.vecArrayParamId[0].vecArrayParamIdInner[0].typeConvert);
                                reportData.Odometer = string.Format("{0} KM", odometer);
                                Total = odometer + Due;
                                reportData.ServiceDue = string.Format("{0}KM", Due);
                                reportData.ServiceDistance = string.Format("{0} KM", Total);
                            }
                            else if (timeUnit == 0x08)//0x08 表示时间单位为周
                            {
                                int odometer = Convert.ToInt32(paramResultOdo.vecArrayParamId[0].vecArrayParamIdInner[0].typeConvert);
                                reportData.Odometer = string.Format("{0} KM", odometer);
                                Total = odometer + Due;
                                reportData.ServiceDue = string.Format("{0}KM", Due);
                                reportData.ServiceDistance = string.Format("{0} KM", Total);

                            }

                        }
                        catch
                        {
                            // As in the ZP11EU branch, a failure anywhere in the reads leaves the
                            // odometer and the service distance blank.
                            reportData.Odometer = "";
                            reportData.ServiceDistance = "";
                        }
                        finally
                        {
                            VDSCore.MiddleWare.SAICECUEndTransaction("IPK", "IPK_11019800");
                        }
                    }
                }
                #endregion
                reportData.VehicleSeries = VDSCenter.Vehicle.DisplayModel;

                // The BCM transaction is checked twice. First, CommonCheckResult returns non-null
                // text that is reported as is. Then any remaining non-zero galberaResult gets the
                // generic 711 message. Both returns leave control set, so the finally block ends
                // the transaction.
                GALBERAResult statusCode = VDSCore.MiddleWare.SAICECUBeginTransaction(control.Name, control.ActionEcu.Name, false);
                string errorMsg = MiddleWareHelper.CommonCheckResult(statusCode, control.ActionEcu.Name);
                if (errorMsg != null)
                {
                    resultMess.Append(errorMsg);
                    return false;
                }
                if (statusCode.galberaResult != 0)
                {
                    resultMess.Append(VdsString.GetVdsString(711));
                    return false;
                }

                control.ActionEcu.SetSecurityProperty(sp);

                if (!control.ActionEcu.SetSeedKey(sp))
                {
                    resultMess.Append(VdsString.GetVdsString(1946));

                    return false;
                }
                // The transponder count starts at zero. It stays zero when the read fails, when
                // the reply starts with 7F, or when the reply is shorter than 8 hex characters (4
                // bytes).
                int transponders = 0;
                GALBERAHexaResult transponderRead;
                transponderRead = VDSCore.MiddleWare.GALBERAHexa(control.Name, control.ActionEcu.Name, "22D122", false, false);

                if (transponderRead.galberaResult != 0)
                {
                    reportData.Transponders = transponders.ToString();
                }
                else if (transponderRead.hexaString.StartsWith("7F"))
                {
                    reportData.Transponders = transponders.ToString();
                }
                else if (transponderRead.hexaString.Length < 8)
                {
                    reportData.Transponders = transponders.ToString();
                }
                else
                {
                    // The first data byte after 62D122 is a bit mask. Each of its five low bits
                    // adds one transponder, and bits 5–7 are ignored. Example: 0x0B (binary 01011)
                    // gives 3, and 0xFF gives 5.
                    Int32 keyBits = Convert.ToInt32(transponderRead.hexaString.Substring(6, 2), 16);

                    if ((keyBits & 0x01) == 0x01)
                    {
                        transponders++;
                    }
                    if ((keyBits & 0x02) == 0x02)
                    {
                        transponders++;
                    }
                    if ((keyBits & 0x04) == 0x04)
                    {
                        transponders++;
                    }
                    if ((keyBits & 0x08) == 0x08)
                    {
                        transponders++;
                    }
                    if ((keyBits & 0x10) == 0x10)
                    {
                        transponders++;
                    }

                    reportData.Transponders = transponders.ToString();
                }


                // The power mode needs at least 14 hex characters. Chars 12–13 hold reply byte 6,
                // which is converted with HexStr2Sec, cut to its first two characters and mapped
                // to text by PDI.Mode_Hex2Str.
                GALBERAHexaResult powerModeRead = VDSCore.MiddleWare.GALBERAHexa(control.Name, control.ActionEcu.Name, "22D201", false, false);
                if (powerModeRead.galberaResult != 0 || powerModeRead.hexaString.Length < 14)
                {
                    reportData.PowerMode = "";
                }
                else
                {
                    string mode = VDSCore.HexStr2Sec(powerModeRead.hexaString.Substring(12, 2)).Substring(0, 2);
                    reportData.PowerMode = PDI.Mode_Hex2Str(mode);
                }


                // Setting control to null after a successful end keeps the finally block from
                // ending the BCM transaction a second time. If the end call fails, the finally
                // block tries again.
                if (VDSCore.MiddleWare.SAICECUEndTransaction(control.Name, control.ActionEcu.Name).galberaResult == 0)
                {
                    control = null;
                }

                // Software numbers are collected for each family in each group of Pro2FamilysDic
                // that already has an active ECU. Families without one are skipped and never
                // prompt the user.
                DataTable softwareTable = new DataTable();
                softwareTable.Columns.Add("ECUName");
                softwareTable.Columns.Add("SoftwareNo");
                foreach (var families in VDSCenter.Vehicle.Pro2FamilysDic.Values)
                {
                    foreach (var item in families)
                    {
                        #region 各系统软件号

                        if (item.ActionEcu != null)
                        {
                            // errCode starts at -1, so the finally block ends the transaction only
                            // when the begin call returned 0. The parameter read is attempted even
                            // after a failed begin, and an exception thrown here leaves the report
                            // method.
                            int errCode = -1;
                            try
                            {
                                errCode = VDSCore.MiddleWare.SAICECUBeginTransaction(item.Name, item.ActionEcu.Name).galberaResult;
                                GALBERAReadParameterResult softwareNumberRead;
                                // The parameter name depends on the family. ESCL ECU, ESP, EPHS
                                // and ETC each use their own name, ECM uses a separate one only on
                                // IP22EU, and all other families read SoftwareVersionNumber.
                                if (item.Name == "ESCL ECU")
                                {
                                    softwareNumberRead = VDSCore.MiddleWare.GALBERAReadParameter(item.Name, item.ActionEcu.Name, "GALBERA_ESP_number");
                                }
                                else if (item.Name == "ECM" && VDSCenter.Vehicle.InternalModel == "IP22EU")//ecm 软件号另外 22 020
                                {
                                    softwareNumberRead = VDSCore.MiddleWare.GALBERAReadParameter(item.Name, item.ActionEcu.Name, "EI_ApplicationSoftwareNumber");
                                }
                                else if (item.Name == "ESP")
                                {
                                    softwareNumberRead = VDSCore.MiddleWare.GALBERAReadParameter(item.Name, item.ActionEcu.Name, "SoftwareVersionNumberESP");
                                }
                                else if (item.Name == "EPHS")
                                {
                                    softwareNumberRead = VDSCore.MiddleWare.GALBERAReadParameter(item.Name, item.ActionEcu.Name, "EI_F1A0");
                                }
                                else if (item.Name == "ETC")
                                {
                                    softwareNumberRead = VDSCore.MiddleWare.GALBERAReadParameter(item.Name, item.ActionEcu.Name, "ECU_IHSV_Number");
                                }
                                else
                                {
                                    softwareNumberRead = VDSCore.MiddleWare.GALBERAReadParameter(item.Name, item.ActionEcu.Name, "SoftwareVersionNumber");
                                }
                                DataRow softwareRow = softwareTable.NewRow();
                                // The row starts with an empty software number and is added even
                                // when the read fails, so each active family gets a row. Only the
                                // first inner value of the first parameter is used.
                                softwareRow["SoftwareNo"] = string.Empty;
                                if (softwareNumberRead.galberaResult == 0 && softwareNumberRead.vecArrayParamId != null && softwareNumberRead.vecArrayParamId.Length != 0 && softwareNumberRead.vecArrayParamId[0].vecArrayParamIdInner != null)
                                {
                                    softwareRow["SoftwareNo"] = softwareNumberRead.vecArrayParamId[0].vecArrayParamIdInner[0].typeConvert;
                                }
                                softwareRow["ECUName"] = item.Name;
                                softwareTable.Rows.Add(softwareRow);

                            }
                            finally
                            {
                                if (errCode == 0)
                                {
                                    VDSCore.MiddleWare.SAICECUEndTransaction(item.Name, item.ActionEcu.Name);
                                }
                            }
                        }
                        #endregion

                    }
                }
                // The table becomes the report's data view. MakeDocument then fills the
                // ReportDocument from reportData, and the document name carries the VIN from the
                // configuration step.
                reportData.data = new DataView(softwareTable);
                pdiReport.ReportData = reportData;

                pdiReport.MakeDocument(report);
                report.DocumentName = "PDI report _VIN " + reportData.Vin;
                // Print is called like an event handler, with a new Control as sender and empty
                // EventArgs. DoEvents then lets pending window messages run before the method
                // returns true.
                PrintLogic NDIprintLog = new PrintLogic();
                NDIprintLog.Document = report;
                NDIprintLog.Print(new Control(), new System.EventArgs());
                Application.DoEvents();

                return true;
            }
            finally
            {
                // Ends the BCM transaction whenever control was not cleared above. This covers
                // early returns and exceptions that happen after the begin call.
                if (control != null)
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(control.Name, control.ActionEcu.Name);
                }
            }
        }

        /// <summary>
        /// 经验证--EMB转向角度自学习
        /// </summary>
        /// <param name="familyName"></param>
        /// <param name="sp"></param>
        /// <param name="resultMess"></param>
        /// <returns></returns>
        public bool SASCalibration(string familyName, SecurityProperty sp, StringBuilder resultMess)
        {
            // Uses the SAS family with the same select-or-stop rule. No seed/key step runs before
            // the writes below.
            Family sas = VDSCenter.Vehicle["SAS"];
            if (sas.ActionEcu == null)
            {
                sas.ActionEcu = sas.SelectECUByUser();
            }
            if (sas.ActionEcu == null)
            {
                resultMess.Append(VdsString.GetVdsString(1603));
                return false;
            }
            try
            {
                if (VDSCore.MiddleWare.SAICECUBeginTransaction(sas.Name, sas.ActionEcu.Name, true).galberaResult != 0)
                {
                    resultMess.Append(VdsString.GetVdsString(1040) + VdsString.GetVdsString(711));
                    return false;
                }
                // The reply to the 2FF0F301 write is not checked, and only the 2FF19B01 write
                // decides the result. That reply must equal 6FF19B01 exactly, so a longer reply
                // also counts as failure.
                VDSCore.MiddleWare.GALBERAHexa(sas.Name, sas.ActionEcu.Name, "2FF0F301", false, false);
                if (VDSCore.MiddleWare.GALBERAHexa(sas.Name, sas.ActionEcu.Name, "2FF19B01").hexaString != "6FF19B01")
                {
                    resultMess.Append(VdsString.GetVdsString(2129));
                    return false;
                }
                else
                {
                    resultMess.Append(VdsString.GetVdsString(2146));
                    return true;
                }
            }
            catch (NegativeResponseException rp)
            {
                resultMess.Append(rp.Message);
                using (MyMessageBox2 mb = new MyMessageBox2(rp.Message))
                {
                    MyFlatForm.showTransparentForm(mb);
                }
                return false;
            }
            finally
            {
                // Ends the SAS transaction on every exit, including after a failed begin or a
                // negative response.
                VDSCore.MiddleWare.SAICECUEndTransaction(sas.Name, sas.ActionEcu.Name);
            }

        }

        /// <summary>
        /// 经验证--DPF强制再生
        /// </summary>
        /// <param name="familyName"></param>
        /// <param name="sp"></param>
        /// <param name="resultMess"></param>
        /// <returns></returns>
        public bool DPFRegeneration(string familyName, SecurityProperty sp, StringBuilder resultMess)
        {

            // Works on the ECM family. After the seed/key step, a single routine start request,
            // 3101AE11, is sent.
            Family ecm = VDSCenter.Vehicle["ECM"];
            if (ecm.ActionEcu == null)
            {
                ecm.ActionEcu = ecm.SelectECUByUser();
            }
            if (ecm.ActionEcu == null)
            {
                resultMess.Append(VdsString.GetVdsString(1603));
                return false;
            }
            try
            {
                if (VDSCore.MiddleWare.SAICECUBeginTransaction(ecm.Name, ecm.ActionEcu.Name, true).galberaResult != 0)
                {

                    resultMess.Append(VdsString.GetVdsString(1040)+VdsString.GetVdsString(711));
                    return false;
                }
                ecm.ActionEcu.SetSecurityProperty(sp);

                if (!ecm.ActionEcu.SetSeedKey(sp))
                {
                    resultMess.Append(VdsString.GetVdsString(1946));
                    return false;
                }
                // Any reply beginning with 71 counts as success. The rest of the echo is not
                // compared, and no results are polled afterwards.
                if (VDSCore.MiddleWare.GALBERAHexa(ecm.Name, ecm.ActionEcu.Name, "3101AE11").hexaString.StartsWith("71"))
                {
                    resultMess.Append(VdsString.GetVdsString(2198));//强制再生成功
                    return true;
                }
                else
                {
                    resultMess.Append(VdsString.GetVdsString(2199));//强制再生失败
                    return false;
                }
            }
            catch (NegativeResponseException rp)
            {
                resultMess.Append(rp.Message);
                using (MyMessageBox2 mb = new MyMessageBox2(rp.Message))
                {
                    MyFlatForm.showTransparentForm(mb);
                }
                return false;
            }
            finally
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(ecm.Name, ecm.ActionEcu.Name);
            }
        }

        /// <summary>
        /// 经验证 -- EMS重置学习
        /// </summary>
        /// <param name="familyName"></param>
        /// <param name="sp"></param>
        /// <param name="resultMess"></param>
        /// <returns></returns>
        public bool EMSResetLearning_IP21MCE(string familyName, SecurityProperty sp, StringBuilder resultMess)
        {
            // Runs on the ECM family and does the seed/key step with the caller's security
            // property before sending one I/O control request.
            Family control = VDSCenter.Vehicle["ECM"];
            if (control.ActionEcu == null)
            {
                control.ActionEcu = control.SelectECUByUser();
            }
            if (control.ActionEcu == null)
            {
                resultMess.Append(VdsString.GetVdsString(1603));
                return false;
            }
            try
            {


                if (VDSCore.MiddleWare.SAICECUBeginTransaction(control.Name, control.ActionEcu.Name, true).galberaResult != 0)
                {
                    resultMess.Append(VdsString.GetVdsString(1040) + VdsString.GetVdsString(711));
                    return false;
                }
                control.ActionEcu.SetSecurityProperty(sp);

                if (!control.ActionEcu.SetSeedKey(sp))
                {
                    resultMess.Append(VdsString.GetVdsString(1946));
                    return false;
                }

                // Any reply starting with 6F to the 2F03F007 request is success. Every other reply
                // reports 2056 and returns false.
                if (VDSCore.MiddleWare.GALBERAHexa(control.Name, control.ActionEcu.Name, "2F03F007").hexaString.StartsWith("6F"))
                {
                    resultMess.Append(VdsString.GetVdsString(1934));
                    return true;
                }
                else
                {
                    resultMess.Append(VdsString.GetVdsString(2056));
                    return false;
                }
            }
            catch (NegativeResponseException rp)
            {
                resultMess.Append(rp.Message);
                using (MyMessageBox2 mb = new MyMessageBox2(rp.Message))
                {
                    MyFlatForm.showTransparentForm(mb);
                }
                return false;
            }
            finally
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(control.Name, control.ActionEcu.Name);
            }
        }

        /// <summary>
        /// 强制柴油维护功能
        /// </summary>
        /// <param name="resultMsg"></param>
        /// <param name="txtTime"></param>
        /// <returns></returns>
        public bool ssboForIP22EUD(out string resultMsg, string txtTime)
        {
            
            // An out parameter must be assigned before any return. Setting it to empty here covers
            // the paths that do not set their own message.
            resultMsg = "";
            #region 过滤器进入
            Family ecmTarget = VDSCenter.Vehicle["ECM"];
            if (ecmTarget.ActionEcu == null)
            {
                ecmTarget.ActionEcu = ecmTarget.SelectECUByUser();
            }
            if (ecmTarget.ActionEcu == null)
            {
                resultMsg = VdsString.GetVdsString(1605);
                return false;
            }
            //过滤器入口--------
            try
            {
                // The begin result is not checked, so the seed/key step below is the first step
                // whose failure stops the routine.
                VDSCore.MiddleWare.SAICECUBeginTransaction(ecmTarget.Name, ecmTarget.ActionEcu.Name, true);
                //设置维护模式的特殊安全访问
                SecurityProperty sp = new SecurityProperty()
                {
                    Name = "MaintainSP",
                    Logic = true,
                    SeedLength = 4,
                    SendKey = "2702",
                    ReqSeed = "2701",
                    AlgorithmNum = 74,

                };
                // The routine uses the security property built just above instead of one from a
                // caller. 2701 requests a 4-byte seed and 2702 sends the key.
                ecmTarget.ActionEcu.SetSecurityProperty(sp);
                if (!ecmTarget.ActionEcu.SetSeedKey(sp))
                {
                    resultMsg = VdsString.GetVdsString(711) + "(2)," + VdsString.GetVdsString(1945);

                    return false;
                }
               
                // txtTime is in minutes and becomes one-second loop passes. Example: "3" gives 180
                // passes, so the request is repeated 180 times over roughly three minutes plus
                // request time. Non-numeric text throws a FormatException, which the catch below
                // does not handle.
                int secondsLeft = Convert.ToInt32(txtTime) * 60;
                do
                {
                    // Each pass resends 2F031C030002. A reply that does not start with 6F aborts
                    // the whole timed run with message 711 and returns false.
                    if (VDSCore.MiddleWare.GALBERAHexa(ecmTarget.Name, ecmTarget.ActionEcu.Name, "2F031C030002").hexaString.StartsWith("6F"))
                    {
                        // Sleeping one second and then calling DoEvents keeps the window
                        // responsive during the run, and Sleep(0) gives up the rest of the time
                        // slice.
                        Thread.Sleep(1000);
                        Application.DoEvents();
                        Thread.Sleep(0);
                    }
                    else
                    {
                        resultMsg = VDS.Dico.VdsString.GetVdsString(711);
                        return false;
                    }
                    secondsLeft--;
                } while (secondsLeft > 0);
                // Because the loop runs at least once, a time of 0 or less leaves secondsLeft below zero,
                // so the completion message is set only for a positive time.
                if (secondsLeft == 0)
                {
                    resultMsg = VDS.Dico.VdsString.GetVdsString(342);
                }
                // true is returned in both cases, and resultMsg stays empty when the entered time
                // was zero or negative.
                return true;
                //过滤器出口---------
            }
            catch (NegativeResponseException rp)
            {
                resultMsg = rp.Message;
                using (MyMessageBox2 mb = new MyMessageBox2(rp.Message))
                {
                    MyFlatForm.showTransparentForm(mb);
                }
                return false;
            }
            finally
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(ecmTarget.Name, ecmTarget.ActionEcu.Name);
            }
            #endregion

        }

        /// <summary>
        /// Calibrates the ZP11EU steering angle sensor. After the seed/key step it checks the
        /// calibration status and the stored values, then starts routine AC0C and polls until the
        /// routine finishes. When the result calls for it, the routine runs FireCycle.DoFireCycle
        /// and then confirms the new status.
        /// </summary>
        public bool SASCalibration_ZP11EU(string familyName, SecurityProperty sp, StringBuilder resultMess)
        {
            Family sas = VDSCenter.Vehicle["SAS"];
            if (sas.ActionEcu == null)
            {
                sas.ActionEcu = sas.SelectECUByUser();
            }
            if (sas.ActionEcu == null)
            {
                resultMess.Append(VdsString.GetVdsString(1605));
                return false;
            }
            try
            {
                if (VDSCore.MiddleWare.SAICECUBeginTransaction(sas.Name, sas.ActionEcu.Name, true).galberaResult != 0)
                {

                    resultMess.Append(VdsString.GetVdsString(1040) + VdsString.GetVdsString(711));
                    return false;
                }
                sas.ActionEcu.SetSecurityProperty(sp);

                if (!sas.ActionEcu.SetSeedKey(sp))
                {
                    resultMess.Append(VdsString.GetVdsString(1946));
                    return false;
                }

                GALBERAHexaResult statusReply = VDSCore.MiddleWare.GALBERAHexa(sas.Name, sas.ActionEcu.Name, "22B004");
                // Status 02 stops the routine before any learning starts. Only status 01 lets it
                // continue, and any other reply reports failure. After the ignition cycle further
                // down, 02 is the status that counts as success.
                if (statusReply.hexaString == "62B00402")
                {
                    resultMess.Append(VdsString.GetVdsString(2143));//缓存角度标定值数据已标定，是否覆盖原数据
                    return false;
                }
                if (statusReply.hexaString != "62B00401")
                {
                    resultMess.Append(VdsString.GetVdsString(2129));//自学习失败
                    return false;
                }
                //学习值读取
                GALBERAHexaResult learnResult = VDSCore.MiddleWare.GALBERAHexa(sas.Name, sas.ActionEcu.Name, "22B002");
                // The stored angle is the 16-bit value at chars 6–9, scaled by 0.0625 and offset
                // by -2048, and it must lie within ±10. Example: 0x8000 gives 0 and passes, 0x80A0
                // gives 10 and passes, and 0x80B0 gives 11 and stops. A reply that does not start
                // with 62B002 skips this check.
                if (learnResult.hexaString.StartsWith("62B002"))
                {
                    if (learnResult.hexaString.Length < 10)
                    {
                        resultMess.Append(VdsString.GetVdsString(1458));//报文长度不符合要求
                        return false;
                    }
                    double learnValue = Convert.ToDouble(VDSCenter.HexStr2Dec(Convert.ToString(learnResult.hexaString).Substring(6, 4)) * 0.0625 - 2048);
                    if (learnValue > 10 || learnValue < -10)
                    {
                        resultMess.Append(VdsString.GetVdsString(2144));//缓存角度标定值超范围
                        return false;
                    }
                }
                GALBERAHexaResult selfResult = VDSCore.MiddleWare.GALBERAHexa(sas.Name, sas.ActionEcu.Name, "22B003");
                // The value at chars 6–9 must equal 2048 (hex 0800) with no scaling, and any other
                // value stops with 2145. Example: 62B0030800 continues and 62B0030801 stops. A
                // reply that does not start with 62B003 skips the check.
                if (selfResult.hexaString.StartsWith("62B003"))
                {
                    if (selfResult.hexaString.Length < 10)
                    {
                        resultMess.Append(VdsString.GetVdsString(1458));//报文长度不符合要求
                        return false;
                    }
                    if ((VDSCenter.HexStr2Dec(Convert.ToString(selfResult.hexaString).Substring(6, 4)) - 2048) != 0)
                    {
                        resultMess.Append(VdsString.GetVdsString(2145));//控制单元已自学习
                        return false;
                    }
                }

                //发送自学习请求开始

                if (VDSCore.MiddleWare.GALBERAHexa(sas.Name, sas.ActionEcu.Name, "3101AC0CFF").hexaString.StartsWith("7101AC0C"))
                {
                    // Once the routine start is accepted, a 3 s wait comes before polling. Results
                    // are then requested back to back, with no delay, while the status byte after
                    // the echo is C5. The routine reports failure after at most 5000 polls.
                    Thread.Sleep(3000);
                    int pollingNum = 0;
                    GALBERAHexaResult hexaResult = null;
                    do
                    {
                        hexaResult = VDSCore.MiddleWare.GALBERAHexa(sas.Name, sas.ActionEcu.Name, "3103AC0C");
                        pollingNum++;
                        if (pollingNum > 5000)
                        {
                            resultMess.Append(VdsString.GetVdsString(2129));//自学习失败

                            return false;
                        }
                    }
                    while (hexaResult.hexaString.StartsWith("7103AC0CC5"));
                    // Status C2 carries a reason byte at chars 10–11. Codes 01 to 07 each append
                    // their own text after 2129 and 1916, unknown codes report 1458, and every C2
                    // outcome returns false.
                    if (hexaResult.hexaString.StartsWith("7103AC0CC2"))
                    {
                        if (hexaResult.hexaString.Length < 12)
                        {
                            resultMess.Append(VdsString.GetVdsString(1458));//报文长度不符合要求

                            return false;
                        }
                        switch (hexaResult.hexaString.Substring(10, 2))
                        {
                            case "01":
                                resultMess.Append(VdsString.GetVdsString(2129) + VdsString.GetVdsString(1916) + VdsString.GetVdsString(2183));//自学习失败\无法正常操作需要的车辆状态“绝对角度传感器中心”
                                break;
                            case "02":
                                resultMess.Append(VdsString.GetVdsString(2129) + VdsString.GetVdsString(1916) + VdsString.GetVdsString(2184));//自学习失败\无法正常操作需要的车辆状态“启动内燃机运转”
                                break;
                            case "03":
                                resultMess.Append(VdsString.GetVdsString(2129) + VdsString.GetVdsString(1916) + VdsString.GetVdsString(2185));//自学习失败\无法正常操作需要的车辆状态“启动小型电池”
                                break;
                            case "04":
                                resultMess.Append(VdsString.GetVdsString(2129) + VdsString.GetVdsString(1916) + VdsString.GetVdsString(2186));//自学习失败\无法正常操作需要的车辆状态“启动内燃机不运转”
                                break;
                            case "05":
                                resultMess.Append(VdsString.GetVdsString(2129) + VdsString.GetVdsString(1916) + VdsString.GetVdsString(2187));//自学习失败\无法正常操作需要的车辆状态“启动未就绪”
                                break;
                            case "06":
                                resultMess.Append(VdsString.GetVdsString(2129) + VdsString.GetVdsString(1916) + VdsString.GetVdsString(2188));//无法正常操作需要的车辆状态“方向盘转角传感器横摆率传感器没初始化”
                                break;
                            case "07":
                                resultMess.Append(VdsString.GetVdsString(2129) + VdsString.GetVdsString(1916) + VdsString.GetVdsString(2189));//无法正常操作需要的车辆状态“自学习未就绪 。从控制器的上个自学习区分码与现个学习区分码不一致。”
                                break;
                            default:
                                resultMess.Append(VdsString.GetVdsString(1458));//报文长度不符合要求

                                break;
                        }
                        return false;
                    }
                    else if (hexaResult.hexaString.StartsWith("7103AC0CC1"))
                    {
                        // Status C1 leads to an ignition cycle. If the device status is false
                        // afterwards, the routine returns false without adding a message.
                        // Otherwise a fresh 22B004 read is sent within the same transaction.
                        FireCycle.DoFireCycle();
                        if (!VDS.Utils.VDSCore.DeviceStatus)
                        {
                            return false;
                        }//点火循环

                        //重新通讯
                        if (VDSCore.MiddleWare.GALBERAHexa(sas.Name, sas.ActionEcu.Name, "22B004").hexaString == "62B00402")
                        {
                            resultMess.Append(VdsString.GetVdsString(2146));//装配标定自学习成功
                            return true;
                        }
                        else
                        {
                            resultMess.Append(VdsString.GetVdsString(2129));//自学习失败
                            return false;
                        }
                    }
                    else
                    {
                        resultMess.Append(VdsString.GetVdsString(1458));//报文长度不符合要求
                        return false;
                    }
                }
                else
                {
                    resultMess.Append(VdsString.GetVdsString(2129));//自学习失败
                    return false;
                }
            }
            catch (NegativeResponseException rp)
            {
                resultMess.Append(rp.Message);
                using (MyMessageBox2 mb = new MyMessageBox2(rp.Message))
                {
                    MyFlatForm.showTransparentForm(mb);
                }
                return false;
            }
            finally
            {
                // Logging is stopped before the transaction ends, on every exit path, including
                // the early returns and the ignition-cycle branch.
                VDSCore.StrongLogManager.StopLog(true);
                VDSCore.MiddleWare.SAICECUEndTransaction(sas.Name, sas.ActionEcu.Name);
            }
        }
    }
}
