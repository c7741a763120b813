namespace GALBERA.Control
{
    partial class ECU
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.ECUStatus = new System.Windows.Forms.Label();
            this.ECUName = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // ECUStatus
            // 
            this.ECUStatus.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ECUStatus.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ECUStatus.Location = new System.Drawing.Point(105, 0);
            this.ECUStatus.Margin = new System.Windows.Forms.Padding(0);
            this.ECUStatus.Name = "ECUStatus";
            this.ECUStatus.Size = new System.Drawing.Size(35, 50);
            this.ECUStatus.TabIndex = 3;
            this.ECUStatus.Text = "X";
            this.ECUStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ECUStatus.Click += new System.EventHandler(this.ECUStatus_Click);
            // 
            // ECUName
            // 
            this.ECUName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ECUName.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ECUName.Location = new System.Drawing.Point(0, 0);
            this.ECUName.Margin = new System.Windows.Forms.Padding(0);
            this.ECUName.Name = "ECUName";
            this.ECUName.Size = new System.Drawing.Size(105, 50);
            this.ECUName.TabIndex = 2;
            this.ECUName.Text = "ECU";
            this.ECUName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ECUName.Click += new System.EventHandler(this.ECUName_Click);
            // 
            // ECU
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.ECUStatus);
            this.Controls.Add(this.ECUName);
            this.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ECU";
            this.Size = new System.Drawing.Size(140, 50);
            this.FontChanged += new System.EventHandler(this.ECU_FontChanged);
            this.SizeChanged += new System.EventHandler(this.ECU_SizeChanged);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label ECUStatus;
        private System.Windows.Forms.Label ECUName;
    }
}
