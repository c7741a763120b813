using HonywellMsgSend;
using GALBERAReprogramming.Func;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using VDS.A5_A5Utils;
using VDS.Business.Pages;
using VDS.Dico;
using VDS.Forms;
using VDS.Business.CoreEvent;
using VDS.Common;
using VDS.Common.Forms;
using VDS.Common.Utils;
using ThreadSafetyUIHelper = VDS.Utils.ThreadSafetyUIHelper;
using VDS.CoreManager;
using VDS.Ctrls;
using VDS.DBAccess.Info;
using VDS.Properties;
using VDS.Business.Global;
using VDS.NLogII;
using VDS.Units;
using VDS.Utils;
using MWStub;
using VDS.Common.Log;

namespace VDS.Pages
{
    public partial class VehicleScanPage : BaseUserControl
    {
        #region 研究

        /// <summary>
        /// 扫描全车
        /// </summary>
        /// <param name="dtcCount">获取扫描的总故障码</param>
        private void RefreshScanECU1(out int dtcCount)
        {

            // The stored setting is turned into a flag here. When it is false, the user and Mino
            // checks are skipped, CheckMinoStatus stays false and vehicleType stays empty, so
            // neither XML message is built at the end.
            bool isHDR = Convert.ToBoolean(HonywellMsgConfig.getConfig("isHDR"));

            // Collects ECU and fault-code text only from the ECM and TCM families. It becomes the
            // EcuInfo part of the <data> message.
            StringBuilder str_strVehicleInfo = new StringBuilder();
            // Set once any ECM or TCM family adds fault-code text. It decides whether the <data>
            // message is queued after the loop.
            bool madeHDR = false;
            StringBuilder vcuNoInfo = new StringBuilder(); //需要发送的VCU扫描结果的报文
            bool SendVCUNo = false; // 需要发送 VCU No.的标识信息
            // Defaults to true so the message block after each successful family is entered. Both
            // branches inside it still need isHDR or CheckMinoStatus, so nothing is collected when
            // HDR is off.
            bool CheckUserStatus = true;
            bool CheckMinoStatus = false;
            string vehicleType = "";
            // This instance queues both XML messages through addMsg once every family has been
            // scanned.
            HonywellMsgCommon commonA = new HonywellMsgCommon();

            if (isHDR)
            {
                // These three values are read only when HDR is on. An empty vehicleType later
                // blocks the <data> message and makes the other message fall back to DisplayModel.
                CheckUserStatus = CheckVSDUser();
                CheckMinoStatus = CheckVSDMino();
                vehicleType = GetVehicleTypeHDR();
            }

            // Clearing first matters because DTCTable.TryAdd never replaces an existing key.
            // Without the clear, a family would keep the previous scan's table.
            DTCTable.Clear();
            ECUInfoTable.Clear();
            // Both lists are emptied only when the mismatch list has entries. HDMatchEcus can
            // therefore carry families over from an earlier scan, and the Contains check further
            // down keeps it free of duplicates.
            if (hdMismatchEcus.Count > 0)
            {
                hdMismatchEcus.Clear();
                HDMatchEcus.Clear();
            }

            // dtcCount becomes the sum of DtcCount over families whose ActionEcu has a non-null
            // code array. i is the table row of the family being scanned.
            dtcCount = 0;
            int i = 0;

            // Takes the raised border off the family highlighted by the previous operation before
            // a new one is highlighted.
            if (currentFamily != null)
                familyList[currentFamily.Name].BorderStyle = BorderStyle.None;

            Vehicle mCurVehicle = VDSCenter.Vehicle;

            // Families are visited list by list in the dictionary's value order. The same order is
            // used by GoClearAllDTC and totalDtcCount.
            foreach (List<Family> tmpFamilys in VDSCenter.Vehicle.Pro2FamilysDic.Values)
            {
                foreach (Family fam in tmpFamilys)
                {
                    // Filled with one "ecu,codestatus,statuslabel;" entry per code, and only when
                    // isHDR is set.
                    StringBuilder ecusinfo = new StringBuilder(); // 保存本系统的DTC信息。

                    // If the device link is down when a family is reached, the method returns at
                    // once. It then skips both messages and the final table refresh.
                    if (VDSCore.DeviceStatus)
                    {
                        // Families without a tile in familyList are passed over completely. They
                        // keep their old status and do not advance i.
                        if (familyList.ContainsKey(fam.Name))
                        {
                            //MG5的IPK系统下的MBB、CSM不需扫描
                            if (VDSCenter.Vehicle.InternalModel == "IP24")
                            {
                                if (fam.Name == "MBB" || fam.Name == "CSM")
                                {
                                    // For IP24, MBB and CSM are skipped when IPK, BCM or ECM
                                    // already has an ActionEcu. That value was set either earlier
                                    // in this loop or left over from a previous scan, depending on
                                    // where those families fall in the iteration order.
                                    if (VDSCenter.Vehicle["IPK"] != null && VDSCenter.Vehicle["IPK"].ActionEcu != null ||
                                        VDSCenter.Vehicle["BCM"] != null && VDSCenter.Vehicle["BCM"].ActionEcu != null || /*BCM扫描有应答认为BCM存在，MBB/CSM不扫描*/
                                        VDSCenter.Vehicle["ECM"] != null && VDSCenter.Vehicle["ECM"].ActionEcu != null) /*ECM扫描有应答认为ECM存在，MBB/CSM不扫描*/
                                    {
                                        // Marks the family and each of its ECUs as not scanned and
                                        // shows "?" on a grey tile. The continue skips i++, so the
                                        // row index is not advanced for this family.
                                        fam.ScanResult = ScanResult.No_Scan;
                                        fam.ActionEcu = null;
                                        fam.Status = 1; //未扫描
                                        fam.DtcCount = -1; //-1表示无效                                
                                        foreach (ECU ecu in fam.EcuList)
                                        {
                                            ecu.ScanResult = ScanResult.No_Scan;
                                        }
                                        fam.Status = 1; //未扫描
                                        fam.DtcCount = -1; //-1表示无效

                                        ThreadSafetyUIHelper.ChangeControlStatus(familyList[fam.Name], "?");
                                        ThreadSafetyUIHelper.ChangeControlBackColor(familyList[fam.Name], Color.FromArgb(196, 196, 192));

                                        continue;
                                    }
                                }
                            }

                            // Reset so that a family whose candidates all fail ends the ECU loop
                            // with a null ActionEcu. After the loop, a null value is shown as an
                            // "X" tile.
                            fam.ActionEcu = null;
                            currentFamily = fam;
                            VDSCenter.Vehicle.CurrentFamily = fam;

                            if (VDSCenter.Vehicle != null)
                            {
                                // Refills the table header and items so that the row selected next
                                // reflects the current family.
                                VDSCenter.VechileScanPage11.FillTableHeader();
                                VDSCenter.VechileScanPage11.FillTableItems();
                            }

                            // i counts only the families actually scanned, so it lines up with the
                            // table rows in scan order.
                            VDSCenter.VechileScanPage11.vdsTable1.Table.SelectedIndex = i;

                            // Status 1 with Scanning holds while the ECU candidates are tried. The
                            // loop's outcome below replaces both.
                            fam.Status = 1; //未扫描               
                            fam.ScanResult = ScanResult.Scanning;
                            // The raised border marks the family being scanned and is removed once
                            // its ECU loop ends.
                            ThreadSafetyUIHelper.ChangeControlBorderStyle(familyList[fam.Name], BorderStyle.Fixed3D);

                            // Candidates are tried in list order. The first ECU that passes the
                            // begin, identifier and hardware checks reaches the break, and every
                            // failing candidate moves on to the next one through continue or the
                            // catch.
                            foreach (ECU ecu in fam.EcuList)  // 遍历 family 中的所有 ecu
                            {
                                // A lost device mid-family closes this ECU's transaction and
                                // returns from the whole scan, leaving the family in the Scanning
                                // state.
                                if (VDSCore.DeviceStatus)
                                {
                                    try
                                    {
                                        ecu.ScanResult = ScanResult.No_Scan;
                                        // Security properties are prepared before the transaction
                                        // is opened. The RTD entry looked up below comes from
                                        // them.
                                        ecu.SetSecurityProperty();
                                        // Every path out of this try, including continue and
                                        // break, passes through the finally block, which ends this
                                        // transaction.
                                        GALBERAResult tmpResult = VDSCore.MiddleWare.SAICECUBeginTransaction(fam.Name, ecu.Name);

                                        // The model-specific unlock for the EMS and TCM families
                                        // runs before the begin result is checked, so it runs even
                                        // when the transaction failed to open.
                                        if (VDSCenter.Vehicle.InternalModel == "MG3SW" && (fam.Name == "EMS" || fam.Name == "TCM"))
                                        {
                                            MG3SWValidate.Validate(fam.Name, ecu.Name, SeedKey.Mode.Read); /*决策微系特殊模块解锁处理*/
                                        }

                                        // A non-zero begin result marks the family 5 and tries the
                                        // next ECU. After the loop, the status is replaced by the
                                        // ActionEcu outcome.
                                        if (tmpResult.galberaResult != 0)
                                        {
                                            fam.Status = 5; //NC                          
                                            continue;
                                        }

                                        // Reads the identifier parameter configured for this ECU.
                                        // Its result code and first value decide which branch
                                        // follows.
                                        GALBERAReadParameterResult tmpParameterie = VDSCore.MiddleWare.GALBERAReadParameter(fam.Name, ecu.Name, ecu.Parameter);

                                        // Find returns null when no property is named "RTD". The
                                        // next line then throws, and the catch below clears
                                        // ActionEcu and moves on to the next candidate.
                                        SecurityProperty sp = ecu.SecurityAccess.Properties.Find(delegate(SecurityProperty spp) { return spp.Name == "RTD"; });
                                        // Gathers family, ECU, security and read-result fields.
                                        // Each outcome below appends two more entries: empty
                                        // strings on failure, or the code count and the code list
                                        // on success.
                                        string[] sendToServer = new string[] { fam.Name, ecu.Name, sp.Name, sp.Logic.ToString(), "<SECURITY_MASK>", sp.SeedLength.ToString(), sp.ReqSeed, sp.SendKey, sp.AlgorithmNum.ToString(), tmpParameterie.galberaResult.ToString() };
                                        List<string> sss = new List<string>();
                                        sss.AddRange(sendToServer);
                                        bool ip24Special = false;
                                        // A read result of 0x76 marks the ECU ConditionErr,
                                        // records its database hardware number in hd and goes to
                                        // the next candidate.
                                        if (tmpParameterie.galberaResult == 0x76)
                                        {
                                            ecu.ScanResult = ScanResult.ConditionErr;
                                            sss.AddRange(new string[2] { "", "" });
                                            hd = ecu.HardwareNumber;
                                            continue;
                                        }
                                        else if (tmpParameterie.galberaResult != 0)
                                        {
                                            //IP24 MBB CSM特殊处理
                                            if (VDSCore.VehicleBase.InternalModel == "IP24"
                                               && (ecu.Family.Name == "MBB" || ecu.Family.Name == "CSM"))
                                            {
                                                ecu.HardwareNumber = "FFFFFF";
                                                ip24Special = true;
                                            }
                                            else
                                            {
                                                // Any other failed read marks the ECU HDNoIdentifier
                                                // and moves on to the next candidate.
                                                ecu.ScanResult = ScanResult.HDNoIdentifier;
                                                sss.AddRange(new string[2] { "", "" });
                                                hd = ecu.HardwareNumber;
                                                continue;
                                            }
                                        }
                                        else if (tmpParameterie.vecArrayParamId == null || tmpParameterie.vecArrayParamId[0] == null || tmpParameterie.vecArrayParamId[0].vecArrayParamIdInner[0] == null)
                                        {
                                            ecu.ScanResult = ScanResult.HDNoIdentifier;
                                            sss.AddRange(new string[2] { "", "" });
                                            hd = ecu.HardwareNumber;
                                            continue;
                                        }

                                        if (!ip24Special)
                                        {
                                            // The converted first value is the hardware number
                                            // actually read from the vehicle. It is compared
                                            // against the database list next.
                                            string practicalHardwareNumber = tmpParameterie.vecArrayParamId[0].vecArrayParamIdInner[0].typeConvert;

                                            List<string> compareHardwareNumber = new List<string>();
                                            compareHardwareNumber = ecu.HardwareNumberList;

                                            bool matchResult = false;
                                            // The feature-aware comparison is used only when the
                                            // vehicle has a non-empty feature list and the ECU has
                                            // a UcString. Otherwise the plain list comparison is
                                            // used.
                                            if (VDSCore.vehicleFeatures != null && VDSCore.vehicleFeatures.Count > 0 && ecu.UcString != null)
                                            {
                                                matchResult = HardwareNumberCompare(practicalHardwareNumber, compareHardwareNumber, ecu, VDSCore.vehicleFeatures, ecu.UcString);
                                            }
                                            else
                                            {
                                                matchResult = HardwareNumberCompare(practicalHardwareNumber, compareHardwareNumber, ecu);
                                            }

                                            // On a mismatch, the ECU is marked HDNotMatch, its
                                            // database number is kept in hd, HardwareNumber is
                                            // blanked and the read value is stored in
                                            // ReadHardwareNumber.
                                            if (!matchResult)
                                            {
                                                Console.WriteLine("ECU Name = " + ecu.Name + "; ReadFromVehicle = " + "??" + "; DB indentifier = " + ecu.HardwareNumber);
                                                sss.AddRange(new string[2] { "", "" });
                                                ecu.ScanResult = ScanResult.HDNotMatch;
                                                hd = ecu.HardwareNumber;
                                                ecu.HardwareNumber = ""; //将车控中的 #1890 HW 保存到 ReadHardwareNumber
                                                if (practicalHardwareNumber != null || practicalHardwareNumber != "")
                                                {
                                                    ecu.ReadHardwareNumber = practicalHardwareNumber;
                                                }

                                                // hdMismatchEcus keeps at most one ECU per family
                                                // name. If two candidates of one family both
                                                // mismatch, only the first one is recorded.
                                                bool hdMismatch1Flag = false; // OE HW mismatch

                                                // compare现有的 VDS 软硬件不匹配模块 <HD mismath modules>
                                                foreach (ECU tempHdMismatch1Ecu in hdMismatchEcus)
                                                {
                                                    if (tempHdMismatch1Ecu.Family.Name == ecu.Family.Name)
                                                    {
                                                        hdMismatch1Flag = true;
                                                    }
                                                }
                                                if (!hdMismatch1Flag)
                                                {
                                                    hdMismatchEcus.Add(ecu);
                                                }

                                                // A mismatching ECU never becomes ActionEcu, so the
                                                // next candidate in the family is tried.
                                                continue;
                                            }
                                        }

                                        // Reaching this line means the hardware number matched or
                                        // the IP24 exception applied. This ECU now represents the
                                        // family.
                                        fam.ActionEcu = ecu;

                                        Family tempFm = (Family)ecu.Family;

                                        // HDMatchEcus holds families, not ECUs, and Contains keeps
                                        // each family in it only once.
                                        if (!HDMatchEcus.Contains(tempFm))
                                        {
                                            HDMatchEcus.Add(tempFm);
                                        }

                                        GALBERAReadDTCResult tmpDtcCode = VDSCore.MiddleWare.GALBERAReadDTC(fam.Name, ecu.Name);

                                        // The code array is kept on the ECU. After the loop, its
                                        // length becomes the family's DtcCount.
                                        ecu.DtcInfoArray = tmpDtcCode.vecArrayDTCInfo;

                                        // A null array and an empty array both count as NoDTC.
                                        if (ecu.DtcInfoArray == null || (ecu.DtcInfoArray != null && ecu.DtcInfoArray.Length == 0))
                                        {
                                            ecu.ScanResult = ScanResult.NoDTC;
                                        }
                                        else
                                        {
                                            ecu.ScanResult = ScanResult.HasDTC;
                                        }

                                        StringBuilder code = new StringBuilder();
                                        // For example, codes C1 and C2 give dtcNumAll 2 and the
                                        // text "C1,C2,". The trailing comma is trimmed when the
                                        // text is added to the list.
                                        int dtcNumAll = ecu.DtcInfoArray == null ? 0 : ecu.DtcInfoArray.Length;
                                        if (ecu.DtcInfoArray != null)
                                        {
                                            foreach (DTCInfo dtcInfo in ecu.DtcInfoArray)
                                            {
                                                code.AppendFormat("{0},", dtcInfo.dtcCode.code);
                                            }
                                        }

                                        // 将ecu 的所有 DTC 信息写入 DTCTable.
                                        // 接收 GALBERAReadDTCResult 的数据
                                        DataTable table = new DataTable();
                                        // Column layout: 1 is the running index, 2 the code, 3 the
                                        // two-character status, 4 the label, 5 the first status
                                        // label, 6 to 8 are empty, and 9 is the checkDtc marker.
                                        table.Columns.Add("Col1");
                                        table.Columns.Add("Col2");
                                        table.Columns.Add("Col3");
                                        table.Columns.Add("Col4");
                                        table.Columns.Add("Col5");
                                        table.Columns.Add("Col6");
                                        table.Columns.Add("Col7");
                                        table.Columns.Add("Col8");
                                        table.Columns.Add("Col9");

                                        if (tmpDtcCode.vecArrayDTCInfo != null)
                                        {
                                            // Rows are numbered from 1 in the order the middleware
                                            // returned the codes.
                                            int index = 1;
                                            foreach (DTCInfo dtcInfos in tmpDtcCode.vecArrayDTCInfo)
                                            {
                                                DataRow row = table.NewRow();
                                                row[0] = index;
                                                string dtcCodeText = "";
                                                string dtcStatus = "";
                                                // A null entry or code leaves both the code and
                                                // status text empty.
                                                if (dtcInfos != null && dtcInfos.dtcCode != null && dtcInfos.dtcCode.code != null)
                                                {
                                                    dtcCodeText = dtcInfos.dtcCode.code;
                                                    // Characters 4 and 5 of raw are the status. For
                                                    // example, raw "ABCDF1" gives "F1", which is
                                                    // rewritten to "00", so raw becomes "ABCD00" before
                                                    // it is used for the snapshot read.
                                                    if (dtcInfos.dtcCode.raw != null && dtcInfos.dtcCode.raw.Length >= 6)
                                                    {
                                                        dtcStatus = dtcInfos.dtcCode.raw.Substring(4, 2);
                                                        if ((dtcStatus.Equals("F1") || dtcStatus.Equals("F2")))
                                                        {
                                                            dtcStatus = "00";
                                                            dtcInfos.dtcCode.raw = dtcInfos.dtcCode.raw.Substring(0, 4) + "00";
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // A raw value shorter than six characters is cut to
                                                        // four characters plus "00". A null raw, or one
                                                        // shorter than four characters, throws here, and the
                                                        // ECU-level catch then clears ActionEcu.
                                                        dtcInfos.dtcCode.raw = dtcInfos.dtcCode.raw.Substring(0, 4) + "00";
                                                        dtcStatus = "00";
                                                    }
                                                }
                                                row[1] = dtcCodeText;
                                                row[2] = dtcStatus;

                                                // Column 5 takes the label of the first status entry
                                                // only, and stays empty when there is none.
                                                if (dtcInfos.vecArrayDTCStatus != null && dtcInfos.vecArrayDTCStatus.Length != 0 && dtcInfos.vecArrayDTCStatus[0] != null && dtcInfos.vecArrayDTCStatus[0].label != null)
                                                    row[4] = dtcInfos.vecArrayDTCStatus[0].label;
                                                else
                                                    row[4] = "";
                                                if (dtcInfos != null && dtcInfos.dtcCode != null && dtcInfos.dtcCode.label != null)
                                                {
                                                    // An empty label is replaced by text 709, and the
                                                    // displayed code is cut to five characters. For
                                                    // example, "P012300" becomes "P0123".
                                                    if (dtcInfos.dtcCode.label == "")
                                                    {
                                                        row[3] = VdsString.GetVdsString(709);
                                                        if (dtcInfos.dtcCode.code != null && dtcInfos.dtcCode.code.Length >= 5)
                                                        {
                                                            row[1] = dtcInfos.dtcCode.code.Substring(0, 5);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        row[3] = dtcInfos.dtcCode.label;
                                                    }
                                                }
                                                else
                                                {
                                                    row[3] = "";
                                                }
                                                row[5] = "";
                                                row[6] = "";
                                                row[7] = "";
                                                // Column 9 shows text 9 when checkDtc flags this
                                                // code for the family, and stays empty otherwise.
                                                row[8] = checkDtc(fam, dtcInfos.dtcCode.code) ? VdsString.GetVdsString(9) : "";

                                                // The printed code and label copy the final display
                                                // text, including the five-character cut.
                                                dtcInfos.PrintCode = row[1].ToString();
                                                dtcInfos.PrintLable = row[3].ToString();
                                                table.Rows.Add(row);

                                                // Each entry has the form
                                                // name,code+status,statuslabel;. For example, ECU
                                                // "E1" with code "P0123", status "08" and label "L"
                                                // gives "E1,P012308,L;".
                                                if (isHDR)
                                                {
                                                    ecusinfo.Append(ecu.Name);
                                                    ecusinfo.Append(",");
                                                    ecusinfo.Append(row[1].ToString());
                                                    ecusinfo.Append(row[2].ToString());
                                                    ecusinfo.Append(",");
                                                    ecusinfo.Append(row[4].ToString());
                                                    ecusinfo.Append(";");
                                                }
                                                index++;

                                                // 读取 snapshot
                                                try
                                                {
                                                    // A form is created for each code only to load the
                                                    // snapshot definitions. Any failure in the snapshot
                                                    // step is logged and the row stays in the table.
                                                    DTCInfoForm tempForm = new DTCInfoForm();
                                                    // ECUs that A5_A5Utils reports as ready are read
                                                    // through the A5 snapshot call. The definition-file
                                                    // path below is skipped for them.
                                                    if (A5_A5Utils.A5_A5Utils.IsA5Ready(VDSCore.VehicleBase.InternalModel, fam.ActionEcu.Name))
                                                    {
                                                        dtcInfos.snapshotResult = VDSCore.MiddleWare.GALBERAReadSnapshotByA5(fam.Name, fam.ActionEcu.Name, dtcInfos.dtcRange, dtcInfos.dtcCode.raw);
                                                    }
                                                    else
                                                    {
                                                        // The dynamic read needs a definition file with at
                                                        // least one entry. A failed "01" parse falls back to
                                                        // the fixed read, while the result of a "02" parse
                                                        // is not checked.
                                                        bool bDynamicSnapshot = tempForm.GetSnapshotFile(fam.ActionEcu.Name, VDSCenter.Vehicle.Platform, fam.Name);
                                                        List<SnapshotParse> snapshotParse01List = new List<SnapshotParse>();
                                                        List<SnapshotParse> snapshotParse02List = new List<SnapshotParse>();
                                                        if (bDynamicSnapshot)
                                                        {
                                                            if (tempForm.lstEcuForSnapshot.Count >= 1)
                                                            {
                                                                foreach (DTCInfoForm.EcusForSnapshot ecuForSnapshot in tempForm.lstEcuForSnapshot)
                                                                {
                                                                    switch (ecuForSnapshot.DataField)
                                                                    {
                                                                        case "01":
                                                                            if (!tempForm.GetSnapshotParse(ecuForSnapshot, out snapshotParse01List))
                                                                            {
                                                                                bDynamicSnapshot = false;
                                                                            }
                                                                            break;
                                                                        case "02":
                                                                            tempForm.GetSnapshotParse(ecuForSnapshot, out snapshotParse02List);
                                                                            break;
                                                                        default:
                                                                            break;
                                                                    }
                                                                }
                                                            }
                                                            else
                                                            {
                                                                bDynamicSnapshot = false;
                                                            }
                                                        }

                                                        // The fixed snapshot read uses only the range and
                                                        // raw code. The dynamic read also passes the parsed
                                                        // definitions.
                                                        if (!bDynamicSnapshot)
                                                        {
                                                            dtcInfos.snapshotResult = VDSCore.MiddleWare.GALBERAReadSnapshot(fam.Name, fam.ActionEcu.Name, dtcInfos.dtcRange, dtcInfos.dtcCode.raw);
                                                        }
                                                        else
                                                        {
                                                            int tmpParseLength = 0;
                                                            // The parse length returned by the dynamic read is
                                                            // not used after the call.
                                                            dtcInfos.snapshotResult = VDSCore.MiddleWare.GALBERAReadSnapshotDynamic(fam.Name, fam.ActionEcu.Name, dtcInfos.dtcRange, dtcInfos.dtcCode.raw, snapshotParse01List, snapshotParse02List, out tmpParseLength);
                                                        }
                                                    }
                                                }
                                                catch (Exception exc)
                                                {
                                                    Console.WriteLine(exc.ToString());
                                                    VDSCore.Log.Append(exc.ToString());
                                                }
                                            }
                                        }
                                        // Keyed by family name. Because the ECU loop breaks after
                                        // its first success, at most one table is added per family
                                        // per scan.
                                        DTCTable.TryAdd(fam.Name, table);

                                        if (CheckUserStatus)
                                        {
                                            if (isHDR)
                                            {
                                                if (!string.IsNullOrEmpty(vehicleType))
                                                {
                                                    // Only ECM and TCM families that produced entries
                                                    // add to the <data> message, and only when a vehicle
                                                    // type is known.
                                                    if ((fam.Name.Equals("ECM") || fam.Name.Equals("TCM")) && (ecusinfo.ToString().Length > 0))
                                                    {
                                                        madeHDR = true;
                                                        str_strVehicleInfo.Append(ecusinfo.ToString());
                                                    }
                                                }
                                            }
                                            if (CheckMinoStatus)
                                            {
                                                // These families feed the LogMessageInfo message
                                                // whenever the Mino check passed.
                                                if (fam.Name.Equals("VCU") ||
                                                     fam.Name.Equals("HCU") ||
                                                     fam.Name.Equals("BMS") ||
                                                     fam.Name.Equals("OBC/CCU") ||
                                                     fam.Name.Equals("ISC") ||
                                                     fam.Name.Equals("TC") ||
                                                     fam.Name.Equals("ECM") ||
                                                     fam.Name.Equals("TCM")
                                                    )
                                                {
                                                    SendVCUNo = true;
                                                    vcuNoInfo.Append(ecusinfo.ToString());
                                                }
                                            }
                                        }
                                        //读取ECU的ECU信息（外部和内部）,写入到VSD / EcuInfoTable
                                        getEcuInfo2(fam);

                                        // Adds the code count and the comma-trimmed code list, for
                                        // example "2" and "C1,C2".
                                        sss.AddRange(new string[2] { dtcNumAll.ToString(), code.ToString().TrimEnd(',') });
                                        // Stops trying further candidates once one ECU has been
                                        // fully processed. The finally block still closes its
                                        // transaction.
                                        break;
                                    }
                                    catch (Exception exc)
                                    {
                                        // Any exception is logged, ActionEcu is cleared and the
                                        // next candidate is tried. A family whose candidates all
                                        // throw therefore ends with a grey "X" tile.
                                        Console.WriteLine(exc.ToString());
                                        VDSCore.Log.Append(exc.ToString());
                                        fam.ActionEcu = null;
                                    }
                                    finally
                                    {
                                        // Ends the transaction on every exit path, so each begin
                                        // is paired with exactly one end.
                                        VDSCore.MiddleWare.SAICECUEndTransaction(fam.Name, ecu.Name);
                                    }
                                }
                                else
                                {
                                    // A lost device still ends this ECU's transaction before the
                                    // scan is abandoned.
                                    VDSCore.MiddleWare.SAICECUEndTransaction(fam.Name, ecu.Name);
                                    return;
                                } //if (VDSCore.DeviceStatus)
                            }// foreach (ECU ecu in fam.EcuList)

                            //没有action  ECU：NC 灰色
                            if (fam.ActionEcu == null)
                            {
                                // With no responding ECU, the family shows a grey "X" tile and
                                // DtcCount -1, which keeps it out of the total.
                                fam.Status = 1; //未成功扫描
                                fam.DtcCount = -1;
                                ThreadSafetyUIHelper.ChangeControlStatus(familyList[fam.Name], "X");
                                ThreadSafetyUIHelper.ChangeControlBackColor(familyList[fam.Name], Color.FromArgb(196, 196, 192));
                            }
                            else
                            {
                                // A null code array gives 0 and adds nothing to dtcCount. An empty
                                // array gives Length 0.
                                if (fam.ActionEcu.DtcInfoArray == null)
                                {
                                    fam.DtcCount = 0;
                                }
                                else
                                {
                                    fam.DtcCount = fam.ActionEcu.DtcInfoArray.Length;
                                    dtcCount += fam.DtcCount;
                                }

                                //扫描成功
                                if (fam.DtcCount > 0)
                                {
                                    // A family with codes shows the count on a red tile. A family
                                    // without codes shows 0 on a green tile.
                                    fam.Status = 2;//有故障码
                                    ThreadSafetyUIHelper.ChangeControlStatus(familyList[fam.Name], fam.DtcCount.ToString());
                                    ThreadSafetyUIHelper.ChangeControlBackColor(familyList[fam.Name], Color.FromArgb(221, 27, 24));
                                }
                                else
                                {
                                    fam.Status = 3;//无故障码
                                    ThreadSafetyUIHelper.ChangeControlStatus(familyList[fam.Name], fam.DtcCount.ToString());
                                    ThreadSafetyUIHelper.ChangeControlBackColor(familyList[fam.Name], Color.FromArgb(152, 222, 54));
                                }
                            }

                            // Called after Status and DtcCount are final, so it works from this
                            // scan's values.
                            fam.updateScanResult();

                            // Advances the row only for families that were actually scanned.
                            i++;
                            ThreadSafetyUIHelper.ChangeControlBorderStyle(familyList[fam.Name], BorderStyle.None);
                        }
                    }
                    else
                    {
                        return;
                    }
                }
            }

            /*VCU No信息发送*/
            if (madeHDR)
            {
                // The message is assembled as
                // <data><Vin>VIN</Vin><Model>type</Model><EcuInfo>entries</EcuInfo></data> and
                // queued once.
                StringBuilder vinInfoHDR = new StringBuilder();
                vinInfoHDR.Append("<data><Vin>");
                vinInfoHDR.Append(mCurVehicle.VIN);
                vinInfoHDR.Append("</Vin><Model>");
                vinInfoHDR.Append(vehicleType);
                vinInfoHDR.Append("</Model><EcuInfo>");
                vinInfoHDR.Append(str_strVehicleInfo.ToString());
                vinInfoHDR.Append("</EcuInfo></data>");

                commonA.addMsg(vinInfoHDR.ToString());
            }
            if (SendVCUNo)
            {
                // Uses the vehicle's DisplayModel when no HDR vehicle type was obtained.
                StringBuilder curVDS = new StringBuilder();
                curVDS.Append("<LogMessageInfo><Vin>");
                curVDS.Append(mCurVehicle.VIN);
                curVDS.Append("</Vin><Model>");
                if (string.IsNullOrEmpty(vehicleType))
                {
                    curVDS.Append(mCurVehicle.DisplayModel);
                }
                else
                {
                    curVDS.Append(vehicleType);
                }
                curVDS.Append("</Model><EcuInfo>");
                curVDS.Append(vcuNoInfo.ToString());
                curVDS.Append("</EcuInfo></LogMessageInfo>");
                commonA.addMsg(curVDS.ToString());
            }
            // After the loop, the table selection is set to the fixed index 20 and the items are
            // refilled, so the rows show the final results.
            VDSCenter.VechileScanPage11.vdsTable1.Table.SelectedIndex = 20;
            VDSCenter.VechileScanPage11.FillTableItems();
        }

        /// <summary>
        /// 硬件号比较，IP24 的 MBB_11043000 与 CSM_11043000 直接视为匹配
        /// </summary>
        private static bool HardwareNumberCompare(string practicalHardwareNumber, List<string> compareHardwareNumber, ECU ecu)
        {
            // Returns true when the read number equals one of the database numbers, and then
            // stores the matching value in ecu.HardwareNumber.
            bool bResult = false;
            if (VDSCore.VehicleBase.InternalModel == "IP24")
            {
                // For IP24, the MBB_11043000 and CSM_11043000 entries match any read value, which
                // becomes their hardware number without any list comparison.
                if (ecu.Family.Name == "MBB" && ecu.Name == "MBB_11043000")
                {
                    bResult = true;
                    ecu.HardwareNumber = practicalHardwareNumber;
                    return bResult;
                }
                else if (ecu.Family.Name == "CSM" && ecu.Name == "CSM_11043000")
                {
                    bResult = true;
                    ecu.HardwareNumber = practicalHardwareNumber;
                    return bResult;
                }
            }
            // The search stops at the first equal entry. For example, read "H2" against
            // ["H1","H2"] fails on "H1", matches "H2" and sets HardwareNumber to "H2". An empty
            // list returns false.
            foreach (string calId in compareHardwareNumber)
            {
                if (practicalHardwareNumber == calId)
                {
                    bResult = true;
                    ecu.HardwareNumber = calId;
                    break;
                }
                else
                {
                    bResult = false;
                }
            }
            return bResult;
        }

        /// <summary>
        /// Works like the plain overload, but when VDSCore.ContainFeature rejects the feature list
        /// for ucString it returns false at once. In that case HardwareNumber is left unchanged,
        /// even for the IP24 entries.
        /// </summary>
        private static bool HardwareNumberCompare(string practicalHardwareNumber, List<string> compareHardwareNumber, ECU ecu, List<string> vehicleFeatures, string ucString)
        {
            bool bResult = false;

            if (VDSCore.ContainFeature(vehicleFeatures, ucString))
            {
                if (VDSCore.VehicleBase.InternalModel == "IP24")
                {
                    if (ecu.Family.Name == "MBB" && ecu.Name == "MBB_11043000")
                    {
                        bResult = true;
                        ecu.HardwareNumber = practicalHardwareNumber;
                        return bResult;
                    }
                    else if (ecu.Family.Name == "CSM" && ecu.Name == "CSM_11043000")
                    {
                        bResult = true;
                        ecu.HardwareNumber = practicalHardwareNumber;
                        return bResult;
                    }
                }
                // Same first-match search as the plain overload, reached only when the feature
                // check passed.
                foreach (string calId in compareHardwareNumber)
                {
                    if (practicalHardwareNumber == calId)
                    {
                        bResult = true;
                        ecu.HardwareNumber = calId;
                        break;
                    }
                    else
                    {
                        bResult = false;
                    }
                }
            }
            return bResult;
        }

        /// <summary>
        /// 清除全车DTC
        /// </summary>
        public void clearAllDTCs()
        {
            // Loads the confirmation text and button captions from the string table.
            string content = VdsString.GetVdsString(380);
            string btn1 = VdsString.GetVdsString(106);
            string btn2 = VdsString.GetVdsString(239);
            ValueBox res = new ValueBox();

            // Shown modally. The dialog records the user's answer in res before it is disposed.
            using (MyMessageBox1 frm = new MyMessageBox1(content, res))
            {
                MyFlatForm.showTransparentForm(frm);
            }

            // If the user declines, logging is stopped and no clearing thread is started.
            if (!(res.IsTrue))
            {
                VDSCore.StrongLogManager.StopLog(true);
                return;
            }

            // Removes the highlight of the family picked for an earlier operation and forgets that
            // family before the clear runs.
            if (VDSCenter.Vehicle.OperationFamily != null)
            {
                ThreadSafetyUIHelper.ChangeControlBorderStyle(familyList[VDSCenter.Vehicle.OperationFamily.Name], BorderStyle.None);
                VDSCenter.Vehicle.OperationFamily = null;
            }


            // A foreground thread keeps the process alive until the clear finishes. It is also
            // registered in VDSCore.ListThread.
            Thread thread = new Thread(new ThreadStart(doClearAllDTCs));
            thread.IsBackground = false;
            thread.Start();
            VDSCore.ListThread.Add(thread);
        }

        /// <summary>
        /// 清除DTC信息
        /// </summary>
        public int DtcCount
        {
            // A write-only property. Each assignment writes the same "label：count" text to this
            // page's label and to the table page's label.
            set
            {
                ThreadSafetyUIHelper.ChangeControlText(labelDTCCount, VdsString.GetVdsString(237) + "："
                    + value.ToString());

                ThreadSafetyUIHelper.ChangeControlText(VDSCenter.VechileScanPage11.vdsTable1.labelDTCCount, VdsString.GetVdsString(237) + "："
                    + value.ToString());
            }
        }


        /// <summary>
        /// The order matters: the form stays disabled from before the clear until the new total is
        /// shown.
        /// </summary>
        private void doClearAllDTCs()
        {
            // duringScan marks a running operation while the clear is in progress.
            duringScan = true;
            VDSCore.Log.AppendBlock("清除故障码");
            ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, false);
            GoClearAllDTC();
            // The total is recomputed from the families' counts after the clear, not taken from
            // the scan.
            int totalCount = totalDtcCount();
            DtcCount = totalCount;
            ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, true);
            duringScan = false;
            currentFamily = null;
            VDSCore.Log.Append("清除故障码结束。");
            // Logging is stopped here as well as on the cancel path, so every confirmed or
            // declined clear ends the log.
            VDSCore.StrongLogManager.StopLog(true);

        }

