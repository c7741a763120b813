/*
 * Reads OBD service 9 data from the engine ECU, shows it as parameter/value rows in a table, and
 * can save it with VIN and odometer as an XML report. readOBDServiceInfo drives the flow: it
 * clears the shared mode9_item and the table, then reads the odometer through ReadMileages.
 * GetOBDServiceInfo then opens an ECU transaction, sends the service 9 request, and passes the hex
 * reply to OBDServiceRawDataParse, or to OBDServiceRawDataParse2 for model IP22EUD. Both parsers
 * rebuild mode9_item, and the table fill and the report builder then walk it up to msgCnt. For
 * models other than IP22EUD, a ratio row follows each odd-indexed item from index 3 on.
 */
using GALBERA.DataTypes.Units1;
using GALBERA_Control;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Linq;
using Brinetra.Portal.ReportGenerator;
using Bullzip.PdfWriter;
using VDS.PDIReports;
using VDS.ProgramAndCode;
using VDS.Utils;
using VDS.Dico;
using VDS.Forms;
using VDS.Units;
using VDS.Ctrls;
using VDS.Common.Ctrls;
using VDS.Common.Forms;

namespace VDS.Pages
{
    /// <summary>
    /// Page control whose state is the last parsed reply in mode9_item; readOBDServiceInfo is its
    /// public entry point and refreshes both the on-screen table and the report from that state.
    /// </summary>
    public class OBDService9Layout : BaseUserControl
    {
        /// <summary>
        /// Parsed reply: msgCnt is how many entries the table and report loops read from
        /// OBD_Msg_item, so the two must stay in step; each parser sets both.
        /// </summary>
        public struct OBDMessageData_Mode9
        {
            public List<OBDMessageData_Mode9_Member> OBD_Msg_item;
            public int msgCnt;
        }
        /// <summary>
        /// One reply item: Parameter is the label and Value the display text.
        /// OBDServiceRawDataParse also sets iValue to the decoded number, or -1 when the
        /// 4-character chunk was not hex, and sets Ratio only for odd indices.
        /// </summary>
        public struct OBDMessageData_Mode9_Member
        {
            public string Parameter;
            public string Value;
            public string Ratio;
            public int iValue;
        }
        /// <summary>
        /// Count of labels in ParameterName; OBDServiceRawDataParse pads its input to OBD_ITEM * 4
        /// = 80 hex characters, so even a short reply yields at least 20 entries.
        /// </summary>
        private const int OBD_ITEM = 20;    // OBD Data Stream Items
        /// <summary>
        /// Engine family used for the request; kept as a field so the finally in GetOBDServiceInfo
        /// can end the same ECU transaction.
        /// </summary>
        private Family emsFamily;
        /// <summary>
        /// Label for the ratio rows of the report, built once in the constructor.
        /// </summary>
        private string strParamterRatio;
        private OBDMessageData_Mode9 mode9_item;
        /// <summary>
        /// Labels for OBDServiceRawDataParse, one per 4-character chunk in reply order; chunks past
        /// the 20th get a fixed placeholder label instead.
        /// </summary>
        private string[] ParameterName = {
           VdsString.GetVdsString(3173),//"Request ID",
           VdsString.GetVdsString(3174),//"Request Time",
           VdsString.GetVdsString(3175),//"Catalyst Requests",
           VdsString.GetVdsString(3176),//"Catalyst Accepted",
           VdsString.GetVdsString(3177),//"EGS Requests",
           VdsString.GetVdsString(3178),//"EGS Accepted",
           VdsString.GetVdsString(3179),//"EGF Requests",
           VdsString.GetVdsString(3180),//"EGF Accepted",
           VdsString.GetVdsString(3181),//"Cat (bank 1) max temp",
           VdsString.GetVdsString(3182),//"Cat (bank 2) max temp",
           VdsString.GetVdsString(3183),//"Time spent with Cat (b1) > 9482㎏/h-hours",
           VdsString.GetVdsString(3184),//"Time spent with Cat (b2) > 9482㎏/h-hours",
           VdsString.GetVdsString(3185),//"Time spent with Cat (b1) > 7346㎏/h-hours",
           VdsString.GetVdsString(3186),//"Time spent with Cat (b2) > 7346㎏/h-hours",
           VdsString.GetVdsString(3187),//"Number of Particles",
           VdsString.GetVdsString(3188),//"Number of Particles²",
           VdsString.GetVdsString(3222),//" Moving averaging of dE",
           VdsString.GetVdsString(3223),//" Moving averaging of IGPFxdCats",
           VdsString.GetVdsString(3224),//" Moving averaging of ACTTEMPLINCATPRED",
           VdsString.GetVdsString(3225) //" Moving averaging if ATLSCATPVMIN"

        };
        /// <summary>
        /// Labels for OBDServiceRawDataParse2 (IP22EUD only), indexed directly by item position; it
        /// holds 18 entries.
        /// </summary>
        private string[] ParameterName2 = {
            VdsString.GetVdsString(3360),//"Request ID",
            VdsString.GetVdsString(3361),//"Request Time",
            VdsString.GetVdsString(3362),//"Catalyst Requests",
            VdsString.GetVdsString(3363),//"Catalyst Accepted",
            VdsString.GetVdsString(3364),//"EGS Requests",
            VdsString.GetVdsString(3365),//"EGS Accepted",
            VdsString.GetVdsString(3366),//"EGF Requests",
            VdsString.GetVdsString(3367),//"EGF Accepted",
            VdsString.GetVdsString(3368),//"Cat (bank 1) max temp",
            VdsString.GetVdsString(3369),//"Cat (bank 2) max temp",
            VdsString.GetVdsString(3370),//"Time spent with Cat (b1) > 9482㎏/h-hours",
            VdsString.GetVdsString(3371),//"Time spent with Cat (b2) > 9482㎏/h-hours",
            VdsString.GetVdsString(3372),//"Time spent with Cat (b1) > 7346㎏/h-hours",
            VdsString.GetVdsString(3373),//"Time spent with Cat (b2) > 7346㎏/h-hours",
            VdsString.GetVdsString(3374),//"Number of Particles",
            VdsString.GetVdsString(3375),//"Number of Particles?",
            VdsString.GetVdsString(3376),//"Moving averaging of IGPFXEFGODSUBCATS",
            VdsString.GetVdsString(3377)

        };


