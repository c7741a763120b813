using System.Windows.Forms;

namespace VDS.Pages_New
{
    /// <summary>
    /// The page's layout, from the controls that ReplaceECU.cs declares and the pieces use:
    /// the main tab control holds the ECU list (tabPageMain), the IPK/HCU/SRS/TBOX/GW steps
    /// (tabPageIPK), the EMS/BCM check (tabPageBCMandEMS) and the EMS/BCM replacement steps
    /// with authorisation (tabPageEBOne); each step page is a tip above its buttons.
    /// </summary>
    public partial class ReplaceECU
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.imageListButton = new System.Windows.Forms.ImageList(this.components);
            this.myTableLayoutPanel1 = new VDS.MyTableLayoutPanel();
            this.myTabControlMain = new VDS.MyTabControl();
            this.tabPageMain = new System.Windows.Forms.TabPage();
            this.myTableLayoutPanel7 = new VDS.MyTableLayoutPanel();
            this.myTableLayoutPanel8 = new VDS.MyTableLayoutPanel();
            this.myTableLayoutPanel9 = new VDS.MyTableLayoutPanel();
            this.label60 = new System.Windows.Forms.Label();
            this.myTable4 = new VDS.Ctrls.MyTable();
            this.myTableECU = new VDS.Ctrls.MyTable();
            this.vdsButtonReplaceECU = new VDS.Ctrls.VdsButton();
            this.tabPageIPK = new System.Windows.Forms.TabPage();
            this.myTableLayoutPanel2 = new VDS.MyTableLayoutPanel();
            this.myTableLayoutPanel5 = new VDS.MyTableLayoutPanel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.vdsButtonExit = new VDS.Ctrls.VdsButton();
            this.vdsButtonNext = new VDS.Ctrls.VdsButton();
            this.myTabControlIPK = new VDS.MyTabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.myTableLayoutPanel3 = new VDS.MyTableLayoutPanel();
            this.myTableLayoutPanel4 = new VDS.MyTableLayoutPanel();
            this.myTableLayoutPanel6 = new VDS.MyTableLayoutPanel();
            this.myTableLayoutPanel15 = new VDS.MyTableLayoutPanel();
            this.myTableLayoutPanel26 = new VDS.MyTableLayoutPanel();
            this.myTableLayoutPanel27 = new VDS.MyTableLayoutPanel();
            this.lblTip1 = new System.Windows.Forms.Label();
            this.lblTip2 = new System.Windows.Forms.Label();
            this.lblReason1 = new System.Windows.Forms.Label();
            this.lblTip4 = new System.Windows.Forms.Label();
            this.tabPageBCMandEMS = new System.Windows.Forms.TabPage();
            this.myTableLayoutPanel10 = new VDS.MyTableLayoutPanel();
            this.myTableLayoutPanel12 = new VDS.MyTableLayoutPanel();
            this.lblEBTitle = new System.Windows.Forms.Label();
            this.vdsButtonEBExit = new VDS.Ctrls.VdsButton();
            this.vdsButtonEBNext = new VDS.Ctrls.VdsButton();
            this.myTabControlEB = new VDS.MyTabControl();
            this.tabPageEB1 = new System.Windows.Forms.TabPage();
            this.myTableLayoutPanel13 = new VDS.MyTableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tabPageEB2 = new System.Windows.Forms.TabPage();
            this.myTableLayoutPanel14 = new VDS.MyTableLayoutPanel();
            this.lblEBTip1 = new System.Windows.Forms.Label();
            this.tabPageEBOne = new System.Windows.Forms.TabPage();
            this.myTableLayoutPanel11 = new VDS.MyTableLayoutPanel();
            this.myTableLayoutPanel19 = new VDS.MyTableLayoutPanel();
            this.myTableLayoutPanel20 = new VDS.MyTableLayoutPanel();
            this.myTableLayoutPanel22 = new VDS.MyTableLayoutPanel();
            this.label4 = new System.Windows.Forms.Label();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.vdsButtonEorBExit = new VDS.Ctrls.VdsButton();
            this.vdsButtonEorBNext = new VDS.Ctrls.VdsButton();
            this.vdsButtonSaveCodes = new VDS.Ctrls.VdsButton();
            this.vdsButtonExportCodes = new VDS.Ctrls.VdsButton();
            this.myTabControlEorB = new VDS.MyTabControl();
            this.tabPageEorB1 = new System.Windows.Forms.TabPage();
            this.myTableLayoutPanel21 = new VDS.MyTableLayoutPanel();
            this.lblEorBTipMain = new System.Windows.Forms.Label();
            this.lblEorBTip1 = new System.Windows.Forms.Label();
            this.tabPageEorB2 = new System.Windows.Forms.TabPage();
            this.myTableLayoutPanel23 = new VDS.MyTableLayoutPanel();
            this.lblEorBTip2 = new System.Windows.Forms.Label();
            this.tabPageAuthorize = new System.Windows.Forms.TabPage();
            this.myTableLayoutPanel24 = new VDS.MyTableLayoutPanel();
            this.label12 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.lblVin = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.txtApplyCodes = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.txtAuthorizeCodes = new System.Windows.Forms.TextBox();
            this.tabPageEorB3 = new System.Windows.Forms.TabPage();
            this.myTableLayoutPanel16 = new VDS.MyTableLayoutPanel();
            this.label3 = new System.Windows.Forms.Label();
            this.rbApplyAgain = new System.Windows.Forms.RadioButton();
            this.rbAuthorizeAgain = new System.Windows.Forms.RadioButton();
            this.tabPageEorB4 = new System.Windows.Forms.TabPage();
            this.myTableLayoutPanel17 = new VDS.MyTableLayoutPanel();
            this.lblEorBTip4 = new System.Windows.Forms.Label();
            this.tabPageEorB5 = new System.Windows.Forms.TabPage();
            this.myTableLayoutPanel18 = new VDS.MyTableLayoutPanel();
            this.lblEorBTip5 = new System.Windows.Forms.Label();
            this.tabPageEorB6 = new System.Windows.Forms.TabPage();
            this.myTableLayoutPanel25 = new VDS.MyTableLayoutPanel();
            this.lblEorBTip6 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // tab pages, by name (the pieces select them by name)
            // 
            foreach (TabPage page in new TabPage[] { tabPageMain, tabPageIPK, tabPageBCMandEMS, tabPageEBOne, tabPage1, tabPage2, tabPage3, tabPage4, tabPageEB1, tabPageEB2,
                tabPageEorB1, tabPageEorB2, tabPageAuthorize, tabPageEorB3, tabPageEorB4, tabPageEorB5, tabPageEorB6 })
            {
                page.UseVisualStyleBackColor = true;
            }
            this.tabPageMain.Name = "tabPageMain";
            this.tabPageIPK.Name = "tabPageIPK";
            this.tabPageBCMandEMS.Name = "tabPageBCMandEMS";
            this.tabPageEBOne.Name = "tabPageEBOne";
            this.tabPage1.Name = "tabPage1";
            this.tabPage2.Name = "tabPage2";
            this.tabPage3.Name = "tabPage3";
            this.tabPage4.Name = "tabPage4";
            this.tabPageEB1.Name = "tabPageEB1";
            this.tabPageEB2.Name = "tabPageEB2";
            this.tabPageEorB1.Name = "tabPageEorB1";
            this.tabPageEorB2.Name = "tabPageEorB2";
            this.tabPageAuthorize.Name = "tabPageAuthorize";
            this.tabPageEorB3.Name = "tabPageEorB3";
            this.tabPageEorB4.Name = "tabPageEorB4";
            this.tabPageEorB5.Name = "tabPageEorB5";
            this.tabPageEorB6.Name = "tabPageEorB6";
            // 
            // myTabControlMain
            // 
            this.myTabControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTabControlMain.Name = "myTabControlMain";
            this.myTabControlMain.Controls.AddRange(new Control[] { tabPageMain, tabPageIPK, tabPageBCMandEMS, tabPageEBOne });
            this.myTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel1.Name = "myTableLayoutPanel1";
            this.myTableLayoutPanel1.Controls.Add(this.myTabControlMain, 0, 0);
            // 
            // tabPageMain: the replaceable units, and the replace button
            // 
            this.label60.Name = "label60";
            this.myTable4.Name = "myTable4";
            this.myTableECU.Name = "myTableECU";
            this.myTableECU.VisibleChanged += new System.EventHandler(this.myTableECU_VisibleChanged);
            // the unit's icon and name (TableItem(2)), one row picked by a click, as the program's other unit tables
            this.myTableECU.ColumnCount = 2;
            this.myTableECU.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 45F));
            this.myTableECU.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 55F));
            this.myTableECU.MyRowHeight = 35;
            this.myTableECU.MyShowSeperator = false;
            this.myTableECU.SelectEnable = true;
            this.myTableECU.RowSelectedRaiser += new VDS.Ctrls.MyTable.OnClickEventHandler(this.myTableECU_RowSelectedRaiser);
            this.myTableLayoutPanel8.Name = "myTableLayoutPanel8";
            Rows(this.myTableLayoutPanel8, this.myTable4, this.myTableECU);
            this.vdsButtonReplaceECU.Name = "vdsButtonReplaceECU";
            this.vdsButtonReplaceECU.Click += new System.EventHandler(this.vdsButtonReplaceECU_Click);
            this.myTableLayoutPanel9.Name = "myTableLayoutPanel9";
            Buttons(this.myTableLayoutPanel9, this.vdsButtonReplaceECU);
            this.myTableLayoutPanel7.Name = "myTableLayoutPanel7";
            Rows(this.myTableLayoutPanel7, this.label60, this.myTableLayoutPanel8, this.myTableLayoutPanel9);
            this.tabPageMain.Controls.Add(this.myTableLayoutPanel7);
            // 
            // tabPageIPK: the single-unit replacement steps
            // 
            this.lblTitle.Name = "lblTitle";
            this.lblTip1.Name = "lblTip1";
            this.lblTip2.Name = "lblTip2";
            this.lblReason1.Name = "lblReason1";
            this.lblTip4.Name = "lblTip4";
            Rows(this.myTableLayoutPanel3, this.lblTip1);
            this.tabPage1.Controls.Add(this.myTableLayoutPanel3);
            Rows(this.myTableLayoutPanel4, this.lblTip2);
            this.tabPage2.Controls.Add(this.myTableLayoutPanel4);
            Rows(this.myTableLayoutPanel26, this.lblReason1);
            Rows(this.myTableLayoutPanel6, this.myTableLayoutPanel26);
            this.tabPage3.Controls.Add(this.myTableLayoutPanel6);
            Rows(this.myTableLayoutPanel27, this.lblTip4);
            Rows(this.myTableLayoutPanel15, this.myTableLayoutPanel27);
            this.tabPage4.Controls.Add(this.myTableLayoutPanel15);
            this.myTabControlIPK.Name = "myTabControlIPK";
            this.myTabControlIPK.Controls.AddRange(new Control[] { tabPage1, tabPage2, tabPage3, tabPage4 });
            this.vdsButtonExit.Name = "vdsButtonExit";
            this.vdsButtonExit.Click += new System.EventHandler(this.vdsButtonExit_Click);
            this.vdsButtonNext.Name = "vdsButtonNext";
            this.vdsButtonNext.Click += new System.EventHandler(this.vdsButtonNext_Click);
            Buttons(this.myTableLayoutPanel5, this.vdsButtonExit, this.vdsButtonNext);
            Rows(this.myTableLayoutPanel2, this.lblTitle, this.myTabControlIPK, this.myTableLayoutPanel5);
            this.tabPageIPK.Controls.Add(this.myTableLayoutPanel2);
            // 
            // tabPageBCMandEMS: the EMS/BCM check before the replacement
            // 
            this.lblEBTitle.Name = "lblEBTitle";
            this.label1.Name = "label1";
            this.label2.Name = "label2";
            this.lblEBTip1.Name = "lblEBTip1";
            Rows(this.myTableLayoutPanel13, this.label1, this.label2);
            this.tabPageEB1.Controls.Add(this.myTableLayoutPanel13);
            Rows(this.myTableLayoutPanel14, this.lblEBTip1);
            this.tabPageEB2.Controls.Add(this.myTableLayoutPanel14);
            this.myTabControlEB.Name = "myTabControlEB";
            this.myTabControlEB.Controls.AddRange(new Control[] { tabPageEB1, tabPageEB2 });
            this.vdsButtonEBExit.Name = "vdsButtonEBExit";
            this.vdsButtonEBExit.Click += new System.EventHandler(this.vdsButtonEBExit_Click);
            this.vdsButtonEBNext.Name = "vdsButtonEBNext";
            this.vdsButtonEBNext.Click += new System.EventHandler(this.vdsButtonEBNext_Click);
            Buttons(this.myTableLayoutPanel12, this.vdsButtonEBExit, this.vdsButtonEBNext);
            Rows(this.myTableLayoutPanel10, this.lblEBTitle, this.myTabControlEB, this.myTableLayoutPanel12);
            this.tabPageBCMandEMS.Controls.Add(this.myTableLayoutPanel10);
            // 
            // tabPageEBOne: the EMS/BCM replacement steps, the apply and authorisation codes
            // 
            this.label4.Name = "label4";
            this.lblEorBTipMain.Name = "lblEorBTipMain";
            this.lblEorBTip1.Name = "lblEorBTip1";
            Rows(this.myTableLayoutPanel21, this.lblEorBTipMain, this.lblEorBTip1);
            this.tabPageEorB1.Controls.Add(this.myTableLayoutPanel21);
            this.lblEorBTip2.Name = "lblEorBTip2";
            Rows(this.myTableLayoutPanel23, this.lblEorBTip2);
            this.tabPageEorB2.Controls.Add(this.myTableLayoutPanel23);
            this.txtApplyCodes.Name = "txtApplyCodes";
            this.txtApplyCodes.ReadOnly = true;
            this.txtAuthorizeCodes.Name = "txtAuthorizeCodes";
            this.txtAuthorizeCodes.TextChanged += new System.EventHandler(this.txtAuthorizeCodes_TextChanged);
            foreach (TextBox box in new TextBox[] { txtApplyCodes, txtAuthorizeCodes })
            {
                box.Dock = System.Windows.Forms.DockStyle.Fill;
            }
            this.myTableLayoutPanel24.Name = "myTableLayoutPanel24";
            Rows(this.myTableLayoutPanel24, this.label12, this.label14, this.lblVin, this.label13, this.txtApplyCodes, this.label15, this.txtAuthorizeCodes);
            this.tabPageAuthorize.Controls.Add(this.myTableLayoutPanel24);
            this.rbApplyAgain.Name = "rbApplyAgain";
            this.rbApplyAgain.Click += new System.EventHandler(this.rbApplyAgain_Click);
            this.rbAuthorizeAgain.Name = "rbAuthorizeAgain";
            this.rbAuthorizeAgain.Click += new System.EventHandler(this.rbAuthorizeAgain_Click);
            Rows(this.myTableLayoutPanel16, this.label3, this.rbApplyAgain, this.rbAuthorizeAgain);
            this.tabPageEorB3.Controls.Add(this.myTableLayoutPanel16);
            this.lblEorBTip4.Name = "lblEorBTip4";
            Rows(this.myTableLayoutPanel17, this.lblEorBTip4);
            this.tabPageEorB4.Controls.Add(this.myTableLayoutPanel17);
            this.lblEorBTip5.Name = "lblEorBTip5";
            Rows(this.myTableLayoutPanel18, this.lblEorBTip5);
            this.tabPageEorB5.Controls.Add(this.myTableLayoutPanel18);
            this.lblEorBTip6.Name = "lblEorBTip6";
            Rows(this.myTableLayoutPanel25, this.lblEorBTip6);
            this.tabPageEorB6.Controls.Add(this.myTableLayoutPanel25);
            this.myTabControlEorB.Name = "myTabControlEorB";
            this.myTabControlEorB.Controls.AddRange(new Control[] { tabPageEorB1, tabPageEorB2, tabPageAuthorize, tabPageEorB3, tabPageEorB4, tabPageEorB5, tabPageEorB6 });
            this.vdsButtonEorBExit.Name = "vdsButtonEorBExit";
            this.vdsButtonEorBExit.Click += new System.EventHandler(this.vdsButtonEorBExit_Click);
            this.vdsButtonEorBNext.Name = "vdsButtonEorBNext";
            this.vdsButtonEorBNext.Click += new System.EventHandler(this.vdsButtonEorBNext_Click);
            this.vdsButtonSaveCodes.Name = "vdsButtonSaveCodes";
            this.vdsButtonSaveCodes.Click += new System.EventHandler(this.vdsButtonSaveCodes_Click);
            this.vdsButtonExportCodes.Name = "vdsButtonExportCodes";
            this.vdsButtonExportCodes.Click += new System.EventHandler(this.vdsButtonExportCodes_Click);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flowLayoutPanel1.Controls.AddRange(new Control[] { vdsButtonEorBNext, vdsButtonEorBExit, vdsButtonExportCodes, vdsButtonSaveCodes });
            Rows(this.myTableLayoutPanel22, this.flowLayoutPanel1);
            Rows(this.myTableLayoutPanel19, this.myTabControlEorB);
            Rows(this.myTableLayoutPanel20, this.myTableLayoutPanel19, this.myTableLayoutPanel22);
            Rows(this.myTableLayoutPanel11, this.label4, this.myTableLayoutPanel20);
            this.tabPageEBOne.Controls.Add(this.myTableLayoutPanel11);
            // 
            // ReplaceECU
            // 
            this.imageListButton.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageListButton.ImageSize = new System.Drawing.Size(16, 16);
            this.Controls.Add(this.myTableLayoutPanel1);
            this.Name = "ReplaceECU";
            this.Size = new System.Drawing.Size(800, 600);
            this.VisibleChanged += new System.EventHandler(this.ReplaceECU_VisibleChanged);
            this.ResumeLayout(false);
        }

        /// <summary>Fills the panel with one control a row; the largest control (a table or tab control) takes the rest of the height.</summary>
        private static void Rows(TableLayoutPanel panel, params Control[] controls)
        {
            panel.Dock = DockStyle.Fill;
            panel.ColumnCount = 1;
            panel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            panel.RowCount = controls.Length;
            foreach (Control control in controls)
            {
                bool fills = control is TableLayoutPanel || control is TabControl || control is FlowLayoutPanel;
                panel.RowStyles.Add(fills ? new RowStyle(SizeType.Percent, 100F) : new RowStyle(SizeType.AutoSize));
                control.Dock = DockStyle.Fill;
                panel.Controls.Add(control, 0, panel.Controls.Count);
            }
        }

        /// <summary>Places the step's buttons side by side at the right of the panel's one row.</summary>
        private static void Buttons(TableLayoutPanel panel, params Control[] buttons)
        {
            panel.Dock = DockStyle.Fill;
            panel.RowCount = 1;
            panel.ColumnCount = buttons.Length + 1;
            panel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            panel.Controls.Add(new Label(), 0, 0);
            for (int i = 0; i < buttons.Length; i++)
            {
                panel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
                buttons[i].AutoSize = true;
                panel.Controls.Add(buttons[i], i + 1, 0);
            }
        }
    }
}