        /// <summary>
        /// 清除DTC
        /// </summary>
        private void GoClearAllDTC()
        {
            // Advances for every family, tile or not. This differs from the scan, where only
            // scanned families advance the row.
            int tabletem_index = 0;
            foreach (List<Family> familys in VDSCenter.Vehicle.Pro2FamilysDic.Values)
            {
                foreach (Family fam in familys)
                {
                    if (VDSCenter.Vehicle != null)
                    {
                        // Refills the items before selecting the row, so the selection lands on
                        // current rows.
                        VDSCenter.VechileScanPage11.FillTableItems();
                    }

                    VDSCenter.VechileScanPage11.vdsTable1.Table.SelectedIndex = tabletem_index;

                    // A lost device returns without the final table refresh. The caller still
                    // re-enables the form and shows the total.
                    if (!VDSCore.DeviceStatus)
                    {
                        return;
                    }

                    currentFamily = fam;
                    VDSCenter.Vehicle.CurrentFamily = fam;
                    // The previous status and result are saved before they are overwritten with
                    // Scanning for the clear.
                    fam.BackupStatus = fam.Status;
                    fam.BackupScanResult = fam.ScanResult;

                    fam.Status = 1; //未扫描               
                    fam.ScanResult = ScanResult.Scanning;
                    if (familyList.ContainsKey(fam.Name))
                    {
                        ThreadSafetyUIHelper.ChangeControlBorderStyle(familyList[fam.Name], BorderStyle.Fixed3D);
                        ThreadSafetyUIHelper.ChangeControlBackColor(familyList[fam.Name], Color.FromArgb(196, 196, 192));
                    }
                    // The clear runs once per family. The refresh below reads the family's
                    // ActionEcu and its code array afterwards.
                    CClearAllDTC batchObj = new CClearAllDTC(fam);
                    batchObj.ClearAllDTC();

                    // familyList is indexed only for families that have a tile, as above.
                    if (familyList.ContainsKey(fam.Name))
                        ThreadSafetyUIHelper.ChangeControlBorderStyle(familyList[fam.Name], BorderStyle.None);

                    // Only a family with an ActionEcu gets a count. Without one, it shows "X" and
                    // DtcCount -1 on both the tile and the table.
                    if (fam.ActionEcu != null)
                    {
                        // A null code array counts as 0, and column 3 of the family's table row is
                        // updated here.
                        if (fam.ActionEcu.DtcInfoArray == null)
                        {
                            fam.DtcCount = 0;
                            TableItem item = VDSCenter.VDSForm.vehicleScanPage_Total1.vehicleScanPage11.searchItem(fam.Name);
                            if (item != null)
                            {
                                item.setText(3, fam.DtcCount.ToString());
                            }
                        }
                        else
                        {
                            // A non-null array's length becomes the count. The table row is
                            // updated in the branches below.
                            fam.DtcCount = fam.ActionEcu.DtcInfoArray.Length;
                        }

                        // Mirrors the scan's colouring: a red tile with the count when codes
                        // remain, a green tile with 0 when none do.
                        if (fam.DtcCount > 0)
                        {
                            fam.Status = 2;//有故障码
                            if (familyList.ContainsKey(fam.Name))
                                ThreadSafetyUIHelper.ChangeControlStatus(familyList[fam.Name], fam.DtcCount.ToString());

                            TableItem item = VDSCenter.VDSForm.vehicleScanPage_Total1.vehicleScanPage11.searchItem(fam.Name);
                            if (item != null)
                            {
                                item.setText(3, fam.DtcCount.ToString());
                            }

                            if (familyList.ContainsKey(fam.Name))
                                ThreadSafetyUIHelper.ChangeControlBackColor(familyList[fam.Name], Color.FromArgb(221, 27, 24));
                        }
                        else
                        {
                            fam.Status = 3;//无故障码
                            if (familyList.ContainsKey(fam.Name))
                                ThreadSafetyUIHelper.ChangeControlStatus(familyList[fam.Name], fam.DtcCount.ToString());

                            TableItem item = VDSCenter.VDSForm.vehicleScanPage_Total1.vehicleScanPage11.searchItem(fam.Name);
                            if (item != null)
                            {
                                item.setText(3, fam.DtcCount.ToString());
                            }

                            if (familyList.ContainsKey(fam.Name))
                                ThreadSafetyUIHelper.ChangeControlBackColor(familyList[fam.Name], Color.FromArgb(152, 222, 54));
                        }
                    }
                    else
                    {
                        //没有action  ECU：NC 灰色
                        fam.Status = 1; //未成功扫描
                        // -1 keeps this family out of totalDtcCount.
                        fam.DtcCount = -1;
                        if (familyList.ContainsKey(fam.Name))
                            ThreadSafetyUIHelper.ChangeControlStatus(familyList[fam.Name], "X");

                        TableItem item = VDSCenter.VDSForm.vehicleScanPage_Total1.vehicleScanPage11.searchItem(fam.Name);
                        if (item != null)
                        {
                            item.setText(3, "X");
                        }

                        if (familyList.ContainsKey(fam.Name))
                            ThreadSafetyUIHelper.ChangeControlBackColor(familyList[fam.Name], Color.FromArgb(196, 196, 192));
                    }

                    // Refreshes the scan result from the Status just set by the clear.
                    fam.updateScanResult();

                    tabletem_index++;
                }
            }

            // Same closing refresh as the scan: the selection moves to index 20 and the items are
            // refilled.
            VDSCenter.VechileScanPage11.vdsTable1.Table.SelectedIndex = 20;
            VDSCenter.VechileScanPage11.FillTableItems();

        }
        /// <summary>
        /// 存储DTC总共数目
        /// </summary>
        private int totalDtcCount()
        {
            // Adds only positive counts of families with an ActionEcu. For example, counts 3, 0
            // and -1 give 3.
            int dtc = 0;
            foreach (List<Family> fams in VDSCenter.Vehicle.Pro2FamilysDic.Values)
            {
                foreach (Family fam in fams)
                {
                    if (fam.ActionEcu != null && fam.DtcCount > 0)
                    {
                        dtc += fam.DtcCount;
                    }
                }
            }

            return dtc;
        }