        /// <summary>
        /// Sets the 70/30 column split and the two-column header, then builds the report's ratio
        /// label: text 3237 prefixed with spaces, a longer run for ZH than for EN, and the EN run
        /// for every other language.
        /// </summary>
        public OBDService9Layout()
        {
            InitializeComponent();
            labelOBDVariables.Text = VdsString.GetVdsString(3172);  //" OBD Variables";

            //Column Layout of Each Table
            List<ColumnStyle> nColStyle = new List<ColumnStyle> { new ColumnStyle(SizeType.Percent, 70), new ColumnStyle(SizeType.Percent, 30) };
            tblOBD9Variables.ColumnStyles = nColStyle;

            //initialize the table titles
            List<TableItem> tableHeader = new List<TableItem>();
            TableItem tnHeader;
            tnHeader = new TableItem(2);
            tnHeader.TextAlign = ContentAlignment.MiddleCenter;
            tnHeader.setText(new string[] { VdsString.GetVdsString(3192)/*"Parameter Name"*/, VdsString.GetVdsString(3193)/*"Value"*/ });
            tblOBD9Variables.TableTitle = tnHeader;
            if (VDSCore.GetLanguage().ToUpper() == "ZH")
                strParamterRatio = "                                                                                         " + VdsString.GetVdsString(3237);//"参数比值"
            else if (VDSCore.GetLanguage().ToUpper() == "EN")
                strParamterRatio = "                                                                               " + VdsString.GetVdsString(3237);//"参数比值"
            else
                strParamterRatio = "                                                                               " + VdsString.GetVdsString(3237);//"参数比值"
        }

        //Clear the Tables
        private void InitOBDServiceTableInfo()
        {
            // A fresh struct has msgCnt 0, so the fill below draws only the header until a parser
            // refills mode9_item.
            mode9_item = new OBDMessageData_Mode9();
            mode9_item.OBD_Msg_item = new List<OBDMessageData_Mode9_Member>();
            OBDService9Page_FillTableHeader();
            OBDService9Page_FillTableItems();
        }

