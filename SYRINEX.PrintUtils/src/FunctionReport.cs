/*
 * Extends the base report, which already holds the title and every queued screenshot, with a blank
 * line, a bold prompt-information heading and, when DtLog is set, a borderless log table.
 */
using System.Text;
using Brinetra.Portal.ReportGenerator;
using System.Data;
using System.Drawing;
using EventBus;
using SYRINEX.Commons;

namespace SYRINEX.PrintUtils
{
    public class FunctionReport : CommomReport
    {
        DataTable dtLog = null;

        public DataTable DtLog
        {
            get { return dtLog; }
            set { dtLog = value; }
        }
        public FunctionReport()
        {
        }
        public FunctionReport(string documentName)
            : base(documentName)
        {
        }
        protected override void MakeDocument()
        {
            base.MakeDocument();
            AddEmptyLine();
            AddHead5(CommonEvent.GetString("Soft_Prompt_Information") + ":\r\n");
            // DtLog must contain timeCol and timeTxt columns. Its header row is suppressed, and
            // the pen is restored after the table.
            if (dtLog != null)
            {
                //打印内容时暂时清除表格边框线
                Pen pen = builder.DefaultTablePen;
                builder.DefaultTablePen = null;
                //不显示表头
                SectionTable st = AddTable(dtLog, false);
                st.SuppressHeaderRow = true;
                AddColumn("timeCol", "timeCol", 200, HorizontalAlignment.Left, StringAlignment.Near);
                AddColumn("timeTxt", "timeTxt", 1680, HorizontalAlignment.Left, StringAlignment.Near);
                builder.DefaultTablePen = pen;
            }
        }
    }
}
