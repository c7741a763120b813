/*
 * Drives the step-by-step liquid-and-gas shortcut wizard on the myTabControl4 tab pages for four
 * procedures (BP13, ZP11, AP12, AP11), and handles a few buttons on the shortcut and self-check
 * pages. Each GotoLiquid_* method moves the wizard forward by one page per call. It reads the name
 * of the selected tab, runs the device step that belongs to that page, and selects the next page
 * on success or tabPageABSError on failure. The StepStart call fills the shared field family, and
 * every later step call reads it, so the start page must run before any numbered step. The form is
 * disabled while device steps run, and each finally block enables it again.
 */
namespace VDS.Pages_Shortcut
{
	using A5_access.Utils;
	using System;
	using VDS.Common;
	using VDS.Common.Forms;
	using VDS.Ctrls;
	using VDS.Dico;
	using VDS.Sentences;
	using VDS.Shortcut;
	using VDS.Units;
	using VDS.Utils;

	public partial class Others : BaseUserControl
	{
		/// <summary>
		/// Runs the BP13 wizard, which calls a separate Step1..Step4 method on the shared
		/// m_ShortcutElseLiquidAndGas_BP12_BP13 field for each stage. It ends with an extra
		/// StepLast call from tabPageABSStep4_4, and that call decides between the success page and
		/// the error page. Example trace: on tabPageABS3 a click selects tabPageABSStep1_1. The
		/// next click runs Step1 and FireCycle(25) and, if the device is still connected, selects
		/// tabPageABSStep1_3. The click after that selects tabPageABSStep2_1. The _2 pages are
		/// skipped by this path.
		/// </summary>
		private void GotoLiquid_BP13()
		{
			// Passes false to the shortcut UI helper as soon as the wizard is entered;
			// vdsButton7_Click later passes true to it when the user leaves.
			TabLogicJumpHelper.UILogicOfShortcut(false);
			// The try/finally makes sure VDSForm is enabled again whatever branch runs, including
			// the early returns below and any exception thrown by a device step.
			try
			{
				// This holds the text that a failing step returns through its out parameter; it is
				// shown in lblABSError.
				string errorText = "";
				if (this.myTabControl4.SelectedTab.Name == "tabPageABS1")
				{
					this.vdsButtonABSNext.Text = VdsString.GetVdsString(24);
					this.myTabControl4.SelectTab("tabPageABS2");
				}
				else if (this.myTabControl4.SelectedTab.Name == "tabPageABS2")
				{
					VDSCenter.VDSForm.Enabled = false;
					// StepStart writes the family field through its out parameter. Every numbered
					// step below reads that value, so this page has to run first in a session.
					if (this.m_ShortcutElseLiquidAndGas_BP12_BP13.LiquidAndGas_BP13_StepStart(out this.family, out errorText))
					{
						this.myTabControl4.SelectTab("tabPageABS3");
					}
					else
					{
						// Each failure follows the same pattern: show the step's text, move to the
						// error page, and stop the log with false. A later click on the error page
						// then returns to the start.
						this.lblABSError.Text = errorText;
						this.myTabControl4.SelectTab("tabPageABSError");
						ThreadSafetyUIHelper.ChangeControlText(this.vdsButtonABSNext, VdsString.GetVdsString(24));
						VDSCore.StrongLogManager.StopLog(false);
					}
				}
				else if (this.myTabControl4.SelectedTab.Name == "tabPageABS3")
				{
					this.myTabControl4.SelectTab("tabPageABSStep1_1");
				}
				else if (this.myTabControl4.SelectedTab.Name == "tabPageABSStep1_1")
				{
					VDSCenter.VDSForm.Enabled = false;
					if (this.m_ShortcutElseLiquidAndGas_BP12_BP13.LiquidAndGas_BP13_Step1(this.family, out errorText))
					{
						// FireCycle runs only after the device step has returned true. The
						// argument differs per stage: 25 here and in stage 2, 0xcc (204) in stage
						// 3 and 0xa5 (165) in stage 4.
						FireCycle(25);
						// If the device status is false after the cycle, the method returns
						// without changing page. The same page stays selected, so the next click
						// runs this step again. The finally block still enables the form.
						if (!VDSCore.DeviceStatus)
						{
							return;
						}
						this.myTabControl4.SelectTab("tabPageABSStep1_3");
					}
					else
					{
						this.lblABSError.Text = errorText;
						this.myTabControl4.SelectTab("tabPageABSError");
						VDSCore.StrongLogManager.StopLog(false);
					}
				}
				else if (this.myTabControl4.SelectedTab.Name == "tabPageABSStep1_2")
				{
				}
				else if (this.myTabControl4.SelectedTab.Name == "tabPageABSStep1_3")
				{
					this.myTabControl4.SelectTab("tabPageABSStep2_1");
				}
				else if (this.myTabControl4.SelectedTab.Name == "tabPageABSStep2_1")
				{
					VDSCenter.VDSForm.Enabled = false;
					if (this.m_ShortcutElseLiquidAndGas_BP12_BP13.LiquidAndGas_BP13_Step2(this.family, out errorText))
					{
						FireCycle(25);
						if (!VDSCore.DeviceStatus)
						{
							return;
						}
						this.myTabControl4.SelectTab("tabPageABSStep2_3");
					}
					else
					{
						this.lblABSError.Text = errorText;
						this.myTabControl4.SelectTab("tabPageABSError");
						VDSCore.StrongLogManager.StopLog(false);
					}
				}
				else if (this.myTabControl4.SelectedTab.Name == "tabPageABSStep2_2")
				{
				}
				else if (this.myTabControl4.SelectedTab.Name == "tabPageABSStep2_3")
				{
					this.myTabControl4.SelectTab("tabPageABSStep3_1");
				}
				else if (this.myTabControl4.SelectedTab.Name == "tabPageABSStep3_1")
				{
					VDSCenter.VDSForm.Enabled = false;
					if (this.m_ShortcutElseLiquidAndGas_BP12_BP13.LiquidAndGas_BP13_Step3(this.family, out errorText))
					{
						// Stage 3 passes 0xcc (204) to FireCycle instead of the 25 used in stages
						// 1 and 2.
						FireCycle(0xcc);
						if (!VDSCore.DeviceStatus)
						{
							return;
						}
						this.myTabControl4.SelectTab("tabPageABSStep3_3");
					}
					else
					{
						this.lblABSError.Text = errorText;
						this.myTabControl4.SelectTab("tabPageABSError");
						VDSCore.StrongLogManager.StopLog(false);
					}
				}
				else if (this.myTabControl4.SelectedTab.Name == "tabPageABSStep3_2")
				{
				}
				else if (this.myTabControl4.SelectedTab.Name == "tabPageABSStep3_3")
				{
					this.myTabControl4.SelectTab("tabPageABSStep4_1");
				}
				else if (this.myTabControl4.SelectedTab.Name == "tabPageABSStep4_1")
				{
					VDSCenter.VDSForm.Enabled = false;
					if (this.m_ShortcutElseLiquidAndGas_BP12_BP13.LiquidAndGas_BP13_Step4(this.family, out errorText))
					{
						// On success stage 4 jumps to tabPageABSStep4_4, and that page runs
						// StepLast on the next click.
						FireCycle(0xa5);
						if (!VDSCore.DeviceStatus)
						{
							return;
						}
						this.myTabControl4.SelectTab("tabPageABSStep4_4");
					}
					else
					{
						this.lblABSError.Text = errorText;
						this.myTabControl4.SelectTab("tabPageABSError");
						VDSCore.StrongLogManager.StopLog(false);
					}
				}
				else if (this.myTabControl4.SelectedTab.Name == "tabPageABSStep4_2")
				{
				}
				else if (this.myTabControl4.SelectedTab.Name == "tabPageABSStep4_4")
				{
					VDSCenter.VDSForm.Enabled = false;
					// StepLast is the only BP13 step whose success stops the log with true; every
					// other BP13 result shown here stops it with false or leaves it running.
					if (this.m_ShortcutElseLiquidAndGas_BP12_BP13.LiquidAndGas_BP13_StepLast(this.family, out errorText))
					{
						this.myTabControl4.SelectTab("tabPageABSSuccess");
						VDSCore.StrongLogManager.StopLog(true);
					}
					else
					{
						this.lblABSError.Text = errorText;
						this.myTabControl4.SelectTab("tabPageABSError");
						VDSCore.StrongLogManager.StopLog(false);
					}
				}
				else if (this.myTabControl4.SelectedTab.Name == "tabPageABSError")
				{
					// Both terminal pages send the next click back to the wizard's startup page
					// through GotoABSStartup.
					this.GotoABSStartup();
				}
				else if (this.myTabControl4.SelectedTab.Name == "tabPageABSSuccess")
				{
					this.GotoABSStartup();
				}
			}
			finally
			{
				VDSCenter.VDSForm.Enabled = true;
			}
		}