        // Read OBD Services Information via Diagnosis
        public void readOBDServiceInfo()
        {
            // Any exception inside ends the method silently, with no report written and no message
            // shown.
            try
            {
                // Clearing first means a failed ECU read yields an empty table and a report
                // without item rows, instead of values left from an earlier call.
                InitOBDServiceTableInfo();

                SAICOBDServiceReport report = new SAICOBDServiceReport();
                SAICOBDServiceReportData reportData = new SAICOBDServiceReportData();

                ReportDocument aReport = new ReportDocument();

                string vin, commInfoVct;
                Dictionary<string, string> ecuIdentificationVct, KGenerationInfoVct;
                string vehicleConfigCharacteristic = ReadConfig.Instance().Readconfig(VDSCenter.Vehicle.DisplayModel,
                    out vin, out commInfoVct, out ecuIdentificationVct, out KGenerationInfoVct);
                // Models with configuration characteristic a1, a2 or b take VIN and feature key
                // from the configuration read; all others use the session VIN and an empty feature
                // key.
                if (vehicleConfigCharacteristic == "a1" || vehicleConfigCharacteristic == "a2" || vehicleConfigCharacteristic == "b")
                {
                    reportData.Vin = vin;
                    reportData.FeatureKey = commInfoVct;
                }
                else
                {
                    reportData.Vin = VDSCenter.Vehicle.VIN;
                    reportData.FeatureKey = "";
                }
                reportData.Odometer = string.Empty;
                int cycleTpye = -1;
                // ReadMileages returns the reading or -1 and reports the unit type through
                // cycleTpye, which stays -1 when no type could be read.
                var iodoData = ReadMileages(VDSCenter.Vehicle.InternalModel, out cycleTpye);

                if (iodoData < 0)
                {
                    reportData.Odometer = VdsString.GetVdsString(671);   //N/A
                }
                // Type 0 is shown in miles: a reading of 1610 gives 1610 / 1.61 = 1000 mi, rounded
                // by Convert.ToInt32 to the nearest integer. Types 1, 4 and 8 are shown as km. Any
                // other type, such as 12, leaves Odometer as set above, empty or N/A.
                if (cycleTpye == 0)
                {
                    reportData.Odometer = Convert.ToInt32(iodoData / 1.61).ToString();
                    reportData.Odometer = reportData.Odometer + ' ' + VdsString.GetVdsString(3196); //mi
                }
                else if (cycleTpye == 4 || cycleTpye == 8)
                {
                    reportData.Odometer = Convert.ToInt32(iodoData).ToString();
                    reportData.Odometer = reportData.Odometer + ' ' + VdsString.GetVdsString(3195); //km
                }
                else if (cycleTpye == 1)
                {
                    reportData.Odometer = Convert.ToInt32(iodoData).ToString();
                    reportData.Odometer = reportData.Odometer + ' ' + VdsString.GetVdsString(3195); //km
                }
                // Fills mode9_item and the on-screen table; the report rows below are built from
                // the same mode9_item, so this call must come before them.
                GetOBDServiceInfo();
                OBDServiceMsgData obdMessageData = new OBDServiceMsgData();
                // These two strings become the DataTable column names.
                obdMessageData.ParameterName = "col_para";
                obdMessageData.ParameterValue = "col_value";
                DataTable OBDInfoTable = new DataTable();
                OBDInfoTable.Columns.Add(obdMessageData.ParameterName);
                OBDInfoTable.Columns.Add(obdMessageData.ParameterValue);

                // For models other than IP22EUD the report starts with a heading row that has only
                // its first column set.
                if (VDSCenter.Vehicle.InternalModel != "IP22EUD")
                {
                    DataRow headingRow = OBDInfoTable.NewRow();
                    headingRow[0] = VdsString.GetVdsString(3190);
                    OBDInfoTable.Rows.Add(headingRow);
                }
                if (mode9_item.msgCnt > 0) //field name
                {
                    for (int loop = 0; loop < mode9_item.msgCnt; loop++)
                    {
                        DataRow dr = OBDInfoTable.NewRow();
                        dr[0] = mode9_item.OBD_Msg_item[loop].Parameter;
                        dr[1] = mode9_item.OBD_Msg_item[loop].Value;
                        OBDInfoTable.Rows.Add(dr);

                        if (VDSCenter.Vehicle.InternalModel != "IP22EUD")
                        {
                            // Same rule as the on-screen table: after items 3, 5, 7 and so on, a
                            // ratio row carries that item's Ratio. With 20 items this adds 9 ratio
                            // rows, so the report has 30 rows including the heading.
                            if (loop % 2 != 0 && loop != 1)
                            {
                                DataRow ratioRow = OBDInfoTable.NewRow();
                                ratioRow[0] = strParamterRatio;
                                ratioRow[1] = mode9_item.OBD_Msg_item[loop].Ratio;
                                OBDInfoTable.Rows.Add(ratioRow);
                            }
                        }
                    }
                }

                obdMessageData.OBDInfo = new DataView(OBDInfoTable);
                reportData.OBDDatas = obdMessageData;
                report.ReportData = reportData;
                // The name is the VIN plus a yyyyMMddHHmmss timestamp, so saves made in different
                // seconds get different names.
                aReport.DocumentName = reportData.Vin + "_OBD_Service_Report_" + DateTime.Now.ToString("yyyyMMddHHmmss");
                string printerName = PdfUtil.DefaultPrinterName;
                PdfSettings settings = new PdfSettings();
                settings.PrinterName = printerName;
                string desPath = @"C:\Recorder\OBD report\" + aReport.DocumentName;
                ValueBox affirmSave = new ValueBox();
                // The box records the user's answer in affirmSave; the XML is written only on
                // confirmation, as the document name plus .xml under C:\Recorder\OBD report.
                using (MyMessageBox1 messageBox = new MyMessageBox1(VdsString.GetVdsString(3197), affirmSave))
                    MyFlatForm.showTransparentForm(messageBox);

                if (affirmSave.IsTrue)
                    report.makeXML(desPath + ".xml");
            }
            catch (Exception ex)
            { }
        }

