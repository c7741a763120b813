namespace Honeywell.Controls
{
    partial class FaultConditionCAList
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
            this.pCaption = new System.Windows.Forms.Panel();
            this.btnToggleShowAll = new System.Windows.Forms.Button();
            this.lCaption = new System.Windows.Forms.Label();
            this.pHeader = new System.Windows.Forms.Panel();
            this.pBody = new System.Windows.Forms.Panel();
            this.flpRows = new System.Windows.Forms.FlowLayoutPanel();
            this.fccHeader = new Honeywell.Controls.FaultConditionCAHeader();
            this.pCaption.SuspendLayout();
            this.pHeader.SuspendLayout();
            this.pBody.SuspendLayout();
            this.SuspendLayout();
            // 
            // pCaption
            // 
            this.pCaption.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(159)))), ((int)(((byte)(189)))), ((int)(((byte)(207)))));
            this.pCaption.Controls.Add(this.btnToggleShowAll);
            this.pCaption.Controls.Add(this.lCaption);
            this.pCaption.Dock = System.Windows.Forms.DockStyle.Top;
            this.pCaption.Location = new System.Drawing.Point(0, 0);
            this.pCaption.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pCaption.Name = "pCaption";
            this.pCaption.Size = new System.Drawing.Size(1537, 50);
            this.pCaption.TabIndex = 0;
            // 
            // btnToggleShowAll
            // 
            this.btnToggleShowAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnToggleShowAll.Location = new System.Drawing.Point(1390, 4);
            this.btnToggleShowAll.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnToggleShowAll.Name = "btnToggleShowAll";
            this.btnToggleShowAll.Size = new System.Drawing.Size(130, 43);
            this.btnToggleShowAll.TabIndex = 1;
            this.btnToggleShowAll.Text = "显示更多";
            this.btnToggleShowAll.UseVisualStyleBackColor = true;
            this.btnToggleShowAll.Click += new System.EventHandler(this.btnToggleShowAll_Click);
            // 
            // lCaption
            // 
            this.lCaption.AutoSize = true;
            this.lCaption.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lCaption.Location = new System.Drawing.Point(10, 8);
            this.lCaption.Name = "lCaption";
            this.lCaption.Size = new System.Drawing.Size(110, 31);
            this.lCaption.TabIndex = 0;
            this.lCaption.Text = "维修方案";
            // 
            // pHeader
            // 
            this.pHeader.Controls.Add(this.fccHeader);
            this.pHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.pHeader.Location = new System.Drawing.Point(0, 50);
            this.pHeader.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pHeader.Name = "pHeader";
            this.pHeader.Size = new System.Drawing.Size(1537, 41);
            this.pHeader.TabIndex = 1;
            // 
            // pBody
            // 
            this.pBody.Controls.Add(this.flpRows);
            this.pBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pBody.Location = new System.Drawing.Point(0, 91);
            this.pBody.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pBody.Name = "pBody";
            this.pBody.Size = new System.Drawing.Size(1537, 210);
            this.pBody.TabIndex = 2;
            // 
            // flpRows
            // 
            this.flpRows.AutoScroll = true;
            this.flpRows.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpRows.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flpRows.Location = new System.Drawing.Point(0, 0);
            this.flpRows.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.flpRows.Name = "flpRows";
            this.flpRows.Size = new System.Drawing.Size(1537, 210);
            this.flpRows.TabIndex = 1;
            this.flpRows.WrapContents = false;
            this.flpRows.Resize += new System.EventHandler(this.flpRows_Resize);
            // 
            // fccHeader
            // 
            this.fccHeader.DisplayMode = Honeywell.Common.ListDisplayMode.Summary;
            this.fccHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fccHeader.Location = new System.Drawing.Point(0, 0);
            this.fccHeader.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.fccHeader.Name = "fccHeader";
            this.fccHeader.Size = new System.Drawing.Size(1537, 41);
            this.fccHeader.TabIndex = 0;
            // 
            // FaultConditionCAList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pBody);
            this.Controls.Add(this.pHeader);
            this.Controls.Add(this.pCaption);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "FaultConditionCAList";
            this.Size = new System.Drawing.Size(1537, 301);
            this.pCaption.ResumeLayout(false);
            this.pCaption.PerformLayout();
            this.pHeader.ResumeLayout(false);
            this.pBody.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel pCaption;
        private System.Windows.Forms.Panel pHeader;
        private System.Windows.Forms.Panel pBody;
        private System.Windows.Forms.FlowLayoutPanel flpRows;
        private System.Windows.Forms.Label lCaption;
        private FaultConditionCAHeader fccHeader;
        private System.Windows.Forms.Button btnToggleShowAll;
    }
}
