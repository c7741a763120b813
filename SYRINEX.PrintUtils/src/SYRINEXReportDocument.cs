/*
 * Print document whose constructor selects the printer found by CommomReport.GetPdfPrinter, when
 * there is one, and works out the printable area.
 */
using Brinetra.Portal.ReportGenerator;
using System.Windows.Forms;
using System.Drawing;
namespace SYRINEX.PrintUtils
{
    /// <summary>
    /// 定义报告打印文档
    /// </summary>
    public class SYRINEXReportDocument:ReportDocument
    {
        float width = 0;
        /// <summary>
        /// 获取报告文本编辑区域的长度
        /// </summary>
        public float Width
        {
            get { return width; }
        }
        float height = 0;
        /// <summary>
        /// 获取报告文本编辑区域的高度
        /// </summary>
        public float Height
        {
            get { return height; }
        }
        public SYRINEXReportDocument()
        {
            //获得需要的打印机
            string printerName = CommomReport.GetPdfPrinter();
            if (printerName.Length > 0)
            {
                PrinterSettings.PrinterName = printerName;
            }
            DocumentUnit = GraphicsUnit.Document;
            ResetAfterPrint = true;

            DocumentName = "未命名";


            // Page bounds and margins are in hundredths of an inch and are then scaled by
            // GetScale()/100: 850 wide with 100 margins gives 650, and a scale of 120 makes it
            // 780. Width and height are computed only here.
            width = DefaultPageSettings.Bounds.Width - DefaultPageSettings.Margins.Left - DefaultPageSettings.Margins.Right;
            height = DefaultPageSettings.Bounds.Height - DefaultPageSettings.Margins.Top - DefaultPageSettings.Margins.Bottom;
            width = this.width * GetScale() / 100;
            height = this.height * GetScale() / 100;

        }

    }
}
