/*
 * Shows the current vehicle's configuration as a table of TextBoxes, loaded only when the page is
 * first shown. When the page becomes visible and _isInited is false, InitForm fills myTableTable
 * from VDSCenter.Vehicle.DisplayModel. It then gives each TextBox in the table a hover tooltip
 * showing its text through the shared tipTxt. Cleanup blanks and removes those controls and clears
 * _isInited, so the next show loads the table again. MyPrintTable is a separate path: it styles
 * its own table and fills it from Dataset.GetConfigureListNew, using IsRead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using VDS;
using VDS.Common.Forms;
using VDS.Common.Tools;
using VDS.Utils;
using VDS.Dico;
using VDS.Bean;
using VDS.RTDComponent.InfoStruct;
using VDS.Common;
using VDS.ProgramAndCode2;
using VDS.LogComponent.LogContent;
using VDS.Ctrls;

namespace VDS.Pages
{
    /// <summary>
    /// A page whose on-screen table is loaded lazily by visibility, plus a separate table built on
    /// demand for printing.
    /// </summary>
    public class ConfigurationPage : BaseUserControl
    {
        /// <summary>
        /// Only the print path reads this flag, where it is passed to Dataset.GetConfigureListNew;
        /// InitForm's fill of the on-screen table does not use it.
        /// </summary>
        private bool isRead = false;
        public bool IsRead { get => isRead; set => isRead = value; }
        /// <summary>
        /// Set by InitForm, cleared by Cleanup and tested in ConfigurationPage_VisibleChanged;
        /// together they decide whether a show triggers a load.
        /// </summary>
        private bool _isInited = false;//防止重复读数据

        private System.ComponentModel.IContainer components = null;
        private MyTableLayoutPanel myTableLayoutPanel2;
        private System.Windows.Forms.Label label2;
        private MyTableLayoutPanel myTableLayoutPanel1;
        private MyTable myTableHeader;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Filled by ConfigurationPublic.FillConfigurationTable_New in InitForm and emptied by
        /// Cleanup; SetToolTip and Cleanup look only at its direct child controls.
        /// </summary>
        public MyTable myTableTable;
        /// <summary>
        /// A single ToolTip shared by every TextBox in the table; InitializeComponent sets its
        /// delays, for example 50 ms before it appears and 5000 ms before it hides.
        /// </summary>
        private System.Windows.Forms.ToolTip tipTxt;

        /// <summary>
        /// Each read rebuilds the print copy from the data set, using IsRead, so it never shares
        /// controls with the on-screen myTableTable. It always returns the same instance; with no
        /// vehicle, that instance keeps whatever items an earlier read put in it.
        /// </summary>
        public MyTable MyPrintTable
        {
            get
            {
                // Styling is applied before the items are set, on every read of the property.
                InitMyPrintTable();
                if (VDSCenter.Vehicle != null)
                {
                    // The vehicle's DisplayModel and the IsRead flag together select which
                    // configuration items are listed.
                    List<TableItem> itemList = Dataset.GetConfigureListNew(VDSCenter.Vehicle.DisplayModel, IsRead);
                    myPrintTable.setItems(itemList);
                }
                return myPrintTable;
            }
            set => myPrintTable = value;
        }
        /// <summary>
        /// Created once with the page, so every read of MyPrintTable styles and fills this same
        /// object.
        /// </summary>
        private MyTable myPrintTable = new MyTable();
        /// <summary>
        /// These settings repeat the designer settings of myTableTable, so the printed table has
        /// the same columns, row heights and colors as the one on screen.
        /// </summary>
        private void InitMyPrintTable()
        {
            myPrintTable.AutoScroll = true;
            myPrintTable.AutoSize = true;
            myPrintTable.BackColor = System.Drawing.Color.FromArgb(240, 240, 212);
            myPrintTable.ColumnCount = 5;
            myPrintTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            myPrintTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            myPrintTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            myPrintTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            myPrintTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            myPrintTable.Dock = System.Windows.Forms.DockStyle.Fill;
            myPrintTable.ExcessContextDisplay = VDS.Ctrls.ExcessContextDisplay.MiddleMouseHover;
            myPrintTable.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            myPrintTable.LastMultiIndex = -1;
            myPrintTable.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            myPrintTable.MultiSelectEnable = false;
            myPrintTable.MyBackColorEvenRow = System.Drawing.Color.FromArgb(233, 230, 177);
            myPrintTable.MyBackColorHeader = System.Drawing.Color.FromArgb(203, 189, 128);
            myPrintTable.MyBackColorOddRow = System.Drawing.Color.White;
            myPrintTable.MyBackColorSelected = System.Drawing.Color.FromArgb(133, 121, 21);
            myPrintTable.MyRowHeight = 30;
            myPrintTable.MyShowBorder = false;
            myPrintTable.MyShowHeader = false;
            myPrintTable.MyShowSeperator = false;
            myPrintTable.Padding = new System.Windows.Forms.Padding(1, 0, 1, 0);
            myPrintTable.RoundCornerBottom = false;
            myPrintTable.RoundCornerTop = false;
            // Eleven rows: ten fixed rows of 30 px and a final row sized at 100 percent that takes
            // up the remaining height.
            myPrintTable.RowCount = 11;
            myPrintTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            myPrintTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            myPrintTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            myPrintTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            myPrintTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            myPrintTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            myPrintTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            myPrintTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            myPrintTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            myPrintTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            myPrintTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            myPrintTable.SelectedIndex = -1;
            myPrintTable.SelectEnable = false;
            myPrintTable.Size = new System.Drawing.Size(698, 313);
            myPrintTable.TabIndex = 1;
        }
        public ConfigurationPage()
        {
            // Must run first, because label1 and label2 stay null until InitializeComponent
            // creates them.
            InitializeComponent();
            // Set after InitializeComponent so the localized strings replace the designer's
            // default label text.
            label1.Text = VdsString.GetVdsString(230);
            label2.Text = VdsString.GetVdsString(231);
        }

        /// <summary>
        /// Wired to Load in InitializeComponent but does nothing; the data is loaded in the
        /// VisibleChanged handler instead.
        /// </summary>
        private void ConfigurationPage_Load(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// 初始化窗体
        /// </summary>
        public void InitForm()
        {
            try
            {
                // With no vehicle the table stays empty, yet the page still counts as initialized
                // below. It will not retry on the next show until Cleanup resets the flag.
                if (VDSCenter.Vehicle != null)
                {
                    // Fills the on-screen table directly from the vehicle's DisplayModel, unlike
                    // the print path, which builds a TableItem list first.
                    ConfigurationPublic.FillConfigurationTable_New(myTableTable, VDSCenter.Vehicle.DisplayModel, 1);
                    // Must follow the fill, because only the TextBoxes present at this point get
                    // the tooltip handlers.
                    SetToolTip();
                }
                _isInited = true;
            }
            catch (Exception ex)
            {
                // If an exception is thrown before _isInited is set, the flag stays false, so the
                // next time the page becomes visible it tries the load again.
                Console.WriteLine(ex.ToString());
                // The exception is written to the console and to VDSCore.Log and then swallowed,
                // so it does not reach the VisibleChanged handler that called InitForm.
                VDSCore.Log.Append(ex.ToString());
            }
        }
        public void Cleanup()
        {
            // The TextBoxes are blanked before they are removed from the table.
            foreach (Control control in myTableTable.Controls)
            {
                // Controls that are not TextBoxes are removed without any change.
                if (control is TextBox)
                {
                    (control as TextBox).Text = "";
                }
            }
            myTableTable.Controls.Clear();
            // Resetting the flag makes the next VisibleChanged to visible reload the table.
            this._isInited = false;
        }
        private void ConfigurationPage_VisibleChanged(object sender, EventArgs e)
        {
            // VisibleChanged also fires when the page is hidden, so loading happens only on a show
            // and only while not yet initialized.
            if (this.Visible && _isInited == false)
            {
                InitForm();
            }
        }

        #region 鼠标悬浮提示
        //创建提示
        public void SetToolTip()
        {
            // Only direct children of myTableTable are visited; a TextBox nested inside another
            // child control gets no tooltip handlers.
            foreach (Control control in myTableTable.Controls)
            {
                if (control is TextBox)
                {
                    (control as TextBox).MouseEnter += new EventHandler(textBox_MouseEnter);
                    (control as TextBox).MouseLeave += new EventHandler(textBox_MouseLeave);
                }
            }
        }
        //鼠标悬浮
        private void textBox_MouseEnter(object sender, EventArgs e)
        {
            // Empty fields show no tooltip.
            if (string.IsNullOrEmpty((sender as TextBox).Text))//鼠标悬浮悬为空内容则退出
            {
                return;
            }
            // These tooltip settings are applied again on every hover, just before Show is called.
            tipTxt.ToolTipTitle = "";
            tipTxt.IsBalloon = false;
            tipTxt.UseFading = true;
            //鼠标指向并且显示提示内容
            tipTxt.Show((sender as TextBox).Text, (sender as TextBox));
        }
        //鼠标离开
        private void textBox_MouseLeave(object sender, EventArgs e)
        {
            // Mirrors the guard in MouseEnter, which only shows a tooltip for fields that have
            // text.
            if (string.IsNullOrEmpty((sender as TextBox).Text))
            {
                return;
            }
            // Hides the tooltip that MouseEnter attached to this same TextBox.
            tipTxt.Hide((sender as TextBox));
        }

        #endregion

        /// <summary>
        /// components holds tipTxt, so disposing it here also releases the tooltip.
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
        /// Lays out one column with three rows: a 25 px header holding label1, the configuration
        /// table filling the middle, and a 25 px footer holding label2. The label texts set here
        /// are replaced by localized strings in the constructor. The SelectedIndexs lists are
        /// loaded from the page's resource file.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigurationPage));
            this.myTableLayoutPanel1 = new MyTableLayoutPanel();
            this.myTableTable = new MyTable();
            this.myTableHeader = new MyTable();
            this.label1 = new System.Windows.Forms.Label();
            this.myTableLayoutPanel2 = new MyTableLayoutPanel();
            this.label2 = new System.Windows.Forms.Label();
            this.tipTxt = new System.Windows.Forms.ToolTip(this.components);
            this.myTableLayoutPanel1.SuspendLayout();
            this.myTableHeader.SuspendLayout();
            this.myTableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // myTableLayoutPanel1
            // 
            this.myTableLayoutPanel1.AutoScroll = true;
            this.myTableLayoutPanel1.AutoSize = true;
            this.myTableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.myTableLayoutPanel1.ColumnCount = 1;
            this.myTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel1.Controls.Add(this.myTableTable, 0, 1);
            this.myTableLayoutPanel1.Controls.Add(this.myTableHeader, 0, 0);
            this.myTableLayoutPanel1.Controls.Add(this.myTableLayoutPanel2, 0, 2);
            this.myTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.myTableLayoutPanel1.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel1.MyShowBorder = true;
            this.myTableLayoutPanel1.Name = "myTableLayoutPanel1";
            this.myTableLayoutPanel1.RoundCornerBottom = true;
            this.myTableLayoutPanel1.RoundCornerTop = true;
            this.myTableLayoutPanel1.RowCount = 3;
            this.myTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel1.Size = new System.Drawing.Size(700, 363);
            this.myTableLayoutPanel1.TabIndex = 1;
            // 
            // myTableTable
            // 
            this.myTableTable.AutoScroll = true;
            this.myTableTable.AutoSize = true;
            this.myTableTable.BackColor = System.Drawing.Color.FromArgb(240, 240, 212);
            this.myTableTable.ColumnCount = 5;
            this.myTableTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.myTableTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.myTableTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.myTableTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.myTableTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableTable.ExcessContextDisplay = VDS.Ctrls.ExcessContextDisplay.MiddleMouseHover;
            this.myTableTable.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.myTableTable.LastMultiIndex = -1;
            this.myTableTable.Location = new System.Drawing.Point(1, 25);
            this.myTableTable.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this.myTableTable.MultiSelectEnable = false;
            this.myTableTable.MyBackColorEvenRow = System.Drawing.Color.FromArgb(233, 230, 177);
            this.myTableTable.MyBackColorHeader = System.Drawing.Color.FromArgb(203, 189, 128);
            this.myTableTable.MyBackColorOddRow = System.Drawing.Color.White;
            this.myTableTable.MyBackColorSelected = System.Drawing.Color.FromArgb(133, 121, 21);
            this.myTableTable.MyRowHeight = 30;
            this.myTableTable.MyShowBorder = false;
            this.myTableTable.MyShowHeader = false;
            this.myTableTable.MyShowSeperator = false;
            this.myTableTable.Name = "myTableTable";
            this.myTableTable.Padding = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this.myTableTable.RoundCornerBottom = false;
            this.myTableTable.RoundCornerTop = false;
            this.myTableTable.RowCount = 11;
            this.myTableTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.myTableTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.myTableTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.myTableTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.myTableTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.myTableTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.myTableTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.myTableTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.myTableTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.myTableTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.myTableTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableTable.SelectedIndex = -1;
            this.myTableTable.SelectedIndexs = ((System.Collections.Generic.List<int>)(resources.GetObject("myTableTable.SelectedIndexs")));
            this.myTableTable.SelectEnable = false;
            this.myTableTable.Size = new System.Drawing.Size(698, 313);
            this.myTableTable.TabIndex = 1;
            // 
            // myTableHeader
            // 
            this.myTableHeader.AutoScroll = true;
            this.myTableHeader.AutoSize = true;
            this.myTableHeader.BackColor = System.Drawing.Color.FromArgb(240, 240, 212);
            this.myTableHeader.ColumnCount = 1;
            this.myTableHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableHeader.Controls.Add(this.label1, 0, 0);
            this.myTableHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableHeader.ExcessContextDisplay = VDS.Ctrls.ExcessContextDisplay.MiddleMouseHover;
            this.myTableHeader.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.myTableHeader.LastMultiIndex = -1;
            this.myTableHeader.Location = new System.Drawing.Point(0, 0);
            this.myTableHeader.Margin = new System.Windows.Forms.Padding(0);
            this.myTableHeader.MultiSelectEnable = false;
            this.myTableHeader.MyBackColorEvenRow = System.Drawing.Color.FromArgb(233, 230, 177);
            this.myTableHeader.MyBackColorHeader = System.Drawing.Color.FromArgb(203, 189, 128);
            this.myTableHeader.MyBackColorOddRow = System.Drawing.Color.White;
            this.myTableHeader.MyBackColorSelected = System.Drawing.Color.FromArgb(133, 121, 21);
            this.myTableHeader.MyRowHeight = 25;
            this.myTableHeader.MyShowBorder = true;
            this.myTableHeader.MyShowHeader = true;
            this.myTableHeader.MyShowSeperator = true;
            this.myTableHeader.Name = "myTableHeader";
            this.myTableHeader.RoundCornerBottom = false;
            this.myTableHeader.RoundCornerTop = true;
            this.myTableHeader.RowCount = 1;
            this.myTableHeader.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableHeader.SelectedIndex = -1;
            this.myTableHeader.SelectedIndexs = ((System.Collections.Generic.List<int>)(resources.GetObject("myTableHeader.SelectedIndexs")));
            this.myTableHeader.SelectEnable = false;
            this.myTableHeader.Size = new System.Drawing.Size(700, 25);
            this.myTableHeader.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold);
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(3, 1);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(74, 22);
            this.label1.TabIndex = 0;
            this.label1.Text = "配置选项";
            // 
            // myTableLayoutPanel2
            // 
            this.myTableLayoutPanel2.BackColor = System.Drawing.Color.White;
            this.myTableLayoutPanel2.ColumnCount = 1;
            this.myTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel2.Controls.Add(this.label2, 0, 0);
            this.myTableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel2.Location = new System.Drawing.Point(0, 338);
            this.myTableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.myTableLayoutPanel2.MyShowBorder = true;
            this.myTableLayoutPanel2.Name = "myTableLayoutPanel2";
            this.myTableLayoutPanel2.RoundCornerBottom = true;
            this.myTableLayoutPanel2.RoundCornerTop = false;
            this.myTableLayoutPanel2.RowCount = 1;
            this.myTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel2.Size = new System.Drawing.Size(700, 25);
            this.myTableLayoutPanel2.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(3, 2);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(202, 21);
            this.label2.TabIndex = 1;
            this.label2.Text = "点击‘读取’获取最新信息";
            // 
            // tipTxt
            // 
            this.tipTxt.AutomaticDelay = 50;
            this.tipTxt.AutoPopDelay = 5000;
            this.tipTxt.InitialDelay = 50;
            this.tipTxt.ReshowDelay = 10;
            // 
            // ConfigurationPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.myTableLayoutPanel1);
            this.Name = "ConfigurationPage";
            this.Size = new System.Drawing.Size(700, 363);
            this.Load += new System.EventHandler(this.ConfigurationPage_Load);
            this.VisibleChanged += new System.EventHandler(this.ConfigurationPage_VisibleChanged);
            this.myTableLayoutPanel1.ResumeLayout(false);
            this.myTableLayoutPanel1.PerformLayout();
            this.myTableHeader.ResumeLayout(false);
            this.myTableHeader.PerformLayout();
            this.myTableLayoutPanel2.ResumeLayout(false);
            this.myTableLayoutPanel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
