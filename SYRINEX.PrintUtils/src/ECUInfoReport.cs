/*
 * Builds a vehicle report on top of the base report. It starts with a bold base-info table from
 * DtVehicleBaseInfo and the vehicle feature code from the data service, then adds the queued
 * screenshots and one section per ECU of the vehicle resource. An ECU in normal communication gets
 * a numbered table of its shown signals, with vehicle value, database value and a match mark; any
 * other ECU gets its status text. All section content comes from mediator and CommonEvent lookups
 * made while the document is built.
 */
using System.Collections.Generic;
using System.Text;
using EventBus;
using System.Data;
using Brinetra.Portal.ReportGenerator;
using System.Drawing;
using SYRINEX.Commons;
namespace SYRINEX.PrintUtils
{
    public class EcuInfoReport : CommomReport
    {
        /// <summary>
        /// Must be set before the document is built, and must contain VIN, ODOmeter, Platform and
        /// Style columns, which AddVehicleBaseInfo looks up by name.
        /// </summary>
        DataTable dtVehicleBaseInfo;

        public DataTable DtVehicleBaseInfo
        {
            get { return dtVehicleBaseInfo; }
            set { dtVehicleBaseInfo = value; }
        }
        public EcuInfoReport()
        {
        }
        public EcuInfoReport(string documentName)
            : base(documentName)
        {
        }
        protected override void MakeDocument()
        {
            // CreateNewDocment comes first because it replaces the builder. Base MakeDocument is
            // not called, so PrintAllImages places the screenshots later, after the feature code.
            CreateNewDocment();
            AddHead5(CommonEvent.GetString("Soft_VehicleInfo_BaseInfo") + ":\r\n");
            AddVehicleBaseInfo();
            AddText(CommonEvent.GetString("Soft_Print_VehicleFeatureCode") + "\r\n");
            // A return of 0 means the handler has left its result in args[0] as a string
            // dictionary; any other code prints the label with no value after it.
            object[] args = new object[2];
            int statusCode = (int)Mediator.Publish("DataService/VehicleInformation", args);
            if (statusCode == 0)
            {
                Dictionary<string, string> dict = args[0] as Dictionary<string, string>;
                AddText(dict["VehicleFeatureCode"]);
            }
            AddEmptyLine();
            AddEmptyLine();
            PrintAllImages();
            // The vehicle comes from the mediator's project resource, and the ECU sections follow
            // the order of its EcuList.
            CommonEvent.Vehicle theVehicle = Mediator.Publish(EventStrings.SYRINEX_DataDefine_GetProjectResource, EventStrings.Data_Vehicle) as CommonEvent.Vehicle;
            AddHead5(CommonEvent.GetString("Soft_ECUInfo") + ":\r\n");
            foreach (CommonEvent.Ecu ecu in theVehicle.EcuList)
            {
                string msg = CommonEvent.GetCommunicationString(ecu.Communication_Statu);

                AddHead5(ecu.Name + "(" + CommonEvent.GetString(ecu.RefName) + ")");
                // Only units whose communication status is normal get a signal table. Other
                // units print just their status text.
                if (ecu.Communication_Statu == CommonEvent.CommunicationStatu.CommunicationStatu_Normal)
                {
                    PrintControl(ecu.Name);
                }
                else
                {
                    AddText(msg);
                }
            }
        }

        public void AddVehicleBaseInfo()
        {
            //打印内容时暂时清除表格边框线
            Pen pen = builder.DefaultTablePen;
            // Borders are off only for this table; the saved pen is put back afterwards.
            builder.DefaultTablePen = null;
            SectionTable st = AddTable(dtVehicleBaseInfo, false);
            st.SuppressHeaderRow = true;
            AddColumn("VIN", "VIN", 590, HorizontalAlignment.Left, StringAlignment.Near);
            AddColumn("ODOmeter", "ODOmeter", 400, HorizontalAlignment.Center, StringAlignment.Center);
            AddColumn("Platform", "Platform", 400, HorizontalAlignment.Center, StringAlignment.Center);
            AddColumn("Style", "Style", 470, HorizontalAlignment.Right, StringAlignment.Far);
            builder.DefaultTablePen = pen;
        }

        public void PrintControl(string ecuName)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("Seq");
            dt.Columns.Add("ShowName_ResourseRef");
            dt.Columns.Add("VehicleValue");
            dt.Columns.Add("DataBaseValue");
            dt.Columns.Add("Match", typeof(string));
            dt.Columns.Add("Describle_ResourseRef");

            List<CommonEvent.Signal> dgtd = CommonEvent.GetEcuLogistics(ecuName);
            // Sequence numbers count only shown signals: with A hidden and B and C shown, B gets 1
            // and C gets 2. A null signal list gives a table with no data rows.
            int i = 1;
            if (dgtd != null)
            {
                foreach (CommonEvent.Signal sig in dgtd)
                {
                    if (!sig.IsShow)
                    {
                        continue;
                    }
                    DataRow dr = dt.NewRow();
                    dr["Seq"] = (i++).ToString();
                    dr["ShowName_ResourseRef"] = CommonEvent.GetString(sig.RefName);
                    // Missing values print as --.
                    dr["VehicleValue"] = sig.Value == null ? "--" : sig.Value;
                    dr["DataBaseValue"] = sig.DBValue == null ? "--" : sig.DBValue;

                    // Each status maps to a mark: photo gives --, unknown gives ?, not matched
                    // gives X and matched gives √. A status outside these four leaves the Match
                    // cell empty.
                    if (sig.SignalStatu == CommonEvent.MatchStatu.MatchStatu_Photo)
                    {
                        dr["Match"] = "--";
                    }
                    if (sig.SignalStatu == CommonEvent.MatchStatu.MatchStatu_Unkonw)
                    {
                        dr["Match"] = "?";
                    }
                    if (sig.SignalStatu == CommonEvent.MatchStatu.MatchStatu_NotMath)
                    {
                        dr["Match"] = "X";
                    }
                    if (sig.SignalStatu == CommonEvent.MatchStatu.MatchStatu_IsMath)
                    {
                        dr["Match"] = "√";
                    }
                    dr["Describle_ResourseRef"] = sig.Description;
                    dt.Rows.Add(dr);
                }
            }
            // Headers repeat, and each of the six columns gets width 590 and the shared headerRow
            // style.
            SectionTable tlb = AddTable(dt, true);            
            AddColumn("Seq", CommonEvent.GetString("Soft_serialNumber"), 590, HorizontalAlignment.Center);
            AddColumn("ShowName_ResourseRef", CommonEvent.GetString("Soft_item"), 590, HorizontalAlignment.Left);
            AddColumn("VehicleValue", CommonEvent.GetString("Soft_VehicleInfo"), 590, HorizontalAlignment.Left );
            AddColumn("DataBaseValue", CommonEvent.GetString("Soft_DatabaseInfo"), 590, HorizontalAlignment.Left );
            AddColumn("Match", CommonEvent.GetString("Soft_Match"), 590, HorizontalAlignment.Center);
            AddColumn("Describle_ResourseRef", CommonEvent.GetString("Soft_Description"), 590, HorizontalAlignment.Left);
        }
    }
}
