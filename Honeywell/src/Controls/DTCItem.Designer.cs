namespace Honeywell.Controls
{
    partial class DTCItem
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
            this.lDTCName = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lDTCName
            // 
            this.lDTCName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lDTCName.Font = new System.Drawing.Font("Microsoft YaHei", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lDTCName.Location = new System.Drawing.Point(0, 0);
            this.lDTCName.Name = "lDTCName";
            this.lDTCName.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.lDTCName.Size = new System.Drawing.Size(1366, 28);
            this.lDTCName.TabIndex = 0;
            this.lDTCName.Text = "P000B26 - Variable Valve Timing-Exhaust Operation Failure(Slow)";
            this.lDTCName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // DTCItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lDTCName);
            this.Name = "DTCItem";
            this.Size = new System.Drawing.Size(1366, 28);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lDTCName;
    }
}
