using VDS.Ctrls;
namespace VDS.Pages
{
    partial class MBBCSMNetMessage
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MBBCSMNetMessage));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.labelPath = new System.Windows.Forms.Label();
            this.myTableLayoutPanel1 = new MyTableLayoutPanel();
            this.myTableLayoutPanel2 = new MyTableLayoutPanel();
            this.myTableAllParameter = new MyTable();
            this.vdsTitleBar1 = new VDS.Ctrls.VDSTitleBar();
            this.myTableLayoutPanel3 = new MyTableLayoutPanel();
            this.myTableLayoutPanel4 = new MyTableLayoutPanel();
            this.myTableInput = new MyTable();
            this.vdsTitleBar2 = new VDS.Ctrls.VDSTitleBar();
            this.myTableLayoutPanel5 = new MyTableLayoutPanel();
            this.myTableDisplay = new MyTable();
            this.vdsTitleBar3 = new VDS.Ctrls.VDSTitleBar();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.vbnAddInput = new VDS.Ctrls.VdsButton();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.vbnRemove = new VDS.Ctrls.VdsButton();
            this.imageList4 = new System.Windows.Forms.ImageList(this.components);
            this.vbnAddDisplay = new VDS.Ctrls.VdsButton();
            this.timRead = new System.Windows.Forms.Timer(this.components);
            this.timSend = new System.Windows.Forms.Timer(this.components);
            this.tableLayoutPanel1.SuspendLayout();
            this.myTableLayoutPanel1.SuspendLayout();
            this.myTableLayoutPanel2.SuspendLayout();
            this.myTableLayoutPanel3.SuspendLayout();
            this.myTableLayoutPanel4.SuspendLayout();
            this.myTableLayoutPanel5.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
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
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1000, 539);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // labelPath
            // 
            this.labelPath.AutoSize = true;
            this.labelPath.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelPath.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPath.Location = new System.Drawing.Point(3, 0);
            this.labelPath.Name = "labelPath";
            this.labelPath.Size = new System.Drawing.Size(994, 25);
            this.labelPath.TabIndex = 1;
            this.labelPath.Text = "数据控制";
            this.labelPath.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // myTableLayoutPanel1
            // 
            this.myTableLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel1.ColumnCount = 3;
            this.myTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.myTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.myTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.myTableLayoutPanel1.Controls.Add(this.myTableLayoutPanel2, 0, 0);
            this.myTableLayoutPanel1.Controls.Add(this.myTableLayoutPanel3, 2, 0);
            this.myTableLayoutPanel1.Controls.Add(this.tableLayoutPanel4, 1, 0);
            this.myTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel1.Location = new System.Drawing.Point(8, 33);
            this.myTableLayoutPanel1.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel1.MyShowBorder = true;
            this.myTableLayoutPanel1.Name = "myTableLayoutPanel1";
            this.myTableLayoutPanel1.RoundCornerBottom = true;
            this.myTableLayoutPanel1.RoundCornerTop = true;
            this.myTableLayoutPanel1.RowCount = 1;
            this.myTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel1.Size = new System.Drawing.Size(984, 498);
            this.myTableLayoutPanel1.TabIndex = 0;
            // 
            // myTableLayoutPanel2
            // 
            this.myTableLayoutPanel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel2.ColumnCount = 1;
            this.myTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel2.Controls.Add(this.myTableAllParameter, 0, 1);
            this.myTableLayoutPanel2.Controls.Add(this.vdsTitleBar1, 0, 0);
            this.myTableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel2.Location = new System.Drawing.Point(8, 8);
            this.myTableLayoutPanel2.Margin = new System.Windows.Forms.Padding(8, 8, 0, 8);
            this.myTableLayoutPanel2.MyShowBorder = true;
            this.myTableLayoutPanel2.Name = "myTableLayoutPanel2";
            this.myTableLayoutPanel2.RoundCornerBottom = false;
            this.myTableLayoutPanel2.RoundCornerTop = false;
            this.myTableLayoutPanel2.RowCount = 2;
            this.myTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel2.Size = new System.Drawing.Size(337, 482);
            this.myTableLayoutPanel2.TabIndex = 0;
            // 
            // myTableAllParameter
            // 
            this.myTableAllParameter.AutoScroll = true;
            this.myTableAllParameter.AutoSize = true;
            this.myTableAllParameter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(233)))), ((int)(((byte)(177)))));
            this.myTableAllParameter.ColumnCount = 1;
            this.myTableAllParameter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 335F));
            this.myTableAllParameter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableAllParameter.ExcessContextDisplay = default(ExcessContextDisplay);
            this.myTableAllParameter.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.myTableAllParameter.LastMultiIndex = -1;
            this.myTableAllParameter.Location = new System.Drawing.Point(0, 20);
            this.myTableAllParameter.Margin = new System.Windows.Forms.Padding(0);
            this.myTableAllParameter.MultiSelectEnable = true;
            this.myTableAllParameter.MyBackColorEvenRow = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(221)))), ((int)(((byte)(221)))));
            this.myTableAllParameter.MyBackColorHeader = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.myTableAllParameter.MyBackColorOddRow = System.Drawing.Color.White;
            this.myTableAllParameter.MyBackColorSelected = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(143)))), ((int)(((byte)(167)))));
            this.myTableAllParameter.MyRowHeight = 25;
            this.myTableAllParameter.MyShowBorder = true;
            this.myTableAllParameter.MyShowHeader = false;
            this.myTableAllParameter.MyShowSeperator = false;
            this.myTableAllParameter.Name = "myTableAllParameter";
            this.myTableAllParameter.Padding = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this.myTableAllParameter.RoundCornerBottom = false;
            this.myTableAllParameter.RoundCornerTop = false;
            this.myTableAllParameter.RowCount = 19;
            this.myTableAllParameter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableAllParameter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableAllParameter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableAllParameter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableAllParameter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableAllParameter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableAllParameter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableAllParameter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableAllParameter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableAllParameter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableAllParameter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableAllParameter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableAllParameter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableAllParameter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableAllParameter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableAllParameter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableAllParameter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableAllParameter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableAllParameter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableAllParameter.SelectedIndex = -1;
            this.myTableAllParameter.SelectedIndexs = ((System.Collections.Generic.List<int>)(resources.GetObject("myTableAllParameter.SelectedIndexs")));
            this.myTableAllParameter.SelectEnable = true;
            this.myTableAllParameter.Size = new System.Drawing.Size(337, 462);
            this.myTableAllParameter.TabIndex = 4;
            // 
            // vdsTitleBar1
            // 
            this.vdsTitleBar1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vdsTitleBar1.Location = new System.Drawing.Point(0, 0);
            this.vdsTitleBar1.Margin = new System.Windows.Forms.Padding(0);
            this.vdsTitleBar1.Name = "vdsTitleBar1";
            this.vdsTitleBar1.Size = new System.Drawing.Size(337, 20);
            this.vdsTitleBar1.TabIndex = 3;
            this.vdsTitleBar1.Title = "显示项";
            // 
            // myTableLayoutPanel3
            // 
            this.myTableLayoutPanel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel3.ColumnCount = 1;
            this.myTableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel3.Controls.Add(this.myTableLayoutPanel4, 0, 0);
            this.myTableLayoutPanel3.Controls.Add(this.myTableLayoutPanel5, 0, 1);
            this.myTableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel3.Location = new System.Drawing.Point(465, 0);
            this.myTableLayoutPanel3.Margin = new System.Windows.Forms.Padding(0);
            this.myTableLayoutPanel3.MyShowBorder = true;
            this.myTableLayoutPanel3.Name = "myTableLayoutPanel3";
            this.myTableLayoutPanel3.RoundCornerBottom = false;
            this.myTableLayoutPanel3.RoundCornerTop = false;
            this.myTableLayoutPanel3.RowCount = 2;
            this.myTableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.myTableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel3.Size = new System.Drawing.Size(519, 498);
            this.myTableLayoutPanel3.TabIndex = 1;
            // 
            // myTableLayoutPanel4
            // 
            this.myTableLayoutPanel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel4.ColumnCount = 1;
            this.myTableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel4.Controls.Add(this.myTableInput, 0, 1);
            this.myTableLayoutPanel4.Controls.Add(this.vdsTitleBar2, 0, 0);
            this.myTableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel4.Location = new System.Drawing.Point(8, 8);
            this.myTableLayoutPanel4.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel4.MyShowBorder = true;
            this.myTableLayoutPanel4.Name = "myTableLayoutPanel4";
            this.myTableLayoutPanel4.RoundCornerBottom = true;
            this.myTableLayoutPanel4.RoundCornerTop = true;
            this.myTableLayoutPanel4.RowCount = 2;
            this.myTableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel4.Size = new System.Drawing.Size(503, 94);
            this.myTableLayoutPanel4.TabIndex = 0;
            // 
            // myTableInput
            // 
            this.myTableInput.AutoScroll = true;
            this.myTableInput.AutoSize = true;
            this.myTableInput.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableInput.ColumnCount = 4;
            this.myTableInput.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableInput.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableInput.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.myTableInput.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 71F));
            this.myTableInput.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableInput.ExcessContextDisplay = default(ExcessContextDisplay);
            this.myTableInput.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.myTableInput.LastMultiIndex = -1;
            this.myTableInput.Location = new System.Drawing.Point(0, 20);
            this.myTableInput.Margin = new System.Windows.Forms.Padding(0);
            this.myTableInput.MultiSelectEnable = true;
            this.myTableInput.MyBackColorEvenRow = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(254)))), ((int)(((byte)(254)))));
            this.myTableInput.MyBackColorHeader = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(254)))), ((int)(((byte)(254)))));
            this.myTableInput.MyBackColorOddRow = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(221)))), ((int)(((byte)(221)))));
            this.myTableInput.MyBackColorSelected = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(143)))), ((int)(((byte)(167)))));
            this.myTableInput.MyRowHeight = 25;
            this.myTableInput.MyShowBorder = true;
            this.myTableInput.MyShowHeader = true;
            this.myTableInput.MyShowSeperator = false;
            this.myTableInput.Name = "myTableInput";
            this.myTableInput.Padding = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this.myTableInput.RoundCornerBottom = false;
            this.myTableInput.RoundCornerTop = false;
            this.myTableInput.RowCount = 3;
            this.myTableInput.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableInput.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableInput.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableInput.SelectedIndex = -1;
            this.myTableInput.SelectedIndexs = ((System.Collections.Generic.List<int>)(resources.GetObject("myTableInput.SelectedIndexs")));
            this.myTableInput.SelectEnable = true;
            this.myTableInput.Size = new System.Drawing.Size(503, 74);
            this.myTableInput.TabIndex = 5;
            this.myTableInput.Enter += new System.EventHandler(this.myTableInput_Enter);
            // 
            // vdsTitleBar2
            // 
            this.vdsTitleBar2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vdsTitleBar2.Location = new System.Drawing.Point(0, 0);
            this.vdsTitleBar2.Margin = new System.Windows.Forms.Padding(0);
            this.vdsTitleBar2.Name = "vdsTitleBar2";
            this.vdsTitleBar2.Size = new System.Drawing.Size(503, 20);
            this.vdsTitleBar2.TabIndex = 4;
            this.vdsTitleBar2.Title = "显示项";
            // 
            // myTableLayoutPanel5
            // 
            this.myTableLayoutPanel5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel5.ColumnCount = 1;
            this.myTableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel5.Controls.Add(this.myTableDisplay, 0, 1);
            this.myTableLayoutPanel5.Controls.Add(this.vdsTitleBar3, 0, 0);
            this.myTableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel5.Location = new System.Drawing.Point(8, 118);
            this.myTableLayoutPanel5.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel5.MyShowBorder = true;
            this.myTableLayoutPanel5.Name = "myTableLayoutPanel5";
            this.myTableLayoutPanel5.RoundCornerBottom = true;
            this.myTableLayoutPanel5.RoundCornerTop = true;
            this.myTableLayoutPanel5.RowCount = 2;
            this.myTableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel5.Size = new System.Drawing.Size(503, 372);
            this.myTableLayoutPanel5.TabIndex = 1;
            // 
            // myTableDisplay
            // 
            this.myTableDisplay.AutoScroll = true;
            this.myTableDisplay.AutoSize = true;
            this.myTableDisplay.BackColor = System.Drawing.Color.White;
            this.myTableDisplay.ColumnCount = 3;
            this.myTableDisplay.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 69.48581F));
            this.myTableDisplay.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30.51419F));
            this.myTableDisplay.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 92F));
            this.myTableDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableDisplay.ExcessContextDisplay = default(ExcessContextDisplay);
            this.myTableDisplay.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.myTableDisplay.LastMultiIndex = -1;
            this.myTableDisplay.Location = new System.Drawing.Point(0, 20);
            this.myTableDisplay.Margin = new System.Windows.Forms.Padding(0);
            this.myTableDisplay.MultiSelectEnable = true;
            this.myTableDisplay.MyBackColorEvenRow = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(254)))), ((int)(((byte)(254)))));
            this.myTableDisplay.MyBackColorHeader = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(254)))), ((int)(((byte)(254)))));
            this.myTableDisplay.MyBackColorOddRow = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(221)))), ((int)(((byte)(221)))));
            this.myTableDisplay.MyBackColorSelected = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(143)))), ((int)(((byte)(167)))));
            this.myTableDisplay.MyRowHeight = 25;
            this.myTableDisplay.MyShowBorder = true;
            this.myTableDisplay.MyShowHeader = true;
            this.myTableDisplay.MyShowSeperator = false;
            this.myTableDisplay.Name = "myTableDisplay";
            this.myTableDisplay.Padding = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this.myTableDisplay.RoundCornerBottom = false;
            this.myTableDisplay.RoundCornerTop = false;
            this.myTableDisplay.RowCount = 15;
            this.myTableDisplay.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableDisplay.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableDisplay.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableDisplay.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableDisplay.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableDisplay.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableDisplay.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableDisplay.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableDisplay.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableDisplay.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableDisplay.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableDisplay.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableDisplay.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableDisplay.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableDisplay.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableDisplay.SelectedIndex = -1;
            this.myTableDisplay.SelectedIndexs = ((System.Collections.Generic.List<int>)(resources.GetObject("myTableDisplay.SelectedIndexs")));
            this.myTableDisplay.SelectEnable = true;
            this.myTableDisplay.Size = new System.Drawing.Size(503, 352);
            this.myTableDisplay.TabIndex = 6;
            this.myTableDisplay.Enter += new System.EventHandler(this.myTableDisplay_Enter);
            // 
            // vdsTitleBar3
            // 
            this.vdsTitleBar3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vdsTitleBar3.Location = new System.Drawing.Point(0, 0);
            this.vdsTitleBar3.Margin = new System.Windows.Forms.Padding(0);
            this.vdsTitleBar3.Name = "vdsTitleBar3";
            this.vdsTitleBar3.Size = new System.Drawing.Size(503, 20);
            this.vdsTitleBar3.TabIndex = 5;
            this.vdsTitleBar3.Title = "显示项";
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.ColumnCount = 1;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.Controls.Add(this.vbnAddInput, 0, 1);
            this.tableLayoutPanel4.Controls.Add(this.vbnRemove, 0, 3);
            this.tableLayoutPanel4.Controls.Add(this.vbnAddDisplay, 0, 5);
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel4.Location = new System.Drawing.Point(348, 3);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 7;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(114, 492);
            this.tableLayoutPanel4.TabIndex = 2;
            // 
            // vbnAddInput
            // 
            this.vbnAddInput.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.vbnAddInput.FlatAppearance.BorderSize = 0;
            this.vbnAddInput.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.vbnAddInput.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.vbnAddInput.ImageIndex = 0;
            this.vbnAddInput.ImageList = this.imageList1;
            this.vbnAddInput.Location = new System.Drawing.Point(30, 161);
            this.vbnAddInput.Name = "vbnAddInput";
            this.vbnAddInput.Size = new System.Drawing.Size(53, 29);
            this.vbnAddInput.TabIndex = 0;
            this.vbnAddInput.UseVisualStyleBackColor = true;
            this.vbnAddInput.Click += new System.EventHandler(this.vbnAddInput_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "Right_Normal.png");
            this.imageList1.Images.SetKeyName(1, "Right_Click.png");
            this.imageList1.Images.SetKeyName(2, "Right_Click.png");
            this.imageList1.Images.SetKeyName(3, "Right_Disable.png");
            // 
            // vbnRemove
            // 
            this.vbnRemove.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.vbnRemove.FlatAppearance.BorderSize = 0;
            this.vbnRemove.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.vbnRemove.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.vbnRemove.ImageIndex = 0;
            this.vbnRemove.ImageList = this.imageList4;
            this.vbnRemove.Location = new System.Drawing.Point(30, 231);
            this.vbnRemove.Name = "vbnRemove";
            this.vbnRemove.Size = new System.Drawing.Size(53, 29);
            this.vbnRemove.TabIndex = 1;
            this.vbnRemove.UseVisualStyleBackColor = true;
            this.vbnRemove.Click += new System.EventHandler(this.vbnRemove_Click);
            // 
            // imageList4
            // 
            this.imageList4.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList4.ImageStream")));
            this.imageList4.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList4.Images.SetKeyName(0, "Left_normal.png");
            this.imageList4.Images.SetKeyName(1, "Left_click.png");
            this.imageList4.Images.SetKeyName(2, "Left_click.png");
            this.imageList4.Images.SetKeyName(3, "Left_Disable.png");
            // 
            // vbnAddDisplay
            // 
            this.vbnAddDisplay.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.vbnAddDisplay.FlatAppearance.BorderSize = 0;
            this.vbnAddDisplay.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.vbnAddDisplay.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.vbnAddDisplay.ImageIndex = 0;
            this.vbnAddDisplay.ImageList = this.imageList1;
            this.vbnAddDisplay.Location = new System.Drawing.Point(30, 301);
            this.vbnAddDisplay.Name = "vbnAddDisplay";
            this.vbnAddDisplay.Size = new System.Drawing.Size(53, 29);
            this.vbnAddDisplay.TabIndex = 2;
            this.vbnAddDisplay.UseVisualStyleBackColor = true;
            this.vbnAddDisplay.Click += new System.EventHandler(this.vbnAddDisplay_Click);
            // 
            // timRead
            // 
            this.timRead.Interval = 200;
            this.timRead.Tick += new System.EventHandler(this.timRead_Tick);
            // 
            // timSend
            // 
            this.timSend.Interval = 150;
            this.timSend.Tick += new System.EventHandler(this.timSend_Tick);
            // 
            // MBBCSMNetMessage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "MBBCSMNetMessage";
            this.Size = new System.Drawing.Size(1000, 539);
            this.Load += new System.EventHandler(this.MBBCSMNetMessage_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.myTableLayoutPanel1.ResumeLayout(false);
            this.myTableLayoutPanel2.ResumeLayout(false);
            this.myTableLayoutPanel2.PerformLayout();
            this.myTableLayoutPanel3.ResumeLayout(false);
            this.myTableLayoutPanel4.ResumeLayout(false);
            this.myTableLayoutPanel4.PerformLayout();
            this.myTableLayoutPanel5.ResumeLayout(false);
            this.myTableLayoutPanel5.PerformLayout();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private MyTableLayoutPanel myTableLayoutPanel1;
        private MyTableLayoutPanel myTableLayoutPanel2;
        private VDS.Ctrls.VDSTitleBar vdsTitleBar1;
        public MyTable myTableAllParameter;
        private MyTableLayoutPanel myTableLayoutPanel3;
        private System.Windows.Forms.Label labelPath;
        private MyTableLayoutPanel myTableLayoutPanel4;
        public MyTable myTableInput;
        private VDS.Ctrls.VDSTitleBar vdsTitleBar2;
        private MyTableLayoutPanel myTableLayoutPanel5;
        public MyTable myTableDisplay;
        private VDS.Ctrls.VDSTitleBar vdsTitleBar3;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private VDS.Ctrls.VdsButton vbnAddInput;
        private VDS.Ctrls.VdsButton vbnRemove;
        private VDS.Ctrls.VdsButton vbnAddDisplay;
        private System.Windows.Forms.Timer timRead;
        private System.Windows.Forms.Timer timSend;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ImageList imageList4;
    }
}
