/*
 * Fills the StudyAdjust control's procedure pages with localized text and decides which buttons
 * and radio options are visible. DynamicCreateUI builds the shortcut menu: it hides the designer's
 * buttons, hands a layout panel and a button group to invoker, and sizes the rows and buttons.
 * Each Set* method fills one page's title labels, tip blocks and Exit/Next captions from VdsString
 * ids. Several of them choose tip text by comparing VDSCenter.Vehicle.InternalModel and a family's
 * ActionEcu name or hardware number against fixed strings. Several methods write to the same
 * labels, so whichever runs last decides what that page shows. SetMileageOffset may also ask the
 * user to pick an ECU, reads mileage values into the shared field total, and switches to the
 * mileage tab.
 */
using System;
using System.Text;
using System.Windows.Forms;
using VDS.Common;
using VDS.Common.Forms;
using VDS.Dico;
using VDS.RTD.Xml.xml_BMW;
using VDS.Shortcut;
using VDS.Units;
using VDS.Utils;
using VDS.Utils.ControlHelpers;

namespace VDS.Pages_Shortcut
{
    public partial class StudyAdjust : BaseUserControl
    {
        /// <summary>
        /// Hides every listed shortcut button, then gives myTableLayoutPanel3 and longButtonGroup1
        /// to invoker under the "StudyAdjust" key, with buttonStudyResetEMS_Click as the handler
        /// passed along. It then sets the control's size and lays out the rows.
        /// </summary>
        private void DynamicCreateUI()
        {
            buttonStudyAdjustABS.Visible = false;
            buttonStudyResetEMS.Visible = false;
            buttonStudyResetHCU.Visible = false;
            buttonStepOverIdleSpeed.Visible = false;
            buttonStepoverMileage.Visible = false;
            buttonStudyResetTCU.Visible = false;
            btnAccelerationSensorCalibration.Visible = false;
            btnAXSensorCalibration.Visible = false;
            btnResetTCULearning.Visible = false;
            btnPressureMonitoringReset.Visible = false;
            btnBatteryID.Visible = false;
            btnBrakeLiningReplacement.Visible = false;
            btnEMSResetLearning.Visible = false;
            btnTboxSwitchBattery.Visible = false;
            btnTboxAngleCalibrationRoutine.Visible = false;
            btnTboxSenorCalibrationRoutine.Visible = false;
            btnAPP.Visible = false;
            btnBPP.Visible = false;
            btnAngleCalibration.Visible = false;
            btn_BendingLightTest.Visible = false;
            btnSensorPower.Visible = false;
            btnTCUTest.Visible = false;
            // label1 is placed in column 0, row 0 of the panel before invoker adds its components.
            myTableLayoutPanel3.Controls.Add(this.label1, 0, 0);
            invoker.AddComponent(myTableLayoutPanel3, this.longButtonGroup1, new System.EventHandler(this.buttonStudyResetEMS_Click), "StudyAdjust");
            this.Size = new System.Drawing.Size(753, 450);
          
            // Every row except the last two gets a fixed height of 65. With RowCount 5, rows 0 to
            // 2 are set and rows 3 and 4 keep their designer styles. With RowCount below 3 the
            // loop does not run. RowStyles must hold at least RowCount - 2 entries.
            int rowNum = myTableLayoutPanel3.RowCount;
            int controlHeight = 65;
            for (int i = 0; i < rowNum - 2; i++)
            {
                myTableLayoutPanel3.RowStyles[i].Height = controlHeight;
            }
            // Buttons are 487 wide and 60 high, which is 5 pixels less than the 65-pixel row
            // height, so each button fits inside its row.
            System.Drawing.Size buttonSize = new System.Drawing.Size(487, controlHeight - 5);
            this.invoker.ResizeButtons(buttonSize);
        }