		/// <summary>
		/// This overload runs the ZP11 wizard with no SecurityProperty. On the IP21/IP22 path that
		/// means null is passed to the TRW start call.
		/// </summary>
		private void GotoLiquid_ZP11()
		{
			this.GotoLiquid_ZP11(null);
		}

		/// <summary>
		/// Runs the ZP11 wizard. It calls the same LiquidAndGas_ZP11_Step method, with the stored
		/// family, for all four stages and passes 30 to FireCycle each time. The sp argument is
		/// used only by the TRW start path that is taken for the IP21 and IP22 internal models.
		/// </summary>
		private void GotoLiquid_ZP11(SecurityProperty sp)
		{
			TabLogicJumpHelper.UILogicOfShortcut(false);
			string errorText = "";
			try
			{
				if (this.myTabControl4.SelectedTab.Name == "tabPageABS1")
				{
					this.myTabControl4.SelectTab("tabPageABS2");
				}
				else if (this.myTabControl4.SelectedTab.Name == "tabPageABS2")
				{
					// The vehicle's internal model picks which start routine fills family. IP21
					// and IP22 use the TRW start routine, which also receives sp; every other
					// model uses LiquidAndGas_ZP11_StepStart.
					if (VDSCenter.Vehicle.InternalModel == "IP21" || VDSCenter.Vehicle.InternalModel == "IP22")
					{
						if (this.m_ShortcutElseLiquidAndGas_ZP11.LiquidAndGas_IP21_TRW_StepStart(out this.family, sp, out errorText))
						{
							this.myTabControl4.SelectTab("tabPageABS3");
							// After a successful start the Next button shows string 268, and
							// string 24 is restored when the wizard reaches the success page or
							// the start fails.
							ThreadSafetyUIHelper.ChangeControlText(this.vdsButtonABSNext, VdsString.GetVdsString(268));
						}
						else
						{
							// The failure path for the TRW start sets the button text and shows
							// the error page, but makes no StopLog call.
							ThreadSafetyUIHelper.ChangeControlText(this.vdsButtonABSNext, VdsString.GetVdsString(24));
							this.lblABSError.Text = errorText;
							this.myTabControl4.SelectTab("tabPageABSError");
						}
					}
					else if (this.m_ShortcutElseLiquidAndGas_ZP11.LiquidAndGas_ZP11_StepStart(out this.family, out errorText))
					{
						this.myTabControl4.SelectTab("tabPageABS3");
						ThreadSafetyUIHelper.ChangeControlText(this.vdsButtonABSNext, VdsString.GetVdsString(268));
					}
					else
					{
						ThreadSafetyUIHelper.ChangeControlText(this.vdsButtonABSNext, VdsString.GetVdsString(24));
						this.lblABSError.Text = errorText;
						this.myTabControl4.SelectTab("tabPageABSError");
						VDSCore.StrongLogManager.StopLog(false);
					}
				}
				else if (this.myTabControl4.SelectedTab.Name == "tabPageABS3")
				{
					this.myTabControl4.SelectTab("tabPageABSStep1_1");
				}
				else if (this.myTabControl4.SelectedTab.Name == "tabPageABSStep1_1")
				{
					// The form stays disabled from here until the finally block runs. That
					// prevents more clicks while the step and FireCycle are running.
					VDSCenter.VDSForm.Enabled = false;
					if (this.m_ShortcutElseLiquidAndGas_ZP11.LiquidAndGas_ZP11_Step(this.family, out errorText))
					{
						FireCycle(30);
						if (!VDSCore.DeviceStatus)
						{
							return;
						}
						this.myTabControl4.SelectTab("tabPageABSStep1_3");
					}
					else
					{
						this.lblABSError.Text = errorText;
						this.myTabControl4.SelectTab("tabPageABSError");
						VDSCore.StrongLogManager.StopLog(false);
					}
				}
				else if (this.myTabControl4.SelectedTab.Name == "tabPageABSStep1_2")
				{
				}
				else if (this.myTabControl4.SelectedTab.Name == "tabPageABSStep1_3")
				{
					this.myTabControl4.SelectTab("tabPageABSStep2_1");
				}
				else if (this.myTabControl4.SelectedTab.Name == "tabPageABSStep2_1")
				{
					VDSCenter.VDSForm.Enabled = false;
					if (this.m_ShortcutElseLiquidAndGas_ZP11.LiquidAndGas_ZP11_Step(this.family, out errorText))
					{
						FireCycle(30);
						if (!VDSCore.DeviceStatus)
						{
							return;
						}
						this.myTabControl4.SelectTab("tabPageABSStep2_3");
					}
					else
					{
						this.lblABSError.Text = errorText;
						this.myTabControl4.SelectTab("tabPageABSError");
						VDSCore.StrongLogManager.StopLog(false);
					}
				}
				else if (this.myTabControl4.SelectedTab.Name == "tabPageABSStep2_2")
				{
				}
				else if (this.myTabControl4.SelectedTab.Name == "tabPageABSStep2_3")
				{
					this.myTabControl4.SelectTab("tabPageABSStep3_1");
				}
				else if (this.myTabControl4.SelectedTab.Name == "tabPageABSStep3_1")
				{
					VDSCenter.VDSForm.Enabled = false;
					if (this.m_ShortcutElseLiquidAndGas_ZP11.LiquidAndGas_ZP11_Step(this.family, out errorText))
					{
						FireCycle(30);
						if (!VDSCore.DeviceStatus)
						{
							return;
						}
						this.myTabControl4.SelectTab("tabPageABSStep3_3");
					}
					else
					{
						this.lblABSError.Text = errorText;
						this.myTabControl4.SelectTab("tabPageABSError");
						VDSCore.StrongLogManager.StopLog(false);
					}
				}
				else if (this.myTabControl4.SelectedTab.Name == "tabPageABSStep3_2")
				{
				}
				else if (this.myTabControl4.SelectedTab.Name == "tabPageABSStep3_3")
				{
					this.myTabControl4.SelectTab("tabPageABSStep4_1");
				}
				else if (this.myTabControl4.SelectedTab.Name == "tabPageABSStep4_1")
				{
					VDSCenter.VDSForm.Enabled = false;
					if (this.m_ShortcutElseLiquidAndGas_ZP11.LiquidAndGas_ZP11_Step(this.family, out errorText))
					{
						// In the last stage the communication is cleared before FireCycle runs,
						// and the log is stopped with true on this same click. Reaching
						// tabPageABSStep4_4 therefore already means success, and the next click
						// only shows the success page.
						this.m_ShortcutElseLiquidAndGas_ZP11.ClearCommunication();
						FireCycle(30);
						if (!VDSCore.DeviceStatus)
						{
							return;
						}
						this.myTabControl4.SelectTab("tabPageABSStep4_4");
						VDSCore.StrongLogManager.StopLog(true);
					}
					else
					{
						this.lblABSError.Text = errorText;
						this.myTabControl4.SelectTab("tabPageABSError");
						VDSCore.StrongLogManager.StopLog(false);
					}
				}
				else if (this.myTabControl4.SelectedTab.Name == "tabPageABSStep4_2")
				{
				}
				else if (this.myTabControl4.SelectedTab.Name == "tabPageABSStep4_4")
				{
					// This sets the Text property directly, while other places go through
					// ThreadSafetyUIHelper.ChangeControlText.
					this.vdsButtonABSNext.Text = VdsString.GetVdsString(24);
					this.myTabControl4.SelectTab("tabPageABSSuccess");
				}
				else if (this.myTabControl4.SelectedTab.Name == "tabPageABSError")
				{
					this.GotoABSStartup();
				}
				else if (this.myTabControl4.SelectedTab.Name == "tabPageABSSuccess")
				{
					this.GotoABSStartup();
				}
			}
			finally
			{
				VDSCenter.VDSForm.Enabled = true;
			}
		}

