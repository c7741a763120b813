/*
 * Dialog that shows a message above read-only vehicle details and reports which button was used
 * through Result. It also returns the possibly edited HardwareNumber and NetworkNumber. If the
 * hardware number arrives empty, that field is unlocked so the user can type one in. In result
 * mode, Confirm waits for a hardware number before hiding, and Exit is visible. Otherwise, Confirm
 * closes the form and Exit stays hidden.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using VDS.Business.Active;
using VDS.Common;
using VDS.Common.Forms;
using VDS.Dico;
using VDS.Events;
using VDS.ServiceProxy;
using VDS.Utils;

namespace VDS.Pages.Reprogramming
{
	public class FormError : BaseForm
	{
		/// <summary>
		/// Chooses between result mode (Exit shown, Confirm hides only once a hardware number
		/// exists) and plain mode (Confirm closes).
		/// </summary>
		private bool m_bGetResult;

		/// <summary>
		/// Starts as OK, so Result reads OK if no button is clicked.
		/// </summary>
		private DialogResult m_dlgResult = DialogResult.OK;

		private IContainer components = null;

		private MyTableLayoutPanel tableLayoutPanel1;

		private FlowLayoutPanel flowLayoutPanel1;

		private Button buttonExit;

		private Label label1;

		private Label label2;

		private VehicleInfo vehicleInfo1;

		private Button buttonConfirm;

		private string hardNumber = string.Empty;

		/// <summary>
		/// msg needs five entries: message, VIN, FK, hardware and network numbers. When
		/// VDSCore.DeviceStatus is false, the form hides and returns before InitializeComponent, so
		/// its controls stay unassigned.
		/// </summary>
		public FormError(string[] msg, bool bGetResult)
		{
			if (!VDSCore.DeviceStatus)
			{
				Hide();
				return;
			}
			InitializeComponent();
			ThreadSafetyUIHelper.ChangeControlText(label2, msg[0]);
			vehicleInfo1.VIN = msg[1];
			vehicleInfo1.FK = msg[2];
			vehicleInfo1.HardwareNumber = msg[3];
			vehicleInfo1.NetworkNumber = msg[4];
			vehicleInfo1.ShowSoftwareNumber = false;
			vehicleInfo1.ShowCaliNumber = false;
			vehicleInfo1.ReadOnly = true;
			// An empty or blank hardware number unlocks that field for entry.
			if (string.IsNullOrEmpty(vehicleInfo1.HardwareNumber.Trim()))
			{
				vehicleInfo1.HardNumberReadOnly = false;
			}
			m_bGetResult = bGetResult;
			ThreadSafetyUIHelper.ChangeControlVisible(buttonExit, bGetResult);
			buttonConfirm.Text = VdsString.GetVdsString(24u);
			buttonExit.Text = VdsString.GetVdsString(744u);
			label1.Text = VdsString.GetVdsString(884u);
			Application.DoEvents();
		}

		/// <summary>
		/// Works like the two-argument constructor, but when isMBBCSM is true it first calls
		/// SetLableInfoMBBCSM on the vehicle details.
		/// </summary>
		public FormError(string[] msg, bool bGetResult, bool isMBBCSM)
		{
			if (!VDSCore.DeviceStatus)
			{
				Hide();
				return;
			}
			InitializeComponent();
			if (isMBBCSM)
			{
				vehicleInfo1.SetLableInfoMBBCSM();
			}
			ThreadSafetyUIHelper.ChangeControlText(label2, msg[0]);
			vehicleInfo1.VIN = msg[1];
			vehicleInfo1.FK = msg[2];
			vehicleInfo1.HardwareNumber = msg[3];
			vehicleInfo1.NetworkNumber = msg[4];
			vehicleInfo1.ShowSoftwareNumber = false;
			vehicleInfo1.ShowCaliNumber = false;
			vehicleInfo1.ReadOnly = true;
			if (string.IsNullOrEmpty(vehicleInfo1.HardwareNumber.Trim()))
			{
				vehicleInfo1.HardNumberReadOnly = false;
			}
			m_bGetResult = bGetResult;
			ThreadSafetyUIHelper.ChangeControlVisible(buttonExit, bGetResult);
			buttonConfirm.Text = VdsString.GetVdsString(24u);
			buttonExit.Text = VdsString.GetVdsString(744u);
			label1.Text = VdsString.GetVdsString(884u);
			Application.DoEvents();
		}

		/// <summary>
		/// In result mode, a click with an empty hardware number records OK but leaves the dialog
		/// open, so the user must enter one first.
		/// </summary>
		private void buttonConfirm_Click(object sender, EventArgs e)
		{
			m_dlgResult = DialogResult.OK;
			if (!m_bGetResult)
			{
				Close();
			}
			else if (!string.IsNullOrEmpty(hardNumber) || !string.IsNullOrEmpty(vehicleInfo1.HardwareNumber))
			{
				Hide();
			}
		}

		public string HardwareNumber => vehicleInfo1.HardwareNumber;

		public string NetworkNumber => vehicleInfo1.NetworkNumber;

		public DialogResult Result => m_dlgResult;

		/// <summary>
		/// Records Cancel and hides without closing, so callers can still read Result.
		/// </summary>
		private void buttonExit_Click(object sender, EventArgs e)
		{
			m_dlgResult = DialogResult.Cancel;
			Hide();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			tableLayoutPanel1 = new MyTableLayoutPanel();
			flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
			buttonExit = new System.Windows.Forms.Button();
			buttonConfirm = new System.Windows.Forms.Button();
			label1 = new System.Windows.Forms.Label();
			label2 = new System.Windows.Forms.Label();
			vehicleInfo1 = new VDS.Pages.Reprogramming.VehicleInfo();
			tableLayoutPanel1.SuspendLayout();
			flowLayoutPanel1.SuspendLayout();
			SuspendLayout();
			tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
			tableLayoutPanel1.ColumnCount = 1;
			tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100f));
			tableLayoutPanel1.Controls.Add(flowLayoutPanel1, 0, 4);
			tableLayoutPanel1.Controls.Add(label2, 0, 2);
			tableLayoutPanel1.Controls.Add(vehicleInfo1, 0, 3);
			tableLayoutPanel1.Controls.Add(label1, 0, 0);
			tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			tableLayoutPanel1.Location = new System.Drawing.Point(19, 0);
			tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 10);
			tableLayoutPanel1.MyShowBorder = false;
			tableLayoutPanel1.Name = "tableLayoutPanel1";
			tableLayoutPanel1.RoundCornerBottom = false;
			tableLayoutPanel1.RoundCornerTop = false;
			tableLayoutPanel1.RowCount = 5;
			tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 33f));
			tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28f));
			tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 49f));
			tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100f));
			tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 57f));
			tableLayoutPanel1.Size = new System.Drawing.Size(568, 435);
			tableLayoutPanel1.TabIndex = 1;
			flowLayoutPanel1.Controls.Add(buttonExit);
			flowLayoutPanel1.Controls.Add(buttonConfirm);
			flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
			flowLayoutPanel1.Location = new System.Drawing.Point(0, 381);
			flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
			flowLayoutPanel1.Name = "flowLayoutPanel1";
			flowLayoutPanel1.Size = new System.Drawing.Size(568, 51);
			flowLayoutPanel1.TabIndex = 3;
			buttonExit.Font = new System.Drawing.Font("Microsoft YaHei", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)134);
			buttonExit.Location = new System.Drawing.Point(473, 3);
			buttonExit.Margin = new System.Windows.Forms.Padding(3, 3, 20, 3);
			buttonExit.Name = "buttonExit";
			buttonExit.Size = new System.Drawing.Size(75, 30);
			buttonExit.TabIndex = 0;
			buttonExit.Text = "取消";
			buttonExit.UseVisualStyleBackColor = true;
			buttonExit.Click += new System.EventHandler(buttonExit_Click);
			buttonConfirm.Font = new System.Drawing.Font("Microsoft YaHei", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)134);
			buttonConfirm.Location = new System.Drawing.Point(375, 3);
			buttonConfirm.Margin = new System.Windows.Forms.Padding(3, 3, 20, 3);
			buttonConfirm.Name = "buttonConfirm";
			buttonConfirm.Size = new System.Drawing.Size(75, 30);
			buttonConfirm.TabIndex = 1;
			buttonConfirm.Text = "确定";
			buttonConfirm.UseVisualStyleBackColor = true;
			buttonConfirm.Click += new System.EventHandler(buttonConfirm_Click);
			label1.AutoSize = true;
			label1.Font = new System.Drawing.Font("Microsoft YaHei", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)134);
			label1.ForeColor = System.Drawing.Color.White;
			label1.Location = new System.Drawing.Point(10, 5);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(42, 20);
			label1.TabIndex = 0;
			label1.Text = "提示";
			label2.AutoSize = true;
			label2.Dock = System.Windows.Forms.DockStyle.Fill;
			label2.Font = new System.Drawing.Font("Microsoft YaHei", 12f);
			label2.Location = new System.Drawing.Point(3, 61);
			label2.Name = "label2";
			label2.Padding = new System.Windows.Forms.Padding(20, 2, 0, 0);
			label2.Size = new System.Drawing.Size(562, 49);
			label2.TabIndex = 5;
			label2.Text = "无法找到标定文件，请确认车辆信息或联系TAC。";
			label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			vehicleInfo1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			vehicleInfo1.FK = "";
			vehicleInfo1.HardwareNumber = "";
			vehicleInfo1.Location = new System.Drawing.Point(3, 113);
			vehicleInfo1.Name = "vehicleInfo1";
			vehicleInfo1.NetworkNumber = "";
			vehicleInfo1.ReadOnly = false;
			vehicleInfo1.ShowSoftwareNumber = false;
			vehicleInfo1.Size = new System.Drawing.Size(562, 262);
			vehicleInfo1.SoftwareNumber = "";
			vehicleInfo1.TabIndex = 4;
			vehicleInfo1.VIN = "";
			AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			BackgroundImage = VDS.Properties.Resources.Dlg600X450;
			ClientSize = new System.Drawing.Size(592, 440);
			Controls.Add(tableLayoutPanel1);
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			Name = "FormError";
			Padding = new System.Windows.Forms.Padding(19, 0, 5, 5);
			ShowInTaskbar = false;
			Text = "FormError";
			tableLayoutPanel1.ResumeLayout(false);
			tableLayoutPanel1.PerformLayout();
			flowLayoutPanel1.ResumeLayout(false);
			ResumeLayout(false);
		}
	}
}