        /// <summary>
        /// The three title labels share string 814. lblEmsTip1 gets one of three variants. Model
        /// ZP11MY13 or EMS ECU EMS_11029500 gets a single line. EMS ECU EMS_11016000 on AP11 or
        /// AP12 gets five lines. Any other case gets a header plus seven numbered steps.
        /// </summary>
        private void SetEMSReset_BP13()
        {
            label2.Text = VdsString.GetVdsString(814);
            label3.Text = VdsString.GetVdsString(814);
            label5.Text = VdsString.GetVdsString(814);
            StringBuilder sb = new StringBuilder();
            // The || short-circuits, so the EMS family's ActionEcu is read only when the model is
            // not ZP11MY13. In that case it is dereferenced without a null check, so it must
            // already be set.
            if (VDSCenter.Vehicle.InternalModel == "ZP11MY13" || VDSCenter.Vehicle["EMS"].ActionEcu.Name == "EMS_11029500")
            {
                sb.AppendLine(VdsString.GetVdsString(477));
            }
            else if (VDSCenter.Vehicle["EMS"].ActionEcu.Name == "EMS_11016000" && (VDSCenter.Vehicle.InternalModel == "AP11" || VDSCenter.Vehicle.InternalModel == "AP12"))
            {
                sb.AppendLine(VdsString.GetVdsString(2064));
                sb.AppendLine(VdsString.GetVdsString(2065));
                sb.AppendLine(VdsString.GetVdsString(2066));
                sb.AppendLine(VdsString.GetVdsString(2067));
                sb.AppendLine(VdsString.GetVdsString(2068));
            }
            else
            {
                sb.AppendLine(VdsString.GetVdsString(368));
                sb.AppendLine(VdsString.GetVdsString(1123));
                // The step numbers and their four-space indent are added here in code, so strings
                // 1124 to 1130 carry only the step wording.
                sb.AppendLine("    1." + VdsString.GetVdsString(1124));
                sb.AppendLine("    2." + VdsString.GetVdsString(1125));
                sb.AppendLine("    3." + VdsString.GetVdsString(1126));
                sb.AppendLine("    4." + VdsString.GetVdsString(1127));
                sb.AppendLine("    5." + VdsString.GetVdsString(1128));
                sb.AppendLine("    6." + VdsString.GetVdsString(1129));
                sb.AppendLine("    7." + VdsString.GetVdsString(1130));
            }
            // AppendLine ends every entry with a newline, so the label shows one entry per line,
            // followed by a trailing line break.
            lblEmsTip1.Text = sb.ToString();
            // Exit and Next use ids 43 and 268, the same pair used on the other pages except the
            // HCU page.
            vdsButtonExitEMS.Text = VdsString.GetVdsString(43);
            vdsButtonNextEMS.Text = VdsString.GetVdsString(268);
            lblEmsTip2.Text = VdsString.GetVdsString(854);
            label23.Text = VdsString.GetVdsString(1131);
        }

        /// <summary>
        /// Fills the TCU page with title 1312 and the same six-line tip block used in the fallback
        /// branches of SetTCUReset_AP12 and SetTCUReset_AP11. It makes no vehicle checks. It writes
        /// the same controls as those two methods, so the last one called wins.
        /// </summary>
        private void SetTCUAdjust_BP13()
        {
            label4.Text = VdsString.GetVdsString(1312);
            label6.Text = VdsString.GetVdsString(1312);
            label8.Text = VdsString.GetVdsString(1312);
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(VdsString.GetVdsString(368));
            sb.AppendLine(VdsString.GetVdsString(1133));
            sb.AppendLine(VdsString.GetVdsString(1134));
            sb.AppendLine("    1." + VdsString.GetVdsString(382));
            sb.AppendLine("    2." + VdsString.GetVdsString(1135));
            sb.AppendLine("    3." + VdsString.GetVdsString(1136));
            lblTCUTip1.Text = sb.ToString();
            vdsButtonTCUExit.Text = VdsString.GetVdsString(43);
            vdsButtonTCUNext.Text = VdsString.GetVdsString(268);
            lblTCUTip2.Text = VdsString.GetVdsString(854);
            label26.Text = VdsString.GetVdsString(1131);
        }

