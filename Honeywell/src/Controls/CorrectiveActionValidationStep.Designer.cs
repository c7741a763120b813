namespace Honeywell.Controls
{
    partial class CorrectiveActionValidationStep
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
            this.tlpLayout = new System.Windows.Forms.TableLayoutPanel();
            this.pValidation = new System.Windows.Forms.Panel();
            this.lStatus = new System.Windows.Forms.Label();
            this.lValidationSteps = new System.Windows.Forms.Label();
            this.bUndo = new System.Windows.Forms.Button();
            this.lValidationStepsSeparator = new System.Windows.Forms.Label();
            this.lStatusSeparator = new System.Windows.Forms.Label();
            this.lTheSteps = new System.Windows.Forms.Label();
            this.bNotFixed = new System.Windows.Forms.Button();
            this.bFixed = new System.Windows.Forms.Button();
            this.bConfirm = new System.Windows.Forms.Button();
            this.tlpLayout.SuspendLayout();
            this.pValidation.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpLayout
            // 
            this.tlpLayout.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tlpLayout.ColumnCount = 1;
            this.tlpLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpLayout.Controls.Add(this.pValidation, 0, 0);
            this.tlpLayout.Location = new System.Drawing.Point(3, 4);
            this.tlpLayout.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tlpLayout.Name = "tlpLayout";
            this.tlpLayout.RowCount = 1;
            this.tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpLayout.Size = new System.Drawing.Size(770, 385);
            this.tlpLayout.TabIndex = 9;
            // 
            // pValidation
            // 
            this.pValidation.Controls.Add(this.bConfirm);
            this.pValidation.Controls.Add(this.lStatus);
            this.pValidation.Controls.Add(this.lValidationSteps);
            this.pValidation.Controls.Add(this.bUndo);
            this.pValidation.Controls.Add(this.lValidationStepsSeparator);
            this.pValidation.Controls.Add(this.lStatusSeparator);
            this.pValidation.Controls.Add(this.lTheSteps);
            this.pValidation.Controls.Add(this.bNotFixed);
            this.pValidation.Controls.Add(this.bFixed);
            this.pValidation.Location = new System.Drawing.Point(3, 4);
            this.pValidation.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pValidation.Name = "pValidation";
            this.pValidation.Size = new System.Drawing.Size(764, 377);
            this.pValidation.TabIndex = 0;
            // 
            // lStatus
            // 
            this.lStatus.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lStatus.AutoSize = true;
            this.lStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lStatus.Location = new System.Drawing.Point(362, 148);
            this.lStatus.Name = "lStatus";
            this.lStatus.Size = new System.Drawing.Size(61, 29);
            this.lStatus.TabIndex = 3;
            this.lStatus.Text = "状态";
            // 
            // lValidationSteps
            // 
            this.lValidationSteps.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lValidationSteps.AutoSize = true;
            this.lValidationSteps.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lValidationSteps.Location = new System.Drawing.Point(338, 20);
            this.lValidationSteps.Name = "lValidationSteps";
            this.lValidationSteps.Size = new System.Drawing.Size(113, 29);
            this.lValidationSteps.TabIndex = 0;
            this.lValidationSteps.Text = "验证步骤";
            // 
            // bUndo
            // 
            this.bUndo.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.bUndo.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bUndo.Location = new System.Drawing.Point(586, 199);
            this.bUndo.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.bUndo.Name = "bUndo";
            this.bUndo.Size = new System.Drawing.Size(175, 62);
            this.bUndo.TabIndex = 7;
            this.bUndo.Text = "撤销";
            this.bUndo.UseVisualStyleBackColor = true;
            // 
            // lValidationStepsSeparator
            // 
            this.lValidationStepsSeparator.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lValidationStepsSeparator.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lValidationStepsSeparator.Location = new System.Drawing.Point(253, 56);
            this.lValidationStepsSeparator.Name = "lValidationStepsSeparator";
            this.lValidationStepsSeparator.Size = new System.Drawing.Size(273, 2);
            this.lValidationStepsSeparator.TabIndex = 2;
            // 
            // lStatusSeparator
            // 
            this.lStatusSeparator.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lStatusSeparator.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lStatusSeparator.Location = new System.Drawing.Point(250, 181);
            this.lStatusSeparator.Name = "lStatusSeparator";
            this.lStatusSeparator.Size = new System.Drawing.Size(273, 2);
            this.lStatusSeparator.TabIndex = 4;
            // 
            // lTheSteps
            // 
            this.lTheSteps.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lTheSteps.AutoSize = true;
            this.lTheSteps.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lTheSteps.Location = new System.Drawing.Point(365, 70);
            this.lTheSteps.Name = "lTheSteps";
            this.lTheSteps.Size = new System.Drawing.Size(54, 25);
            this.lTheSteps.TabIndex = 1;
            this.lTheSteps.Text = "步骤";
            // 
            // bNotFixed
            // 
            this.bNotFixed.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.bNotFixed.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bNotFixed.Location = new System.Drawing.Point(266, 199);
            this.bNotFixed.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.bNotFixed.Name = "bNotFixed";
            this.bNotFixed.Size = new System.Drawing.Size(314, 62);
            this.bNotFixed.TabIndex = 6;
            this.bNotFixed.Text = "已执行但未解决";
            this.bNotFixed.UseVisualStyleBackColor = true;
            // 
            // bFixed
            // 
            this.bFixed.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.bFixed.BackColor = System.Drawing.SystemColors.Highlight;
            this.bFixed.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bFixed.ForeColor = System.Drawing.SystemColors.Control;
            this.bFixed.Location = new System.Drawing.Point(3, 199);
            this.bFixed.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.bFixed.Name = "bFixed";
            this.bFixed.Size = new System.Drawing.Size(257, 62);
            this.bFixed.TabIndex = 5;
            this.bFixed.Text = "已执行并解决";
            this.bFixed.UseVisualStyleBackColor = false;
            // 
            // bConfirm
            // 
            this.bConfirm.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.bConfirm.BackColor = System.Drawing.SystemColors.Highlight;
            this.bConfirm.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bConfirm.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.bConfirm.Location = new System.Drawing.Point(343, 289);
            this.bConfirm.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.bConfirm.Name = "bConfirm";
            this.bConfirm.Size = new System.Drawing.Size(135, 62);
            this.bConfirm.TabIndex = 0;
            this.bConfirm.Text = "确认";
            this.bConfirm.UseVisualStyleBackColor = false;
            this.bConfirm.Click += new System.EventHandler(this.bConfirm_Click);
            // 
            // CorrectiveActionValidationStep
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.tlpLayout);
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "CorrectiveActionValidationStep";
            this.Size = new System.Drawing.Size(779, 393);
            this.tlpLayout.ResumeLayout(false);
            this.pValidation.ResumeLayout(false);
            this.pValidation.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TableLayoutPanel tlpLayout;
        private System.Windows.Forms.Panel pValidation;
        private System.Windows.Forms.Label lStatus;
        private System.Windows.Forms.Label lValidationSteps;
        private System.Windows.Forms.Button bUndo;
        private System.Windows.Forms.Label lValidationStepsSeparator;
        private System.Windows.Forms.Label lStatusSeparator;
        private System.Windows.Forms.Label lTheSteps;
        private System.Windows.Forms.Button bNotFixed;
        private System.Windows.Forms.Button bFixed;
        private System.Windows.Forms.Button bConfirm;
    }
}