		/// <summary>
		/// Leaves the shortcut pages. It unchecks all eight self-check radio buttons and returns
		/// myTabControl1 and myTabControl2 to their first pages. It then passes true back to the
		/// shortcut UI helper and stops the log with false.
		/// </summary>
		private void vdsButton7_Click(object sender, EventArgs e)
		{
			// In WinForms, unchecking a checked radio button also raises CheckedChanged, so the
			// radioButtonN_CheckedChanged handlers at the end of the file can run during this
			// reset.
			this.radioButton1.Checked = false;
			this.radioButton2.Checked = false;
			this.radioButton3.Checked = false;
			this.radioButton4.Checked = false;
			this.radioButton5.Checked = false;
			this.radioButton6.Checked = false;
			this.radioButton7.Checked = false;
			this.radioButton8.Checked = false;
			this.myTabControl1.SelectTab("tabPageMain");
			this.myTabControl2.SelectTab("tabPageSelfCheck1");
			TabLogicJumpHelper.UILogicOfShortcut(true);
			VDSCore.StrongLogManager.StopLog(false);
		}

		/// <summary>
		/// Runs the AP12 wizard. It follows the same page sequence as ZP11, with one Step method
		/// used for all four stages and FireCycle(30) after each successful stage. None of the AP12
		/// paths call StopLog or the shortcut UI helper.
		/// </summary>
		private void GotoLiquid_AP12()
		{
			string errorText = "";
			// A new ShortcutElseLiquidAndGas is created on every click. Anything that object keeps
			// between calls is therefore lost, and only this.family carries data from the start
			// step to the later steps.
			ShortcutElseLiquidAndGas shortcutElseLiquidAndGas = new ShortcutElseLiquidAndGas();
			try
			{
				if (this.myTabControl4.SelectedTab.Name == "tabPageABS1")
				{
					this.myTabControl4.SelectTab("tabPageABS2");
				}
				else if (this.myTabControl4.SelectedTab.Name == "tabPageABS2")
				{
					// The start page does not disable the form before this call, unlike the
					// numbered stages.
					if (shortcutElseLiquidAndGas.LiquidAndGas_AP12_StepStart(out this.family, out errorText))
					{
						this.myTabControl4.SelectTab("tabPageABS3");
						ThreadSafetyUIHelper.ChangeControlText(this.vdsButtonABSNext, VdsString.GetVdsString(268));
					}
					else
					{
						this.lblABSError.Text = errorText;
						this.myTabControl4.SelectTab("tabPageABSError");
					}
				}
				else if (this.myTabControl4.SelectedTab.Name == "tabPageABS3")
				{
					this.myTabControl4.SelectTab("tabPageABSStep1_1");
				}
				else if (this.myTabControl4.SelectedTab.Name == "tabPageABSStep1_1")
				{
					// Each stage disables the form, runs the shared step with the family field,
					// and then runs FireCycle(30). The page moves forward only if the device
					// status is still true afterwards.
					VDSCenter.VDSForm.Enabled = false;
					if (shortcutElseLiquidAndGas.LiquidAndGas_AP12_Step(this.family, out errorText))
					{
						FireCycle(30);
						if (!VDSCore.DeviceStatus)
						{
							return;
						}
						this.myTabControl4.SelectTab("tabPageABSStep1_3");
					}
					else
					{
						this.lblABSError.Text = errorText;
						this.myTabControl4.SelectTab("tabPageABSError");
					}
				}
				else if (this.myTabControl4.SelectedTab.Name == "tabPageABSStep1_2")
				{
				}
				else if (this.myTabControl4.SelectedTab.Name == "tabPageABSStep1_3")
				{
					this.myTabControl4.SelectTab("tabPageABSStep2_1");
				}
				else if (this.myTabControl4.SelectedTab.Name == "tabPageABSStep2_1")
				{
					VDSCenter.VDSForm.Enabled = false;
					if (shortcutElseLiquidAndGas.LiquidAndGas_AP12_Step(this.family, out errorText))
					{
						FireCycle(30);
						if (!VDSCore.DeviceStatus)
						{
							return;
						}
						this.myTabControl4.SelectTab("tabPageABSStep2_3");
					}
					else
					{
						this.lblABSError.Text = errorText;
						this.myTabControl4.SelectTab("tabPageABSError");
					}
				}
				else if (this.myTabControl4.SelectedTab.Name == "tabPageABSStep2_2")
				{
				}
				else if (this.myTabControl4.SelectedTab.Name == "tabPageABSStep2_3")
				{
					this.myTabControl4.SelectTab("tabPageABSStep3_1");
				}
				else if (this.myTabControl4.SelectedTab.Name == "tabPageABSStep3_1")
				{
					VDSCenter.VDSForm.Enabled = false;
					if (shortcutElseLiquidAndGas.LiquidAndGas_AP12_Step(this.family, out errorText))
					{
						FireCycle(30);
						if (!VDSCore.DeviceStatus)
						{
							return;
						}
						this.myTabControl4.SelectTab("tabPageABSStep3_3");
					}
					else
					{
						this.lblABSError.Text = errorText;
						this.myTabControl4.SelectTab("tabPageABSError");
					}
				}
				else if (this.myTabControl4.SelectedTab.Name == "tabPageABSStep3_2")
				{
				}
				else if (this.myTabControl4.SelectedTab.Name == "tabPageABSStep3_3")
				{
					this.myTabControl4.SelectTab("tabPageABSStep4_1");
				}
				else if (this.myTabControl4.SelectedTab.Name == "tabPageABSStep4_1")
				{
					VDSCenter.VDSForm.Enabled = false;
					// The fourth successful stage lands on tabPageABSStep4_4. The next click
					// restores string 24 on the Next button and shows the success page.
					if (shortcutElseLiquidAndGas.LiquidAndGas_AP12_Step(this.family, out errorText))
					{
						FireCycle(30);
						if (!VDSCore.DeviceStatus)
						{
							return;
						}
						this.myTabControl4.SelectTab("tabPageABSStep4_4");
					}
					else
					{
						this.lblABSError.Text = errorText;
						this.myTabControl4.SelectTab("tabPageABSError");
					}
				}
				else if (this.myTabControl4.SelectedTab.Name == "tabPageABSStep4_2")
				{
				}
				else if (this.myTabControl4.SelectedTab.Name == "tabPageABSStep4_4")
				{
					this.vdsButtonABSNext.Text = VdsString.GetVdsString(24);
					this.myTabControl4.SelectTab("tabPageABSSuccess");
				}
				else if (this.myTabControl4.SelectedTab.Name == "tabPageABSError")
				{
					// The error and success pages both send the next click back to the startup
					// page.
					this.GotoABSStartup();
				}
				else if (this.myTabControl4.SelectedTab.Name == "tabPageABSSuccess")
				{
					this.GotoABSStartup();
				}
			}
			finally
			{
				VDSCenter.VDSForm.Enabled = true;
			}
		}

