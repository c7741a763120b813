/*
 * Captures window screenshots and stacks them into a printable report built by a ReportBuilder
 * over a SYRINEXReportDocument, together with text, tables and a title row showing user, workshop
 * and print time. AddForm and AddChildForm only store the screenshots as bitmaps. The bitmaps
 * reach the document when MakeDocument runs PrintAllImages. MakeDocument first calls
 * CreateNewDocment, which replaces both the document and the builder, resets the shared TextStyle
 * defaults and adds the title table, so content must be added after that call, normally from a
 * MakeDocument override. PrintPreview and the preview's print button each rebuild the document
 * this way before finishing the layout.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;
using EventBus;
using Brinetra.Portal.ReportGenerator;
using System.Data;
using System.ComponentModel;
using SYRINEX.Commons;
using HorizontalAlignment = Brinetra.Portal.ReportGenerator.HorizontalAlignment;
namespace SYRINEX.PrintUtils
{
    /// <summary>
    /// Collects window screenshots and report content, then lays them out in a
    /// SYRINEXReportDocument through a ReportBuilder. The builder is null until CreateNewDocment
    /// runs, so every Add method depends on MakeDocument or CreateNewDocment having been called
    /// first.
    /// </summary>
    public class CommomReport
    {     
        /// <summary>
        /// Printed after the user label in the title row that AddPrintTitle builds; workshop and
        /// printTime below fill the other two cells the same way.
        /// </summary>
        string user = "";

        public string User
        {
            get { return user; }
            set { user = value; }
        }
        string workshop = "";

        public string Workshop
        {
            get { return workshop; }
            set { workshop = value; }
        }
        string printTime = "";

        public string PrintTime
        {
            get { return printTime; }
            set { printTime = value; }
        }
        /// <summary>
        /// Screenshots queued by the private AddForm, in capture order. Nothing in this class
        /// removes entries, so every rebuild through MakeDocument lays out all images captured so
        /// far.
        /// </summary>
        List<ReprtImage> _ReprtImages = new List<ReprtImage>();
        /// <summary>
        /// CreateNewDocment replaces this on each rebuild; ReportDocument, ReportDocumentWidth and
        /// ReportDocumentHeight read whichever instance is current. Constructing one also runs the
        /// printer lookup in GetPdfPrinter.
        /// </summary>
        SYRINEXReportDocument reportDocument = new SYRINEXReportDocument();
        public SYRINEXReportDocument ReportDocument
        {
            get
            {
                return reportDocument;
            }
        }
        string documentName = "";
        /// <summary>
        /// CreateNewDocment sets this to false; Print finishes the layout only while it is false.
        /// </summary>
        bool haveMakeDocument = false;
        /// <summary>
        /// 报告生成器
        /// </summary>
        public ReportBuilder builder = null;
        /// <summary>
        /// 打印报告的格式，使用通用格式
        /// </summary>
        TextStyle headerRow = new TextStyle(TextStyle.TableHeader);

        public CommomReport()
        {
        }
        public CommomReport(string documentName)
        {
            this.documentName = documentName;
        }
        /// <summary>
        /// 获取报告文本编辑区域的长度
        /// </summary>
        public float ReportDocumentWidth
        {
            get
            {
                return reportDocument.Width;
            }
        }
        /// <summary>
        /// 获取报告文本编辑区域的高度
        /// </summary>
        public float ReportDocumentHeight
        {
            get
            {
                return reportDocument.Height;
            }
        }
        /// <summary>
        /// 添加文本
        /// </summary>
        /// <param name="text"></param>
        public void AddText(string text)
        {
            builder.AddText(text);
        }
        public void AddText(string text, System.Drawing.Font font)
        {
            // Starts from the Normal style, then SetFromFont applies the given font's settings
            // over it.
            TextStyle t = new TextStyle(TextStyle.Normal);
            t.SetFromFont(font);
            builder.AddText(text, t);
        }
        public void AddText(string text, TextStyle textStyle)
        {
            builder.AddText(text, textStyle);
        }
        /// <summary>
        /// 添加文本。可以选择加粗显示
        /// </summary>
        /// <param name="text"></param>
        /// <param name="IsBold">是否加粗</param>
        public void AddText(string text, bool IsBold)
        {
           // With IsBold false, the text is added in the unchanged Normal style.
           TextStyle textStyle = new TextStyle(TextStyle.Normal);
            if (IsBold)
            {
                textStyle.Bold = true;
            }
            builder.AddText(text, textStyle);
        }
        /// <summary>
        /// 添加文本。加粗显示。
        /// </summary>
        /// <param name="text"></param>
        public void AddHead5(string text)
        {
            AddText(text, true);
        }
        /// <summary>
        /// 添加图片
        /// </summary>
        /// <param name="form"></param>
        /// <param name="popForms"></param>
        public void AddForm(System.Windows.Forms.Form form, System.Windows.Forms.Form[] popForms)
        {
            AddForm(form, popForms, true);
        }
        /// <summary>
        /// 添加图片
        /// </summary>
        /// <param name="form"></param>
        /// <param name="popForms"></param>
        /// <param name="printMainForm"></param>
        public void AddForm(System.Windows.Forms.Form form, System.Windows.Forms.Form[] popForms, bool printMainForm)
        {
            // Every capture is scaled against the main window's width when CommonEvent returns a
            // main form, and otherwise against this form's width. Example: a 600-pixel popup under
            // a 1200-pixel main window gets ratio 0.5 in AddFormImage, so it fills half the text
            // width.
            int formWidth = form.Width;
            Form mainform = CommonEvent.GetMainForm();
            int[] topTemp = null;
            if (mainform != null)
            {

                formWidth = mainform.Width;
            }
            if (popForms != null)
            {
                topTemp = new int[popForms.Length];
                // Each popup is captured, then moved to Top -3000 so it no longer covers the
                // screen area of captures taken after it. The loop runs from the last index down,
                // so earlier indexes are queued later.
                for (int i = popForms.Length - 1; i >= 0; i--)
                {
                    AddForm(popForms[i], formWidth);
                    // The original Top is saved before the move so the restore loop below can put
                    // each popup back.
                    topTemp[i] = popForms[i].Top;
                    popForms[i].Top = -3000;
                    // Lets the area uncovered by the moved popup repaint before the next
                    // CopyFromScreen reads the screen.
                    Application.DoEvents();
                }
            }
            // Pending paint messages are processed before the main form is captured, because the
            // capture copies on-screen pixels instead of asking the form to draw itself.
            Application.DoEvents();
            Application.DoEvents();
            if (printMainForm) 
            {
                // Focus, activation, bring-to-front and visibility put the main form on top, so no
                // other window's pixels end up in its screenshot.
                form.Focus();
                form.Activate();
                form.BringToFront();
                form.Visible = true;
                AddForm(form, formWidth);
            }
            // topTemp is allocated exactly when popForms is not null, so this restore matches the
            // capture loop above.
            if (popForms != null)
            {
                for (int i = 0; i < popForms.Length; i++)
                {
                    popForms[i].Top = topTemp[i];
                }
            }
        }
        /// <summary>
        /// Same popup capture and restore as AddForm, but the form itself is neither activated nor
        /// captured. Only the popups are queued, and all of them are scaled against the main
        /// window's width.
        /// </summary>
        public void AddChildForm(Form form, Form[] popForms)
        {
            int formWidth = form.Width;
            Form mainform = CommonEvent.GetMainForm();
            int[] topTemp = null;
            if (mainform != null)
            {

                formWidth = mainform.Width;
            }
            if (popForms != null)
            {
                topTemp = new int[popForms.Length];
                for (int i = popForms.Length - 1; i >= 0; i--)
                {
                    AddForm(popForms[i], formWidth);
                    topTemp[i] = popForms[i].Top;
                    popForms[i].Top = -3000;
                    Application.DoEvents();
                }
            }

            if (popForms != null)
            {
                for (int i = 0; i < popForms.Length; i++)
                {
                    popForms[i].Top = topTemp[i];
                }
            }
        }
        /// <summary>
        /// 添加图片
        /// </summary>
        /// <param name="form"></param>
        /// <param name="mainFormWidth"></param>
        void AddForm(System.Windows.Forms.Form form, int mainFormWidth)
        {

            // Creates a bitmap the size of the form and copies the screen rectangle at the form's
            // Location into it. The bitmap is kept in _ReprtImages for later layout and is not
            // disposed here.
            Bitmap mainImage = new Bitmap(form.Width, form.Height);
            Graphics graphic = Graphics.FromImage(mainImage);
            graphic.CopyFromScreen(new Point(form.Location.X, form.Location.Y), new Point(0, 0), new Size(form.Width, form.Height));
            graphic.Dispose();
            ReprtImage image = new ReprtImage(mainImage, mainFormWidth);
            _ReprtImages.Add(image);

        }
        /// <summary>
        /// 把图片添加到打印文档中，
        /// </summary>
        /// <param name="image">图片</param>
        /// <param name="mainFormWidth">显示在页面上的宽度</param>
        public void AddFormImage(Bitmap image, int mainFormWidth)
        {


            SectionBox boxMain = new SectionBox();
            boxMain.HorizontalAlignment = HorizontalAlignment.Center;

            // An image wider than the text area is shrunk to the full text width, and its height
            // is scaled to keep the aspect ratio: a 1000x500 image on a 780-wide area becomes
            // 780x390.
            if (image.Width > reportDocument.Width)
            {
                boxMain.Width = reportDocument.Width;
                boxMain.Height = image.Height * reportDocument.Width / image.Width;
            }
            else
            {
                // A narrower image gets a width proportional to its share of mainFormWidth, with a
                // floor of 40 percent. Example: 600 of 1200 gives 0.5, so 50 percent of a 780 text
                // width is 390, and the height is image.Height*50*780/100/600. The (int) cast
                // truncates, so 0.456 becomes 45 percent. A mainFormWidth of zero makes the
                // decimal division throw DivideByZeroException.
                decimal textSize = (decimal)image.Width / mainFormWidth;
                if (textSize < 0.4M)
                {
                    textSize = 0.4M;
                }
                textSize *= 100;
                boxMain.Width = (int)textSize * reportDocument.Width / 100;
                boxMain.Height = (image.Height * (int)textSize * reportDocument.Width / 100 / image.Width);
                
            }
            // The box joins the builder's vertical layout, then a 6-point line break separates it
            // from whatever follows.
            SectionImage imageSection = new SectionImage(image);
            boxMain.AddSection(imageSection);
            builder.AddSection(boxMain);
            AddText("\r\n", new System.Drawing.Font("宋体", 6));
            
        }


        /// <summary>
        /// 添加表格
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public SectionTable AddTable(DataTable dt)
        {
            // Uses the table's DefaultView, so any sort or row filter set on it applies; the table
            // spans 100 percent width with repeatHeaderRow true.
            return builder.AddTable(dt.DefaultView, true, 100);
        }

        /// <summary>
        /// 添加表格
        /// </summary>
        /// <param name="dt">表格数据</param>
        /// <param name="repeatHeaderRow">是否自动添加标题</param>
        /// <returns></returns>
        public SectionTable AddTable(DataTable dt, bool repeatHeaderRow)
        {
            return builder.AddTable(dt.DefaultView, repeatHeaderRow, 100);
        }

        /// <summary>
        /// 添加表
        /// </summary>
        /// <param name="dv"></param>
        /// <returns></returns>
        public SectionTable AddTable(DataView dv)
        {
            return builder.AddTable(dv, true, 100);
        }
        /// <summary>
        /// 添加表格
        /// </summary>
        /// <param name="dv"></param>
        /// <returns></returns>
        public SectionTable AddTable(DataView dv, float tablePercentWidth)
        {
            return builder.AddTable(dv, true, tablePercentWidth);
        }

        /// <summary>
        /// 添加表格
        /// </summary>
        /// <param name="dv">表格数据</param>
        /// <param name="repeatHeaderRow">是否自动添加标题</param>
        /// <returns></returns>
        public SectionTable AddTable(DataView dv, bool repeatHeaderRow, float tablePercentWidth)
        {
            return builder.AddTable(dv, repeatHeaderRow, tablePercentWidth);
        }

        /// <summary>
        /// 添加列
        /// </summary>
        /// <param name="columnName"></param>
        /// <param name="headerText"></param>
        /// <param name="width"></param>
        public void AddColumn(string columnName, string headerText, float width)
        {
            // Looks the column up on the DataTable behind the builder's current table, so this
            // call must follow an AddTable call. A name not in that table yields a null
            // DataColumn.
            DataColumn dc = builder.Table.DataSource.Table.Columns[columnName];
            builder.AddColumn(dc, headerText, width, true, true);
            builder.CurrentColumn.HeaderTextStyle = headerRow;
        }

        /// <summary>
        /// 添加列
        /// </summary>
        /// <param name="columnName"></param>
        /// <param name="headerText"></param>
        /// <param name="width"></param>
        public void AddColumn(string columnName, string headerText, float width, HorizontalAlignment horizontalAlignment)
        {
            DataColumn dc = builder.Table.DataSource.Table.Columns[columnName];
            builder.AddColumn(dc, headerText, width, true, true, horizontalAlignment);
            builder.CurrentColumn.HeaderTextStyle = headerRow;
        }

        /// <summary>
        /// 添加列
        /// </summary>
        /// <param name="columnName"></param>
        /// <param name="headerText"></param>
        /// <param name="width"></param>
        public void AddColumn(string columnName, string headerText, float width, HorizontalAlignment horizontalAlignment, StringAlignment headerRowAlignment)
        {
            DataColumn dc = builder.Table.DataSource.Table.Columns[columnName];
            builder.AddColumn(dc, headerText, width, true, true, horizontalAlignment);
            // Unlike the other two overloads, this one does not assign headerRow; it only changes
            // the alignment of the header style the column already has.
            builder.CurrentColumn.HeaderTextStyle.StringAlignment = headerRowAlignment;
        }

        /// <summary>
        /// 打印预览
        /// </summary>
        public void PrintPreview()
        {
            // Each preview rebuilds the document from scratch. FinishLinearLayout then closes the
            // vertical layout that CreateNewDocment opened.
            MakeDocument();
            builder.FinishLinearLayout();
            PrintPreviewDialog preview = new PrintPreviewDialog();
            preview.Document = reportDocument;
            preview.WindowState = FormWindowState.Maximized;
            // Swaps the dialog's built-in print button handler for toolStripPrint_Click. This
            // relies on the toolbar being Controls[1] and the print button being its first item.
            // Mono's dialog has a ToolBar there instead, whose print button prints the document as built.
            if (preview.Controls[1] is ToolStrip)
            {
            RemoveClickEvent((preview.Controls[1] as ToolStrip).Items[0]);
            (preview.Controls[1] as ToolStrip).Items[0].Click += new EventHandler(toolStripPrint_Click);
            }
            // Shown modally, with the main form as owner.
            preview.ShowDialog(CommonEvent.GetMainForm());
        }

        void RemoveClickEvent(ToolStripItem item)
        {
            // Reflection on ToolStripItem internals: the static EventClick field is the key under
            // which Click handlers are stored in the item's nonpublic Events list.
            FieldInfo eventClickField = typeof(ToolStripItem).GetField("EventClick",
                BindingFlags.Static | BindingFlags.NonPublic);
            object eventClickKey = eventClickField.GetValue(item);
            PropertyInfo pi = item.GetType().GetProperty("Events", BindingFlags.NonPublic | BindingFlags.Instance);
            EventHandlerList list = (EventHandlerList)pi.GetValue(item, null);
            // Indexing the list returns the combined delegate for that key, so removing it drops
            // every Click handler on the item, including the dialog's own.
            list.RemoveHandler(eventClickKey, list[eventClickKey]);
        }
        /// <summary>
        /// 获取需要的pdf打印机
        /// </summary>
        /// <returns></returns>
        public static string GetPdfPrinter()
        {
            try
            {
                // Picks the first installed printer whose registry driver value matches. Printers
                // without a registry key or driver value are skipped. Any other failure ends the
                // whole search and returns an empty string.
                for (int i = 0; i < System.Drawing.Printing.PrinterSettings.InstalledPrinters.Count; i++)
                {
                    string printerName = System.Drawing.Printing.PrinterSettings.InstalledPrinters[i];
                    Microsoft.Win32.RegistryKey registryKey =
                        Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion\Print\Printers\" + printerName, false);
                    if (registryKey == null || registryKey.GetValue("Printer Driver") == null)
                    {
                        continue;
                    }
                    string printerDriver = registryKey.GetValue("Printer Driver").ToString();
                    if (printerDriver == "Bullzip PDF Printer")
                    {
                        // Returns the printer name from the registry Name value, not the name
                        // listed by InstalledPrinters.
                        return registryKey.GetValue("Name").ToString();
                    }
                }
            }
            catch (Exception)
            {

            }
            return "";
        }
        void toolStripPrint_Click(object sender, EventArgs e)
        {
            // Builds a fresh document and prints that one, not the instance shown in the preview.
            MakeDocument();
            builder.FinishLinearLayout();
            reportDocument.Print();
        }

        /// <summary>
        /// 打印现有文档
        /// </summary>
        public void Print()
        {
            // Prints whatever the current builder holds without rebuilding, so the builder must
            // already exist from an earlier MakeDocument run.
            if (!haveMakeDocument)
            {
                builder.FinishLinearLayout();
            }
            reportDocument.Print();
        }
       

        /// <summary>
        /// Base layout: a new document with its title, then all queued screenshots. Overrides must
        /// reach CreateNewDocment, directly or through this method, before adding anything, because
        /// it replaces the builder.
        /// </summary>
        protected virtual void MakeDocument()
        {
            CreateNewDocment();
            PrintAllImages();
        }
        protected void PrintAllImages()
        {
            // Images are laid out in the order AddForm queued them.
            foreach (ReprtImage _ReprtImage in _ReprtImages)
            {
                AddFormImage(_ReprtImage._MainImage, _ReprtImage._MainFormWidth);
            }
        }



        protected void CreateNewDocment()
        {
            // Everything on the previous builder and document is dropped here; only the queued
            // images carry over into the rebuilt document.
            haveMakeDocument = false;
            reportDocument = new SYRINEXReportDocument();
            // ResetStyles below changes static styles shared by every report in the process.
            // headerRow is built before that reset, and its alignment is set to center explicitly
            // further down.
            headerRow = new TextStyle(TextStyle.TableHeader);
            reportDocument.DocumentName = documentName; 
            //此代码清除所有文本格式返回默认设置。
            TextStyle.ResetStyles();
            //重新设置表格标题行的居中样式
            TextStyle.TableHeader.StringAlignment = StringAlignment.Center;
            //重新设置表格内容行的样式
            TextStyle.TableRow.StringAlignment = StringAlignment.Near;
            //创建新的报告生成器
            builder = new ReportBuilder(reportDocument);
            //设置布局方向
            builder.StartLinearLayout(Direction.Vertical);
            //设置表格头
            headerRow.StringAlignment = StringAlignment.Center;
            //添加标题
            AddPrintTitle();
            // A 6-point line break separates the title table from the first content.
            AddText("\r\n", new System.Drawing.Font("宋体", 6));
            
        }

        /// <summary>
        /// 添加打印标题
        /// </summary>
        public void AddPrintTitle()
        {
            //打印内容时暂时清除表格边框线
            Pen pen = builder.DefaultTablePen;
            builder.DefaultTablePen = null;

            // A one-row, three-column table; the row holds each label followed by the User,
            // Workshop and PrintTime property values.
            DataTable dt = new DataTable();

            DataColumn column = new DataColumn("user");
            dt.Columns.Add(column);

            DataColumn column2 = new DataColumn("workshop");
            dt.Columns.Add(column2);

            DataColumn column3 = new DataColumn("printTime");
            dt.Columns.Add(column3);

            DataRow dr = dt.NewRow();
            dr["user"] = CommonEvent.GetString("Soft_print_userName") + ":" + user;
            dr["workshop"] = CommonEvent.GetString("Soft_print_Workshop_Name") + ":" + workshop;
            dr["printTime"] = CommonEvent.GetString("Soft_print_Time") + ":" + printTime;

            dt.Rows.Add(dr);

            SectionTable st = AddTable(dt, false);
            // The header texts passed to AddColumn below are built separately, from the mediator's
            // current user and workshop and from DateTime.Now, while SuppressHeaderRow is set on
            // this table.
            st.SuppressHeaderRow = true;

            AddColumn("user", CommonEvent.GetString("Soft_print_userName") + ":" + Mediator.Publish(EventStrings.SYRINEX_System_GetUser, null).ToString(), 200, HorizontalAlignment.Left, StringAlignment.Near);
            AddColumn("workshop", CommonEvent.GetString("Soft_print_Workshop_Name") + ":" + Mediator.Publish(EventStrings.SYRINEX_System_GetWorkshop, null).ToString(), 626, HorizontalAlignment.Center, StringAlignment.Center);
            AddColumn("printTime", CommonEvent.GetString("Soft_print_Time") + ":" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), 400, HorizontalAlignment.Right, StringAlignment.Far);

            // The saved pen is restored so later tables get borders again.
            builder.DefaultTablePen = pen;
        }

        public void AddEmptyLine()
        {
            // Same 6-point break that follows the title and each image.
            AddText("\r\n", new System.Drawing.Font("宋体", 6));
        }
        /// <summary>
        /// Pairs a screenshot with the width that AddFormImage scales it against.
        /// </summary>
        internal class ReprtImage
        {
            /// <summary>
            /// 截取的图片
            /// </summary>
            public Bitmap _MainImage;
            /// <summary>
            /// 截取这张图片的窗体显示宽度
            /// </summary>
            public int _MainFormWidth;
            internal ReprtImage(Bitmap mainImage, int mainFormWidth)
            {
                _MainImage = mainImage;
                _MainFormWidth = mainFormWidth;
            }
        }
    }
}
