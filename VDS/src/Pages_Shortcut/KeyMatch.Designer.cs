using System.Windows.Forms;
using VDS.Ctrls;
using VDS.Views;

namespace VDS.Pages_Shortcut
{
    partial class KeyMatch
    {
        /// <summary>
        /// The page's layout: the key table with its four buttons on the main tab, the delete and
        /// add steps on their own tabs, each step a tab page that the flows select by name.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.imageListButton = new ImageList(this.components);
            this.myTableLayoutPanel1 = new MyTableLayoutPanel();
            this.myTabControl1 = new MyTabControl();
            this.tabPageMain = new TabPage();
            this.myTableLayoutPanel2 = new MyTableLayoutPanel();
            this.myTableLayoutPanel3 = new MyTableLayoutPanel();
            this.myTableHeader = new MyTable();
            this.lblHead1 = new Label();
            this.lblHead2 = new Label();
            this.myTableTable = new MyTable();
            this.flowLayoutPanel24 = new FlowLayoutPanel();
            this.btnKeyRead = new VdsButton();
            this.btnKeyAdd = new VdsButton();
            this.btnKeyDisable = new VdsButton();
            this.btnKeyActive = new VdsButton();
            this.tabPageDeleteKey = new TabPage();
            this.myTableLayoutPanel4 = new MyTableLayoutPanel();
            this.myTableLayoutPanel6 = new MyTableLayoutPanel();
            this.label5 = new Label();
            this.myTabControl2 = new MyTabControl();
            this.tabPageDelete1 = new TabPage();
            this.lblTip1 = new Label();
            this.tabPageDelete2 = new TabPage();
            this.lblTip2 = new Label();
            this.tabPageDelete3 = new TabPage();
            this.lblTip3 = new Label();
            this.tabPageDelete4 = new TabPage();
            this.lblTip4 = new Label();
            this.tabPageDeleteSuccess = new TabPage();
            this.lblTip5 = new Label();
            this.tabPageDeleteError = new TabPage();
            this.lblTip6 = new Label();
            this.myTableLayoutPanel5 = new MyTableLayoutPanel();
            this.vdsButtonDeleteExit = new VdsButton();
            this.vdsButtonDeleteNext = new VdsButton();
            this.tabPageAddKey = new TabPage();
            this.myTableLayoutPanel7 = new MyTableLayoutPanel();
            this.myTableLayoutPanel9 = new MyTableLayoutPanel();
            this.label1 = new Label();
            this.myTabControl3 = new MyTabControl();
            this.tabPageAddKey1 = new TabPage();
            this.myTableLayoutPanel10 = new MyTableLayoutPanel();
            this.lblAddTip1 = new Label();
            this.tabPageAddKey2 = new TabPage();
            this.lblAddTip3 = new Label();
            this.tabPageAddKey3 = new TabPage();
            this.myTableLayoutPanel24 = new MyTableLayoutPanel();
            this.label12 = new Label();
            this.label13 = new Label();
            this.lblVin = new Label();
            this.label14 = new Label();
            this.txtApplyCodes = new TextBox();
            this.label15 = new Label();
            this.txtAuthorizeCodes = new TextBox();
            this.tabPageAddKey4 = new TabPage();
            this.lblTipAddTip4 = new Label();
            this.tabPageAddKey5 = new TabPage();
            this.lblAddTip5 = new Label();
            this.tabPageAddKey6 = new TabPage();
            this.lblAddTip6 = new Label();
            this.tabPageAddKey7 = new TabPage();
            this.myTableLayoutPanel16 = new MyTableLayoutPanel();
            this.label3 = new Label();
            this.rbApplyAgain = new RadioButton();
            this.rbAuthorizeAgain = new RadioButton();
            this.myTableLayoutPanel8 = new MyTableLayoutPanel();
            this.flowLayoutPanel1 = new FlowLayoutPanel();
            this.vdsButtonAddKeyExit = new VdsButton();
            this.vdsButtonSaveCodes = new VdsButton();
            this.vdsButtonExportCodes = new VdsButton();
            this.vdsButtonAddKeyNext = new VdsButton();
            this.SuspendLayout();
            //
            // myTableLayoutPanel1: the page, holding the three step tabs
            //
            this.myTableLayoutPanel1.Dock = DockStyle.Fill;
            this.myTableLayoutPanel1.ColumnCount = 1;
            this.myTableLayoutPanel1.RowCount = 1;
            this.myTableLayoutPanel1.Controls.Add(this.myTabControl1, 0, 0);
            this.myTabControl1.Dock = DockStyle.Fill;
            this.myTabControl1.Controls.Add(this.tabPageMain);
            this.myTabControl1.Controls.Add(this.tabPageDeleteKey);
            this.myTabControl1.Controls.Add(this.tabPageAddKey);
            //
            // tabPageMain: the key table and the buttons
            //
            this.tabPageMain.Name = "tabPageMain";
            this.tabPageMain.Controls.Add(this.myTableLayoutPanel2);
            this.myTableLayoutPanel2.Dock = DockStyle.Fill;
            this.myTableLayoutPanel2.ColumnCount = 1;
            this.myTableLayoutPanel2.RowCount = 2;
            this.myTableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.myTableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 60F));
            this.myTableLayoutPanel2.Controls.Add(this.myTableLayoutPanel3, 0, 0);
            this.myTableLayoutPanel2.Controls.Add(this.flowLayoutPanel24, 0, 1);
            this.myTableLayoutPanel3.Dock = DockStyle.Fill;
            this.myTableLayoutPanel3.ColumnCount = 1;
            this.myTableLayoutPanel3.RowCount = 2;
            this.myTableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Absolute, 40F));
            this.myTableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.myTableLayoutPanel3.Controls.Add(this.myTableHeader, 0, 0);
            this.myTableLayoutPanel3.Controls.Add(this.myTableTable, 0, 1);
            this.myTableHeader.Dock = DockStyle.Fill;
            this.myTableHeader.Controls.Add(this.lblHead2);
            this.myTableHeader.Controls.Add(this.lblHead1);
            this.lblHead1.Dock = DockStyle.Left;
            this.lblHead1.Width = 300;
            this.lblHead1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblHead2.Dock = DockStyle.Fill;
            this.lblHead2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.myTableTable.Dock = DockStyle.Fill;
            // the key and its state (FillReadResult's two columns), under the header's two labels
            this.myTableTable.ColumnCount = 2;
            this.myTableTable.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 300F));
            this.myTableTable.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.myTableTable.VisibleChanged += new System.EventHandler(this.myTableTable_VisibleChanged);
            this.flowLayoutPanel24.Dock = DockStyle.Fill;
            this.flowLayoutPanel24.FlowDirection = FlowDirection.RightToLeft;
            this.flowLayoutPanel24.Controls.Add(this.btnKeyActive);
            this.flowLayoutPanel24.Controls.Add(this.btnKeyDisable);
            this.flowLayoutPanel24.Controls.Add(this.btnKeyAdd);
            this.flowLayoutPanel24.Controls.Add(this.btnKeyRead);
            this.btnKeyRead.Name = "btnKeyRead";
            this.btnKeyRead.Click += new System.EventHandler(this.btnKeyRead_Click);
            this.btnKeyAdd.Name = "btnKeyAdd";
            this.btnKeyAdd.Click += new System.EventHandler(this.btnKeyAdd_Click);
            this.btnKeyDisable.Name = "btnKeyDisable";
            this.btnKeyDisable.Click += new System.EventHandler(this.btnKeyDisable_Click);
            this.btnKeyActive.Name = "btnKeyActive";
            this.btnKeyActive.Click += new System.EventHandler(this.btnKeyActive_Click);
            //
            // tabPageDeleteKey: the delete steps
            //
            this.tabPageDeleteKey.Name = "tabPageDeleteKey";
            this.tabPageDeleteKey.Controls.Add(this.myTableLayoutPanel4);
            this.myTableLayoutPanel4.Dock = DockStyle.Fill;
            this.myTableLayoutPanel4.ColumnCount = 1;
            this.myTableLayoutPanel4.RowCount = 3;
            this.myTableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Absolute, 40F));
            this.myTableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.myTableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Absolute, 60F));
            this.myTableLayoutPanel4.Controls.Add(this.myTableLayoutPanel6, 0, 0);
            this.myTableLayoutPanel4.Controls.Add(this.myTabControl2, 0, 1);
            this.myTableLayoutPanel4.Controls.Add(this.myTableLayoutPanel5, 0, 2);
            this.myTableLayoutPanel6.Dock = DockStyle.Fill;
            this.myTableLayoutPanel6.Controls.Add(this.label5, 0, 0);
            this.label5.Dock = DockStyle.Fill;
            this.myTabControl2.Dock = DockStyle.Fill;
            this.AddStep(this.myTabControl2, this.tabPageDelete1, "tabPageDelete1", this.lblTip1);
            this.AddStep(this.myTabControl2, this.tabPageDelete2, "tabPageDelete2", this.lblTip2);
            this.AddStep(this.myTabControl2, this.tabPageDelete3, "tabPageDelete3", this.lblTip3);
            this.AddStep(this.myTabControl2, this.tabPageDelete4, "tabPageDelete4", this.lblTip4);
            this.AddStep(this.myTabControl2, this.tabPageDeleteSuccess, "tabPageDeleteSuccess", this.lblTip5);
            this.AddStep(this.myTabControl2, this.tabPageDeleteError, "tabPageDeleteError", this.lblTip6);
            this.myTableLayoutPanel5.Dock = DockStyle.Fill;
            this.myTableLayoutPanel5.ColumnCount = 3;
            this.myTableLayoutPanel5.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.myTableLayoutPanel5.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.myTableLayoutPanel5.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.myTableLayoutPanel5.Controls.Add(this.vdsButtonDeleteExit, 1, 0);
            this.myTableLayoutPanel5.Controls.Add(this.vdsButtonDeleteNext, 2, 0);
            this.vdsButtonDeleteExit.Name = "vdsButtonDeleteExit";
            this.vdsButtonDeleteExit.Click += new System.EventHandler(this.vdsButtonDeleteExit_Click);
            this.vdsButtonDeleteNext.Name = "vdsButtonDeleteNext";
            this.vdsButtonDeleteNext.Click += new System.EventHandler(this.vdsButtonDeleteNext_Click);
            //
            // tabPageAddKey: the add steps
            //
            this.tabPageAddKey.Name = "tabPageAddKey";
            this.tabPageAddKey.Controls.Add(this.myTableLayoutPanel7);
            this.myTableLayoutPanel7.Dock = DockStyle.Fill;
            this.myTableLayoutPanel7.ColumnCount = 1;
            this.myTableLayoutPanel7.RowCount = 3;
            this.myTableLayoutPanel7.RowStyles.Add(new RowStyle(SizeType.Absolute, 40F));
            this.myTableLayoutPanel7.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.myTableLayoutPanel7.RowStyles.Add(new RowStyle(SizeType.Absolute, 60F));
            this.myTableLayoutPanel7.Controls.Add(this.myTableLayoutPanel9, 0, 0);
            this.myTableLayoutPanel7.Controls.Add(this.myTabControl3, 0, 1);
            this.myTableLayoutPanel7.Controls.Add(this.myTableLayoutPanel8, 0, 2);
            this.myTableLayoutPanel9.Dock = DockStyle.Fill;
            this.myTableLayoutPanel9.Controls.Add(this.label1, 0, 0);
            this.label1.Dock = DockStyle.Fill;
            this.myTabControl3.Dock = DockStyle.Fill;
            this.tabPageAddKey1.Name = "tabPageAddKey1";
            this.tabPageAddKey1.Controls.Add(this.myTableLayoutPanel10);
            this.myTabControl3.Controls.Add(this.tabPageAddKey1);
            this.myTableLayoutPanel10.Dock = DockStyle.Fill;
            this.myTableLayoutPanel10.Controls.Add(this.lblAddTip1, 0, 0);
            this.lblAddTip1.Dock = DockStyle.Fill;
            this.AddStep(this.myTabControl3, this.tabPageAddKey2, "tabPageAddKey2", this.lblAddTip3);
            this.tabPageAddKey3.Name = "tabPageAddKey3";
            this.tabPageAddKey3.Controls.Add(this.myTableLayoutPanel24);
            this.myTabControl3.Controls.Add(this.tabPageAddKey3);
            this.myTableLayoutPanel24.Dock = DockStyle.Fill;
            this.myTableLayoutPanel24.ColumnCount = 2;
            this.myTableLayoutPanel24.RowCount = 4;
            this.myTableLayoutPanel24.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 160F));
            this.myTableLayoutPanel24.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.myTableLayoutPanel24.Controls.Add(this.label12, 0, 0);
            this.myTableLayoutPanel24.SetColumnSpan(this.label12, 2);
            this.myTableLayoutPanel24.Controls.Add(this.label14, 0, 1);
            this.myTableLayoutPanel24.Controls.Add(this.lblVin, 1, 1);
            this.myTableLayoutPanel24.Controls.Add(this.label13, 0, 2);
            this.myTableLayoutPanel24.Controls.Add(this.txtApplyCodes, 1, 2);
            this.myTableLayoutPanel24.Controls.Add(this.label15, 0, 3);
            this.myTableLayoutPanel24.Controls.Add(this.txtAuthorizeCodes, 1, 3);
            this.label12.AutoSize = true;
            this.label13.AutoSize = true;
            this.label14.AutoSize = true;
            this.label14.Text = "VIN:";
            this.label15.AutoSize = true;
            this.lblVin.AutoSize = true;
            this.txtApplyCodes.Dock = DockStyle.Fill;
            this.txtApplyCodes.ReadOnly = true;
            this.txtAuthorizeCodes.Dock = DockStyle.Fill;
            this.txtAuthorizeCodes.TextChanged += new System.EventHandler(this.txtAuthorizeCodes_TextChanged);
            this.AddStep(this.myTabControl3, this.tabPageAddKey4, "tabPageAddKey4", this.lblTipAddTip4);
            this.AddStep(this.myTabControl3, this.tabPageAddKey5, "tabPageAddKey5", this.lblAddTip5);
            this.AddStep(this.myTabControl3, this.tabPageAddKey6, "tabPageAddKey6", this.lblAddTip6);
            this.tabPageAddKey7.Name = "tabPageAddKey7";
            this.tabPageAddKey7.Controls.Add(this.myTableLayoutPanel16);
            this.myTabControl3.Controls.Add(this.tabPageAddKey7);
            this.myTableLayoutPanel16.Dock = DockStyle.Fill;
            this.myTableLayoutPanel16.ColumnCount = 1;
            this.myTableLayoutPanel16.RowCount = 3;
            this.myTableLayoutPanel16.Controls.Add(this.label3, 0, 0);
            this.myTableLayoutPanel16.Controls.Add(this.rbApplyAgain, 0, 1);
            this.myTableLayoutPanel16.Controls.Add(this.rbAuthorizeAgain, 0, 2);
            this.label3.AutoSize = true;
            this.rbApplyAgain.AutoSize = true;
            this.rbApplyAgain.Click += new System.EventHandler(this.rbApplyAgain_Click);
            this.rbAuthorizeAgain.AutoSize = true;
            this.rbAuthorizeAgain.Click += new System.EventHandler(this.rbAuthorizeAgain_Click);
            this.myTableLayoutPanel8.Dock = DockStyle.Fill;
            this.myTableLayoutPanel8.Controls.Add(this.flowLayoutPanel1, 0, 0);
            this.flowLayoutPanel1.Dock = DockStyle.Fill;
            this.flowLayoutPanel1.FlowDirection = FlowDirection.RightToLeft;
            this.flowLayoutPanel1.Controls.Add(this.vdsButtonAddKeyNext);
            this.flowLayoutPanel1.Controls.Add(this.vdsButtonExportCodes);
            this.flowLayoutPanel1.Controls.Add(this.vdsButtonSaveCodes);
            this.flowLayoutPanel1.Controls.Add(this.vdsButtonAddKeyExit);
            this.vdsButtonAddKeyExit.Name = "vdsButtonAddKeyExit";
            this.vdsButtonAddKeyExit.Click += new System.EventHandler(this.vdsButtonAddKeyExit_Click);
            this.vdsButtonSaveCodes.Name = "vdsButtonSaveCodes";
            this.vdsButtonSaveCodes.Click += new System.EventHandler(this.vdsButtonSaveCodes_Click);
            this.vdsButtonExportCodes.Name = "vdsButtonExportCodes";
            this.vdsButtonExportCodes.Click += new System.EventHandler(this.vdsButtonExportCodes_Click);
            this.vdsButtonAddKeyNext.Name = "vdsButtonAddKeyNext";
            this.vdsButtonAddKeyNext.Click += new System.EventHandler(this.vdsButtonAddKeyNext_Click);
            //
            // KeyMatch
            //
            this.Controls.Add(this.myTableLayoutPanel1);
            this.Name = "KeyMatch";
            this.Size = new System.Drawing.Size(1024, 600);
            this.Load += new System.EventHandler(this.KeyMatch_Load);
            this.VisibleChanged += new System.EventHandler(this.KeyMatch_VisibleChanged);
            this.ResumeLayout(false);
        }

        /// <summary>One step of a flow: a named tab page showing one tip label.</summary>
        private void AddStep(MyTabControl tabs, TabPage page, string name, Label tip)
        {
            page.Name = name;
            tip.Dock = DockStyle.Fill;
            page.Controls.Add(tip);
            tabs.Controls.Add(page);
        }
    }
}