        /// <summary>
        /// 显示VehicleScanPage
        /// </summary>
        private void VehicleScanPage_VisibleChanged(object sender, EventArgs e)
        {
            // Runs only when the page becomes visible. Hiding it does nothing.
            if (!this.Visible)
            {
                return;
            }

            // Setup runs once per page, when a vehicle is loaded and no family tiles exist yet.
            if (VDSCenter.Vehicle != null && familyList.Count == 0)
            {
                // Every path is built from the vehicle's InternalModel. For example, model "X"
                // gives data\VehicleScan\X\VehicleScanFramework.xml under the program directory.
                this.xmlDefineFile = Path.Combine(VDSCore.VdsExeDirectory, "data\\VehicleScan\\" + VDSCenter.Vehicle.InternalModel + "\\VehicleScanFramework.xml");
                this.xmlReProgrammingFile = Path.Combine(VDSCore.VdsExeDirectory, "Data\\Reprogramming\\" + VDSCenter.Vehicle.InternalModel + "\\ReprogrammingFramework.xml");
                this.xmlVehicleSumFile = Path.Combine(VDSCore.VdsExeDirectory, "data\\VehicleIdent\\VehicleSumFramework_" + VDSCenter.Vehicle.InternalModel + ".xml");

                // The vehicle-summary and reprogramming files are loaded before the legend and
                // diagram are drawn.
                loadVehicleSumFile();
                loadReProgrammingFile();

                LoadChartLegeng();

                // Shows a dash in place of the count until a scan or clear sets DtcCount.
                labelDTCCount.Text = VdsString.GetVdsString(237) + "："
                    + "——";

                DrawArtictureBMP();

                // uiUpdate runs on a thread-pool thread once the page files have been loaded
                // synchronously.
                Task.Run(() =>
                {
                    uiUpdate();
                });
            }
        }

        private void LoadChartLegeng()
        {
            // Clears the legend first so that repeated calls do not add duplicate protocol
            // entries.
            protocolInfo1.Clear();
            foreach (String ProtocolKey in VDSCenter.Vehicle.Pro2ColorDic.Keys)
            {
                String color = VDSCenter.Vehicle.Pro2ColorDic[ProtocolKey];
                // A full entry needs both text and speed for the key. Otherwise only the colour is
                // added.
                if (VDSCenter.Vehicle.Pro2TextDic.ContainsKey(ProtocolKey) && VDSCenter.Vehicle.Pro2SpeedDic.ContainsKey(ProtocolKey))
                {
                    String text = VDSCenter.Vehicle.Pro2TextDic[ProtocolKey];
                    String speed = VDSCenter.Vehicle.Pro2SpeedDic[ProtocolKey];
                    protocolInfo1.addProtocol(ProtocolKey, color, text, speed);
                }
                else
                {
                    protocolInfo1.addProtocol(ProtocolKey, color);
                }
            }
        }

        /// <summary>
        /// Its body is empty, so calling it has no effect.
        /// </summary>
        public void CheckRealTimeandIOC()
        {
        }

        #endregion


    }
}
