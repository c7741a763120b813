namespace Honeywell.Controls
{
    partial class FaultConditionCloseFixed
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
            this.rtbHelpUsImprove = new System.Windows.Forms.RichTextBox();
            this.lblHelpUsImprove = new System.Windows.Forms.Label();
            this.lblRating = new System.Windows.Forms.Label();
            this.btnRating5 = new Honeywell.Controls.StarButton();
            this.btnRating4 = new Honeywell.Controls.StarButton();
            this.btnRating3 = new Honeywell.Controls.StarButton();
            this.btnRating2 = new Honeywell.Controls.StarButton();
            this.btnRating1 = new Honeywell.Controls.StarButton();
            this.SuspendLayout();
            // 
            // rtbHelpUsImprove
            // 
            this.rtbHelpUsImprove.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rtbHelpUsImprove.Location = new System.Drawing.Point(3, 122);
            this.rtbHelpUsImprove.Name = "rtbHelpUsImprove";
            this.rtbHelpUsImprove.Size = new System.Drawing.Size(478, 141);
            this.rtbHelpUsImprove.TabIndex = 0;
            this.rtbHelpUsImprove.Text = "";
            this.rtbHelpUsImprove.TextChanged += new System.EventHandler(this.rtbHelpUsImprove_TextChanged);
            // 
            // lblHelpUsImprove
            // 
            this.lblHelpUsImprove.AutoSize = true;
            this.lblHelpUsImprove.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHelpUsImprove.Location = new System.Drawing.Point(3, 94);
            this.lblHelpUsImprove.Name = "lblHelpUsImprove";
            this.lblHelpUsImprove.Size = new System.Drawing.Size(213, 20);
            this.lblHelpUsImprove.TabIndex = 1;
            this.lblHelpUsImprove.Text = "评论 (能帮助我们改善系统)";
            // 
            // lblRating
            // 
            this.lblRating.AutoSize = true;
            this.lblRating.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRating.Location = new System.Drawing.Point(3, 6);
            this.lblRating.Name = "lblRating";
            this.lblRating.Size = new System.Drawing.Size(43, 20);
            this.lblRating.TabIndex = 4;
            this.lblRating.Text = "评分";
            // 
            // btnRating5
            // 
            this.btnRating5.BackColor = System.Drawing.SystemColors.Menu;
            this.btnRating5.BackgroundImage = global::Honeywell.Properties.Resources.Yellow_Star_white;
            this.btnRating5.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnRating5.FlatAppearance.BorderSize = 0;
            this.btnRating5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRating5.Location = new System.Drawing.Point(230, 33);
            this.btnRating5.Name = "btnRating5";
            this.btnRating5.Size = new System.Drawing.Size(50, 50);
            this.btnRating5.TabIndex = 5;
            this.btnRating5.UseVisualStyleBackColor = false;
            // 
            // btnRating4
            // 
            this.btnRating4.BackColor = System.Drawing.SystemColors.Menu;
            this.btnRating4.BackgroundImage = global::Honeywell.Properties.Resources.Yellow_Star_white;
            this.btnRating4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnRating4.FlatAppearance.BorderSize = 0;
            this.btnRating4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRating4.Location = new System.Drawing.Point(174, 33);
            this.btnRating4.Name = "btnRating4";
            this.btnRating4.Size = new System.Drawing.Size(50, 50);
            this.btnRating4.TabIndex = 4;
            this.btnRating4.UseVisualStyleBackColor = false;
            // 
            // btnRating3
            // 
            this.btnRating3.BackColor = System.Drawing.SystemColors.Menu;
            this.btnRating3.BackgroundImage = global::Honeywell.Properties.Resources.Yellow_Star_white;
            this.btnRating3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnRating3.FlatAppearance.BorderSize = 0;
            this.btnRating3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRating3.Location = new System.Drawing.Point(118, 33);
            this.btnRating3.Name = "btnRating3";
            this.btnRating3.Size = new System.Drawing.Size(50, 50);
            this.btnRating3.TabIndex = 3;
            this.btnRating3.UseVisualStyleBackColor = false;
            // 
            // btnRating2
            // 
            this.btnRating2.BackColor = System.Drawing.SystemColors.Menu;
            this.btnRating2.BackgroundImage = global::Honeywell.Properties.Resources.Yellow_Star_white;
            this.btnRating2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnRating2.FlatAppearance.BorderSize = 0;
            this.btnRating2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRating2.Location = new System.Drawing.Point(62, 33);
            this.btnRating2.Name = "btnRating2";
            this.btnRating2.Size = new System.Drawing.Size(50, 50);
            this.btnRating2.TabIndex = 2;
            this.btnRating2.UseVisualStyleBackColor = false;
            // 
            // btnRating1
            // 
            this.btnRating1.BackColor = System.Drawing.SystemColors.Menu;
            this.btnRating1.BackgroundImage = global::Honeywell.Properties.Resources.Yellow_Star_white;
            this.btnRating1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnRating1.FlatAppearance.BorderSize = 0;
            this.btnRating1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRating1.Location = new System.Drawing.Point(6, 33);
            this.btnRating1.Name = "btnRating1";
            this.btnRating1.Size = new System.Drawing.Size(50, 50);
            this.btnRating1.TabIndex = 1;
            this.btnRating1.UseVisualStyleBackColor = false;
            // 
            // FaultConditionCloseFixed
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnRating5);
            this.Controls.Add(this.btnRating4);
            this.Controls.Add(this.btnRating3);
            this.Controls.Add(this.lblRating);
            this.Controls.Add(this.btnRating2);
            this.Controls.Add(this.btnRating1);
            this.Controls.Add(this.lblHelpUsImprove);
            this.Controls.Add(this.rtbHelpUsImprove);
            this.DoubleBuffered = true;
            this.Name = "FaultConditionCloseFixed";
            this.Size = new System.Drawing.Size(484, 266);
            this.Load += new System.EventHandler(this.FaultConditionCloseFixed_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.RichTextBox rtbHelpUsImprove;
        private System.Windows.Forms.Label lblHelpUsImprove;
        private StarButton btnRating2;
        private System.Windows.Forms.Label lblRating;
        private StarButton btnRating3;
        private StarButton btnRating4;
        private StarButton btnRating5;
        private StarButton btnRating1;
    }
}