        /// <summary>
        /// Prepares the mileage page. If the IPK family has no ActionEcu yet, the user is asked to
        /// choose one through SelectECUByUser. If none results, the method returns before the tab
        /// switch, leaving the page unchanged.
        /// </summary>
        private void SetMileageOffset()
        {
            Family fam = VDSCenter.Vehicle["IPK"];
            if (fam.ActionEcu == null)
            {
                fam.ActionEcu = fam.SelectECUByUser();
            }
            if (fam.ActionEcu == null)
            {
                return;
            }
            // The tab is selected by its name, and only once an IPK ECU is available.
            myTabControl1.SelectTab("tabPageMileage");
            int oilMileage, setoverMileage;
            ShortcutStudySetoverMileage ssom = new ShortcutStudySetoverMileage();
            // A new ShortcutStudySetoverMileage is created on each call, and GetMileageValue fills
            // both out values used below.
            ssom.GetMileageValue(out oilMileage, out setoverMileage);
            label9.Text = VdsString.GetVdsString(1137);
            label11.Text = VdsString.GetVdsString(1137);
            label13.Text = VdsString.GetVdsString(1137);
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(VdsString.GetVdsString(1138));
            sb.AppendLine(VdsString.GetVdsString(368));
            label36.Text = sb.ToString();
            lblMileage2.Text = VdsString.GetVdsString(1139);
            lblMileage3.Text = VdsString.GetVdsString(1140);
            lblMielage4.Text = VdsString.GetVdsString(1141);
            // The += calls append to the captions assigned just above, so they must come after
            // those assignments; otherwise the numbers would be overwritten.
            lblMileage2.Text += oilMileage.ToString() + "KM";
            lblMileage3.Text += setoverMileage.ToString() + "KM";
            // total is a class field rather than a local, so the sum stays available after this
            // method returns.
            total = setoverMileage + oilMileage;
            // Shows the range from total - 255, clamped at 0, up to total. For example, oil 100
            // and setover 200 give total 300 and "45KM—300KM". Oil 50 and setover 100 give total
            // 150, and Math.Max turns -105 into 0, so the text reads "0KM—150KM".
            lblMielage4.Text += Math.Max(0, total - 255).ToString() + "KM—" + total.ToString() + "KM";
            lblMileage5.Text = VdsString.GetVdsString(1142);
            label32.Text = VdsString.GetVdsString(1143);
            label34.Text = VdsString.GetVdsString(1144);
            label24.Text = VdsString.GetVdsString(1145);
            vdsButtonMileageExit.Text = VdsString.GetVdsString(43);
            vdsButtonMileageNext.Text = VdsString.GetVdsString(268);
            label29.Text = VdsString.GetVdsString(1131);
        }

        /// <summary>
        /// Seven labels and lblHCUTip1 all get title 1146. Next uses id 24 here rather than 268.
        /// The two tip lists share steps 1 and 2 (ids 690 and 691) and differ in steps 3 and 4.
        /// Those two lists are set through ThreadSafetyUIHelper.ChangeControlText, while every
        /// other control is assigned directly.
        /// </summary>
        private void SetHCUReset()
        {
            label7.Text = VdsString.GetVdsString(1146);
            label18.Text = VdsString.GetVdsString(1146);
            label20.Text = VdsString.GetVdsString(1146);
            label10.Text = VdsString.GetVdsString(1146);
            label12.Text = VdsString.GetVdsString(1146);
            label14.Text = VdsString.GetVdsString(1146);
            label16.Text = VdsString.GetVdsString(1146);
            lblHCUTip1.Text = VdsString.GetVdsString(1146);
            radioButton1.Text = VdsString.GetVdsString(748);
            radioButton2.Text = VdsString.GetVdsString(749);
            vdsButtonHCUExit.Text = VdsString.GetVdsString(43);
            vdsButtonHCUNext.Text = VdsString.GetVdsString(24);
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(VdsString.GetVdsString(1147));
            // Insert(0, "    1.") puts the step number in front of the string, the same result as
            // the + prefix used in the other methods.
            sb.AppendLine(VdsString.GetVdsString(690).Insert(0, "    1."));
            sb.AppendLine(VdsString.GetVdsString(691).Insert(0, "    2."));
            sb.AppendLine(VdsString.GetVdsString(692).Insert(0, "    3."));
            sb.AppendLine(VdsString.GetVdsString(693).Insert(0, "    4."));
            ThreadSafetyUIHelper.ChangeControlText(lblHCUTip2, sb.ToString());
            lblHCUTip3.Text = VdsString.GetVdsString(1148);
            label31.Text = VdsString.GetVdsString(1149);
            // A new builder is started so the second list does not carry the first list's lines.
            sb = new StringBuilder();
            sb.AppendLine(VdsString.GetVdsString(1150));
            sb.AppendLine(VdsString.GetVdsString(690).Insert(0, "    1."));
            sb.AppendLine(VdsString.GetVdsString(691).Insert(0, "    2."));
            sb.AppendLine(VdsString.GetVdsString(701).Insert(0, "    3."));
            sb.AppendLine(VdsString.GetVdsString(702).Insert(0, "    4."));
            ThreadSafetyUIHelper.ChangeControlText(lblHCUTip5, sb.ToString());
            lblHCUTip6.Text = VdsString.GetVdsString(1151);
            label33.Text = VdsString.GetVdsString(1152);
        }

