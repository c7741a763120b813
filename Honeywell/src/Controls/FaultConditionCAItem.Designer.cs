namespace Honeywell.Controls
{
    partial class FaultConditionCAItem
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
            this.lText = new System.Windows.Forms.Label();
            this.llInstruction = new System.Windows.Forms.LinkLabel();
            this.cbAction = new System.Windows.Forms.ComboBox();
            this.pBenefit = new System.Windows.Forms.Panel();
            this.lBenefit = new System.Windows.Forms.Label();
            this.pLikelihood = new System.Windows.Forms.Panel();
            this.lLikelihood = new System.Windows.Forms.Label();
            this.pBenefitView = new System.Windows.Forms.Panel();
            this.lBenefitView = new System.Windows.Forms.Label();
            this.tlpItem.SuspendLayout();
            this.pBenefit.SuspendLayout();
            this.pLikelihood.SuspendLayout();
            this.pBenefitView.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpItem
            // 
            this.tlpItem.ColumnCount = 6;
            this.tlpItem.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 158F));
            this.tlpItem.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpItem.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 158F));
            this.tlpItem.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 158F));
            this.tlpItem.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 405F));
            this.tlpItem.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 158F));
            this.tlpItem.Controls.Add(this.lText, 1, 0);
            this.tlpItem.Controls.Add(this.llInstruction, 2, 0);
            this.tlpItem.Controls.Add(this.cbAction, 4, 0);
            this.tlpItem.Controls.Add(this.pBenefit, 0, 0);
            this.tlpItem.Controls.Add(this.pLikelihood, 3, 0);
            this.tlpItem.Controls.Add(this.pBenefitView, 5, 0);
            this.tlpItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpItem.Location = new System.Drawing.Point(0, 0);
            this.tlpItem.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tlpItem.Name = "tlpItem";
            this.tlpItem.RowCount = 1;
            this.tlpItem.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpItem.Size = new System.Drawing.Size(1536, 41);
            this.tlpItem.TabIndex = 0;
            // 
            // lText
            // 
            this.lText.BackColor = System.Drawing.Color.Transparent;
            this.lText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lText.Font = new System.Drawing.Font("Microsoft YaHei", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lText.Location = new System.Drawing.Point(161, 0);
            this.lText.Name = "lText";
            this.lText.Size = new System.Drawing.Size(493, 41);
            this.lText.TabIndex = 1;
            this.lText.Text = "(Assembly) Intake Oil Control Valve - Oil Control Valve Observe if there is Contamination";
            this.lText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // llInstruction
            // 
            this.llInstruction.Dock = System.Windows.Forms.DockStyle.Fill;
            this.llInstruction.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.llInstruction.Location = new System.Drawing.Point(660, 0);
            this.llInstruction.Name = "llInstruction";
            this.llInstruction.Size = new System.Drawing.Size(152, 41);
            this.llInstruction.TabIndex = 2;
            this.llInstruction.TabStop = true;
            this.llInstruction.Text = "操作指导";
            this.llInstruction.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cbAction
            // 
            this.cbAction.DisplayMember = "Name";
            this.cbAction.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbAction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAction.FormattingEnabled = true;
            this.cbAction.Location = new System.Drawing.Point(976, 2);
            this.cbAction.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cbAction.Name = "cbAction";
            this.cbAction.Size = new System.Drawing.Size(399, 28);
            this.cbAction.TabIndex = 3;
            this.cbAction.ValueMember = "Result";
            // 
            // pBenefit
            // 
            this.pBenefit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.pBenefit.Controls.Add(this.lBenefit);
            this.pBenefit.Location = new System.Drawing.Point(3, 2);
            this.pBenefit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.pBenefit.Name = "pBenefit";
            this.pBenefit.Size = new System.Drawing.Size(151, 35);
            this.pBenefit.TabIndex = 6;
            this.pBenefit.Paint += new System.Windows.Forms.PaintEventHandler(this.pBenefit_Paint);
            // 
            // lBenefit
            // 
            this.lBenefit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lBenefit.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lBenefit.Location = new System.Drawing.Point(1, 0);
            this.lBenefit.Margin = new System.Windows.Forms.Padding(1);
            this.lBenefit.Name = "lBenefit";
            this.lBenefit.Size = new System.Drawing.Size(152, 35);
            this.lBenefit.TabIndex = 1;
            this.lBenefit.Text = "98";
            this.lBenefit.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pLikelihood
            // 
            this.pLikelihood.Controls.Add(this.lLikelihood);
            this.pLikelihood.Location = new System.Drawing.Point(818, 2);
            this.pLikelihood.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.pLikelihood.Name = "pLikelihood";
            this.pLikelihood.Size = new System.Drawing.Size(151, 35);
            this.pLikelihood.TabIndex = 7;
            this.pLikelihood.Paint += new System.Windows.Forms.PaintEventHandler(this.pLikelihood_Paint);
            // 
            // lLikelihood
            // 
            this.lLikelihood.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lLikelihood.Font = new System.Drawing.Font("Microsoft YaHei", 12F);
            this.lLikelihood.Location = new System.Drawing.Point(-1, 0);
            this.lLikelihood.Margin = new System.Windows.Forms.Padding(1);
            this.lLikelihood.Name = "lLikelihood";
            this.lLikelihood.Size = new System.Drawing.Size(152, 35);
            this.lLikelihood.TabIndex = 6;
            this.lLikelihood.Text = "100";
            this.lLikelihood.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pBenefitView
            // 
            this.pBenefitView.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.pBenefitView.Controls.Add(this.lBenefitView);
            this.pBenefitView.Location = new System.Drawing.Point(1381, 2);
            this.pBenefitView.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.pBenefitView.Name = "pBenefitView";
            this.pBenefitView.Size = new System.Drawing.Size(151, 35);
            this.pBenefitView.TabIndex = 8;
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
            this.lBenefitView.Size = new System.Drawing.Size(151, 35);
            this.lBenefitView.TabIndex = 5;
            this.lBenefitView.Text = "98";
            this.lBenefitView.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FaultConditionCAItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlpItem);
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.Name = "FaultConditionCAItem";
            this.Size = new System.Drawing.Size(1536, 41);
            this.tlpItem.ResumeLayout(false);
            this.pBenefit.ResumeLayout(false);
            this.pLikelihood.ResumeLayout(false);
            this.pBenefitView.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TableLayoutPanel tlpItem;
        private System.Windows.Forms.Label lText;
        private System.Windows.Forms.ComboBox cbAction;
        private System.Windows.Forms.Panel pBenefit;
        private System.Windows.Forms.Panel pLikelihood;
        private System.Windows.Forms.Label lLikelihood;
        private System.Windows.Forms.Panel pBenefitView;
        private System.Windows.Forms.Label lBenefitView;
        private System.Windows.Forms.Label lBenefit;
    }
}
