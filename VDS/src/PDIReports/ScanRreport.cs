/*
 * Builds a printable diagnostic scan report from a VDSScanReportData object and can also export
 * the same content as an XML file. MakeDocument styles and lays out the document in a fixed order:
 * header, dealer, system and vehicle sections, a per-ECU block with info and DTC tables, and then
 * freeze-frame snapshot tables for each ECU that has DTCs. While printing, it copies each table
 * row into dictionaries keyed by ECU name. It then attaches snapshot rows to the matching DTC row.
 * If the CreateXML app setting is "true", CreateReportData2Xml serialises those dictionaries to
 * XML, but only on the first MakeDocument call of an instance. ReportData must be assigned before
 * MakeDocument runs, because every section reads it.
 */
using BaseConfig;
using Brinetra.Portal.ReportGenerator;
using GALBERA;
using GALBERA.VDS.Bussiness.PackageStructure;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using VDS.Common;
using VDS.Common.Utils;
using VDS.Dico;
using VDS.Services;
using VDS.Services.DM;
using VDS.Units;
using VDS.Utils;
using VDS.Version;

namespace VDS.PDIReports
{
    /// <summary>
    /// Report maker handed to the report generator, which calls MakeDocument to fill a
    /// ReportDocument from ReportData.
    /// </summary>
    public class VDSScanReport : IReportMaker
    {
        /// <summary>
        /// Source of every printed and exported value; MakeDocument dereferences it without a null
        /// check, so it must be set first.
        /// </summary>
        private VDSScanReportData _reportData;

        /// <summary>
        /// Starts false and is set to true at the end of each MakeDocument call, so the XML export
        /// can run at most once per instance even if the document is built again.
        /// </summary>
        public bool isCreateXML = false;

        public VDSScanReportData ReportData
        {
            get { return _reportData; }
            set { _reportData = value; }
        }

