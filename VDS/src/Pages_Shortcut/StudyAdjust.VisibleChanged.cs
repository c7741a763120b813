/*
 * When the control's visibility changes, every tab control is put back on its first page,
 * GotoInvisibleTab runs, and then myTableLayoutPanel3 is rebuilt for the selected vehicle's
 * InternalModel code. The panel is cleared first. An if/else-if chain on that code then decides
 * which learning and calibration buttons are shown, what text they get from VdsString by numeric
 * id, and which row of the panel's first column each one takes. Some branches also set row heights
 * and button sizes. Most branches end by calling DynamicCreateUI. The buttons are shared designer
 * fields that are cleared out and added back on every pass, so any Visible or Size value that a
 * branch does not set stays as an earlier pass left it.
 */
using DevExpress.XtraEditors;
using System;
using System.Drawing;
using System.Security.Cryptography;
using System.Windows.Forms;
using VDS.Common.Forms;
using VDS.Communication.Services;
using VDS.Ctrls;
using VDS.Dico;
using VDS.EasyCase;
using VDS.EasyCore;
using VDS.Entity;
using VDS.LogEnums;
using VDS.Mqtt;
using VDS.Pages_Advanced;
using VDS.Pages_Advanced.TBox;
using VDS.Pages_Basic;
using VDS.Pages_Diagnosis;
using VDS.Pages_Service.APP;
using VDS.Pages_Shortcut;
using VDS.GALBERA_DataTypes;
using VDS.Setting;
using VDS.Setting.TBOX;
using VDS.Utils;

namespace VDS.Pages_Shortcut
{
    public partial class StudyAdjust : BaseUserControl
    {

