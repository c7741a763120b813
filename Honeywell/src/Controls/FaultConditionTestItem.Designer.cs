namespace Honeywell.Controls
{
    partial class FaultConditionTestItem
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
            this.tlpItem = new System.Windows.Forms.TableLayoutPanel();
            this.llInstruction = new System.Windows.Forms.LinkLabel();
            this.lText = new System.Windows.Forms.Label();
            this.cbAction = new System.Windows.Forms.ComboBox();
            this.pBenefit = new System.Windows.Forms.Panel();
            this.lBenefit = new System.Windows.Forms.Label();
            this.pBenefitView = new System.Windows.Forms.Panel();
            this.lBenefitView = new System.Windows.Forms.Label();
            this.tlpItem.SuspendLayout();
            this.pBenefit.SuspendLayout();
            this.pBenefitView.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpItem
            // 
            this.tlpItem.ColumnCount = 5;
            this.tlpItem.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            this.tlpItem.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpItem.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            this.tlpItem.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 360F));
            this.tlpItem.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            this.tlpItem.Controls.Add(this.llInstruction, 2, 0);
            this.tlpItem.Controls.Add(this.lText, 1, 0);
            this.tlpItem.Controls.Add(this.cbAction, 3, 0);
            this.tlpItem.Controls.Add(this.pBenefit, 0, 0);
            this.tlpItem.Controls.Add(this.pBenefitView, 4, 0);
            this.tlpItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpItem.Location = new System.Drawing.Point(0, 0);
            this.tlpItem.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tlpItem.Name = "tlpItem";
            this.tlpItem.RowCount = 1;
            this.tlpItem.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpItem.Size = new System.Drawing.Size(1365, 33);
            this.tlpItem.TabIndex = 0;
            // 
            // llInstruction
            // 
            this.llInstruction.Dock = System.Windows.Forms.DockStyle.Fill;
            this.llInstruction.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.llInstruction.Location = new System.Drawing.Point(728, 0);
            this.llInstruction.Name = "llInstruction";
            this.llInstruction.Size = new System.Drawing.Size(134, 33);
            this.llInstruction.TabIndex = 2;
            this.llInstruction.TabStop = true;
            this.llInstruction.Text = "操作指导";
            this.llInstruction.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lText
            // 
            this.lText.BackColor = System.Drawing.Color.Transparent;
            this.lText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lText.Font = new System.Drawing.Font("Microsoft YaHei", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lText.Location = new System.Drawing.Point(143, 0);
            this.lText.Name = "lText";
            this.lText.Size = new System.Drawing.Size(579, 33);
            this.lText.TabIndex = 1;
            this.lText.Text = "(Assembly) Intake Oil Control Valve - Oil Control Valve Observe if there is Contamination";
            this.lText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbAction
            // 
            this.cbAction.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbAction.DisplayMember = "Name";
            this.cbAction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAction.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbAction.FormattingEnabled = true;
            this.cbAction.Location = new System.Drawing.Point(868, 2);
            this.cbAction.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cbAction.Name = "cbAction";
            this.cbAction.Size = new System.Drawing.Size(354, 26);
            this.cbAction.TabIndex = 3;
            this.cbAction.ValueMember = "Id";
            // 
            // pBenefit
            // 
            this.pBenefit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(219)))), ((int)(((byte)(239)))));
            this.pBenefit.Controls.Add(this.lBenefit);
            this.pBenefit.Location = new System.Drawing.Point(3, 2);
            this.pBenefit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.pBenefit.Name = "pBenefit";
            this.pBenefit.Size = new System.Drawing.Size(134, 28);
            this.pBenefit.TabIndex = 5;
            this.pBenefit.Paint += new System.Windows.Forms.PaintEventHandler(this.pBenefit_Paint);
            // 
            // lBenefit
            // 
            this.lBenefit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lBenefit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lBenefit.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lBenefit.Location = new System.Drawing.Point(0, 0);
            this.lBenefit.Margin = new System.Windows.Forms.Padding(1);
            this.lBenefit.Name = "lBenefit";
            this.lBenefit.Size = new System.Drawing.Size(134, 28);
            this.lBenefit.TabIndex = 6;
            this.lBenefit.Text = "98";
            this.lBenefit.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pBenefitView
            // 
            this.pBenefitView.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(219)))), ((int)(((byte)(239)))));
            this.pBenefitView.Controls.Add(this.lBenefitView);
            this.pBenefitView.Location = new System.Drawing.Point(1228, 2);
            this.pBenefitView.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.pBenefitView.Name = "pBenefitView";
            this.pBenefitView.Size = new System.Drawing.Size(134, 28);
            this.pBenefitView.TabIndex = 6;
            this.pBenefitView.Paint += new System.Windows.Forms.PaintEventHandler(this.pBenefit_Paint);
            // 
            // lBenefitView
            // 
            this.lBenefitView.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lBenefitView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lBenefitView.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lBenefitView.Location = new System.Drawing.Point(0, 0);
            this.lBenefitView.Margin = new System.Windows.Forms.Padding(1);
            this.lBenefitView.Name = "lBenefitView";
            this.lBenefitView.Size = new System.Drawing.Size(134, 28);
            this.lBenefitView.TabIndex = 5;
            this.lBenefitView.Text = "98";
            this.lBenefitView.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FaultConditionTestItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlpItem);
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.Name = "FaultConditionTestItem";
            this.Size = new System.Drawing.Size(1365, 33);
            this.tlpItem.ResumeLayout(false);
            this.pBenefit.ResumeLayout(false);
            this.pBenefitView.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TableLayoutPanel tlpItem;
        private System.Windows.Forms.Label lText;
        public System.Windows.Forms.LinkLabel llInstruction;
        private System.Windows.Forms.ComboBox cbAction;
        private System.Windows.Forms.Panel pBenefit;
        private System.Windows.Forms.Label lBenefit;
        private System.Windows.Forms.Panel pBenefitView;
        private System.Windows.Forms.Label lBenefitView;
    }
}