        /// <summary>
        /// Eight title labels get string 1153. The three multi-line blocks reuse ids: 1154 and 1155
        /// start and end both lblABSTip1 and label38. The rbSensor caption 1157 is the middle line
        /// of label38, where lblABSTip1 has 368 instead.
        /// </summary>
        private void SetABSStudy()
        {
            label15.Text = VdsString.GetVdsString(1153);
            label25.Text = VdsString.GetVdsString(1153);
            label27.Text = VdsString.GetVdsString(1153);
            label17.Text = VdsString.GetVdsString(1153);
            label19.Text = VdsString.GetVdsString(1153);
            label21.Text = VdsString.GetVdsString(1153);
            label22.Text = VdsString.GetVdsString(1153);
            label37.Text = VdsString.GetVdsString(1153);
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(VdsString.GetVdsString(1154));
            sb.AppendLine(VdsString.GetVdsString(368));
            sb.AppendLine(VdsString.GetVdsString(1155));
            lblABSTip1.Text = sb.ToString();
            rbSensor.Text = VdsString.GetVdsString(1157);
            rbITPMS.Text = VdsString.GetVdsString(1156);
            // Each block gets a fresh StringBuilder so earlier lines are not repeated.
            sb = new StringBuilder();
            sb.AppendLine(VdsString.GetVdsString(1158));
            sb.AppendLine(VdsString.GetVdsString(368));
            sb.AppendLine(VdsString.GetVdsString(1159));
            sb.AppendLine(VdsString.GetVdsString(1160));
            sb.AppendLine(VdsString.GetVdsString(1161));
            lblABSTip2.Text = sb.ToString();
            lblABSTip3.Text = VdsString.GetVdsString(1163);
            lblABSTip4.Text = VdsString.GetVdsString(1164);
            lblABSTip5.Text = VdsString.GetVdsString(1165);
            lblABSTip6.Text = VdsString.GetVdsString(1166);
            sb = new StringBuilder();
            sb.AppendLine(VdsString.GetVdsString(1154));
            sb.AppendLine(VdsString.GetVdsString(1157));
            sb.AppendLine(VdsString.GetVdsString(1155));
            label38.Text = sb.ToString();
            rbSASOn.Text = VdsString.GetVdsString(124);
            rbSASOff.Text = VdsString.GetVdsString(125);
            vdsButtonABSExit.Text = VdsString.GetVdsString(43);
            vdsButtonABSNext.Text = VdsString.GetVdsString(268);
            label35.Text = VdsString.GetVdsString(1131);
        }

