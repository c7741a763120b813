using VDS.Dico;

namespace VDS.Forms
{
    partial class RemoteMatchForm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.myTableLayoutPanel1 = new VDS.MyTableLayoutPanel();
            this.myTableLayoutPanel3 = new VDS.MyTableLayoutPanel();
            this.btnContinue = new System.Windows.Forms.Button();
            this.btnComplete = new System.Windows.Forms.Button();
            this.myTableLayoutPanel2 = new VDS.MyTableLayoutPanel();
            this.lblExplain = new System.Windows.Forms.Label();
            this.lblRmtMatchAlready = new System.Windows.Forms.Label();
            this.lblWait = new System.Windows.Forms.Label();
            this.myTableLayoutPanel1.SuspendLayout();
            this.myTableLayoutPanel3.SuspendLayout();
            this.myTableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // myTableLayoutPanel1
            // 
            this.myTableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.myTableLayoutPanel1.ColumnCount = 1;
            this.myTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel1.Controls.Add(this.myTableLayoutPanel3, 0, 1);
            this.myTableLayoutPanel1.Controls.Add(this.myTableLayoutPanel2, 0, 0);
            this.myTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel1.Location = new System.Drawing.Point(19, 22);
            this.myTableLayoutPanel1.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel1.MyShowBorder = false;
            this.myTableLayoutPanel1.Name = "myTableLayoutPanel1";
            this.myTableLayoutPanel1.RoundCornerBottom = true;
            this.myTableLayoutPanel1.RoundCornerTop = true;
            this.myTableLayoutPanel1.RowCount = 2;
            this.myTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.myTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel1.Size = new System.Drawing.Size(568, 409);
            this.myTableLayoutPanel1.TabIndex = 0;
            // 
            // myTableLayoutPanel3
            // 
            this.myTableLayoutPanel3.BackColor = System.Drawing.Color.Transparent;
            this.myTableLayoutPanel3.ColumnCount = 2;
            this.myTableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel3.Controls.Add(this.btnContinue, 0, 0);
            this.myTableLayoutPanel3.Controls.Add(this.btnComplete, 1, 0);
            this.myTableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel3.Location = new System.Drawing.Point(0, 369);
            this.myTableLayoutPanel3.Margin = new System.Windows.Forms.Padding(0);
            this.myTableLayoutPanel3.MyShowBorder = false;
            this.myTableLayoutPanel3.Name = "myTableLayoutPanel3";
            this.myTableLayoutPanel3.RoundCornerBottom = true;
            this.myTableLayoutPanel3.RoundCornerTop = true;
            this.myTableLayoutPanel3.RowCount = 1;
            this.myTableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel3.Size = new System.Drawing.Size(568, 40);
            this.myTableLayoutPanel3.TabIndex = 7;
            // 
            // btnContinue
            // 
            this.btnContinue.Font = new System.Drawing.Font("Microsoft YaHei", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnContinue.Location = new System.Drawing.Point(3, 3);
            this.btnContinue.Name = "btnContinue";
            this.btnContinue.Size = new System.Drawing.Size(87, 31);
            this.btnContinue.TabIndex = 0;
            this.btnContinue.Text = "继续读取";
            this.btnContinue.UseVisualStyleBackColor = true;
            this.btnContinue.Click += new System.EventHandler(this.btnContinue_Click);
            // 
            // btnComplete
            // 
            this.btnComplete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnComplete.Font = new System.Drawing.Font("Microsoft YaHei", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnComplete.Location = new System.Drawing.Point(478, 3);
            this.btnComplete.Name = "btnComplete";
            this.btnComplete.Size = new System.Drawing.Size(87, 31);
            this.btnComplete.TabIndex = 1;
            this.btnComplete.Text = "完成";
            this.btnComplete.UseVisualStyleBackColor = true;
            this.btnComplete.Click += new System.EventHandler(this.btnComplete_Click);
            // 
            // myTableLayoutPanel2
            // 
            this.myTableLayoutPanel2.BackColor = System.Drawing.Color.Transparent;
            this.myTableLayoutPanel2.ColumnCount = 1;
            this.myTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel2.Controls.Add(this.lblExplain, 0, 0);
            this.myTableLayoutPanel2.Controls.Add(this.lblRmtMatchAlready, 0, 1);
            this.myTableLayoutPanel2.Controls.Add(this.lblWait, 0, 2);
            this.myTableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel2.Location = new System.Drawing.Point(8, 8);
            this.myTableLayoutPanel2.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel2.MyShowBorder = false;
            this.myTableLayoutPanel2.Name = "myTableLayoutPanel2";
            this.myTableLayoutPanel2.RoundCornerBottom = true;
            this.myTableLayoutPanel2.RoundCornerTop = true;
            this.myTableLayoutPanel2.RowCount = 3;
            this.myTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.myTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.myTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel2.Size = new System.Drawing.Size(552, 353);
            this.myTableLayoutPanel2.TabIndex = 6;
            // 
            // lblExplain
            // 
            this.lblExplain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblExplain.Location = new System.Drawing.Point(3, 0);
            this.lblExplain.Name = "lblExplain";
            this.lblExplain.Size = new System.Drawing.Size(546, 90);
            this.lblExplain.TabIndex = 3;
            this.lblExplain.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // lblRmtMatchAlready
            // 
            this.lblRmtMatchAlready.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblRmtMatchAlready.Location = new System.Drawing.Point(3, 90);
            this.lblRmtMatchAlready.Name = "lblRmtMatchAlready";
            this.lblRmtMatchAlready.Size = new System.Drawing.Size(546, 90);
            this.lblRmtMatchAlready.TabIndex = 2;
            this.lblRmtMatchAlready.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblWait
            // 
            this.lblWait.AutoSize = true;
            this.lblWait.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblWait.Location = new System.Drawing.Point(3, 180);
            this.lblWait.Name = "lblWait";
            this.lblWait.Size = new System.Drawing.Size(546, 173);
            this.lblWait.TabIndex = 4;
            this.lblWait.Text = "请稍后...";
            this.lblWait.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // RemoteMatchForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::VDS.Properties.Resources.Dlg600X450;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(606, 446);
            this.Controls.Add(this.myTableLayoutPanel1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "RemoteMatchForm";
            this.Padding = new System.Windows.Forms.Padding(19, 22, 19, 15);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "MyMessageBox7";
            this.myTableLayoutPanel1.ResumeLayout(false);
            this.myTableLayoutPanel3.ResumeLayout(false);
            this.myTableLayoutPanel2.ResumeLayout(false);
            this.myTableLayoutPanel2.PerformLayout();
            this.ResumeLayout(false);
        }

        private MyTableLayoutPanel myTableLayoutPanel1;
        private MyTableLayoutPanel myTableLayoutPanel2;
        private MyTableLayoutPanel myTableLayoutPanel3;
        private System.Windows.Forms.Button btnContinue;
        private System.Windows.Forms.Button btnComplete;
        private System.Windows.Forms.Label lblExplain;
        private System.Windows.Forms.Label lblRmtMatchAlready;
        private System.Windows.Forms.Label lblWait;

        #endregion
    }
}
