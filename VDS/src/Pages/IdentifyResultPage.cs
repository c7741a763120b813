/*
 * Shows the identified vehicle's basic data in a row of labels and its configuration in myTable2,
 * and fills a separate print table with the same model's configuration. The constructor fills the
 * labels with fixed texts. Each VisibleChanged reads VDSCenter.Vehicle, rewrites the labels and
 * calls GotoSetTable. GotoSetTable picks one of three fill paths, gives myPrintTable a list for
 * the same display model, and makes every text box in myTable2 read-only with a hover tooltip.
 * Cleanup empties the screen table and resets the labels. Shared static state read or written here
 * includes VDSCenter.Vehicle, VDSCenter.VDSForm, Dataset.XmlDoc_95 and MiddleWare.vehicleModel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VDS.GardetraXml;
using VDS.Dico;
using VDS.Utils;
using System.Xml;
using VDS.Ctrls;
using VDS.ProgramAndCode2;

namespace VDS.Pages
{
    /// <summary>
    /// Page showing the identified vehicle's basic data and its configuration table. It also fills
    /// a separate table for printing.
    /// </summary>
    public class IdentifyResultPage : VDS.Common.Forms.BaseUserControl
    {
        private XmlElement eleVehicleIdent;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Outer one-column grid with four rows: a 25 px section header, the 59 px label block, a
        /// second 25 px header, and myTable2 filling the rest.
        /// </summary>
        public MyTableLayoutPanel myTableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel18;
        private Label labelModel;
        private Label labelVIN;
        private Label labelFK;
        private MyTableLayoutPanel myTableLayoutPanel2;
        private Label label10;
        private MyTableLayoutPanel myTableLayoutPanel3;
        private Label label13;
        private Label labelPlatform;
        private Label labelKM;
        /// <summary>
        /// Configuration grid shown on screen. GotoSetTable fills it and wires tooltip handlers to
        /// its text boxes. Cleanup removes its controls.
        /// </summary>
        public MyTable myTable2;
        /// <summary>
        /// Owned by components, so Dispose releases it. The 50 ms initial delay makes the tip
        /// appear almost at once on hover.
        /// </summary>
        private ToolTip tipTxt;

        /// <summary>
        /// Mirrors the style of myTable2 (five columns of 20%, 30%, a fixed 20 px gap, 20%, 30%) so
        /// the printed copy matches the screen. Change both together. It has 10 fixed 30 px rows
        /// plus one fill row, where myTable2 has 20.
        /// </summary>
        private void InitMyPrintTable()
        {

            myPrintTable.AutoScroll = true;
            myPrintTable.AutoSize = true;
            myPrintTable.BackColor = System.Drawing.Color.FromArgb(240, 240, 212);
            myPrintTable.ColumnCount = 5;
            myPrintTable.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20F));
            myPrintTable.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 30F));
            myPrintTable.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            myPrintTable.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20F));
            myPrintTable.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 30F));
            myPrintTable.Dock = DockStyle.Fill;
            myPrintTable.ExcessContextDisplay = VDS.Ctrls.ExcessContextDisplay.FlashText;
            // Same face as the designer's font for myTable2 under its English name. Charset 134 is
            // the GB2312 character set, as in the designer.
            myPrintTable.Font = new Font("Microsoft YaHei", 12F, FontStyle.Regular, GraphicsUnit.Point, 134);
            myPrintTable.LastMultiIndex = -1;
            myPrintTable.Margin = new Padding(1, 0, 1, 0);
            myPrintTable.MultiSelectEnable = false;
            myPrintTable.MyBackColorEvenRow = System.Drawing.Color.FromArgb(233, 230, 177);
            myPrintTable.MyBackColorHeader = System.Drawing.Color.FromArgb(203, 189, 128);
            myPrintTable.MyBackColorOddRow = System.Drawing.Color.White;
            myPrintTable.MyBackColorSelected = System.Drawing.Color.FromArgb(133, 121, 21);
            myPrintTable.MyRowHeight = 30;
            myPrintTable.MyShowBorder = false;
            myPrintTable.MyShowHeader = false;
            myPrintTable.MyShowSeperator = false;
            myPrintTable.Padding = new Padding(1, 0, 1, 0);
            myPrintTable.RoundCornerBottom = false;
            myPrintTable.RoundCornerTop = false;
            myPrintTable.RowCount = 11;
            myPrintTable.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            myPrintTable.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            myPrintTable.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            myPrintTable.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            myPrintTable.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            myPrintTable.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            myPrintTable.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            myPrintTable.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            myPrintTable.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            myPrintTable.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            myPrintTable.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            myPrintTable.SelectedIndex = -1;
            myPrintTable.SelectEnable = false;
            myPrintTable.Size = new System.Drawing.Size(698, 313);
            myPrintTable.TabIndex = 1;
            // Runs after RowCount and every row style are set, so it sees the final layout.
            myPrintTable.initRows();
        }

        /// <summary>
        /// Built when the page is created but never placed in this page's controls. GotoSetTable
        /// fills it through setItems.
        /// </summary>
        private MyTable myPrintTable = new MyTable();

        /// <summary>
        /// Callers that print should read the table through this property, which lays it out first.
        /// </summary>
        public MyTable MyPrintTable
        {
            get
            {
                // Every read re-applies the layout below before returning the table, so a table
                // assigned through the setter also receives these settings.
                InitMyPrintTable();
                return myPrintTable;
            }
            set { myPrintTable = value; }
        }

        public IdentifyResultPage()
        {
            // These texts stay fixed until VisibleChanged finds a vehicle.
            InitializeComponent();
            // Every caption is joined to its value with the full-width colon "：", matching the
            // designer texts.
            labelVIN.Text = VdsString.GetVdsString(675) + "："+
                "LSJW26G789S123456";

            // Mileage starts with the caption only, unlike VIN, platform and model, which start
            // with sample values.
            labelKM.Text = VdsString.GetVdsString(252) + "：";

            labelPlatform.Text = VdsString.GetVdsString(247) + "：IP21";
            labelModel.Text =VdsString.GetVdsString(102) +"：R750";
            labelFK.Text = "FK：";
            label10.Text = VdsString.GetVdsString(255)+"：";
            label13.Text = VdsString.GetVdsString(256) + "：";
        }



        /// <summary>
        /// Wired to Load in InitializeComponent. Data is loaded on VisibleChanged instead.
        /// </summary>
        private void IdentifyResultPage_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// VisibleChanged fires on hide as well as show, so the data is re-read both times. Any
        /// exception is logged and swallowed, so the labels keep whatever text they already had.
        /// </summary>
        private void IdentifyResultPage_VisibleChanged(object sender, EventArgs e)
        {
            // GotoSetTable runs inside this try, so a failure while filling the table leaves the
            // labels already updated and the table possibly part filled.
            try
            {
                // With no identified vehicle nothing changes, and the constructor or Cleanup texts
                // stay in place.
                if (VDSCenter.Vehicle != null)
                {
                    labelVIN.Text = VdsString.GetVdsString(675) + "：" + VDSCenter.Vehicle.VIN;

                    // At runtime the FK caption comes from string 246. The constructor and Cleanup
                    // use the literal "FK：".
                    labelFK.Text = VdsString.GetVdsString(246) + "：" + VDSCenter.Vehicle.FK;
                        // The model label shows ActualModel, while GotoSetTable selects
                        // configuration by DisplayModel.
                        labelModel.Text = VdsString.GetVdsString(102) + "：" + VDSCenter.Vehicle.ActualModel;
                        labelPlatform.Text = VdsString.GetVdsString(247) + "：" + VDSCenter.Vehicle.Platform;
                        int mileage = VDSCenter.Vehicle.Mileage;
                        // A negative mileage leaves labelKM as it was, showing only the caption or
                        // the previous value.
                        if (mileage >= 0)
                        {
                            // Only the internal model "AS21EU" uses unit string 3196. Every other
                            // model uses 793. Example: 12000 becomes caption + "：12000" + unit.
                            if (VDSCenter.Vehicle.InternalModel == "AS21EU")
                            {
                                labelKM.Text = VdsString.GetVdsString(252) + "：" + mileage.ToString() + VdsString.GetVdsString(3196);
                            }
                            else
                            {
                                labelKM.Text = VdsString.GetVdsString(252) + "：" + mileage.ToString() + VdsString.GetVdsString(793);
                            }
                        }
                        // Called only after the vehicle null check above, which GotoSetTable
                        // relies on because it reads the vehicle before its own check.
                        GotoSetTable();
                }
            }
            catch (Exception ex)
            {
                // Written both to the console and to the program log.
                Console.WriteLine(ex.ToString());
                VDSCore.Log.Append(ex.ToString());
            }

        }


        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // WS_EX_COMPOSITED paints this control and all its children double-buffered in one
                // pass, which cuts flicker when the many table text boxes redraw.
                cp.ExStyle |= 0x2000000; //WS_EX_COMPOSITED; 
                return cp;
            }
        }

        /// <summary>
        /// Fills myTable2 and myPrintTable for the current vehicle. The caller must ensure
        /// VDSCenter.Vehicle is not null, since the first lines below dereference it.
        /// </summary>
        private void GotoSetTable()
        {
                string fk = VDSCenter.Vehicle.FK;
                string vin = VDSCenter.Vehicle.VIN;
                string displayModel = VDSCenter.Vehicle.DisplayModel;
                // Set before the FK check, so this shared value changes even when FK is null and
                // the tables are left as they were.
                VDS.Utils.MiddleWare.vehicleModel = VDSCenter.Vehicle.InternalModel;
                
                // The Vehicle test cannot fail here after the reads above. In practice only a null
                // FK skips the fill.
                if (VDSCenter.Vehicle != null && VDSCenter.Vehicle.FK != null)
                {
                    // Stays null only if a fill path returns null. All three paths assign it.
                    List<TableItem> dataListItem = null;
                    // FullAutoIdentify takes precedence even when the "95" document is loaded. The
                    // "95" branch applies only when that document has content.
                    if (VDSCenter.VDSForm.FullAutoIdentify)
                    {
                        // The full-feature fill takes no model, FK or VIN. Only the list for
                        // printing uses displayModel.
                        ConfigurationPublic.FillConfigurationTable_ByFullFeature(myTable2);
                        dataListItem = ConfigurationPublic.GetConfigureList_ByFullFeature(displayModel, true);
                    }
                    else if (!string.IsNullOrEmpty(Dataset.XmlDoc_95.InnerXml))
                    {
                        // Both this path and the fallback first set row colours for displayModel,
                        // then fill values by FK and VIN. They differ only in the "95" argument.
                        ConfigurationPublic.FillConfigurationTable_NewBackColor(myTable2, displayModel, 2, "95");
                        ConfigurationPublic.FillConfigurationTableByFKNew(myTable2, VDSCenter.Vehicle.DisplayModel, fk, vin, "95");
                        // The print list call is the same with or without the "95" document.
                        dataListItem = Dataset.GetConfigureListNew(displayModel, true);
                    }
                    else
                    {
                        ConfigurationPublic.FillConfigurationTable_NewBackColor(myTable2, displayModel, 2);
                        ConfigurationPublic.FillConfigurationTableByFKNew(myTable2, VDSCenter.Vehicle.DisplayModel, fk, vin);
                        dataListItem = Dataset.GetConfigureListNew(displayModel, true);
                    }

                    // The print copy is filled from its own list for the same display model, not
                    // copied from myTable2's controls.
                    myPrintTable.setItems(dataListItem);

                    int count = 0;
                    foreach (var item in myTable2.Controls)
                    {
                        // Boxes are kept Enabled but ReadOnly because a disabled control raises no
                        // MouseEnter or MouseLeave, so the tooltip handlers would never fire.
                        // ReadOnly still blocks editing.
                        if (item is TextBox)
                        {
                            count++;
                            (item as TextBox).Enabled = true;
                            (item as TextBox).ReadOnly = true;
                            (item as TextBox).MouseEnter += new EventHandler(this.textBox_MouseEnter);
                            (item as TextBox).MouseLeave += new EventHandler(this.textBox_MouseLeave);
                            (item as TextBox).Invalidate();
                        }
                    }
                }

        }

        /// <summary>
        /// Shows the box's full text as a tooltip anchored to that box, so a value too long for its
        /// cell can still be read.
        /// </summary>
        void textBox_MouseEnter(object sender, EventArgs e)
        {
            // Empty boxes get no tooltip. MouseLeave uses the same guard, so Hide is only called
            // for boxes that could have shown one.
            if (String.IsNullOrEmpty((sender as TextBox).Text))
                return;
            // Reset on every hover to a plain, untitled, fading rectangle, whatever other code set
            // on the shared tooltip.
            tipTxt.ToolTipTitle = "";
            tipTxt.IsBalloon = false;
            tipTxt.UseFading = true;
            tipTxt.Show((sender as TextBox).Text, (sender as TextBox));
        }

        void textBox_MouseLeave(object sender, EventArgs e)
        {
            if (String.IsNullOrEmpty((sender as TextBox).Text))
                return;
            // Hides the tip for this box only.
            tipTxt.Hide((sender as TextBox));
        }

        /// <summary>
        /// Static and independent of the page state. It passes the identify result flag straight to
        /// the main form's log creation.
        /// </summary>
        public static void GotoSetLogfile(int identifysuccess)
        {
            VDSCenter.VDSForm.CreateNEWLogFile(identifysuccess); //新建Log文档
        }

        /// <summary>
        /// Removing the controls also drops the text boxes that carry the tooltip handlers. Labels
        /// return to bare captions. myPrintTable is not cleared.
        /// </summary>
        public void Cleanup()
        {
            // After this, VisibleChanged with a vehicle present fills the table again through
            // GotoSetTable.
            myTable2.Controls.Clear();
            labelVIN.Text = VdsString.GetVdsString(675)+"：" ;

            labelKM.Text = VdsString.GetVdsString(252) + "：";

            labelPlatform.Text = VdsString.GetVdsString(247) + "：";
            labelModel.Text = VdsString.GetVdsString(102) + "：";
            // Uses the literal caption, as the constructor does, instead of string 246 used at
            // runtime.
            labelFK.Text = "FK：";
            label10.Text = VdsString.GetVdsString(255) + "：";
            label13.Text = VdsString.GetVdsString(256) + "：";
        }
        #region Designer part
        /// <summary>
        /// components owns tipTxt, so disposing it here releases the tooltip.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is null only if InitializeComponent never ran.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //自动生成代码
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IdentifyResultPage));
            this.myTableLayoutPanel1 = new VDS.MyTableLayoutPanel();
            this.myTable2 = new VDS.Ctrls.MyTable();
            this.tableLayoutPanel18 = new System.Windows.Forms.TableLayoutPanel();
            this.labelVIN = new System.Windows.Forms.Label();
            this.labelKM = new System.Windows.Forms.Label();
            this.labelPlatform = new System.Windows.Forms.Label();
            this.labelModel = new System.Windows.Forms.Label();
            this.labelFK = new System.Windows.Forms.Label();
            this.myTableLayoutPanel2 = new VDS.MyTableLayoutPanel();
            this.label10 = new System.Windows.Forms.Label();
            this.myTableLayoutPanel3 = new VDS.MyTableLayoutPanel();
            this.label13 = new System.Windows.Forms.Label();
            this.tipTxt = new System.Windows.Forms.ToolTip(this.components);
            this.myTableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel18.SuspendLayout();
            this.myTableLayoutPanel2.SuspendLayout();
            this.myTableLayoutPanel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // myTableLayoutPanel1
            // 
            this.myTableLayoutPanel1.AutoSize = true;
            this.myTableLayoutPanel1.BackColor = System.Drawing.Color.White;
            this.myTableLayoutPanel1.ColumnCount = 1;
            this.myTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel1.Controls.Add(this.myTable2, 0, 3);
            this.myTableLayoutPanel1.Controls.Add(this.tableLayoutPanel18, 0, 1);
            this.myTableLayoutPanel1.Controls.Add(this.myTableLayoutPanel2, 0, 0);
            this.myTableLayoutPanel1.Controls.Add(this.myTableLayoutPanel3, 0, 2);
            this.myTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel1.ForeColor = System.Drawing.Color.Black;
            this.myTableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.myTableLayoutPanel1.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel1.MyShowBorder = true;
            this.myTableLayoutPanel1.Name = "myTableLayoutPanel1";
            this.myTableLayoutPanel1.RoundCornerBottom = true;
            this.myTableLayoutPanel1.RoundCornerTop = true;
            this.myTableLayoutPanel1.RowCount = 4;
            this.myTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 59F));
            this.myTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel1.Size = new System.Drawing.Size(969, 700);
            this.myTableLayoutPanel1.TabIndex = 2;
            // 
            // myTable2
            // 
            this.myTable2.AutoScroll = true;
            this.myTable2.AutoSize = true;
            this.myTable2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTable2.ColumnCount = 5;
            this.myTable2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.myTable2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.myTable2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTable2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.myTable2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.myTable2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTable2.ExcessContextDisplay = VDS.Ctrls.ExcessContextDisplay.FlashText;
            this.myTable2.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.myTable2.LastMultiIndex = -1;
            this.myTable2.Location = new System.Drawing.Point(1, 109);
            this.myTable2.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this.myTable2.MultiSelectEnable = false;
            this.myTable2.MyBackColorEvenRow = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(230)))), ((int)(((byte)(177)))));
            this.myTable2.MyBackColorHeader = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.myTable2.MyBackColorOddRow = System.Drawing.Color.White;
            this.myTable2.MyBackColorSelected = System.Drawing.Color.FromArgb(((int)(((byte)(133)))), ((int)(((byte)(121)))), ((int)(((byte)(21)))));
            this.myTable2.MyRowHeight = 30;
            this.myTable2.MyShowBorder = false;
            this.myTable2.MyShowHeader = false;
            this.myTable2.MyShowSeperator = false;
            this.myTable2.Name = "myTable2";
            this.myTable2.Padding = new System.Windows.Forms.Padding(1);
            this.myTable2.RoundCornerBottom = false;
            this.myTable2.RoundCornerTop = false;
            this.myTable2.RowCount = 20;
            this.myTable2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.myTable2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.myTable2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.myTable2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.myTable2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.myTable2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.myTable2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.myTable2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.myTable2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.myTable2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.myTable2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.myTable2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.myTable2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.myTable2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.myTable2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.myTable2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.myTable2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.myTable2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.myTable2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.myTable2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.myTable2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTable2.SelectedIndex = -1;
            this.myTable2.SelectedIndexs = ((System.Collections.Generic.List<int>)(resources.GetObject("myTable2.SelectedIndexs")));
            this.myTable2.SelectEnable = false;
            this.myTable2.Size = new System.Drawing.Size(967, 591);
            this.myTable2.TabIndex = 7;
            // 
            // tableLayoutPanel18
            // 
            this.tableLayoutPanel18.ColumnCount = 4;
            this.tableLayoutPanel18.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel18.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel18.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25.65789F));
            this.tableLayoutPanel18.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 24.34211F));
            this.tableLayoutPanel18.Controls.Add(this.labelVIN, 0, 0);
            this.tableLayoutPanel18.Controls.Add(this.labelKM, 1, 0);
            this.tableLayoutPanel18.Controls.Add(this.labelPlatform, 2, 0);
            this.tableLayoutPanel18.Controls.Add(this.labelModel, 3, 0);
            this.tableLayoutPanel18.Controls.Add(this.labelFK, 0, 1);
            this.tableLayoutPanel18.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel18.Location = new System.Drawing.Point(3, 28);
            this.tableLayoutPanel18.Name = "tableLayoutPanel18";
            this.tableLayoutPanel18.RowCount = 2;
            this.tableLayoutPanel18.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel18.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel18.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel18.Size = new System.Drawing.Size(963, 53);
            this.tableLayoutPanel18.TabIndex = 1;
            // 
            // labelVIN
            // 
            this.labelVIN.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelVIN.AutoSize = true;
            this.labelVIN.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelVIN.Location = new System.Drawing.Point(3, 2);
            this.labelVIN.Name = "labelVIN";
            this.labelVIN.Size = new System.Drawing.Size(207, 21);
            this.labelVIN.TabIndex = 4;
            this.labelVIN.Text = "VIN: LSJW26G789S123456";
            this.labelVIN.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelKM
            // 
            this.labelKM.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelKM.AutoSize = true;
            this.labelKM.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelKM.Location = new System.Drawing.Point(243, 2);
            this.labelKM.Name = "labelKM";
            this.labelKM.Size = new System.Drawing.Size(74, 21);
            this.labelKM.TabIndex = 7;
            this.labelKM.Text = "公里数：";
            this.labelKM.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelPlatform
            // 
            this.labelPlatform.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelPlatform.AutoSize = true;
            this.labelPlatform.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPlatform.Location = new System.Drawing.Point(483, 2);
            this.labelPlatform.Name = "labelPlatform";
            this.labelPlatform.Size = new System.Drawing.Size(91, 21);
            this.labelPlatform.TabIndex = 6;
            this.labelPlatform.Text = "平台：IP21";
            this.labelPlatform.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelModel
            // 
            this.labelModel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelModel.AutoSize = true;
            this.labelModel.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelModel.Location = new System.Drawing.Point(730, 2);
            this.labelModel.Name = "labelModel";
            this.labelModel.Size = new System.Drawing.Size(95, 21);
            this.labelModel.TabIndex = 1;
            this.labelModel.Text = "车型：R750";
            this.labelModel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelFK
            // 
            this.labelFK.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelFK.AutoSize = true;
            this.tableLayoutPanel18.SetColumnSpan(this.labelFK, 2);
            this.labelFK.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelFK.Location = new System.Drawing.Point(3, 29);
            this.labelFK.Name = "labelFK";
            this.labelFK.Size = new System.Drawing.Size(45, 21);
            this.labelFK.TabIndex = 5;
            this.labelFK.Text = "FK：";
            this.labelFK.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // myTableLayoutPanel2
            // 
            this.myTableLayoutPanel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.myTableLayoutPanel2.ColumnCount = 1;
            this.myTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel2.Controls.Add(this.label10, 0, 0);
            this.myTableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.myTableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.myTableLayoutPanel2.MyShowBorder = true;
            this.myTableLayoutPanel2.Name = "myTableLayoutPanel2";
            this.myTableLayoutPanel2.RoundCornerBottom = false;
            this.myTableLayoutPanel2.RoundCornerTop = true;
            this.myTableLayoutPanel2.RowCount = 1;
            this.myTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel2.Size = new System.Drawing.Size(969, 25);
            this.myTableLayoutPanel2.TabIndex = 5;
            // 
            // label10
            // 
            this.label10.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label10.ForeColor = System.Drawing.Color.White;
            this.label10.Location = new System.Drawing.Point(5, 2);
            this.label10.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(122, 21);
            this.label10.TabIndex = 2;
            this.label10.Text = "车辆基本信息：";
            // 
            // myTableLayoutPanel3
            // 
            this.myTableLayoutPanel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.myTableLayoutPanel3.ColumnCount = 1;
            this.myTableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel3.Controls.Add(this.label13, 0, 0);
            this.myTableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel3.Location = new System.Drawing.Point(1, 84);
            this.myTableLayoutPanel3.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this.myTableLayoutPanel3.MyShowBorder = false;
            this.myTableLayoutPanel3.Name = "myTableLayoutPanel3";
            this.myTableLayoutPanel3.RoundCornerBottom = false;
            this.myTableLayoutPanel3.RoundCornerTop = false;
            this.myTableLayoutPanel3.RowCount = 1;
            this.myTableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel3.Size = new System.Drawing.Size(967, 25);
            this.myTableLayoutPanel3.TabIndex = 6;
            // 
            // label13
            // 
            this.label13.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label13.ForeColor = System.Drawing.Color.White;
            this.label13.Location = new System.Drawing.Point(5, 2);
            this.label13.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(122, 21);
            this.label13.TabIndex = 1;
            this.label13.Text = "详细配置列表：";
            // 
            // tipTxt
            // 
            this.tipTxt.AutomaticDelay = 50;
            this.tipTxt.AutoPopDelay = 5000;
            this.tipTxt.InitialDelay = 50;
            this.tipTxt.ReshowDelay = 10;
            // 
            // IdentifyResultPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.myTableLayoutPanel1);
            this.Name = "IdentifyResultPage";
            this.Size = new System.Drawing.Size(969, 700);
            this.Load += new System.EventHandler(this.IdentifyResultPage_Load);
            this.VisibleChanged += new System.EventHandler(this.IdentifyResultPage_VisibleChanged);
            this.myTableLayoutPanel1.ResumeLayout(false);
            this.myTableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel18.ResumeLayout(false);
            this.tableLayoutPanel18.PerformLayout();
            this.myTableLayoutPanel2.ResumeLayout(false);
            this.myTableLayoutPanel2.PerformLayout();
            this.myTableLayoutPanel3.ResumeLayout(false);
            this.myTableLayoutPanel3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion Designer part

    }
}
