namespace Honeywell.Controls
{
    partial class TechPubMain
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lTechnicalTipsValue = new System.Windows.Forms.Label();
            this.lTechnicalTips = new System.Windows.Forms.Label();
            this.lTechnicalImage = new System.Windows.Forms.Label();
            this.pbTechnicalImage = new System.Windows.Forms.PictureBox();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbTechnicalImage)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.lTechnicalTipsValue, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lTechnicalTips, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lTechnicalImage, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.pbTechnicalImage, 0, 3);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(865, 669);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // lTechnicalTipsValue
            // 
            this.lTechnicalTipsValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lTechnicalTipsValue.Font = new System.Drawing.Font("Microsoft YaHei", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lTechnicalTipsValue.Location = new System.Drawing.Point(3, 40);
            this.lTechnicalTipsValue.Name = "lTechnicalTipsValue";
            this.lTechnicalTipsValue.Size = new System.Drawing.Size(859, 80);
            this.lTechnicalTipsValue.TabIndex = 2;
            this.lTechnicalTipsValue.Text = "Step1--Key off; Step2--Disconnect battery cathode connection; Step3--Disconnect I" +
    "ntake OCV connector; Step4--Uninstall Intake OCV";
            this.lTechnicalTipsValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lTechnicalTips
            // 
            this.lTechnicalTips.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lTechnicalTips.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lTechnicalTips.Location = new System.Drawing.Point(3, 0);
            this.lTechnicalTips.Name = "lTechnicalTips";
            this.lTechnicalTips.Size = new System.Drawing.Size(859, 40);
            this.lTechnicalTips.TabIndex = 0;
            this.lTechnicalTips.Text = "技术提示";
            this.lTechnicalTips.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lTechnicalImage
            // 
            this.lTechnicalImage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lTechnicalImage.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lTechnicalImage.Location = new System.Drawing.Point(3, 120);
            this.lTechnicalImage.Name = "lTechnicalImage";
            this.lTechnicalImage.Size = new System.Drawing.Size(859, 40);
            this.lTechnicalImage.TabIndex = 1;
            this.lTechnicalImage.Text = "技术图片 (正在加载...)";
            this.lTechnicalImage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pbTechnicalImage
            // 
            this.pbTechnicalImage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pbTechnicalImage.Location = new System.Drawing.Point(3, 163);
            this.pbTechnicalImage.Name = "pbTechnicalImage";
            this.pbTechnicalImage.Size = new System.Drawing.Size(859, 503);
            this.pbTechnicalImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbTechnicalImage.TabIndex = 3;
            this.pbTechnicalImage.TabStop = false;
            // 
            // TechPubMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "TechPubMain";
            this.Size = new System.Drawing.Size(865, 669);
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbTechnicalImage)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label lTechnicalTips;
        private System.Windows.Forms.Label lTechnicalImage;
        private System.Windows.Forms.Label lTechnicalTipsValue;
        private System.Windows.Forms.PictureBox pbTechnicalImage;
    }
}