        /// <summary>
        /// Fills reportDocument through a ReportBuilder in one pass. The first loop over ECUDatas
        /// prints ECU info and DTC tables and records them in dicEcuInfo, dicDtcRow and
        /// dicEcuDescribe. The second loop prints snapshots and pushes them into the DtcRow objects
        /// from the first loop. The second loop therefore depends on the first having run over the
        /// same ECU list. Layout Start/Finish calls are nested and closed in reverse order at the
        /// end.
        /// </summary>
        public void MakeDocument(ReportDocument reportDocument)
        {

            var reportData = new StringBuilder();
            //宣告一个存dv信息的stringbuilder
            var reportDataDv = new StringBuilder();

            reportDocument.DocumentUnit = GraphicsUnit.Document;

            // TextStyle is configured through static members, so it is reset before the report's
            // own sizes, colours and margins are applied; these settings stay in effect after this
            // method returns.
            TextStyle.ResetStyles();

            reportDocument.OriginAtMargins = true;

            //设置页边距
            Margins margins = new Margins(40, 50, 40, 50);
            // Margins take left, right, top, bottom in that order, so the sides get 40 and top and
            // bottom get 50.
            reportDocument.DefaultPageSettings.Margins = margins;

            TextStyle.Normal.Size = 12;
            TextStyle.Normal.Bold = true;
            TextStyle.Normal.Brush = Brushes.Black;

            TextStyle.BoldStyle.MarginBottom = 5;
            TextStyle.BoldStyle.MarginFar = 5;
            TextStyle.BoldStyle.MarginNear = 5;
            TextStyle.BoldStyle.MarginTop = 5;
            TextStyle.BoldStyle.Margins = 5;

            TextStyle.Heading1.Size = 18;
            TextStyle.Heading1.Bold = true;
            TextStyle.Heading1.StringAlignment = StringAlignment.Center;
            TextStyle.Heading1.Brush = Brushes.Blue;

            TextStyle.Heading2.Size = 14;
            TextStyle.Heading2.Bold = true;
            TextStyle.Heading2.StringAlignment = StringAlignment.Near;
            TextStyle.Heading2.Brush = Brushes.Blue;

            TextStyle.TableHeader.BackgroundBrush = Brushes.Blue;
            TextStyle.TableHeader.Brush = Brushes.LightGoldenrodYellow;
            TextStyle.TableHeader.MarginNear = 25;
            TextStyle.TableHeader.MarginFar = 25;
            TextStyle.TableHeader.MarginTop = 15;
            TextStyle.TableHeader.MarginBottom = 15;

            TextStyle.TableRow.MarginNear = 25;
            TextStyle.TableRow.MarginFar = 25;
            TextStyle.TableRow.MarginTop = 15;

            ReportBuilder builder = new ReportBuilder(reportDocument);

            HorizontalAlignment alignment = HorizontalAlignment.right;
            DateTime now = DateTime.Now.ToLocalTime();
            string pdate = now.ToString();
            // The footer text is the local time at build time, formatted with the current
            // culture's default DateTime format and right-aligned.
            builder.AddPageFooter(pdate, alignment);

            // The layered layout opened here and the column layout opened below are closed by
            // FinishColumnLayout then FinishLayeredLayout at the end of the method; the order must
            // stay mirrored.
            builder.StartLayeredLayout();

            //设置一条线
            Pen greenPen = new Pen(Color.Blue, 6);
            greenPen.DashCap = System.Drawing.Drawing2D.DashCap.Round;
            greenPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            greenPen.DashPattern = new float[] { 4, 2, 1, 3 };

            // A single column wraps all of the report body.
            builder.StartColumnLayout(1, 0.2f);

            // The title and the version label use one string id by default and another when
            // ApplicationConfig.VDSMode is exactly "VDS3", a case-sensitive comparison.
            string tpsReport = VdsString.GetVdsString(3786);
            if (ApplicationConfig.VDSMode == "VDS3")
                tpsReport = VdsString.GetVdsString(5029);

            builder.AddText(tpsReport, TextStyle.Heading1);

            builder.AddText("\n");
            //各种信息
            builder.AddText(VdsString.GetVdsString(2507), TextStyle.Heading2);
            builder.AddText(VdsString.GetVdsString(743) + ": " + _reportData.ASC);
            builder.AddText(VdsString.GetVdsString(40) + ": " + _reportData.Account);

            builder.AddText("\n");
            builder.AddText(VdsString.GetVdsString(135), TextStyle.Heading2);
            if (ApplicationConfig.VDSMode == "VDS3")
                builder.AddText(VdsString.GetVdsString(5030) + ": " + _reportData.VDSVersion);
            else
                builder.AddText(VdsString.GetVdsString(3787) + ": " + _reportData.VDSVersion);
            builder.AddText("PackTime: " + global::VDS.Version.VDS.Instance.VDSPackTime);

            // With a hardware name the line reads name, " - ", version, e.g. name "X" and version
            // "1.0" give "X - 1.0"; an empty name prints only the version.
            if (_reportData.VDIHardwareName.Length > 0)
                builder.AddText(VdsString.GetVdsString(2509) + ": " + _reportData.VDIHardwareName + " - "
                                + _reportData.VDIVersion);
            else
                builder.AddText(VdsString.GetVdsString(2509) + ": " + _reportData.VDIVersion);
            builder.AddText(VdsString.GetVdsString(2510) + ": " + _reportData.VDIConnect);
            builder.AddText(VdsString.GetVdsString(2521) + ": " + _reportData.OSVersion);
            builder.AddText(VdsString.GetVdsString(2522) + ": " + _reportData.PrintTime);

            builder.AddText("\n");
            builder.AddText(VdsString.GetVdsString(2511), TextStyle.Heading2);
            builder.AddText(VdsString.GetVdsString(675) + ": " + _reportData.Vin);
            // The odometer unit label is chosen by the connected vehicle's internal model: one
            // string id for "AS21EU" and another for every other model.
            if (VDSCenter.Vehicle.InternalModel == "AS21EU")
            {
                builder.AddText(VdsString.GetVdsString(252) + ": " + _reportData.Odometer + " " +
                                VdsString.GetVdsString(3196));
            }
            else
            {
                builder.AddText(VdsString.GetVdsString(252) + ": " + _reportData.Odometer + " " +
                                VdsString.GetVdsString(3195));
            }
            builder.AddText(VdsString.GetVdsString(503) + ": " + _reportData.Description);
            builder.AddText(VdsString.GetVdsString(5031) + ": " + _reportData.FK);

            builder.AddText("\n");
            builder.AddText(VdsString.GetVdsString(2512), TextStyle.Heading2);
            // Table borders for every table added from here on use the document's thin pen.
            builder.DefaultTablePen = reportDocument.ThinPen;

            //Dictionary<ECU名称，Row列表>
            var dicEcuInfo = new Dictionary<string, List<EcuInfoRow>>();
            // Keyed by ECU name. An entry is created only for ECUs whose DTC view actually has
            // rows, so readers must check ContainsKey before indexing.
            var dicDtcRow = new Dictionary<string, List<DtcRow>>();
            // Holds one text per ECU name, created together with the dicEcuInfo entry, so every
            // dicEcuInfo key also has a description. The text stays empty for connected ECUs with
            // hardware and holds the printed status message otherwise.
            var dicEcuDescribe = new Dictionary<string, string>();

            // First pass: each ECU gets its name line, then one of four branches: full info and
            // DTC tables, not connected, GDS message, or other message. A separator line follows
            // in every branch.
            foreach (ECUData dataRow in _reportData.ECUDatas)
            {

                builder.AddText(VdsString.GetVdsString(589) + ": " + dataRow.Name);
                reportData.Append("<Ecu ecuName=\"" + dataRow.Name + "\">");
                // If two ECUs share a name, their info rows go into the same list and the later
                // one's description overwrites the earlier one.
                if (!dicEcuInfo.ContainsKey(dataRow.Name))
                {
                    dicEcuInfo.Add(dataRow.Name, new List<EcuInfoRow>());
                    dicEcuDescribe.Add(dataRow.Name, string.Empty);
                }


                // Tables are printed only when the ECU has both hardware and a connection. A
                // connected ECU without hardware falls to the GDS check or the generic message
                // below.
                if (dataRow.hasHardware && dataRow.hasConnect)
                {
                    builder.AddText(VdsString.GetVdsString(755) + ": ");
                    builder.AddTable(dataRow.ECUInfo, true, 100);
                    reportData.Append(DataToXml.CDataToXml(dataRow.ECUInfo, "EcuInfoList", "ECUInfo"));

                    // Rows are read by position: column 0 becomes Name and column 1 becomes Value.
                    // A DBNull cell also yields an empty string through ToString.
                    foreach (DataRow item in dataRow.ECUInfo.ToTable().Rows)
                    {
                        dicEcuInfo[dataRow.Name].Add(new EcuInfoRow
                        {
                            Name = item.ItemArray[0] != null ? item.ItemArray[0].ToString() : string.Empty,
                            Value = item.ItemArray[1] != null ? item.ItemArray[1].ToString() : string.Empty
                        });
                    }

                    builder.CurrentSection.HorizontalAlignment = HorizontalAlignment.left;
                    builder.CurrentSection.UseFullWidth = false;
                    // These columns follow AddTable, so they apply to the ECU info table just
                    // added and name the view columns they display.
                    builder.AddColumn("ECUName", VdsString.GetVdsString(243), 650, true, true);
                    builder.AddColumn("SoftwareNo", VdsString.GetVdsString(242), 650, true, true);
                    builder.AddText(VdsString.GetVdsString(681) + ": ");

                    // The DTC table is added to the page before the null check below, and the null
                    // check guards only the copy into dicDtcRow.
                    builder.AddTable(dataRow.ECUDTCs, true, 100);
                    reportData.Append(DataToXml.CDataToXml(dataRow.ECUDTCs, "EcuDtcList", "ECUDTCs"));
                    if (dataRow.ECUDTCs != null)
                    {
                        foreach (DataRow item in dataRow.ECUDTCs.ToTable().Rows)
                        {
                            if (!dicDtcRow.ContainsKey(dataRow.Name))
                            {
                                dicDtcRow.Add(dataRow.Name, new List<DtcRow>());
                            }
                            // DTC columns are mapped by position, 0 through 8. The view must have
                            // at least nine columns, or ItemArray indexing throws.
                            // DocumentSnapshotList is left empty so that its serialised form can
                            // later be swapped for the snapshot list.
                            dicDtcRow[dataRow.Name].Add(new DtcRow
                            {
                                SerialNumber = item.ItemArray[0] != null ? item.ItemArray[0].ToString() : string.Empty,
                                FaultCode = item.ItemArray[1] != null ? item.ItemArray[1].ToString() : string.Empty,
                                FaultType = item.ItemArray[2] != null ? item.ItemArray[2].ToString() : string.Empty,
                                Define = item.ItemArray[3] != null ? item.ItemArray[3].ToString() : string.Empty,
                                Status = item.ItemArray[4] != null ? item.ItemArray[4].ToString() : string.Empty,
                                MILLamp = item.ItemArray[5] != null ? item.ItemArray[5].ToString() : string.Empty,
                                OccurDescribe = item.ItemArray[6] != null ? item.ItemArray[6].ToString() : string.Empty,
                                FreezeFrame = item.ItemArray[7] != null ? item.ItemArray[7].ToString() : string.Empty,
                                DiagnosticGuide = item.ItemArray[8] != null ? item.ItemArray[8].ToString() : string.Empty,
                                DocumentSnapshotList = string.Empty
                            });

                        }
                    }

                    builder.CurrentSection.HorizontalAlignment = HorizontalAlignment.left;
                    builder.CurrentSection.UseFullWidth = false;
                    // Column names Col1 to Col9 map the nine DTC table columns, with widths in
                    // document units.
                    builder.AddColumn("Col1", VdsString.GetVdsString(1), 240, true, true);
                    builder.AddColumn("Col2", VdsString.GetVdsString(2), 200, true, true);
                    builder.AddColumn("Col3", VdsString.GetVdsString(708), 200, true, true);
                    builder.AddColumn("Col4", VdsString.GetVdsString(3), 320, true, true);
                    builder.AddColumn("Col5", VdsString.GetVdsString(4), 220, true, true);
                    builder.AddColumn("Col6", VdsString.GetVdsString(5), 180, true, true);
                    builder.AddColumn("Col7", VdsString.GetVdsString(6), 200, true, true);
                    builder.AddColumn("Col8", VdsString.GetVdsString(7), 240, true, true);
                    builder.AddColumn("Col9", VdsString.GetVdsString(8), 240, true, true);
                    builder.AddText("\n");
                }
                else if (dataRow.hasConnect == false)
                {
                    // The same text is stored for the XML export and printed; a null lookup is
                    // stored as an empty string.
                    dicEcuDescribe[dataRow.Name] = VdsString.GetVdsString(2520) ?? "";
                    builder.AddText(VdsString.GetVdsString(2520));
                    builder.AddText("\n");
                }
                else if (VDSCenter.IsGDS(dataRow.Name, dataRow.Hardware))
                {
                    // The GDS message and the hardware string are joined with a full-width stop.
                    // The stored and printed texts are built identically so the export matches the
                    // page.
                    dicEcuDescribe[dataRow.Name] = VdsString.GetVdsString(4311) + "。" + VdsString.GetVdsString(1340) +
                                                   dataRow.Hardware;
                    builder.AddText(VdsString.GetVdsString(4311) + "。" + VdsString.GetVdsString(1340) + dataRow.Hardware);
                    builder.AddText("\n");
                }
                else
                {
                    // Same as the GDS branch, but with a different message id and no separator
                    // character.
                    dicEcuDescribe[dataRow.Name] = VdsString.GetVdsString(1261) + VdsString.GetVdsString(1340) +
                                                   dataRow.Hardware;
                    builder.AddText(VdsString.GetVdsString(1261) + VdsString.GetVdsString(1340) + dataRow.Hardware);
                    builder.AddText("\n");
                }
                // Each ECU block ends with the dashed blue line and a blank line, whichever branch
                // ran.
                builder.AddHorizontalLine(greenPen);
                builder.AddText("\n");
                reportData.Append("</Ecu>");
            }

            builder.AddText(VdsString.GetVdsString(89), TextStyle.Heading2);

            // Second pass: only ECUs that have hardware, a connection and at least one DTC row get
            // a snapshot section. Those are exactly the ECUs whose name was added to dicDtcRow in
            // the first pass.
            foreach (ECUData dataRow in _reportData.ECUDatas)
            {
                if (dataRow.hasHardware && dataRow.hasConnect && dataRow.ECUDTCs != null && dataRow.ECUDTCs.Count > 0)
                {
                    // An exception while printing one ECU's snapshots is written to the console
                    // and VDSCore.Log, and the loop moves on to the next ECU. Anything already
                    // added for that ECU stays in the document, but its closing separator line is
                    // skipped.
                    try
                    {
                        builder.AddText(dataRow.Name + VdsString.GetVdsString(7) + ": ");
                        reportDataDv.Append("<Ecu ecuName=\"" + dataRow.Name + "\">");
                        int snapshotIndex = 1;

                        var ecu = dataRow.EcuFamily.ActionEcu;

                        //重新排序
                        DTCInfoComparer dtcInfoComparer = new DTCInfoComparer();

                        // A missing DTC array is replaced on the ECU object itself, so later
                        // readers of DtcInfoArray see an empty array rather than null.
                        if (null == ecu.DtcInfoArray)
                        {
                            ecu.DtcInfoArray = new DTCInfo[0];
                        }

                        // Sorts in place, so the ECU's shared DtcInfoArray keeps the comparer's
                        // order after this method.
                        Array.Sort(ecu.DtcInfoArray, dtcInfoComparer);

                        //开始添加帧数据内容
                        foreach (var dtcInfo in ecu.DtcInfoArray)
                        {
                            //添加一个新表
                            DataTable snapshotInfoTable = new DataTable();
                            snapshotInfoTable.Columns.Add("Col1");
                            snapshotInfoTable.Columns.Add("Col2");
                            snapshotInfoTable.Columns.Add("Col3");
                            snapshotInfoTable.Columns.Add("Col4");

                            //塞行
                            snapshotIndex = 1;
                            // Rows are filled only when the snapshot read succeeded and returned
                            // parameters. Otherwise the DTC still gets its heading and an empty
                            // four-column table.
                            if (dtcInfo.snapshotResult.galberaResult == OperationResult.SUCC && dtcInfo.snapshotResult.vecArraySnapshotParam != null)
                            {
                                foreach (var item in dtcInfo.snapshotResult.vecArraySnapshotParam)
                                {
                                    var snapshotRow = snapshotInfoTable.NewRow();
                                    // Numbering restarts at 1 for each DTC, e.g. three parameters
                                    // are numbered 1, 2, 3.
                                    snapshotRow["Col1"] = snapshotIndex++;
                                    snapshotRow["Col2"] = item.label;
                                    snapshotRow["Col3"] = item.value;
                                    snapshotRow["Col4"] = item.valueUnit;
                                    snapshotInfoTable.Rows.Add(snapshotRow);
                                }
                            }

                            DataView dv = new DataView(snapshotInfoTable);

                            // The status suffix stays empty when the DTC or its code is missing.
                            // It is "00" when raw is null or shorter than six characters.
                            // Otherwise it is the two characters at index 4 and 5.
                            var dtcStatus = "";
                            if (dtcInfo != null && dtcInfo.dtcCode != null && dtcInfo.dtcCode.code != null)
                            {
                                if (dtcInfo.dtcCode.raw != null && dtcInfo.dtcCode.raw.Length >= 6)
                                {
                                    // For example, raw "ABCDEF" gives "EF". A value of "F1" or
                                    // "F2" is printed as "00" instead.
                                    dtcStatus = dtcInfo.dtcCode.raw.Substring(4, 2);
                                    if (dtcStatus.Equals("F1") || dtcStatus.Equals("F2"))
                                    {
                                        dtcStatus = "00";
                                    }
                                }
                                else
                                {
                                    dtcStatus = "00";
                                }
                            }
                            // The heading concatenates a label, the printable code, the status
                            // suffix, a hyphen and the DTC label.
                            builder.AddText(VdsString.GetVdsString(2) + dtcInfo.PrintCode + dtcStatus + "-" + dtcInfo.PrintLable);
                            builder.AddTable(dv, true, 100);
                            reportDataDv.Append(DataToXml.CDataToXml(dv, "SnapshotParse", "dv"));

                            // Snapshots are attached to the first DtcRow of this ECU whose
                            // FaultCode equals the DTC's dtcRange text. With no match they are
                            // printed but not exported.
                            var dtcRow = dicDtcRow[dataRow.Name].Where(m => m.FaultCode == dtcInfo.dtcRange).FirstOrDefault();
                            if (dtcRow != null)
                            {
                                // Reads the same view that was just printed, so the exported rows
                                // match the page row for row.
                                foreach (DataRow item in dv.ToTable().Rows)
                                {
                                    dtcRow.ListFreezeFrameRow.Add(new FreezeFrameRow
                                    {
                                        SerialNumber = item["Col1"] != null
                                            ? item["Col1"].ToString()
                                            : string.Empty,
                                        Project = item["Col2"] != null ? item["Col2"].ToString() : string.Empty,
                                        Value = item["Col3"] != null ? item["Col3"].ToString() : string.Empty,
                                        Unit = item["Col4"] != null ? item["Col4"].ToString() : string.Empty
                                    });
                                }
                            }

                            // These four columns apply to the snapshot table just added, mapping
                            // the Col1 to Col4 names created above.
                            builder.CurrentSection.HorizontalAlignment = HorizontalAlignment.left;
                            builder.CurrentSection.UseFullWidth = false;
                            builder.AddColumn("Col1", VdsString.GetVdsString(1), 120, true, true);
                            builder.AddColumn("Col2", VdsString.GetVdsString(93), 700, true, true);
                            builder.AddColumn("Col3", VdsString.GetVdsString(91), 200, true, true);
                            builder.AddColumn("Col4", VdsString.GetVdsString(92), 200, true, true);
                            builder.AddText("\n");

                        }

                        builder.AddHorizontalLine(greenPen);
                        builder.AddText("\n");
                        reportDataDv.Append("</Ecu>");
                    }
                    catch (System.Exception e)
                    {
                        // Logged in two places; the exception is not rethrown, so one failing ECU
                        // does not stop the report.
                        Console.WriteLine(e.ToString());
                        VDSCore.Log.Append(e.ToString());
                    }
                }
            }

            // Closes the column layout before the layered layout, mirroring the order they were
            // opened in.
            builder.FinishColumnLayout();
            builder.FinishLayeredLayout();
            // A missing or empty CreateXML setting leaves this empty, which never equals "TRUE",
            // so no export happens.
            string isCreateXMLFiles = string.Empty;
            if (!string.IsNullOrEmpty(System.Configuration.ConfigurationManager.AppSettings["CreateXML"]))
            {
                isCreateXMLFiles = System.Configuration.ConfigurationManager.AppSettings["CreateXML"];
            }
            // The setting is compared case-insensitively through ToUpper, so "true" and "True"
            // both enable export. The document name becomes the file name prefix.
            if (isCreateXML == false && isCreateXMLFiles.ToUpper().Equals("TRUE"))
            {
                CreateReportData2Xml(dicEcuInfo, dicDtcRow, dicEcuDescribe, reportDocument.DocumentName);
            }
            // Set unconditionally, so a second build of the same instance skips the export even if
            // the first build did not export.
            isCreateXML = true;
        }

