/*
 * Sets up the Others shortcut page each time its visibility changes. It resets the tab controls
 * and hides their headers, then picks the shortcut buttons shown in myTableLayoutPanel9 from the
 * string in VDSCenter.Vehicle.InternalModel. BP13, BP12, EP11 and ZP11 get a fixed set of buttons
 * placed by hand, with set row heights and button sizes. AP12, AP11, IP21MCE, IP2XMY13 and any
 * other model go through DynamicCreateUI_Other, which hides the fixed buttons and passes the panel
 * to invoker. The two IP models then also set their texts from VdsString and collapse their inner
 * tab headers.
 */
using GALBERA.Utils.Dialogs;
using GALBERA_Control;
using GALBERA_Control.MyClass;
using System;
using System.Drawing;
using System.Windows.Forms;
using VDS.Common.Forms;
using VDS.Common.Log;
using VDS.Common.Model;
using VDS.Ctrls;
using VDS.Dico;
using VDS.GlobalLanguages;
using VDS.Utils;

namespace VDS.Pages_Shortcut
{
	public partial class Others : BaseUserControl
	{
		/// <summary>
		/// VisibleChanged fires when the page is hidden as well as when it is shown, so this whole
		/// layout pass runs on both.
		/// </summary>
		private void Others_VisibleChanged(object sender, EventArgs e)
		{
			// Sending the four tab controls back to page 0 means each visit starts at the first
			// page, not where the user left off.
			myTabControl1.SelectTab(0);
			myTabControl2.SelectTab(0);
			myTabControl3.SelectTab(0);
			myTabControl4.SelectTab(0);
			// Headers are hidden before any model check, so this step happens even when no vehicle
			// is loaded.
			InVisilbeTab();
			// With no vehicle or no internal model, only the tab reset above runs, and the buttons
			// keep whatever visibility an earlier pass gave them.
			if (VDSCenter.Vehicle != null && VDSCenter.Vehicle.InternalModel != null)
			{
				// The OBD service button is hidden for every model that reaches this point,
				// including the fallback branch.
				btnOBDService.Visible = false;
				if (VDSCenter.Vehicle.InternalModel == "BP13")
				{
					btnEngineRunCon.Visible = true;
					btnSelfCheck.Visible = true;
					btnLiquidAndGas.Visible = true;
					btnReleaseaAtuator.Visible = false;
					btnEnableRightActuator.Visible = false;
					btnEnableLeftActuator.Visible = false;
					btnEnableActuator.Visible = false;
					btnReleaseaLeftAtuator.Visible = false;
					btnReleaseaRightAtuator.Visible = false;
					btnTCUTest.Visible = false;
					btnEntertainmentTest.Visible = false;
					btnTCUSensorTest.Visible = false;
					btnReadSubRom.Visible = false;
					btnBrakeLiningInspection.Visible = false;
					btnMainCircuitCheck.Visible = false;
					btnOffboardChargerCircuit.Visible = false;
					btnOnboardChargerCircuit.Visible = false;
					// Each Add names a column and row, so label2 sits in row 0 as the heading and
					// the chosen buttons fill the rows under it in this order.
					myTableLayoutPanel9.Controls.Add(label2, 0, 0);
					myTableLayoutPanel9.Controls.Add(btnSelfCheck, 0, 1);
					myTableLayoutPanel9.Controls.Add(btnEngineRunCon, 0, 2);
					myTableLayoutPanel9.Controls.Add(btnLiquidAndGas, 0, 3);
					// Only the first RowCount-2 rows are resized, and the last two keep their
					// designer styles; with a RowCount of 8, rows 0 to 5 become 75 px. RowStyles
					// must hold at least that many entries, or the indexer throws.
					int rowCount = myTableLayoutPanel9.RowCount;
					int rowHeight = 75;
					for (int i = 0; i < rowCount - 2; i++)
					{
						myTableLayoutPanel9.RowStyles[i].Height = rowHeight;
					}
					// Scrolling is turned off because the few buttons fit in the fixed-height
					// rows.
					myTableLayoutPanel9.AutoScroll = false;
					// A 61 px button in a 75 px row leaves a 14 px gap between buttons; all three
					// share one width of 487.
					Size size = new Size(487, 61);
					btnSelfCheck.Size = size;
					btnEngineRunCon.Size = size;
					btnLiquidAndGas.Size = size;
				}
				else if (VDSCenter.Vehicle.InternalModel == "BP12")
				{
					// Same layout as BP13 without the engine-run button, so only two buttons
					// follow the label.
					btnSelfCheck.Visible = true;
					btnLiquidAndGas.Visible = true;
					btnEngineRunCon.Visible = false;
					btnReleaseaAtuator.Visible = false;
					btnEnableRightActuator.Visible = false;
					btnEnableLeftActuator.Visible = false;
					btnEnableActuator.Visible = false;
					btnReleaseaLeftAtuator.Visible = false;
					btnReleaseaRightAtuator.Visible = false;
					btnTCUTest.Visible = false;
					btnEntertainmentTest.Visible = false;
					btnTCUSensorTest.Visible = false;
					btnBrakeLiningInspection.Visible = false;
					btnReadSubRom.Visible = false;
					btnMainCircuitCheck.Visible = false;
					btnOffboardChargerCircuit.Visible = false;
					btnOnboardChargerCircuit.Visible = false;
					myTableLayoutPanel9.Controls.Add(label2, 0, 0);
					myTableLayoutPanel9.Controls.Add(btnSelfCheck, 0, 1);
					myTableLayoutPanel9.Controls.Add(btnLiquidAndGas, 0, 2);
					int rowCount = myTableLayoutPanel9.RowCount;
					int rowHeight = 75;
					for (int i = 0; i < rowCount - 2; i++)
					{
						myTableLayoutPanel9.RowStyles[i].Height = rowHeight;
					}
					myTableLayoutPanel9.AutoScroll = false;
					Size size = new Size(487, 61);
					btnSelfCheck.Size = size;
					btnLiquidAndGas.Size = size;
				}
				else if (VDSCenter.Vehicle.InternalModel == "EP11")
				{
					// EP11 adds the main-circuit and the onboard and offboard charger buttons,
					// filling rows 0 to 5 with the label and five buttons.
					btnReadSubRom.Visible = false;
					btnEngineRunCon.Visible = false;
					btnReleaseaAtuator.Visible = false;
					btnReleaseaLeftAtuator.Visible = false;
					btnEnableRightActuator.Visible = false;
					btnEnableLeftActuator.Visible = false;
					btnEnableActuator.Visible = false;
					btnReleaseaRightAtuator.Visible = false;
					btnReleaseaRightAtuator.Visible = false;
					btnTCUTest.Visible = false;
					btnTCUSensorTest.Visible = false;
					btnBrakeLiningInspection.Visible = false;
					btnEntertainmentTest.Visible = false;
					btnLiquidAndGas.Visible = true;
					btnSelfCheck.Visible = true;
					btnMainCircuitCheck.Visible = true;
					btnOffboardChargerCircuit.Visible = true;
					btnOnboardChargerCircuit.Visible = true;
					myTableLayoutPanel9.AutoScroll = false;
					myTableLayoutPanel9.Controls.Add(label2, 0, 0);
					myTableLayoutPanel9.Controls.Add(btnSelfCheck, 0, 1);
					myTableLayoutPanel9.Controls.Add(btnLiquidAndGas, 0, 2);
					myTableLayoutPanel9.Controls.Add(btnMainCircuitCheck, 0, 3);
					myTableLayoutPanel9.Controls.Add(btnOnboardChargerCircuit, 0, 4);
					myTableLayoutPanel9.Controls.Add(btnOffboardChargerCircuit, 0, 5);
					int rowCount = myTableLayoutPanel9.RowCount;
					// Rows here are 80 px, so the five 61 px buttons get 19 px of spacing each.
					int rowHeight = 80;
					for (int i = 0; i < rowCount - 2; i++)
					{
						myTableLayoutPanel9.RowStyles[i].Height = rowHeight;
					}
					Size size = new Size(487, 61);
					btnLiquidAndGas.Size = size;
					btnSelfCheck.Size = size;
					btnMainCircuitCheck.Size = size;
					btnOffboardChargerCircuit.Size = size;
					btnOnboardChargerCircuit.Size = size;
				}
				else if (VDSCenter.Vehicle.InternalModel == "ZP11")
				{
					// Same button set and sizing as BP12.
					btnSelfCheck.Visible = true;
					btnLiquidAndGas.Visible = true;
					btnEngineRunCon.Visible = false;
					btnReleaseaAtuator.Visible = false;
					btnEnableRightActuator.Visible = false;
					btnEnableLeftActuator.Visible = false;
					btnEnableActuator.Visible = false;
					btnReleaseaLeftAtuator.Visible = false;
					btnReleaseaRightAtuator.Visible = false;
					btnTCUTest.Visible = false;
					btnEntertainmentTest.Visible = false;
					btnTCUSensorTest.Visible = false;
					btnBrakeLiningInspection.Visible = false;
					btnReadSubRom.Visible = false;
					btnMainCircuitCheck.Visible = false;
					btnOffboardChargerCircuit.Visible = false;
					btnOnboardChargerCircuit.Visible = false;
					myTableLayoutPanel9.Controls.Add(label2, 0, 0);
					myTableLayoutPanel9.Controls.Add(btnSelfCheck, 0, 1);
					myTableLayoutPanel9.Controls.Add(btnLiquidAndGas, 0, 2);
					int rowCount = myTableLayoutPanel9.RowCount;
					int rowHeight = 75;
					for (int i = 0; i < rowCount - 2; i++)
					{
						myTableLayoutPanel9.RowStyles[i].Height = rowHeight;
					}
					myTableLayoutPanel9.AutoScroll = false;
					Size size = new Size(487, 61);
					btnSelfCheck.Size = size;
					btnLiquidAndGas.Size = size;
				}
				else if (VDSCenter.Vehicle.InternalModel == "AP12")
				{
					// These two buttons are placed in rows 1 and 2 first, but
					// DynamicCreateUI_Other then sets both invisible, so this only fixes their
					// cells in the panel.
					myTableLayoutPanel9.Controls.Add(btnSelfCheck, 0, 1);
					myTableLayoutPanel9.Controls.Add(btnLiquidAndGas, 0, 2);
					DynamicCreateUI_Other();
				}
				else if (VDSCenter.Vehicle.InternalModel == "AP11")
				{
					// Same steps as AP12.
					myTableLayoutPanel9.Controls.Add(btnSelfCheck, 0, 1);
					myTableLayoutPanel9.Controls.Add(btnLiquidAndGas, 0, 2);
					DynamicCreateUI_Other();
				}
				else if (VDSCenter.Vehicle.InternalModel == "IP21MCE")
				{
					// The generic build runs first, so the text and visibility settings that
					// follow override what it set.
					DynamicCreateUI_Other();
					// Button captions come from VdsString by numeric id, so each shown label
					// follows the current language tables.
					btnLiquidAndGas.Text = VdsString.GetVdsString(825u);
					btnSelfCheck.Text = VdsString.GetVdsString(823u);
					btnReleaseaAtuator.Text = VdsString.GetVdsString(1361u);
					btnEnableRightActuator.Text = VdsString.GetVdsString(1362u);
					btnEnableLeftActuator.Text = VdsString.GetVdsString(1363u);
					btnEnableActuator.Text = VdsString.GetVdsString(1366u);
					btnReleaseaLeftAtuator.Text = VdsString.GetVdsString(1364u);
					btnReleaseaRightAtuator.Text = VdsString.GetVdsString(1365u);
					btnTCUTest.Text = VdsString.GetVdsString(1358u);
					btnEntertainmentTest.Text = VdsString.GetVdsString(1357u);
					btnTCUSensorTest.Text = VdsString.GetVdsString(1359u);
					// These two buttons stay hidden for this model even after their captions are
					// set.
					btnEntertainmentTest.Visible = false;
					btnEngineRunCon.Visible = false;
					// An ItemSize of (0,1) collapses the tab strip of each inner flow, so its
					// pages are switched only from code.
					myTabControl6.ItemSize = new Size(0, 1);
					myTabControl7.ItemSize = new Size(0, 1);
					myTCTCUTest.ItemSize = new Size(0, 1);
					myTCTCUSensorTest.ItemSize = new Size(0, 1);
					myTCEnableRightActuator.ItemSize = new Size(0, 1);
					myTCEnableActuator.ItemSize = new Size(0, 1);
					myTCReleaseaLeftAtuator.ItemSize = new Size(0, 1);
					myTCReleaseaRightAtuator.ItemSize = new Size(0, 1);
					myTCEntertainmentTest.ItemSize = new Size(0, 1);
					myTCSubRomData.ItemSize = new Size(0, 1);
					// The TCU test flow shares one caption across its button and its three page
					// headings; Exit and Next use shared ids 43 and 268.
					btnTCUTest.Text = VdsString.GetVdsString(1358u);
					lblTCUTestMain1.Text = VdsString.GetVdsString(1358u);
					lblTCUTestMain2.Text = VdsString.GetVdsString(1358u);
					lblTCUTestMain3.Text = VdsString.GetVdsString(1358u);
					vdsBtnTCUTestExit.Text = VdsString.GetVdsString(43u);
					vdsBtnTCUTestNext.Text = VdsString.GetVdsString(268u);
					// The TCU sensor test flow is labelled the same way, with its own caption id
					// 1359 and the same Exit and Next ids.
					btnTCUSensorTest.Text = VdsString.GetVdsString(1359u);
					lblTCUSensorTestMain1.Text = VdsString.GetVdsString(1359u);
					lblTCUSensorTestMain2.Text = VdsString.GetVdsString(1359u);
					lblTCUSensorTestMain3.Text = VdsString.GetVdsString(1359u);
					vdsBtnTCUSensorTestExit.Text = VdsString.GetVdsString(43u);
					vdsBtnTCUSensorTestNext.Text = VdsString.GetVdsString(268u);
				}
				else if (VDSCenter.Vehicle.InternalModel == "IP2XMY13")
				{
					// Same steps as IP21MCE, but this model also hides the sub-ROM, brake lining,
					// engine-run and charger-circuit buttons after the generic build.
					DynamicCreateUI_Other();
					btnEntertainmentTest.Text = VdsString.GetVdsString(1357u);
					btnTCUTest.Text = VdsString.GetVdsString(1358u);
					btnTCUSensorTest.Text = VdsString.GetVdsString(1359u);
					btnReleaseaAtuator.Text = VdsString.GetVdsString(1361u);
					btnEnableRightActuator.Text = VdsString.GetVdsString(1362u);
					btnEnableLeftActuator.Text = VdsString.GetVdsString(1363u);
					btnReleaseaLeftAtuator.Text = VdsString.GetVdsString(1364u);
					btnReleaseaRightAtuator.Text = VdsString.GetVdsString(1365u);
					btnEnableActuator.Text = VdsString.GetVdsString(1366u);
					btnEntertainmentTest.Visible = false;
					btnReadSubRom.Visible = false;
					btnBrakeLiningInspection.Visible = false;
					btnEngineRunCon.Visible = false;
					btnMainCircuitCheck.Visible = false;
					btnOffboardChargerCircuit.Visible = false;
					btnOnboardChargerCircuit.Visible = false;
					// Collapses the same inner tab headers as the IP21MCE branch.
					myTabControl6.ItemSize = new Size(0, 1);
					myTabControl7.ItemSize = new Size(0, 1);
					myTCTCUTest.ItemSize = new Size(0, 1);
					myTCTCUSensorTest.ItemSize = new Size(0, 1);
					myTCEnableRightActuator.ItemSize = new Size(0, 1);
					myTCEnableActuator.ItemSize = new Size(0, 1);
					myTCReleaseaLeftAtuator.ItemSize = new Size(0, 1);
					myTCReleaseaRightAtuator.ItemSize = new Size(0, 1);
					myTCEntertainmentTest.ItemSize = new Size(0, 1);
					myTCSubRomData.ItemSize = new Size(0, 1);
					btnTCUTest.Text = VdsString.GetVdsString(1358u);
					lblTCUTestMain1.Text = VdsString.GetVdsString(1358u);
					lblTCUTestMain2.Text = VdsString.GetVdsString(1358u);
					lblTCUTestMain3.Text = VdsString.GetVdsString(1358u);
					vdsBtnTCUTestExit.Text = VdsString.GetVdsString(43u);
					vdsBtnTCUTestNext.Text = VdsString.GetVdsString(268u);
					btnTCUSensorTest.Text = VdsString.GetVdsString(1359u);
					lblTCUSensorTestMain1.Text = VdsString.GetVdsString(1359u);
					lblTCUSensorTestMain2.Text = VdsString.GetVdsString(1359u);
					lblTCUSensorTestMain3.Text = VdsString.GetVdsString(1359u);
					vdsBtnTCUSensorTestExit.Text = VdsString.GetVdsString(43u);
					vdsBtnTCUSensorTestNext.Text = VdsString.GetVdsString(268u);
				}
				else
				{
					// Any model not listed above gets only the generic button build.
					DynamicCreateUI_Other();
				}
			}
		}

