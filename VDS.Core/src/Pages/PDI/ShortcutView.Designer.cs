namespace VDS.Pages.PDI
{
    partial class ShortcutView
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShortcutView));
            this.imageListButton = new System.Windows.Forms.ImageList(this.components);
            this.tab_Shortcut = new MyTabControl();
            this.tabPage_Functions = new System.Windows.Forms.TabPage();
            this.tablePanel_FunMain = new MyTableLayoutPanel();
            this.tablePanel_LastRow = new MyTableLayoutPanel();
            this.btn_Start = new VDS.Ctrls.VdsButton();
            this.tablePanel_Functions = new MyTableLayoutPanel();
            this.label_FunHint = new System.Windows.Forms.Label();
            this.tabPage_Routine = new System.Windows.Forms.TabPage();
            this.tablePanel_Routine = new MyTableLayoutPanel();
            this.tablePanel_Buttons = new MyTableLayoutPanel();
            this.btn_Exit = new VDS.Ctrls.VdsButton();
            this.btn_Next = new VDS.Ctrls.VdsButton();
            this.tablePanel_2Rows = new MyTableLayoutPanel();
            this.tablePanel_Header = new MyTableLayoutPanel();
            this.label_RoutineName = new System.Windows.Forms.Label();
            this.label_Info = new System.Windows.Forms.Label();
            this.longButtonGroup1 = new VDS.Ctrls.LongButtonGroup(this.components);
            this.tab_Shortcut.SuspendLayout();
            this.tabPage_Functions.SuspendLayout();
            this.tablePanel_FunMain.SuspendLayout();
            this.tablePanel_LastRow.SuspendLayout();
            this.tablePanel_Functions.SuspendLayout();
            this.tabPage_Routine.SuspendLayout();
            this.tablePanel_Routine.SuspendLayout();
            this.tablePanel_Buttons.SuspendLayout();
            this.tablePanel_2Rows.SuspendLayout();
            this.tablePanel_Header.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageListButton
            // 
            this.imageListButton.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListButton.ImageStream")));
            this.imageListButton.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListButton.Images.SetKeyName(0, "bottom_right_btn_normal.bmp");
            this.imageListButton.Images.SetKeyName(1, "bottom_right_btn_over.bmp");
            this.imageListButton.Images.SetKeyName(2, "bottom_right_btn_click.bmp");
            // 
            // tab_Shortcut
            // 
            this.tab_Shortcut.Controls.Add(this.tabPage_Functions);
            this.tab_Shortcut.Controls.Add(this.tabPage_Routine);
            this.tab_Shortcut.DisplayAdjust = new System.Windows.Forms.Padding(-4, -5, 4, 4);
            this.tab_Shortcut.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tab_Shortcut.ItemSize = new System.Drawing.Size(20, 21);
            this.tab_Shortcut.Location = new System.Drawing.Point(0, 0);
            this.tab_Shortcut.Margin = new System.Windows.Forms.Padding(0);
            this.tab_Shortcut.Name = "tab_Shortcut";
            this.tab_Shortcut.SelectedIndex = 0;
            this.tab_Shortcut.Size = new System.Drawing.Size(1155, 691);
            this.tab_Shortcut.TabIndex = 0;
            // 
            // tabPage_Functions
            // 
            this.tabPage_Functions.BackColor = System.Drawing.Color.Transparent;
            this.tabPage_Functions.Controls.Add(this.tablePanel_FunMain);
            this.tabPage_Functions.Location = new System.Drawing.Point(0, 20);
            this.tabPage_Functions.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tabPage_Functions.Name = "tabPage_Functions";
            this.tabPage_Functions.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tabPage_Functions.Size = new System.Drawing.Size(1155, 671);
            this.tabPage_Functions.TabIndex = 0;
            this.tabPage_Functions.Text = "tabPage_Functions";
            this.tabPage_Functions.UseVisualStyleBackColor = true;
            // 
            // tablePanel_FunMain
            // 
            this.tablePanel_FunMain.BackColor = System.Drawing.SystemColors.Control;
            this.tablePanel_FunMain.ColumnCount = 1;
            this.tablePanel_FunMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tablePanel_FunMain.Controls.Add(this.tablePanel_LastRow, 0, 1);
            this.tablePanel_FunMain.Controls.Add(this.tablePanel_Functions, 0, 0);
            this.tablePanel_FunMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablePanel_FunMain.Location = new System.Drawing.Point(4, 4);
            this.tablePanel_FunMain.Margin = new System.Windows.Forms.Padding(0);
            this.tablePanel_FunMain.MyShowBorder = false;
            this.tablePanel_FunMain.Name = "tablePanel_FunMain";
            this.tablePanel_FunMain.RoundCornerBottom = false;
            this.tablePanel_FunMain.RoundCornerTop = false;
            this.tablePanel_FunMain.RowCount = 2;
            this.tablePanel_FunMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tablePanel_FunMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 75F));
            this.tablePanel_FunMain.Size = new System.Drawing.Size(1147, 663);
            this.tablePanel_FunMain.TabIndex = 0;
            // 
            // tablePanel_LastRow
            // 
            this.tablePanel_LastRow.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tablePanel_LastRow.BackColor = System.Drawing.SystemColors.Control;
            this.tablePanel_LastRow.ColumnCount = 2;
            this.tablePanel_LastRow.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tablePanel_LastRow.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tablePanel_LastRow.Controls.Add(this.btn_Start, 1, 0);
            this.tablePanel_LastRow.Location = new System.Drawing.Point(11, 598);
            this.tablePanel_LastRow.Margin = new System.Windows.Forms.Padding(11, 10, 11, 10);
            this.tablePanel_LastRow.MyShowBorder = false;
            this.tablePanel_LastRow.Name = "tablePanel_LastRow";
            this.tablePanel_LastRow.RoundCornerBottom = true;
            this.tablePanel_LastRow.RoundCornerTop = true;
            this.tablePanel_LastRow.RowCount = 1;
            this.tablePanel_LastRow.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tablePanel_LastRow.Size = new System.Drawing.Size(1125, 55);
            this.tablePanel_LastRow.TabIndex = 18;
            // 
            // btn_Start
            // 
            this.btn_Start.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_Start.Enabled = false;
            this.btn_Start.FlatAppearance.BorderSize = 0;
            this.btn_Start.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_Start.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_Start.ImageIndex = 0;
            this.btn_Start.ImageList = this.imageListButton;
            this.btn_Start.Location = new System.Drawing.Point(956, 7);
            this.btn_Start.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btn_Start.Name = "btn_Start";
            this.btn_Start.Size = new System.Drawing.Size(165, 44);
            this.btn_Start.TabIndex = 1;
            this.btn_Start.Text = "下一步";
            this.btn_Start.UseVisualStyleBackColor = true;
            this.btn_Start.Click += new System.EventHandler(this.btn_Start_Click);
            // 
            // tablePanel_Functions
            // 
            this.tablePanel_Functions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tablePanel_Functions.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.tablePanel_Functions.ColumnCount = 1;
            this.tablePanel_Functions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tablePanel_Functions.Controls.Add(this.label_FunHint, 0, 0);
            this.tablePanel_Functions.Location = new System.Drawing.Point(0, 0);
            this.tablePanel_Functions.Margin = new System.Windows.Forms.Padding(0);
            this.tablePanel_Functions.MyShowBorder = true;
            this.tablePanel_Functions.Name = "tablePanel_Functions";
            this.tablePanel_Functions.RoundCornerBottom = true;
            this.tablePanel_Functions.RoundCornerTop = true;
            this.tablePanel_Functions.RowCount = 1;
            this.tablePanel_Functions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 584F));
            this.tablePanel_Functions.Size = new System.Drawing.Size(1147, 588);
            this.tablePanel_Functions.TabIndex = 0;
            // 
            // label_FunHint
            // 
            this.label_FunHint.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label_FunHint.AutoSize = true;
            this.label_FunHint.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_FunHint.Location = new System.Drawing.Point(467, 281);
            this.label_FunHint.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label_FunHint.Name = "label_FunHint";
            this.label_FunHint.Size = new System.Drawing.Size(212, 25);
            this.label_FunHint.TabIndex = 23;
            this.label_FunHint.Text = "请选择所要执行的操作\r\n";
            // 
            // tabPage_Routine
            // 
            this.tabPage_Routine.Controls.Add(this.tablePanel_Routine);
            this.tabPage_Routine.Location = new System.Drawing.Point(0, 20);
            this.tabPage_Routine.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tabPage_Routine.Name = "tabPage_Routine";
            this.tabPage_Routine.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tabPage_Routine.Size = new System.Drawing.Size(1155, 671);
            this.tabPage_Routine.TabIndex = 4;
            this.tabPage_Routine.Text = "tabPage_Routine";
            this.tabPage_Routine.UseVisualStyleBackColor = true;
            // 
            // tablePanel_Routine
            // 
            this.tablePanel_Routine.BackColor = System.Drawing.SystemColors.Control;
            this.tablePanel_Routine.ColumnCount = 1;
            this.tablePanel_Routine.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tablePanel_Routine.Controls.Add(this.tablePanel_Buttons, 0, 1);
            this.tablePanel_Routine.Controls.Add(this.tablePanel_2Rows, 0, 0);
            this.tablePanel_Routine.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablePanel_Routine.Location = new System.Drawing.Point(4, 4);
            this.tablePanel_Routine.Margin = new System.Windows.Forms.Padding(11, 10, 11, 10);
            this.tablePanel_Routine.MyShowBorder = false;
            this.tablePanel_Routine.Name = "tablePanel_Routine";
            this.tablePanel_Routine.RoundCornerBottom = false;
            this.tablePanel_Routine.RoundCornerTop = false;
            this.tablePanel_Routine.RowCount = 2;
            this.tablePanel_Routine.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tablePanel_Routine.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 75F));
            this.tablePanel_Routine.Size = new System.Drawing.Size(1147, 663);
            this.tablePanel_Routine.TabIndex = 1;
            // 
            // tablePanel_Buttons
            // 
            this.tablePanel_Buttons.BackColor = System.Drawing.SystemColors.Control;
            this.tablePanel_Buttons.ColumnCount = 2;
            this.tablePanel_Buttons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tablePanel_Buttons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tablePanel_Buttons.Controls.Add(this.btn_Exit, 0, 0);
            this.tablePanel_Buttons.Controls.Add(this.btn_Next, 1, 0);
            this.tablePanel_Buttons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablePanel_Buttons.Location = new System.Drawing.Point(11, 598);
            this.tablePanel_Buttons.Margin = new System.Windows.Forms.Padding(11, 10, 11, 10);
            this.tablePanel_Buttons.MyShowBorder = false;
            this.tablePanel_Buttons.Name = "tablePanel_Buttons";
            this.tablePanel_Buttons.RoundCornerBottom = true;
            this.tablePanel_Buttons.RoundCornerTop = true;
            this.tablePanel_Buttons.RowCount = 1;
            this.tablePanel_Buttons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tablePanel_Buttons.Size = new System.Drawing.Size(1125, 55);
            this.tablePanel_Buttons.TabIndex = 11;
            // 
            // btn_Exit
            // 
            this.btn_Exit.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btn_Exit.FlatAppearance.BorderSize = 0;
            this.btn_Exit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_Exit.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_Exit.ForeColor = System.Drawing.SystemColors.Window;
            this.btn_Exit.ImageIndex = 0;
            this.btn_Exit.ImageList = this.imageListButton;
            this.btn_Exit.Location = new System.Drawing.Point(4, 5);
            this.btn_Exit.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btn_Exit.Name = "btn_Exit";
            this.btn_Exit.Size = new System.Drawing.Size(165, 44);
            this.btn_Exit.TabIndex = 2;
            this.btn_Exit.Text = "退出";
            this.btn_Exit.UseVisualStyleBackColor = true;
            this.btn_Exit.Click += new System.EventHandler(this.btn_Exit_Click);
            // 
            // btn_Next
            // 
            this.btn_Next.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_Next.FlatAppearance.BorderSize = 0;
            this.btn_Next.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_Next.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_Next.ForeColor = System.Drawing.SystemColors.Window;
            this.btn_Next.ImageIndex = 0;
            this.btn_Next.ImageList = this.imageListButton;
            this.btn_Next.Location = new System.Drawing.Point(956, 7);
            this.btn_Next.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btn_Next.Name = "btn_Next";
            this.btn_Next.Size = new System.Drawing.Size(165, 44);
            this.btn_Next.TabIndex = 1;
            this.btn_Next.Text = "下一步";
            this.btn_Next.UseVisualStyleBackColor = true;
            this.btn_Next.Click += new System.EventHandler(this.btn_Next_Click);
            // 
            // tablePanel_2Rows
            // 
            this.tablePanel_2Rows.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.tablePanel_2Rows.ColumnCount = 1;
            this.tablePanel_2Rows.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tablePanel_2Rows.Controls.Add(this.tablePanel_Header, 0, 0);
            this.tablePanel_2Rows.Controls.Add(this.label_Info, 0, 1);
            this.tablePanel_2Rows.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablePanel_2Rows.Location = new System.Drawing.Point(11, 10);
            this.tablePanel_2Rows.Margin = new System.Windows.Forms.Padding(11, 10, 11, 10);
            this.tablePanel_2Rows.MyShowBorder = true;
            this.tablePanel_2Rows.Name = "tablePanel_2Rows";
            this.tablePanel_2Rows.RoundCornerBottom = true;
            this.tablePanel_2Rows.RoundCornerTop = true;
            this.tablePanel_2Rows.RowCount = 2;
            this.tablePanel_2Rows.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tablePanel_2Rows.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tablePanel_2Rows.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tablePanel_2Rows.Size = new System.Drawing.Size(1125, 568);
            this.tablePanel_2Rows.TabIndex = 10;
            // 
            // tablePanel_Header
            // 
            this.tablePanel_Header.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.tablePanel_Header.ColumnCount = 1;
            this.tablePanel_Header.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tablePanel_Header.Controls.Add(this.label_RoutineName, 0, 0);
            this.tablePanel_Header.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablePanel_Header.Location = new System.Drawing.Point(0, 0);
            this.tablePanel_Header.Margin = new System.Windows.Forms.Padding(0);
            this.tablePanel_Header.MyShowBorder = false;
            this.tablePanel_Header.Name = "tablePanel_Header";
            this.tablePanel_Header.RoundCornerBottom = false;
            this.tablePanel_Header.RoundCornerTop = true;
            this.tablePanel_Header.RowCount = 1;
            this.tablePanel_Header.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tablePanel_Header.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tablePanel_Header.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tablePanel_Header.Size = new System.Drawing.Size(1125, 26);
            this.tablePanel_Header.TabIndex = 1;
            // 
            // label_RoutineName
            // 
            this.label_RoutineName.AutoSize = true;
            this.label_RoutineName.BackColor = System.Drawing.Color.Transparent;
            this.label_RoutineName.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_RoutineName.ForeColor = System.Drawing.Color.White;
            this.label_RoutineName.Location = new System.Drawing.Point(4, 1);
            this.label_RoutineName.Margin = new System.Windows.Forms.Padding(4, 1, 4, 0);
            this.label_RoutineName.Name = "label_RoutineName";
            this.label_RoutineName.Size = new System.Drawing.Size(157, 25);
            this.label_RoutineName.TabIndex = 2;
            this.label_RoutineName.Text = "Shortcut Name...";
            this.label_RoutineName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label_Info
            // 
            this.label_Info.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label_Info.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_Info.Location = new System.Drawing.Point(46, 40);
            this.label_Info.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label_Info.Name = "label_Info";
            this.label_Info.Size = new System.Drawing.Size(1032, 514);
            this.label_Info.TabIndex = 2;
            this.label_Info.Text = "Information...";
            this.label_Info.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // longButtonGroup1
            // 
            this.longButtonGroup1.SelectButton = null;
            // 
            // ShortcutView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.tab_Shortcut);
            this.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.Name = "ShortcutView";
            this.Size = new System.Drawing.Size(1155, 691);
            this.tab_Shortcut.ResumeLayout(false);
            this.tabPage_Functions.ResumeLayout(false);
            this.tablePanel_FunMain.ResumeLayout(false);
            this.tablePanel_LastRow.ResumeLayout(false);
            this.tablePanel_Functions.ResumeLayout(false);
            this.tablePanel_Functions.PerformLayout();
            this.tabPage_Routine.ResumeLayout(false);
            this.tablePanel_Routine.ResumeLayout(false);
            this.tablePanel_Buttons.ResumeLayout(false);
            this.tablePanel_2Rows.ResumeLayout(false);
            this.tablePanel_Header.ResumeLayout(false);
            this.tablePanel_Header.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ImageList imageListButton;
        private VDS.Ctrls.LongButtonGroup longButtonGroup1;
        private System.Windows.Forms.TabPage tabPage_Functions;
        private MyTableLayoutPanel tablePanel_FunMain;
        private MyTableLayoutPanel tablePanel_LastRow;
        private VDS.Ctrls.VdsButton btn_Start;
        private MyTableLayoutPanel tablePanel_Functions;
        private MyTabControl tab_Shortcut;
        private System.Windows.Forms.Label label_FunHint;
        private System.Windows.Forms.TabPage tabPage_Routine;
        private MyTableLayoutPanel tablePanel_Routine;
        private MyTableLayoutPanel tablePanel_2Rows;
        private MyTableLayoutPanel tablePanel_Header;
        private System.Windows.Forms.Label label_RoutineName;
        private System.Windows.Forms.Label label_Info;
        private MyTableLayoutPanel tablePanel_Buttons;
        private VDS.Ctrls.VdsButton btn_Exit;
        private VDS.Ctrls.VdsButton btn_Next;
    }
}
