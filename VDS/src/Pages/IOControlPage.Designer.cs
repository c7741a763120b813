using VDS.Ctrls;
namespace VDS.Pages
{
    partial class IOControlPage
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label labelPath;
        private MyTableLayoutPanel myTableLayoutPanel1;
        public MyTableLayoutPanel panel1;
        private MyTableLayoutPanel panel2;
        private MyTableLayoutPanel panel3;
        public System.Windows.Forms.TreeView treeView;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private VDS.Ctrls.VDSTitleBar vdsTitleBar5;
        public MyTable myTableDisplay;
        private VDS.Ctrls.IOAdjust ioAdjust1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblIOControlItemTitle;
        private System.Windows.Forms.Label lblIOControlItemOperationalCondition;
        private System.Windows.Forms.Label lblIOControlItemFunctionIntroduction;
        private System.Windows.Forms.Label lblIOControlItemInformation;
        private System.Windows.Forms.Label lblIOControlItemSafetyTips;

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
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("Node0");
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("Node1");
            System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("Node10");
            System.Windows.Forms.TreeNode treeNode4 = new System.Windows.Forms.TreeNode("Node12");
            System.Windows.Forms.TreeNode treeNode5 = new System.Windows.Forms.TreeNode("Node5", new System.Windows.Forms.TreeNode[] {
            treeNode3,
            treeNode4});
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.labelPath = new System.Windows.Forms.Label();
            this.myTableLayoutPanel1 = new MyTableLayoutPanel();
            this.panel1 = new MyTableLayoutPanel();
            this.treeView = new System.Windows.Forms.TreeView();
            this.panel2 = new MyTableLayoutPanel();
            this.lblIOControlItemTitle = new System.Windows.Forms.Label();
            this.lblIOControlItemOperationalCondition = new System.Windows.Forms.Label();
            this.lblIOControlItemFunctionIntroduction = new System.Windows.Forms.Label();
            this.lblIOControlItemInformation = new System.Windows.Forms.Label();
            this.lblIOControlItemSafetyTips = new System.Windows.Forms.Label();
            this.panel3 = new MyTableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.ioAdjust1 = new VDS.Ctrls.IOAdjust();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.vdsTitleBar5 = new VDS.Ctrls.VDSTitleBar();
            this.myTableDisplay = new MyTable();
            this.label2 = new System.Windows.Forms.Label();
            this.tableLayoutPanel1.SuspendLayout();
            this.myTableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.labelPath, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.myTableLayoutPanel1, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(607, 469);
            this.tableLayoutPanel1.TabIndex = 4;
            // 
            // labelPath
            // 
            this.labelPath.AutoSize = true;
            this.labelPath.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelPath.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPath.Location = new System.Drawing.Point(3, 0);
            this.labelPath.Name = "labelPath";
            this.labelPath.Size = new System.Drawing.Size(601, 25);
            this.labelPath.TabIndex = 0;
            this.labelPath.Text = "ECM>强制输出";
            this.labelPath.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // myTableLayoutPanel1
            // 
            this.myTableLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(240, 240, 212);
            this.myTableLayoutPanel1.ColumnCount = 2;
            this.myTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.myTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.myTableLayoutPanel1.Controls.Add(this.panel1, 0, 0);
            this.myTableLayoutPanel1.Controls.Add(this.panel2, 1, 0);
            this.myTableLayoutPanel1.Controls.Add(this.panel3, 1, 1);
            this.myTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel1.Location = new System.Drawing.Point(0, 25);
            this.myTableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.myTableLayoutPanel1.MyShowBorder = true;
            this.myTableLayoutPanel1.Name = "myTableLayoutPanel1";
            this.myTableLayoutPanel1.RoundCornerBottom = true;
            this.myTableLayoutPanel1.RoundCornerTop = true;
            this.myTableLayoutPanel1.RowCount = 2;
            this.myTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.myTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.myTableLayoutPanel1.Size = new System.Drawing.Size(607, 444);
            this.myTableLayoutPanel1.TabIndex = 1;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 230F));
            this.panel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.panel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.panel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.panel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.panel1.Controls.Add(this.treeView, 0, 0);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(8, 8);
            this.panel1.Margin = new System.Windows.Forms.Padding(8, 8, 4, 8);
            this.panel1.MyShowBorder = true;
            this.panel1.Name = "panel1";
            this.panel1.RoundCornerBottom = false;
            this.panel1.RoundCornerTop = false;
            this.myTableLayoutPanel1.SetRowSpan(this.panel1, 2);
            this.panel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 428F));
            this.panel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 428F));
            this.panel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 428F));
            this.panel1.Size = new System.Drawing.Size(230, 428);
            this.panel1.TabIndex = 0;
            // 
            // treeView
            // 
            this.treeView.BackColor = System.Drawing.Color.White;
            this.treeView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.treeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.treeView.Location = new System.Drawing.Point(10, 10);
            this.treeView.Margin = new System.Windows.Forms.Padding(10);
            this.treeView.Name = "treeView";
            treeNode1.Name = "Node0";
            treeNode1.Text = "Node0";
            treeNode2.Name = "Node1";
            treeNode2.Text = "Node1";
            treeNode3.Name = "Node10";
            treeNode3.Text = "Node10";
            treeNode4.Name = "Node12";
            treeNode4.Text = "Node12";
            treeNode5.Name = "Node5";
            treeNode5.Text = "Node5";
            this.treeView.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode1,
            treeNode2,
            treeNode5});
            this.treeView.Size = new System.Drawing.Size(210, 408);
            this.treeView.TabIndex = 0;
            this.treeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView_AfterSelect);
            this.treeView.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeView_NodeMouseClick);
            this.treeView.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView_BeforeSelect);
            this.treeView.Click += new System.EventHandler(this.treeView_Click);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.White;
            this.panel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 353F));
            this.panel2.Controls.Add(this.lblIOControlItemOperationalCondition, 0, 1);
            this.panel2.Controls.Add(this.lblIOControlItemFunctionIntroduction, 0, 2);
            this.panel2.Controls.Add(this.lblIOControlItemInformation, 0, 3);
            this.panel2.Controls.Add(this.lblIOControlItemSafetyTips, 0, 4);
            this.panel2.Controls.Add(this.lblIOControlItemTitle, 0, 0);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(246, 8);
            this.panel2.Margin = new System.Windows.Forms.Padding(4, 8, 8, 1);
            this.panel2.MyShowBorder = true;
            this.panel2.Name = "panel2";
            this.panel2.RoundCornerBottom = false;
            this.panel2.RoundCornerTop = false;
            this.panel2.RowCount = 5;
            this.panel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.panel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.panel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.panel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.panel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.panel2.Size = new System.Drawing.Size(353, 168);
            this.panel2.TabIndex = 1;
            this.panel2.Paint += new System.Windows.Forms.PaintEventHandler(this.panel2_Paint);
            // 
            // lblIOControlItemTitle
            // 
            this.lblIOControlItemTitle.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblIOControlItemTitle.AutoSize = true;
            this.lblIOControlItemTitle.Font = new System.Drawing.Font("SimHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblIOControlItemTitle.Location = new System.Drawing.Point(156, 8);
            this.lblIOControlItemTitle.Name = "lblIOControlItemTitle";
            this.lblIOControlItemTitle.Size = new System.Drawing.Size(40, 16);
            this.lblIOControlItemTitle.TabIndex = 0;
            this.lblIOControlItemTitle.Text = "标题";
            // 
            // lblIOControlItemOperationalCondition
            // 
            this.lblIOControlItemOperationalCondition.AutoSize = true;
            this.lblIOControlItemOperationalCondition.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblIOControlItemOperationalCondition.Location = new System.Drawing.Point(3, 33);
            this.lblIOControlItemOperationalCondition.Name = "lblIOControlItemOperationalCondition";
            this.lblIOControlItemOperationalCondition.Size = new System.Drawing.Size(64, 17);
            this.lblIOControlItemOperationalCondition.TabIndex = 1;
            this.lblIOControlItemOperationalCondition.Text = "运行条件";
            // 
            // lblIOControlItemFunctionIntroduction
            // 
            this.lblIOControlItemFunctionIntroduction.AutoSize = true;
            this.lblIOControlItemFunctionIntroduction.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblIOControlItemFunctionIntroduction.Location = new System.Drawing.Point(3, 66);
            this.lblIOControlItemFunctionIntroduction.Name = "lblIOControlItemFunctionIntroduction";
            this.lblIOControlItemFunctionIntroduction.Size = new System.Drawing.Size(64, 17);
            this.lblIOControlItemFunctionIntroduction.TabIndex = 2;
            this.lblIOControlItemFunctionIntroduction.Text = "功能介绍";
            // 
            // lblIOControlItemInformation
            // 
            this.lblIOControlItemInformation.AutoSize = true;
            this.lblIOControlItemInformation.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblIOControlItemInformation.Location = new System.Drawing.Point(3, 99);
            this.lblIOControlItemInformation.Name = "lblIOControlItemInformation";
            this.lblIOControlItemInformation.Size = new System.Drawing.Size(176, 17);
            this.lblIOControlItemInformation.TabIndex = 3;
            this.lblIOControlItemInformation.Text = "强制输出过程中的信息说明";
            // 
            // lblIOControlItemSafetyTips
            // 
            this.lblIOControlItemSafetyTips.AutoSize = true;
            this.lblIOControlItemSafetyTips.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblIOControlItemSafetyTips.Location = new System.Drawing.Point(3, 132);
            this.lblIOControlItemSafetyTips.Name = "lblIOControlItemSafetyTips";
            this.lblIOControlItemSafetyTips.Size = new System.Drawing.Size(64, 17);
            this.lblIOControlItemSafetyTips.TabIndex = 4;
            this.lblIOControlItemSafetyTips.Text = "安全提示";
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.White;
            this.panel3.ColumnCount = 2;
            this.panel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.panel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.panel3.Controls.Add(this.label1, 0, 0);
            this.panel3.Controls.Add(this.ioAdjust1, 1, 0);
            this.panel3.Controls.Add(this.tableLayoutPanel3, 1, 1);
            this.panel3.Controls.Add(this.label2, 0, 1);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(246, 178);
            this.panel3.Margin = new System.Windows.Forms.Padding(4, 1, 8, 8);
            this.panel3.MyShowBorder = true;
            this.panel3.Name = "panel3";
            this.panel3.RoundCornerBottom = false;
            this.panel3.RoundCornerTop = false;
            this.panel3.RowCount = 2;
            this.panel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.panel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.panel3.Size = new System.Drawing.Size(353, 258);
            this.panel3.TabIndex = 2;
            this.panel3.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(10, 10);
            this.label1.Margin = new System.Windows.Forms.Padding(10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(74, 21);
            this.label1.TabIndex = 0;
            this.label1.Text = "目标值：";
            // 
            // ioAdjust1
            // 
            this.ioAdjust1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ioAdjust1.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ioAdjust1.IoControl = null;
            this.ioAdjust1.Location = new System.Drawing.Point(103, 3);
            this.ioAdjust1.Max = 100D;
            this.ioAdjust1.MaxLabel = "";
            this.ioAdjust1.Min = 0D;
            this.ioAdjust1.MinLabel = "";
            this.ioAdjust1.Name = "ioAdjust1";
            this.ioAdjust1.ParaStyle = VDS.Ctrls.ParaStyle.ON_OFF;
            this.ioAdjust1.Size = new System.Drawing.Size(247, 84);
            this.ioAdjust1.SwitchValue = VDS.Ctrls.SwitchValue.OFF;
            this.ioAdjust1.TabIndex = 6;
            this.ioAdjust1.Unit = "rpm";
            this.ioAdjust1.Value = 50D;
            this.ioAdjust1.ValueLabel = "";
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 1;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Controls.Add(this.vdsTitleBar5, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.myTableDisplay, 0, 1);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(100, 98);
            this.tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(0, 8, 8, 8);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 2;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(245, 152);
            this.tableLayoutPanel3.TabIndex = 4;
            // 
            // vdsTitleBar5
            // 
            this.vdsTitleBar5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vdsTitleBar5.Location = new System.Drawing.Point(0, 0);
            this.vdsTitleBar5.Margin = new System.Windows.Forms.Padding(0);
            this.vdsTitleBar5.Name = "vdsTitleBar5";
            this.vdsTitleBar5.Size = new System.Drawing.Size(245, 25);
            this.vdsTitleBar5.TabIndex = 0;
            this.vdsTitleBar5.Title = "当前显示项";
            // 
            // myTableDisplay
            // 
            this.myTableDisplay.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.myTableDisplay.AutoScroll = true;
            this.myTableDisplay.AutoSize = true;
            this.myTableDisplay.BackColor = System.Drawing.Color.FromArgb(240, 240, 212);
            this.myTableDisplay.ColumnCount = 3;
            this.myTableDisplay.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.myTableDisplay.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.myTableDisplay.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.myTableDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableDisplay.ExcessContextDisplay = ExcessContextDisplay.None;
            this.myTableDisplay.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.myTableDisplay.LastMultiIndex = -1;
            this.myTableDisplay.Location = new System.Drawing.Point(0, 25);
            this.myTableDisplay.Margin = new System.Windows.Forms.Padding(0);
            this.myTableDisplay.MultiSelectEnable = true;
            this.myTableDisplay.MyBackColorEvenRow = System.Drawing.Color.FromArgb(233, 230, 177);
            this.myTableDisplay.MyBackColorHeader = System.Drawing.Color.FromArgb(203, 189, 128);
            this.myTableDisplay.MyBackColorOddRow = System.Drawing.Color.White;
            this.myTableDisplay.MyBackColorSelected = System.Drawing.Color.FromArgb(133, 121, 21);
            this.myTableDisplay.MyRowHeight = 25;
            this.myTableDisplay.MyShowBorder = true;
            this.myTableDisplay.MyShowHeader = false;
            this.myTableDisplay.MyShowSeperator = true;
            this.myTableDisplay.Name = "myTableDisplay";
            this.myTableDisplay.Padding = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this.myTableDisplay.RoundCornerBottom = false;
            this.myTableDisplay.RoundCornerTop = false;
            this.myTableDisplay.RowCount = 6;
            this.myTableDisplay.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableDisplay.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableDisplay.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableDisplay.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableDisplay.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableDisplay.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableDisplay.SelectedIndex = -1;
            this.myTableDisplay.SelectedIndexs = new System.Collections.Generic.List<int>();
            this.myTableDisplay.SelectEnable = true;
            this.myTableDisplay.Size = new System.Drawing.Size(245, 127);
            this.myTableDisplay.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.Location = new System.Drawing.Point(10, 100);
            this.label2.Margin = new System.Windows.Forms.Padding(10);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(74, 21);
            this.label2.TabIndex = 5;
            this.label2.Text = "实际值：";
            // 
            // IOControlPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "IOControlPage";
            this.Size = new System.Drawing.Size(607, 469);
            this.VisibleChanged += new System.EventHandler(this.IOControlPage_VisibleChanged);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.myTableLayoutPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