		/// <summary>
		/// Runs the AP11 wizard. Its page flow is the same as AP12, but it calls the AP11 start and
		/// step methods. A fresh ShortcutElseLiquidAndGas is built on each click, so family is the
		/// only value passed from one page to the next.
		/// </summary>
		private void GotoLiquid_AP11()
		{
			string errorText = "";
			ShortcutElseLiquidAndGas shortcutElseLiquidAndGas = new ShortcutElseLiquidAndGas();
			try
			{
				if (this.myTabControl4.SelectedTab.Name == "tabPageABS1")
				{
					this.myTabControl4.SelectTab("tabPageABS2");
				}
				else if (this.myTabControl4.SelectedTab.Name == "tabPageABS2")
				{
					// The start call fills family; if it fails, errorText is shown on the error
					// page and the log is left running.
					if (shortcutElseLiquidAndGas.LiquidAndGas_AP11_StepStart(out this.family, out errorText))
					{
						this.myTabControl4.SelectTab("tabPageABS3");
						ThreadSafetyUIHelper.ChangeControlText(this.vdsButtonABSNext, VdsString.GetVdsString(268));
					}
					else
					{
						this.lblABSError.Text = errorText;
						this.myTabControl4.SelectTab("tabPageABSError");
					}
				}
				else if (this.myTabControl4.SelectedTab.Name == "tabPageABS3")
				{
					this.myTabControl4.SelectTab("tabPageABSStep1_1");
				}
				else if (this.myTabControl4.SelectedTab.Name == "tabPageABSStep1_1")
				{
					VDSCenter.VDSForm.Enabled = false;
					// A failed stage leaves family unchanged and shows the error page. The next
					// click goes back to startup instead of retrying.
					if (shortcutElseLiquidAndGas.LiquidAndGas_AP11_Step(this.family, out errorText))
					{
						FireCycle(30);
						if (!VDSCore.DeviceStatus)
						{
							return;
						}
						this.myTabControl4.SelectTab("tabPageABSStep1_3");
					}
					else
					{
						this.lblABSError.Text = errorText;
						this.myTabControl4.SelectTab("tabPageABSError");
					}
				}
				else if (this.myTabControl4.SelectedTab.Name == "tabPageABSStep1_2")
				{
				}
				else if (this.myTabControl4.SelectedTab.Name == "tabPageABSStep1_3")
				{
					this.myTabControl4.SelectTab("tabPageABSStep2_1");
				}
				else if (this.myTabControl4.SelectedTab.Name == "tabPageABSStep2_1")
				{
					VDSCenter.VDSForm.Enabled = false;
					if (shortcutElseLiquidAndGas.LiquidAndGas_AP11_Step(this.family, out errorText))
					{
						FireCycle(30);
						if (!VDSCore.DeviceStatus)
						{
							return;
						}
						this.myTabControl4.SelectTab("tabPageABSStep2_3");
					}
					else
					{
						this.lblABSError.Text = errorText;
						this.myTabControl4.SelectTab("tabPageABSError");
					}
				}
				else if (this.myTabControl4.SelectedTab.Name == "tabPageABSStep2_2")
				{
				}
				else if (this.myTabControl4.SelectedTab.Name == "tabPageABSStep2_3")
				{
					this.myTabControl4.SelectTab("tabPageABSStep3_1");
				}
				else if (this.myTabControl4.SelectedTab.Name == "tabPageABSStep3_1")
				{
					VDSCenter.VDSForm.Enabled = false;
					if (shortcutElseLiquidAndGas.LiquidAndGas_AP11_Step(this.family, out errorText))
					{
						FireCycle(30);
						if (!VDSCore.DeviceStatus)
						{
							return;
						}
						this.myTabControl4.SelectTab("tabPageABSStep3_3");
					}
					else
					{
						this.lblABSError.Text = errorText;
						this.myTabControl4.SelectTab("tabPageABSError");
					}
				}
				else if (this.myTabControl4.SelectedTab.Name == "tabPageABSStep3_2")
				{
				}
				else if (this.myTabControl4.SelectedTab.Name == "tabPageABSStep3_3")
				{
					this.myTabControl4.SelectTab("tabPageABSStep4_1");
				}
				else if (this.myTabControl4.SelectedTab.Name == "tabPageABSStep4_1")
				{
					VDSCenter.VDSForm.Enabled = false;
					// This fourth call is identical to the first three; only the page it moves to
					// differs.
					if (shortcutElseLiquidAndGas.LiquidAndGas_AP11_Step(this.family, out errorText))
					{
						FireCycle(30);
						if (!VDSCore.DeviceStatus)
						{
							return;
						}
						this.myTabControl4.SelectTab("tabPageABSStep4_4");
					}
					else
					{
						this.lblABSError.Text = errorText;
						this.myTabControl4.SelectTab("tabPageABSError");
					}
				}
				else if (this.myTabControl4.SelectedTab.Name == "tabPageABSStep4_2")
				{
				}
				else if (this.myTabControl4.SelectedTab.Name == "tabPageABSStep4_4")
				{
					// Reaching the success page resets the Next button to string 24, which was
					// switched to 268 when the start succeeded.
					this.vdsButtonABSNext.Text = VdsString.GetVdsString(24);
					this.myTabControl4.SelectTab("tabPageABSSuccess");
				}
				else if (this.myTabControl4.SelectedTab.Name == "tabPageABSError")
				{
					this.GotoABSStartup();
				}
				else if (this.myTabControl4.SelectedTab.Name == "tabPageABSSuccess")
				{
					this.GotoABSStartup();
				}
			}
			finally
			{
				VDSCenter.VDSForm.Enabled = true;
			}
		}

