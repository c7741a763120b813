using System.Windows.Forms;
using VDS.Ctrls;

namespace VDS.Pages
{
    partial class VehicleScanPage
    {
        /// <summary>
        /// The page: a header line (title, DTC total, the buses' legend) over the ECU map panel,
        /// which the page paints (bus lines) and fills with the families' ECU buttons and labels.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.myTableLayoutPanel1 = new MyTableLayoutPanel();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.myTableLayoutPanel2 = new MyTableLayoutPanel();
            this.label2 = new Label();
            this.labelDTCCount = new Label();
            this.protocolInfo1 = new ProtocolInfo();
            this.ecuTreePanel = new Panel();
            this.imageList = new ImageList(this.components);
            this.imageListOver = new ImageList(this.components);
            this.myTableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();

            this.label2.Dock = DockStyle.Fill;
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelDTCCount.Dock = DockStyle.Fill;
            this.labelDTCCount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.protocolInfo1.Dock = DockStyle.Fill;

            this.tableLayoutPanel2.ColumnCount = 3;
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 30F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 30F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 40F));
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.label2, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.labelDTCCount, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.protocolInfo1, 2, 0);
            this.tableLayoutPanel2.Dock = DockStyle.Fill;
            this.tableLayoutPanel2.Margin = new Padding(0);

            this.ecuTreePanel.Dock = DockStyle.Fill;
            this.ecuTreePanel.BackColor = System.Drawing.Color.White;
            this.ecuTreePanel.Paint += new PaintEventHandler(this.ecuTreePanel_Paint);

            this.myTableLayoutPanel2.Dock = DockStyle.Fill;
            this.myTableLayoutPanel2.ColumnCount = 1;
            this.myTableLayoutPanel2.RowCount = 1;
            this.myTableLayoutPanel2.Controls.Add(this.ecuTreePanel, 0, 0);

            this.myTableLayoutPanel1.ColumnCount = 1;
            this.myTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.myTableLayoutPanel1.RowCount = 2;
            this.myTableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 40F));
            this.myTableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.myTableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 0);
            this.myTableLayoutPanel1.Controls.Add(this.myTableLayoutPanel2, 0, 1);
            this.myTableLayoutPanel1.Dock = DockStyle.Fill;

            this.imageList.ColorDepth = ColorDepth.Depth32Bit;
            this.imageListOver.ColorDepth = ColorDepth.Depth32Bit;

            this.Controls.Add(this.myTableLayoutPanel1);
            this.Name = "VehicleScanPage";
            this.Size = new System.Drawing.Size(800, 500);
            this.VisibleChanged += new System.EventHandler(this.VehicleScanPage_VisibleChanged);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.myTableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
