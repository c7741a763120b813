/*
 * Drives the ECU replacement page. It lists the families that can be replaced, sends the selected
 * family to its instruction tab, starts the matching worker thread, and runs the IP21 immobilizer
 * flow for a new BCM with an old EMS. BcmNewEmsOldForIP21 is a two-pass step handler: the tab
 * selected in myTabControlEorB decides whether it builds a request code or performs the authorized
 * write. Several fields carry state between handlers: the Replace button sets currentFamily, and
 * the first pass sets _vin, random and txtApplyCodes. Save and Export use a per-VIN .aeq file
 * under SaveCodes so a request code can be saved and loaded again later.
 */
using VDS.Tips;
using DevExpress.XtraEditors;
using GALBERA;
using GALBERA.ComLib;
using SYMELOR.Support.Tools;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using VDS.Bll;
using VDS.Common.Entities;
using VDS.Common.Forms;
using VDS.Common.Log;
using VDS.Common.Response;
using VDS.Ctrls;
using VDS.Dico;
using VDS.Forms;
using VDS.FrameProcessor;
using VDS.FrameProcessor.MiddleWare;
using VDS.LogComponent;
using VDS.ProgramAndCode;
using VDS.Units;
using VDS.Utils;

namespace VDS.Pages_New
{
	public partial class ReplaceECU : BaseUserControl
	{
        /// <summary>
        /// Each call advances one phase, chosen by the selected tab. On tabPageEorB1 it reads
        /// configuration, fetches the feature key and VIN, and shows a request code. On
        /// tabPageAuthorize it authorizes, runs ImmoStep, adds keys and clears DTCs. The main form
        /// is disabled for the whole phase, and each finally block re-enables it, so every early
        /// return leaves the UI usable.
        /// </summary>
        private void BcmNewEmsOldForIP21()
		{
			SetEOBNText();

			if (tabPageEorB1 == myTabControlEorB.SelectedTab)
			{
				try
				{
					ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, false);

					ThreadSafetyUIHelper.ChangeControlText(lblEorBTipMain, ChangeECUName(VdsString.GetVdsString(1097), "EMS"));
					ThreadSafetyUIHelper.ChangeControlText(lblEorBTip2, ChangeECUName(VdsString.GetVdsString(1033), "EMS"));

					ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonEorBExit, false);
					ThreadSafetyUIHelper.ChangeControlEnable(vdsButtonEorBNext, false);

					// Switches to the progress page before the configuration read, so the progress
					// text is visible while the later steps run.
					ThreadSafetyUIHelper.SelectTabPageByName(myTabControlEorB, tabPageEorB2.Name);

					if (!ReadConfiguration())
					{
						VDSCenter.ShowVDSInfoBox(VdsString.GetVdsString(954));
						GotoBackAuthoInfo();
						return;
					}

					ThreadSafetyUIHelper.ChangeControlText(lblEorBTip2, ChangeECUName(VdsString.GetVdsString(1322), "EMS"));
					// The VIN and feature key are fetched for the display model and the BCM
					// family, and the result also fills the doc field. A failure ends on the error
					// page with two concatenated strings, with the ECU name adjusted to EMS.
					if (!ConfigurationManage.GetWriteFeatureKeyAndVIN(VDSCenter.Vehicle.DisplayModel, bcmFamily.Name, _featureKey, _vin, out doc))
					{
						GotoAuthoErrorInfo(ChangeECUName(VdsString.GetVdsString(1323) + VdsString.GetVdsString(1052), "EMS"));

						return;
					}

					FireCycle.DoFireCycle();
					// If the device status is false after the fire cycle, the method returns with
					// no message, and only the finally block restores the form.
					if (!VDSCore.DeviceStatus)
					{
						return;
					}
					GoInitAuthoPage();
					ThreadSafetyUIHelper.ChangeControlText(lblVin, _vin);

					// random is a 14-character year-to-seconds timestamp stored in a field, and it
					// is encoded into the request code together with _vin. Export can later
					// overwrite it with the value held in a saved file.
					random = DateTime.Now.ToString("yyyyMMddHHmmss");

					string code = Security.PINRequestEncode(_vin, random, "1");

					// The code shown here is the text that vdsButtonSaveCodes_Click trims and
					// writes to disk.
					ThreadSafetyUIHelper.ChangeControlText(txtApplyCodes, code);

					ThreadSafetyUIHelper.SelectTabPageByName(myTabControlEorB, tabPageAuthorize.Name);
				}
				finally
				{
					ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, true);
				}
			}
			else if (tabPageAuthorize == myTabControlEorB.SelectedTab)
			{
				try
				{
					ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, false);

					ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonEorBExit, false);
					ThreadSafetyUIHelper.ChangeControlEnable(vdsButtonEorBNext, false);
					ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonSaveCodes, false);
					ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonExportCodes, false);
					// failreason from Authorize is passed on to both ImmoStep and
					// AddKeyLoopForIP21. If authorization fails, this method shows no error page.
					string failreason = "";
					if (!Authorize(out failreason))
					{
						return;
					}

					ThreadSafetyUIHelper.ChangeControlText(lblEorBTip4, ChangeECUName(VdsString.GetVdsString(1082), "EMS"));
					ThreadSafetyUIHelper.SelectTabPageByName(myTabControlEorB, tabPageEorB4.Name);

					bool BlockWriting = false;
					int errorID = 0;
					//BCM New EMS old Program
					if (!ImmoStep(emsFamily, bcmFamily, emsECU, bcmECU, failreason
						, ImmoType.BcmNewEmsOldForIP21, out BlockWriting, out errorID))
					{
						// The error text is chosen as follows. When errorID is not HasParseErrCode
						// and writing was not blocked, errorID itself is looked up as a string
						// key; for example, errorID 7 looks up GetVdsString("7"). Otherwise a
						// generic message with the EMS name is shown.
						if (errorID != (int)FailReason.HasParseErrCode && BlockWriting == false)
						{
							GotoAuthoErrorInfo(VdsString.GetVdsString(1083) + VdsString.GetVdsString(errorID.ToString()));
						}
						else
						{
							GotoAuthoErrorInfo(ChangeECUName(VdsString.GetVdsString(1083) + VdsString.GetVdsString(1084), "EMS"));
						}
						return;
					}

					// Only for IP2XM2, the vehicle connection is closed, a hardware reset is sent
					// on all CAN channels, and the vehicle is reopened. The reopen sits in
					// finally, so it runs even if the reset throws.
					if (VDSCenter.Vehicle.InternalModel == "IP2XM2")
					{
						try
						{
							VDSCore.MiddleWare.GALBERACloseVehicle();
							VDSCore.MiddleWare.HardwareResetOnAllCan("GEN_7DF_CANHS614");
						}
						finally
						{
							VDSCore.MiddleWare.GALBERAOpenVehicle("IP2XM2", 1);
						}
					}

					if (currentFamily.Name == "TC")
					{
						ThreadSafetyUIHelper.ChangeControlText(lblEorBTip4, ChangeECUName(VdsString.GetVdsString(1094), "TC"));
					}
					else
					{
						ThreadSafetyUIHelper.ChangeControlText(lblEorBTip4, ChangeECUName(VdsString.GetVdsString(1094), "EMS"));
					}
					// IP24 skips the BCM changed-status check. On the other models, a true result
					// stops the flow with message 1086; for the TC family, "ECM" in that message
					// becomes "TC".
					if (((VDSCenter.Vehicle.InternalModel != IP24Name)) && CheckChangedStatusBCM(bcmFamily, bcmECU))
					{
						if (currentFamily.Name == "TC")
						{
							GotoAuthoErrorInfo(VdsString.GetVdsString(1086).Replace("ECM", "TC"));
						}
						else
						{
							GotoAuthoErrorInfo(VdsString.GetVdsString(1086));
						}
						return;
					}

					ThreadSafetyUIHelper.ChangeControlText(lblEorBTip4, ChangeECUName(VdsString.GetVdsString(1087), "EMS"));
					// If adding keys fails, the flow returns to the startup page instead of the
					// error page.
					if (!AddKeyLoopForIP21(bcmFamily, bcmECU, failreason))
					{
						GotoStartup();
						return;
					}

					// DTCs are cleared only when the BCM transaction opens with galberaResult 0.
					// The matching EndTransaction below runs in either case.
					if ((VDSCore.MiddleWare.SAICECUBeginTransaction(bcmFamily.Name, bcmECU.Name, false, false)).galberaResult == 0)
					{
						ThreadSafetyUIHelper.ChangeControlText(lblEorBTip4, ChangeECUName(VdsString.GetVdsString(1035), "EMS"));
						VDSCore.MiddleWare.GALBERAClearDTC(bcmFamily.Name, bcmECU.Name, "test");
						// For IP24, three fixed ECUs also have their DTCs cleared, each in its own
						// begin, clear and end sequence, while the BCM transaction is still open.
						if (VDSCenter.Vehicle.InternalModel == IP24Name)
						{

							VDSCore.MiddleWare.SAICECUBeginTransaction("ECM", "EMS_11006800", false, false);
							VDSCore.MiddleWare.GALBERAClearDTC("ECM", "EMS_11006800", "test");
							VDSCore.MiddleWare.SAICECUEndTransaction("ECM", "EMS_11006800");

							VDSCore.MiddleWare.SAICECUBeginTransaction("HCU", "HCU_11006400", false, false);
							VDSCore.MiddleWare.GALBERAClearDTC("HCU", "HCU_11006400", "test");
							VDSCore.MiddleWare.SAICECUEndTransaction("HCU", "HCU_11006400");

							VDSCore.MiddleWare.SAICECUBeginTransaction("TC", "TC_11003600", false, false);
							VDSCore.MiddleWare.GALBERAClearDTC("TC", "TC_11003600", "test");
							VDSCore.MiddleWare.SAICECUEndTransaction("TC", "TC_11003600");

						}
					}

					VDSCore.MiddleWare.SAICECUEndTransaction(bcmFamily.Name, bcmECU.Name);

					GotoResultPage(ChangeECUName(VdsString.GetVdsString(1098), "EMS"));
				}
				catch (NegativeResponseException ex)
				{
					GotoAuthoErrorInfo(ex.Message);
				}
				finally
				{
					ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, true);
				}
			}
		}

		/// <summary>
		/// Rebuilds the ECU table whenever its visibility changes. A family is listed only if it
		/// has replace info, a non-null ActionEcu and a non-empty display name. SearchFile is then
		/// called after the table is filled.
		/// </summary>
		private void myTableECU_VisibleChanged(object sender, EventArgs e)
		{
			if (DesignMode)
				return;

			List<TableItem> itms = new List<TableItem>();

            // Returning here skips setItems, so the table keeps whatever rows it had before.
            if (VDSCenter.Vehicle == null)
                return;

			foreach (Family f in VDSCenter.Vehicle.Familys)
			{
				// Only the first replace-info entry is used, and only for its icon.
				ECUReplaceInfo r = f.ProgrammingInfo.ECUReplaceInfos == null ? null : f.ProgrammingInfo.ECUReplaceInfos[0];

				if (r != null && f.ActionEcu != null)
				{
					string fName = GetFullFamilyName(f.Name);

					// GetFullFamilyName returns an empty string for families that must stay
					// hidden, such as PEPS, and EMS or ECM on models other than MG3SW.
					if (fName != "")
					{
						// The row has two columns, icon and name. RefObject keeps the Family so
						// that vdsButtonReplaceECU_Click can read it back from the selected row.
						TableItem itm = new TableItem(2);

						itm.setText(0, r.IconName, TableItemType.Image);
						itm.setText(1, fName);
						itm.SelectAble = true;
						itm.RefObject = f;

						itms.Add(itm);
					}
				}
			}

			myTableECU.setItems(itms);
			SearchFile();
		}

		/// <summary>
		/// Maps a family name to its table label. A run of separate ifs is followed by an else-if
		/// chain and then an EP11Name pass, and each later assignment overwrites the earlier ones.
		/// An unknown name is returned unchanged; for example, "XYZ" gives "XYZ".
		/// </summary>
		public static string GetFullFamilyName(string familyName)
		{
			string result;

			result = familyName;

			if (familyName == "BCM")
			{
				result = result = "BCM(" + VdsString.GetVdsString(799) + ")";
				result = VdsString.GetVdsString(1242) + "(ECM,BCM)";
				// The label is passed through IP21MCEECUNameChangeHelper with the internal model.
				// The AS21 check just below can then replace the helper's result.
				result = IP21MCEECUNameChangeHelper.ChangingReplaceECUNameEMS2ECM(VDSCenter.Vehicle.InternalModel,
					result);

                if (VDSCenter.Vehicle != null && VDSCenter.Vehicle.InternalModel == "AS21")
			    {
                    result = VdsString.GetVdsString(1242) + "(ECM,BCM,PEPS)";
                }
			}


			if (familyName == "GIM")
			{
				result = result = "GIM(" + VdsString.GetVdsString(799) + ")";
				result = VdsString.GetVdsString(1242) + "(ECM,GIM)";
			}

			if (familyName == "TC")
			{
				result = VdsString.GetVdsString(1242) + "(TC,BCM)";
			}

			if (familyName == "BCU")
			{
				result = "BCU(" + VdsString.GetVdsString(800) + ")";
			}

			// EMS and ECM get no row of their own except on MG3SW. The BCM, GIM and TC labels
			// already list their paired ECUs in brackets.
			if (familyName == "EMS" || familyName == "ECM")
			{
				if(VDSCenter.Vehicle != null && VDSCenter.Vehicle.InternalModel == "MG3SW")
				{
                    result = VdsString.GetVdsString(1242) + "(ECM)";
                }
				else
				{
                    result = "";
                }
            }

			if (familyName == "TCU")
			{
				result = "TCU(" + VdsString.GetVdsString(802) + ")";
			}
			else if (familyName == "AMT")
			{
				result = "AMT(" + VdsString.GetVdsString(802) + ")";
			}
			else if (familyName == "ABS")
			{
				result = "ABS(" + VdsString.GetVdsString(803) + ")";
			}
			else if (familyName == "ABS/SCS")
			{
				result = "ABS/SCS(" + VdsString.GetVdsString(803) + ")";
			}
			else if (familyName == "ABS/DSC")
			{
				result = "ABS/DSC(" + VdsString.GetVdsString(803) + ")";
			}
			else if (familyName == "IPK")
			{
				result = "IPK(" + VdsString.GetVdsString(804) + ")";
			}
            else if (familyName == "SRS" || familyName == "SDM")
            {
                result = "SRS(" + VdsString.GetVdsString(805) + ")";
            }
            else if (familyName == "PDC")
            {
				result = "PDC(" + VdsString.GetVdsString(806) + ")";
            }
            else if (familyName == "HVAC")
            {
				result = "HVAC(" + VdsString.GetVdsString(807) + ")";
            }
            else if (familyName == "MLS")
            {
				result = "MLS(" + VdsString.GetVdsString(808) + ")";
            }
            else if (familyName == "PLM")
            {
				result = "PLM(" + VdsString.GetVdsString(809) + ")";
            }
            else if (familyName == "DSM")
            {
				result = "DSM(" + VdsString.GetVdsString(810) + ")";
            }
            else if (familyName == "HCU")
            {
				result = "PowerBOX(" + VdsString.GetVdsString(1298) + ")";
            }
            else if (familyName == "MCU")
            {
				result = "MCU(" + VdsString.GetVdsString(812) + ")";
            }
            else if (familyName == "GW")
            {
                result = "GW(" + VdsString.GetVdsString(1980) + ")";
            }
            else if (familyName == "TBOX")
            {  
                result = "TBOX(" + VdsString.GetVdsString(2005) + ")";
            }
            else if (familyName == "SAS")
            {
                result = "SAS(" + VdsString.GetVdsString(2127) + ")";
            }
            else if (familyName == "PEPS")
            {
                result = "";
            }

            // On EP11Name, MCU is hidden and every "ECM" in the label becomes "MCU"; for example,
            // "(ECM,BCM)" becomes "(MCU,BCM)".
            if (VDSCenter.Vehicle.InternalModel == EP11Name)
            {

                if (familyName == "MCU")
                {
                    result = "";
                }
                result = result.Replace("ECM", "MCU");//ECM2MCU
            }
            return result;
		}

		/// <summary>
		/// Selecting a row only ever enables the Replace button. Nothing in this handler disables
		/// it again.
		/// </summary>
		private void myTableECU_RowSelectedRaiser(int seletedRow)
		{
			if (myTableECU.SelectedIndex >= 0)
			{
				vdsButtonReplaceECU.Enabled = true;
			}
		}

		/// <summary>
		/// Starts the function log, turns off the program-and-code tab logic, and stores the
		/// selected row's Family in currentFamily. The branches are tested in order and the first
		/// match returns. The IP24 TBOX check comes before the generic TBOX branch, so IP24 gets
		/// its own text.
		/// </summary>
		private void vdsButtonReplaceECU_Click(object sender, EventArgs e)
		{
			VDSCore.StrongLogManager.StartLog(FunctionType.FUNCTION_05, vdsButtonReplaceECU.Text);

			TabLogicJumpHelper.UILogicOfProgramAndCode(false);

			int r = myTableECU.SelectedIndex;

			if (r < 0)
				return;

			Family f = myTableECU.getItem(r).RefObject as Family;
			currentFamily = f;

			vdsButtonNext.Text = VdsString.GetVdsString(268);

            #region IPK
            if (currentFamily.Name == "IPK")
            {
                lblTitle.Text = VdsString.GetVdsString(1108);

                StringBuilder stb = new StringBuilder();
                stb.AppendLine(VdsString.GetVdsString(1109));
                stb.AppendLine(VdsString.GetVdsString(1110));
				// The four-space prefix indents this line under the heading lines in lblTip1.
				stb.AppendLine(VdsString.GetVdsString(1245).Insert(0, "    "));
                stb.AppendLine(VdsString.GetVdsString(1111).Insert(0, "    "));

                lblTip1.Text = stb.ToString();
                lblTip1.Invalidate();

                myTabControlMain.SelectTab("tabPageIPK");

                return;
            }
            #endregion
            #region TBOX for EP11.IP24
            if (VDSCenter.Vehicle.InternalModel == IP24Name && currentFamily.Name == "TBOX")
            {
                lblTitle.Text = VdsString.GetVdsString(1992);
                StringBuilder stb = new StringBuilder();
                stb.AppendLine(VdsString.GetVdsString(1109));
                stb.AppendLine(VdsString.GetVdsString(4273));
                stb.AppendLine(VdsString.GetVdsString(4274).Insert(0, "    "));
                stb.AppendLine(VdsString.GetVdsString(1111).Insert(0, "    "));



                lblTip1.Text = stb.ToString();
                lblTip1.Invalidate();

                myTabControlMain.SelectTab("tabPageIPK");
                return;
            }
            #endregion
            #region SRS
            if (currentFamily.Name == "SRS" || currentFamily.Name == "SDM")
            {
                lblTitle.Text = VdsString.GetVdsString(1112);

                StringBuilder stb = new StringBuilder();
                stb.AppendLine(VdsString.GetVdsString(1113));
                stb.AppendLine(VdsString.GetVdsString(1114).Insert(0, "    "));
                stb.AppendLine(VdsString.GetVdsString(1111).Insert(0, "    "));
                lblTip1.Text = stb.ToString();
                lblTip1.Invalidate();
                EP11ECUNameChangeHelper.lblReSet(lblTip1);
                myTabControlMain.SelectTab("tabPageIPK");

                return;
            }
            #endregion
            #region HCU
            if (currentFamily.Name == "HCU")
            {
                lblTitle.Text = VdsString.GetVdsString(1115);

                StringBuilder stb = new StringBuilder();
                stb.AppendLine(VdsString.GetVdsString(1116));
                stb.AppendLine(VdsString.GetVdsString(1117));
                // Insert adds a numbered, indented prefix to each step, so the HCU steps show as 1
                // to 5.
                stb.AppendLine(VdsString.GetVdsString(0690).Insert(0, "    1."));
                stb.AppendLine(VdsString.GetVdsString(0691).Insert(0, "    2."));
                stb.AppendLine(VdsString.GetVdsString(0692).Insert(0, "    3."));
                stb.AppendLine(VdsString.GetVdsString(0693).Insert(0, "    4."));
                stb.AppendLine(VdsString.GetVdsString(1118).Insert(0, "    5."));

                lblTip1.Text = stb.ToString();
                lblTip1.Invalidate();

                myTabControlMain.SelectTab("tabPageIPK");

                return;
            }
            #endregion

            #region GW

            if (currentFamily.Name == "GW")
            {
                lblTitle.Text = VdsString.GetVdsString(3140);

                StringBuilder stb = new StringBuilder();
                stb.AppendLine(VdsString.GetVdsString(1109));
                stb.AppendLine(VdsString.GetVdsString(3141));
                stb.AppendLine(VdsString.GetVdsString(3142).Insert(0, "    "));
                stb.AppendLine(VdsString.GetVdsString(1111).Insert(0, "    "));

                lblTip1.Text = stb.ToString();
                lblTip1.Invalidate();

                myTabControlMain.SelectTab("tabPageIPK");

                return;
            }

            #endregion


            #region BCM & EMS & GIM
            // All these families share tabPageBCMandEMS. Within that page, TC is tested first,
            // then GIM, then the MG3SW and AS21 models. AS21 adds PEPS to the shown list only when
            // checkPEPS is true.
            if (currentFamily.Name == "EMS"
				|| currentFamily.Name == "BCM"
				|| currentFamily.Name == "GIM"
				|| currentFamily.Name == "MCU"
                || currentFamily.Name == "TC")
			{
				myTabControlMain.SelectTab("tabPageBCMandEMS");

                if (currentFamily.Name == "TC")
                {
                    ReplaceShowInfo("TC");
                }
                else if (currentFamily.Name == "GIM")
				{
					ReplaceShowInfo("GIM", "BCM");
				}
                else if (VDSCenter.Vehicle != null && VDSCenter.Vehicle.InternalModel == "MG3SW")
                {
                    ReplaceMG3SWShowInfo();
                }
                else if (VDSCenter.Vehicle != null && VDSCenter.Vehicle.InternalModel == "AS21")
                {
                    if (checkPEPS())
                    {
                        ReplaceShowInfo("ECM,PEPS");
                    }
                    else
                    {
                        ReplaceShowInfo("ECM");
                    }
                }
                else
                {
                    ReplaceShowInfo("ECM");
				}
                return;
			}

            if (currentFamily.Name == "TBOX")
            {
                lblTitle.Text = VdsString.GetVdsString(1992);
                StringBuilder stb = new StringBuilder();
                stb.AppendLine(VdsString.GetVdsString(2039));
                stb.AppendLine(VdsString.GetVdsString(2064));
                stb.AppendLine(VdsString.GetVdsString(2065));
                stb.AppendLine(VdsString.GetVdsString(2066));
                stb.AppendLine(VdsString.GetVdsString(2067));
                stb.AppendLine(VdsString.GetVdsString(2068));


                lblTip1.Text = stb.ToString();
                lblTip1.Invalidate();
                EP11ECUNameChangeHelper.lblReSet(lblTip1);
                myTabControlMain.SelectTab("tabPageIPK");
                return;
            }
            #endregion
            // A family with no branch above gets message 622 and no page change.
            using (MyMessageBox2 box = new MyMessageBox2(VdsString.GetVdsString(622)))
			{
				MyFlatForm.showTransparentForm(box);
			}
		}

		/// <summary>
		/// Puts the IPK tabs back to tabPage1, returns to the main tab, turns the program-and-code
		/// tab logic back on and stops the log with false.
		/// </summary>
		private void vdsButtonExit_Click(object sender, EventArgs e)
		{
			myTabControlIPK.SelectTab("tabPage1");
			GotoMainPageAndWriteRawData();
			TabLogicJumpHelper.UILogicOfProgramAndCode(true);
			myTabControlMain.SelectTab("tabPageMain");

			VDSCore.StrongLogManager.StopLog(false);
		}

		/// <summary>
		/// A public full reset. It goes to startup, re-enables the form and the Next button, puts
		/// the IPK tabs back to the first page and stops the log.
		/// </summary>
		public void GO27Fmain()
		{
			GotoStartup();
			ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, true);
			ThreadSafetyUIHelper.ChangeControlEnable(vdsButtonNext, true);
			ThreadSafetyUIHelper.SelectTabPageByName(myTabControlIPK, tabPage1.Name);
			GotoMainPageAndWriteRawData();
			TabLogicJumpHelper.UILogicOfProgramAndCode(true);
			TabLogicJumpHelper.UILogicOfProgramAndCode(true);
			myTabControlMain.SelectTab("tabPageMain");

			VDSCore.StrongLogManager.StopLog(false);
		}

		public void GoToMainFrom()
		{
			GotoBackAuthoInfo();
		}

		/// <summary>
		/// An exception from selecting the main tab is logged and not rethrown, so callers always
		/// continue.
		/// </summary>
		private void GotoMainPageAndWriteRawData()
		{
			try
			{
				ThreadSafetyUIHelper.SelectTabPageByName(myTabControlMain, tabPageMain.Name);
			}
			catch (Exception ex)
			{
				VDSCore.Log.Append(ex.ToString());
			}
		}

		/// <summary>
		/// Before acting, the loop sleeps on the calling thread in one-second steps until TFlag
		/// becomes true, logging each wait.
		/// </summary>
		private void vdsButtonNext_Click(object sender, EventArgs e)
		{
			TabLogicJumpHelper.UILogicOfProgramAndCode(false);

			ThreadSafetyUIHelper.ChangeControlEnable(vdsButtonNext, false);
			ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonExit, false);

			while (!TFlag)
			{
				VDSCore.Log.Append("Wait the TSaveFile Thread...");
				Thread.Sleep(1000);
			}

			// On tabPage1, a worker thread is chosen by family name. The thread is a foreground
			// thread, so it keeps the process alive until it finishes, and it is registered in
			// VDSCore.ListThread.
			string tb = myTabControlIPK.SelectedTab.Name;
			if (tb.Equals(tabPage1.Name))
			{
				Thread th = null;
                if (currentFamily.Name == "IPK")
                {
                    th = new Thread(ReplaceIPK);
                }
                else if (currentFamily.Name == "HCU")
                {
                    th = new Thread(ReplaceHCU);
                }
                else if (currentFamily.Name == "SRS" || currentFamily.Name == "SDM")
                {
                    th = new Thread(ReplaceSRS);
                }
                else if (currentFamily.Name == "TBOX")
                {
                    th = new Thread(ReplaceTBOX);
                }
                else if (currentFamily.Name == "GW")
                {
                    th = new Thread(ReplaceGW);
                }
                th.IsBackground = false;
				th.Start();
				VDSCore.ListThread.Add(th);

			}
			else if (tb.Equals(tabPage2.Name) || tb.Equals(tabPage3.Name) || tb.Equals(tabPage4.Name))
			{
				// For the listed models, when NeedClearDtcForIP21MCE is set, DTCs are cleared
				// instead and the method returns. In that case this method does not re-enable Next
				// or show Exit.
				if (VDSCenter.Vehicle.InternalModel == "IP21MCE" || VDSCenter.Vehicle.InternalModel == "IP2XMY13" ||
				VDSCenter.Vehicle.InternalModel == IP24Name || VDSCenter.Vehicle.InternalModel == "IP2X_TT"|| VDSCenter.Vehicle.InternalModel == "AS21" || VDSCenter.Vehicle.InternalModel == "IP2XM2")
				{
					if (NeedClearDtcForIP21MCE)
					{
						ClearDtcafterSuccessForIP21MCE();
						return;
					}
				}

				GotoStartup();
				TabLogicJumpHelper.UILogicOfProgramAndCode(true);
				ThreadSafetyUIHelper.ChangeControlEnable(vdsButtonNext, true);
				ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonExit, true);
			}
		}

		/// <summary>
		/// After the user confirms, the trimmed request code is written to
		/// SaveCodes\&lt;VIN&gt;.aeq, replacing any earlier file for that VIN, and Export is then
		/// enabled.
		/// </summary>
		private void vdsButtonSaveCodes_Click(object sender, EventArgs e)
		{
			ValueBox b = new ValueBox();
			using (MyMessageBox1 box = new MyMessageBox1(VdsString.GetVdsString(831), b))
			{
				MyFlatForm.showTransparentForm(box);
			}

			if (!b.IsTrue)
			{
				return;
			}

			string dir = VDSCore.VdsExeDirectory + @"SaveCodes\";

			if (!File.Exists(dir))
			{
				Directory.CreateDirectory(dir);
			}

			File.WriteAllText(VDSCore.VdsExeDirectory + @"SaveCodes\" + _vin + ".aeq", txtApplyCodes.Text.Trim());

			VDSCore.ShowVDSMessageBox(VdsString.GetVdsString(832));

			vdsButtonExportCodes.Enabled = true;
		}

		private void vdsButtonExportCodes_Click(object sender, EventArgs e)
		{
			ValueBox b = new ValueBox();
			using (MyMessageBox1 box = new MyMessageBox1(VdsString.GetVdsString(830), b))
			{
				MyFlatForm.showTransparentForm(box);
			}
			if (!b.IsTrue)
			{
				return;
			}

			string filePath = "";
			DirectoryInfo TheFolder = new DirectoryInfo(VDSCore.VdsExeDirectory + @"SaveCodes");
			// Looks for a file whose name without its extension equals _vin; if several match, the
			// last one wins. With no match, filePath is just the folder plus a backslash,
			// File.Exists returns false and the method returns silently.
			foreach (FileInfo NextFileName in TheFolder.GetFiles("*.aeq"))
			{
				if (NextFileName.Name.Remove(NextFileName.Name.LastIndexOf(".")) == _vin)
					filePath = NextFileName.Name;
			}
			filePath = TheFolder + @"\" + filePath;

			if (!File.Exists(filePath))
			{
				return;
			}

			string code = File.ReadAllText(filePath);

			// When the decoded text splits into exactly three space-separated parts, the third
			// part restores random. The code also requires at least 17 characters and compares the
			// first 17 with _vin.
			string x = Security.PINRequestDecode(code);
			var y = x.Split(' ');
			if (y.Length == 3)
				random = y[2];

			if (x.Length >= 17)
			{
				x = x.Substring(0, 17).ToString();
			}
			else
			{
				VDSCore.ShowVDSMessageBox(VdsString.GetVdsString(841));//文件中VIN格式不正确
				return;
			}
			if (x != _vin)
			{
				VDSCore.ShowVDSMessageBox(VdsString.GetVdsString(842));
				return;
			}
			// The loaded code replaces the request code text only after the VIN check has passed.
			txtApplyCodes.Text = code;
			VDSCore.ShowVDSMessageBox(VdsString.GetVdsString(843));
		}

		/// <summary>
		/// Any change to this text re-enables the EorB Next button.
		/// </summary>
		private void textBox2_TextChanged(object sender, EventArgs e)
		{
			ThreadSafetyUIHelper.ChangeControlEnable(vdsButtonEorBNext, true);
		}

		/// <summary>
		/// Choosing to apply again re-enables the EorB Next button.
		/// </summary>
		private void rbApplyAgain_Click(object sender, EventArgs e)
		{
			ThreadSafetyUIHelper.ChangeControlEnable(vdsButtonEorBNext, true);
		}

		/// <summary>
		/// Choosing to authorize again re-enables the EorB Next button.
		/// </summary>
		private void rbAuthorizeAgain_Click(object sender, EventArgs e)
		{
			ThreadSafetyUIHelper.ChangeControlEnable(vdsButtonEorBNext, true);
		}
	}
}
