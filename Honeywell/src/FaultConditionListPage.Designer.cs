namespace Honeywell
{
    partial class FaultConditionListPage
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel tlpLayout;
        private Honeywell.Controls.GMButton bFilters;
        private System.Windows.Forms.SplitContainer scSplitter;
        private System.Windows.Forms.Panel pPaging;
        private System.Windows.Forms.Button btnNextPage;
        private System.Windows.Forms.Button btnPreviousPage;
        private System.Windows.Forms.ComboBox cbCurrentPage;
        private System.ComponentModel.BackgroundWorker bwWorker;
        private Honeywell.Controls.FaultConditionFilter filterControl;
        private System.ComponentModel.BackgroundWorker bwPageChange;
        private System.Windows.Forms.Label lInvalidSymptomsPrompt;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FaultConditionListPage));
            this.tlpLayout = new System.Windows.Forms.TableLayoutPanel();
            this.scSplitter = new System.Windows.Forms.SplitContainer();
            this.lInvalidSymptomsPrompt = new System.Windows.Forms.Label();
            this.filterControl = new Honeywell.Controls.FaultConditionFilter();
            this.bFilters = new Honeywell.Controls.GMButton();
            this.pPaging = new System.Windows.Forms.Panel();
            this.cbCurrentPage = new System.Windows.Forms.ComboBox();
            this.btnNextPage = new System.Windows.Forms.Button();
            this.btnPreviousPage = new System.Windows.Forms.Button();
            this.bwWorker = new System.ComponentModel.BackgroundWorker();
            this.bwPageChange = new System.ComponentModel.BackgroundWorker();
            this.tlpLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scSplitter)).BeginInit();
            this.scSplitter.Panel1.SuspendLayout();
            this.scSplitter.SuspendLayout();
            this.pPaging.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpLayout
            // 
            this.tlpLayout.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tlpLayout.BackColor = System.Drawing.SystemColors.Control;
            this.tlpLayout.ColumnCount = 1;
            this.tlpLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpLayout.Controls.Add(this.scSplitter, 0, 0);
            this.tlpLayout.Controls.Add(this.pPaging, 0, 1);
            this.tlpLayout.Location = new System.Drawing.Point(2, 2);
            this.tlpLayout.Margin = new System.Windows.Forms.Padding(2);
            this.tlpLayout.Name = "tlpLayout";
            this.tlpLayout.RowCount = 2;
            this.tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 89.47369F));
            this.tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10.52632F));
            this.tlpLayout.Size = new System.Drawing.Size(1025, 314);
            this.tlpLayout.TabIndex = 5;
            // 
            // scSplitter
            // 
            this.scSplitter.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.scSplitter.Location = new System.Drawing.Point(2, 2);
            this.scSplitter.Margin = new System.Windows.Forms.Padding(2);
            this.scSplitter.Name = "scSplitter";
            this.scSplitter.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // scSplitter.Panel1
            // 
            this.scSplitter.Panel1.Controls.Add(this.lInvalidSymptomsPrompt);
            this.scSplitter.Panel1.Controls.Add(this.filterControl);
            this.scSplitter.Panel1.Controls.Add(this.bFilters);
            this.scSplitter.Panel1MinSize = 30;
            this.scSplitter.Panel2MinSize = 235;
            this.scSplitter.Size = new System.Drawing.Size(1021, 276);
            this.scSplitter.SplitterDistance = 30;
            this.scSplitter.SplitterWidth = 3;
            this.scSplitter.TabIndex = 6;
            // 
            // lInvalidSymptomsPrompt
            // 
            this.lInvalidSymptomsPrompt.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lInvalidSymptomsPrompt.BackColor = System.Drawing.Color.Beige;
            this.lInvalidSymptomsPrompt.Font = new System.Drawing.Font("SimSun", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lInvalidSymptomsPrompt.ForeColor = System.Drawing.Color.Black;
            this.lInvalidSymptomsPrompt.Location = new System.Drawing.Point(326, 0);
            this.lInvalidSymptomsPrompt.Name = "lInvalidSymptomsPrompt";
            this.lInvalidSymptomsPrompt.Size = new System.Drawing.Size(374, 30);
            this.lInvalidSymptomsPrompt.TabIndex = 7;
            this.lInvalidSymptomsPrompt.Text = "请注意，以下故障码不在诊断范围内： P000000 P111111 P333333 P111111";
            this.lInvalidSymptomsPrompt.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lInvalidSymptomsPrompt.Visible = false;
            // 
            // filterControl
            // 
            this.filterControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.filterControl.Location = new System.Drawing.Point(2, 35);
            this.filterControl.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.filterControl.Name = "filterControl";
            this.filterControl.Size = new System.Drawing.Size(1016, 173);
            this.filterControl.TabIndex = 6;
            // 
            // bFilters
            // 
            this.bFilters.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(2)))), ((int)(((byte)(87)))), ((int)(((byte)(176)))));
            this.bFilters.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("bFilters.BackgroundImage")));
            this.bFilters.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.bFilters.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bFilters.FlatAppearance.BorderSize = 0;
            this.bFilters.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bFilters.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bFilters.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.bFilters.Location = new System.Drawing.Point(0, -2);
            this.bFilters.Margin = new System.Windows.Forms.Padding(0);
            this.bFilters.Name = "bFilters";
            this.bFilters.Size = new System.Drawing.Size(94, 34);
            this.bFilters.TabIndex = 5;
            this.bFilters.Text = "筛选";
            this.bFilters.UseVisualStyleBackColor = false;
            this.bFilters.Click += new System.EventHandler(this.bFilters_Click_1);
            // 
            // pPaging
            // 
            this.pPaging.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pPaging.Controls.Add(this.cbCurrentPage);
            this.pPaging.Controls.Add(this.btnNextPage);
            this.pPaging.Controls.Add(this.btnPreviousPage);
            this.pPaging.Location = new System.Drawing.Point(2, 282);
            this.pPaging.Margin = new System.Windows.Forms.Padding(2);
            this.pPaging.Name = "pPaging";
            this.pPaging.Size = new System.Drawing.Size(1021, 30);
            this.pPaging.TabIndex = 7;
            // 
            // cbCurrentPage
            // 
            this.cbCurrentPage.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cbCurrentPage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCurrentPage.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbCurrentPage.FormattingEnabled = true;
            this.cbCurrentPage.Location = new System.Drawing.Point(460, 3);
            this.cbCurrentPage.Margin = new System.Windows.Forms.Padding(2);
            this.cbCurrentPage.Name = "cbCurrentPage";
            this.cbCurrentPage.Size = new System.Drawing.Size(91, 21);
            this.cbCurrentPage.TabIndex = 2;
            // 
            // btnNextPage
            // 
            this.btnNextPage.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnNextPage.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNextPage.Location = new System.Drawing.Point(554, 2);
            this.btnNextPage.Margin = new System.Windows.Forms.Padding(2);
            this.btnNextPage.Name = "btnNextPage";
            this.btnNextPage.Size = new System.Drawing.Size(68, 23);
            this.btnNextPage.TabIndex = 1;
            this.btnNextPage.Text = ">";
            this.btnNextPage.UseVisualStyleBackColor = true;
            // 
            // btnPreviousPage
            // 
            this.btnPreviousPage.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnPreviousPage.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPreviousPage.Location = new System.Drawing.Point(388, 2);
            this.btnPreviousPage.Margin = new System.Windows.Forms.Padding(2);
            this.btnPreviousPage.Name = "btnPreviousPage";
            this.btnPreviousPage.Size = new System.Drawing.Size(68, 23);
            this.btnPreviousPage.TabIndex = 0;
            this.btnPreviousPage.Text = "<";
            this.btnPreviousPage.UseVisualStyleBackColor = true;
            // 
            // bwWorker
            // 
            this.bwWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwWorker_DoWork);
            this.bwWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwWorker_RunWorkerCompleted);
            // 
            // bwPageChange
            // 
            this.bwPageChange.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwPageChange_DoWork);
            this.bwPageChange.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwPageChange_RunWorkerCompleted);
            // 
            // FaultConditionListPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlpLayout);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "FaultConditionListPage";
            this.Size = new System.Drawing.Size(1030, 318);
            this.Load += new System.EventHandler(this.FaultConditionListPage_Load);
            this.tlpLayout.ResumeLayout(false);
            this.scSplitter.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scSplitter)).EndInit();
            this.scSplitter.ResumeLayout(false);
            this.pPaging.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