        /// <summary>
        /// VisibleChanged fires when the control is hidden as well as when it is shown, so this
        /// whole reset and rebuild runs in both directions, not just on entry.
        /// </summary>
        private void StudyAdjust_VisibleChanged(object sender, EventArgs e)
        {
            // SelectTab(0) on every tab control means the page always reopens on its first tab,
            // whatever was selected before. A tab control with no pages would throw
            // ArgumentOutOfRangeException here.
            myTabControl1.SelectTab(0);
            myTabControl2.SelectTab(0);
            myTabControl3.SelectTab(0);
            myTabControl4.SelectTab(0);
            myTabControl5.SelectTab(0);
            myTabControl6.SelectTab(0);
            myTabControl7.SelectTab(0);
            myTabControl8.SelectTab(0);
            myTabControl9.SelectTab(0);
            myTabControlTCU.SelectTab(0);
            myTabControl12.SelectTab(0);

            // Runs after all the tab resets above and before the model-specific layout below, so
            // it works on tab controls that are already back at index 0.
            GotoInvisibleTab();

            // If no vehicle is selected or it has no InternalModel, the panel is neither cleared
            // nor rebuilt and keeps the layout from the last pass. Only the tab resets above take
            // effect.
            if (VDSCenter.Vehicle != null && VDSCenter.Vehicle.InternalModel != null)
            {
                // Controls.Clear removes the buttons from the panel without disposing them. Each
                // branch below re-adds the same field instances with Controls.Add(control, column,
                // row), which places them in column 0 at the given row.
                this.myTableLayoutPanel3.Controls.Clear();
                // This TCU button text choice is separate from the layout chain below. AP12 gets
                // one string id and every other model gets another, whether or not that model
                // shows the button. AP12 still goes on to its own layout branch further down.
                if (VDSCenter.Vehicle.InternalModel == "AP12")
                {
                    this.buttonStudyResetTCU.Text = VdsString.GetVdsString(2239u);
                }
                else
                {
                    this.buttonStudyResetTCU.Text = VdsString.GetVdsString((uint)LineString.IDS_STRING816);
                }
                // The comparisons use ordinal, case-sensitive string equality. A code that matches
                // none of the literals, including a different case such as "bp13", falls through
                // to the final else, which only calls DynamicCreateUI.
                if (VDSCenter.Vehicle.InternalModel == "BP13")
                {
                    // For BP13 only the EMS, HCU and TCU reset buttons are made visible. Each of
                    // the other buttons listed is hidden explicitly, so its state from an earlier
                    // pass does not carry over.
                    this.buttonStudyAdjustABS.Visible = false;
                    this.buttonStudyResetHCU.Visible = true;
                    this.buttonStudyResetEMS.Visible = true;
                    this.buttonStepOverIdleSpeed.Visible = false;
                    this.buttonStepoverMileage.Visible = false;
                    this.buttonStudyResetTCU.Visible = true;

                    this.btnAccelerationSensorCalibration.Visible = false;
                    this.btnAXSensorCalibration.Visible = false;
                    this.btnResetTCULearning.Visible = false;
                    this.btnPressureMonitoringReset.Visible = false;
                    this.btnBatteryID.Visible = false;
                    this.btnBrakeLiningReplacement.Visible = false;
                    this.btnEMSResetLearning.Visible = false;
                    this.btnTboxSwitchBattery.Visible = false;


                    // label1 takes row 0 as a heading. The three visible buttons follow in rows 1
                    // to 3.
                    this.myTableLayoutPanel3.Controls.Add(this.label1, 0, 0); 
                    this.myTableLayoutPanel3.Controls.Add(this.buttonStudyResetEMS, 0, 1);
                    this.myTableLayoutPanel3.Controls.Add(this.buttonStudyResetHCU, 0, 2);
                    this.myTableLayoutPanel3.Controls.Add(this.buttonStudyResetTCU, 0, 3);
                    // RowCount is read before it is set to 6 below, so the loop uses the count
                    // left by the designer or a previous pass. For example, if RowCount is 6, rows
                    // 0 to 3 get height 75 and the last two rows keep their existing style.
                    int row = this.myTableLayoutPanel3.RowCount;
                    int size = 75;
                    for (int i = 0; i < row - 2; i++)
                    {
                        // Indexing RowStyles[i] assumes there are at least row - 2 styles. Each
                        // Height value is applied according to that style's SizeType.
                        this.myTableLayoutPanel3.RowStyles[i].Height = size;
                    }
                    this.myTableLayoutPanel3.AutoScroll = false;
                    this.myTableLayoutPanel3.RowCount = 6;

                    // The 487×61 size is also given to buttonStepoverMileage, even though this
                    // branch hides it and does not add it to the panel. BP13 does not call
                    // DynamicCreateUI.
                    System.Drawing.Size buttonSize = new System.Drawing.Size(487, 61);
                    this.buttonStudyResetEMS.Size = buttonSize;
                    this.buttonStudyResetHCU.Size = buttonSize;
                    this.buttonStepoverMileage.Size = buttonSize;
                    this.buttonStudyResetTCU.Size = buttonSize;
                }
                else if (VDSCenter.Vehicle.InternalModel == "EP11")
                {
                    // EP11 hides every button in the shared study and reset set and shows five
                    // T-box and calibration buttons instead. These take rows 1 to 5 under label1
                    // in row 0.
                    this.buttonStudyAdjustABS.Visible = false;
                    this.buttonStudyResetEMS.Visible = false;
                    this.buttonStudyResetHCU.Visible = false;
                    this.buttonStepOverIdleSpeed.Visible = false;
                    this.buttonStepoverMileage.Visible = false;
                    this.buttonStudyResetTCU.Visible = false;

                    this.btnAccelerationSensorCalibration.Visible = false;
                    this.btnAXSensorCalibration.Visible = false;
                    this.btnResetTCULearning.Visible = false;
                    this.btnPressureMonitoringReset.Visible = false;
                    this.btnBatteryID.Visible = false;
                    this.btnBrakeLiningReplacement.Visible = false;
                    this.btnEMSResetLearning.Visible = false;
                    this.btnTboxSwitchBattery.Visible = false;

                    this.btnTboxAngleCalibrationRoutine.Visible = true;
                    this.btnTboxSenorCalibrationRoutine.Visible = true;
                    this.btnAPP.Visible = true;
                    this.btnBPP.Visible = true;
                    this.btnAngleCalibration.Visible = true;

                    this.myTableLayoutPanel3.Controls.Add(this.label1, 0, 0);
                    this.myTableLayoutPanel3.Controls.Add(this.btnTboxAngleCalibrationRoutine, 0, 1);
                    this.myTableLayoutPanel3.Controls.Add(this.btnTboxSenorCalibrationRoutine, 0, 2);
                    this.myTableLayoutPanel3.Controls.Add(this.btnAPP, 0, 3);
                    this.myTableLayoutPanel3.Controls.Add(this.btnBPP, 0, 4);
                    this.myTableLayoutPanel3.Controls.Add(this.btnAngleCalibration, 0, 5);


                    // Unlike BP13, this branch does not change RowCount. The 80-pixel height is
                    // applied to rows 0 through RowCount - 3 as the panel currently stands.
                    int row = this.myTableLayoutPanel3.RowCount;
                    int size = 80;
                    for (int i = 0; i < row - 2; i++)
                    {
                        this.myTableLayoutPanel3.RowStyles[i].Height = size;
                    }
                    this.myTableLayoutPanel3.AutoScroll = false;
                    System.Drawing.Size buttonSize = new System.Drawing.Size(487, 61);
                    this.btnTboxAngleCalibrationRoutine.Size = buttonSize;
                    this.btnTboxSenorCalibrationRoutine.Size = buttonSize;
                    this.btnAPP.Size = buttonSize;
                    this.btnBPP.Size = buttonSize;
                    this.btnAngleCalibration.Size = buttonSize;
                    // DynamicCreateUI is called only after the five buttons have been placed and
                    // sized.
                    DynamicCreateUI();

                }
                else if (VDSCenter.Vehicle.InternalModel == "BP12")
                {
                    // For BP12 the ABS, TCU and EMS buttons are visible and HCU, idle speed and
                    // mileage are hidden. The layout puts EMS in row 1, TCU in row 2 and ABS in
                    // row 3.
                    this.buttonStudyAdjustABS.Visible = true;
                    this.buttonStudyResetHCU.Visible = false;
                    this.buttonStepOverIdleSpeed.Visible = false;
                    this.buttonStepoverMileage.Visible = false;
                    this.buttonStudyResetTCU.Visible = true;
                    this.buttonStudyResetEMS.Visible = true;

                    this.btnAccelerationSensorCalibration.Visible = false;
                    this.btnAXSensorCalibration.Visible = false;
                    this.btnResetTCULearning.Visible = false;
                    this.btnPressureMonitoringReset.Visible = false;
                    this.btnBatteryID.Visible = false;
                    this.btnBrakeLiningReplacement.Visible = false;
                    this.btnEMSResetLearning.Visible = false;
                    this.btnTboxSwitchBattery.Visible = false;


                    this.myTableLayoutPanel3.Controls.Add(this.label1, 0, 0);
                    this.myTableLayoutPanel3.Controls.Add(this.buttonStudyResetEMS, 0, 1);
                    this.myTableLayoutPanel3.Controls.Add(this.buttonStudyResetTCU, 0, 2);
                    this.myTableLayoutPanel3.Controls.Add(this.buttonStudyAdjustABS, 0, 3);
                    // This uses the same height loop and RowCount = 6 sequence as BP13, with the
                    // row count read before it is reset.
                    int row = this.myTableLayoutPanel3.RowCount;
                    int size = 75;
                    for (int i = 0; i < row - 2; i++)
                    {
                        this.myTableLayoutPanel3.RowStyles[i].Height = size;
                    }
                    this.myTableLayoutPanel3.AutoScroll = false;
                    this.myTableLayoutPanel3.RowCount = 6;
                    System.Drawing.Size buttonSize = new System.Drawing.Size(487, 61);
                    this.buttonStudyResetEMS.Size = buttonSize;
                    this.buttonStudyAdjustABS.Size = buttonSize;
                    // buttonStepoverMileage is resized here as well, although it is hidden and not
                    // placed in the panel for BP12.
                    this.buttonStepoverMileage.Size = buttonSize;
                    this.buttonStudyResetTCU.Size = buttonSize;
                    DynamicCreateUI();
                }
                else if (VDSCenter.Vehicle.InternalModel == "ZP11")
                {
                    // ZP11 shows EMS, idle-speed step-over and automatic-transmission reset, and
                    // hides the rest. buttonStudyAdjustABS is set to false twice, with the same
                    // result.
                    this.buttonStudyAdjustABS.Visible = false;
                    this.buttonStudyResetHCU.Visible = false;
                    this.buttonStepOverIdleSpeed.Visible = true;
                    this.buttonStepoverMileage.Visible = false;
                    this.buttonStudyResetTCU.Visible = false;
                    this.btnAutoTransmissionResetStudyValue.Visible = true;
                    this.buttonStudyResetEMS.Visible = true;
                    this.buttonStudyAdjustABS.Visible = false;

                    this.btnAccelerationSensorCalibration.Visible = false;
                    this.btnAXSensorCalibration.Visible = false;
                    this.btnResetTCULearning.Visible = false;
                    this.btnPressureMonitoringReset.Visible = false;
                    this.btnBatteryID.Visible = false;
                    this.btnBrakeLiningReplacement.Visible = false;
                    this.btnEMSResetLearning.Visible = false;
                    this.btnTboxSwitchBattery.Visible = false;

                    // The rows are label1 (0), EMS (1), idle speed (2) and transmission reset (3).
                    // This branch does not call DynamicCreateUI.
                    this.myTableLayoutPanel3.Controls.Add(this.label1, 0, 0);
                    this.myTableLayoutPanel3.Controls.Add(this.buttonStudyResetEMS, 0, 1);
                    this.myTableLayoutPanel3.Controls.Add(this.buttonStepOverIdleSpeed, 0, 2);
                    this.myTableLayoutPanel3.Controls.Add(this.btnAutoTransmissionResetStudyValue, 0, 3);
                    int row = this.myTableLayoutPanel3.RowCount;
                    int size = 75;
                    for (int i = 0; i < row - 2; i++)
                    {
                        this.myTableLayoutPanel3.RowStyles[i].Height = size;
                    }

                    this.myTableLayoutPanel3.AutoScroll = false;
                    this.myTableLayoutPanel3.RowCount = 6;
                    System.Drawing.Size buttonSize = new System.Drawing.Size(487, 61);
                    this.buttonStudyResetEMS.Size = buttonSize;
                    this.buttonStepOverIdleSpeed.Size = buttonSize;
                    this.btnAutoTransmissionResetStudyValue.Size = buttonSize;

                }
                else if (VDSCenter.Vehicle.InternalModel == "ZP11EU")
                {
                    // ZP11EU sets no Visible flags and no label. Idle speed goes in row 0 and EMS
                    // in row 1, so both buttons keep whatever visibility an earlier pass gave
                    // them.
                    this.myTableLayoutPanel3.Controls.Add(this.buttonStudyResetEMS, 0, 1);
                    this.myTableLayoutPanel3.Controls.Add(this.buttonStepOverIdleSpeed, 0, 0);
                    DynamicCreateUI();
                }
                else if (VDSCenter.Vehicle.InternalModel == "AP12")
                {
                    // AP12 and AP11 use the same layout: EMS in row 1, idle speed in row 2 and TCU
                    // in row 3. Row 0 is left empty because label1 is not added.
                    this.myTableLayoutPanel3.Controls.Add(this.buttonStudyResetEMS, 0, 1);
                    this.myTableLayoutPanel3.Controls.Add(this.buttonStepOverIdleSpeed, 0, 2);
                    this.myTableLayoutPanel3.Controls.Add(this.buttonStudyResetTCU, 0, 3);
                    DynamicCreateUI();
                }
                else if (VDSCenter.Vehicle.InternalModel == "AP11")
                {
                    this.myTableLayoutPanel3.Controls.Add(this.buttonStudyResetEMS, 0, 1);
                    this.myTableLayoutPanel3.Controls.Add(this.buttonStepOverIdleSpeed, 0, 2);
                    this.myTableLayoutPanel3.Controls.Add(this.buttonStudyResetTCU, 0, 3);
                    DynamicCreateUI();
                }
                else if (VDSCenter.Vehicle.InternalModel == "IP21MCE")
                {
                    // IP21MCE sets the text of each button it is about to show from string ids
                    // before placing them. Some ids are numeric literals and some are LineString
                    // enum values cast to uint.
                    this.btnEMSResetLearning.Text = VdsString.GetVdsString((uint)LineString.IDS_STRING1566);
                    this.btnAccelerationSensorCalibration.Text = VdsString.GetVdsString(1493u);
                    this.btnAXSensorCalibration.Text = VdsString.GetVdsString((uint)LineString.IDS_STRING1498);
                    this.btnResetTCULearning.Text = VdsString.GetVdsString((uint)LineString.IDS_STRING2636);
                    this.btnPressureMonitoringReset.Text = VdsString.GetVdsString((uint)LineString.IDS_STRING1504);
                    this.btnBatteryID.Text = VdsString.GetVdsString((uint)LineString.IDS_STRING1512);
                    this.btnBrakeLiningReplacement.Text = VdsString.GetVdsString(1487u);
                    this.buttonStepOverIdleSpeed.Text = VdsString.GetVdsString((uint)LineString.IDS_STRING1168);
                    this.btnTboxSwitchBattery.Text = VdsString.GetVdsString((uint)LineString.IDS_STRING3256);
                    this.btnTCUTest.Text = VdsString.GetVdsString(3429u);
                    this.btnSensorPower.Text = VdsString.GetVdsString(2559u);
                    this.btn_BendingLightTest.Text = VdsString.GetVdsString((uint)LineString.IDS_STRING2568);
                    
                    // label1 takes row 0 and twelve buttons fill rows 1 to 12. Visible is not set
                    // in this branch, so each button keeps the value an earlier pass for another
                    // model left on it.
                    this.myTableLayoutPanel3.Controls.Add(this.label1, 0, 0);
                    this.myTableLayoutPanel3.Controls.Add(this.buttonStepOverIdleSpeed, 0, 1);
                    this.myTableLayoutPanel3.Controls.Add(this.btnAccelerationSensorCalibration, 0, 2);
                    this.myTableLayoutPanel3.Controls.Add(this.btnAXSensorCalibration, 0, 3);
                    this.myTableLayoutPanel3.Controls.Add(this.btnResetTCULearning, 0, 4);
                    this.myTableLayoutPanel3.Controls.Add(this.btnPressureMonitoringReset, 0, 5);
                    this.myTableLayoutPanel3.Controls.Add(this.btnBatteryID, 0, 6);
                    this.myTableLayoutPanel3.Controls.Add(this.btnBrakeLiningReplacement, 0, 7);
                    this.myTableLayoutPanel3.Controls.Add(this.btnEMSResetLearning, 0, 8);
                    this.myTableLayoutPanel3.Controls.Add(this.btnTboxSwitchBattery, 0, 9);
                    this.myTableLayoutPanel3.Controls.Add(this.btnTCUTest, 0, 10);
                    this.myTableLayoutPanel3.Controls.Add(this.btnSensorPower, 0, 11);
                    this.myTableLayoutPanel3.Controls.Add(this.btn_BendingLightTest, 0, 12);

                    // These two texts repeat the assignments made a few lines above, so the result
                    // is the same.
                    this.btnSensorPower.Text = VdsString.GetVdsString(2559u);
                    this.btn_BendingLightTest.Text = VdsString.GetVdsString((uint)LineString.IDS_STRING2568);
                    DynamicCreateUI();

                    // After DynamicCreateUI, the tab header size of these tab controls is set to 0
                    // wide by 1 high, which leaves their tab strips with almost no space on
                    // screen.
                    this.myTCBrakeLiningReplacement.ItemSize = new Size(0,1);
                    this.myTCAccelerationSensorCalibration.ItemSize = new Size(0, 1);
                    this.myTCPressureMonitoringReset.ItemSize = new Size(0, 1);
                    this.myTCAXSensorCalibration.ItemSize = new Size(0, 1);
                    this.myTCResetTCULearning.ItemSize = new Size(0, 1);
                    this.myTCBatteryID.ItemSize = new Size(0, 1);
                    this.myTCEMSResetLearning.ItemSize = new Size(0, 1);
                    // buttonStudyResetEMS is shrunk to 0×1 rather than hidden. It is not added to
                    // the panel in this branch.
                    this.buttonStudyResetEMS.Size = new Size(0, 1);
                }
                else if (VDSCenter.Vehicle.InternalModel == "IP2XMY13")
                {
                    // IP2XMY13 sets nine button texts and then places the buttons in rows 1 to 9.
                    // Row 0 is left empty, and Visible is not changed for any of them.
                    this.btnEMSResetLearning.Text = VdsString.GetVdsString((uint)LineString.IDS_STRING1566);
                    this.btnBrakeLiningReplacement.Text = VdsString.GetVdsString(1487u);
                    this.btnAccelerationSensorCalibration.Text = VdsString.GetVdsString(1493u);
                    this.btnAXSensorCalibration.Text = VdsString.GetVdsString((uint)LineString.IDS_STRING1498);
                    this.btnPressureMonitoringReset.Text = VdsString.GetVdsString((uint)LineString.IDS_STRING1504);
                    this.btnResetTCULearning.Text = VdsString.GetVdsString(1508u);
                    this.btnBatteryID.Text = VdsString.GetVdsString((uint)LineString.IDS_STRING1512);
                    this.btnTCUTest.Text = VdsString.GetVdsString(3429u);
                    this.myTableLayoutPanel3.Controls.Add(this.btnEMSResetLearning, 0, 1);
                    this.myTableLayoutPanel3.Controls.Add(this.btnBrakeLiningReplacement, 0, 2);
                    this.myTableLayoutPanel3.Controls.Add(this.btnAccelerationSensorCalibration, 0, 3);
                    this.myTableLayoutPanel3.Controls.Add(this.btnAXSensorCalibration, 0, 4);
                    this.myTableLayoutPanel3.Controls.Add(this.btnPressureMonitoringReset, 0, 5);
                    this.myTableLayoutPanel3.Controls.Add(this.buttonStepOverIdleSpeed, 0, 6);
                    this.myTableLayoutPanel3.Controls.Add(this.btnResetTCULearning, 0, 7);
                    this.myTableLayoutPanel3.Controls.Add(this.btnBatteryID, 0, 8);
                    this.myTableLayoutPanel3.Controls.Add(this.btnTCUTest, 0, 9);
                    DynamicCreateUI();
                    // The same tab header collapse as IP21MCE, applied after DynamicCreateUI, for
                    // the same seven tab controls.
                    this.myTCBrakeLiningReplacement.ItemSize = new Size(0, 1);
                    this.myTCAccelerationSensorCalibration.ItemSize = new Size(0, 1);
                    this.myTCPressureMonitoringReset.ItemSize = new Size(0, 1);
                    this.myTCAXSensorCalibration.ItemSize = new Size(0, 1);
                    this.myTCResetTCULearning.ItemSize = new Size(0, 1);
                    this.myTCBatteryID.ItemSize = new Size(0, 1);
                    this.myTCEMSResetLearning.ItemSize = new Size(0, 1);
                }
                else if (VDSCenter.Vehicle.InternalModel == "IP22EU")
                {
                    // IP22EU shows only the EMS reset button under label1. Every other button in
                    // the shared set is hidden, and buttonStudyAdjustABS is set to false twice.
                    this.buttonStudyResetEMS.Visible = true;

                    this.buttonStudyAdjustABS.Visible = false;
                    this.buttonStudyResetHCU.Visible = false;
                    this.buttonStepOverIdleSpeed.Visible = false;
                    this.buttonStepoverMileage.Visible = false;
                    this.buttonStudyResetTCU.Visible = false;


                    this.buttonStudyAdjustABS.Visible = false;
                    this.btnAccelerationSensorCalibration.Visible = false;
                    this.btnAXSensorCalibration.Visible = false;
                    this.btnResetTCULearning.Visible = false;
                    this.btnPressureMonitoringReset.Visible = false;
                    this.btnBatteryID.Visible = false;
                    this.btnBrakeLiningReplacement.Visible = false;
                    this.btnEMSResetLearning.Visible = false;
                    this.btnTboxSwitchBattery.Visible = false;


                    this.myTableLayoutPanel3.Controls.Add(this.label1, 0, 0);
                    this.myTableLayoutPanel3.Controls.Add(this.buttonStudyResetEMS, 0, 1);
                    // With height 50, for example a RowCount of 6 gives rows 0 to 3 a height of
                    // 50. RowCount and AutoScroll are left unchanged here.
                    int row = this.myTableLayoutPanel3.RowCount;
                    int size = 50;
                    for (int i = 0; i < row - 2; i++)
                    {
                        this.myTableLayoutPanel3.RowStyles[i].Height = size;
                    }
                    // The shorter 487×45 size is applied to the hidden calibration buttons as well
                    // as to the EMS and idle-speed buttons. The hidden buttons carry that size
                    // into later passes for models that show them without resizing.
                    System.Drawing.Size buttonSize = new System.Drawing.Size(487, 45);
                    this.btnAccelerationSensorCalibration.Size = buttonSize;
                    this.btnAXSensorCalibration.Size = buttonSize;
                    this.btnResetTCULearning.Size = buttonSize;
                    this.btnPressureMonitoringReset.Size = buttonSize;
                    this.btnBatteryID.Size = buttonSize;
                    this.btnBrakeLiningReplacement.Size = buttonSize;

                    this.buttonStudyResetEMS.Size = buttonSize;
                    this.buttonStepOverIdleSpeed.Size = buttonSize;

                    DynamicCreateUI();
                }
                else if (VDSCenter.Vehicle.InternalModel == "IS12_18T")
                {
                    // IS12_18T only makes btnEMSResetLearning visible and places it under label1.
                    // No other button's visibility is touched.
                    this.btnEMSResetLearning.Visible = true;

                    this.myTableLayoutPanel3.Controls.Add(this.label1, 0, 0);
                    this.myTableLayoutPanel3.Controls.Add(this.btnEMSResetLearning, 0, 1);
                    // This uses the same 50-pixel row height loop as IP22EU, based on the current
                    // RowCount. No button sizes are set.
                    int row = this.myTableLayoutPanel3.RowCount;
                    int size = 50;
                    for (int i = 0; i < row - 2; i++)
                    {
                        this.myTableLayoutPanel3.RowStyles[i].Height = size;
                    }

                    DynamicCreateUI();
                    
                }
                //ZP11MY13   Learning特殊配置
                else if (VDSCenter.Vehicle.InternalModel == "ZP11MY13")
                {
                    // btnAutoTransmissionResetStudyValue is hidden but still added to row 3, so it
                    // holds that cell without being displayed. Idle speed takes row 0, EMS row 1
                    // and TCU row 2.
                    this.btnAutoTransmissionResetStudyValue.Visible = false;
                    this.myTableLayoutPanel3.Controls.Add(this.buttonStudyResetEMS, 0, 1);
                    this.myTableLayoutPanel3.Controls.Add(this.buttonStepOverIdleSpeed, 0, 0);
                    this.myTableLayoutPanel3.Controls.Add(this.buttonStudyResetTCU, 0, 2);
                    this.myTableLayoutPanel3.Controls.Add(this.btnAutoTransmissionResetStudyValue, 0, 3);
                    DynamicCreateUI();
                }
                else
                {
                    // For any other model, no buttons are placed or changed, so the panel stays
                    // empty after the Clear above unless DynamicCreateUI adds to it.
                    DynamicCreateUI();
                }
            }
        }
    }
}
