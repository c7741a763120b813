/*
 * Drives a borderless activation dialog that walks the user through one of two activation routes
 * on a single tab control whose headers are hidden. The default page shows the center name,
 * account and remaining time, and offers an automatic or a manual choice. That choice is held as
 * "0" or "1" in a hidden label, and the confirm button reads it to open the next page. The
 * automatic route runs two background steps through progress dialogs and reports success or
 * failure. The manual route shows details to quote offline, then takes an activation code limited
 * to ASCII letters and digits. Each Init method copies the default page's fields into the labels
 * of the page it prepares.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using VDS.Common.Forms;
using VDS.Ctrls;
using VDS.Dico;
using VDS.Utils;

namespace VDS.Forms
{
	/// <summary>
	/// Form that switches between its pages with SelectTab. Each page-specific Init method must run
	/// after its page is selected, so that the page shows the current values from the default page.
	/// </summary>
	public class ActivateForm : BaseForm
	{
		private LongButtonGroup btnGroup;

		/// <summary>
		/// Created in InitPage rather than by the designer. It holds the hint label moved in from
		/// the default page's button row.
		/// </summary>
		private FlowLayoutPanel flowLayoutPanelx;

		private FlowLayoutPanel flowLayoutPanely;

		private FlowLayoutPanel flowLayoutPanelz;

		private TALRIRIXManualActiInfo _actiManualInfo;

		private System.ComponentModel.IContainer components;

		private TableLayoutPanel tableLayoutPanel4;

		private FlowLayoutPanel flowLayoutPanel10;

		private Label lblHead;

		private TableLayoutPanel tableLayoutPanel1;

		private MyTabControl myTabControl1;

		private TabPage DefaultPage;

		private TableLayoutPanel tableLayoutPanel2;

		private TableLayoutPanel tableLayoutPanel3;

		private FlowLayoutPanel flowLayoutPanel3;

		private Label label3;

		private FlowLayoutPanel flowLayoutPanel2;

		private Label label2;

		private FlowLayoutPanel flowLayoutPanel1;

		private Label label1;

		private TableLayoutPanel tableLayoutPanel5;

		private System.Windows.Forms.Label label5;

		private System.Windows.Forms.Button btnExit;

		private System.Windows.Forms.Button btnSure;

		private TableLayoutPanel tableLayoutPanel6;

		private System.Windows.Forms.Label label4;

		private TabPage ManualActivatePage1;

		private MyTable myTable1;

		private System.Windows.Forms.Button btnAutoActivateExit1;

		private System.Windows.Forms.Button btnAutoActivateSure1;

		private TableLayoutPanel tableLayoutPanel15;

		private System.Windows.Forms.Label label12;

		private System.Windows.Forms.Label label13;

		private System.Windows.Forms.Label label14;

		private System.Windows.Forms.Label label15;

		private System.Windows.Forms.Label label16;

		private System.Windows.Forms.Label label31;

		private System.Windows.Forms.Label label33;

		private System.Windows.Forms.Label label34;

		private TextBox txtAutoActivateUserName;

		private TextBox txtAutoActivatePassword;

		private TableLayoutPanel tableLayoutPanel8;

		private FlowLayoutPanel flowLayoutPanel4;

		private System.Windows.Forms.Label label6;

		private System.Windows.Forms.Label lblNextActivateTime2;

		private FlowLayoutPanel flowLayoutPanel5;

		private System.Windows.Forms.Label label8;

		private System.Windows.Forms.Label lblAccount2;

		private FlowLayoutPanel flowLayoutPanel6;

		private System.Windows.Forms.Label label10;

		private System.Windows.Forms.Label lblASC2;

		private LongButton btnManual;

		private LongButton btnAuto;

		private TableLayoutPanel tableLayoutPanel7;

		private TableLayoutPanel tableLayoutPanel9;

		/// <summary>
		/// Hidden label used as a mode flag. "0" means automatic (the designer default) and "1"
		/// means manual; btnSure_Click branches on it.
		/// </summary>
		private System.Windows.Forms.Label lblSelectType;

		private TabPage ManualActivatePage2;

		private TabPage AutoActivatePage1;

		private TableLayoutPanel tableLayoutPanel10;

		private TableLayoutPanel tableLayoutPanel11;

		private FlowLayoutPanel flowLayoutPanel7;

		private System.Windows.Forms.Label label17;

		private System.Windows.Forms.Label lblNextActivateTime3;

		private FlowLayoutPanel flowLayoutPanel8;

		private System.Windows.Forms.Label label19;

		private System.Windows.Forms.Label lblAccount3;

		private FlowLayoutPanel flowLayoutPanel9;

		private System.Windows.Forms.Label label21;

		private System.Windows.Forms.Label lblASC3;

		private TableLayoutPanel tableLayoutPanel12;

		private System.Windows.Forms.Label label23;

		private System.Windows.Forms.Button btnManualActivateExit1;

		private System.Windows.Forms.Button btnManualActivateSure1;

		private TableLayoutPanel tableLayoutPanel13;

		private MyTable myTable2;

		private System.Windows.Forms.Label label24;

		private System.Windows.Forms.Label label25;

		private System.Windows.Forms.Label label26;

		private System.Windows.Forms.Label label27;

		private System.Windows.Forms.Label label28;

		private System.Windows.Forms.Label label29;

		private System.Windows.Forms.Label label30;

		private System.Windows.Forms.Label label7;

		private System.Windows.Forms.Label label9;

		private TextBox txtManualActivatePassword;

		private TextBox txtManualActivateUserName;

		private System.Windows.Forms.ComboBox comboBoxTimelimit;

		private TableLayoutPanel tableLayoutPanel14;

		private TableLayoutPanel tableLayoutPanel16;

		private FlowLayoutPanel flowLayoutPanel11;

		private System.Windows.Forms.Label label32;

		private System.Windows.Forms.Label lblNextActivateTime4;

		private FlowLayoutPanel flowLayoutPanel12;

		private System.Windows.Forms.Label label36;

		private System.Windows.Forms.Label lblAccount4;

		private FlowLayoutPanel flowLayoutPanel13;

		private System.Windows.Forms.Label label38;

		private System.Windows.Forms.Label lblASC4;

		private TableLayoutPanel tableLayoutPanel17;

		private System.Windows.Forms.Label label40;

		private System.Windows.Forms.Button btnManualActivateExit2;

		private System.Windows.Forms.Button btnManualActivateSure2;

		private TableLayoutPanel tableLayoutPanel18;

		private Panel panel1;

		private System.Windows.Forms.Label label11;

		private System.Windows.Forms.Label labelActiTimespan;

		private System.Windows.Forms.Label labelMServiceID;

		private System.Windows.Forms.Label labelMProductVID;

		private System.Windows.Forms.Label labelMComputerID;

		private System.Windows.Forms.Label labelMUser;

		private System.Windows.Forms.Label label46;

		private System.Windows.Forms.Label label45;

		private System.Windows.Forms.Label label44;

		private MyTable myTable3;

		private System.Windows.Forms.Label label43;

		private System.Windows.Forms.Label label42;

		private System.Windows.Forms.Label label41;

		private TextBox txtActivateNumber;

		/// <summary>
		/// Last activation code text that passed CheckActiveNumber. The TextChanged handler
		/// restores it when an edit produces an invalid character.
		/// </summary>
		private string activeNumberBak = "";

		/// <summary>
		/// Its text is copied into the next-activation-time label on each later page.
		/// </summary>
		private System.Windows.Forms.Label labelTimeLeftToAct;

		/// <summary>
		/// Account value typed on the default page. The Init methods copy it into lblAccount2, 3
		/// and 4.
		/// </summary>
		private TextBox textBoxAccount;

		private TextBox textBoxASCName;

		/// <summary>
		/// Builds the controls, then replaces the designer's placeholder texts with localized
		/// strings looked up by numeric id. Load later overwrites some of these again in InitPage.
		/// </summary>
		public ActivateForm()
		{
			this.InitializeComponent();
			// Grouping both long buttons lets the group track one selection. Auto is preselected
			// to match lblSelectType's default of "0".
			this.btnGroup = new LongButtonGroup();
			this.btnAuto.ButtonGroup = this.btnGroup;
			this.btnManual.ButtonGroup = this.btnGroup;
			this.btnGroup.SelectButton = this.btnAuto;
			((TabControl)this.myTabControl1).ItemSize = new Size(0, 1);
			((Control)this.lblHead).Text = VdsString.GetVdsString(36u);
			// Tab headers are shrunk to one pixel high just above, so these page texts are not
			// meant as visible captions.
			this.DefaultPage.Text = VdsString.GetVdsString(37u);
			this.label3.Text = VdsString.GetVdsString(38u) + "：";
			this.label2.Text = VdsString.GetVdsString(40u) + "：";
			this.label1.Text = VdsString.GetVdsString(743u) + "：";
			((Control)this.label5).Text = VdsString.GetVdsString(42u);
			((Control)this.btnExit).Text = VdsString.GetVdsString(43u);
			((Control)this.btnSure).Text = VdsString.GetVdsString(24u);
			((Control)this.btnManual).Text = VdsString.GetVdsString(48u);
			((Control)this.label4).Text = VdsString.GetVdsString(50u);
			((Control)this.btnAuto).Text = VdsString.GetVdsString(49u);
			this.AutoActivatePage1.Text = VdsString.GetVdsString(51u);
			((Control)this.label6).Text = VdsString.GetVdsString(38u) + "：";
			this.lblNextActivateTime2.Text = VdsString.GetVdsString(39u);
			this.label8.Text = VdsString.GetVdsString(40u) + "：";
			this.lblAccount2.Text = VdsString.GetVdsString(41u);
			this.label10.Text = VdsString.GetVdsString(743u) + "：";
			((Control)this.label12).Text = VdsString.GetVdsString(52u);
			((Control)this.btnAutoActivateExit1).Text = VdsString.GetVdsString(43u);
			((Control)this.btnAutoActivateSure1).Text = VdsString.GetVdsString(24u);
			((Control)this.label34).Text = VdsString.GetVdsString(53u);
			((Control)this.label31).Text = VdsString.GetVdsString(26u);
			this.ManualActivatePage1.Text = VdsString.GetVdsString(54u);
			this.label17.Text = VdsString.GetVdsString(38u) + "：";
			this.lblNextActivateTime3.Text = VdsString.GetVdsString(39u);
			this.label19.Text = VdsString.GetVdsString(40u) + "：";
			this.lblAccount3.Text = VdsString.GetVdsString(41u);
			this.label21.Text = VdsString.GetVdsString(743u) + "：";
			((Control)this.label23).Text = VdsString.GetVdsString(52u);
			((Control)this.btnManualActivateExit1).Text = VdsString.GetVdsString(43u);
			((Control)this.btnManualActivateSure1).Text = VdsString.GetVdsString(24u);
			((Control)this.label26).Text = VdsString.GetVdsString(26u);
			this.ManualActivatePage2.Text = VdsString.GetVdsString(55u);
			this.label32.Text = VdsString.GetVdsString(38u) + "：";
			this.lblNextActivateTime4.Text = VdsString.GetVdsString(39u);
			this.label36.Text = VdsString.GetVdsString(40u) + "：";
			this.lblAccount4.Text = VdsString.GetVdsString(41u);
			this.label38.Text = VdsString.GetVdsString(743u) + "：";
			((Control)this.labelActiTimespan).Text = VdsString.GetVdsString(741u) + "：1" + VdsString.GetVdsString(740u);
			((Control)this.labelMServiceID).Text = VdsString.GetVdsString(57u) + "：11609";
			((Control)this.labelMProductVID).Text = VdsString.GetVdsString(28u) + "：ELVABEX-2.09";
			((Control)this.labelMComputerID).Text = VdsString.GetVdsString(27u) + "：51727457";
			((Control)this.labelMUser).Text = VdsString.GetVdsString(26u) + "：USER0001";
			((Control)this.label46).Text = VdsString.GetVdsString(44u) + "：";
			((Control)this.label45).Text = VdsString.GetVdsString(45u) + ": ";
			((Control)this.label44).Text = VdsString.GetVdsString(46u);
			((Control)this.label43).Text = VdsString.GetVdsString(56u);
			((Control)this.label40).Text = VdsString.GetVdsString(47u);
			((Control)this.btnManualActivateExit2).Text = VdsString.GetVdsString(43u);
			((Control)this.btnManualActivateSure2).Text = VdsString.GetVdsString(24u);
			((Control)this.label11).Text = "https://licensing.example/portal";
			this.comboBoxTimelimit.Items.Clear();
			// Only the two-week option is offered unless the config file exists beside the
			// executable. In that case a second, unlimited option is added.
			object[] array = new object[1]
			{
				"2WEEKS"
			};
			// The ".\\" segment resolves inside VdsExeDirectory, so the check does not depend on
			// the current working directory.
			string path = Path.Combine(VDSCore.VdsExeDirectory, ".\\ActivationConfig.xml");
			if (File.Exists(path))
			{
				array = new object[2]
				{
					"2WEEKS",
					"UNLIMITED"
				};
			}
			this.comboBoxTimelimit.Items.AddRange(array);
			// Index 0 is always "2WEEKS", because both option arrays start with it.
			this.comboBoxTimelimit.SelectedIndex = 0;
			this.label24.Text = VdsString.GetVdsString(53u);
			this.label9.Text = VdsString.GetVdsString(1234u);
			// For English only, some labels on the manual page 2 panel are moved and set to
			// auto-size, because the text lengths differ from the designer layout.
			if (VDSCore.GetLanguage().ToUpper() == "EN")
			{
				this.label44.Location = new Point(120, 0);
				this.label45.Location = new Point(150, 25);
				this.label45.Text = this.label45.Text.Trim().Substring(0, this.label45.Text.Length - 2);
				this.label45.AutoSize = true;
				this.label11.AutoSize = true;
				this.label11.Location = new Point(300, 50);
				this.label46.Location = new Point(120, 80);
				((Control)this.labelMServiceID).Location = new Point(314, 221);
				((Control)this.labelActiTimespan).Location = new Point(327, 252);
				((Control)this.labelMProductVID).Location = new Point(280, 188);
				((Control)this.labelMUser).AutoSize = true;
				((Control)this.labelMProductVID).AutoSize = true;
				((Control)this.labelMComputerID).AutoSize = true;
				((Control)this.labelMServiceID).AutoSize = true;
				((Control)this.labelActiTimespan).AutoSize = true;
			}
		}

		/// <summary>
		/// Runs after the constructor has finished, so InitPage's label texts win over those set in
		/// the constructor.
		/// </summary>
		private void Activate_Load(object sender, EventArgs e)
		{
			this.InitPage();
		}

		/// <summary>
		/// Adds a new fourth row to the info tables of the default page, the manual page 1 and the
		/// manual page 2. Each new row holds that page's hint label (label5, label23, label40).
		/// Adding a control that already has a parent moves it out of its bottom button table. The
		/// method then resets the caption labels to strings without colons and blanks the value
		/// labels on the manual pages. Any exception is only written to the console, so the form
		/// still opens with whatever layout had been applied by then.
		/// </summary>
		public void InitPage()
		{
			try
			{
				this.flowLayoutPanelx = new FlowLayoutPanel();
				this.flowLayoutPanely = new FlowLayoutPanel();
				this.flowLayoutPanelz = new FlowLayoutPanel();
				this.flowLayoutPanelx.SuspendLayout();
				this.flowLayoutPanely.SuspendLayout();
				this.flowLayoutPanelz.SuspendLayout();
				this.tableLayoutPanel3.ColumnCount = 1;
				this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
				this.tableLayoutPanel3.Controls.Add(this.flowLayoutPanelx, 0, 3);
				this.tableLayoutPanel3.Controls.Add(this.flowLayoutPanel3, 0, 2);
				this.tableLayoutPanel3.Controls.Add(this.flowLayoutPanel2, 0, 1);
				this.tableLayoutPanel3.Controls.Add(this.flowLayoutPanel1, 0, 0);
				this.tableLayoutPanel3.Location = new Point(3, 3);
				((Control)(object)this.tableLayoutPanel3).Name = "tableLayoutPanel3";
				this.tableLayoutPanel3.RowCount = 4;
				this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 50f));
				this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 50f));
				this.tableLayoutPanel3.RowStyles.Add(new RowStyle());
				((Control)this.tableLayoutPanel3).Size = new Size(788, 160);
				((Control)(object)this.tableLayoutPanel3).TabIndex = 0;
				this.flowLayoutPanelx.Controls.Add(this.label5);
				this.flowLayoutPanelx.Dock = DockStyle.Fill;
				this.flowLayoutPanelx.Location = new Point(3, 95);
				((Control)this.flowLayoutPanelx).Name = "flowLayoutPanex";
				((Control)this.flowLayoutPanelx).Size = new Size(782, 36);
				((Control)this.flowLayoutPanel3).Size = new Size(782, 30);
				this.flowLayoutPanelx.ResumeLayout(false);
				this.flowLayoutPanelx.PerformLayout();
				this.tableLayoutPanel11.ColumnCount = 1;
				this.tableLayoutPanel11.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
				this.tableLayoutPanel11.Controls.Add(this.flowLayoutPanely, 0, 3);
				this.tableLayoutPanel11.Controls.Add(this.flowLayoutPanel7, 0, 2);
				this.tableLayoutPanel11.Controls.Add(this.flowLayoutPanel8, 0, 1);
				this.tableLayoutPanel11.Controls.Add(this.flowLayoutPanel9, 0, 0);
				this.tableLayoutPanel11.Location = new Point(3, 3);
				((Control)(object)this.tableLayoutPanel11).Name = "tableLayoutPanel11";
				this.tableLayoutPanel11.RowCount = 4;
				this.tableLayoutPanel11.RowStyles.Add(new RowStyle(SizeType.Absolute, 30f));
				this.tableLayoutPanel11.RowStyles.Add(new RowStyle(SizeType.Absolute, 30f));
				this.tableLayoutPanel11.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
				((Control)this.tableLayoutPanel11).Size = new Size(788, 160);
				((Control)(object)this.tableLayoutPanel11).TabIndex = 0;
				this.flowLayoutPanely.Controls.Add(this.label23);
				this.flowLayoutPanely.Dock = DockStyle.Fill;
				this.flowLayoutPanely.Location = new Point(3, 63);
				((Control)this.flowLayoutPanely).Name = "flowLayoutPanely";
				((Control)this.flowLayoutPanely).Size = new Size(782, 18);
				this.flowLayoutPanely.ResumeLayout(false);
				this.flowLayoutPanely.PerformLayout();
				this.tableLayoutPanel16.ColumnCount = 1;
				this.tableLayoutPanel16.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
				this.tableLayoutPanel16.Controls.Add(this.flowLayoutPanelz, 0, 3);
				this.tableLayoutPanel16.Controls.Add(this.flowLayoutPanel11, 0, 2);
				this.tableLayoutPanel16.Controls.Add(this.flowLayoutPanel12, 0, 1);
				this.tableLayoutPanel16.Controls.Add(this.flowLayoutPanel13, 0, 0);
				this.tableLayoutPanel16.Location = new Point(3, 3);
				((Control)(object)this.tableLayoutPanel16).Name = "tableLayoutPanel16";
				this.tableLayoutPanel16.RowCount = 3;
				this.tableLayoutPanel16.RowStyles.Add(new RowStyle(SizeType.Absolute, 30f));
				this.tableLayoutPanel16.RowStyles.Add(new RowStyle(SizeType.Absolute, 30f));
				this.tableLayoutPanel16.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
				((Control)this.tableLayoutPanel16).Size = new Size(788, 160);
				((Control)(object)this.tableLayoutPanel16).TabIndex = 0;
				this.flowLayoutPanelz.Controls.Add(this.label40);
				this.flowLayoutPanelz.Dock = DockStyle.Fill;
				this.flowLayoutPanelz.Location = new Point(3, 63);
				((Control)this.flowLayoutPanelz).Name = "flowLayoutPanelz";
				((Control)this.flowLayoutPanelz).Size = new Size(782, 18);
				this.flowLayoutPanelz.ResumeLayout(false);
				this.flowLayoutPanelz.PerformLayout();
				// The same three caption ids (743, 502, 38) go to the matching label on every
				// page, in the order center name, account and time.
				this.label1.Text = VdsString.GetVdsString(743u);
				this.label2.Text = VdsString.GetVdsString(502u);
				this.label3.Text = VdsString.GetVdsString(38u);
				this.label10.Text = VdsString.GetVdsString(743u);
				this.label8.Text = VdsString.GetVdsString(502u);
				this.label6.Text = VdsString.GetVdsString(38u);
				this.label21.Text = VdsString.GetVdsString(743u);
				this.label19.Text = VdsString.GetVdsString(502u);
				this.label17.Text = VdsString.GetVdsString(38u);
				this.label38.Text = VdsString.GetVdsString(743u);
				this.label36.Text = VdsString.GetVdsString(502u);
				this.label32.Text = VdsString.GetVdsString(38u);
				((Control)this.lblASC3).Text = "";
				((Control)this.lblAccount3).Text = "";
				((Control)this.lblASC4).Text = "";
				((Control)this.lblAccount4).Text = "";
				((Control)this.lblNextActivateTime4).Text = "";
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.ToString());
			}
		}

		/// <summary>
		/// Fills the automatic page header from the default page. The credential boxes are emptied
		/// so the designer's sample user name is never submitted.
		/// </summary>
		public void InitAutoActivatePage1()
		{
			((Control)this.lblHead).Text = VdsString.GetVdsString(36u) + "-" + VdsString.GetVdsString(25u);
			((Control)this.lblASC2).Text = ((Control)this.textBoxASCName).Text;
			((Control)this.lblAccount2).Text = ((Control)this.textBoxAccount).Text;
			((Control)this.lblNextActivateTime2).Text = ((Control)this.labelTimeLeftToAct).Text;
			((Control)this.txtAutoActivateUserName).Text = "";
			((Control)this.txtAutoActivatePassword).Text = "";
		}

		/// <summary>
		/// Same as the automatic page, but for the first manual page's labels and credential boxes.
		/// </summary>
		public void InitManualActivatePage1()
		{
			((Control)this.lblHead).Text = VdsString.GetVdsString(36u) + "-" + VdsString.GetVdsString(35u);
			((Control)this.lblASC3).Text = ((Control)this.textBoxASCName).Text;
			((Control)this.lblAccount3).Text = ((Control)this.textBoxAccount).Text;
			((Control)this.lblNextActivateTime3).Text = ((Control)this.labelTimeLeftToAct).Text;
			((Control)this.txtManualActivateUserName).Text = "";
			((Control)this.txtManualActivatePassword).Text = "";
		}

		/// <summary>
		/// Clears the activation code box. Setting its text to empty raises TextChanged, and the
		/// empty string passes CheckActiveNumber, so activeNumberBak also becomes empty.
		/// </summary>
		public bool InitManualActivatePage2()
		{
			((Control)this.lblHead).Text = VdsString.GetVdsString(36u) + "-" + VdsString.GetVdsString(35u);
			((Control)this.lblASC4).Text = ((Control)this.textBoxASCName).Text;
			((Control)this.lblAccount4).Text = ((Control)this.textBoxAccount).Text;
			((Control)this.lblNextActivateTime4).Text = ((Control)this.labelTimeLeftToAct).Text;
			((Control)this.txtActivateNumber).Text = "";
			// Always reports success as written.
			return true;
		}

		private void myBtnAuto_Click(object sender, EventArgs e)
		{
		}

		private void myBtnManual_Click(object sender, EventArgs e)
		{
		}

		private void btnExit_Click(object sender, EventArgs e)
		{
			base.Close();
		}

		private void btnExit2_Click(object sender, EventArgs e)
		{
			base.Close();
		}

		private void btnExit3_Click(object sender, EventArgs e)
		{
			base.Close();
		}

		private void btnNext3_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Reads the hidden mode flag to choose the next page. Any value other than "0" takes the
		/// manual route.
		/// </summary>
		private void btnSure_Click(object sender, EventArgs e)
		{
			// The flag is set by MouseDown on the long buttons, so keyboard activation of those
			// buttons leaves the previous value unchanged.
			if (((Control)this.lblSelectType).Text == "0")
			{
				((TabControl)this.myTabControl1).SelectTab("AutoActivatePage1");
				this.InitAutoActivatePage1();
			}
			else
			{
				((Control)this.label15).Visible = false;
				((TabControl)this.myTabControl1).SelectTab("ManualActivatePage1");
				this.InitManualActivatePage1();
			}
		}

		/// <summary>
		/// Escape closes the form from any page without changing the activation state.
		/// </summary>
		private void ActivateForm_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape)
			{
				base.Close();
			}
		}

		private void btnAutoActivateExit1_Click(object sender, EventArgs e)
		{
			base.Close();
		}

		/// <summary>
		/// Automatic activation in two steps, each run inside an AutoactiForm progress dialog that
		/// is given a MethodInvoker. Step one builds the profile list; a nonzero actiResult stops
		/// the flow. Step two builds the activation info; a zero actiResult means success. Any
		/// exception, including a step result that is still null, shows message 20 instead.
		/// </summary>
		private void btnAutoActivateSure1_Click(object sender, EventArgs e)
		{
			try
			{
				ACTIActivationProfilList aCTIActivationProfilList = null;
				MethodInvoker fetchActiProfilAction = (MethodInvoker)delegate
				{
					aCTIActivationProfilList = new ACTIActivationProfilList();
				};
				using (AutoactiForm autoactiForm = new AutoactiForm(VdsString.GetVdsString(30u), fetchActiProfilAction))
				{
					autoactiForm.ShowDialog();
				}
				// A nonzero result means step one failed. The code first checks whether the local
				// account is already valid before declaring failure.
				if (aCTIActivationProfilList.actiResult != 0)
				{
					// When the account is already valid, CheckLocalActive has shown its message
					// box; the form stays open and nothing is reset.
					if (this.CheckLocalActive())
					{
						return;
					}
					using (ActivateFailureDialogForm activateFailureDialogForm = new ActivateFailureDialogForm(VdsString.GetVdsString(31u)))
					{
						activateFailureDialogForm.ShowDialog();
					}
					// Resets the main window's activation state after the failure dialog closes.
					VDSCenter.VDSForm.VDSResetActivate();
					return;
				}
				// Step two runs only after step one returned 0.
				ACTIActivationInfo aCTIActivationInfo = null;
				MethodInvoker uploadActivationInfoAction = (MethodInvoker)delegate
				{
					aCTIActivationInfo = new ACTIActivationInfo();
				};
				using (AutoactiForm autoactiForm2 = new AutoactiForm(VdsString.GetVdsString(32u), uploadActivationInfoAction))
				{
					autoactiForm2.ShowDialog();
				}
				if (aCTIActivationInfo.actiResult == 0)
				{
					using (ActivateSuccessDialogForm activateSuccessDialogForm = new ActivateSuccessDialogForm())
					{
						activateSuccessDialogForm.ShowDialog();
					}
					// On success the main window is reset and this form closes. This is the only
					// path in the automatic flow that closes the form.
					VDSCenter.VDSForm.VDSReset();
					base.Close();
				}
				else
				{
					using (ActivateFailureDialogForm activateFailureDialogForm2 = new ActivateFailureDialogForm(VdsString.GetVdsString(33u)))
					{
						activateFailureDialogForm2.ShowDialog();
					}
					VDSCenter.VDSForm.VDSResetActivate();
				}
			}
			catch (Exception)
			{
				// Catches failures from both steps and from the dialogs alike, so the user sees
				// one generic message and the form stays on the automatic page.
				VDSCore.ShowVDSMessageBox(VdsString.GetVdsString(20u));
			}
		}

		private void btnManualActivateExit1_Click(object sender, EventArgs e)
		{
			base.Close();
		}

		/// <summary>
		/// Selects the second manual page first, then fills it from the default page fields.
		/// </summary>
		private void btnManualActivateSure1_Click(object sender, EventArgs e)
		{
			((TabControl)this.myTabControl1).SelectTab("ManualActivatePage2");
			if (!this.InitManualActivatePage2())
			{
				using (ActivateFailureDialogForm activateFailureDialogForm = new ActivateFailureDialogForm(VdsString.GetVdsString(742u)))
				{
					activateFailureDialogForm.ShowDialog();
					base.Close();
				}
			}
		}

		private void btnManualActivateExit2_Click(object sender, EventArgs e)
		{
			base.Close();
		}

		/// <summary>
		/// Only acts when _actiManualInfo is set. In that case, a code with any non-alphanumeric
		/// character shows failure message 34 and keeps the form open; otherwise it shows the
		/// success dialog and closes.
		/// </summary>
		private void btnManualActivateSure2_Click(object sender, EventArgs e)
		{
			if ((object)this._actiManualInfo != null)
			{
				if (!this.CheckActiveNumber(((Control)this.txtActivateNumber).Text))
				{
					using (ActivateFailureDialogForm activateFailureDialogForm = new ActivateFailureDialogForm(VdsString.GetVdsString(34u)))
					{
						activateFailureDialogForm.ShowDialog();
					}
					return;
				}
				using (ActivateSuccessDialogForm activateSuccessDialogForm = new ActivateSuccessDialogForm())
				{
					activateSuccessDialogForm.ShowDialog();
				}
				base.Close();
			}
		}

		/// <summary>
		/// Returns true only when VDSCenter reports the current account valid, and then shows a
		/// message box first. The automatic flow treats true as "already active, stop quietly".
		/// </summary>
		private bool CheckLocalActive()
		{
			bool result = false;
			StringBuilder stringBuilder = new StringBuilder();
			if (VDSCenter.CheckCurrentAccountVaild())
			{
				VDSCore.ShowVDSMessageBox(stringBuilder.ToString());
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Image.FromFile with this relative path resolves against the process working directory,
		/// and loads a new image on every enter.
		/// </summary>
		private void btnAuto_MouseEnter(object sender, EventArgs e)
		{
			((ButtonBase)this.btnAuto).Image = Image.FromFile("Data\\Resources\\Dialogbox-over.png");
		}

		private void btnAuto_MouseMove(object sender, MouseEventArgs e)
		{
		}

		/// <summary>
		/// Marks automatic mode. The MouseDown handlers are the only writers of the hidden flag.
		/// </summary>
		private void btnAuto_MouseDown(object sender, MouseEventArgs e)
		{
			((Control)this.lblSelectType).Text = "0";
		}

		private void btnAuto_MouseLeave(object sender, EventArgs e)
		{
		}

		private void btnManual_MouseEnter(object sender, EventArgs e)
		{
		}

		private void btnManual_MouseMove(object sender, MouseEventArgs e)
		{
		}

		/// <summary>
		/// Moves the selection to the manual button by hand and records mode "1" for btnSure_Click.
		/// </summary>
		private void btnManual_MouseDown(object sender, MouseEventArgs e)
		{
			this.btnManual.Selected = true;
			this.btnAuto.Selected = false;
			((Control)this.lblSelectType).Text = "1";
		}

		private void btnManual_MouseLeave(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Keeps the box restricted to letters and digits even when text is pasted. If the trimmed
		/// text passes, it becomes the new backup. Otherwise the backup is restored and the caret
		/// is put at its end. For example, "AB1" followed by pasting "-" gives "AB1-", which fails,
		/// so the box reverts to "AB1" with the caret at 3. Restoring the text raises TextChanged
		/// again, but the backup passes, so it does not loop.
		/// </summary>
		private void txtActivateNumber_TextChanged(object sender, EventArgs e)
		{
			if (this.CheckActiveNumber(((Control)this.txtActivateNumber).Text.Trim()))
			{
				this.activeNumberBak = ((Control)this.txtActivateNumber).Text.Trim();
				return;
			}
			((Control)this.txtActivateNumber).Text = this.activeNumberBak;
			this.txtActivateNumber.SelectionStart = this.activeNumberBak.Length;
		}

		/// <summary>
		/// Accepts only ASCII '0'-'9', 'a'-'z' and 'A'-'Z'. Null returns false and the empty string
		/// returns true. For example, '_' (below 'a' and outside A-Z) and 'é' (above 'z') both
		/// return false.
		/// </summary>
		private bool CheckActiveNumber(string activeNumber)
		{
			if (activeNumber == null)
			{
				return false;
			}
			foreach (char c in activeNumber)
			{
				if (c >= '0' && c <= '9')
				{
					continue;
				}
				if (c >= 'a')
				{
					if (c <= 'z')
					{
						continue;
					}
					return false;
				}
				if (c >= 'A' && c <= 'Z')
				{
					continue;
				}
				return false;
			}
			return true;
		}

		private void txtActivateNumber_KeyPress(object sender, KeyPressEventArgs e)
		{
			char keyChar = e.KeyChar;
			if ((keyChar < '0' || keyChar > '9') && (keyChar < 'a' || keyChar > 'z') && (keyChar < 'A' || keyChar > 'Z') && keyChar != '\b' && keyChar != '\u0016' && keyChar != '\u0003')
			{
				e.Handled = true;
			}
		}

		/// <summary>
		/// Disposes the designer container before the base form releases its controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout of the four pages: default, automatic 1, manual 1 and manual 2. Layout
		/// is suspended before the properties are set and resumed in reverse nesting order at the
		/// end. Sample texts set here, such as user names, times and the activation code
		/// placeholder, are replaced at runtime by the constructor, InitPage and the Init methods.
		/// The event handlers used elsewhere in this form are wired here.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ActivateForm));
			this.tableLayoutPanel4 = new TableLayoutPanel();
			this.flowLayoutPanel10 = new FlowLayoutPanel();
			this.lblHead = new Label();
			this.tableLayoutPanel1 = new TableLayoutPanel();
			this.myTabControl1 = new MyTabControl();
			this.DefaultPage = new TabPage();
			this.tableLayoutPanel2 = new TableLayoutPanel();
			this.tableLayoutPanel3 = new TableLayoutPanel();
			this.flowLayoutPanel3 = new FlowLayoutPanel();
			this.label3 = new Label();
			this.labelTimeLeftToAct = new Label();
			this.flowLayoutPanel2 = new FlowLayoutPanel();
			this.label2 = new Label();
			this.textBoxAccount = new TextBox();
			this.flowLayoutPanel1 = new FlowLayoutPanel();
			this.label1 = new Label();
			this.textBoxASCName = new TextBox();
			this.tableLayoutPanel5 = new TableLayoutPanel();
			this.label5 = new System.Windows.Forms.Label();
			this.btnExit = new System.Windows.Forms.Button();
			this.btnSure = new System.Windows.Forms.Button();
			this.tableLayoutPanel6 = new TableLayoutPanel();
			this.btnManual = new LongButton();
			this.label4 = new System.Windows.Forms.Label();
			this.btnAuto = new LongButton();
			this.lblSelectType = new System.Windows.Forms.Label();
			this.AutoActivatePage1 = new TabPage();
			this.tableLayoutPanel7 = new TableLayoutPanel();
			this.tableLayoutPanel8 = new TableLayoutPanel();
			this.flowLayoutPanel4 = new FlowLayoutPanel();
			this.label6 = new System.Windows.Forms.Label();
			this.lblNextActivateTime2 = new System.Windows.Forms.Label();
			this.flowLayoutPanel5 = new FlowLayoutPanel();
			this.label8 = new System.Windows.Forms.Label();
			this.lblAccount2 = new System.Windows.Forms.Label();
			this.flowLayoutPanel6 = new FlowLayoutPanel();
			this.label10 = new System.Windows.Forms.Label();
			this.lblASC2 = new System.Windows.Forms.Label();
			this.tableLayoutPanel9 = new TableLayoutPanel();
			this.btnAutoActivateExit1 = new System.Windows.Forms.Button();
			this.btnAutoActivateSure1 = new System.Windows.Forms.Button();
			this.tableLayoutPanel15 = new TableLayoutPanel();
			this.label12 = new System.Windows.Forms.Label();
			this.myTable1 = new MyTable();
			this.txtAutoActivatePassword = new TextBox();
			this.label34 = new System.Windows.Forms.Label();
			this.label33 = new System.Windows.Forms.Label();
			this.label31 = new System.Windows.Forms.Label();
			this.label16 = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.txtAutoActivateUserName = new TextBox();
			this.label13 = new System.Windows.Forms.Label();
			this.ManualActivatePage1 = new TabPage();
			this.tableLayoutPanel10 = new TableLayoutPanel();
			this.tableLayoutPanel11 = new TableLayoutPanel();
			this.flowLayoutPanel7 = new FlowLayoutPanel();
			this.label17 = new System.Windows.Forms.Label();
			this.lblNextActivateTime3 = new System.Windows.Forms.Label();
			this.flowLayoutPanel8 = new FlowLayoutPanel();
			this.label19 = new System.Windows.Forms.Label();
			this.lblAccount3 = new System.Windows.Forms.Label();
			this.flowLayoutPanel9 = new FlowLayoutPanel();
			this.label21 = new System.Windows.Forms.Label();
			this.lblASC3 = new System.Windows.Forms.Label();
			this.tableLayoutPanel12 = new TableLayoutPanel();
			this.label23 = new System.Windows.Forms.Label();
			this.btnManualActivateExit1 = new System.Windows.Forms.Button();
			this.btnManualActivateSure1 = new System.Windows.Forms.Button();
			this.tableLayoutPanel13 = new TableLayoutPanel();
			this.myTable2 = new MyTable();
			this.txtManualActivatePassword = new TextBox();
			this.label24 = new System.Windows.Forms.Label();
			this.label25 = new System.Windows.Forms.Label();
			this.label26 = new System.Windows.Forms.Label();
			this.label27 = new System.Windows.Forms.Label();
			this.label28 = new System.Windows.Forms.Label();
			this.label29 = new System.Windows.Forms.Label();
			this.label30 = new System.Windows.Forms.Label();
			this.txtManualActivateUserName = new TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.comboBoxTimelimit = new System.Windows.Forms.ComboBox();
			this.ManualActivatePage2 = new TabPage();
			this.tableLayoutPanel14 = new TableLayoutPanel();
			this.tableLayoutPanel16 = new TableLayoutPanel();
			this.flowLayoutPanel11 = new FlowLayoutPanel();
			this.label32 = new System.Windows.Forms.Label();
			this.lblNextActivateTime4 = new System.Windows.Forms.Label();
			this.flowLayoutPanel12 = new FlowLayoutPanel();
			this.label36 = new System.Windows.Forms.Label();
			this.lblAccount4 = new System.Windows.Forms.Label();
			this.flowLayoutPanel13 = new FlowLayoutPanel();
			this.label38 = new System.Windows.Forms.Label();
			this.lblASC4 = new System.Windows.Forms.Label();
			this.tableLayoutPanel18 = new TableLayoutPanel();
			this.panel1 = new Panel();
			this.label11 = new System.Windows.Forms.Label();
			this.labelActiTimespan = new System.Windows.Forms.Label();
			this.labelMServiceID = new System.Windows.Forms.Label();
			this.labelMProductVID = new System.Windows.Forms.Label();
			this.labelMComputerID = new System.Windows.Forms.Label();
			this.labelMUser = new System.Windows.Forms.Label();
			this.label46 = new System.Windows.Forms.Label();
			this.label45 = new System.Windows.Forms.Label();
			this.label44 = new System.Windows.Forms.Label();
			this.myTable3 = new MyTable();
			this.label43 = new System.Windows.Forms.Label();
			this.label42 = new System.Windows.Forms.Label();
			this.label41 = new System.Windows.Forms.Label();
			this.txtActivateNumber = new TextBox();
			this.tableLayoutPanel17 = new TableLayoutPanel();
			this.label40 = new System.Windows.Forms.Label();
			this.btnManualActivateExit2 = new System.Windows.Forms.Button();
			this.btnManualActivateSure2 = new System.Windows.Forms.Button();
			this.flowLayoutPanel10.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			((Control)this.myTabControl1).SuspendLayout();
			this.DefaultPage.SuspendLayout();
			this.tableLayoutPanel2.SuspendLayout();
			this.tableLayoutPanel3.SuspendLayout();
			this.flowLayoutPanel3.SuspendLayout();
			this.flowLayoutPanel2.SuspendLayout();
			this.flowLayoutPanel1.SuspendLayout();
			this.tableLayoutPanel5.SuspendLayout();
			this.tableLayoutPanel6.SuspendLayout();
			this.AutoActivatePage1.SuspendLayout();
			this.tableLayoutPanel7.SuspendLayout();
			this.tableLayoutPanel8.SuspendLayout();
			this.flowLayoutPanel4.SuspendLayout();
			this.flowLayoutPanel5.SuspendLayout();
			this.flowLayoutPanel6.SuspendLayout();
			this.tableLayoutPanel9.SuspendLayout();
			this.tableLayoutPanel15.SuspendLayout();
			((Control)this.myTable1).SuspendLayout();
			this.ManualActivatePage1.SuspendLayout();
			this.tableLayoutPanel10.SuspendLayout();
			this.tableLayoutPanel11.SuspendLayout();
			this.flowLayoutPanel7.SuspendLayout();
			this.flowLayoutPanel8.SuspendLayout();
			this.flowLayoutPanel9.SuspendLayout();
			this.tableLayoutPanel12.SuspendLayout();
			this.tableLayoutPanel13.SuspendLayout();
			((Control)this.myTable2).SuspendLayout();
			this.ManualActivatePage2.SuspendLayout();
			this.tableLayoutPanel14.SuspendLayout();
			this.tableLayoutPanel16.SuspendLayout();
			this.flowLayoutPanel11.SuspendLayout();
			this.flowLayoutPanel12.SuspendLayout();
			this.flowLayoutPanel13.SuspendLayout();
			this.tableLayoutPanel18.SuspendLayout();
			this.panel1.SuspendLayout();
			((Control)this.myTable3).SuspendLayout();
			this.tableLayoutPanel17.SuspendLayout();
			base.SuspendLayout();
			this.tableLayoutPanel4.ColumnCount = 1;
			this.tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20f));
			this.tableLayoutPanel4.Location = new System.Drawing.Point(0, 0);
			((Control)(object)this.tableLayoutPanel4).Name = "tableLayoutPanel4";
			this.tableLayoutPanel4.RowCount = 3;
			this.tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
			this.tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
			this.tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
			((Control)this.tableLayoutPanel4).Size = new Size(200, 100);
			((Control)(object)this.tableLayoutPanel4).TabIndex = 0;
			this.flowLayoutPanel10.Controls.Add(this.lblHead);
			this.flowLayoutPanel10.Dock = DockStyle.Fill;
			this.flowLayoutPanel10.Location = new System.Drawing.Point(3, 3);
			((Control)this.flowLayoutPanel10).Name = "flowLayoutPanel10";
			((Control)this.flowLayoutPanel10).Size = new Size(851, 34);
			((Control)(object)this.flowLayoutPanel10).TabIndex = 14;
			((Control)this.lblHead).Anchor = AnchorStyles.Left;
			this.lblHead.AutoSize = true;
			((Control)this.lblHead).BackColor = Color.Transparent;
			((Control)this.lblHead).Font = new Font("微软雅黑", 12f, FontStyle.Bold, GraphicsUnit.Point, 134);
			((Control)this.lblHead).ForeColor = Color.White;
			((Control)this.lblHead).Location = new System.Drawing.Point(18, 10);
			this.lblHead.Margin = new Padding(18, 10, 3, 0);
			((Control)this.lblHead).Name = "lblHead";
			((Control)this.lblHead).Size = new Size(42, 22);
			((Control)(object)this.lblHead).TabIndex = 0;
			((Control)this.lblHead).Text = "激活";
			this.lblHead.TextAlign = ContentAlignment.MiddleCenter;
			((Control)(object)this.tableLayoutPanel1).BackColor = Color.Transparent;
			this.tableLayoutPanel1.ColumnCount = 1;
			this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
			this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel10, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.myTabControl1, 0, 1);
			this.tableLayoutPanel1.Dock = DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			((Control)(object)this.tableLayoutPanel1).Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 2;
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 40f));
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
			((Control)this.tableLayoutPanel1).Size = new Size(857, 688);
			((Control)(object)this.tableLayoutPanel1).TabIndex = 14;
			((Control)this.myTabControl1).Anchor = AnchorStyles.Top;
			((TabControl)this.myTabControl1).Appearance = TabAppearance.FlatButtons;
			((Control)this.myTabControl1).Controls.Add(this.DefaultPage);
			((Control)this.myTabControl1).Controls.Add(this.AutoActivatePage1);
			((Control)this.myTabControl1).Controls.Add(this.ManualActivatePage1);
			((Control)this.myTabControl1).Controls.Add(this.ManualActivatePage2);
			this.myTabControl1.DisplayAdjust = new Padding(-4, -5, 4, 4);
			((Control)this.myTabControl1).Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point, 134);
			((TabControl)this.myTabControl1).ItemSize = new Size(0, 28);
			((Control)this.myTabControl1).Location = new System.Drawing.Point(28, 40);
			((Control)this.myTabControl1).Margin = new Padding(0);
			((Control)this.myTabControl1).Name = "myTabControl1";
			((TabControl)this.myTabControl1).SelectedIndex = 0;
			((Control)this.myTabControl1).Size = new Size(800, 618);
			((Control)(object)this.myTabControl1).TabIndex = 13;
			this.DefaultPage.BackColor = Color.Transparent;
			this.DefaultPage.Controls.Add(this.tableLayoutPanel2);
			this.DefaultPage.Location = new System.Drawing.Point(0, 27);
			this.DefaultPage.Name = "DefaultPage";
			this.DefaultPage.Padding = new Padding(3);
			this.DefaultPage.Size = new Size(800, 591);
			this.DefaultPage.TabIndex = 0;
			this.DefaultPage.Text = "默认页";
			((Control)this.tableLayoutPanel2).AutoSize = true;
			this.tableLayoutPanel2.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			((Control)(object)this.tableLayoutPanel2).BackColor = Color.Transparent;
			this.tableLayoutPanel2.ColumnCount = 1;
			this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
			this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel3, 0, 0);
			this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel5, 0, 2);
			this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel6, 0, 1);
			this.tableLayoutPanel2.Dock = DockStyle.Fill;
			this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 3);
			((Control)(object)this.tableLayoutPanel2).Name = "tableLayoutPanel2";
			this.tableLayoutPanel2.RowCount = 3;
			this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 30f));
			this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 55.32258f));
			this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 14.83871f));
			((Control)this.tableLayoutPanel2).Size = new Size(794, 585);
			((Control)(object)this.tableLayoutPanel2).TabIndex = 13;
			this.tableLayoutPanel3.ColumnCount = 1;
			this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
			this.tableLayoutPanel3.Controls.Add(this.flowLayoutPanel3, 0, 2);
			this.tableLayoutPanel3.Controls.Add(this.flowLayoutPanel2, 0, 1);
			this.tableLayoutPanel3.Controls.Add(this.flowLayoutPanel1, 0, 0);
			this.tableLayoutPanel3.Location = new System.Drawing.Point(3, 3);
			((Control)(object)this.tableLayoutPanel3).Name = "tableLayoutPanel3";
			this.tableLayoutPanel3.RowCount = 3;
			this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 50f));
			this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 50f));
			this.tableLayoutPanel3.RowStyles.Add(new RowStyle());
			((Control)this.tableLayoutPanel3).Size = new Size(788, 111);
			((Control)(object)this.tableLayoutPanel3).TabIndex = 0;
			this.flowLayoutPanel3.Controls.Add(this.label3);
			this.flowLayoutPanel3.Controls.Add(this.labelTimeLeftToAct);
			this.flowLayoutPanel3.Dock = DockStyle.Fill;
			this.flowLayoutPanel3.Location = new System.Drawing.Point(3, 87);
			((Control)this.flowLayoutPanel3).Name = "flowLayoutPanel3";
			((Control)this.flowLayoutPanel3).Size = new Size(782, 21);
			((Control)(object)this.flowLayoutPanel3).TabIndex = 2;
			this.label3.Anchor = AnchorStyles.Left;
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(3, 0);
			((Control)this.label3).Name = "label3";
			((Control)this.label3).Size = new Size(154, 21);
			((Control)(object)this.label3).TabIndex = 0;
			((Control)this.label3).Text = "距离下次激活时间：";
			((Control)this.labelTimeLeftToAct).AutoSize = true;
			((Control)this.labelTimeLeftToAct).Location = new System.Drawing.Point(163, 0);
			((Control)this.labelTimeLeftToAct).Name = "labelTimeLeftToAct";
			((Control)this.labelTimeLeftToAct).Size = new Size(0, 21);
			((Control)(object)this.labelTimeLeftToAct).TabIndex = 1;
			this.flowLayoutPanel2.Controls.Add(this.label2);
			this.flowLayoutPanel2.Controls.Add(this.textBoxAccount);
			this.flowLayoutPanel2.Dock = DockStyle.Fill;
			this.flowLayoutPanel2.Location = new System.Drawing.Point(3, 45);
			((Control)this.flowLayoutPanel2).Name = "flowLayoutPanel2";
			((Control)this.flowLayoutPanel2).Size = new Size(782, 36);
			((Control)(object)this.flowLayoutPanel2).TabIndex = 1;
			((Control)this.label2).Anchor = AnchorStyles.Left;
			((Control)this.label2).Location = new System.Drawing.Point(3, 7);
			((Control)this.label2).Name = "label2";
			((Control)this.label2).Size = new Size(100, 21);
			((Control)(object)this.label2).TabIndex = 0;
			((Control)this.label2).Text = "账户名：";
			((Control)this.textBoxAccount).Location = new System.Drawing.Point(109, 3);
			((Control)this.textBoxAccount).Name = "textBoxAccount";
			((Control)this.textBoxAccount).Size = new Size(214, 29);
			((Control)(object)this.textBoxAccount).TabIndex = 2;
			this.flowLayoutPanel1.Controls.Add(this.label1);
			this.flowLayoutPanel1.Controls.Add(this.textBoxASCName);
			this.flowLayoutPanel1.Dock = DockStyle.Fill;
			this.flowLayoutPanel1.Location = new System.Drawing.Point(3, 3);
			((Control)this.flowLayoutPanel1).Name = "flowLayoutPanel1";
			((Control)this.flowLayoutPanel1).Size = new Size(782, 36);
			((Control)(object)this.flowLayoutPanel1).TabIndex = 0;
			((Control)this.label1).Anchor = AnchorStyles.Left;
			((Control)this.label1).Location = new System.Drawing.Point(3, 7);
			((Control)this.label1).Name = "label1";
			((Control)this.label1).Size = new Size(100, 21);
			((Control)(object)this.label1).TabIndex = 0;
			((Control)this.label1).Text = "ASC名称：";
			((Control)this.textBoxASCName).Location = new System.Drawing.Point(109, 3);
			((Control)this.textBoxASCName).Name = "textBoxASCName";
			((Control)this.textBoxASCName).Size = new Size(212, 29);
			((Control)(object)this.textBoxASCName).TabIndex = 1;
			((Control)(object)this.tableLayoutPanel5).Anchor = AnchorStyles.Bottom;
			((Control)(object)this.tableLayoutPanel5).BackColor = Color.Transparent;
			this.tableLayoutPanel5.ColumnCount = 2;
			this.tableLayoutPanel5.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
			this.tableLayoutPanel5.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
			this.tableLayoutPanel5.Controls.Add(this.label5, 0, 0);
			this.tableLayoutPanel5.Controls.Add(this.btnExit, 0, 1);
			this.tableLayoutPanel5.Controls.Add(this.btnSure, 1, 1);
			this.tableLayoutPanel5.Location = new System.Drawing.Point(0, 528);
			this.tableLayoutPanel5.Margin = new Padding(0, 3, 3, 3);
			((Control)(object)this.tableLayoutPanel5).Name = "tableLayoutPanel5";
			this.tableLayoutPanel5.RowCount = 2;
			this.tableLayoutPanel5.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
			this.tableLayoutPanel5.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
			((Control)this.tableLayoutPanel5).Size = new Size(791, 54);
			((Control)(object)this.tableLayoutPanel5).TabIndex = 1;
			this.label5.AutoSize = true;
			((Control)this.label5).BackColor = Color.Transparent;
			((Control)this.label5).Location = new System.Drawing.Point(3, 0);
			((Control)this.label5).Name = "label5";
			((Control)this.label5).Size = new Size(234, 20);
			((Control)(object)this.label5).TabIndex = 10;
			((Control)this.label5).Text = "激活过程中请保持网络连接正常";
			((Control)this.btnExit).Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
			((Control)this.btnExit).Location = new System.Drawing.Point(3, 23);
			((Control)this.btnExit).Name = "btnExit";
			((Control)this.btnExit).Size = new Size(60, 28);
			((Control)(object)this.btnExit).TabIndex = 11;
			((Control)this.btnExit).Text = "退出";
			((ButtonBase)this.btnExit).UseVisualStyleBackColor = true;
			((Control)this.btnExit).Click += new System.EventHandler(btnExit_Click);
			((Control)this.btnSure).Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			((Control)this.btnSure).Location = new System.Drawing.Point(728, 23);
			((Control)this.btnSure).Name = "btnSure";
			((Control)this.btnSure).Size = new Size(60, 28);
			((Control)(object)this.btnSure).TabIndex = 12;
			((Control)this.btnSure).Text = "确定";
			((ButtonBase)this.btnSure).UseVisualStyleBackColor = true;
			((Control)this.btnSure).Click += new System.EventHandler(btnSure_Click);
			((Control)(object)this.tableLayoutPanel6).BackColor = Color.Transparent;
			this.tableLayoutPanel6.ColumnCount = 1;
			this.tableLayoutPanel6.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
			this.tableLayoutPanel6.Controls.Add(this.btnManual, 0, 3);
			this.tableLayoutPanel6.Controls.Add(this.label4, 0, 1);
			this.tableLayoutPanel6.Controls.Add(this.btnAuto, 0, 2);
			this.tableLayoutPanel6.Controls.Add(this.lblSelectType, 0, 0);
			this.tableLayoutPanel6.Location = new System.Drawing.Point(3, 178);
			((Control)(object)this.tableLayoutPanel6).Name = "tableLayoutPanel6";
			this.tableLayoutPanel6.RowCount = 5;
			this.tableLayoutPanel6.RowStyles.Add(new RowStyle(SizeType.Percent, 50f));
			this.tableLayoutPanel6.RowStyles.Add(new RowStyle(SizeType.Absolute, 70f));
			this.tableLayoutPanel6.RowStyles.Add(new RowStyle(SizeType.Absolute, 70f));
			this.tableLayoutPanel6.RowStyles.Add(new RowStyle(SizeType.Absolute, 70f));
			this.tableLayoutPanel6.RowStyles.Add(new RowStyle(SizeType.Percent, 50f));
			((Control)this.tableLayoutPanel6).Size = new Size(788, 293);
			((Control)(object)this.tableLayoutPanel6).TabIndex = 2;
			((Control)this.btnManual).Anchor = AnchorStyles.None;
			this.btnManual.ButtonGroup = null;
			((Control)this.btnManual).Cursor = Cursors.Hand;
			this.btnManual.FlatAppearance.BorderSize = 0;
			this.btnManual.FlatStyle = FlatStyle.Flat;
			((Control)this.btnManual).Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point, 134);
			((Control)this.btnManual).ForeColor = Color.Black;
			((Control)this.btnManual).Location = new System.Drawing.Point(150, 185);
			((Control)this.btnManual).Name = "btnManual";
			this.btnManual.Selected = false;
			((Control)this.btnManual).Size = new Size(487, 61);
			((Control)(object)this.btnManual).TabIndex = 9;
			((Control)this.btnManual).Text = "手动";
			((ButtonBase)this.btnManual).UseVisualStyleBackColor = true;
			((Control)this.btnManual).MouseDown += new System.Windows.Forms.MouseEventHandler(btnManual_MouseDown);
			((Control)this.btnManual).MouseEnter += new System.EventHandler(btnManual_MouseEnter);
			((Control)this.btnManual).MouseLeave += new System.EventHandler(btnManual_MouseLeave);
			((Control)this.btnManual).MouseMove += new System.Windows.Forms.MouseEventHandler(btnManual_MouseMove);
			((Control)this.label4).Anchor = AnchorStyles.None;
			this.label4.AutoSize = true;
			((Control)this.label4).BackColor = Color.Transparent;
			((Control)this.label4).Location = new System.Drawing.Point(333, 65);
			((Control)this.label4).Name = "label4";
			((Control)this.label4).Size = new Size(122, 21);
			((Control)(object)this.label4).TabIndex = 7;
			((Control)this.label4).Text = "请选择激活方式";
			((Control)this.btnAuto).Anchor = AnchorStyles.None;
			this.btnAuto.ButtonGroup = null;
			((Control)this.btnAuto).Cursor = Cursors.Hand;
			this.btnAuto.FlatAppearance.BorderSize = 0;
			this.btnAuto.FlatStyle = FlatStyle.Flat;
			((Control)this.btnAuto).Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point, 134);
			((Control)this.btnAuto).ForeColor = Color.Black;
			((Control)this.btnAuto).Location = new System.Drawing.Point(150, 115);
			((Control)this.btnAuto).Name = "btnAuto";
			this.btnAuto.Selected = false;
			((Control)this.btnAuto).Size = new Size(487, 61);
			((Control)(object)this.btnAuto).TabIndex = 8;
			((Control)this.btnAuto).Text = "自动";
			((ButtonBase)this.btnAuto).UseVisualStyleBackColor = true;
			((Control)this.btnAuto).MouseDown += new System.Windows.Forms.MouseEventHandler(btnAuto_MouseDown);
			((Control)this.btnAuto).MouseEnter += new System.EventHandler(btnAuto_MouseEnter);
			((Control)this.btnAuto).MouseLeave += new System.EventHandler(btnAuto_MouseLeave);
			((Control)this.btnAuto).MouseMove += new System.Windows.Forms.MouseEventHandler(btnAuto_MouseMove);
			((Control)this.lblSelectType).AutoSize = true;
			((Control)this.lblSelectType).Location = new System.Drawing.Point(3, 0);
			((Control)this.lblSelectType).Name = "lblSelectType";
			((Control)this.lblSelectType).Size = new Size(19, 21);
			((Control)(object)this.lblSelectType).TabIndex = 10;
			((Control)this.lblSelectType).Text = "0";
			((Control)this.lblSelectType).Visible = false;
			this.AutoActivatePage1.BackColor = Color.Transparent;
			this.AutoActivatePage1.Controls.Add(this.tableLayoutPanel7);
			this.AutoActivatePage1.Location = new System.Drawing.Point(0, 27);
			this.AutoActivatePage1.Name = "AutoActivatePage1";
			this.AutoActivatePage1.Padding = new Padding(3);
			this.AutoActivatePage1.Size = new Size(800, 591);
			this.AutoActivatePage1.TabIndex = 1;
			this.AutoActivatePage1.Text = "自动激活第1页";
			((Control)this.tableLayoutPanel7).AutoSize = true;
			((Control)(object)this.tableLayoutPanel7).BackColor = Color.Transparent;
			this.tableLayoutPanel7.ColumnCount = 1;
			this.tableLayoutPanel7.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
			this.tableLayoutPanel7.Controls.Add(this.tableLayoutPanel8, 0, 0);
			this.tableLayoutPanel7.Controls.Add(this.tableLayoutPanel9, 0, 2);
			this.tableLayoutPanel7.Controls.Add(this.tableLayoutPanel15, 0, 1);
			this.tableLayoutPanel7.Dock = DockStyle.Fill;
			this.tableLayoutPanel7.Location = new System.Drawing.Point(3, 3);
			((Control)(object)this.tableLayoutPanel7).Name = "tableLayoutPanel7";
			this.tableLayoutPanel7.RowCount = 3;
			this.tableLayoutPanel7.RowStyles.Add(new RowStyle(SizeType.Absolute, 90f));
			this.tableLayoutPanel7.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
			this.tableLayoutPanel7.RowStyles.Add(new RowStyle(SizeType.Absolute, 85f));
			((Control)this.tableLayoutPanel7).Size = new Size(794, 585);
			((Control)(object)this.tableLayoutPanel7).TabIndex = 14;
			this.tableLayoutPanel8.ColumnCount = 1;
			this.tableLayoutPanel8.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
			this.tableLayoutPanel8.Controls.Add(this.flowLayoutPanel4, 0, 2);
			this.tableLayoutPanel8.Controls.Add(this.flowLayoutPanel5, 0, 1);
			this.tableLayoutPanel8.Controls.Add(this.flowLayoutPanel6, 0, 0);
			this.tableLayoutPanel8.Location = new System.Drawing.Point(3, 3);
			((Control)(object)this.tableLayoutPanel8).Name = "tableLayoutPanel8";
			this.tableLayoutPanel8.RowCount = 3;
			this.tableLayoutPanel8.RowStyles.Add(new RowStyle(SizeType.Absolute, 30f));
			this.tableLayoutPanel8.RowStyles.Add(new RowStyle(SizeType.Absolute, 30f));
			this.tableLayoutPanel8.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
			((Control)this.tableLayoutPanel8).Size = new Size(788, 84);
			((Control)(object)this.tableLayoutPanel8).TabIndex = 0;
			this.flowLayoutPanel4.Controls.Add(this.label6);
			this.flowLayoutPanel4.Controls.Add(this.lblNextActivateTime2);
			this.flowLayoutPanel4.Dock = DockStyle.Fill;
			this.flowLayoutPanel4.Location = new System.Drawing.Point(3, 63);
			((Control)this.flowLayoutPanel4).Name = "flowLayoutPanel4";
			((Control)this.flowLayoutPanel4).Size = new Size(782, 18);
			((Control)(object)this.flowLayoutPanel4).TabIndex = 2;
			this.label6.Anchor = AnchorStyles.Left;
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(3, 0);
			((Control)this.label6).Name = "label6";
			((Control)this.label6).Size = new Size(154, 21);
			((Control)(object)this.label6).TabIndex = 0;
			((Control)this.label6).Text = "距离下次激活时间：";
			((Control)this.lblNextActivateTime2).Anchor = AnchorStyles.Left;
			((Control)this.lblNextActivateTime2).AutoSize = true;
			((Control)this.lblNextActivateTime2).Location = new System.Drawing.Point(163, 0);
			((Control)this.lblNextActivateTime2).Name = "lblNextActivateTime2";
			((Control)this.lblNextActivateTime2).Size = new Size(135, 21);
			((Control)(object)this.lblNextActivateTime2).TabIndex = 1;
			((Control)this.lblNextActivateTime2).Text = "10天5小时25分钟";
			this.flowLayoutPanel5.Controls.Add(this.label8);
			this.flowLayoutPanel5.Controls.Add(this.lblAccount2);
			this.flowLayoutPanel5.Dock = DockStyle.Fill;
			this.flowLayoutPanel5.Location = new System.Drawing.Point(3, 33);
			((Control)this.flowLayoutPanel5).Name = "flowLayoutPanel5";
			((Control)this.flowLayoutPanel5).Size = new Size(782, 24);
			((Control)(object)this.flowLayoutPanel5).TabIndex = 1;
			this.label8.Anchor = AnchorStyles.Left;
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(3, 0);
			((Control)this.label8).Name = "label8";
			((Control)this.label8).Size = new Size(74, 21);
			((Control)(object)this.label8).TabIndex = 0;
			((Control)this.label8).Text = "账户名：";
			((Control)this.lblAccount2).Anchor = AnchorStyles.Left;
			((Control)this.lblAccount2).AutoSize = true;
			((Control)this.lblAccount2).Location = new System.Drawing.Point(83, 0);
			((Control)this.lblAccount2).Name = "lblAccount2";
			((Control)this.lblAccount2).Size = new Size(170, 21);
			((Control)(object)this.lblAccount2).TabIndex = 1;
			((Control)this.lblAccount2).Text = "示例经销商";
			this.flowLayoutPanel6.Controls.Add(this.label10);
			this.flowLayoutPanel6.Controls.Add(this.lblASC2);
			this.flowLayoutPanel6.Dock = DockStyle.Fill;
			this.flowLayoutPanel6.Location = new System.Drawing.Point(3, 3);
			((Control)this.flowLayoutPanel6).Name = "flowLayoutPanel6";
			((Control)this.flowLayoutPanel6).Size = new Size(782, 24);
			((Control)(object)this.flowLayoutPanel6).TabIndex = 0;
			this.label10.Anchor = AnchorStyles.Left;
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(3, 0);
			((Control)this.label10).Name = "label10";
			((Control)this.label10).Size = new Size(89, 21);
			((Control)(object)this.label10).TabIndex = 0;
			((Control)this.label10).Text = "ASC名称：";
			((Control)this.lblASC2).Anchor = AnchorStyles.Left;
			((Control)this.lblASC2).AutoSize = true;
			((Control)this.lblASC2).Location = new System.Drawing.Point(98, 0);
			((Control)this.lblASC2).Name = "lblASC2";
			((Control)this.lblASC2).Size = new Size(73, 21);
			((Control)(object)this.lblASC2).TabIndex = 1;
			((Control)this.lblASC2).Text = "2100091";
			((Control)(object)this.tableLayoutPanel9).Anchor = AnchorStyles.Bottom;
			this.tableLayoutPanel9.ColumnCount = 2;
			this.tableLayoutPanel9.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
			this.tableLayoutPanel9.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
			this.tableLayoutPanel9.Controls.Add(this.btnAutoActivateExit1, 0, 1);
			this.tableLayoutPanel9.Controls.Add(this.btnAutoActivateSure1, 1, 1);
			this.tableLayoutPanel9.Location = new System.Drawing.Point(0, 528);
			this.tableLayoutPanel9.Margin = new Padding(0, 3, 3, 3);
			((Control)(object)this.tableLayoutPanel9).Name = "tableLayoutPanel9";
			this.tableLayoutPanel9.RowCount = 2;
			this.tableLayoutPanel9.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
			this.tableLayoutPanel9.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
			((Control)this.tableLayoutPanel9).Size = new Size(791, 54);
			((Control)(object)this.tableLayoutPanel9).TabIndex = 1;
			((Control)this.btnAutoActivateExit1).Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
			((Control)this.btnAutoActivateExit1).Location = new System.Drawing.Point(3, 23);
			((Control)this.btnAutoActivateExit1).Name = "btnAutoActivateExit1";
			((Control)this.btnAutoActivateExit1).Size = new Size(60, 28);
			((Control)(object)this.btnAutoActivateExit1).TabIndex = 11;
			((Control)this.btnAutoActivateExit1).Text = "退出";
			((ButtonBase)this.btnAutoActivateExit1).UseVisualStyleBackColor = true;
			((Control)this.btnAutoActivateExit1).Click += new System.EventHandler(btnAutoActivateExit1_Click);
			((Control)this.btnAutoActivateSure1).Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			((Control)this.btnAutoActivateSure1).Location = new System.Drawing.Point(728, 23);
			((Control)this.btnAutoActivateSure1).Name = "btnAutoActivateSure1";
			((Control)this.btnAutoActivateSure1).Size = new Size(60, 28);
			((Control)(object)this.btnAutoActivateSure1).TabIndex = 12;
			((Control)this.btnAutoActivateSure1).Text = "确定";
			((ButtonBase)this.btnAutoActivateSure1).UseVisualStyleBackColor = true;
			((Control)this.btnAutoActivateSure1).Click += new System.EventHandler(btnAutoActivateSure1_Click);
			this.tableLayoutPanel15.ColumnCount = 1;
			this.tableLayoutPanel15.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
			this.tableLayoutPanel15.Controls.Add(this.label12, 0, 0);
			this.tableLayoutPanel15.Controls.Add(this.myTable1, 0, 1);
			this.tableLayoutPanel15.Dock = DockStyle.Fill;
			this.tableLayoutPanel15.Location = new System.Drawing.Point(3, 93);
			((Control)this.tableLayoutPanel15).Name = "tableLayoutPanel15";
			this.tableLayoutPanel15.RowCount = 3;
			this.tableLayoutPanel15.RowStyles.Add(new RowStyle(SizeType.Percent, 17.3913f));
			this.tableLayoutPanel15.RowStyles.Add(new RowStyle(SizeType.Percent, 82.6087f));
			this.tableLayoutPanel15.RowStyles.Add(new RowStyle(SizeType.Absolute, 288f));
			this.tableLayoutPanel15.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
			this.tableLayoutPanel15.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
			this.tableLayoutPanel15.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
			((Control)this.tableLayoutPanel15).Size = new Size(788, 404);
			((Control)(object)this.tableLayoutPanel15).TabIndex = 2;
			this.label12.AutoSize = true;
			((Control)this.label12).BackColor = Color.Transparent;
			((Control)this.label12).Location = new System.Drawing.Point(3, 0);
			((Control)this.label12).Name = "label12";
			((Control)this.label12).Size = new Size(154, 20);
			((Control)(object)this.label12).TabIndex = 11;
			((Control)this.label12).Text = "请输入用户认证信息";
			this.label12.TextAlign = ContentAlignment.BottomLeft;
			((Control)this.myTable1).Anchor = AnchorStyles.None;
			((ScrollableControl)this.myTable1).AutoScroll = true;
			((Control)this.myTable1).AutoSize = true;
			((Control)this.myTable1).BackColor = Color.FromArgb(240, 240, 212);
			this.myTable1.ColumnCount = 3;
			this.myTable1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20f));
			this.myTable1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 40f));
			this.myTable1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 40f));
			this.myTable1.Controls.Add(this.txtAutoActivatePassword, 2, 2);
			this.myTable1.Controls.Add(this.label34, 1, 2);
			this.myTable1.Controls.Add(this.label33, 0, 2);
			this.myTable1.Controls.Add(this.label31, 1, 1);
			this.myTable1.Controls.Add(this.label16, 0, 1);
			this.myTable1.Controls.Add(this.label15, 2, 0);
			this.myTable1.Controls.Add(this.label14, 1, 0);
			this.myTable1.Controls.Add(this.txtAutoActivateUserName, 2, 1);
			this.myTable1.Controls.Add(this.label13, 0, 0);
			this.myTable1.ExcessContextDisplay = ExcessContextDisplay.None;
			((Control)this.myTable1).Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.myTable1.LastMultiIndex = -1;
			((Control)this.myTable1).Location = new System.Drawing.Point(74, 30);
			((Control)this.myTable1).Margin = new Padding(8);
			this.myTable1.MultiSelectEnable = false;
			this.myTable1.MyBackColorEvenRow = Color.FromArgb(233, 230, 177);
			this.myTable1.MyBackColorHeader = Color.FromArgb(203, 189, 128);
			this.myTable1.MyBackColorOddRow = Color.White;
			this.myTable1.MyBackColorSelected = Color.FromArgb(133, 121, 21);
			this.myTable1.MyRowHeight = 25;
			((MyTableLayoutPanel)this.myTable1).MyShowBorder = true;
			this.myTable1.MyShowHeader = true;
			this.myTable1.MyShowSeperator = true;
			((Control)this.myTable1).Name = "myTable1";
			((MyTableLayoutPanel)this.myTable1).RoundCornerBottom = true;
			((MyTableLayoutPanel)this.myTable1).RoundCornerTop = true;
			this.myTable1.RowCount = 3;
			this.myTable1.RowStyles.Add(new RowStyle(SizeType.Absolute, 25f));
			this.myTable1.RowStyles.Add(new RowStyle(SizeType.Absolute, 25f));
			this.myTable1.RowStyles.Add(new RowStyle(SizeType.Absolute, 25f));
			this.myTable1.SelectedIndex = -1;
			this.myTable1.SelectedIndexs = (System.Collections.Generic.List<int>)resources.GetObject("myTable1.SelectedIndexs");
			this.myTable1.SelectEnable = false;
			((Control)this.myTable1).Size = new Size(640, 75);
			((Control)(object)this.myTable1).TabIndex = 0;
			((Control)this.txtAutoActivatePassword).Anchor = AnchorStyles.None;
			((Control)this.txtAutoActivatePassword).Font = new Font("微软雅黑", 7.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
			((Control)this.txtAutoActivatePassword).Location = new System.Drawing.Point(387, 53);
			((Control)this.txtAutoActivatePassword).Name = "txtAutoActivatePassword";
			((Control)this.txtAutoActivatePassword).Size = new Size(250, 21);
			((Control)(object)this.txtAutoActivatePassword).TabIndex = 9;
			this.txtAutoActivatePassword.UseSystemPasswordChar = true;
			((Control)this.label34).Anchor = AnchorStyles.None;
			this.label34.AutoSize = true;
			((Control)this.label34).BackColor = Color.Transparent;
			((Control)this.label34).Location = new System.Drawing.Point(235, 52);
			((Control)this.label34).Name = "label34";
			((Control)this.label34).Size = new Size(42, 21);
			((Control)(object)this.label34).TabIndex = 7;
			((Control)this.label34).Text = "密码";
			((Control)this.label33).Anchor = AnchorStyles.None;
			this.label33.AutoSize = true;
			((Control)this.label33).BackColor = Color.Transparent;
			((Control)this.label33).Location = new System.Drawing.Point(54, 52);
			((Control)this.label33).Name = "label33";
			((Control)this.label33).Size = new Size(19, 21);
			((Control)(object)this.label33).TabIndex = 6;
			((Control)this.label33).Text = "2";
			((Control)this.label31).Anchor = AnchorStyles.None;
			this.label31.AutoSize = true;
			((Control)this.label31).BackColor = Color.Transparent;
			((Control)this.label31).Location = new System.Drawing.Point(227, 27);
			((Control)this.label31).Name = "label31";
			((Control)this.label31).Size = new Size(58, 21);
			((Control)(object)this.label31).TabIndex = 4;
			((Control)this.label31).Text = "用户名";
			((Control)this.label16).Anchor = AnchorStyles.None;
			this.label16.AutoSize = true;
			((Control)this.label16).BackColor = Color.Transparent;
			((Control)this.label16).Location = new System.Drawing.Point(54, 27);
			((Control)this.label16).Name = "label16";
			((Control)this.label16).Size = new Size(19, 21);
			((Control)(object)this.label16).TabIndex = 3;
			((Control)this.label16).Text = "1";
			((Control)this.label15).Anchor = AnchorStyles.None;
			this.label15.AutoSize = true;
			((Control)this.label15).BackColor = Color.Transparent;
			((Control)this.label15).ForeColor = Color.White;
			((Control)this.label15).Location = new System.Drawing.Point(485, 2);
			((Control)this.label15).Name = "label15";
			((Control)this.label15).Size = new Size(53, 21);
			((Control)(object)this.label15).TabIndex = 2;
			((Control)this.label15).Text = "Value";
			((Control)this.label14).Anchor = AnchorStyles.None;
			this.label14.AutoSize = true;
			((Control)this.label14).BackColor = Color.Transparent;
			((Control)this.label14).ForeColor = Color.White;
			((Control)this.label14).Location = new System.Drawing.Point(231, 2);
			((Control)this.label14).Name = "label14";
			((Control)this.label14).Size = new Size(50, 21);
			((Control)(object)this.label14).TabIndex = 1;
			((Control)this.label14).Text = "Lable";
			((Control)this.txtAutoActivateUserName).Anchor = AnchorStyles.None;
			((Control)this.txtAutoActivateUserName).Font = new Font("微软雅黑", 7.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
			((Control)this.txtAutoActivateUserName).Location = new System.Drawing.Point(387, 28);
			((Control)this.txtAutoActivateUserName).Name = "txtAutoActivateUserName";
			((Control)this.txtAutoActivateUserName).Size = new Size(250, 21);
			((Control)(object)this.txtAutoActivateUserName).TabIndex = 8;
			((Control)this.txtAutoActivateUserName).Text = "USER001";
			((Control)this.label13).Anchor = AnchorStyles.None;
			this.label13.AutoSize = true;
			((Control)this.label13).BackColor = Color.Transparent;
			((Control)this.label13).ForeColor = Color.White;
			((Control)this.label13).Location = new System.Drawing.Point(44, 2);
			((Control)this.label13).Name = "label13";
			((Control)this.label13).Size = new Size(40, 21);
			((Control)(object)this.label13).TabIndex = 0;
			((Control)this.label13).Text = "NO.";
			this.ManualActivatePage1.BackColor = Color.Transparent;
			this.ManualActivatePage1.Controls.Add(this.tableLayoutPanel10);
			this.ManualActivatePage1.Location = new System.Drawing.Point(0, 27);
			this.ManualActivatePage1.Name = "ManualActivatePage1";
			this.ManualActivatePage1.Padding = new Padding(3);
			this.ManualActivatePage1.Size = new Size(800, 591);
			this.ManualActivatePage1.TabIndex = 2;
			this.ManualActivatePage1.Text = "手动激活第1页";
			((Control)this.tableLayoutPanel10).AutoSize = true;
			this.tableLayoutPanel10.ColumnCount = 1;
			this.tableLayoutPanel10.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
			this.tableLayoutPanel10.Controls.Add(this.tableLayoutPanel11, 0, 0);
			this.tableLayoutPanel10.Controls.Add(this.tableLayoutPanel12, 0, 2);
			this.tableLayoutPanel10.Controls.Add(this.tableLayoutPanel13, 0, 1);
			this.tableLayoutPanel10.Dock = DockStyle.Fill;
			this.tableLayoutPanel10.Location = new System.Drawing.Point(3, 3);
			((Control)(object)this.tableLayoutPanel10).Name = "tableLayoutPanel10";
			this.tableLayoutPanel10.RowCount = 3;
			this.tableLayoutPanel10.RowStyles.Add(new RowStyle(SizeType.Percent, 20f));
			this.tableLayoutPanel10.RowStyles.Add(new RowStyle(SizeType.Percent, 60f));
			this.tableLayoutPanel10.RowStyles.Add(new RowStyle(SizeType.Percent, 20f));
			((Control)this.tableLayoutPanel10).Size = new Size(794, 585);
			((Control)(object)this.tableLayoutPanel10).TabIndex = 15;
			this.tableLayoutPanel11.ColumnCount = 1;
			this.tableLayoutPanel11.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
			this.tableLayoutPanel11.Controls.Add(this.flowLayoutPanel7, 0, 2);
			this.tableLayoutPanel11.Controls.Add(this.flowLayoutPanel8, 0, 1);
			this.tableLayoutPanel11.Controls.Add(this.flowLayoutPanel9, 0, 0);
			this.tableLayoutPanel11.Location = new System.Drawing.Point(3, 3);
			((Control)(object)this.tableLayoutPanel11).Name = "tableLayoutPanel11";
			this.tableLayoutPanel11.RowCount = 3;
			this.tableLayoutPanel11.RowStyles.Add(new RowStyle(SizeType.Absolute, 30f));
			this.tableLayoutPanel11.RowStyles.Add(new RowStyle(SizeType.Absolute, 30f));
			this.tableLayoutPanel11.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
			((Control)this.tableLayoutPanel11).Size = new Size(788, 84);
			((Control)(object)this.tableLayoutPanel11).TabIndex = 0;
			this.flowLayoutPanel7.Controls.Add(this.label17);
			this.flowLayoutPanel7.Controls.Add(this.lblNextActivateTime3);
			this.flowLayoutPanel7.Dock = DockStyle.Fill;
			this.flowLayoutPanel7.Location = new System.Drawing.Point(3, 63);
			((Control)this.flowLayoutPanel7).Name = "flowLayoutPanel7";
			((Control)this.flowLayoutPanel7).Size = new Size(782, 18);
			((Control)(object)this.flowLayoutPanel7).TabIndex = 2;
			this.label17.Anchor = AnchorStyles.Left;
			this.label17.AutoSize = true;
			this.label17.Location = new System.Drawing.Point(3, 0);
			((Control)this.label17).Name = "label17";
			((Control)this.label17).Size = new Size(154, 21);
			((Control)(object)this.label17).TabIndex = 0;
			((Control)this.label17).Text = "距离下次激活时间：";
			((Control)this.lblNextActivateTime3).Anchor = AnchorStyles.Left;
			((Control)this.lblNextActivateTime3).AutoSize = true;
			((Control)this.lblNextActivateTime3).Location = new System.Drawing.Point(163, 0);
			((Control)this.lblNextActivateTime3).Name = "lblNextActivateTime3";
			((Control)this.lblNextActivateTime3).Size = new Size(135, 21);
			((Control)(object)this.lblNextActivateTime3).TabIndex = 1;
			((Control)this.lblNextActivateTime3).Text = "10天5小时25分钟";
			this.flowLayoutPanel8.Controls.Add(this.label19);
			this.flowLayoutPanel8.Controls.Add(this.lblAccount3);
			this.flowLayoutPanel8.Dock = DockStyle.Fill;
			this.flowLayoutPanel8.Location = new System.Drawing.Point(3, 33);
			((Control)this.flowLayoutPanel8).Name = "flowLayoutPanel8";
			((Control)this.flowLayoutPanel8).Size = new Size(782, 24);
			((Control)(object)this.flowLayoutPanel8).TabIndex = 1;
			this.label19.Anchor = AnchorStyles.Left;
			this.label19.AutoSize = true;
			this.label19.Location = new System.Drawing.Point(3, 0);
			((Control)this.label19).Name = "label19";
			((Control)this.label19).Size = new Size(74, 21);
			((Control)(object)this.label19).TabIndex = 0;
			((Control)this.label19).Text = "账户名：";
			((Control)this.lblAccount3).Anchor = AnchorStyles.Left;
			((Control)this.lblAccount3).AutoSize = true;
			((Control)this.lblAccount3).Location = new System.Drawing.Point(83, 0);
			((Control)this.lblAccount3).Name = "lblAccount3";
			((Control)this.lblAccount3).Size = new Size(170, 21);
			((Control)(object)this.lblAccount3).TabIndex = 1;
			((Control)this.lblAccount3).Text = "示例经销商";
			this.flowLayoutPanel9.Controls.Add(this.label21);
			this.flowLayoutPanel9.Controls.Add(this.lblASC3);
			this.flowLayoutPanel9.Dock = DockStyle.Fill;
			this.flowLayoutPanel9.Location = new System.Drawing.Point(3, 3);
			((Control)this.flowLayoutPanel9).Name = "flowLayoutPanel9";
			((Control)this.flowLayoutPanel9).Size = new Size(782, 24);
			((Control)(object)this.flowLayoutPanel9).TabIndex = 0;
			this.label21.Anchor = AnchorStyles.Left;
			this.label21.AutoSize = true;
			this.label21.Location = new System.Drawing.Point(3, 0);
			((Control)this.label21).Name = "label21";
			((Control)this.label21).Size = new Size(89, 21);
			((Control)(object)this.label21).TabIndex = 0;
			((Control)this.label21).Text = "ASC名称：";
			((Control)this.lblASC3).Anchor = AnchorStyles.Left;
			((Control)this.lblASC3).AutoSize = true;
			((Control)this.lblASC3).Location = new System.Drawing.Point(98, 0);
			((Control)this.lblASC3).Name = "lblASC3";
			((Control)this.lblASC3).Size = new Size(73, 21);
			((Control)(object)this.lblASC3).TabIndex = 1;
			((Control)this.lblASC3).Text = "2100091";
			this.tableLayoutPanel12.ColumnCount = 2;
			this.tableLayoutPanel12.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
			this.tableLayoutPanel12.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
			this.tableLayoutPanel12.Controls.Add(this.label23, 0, 0);
			this.tableLayoutPanel12.Controls.Add(this.btnManualActivateExit1, 0, 1);
			this.tableLayoutPanel12.Controls.Add(this.btnManualActivateSure1, 1, 1);
			this.tableLayoutPanel12.Dock = DockStyle.Bottom;
			this.tableLayoutPanel12.Location = new System.Drawing.Point(0, 528);
			this.tableLayoutPanel12.Margin = new Padding(0, 3, 3, 3);
			((Control)(object)this.tableLayoutPanel12).Name = "tableLayoutPanel12";
			this.tableLayoutPanel12.RowCount = 2;
			this.tableLayoutPanel12.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
			this.tableLayoutPanel12.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
			((Control)this.tableLayoutPanel12).Size = new Size(791, 54);
			((Control)(object)this.tableLayoutPanel12).TabIndex = 1;
			((Control)this.label23).AutoSize = true;
			((Control)this.label23).BackColor = Color.Transparent;
			((Control)this.label23).Location = new System.Drawing.Point(3, 0);
			((Control)this.label23).Name = "label23";
			((Control)this.label23).Size = new Size(154, 20);
			((Control)(object)this.label23).TabIndex = 10;
			((Control)this.label23).Text = "请输入用户认证信息";
			((Control)this.btnManualActivateExit1).Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
			((Control)this.btnManualActivateExit1).Location = new System.Drawing.Point(3, 23);
			((Control)this.btnManualActivateExit1).Name = "btnManualActivateExit1";
			((Control)this.btnManualActivateExit1).Size = new Size(60, 28);
			((Control)(object)this.btnManualActivateExit1).TabIndex = 11;
			((Control)this.btnManualActivateExit1).Text = "退出";
			((ButtonBase)this.btnManualActivateExit1).UseVisualStyleBackColor = true;
			((Control)this.btnManualActivateExit1).Click += new System.EventHandler(btnManualActivateExit1_Click);
			((Control)this.btnManualActivateSure1).Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			((Control)this.btnManualActivateSure1).Location = new System.Drawing.Point(728, 23);
			((Control)this.btnManualActivateSure1).Name = "btnManualActivateSure1";
			((Control)this.btnManualActivateSure1).Size = new Size(60, 28);
			((Control)(object)this.btnManualActivateSure1).TabIndex = 12;
			((Control)this.btnManualActivateSure1).Text = "确定";
			((ButtonBase)this.btnManualActivateSure1).UseVisualStyleBackColor = true;
			((Control)this.btnManualActivateSure1).Click += new System.EventHandler(btnManualActivateSure1_Click);
			this.tableLayoutPanel13.ColumnCount = 1;
			this.tableLayoutPanel13.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
			this.tableLayoutPanel13.Controls.Add(this.myTable2, 0, 0);
			this.tableLayoutPanel13.Dock = DockStyle.Fill;
			this.tableLayoutPanel13.Location = new System.Drawing.Point(3, 120);
			((Control)this.tableLayoutPanel13).Name = "tableLayoutPanel13";
			this.tableLayoutPanel13.RowCount = 2;
			this.tableLayoutPanel13.RowStyles.Add(new RowStyle(SizeType.Percent, 41.16379f));
			this.tableLayoutPanel13.RowStyles.Add(new RowStyle(SizeType.Percent, 58.83621f));
			this.tableLayoutPanel13.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
			this.tableLayoutPanel13.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
			this.tableLayoutPanel13.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
			((Control)this.tableLayoutPanel13).Size = new Size(788, 345);
			((Control)(object)this.tableLayoutPanel13).TabIndex = 2;
			((Control)this.myTable2).Anchor = AnchorStyles.None;
			((ScrollableControl)this.myTable2).AutoScroll = true;
			((Control)this.myTable2).AutoSize = true;
			((Control)this.myTable2).BackColor = Color.FromArgb(240, 240, 212);
			this.myTable2.ColumnCount = 3;
			this.myTable2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20f));
			this.myTable2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 40f));
			this.myTable2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 40f));
			this.myTable2.Controls.Add(this.txtManualActivatePassword, 2, 2);
			this.myTable2.Controls.Add(this.label24, 1, 2);
			this.myTable2.Controls.Add(this.label25, 0, 2);
			this.myTable2.Controls.Add(this.label26, 1, 1);
			this.myTable2.Controls.Add(this.label27, 0, 1);
			this.myTable2.Controls.Add(this.label28, 2, 0);
			this.myTable2.Controls.Add(this.label29, 1, 0);
			this.myTable2.Controls.Add(this.label30, 0, 0);
			this.myTable2.Controls.Add(this.txtManualActivateUserName, 2, 1);
			this.myTable2.Controls.Add(this.label7, 0, 3);
			this.myTable2.Controls.Add(this.label9, 1, 3);
			this.myTable2.Controls.Add(this.comboBoxTimelimit, 2, 3);
			this.myTable2.ExcessContextDisplay = ExcessContextDisplay.None;
			((Control)this.myTable2).Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.myTable2.LastMultiIndex = -1;
			((Control)this.myTable2).Location = new System.Drawing.Point(74, 21);
			((Control)this.myTable2).Margin = new Padding(8);
			this.myTable2.MultiSelectEnable = false;
			this.myTable2.MyBackColorEvenRow = Color.FromArgb(233, 230, 177);
			this.myTable2.MyBackColorHeader = Color.FromArgb(203, 189, 128);
			this.myTable2.MyBackColorOddRow = Color.White;
			this.myTable2.MyBackColorSelected = Color.FromArgb(133, 121, 21);
			this.myTable2.MyRowHeight = 25;
			((MyTableLayoutPanel)this.myTable2).MyShowBorder = true;
			this.myTable2.MyShowHeader = true;
			this.myTable2.MyShowSeperator = true;
			((Control)this.myTable2).Name = "myTable2";
			((MyTableLayoutPanel)this.myTable2).RoundCornerBottom = true;
			((MyTableLayoutPanel)this.myTable2).RoundCornerTop = true;
			this.myTable2.RowCount = 4;
			this.myTable2.RowStyles.Add(new RowStyle(SizeType.Absolute, 25f));
			this.myTable2.RowStyles.Add(new RowStyle(SizeType.Absolute, 25f));
			this.myTable2.RowStyles.Add(new RowStyle(SizeType.Absolute, 25f));
			this.myTable2.RowStyles.Add(new RowStyle(SizeType.Absolute, 25f));
			this.myTable2.SelectedIndex = -1;
			this.myTable2.SelectedIndexs = (System.Collections.Generic.List<int>)resources.GetObject("myTable2.SelectedIndexs");
			this.myTable2.SelectEnable = false;
			((Control)this.myTable2).Size = new Size(640, 100);
			((Control)(object)this.myTable2).TabIndex = 0;
			((Control)this.txtManualActivatePassword).Anchor = AnchorStyles.None;
			((Control)this.txtManualActivatePassword).Font = new Font("微软雅黑", 7.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
			((Control)this.txtManualActivatePassword).Location = new System.Drawing.Point(387, 53);
			((Control)this.txtManualActivatePassword).Name = "txtManualActivatePassword";
			((Control)this.txtManualActivatePassword).Size = new Size(250, 21);
			((Control)(object)this.txtManualActivatePassword).TabIndex = 9;
			this.txtManualActivatePassword.UseSystemPasswordChar = true;
			((Control)this.label24).Anchor = AnchorStyles.None;
			this.label24.AutoSize = true;
			((Control)this.label24).BackColor = Color.Transparent;
			((Control)this.label24).Location = new System.Drawing.Point(235, 52);
			((Control)this.label24).Name = "label24";
			((Control)this.label24).Size = new Size(42, 21);
			((Control)(object)this.label24).TabIndex = 7;
			((Control)this.label24).Text = "密码";
			((Control)this.label25).Anchor = AnchorStyles.None;
			this.label25.AutoSize = true;
			((Control)this.label25).BackColor = Color.Transparent;
			((Control)this.label25).Location = new System.Drawing.Point(54, 52);
			((Control)this.label25).Name = "label25";
			((Control)this.label25).Size = new Size(19, 21);
			((Control)(object)this.label25).TabIndex = 6;
			((Control)this.label25).Text = "2";
			((Control)this.label26).Anchor = AnchorStyles.None;
			this.label26.AutoSize = true;
			((Control)this.label26).BackColor = Color.Transparent;
			((Control)this.label26).Location = new System.Drawing.Point(227, 27);
			((Control)this.label26).Name = "label26";
			((Control)this.label26).Size = new Size(58, 21);
			((Control)(object)this.label26).TabIndex = 4;
			((Control)this.label26).Text = "用户名";
			((Control)this.label27).Anchor = AnchorStyles.None;
			this.label27.AutoSize = true;
			((Control)this.label27).BackColor = Color.Transparent;
			((Control)this.label27).Location = new System.Drawing.Point(54, 27);
			((Control)this.label27).Name = "label27";
			((Control)this.label27).Size = new Size(19, 21);
			((Control)(object)this.label27).TabIndex = 3;
			((Control)this.label27).Text = "1";
			((Control)this.label28).Anchor = AnchorStyles.None;
			this.label28.AutoSize = true;
			((Control)this.label28).BackColor = Color.Transparent;
			((Control)this.label28).ForeColor = Color.White;
			((Control)this.label28).Location = new System.Drawing.Point(485, 2);
			((Control)this.label28).Name = "label28";
			((Control)this.label28).Size = new Size(53, 21);
			((Control)(object)this.label28).TabIndex = 2;
			((Control)this.label28).Text = "Value";
			((Control)this.label29).Anchor = AnchorStyles.None;
			this.label29.AutoSize = true;
			((Control)this.label29).BackColor = Color.Transparent;
			((Control)this.label29).ForeColor = Color.White;
			((Control)this.label29).Location = new System.Drawing.Point(231, 2);
			((Control)this.label29).Name = "label29";
			((Control)this.label29).Size = new Size(50, 21);
			((Control)(object)this.label29).TabIndex = 1;
			((Control)this.label29).Text = "Lable";
			((Control)this.label30).Anchor = AnchorStyles.None;
			this.label30.AutoSize = true;
			((Control)this.label30).BackColor = Color.Transparent;
			((Control)this.label30).ForeColor = Color.White;
			((Control)this.label30).Location = new System.Drawing.Point(44, 2);
			((Control)this.label30).Name = "label30";
			((Control)this.label30).Size = new Size(40, 21);
			((Control)(object)this.label30).TabIndex = 0;
			((Control)this.label30).Text = "NO.";
			((Control)this.txtManualActivateUserName).Anchor = AnchorStyles.None;
			((Control)this.txtManualActivateUserName).Font = new Font("微软雅黑", 7.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
			((Control)this.txtManualActivateUserName).Location = new System.Drawing.Point(387, 28);
			((Control)this.txtManualActivateUserName).Name = "txtManualActivateUserName";
			((Control)this.txtManualActivateUserName).Size = new Size(250, 21);
			((Control)(object)this.txtManualActivateUserName).TabIndex = 8;
			((Control)this.txtManualActivateUserName).Text = "USER001";
			((Control)this.label7).Anchor = AnchorStyles.None;
			this.label7.AutoSize = true;
			((Control)this.label7).BackColor = Color.Transparent;
			((Control)this.label7).Location = new System.Drawing.Point(54, 77);
			((Control)this.label7).Name = "label7";
			((Control)this.label7).Size = new Size(19, 21);
			((Control)(object)this.label7).TabIndex = 6;
			((Control)this.label7).Text = "3";
			((Control)this.label9).Anchor = AnchorStyles.None;
			this.label9.AutoSize = true;
			((Control)this.label9).BackColor = Color.Transparent;
			((Control)this.label9).Location = new System.Drawing.Point(219, 77);
			((Control)this.label9).Name = "label9";
			((Control)this.label9).Size = new Size(74, 21);
			((Control)(object)this.label9).TabIndex = 7;
			((Control)this.label9).Text = "激活期限";
			this.comboBoxTimelimit.FormattingEnabled = true;
			this.comboBoxTimelimit.Items.AddRange(new object[1]
			{
				"2WEEKS"
			});
			((Control)this.comboBoxTimelimit).Location = new System.Drawing.Point(387, 78);
			((Control)this.comboBoxTimelimit).Name = "comboBoxTimelimit";
			((Control)this.comboBoxTimelimit).Size = new Size(250, 29);
			((Control)(object)this.comboBoxTimelimit).TabIndex = 10;
			this.ManualActivatePage2.BackColor = Color.Transparent;
			this.ManualActivatePage2.Controls.Add(this.tableLayoutPanel14);
			this.ManualActivatePage2.Location = new System.Drawing.Point(0, 27);
			this.ManualActivatePage2.Name = "ManualActivatePage2";
			this.ManualActivatePage2.Padding = new Padding(3);
			this.ManualActivatePage2.Size = new Size(800, 591);
			this.ManualActivatePage2.TabIndex = 3;
			this.ManualActivatePage2.Text = "手动激活第2页";
			((Control)this.tableLayoutPanel14).AutoSize = true;
			this.tableLayoutPanel14.ColumnCount = 1;
			this.tableLayoutPanel14.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
			this.tableLayoutPanel14.Controls.Add(this.tableLayoutPanel16, 0, 0);
			this.tableLayoutPanel14.Controls.Add(this.tableLayoutPanel18, 0, 1);
			this.tableLayoutPanel14.Controls.Add(this.tableLayoutPanel17, 0, 2);
			this.tableLayoutPanel14.Dock = DockStyle.Fill;
			this.tableLayoutPanel14.Location = new System.Drawing.Point(3, 3);
			((Control)this.tableLayoutPanel14).Name = "tableLayoutPanel14";
			this.tableLayoutPanel14.RowCount = 3;
			this.tableLayoutPanel14.RowStyles.Add(new RowStyle(SizeType.Absolute, 120f));
			this.tableLayoutPanel14.RowStyles.Add(new RowStyle(SizeType.Percent, 81.42857f));
			this.tableLayoutPanel14.RowStyles.Add(new RowStyle(SizeType.Percent, 18.57143f));
			((Control)this.tableLayoutPanel14).Size = new Size(794, 585);
			((Control)(object)this.tableLayoutPanel14).TabIndex = 16;
			this.tableLayoutPanel16.ColumnCount = 1;
			this.tableLayoutPanel16.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
			this.tableLayoutPanel16.Controls.Add(this.flowLayoutPanel11, 0, 2);
			this.tableLayoutPanel16.Controls.Add(this.flowLayoutPanel12, 0, 1);
			this.tableLayoutPanel16.Controls.Add(this.flowLayoutPanel13, 0, 0);
			this.tableLayoutPanel16.Location = new System.Drawing.Point(3, 3);
			((Control)(object)this.tableLayoutPanel16).Name = "tableLayoutPanel16";
			this.tableLayoutPanel16.RowCount = 3;
			this.tableLayoutPanel16.RowStyles.Add(new RowStyle(SizeType.Absolute, 30f));
			this.tableLayoutPanel16.RowStyles.Add(new RowStyle(SizeType.Absolute, 30f));
			this.tableLayoutPanel16.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
			((Control)this.tableLayoutPanel16).Size = new Size(788, 84);
			((Control)(object)this.tableLayoutPanel16).TabIndex = 0;
			this.flowLayoutPanel11.Controls.Add(this.label32);
			this.flowLayoutPanel11.Controls.Add(this.lblNextActivateTime4);
			this.flowLayoutPanel11.Dock = DockStyle.Fill;
			this.flowLayoutPanel11.Location = new System.Drawing.Point(3, 63);
			((Control)this.flowLayoutPanel11).Name = "flowLayoutPanel11";
			((Control)this.flowLayoutPanel11).Size = new Size(782, 18);
			((Control)(object)this.flowLayoutPanel11).TabIndex = 2;
			this.label32.Anchor = AnchorStyles.Left;
			this.label32.AutoSize = true;
			this.label32.Location = new System.Drawing.Point(3, 0);
			((Control)this.label32).Name = "label32";
			((Control)this.label32).Size = new Size(154, 21);
			((Control)(object)this.label32).TabIndex = 0;
			((Control)this.label32).Text = "距离下次激活时间：";
			((Control)this.lblNextActivateTime4).Anchor = AnchorStyles.Left;
			((Control)this.lblNextActivateTime4).AutoSize = true;
			((Control)this.lblNextActivateTime4).Location = new System.Drawing.Point(163, 0);
			((Control)this.lblNextActivateTime4).Name = "lblNextActivateTime4";
			((Control)this.lblNextActivateTime4).Size = new Size(135, 21);
			((Control)(object)this.lblNextActivateTime4).TabIndex = 1;
			((Control)this.lblNextActivateTime4).Text = "10天5小时25分钟";
			this.flowLayoutPanel12.Controls.Add(this.label36);
			this.flowLayoutPanel12.Controls.Add(this.lblAccount4);
			this.flowLayoutPanel12.Dock = DockStyle.Fill;
			this.flowLayoutPanel12.Location = new System.Drawing.Point(3, 33);
			((Control)this.flowLayoutPanel12).Name = "flowLayoutPanel12";
			((Control)this.flowLayoutPanel12).Size = new Size(782, 24);
			((Control)(object)this.flowLayoutPanel12).TabIndex = 1;
			this.label36.Anchor = AnchorStyles.Left;
			this.label36.AutoSize = true;
			this.label36.Location = new System.Drawing.Point(3, 0);
			((Control)this.label36).Name = "label36";
			((Control)this.label36).Size = new Size(74, 21);
			((Control)(object)this.label36).TabIndex = 0;
			((Control)this.label36).Text = "账户名：";
			((Control)this.lblAccount4).Anchor = AnchorStyles.Left;
			((Control)this.lblAccount4).AutoSize = true;
			((Control)this.lblAccount4).Location = new System.Drawing.Point(83, 0);
			((Control)this.lblAccount4).Name = "lblAccount4";
			((Control)this.lblAccount4).Size = new Size(170, 21);
			((Control)(object)this.lblAccount4).TabIndex = 1;
			((Control)this.lblAccount4).Text = "示例经销商";
			this.flowLayoutPanel13.Controls.Add(this.label38);
			this.flowLayoutPanel13.Controls.Add(this.lblASC4);
			this.flowLayoutPanel13.Dock = DockStyle.Fill;
			this.flowLayoutPanel13.Location = new System.Drawing.Point(3, 3);
			((Control)this.flowLayoutPanel13).Name = "flowLayoutPanel13";
			((Control)this.flowLayoutPanel13).Size = new Size(782, 24);
			((Control)(object)this.flowLayoutPanel13).TabIndex = 0;
			this.label38.Anchor = AnchorStyles.Left;
			this.label38.AutoSize = true;
			this.label38.Location = new System.Drawing.Point(3, 0);
			((Control)this.label38).Name = "label38";
			((Control)this.label38).Size = new Size(89, 21);
			((Control)(object)this.label38).TabIndex = 0;
			((Control)this.label38).Text = "ASC名称：";
			((Control)this.lblASC4).Anchor = AnchorStyles.Left;
			((Control)this.lblASC4).AutoSize = true;
			((Control)this.lblASC4).Location = new System.Drawing.Point(98, 0);
			((Control)this.lblASC4).Name = "lblASC4";
			((Control)this.lblASC4).Size = new Size(73, 21);
			((Control)(object)this.lblASC4).TabIndex = 1;
			((Control)this.lblASC4).Text = "2100091";
			((Control)(object)this.tableLayoutPanel18).BackColor = Color.Transparent;
			this.tableLayoutPanel18.ColumnCount = 1;
			this.tableLayoutPanel18.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
			this.tableLayoutPanel18.Controls.Add(this.panel1, 0, 0);
			this.tableLayoutPanel18.Controls.Add(this.myTable3, 0, 1);
			this.tableLayoutPanel18.Dock = DockStyle.Fill;
			this.tableLayoutPanel18.Location = new System.Drawing.Point(3, 123);
			((Control)this.tableLayoutPanel18).Name = "tableLayoutPanel18";
			this.tableLayoutPanel18.RowCount = 2;
			this.tableLayoutPanel18.RowStyles.Add(new RowStyle(SizeType.Percent, 80.81364f));
			this.tableLayoutPanel18.RowStyles.Add(new RowStyle(SizeType.Percent, 19.18636f));
			this.tableLayoutPanel18.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
			((Control)this.tableLayoutPanel18).Size = new Size(788, 372);
			((Control)(object)this.tableLayoutPanel18).TabIndex = 2;
			((Control)this.panel1).BackColor = Color.Transparent;
			((Control)this.panel1).Controls.Add(this.label11);
			((Control)this.panel1).Controls.Add(this.labelActiTimespan);
			((Control)this.panel1).Controls.Add(this.labelMServiceID);
			((Control)this.panel1).Controls.Add(this.labelMProductVID);
			((Control)this.panel1).Controls.Add(this.labelMComputerID);
			((Control)this.panel1).Controls.Add(this.labelMUser);
			((Control)this.panel1).Controls.Add(this.label46);
			((Control)this.panel1).Controls.Add(this.label45);
			((Control)this.panel1).Controls.Add(this.label44);
			((Control)this.panel1).Dock = DockStyle.Fill;
			((Control)this.panel1).Location = new System.Drawing.Point(3, 3);
			((Control)this.panel1).Name = "panel1";
			((Control)this.panel1).Size = new Size(782, 294);
			((Control)(object)this.panel1).TabIndex = 1;
			((Control)this.label11).Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			((Control)this.label11).Location = new System.Drawing.Point(245, 42);
			((Control)this.label11).Name = "label11";
			((Control)this.label11).Size = new Size(436, 57);
			((Control)(object)this.label11).TabIndex = 8;
			((Control)this.label11).Text = "https://licensing.example/portal/Logout.do?action=welcome\r\n";
			this.label11.TextAlign = ContentAlignment.MiddleLeft;
			((Control)this.labelActiTimespan).AutoSize = true;
			((Control)this.labelActiTimespan).Location = new System.Drawing.Point(309, 252);
			((Control)this.labelActiTimespan).Name = "labelActiTimespan";
			((Control)this.labelActiTimespan).Size = new Size(116, 21);
			((Control)(object)this.labelActiTimespan).TabIndex = 7;
			((Control)this.labelActiTimespan).Text = "有效期：1DAY";
			((Control)this.labelMServiceID).AutoSize = true;
			((Control)this.labelMServiceID).Location = new System.Drawing.Point(288, 221);
			((Control)this.labelMServiceID).Name = "labelMServiceID";
			((Control)this.labelMServiceID).Size = new Size(183, 21);
			((Control)(object)this.labelMServiceID).TabIndex = 6;
			((Control)this.labelMServiceID).Text = "请求服务器编码：11609";
			((Control)this.labelMProductVID).AutoSize = true;
			((Control)this.labelMProductVID).Location = new System.Drawing.Point(327, 188);
			((Control)this.labelMProductVID).Name = "labelMProductVID";
			((Control)this.labelMProductVID).Size = new Size(165, 21);
			((Control)(object)this.labelMProductVID).TabIndex = 5;
			((Control)this.labelMProductVID).Text = "软件编号：ELVABEX-2.09";
			((Control)this.labelMComputerID).AutoSize = true;
			((Control)this.labelMComputerID).Location = new System.Drawing.Point(314, 155);
			((Control)this.labelMComputerID).Name = "labelMComputerID";
			((Control)this.labelMComputerID).Size = new Size(178, 21);
			((Control)(object)this.labelMComputerID).TabIndex = 4;
			((Control)this.labelMComputerID).Text = "计算机编号：51727457";
			((Control)this.labelMUser).AutoSize = true;
			((Control)this.labelMUser).Location = new System.Drawing.Point(339, 122);
			((Control)this.labelMUser).Name = "labelMUser";
			((Control)this.labelMUser).Size = new Size(132, 21);
			((Control)(object)this.labelMUser).TabIndex = 3;
			((Control)this.labelMUser).Text = "用户名：USER0001";
			((Control)this.label46).AutoSize = true;
			((Control)this.label46).Location = new System.Drawing.Point(300, 89);
			((Control)this.label46).Name = "label46";
			((Control)this.label46).Size = new Size(250, 21);
			((Control)(object)this.label46).TabIndex = 2;
			((Control)this.label46).Text = "以下信息需要提供用以手动激活：";
			((Control)this.label45).Location = new System.Drawing.Point(245, 20);
			((Control)this.label45).Name = "label45";
			((Control)this.label45).Size = new Size(346, 21);
			((Control)(object)this.label45).TabIndex = 1;
			((Control)this.label45).Text = "请联系厂商售后支持部门，或者访问：\r\n\r\n";
			this.label45.TextAlign = ContentAlignment.MiddleCenter;
			((Control)this.label44).AutoSize = true;
			((Control)this.label44).Location = new System.Drawing.Point(277, 0);
			((Control)this.label44).Name = "label44";
			((Control)this.label44).Size = new Size(314, 21);
			((Control)(object)this.label44).TabIndex = 0;
			((Control)this.label44).Text = "为了完成激活步骤，请按照以下步骤继续：";
			((Control)this.myTable3).Anchor = AnchorStyles.Bottom;
			((ScrollableControl)this.myTable3).AutoScroll = true;
			((Control)this.myTable3).AutoSize = true;
			((Control)this.myTable3).BackColor = Color.FromArgb(240, 240, 212);
			this.myTable3.ColumnCount = 2;
			this.myTable3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 30f));
			this.myTable3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 70f));
			this.myTable3.Controls.Add(this.label43, 0, 1);
			this.myTable3.Controls.Add(this.label42, 1, 0);
			this.myTable3.Controls.Add(this.label41, 0, 0);
			this.myTable3.Controls.Add(this.txtActivateNumber, 1, 1);
			this.myTable3.ExcessContextDisplay = ExcessContextDisplay.None;
			((Control)this.myTable3).Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.myTable3.LastMultiIndex = -1;
			((Control)this.myTable3).Location = new System.Drawing.Point(105, 317);
			((Control)this.myTable3).Margin = new Padding(5);
			this.myTable3.MultiSelectEnable = false;
			this.myTable3.MyBackColorEvenRow = Color.FromArgb(233, 230, 177);
			this.myTable3.MyBackColorHeader = Color.FromArgb(203, 189, 128);
			this.myTable3.MyBackColorOddRow = Color.White;
			this.myTable3.MyBackColorSelected = Color.FromArgb(133, 121, 21);
			this.myTable3.MyRowHeight = 25;
			((MyTableLayoutPanel)this.myTable3).MyShowBorder = true;
			this.myTable3.MyShowHeader = true;
			this.myTable3.MyShowSeperator = true;
			((Control)this.myTable3).Name = "myTable3";
			((MyTableLayoutPanel)this.myTable3).RoundCornerBottom = false;
			((MyTableLayoutPanel)this.myTable3).RoundCornerTop = false;
			this.myTable3.RowCount = 2;
			this.myTable3.RowStyles.Add(new RowStyle(SizeType.Absolute, 25f));
			this.myTable3.RowStyles.Add(new RowStyle(SizeType.Absolute, 25f));
			this.myTable3.SelectedIndex = -1;
			this.myTable3.SelectedIndexs = (System.Collections.Generic.List<int>)resources.GetObject("myTable3.SelectedIndexs");
			this.myTable3.SelectEnable = false;
			((Control)this.myTable3).Size = new Size(577, 50);
			((Control)(object)this.myTable3).TabIndex = 0;
			((Control)this.label43).Anchor = AnchorStyles.None;
			this.label43.AutoSize = true;
			((Control)this.label43).BackColor = Color.Transparent;
			((Control)this.label43).Location = new System.Drawing.Point(57, 27);
			((Control)this.label43).Name = "label43";
			((Control)this.label43).Size = new Size(58, 21);
			((Control)(object)this.label43).TabIndex = 2;
			((Control)this.label43).Text = "激活码";
			((Control)this.label42).Anchor = AnchorStyles.None;
			this.label42.AutoSize = true;
			((Control)this.label42).BackColor = Color.Transparent;
			((Control)this.label42).ForeColor = Color.White;
			((Control)this.label42).Location = new System.Drawing.Point(348, 2);
			((Control)this.label42).Name = "label42";
			((Control)this.label42).Size = new Size(53, 21);
			((Control)(object)this.label42).TabIndex = 1;
			((Control)this.label42).Text = "Value";
			((Control)this.label41).Anchor = AnchorStyles.None;
			this.label41.AutoSize = true;
			((Control)this.label41).BackColor = Color.Transparent;
			((Control)this.label41).ForeColor = Color.White;
			((Control)this.label41).Location = new System.Drawing.Point(61, 2);
			((Control)this.label41).Name = "label41";
			((Control)this.label41).Size = new Size(50, 21);
			((Control)(object)this.label41).TabIndex = 0;
			((Control)this.label41).Text = "Label";
			((Control)this.txtActivateNumber).Anchor = AnchorStyles.None;
			((Control)this.txtActivateNumber).Font = new Font("微软雅黑", 7.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
			((Control)this.txtActivateNumber).Location = new System.Drawing.Point(175, 27);
			this.txtActivateNumber.Margin = new Padding(2);
			this.txtActivateNumber.MaxLength = 32;
			((Control)this.txtActivateNumber).Name = "txtActivateNumber";
			((Control)this.txtActivateNumber).Size = new Size(400, 21);
			((Control)(object)this.txtActivateNumber).TabIndex = 3;
			((Control)this.txtActivateNumber).Text = "YOURACTIVATIONCODE";
			((Control)this.txtActivateNumber).TextChanged += new System.EventHandler(txtActivateNumber_TextChanged);
			((Control)this.txtActivateNumber).KeyPress += new System.Windows.Forms.KeyPressEventHandler(txtActivateNumber_KeyPress);
			this.tableLayoutPanel17.ColumnCount = 2;
			this.tableLayoutPanel17.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
			this.tableLayoutPanel17.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
			this.tableLayoutPanel17.Controls.Add(this.label40, 0, 0);
			this.tableLayoutPanel17.Controls.Add(this.btnManualActivateExit2, 0, 1);
			this.tableLayoutPanel17.Controls.Add(this.btnManualActivateSure2, 1, 1);
			this.tableLayoutPanel17.Dock = DockStyle.Bottom;
			this.tableLayoutPanel17.Location = new System.Drawing.Point(0, 528);
			this.tableLayoutPanel17.Margin = new Padding(0, 3, 3, 3);
			((Control)this.tableLayoutPanel17).Name = "tableLayoutPanel17";
			this.tableLayoutPanel17.RowCount = 2;
			this.tableLayoutPanel17.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
			this.tableLayoutPanel17.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
			((Control)this.tableLayoutPanel17).Size = new Size(791, 54);
			((Control)(object)this.tableLayoutPanel17).TabIndex = 1;
			this.label40.AutoSize = true;
			((Control)this.label40).BackColor = Color.Transparent;
			((Control)this.label40).Location = new System.Drawing.Point(3, 0);
			((Control)this.label40).Name = "label40";
			((Control)this.label40).Size = new Size(122, 20);
			((Control)(object)this.label40).TabIndex = 10;
			((Control)this.label40).Text = "手动输入激活码";
			((Control)this.btnManualActivateExit2).Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
			((Control)this.btnManualActivateExit2).Location = new System.Drawing.Point(3, 23);
			((Control)this.btnManualActivateExit2).Name = "btnManualActivateExit2";
			((Control)this.btnManualActivateExit2).Size = new Size(60, 28);
			((Control)(object)this.btnManualActivateExit2).TabIndex = 11;
			((Control)this.btnManualActivateExit2).Text = "退出";
			((ButtonBase)this.btnManualActivateExit2).UseVisualStyleBackColor = true;
			((Control)this.btnManualActivateExit2).Click += new System.EventHandler(btnManualActivateExit2_Click);
			((Control)this.btnManualActivateSure2).Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			((Control)this.btnManualActivateSure2).Location = new System.Drawing.Point(728, 23);
			((Control)this.btnManualActivateSure2).Name = "btnManualActivateSure2";
			((Control)this.btnManualActivateSure2).Size = new Size(60, 28);
			((Control)(object)this.btnManualActivateSure2).TabIndex = 12;
			((Control)this.btnManualActivateSure2).Text = "确定";
			((ButtonBase)this.btnManualActivateSure2).UseVisualStyleBackColor = true;
			((Control)this.btnManualActivateSure2).Click += new System.EventHandler(btnManualActivateSure2_Click);
			base.AutoScaleDimensions = new SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			((Control)this).BackgroundImage = VDS.Properties.Resources.Dlg857X688;
			((Control)this).BackgroundImageLayout = ImageLayout.Stretch;
			((Form)this).ClientSize = new Size(857, 688);
			((Control)this).Controls.Add((System.Windows.Forms.Control)(object)this.tableLayoutPanel1);
			this.DoubleBuffered = true;
			((Form)this).FormBorderStyle = FormBorderStyle.None;
			((Form)this).Name = "ActivateForm";
			((Form)this).StartPosition = FormStartPosition.CenterScreen;
			((Control)this).Text = "ActivateForm";
			((Form)this).Load += new System.EventHandler(Activate_Load);
			((Control)this).KeyDown += new System.Windows.Forms.KeyEventHandler(ActivateForm_KeyDown);
			this.flowLayoutPanel10.ResumeLayout(false);
			this.flowLayoutPanel10.PerformLayout();
			this.tableLayoutPanel1.ResumeLayout(false);
			((Control)this.myTabControl1).ResumeLayout(false);
			this.DefaultPage.ResumeLayout(false);
			this.DefaultPage.PerformLayout();
			((Control)(object)this.tableLayoutPanel2).ResumeLayout(false);
			((Control)(object)this.tableLayoutPanel3).ResumeLayout(false);
			this.flowLayoutPanel3.ResumeLayout(false);
			this.flowLayoutPanel3.PerformLayout();
			this.flowLayoutPanel2.ResumeLayout(false);
			this.flowLayoutPanel2.PerformLayout();
			this.flowLayoutPanel1.ResumeLayout(false);
			this.flowLayoutPanel1.PerformLayout();
			((Control)(object)this.tableLayoutPanel5).ResumeLayout(false);
			((Control)(object)this.tableLayoutPanel5).PerformLayout();
			((Control)(object)this.tableLayoutPanel6).ResumeLayout(false);
			((Control)(object)this.tableLayoutPanel6).PerformLayout();
			this.AutoActivatePage1.ResumeLayout(false);
			this.AutoActivatePage1.PerformLayout();
			((Control)(object)this.tableLayoutPanel7).ResumeLayout(false);
			((Control)(object)this.tableLayoutPanel8).ResumeLayout(false);
			this.flowLayoutPanel4.ResumeLayout(false);
			this.flowLayoutPanel4.PerformLayout();
			this.flowLayoutPanel5.ResumeLayout(false);
			this.flowLayoutPanel5.PerformLayout();
			this.flowLayoutPanel6.ResumeLayout(false);
			this.flowLayoutPanel6.PerformLayout();
			((Control)(object)this.tableLayoutPanel9).ResumeLayout(false);
			this.tableLayoutPanel15.ResumeLayout(false);
			this.tableLayoutPanel15.PerformLayout();
			((Control)this.myTable1).ResumeLayout(false);
			((Control)this.myTable1).PerformLayout();
			this.ManualActivatePage1.ResumeLayout(false);
			this.ManualActivatePage1.PerformLayout();
			((Control)(object)this.tableLayoutPanel10).ResumeLayout(false);
			((Control)(object)this.tableLayoutPanel11).ResumeLayout(false);
			this.flowLayoutPanel7.ResumeLayout(false);
			this.flowLayoutPanel7.PerformLayout();
			this.flowLayoutPanel8.ResumeLayout(false);
			this.flowLayoutPanel8.PerformLayout();
			this.flowLayoutPanel9.ResumeLayout(false);
			this.flowLayoutPanel9.PerformLayout();
			((Control)(object)this.tableLayoutPanel12).ResumeLayout(false);
			((Control)(object)this.tableLayoutPanel12).PerformLayout();
			((Control)(object)this.tableLayoutPanel13).ResumeLayout(false);
			((Control)(object)this.tableLayoutPanel13).PerformLayout();
			((Control)this.myTable2).ResumeLayout(false);
			((Control)this.myTable2).PerformLayout();
			this.ManualActivatePage2.ResumeLayout(false);
			this.ManualActivatePage2.PerformLayout();
			((Control)(object)this.tableLayoutPanel14).ResumeLayout(false);
			((Control)(object)this.tableLayoutPanel16).ResumeLayout(false);
			this.flowLayoutPanel11.ResumeLayout(false);
			this.flowLayoutPanel11.PerformLayout();
			this.flowLayoutPanel12.ResumeLayout(false);
			this.flowLayoutPanel12.PerformLayout();
			this.flowLayoutPanel13.ResumeLayout(false);
			this.flowLayoutPanel13.PerformLayout();
			((Control)(object)this.tableLayoutPanel18).ResumeLayout(false);
			((Control)(object)this.tableLayoutPanel18).PerformLayout();
			((Control)this.panel1).ResumeLayout(false);
			((Control)this.panel1).PerformLayout();
			((Control)this.myTable3).ResumeLayout(false);
			((Control)this.myTable3).PerformLayout();
			((Control)(object)this.tableLayoutPanel17).ResumeLayout(false);
			((Control)(object)this.tableLayoutPanel17).PerformLayout();
			base.ResumeLayout(false);
		}
	}
}
