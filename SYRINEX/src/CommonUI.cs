/*
 * Static helpers that give the program's WinForms screens a shared look and route dialogs and
 * report printing. Styling methods take a label, button, text box or grid, set its fonts, colors,
 * images and sizes from the shared static fields, and return the same instance so calls can be
 * chained. Some dialog methods publish their arguments on a Mediator topic such as
 * "SYRINEX/ShowDialog" or "SYRINEX/ShowConfirm"; the other overloads build an FrmMessage directly
 * and dispose it after it closes. For printing, SubscribePrint registers a handler on
 * "SYRINEX/Print". PrintReport checks for the PDF printer, unpacks the report name and forms,
 * fills a report's title fields through AddPrintTitle, adds the forms and opens a preview.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Media;
using SIPS.UserControlBase;
using SYRINEX.Commons;
using EventBus;
using System.Security.Cryptography;


namespace SYRINEX
{
    public class CommonUI
    {
        /// <summary>
        /// 选中行的背景色
        /// </summary>
        public static Color SelectColor = Color.FromArgb(3, 99, 202);

        /// <summary>
        /// 表格中一级行的颜色
        /// </summary>
        public static Color Color_First = Color.FromArgb(242, 242, 242);
        /// <summary>
        /// 表格中二级行的颜色
        /// </summary>
        public static Color Color_Second = Color.FromArgb(255, 255, 255);

        public static  Color Color_PathPanel = Color.FromArgb(200, 200, 200);

        /// <summary>
        /// 表格的标题大小
        /// </summary>
        public static float Title_FontSize = 9;



        /// <summary>
        /// 添加UserControl到界面指定的Panel
        /// 清空控件原有子控件集合中的对象
        /// 将参数控件的Dock设置为fill方式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="ShowPanel"></param>
        public static void AddUserControl(object sender, System.Windows.Forms.Panel ShowPanel)
        {
            // Controls.Clear detaches the old children without disposing them, so whoever created
            // them still owns them.
            ShowPanel.Controls.Clear();
            // The cast throws InvalidCastException when sender is not a Control.
            Control control = (Control)sender;
            // With Fill docking, the control resizes with the panel and takes up all of its client
            // area.
            control.Dock = DockStyle.Fill;
            ShowPanel.Controls.Add(control);
        }


        /// <summary>
        /// 设置DataGridView指定行的颜色
        /// </summary>
        /// <param name="datagridview"></param>
        /// <param name="row"></param>
        /// <param name="color"></param>
        public static void SetGridViewRowColor(DataGridView datagridview, int row, Color color)
        {
            // The row index must exist in Rows, or the indexer throws. A row-level back color
            // takes precedence over the grid's alternating-row color set in InitDataGridView.
            datagridview.Rows[row].DefaultCellStyle.BackColor = color;
        }

        /// <summary>
        /// 设置DataGridView标题的字体
        /// </summary>
        /// <param name="datagridview"></param>
        /// <param name="font"></param>
        public static void SetGridViewHeadFont(DataGridView datagridview, Font font)
        {
            datagridview.ColumnHeadersDefaultCellStyle.Font = font;
        }

        public static Label InitLabel(Label label)
        {
            label.Font = new Font("宋体", Title_FontSize, FontStyle.Bold, GraphicsUnit.Point, 134);
            // Uses the same "DataGridHead" image that DataGridView_CellPainting draws behind grid
            // headers, so these labels match the styled grid headers.
            label.Image = CommonEvent.GetImage("DataGridHead");
            label.ForeColor = Color.White;                     
            label.TextAlign = ContentAlignment.MiddleLeft;
            label.Height = 20;
            label.AutoSize = false;
            return label;
        }

        public static Button IintPrintButton(Button btn)
        {
            // The button takes the image's exact pixel size, so a different image changes the
            // button's size.
            Image image = CommonEvent.GetImage("Print_Button");

            btn.Height = image.Height;
            btn.Width = image.Width;

            btn.Image = image;

            btn.BackColor = SystemColors.Highlight;

            return btn;

        }

        public static Button InitButton_OK(Button btn, int statu)
        {
            // The image key is the prefix plus statu. For example, statu 1 loads "Button_OK_1" and
            // enables the button, while statu 0 loads "Button_OK_0" and disables it. Any value
            // other than 1 disables the button.
            btn.Image = CommonEvent.GetImage("Button_OK_" + statu);
            if (statu == 1)
                btn.Enabled = true;
            else
                btn.Enabled = false;
            // OK and Cancel buttons are fixed at 89×28. The Fresh, Next, Exit, ClearDTC and Back
            // buttons are 58×38.
            btn.Width = 89;
            btn.Height = 28;
            // The text is cleared so that only the state image is visible.
            btn.Text = "";
            btn.TextAlign = ContentAlignment.MiddleCenter;
            return btn;
        }

        public static Button InitButton_Cancel(Button btn, int statu)
        {
            // Follows the same statu rule as InitButton_OK: only 1 enables the button, and the
            // image key ends with the statu number.
            btn.Image = CommonEvent.GetImage("Button_Cancel_" + statu);
            if (statu == 1)
                btn.Enabled = true;
            else
                btn.Enabled = false;
            btn.Width = 89;
            btn.Height = 28;
            btn.Text = "";
            btn.TextAlign = ContentAlignment.MiddleCenter;
            return btn;
        }

        public static Button InitButton_Fresh(Button btn, int statu)
        {
            btn.Text = "";
            // Uses the 58×38 toolbar size. Only statu 1 enables the button.
            btn.Image = CommonEvent.GetImage("Button_Fresh_" + statu);
            if (statu == 1)
                btn.Enabled = true;
            else
                btn.Enabled = false;
            btn.Width = 58;
            btn.Height = 38;
            btn.TextAlign = ContentAlignment.MiddleCenter;
            return btn;
        }

        public static Button InitButton_Next(Button btn, int statu)
        {
            btn.Text = "";
            // Loads "Button_Next_" plus statu. Only statu 1 enables the button.
            btn.Image = CommonEvent.GetImage("Button_Next_" + statu);
            if (statu == 1)
                btn.Enabled = true;
            else
                btn.Enabled = false;
            btn.Width = 58;
            btn.Height = 38;
            btn.TextAlign = ContentAlignment.MiddleCenter;
            return btn;
        }

        public static Button InitButton_Exit(Button btn, int statu)
        {
            btn.Text = "";
            // Loads "Button_Exit_" plus statu. Only statu 1 enables the button.
            btn.Image = CommonEvent.GetImage("Button_Exit_" + statu);
            if (statu == 1)
                btn.Enabled = true;
            else
                btn.Enabled = false;
            btn.Width = 58;
            btn.Height = 38;
            btn.TextAlign = ContentAlignment.MiddleCenter;
            return btn;
        }

        public static Button InitButton_ClearDTC(Button btn, int statu)
        {
            btn.Text = "";
            // The image key prefix here is "Button_Clear_DTC_", which differs from the method
            // name.
            btn.Image = CommonEvent.GetImage("Button_Clear_DTC_" + statu);
            if (statu == 1)
                btn.Enabled = true;
            else
                btn.Enabled = false;
            btn.Width = 58;
            btn.Height = 38;
            btn.TextAlign = ContentAlignment.MiddleCenter;
            return btn;
        }

        public static Button InitButton_Back(Button btn, int statu)
        {
            btn.Text = "";
            // Loads "Button_Back_" plus statu. Only statu 1 enables the button.
            btn.Image = CommonEvent.GetImage("Button_Back_" + statu);
            if (statu == 1)
                btn.Enabled = true;
            else
                btn.Enabled = false;
            btn.Width = 58;
            btn.Height = 38;
            btn.TextAlign = ContentAlignment.MiddleCenter;
            return btn;
        }

        public static TextBox InitTextBox(TextBox textbox)
        {
            textbox.TextAlign = HorizontalAlignment.Left;
            // Text boxes styled here only display values and cannot be edited.
            textbox.ReadOnly = true;
            return textbox;
        }

        /// <summary>
        /// 初始化通用的datagridview
        /// </summary>
        /// <param name="dataGridView1"></param>
        public static DataGridView InitDataGridView(DataGridView dataGridView1)
        {
            // Users cannot add, delete or resize rows or columns. Together with the read-only and
            // single-select settings below, this turns the grid into a display-only list.
            dataGridView1.AllowUserToAddRows = false;
            dataGridView1.AllowUserToDeleteRows = false;

            dataGridView1.AllowUserToResizeColumns = false;
            dataGridView1.AllowUserToResizeRows = false;
            dataGridView1.BackgroundColor = System.Drawing.SystemColors.Window;
            // This is overridden by the AutoSize assignment at the end of the method. The later
            // value is the one that stays in effect.
            dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dataGridView1.GridColor = Color.FromArgb(228, 233, 235);

            // Assigning a new style object replaces the grid's default cell style entirely, so any
            // properties set earlier on the old default style are dropped.
            DataGridViewCellStyle dataGridViewCellStyle = new DataGridViewCellStyle();
            dataGridViewCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            dataGridViewCellStyle.SelectionBackColor = SelectColor;
            dataGridViewCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridView1.DefaultCellStyle = dataGridViewCellStyle;


            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            // Alternating rows get a light blue background. Odd-indexed rows show it unless
            // SetGridViewRowColor assigns a row-level color.
            dataGridViewCellStyle2.BackColor = Color.FromArgb(221, 241, 252);
            dataGridView1.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle2;


            dataGridView1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;  //  界面自适应
            dataGridView1.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;  // 上下两条线的DataGridView.Header的风格



            dataGridView1.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;

            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleCenter;
            // The header font matches InitLabel's font and size, so stand-alone header labels look
            // like grid headers.
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", Title_FontSize, FontStyle.Bold, GraphicsUnit.Point, 134);
            dataGridViewCellStyle1.BackColor = Color.DarkGray;

            dataGridViewCellStyle1.ForeColor = Color.White;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;

            // With visual styles turned off, the header BackColor and ForeColor set above are
            // actually rendered.
            dataGridView1.EnableHeadersVisualStyles = false;  //  true表示样式根据操作系统决定 false 表示用户定义
            dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridView1.ReadOnly = true;
            dataGridView1.RowHeadersVisible = false;
            dataGridView1.RowTemplate.Height = 23;
            dataGridView1.TabIndex = 0;
            dataGridView1.MultiSelect = false;
            dataGridView1.ScrollBars = ScrollBars.Both;
            dataGridView1.BorderStyle = BorderStyle.None;
            // Header height now grows to fit wrapped header text.
            dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            // Clears the selection so that no row appears selected when the grid is first shown.
            dataGridView1.ClearSelection();

            return dataGridView1;
        }


        /// <summary>
        /// 清楚controlArea中所有子控件datagridview的选择状态
        /// 为了保证产生切换界面时不会出现数据表格选的的现象，切换界面时，都调用下此方法。
        /// </summary>
        /// <param name="controlArea"></param>
        public static void ClearSelect(Control controlArea)
        {
            // Only controlArea itself and its direct children are checked. A grid nested inside a
            // panel within controlArea keeps its selection.
            if (controlArea is DataGridView)
            {
                DataGridView datagridview = (DataGridView)controlArea;
                datagridview.ClearSelection();
            }
            else
            {
                foreach (Control control in controlArea.Controls)
                {
                    if (control is DataGridView)
                    {
                        DataGridView datagridview = (DataGridView)control;
                        datagridview.ClearSelection();
                    }
                }
            }
        }

        /// <summary>
        ///  禁止列头排序的方法
        /// </summary>
        /// <param name="datagridview"></param>
        public static void DisableColumnSort(DataGridView datagridview)
        {
            // Sorting is turned off for the columns that exist at the time of the call. Columns
            // added afterwards keep their own sort mode.
            for (int i = 0; i < datagridview.Columns.Count; i++)
            {
                datagridview.Columns[i].SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            }
        }

        public static void SetColumnHeaderHeight(DataGridView InfomationGrid)
        {
            // The header is only ever raised to the row height. For example, a header of 18 and a
            // row template of 23 gives a header of 23, while a header of 30 stays at 30. Resizing
            // is disabled first so that the assigned height is not recalculated.
            if (InfomationGrid.ColumnHeadersHeight < InfomationGrid.RowTemplate.Height)
            {
                InfomationGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
                InfomationGrid.ColumnHeadersHeight = InfomationGrid.RowTemplate.Height;
            }
        }

        public static void SetDataGridViewHead(DataGridView dataGridView)
        {
            // Header height is fixed here, so long header text wraps inside the current height
            // instead of enlarging the header.
            dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dataGridView.ColumnHeadersDefaultCellStyle.ForeColor = Color.White;                     
            dataGridView.ColumnHeadersDefaultCellStyle.Font = new System.Drawing.Font("宋体", Title_FontSize, FontStyle.Bold);
            dataGridView.ColumnHeadersDefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridView.AllowUserToOrderColumns = false;
            dataGridView.ColumnHeadersDefaultCellStyle.WrapMode = DataGridViewTriState.True;
            // Each call adds one more CellPainting subscription, so this should be called once per
            // grid.
            dataGridView.CellPainting += new DataGridViewCellPaintingEventHandler(DataGridView_CellPainting);
        }

        public static void DataGridView_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // A RowIndex of -1 identifies header cells. Ordinary data cells fall through to
            // default painting.
            if (e.RowIndex == -1)
            {
                // If anything in the block throws, Handled is never set to true, so the cell falls
                // back to default header painting.
                try
                {
                  // The header image is drawn unscaled at the cell's top-left corner, so cells
                  // larger than the image show the default background beyond it.
                  e.Graphics.DrawImage(CommonEvent.GetImage("DataGridHead"), e.CellBounds.X, e.CellBounds.Y);
                    // A white separator is drawn on every column except the last. For example,
                    // with four columns, columns 0 to 2 get a line on their right edge.
                    if (e.ColumnIndex < (sender as DataGridView).ColumnCount-1)
                    {
                        Pen pen = new Pen(Brushes.White);
                        pen.Width = 1f;
                        e.Graphics.DrawLine(pen, new Point(e.CellBounds.Right - 1, 0), new Point(e.CellBounds.Right-1, e.CellBounds.Bottom));
                        pen.Dispose();
                    }
                    // PaintContent draws the header text over the image. Setting Handled stops the
                    // grid from painting over this cell afterwards.
                    e.PaintContent(e.CellBounds);
                    e.Handled = true;
                }
                catch 
                { 
                }
            }
        }

        public static void ShowDialog(string text, string caption, MessageBoxIcon icon)
        {
            // The array holds text, caption, icon and then true and false, in the same order as
            // the parameters of the five-parameter ShowDialog overload.
            object[] dialogArgs = { text, caption, icon, true, false };
            Mediator.Publish("SYRINEX/ShowDialog", dialogArgs);
        }

        public static void ShowWebserviceError(int errorCode, string caption, MessageBoxIcon icon)
        {
            // The published array has four elements and no "ErrorCode-" prefix, unlike the
            // overload that takes a parent form.
            string text = CommonEvent.GetWebServiceErrorMsg(errorCode);
            object[] dialogArgs = { text, caption, icon, true};
            Mediator.Publish("SYRINEX/ShowDialog", dialogArgs);
        }

        public static void ShowDialog(string text, string caption, MessageBoxIcon icon,bool showPrint)
        {
            // ShowMessage returns once the dialog is closed, so the form can be disposed straight
            // afterwards.
            FrmMessage message = new FrmMessage(text, caption, icon, showPrint);
            message.ShowMessage();
            message.Dispose();
        }


        public static void ShowDialog(string text, string caption, MessageBoxIcon icon, bool showPrint,bool ShowInTaskbar)
        {
            FrmMessage message = new FrmMessage(text, caption, icon, showPrint);
            // Lets callers keep the message window off the taskbar, which is what the published
            // "SYRINEX/ShowDialog" arguments ask for.
            message.ShowInTaskbar = ShowInTaskbar;
            message.ShowMessage();
            message.Dispose();
        }

        public static void ShowDialog(string text, string caption, MessageBoxIcon icon, bool showPrint, Form parent)
        {
            FrmMessage message = new FrmMessage(text, caption, icon, showPrint);
            // The dialog is shown with parent as its owner instead of using the form's default
            // owner.
            message.ShowMessage(parent);
            message.Dispose();
        }

        public static void ShowWebserviceError(int errorCode, string caption,  bool showPrint, Form parent)
        {
            MessageBoxIcon icon = MessageBoxIcon.Error;
                // The code is placed in front of the looked-up message. For example, errorCode 12
                // produces "ErrorCode-12:" followed by that code's message text.
                string text ="ErrorCode-"+ errorCode +":"+ CommonEvent.GetWebServiceErrorMsg(errorCode);
            FrmMessage message = new FrmMessage(text, caption, icon, showPrint);
            message.ShowMessage(parent);
            message.Dispose();
        }

        public static void ShowDialog(string text, string caption, MessageBoxIcon icon, FrmDialog parent)
        {
            // Here the FrmDialog is passed to the FrmMessage constructor instead of to
            // ShowMessage.
            FrmMessage message = new FrmMessage(text, caption, icon, parent);
            message.ShowMessage();
            message.Dispose();
        }

        public static DialogResult ShowDialog(string text, string caption, MessageBoxIcon icon, int showCancel)
        {
            FrmMessage message = new FrmMessage(text, caption, icon, showCancel);
           // The main form is used as the owner, and the DialogResult is returned so callers can
           // branch on what the user chose.
           return message.ShowDialog(CommonEvent.GetMainForm());
        }

        public static DialogResult ShowConfirm(string text, string caption, MessageBoxIcon icon)
        {
            object[] confirmArgs = { text, caption, icon };
            // The subscriber's return value is unboxed. A null result throws
            // NullReferenceException, and any other type throws InvalidCastException.
            return (DialogResult)Mediator.Publish("SYRINEX/ShowConfirm", confirmArgs);

        }

        public static bool CheckPrinrt()
        {
            try
            {
                // The PDF printer counts as installed only when this key exists under LocalMachine
                // and has a "Version" value. A missing key, a missing value or any exception, such
                // as denied registry access, gives false.
                Microsoft.Win32.RegistryKey rk = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Bullzip\PDF Printer");
                if (rk == null)
                {
                    return false;
                }
                if (rk.GetValue("Version") == null)
                {
                    return false;
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }

        }


        public static bool CheckAndPromptPrinrt()
        {
            if (CheckPrinrt()) return true;
            else
            {
                // Uses the four-parameter overload with showPrint set to false, so the message is
                // shown directly instead of going through the Mediator.
                CommonUI.ShowDialog(CommonEvent.GetString("Soft_NotInstallPdfPrinter"), CommonEvent.GetString("Soft_Prompt_Information"), MessageBoxIcon.Information,false);
                return false;
            }
        }

        /// <summary>
        /// SYRINEXPublish事件中执行的订阅消息
        /// 执行打印报表的操作
        /// </summary>
        /// <param name="obj"></param>
        public static void PrintReport(object obj)
        {
            // Returns before touching obj, so nothing is unpacked when the printer is missing.
            if (!CheckAndPromptPrinrt())
                return;
            string name = "";
            // Defaults to an empty array, so the string-only form never passes null forms.
            Form[] forms = new Form[0];
            // obj must be either a report name string or an object[] holding the name first and an
            // optional Form[] second. A null obj throws on GetType. Any other type gives a null
            // array and throws at the index. A second element that is not a Form[] makes forms
            // null.
            if (obj.GetType() == typeof(string))
            {
                name = obj.ToString();
            }
            else
            {
                object[] reportArgs = obj as object[];
                name = reportArgs[0].ToString();
                if (reportArgs.Length > 1)
                {
                    forms = reportArgs[1] as Form[];
                }
            }
            PrintReport(name,forms);
        }

       public static void PrintReport(string reportName, Form[] forms)
        {
            // The printer check repeats here so that direct callers are covered too. On the path
            // through PrintReport(object), this second check only runs after the first one has
            // passed.
            if (!CheckAndPromptPrinrt())
                return;
              // The order is title fields, then the main form with the extra forms, and then the
              // preview.
              SYRINEX.PrintUtils.CommomReport commonReport = new PrintUtils.CommomReport(reportName);
                AddPrintTitle(commonReport);
                commonReport.AddForm(CommonEvent.GetMainForm(), forms);
                commonReport.PrintPreview();       
        }

        public static void AddPrintTitle(SYRINEX.PrintUtils.CommomReport commomReport)
        {
            // User and workshop come back through Mediator topics. A null result throws on
            // ToString.
            commomReport.User = Mediator.Publish(EventStrings.SYRINEX_System_GetUser, null).ToString();
            commomReport.Workshop = Mediator.Publish(EventStrings.SYRINEX_System_GetWorkshop, null).ToString();
            // Uses a 24-hour, zero-padded timestamp taken when the report is built.
            commomReport.PrintTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        }

 
        public static void AddVehicleBaseInfo(SYRINEX.PrintUtils.EcuInfoReport commomReport)
        {
            // Builds a one-row, four-column table. Each cell holds a localized label, a colon and
            // the value, for example the VIN label, ":" and Vehicle.Vin.
            System.Data.DataTable dt = new System.Data.DataTable();
            System.Data.DataColumn clVin = new System.Data.DataColumn("VIN");
            dt.Columns.Add(clVin);
            System.Data.DataColumn clOdo = new System.Data.DataColumn("ODOmeter");
            dt.Columns.Add(clOdo);
            System.Data.DataColumn clPlat = new System.Data.DataColumn("Platform");
            dt.Columns.Add(clPlat);
            System.Data.DataColumn clStyle = new System.Data.DataColumn("Style");
            dt.Columns.Add(clStyle);
            System.Data.DataRow vehicleRow = dt.NewRow();
            // The as cast yields null when the published result is not a Vehicle, and the next
            // line then throws NullReferenceException.
            CommonEvent.Vehicle Vehicle = Mediator.Publish(EventStrings.SYRINEX_DataDefine_GetProjectResource, EventStrings.Data_Vehicle) as CommonEvent.Vehicle;
            vehicleRow["VIN"] = CommonEvent.GetString("Soft_Print_VIN") + ":" + Vehicle.Vin;
            vehicleRow["ODOmeter"] = CommonEvent.GetString("Soft_Print_ODOmeter") + ":" + Vehicle.Odo.ToString();
            vehicleRow["Platform"] = CommonEvent.GetString("Soft_Print_Platform") + ":" + Vehicle.Plat;
            vehicleRow["Style"] = CommonEvent.GetString("Soft_Print_Style") + ":" + Vehicle.Style;
            dt.Rows.Add(vehicleRow);
            commomReport.DtVehicleBaseInfo = dt;

        }
       /// <summary>
       /// 注册发出打印报表消息的订阅方法
       /// 订阅方法为处理界面UserControl中的打印的消息后，交给UI处理
        /// 打印按钮会发出AFSPublish("SYRINEX/Print",object obj)事件，订阅消息的方法从对象obj中提取到数据(报表名，表单对象数组)进行处理
       /// </summary>
       /// <param name="handler">界面订阅方法中执行的方法</param>
       public static void SubscribePrint(Action<object> handler)
        {
            // Removing every existing subscriber first keeps a single handler on the topic, so the
            // most recent SubscribePrint call wins.
            Mediator.UnsubscribeAll("SYRINEX/Print");
            Mediator.Subscribe("SYRINEX/Print", handler);
        }

       /// <summary>
       /// 注册订阅打印消息的订阅方法
       /// </summary>
       /// 订阅方法为CommonUI.PrintReport方法
       public static void SubscribePrint()
       {
           // Registers the object overload of PrintReport, which accepts either a plain name or
           // the name-and-forms array that print buttons publish.
           Action<object> handler = new Action<object>(PrintReport);
           Mediator.UnsubscribeAll("SYRINEX/Print");
           Mediator.Subscribe("SYRINEX/Print", handler);
       }


       /// <summary>
       /// 添加空行
       /// </summary>
       /// <param name="commomReport"></param>
       public static void AddEmptyLine(SYRINEX.PrintUtils.CommomReport commomReport)
       {
           // A line break in a 6-point font adds a small vertical gap to the report.
           commomReport.AddText("\r\n", new Font("宋体", 6));
       }
    }
}