        /// <summary>
        /// True for hexadecimal digits in either letter case, not only for decimal ones.
        /// </summary>
        private bool isNum(char ch)
        {
            if ((ch >= '0' && ch <= '9')
                || (ch >= 'A' && ch <= 'F')
                || (ch >= 'a' && ch <= 'f'))
                return true;

            return false;
        }

        /// <summary>
        /// True only when every character is a hex digit; the space padding added by the parser
        /// fails this test, while an empty string passes.
        /// </summary>
        private bool isValidNumStr(string strMsg)
        {
            string newstr = strMsg;
            for (int loop = 0; loop < newstr.Length; loop++)
            {
                char ch = newstr[loop];
                if (!isNum(ch))
                    return false;
            }
            return true;
        }

        //Service 9 Raw data string parse
        private bool OBDServiceRawDataParse(string OBDMsgData)
        {
            // Splits the hex payload into 4-character chunks, each a 16-bit value, and rebuilds
            // mode9_item in order. A reply of 16 values (64 characters) is padded to 80, so it
            // still yields 20 entries, the last 4 blank with iValue -1. Any exception, such as a
            // length that is not a multiple of 4 reaching Substring, returns false and keeps the
            // entries built so far.
            try
            {
                mode9_item.OBD_Msg_item = new List<OBDMessageData_Mode9_Member>();
                mode9_item.msgCnt = 0;
                if (OBDMsgData.Length < (OBD_ITEM * 4))
                {
                    OBDMsgData = OBDMsgData.PadRight(OBD_ITEM * 4, ' ');
                }
                int index = 0;
                for (int loop = 0; loop < OBDMsgData.Length; loop = loop + 4)
                {
                    OBDMessageData_Mode9_Member OBD_Msg_item_tmp = new OBDMessageData_Mode9_Member();
                    index = loop / 4;

                    if (index < OBD_ITEM)  //OBD_Msg_item has 20 members
                        OBD_Msg_item_tmp.Parameter = ParameterName[index];
                    else
                        OBD_Msg_item_tmp.Parameter = "Untitiled";

                    string strmpy = OBDMsgData.Substring(loop, 4);
                    if (isValidNumStr(strmpy))
                    {
                        // A chunk such as "0096" gives iValue 150 and Value "150".
                        OBD_Msg_item_tmp.iValue = Convert.ToInt32(strmpy, 16);
                        OBD_Msg_item_tmp.Value = OBD_Msg_item_tmp.iValue.ToString();
                    }
                    else
                    {
                        // Non-hex chunks, padding included, show a blank value and get iValue -1,
                        // which the ratio rules below treat as neither zero nor positive.
                        OBD_Msg_item_tmp.Value = " ";
                        OBD_Msg_item_tmp.iValue = -1;
                    }
                    // Items 0 and 1 get a literal N/A. From index 2 on, only odd indices get a
                    // ratio: the previous item, already in the list, divided by this one. For
                    // example, 150 over 100 gives "1.500". A previous value of 0 gives "0", and
                    // this item at 0 with a positive previous gives the localized N/A. A -1 on
                    // either side, when the previous is not 0, leaves Ratio null, as do even
                    // indices.
                    if (index == 0 || index == 1)
                    {
                        OBD_Msg_item_tmp.Ratio = "N/A";
                    }
                    else if (index % 2 != 0)//odd item, calc ratio
                    {
                        //numerator is zero
                        if (mode9_item.OBD_Msg_item[index - 1].iValue == 0)
                            OBD_Msg_item_tmp.Ratio = "0";
                        //if divisodr is zero, ratio "N/A"
                        else if (OBD_Msg_item_tmp.iValue == 0 && mode9_item.OBD_Msg_item[index - 1].iValue > 0)
                            OBD_Msg_item_tmp.Ratio = VdsString.GetVdsString(671);   //N/A
                        else if (mode9_item.OBD_Msg_item[index - 1].iValue > 0 && OBD_Msg_item_tmp.iValue > 0)
                            OBD_Msg_item_tmp.Ratio = (mode9_item.OBD_Msg_item[index - 1].iValue / (float)OBD_Msg_item_tmp.iValue).ToString("f3");
                    }

                    // msgCnt grows with each Add, so it matches the list length after every step.
                    mode9_item.OBD_Msg_item.Add(OBD_Msg_item_tmp);
                    mode9_item.msgCnt++;
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        //Fill OBD Service9 Data Table Title
        private void OBDService9Page_FillTableHeader()
        {
            // Resets the caption and the two-column header; it runs before each item fill.
            labelOBDVariables.Text = VdsString.GetVdsString(3172);  //" OBD Variables";
            //initialize the table titles
            TableItem tnHeader;
            tnHeader = new TableItem(2);
            tnHeader.TextAlign = ContentAlignment.MiddleCenter;
            tnHeader.setText(new string[] { VdsString.GetVdsString(3192)/*"Parameter Name"*/, VdsString.GetVdsString(3193)/*"Value"*/ });
            tblOBD9Variables.TableTitle = tnHeader;
        }

        //Fill OBD Service9 Data Table items
        private void OBDService9Page_FillTableItems()
        {
            // Builds one row per item and, for models other than IP22EUD, a right-aligned ratio
            // label row after items 3, 5, 7 and so on. For 20 items that makes 29 rows. setItems
            // is called once with the empty list and again with the filled one.
            List<TableItem> tempTable = new List<TableItem>();

            tempTable.Clear();
            tblOBD9Variables.Table.setItems(tempTable);

            if (mode9_item.msgCnt > 0) //field name
            {
                for (int loop = 0; loop < mode9_item.msgCnt; loop++)
                {
                    TableItem valueItem = new TableItem(2);
                    valueItem.TextAlign = ContentAlignment.MiddleLeft;
                    valueItem.setText(0, mode9_item.OBD_Msg_item[loop].Parameter);
                    valueItem.setText(1, mode9_item.OBD_Msg_item[loop].Value);
                    tempTable.Add(valueItem);

                    if (VDSCenter.Vehicle.InternalModel != "IP22EUD")
                    {
                        // Index 1 is skipped because items 0 and 1 hold the literal N/A ratio
                        // rather than a computed one.
                        if (loop % 2 != 0 && loop != 1)
                        {
                            TableItem ratioItem = new TableItem(2);
                            valueItem.TextAlign = ContentAlignment.MiddleLeft;
                            ratioItem.setText(0, VdsString.GetVdsString(3237), ContentAlignment.MiddleRight);
                            ratioItem.setText(1, mode9_item.OBD_Msg_item[loop].Ratio, ContentAlignment.MiddleLeft);
                            tempTable.Add(ratioItem);
                        }
                    }
                }
            }
            tblOBD9Variables.Table.setItems(tempTable);
        }

        /// <summary>
        /// Reads the odometer from the ECU named in data\VehicleScan\&lt;model&gt;\MileageInfo.xml
        /// and returns it or -1, setting iOdoType to the unit type. The file may have a Mileages
        /// root with several Mileage entries, tried in order until one succeeds, or a single
        /// Mileage root. Each ECU read sits between begin and end transaction calls. Exceptions at
        /// every level are swallowed, and the reading set so far is returned.
        /// </summary>
        private int ReadMileages(string internalModel, out int iOdoType)
        {
            int iOdoData = -1;
            iOdoType = -1;
            try
            {
                // An empty or null model returns -1 before any file is opened.
                if (internalModel == "" || internalModel == null)
                {
                    return -1;
                }
                XDocument doc = XDocument.Load(VDSCore.VdsExeDirectory + @"data\VehicleScan\" + internalModel + @"\MileageInfo.xml");

                if (doc.Element("Mileages") != null)
                {
                    foreach (XElement el in doc.Element("Mileages").Elements("Mileage"))
                    {
                        // An entry whose vehicle attribute differs from the model ends the search
                        // with -1, even if later entries would match.
                        if (doc == null || el.Attribute("vehicle").Value != internalModel)
                        {
                            return -1;
                        }
                        string Family = el.Attribute("family").Value;
                        string ECU = el.Attribute("ecu").Value;
                        string Para = el.Attribute("parameter").Value;
                        try
                        {
                            // When the transaction cannot start it is still ended before returning
                            // -1.
                            if (GALBERAReturnCode.noError != VDSCore.MiddleWare.SAICECUBeginTransaction(Family, ECU).galberaResult)
                            {
                                VDSCore.MiddleWare.SAICECUEndTransaction(Family, ECU);
                                return -1;
                            }
                            try
                            {
                                var readResult = VDSCore.MiddleWare.GALBERAReadParameter(Family, ECU, Para);
                                //Read parameter error
                                if (readResult.galberaResult != GALBERAReturnCode.noError)
                                {
                                    // continue still runs the finally below, so the transaction is
                                    // ended before the next entry is tried.
                                    continue;
                                }
                                // Only the first converted value of the first parameter is used as
                                // the reading.
                                iOdoData = Convert.ToInt32(readResult.vecArrayParamId[0].vecArrayParamIdInner[0].typeConvert);

                                // For ZP11EU the unit type comes from the reply to request 22C1CD:
                                // the character at index 34 is read as one hex digit and masked
                                // with 0x0C. So 'D' (13) gives 12, '6' gives 4 and '3' gives 0.
                                // Every other model uses type 1.
                                if (internalModel == "ZP11EU")//Need to do diagnosis
                                {
                                    var hexaResult = VDSCore.MiddleWare.GALBERAHexa(Family, ECU, "22C1CD", false, false);
                                    if (hexaResult.galberaResult != GALBERAReturnCode.noError)
                                    {
                                        continue;
                                    }

                                    string valid = hexaResult.hexaString.Substring(34, 1);
                                    iOdoType = Convert.ToInt32(valid, 16) & 0x0C;
                                }
                                else
                                {
                                    iOdoType = 1;
                                }
                                // The first entry that reads successfully ends the loop.
                                break;
                            }
                            finally
                            {
                                VDSCore.MiddleWare.SAICECUEndTransaction(Family, ECU);
                            }
                        }
                        catch (Exception ex)
                        { }

                    }
                }
                else
                {
                    // Single-entry form: a vehicle mismatch, a failed transaction start, a failed
                    // read or a failed type request returns -1.
                    if (doc == null || doc.Element("Mileage").Attribute("vehicle").Value != internalModel)
                    {
                        return -1;
                    }
                    string Family = doc.Element("Mileage").Attribute("family").Value;
                    string ECU = doc.Element("Mileage").Attribute("ecu").Value;
                    string Para = doc.Element("Mileage").Attribute("parameter").Value;
                    try
                    {
                        if (GALBERAReturnCode.noError != VDSCore.MiddleWare.SAICECUBeginTransaction(Family, ECU).galberaResult)
                        {
                            VDSCore.MiddleWare.SAICECUEndTransaction(Family, ECU);
                            return -1;
                        }
                        try
                        {
                            var readResult = VDSCore.MiddleWare.GALBERAReadParameter(Family, ECU, Para);
                            //Read parameter error
                            if (readResult.galberaResult != GALBERAReturnCode.noError)
                            {
                                return -1;
                            }
                            iOdoData = Convert.ToInt32(readResult.vecArrayParamId[0].vecArrayParamIdInner[0].typeConvert);

                            if (internalModel == "ZP11EU")//Need to do diagnosis
                            {
                                var hexaResult = VDSCore.MiddleWare.GALBERAHexa(Family, ECU, "22C1CD", false, false);
                                if (hexaResult.galberaResult != GALBERAReturnCode.noError)
                                {
                                    return -1;
                                }

                                string valid = hexaResult.hexaString.Substring(34, 1);
                                iOdoType = Convert.ToInt32(valid, 16) & 0x0C;
                            }
                            else
                            {
                                iOdoType = 1;
                            }
                        }
                        finally
                        {
                            VDSCore.MiddleWare.SAICECUEndTransaction(Family, ECU);
                        }
                    }
                    catch (Exception ex)
                    { }
                }


            }
            catch (Exception ex)
            { }
            return iOdoData;
        }


        #region GetOBDServiceInfo

        /// <summary>
        /// Takes the engine family EMS, or ECM when EMS is absent, and asks the user for an ECU if
        /// none is active. It then opens a transaction, sends the service 9 request and parses the
        /// reply into mode9_item before refreshing the table. If both lookups give null, the
        /// exception is absorbed by the catch. The finally ends the transaction whenever an ECU is
        /// selected, even after a failed begin.
        /// </summary>
        private void GetOBDServiceInfo()
        {
            try
            {
                emsFamily = VDSCenter.Vehicle["EMS"];
                if (null == emsFamily)
                {
                    emsFamily = VDSCenter.Vehicle["ECM"];
                }
                if (null == emsFamily.ActionEcu)
                {
                    emsFamily.ActionEcu = emsFamily.SelectECUByUser();
                }

                // For failure response
                if (null == emsFamily.ActionEcu)
                {
                    // Nothing is sent without a selected ECU, and the finally then skips ending a
                    // transaction.
                    VDSCore.ShowVDSMessageBox(VdsString.GetVdsString(1603));//"ECU Not selected!");
                    return;
                }

                if (GALBERAReturnCode.noError != VDSCore.MiddleWare.SAICECUBeginTransaction(emsFamily.Name, emsFamily.ActionEcu.Name).galberaResult)   // Begin ECU Identification
                {
                    // The finally still ends this transaction, since an ECU is selected.
                    VDSCore.ShowVDSMessageBox(VdsString.GetVdsString(233));//"ECU Transaction Error!");
                    return;
                }

                if (VDSCenter.Vehicle.InternalModel != "IP22EUD")
                {
                    GALBERAHexaResult hexaResult = null;
                    // Request 0908 for models other than IP22EUD. A usable reply starts with 4908,
                    // where 0x49 is the positive response to service 09, followed by a one-byte
                    // item count in hex characters 4 and 5.
                    hexaResult = VDSCore.MiddleWare.GALBERAHexa(emsFamily.Name, emsFamily.ActionEcu.Name, "0908", false);


                    if (GALBERAReturnCode.noError == hexaResult.galberaResult)
                    {
                        int responseDataItemNum = 0;
                        if (hexaResult.hexaString.StartsWith("4908") && hexaResult.hexaString.Length >= 6)
                            responseDataItemNum = Convert.ToInt32(hexaResult.hexaString.Substring(4, 2), 16);
                        // Requires at least 16 items and 70 characters, which is 6 header
                        // characters plus 16 × 4. For a count of 20 ("14"), the parser gets 80
                        // characters starting at index 6.
                        if (responseDataItemNum >= 16 && hexaResult.hexaString.Length >= (70))
                        {
                            if (!OBDServiceRawDataParse(hexaResult.hexaString.Substring(6, responseDataItemNum * 4)))
                            {
                                VDSCore.ShowVDSMessageBox(VdsString.GetVdsString(876));
                            }
                        }
                        else
                        {
                            //response message is too short, assign all items to " "
                            string hexaStr_temp = " ";
                            // A single space is padded to 80 spaces, so the table shows 20
                            // labelled rows with blank values.
                            OBDServiceRawDataParse(hexaStr_temp);
                            VDSCore.ShowVDSMessageBox(VdsString.GetVdsString(876));
                        }
                    }
                    else
                    {
                        VDSCore.ShowVDSMessageBox(VdsString.GetVdsString(876));     //"OBD Services Read Error!"
                    }
                }
                else
                {
                    // IP22EUD uses request 090B and OBDServiceRawDataParse2, needs the full 6 +
                    // count × 4 characters, and shows no error message on failure.
                    GALBERAHexaResult hexaResult = VDSCore.MiddleWare.GALBERAHexa(emsFamily.Name, emsFamily.ActionEcu.Name, "090B", false);

                    if (GALBERAReturnCode.noError == hexaResult.galberaResult)
                    {
                        int responseDataItemNum = 0;
                        if (hexaResult.hexaString.StartsWith("490B") && hexaResult.hexaString.Length >= 6)
                            responseDataItemNum = Convert.ToInt32(hexaResult.hexaString.Substring(4, 2), 16);
                        if (responseDataItemNum >= 16 && hexaResult.hexaString.Length >= (6 + responseDataItemNum * 4))
                        {
                            if (!OBDServiceRawDataParse2(hexaResult.hexaString.Substring(6, responseDataItemNum * 4), responseDataItemNum))
                            {
                            }
                        }
                        else
                        {
                            //response message is too short, assign all items to " "
                            string hexaStr_temp = " ";
                            // A count of 0 leaves mode9_item empty, so only the header is drawn.
                            OBDServiceRawDataParse2(hexaStr_temp, 0);
                        }
                    }
                    else
                    {
                        string hexaStr_temp = " ";
                        OBDServiceRawDataParse2(hexaStr_temp, 0);
                    }
                }

                // Reached only without an early return or exception; otherwise the table stays as
                // InitOBDServiceTableInfo left it.
                OBDService9Page_FillTableHeader();
                OBDService9Page_FillTableItems();

            }
            catch
            {
                return;
            }
            finally
            {
                if (null != emsFamily && null != emsFamily.ActionEcu)
                    VDSCore.MiddleWare.SAICECUEndTransaction(emsFamily.Name, emsFamily.ActionEcu.Name);
            }
        }

        /// <summary>
        /// Decodes OBD_ITEM 4-character chunks, where the parameter hides the class constant, and
        /// labels item n with ParameterName2[n]. For example, chunk "001E" gives "30" and a blank
        /// padding chunk gives "0". A non-hex chunk throws in Convert.ToInt32, and the method
        /// returns false. Neither iValue nor Ratio is set, matching the IP22EUD path, which draws
        /// no ratio rows.
        /// </summary>
        private bool OBDServiceRawDataParse2(string OBDMsgData, int OBD_ITEM)
        {
            try
            {
                mode9_item.msgCnt = OBD_ITEM;
                if (OBDMsgData.Length < (OBD_ITEM * 4))
                {
                    OBDMsgData = OBDMsgData.PadRight(OBD_ITEM * 4, ' ');
                }

                mode9_item.OBD_Msg_item = new List<OBDMessageData_Mode9_Member>();
                for (int loop = 0; loop < OBD_ITEM; loop++)
                {
                    OBDMessageData_Mode9_Member OBD_Msg_item_tmp = new OBDMessageData_Mode9_Member();
                    OBD_Msg_item_tmp.Parameter = ParameterName2[loop];
                    if (OBDMsgData.Substring(loop * 4, 4).Trim() == "")
                        OBD_Msg_item_tmp.Value = "0";
                    else
                        OBD_Msg_item_tmp.Value = Convert.ToInt32(OBDMsgData.Substring(loop * 4, 4), 16).ToString();
                    mode9_item.OBD_Msg_item.Add(OBD_Msg_item_tmp);
                }
                return true;
            }
            catch
            {
                return false;
            }


        }

        #endregion

        #region ControlGenerated

        /// <summary>
        /// Disposes the designer container when disposing, then the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: labelOBDVariables sits in row 0 and tblOBD9Variables in row 1 of
        /// tblOBD9Layout, which fills the control.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OBDService9Layout));
            this.tblOBD9Layout = new System.Windows.Forms.TableLayoutPanel();
            this.labelOBDVariables = new System.Windows.Forms.Label();
            this.MyTable = new VDS.Ctrls.MyTable();
            this.tblOBD9Variables = new VDS.Common.Ctrls.VDSTable();
            this.tblOBD9Layout.SuspendLayout();
            this.SuspendLayout();
            // 
            // tblOBD9Layout
            // 
            this.tblOBD9Layout.ColumnCount = 2;
            this.tblOBD9Layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 1000F));
            this.tblOBD9Layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblOBD9Layout.Controls.Add(this.labelOBDVariables, 0, 0);
            this.tblOBD9Layout.Controls.Add(this.tblOBD9Variables, 0, 1);
            this.tblOBD9Layout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblOBD9Layout.Location = new System.Drawing.Point(0, 0);
            this.tblOBD9Layout.Name = "tblOBD9Layout";
            this.tblOBD9Layout.RowCount = 2;
            this.tblOBD9Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblOBD9Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblOBD9Layout.Size = new System.Drawing.Size(510, 410);
            this.tblOBD9Layout.TabIndex = 0;
            // 
            // labelOBDVariables
            // 
            this.labelOBDVariables.AutoSize = true;
            this.labelOBDVariables.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelOBDVariables.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelOBDVariables.Location = new System.Drawing.Point(3, 0);
            this.labelOBDVariables.Name = "labelOBDVariables";
            this.labelOBDVariables.Size = new System.Drawing.Size(484, 20);
            this.labelOBDVariables.TabIndex = 0;
            this.labelOBDVariables.Text = "ECM>OBD  Ninth-Service Variables";
            this.labelOBDVariables.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // MyTable
            // 
            this.MyTable.AutoScroll = true;
            this.MyTable.AutoSize = true;
            this.MyTable.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.MyTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.MyTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.MyTable.Dock = System.Windows.Forms.DockStyle.Top;
            this.MyTable.ExcessContextDisplay = VDS.Ctrls.ExcessContextDisplay.Ellipsis;
            this.MyTable.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.MyTable.LastMultiIndex = -1;
            this.MyTable.Location = new System.Drawing.Point(1, 25);
            this.MyTable.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this.MyTable.MultiSelectEnable = false;
            this.MyTable.MyBackColorEvenRow = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(220)))), ((int)(((byte)(220)))));
            this.MyTable.MyBackColorHeader = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(190)))), ((int)(((byte)(208)))));
            this.MyTable.MyBackColorOddRow = System.Drawing.Color.White;
            this.MyTable.MyBackColorSelected = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(143)))), ((int)(((byte)(167)))));
            this.MyTable.MyRowHeight = 25;
            this.MyTable.MyShowBorder = false;
            this.MyTable.MyShowHeader = false;
            this.MyTable.MyShowSeperator = true;
            this.MyTable.Name = "MyTable";
            this.MyTable.Padding = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this.MyTable.RoundCornerBottom = false;
            this.MyTable.RoundCornerTop = false;
            this.MyTable.RowCount = 10;
            this.MyTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.MyTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.MyTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.MyTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.MyTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.MyTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.MyTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.MyTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.MyTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.MyTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.MyTable.SelectedIndex = -1;
            this.MyTable.SelectedIndexs = ((System.Collections.Generic.List<int>)(resources.GetObject("MyTable.SelectedIndexs")));
            this.MyTable.SelectEnable = false;
            this.MyTable.Size = new System.Drawing.Size(488, 250);
            this.MyTable.TabIndex = 1;
            // 
            // tblOBD9Variables
            // 
            this.tblOBD9Variables.BackColor = System.Drawing.Color.Transparent;
            this.tblOBD9Variables.ColumnStyles = null;
            this.tblOBD9Variables.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblOBD9Variables.Location = new System.Drawing.Point(0, 20);
            this.tblOBD9Variables.Margin = new System.Windows.Forms.Padding(0);
            this.tblOBD9Variables.Name = "tblOBD9Variables";
            this.tblOBD9Variables.ShowBottomRound = true;
            this.tblOBD9Variables.ShowHeader = true;
            this.tblOBD9Variables.ShowInfoBar = true;
            this.tblOBD9Variables.ShowTopRound = true;
            this.tblOBD9Variables.Size = new System.Drawing.Size(490, 390);
            this.tblOBD9Variables.TabIndex = 1;
            this.tblOBD9Variables.TableTitle = null;
            // 
            // OBDService9Layout
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tblOBD9Layout);
            this.Name = "OBDService9Layout";
            this.Size = new System.Drawing.Size(510, 410);
            this.tblOBD9Layout.ResumeLayout(false);
            this.tblOBD9Layout.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Designer container that Dispose releases when it is set.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private TableLayoutPanel tblOBD9Layout;
        private Label labelOBDVariables;
        /// <summary>
        /// Grid whose header the constructor and OBDService9Page_FillTableHeader set, and whose
        /// rows OBDService9Page_FillTableItems fills.
        /// </summary>
        private VDS.Common.Ctrls.VDSTable tblOBD9Variables;
        private MyTable MyTable;

        #endregion
    }
}