        /// <summary>
        /// Uses the ECM family rather than EMS. Both branches of the first if set the same three
        /// labels to 814, so the title is the same for every model. The tip in label49 has three
        /// variants: ZP11EU (two lines), IS12_18T (four lines), and any other model (three lines).
        /// </summary>
        private void SetEMSReset_BP12()
        {
            Family fam = VDSCenter.Vehicle["ECM"];
            if (VDSCenter.Vehicle.InternalModel == "ZP11EU" || VDSCenter.Vehicle.InternalModel=="IS12_18T")
            {
                label48.Text = VdsString.GetVdsString(814);
                label52.Text = VdsString.GetVdsString(814);
                label54.Text = VdsString.GetVdsString(814);
            }
            else
            {
                label48.Text = VdsString.GetVdsString(814);
                label52.Text = VdsString.GetVdsString(814);
                label54.Text = VdsString.GetVdsString(814);
            }
            StringBuilder sb = new StringBuilder();
            if (VDSCenter.Vehicle.InternalModel == "ZP11EU")
            {
                sb.AppendLine(VdsString.GetVdsString(2250));
                sb.AppendLine(VdsString.GetVdsString(2251));
                label49.Text = sb.ToString();
            }
            else if(VDSCenter.Vehicle.InternalModel == "IS12_18T")
            {
                // For IS12_18T, strings 2192 and 1566 are joined on one line. A "1." is placed
                // before 2074, and every "空" in string 2195 is replaced by "驻车" before it is
                // appended.
                sb.AppendLine(VdsString.GetVdsString(2192) + VdsString.GetVdsString(1566));
                sb.AppendLine(VdsString.GetVdsString(2087));
                sb.AppendLine("1." + VdsString.GetVdsString(2074));
                sb.AppendLine(VdsString.GetVdsString(2195).Replace("空","驻车"));
                label49.Text = sb.ToString();
            }
            else
            {
                sb.AppendLine(VdsString.GetVdsString(1167));
                sb.AppendLine(VdsString.GetVdsString(368));
                sb.AppendLine(VdsString.GetVdsString(1155));
                label49.Text = sb.ToString();
            }
            vdsButtonEMSExitBP12.Text = VdsString.GetVdsString(43);
            vdsButtonEMSNextBP12.Text = VdsString.GetVdsString(268);
            label53.Text = VdsString.GetVdsString(854);
            label56.Text = VdsString.GetVdsString(1131);
            // ZP11EU, ZP11MY13, and IS12_18T with an ECM hardware number other than "10102899"
            // show only rbReset, rbDynTrim and rbThrottle, and hide the other six options without
            // changing their text. All other cases caption all nine options. HardwareNumber is
            // read only for IS12_18T because of the &&, so the ECM ActionEcu must be set then.
            if (VDSCenter.Vehicle.InternalModel == "ZP11EU" || (VDSCenter.Vehicle.InternalModel == "IS12_18T" && fam.ActionEcu.HardwareNumber != "10102899" )|| VDSCenter.Vehicle.InternalModel == "ZP11MY13")
            {
                rbReset.Text = VdsString.GetVdsString(613);
                rbDynTrim.Text = VdsString.GetVdsString(612);
                rbThrottle.Text = VdsString.GetVdsString(605);
                rbIdle.Visible = false;
                rbKnockCon.Visible = false;
                rbKnockIgn.Visible = false;
                rbLambda.Visible = false;
                rbMap.Visible = false;
                rbmisFire.Visible = false;
                return;
            }
            else
            {
                rbReset.Text = VdsString.GetVdsString(613);
                rbDynTrim.Text = VdsString.GetVdsString(612);
                rbThrottle.Text = VdsString.GetVdsString(605);
                rbIdle.Text = VdsString.GetVdsString(606);
                rbKnockCon.Text = VdsString.GetVdsString(607);
                rbKnockIgn.Text = VdsString.GetVdsString(608);
                rbLambda.Text = VdsString.GetVdsString(609);
                rbMap.Text = VdsString.GetVdsString(610);
                rbmisFire.Text = VdsString.GetVdsString(611);
            }
        }