        /// <summary>
        /// 把Report的内容输出到xml里暂存
        /// </summary>
        private void ReportData2Xml(string xmlEcuInfo, string dvxmlString, string reportDocument)
        {

            // Assembles the XML from pre-built ECU and snapshot fragments, where
            // CreateReportData2Xml assembles it from the collected row dictionaries. Both share
            // the header sections, clean-up and save steps.
            StringBuilder sb = new StringBuilder();

            sb.Append("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
            sb.Append("<ScanReportData>");
            var dealerOn = _reportData.ASC;
            var accountOn = _reportData.Account;
            var dealerInfo = new { dealerOn, accountOn };
            // The anonymous type's property names become the element names inside DealerInfo.
            sb.Append(DataToXml.EntityDataToXml("DealerInfo", dealerInfo));

            var vdsVersionOn = _reportData.VDSVersion;
            var vdsVersionPackOn = global::VDS.Version.VDS.Instance.VDSPackTime;
            var vdiVersionOn = _reportData.VDIVersion;
            var vdiConnectOn = _reportData.VDIConnect;
            var osVersionOn = _reportData.OSVersion;
            var printTimeOn = _reportData.PrintTime;
            var systemInfo = new
            {
                vdsVersionOn,
                vdsVersionPackOn,
                vdiVersionOn,
                vdiConnectOn,
                osVersionOn,
                printTimeOn
            };

            sb.Append(DataToXml.EntityDataToXml("SystemInfo", systemInfo));

            var vinOn = _reportData.Vin;
            var odometerOn = _reportData.Odometer;
            var descriptionOn = _reportData.Description;
            var fkOn = _reportData.FK;
            var VehicleInfo = new
            {
                VIN = vinOn,
                Odometer = odometerOn,
                Description = descriptionOn,
                FK = fkOn
            };

            sb.Append(DataToXml.EntityDataToXml("VehicleInfo", VehicleInfo));

            sb.Append("<EcuInfo>");
            sb.Append(xmlEcuInfo);
            sb.Append("</EcuInfo>");
            sb.Append("<SnapshotParseInfo>");
            sb.Append(dvxmlString);
            sb.Append("</SnapshotParseInfo>");
            sb.Append("</ScanReportData>");

            // Wrapper elements named DocumentElement that appear inside the inserted fragments are
            // removed, so their contents sit directly under the surrounding elements.
            sb.Replace("<DocumentElement>", "");
            sb.Replace("</DocumentElement>", "");
            char[] chars = sb.ToString().ToArray();

            StringBuilder sbNew = new StringBuilder();

            try
            {
                foreach (char ch in chars)
                {
                    // Drops every character with code point 65279 anywhere in the text before the
                    // XML is parsed.
                    if (ch != Convert.ToChar(65279))
                    {
                        sbNew.Append(ch);
                    }
                }

                // Leading and trailing NUL characters are trimmed and the text is then reformatted
                // before being loaded.
                string trimmedXml = sbNew.ToString().Trim(new[] { '\0' });
                string xmlString = UXMLFormat.FormatXml(trimmedXml);
                string desktopDir = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
                // One copy goes to a VDS_ScanReport folder on the current user's desktop.
                desktopDir += @"\VDS_ScanReport";

                if (!System.IO.Directory.Exists(desktopDir))
                {
                    System.IO.Directory.CreateDirectory(desktopDir);
                }

                //针对横向断连记录的xml文件
                string path = @"C:\ACTI_DIAG_WORKSHOPVDS2\Data\VDSTrace\overall\VDS_ScanReport";
                // Each level of the fixed trace folder is checked and created in turn. The last
                // value assigned to path is the xml folder used for the second save.
                if (!System.IO.Directory.Exists(path))
                {
                    System.IO.Directory.CreateDirectory(path);
                }

                path = @"C:\ACTI_DIAG_WORKSHOPVDS2\Data\VDSTrace\overall\VDS_ScanReport\UploadLog";
                if (!System.IO.Directory.Exists(path))
                {
                    System.IO.Directory.CreateDirectory(path);
                }

                path = @"C:\ACTI_DIAG_WORKSHOPVDS2\Data\VDSTrace\overall\VDS_ScanReport\UploadLog\tobe";
                if (!System.IO.Directory.Exists(path))
                {
                    System.IO.Directory.CreateDirectory(path);
                }

                path = @"C:\ACTI_DIAG_WORKSHOPVDS2\Data\VDSTrace\overall\VDS_ScanReport\UploadLog\tobe\all";
                if (!System.IO.Directory.Exists(path))
                {
                    System.IO.Directory.CreateDirectory(path);
                }

                path = @"C:\ACTI_DIAG_WORKSHOPVDS2\Data\VDSTrace\overall\VDS_ScanReport\UploadLog\tobe\all\xml";
                if (!System.IO.Directory.Exists(path))
                {
                    System.IO.Directory.CreateDirectory(path);
                }

                XmlDocument Doc = new XmlDocument();
                Doc.LoadXml(xmlString);

                // Both files are named after the report document plus a 14-digit local timestamp
                // (year, month, day, hour, minute, second). Each save formats DateTime.Now
                // separately.
                Doc.Save(desktopDir + "\\" + reportDocument + "_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".xml");
                Doc.Save(path + @"\" + reportDocument + "_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".xml");
            }
            catch (Exception)
            {

                throw;
            }
        }

        /// <summary>
        /// Builds the export from the dictionaries filled during MakeDocument. Each ECU name in
        /// dicEcuInfo becomes one Ecu element with its description, info items and DTCs. Each DTC
        /// carries its attached freeze-frame rows. Files are written only when
        /// IdentifyPlat.IsAbroad() returns false. Parsing or file errors are rethrown to the
        /// caller, which is MakeDocument.
        /// </summary>
        private void CreateReportData2Xml(Dictionary<string, List<EcuInfoRow>> dicEcuInfo, Dictionary<string, List<DtcRow>> dicDtcRow, Dictionary<string, string> dicEcuDescribe, string reportDocument)
        {
            var reportData = new StringBuilder();

            reportData.Append("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
            reportData.Append("<ScanReportData>");
            var dealerOn = _reportData.ASC;
            var accountOn = _reportData.Account;
            var dealerInfo = new { dealerOn, accountOn };
            reportData.Append(DataToXml.EntityDataToXml("DealerInfo", dealerInfo));

            var vdsVersionOn = _reportData.VDSVersion;
            var vdsVersionPackOn = global::VDS.Version.VDS.Instance.VDSPackTime;
            var vdiVersionOn = _reportData.VDIVersion;
            var vdiConnectOn = _reportData.VDIConnect;
            var osVersionOn = _reportData.OSVersion;
            var printTimeOn = _reportData.PrintTime;
            var systemInfo = new
            {
                vdsVersionOn,
                vdsVersionPackOn,
                vdiVersionOn,
                vdiConnectOn,
                osVersionOn,
                printTimeOn
            };

            reportData.Append(DataToXml.EntityDataToXml("SystemInfo", systemInfo));

            var vinOn = _reportData.Vin;
            var odometerOn = _reportData.Odometer;
            var descriptionOn = _reportData.Description;
            var fkOn = _reportData.FK;

            reportData.Append("<VehicleInfo>");
            // Vehicle values are escaped before they are concatenated, so markup characters in a
            // VIN, odometer, description or FK stay plain text.
            reportData.Append("<VIN>" + System.Security.SecurityElement.Escape(vinOn ?? String.Empty) + "</VIN>");
            reportData.Append("<Odometer>" + System.Security.SecurityElement.Escape(odometerOn ?? String.Empty) + "</Odometer>");
            reportData.Append("<Description>" + System.Security.SecurityElement.Escape(descriptionOn ?? String.Empty) + "</Description>");
            reportData.Append("<FK>" + System.Security.SecurityElement.Escape(fkOn ?? String.Empty) + "</FK>");
            reportData.Append("</VehicleInfo>");

            reportData.Append("<EcuInfo>");
            // ECUs are written in the dictionary's enumeration order. dicEcuDescribe always has
            // the key because both entries are created together.
            foreach (var ecuInfoItem in dicEcuInfo)
            {
                reportData.Append("<Ecu ecuName=\"" + ecuInfoItem.Key + "\">");
                // The description is inserted without escaping.
                reportData.Append("<Describe>" + dicEcuDescribe[ecuInfoItem.Key] + "</Describe>");
                reportData.Append("<EcuInfoList>");
                foreach (EcuInfoRow reportDataRow in ecuInfoItem.Value)
                {
                    reportData.Append(DataToXml.EntityDataToXml("ECUInfoItem", reportDataRow));
                }
                reportData.Append("</EcuInfoList>");
                reportData.Append("<EcuDtcList>");
                // ECUs without DTC rows still get an empty EcuDtcList element.
                if (dicDtcRow.ContainsKey(ecuInfoItem.Key))
                {
                    var builderDtcRow = new StringBuilder();

                    foreach (DtcRow dtcInfo in dicDtcRow[ecuInfoItem.Key])
                    {
                        // Each DTC is serialised on its own into builderDtcRow, so the Replace
                        // calls below touch only this DTC's text.
                        builderDtcRow.Append(DataToXml.EntityDataToXml("ECUDTCs", dtcInfo));
                        var builderFreezeFrameRow = new StringBuilder();
                        if (dtcInfo.ListFreezeFrameRow != null && dtcInfo.ListFreezeFrameRow.Count > 0)
                        {
                            builderFreezeFrameRow.Append("<SnapshotList>");
                            foreach (var freezeFrameRow in dtcInfo.ListFreezeFrameRow)
                            {
                                builderFreezeFrameRow.Append(DataToXml.EntityDataToXml("Snapshot", freezeFrameRow));
                            }
                            builderFreezeFrameRow.Append("</SnapshotList>");
                            // The text "<DocumentSnapshotList />" produced for the empty
                            // DocumentSnapshotList property is swapped for a SnapshotList holding
                            // one Snapshot element per freeze-frame row.
                            builderDtcRow.Replace("<DocumentSnapshotList />", builderFreezeFrameRow.ToString());
                        }
                        else
                        {
                            // Without freeze-frame rows, the placeholder becomes an empty
                            // SnapshotList element instead.
                            builderFreezeFrameRow.Append("<SnapshotList />");
                            builderDtcRow.Replace("<DocumentSnapshotList />", builderFreezeFrameRow.ToString());
                        }
                        // Both builders are cleared after use so the next DTC starts from empty
                        // text.
                        builderFreezeFrameRow.Clear();
                        reportData.Append(builderDtcRow.ToString());
                        builderDtcRow.Clear();
                    }
                }
                reportData.Append("</EcuDtcList>");
                reportData.Append("</Ecu>");
            }
            reportData.Append("</EcuInfo>");
            reportData.Append("</ScanReportData>");

            // Same clean-up as in ReportData2Xml: wrapper elements removed, then the 65279
            // characters stripped and NULs trimmed.
            reportData = reportData.Replace("<DocumentElement>", "");
            reportData = reportData.Replace("</DocumentElement>", "");
            char[] chars = reportData.ToString().ToArray();
            StringBuilder sbNew = new StringBuilder();

            try
            {
                foreach (char ch in chars)
                {
                    if (ch != Convert.ToChar(65279))
                    {
                        sbNew.Append(ch);
                    }
                }

                string trimmedXml = sbNew.ToString().Trim(new[] { '\0' });
                string xmlString = UXMLFormat.FormatXml(trimmedXml);
                // The XML is formatted even when IsAbroad() is true, but no folders or files are
                // created in that case.
                if (!IdentifyPlat.IsAbroad())
                {
                    string desktopDir = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
                    desktopDir += @"\VDS_ScanReport";

                    if (!Directory.Exists(desktopDir))
                    {
                        Directory.CreateDirectory(desktopDir);
                    }
                    //针对横向断连记录的xml文件
                    string path = @"C:\ACTI_DIAG_WORKSHOPVDS2\Data\VDSTrace\overall\VDS_ScanReport";
                    if (!Directory.Exists(path))
                    {
                        Directory.CreateDirectory(path);
                    }

                    path = @"C:\ACTI_DIAG_WORKSHOPVDS2\Data\VDSTrace\overall\VDS_ScanReport\UploadLog";
                    if (!Directory.Exists(path))
                    {
                        Directory.CreateDirectory(path);
                    }

                    path = @"C:\ACTI_DIAG_WORKSHOPVDS2\Data\VDSTrace\overall\VDS_ScanReport\UploadLog\tobe";
                    if (!Directory.Exists(path))
                    {
                        Directory.CreateDirectory(path);
                    }

                    path = @"C:\ACTI_DIAG_WORKSHOPVDS2\Data\VDSTrace\overall\VDS_ScanReport\UploadLog\tobe\all";
                    if (!Directory.Exists(path))
                    {
                        Directory.CreateDirectory(path);
                    }

                    path = @"C:\ACTI_DIAG_WORKSHOPVDS2\Data\VDSTrace\overall\VDS_ScanReport\UploadLog\tobe\all\xml";
                    if (!Directory.Exists(path))
                    {
                        Directory.CreateDirectory(path);
                    }

                    // LoadXml throws if the assembled text is not well-formed, for example after
                    // an unescaped markup character in a description; the catch rethrows it.
                    XmlDocument Doc = new XmlDocument();
                    Doc.LoadXml(xmlString);

                    // Same naming as in ReportData2Xml: the document name plus a 14-digit local
                    // timestamp, saved once on the desktop and once in the xml trace folder.
                    Doc.Save(desktopDir + "\\" + reportDocument + "_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".xml");
                    Doc.Save(path + @"\" + reportDocument + "_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".xml");
                }
            }
            catch (Exception)
            {

                throw;
            }
        }
    }

    /// <summary>
    /// One DTC table row for the XML export. The string properties come positionally from the DTC
    /// view, and ListFreezeFrameRow is filled in the snapshot pass.
    /// </summary>
    class DtcRow
    {
        public string EcuName { get; set; }
        public string SerialNumber { get; set; }
        public string FaultCode { get; set; }
        public string FaultType { get; set; }
        public string Define { get; set; }
        public string Status { get; set; }
        public string MILLamp { get; set; }
        public string OccurDescribe { get; set; }
        public string FreezeFrame { get; set; }
        public string DiagnosticGuide { get; set; }
        public string DocumentSnapshotList { get; set; }

        /// <summary>
        /// Initialised here so that the snapshot pass can Add without a null check.
        /// </summary>
        public List<FreezeFrameRow> ListFreezeFrameRow = new List<FreezeFrameRow>();
    }

    /// <summary>
    /// One snapshot parameter row: its running number, label, value and unit, taken from the
    /// printed snapshot table's Col1 to Col4.
    /// </summary>
    class FreezeFrameRow
    {
        public string SerialNumber { get; set; }
        public string Project { get; set; }
        public string Value { get; set; }
        public string Unit { get; set; }
    }
    /// <summary>
    /// One ECU info name/value pair, taken from columns 0 and 1 of the ECU info view.
    /// </summary>
    class EcuInfoRow
    {
        public string EcuName { get; set; }
        public string Name { get; set; }
        public string Value { get; set; }
    }
}