		/// <summary>
		/// Hides every fixed shortcut button, puts label2 in row 0, then hands the panel,
		/// longButtonGroup1, btnSelfCheck_Click and the key "Others" to invoker.AddComponent. Row
		/// heights are set to 65 px, and invoker.ResizeButtons gets a height of 65-5 = 60 px, so
		/// each button keeps a 5 px margin inside its row. Because all fixed buttons are hidden
		/// first, only what AddComponent adds plus label2 is meant to be seen.
		/// </summary>
		private void DynamicCreateUI_Other()
		{
			btnReadSubRom.Visible = false;
			btnEngineRunCon.Visible = false;
			btnReleaseaAtuator.Visible = false;
			btnReleaseaLeftAtuator.Visible = false;
			btnEnableRightActuator.Visible = false;
			btnEnableLeftActuator.Visible = false;
			btnEnableActuator.Visible = false;
			btnReleaseaRightAtuator.Visible = false;
			btnReleaseaRightAtuator.Visible = false;
			btnTCUTest.Visible = false;
			btnTCUSensorTest.Visible = false;
			btnBrakeLiningInspection.Visible = false;
			btnEntertainmentTest.Visible = false;
			btnLiquidAndGas.Visible = false;
			btnSelfCheck.Visible = false;
			btnMainCircuitCheck.Visible = false;
			btnOffboardChargerCircuit.Visible = false;
			btnOnboardChargerCircuit.Visible = false;
			myTableLayoutPanel9.Controls.Add(label2, 0, 0);
			// AddComponent runs after label2 is placed, so row 0 is already taken when the group
			// is added.
			invoker.AddComponent(myTableLayoutPanel9, longButtonGroup1, btnSelfCheck_Click, "Others");
			int rowCount = myTableLayoutPanel9.RowCount;
			int rowHeight = 65;
			// As in the fixed layouts, the last two rows keep their designer heights.
			for (int i = 0; i < rowCount - 2; i++)
			{
				myTableLayoutPanel9.RowStyles[i].Height = rowHeight;
			}
			Size size = new Size(487, rowHeight - 5);
			invoker.ResizeButtons(size);
		}

		/// <summary>
		/// Sets the shortcut jump flag, then selects the ABS page inside myTabControl4 before
		/// bringing myTabControl1 to its main page. That order means the ABS page is already
		/// current when the main page appears.
		/// </summary>
		private void GotoABSStartup()
		{
			TabLogicJumpHelper.UILogicOfShortcut(true);
			myTabControl4.SelectTab("tabPageABS1");
			myTabControl1.SelectTab("tabPageMain");
		}

		/// <summary>
		/// An ItemSize of (0,1) shrinks the tab headers to nothing, so the user cannot switch pages
		/// by clicking and each flow moves on only through SelectTab calls.
		/// </summary>
		private void InVisilbeTab()
		{
			Size size = new Size(0, 1);
			myTabControl1.ItemSize = size;
			myTabControl2.ItemSize = size;
			myTabControl3.ItemSize = size;
			myTabControl4.ItemSize = size;
			myTCOnboardChargerCircuit.ItemSize = size;
			myTCOffboardChargerCircuit.ItemSize = size;
			myTCMainCircuitCheck.ItemSize = size;
		}
	}
}