        private void SetEMSIdle()
        {
            Family fam = VDSCenter.Vehicle["EMS"];
            label48.Text = VdsString.GetVdsString(1168);
            label52.Text = VdsString.GetVdsString(1168);
            label54.Text = VdsString.GetVdsString(1168);
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(VdsString.GetVdsString(1169));
            if (VDSCenter.Vehicle.InternalModel == "ZP11EU"
                || (VDSCenter.Vehicle.InternalModel == "ZP11MY13" && fam.ActionEcu.Name == "ECM_11015100"))
            {
                sb.AppendLine(VdsString.GetVdsString(2175));
            }
            else
            {
                sb.AppendLine(VdsString.GetVdsString(368));
            }
            label59.Text = sb.ToString();
            // ZP11EU and ZP11MY13 blank both label60 and lblCurrentSetpoint. Other models get
            // caption 98 on label60, and lblCurrentSetpoint is left as it was.
            if (VDSCenter.Vehicle.InternalModel == "ZP11EU"|| VDSCenter.Vehicle.InternalModel == "ZP11MY13")
            {
                label60.Text = "";
                lblCurrentSetpoint.Text = "";
            }
            else
            {
                label60.Text = VdsString.GetVdsString(98) + ":";
            }
            // label62 gets 100 here, and the model checks below then overwrite it with 95 for
            // IP21MCE, IP2XMY13, ZP11EU and ZP11MY13. That overwrite works only because it comes
            // after this line.
            label62.Text = VdsString.GetVdsString(100) + ":";
            label63.Text = VdsString.GetVdsString(99) + ":";
            vdsButtonIdleExit.Text = VdsString.GetVdsString(43);
            vdsButtonIdleNext.Text = VdsString.GetVdsString(268);
            lblIdleMsg.Text = VdsString.GetVdsString(854);
            // Only two model groups get extra tips in label55. IP21MCE and IP2XMY13 get three
            // lines. ZP11EU and ZP11MY13 get two lines, and label30 is also set to the literal
            // "【500-1500】". For any other model, label55 and label30 keep their previous text.
            if (VDSCenter.Vehicle.InternalModel == "IP21MCE" || VDSCenter.Vehicle.InternalModel == "IP2XMY13")
            {
                StringBuilder sbTips = new StringBuilder();
                sbTips.AppendLine(VdsString.GetVdsString(2099));
                sbTips.AppendLine(VdsString.GetVdsString(1616));
                sbTips.AppendLine(VdsString.GetVdsString(2023));
                label55.Text = sbTips.ToString();
                label62.Text = VdsString.GetVdsString(95) + ":";
            }
            else if (VDSCenter.Vehicle.InternalModel == "ZP11EU"||VDSCenter.Vehicle.InternalModel == "ZP11MY13")
            {
                StringBuilder sbTips = new StringBuilder();
                sbTips.AppendLine(VdsString.GetVdsString(2247));
                sbTips.AppendLine(VdsString.GetVdsString(2248));
                label55.Text = sbTips.ToString();
                label62.Text = VdsString.GetVdsString(95) + ":";
                label30.Text = "【500-1500】";
            }
        }

        /// <summary>
        /// Six title labels get 1132. The seven option radios are captioned with ids 614 to 620.
        /// rbWriting is hidden before it is captioned; the order has no effect, since Text and
        /// Visible are independent. String 1172 opens both lblTips and the five-line lblIdleTip
        /// block.
        /// </summary>
        private void SetTCUReset_ZP11()
        {
            label57.Text = VdsString.GetVdsString(1132);
            label66.Text = VdsString.GetVdsString(1132);
            label69.Text = VdsString.GetVdsString(1132);
            label72.Text = VdsString.GetVdsString(1132);
            label68.Text = VdsString.GetVdsString(1132);
            label83.Text = VdsString.GetVdsString(1132);
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(VdsString.GetVdsString(1172));
            sb.AppendLine("1." + VdsString.GetVdsString(1196));
            sb.AppendLine("2." + VdsString.GetVdsString(1195));
            lblTips.Text = sb.ToString();
            sb = new StringBuilder();
            sb.AppendLine(VdsString.GetVdsString(1170));
            sb.AppendLine(VdsString.GetVdsString(1155));
            label64.Text = sb.ToString();
            rbWriting.Visible = false;
            rbClutch.Text = VdsString.GetVdsString(614);
            rbAccumulator.Text = VdsString.GetVdsString(615);
            rbClutchKiss.Text = VdsString.GetVdsString(616);
            rbGearbox.Text = VdsString.GetVdsString(617);
            rbNewAct.Text = VdsString.GetVdsString(618);
            rbErase.Text = VdsString.GetVdsString(619);
            rbWriting.Text = VdsString.GetVdsString(620);
            sb = new StringBuilder();
            sb.AppendLine(VdsString.GetVdsString(1172));
            sb.AppendLine(VdsString.GetVdsString(1173));
            sb.AppendLine(VdsString.GetVdsString(1174));
            sb.AppendLine(VdsString.GetVdsString(1175));
            sb.AppendLine(VdsString.GetVdsString(1176));
            lblIdleTip.Text = sb.ToString();
            label67.Text = VdsString.GetVdsString(1171);
            lblTCUMsg_ZP11.Text = VdsString.GetVdsString(854);
            label65.Text = VdsString.GetVdsString(1155);

            // The eleven radios rb00 to rb0A map in order to the consecutive ids 578 to 588.
            // radioButton3 is captioned and then hidden.
            rb00.Text = VdsString.GetVdsString(578);
            rb01.Text = VdsString.GetVdsString(579);
            rb02.Text = VdsString.GetVdsString(580);
            rb03.Text = VdsString.GetVdsString(581);
            rb04.Text = VdsString.GetVdsString(582);
            rb05.Text = VdsString.GetVdsString(583);
            rb06.Text = VdsString.GetVdsString(584);
            rb07.Text = VdsString.GetVdsString(585);
            rb08.Text = VdsString.GetVdsString(586);
            rb09.Text = VdsString.GetVdsString(587);
            rb0A.Text = VdsString.GetVdsString(588);
            radioButton3.Text = VdsString.GetVdsString(1307);
            radioButton3.Visible = false;
            vdsButtonTCUExit_ZP11.Text = VdsString.GetVdsString(43);
            vdsButtonTCUNext_ZP11.Text = VdsString.GetVdsString(268);
        }


