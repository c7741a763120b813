using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using VDS.Common.Forms;

namespace VDS.Pages_Shortcut
{
    public partial class StudyAdjust : BaseUserControl
    {
        /// <summary>
        /// Suspends every container's layout first so the settings below don't each trigger a
        /// relayout.
        /// </summary>
        private void InitializeComponentPart2()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StudyAdjust));
            this.myTableLayoutPanel11.SuspendLayout();
            this.myTableLayoutPanel52.SuspendLayout();
            this.tabPageTCU2.SuspendLayout();
            this.myTableLayoutPanel12.SuspendLayout();
            this.tabPageTCU3.SuspendLayout();
            this.myTableLayoutPanel13.SuspendLayout();
            this.myTableLayoutPanel45.SuspendLayout();
            this.tabPageMileage.SuspendLayout();
            this.myTableLayoutPanel14.SuspendLayout();
            this.myTabControl3.SuspendLayout();
            this.tabPageMileage1.SuspendLayout();
            this.myTableLayoutPanel16.SuspendLayout();
            this.myTableLayoutPanel20.SuspendLayout();
            this.myTableLayoutPanel21.SuspendLayout();
            this.tabPageMileage2.SuspendLayout();
            this.myTableLayoutPanel18.SuspendLayout();
            this.myTableLayoutPanel50.SuspendLayout();
            this.tabPageMileage3.SuspendLayout();
            this.myTableLayoutPanel19.SuspendLayout();
            this.myTableLayoutPanel46.SuspendLayout();
            this.myTableLayoutPanel17.SuspendLayout();
            this.tabPageResetHCU.SuspendLayout();
            this.myTableLayoutPanel22.SuspendLayout();
            this.myTableLayoutPanel28.SuspendLayout();
            this.myTabControl4.SuspendLayout();
            this.tabPageHCU1.SuspendLayout();
            this.myTableLayoutPanel23.SuspendLayout();
            this.myTableLayoutPanel24.SuspendLayout();
            this.tabPageHCU2.SuspendLayout();
            this.myTableLayoutPanel26.SuspendLayout();
            this.myTableLayoutPanel53.SuspendLayout();
            this.tabPageHCU3.SuspendLayout();
            this.myTableLayoutPanel27.SuspendLayout();
            this.tabPageHCU4.SuspendLayout();
            this.myTableLayoutPanel25.SuspendLayout();
            this.myTableLayoutPanel47.SuspendLayout();
            this.tabPageHCU5.SuspendLayout();
            this.myTableLayoutPanel29.SuspendLayout();
            this.myTableLayoutPanel54.SuspendLayout();
            this.tabPageHCU6.SuspendLayout();
            this.myTableLayoutPanel30.SuspendLayout();
            this.tabPageHCU7.SuspendLayout();
            this.myTableLayoutPanel31.SuspendLayout();
            this.myTableLayoutPanel48.SuspendLayout();
            this.tabPageStudyABS.SuspendLayout();
            this.myTableLayoutPanel32.SuspendLayout();
            this.myTableLayoutPanel38.SuspendLayout();
            this.myTabControl5.SuspendLayout();
            this.tabPageWelcome.SuspendLayout();
            this.myTableLayoutPanel33.SuspendLayout();
            this.myTableLayoutPanel34.SuspendLayout();
            this.myTableLayoutPanel56.SuspendLayout();
            this.tabPageABS1.SuspendLayout();
            this.myTableLayoutPanel36.SuspendLayout();
            this.tabPageABS2.SuspendLayout();
            this.myTableLayoutPanel37.SuspendLayout();
            this.tabPageABS3.SuspendLayout();
            this.myTableLayoutPanel35.SuspendLayout();
            this.tabPageABS4.SuspendLayout();
            this.myTableLayoutPanel40.SuspendLayout();
            this.tabPageABS5.SuspendLayout();
            this.myTableLayoutPanel41.SuspendLayout();
            this.tabPageABS6.SuspendLayout();
            this.myTableLayoutPanel42.SuspendLayout();
            this.myTableLayoutPanel49.SuspendLayout();
            this.tabPageABSSensor.SuspendLayout();
            this.myTableLayoutPanel57.SuspendLayout();
            this.myTableLayoutPanel58.SuspendLayout();
            this.myTableLayoutPanel59.SuspendLayout();
            this.tabPageEMSBP12.SuspendLayout();
            this.myTableLayoutPanel68.SuspendLayout();
            this.myTableLayoutPanel69.SuspendLayout();
            this.myTabControl7.SuspendLayout();
            this.tabPageEMSBP12_1.SuspendLayout();
            this.myTableLayoutPanel70.SuspendLayout();
            this.myTableLayoutPanel71.SuspendLayout();
            this.myTableLayoutPanel72.SuspendLayout();
            this.tabPageEMSBP12_2.SuspendLayout();
            this.myTableLayoutPanel73.SuspendLayout();
            this.tabPageEMSBP12_3.SuspendLayout();
            this.myTableLayoutPanel74.SuspendLayout();
            this.myTableLayoutPanel75.SuspendLayout();
            this.tabPageIdle.SuspendLayout();
            this.myTableLayoutPanel76.SuspendLayout();
            this.myTableLayoutPanel77.SuspendLayout();
            this.myTabControl8.SuspendLayout();
            this.tabPageIdle1.SuspendLayout();
            this.myTableLayoutPanel78.SuspendLayout();
            this.myTableLayoutPanel79.SuspendLayout();
            this.tabPageIdle3.SuspendLayout();
            this.myTableLayoutPanel80.SuspendLayout();
            this.tabPageIdle2.SuspendLayout();
            this.myTableLayoutPanel81.SuspendLayout();
            this.myTableLayoutPanel82.SuspendLayout();
            this.myTableLayoutPanel83.SuspendLayout();
            this.tabPageTCU_ZP11.SuspendLayout();
            this.myTableLayoutPanel84.SuspendLayout();
            this.myTableLayoutPanel85.SuspendLayout();
            this.myTabControl9.SuspendLayout();
            this.tabPageTCU1_ZP11.SuspendLayout();
            this.myTableLayoutPanel86.SuspendLayout();
            this.myTableLayoutPanel87.SuspendLayout();
            this.myTableLayoutPanel91.SuspendLayout();
            this.tabPageTCU2_ZP11.SuspendLayout();
            this.myTableLayoutPanel88.SuspendLayout();
            this.myTableLayoutPanel92.SuspendLayout();
            this.tabPageTCU3_ZP11.SuspendLayout();
            this.myTableLayoutPanel89.SuspendLayout();
            this.myTableLayoutPanel90.SuspendLayout();
            this.tabPageTCU4_ZP11.SuspendLayout();
            this.myTableLayoutPanel93.SuspendLayout();
            this.myTableLayoutPanel94.SuspendLayout();
            this.tabPageTCU5_ZP11.SuspendLayout();
            this.myTableLayoutPanel95.SuspendLayout();
            this.myTableLayoutPanel96.SuspendLayout();
            this.tabPageTCU6_ZP11.SuspendLayout();
            this.myTableLayoutPanel158.SuspendLayout();
            this.myTableLayoutPanel159.SuspendLayout();
            this.tabPageBrakeLiningReplacement.SuspendLayout();
            this.myTableLayoutPanel200.SuspendLayout();
            this.myTableLayoutPanel201.SuspendLayout();
            this.myTCBrakeLiningReplacement.SuspendLayout();
            this.tabPageBrakeLiningReplacementSelect.SuspendLayout();
            this.myTableLayoutPanel221.SuspendLayout();
            this.myTableLayoutPanel222.SuspendLayout();
            this.myTableLayoutPanel223.SuspendLayout();
            this.tabPageBrakeLiningReplacementStart.SuspendLayout();
            this.myTableLayoutPanel194.SuspendLayout();
            this.myTableLayoutPanel195.SuspendLayout();
            this.tabPageBrakeLiningReplacementSuccess.SuspendLayout();
            this.myTableLayoutPanel196.SuspendLayout();
            this.myTableLayoutPanel197.SuspendLayout();
            this.tabPageBrakeLiningReplacementFailure.SuspendLayout();
            this.myTableLayoutPanel198.SuspendLayout();
            this.myTableLayoutPanel199.SuspendLayout();
            this.tabPageAccelerationSensorCalibration.SuspendLayout();
            this.myTableLayoutPanel102.SuspendLayout();
            this.myTableLayoutPanel103.SuspendLayout();
            this.myTCAccelerationSensorCalibration.SuspendLayout();
            this.tabPageAccelerationSensorCalibrationStart.SuspendLayout();
            this.myTableLayoutPanel55.SuspendLayout();
            this.myTableLayoutPanel97.SuspendLayout();
            this.tabPageAccelerationSensorCalibrationSuccess.SuspendLayout();
            this.myTableLayoutPanel98.SuspendLayout();
            this.myTableLayoutPanel99.SuspendLayout();
            this.tabPageAccelerationSensorCalibrationFailure.SuspendLayout();
            this.myTableLayoutPanel100.SuspendLayout();
            this.myTableLayoutPanel101.SuspendLayout();
            this.tabPageAXSensorCalibration.SuspendLayout();
            this.myTableLayoutPanel110.SuspendLayout();
            this.myTableLayoutPanel111.SuspendLayout();
            this.myTCAXSensorCalibration.SuspendLayout();
            this.tabPageAXSensorCalibrationStart.SuspendLayout();
            this.myTableLayoutPanel104.SuspendLayout();
            this.myTableLayoutPanel105.SuspendLayout();
            this.tabPageAXSensorCalibrationSuccess.SuspendLayout();
            this.myTableLayoutPanel106.SuspendLayout();
            this.myTableLayoutPanel107.SuspendLayout();
            this.tabPageAXSensorCalibrationFailure.SuspendLayout();
            this.myTableLayoutPanel108.SuspendLayout();
            this.myTableLayoutPanel109.SuspendLayout();
            this.tabPagePressureMonitoringReset.SuspendLayout();
            this.myTableLayoutPanel118.SuspendLayout();
            this.myTableLayoutPanel119.SuspendLayout();
            this.myTCPressureMonitoringReset.SuspendLayout();
            this.tabPagePressureMonitoringResetStart.SuspendLayout();
            this.myTableLayoutPanel112.SuspendLayout();
            this.myTableLayoutPanel113.SuspendLayout();
            this.tabPagePressureMonitoringResetSuccess.SuspendLayout();
            this.myTableLayoutPanel114.SuspendLayout();
            this.myTableLayoutPanel115.SuspendLayout();
            this.tabPagePressureMonitoringResetFailure.SuspendLayout();
            this.myTableLayoutPanel116.SuspendLayout();
            this.myTableLayoutPanel117.SuspendLayout();
            this.tabPageResetTCULearning.SuspendLayout();
            this.myTableLayoutPanel126.SuspendLayout();
            this.myTableLayoutPanel127.SuspendLayout();
            this.myTCResetTCULearning.SuspendLayout();
            this.tabPageResetTCULearningStart.SuspendLayout();
            this.myTableLayoutPanel120.SuspendLayout();
            this.myTableLayoutPanel121.SuspendLayout();
            this.tabPageResetTCULearningSuccess.SuspendLayout();
            this.myTableLayoutPanel122.SuspendLayout();
            this.myTableLayoutPanel123.SuspendLayout();
            this.tabPageResetTCULearningFailure.SuspendLayout();
            this.myTableLayoutPanel124.SuspendLayout();
            this.myTableLayoutPanel125.SuspendLayout();
            this.tabPagebtnBatteryID.SuspendLayout();
            this.myTableLayoutPanel134.SuspendLayout();
            this.myTableLayoutPanel135.SuspendLayout();
            this.myTCBatteryID.SuspendLayout();
            this.tabPageBatteryIDStart.SuspendLayout();
            this.myTableLayoutPanel128.SuspendLayout();
            this.myTableLayoutPanel129.SuspendLayout();
            this.tabPageBatteryIDSuccess.SuspendLayout();
            this.myTableLayoutPanel130.SuspendLayout();
            this.myTableLayoutPanel131.SuspendLayout();
            this.tabPageBatteryIDFailure.SuspendLayout();
            this.myTableLayoutPanel132.SuspendLayout();
            this.myTableLayoutPanel133.SuspendLayout();
            this.tabPageEMSResetLearning.SuspendLayout();
            this.myTableLayoutPanel176.SuspendLayout();
            this.myTCEMSResetLearning.SuspendLayout();
            this.tabPageEMSResetLearningStart.SuspendLayout();
            this.myTableLayoutPanel170.SuspendLayout();
            this.myTableLayoutPanel171.SuspendLayout();
            this.tabPageEMSResetLearningSuccess.SuspendLayout();
            this.myTableLayoutPanel172.SuspendLayout();
            this.myTableLayoutPanel173.SuspendLayout();
            this.tabPageEMSResetLearningFailure.SuspendLayout();
            this.myTableLayoutPanel174.SuspendLayout();
            this.myTableLayoutPanel175.SuspendLayout();
            this.myTableLayoutPanel177.SuspendLayout();
            this.tabPageTboxSwitchBattery.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.myTableLayoutPanel150.SuspendLayout();
            this.tabControlTbox.SuspendLayout();
            this.tabPageTboxStart.SuspendLayout();
            this.myTableLayoutPanel151.SuspendLayout();
            this.myTableLayoutPanel152.SuspendLayout();
            this.tabPageSuccess.SuspendLayout();
            this.myTableLayoutPanel153.SuspendLayout();
            this.myTableLayoutPanel154.SuspendLayout();
            this.tabPageFailure.SuspendLayout();
            this.myTableLayoutPanel155.SuspendLayout();
            this.myTableLayoutPanel156.SuspendLayout();
            this.tabPageAngleCalibrationRoutine.SuspendLayout();
            this.myTableLayoutPanel160.SuspendLayout();
            this.myTableLayoutPanel161.SuspendLayout();
            this.myTCCutEPSAngle.SuspendLayout();
            this.tabPageCutEPSAngleStart.SuspendLayout();
            this.myTableLayoutPanel162.SuspendLayout();
            this.myTableLayoutPanel163.SuspendLayout();
            this.tabPageCutEPSAngleSuccess.SuspendLayout();
            this.myTableLayoutPanel164.SuspendLayout();
            this.myTableLayoutPanel165.SuspendLayout();
            this.tabPageCutEPSAngleFailure.SuspendLayout();
            this.myTableLayoutPanel166.SuspendLayout();
            this.myTableLayoutPanel220.SuspendLayout();
            this.tabPageSenorCalibrationRoutine.SuspendLayout();
            this.myTableLayoutPanel167.SuspendLayout();
            this.myTableLayoutPanel168.SuspendLayout();
            this.myCutEPBForce.SuspendLayout();
            this.tabPageCutEPBForceStart.SuspendLayout();
            this.myTableLayoutPanel169.SuspendLayout();
            this.myTableLayoutPanel178.SuspendLayout();
            this.tabPageCutEPBForceSuccess.SuspendLayout();
            this.myTableLayoutPanel179.SuspendLayout();
            this.tablePageCutEPBForceSuccess.SuspendLayout();
            this.tabPageCutEPBForceFailure.SuspendLayout();
            this.myTableLayoutPanel181.SuspendLayout();
            this.myTableLayoutPanel182.SuspendLayout();
            this.tabPageEPSAngleCalibration.SuspendLayout();
            this.myTableLayoutPanel180.SuspendLayout();
            this.myTableLayoutPanel183.SuspendLayout();
            this.myTCAngleCalibration.SuspendLayout();
            this.tpAngleCaliStart.SuspendLayout();
            this.myTableLayoutPanel184.SuspendLayout();
            this.myTableLayoutPanel185.SuspendLayout();
            this.tpAngleCaliSuccess.SuspendLayout();
            this.myTableLayoutPanel186.SuspendLayout();
            this.myTableLayoutPanel187.SuspendLayout();
            this.tpAngleCaliFail.SuspendLayout();
            this.myTableLayoutPanel188.SuspendLayout();
            this.myTableLayoutPanel189.SuspendLayout();
            this.tabPageAPPZeroLearn.SuspendLayout();
            this.myTableLayoutPanel190.SuspendLayout();
            this.myTableLayoutPanel191.SuspendLayout();
            this.myTCAPPZeroLearn.SuspendLayout();
            this.tabPageAPPZeroLearnStart.SuspendLayout();
            this.myTableLayoutPanel192.SuspendLayout();
            this.myTableLayoutPanel193.SuspendLayout();
            this.tabPageAPPZeroLearnSuccess.SuspendLayout();
            this.myTableLayoutPanel202.SuspendLayout();
            this.myTableLayoutPanel203.SuspendLayout();
            this.tabPageAPPZeroLearnFailure.SuspendLayout();
            this.myTableLayoutPanel204.SuspendLayout();
            this.myTableLayoutPanel205.SuspendLayout();
            this.tabPageBPPZeroLearn.SuspendLayout();
            this.myTableLayoutPanel206.SuspendLayout();
            this.myTableLayoutPanel207.SuspendLayout();
            this.myTCBPPZeroLearn.SuspendLayout();
            this.tabPageBPPZeroLearnStart.SuspendLayout();
            this.myTableLayoutPanel208.SuspendLayout();
            this.myTableLayoutPanel209.SuspendLayout();
            this.tabPageBPPZeroLearnSuccess.SuspendLayout();
            this.myTableLayoutPanel210.SuspendLayout();
            this.myTableLayoutPanel211.SuspendLayout();
            this.tabPageBPPZeroLearnFailure.SuspendLayout();
            this.myTableLayoutPanel212.SuspendLayout();
            this.myTableLayoutPanel213.SuspendLayout();
            this.tabPageBPPZeroLearnInput.SuspendLayout();
            this.myTableLayoutPanel240.SuspendLayout();
            this.myTableLayoutPanel239.SuspendLayout();
            this.myTableLayoutPanel241.SuspendLayout();
            this.tabPageInjectorCoding.SuspendLayout();
            this.myTableLayoutPanel243.SuspendLayout();
            this.myTableLayoutPanel242.SuspendLayout();
            this.myTableLayoutPanelIC.SuspendLayout();
            this.tabPageTCUTest.SuspendLayout();
            this.myTableLayoutPanel224.SuspendLayout();
            this.myTableLayoutPanel225.SuspendLayout();
            this.myTCTCUTest.SuspendLayout();
            this.tabPageTCUTestSelect.SuspendLayout();
            this.myTableLayoutPanel226.SuspendLayout();
            this.myTableLayoutPanel227.SuspendLayout();
            this.myTableLayoutPanel228.SuspendLayout();
            this.tabPageTCUTestStart.SuspendLayout();
            this.myTableLayoutPanel229.SuspendLayout();
            this.myTableLayoutPanel230.SuspendLayout();
            this.tabPageTCUTestSuccess.SuspendLayout();
            this.myTableLayoutPanel231.SuspendLayout();
            this.myTableLayoutPanel232.SuspendLayout();
            this.tabPageTCUTestFailure.SuspendLayout();
            this.myTableLayoutPanel233.SuspendLayout();
            this.myTableLayoutPanel234.SuspendLayout();
            this.tabPageSensorPower.SuspendLayout();
            this.myTableLayoutPanel244.SuspendLayout();
            this.myTableLayoutPanel245.SuspendLayout();
            this.myTabControl12.SuspendLayout();
            this.tabPage14.SuspendLayout();
            this.myTableLayoutPanel246.SuspendLayout();
            this.myTableLayoutPanel247.SuspendLayout();
            this.tabPage15.SuspendLayout();
            this.myTableLayoutPanel248.SuspendLayout();
            this.tabPage16.SuspendLayout();
            this.myTableLayoutPanel249.SuspendLayout();
            this.myTableLayoutPanel250.SuspendLayout();
            this.tabPageAutoTransmissionResetStudyValue.SuspendLayout();
            this.myTCAutoTranResetStudyVal.SuspendLayout();
            this.tpAtStdySelect.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.myTableLayoutPanel252.SuspendLayout();
            this.myTableLayoutPanel253.SuspendLayout();
            this.myTableLayoutPanel254.SuspendLayout();
            this.tableLayoutPanel14.SuspendLayout();
            this.tpAtStdyWelcome.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.myTableLayoutPanel258.SuspendLayout();
            this.myTableLayoutPanel257.SuspendLayout();
            this.myTableLayoutPanel259.SuspendLayout();
            this.tableLayoutPanel15.SuspendLayout();
            this.tpAtStdyClutch.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.myTableLayoutPanel261.SuspendLayout();
            this.myTableLayoutPanel260.SuspendLayout();
            this.tableLayoutPanel10.SuspendLayout();
            this.myTableLayoutPanel262.SuspendLayout();
            this.tpAtStdyAcmltor.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            this.myTableLayoutPanel264.SuspendLayout();
            this.myTableLayoutPanel263.SuspendLayout();
            this.tableLayoutPanel11.SuspendLayout();
            this.myTableLayoutPanel265.SuspendLayout();
            this.tpAtStdyDelTCMData.SuspendLayout();
            this.tableLayoutPanel8.SuspendLayout();
            this.myTableLayoutPanel270.SuspendLayout();
            this.myTableLayoutPanel269.SuspendLayout();
            this.tableLayoutPanel9.SuspendLayout();
            this.myTableLayoutPanel271.SuspendLayout();
            this.tpAtStdyPrompt.SuspendLayout();
            this.tableLayoutPanel17.SuspendLayout();
            this.myTableLayoutPanel272.SuspendLayout();
            this.myTableLayoutPanel273.SuspendLayout();
            this.myTableLayoutPanel274.SuspendLayout();
            this.tableLayoutPanel18.SuspendLayout();
            this.tpAtStdyTCMDisplay.SuspendLayout();
            this.tableLayoutPanel7.SuspendLayout();
            this.myTableLayoutPanel266.SuspendLayout();
            this.myTableLayoutPanel267.SuspendLayout();
            this.myTableHeader.SuspendLayout();
            this.myTableLayoutPanel268.SuspendLayout();
            this.tpOKAndExit.SuspendLayout();
            this.tableLayoutPanel16.SuspendLayout();
            this.myTableLayoutPanel278.SuspendLayout();
            this.myTableLayoutPanel279.SuspendLayout();
            this.myTableLayoutPanel280.SuspendLayout();
            this.tableLayoutPanel19.SuspendLayout();
            this.myTableLayoutPanel15.SuspendLayout();
            this.myTableLayoutPanel39.SuspendLayout();
            this.myTableLayoutPanel60.SuspendLayout();
            this.myTableLayoutPanel61.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.myTableLayoutPanel66.SuspendLayout();
            this.myTableLayoutPanel67.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.myTableLayoutPanel65.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.myTableLayoutPanel62.SuspendLayout();
            this.myTableLayoutPanel63.SuspendLayout();
            this.myTableLayoutPanel64.SuspendLayout();
            this.myTabControl6.SuspendLayout();
            this.myTableLayoutPanel136.SuspendLayout();
            this.myTabControl10.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.myTableLayoutPanel137.SuspendLayout();
            this.myTableLayoutPanel138.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.myTableLayoutPanel139.SuspendLayout();
            this.myTableLayoutPanel140.SuspendLayout();
            this.myTableLayoutPanel141.SuspendLayout();
            this.myTableLayoutPanel142.SuspendLayout();
            this.myTableLayoutPanel143.SuspendLayout();
            this.myTabControl11.SuspendLayout();
            this.tabPage7.SuspendLayout();
            this.myTableLayoutPanel144.SuspendLayout();
            this.myTableLayoutPanel145.SuspendLayout();
            this.tabPage8.SuspendLayout();
            this.myTableLayoutPanel146.SuspendLayout();
            this.myTableLayoutPanel147.SuspendLayout();
            this.myTableLayoutPanel148.SuspendLayout();
            this.myTableLayoutPanel149.SuspendLayout();
            this.myTableLayoutPanel235.SuspendLayout();
            this.myTableLayoutPanel236.SuspendLayout();
            this.myTableLayoutPanel237.SuspendLayout();
            this.myTableLayoutPanel238.SuspendLayout();
            this.myTableLayoutPanel251.SuspendLayout();
            this.myTableLayoutPanel255.SuspendLayout();
            this.myTableLayoutPanel256.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel12.SuspendLayout();
            this.myTableLayoutPanel275.SuspendLayout();
            this.myTableLayoutPanel276.SuspendLayout();
            this.myTableLayoutPanel277.SuspendLayout();
            this.tableLayoutPanel13.SuspendLayout();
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
            // tabPage9
            //
            this.tabPage9.BackColor = System.Drawing.Color.Transparent;
            this.tabPage9.Location = new System.Drawing.Point(0, 0);
            this.tabPage9.Name = "tabPage9";
            this.tabPage9.Size = new System.Drawing.Size(200, 100);
            this.tabPage9.TabIndex = 0;
            // 
            // label81
            // 
            this.label81.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label81.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label81.Location = new System.Drawing.Point(74, 127);
            this.label81.Name = "label81";
            this.label81.Size = new System.Drawing.Size(543, 227);
            this.label81.TabIndex = 2;
            this.label81.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // tabPage6
            //
            this.tabPage6.BackColor = System.Drawing.Color.Transparent;
            this.tabPage6.Location = new System.Drawing.Point(0, 0);
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.Size = new System.Drawing.Size(200, 100);
            this.tabPage6.TabIndex = 0;
            // 
            // label75
            // 
            this.label75.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label75.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label75.Location = new System.Drawing.Point(74, 127);
            this.label75.Name = "label75";
            this.label75.Size = new System.Drawing.Size(543, 227);
            this.label75.TabIndex = 2;
            this.label75.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // label82
            // 
            this.label82.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label82.Location = new System.Drawing.Point(83, 3);
            this.label82.Margin = new System.Windows.Forms.Padding(3);
            this.label82.Name = "label82";
            this.label82.Size = new System.Drawing.Size(399, 419);
            this.label82.TabIndex = 4;
            this.label82.Text = "请确 认满足以下条件：\r\n1.engine off and K15 on\r\n2. clutch position sensor ok\r\n3. cl" +
    "utch actuator OK\r\n4. brake pressed\r\n";
            this.label82.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tabPage10
            // 
            this.tabPage10.BackColor = System.Drawing.Color.White;
            this.tabPage10.Controls.Add(this.myTableLayoutPanel214);
            this.tabPage10.Location = new System.Drawing.Point(0, 20);
            this.tabPage10.Name = "tabPage10";
            this.tabPage10.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage10.Size = new System.Drawing.Size(697, 462);
            this.tabPage10.TabIndex = 0;
            this.tabPage10.Text = "开始";
            this.tabPage10.UseVisualStyleBackColor = true;
            // 
            // myTableLayoutPanel214
            // 
            this.myTableLayoutPanel214.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel214.ColumnCount = 1;
            this.myTableLayoutPanel214.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel214.Controls.Add(this.myTableLayoutPanel215, 0, 0);
            this.myTableLayoutPanel214.Controls.Add(this.label87, 0, 1);
            this.myTableLayoutPanel214.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel214.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel214.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel214.MyShowBorder = true;
            this.myTableLayoutPanel214.Name = "myTableLayoutPanel214";
            this.myTableLayoutPanel214.RoundCornerBottom = true;
            this.myTableLayoutPanel214.RoundCornerTop = true;
            this.myTableLayoutPanel214.RowCount = 2;
            this.myTableLayoutPanel214.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            this.myTableLayoutPanel214.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel214.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel214.Size = new System.Drawing.Size(691, 456);
            this.myTableLayoutPanel214.TabIndex = 9;
            // 
            // myTableLayoutPanel215
            // 
            this.myTableLayoutPanel215.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.myTableLayoutPanel215.ColumnCount = 1;
            this.myTableLayoutPanel215.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.myTableLayoutPanel215.Controls.Add(this.label86, 0, 0);
            this.myTableLayoutPanel215.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel215.Location = new System.Drawing.Point(0, 0);
            this.myTableLayoutPanel215.Margin = new System.Windows.Forms.Padding(0);
            this.myTableLayoutPanel215.MyShowBorder = false;
            this.myTableLayoutPanel215.Name = "myTableLayoutPanel215";
            this.myTableLayoutPanel215.RoundCornerBottom = false;
            this.myTableLayoutPanel215.RoundCornerTop = true;
            this.myTableLayoutPanel215.RowCount = 1;
            this.myTableLayoutPanel215.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel215.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            this.myTableLayoutPanel215.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            this.myTableLayoutPanel215.Size = new System.Drawing.Size(691, 21);
            this.myTableLayoutPanel215.TabIndex = 1;
            // 
            // label86
            // 
            this.label86.AutoSize = true;
            this.label86.BackColor = System.Drawing.Color.Transparent;
            this.label86.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label86.ForeColor = System.Drawing.Color.White;
            this.label86.Location = new System.Drawing.Point(3, 1);
            this.label86.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.label86.Name = "label86";
            this.label86.Size = new System.Drawing.Size(185, 20);
            this.label86.TabIndex = 2;
            this.label86.Text = "电子驻车力量传感器标定";
            this.label86.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label87
            // 
            this.label87.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label87.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label87.Location = new System.Drawing.Point(74, 125);
            this.label87.Name = "label87";
            this.label87.Size = new System.Drawing.Size(543, 227);
            this.label87.TabIndex = 2;
            this.label87.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tabPage11
            // 
            this.tabPage11.BackColor = System.Drawing.Color.Transparent;
            this.tabPage11.Controls.Add(this.myTableLayoutPanel216);
            this.tabPage11.Location = new System.Drawing.Point(0, 20);
            this.tabPage11.Name = "tabPage11";
            this.tabPage11.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage11.Size = new System.Drawing.Size(697, 462);
            this.tabPage11.TabIndex = 1;
            this.tabPage11.Text = "成功";
            this.tabPage11.UseVisualStyleBackColor = true;
            // 
            // myTableLayoutPanel216
            // 
            this.myTableLayoutPanel216.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel216.ColumnCount = 1;
            this.myTableLayoutPanel216.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel216.Controls.Add(this.myTableLayoutPanel217, 0, 0);
            this.myTableLayoutPanel216.Controls.Add(this.label89, 0, 1);
            this.myTableLayoutPanel216.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel216.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel216.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel216.MyShowBorder = true;
            this.myTableLayoutPanel216.Name = "myTableLayoutPanel216";
            this.myTableLayoutPanel216.RoundCornerBottom = true;
            this.myTableLayoutPanel216.RoundCornerTop = true;
            this.myTableLayoutPanel216.RowCount = 2;
            this.myTableLayoutPanel216.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel216.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel216.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel216.Size = new System.Drawing.Size(691, 456);
            this.myTableLayoutPanel216.TabIndex = 9;
            // 
            // myTableLayoutPanel217
            // 
            this.myTableLayoutPanel217.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.myTableLayoutPanel217.ColumnCount = 1;
            this.myTableLayoutPanel217.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.myTableLayoutPanel217.Controls.Add(this.label88, 0, 0);
            this.myTableLayoutPanel217.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel217.Location = new System.Drawing.Point(0, 0);
            this.myTableLayoutPanel217.Margin = new System.Windows.Forms.Padding(0);
            this.myTableLayoutPanel217.MyShowBorder = false;
            this.myTableLayoutPanel217.Name = "myTableLayoutPanel217";
            this.myTableLayoutPanel217.RoundCornerBottom = false;
            this.myTableLayoutPanel217.RoundCornerTop = true;
            this.myTableLayoutPanel217.RowCount = 1;
            this.myTableLayoutPanel217.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel217.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel217.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel217.Size = new System.Drawing.Size(691, 25);
            this.myTableLayoutPanel217.TabIndex = 1;
            // 
            // label88
            // 
            this.label88.AutoSize = true;
            this.label88.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label88.ForeColor = System.Drawing.Color.White;
            this.label88.Location = new System.Drawing.Point(3, 1);
            this.label88.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.label88.Name = "label88";
            this.label88.Size = new System.Drawing.Size(185, 20);
            this.label88.TabIndex = 2;
            this.label88.Text = "电子驻车力量传感器标定";
            this.label88.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label89
            // 
            this.label89.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.label89.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label89.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label89.Location = new System.Drawing.Point(74, 127);
            this.label89.Name = "label89";
            this.label89.Size = new System.Drawing.Size(543, 227);
            this.label89.TabIndex = 2;
            this.label89.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tabPage12
            // 
            this.tabPage12.BackColor = System.Drawing.Color.Transparent;
            this.tabPage12.Controls.Add(this.myTableLayoutPanel218);
            this.tabPage12.Location = new System.Drawing.Point(0, 20);
            this.tabPage12.Name = "tabPage12";
            this.tabPage12.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage12.Size = new System.Drawing.Size(697, 462);
            this.tabPage12.TabIndex = 2;
            this.tabPage12.Text = "失败";
            this.tabPage12.UseVisualStyleBackColor = true;
            // 
            // myTableLayoutPanel218
            // 
            this.myTableLayoutPanel218.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel218.ColumnCount = 1;
            this.myTableLayoutPanel218.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel218.Controls.Add(this.myTableLayoutPanel219, 0, 0);
            this.myTableLayoutPanel218.Controls.Add(this.label91, 0, 1);
            this.myTableLayoutPanel218.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel218.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel218.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel218.MyShowBorder = true;
            this.myTableLayoutPanel218.Name = "myTableLayoutPanel218";
            this.myTableLayoutPanel218.RoundCornerBottom = true;
            this.myTableLayoutPanel218.RoundCornerTop = true;
            this.myTableLayoutPanel218.RowCount = 2;
            this.myTableLayoutPanel218.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel218.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel218.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel218.Size = new System.Drawing.Size(691, 456);
            this.myTableLayoutPanel218.TabIndex = 8;
            // 
            // myTableLayoutPanel219
            // 
            this.myTableLayoutPanel219.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.myTableLayoutPanel219.ColumnCount = 1;
            this.myTableLayoutPanel219.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.myTableLayoutPanel219.Controls.Add(this.label90, 0, 0);
            this.myTableLayoutPanel219.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel219.Location = new System.Drawing.Point(0, 0);
            this.myTableLayoutPanel219.Margin = new System.Windows.Forms.Padding(0);
            this.myTableLayoutPanel219.MyShowBorder = false;
            this.myTableLayoutPanel219.Name = "myTableLayoutPanel219";
            this.myTableLayoutPanel219.RoundCornerBottom = false;
            this.myTableLayoutPanel219.RoundCornerTop = true;
            this.myTableLayoutPanel219.RowCount = 1;
            this.myTableLayoutPanel219.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel219.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel219.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel219.Size = new System.Drawing.Size(691, 25);
            this.myTableLayoutPanel219.TabIndex = 1;
            // 
            // label90
            // 
            this.label90.AutoSize = true;
            this.label90.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label90.ForeColor = System.Drawing.Color.White;
            this.label90.Location = new System.Drawing.Point(3, 1);
            this.label90.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.label90.Name = "label90";
            this.label90.Size = new System.Drawing.Size(185, 20);
            this.label90.TabIndex = 2;
            this.label90.Text = "电子驻车力量传感器标定";
            this.label90.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label91
            // 
            this.label91.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label91.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label91.Location = new System.Drawing.Point(74, 127);
            this.label91.Name = "label91";
            this.label91.Size = new System.Drawing.Size(543, 227);
            this.label91.TabIndex = 2;
            this.label91.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // myTabControl1
            //
            this.myTabControl1.Controls.Add(this.tabPageMain);
            this.myTabControl1.Controls.Add(this.tabPageEmsStudy);
            this.myTabControl1.Controls.Add(this.tabPageStudyTCU);
            this.myTabControl1.Controls.Add(this.tabPageMileage);
            this.myTabControl1.Controls.Add(this.tabPageResetHCU);
            this.myTabControl1.Controls.Add(this.tabPageStudyABS);
            this.myTabControl1.Controls.Add(this.tabPageEMSBP12);
            this.myTabControl1.Controls.Add(this.tabPageIdle);
            this.myTabControl1.Controls.Add(this.tabPageTCU_ZP11);
            this.myTabControl1.Controls.Add(this.tabPageBrakeLiningReplacement);
            this.myTabControl1.Controls.Add(this.tabPageAccelerationSensorCalibration);
            this.myTabControl1.Controls.Add(this.tabPageAXSensorCalibration);
            this.myTabControl1.Controls.Add(this.tabPagePressureMonitoringReset);
            this.myTabControl1.Controls.Add(this.tabPageResetTCULearning);
            this.myTabControl1.Controls.Add(this.tabPagebtnBatteryID);
            this.myTabControl1.Controls.Add(this.tabPageEMSResetLearning);
            this.myTabControl1.Controls.Add(this.tabPageTboxSwitchBattery);
            this.myTabControl1.Controls.Add(this.tabPageAngleCalibrationRoutine);
            this.myTabControl1.Controls.Add(this.tabPageSenorCalibrationRoutine);
            this.myTabControl1.Controls.Add(this.tabPageEPSAngleCalibration);
            this.myTabControl1.Controls.Add(this.tabPageAPPZeroLearn);
            this.myTabControl1.Controls.Add(this.tabPageBPPZeroLearn);
            this.myTabControl1.Controls.Add(this.tabPageTCUTest);
            this.myTabControl1.Controls.Add(this.tabPageSensorPower);
            this.myTabControl1.Controls.Add(this.tabPageAutoTransmissionResetStudyValue);
            this.myTabControl1.DisplayAdjust = new System.Windows.Forms.Padding(-4, -5, 4, 4);
            this.myTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTabControl1.ItemSize = new System.Drawing.Size(0, 20);
            this.myTabControl1.Location = new System.Drawing.Point(0, 0);
            this.myTabControl1.Margin = new System.Windows.Forms.Padding(0);
            this.myTabControl1.Name = "myTabControl1";
            this.myTabControl1.SelectedIndex = 0;
            this.myTabControl1.Size = new System.Drawing.Size(703, 645);
            this.myTabControl1.TabIndex = 0;
            this.myTabControl1.SelectedIndexChanged += new System.EventHandler(this.myTabControl1_SelectedIndexChanged);
            //
            // tabPageMain
            //
            this.tabPageMain.BackColor = System.Drawing.Color.Transparent;
            this.tabPageMain.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tabPageMain.Controls.Add(this.myTableLayoutPanel1);
            this.tabPageMain.Location = new System.Drawing.Point(0, 19);
            this.tabPageMain.Name = "tabPageMain";
            this.tabPageMain.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageMain.Size = new System.Drawing.Size(703, 626);
            this.tabPageMain.TabIndex = 0;
            this.tabPageMain.Text = "主界面";
            this.tabPageMain.UseVisualStyleBackColor = true;
            // 
            // myTableLayoutPanel1
            // 
            this.myTableLayoutPanel1.BackColor = System.Drawing.SystemColors.Control;
            this.myTableLayoutPanel1.ColumnCount = 1;
            this.myTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel1.Controls.Add(this.myTableLayoutPanel3, 0, 0);
            this.myTableLayoutPanel1.Controls.Add(this.myTableLayoutPanel2, 0, 1);
            this.myTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel1.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel1.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel1.MyShowBorder = false;
            this.myTableLayoutPanel1.Name = "myTableLayoutPanel1";
            this.myTableLayoutPanel1.RoundCornerBottom = false;
            this.myTableLayoutPanel1.RoundCornerTop = false;
            this.myTableLayoutPanel1.RowCount = 2;
            this.myTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.myTableLayoutPanel1.Size = new System.Drawing.Size(693, 616);
            this.myTableLayoutPanel1.TabIndex = 0;
            //
            // myTableLayoutPanel3
            //
            this.myTableLayoutPanel3.AccessibleRole = System.Windows.Forms.AccessibleRole.TitleBar;
            this.myTableLayoutPanel3.AutoScroll = true;
            this.myTableLayoutPanel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel3.ColumnCount = 1;
            this.myTableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 697F));
            this.myTableLayoutPanel3.Controls.Add(this.buttonStudyResetEMS, 0, 1);
            this.myTableLayoutPanel3.Controls.Add(this.buttonStudyResetHCU, 0, 2);
            this.myTableLayoutPanel3.Controls.Add(this.buttonStepoverMileage, 0, 3);
            this.myTableLayoutPanel3.Controls.Add(this.buttonStudyResetTCU, 0, 4);
            this.myTableLayoutPanel3.Controls.Add(this.buttonStudyAdjustABS, 0, 5);
            this.myTableLayoutPanel3.Controls.Add(this.buttonStepOverIdleSpeed, 0, 6);
            this.myTableLayoutPanel3.Controls.Add(this.btnBrakeLiningReplacement, 0, 7);
            this.myTableLayoutPanel3.Controls.Add(this.btnAccelerationSensorCalibration, 0, 8);
        }
    }
}
