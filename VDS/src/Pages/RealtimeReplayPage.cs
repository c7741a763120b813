/*
 * Shows the recordings in the realtime display directory in a three-column table of VIN, date and
 * time, and description, and lets the user filter, sort, replay or delete them. LoadFiles and
 * searchFiles both scan the directory, build one TableItem per matching XML file with its FileInfo
 * in RefObject, and keep the unsorted rows in table_temp. The table is then refilled in the
 * default order. Clicking a header label re-sorts table_temp, and typing in a filter box rescans
 * the directory. Replay lays a new RTDDataReplayPage over the hidden list until
 * ChangeThePage(true) shows the list again. Delete and Replay start disabled, and only a valid row
 * selection enables them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using VDS.Common;
using System.Xml;
using VDS.Forms;
using VDS.Ctrls;
using VDS.Utils;
using VDS.Dico;


namespace VDS.Pages
{
    /// <summary>
    /// Lists recordings whose file names split on '_' into exactly three parts: VIN, date and a
    /// time with '-' in place of ':'.
    /// </summary>
    public class RealtimeReplayPage : VDS.Common.Forms.BaseUserControl
    {
        #region 变量
        /// <summary>
        /// Set on each Replay click to a new page built for the selected file; the previous
        /// instance is overwritten in this field.
        /// </summary>
        private RTDDataReplayPage rtdDataReplayPage;
        /// <summary>
        /// Sort state per header (VIN, time, description). 0 means not yet
        /// clicked; after that it alternates between 1 and 2 on each click.
        /// </summary>
        public int vinSortMode = 0;
        public int timeSortMode = 0;
        public int descriptionSortMode = 0;
        /// <summary>
        /// Owns the ImageList created in InitializeComponent; Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ImageList imageListButton;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel3;
        private System.Windows.Forms.Label lblFilePath;
        private MyTableLayoutPanel myTableLayoutPanel1;
        public MyTable myTable1;
        private MyTableLayoutPanel myTableLayoutPanel2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private VdsButton btnReplay;
        private VdsButton btnDelete;
        private VdsButton btnSearch;
        /// <summary>
        /// Root layout holding the tip, the filter row, the table and the button row; Replay hides
        /// it so the replay page can take the space.
        /// </summary>
        public System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private MyTableLayoutPanel myTableLayoutPanel3;
        private System.Windows.Forms.Label lblVin;
        private System.Windows.Forms.TextBox txtVin;
        private System.Windows.Forms.Label lblTime;
        private System.Windows.Forms.TextBox txtDes;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.TextBox txtTime;
        private System.Windows.Forms.Label lblTips;

        /// <summary>
        /// Exposes the page created by the last Replay click, or any page assigned from outside.
        /// </summary>
        public RTDDataReplayPage RtdDataReplayPage
        {
            get { return rtdDataReplayPage; }
            set { rtdDataReplayPage = value; }
        }
        #endregion

        /// <summary>
        /// Holds the last loaded or filtered rows in file order. The header sorts work from this
        /// list, not from what the table currently shows.
        /// </summary>
        public List<TableItem> table_temp = new List<TableItem>();
        public RealtimeReplayPage()
        {   
            // Must run first, because intform and the localized texts below use the controls it
            // creates.
            InitializeComponent();
            // Wires the header label clicks; the designer code does not attach these handlers.
            this.intform();
            // Header, button and filter label texts come from the localized string table by id.
            label4.Text = VdsString.GetVdsString(225);
            label2.Text = VdsString.GetVdsString(226);
            label3.Text = VdsString.GetVdsString(227);     //VIN号
            btnReplay.Text = VdsString.GetVdsString(228);
            btnDelete.Text = VdsString.GetVdsString(229);
            btnSearch.Text = VdsString.GetVdsString(224);
            lblVin.Text = VdsString.GetVdsString(820) + "：";
            lblTime.Text = VdsString.GetVdsString(821) + "：";
            lblDescription.Text = VdsString.GetVdsString(822) + "：";
            // This fixed path is only a placeholder. LoadFiles replaces it with the real directory
            // once the page is visible.
            lblFilePath.Text = VdsString.GetVdsString(187) + "：C:\\ZALVAREL_DIAG_WORKSHOP\\Data";

            // Both actions need a selected row, and myTable1_RowSelectedRaiser is the place that
            // enables them.
            btnDelete.Enabled = false;
            btnReplay.Enabled = false;

            // The tip is hidden only for English; every other language shows the localized text in
            // red.
            if (VDSCore.GetLanguage() == "EN") { lblTips.Visible = false; }
            else
            {
                lblTips.Text = VdsString.GetVdsString(1646);
                lblTips.ForeColor = Color.Red;
            }
            // Overrides the designer's Display setting, so this value is the one in effect.
            myTable1.ExcessContextDisplay = ExcessContextDisplay.NewRow;
        }
        /// <summary>
        /// c# 能让标签透明;
        /// </summary>
        private void intform()
        {

            // Fills each header cell and aligns the text to the bottom, overriding the designer's
            // left anchor and middle alignment.
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // The three header labels act as sort buttons for VIN, time and description.
            this.label3.Click += label3_Click;

            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.label2.Click += label2_Click;


            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.label4.Click += label4_Click;
        }
        /// <summary>
        /// LoadFiles returns early while the page is hidden, so a hidden Load leaves the table
        /// empty until VisibleChanged reloads it.
        /// </summary>
        private void RealtimeReplayPage_Load(object sender, EventArgs e)
        {
            LoadFiles();
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            // Runs the same filter as typing in any of the three boxes.
            searchFiles();
        }
        #region Event

        private void btnDelete_Click(object sender, System.EventArgs e)
        {   
            // Receives the user's answer from the confirmation dialog.
            ValueBox vb = new ValueBox();
            using (var dlg = new MyMessageBox1(VdsString.GetVdsString(2118),vb))
            {
                MyFlatForm.showTransparentForm(dlg);
            }
            // The dialog is modal and writes the user's answer into vb; nothing happens unless it
            // was confirmed.
            if (vb.IsTrue)
            {
                // Read before the selection check; with no selection the method returns here and
                // skips the reload at the end as well.
                string path = VDSCenter.RealtimeDisplayDirectory;
                if (this.myTable1.SelectedIndex < 0) { return; }
                try
                {
                    // The texts of the VIN, time and description columns of the selected row.
                    string[] vs = this.myTable1.getItem(this.myTable1.SelectedIndex).getText();
                    // Rebuilds the file name from the shown columns, e.g. "V1" and "D 10:20:30"
                    // become "V1_D_10-20-30". This relies on the time column holding exactly one
                    // space between date and time.
                    string showName = (vs[0] + " " + vs[1].Replace(":", "-")).Replace(" ", "_");
                    // Joined by plain concatenation, so the directory string must end with a
                    // separator. File.Delete does not throw when the file is already gone.
                    File.Delete(path + showName + ".xml");
                    // Reached only when File.Delete did not throw; a failed delete leaves the row
                    // in place, and the error is logged.
                    this.myTable1.removeItem(this.myTable1.SelectedIndex);
                    this.myTable1.initRows();

                    // When the last row is gone, both actions are disabled; otherwise they keep
                    // their current state.
                    if (this.myTable1.getItems().Count <= 0)
                    {
                        btnDelete.Enabled = false;
                        btnReplay.Enabled = false;
                    }
                }
                catch (System.Exception ex)
                {
                    VDSCore.Log.Append(ex.ToString());
                }
                // Reloads from disk only when all three filters are empty. A filtered view keeps
                // only the local row removal.
                RealtimeReplayPage_VisibleChanged(sender, e);
            }
            
        }
        private void btnReplay_Click(object sender, System.EventArgs e)
        {
            // Runs synchronously, since a click already arrives on the UI thread.
            this.Invoke(new MethodInvoker(() =>
            {
                // Without a selection no replay page is created and the list stays visible.
                if (this.myTable1.SelectedIndex < 0) { return; }
                try
                {
                    TableItem item = this.myTable1.getItem(this.myTable1.SelectedIndex);
                    // RefObject is the FileInfo stored when the row was built in LoadFiles or
                    // searchFiles; the sorted rows shown carry only their texts, and the file is
                    // named from them as the delete does.
                    FileInfo file = item.RefObject as FileInfo ?? new FileInfo(VDSCenter.RealtimeDisplayDirectory + (item.getText(0) + " " + item.getText(1).Replace(":", "-")).Replace(" ", "_") + ".xml");
                    // A new replay page is built for each click, whether the same file was
                    // replayed before or not.
                    rtdDataReplayPage = new RTDDataReplayPage(file);
                    // Layout is suspended so that hiding the list and adding the page settle in
                    // one layout pass.
                    SuspendLayout();
                    // Hides the list and lays the replay page over this control.
                    // ChangeThePage(true) shows the list again.
                    this.tableLayoutPanel3.Visible = false;
                    rtdDataReplayPage.Dock = DockStyle.Fill;
                    this.Controls.Add(rtdDataReplayPage);
                    ResumeLayout(true);
                }
                catch (System.Exception ex)
                {
                    VDSCore.Log.Append(ex.ToString());
                }
            }));
        }
        #endregion

        #region Method
        private void InitRtdpage(FileInfo SingleFile)
        {
        }
        /// <summary>
        /// 加载文件列表
        /// </summary>
        private void LoadFiles()
        {
            try
            {
                ReplayFileSManager.Instance();
                // The singleton is touched even when the page is hidden; only the listing is
                // skipped.
                if (!this.Visible) return;
                // The same directory string is used for the label, the scan and the reader paths
                // below.
                string path = VDSCenter.RealtimeDisplayDirectory;
                lblFilePath.Text = VdsString.GetVdsString(187) + "：" + path;
                DirectoryInfo TheFolder = new DirectoryInfo(path);
                FileInfo[] ffiles = TheFolder.GetFiles("*.xml");
                List<TableItem> items = new List<TableItem>();
                foreach (FileInfo NextFile in ffiles)
                {
                    // Example: "V1_D_10-20-30.xml" gives { "V1", "D", "10-20-30" }. Names with
                    // more or fewer underscores are skipped.
                    string[] vs = NextFile.Name.Remove(NextFile.Name.LastIndexOf('.')).Split('_');
                    if (vs.Length == 3)
                    {
                        // Three cells, matching the three columns of myTable1 and the three header
                        // labels.
                        TableItem item = new TableItem(3);
                        item.setText(0, vs[0]);
                        // Only the time part gets ':' back, so the date keeps its own separators.
                        item.setText(1, vs[1] + " " + vs[2].Replace('-', ':'));
                        string desc = "";
                        // Declared outside the try so the finally block can close it even when
                        // Create or Read throws.
                        XmlReader reader = null;
                        try
                        {
                            XmlReaderSettings settings = new XmlReaderSettings();
                            // DTDs are parsed, but with no resolver nothing external is fetched.
                            settings.ProhibitDtd = false;
                            settings.XmlResolver = null;
                            // Plain concatenation again, so the directory string must end with a
                            // separator here too.
                            reader = XmlReader.Create(path + NextFile.Name, settings);
                            bool exit = false;
                            // Stops at the first Header element that has a Description attribute.
                            // Any read error leaves the description empty, and the file is still
                            // listed.
                            while (reader.Read() && !exit)
                            {
                                // MoveToAttribute returns true only when the attribute exists and
                                // moves the reader onto it, which is why reader.Value then holds
                                // the description.
                                if (reader.NodeType == XmlNodeType.Element && reader.Name.Equals("Header") &&
                                    reader.HasAttributes && reader.MoveToAttribute("Description"))
                                {
                                    desc = reader.Value;
                                    exit = true;
                                }
                            }
                        }
                        catch (Exception)
                        {
                        }
                        finally
                        {
                            if (reader != null) reader.Close();
                        }
                        item.setText(2, desc);
                        // The FileInfo is what btnReplay_Click opens when the row carries it.
                        item.RefObject = NextFile;
                        items.Add(item);
                    }
                }

                // The table first gets the rows in file order; that unsorted list is kept for
                // header sorts, then the table is refilled in the default order (column 1, mode
                // 2).
                myTable1.setItems(items);
                // Header sorts start from this list, so they always reorder the last loaded set
                // and not the order currently shown.
                table_temp = items;
                items = SortTableItems.TableItemSort(table_temp, 1, 2);
                myTable1.Clear();
                myTable1.addItems(items);
            }
            catch (Exception ee)
            {
                // Errors go only to the console. A failure before setItems leaves the table
                // showing the previous rows.
                System.Console.WriteLine(ee.Message);
            }
        }
        private void RealtimeReplayPage_VisibleChanged(object sender, EventArgs e)
        {
            // Prevents the designer from scanning the data directory.
            if (this.DesignMode) return;
            // Normalized the same way as in searchFiles, so both methods agree on when every
            // filter is empty.
            string vin = this.txtVin.Text.Trim().ToDepartBC();
            string time = this.txtTime.Text.Trim().ToDepartBC();
            string desc = this.txtDes.Text.Trim().ToDepartBC();
            // A non-empty filter leaves the filtered rows as they are and does not reload on
            // visibility changes.
            if (vin == "" && time == "" && desc == "")
            {
                // Saved before LoadFiles rebuilds the rows, which clears the selection.
                int index = this.myTable1.SelectedIndex;
                LoadFiles();
                // Restores the previous row index, which can point to a different file if the list
                // changed.
                this.myTable1.SelectedIndex = index;
                // Buttons stay enabled only when a row is selected after the restore.
                if (this.myTable1.SelectedIndex < 0)
                {
                    btnDelete.Enabled = false;
                    btnReplay.Enabled = false;
                }
            }
        }

        private void txtVin_TextChanged(object sender, EventArgs e)
        {
            // Every keystroke rescans the whole directory and rereads each header.
            searchFiles();
        }

        private void txtTime_TextChanged(object sender, EventArgs e)
        {
            searchFiles();
        }

        private void txtDes_TextChanged(object sender, EventArgs e)
        {
            searchFiles();
        }

        private void searchFiles()
        {
            try
            {
                string vin = this.txtVin.Text.Trim().ToDepartBC();
                string time = this.txtTime.Text.Trim().ToDepartBC();
                string desc = this.txtDes.Text.Trim().ToDepartBC();
                // With every filter empty, this is the same as a full reload.
                if (vin == "" && time == "" && desc == "")
                {
                    // LoadFiles still returns early while the page is hidden, so in that state the
                    // table keeps its current rows.
                    LoadFiles();
                    return;
                }
                else
                {
                    // Cleared first, so a failure during the scan leaves the table empty.
                    this.myTable1.Clear();
                    // Scans the same directory and applies the same three-part name rule as
                    // LoadFiles.
                    string path = VDSCenter.RealtimeDisplayDirectory;
                    DirectoryInfo TheFolder = new DirectoryInfo(path);
                    FileInfo[] ffiles = TheFolder.GetFiles("*.xml");
                    List<TableItem> items = new List<TableItem>();
                    foreach (FileInfo NextFile in ffiles)
                    {
                        string[] vs = NextFile.Name.Remove(NextFile.Name.LastIndexOf('.')).Split('_');
                        if (vs.Length == 3)
                        {
                            // Example: for "V1_D_10-20-30.xml", vinTemp is "V1" and timeTemp is "D
                            // 10:20:30", so a time filter of "10:20" matches it.
                            string vinTemp = vs[0];
                            string timeTemp = vs[1] + " " + vs[2].Replace('-', ':');
                            // The description is read again from every file on each keystroke,
                            // because each text box calls this on TextChanged.
                            string descTemp = RtdDataTools.Instance().ReadHeaderXml(path + NextFile.Name, "Description");
                            // Only the VIN filter is upper-cased. The VIN in the file name, the
                            // time text ("date HH:MM:SS") and the description are matched as
                            // case-sensitive substrings.
                            if (vinTemp.Contains(vin.ToUpper()) && timeTemp.Contains(time) && descTemp.Contains(desc))
                            {
                                TableItem item = new TableItem(3);
                                item.setText(0, vs[0]);
                                item.setText(1, vs[1] + " " + vs[2].Replace('-', ':'));
                                item.setText(2, descTemp);
                                item.RefObject = NextFile;
                                items.Add(item);
                            }
                        }
                    }
                    // As in LoadFiles, table_temp gets only the matching rows, so a header sort
                    // keeps the filter applied.
                    myTable1.setItems(items);
                    table_temp = items;
                    items = SortTableItems.TableItemSort(table_temp, 1, 2);
                    myTable1.Clear();
                    myTable1.addItems(items);
                    // The rebuilt table has no selection, so both actions are disabled.
                    btnDelete.Enabled = false;
                    btnReplay.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                // Written to both the console and the application log. Because the table was
                // cleared first, it can be left empty.
                System.Console.WriteLine(ex.ToString());
                VDSCore.Log.Append(ex.ToString());
            }
        }

        /// <summary>
        /// Decides from SelectedIndex, not from the row index passed in.
        /// </summary>
        private void myTable1_RowSelectedRaiser(int seletedRow)
        {
            // Enables the actions only for a valid selection.
            if (this.myTable1.SelectedIndex < 0) { return; }
            btnDelete.Enabled = true;
            btnReplay.Enabled = true;
        }

        public void Cleanup()
        {
            // Each assignment fires TextChanged, so this causes up to three reloads.
            this.txtVin.Text = string.Empty;
            this.txtTime.Text = string.Empty;
            this.txtDes.Text = string.Empty;
            // Disabled after the reloads triggered above, which may have restored a selection in
            // VisibleChanged.
            this.btnDelete.Enabled = false;
            this.btnReplay.Enabled = false;
        }

        /// <summary>
        /// Keeps Delete and Replay in the same state.
        /// </summary>
        private void EnableButton(bool enable)
        {
            this.btnDelete.Enabled = enable;
            this.btnReplay.Enabled = enable;
        }
        /// <summary>
        /// 按VIN排序
        /// </summary>
        private void label3_Click(object sender, EventArgs e)
        {
           // Each branch replaces this list with the sorted result from table_temp.
           List< TableItem > items= new List<TableItem>() ;
            // Column indices here are 1-based: 1 is VIN, 2 is time, 3 is description. The second
            // argument selects sort mode 1 or 2.
            switch (vinSortMode)
            {
                // Trace: the first click takes the default branch with mode 1 and stores 1, the
                // second takes this case with mode 2 and stores 2, and the third is back to mode
                // 1.
                case 1:
                    items = VDS.Ctrls.SortTableItems.TableItemSort(table_temp, 1, 2);
                    this.myTable1.Clear();
                    this.myTable1.addItems(items);
                    vinSortMode = 2;
                    break;
                case 2:
                    items = VDS.Ctrls.SortTableItems.TableItemSort(table_temp, 1, 1);
                    this.myTable1.Clear();
                    this.myTable1.addItems(items);
                    vinSortMode = 1;
                    break;
                default:
                    // The first click uses mode 1, opposite to the default load order (mode 2).
                    items = VDS.Ctrls.SortTableItems.TableItemSort(table_temp, 1, 1);
                    this.myTable1.Clear();
                    this.myTable1.addItems(items);
                    vinSortMode = 1;
                    break;

            }
            // The rebuilt table has no selection, so both actions are disabled until a row is
            // clicked again.
            EnableButton(false);
        }
        /// <summary>
        /// 按时间排序
        /// </summary>
        private void label2_Click(object sender, EventArgs e)
        {
            List<TableItem> items = new List<TableItem>();
            // Same toggle as the VIN header: the first click sorts with mode 1, and later clicks
            // alternate between modes 2 and 1.
            switch (timeSortMode)
            {
                case 1:
                    items = VDS.Ctrls.SortTableItems.TableItemSort(table_temp, 2, 2);
                    this.myTable1.Clear();
                    this.myTable1.addItems(items);
                    timeSortMode = 2;
                    break;
                case 2:
                    items = VDS.Ctrls.SortTableItems.TableItemSort(table_temp, 2, 1);
                    this.myTable1.Clear();
                    this.myTable1.addItems(items);
                    timeSortMode = 1;

                    break;
                default:
                    items = VDS.Ctrls.SortTableItems.TableItemSort(table_temp, 2, 1);
                    this.myTable1.Clear();
                    this.myTable1.addItems(items);
                    timeSortMode = 1;
                    break;


            }
            // Sorting clears the selection here as well.
            EnableButton(false);
        }
        /// <summary>
        /// 按文字描述排序
        /// </summary>
        private void label4_Click(object sender, EventArgs e)
        {
            List<TableItem> items = new List<TableItem>();
            // Trace: the first click sorts with mode 2 and stores 2, the next uses case 2 with
            // mode 1 and stores 1, and then it returns to mode 2.
            switch (descriptionSortMode)
            {
                case 1:
                    items = VDS.Ctrls.SortTableItems.TableItemSort(table_temp, 3, 2);
                    this.myTable1.Clear();
                    this.myTable1.addItems(items);
                    descriptionSortMode = 2;
                    break;
                case 2:
                    items = VDS.Ctrls.SortTableItems.TableItemSort(table_temp, 3, 1);
                    this.myTable1.Clear();
                    this.myTable1.addItems(items);
                    descriptionSortMode = 1;

                    break;
                default:
                    // Unlike VIN and time, the first description click uses mode 2.
                    items = VDS.Ctrls.SortTableItems.TableItemSort(table_temp, 3, 2);
                    this.myTable1.Clear();
                    this.myTable1.addItems(items);
                    descriptionSortMode = 2;
                    break;


            }
            // The selection is lost after the re-sort, as with the other headers.
            EnableButton(false);
        }
        /// <summary>
        /// Only toggles the list panel; the replay page added to Controls is not removed here.
        /// </summary>
        public void ChangeThePage(bool IsShow)
        {
            // Used to bring the list back after a replay page covered it.
            this.tableLayoutPanel3.Visible = IsShow;
        }
        #endregion

        #region Designer
        /// <summary>
        /// Disposes the component container holding the ImageList when called from Dispose(); the
        /// base class handles the child controls.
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
        /// Builds the four-row root layout: an 18-pixel tip row, a 50-pixel filter row, the table
        /// filling the rest, and a 50-pixel button row. It also wires Load, VisibleChanged, the
        /// TextChanged handlers, the button clicks and RowSelectedRaiser. The button panel flows
        /// right to left, so Replay sits at the far right. The table's ExcessContextDisplay set
        /// here is overridden in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RealtimeReplayPage));
            this.imageListButton = new System.Windows.Forms.ImageList(this.components);
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.myTableLayoutPanel1 = new VDS.MyTableLayoutPanel();
            this.myTable1 = new VDS.Ctrls.MyTable();
            this.myTableLayoutPanel2 = new VDS.MyTableLayoutPanel();
            this.label4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.flowLayoutPanel3 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnReplay = new VDS.Ctrls.VdsButton();
            this.btnDelete = new VDS.Ctrls.VdsButton();
            this.btnSearch = new VDS.Ctrls.VdsButton();
            this.lblFilePath = new System.Windows.Forms.Label();
            this.myTableLayoutPanel3 = new VDS.MyTableLayoutPanel();
            this.txtVin = new System.Windows.Forms.TextBox();
            this.lblVin = new System.Windows.Forms.Label();
            this.txtDes = new System.Windows.Forms.TextBox();
            this.lblDescription = new System.Windows.Forms.Label();
            this.txtTime = new System.Windows.Forms.TextBox();
            this.lblTime = new System.Windows.Forms.Label();
            this.lblTips = new System.Windows.Forms.Label();
            this.tableLayoutPanel3.SuspendLayout();
            this.myTableLayoutPanel1.SuspendLayout();
            this.myTableLayoutPanel2.SuspendLayout();
            this.flowLayoutPanel3.SuspendLayout();
            this.myTableLayoutPanel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageListButton
            // 
            this.imageListButton.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListButton.ImageStream")));
            this.imageListButton.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListButton.Images.SetKeyName(0, "bottom_right_btn_normal.bmp");
            this.imageListButton.Images.SetKeyName(1, "bottom_right_btn_over.bmp");
            this.imageListButton.Images.SetKeyName(2, "bottom_right_btn_click.bmp");
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 1;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Controls.Add(this.myTableLayoutPanel1, 0, 2);
            this.tableLayoutPanel3.Controls.Add(this.flowLayoutPanel3, 0, 3);
            this.tableLayoutPanel3.Controls.Add(this.myTableLayoutPanel3, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.lblTips, 0, 0);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 4;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 18F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(778, 600);
            this.tableLayoutPanel3.TabIndex = 4;
            // 
            // myTableLayoutPanel1
            // 
            this.myTableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.myTableLayoutPanel1.ColumnCount = 1;
            this.myTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel1.Controls.Add(this.myTable1, 0, 1);
            this.myTableLayoutPanel1.Controls.Add(this.myTableLayoutPanel2, 0, 0);
            this.myTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel1.Location = new System.Drawing.Point(8, 76);
            this.myTableLayoutPanel1.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel1.MyShowBorder = true;
            this.myTableLayoutPanel1.Name = "myTableLayoutPanel1";
            this.myTableLayoutPanel1.RoundCornerBottom = false;
            this.myTableLayoutPanel1.RoundCornerTop = true;
            this.myTableLayoutPanel1.RowCount = 2;
            this.myTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel1.Size = new System.Drawing.Size(762, 466);
            this.myTableLayoutPanel1.TabIndex = 6;
            // 
            // myTable1
            // 
            this.myTable1.AutoScroll = true;
            this.myTable1.AutoSize = true;
            this.myTable1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTable1.ColumnCount = 3;
            this.myTable1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.myTable1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.myTable1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTable1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTable1.ExcessContextDisplay = VDS.Ctrls.ExcessContextDisplay.Display;
            this.myTable1.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.myTable1.LastMultiIndex = -1;
            this.myTable1.Location = new System.Drawing.Point(0, 25);
            this.myTable1.Margin = new System.Windows.Forms.Padding(0);
            this.myTable1.MultiSelectEnable = false;
            this.myTable1.MyBackColorEvenRow = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(230)))), ((int)(((byte)(177)))));
            this.myTable1.MyBackColorHeader = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.myTable1.MyBackColorOddRow = System.Drawing.Color.White;
            this.myTable1.MyBackColorSelected = System.Drawing.Color.FromArgb(((int)(((byte)(133)))), ((int)(((byte)(121)))), ((int)(((byte)(21)))));
            this.myTable1.MyRowHeight = 25;
            this.myTable1.MyShowBorder = false;
            this.myTable1.MyShowHeader = false;
            this.myTable1.MyShowSeperator = true;
            this.myTable1.Name = "myTable1";
            this.myTable1.RoundCornerBottom = false;
            this.myTable1.RoundCornerTop = false;
            this.myTable1.RowCount = 18;
            this.myTable1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTable1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTable1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTable1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTable1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTable1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTable1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTable1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTable1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTable1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTable1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTable1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTable1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTable1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTable1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTable1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTable1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTable1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTable1.SelectedIndex = -1;
            this.myTable1.SelectedIndexs = ((System.Collections.Generic.List<int>)(resources.GetObject("myTable1.SelectedIndexs")));
            this.myTable1.SelectEnable = true;
            this.myTable1.Size = new System.Drawing.Size(762, 441);
            this.myTable1.TabIndex = 0;
            this.myTable1.RowSelectedRaiser += new VDS.Ctrls.MyTable.OnClickEventHandler(this.myTable1_RowSelectedRaiser);
            // 
            // myTableLayoutPanel2
            // 
            this.myTableLayoutPanel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.myTableLayoutPanel2.ColumnCount = 3;
            this.myTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.myTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.myTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel2.Controls.Add(this.label4, 2, 0);
            this.myTableLayoutPanel2.Controls.Add(this.label2, 1, 0);
            this.myTableLayoutPanel2.Controls.Add(this.label3, 0, 0);
            this.myTableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.myTableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.myTableLayoutPanel2.MyShowBorder = true;
            this.myTableLayoutPanel2.Name = "myTableLayoutPanel2";
            this.myTableLayoutPanel2.RoundCornerBottom = false;
            this.myTableLayoutPanel2.RoundCornerTop = true;
            this.myTableLayoutPanel2.RowCount = 1;
            this.myTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel2.Size = new System.Drawing.Size(762, 25);
            this.myTableLayoutPanel2.TabIndex = 1;
            // 
            // label4
            // 
            this.label4.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(383, 2);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(74, 21);
            this.label4.TabIndex = 2;
            this.label4.Text = "文字描述";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(231, 2);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(90, 21);
            this.label2.TabIndex = 1;
            this.label2.Text = "日期和时间";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label3
            // 
            this.label3.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(3, 2);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(55, 21);
            this.label3.TabIndex = 0;
            this.label3.Text = "VIN号";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // flowLayoutPanel3
            // 
            this.flowLayoutPanel3.Controls.Add(this.btnReplay);
            this.flowLayoutPanel3.Controls.Add(this.btnDelete);
            this.flowLayoutPanel3.Controls.Add(this.btnSearch);
            this.flowLayoutPanel3.Controls.Add(this.lblFilePath);
            this.flowLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel3.Location = new System.Drawing.Point(0, 550);
            this.flowLayoutPanel3.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel3.Name = "flowLayoutPanel3";
            this.flowLayoutPanel3.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.flowLayoutPanel3.Size = new System.Drawing.Size(778, 50);
            this.flowLayoutPanel3.TabIndex = 4;
            // 
            // btnReplay
            // 
            this.btnReplay.FlatAppearance.BorderSize = 0;
            this.btnReplay.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnReplay.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnReplay.ImageIndex = 0;
            this.btnReplay.ImageList = this.imageListButton;
            this.btnReplay.Location = new System.Drawing.Point(654, 7);
            this.btnReplay.Margin = new System.Windows.Forms.Padding(0, 7, 0, 0);
            this.btnReplay.Name = "btnReplay";
            this.btnReplay.Size = new System.Drawing.Size(124, 35);
            this.btnReplay.TabIndex = 1;
            this.btnReplay.Text = "回放";
            this.btnReplay.UseVisualStyleBackColor = true;
            this.btnReplay.Click += new System.EventHandler(this.btnReplay_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.FlatAppearance.BorderSize = 0;
            this.btnDelete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDelete.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDelete.ImageIndex = 0;
            this.btnDelete.ImageList = this.imageListButton;
            this.btnDelete.Location = new System.Drawing.Point(530, 7);
            this.btnDelete.Margin = new System.Windows.Forms.Padding(0, 7, 0, 0);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(124, 35);
            this.btnDelete.TabIndex = 2;
            this.btnDelete.Text = "删除";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnSearch
            // 
            this.btnSearch.FlatAppearance.BorderSize = 0;
            this.btnSearch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSearch.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSearch.ImageIndex = 0;
            this.btnSearch.ImageList = this.imageListButton;
            this.btnSearch.Location = new System.Drawing.Point(406, 7);
            this.btnSearch.Margin = new System.Windows.Forms.Padding(0, 7, 0, 0);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(124, 35);
            this.btnSearch.TabIndex = 0;
            this.btnSearch.Text = "搜索";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // lblFilePath
            // 
            this.lblFilePath.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblFilePath.AutoSize = true;
            this.lblFilePath.BackColor = System.Drawing.Color.Transparent;
            this.lblFilePath.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblFilePath.ForeColor = System.Drawing.Color.Gray;
            this.lblFilePath.Location = new System.Drawing.Point(92, 20);
            this.lblFilePath.Margin = new System.Windows.Forms.Padding(8, 20, 0, 0);
            this.lblFilePath.Name = "lblFilePath";
            this.lblFilePath.Size = new System.Drawing.Size(306, 21);
            this.lblFilePath.TabIndex = 0;
            this.lblFilePath.Text = "路径：C:\\ZALVAREL_DIAG_WORKSHOP\\Data";
            this.lblFilePath.Visible = false;
            // 
            // myTableLayoutPanel3
            // 
            this.myTableLayoutPanel3.BackColor = System.Drawing.Color.Transparent;
            this.myTableLayoutPanel3.ColumnCount = 6;
            this.myTableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.myTableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20.83333F));
            this.myTableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.myTableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20.83333F));
            this.myTableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.myTableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20.83333F));
            this.myTableLayoutPanel3.Controls.Add(this.txtVin, 0, 0);
            this.myTableLayoutPanel3.Controls.Add(this.lblVin, 0, 0);
            this.myTableLayoutPanel3.Controls.Add(this.txtDes, 5, 0);
            this.myTableLayoutPanel3.Controls.Add(this.lblDescription, 4, 0);
            this.myTableLayoutPanel3.Controls.Add(this.txtTime, 3, 0);
            this.myTableLayoutPanel3.Controls.Add(this.lblTime, 2, 0);
            this.myTableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel3.Location = new System.Drawing.Point(1, 19);
            this.myTableLayoutPanel3.Margin = new System.Windows.Forms.Padding(1);
            this.myTableLayoutPanel3.MyShowBorder = false;
            this.myTableLayoutPanel3.Name = "myTableLayoutPanel3";
            this.myTableLayoutPanel3.RoundCornerBottom = true;
            this.myTableLayoutPanel3.RoundCornerTop = true;
            this.myTableLayoutPanel3.RowCount = 1;
            this.myTableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel3.Size = new System.Drawing.Size(776, 48);
            this.myTableLayoutPanel3.TabIndex = 7;
            // 
            // txtVin
            // 
            this.txtVin.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtVin.Location = new System.Drawing.Point(97, 20);
            this.txtVin.Margin = new System.Windows.Forms.Padding(0, 20, 8, 0);
            this.txtVin.Name = "txtVin";
            this.txtVin.Size = new System.Drawing.Size(153, 21);
            this.txtVin.TabIndex = 8;
            this.txtVin.TextChanged += new System.EventHandler(this.txtVin_TextChanged);
            // 
            // lblVin
            // 
            this.lblVin.AutoSize = true;
            this.lblVin.BackColor = System.Drawing.Color.Transparent;
            this.lblVin.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblVin.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblVin.ForeColor = System.Drawing.Color.Black;
            this.lblVin.Location = new System.Drawing.Point(0, 20);
            this.lblVin.Margin = new System.Windows.Forms.Padding(0, 20, 0, 0);
            this.lblVin.Name = "lblVin";
            this.lblVin.Size = new System.Drawing.Size(97, 28);
            this.lblVin.TabIndex = 7;
            this.lblVin.Text = "VIN搜索：";
            // 
            // txtDes
            // 
            this.txtDes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtDes.Location = new System.Drawing.Point(613, 20);
            this.txtDes.Margin = new System.Windows.Forms.Padding(0, 20, 8, 0);
            this.txtDes.Name = "txtDes";
            this.txtDes.Size = new System.Drawing.Size(155, 21);
            this.txtDes.TabIndex = 10;
            this.txtDes.TextChanged += new System.EventHandler(this.txtDes_TextChanged);
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.BackColor = System.Drawing.Color.Transparent;
            this.lblDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDescription.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblDescription.ForeColor = System.Drawing.Color.Black;
            this.lblDescription.Location = new System.Drawing.Point(516, 20);
            this.lblDescription.Margin = new System.Windows.Forms.Padding(0, 20, 0, 0);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(97, 28);
            this.lblDescription.TabIndex = 11;
            this.lblDescription.Text = "描述搜索：";
            // 
            // txtTime
            // 
            this.txtTime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtTime.Location = new System.Drawing.Point(355, 20);
            this.txtTime.Margin = new System.Windows.Forms.Padding(0, 20, 8, 0);
            this.txtTime.Name = "txtTime";
            this.txtTime.Size = new System.Drawing.Size(153, 21);
            this.txtTime.TabIndex = 12;
            this.txtTime.TextChanged += new System.EventHandler(this.txtTime_TextChanged);
            // 
            // lblTime
            // 
            this.lblTime.AutoSize = true;
            this.lblTime.BackColor = System.Drawing.Color.Transparent;
            this.lblTime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTime.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTime.ForeColor = System.Drawing.Color.Black;
            this.lblTime.Location = new System.Drawing.Point(258, 20);
            this.lblTime.Margin = new System.Windows.Forms.Padding(0, 20, 0, 0);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new System.Drawing.Size(97, 28);
            this.lblTime.TabIndex = 9;
            this.lblTime.Text = "时间搜索：";
            // 
            // lblTips
            // 
            this.lblTips.AutoSize = true;
            this.lblTips.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTips.ForeColor = System.Drawing.Color.Red;
            this.lblTips.Location = new System.Drawing.Point(3, 0);
            this.lblTips.Name = "lblTips";
            this.lblTips.Size = new System.Drawing.Size(213, 18);
            this.lblTips.TabIndex = 8;
            this.lblTips.Text = "*注意:搜索时，请使用半角输入法。";
            this.lblTips.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // RealtimeReplayPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel3);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "RealtimeReplayPage";
            this.Size = new System.Drawing.Size(778, 600);
            this.Load += new System.EventHandler(this.RealtimeReplayPage_Load);
            this.VisibleChanged += new System.EventHandler(this.RealtimeReplayPage_VisibleChanged);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.myTableLayoutPanel1.ResumeLayout(false);
            this.myTableLayoutPanel1.PerformLayout();
            this.myTableLayoutPanel2.ResumeLayout(false);
            this.myTableLayoutPanel2.PerformLayout();
            this.flowLayoutPanel3.ResumeLayout(false);
            this.flowLayoutPanel3.PerformLayout();
            this.myTableLayoutPanel3.ResumeLayout(false);
            this.myTableLayoutPanel3.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