        private void SetTCUReset_AP12()
        {
            label4.Text = VdsString.GetVdsString(2239);
            label6.Text = VdsString.GetVdsString(2239);
            label8.Text = VdsString.GetVdsString(2239);
            StringBuilder sb = new StringBuilder();
            Family fam = VDSCenter.Vehicle["TCM"];
            if (fam != null && fam.ActionEcu != null && fam.ActionEcu.Name == "AT_11006900")
            {
                sb.AppendLine(VdsString.GetVdsString(2011));
                sb.AppendLine(VdsString.GetVdsString(2012));
                sb.AppendLine(VdsString.GetVdsString(2013));
                sb.AppendLine(VdsString.GetVdsString(2014));
                sb.AppendLine(VdsString.GetVdsString(2015));
                sb.AppendLine(VdsString.GetVdsString(2016));
                sb.AppendLine(VdsString.GetVdsString(2017));
                sb.AppendLine(VdsString.GetVdsString(2018));
                sb.AppendLine(VdsString.GetVdsString(2019));
                sb.AppendLine(VdsString.GetVdsString(2020));
            }
            else
            {
                sb.AppendLine(VdsString.GetVdsString(368));
                sb.AppendLine(VdsString.GetVdsString(1133));
                sb.AppendLine(VdsString.GetVdsString(1134));
                sb.AppendLine("    1." + VdsString.GetVdsString(382));
                sb.AppendLine("    2." + VdsString.GetVdsString(1135));
                sb.AppendLine("    3." + VdsString.GetVdsString(1136));
            }
            lblTCUTip1.Text = sb.ToString();
            vdsButtonTCUExit.Text = VdsString.GetVdsString(43);
            vdsButtonTCUNext.Text = VdsString.GetVdsString(268);
            lblTCUTip2.Text = VdsString.GetVdsString(854);
            label26.Text = VdsString.GetVdsString(1131);
        }

        private void SetTCUReset_AP11()
        {
            label4.Text = VdsString.GetVdsString(816);
            label6.Text = VdsString.GetVdsString(816);
            label8.Text = VdsString.GetVdsString(816);
            StringBuilder sb = new StringBuilder();
            Family fam = VDSCenter.Vehicle["TCM"];
            if (fam != null && fam.ActionEcu != null && fam.ActionEcu.Name == "AT_11016100")
            {
                sb.AppendLine(VdsString.GetVdsString(2064));
                sb.AppendLine(VdsString.GetVdsString(2065));
                sb.AppendLine(VdsString.GetVdsString(2066));
                sb.AppendLine(VdsString.GetVdsString(2067));
                sb.AppendLine(VdsString.GetVdsString(2068));
            }
            else
            {
                sb.AppendLine(VdsString.GetVdsString(368));
                sb.AppendLine(VdsString.GetVdsString(1133));
                sb.AppendLine(VdsString.GetVdsString(1134));
                sb.AppendLine("    1." + VdsString.GetVdsString(382));
                sb.AppendLine("    2." + VdsString.GetVdsString(1135));
                sb.AppendLine("    3." + VdsString.GetVdsString(1136));
            }
            lblTCUTip1.Text = sb.ToString();
            vdsButtonTCUExit.Text = VdsString.GetVdsString(43);
            vdsButtonTCUNext.Text = VdsString.GetVdsString(268);
            lblTCUTip2.Text = VdsString.GetVdsString(854);
            label26.Text = VdsString.GetVdsString(1131);
        }
    }
}
