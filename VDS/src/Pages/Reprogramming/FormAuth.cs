/*
 * Borderless dialog that shows read-only vehicle details from a string array above a free-text
 * remark box. One constructor only displays the details. The other also takes a ValueBox that the
 * buttons fill in: OK stores the remark text and sets IsTrue, and Cancel clears IsTrue. OK hides
 * the form, while Cancel closes it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using VDS.Business.Active;
using VDS.Common;
using VDS.Common.Forms;
using VDS.Common.Module.Extensions;
using VDS.Dico;
using VDS.Events;
using VDS.ServiceProxy;
using VDS.Utils;

namespace VDS.Pages.Reprogramming
{
	public class FormAuth : BaseForm
	{
		/// <summary>
		/// Caller-supplied box for the outcome; only the two-argument constructor sets it,
		/// otherwise it stays null.
		/// </summary>
		private ValueBox result;

		/// <summary>
		/// True only when result was supplied; every write to result is guarded by it, so the
		/// display-only form never touches the null box.
		/// </summary>
		private bool ret;

		private IContainer components = null;

		private MyTableLayoutPanel tableLayoutPanel1;

		private FlowLayoutPanel flowLayoutPanel1;

		private Button btnCancel;

		private Button btnOK;

		private VehicleInfo vehicleInfo1;

		private Label label1;

		private Label labelRemark;

		private TextBox textBoxRemark;

		private string title = VdsString.GetVdsString(1294u) + VdsString.GetVdsString(862u);

		/// <summary>
		/// Reads five entries (VIN, FK, hardware, network, cali number); a shorter array throws
		/// IndexOutOfRangeException.
		/// </summary>
		public FormAuth(string[] msg)
		{
			InitializeComponent();
			label1.Text = VdsString.GetVdsString(1296u);
			vehicleInfo1.VIN = msg[0];
			vehicleInfo1.FK = msg[1];
			vehicleInfo1.HardwareNumber = msg[2];
			vehicleInfo1.NetworkNumber = msg[3];
			vehicleInfo1.CaliNumber = msg[4];
			vehicleInfo1.ReadOnly = true;
			labelRemark.Text = VdsString.GetVdsString(1661u);
			btnOK.Text = VdsString.GetVdsString(24u);
			btnCancel.Text = VdsString.GetVdsString(744u);
			ret = false;
			Application.DoEvents();
		}

		/// <summary>
		/// Needs four entries; a fifth, if present, fills the cali number, and the heading comes
		/// from the title field.
		/// </summary>
		public FormAuth(string[] msg, ValueBox result)
		{
			InitializeComponent();
			label1.Text = title;
			vehicleInfo1.VIN = msg[0];
			vehicleInfo1.FK = msg[1];
			vehicleInfo1.HardwareNumber = msg[2];
			vehicleInfo1.NetworkNumber = msg[3];
			if (msg.Length > 4)
			{
				vehicleInfo1.CaliNumber = msg[4];
			}
			vehicleInfo1.ReadOnly = true;
			labelRemark.Text = VdsString.GetVdsString(1661u);
			btnOK.Text = VdsString.GetVdsString(24u);
			btnCancel.Text = VdsString.GetVdsString(744u);
			this.result = result;
			ret = true;
			Application.DoEvents();
		}

		/// <summary>
		/// The remark and IsTrue are written before hiding, so the caller sees the outcome once the
		/// dialog is gone.
		/// </summary>
		private void btnOK_Click(object sender, EventArgs e)
		{
			if (ret)
			{
				result.Value = textBoxRemark.Text;
				result.IsTrue = true;
			}
			Hide();
		}

		/// <summary>
		/// Clears IsTrue only in result mode; the one-argument form records nothing.
		/// </summary>
		private void btnCancel_Click(object sender, EventArgs e)
		{
			if (ret)
			{
				result.IsTrue = false;
			}
			Close();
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
			btnCancel = new System.Windows.Forms.Button();
			btnOK = new System.Windows.Forms.Button();
			label1 = new System.Windows.Forms.Label();
			labelRemark = new System.Windows.Forms.Label();
			textBoxRemark = new System.Windows.Forms.TextBox();
			vehicleInfo1 = new VDS.Pages.Reprogramming.VehicleInfo();
			tableLayoutPanel1.SuspendLayout();
			flowLayoutPanel1.SuspendLayout();
			SuspendLayout();
			tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
			tableLayoutPanel1.ColumnCount = 1;
			tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100f));
			tableLayoutPanel1.Controls.Add(flowLayoutPanel1, 0, 5);
			tableLayoutPanel1.Controls.Add(vehicleInfo1, 0, 2);
			tableLayoutPanel1.Controls.Add(label1, 0, 0);
			tableLayoutPanel1.Controls.Add(labelRemark, 0, 3);
			tableLayoutPanel1.Controls.Add(textBoxRemark, 0, 4);
			tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
			tableLayoutPanel1.MyShowBorder = false;
			tableLayoutPanel1.Name = "tableLayoutPanel1";
			tableLayoutPanel1.RoundCornerBottom = false;
			tableLayoutPanel1.RoundCornerTop = false;
			tableLayoutPanel1.RowCount = 6;
			tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30f));
			tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5f));
			tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 75f));
			tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30f));
			tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25f));
			tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 55f));
			tableLayoutPanel1.Size = new System.Drawing.Size(600, 441);
			tableLayoutPanel1.TabIndex = 2;
			flowLayoutPanel1.Controls.Add(btnCancel);
			flowLayoutPanel1.Controls.Add(btnOK);
			flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
			flowLayoutPanel1.Location = new System.Drawing.Point(0, 393);
			flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0, 3, 20, 3);
			flowLayoutPanel1.Name = "flowLayoutPanel1";
			flowLayoutPanel1.Size = new System.Drawing.Size(580, 45);
			flowLayoutPanel1.TabIndex = 3;
			btnCancel.Font = new System.Drawing.Font("Microsoft YaHei", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)134);
			btnCancel.Location = new System.Drawing.Point(502, 3);
			btnCancel.Name = "btnCancel";
			btnCancel.Size = new System.Drawing.Size(75, 30);
			btnCancel.TabIndex = 0;
			btnCancel.Text = "取消";
			btnCancel.UseVisualStyleBackColor = true;
			btnCancel.Click += new System.EventHandler(btnCancel_Click);
			btnOK.Font = new System.Drawing.Font("Microsoft YaHei", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)134);
			btnOK.Location = new System.Drawing.Point(421, 3);
			btnOK.Name = "btnOK";
			btnOK.Size = new System.Drawing.Size(75, 30);
			btnOK.TabIndex = 1;
			btnOK.Text = "确定";
			btnOK.UseVisualStyleBackColor = true;
			btnOK.Click += new System.EventHandler(btnOK_Click);
			label1.AutoSize = true;
			label1.Font = new System.Drawing.Font("Microsoft YaHei", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)134);
			label1.Location = new System.Drawing.Point(10, 5);
			label1.Margin = new System.Windows.Forms.Padding(10, 5, 8, 8);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(74, 17);
			label1.TabIndex = 0;
			label1.Text = "配置授权";
			labelRemark.AutoSize = true;
			labelRemark.Dock = System.Windows.Forms.DockStyle.Fill;
			labelRemark.Font = new System.Drawing.Font("Microsoft YaHei", 12f);
			labelRemark.Location = new System.Drawing.Point(3, 263);
			labelRemark.Name = "labelRemark";
			labelRemark.Padding = new System.Windows.Forms.Padding(30, 0, 0, 0);
			labelRemark.Size = new System.Drawing.Size(594, 30);
			labelRemark.TabIndex = 5;
			labelRemark.Text = "备注说明：";
			textBoxRemark.Dock = System.Windows.Forms.DockStyle.Fill;
			textBoxRemark.Font = new System.Drawing.Font("Microsoft YaHei", 12f);
			textBoxRemark.Location = new System.Drawing.Point(40, 303);
			textBoxRemark.Margin = new System.Windows.Forms.Padding(40, 10, 30, 10);
			textBoxRemark.Multiline = true;
			textBoxRemark.Name = "textBoxRemark";
			textBoxRemark.Size = new System.Drawing.Size(530, 77);
			textBoxRemark.TabIndex = 6;
			vehicleInfo1.CaliNumber = "";
			vehicleInfo1.Dock = System.Windows.Forms.DockStyle.Fill;
			vehicleInfo1.FK = "";
			vehicleInfo1.HardwareNumber = "";
			vehicleInfo1.Location = new System.Drawing.Point(3, 38);
			vehicleInfo1.Name = "vehicleInfo1";
			vehicleInfo1.NetworkNumber = "";
			vehicleInfo1.ReadOnly = false;
			vehicleInfo1.ShowCaliNumber = true;
			vehicleInfo1.ShowSoftwareNumber = true;
			vehicleInfo1.Size = new System.Drawing.Size(594, 222);
			vehicleInfo1.SoftwareNumber = "";
			vehicleInfo1.TabIndex = 4;
			vehicleInfo1.VIN = "";
			AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			BackgroundImage = VDS.Properties.Resources.Dlg600X450;
			ClientSize = new System.Drawing.Size(600, 441);
			Controls.Add(tableLayoutPanel1);
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			Name = "FormAuth";
			ShowInTaskbar = false;
			Text = "FormAuth";
			tableLayoutPanel1.ResumeLayout(false);
			tableLayoutPanel1.PerformLayout();
			flowLayoutPanel1.ResumeLayout(false);
			ResumeLayout(false);
		}
	}
}