		/// <summary>
		/// Resets the main shortcut page to a state with nothing selected. It deselects three
		/// option buttons, clears the button group's selection and disables the main Next button,
		/// so the user has to pick an option again before going on.
		/// </summary>
		public void Cleanup()
		{
			this.btnSelfCheck.Selected = false;
			this.btnEngineRunCon.Selected = false;
			this.btnLiquidAndGas.Selected = false;
			this.vdsButtonNextMain.Enabled = false;
			this.longButtonGroup1.SelectButton = null;
			this.vdsButtonNextMain.Enabled = false;
		}

		/// <summary>
		/// Any click on this option enables the main Next button; Cleanup disables it again.
		/// </summary>
		private void btnOBDService_Click(object sender, EventArgs e)
		{
			this.vdsButtonNextMain.Enabled = true;
		}

		private void btnSelfCheck_Click(object sender, EventArgs e)
		{
			this.vdsButtonNextMain.Enabled = true;
		}

		/// <summary>
		/// All eight radio handlers enable the self-check Next button on any checked-state change,
		/// and WinForms raises that change for unchecking as well as checking.
		/// </summary>
		private void radioButton1_CheckedChanged(object sender, EventArgs e)
		{
			this.vdsButtonSelfCheckNext.Enabled = true;
		}

		private void radioButton2_CheckedChanged(object sender, EventArgs e)
		{
			this.vdsButtonSelfCheckNext.Enabled = true;
		}

		private void radioButton3_CheckedChanged(object sender, EventArgs e)
		{
			this.vdsButtonSelfCheckNext.Enabled = true;
		}

		private void radioButton4_CheckedChanged(object sender, EventArgs e)
		{
			this.vdsButtonSelfCheckNext.Enabled = true;
		}

		private void radioButton5_CheckedChanged(object sender, EventArgs e)
		{
			this.vdsButtonSelfCheckNext.Enabled = true;
		}

		private void radioButton6_CheckedChanged(object sender, EventArgs e)
		{
			this.vdsButtonSelfCheckNext.Enabled = true;
		}

		private void radioButton7_CheckedChanged(object sender, EventArgs e)
		{
			this.vdsButtonSelfCheckNext.Enabled = true;
		}

		private void radioButton8_CheckedChanged(object sender, EventArgs e)
		{
			this.vdsButtonSelfCheckNext.Enabled = true;
		}
	}
}
