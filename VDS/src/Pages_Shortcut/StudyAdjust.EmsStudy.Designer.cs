using System;
using System.Drawing;
using System.Messaging;
using System.Runtime.Remoting.Messaging;
using System.Windows.Forms; 
using VDS.Ctrls;
using VDS.Pages; 
using Message = System.Windows.Forms.Message;

namespace VDS.Pages_Shortcut
{
    public partial class StudyAdjust
    {
        #region 组件设计器生成的代码
        private void InitializeComponentPart3()
        {
            this.myTableLayoutPanel3.Controls.Add((Control)this.btnAXSensorCalibration, 0, 9);
            this.myTableLayoutPanel3.Controls.Add((Control)this.btnPressureMonitoringReset, 0, 10);
            this.myTableLayoutPanel3.Controls.Add((Control)this.btnResetTCULearning, 0, 11);
            this.myTableLayoutPanel3.Controls.Add((Control)this.btnBatteryID, 0, 12);
            this.myTableLayoutPanel3.Controls.Add((Control)this.btnEMSResetLearning, 0, 13);
            this.myTableLayoutPanel3.Controls.Add((Control)this.btnTboxSwitchBattery, 0, 14);
            this.myTableLayoutPanel3.Controls.Add((Control)this.btnTboxAngleCalibrationRoutine, 0, 15);
            this.myTableLayoutPanel3.Controls.Add((Control)this.btnTboxSenorCalibrationRoutine, 0, 16);
            this.myTableLayoutPanel3.Controls.Add((Control)this.btnBPP, 0, 18);
            this.myTableLayoutPanel3.Controls.Add((Control)this.btnAPP, 0, 17);
            this.myTableLayoutPanel3.Controls.Add((Control)this.btnAngleCalibration, 0, 19);
            this.myTableLayoutPanel3.Controls.Add((Control)this.label1, 0, 0);
            this.myTableLayoutPanel3.Controls.Add((Control)this.btnSensorPower, 0, 21);
            this.myTableLayoutPanel3.Controls.Add((Control)this.btnTCUTest, 0, 20);
            this.myTableLayoutPanel3.Controls.Add((Control)this.btn_BendingLightTest, 0, 22);
            this.myTableLayoutPanel3.Controls.Add((Control)this.btnAutoTransmissionResetStudyValue, 0, 23);
            this.myTableLayoutPanel3.Dock = DockStyle.Fill;
            this.myTableLayoutPanel3.Location = new Point(0, 0);
            this.myTableLayoutPanel3.Margin = new Padding(0);
            this.myTableLayoutPanel3.MyShowBorder = true;
            this.myTableLayoutPanel3.Name = "myTableLayoutPanel3";
            this.myTableLayoutPanel3.RoundCornerBottom = true;
            this.myTableLayoutPanel3.RoundCornerTop = true;
            this.myTableLayoutPanel3.RowCount = 25;
            this.myTableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Absolute, 34f));
            this.myTableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Absolute, 29f));
            this.myTableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Absolute, 33f));
            this.myTableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Absolute, 32f));
            this.myTableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Absolute, 32f));
            this.myTableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Absolute, 32f));
            this.myTableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Absolute, 32f));
            this.myTableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Absolute, 32f));
            this.myTableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Absolute, 32f));
            this.myTableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Absolute, 32f));
            this.myTableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Absolute, 32f));
            this.myTableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Absolute, 32f));
            this.myTableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Absolute, 32f));
            this.myTableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Absolute, 32f));
            this.myTableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Absolute, 32f));
            this.myTableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Absolute, 32f));
            this.myTableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Absolute, 49f));
            this.myTableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Absolute, 43f));
            this.myTableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Absolute, 42f));
            this.myTableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Absolute, 39f));
            this.myTableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Absolute, 39f));
            this.myTableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Absolute, 39f));
            this.myTableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Absolute, 39f));
            this.myTableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Absolute, 39f));
            this.myTableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
            this.myTableLayoutPanel3.Size = new Size(693, 556);
            this.myTableLayoutPanel3.TabIndex = 4;
            //
            // buttonStudyResetEMS
            //
            this.buttonStudyResetEMS.Anchor = AnchorStyles.None;
            this.buttonStudyResetEMS.ButtonGroup = this.longButtonGroup1;
            this.buttonStudyResetEMS.FlatStyle = FlatStyle.Flat;
            this.buttonStudyResetEMS.Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point,
                ((byte)(134)));
            this.buttonStudyResetEMS.ForeColor = Color.Black;
            this.buttonStudyResetEMS.Location = new Point(105, 37);
            this.buttonStudyResetEMS.Name = "buttonStudyResetEMS";
            this.buttonStudyResetEMS.Selected = false;
            this.buttonStudyResetEMS.Size = new Size(487, 23);
            this.buttonStudyResetEMS.TabIndex = 11;
            this.buttonStudyResetEMS.Text = "发动机控制模块重置学习值";
            this.buttonStudyResetEMS.UseVisualStyleBackColor = true;
            this.buttonStudyResetEMS.Click += new EventHandler(this.buttonStudyResetEMS_Click);
            this.longButtonGroup1.SelectButton = (LongButton)null;
            //
            // buttonStudyResetHCU
            //
            this.buttonStudyResetHCU.Anchor = AnchorStyles.None;
            this.buttonStudyResetHCU.ButtonGroup = this.longButtonGroup1;
            this.buttonStudyResetHCU.FlatStyle = FlatStyle.Flat;
            this.buttonStudyResetHCU.Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point,
                ((byte)(134)));
            this.buttonStudyResetHCU.ForeColor = Color.Black;
            this.buttonStudyResetHCU.Location = new Point(105, 66);
            this.buttonStudyResetHCU.Name = "buttonStudyResetHCU";
            this.buttonStudyResetHCU.Selected = false;
            this.buttonStudyResetHCU.Size = new Size(487, 26);
            this.buttonStudyResetHCU.TabIndex = 15;
            this.buttonStudyResetHCU.Text = "混合动力模块自学习值调整";
            this.buttonStudyResetHCU.UseVisualStyleBackColor = true;
            this.buttonStudyResetHCU.Click += new EventHandler(this.buttonStudyResetEMS_Click);
            //
            // buttonStepoverMileage
            //
            this.buttonStepoverMileage.Anchor = AnchorStyles.None;
            this.buttonStepoverMileage.ButtonGroup = this.longButtonGroup1;
            this.buttonStepoverMileage.FlatStyle = FlatStyle.Flat;
            this.buttonStepoverMileage.Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point,
                ((byte)(134)));
            this.buttonStepoverMileage.ForeColor = Color.Black;
            this.buttonStepoverMileage.Location = new Point(105, 99);
            this.buttonStepoverMileage.Name = "buttonStepoverMileage";
            this.buttonStepoverMileage.Selected = false;
            this.buttonStepoverMileage.Size = new Size(487, 26);
            this.buttonStepoverMileage.TabIndex = 12;
            this.buttonStepoverMileage.Text = "制造里程偏置";
            this.buttonStepoverMileage.UseVisualStyleBackColor = true;
            this.buttonStepoverMileage.Click += new EventHandler(this.buttonStudyResetEMS_Click);
            //
            // buttonStudyResetTCU
            //
            this.buttonStudyResetTCU.Anchor = AnchorStyles.None;
            this.buttonStudyResetTCU.ButtonGroup = this.longButtonGroup1;
            this.buttonStudyResetTCU.FlatStyle = FlatStyle.Flat;
            this.buttonStudyResetTCU.Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point,
                ((byte)(134)));
            this.buttonStudyResetTCU.ForeColor = Color.Black;
            this.buttonStudyResetTCU.Location = new Point(105, 131);
            this.buttonStudyResetTCU.Name = "buttonStudyResetTCU";
            this.buttonStudyResetTCU.Selected = false;
            this.buttonStudyResetTCU.Size = new Size(487, 26);
            this.buttonStudyResetTCU.TabIndex = 10;
            this.buttonStudyResetTCU.Text = "变速箱模块重置学习值";
            this.buttonStudyResetTCU.UseVisualStyleBackColor = true;
            this.buttonStudyResetTCU.Click += new EventHandler(this.buttonStudyResetEMS_Click);
            //
            // buttonStudyAdjustABS
            //
            this.buttonStudyAdjustABS.Anchor = AnchorStyles.None;
            this.buttonStudyAdjustABS.ButtonGroup = this.longButtonGroup1;
            this.buttonStudyAdjustABS.FlatStyle = FlatStyle.Flat;
            this.buttonStudyAdjustABS.Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point,
                ((byte)(134)));
            this.buttonStudyAdjustABS.ForeColor = Color.Black;
            this.buttonStudyAdjustABS.Location = new Point(105, 163);
            this.buttonStudyAdjustABS.Name = "buttonStudyAdjustABS";
            this.buttonStudyAdjustABS.Selected = false;
            this.buttonStudyAdjustABS.Size = new Size(487, 26);
            this.buttonStudyAdjustABS.TabIndex = 16;
            this.buttonStudyAdjustABS.Text = "防抱死模块学习值调整";
            this.buttonStudyAdjustABS.UseVisualStyleBackColor = true;
            this.buttonStudyAdjustABS.Click += new EventHandler(this.buttonStudyResetEMS_Click);
            //
            // buttonStepOverIdleSpeed
            //
            this.buttonStepOverIdleSpeed.Anchor = AnchorStyles.None;
            this.buttonStepOverIdleSpeed.ButtonGroup = this.longButtonGroup1;
            this.buttonStepOverIdleSpeed.FlatStyle = FlatStyle.Flat;
            this.buttonStepOverIdleSpeed.Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point,
                ((byte)(134)));
            this.buttonStepOverIdleSpeed.ForeColor = Color.Black;
            this.buttonStepOverIdleSpeed.Location = new Point(105, 195);
            this.buttonStepOverIdleSpeed.Name = "buttonStepOverIdleSpeed";
            this.buttonStepOverIdleSpeed.Selected = false;
            this.buttonStepOverIdleSpeed.Size = new Size(487, 26);
            this.buttonStepOverIdleSpeed.TabIndex = 17;
            this.buttonStepOverIdleSpeed.Text = "发动机控制模块怠速偏置";
            this.buttonStepOverIdleSpeed.UseVisualStyleBackColor = true;
            this.buttonStepOverIdleSpeed.Click += new EventHandler(this.buttonStudyResetEMS_Click);
            //
            // btnBrakeLiningReplacement
            //
            this.btnBrakeLiningReplacement.Anchor = AnchorStyles.None;
            this.btnBrakeLiningReplacement.ButtonGroup = this.longButtonGroup1;
            this.btnBrakeLiningReplacement.FlatStyle = FlatStyle.Flat;
            this.btnBrakeLiningReplacement.Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point,
                ((byte)(134)));
            this.btnBrakeLiningReplacement.ForeColor = Color.Black;
            this.btnBrakeLiningReplacement.Location = new Point(105, 227);
            this.btnBrakeLiningReplacement.Name = "btnBrakeLiningReplacement";
            this.btnBrakeLiningReplacement.Selected = false;
            this.btnBrakeLiningReplacement.Size = new Size(487, 26);
            this.btnBrakeLiningReplacement.TabIndex = 18;
            this.btnBrakeLiningReplacement.Text = "制动摩擦片更换";
            this.btnBrakeLiningReplacement.UseVisualStyleBackColor = true;
            this.btnBrakeLiningReplacement.Click += new EventHandler(this.buttonStudyResetEMS_Click);
            //
            // btnAccelerationSensorCalibration
            //
            this.btnAccelerationSensorCalibration.Anchor = AnchorStyles.None;
            this.btnAccelerationSensorCalibration.ButtonGroup = this.longButtonGroup1;
            this.btnAccelerationSensorCalibration.FlatStyle = FlatStyle.Flat;
            this.btnAccelerationSensorCalibration.Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point,
                ((byte)(134)));
            this.btnAccelerationSensorCalibration.ForeColor = Color.Black;
            this.btnAccelerationSensorCalibration.Location = new Point(105, 259);
            this.btnAccelerationSensorCalibration.Name = "btnAccelerationSensorCalibration";
            this.btnAccelerationSensorCalibration.Selected = false;
            this.btnAccelerationSensorCalibration.Size = new Size(487, 26);
            this.btnAccelerationSensorCalibration.TabIndex = 19;
            this.btnAccelerationSensorCalibration.Text = "加速度传感器标定";
            this.btnAccelerationSensorCalibration.UseVisualStyleBackColor = true;
            this.btnAccelerationSensorCalibration.Click += new EventHandler(this.buttonStudyResetEMS_Click);
            //
            // btnAXSensorCalibration
            //
            this.btnAXSensorCalibration.Anchor = AnchorStyles.None;
            this.btnAXSensorCalibration.ButtonGroup = this.longButtonGroup1;
            this.btnAXSensorCalibration.FlatStyle = FlatStyle.Flat;
            this.btnAXSensorCalibration.Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point,
                ((byte)(134)));
            this.btnAXSensorCalibration.ForeColor = Color.Black;
            this.btnAXSensorCalibration.Location = new Point(105, 291);
            this.btnAXSensorCalibration.Name = "btnAXSensorCalibration";
            this.btnAXSensorCalibration.Selected = false;
            this.btnAXSensorCalibration.Size = new Size(487, 26);
            this.btnAXSensorCalibration.TabIndex = 20;
            this.btnAXSensorCalibration.Text = "AX传感器标定";
            this.btnAXSensorCalibration.UseVisualStyleBackColor = true;
            this.btnAXSensorCalibration.Click += new EventHandler(this.buttonStudyResetEMS_Click);
            //
            // btnPressureMonitoringReset
            //
            this.btnPressureMonitoringReset.Anchor = AnchorStyles.None;
            this.btnPressureMonitoringReset.ButtonGroup = this.longButtonGroup1;
            this.btnPressureMonitoringReset.FlatStyle = FlatStyle.Flat;
            this.btnPressureMonitoringReset.Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point,
                ((byte)(134)));
            this.btnPressureMonitoringReset.ForeColor = Color.Black;
            this.btnPressureMonitoringReset.Location = new Point(105, 323);
            this.btnPressureMonitoringReset.Name = "btnPressureMonitoringReset";
            this.btnPressureMonitoringReset.Selected = false;
            this.btnPressureMonitoringReset.Size = new Size(487, 26);
            this.btnPressureMonitoringReset.TabIndex = 21;
            this.btnPressureMonitoringReset.Text = "胎压监测系统重置";
            this.btnPressureMonitoringReset.UseVisualStyleBackColor = true;
            this.btnPressureMonitoringReset.Click += new EventHandler(this.buttonStudyResetEMS_Click);
            //
            // btnResetTCULearning
            //
            this.btnResetTCULearning.Anchor = AnchorStyles.None;
            this.btnResetTCULearning.ButtonGroup = this.longButtonGroup1;
            this.btnResetTCULearning.FlatStyle = FlatStyle.Flat;
            this.btnResetTCULearning.Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point,
                ((byte)(134)));
            this.btnResetTCULearning.ForeColor = Color.Black;
            this.btnResetTCULearning.Location = new Point(105, 355);
            this.btnResetTCULearning.Name = "btnResetTCULearning";
            this.btnResetTCULearning.Selected = false;
            this.btnResetTCULearning.Size = new Size(487, 26);
            this.btnResetTCULearning.TabIndex = 22;
            this.btnResetTCULearning.Text = "自动变速器控制单元自适应学习值重置";
            this.btnResetTCULearning.UseVisualStyleBackColor = true;
            this.btnResetTCULearning.Click += new EventHandler(this.buttonStudyResetEMS_Click);
            //
            // btnBatteryID
            //
            this.btnBatteryID.Anchor = AnchorStyles.None;
            this.btnBatteryID.ButtonGroup = this.longButtonGroup1;
            this.btnBatteryID.FlatStyle = FlatStyle.Flat;
            this.btnBatteryID.Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point,
                ((byte)(134)));
            this.btnBatteryID.ForeColor = Color.Black;
            this.btnBatteryID.Location = new Point(105, 387);
            this.btnBatteryID.Name = "btnBatteryID";
            this.btnBatteryID.Selected = false;
            this.btnBatteryID.Size = new Size(487, 26);
            this.btnBatteryID.TabIndex = 23;
            this.btnBatteryID.Text = "电池ID写入";
            this.btnBatteryID.UseVisualStyleBackColor = true;
            this.btnBatteryID.Click += new EventHandler(this.buttonStudyResetEMS_Click);
            //
            // btnEMSResetLearning
            //
            this.btnEMSResetLearning.Anchor = AnchorStyles.None;
            this.btnEMSResetLearning.ButtonGroup = this.longButtonGroup1;
            this.btnEMSResetLearning.FlatStyle = FlatStyle.Flat;
            this.btnEMSResetLearning.Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point,
                ((byte)(134)));
            this.btnEMSResetLearning.ForeColor = Color.Black;
            this.btnEMSResetLearning.Location = new Point(105, 419);
            this.btnEMSResetLearning.Name = "btnEMSResetLearning";
            this.btnEMSResetLearning.Selected = false;
            this.btnEMSResetLearning.Size = new Size(487, 26);
            this.btnEMSResetLearning.TabIndex = 24;
            this.btnEMSResetLearning.Text = "发动机控制模块自适应学习值重置";
            this.btnEMSResetLearning.UseVisualStyleBackColor = true;
            this.btnEMSResetLearning.Click += new EventHandler(this.buttonStudyResetEMS_Click);
            //
            // btnTboxSwitchBattery
            //
            this.btnTboxSwitchBattery.Anchor = AnchorStyles.None;
            this.btnTboxSwitchBattery.ButtonGroup = this.longButtonGroup1;
            this.btnTboxSwitchBattery.FlatStyle = FlatStyle.Flat;
            this.btnTboxSwitchBattery.Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point,
                ((byte)(134)));
            this.btnTboxSwitchBattery.ForeColor = Color.Black;
            this.btnTboxSwitchBattery.Location = new Point(105, 451);
            this.btnTboxSwitchBattery.Name = "btnTboxSwitchBattery";
            this.btnTboxSwitchBattery.Selected = false;
            this.btnTboxSwitchBattery.Size = new Size(487, 26);
            this.btnTboxSwitchBattery.TabIndex = 25;
            this.btnTboxSwitchBattery.Text = "TBOX电池更换";
            this.btnTboxSwitchBattery.UseVisualStyleBackColor = true;
            this.btnTboxSwitchBattery.Click += new EventHandler(this.buttonStudyResetEMS_Click);
            //
            // btnTboxAngleCalibrationRoutine
            //
            this.btnTboxAngleCalibrationRoutine.Anchor = AnchorStyles.None;
            this.btnTboxAngleCalibrationRoutine.ButtonGroup = this.longButtonGroup1;
            this.btnTboxAngleCalibrationRoutine.FlatStyle = FlatStyle.Flat;
            this.btnTboxAngleCalibrationRoutine.Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point,
                ((byte)(134)));
            this.btnTboxAngleCalibrationRoutine.ForeColor = Color.Black;
            this.btnTboxAngleCalibrationRoutine.Location = new Point(105, 483);
            this.btnTboxAngleCalibrationRoutine.Name = "btnTboxAngleCalibrationRoutine";
            this.btnTboxAngleCalibrationRoutine.Selected = false;
            this.btnTboxAngleCalibrationRoutine.Size = new Size(487, 26);
            this.btnTboxAngleCalibrationRoutine.TabIndex = 26;
            this.btnTboxAngleCalibrationRoutine.Text = "方向盘角度标定";
            this.btnTboxAngleCalibrationRoutine.UseVisualStyleBackColor = true;
            this.btnTboxAngleCalibrationRoutine.Click += new EventHandler(this.buttonStudyResetEMS_Click);
            //
            // btnTboxSenorCalibrationRoutine
            //
            this.btnTboxSenorCalibrationRoutine.Anchor = AnchorStyles.None;
            this.btnTboxSenorCalibrationRoutine.ButtonGroup = this.longButtonGroup1;
            this.btnTboxSenorCalibrationRoutine.FlatStyle = FlatStyle.Flat;
            this.btnTboxSenorCalibrationRoutine.Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point,
                ((byte)(134)));
            this.btnTboxSenorCalibrationRoutine.ForeColor = Color.Black;
            this.btnTboxSenorCalibrationRoutine.Location = new Point(105, 521);
            this.btnTboxSenorCalibrationRoutine.Name = "btnTboxSenorCalibrationRoutine";
            this.btnTboxSenorCalibrationRoutine.Selected = false;
            this.btnTboxSenorCalibrationRoutine.Size = new Size(487, 31);
            this.btnTboxSenorCalibrationRoutine.TabIndex = 32;
            this.btnTboxSenorCalibrationRoutine.Text = "电子驻车力量传感器标定";
            this.btnTboxSenorCalibrationRoutine.UseVisualStyleBackColor = true;
            this.btnTboxSenorCalibrationRoutine.Click += new EventHandler(this.buttonStudyResetEMS_Click);
            //
            // btnBPP
            //
            this.btnBPP.Anchor = AnchorStyles.None;
            this.btnBPP.ButtonGroup = this.longButtonGroup1;
            this.btnBPP.FlatStyle = FlatStyle.Flat;
            this.btnBPP.Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point,
                ((byte)(134)));
            this.btnBPP.ForeColor = Color.Black;
            this.btnBPP.Location = new Point(105, 610);
            this.btnBPP.Name = "btnBPP";
            this.btnBPP.Selected = false;
            this.btnBPP.Size = new Size(487, 29);
            this.btnBPP.TabIndex = 34;
            this.btnBPP.Text = "制动踏板零位自学习";
            this.btnBPP.UseVisualStyleBackColor = true;
            this.btnBPP.Click += new EventHandler(this.buttonStudyResetEMS_Click);
            //
            // btnAPP
            //
            this.btnAPP.Anchor = AnchorStyles.None;
            this.btnAPP.ButtonGroup = this.longButtonGroup1;
            this.btnAPP.FlatStyle = FlatStyle.Flat;
            this.btnAPP.Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point,
                ((byte)(134)));
            this.btnAPP.ForeColor = Color.Black;
            this.btnAPP.Location = new Point(105, 567);
            this.btnAPP.Name = "btnAPP";
            this.btnAPP.Selected = false;
            this.btnAPP.Size = new Size(487, 31);
            this.btnAPP.TabIndex = 33;
            this.btnAPP.Text = "加速踏板零位自学习";
            this.btnAPP.UseVisualStyleBackColor = true;
            this.btnAPP.Click += new EventHandler(this.buttonStudyResetEMS_Click);
            //
            // btnAngleCalibration
            //
            this.btnAngleCalibration.Anchor = AnchorStyles.None;
            this.btnAngleCalibration.ButtonGroup = this.longButtonGroup1;
            this.btnAngleCalibration.FlatStyle = FlatStyle.Flat;
            this.btnAngleCalibration.Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point,
                ((byte)(134)));
            this.btnAngleCalibration.ForeColor = Color.Black;
            this.btnAngleCalibration.Location = new Point(105, 649);
            this.btnAngleCalibration.Name = "btnAngleCalibration";
            this.btnAngleCalibration.Selected = false;
            this.btnAngleCalibration.Size = new Size(487, 33);
            this.btnAngleCalibration.TabIndex = 35;
            this.btnAngleCalibration.Text = "牵引电机初始角度学习";
            this.btnAngleCalibration.UseVisualStyleBackColor = true;
            this.btnAngleCalibration.Click += new EventHandler(this.buttonStudyResetEMS_Click);
            //
            // label1
            //
            this.label1.Anchor = AnchorStyles.None;
            this.label1.AutoSize = true;
            this.label1.Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point,
                ((byte)(0)));
            this.label1.Location = new Point(263, 6);
            this.label1.Name = "label1";
            this.label1.Size = new Size(170, 21);
            this.label1.TabIndex = 37;
            this.label1.Text = "请选择所要执行的操作\r\n";
            //
            // btnSensorPower
            //
            this.btnSensorPower.Anchor = AnchorStyles.None;
            this.btnSensorPower.ButtonGroup = this.longButtonGroup1;
            this.btnSensorPower.FlatStyle = FlatStyle.Flat;
            this.btnSensorPower.Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point,
                ((byte)(134)));
            this.btnSensorPower.ForeColor = Color.Black;
            this.btnSensorPower.Location = new Point(105, 727);
            this.btnSensorPower.Name = "btnSensorPower";
            this.btnSensorPower.Selected = false;
            this.btnSensorPower.Size = new Size(487, 33);
            this.btnSensorPower.TabIndex = 39;
            this.btnSensorPower.Text = "sensor";
            this.btnSensorPower.UseVisualStyleBackColor = true;
            this.btnSensorPower.Click += new EventHandler(this.btnSensorPower_Click);
            //
            // btnTCUTest
            //
            this.btnTCUTest.Anchor = AnchorStyles.None;
            this.btnTCUTest.ButtonGroup = this.longButtonGroup1;
            this.btnTCUTest.FlatStyle = FlatStyle.Flat;
            this.btnTCUTest.Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point,
                ((byte)(134)));
            this.btnTCUTest.ForeColor = Color.Black;
            this.btnTCUTest.Location = new Point(105, 688);
            this.btnTCUTest.Name = "btnTCUTest";
            this.btnTCUTest.Selected = false;
            this.btnTCUTest.Size = new Size(487, 33);
            this.btnTCUTest.TabIndex = 38;
            this.btnTCUTest.Text = "变速器自学习";
            this.btnTCUTest.UseVisualStyleBackColor = true;
            this.btnTCUTest.Click += new EventHandler(this.btnTCUTest_Click);
            //
            // btn_BendingLightTest
            //
            this.btn_BendingLightTest.Anchor = AnchorStyles.None;
            this.btn_BendingLightTest.ButtonGroup = this.longButtonGroup1;
            this.btn_BendingLightTest.FlatStyle = FlatStyle.Flat;
            this.btn_BendingLightTest.Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point,
                ((byte)(134)));
            this.btn_BendingLightTest.ForeColor = Color.Black;
            this.btn_BendingLightTest.Location = new Point(105, 766);
            this.btn_BendingLightTest.Name = "btn_BendingLightTest";
            this.btn_BendingLightTest.Selected = false;
            this.btn_BendingLightTest.Size = new Size(487, 33);
            this.btn_BendingLightTest.TabIndex = 41;
            this.btn_BendingLightTest.Text = "sensor222";
            this.btn_BendingLightTest.UseVisualStyleBackColor = true;
            this.btn_BendingLightTest.Click += new EventHandler(this.btn_BendingLightTest_Click);
            //
            // btnAutoTransmissionResetStudyValue
            //
            this.btnAutoTransmissionResetStudyValue.Anchor = AnchorStyles.None;
            this.btnAutoTransmissionResetStudyValue.ButtonGroup = this.longButtonGroup1;
            this.btnAutoTransmissionResetStudyValue.FlatStyle = FlatStyle.Flat;
            this.btnAutoTransmissionResetStudyValue.Font = new Font("微软雅黑", 12f, FontStyle.Regular,
                GraphicsUnit.Point,
                ((byte)(134)));
            this.btnAutoTransmissionResetStudyValue.ForeColor = Color.Black;
            this.btnAutoTransmissionResetStudyValue.Location = new Point(105, 805);
            this.btnAutoTransmissionResetStudyValue.Name = "btnAutoTransmissionResetStudyValue";
            this.btnAutoTransmissionResetStudyValue.Selected = false;
            this.btnAutoTransmissionResetStudyValue.Size = new Size(487, 33);
            this.btnAutoTransmissionResetStudyValue.TabIndex = 42;
            this.btnAutoTransmissionResetStudyValue.Text = "自动变速器模块重置学习值";
            this.btnAutoTransmissionResetStudyValue.UseVisualStyleBackColor = true;
            this.btnAutoTransmissionResetStudyValue.Click += new EventHandler(this.btnAutoTransmissionResetStudyValue_Click);
            //
            // myTableLayoutPanel2
            //
            this.myTableLayoutPanel2.BackColor = SystemColors.Control;
            this.myTableLayoutPanel2.ColumnCount = 2;
            this.myTableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
            this.myTableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
            this.myTableLayoutPanel2.Controls.Add((Control)this.vdsButtonNextMain, 1, 0);
            this.myTableLayoutPanel2.Dock = DockStyle.Fill;
            this.myTableLayoutPanel2.Location = new Point(8, 564);
            this.myTableLayoutPanel2.Margin = new Padding(8);
            this.myTableLayoutPanel2.MyShowBorder = false;
            this.myTableLayoutPanel2.Name = "myTableLayoutPanel2";
            this.myTableLayoutPanel2.RoundCornerBottom = true;
            this.myTableLayoutPanel2.RoundCornerTop = true;
            this.myTableLayoutPanel2.RowCount = 1;
            this.myTableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 50f));
            this.myTableLayoutPanel2.Size = new Size(677, 44);
            this.myTableLayoutPanel2.TabIndex = 0;
            //
            // vdsButtonNextMain
            //
            this.vdsButtonNextMain.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
            this.vdsButtonNextMain.FlatAppearance.BorderSize = 0;
            this.vdsButtonNextMain.FlatStyle = FlatStyle.Flat;
            this.vdsButtonNextMain.Font = new Font("Microsoft Sans Serif", 12f, FontStyle.Regular, GraphicsUnit.Point,
                ((byte)(134)));
            this.vdsButtonNextMain.ForeColor = SystemColors.ControlText;
            this.vdsButtonNextMain.ImageIndex = 0;
            this.vdsButtonNextMain.ImageList = this.imageListButton;
            this.vdsButtonNextMain.Location = new Point(550, 6);
            this.vdsButtonNextMain.Name = "vdsButtonNextMain";
            this.vdsButtonNextMain.Size = new Size(124, 35);
            this.vdsButtonNextMain.TabIndex = 1;
            this.vdsButtonNextMain.Text = "下一步";
            this.vdsButtonNextMain.UseVisualStyleBackColor = true;
            this.vdsButtonNextMain.Click += new EventHandler(this.vdsButtonNextMain_Click);
            //
            // tabPageEmsStudy
            //
            this.tabPageEmsStudy.BackColor = Color.Transparent;
            this.tabPageEmsStudy.Controls.Add((Control)this.myTableLayoutPanel4);
            this.tabPageEmsStudy.Location = new Point(0, 19);
            this.tabPageEmsStudy.Name = "tabPageEmsStudy";
            this.tabPageEmsStudy.Padding = new Padding(3);
            this.tabPageEmsStudy.Size = new Size(703, 626);
            this.tabPageEmsStudy.TabIndex = 1;
            this.tabPageEmsStudy.Text = "EMS重置学习值BP13";
            this.tabPageEmsStudy.UseVisualStyleBackColor = true;
            //
            // myTableLayoutPanel4
            //
            this.myTableLayoutPanel4.BackColor = SystemColors.Control;
            this.myTableLayoutPanel4.ColumnCount = 1;
            this.myTableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            this.myTableLayoutPanel4.Controls.Add((Control)this.myTableLayoutPanel5, 0, 1);
            this.myTableLayoutPanel4.Controls.Add((Control)this.myTabControl2, 0, 0);
            this.myTableLayoutPanel4.Dock = DockStyle.Fill;
            this.myTableLayoutPanel4.Location = new Point(3, 3);
            this.myTableLayoutPanel4.Margin = new Padding(8);
            this.myTableLayoutPanel4.MyShowBorder = false;
            this.myTableLayoutPanel4.Name = "myTableLayoutPanel4";
            this.myTableLayoutPanel4.RoundCornerBottom = false;
            this.myTableLayoutPanel4.RoundCornerTop = false;
            this.myTableLayoutPanel4.RowCount = 2;
            this.myTableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            this.myTableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Absolute, 60f));
            this.myTableLayoutPanel4.Size = new Size(697, 620);
            this.myTableLayoutPanel4.TabIndex = 0;
            //
            // myTableLayoutPanel5
            //
            this.myTableLayoutPanel5.BackColor = SystemColors.Control;
            this.myTableLayoutPanel5.ColumnCount = 2;
            this.myTableLayoutPanel5.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
            this.myTableLayoutPanel5.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
            this.myTableLayoutPanel5.Controls.Add((Control)this.vdsButtonExitEMS, 0, 0);
            this.myTableLayoutPanel5.Controls.Add((Control)this.vdsButtonNextEMS, 1, 0);
            this.myTableLayoutPanel5.Dock = DockStyle.Fill;
            this.myTableLayoutPanel5.Location = new Point(8, 568);
            this.myTableLayoutPanel5.Margin = new Padding(8);
            this.myTableLayoutPanel5.MyShowBorder = false;
            this.myTableLayoutPanel5.Name = "myTableLayoutPanel5";
            this.myTableLayoutPanel5.RoundCornerBottom = true;
            this.myTableLayoutPanel5.RoundCornerTop = true;
            this.myTableLayoutPanel5.RowCount = 1;
            this.myTableLayoutPanel5.RowStyles.Add(new RowStyle(SizeType.Percent, 50f));
            this.myTableLayoutPanel5.Size = new Size(681, 44);
            this.myTableLayoutPanel5.TabIndex = 0;
            //
            // vdsButtonExitEMS
            //
            this.vdsButtonExitEMS.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
            this.vdsButtonExitEMS.FlatAppearance.BorderSize = 0;
            this.vdsButtonExitEMS.FlatStyle = FlatStyle.Flat;
            this.vdsButtonExitEMS.Font = new Font("Microsoft Sans Serif", 12f, FontStyle.Regular, GraphicsUnit.Point,
                ((byte)(0)));
            this.vdsButtonExitEMS.ForeColor = SystemColors.ControlText;
            this.vdsButtonExitEMS.ImageIndex = 0;
            this.vdsButtonExitEMS.ImageList = this.imageListButton;
            this.vdsButtonExitEMS.Location = new Point(3, 6);
            this.vdsButtonExitEMS.Name = "vdsButtonExitEMS";
            this.vdsButtonExitEMS.Size = new Size(124, 35);
            this.vdsButtonExitEMS.TabIndex = 2;
            this.vdsButtonExitEMS.Text = "退出";
            this.vdsButtonExitEMS.UseVisualStyleBackColor = true;
            this.vdsButtonExitEMS.Click += new EventHandler(this.vdsButtonExitEMS_Click);
            //
            // vdsButtonNextEMS
            //
            this.vdsButtonNextEMS.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
            this.vdsButtonNextEMS.FlatAppearance.BorderSize = 0;
            this.vdsButtonNextEMS.FlatStyle = FlatStyle.Flat;
            this.vdsButtonNextEMS.Font = new Font("Microsoft Sans Serif", 12f, FontStyle.Regular, GraphicsUnit.Point,
                ((byte)(0)));
            this.vdsButtonNextEMS.ForeColor = SystemColors.ControlText;
            this.vdsButtonNextEMS.ImageIndex = 0;
            this.vdsButtonNextEMS.ImageList = this.imageListButton;
            this.vdsButtonNextEMS.Location = new Point(554, 6);
            this.vdsButtonNextEMS.Name = "vdsButtonNextEMS";
            this.vdsButtonNextEMS.Size = new Size(124, 35);
            this.vdsButtonNextEMS.TabIndex = 1;
            this.vdsButtonNextEMS.Text = "下一步";
            this.vdsButtonNextEMS.UseVisualStyleBackColor = true;
            this.vdsButtonNextEMS.Click += new EventHandler(this.vdsButtonNextEMS_Click);
            //
            // myTabControl2
            //
            this.myTabControl2.Controls.Add((Control)this.tabPageEMS1);
            this.myTabControl2.Controls.Add((Control)this.tabPageEms2);
            this.myTabControl2.Controls.Add((Control)this.tabPageEMS3);
            this.myTabControl2.DisplayAdjust = new Padding(-4, -5, 4, 4);
            this.myTabControl2.Dock = DockStyle.Fill;
            this.myTabControl2.ItemSize = new Size(0, 20);
            this.myTabControl2.Location = new Point(0, 0);
            this.myTabControl2.Margin = new Padding(0);
            this.myTabControl2.Name = "myTabControl2";
            this.myTabControl2.SelectedIndex = 0;
            this.myTabControl2.Size = new Size(697, 560);
            this.myTabControl2.TabIndex = 1;
            //
            // tabPageEMS1
            //
            this.tabPageEMS1.BackColor = SystemColors.Control;
            this.tabPageEMS1.Controls.Add((Control)this.myTableLayoutPanel6);
            this.tabPageEMS1.Location = new Point(0, 19);
            this.tabPageEMS1.Name = "tabPageEMS1";
            this.tabPageEMS1.Padding = new Padding(3);
            this.tabPageEMS1.Size = new Size(697, 541);
            this.tabPageEMS1.TabIndex = 0;
            this.tabPageEMS1.Text = "欢迎界面";
            //
            // myTableLayoutPanel6
            //
            this.myTableLayoutPanel6.BackColor = Color.FromArgb((int)byte.MaxValue, 240, 240, 212);
            this.myTableLayoutPanel6.ColumnCount = 1;
            this.myTableLayoutPanel6.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            this.myTableLayoutPanel6.Controls.Add((Control)this.label2, 0, 0);
            this.myTableLayoutPanel6.Controls.Add((Control)this.myTableLayoutPanel51, 0, 1);
            this.myTableLayoutPanel6.Dock = DockStyle.Fill;
            this.myTableLayoutPanel6.Location = new Point(3, 3);
            this.myTableLayoutPanel6.Margin = new Padding(8);
            this.myTableLayoutPanel6.MyShowBorder = true;
            this.myTableLayoutPanel6.Name = "myTableLayoutPanel6";
            this.myTableLayoutPanel6.RoundCornerBottom = true;
            this.myTableLayoutPanel6.RoundCornerTop = true;
            this.myTableLayoutPanel6.RowCount = 2;
            this.myTableLayoutPanel6.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
            this.myTableLayoutPanel6.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            this.myTableLayoutPanel6.Size = new Size(691, 535);
            this.myTableLayoutPanel6.TabIndex = 0;
            //
            // label2
            //
            this.label2.AutoSize = true;
            this.label2.BackColor = Color.FromArgb(203, 189, 128);
            this.label2.Dock = DockStyle.Fill;
            this.label2.Font = new Font("Microsoft Sans Serif", 12f, FontStyle.Regular, GraphicsUnit.Point,
                ((byte)(0)));
            this.label2.ForeColor = SystemColors.Window;
            this.label2.Location = new Point(1, 1);
            this.label2.Margin = new Padding(1, 1, 1, 0);
            this.label2.Name = "label2";
            this.label2.Size = new Size(689, 19);
            this.label2.TabIndex = 0;
            this.label2.Text = "发动机模块重置学习值";
            //
            // myTableLayoutPanel51
            //
            this.myTableLayoutPanel51.BackColor = Color.FromArgb((int)byte.MaxValue, 240, 240, 212);
            this.myTableLayoutPanel51.ColumnCount = 2;
            this.myTableLayoutPanel51.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 40f));
            this.myTableLayoutPanel51.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 60f));
            this.myTableLayoutPanel51.Controls.Add((Control)this.lblEmsTip1, 1, 0);
            this.myTableLayoutPanel51.Dock = DockStyle.Fill;
            this.myTableLayoutPanel51.Location = new Point(1, 21);
            this.myTableLayoutPanel51.Margin = new Padding(1);
            this.myTableLayoutPanel51.MyShowBorder = false;
            this.myTableLayoutPanel51.Name = "myTableLayoutPanel51";
            this.myTableLayoutPanel51.RoundCornerBottom = true;
            this.myTableLayoutPanel51.RoundCornerTop = true;
            this.myTableLayoutPanel51.RowCount = 1;
            this.myTableLayoutPanel51.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            this.myTableLayoutPanel51.RowStyles.Add(new RowStyle(SizeType.Absolute, 513f));
            this.myTableLayoutPanel51.Size = new Size(689, 513);
            this.myTableLayoutPanel51.TabIndex = 1;
            //
            // lblEmsTip1
            //
            this.lblEmsTip1.Dock = DockStyle.Fill;
            this.lblEmsTip1.Font = new Font("Microsoft Sans Serif", 10.5f, FontStyle.Regular, GraphicsUnit.Point,
                ((byte)(0)));
            this.lblEmsTip1.Location = new Point(279, 4);
            this.lblEmsTip1.Margin = new Padding(4);
            this.lblEmsTip1.Name = "lblEmsTip1";
            this.lblEmsTip1.Size = new Size(406, 505);
            this.lblEmsTip1.TabIndex = 4;
            this.lblEmsTip1.Text = "请打开点火开关至运行档，确保发动机处于熄火状态。\r\n该功能将完成发动机控制模块（EMS)中下述自适应值重置：";
            this.lblEmsTip1.TextAlign = ContentAlignment.MiddleLeft;
            //
            // tabPageEms2
            //
            this.tabPageEms2.BackColor = SystemColors.Control;
            this.tabPageEms2.Controls.Add((Control)this.myTableLayoutPanel7);
            this.tabPageEms2.Location = new Point(0, 19);
            this.tabPageEms2.Name = "tabPageEms2";
            this.tabPageEms2.Padding = new Padding(3);
            this.tabPageEms2.Size = new Size(697, 541);
            this.tabPageEms2.TabIndex = 1;
            this.tabPageEms2.Text = "成功";
            //
            // myTableLayoutPanel7
            //
            this.myTableLayoutPanel7.BackColor = Color.FromArgb((int)byte.MaxValue, 240, 240, 212);
            this.myTableLayoutPanel7.ColumnCount = 1;
            this.myTableLayoutPanel7.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            this.myTableLayoutPanel7.Controls.Add((Control)this.label3, 0, 0);
            this.myTableLayoutPanel7.Controls.Add((Control)this.lblEmsTip2, 0, 1);
            this.myTableLayoutPanel7.Dock = DockStyle.Fill;
            this.myTableLayoutPanel7.Location = new Point(3, 3);
            this.myTableLayoutPanel7.Margin = new Padding(8);
            this.myTableLayoutPanel7.MyShowBorder = true;
            this.myTableLayoutPanel7.Name = "myTableLayoutPanel7";
            this.myTableLayoutPanel7.RoundCornerBottom = true;
            this.myTableLayoutPanel7.RoundCornerTop = true;
            this.myTableLayoutPanel7.RowCount = 2;
            this.myTableLayoutPanel7.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
            this.myTableLayoutPanel7.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            this.myTableLayoutPanel7.Size = new Size(691, 535);
            this.myTableLayoutPanel7.TabIndex = 0;
            //
            // label3
            //
            this.label3.AutoSize = true;
            this.label3.BackColor = Color.FromArgb(203, 189, 128);
            this.label3.Dock = DockStyle.Fill;
        }
        #endregion
    }
}
