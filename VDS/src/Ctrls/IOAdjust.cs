/*
 * A horizontal slider control that draws a tiled yellow track on panelAdjust and places
 * buttonAdjustValue along it to show a value, with labels for the two ends and the current value.
 * Every property setter stores its field and calls updateAppearance, which recomputes label texts
 * and the thumb position. Assigning IoControl pulls the style, range and labels from that object
 * through those setters. In MODE style the control acts as a two-position switch driven by
 * SwitchValue instead of a numeric range.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using VDS.Common.Forms;
using VDS.Dico;
using VDS.Units;

namespace VDS.Ctrls
{
    public class IOAdjust : BaseUserControl
    {
        IOControl ioControl;

        /// <summary>
        /// Defaults give a 0–100 range with the thumb at 50 and "rpm" appended to every label until
        /// a setter or IoControl changes them.
        /// </summary>
        ParaStyle paraStyle;
        string unit = "rpm";
        double min;
        double max = 100;
        string minLabel = "";
        string maxLabel = "";
        string valueLabel = "";
        double value = 50;
        SwitchValue switchValue;

        private IContainer components;
        private ImageList imageList1;
        private MyTableLayoutPanel myTableLayoutPanel1;
        private Label labelLeft;
        private Label labelRight;
        private Label labelValue;
        private MyPanel panelAdjust;
        private Button buttonAdjustValue;
        private Button buttonOnOff;


        /// <summary>
        /// InitializeComponent must run before any property setter, because updateAppearance reads
        /// panelAdjust and the labels it creates.
        /// </summary>
        public IOAdjust()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Setting a non-null IoControl copies its ParaStyle, and in STEP style also its range and
        /// labels; a null value is stored but leaves the current display unchanged.
        /// </summary>
        public IOControl IoControl
        {

            get
            {
                return ioControl;
            }
            set
            {
                this.ioControl = value;
                if (ioControl != null)
                {
                    this.ParaStyle = ioControl.ParaStyle;
                    if (this.ParaStyle == ParaStyle.STEP)
                    {
                        // Min and Max arrive as strings and are parsed only when both are
                        // non-empty; the value starts at Min and the text labels are cleared so
                        // numbers show.
                        if (ioControl.Min != "" && ioControl.Max != "")
                        {
                            this.Min = Convert.ToDouble(ioControl.Min);
                            this.Max = Convert.ToDouble(ioControl.Max);
                            this.Value = Min;
                            this.MaxLabel = "";
                            this.MinLabel = "";
                            this.ValueLabel = "";
                        }
                        // A non-empty MinLabel also becomes the value label, matching the thumb
                        // that was just placed at Min.
                        if (ioControl.MinLabel != "")
                        {
                            this.MinLabel = ioControl.MinLabel;
                            this.ValueLabel = this.MinLabel;
                        }
                        if (ioControl.MaxLabel != "")
                        {
                            this.MaxLabel = ioControl.MaxLabel;
                        }

                        // STEP labels carry no unit suffix, so the "rpm" default is cleared last,
                        // after the labels are set.
                        this.Unit = "";
                    }
                }
            }
        }
        public VDS.Ctrls.ParaStyle ParaStyle
        {
            get { return paraStyle; }
            set
            {
                paraStyle = value;
                this.updateAppearance();
            }
        }
        public string Unit
        {
            get { return unit; }
            set
            {
                unit = value;
                this.updateAppearance();
            }
        }
        public double Min
        {
            get { return min; }
            set
            {
                min = value;
                this.updateAppearance();
            }
        }
        public double Max
        {
            get { return max; }
            set
            {
                max = value;
                this.updateAppearance();
            }
        }
        public string MinLabel
        {
            get { return minLabel; }
            set
            {
                minLabel = value;
                this.updateAppearance();
            }
        }
        public string MaxLabel
        {
            get { return maxLabel; }
            set
            {
                maxLabel = value;
                this.updateAppearance();
            }
        }
        public string ValueLabel
        {
            get { return valueLabel; }
            set
            {
                valueLabel = value;
                this.updateAppearance();
            }
        }

        public double Value
        {
            get { return value; }
            set
            {
                this.value = value;
                this.updateAppearance();
            }
        }
        public SwitchValue SwitchValue
        {
            get { return switchValue; }
            set
            {
                switchValue = value;
                this.updateAppearance();
            }
        }

        /// <summary>
        /// Draws the track from three images: a 15-px left cap at x=0, a right cap at w-15, and a
        /// middle image tiled in 15-px steps from x=15 across the remaining w-30 pixels.
        /// </summary>
        private void panelAdjust_Paint(object sender, PaintEventArgs e)
        {
            int w = ((Control)sender).Width;

            int imageLeftLocation = 0;
            int imageRightLocation = w - 15;
            int imageMidLocation = 15;
            int midImageWidth = w - 30;
            e.Graphics.DrawImage(this.imageList1.Images[0], imageLeftLocation, 0);
            e.Graphics.DrawImage(this.imageList1.Images[2], imageRightLocation, 0);

            // The last tile is drawn narrower when under 15 px; for w=50 the middle is 20 px,
            // drawn as 15 px at x=15 and then 5 px at x=30.
            while (midImageWidth > 0)
            {
                if (midImageWidth < 15)
                {
                    e.Graphics.DrawImage(this.imageList1.Images[1], imageMidLocation, 0, midImageWidth, 21);
                }
                else
                {
                    e.Graphics.DrawImage(this.imageList1.Images[1], imageMidLocation, 0, 15, 21);
                }
                imageMidLocation = imageMidLocation + 15;
                midImageWidth = midImageWidth - 15;
            }

        }

        /// <summary>
        /// Rebuilds the label texts and the thumb position from the current fields and the panel
        /// width, then invalidates the control so it repaints.
        /// </summary>
        private void updateAppearance()
        {
            int w = this.panelAdjust.Width;
            int pad = 5;
            // In MODE style the end labels come from VdsString by ID, and the thumb is placed at
            // one end according to SwitchValue.
            if (paraStyle == ParaStyle.MODE)
            {
                labelLeft.Text = VdsString.GetVdsString(540);
                labelRight.Text = VdsString.GetVdsString(539);
                int i = w / 2 - pad;
                this.buttonAdjustValue.Visible = true;
                buttonOnOff.Visible = false;
                this.buttonAdjustValue.Size = new Size(26, 21);
                // For OFF the thumb goes near the right edge; with w=414, i=202 and
                // x=202*2-15=389.
                if (SwitchValue == SwitchValue.OFF)
                {
                    this.labelValue.Text = labelRight.Text;
                    this.buttonAdjustValue.Location = new Point(i * 2 - 15, 0);
                }
                else
                {
                    this.labelValue.Text = labelLeft.Text;
                    this.buttonAdjustValue.Location = new Point(pad, 0);
                }


            }
            else
            {
                // A non-empty text label replaces the number at each position; otherwise the
                // double is formatted to text and the unit appended.
                if (minLabel != "")
                {
                    this.labelLeft.Text = minLabel + unit;
                }
                else
                {
                    this.labelLeft.Text = min + unit;
                }
                if (maxLabel != "")
                {
                    this.labelRight.Text = maxLabel + unit;
                }
                else
                {
                    this.labelRight.Text = max + unit;
                }
                if (valueLabel != "")
                {
                    this.labelValue.Text = valueLabel + unit;
                }
                else
                {
                    this.labelValue.Text = value + unit;
                }
                pad = 10;
                this.buttonAdjustValue.Visible = true;
                buttonOnOff.Visible = false;

                // Maps value linearly into the usable width; with w=414, pad=10, min=0, max=100
                // and value=50: (414-26)*0.5=194.
                int x = (int)((w - pad * 2 - 6) * (value - min) / (max - min));
                this.buttonAdjustValue.Size = new Size(26, 21);
                // Subtracting 12 centres the 26-px thumb on the computed point; the example above
                // gives x=10+194-12=192.
                this.buttonAdjustValue.Location = new Point(pad + x - 12, 0);
            }
            this.Invalidate();
        }

        private void panelAdjust_MouseClick(object sender, MouseEventArgs e)
        {

        }

        /// <summary>
        /// The thumb position depends on the panel width, so it is recomputed whenever the panel is
        /// resized.
        /// </summary>
        private void panelAdjust_SizeChanged(object sender, EventArgs e)
        {
            this.updateAppearance();
        }

        /// <summary>
        /// Disposes the designer container, which owns imageList1, before the base control cleans
        /// up.
        /// </summary>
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
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(IOAdjust));
            this.imageList1 = new ImageList(this.components);
            this.myTableLayoutPanel1 = new MyTableLayoutPanel();
            this.labelLeft = new Label();
            this.labelRight = new Label();
            this.labelValue = new Label();
            this.panelAdjust = new MyPanel();
            this.buttonOnOff = new Button();
            this.buttonAdjustValue = new Button();
            this.myTableLayoutPanel1.SuspendLayout();
            this.panelAdjust.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = (ImageListStreamer)resources.GetObject("imageList1.ImageStream");
            this.imageList1.TransparentColor = Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "YellowLeft.bmp");
            this.imageList1.Images.SetKeyName(1, "YellowMiddle.bmp");
            this.imageList1.Images.SetKeyName(2, "YellowRight.bmp");
            // 
            // myTableLayoutPanel1
            // 
            this.myTableLayoutPanel1.BackColor = Color.White;
            this.myTableLayoutPanel1.ColumnCount = 2;
            this.myTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.myTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.myTableLayoutPanel1.Controls.Add(this.labelLeft, 0, 2);
            this.myTableLayoutPanel1.Controls.Add(this.labelRight, 1, 2);
            this.myTableLayoutPanel1.Controls.Add(this.labelValue, 0, 0);
            this.myTableLayoutPanel1.Controls.Add(this.panelAdjust, 0, 1);
            this.myTableLayoutPanel1.Dock = DockStyle.Fill;
            this.myTableLayoutPanel1.Location = new Point(0, 0);
            this.myTableLayoutPanel1.Margin = new Padding(8);
            this.myTableLayoutPanel1.MyShowBorder = false;
            this.myTableLayoutPanel1.Name = "myTableLayoutPanel1";
            this.myTableLayoutPanel1.RoundCornerBottom = false;
            this.myTableLayoutPanel1.RoundCornerTop = false;
            this.myTableLayoutPanel1.RowCount = 3;
            this.myTableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 49.99999F));
            this.myTableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 27F));
            this.myTableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.myTableLayoutPanel1.Size = new Size(420, 126);
            this.myTableLayoutPanel1.TabIndex = 0;
            // 
            // labelLeft
            // 
            this.labelLeft.AutoSize = true;
            this.labelLeft.Font = new Font("Microsoft YaHei", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.labelLeft.Location = new Point(3, 76);
            this.labelLeft.Name = "labelLeft";
            this.labelLeft.Size = new Size(55, 21);
            this.labelLeft.TabIndex = 0;
            this.labelLeft.Text = "label1";
            // 
            // labelRight
            // 
            this.labelRight.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.labelRight.AutoSize = true;
            this.labelRight.Font = new Font("Microsoft YaHei", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.labelRight.Location = new Point(362, 76);
            this.labelRight.Name = "labelRight";
            this.labelRight.Size = new Size(55, 21);
            this.labelRight.TabIndex = 1;
            this.labelRight.Text = "label2";
            // 
            // labelValue
            // 
            this.labelValue.Anchor = AnchorStyles.Bottom;
            this.labelValue.AutoSize = true;
            this.myTableLayoutPanel1.SetColumnSpan(this.labelValue, 2);
            this.labelValue.Font = new Font("Microsoft YaHei", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.labelValue.Location = new Point(182, 28);
            this.labelValue.Name = "labelValue";
            this.labelValue.Size = new Size(55, 21);
            this.labelValue.TabIndex = 2;
            this.labelValue.Text = "label3";
            // 
            // panelAdjust
            // 
            this.panelAdjust.BackColor = Color.White;
            this.myTableLayoutPanel1.SetColumnSpan(this.panelAdjust, 2);
            this.panelAdjust.Controls.Add(this.buttonOnOff);
            this.panelAdjust.Controls.Add(this.buttonAdjustValue);
            this.panelAdjust.Dock = DockStyle.Fill;
            this.panelAdjust.Location = new Point(3, 52);
            this.panelAdjust.Name = "panelAdjust";
            this.panelAdjust.Size = new Size(414, 21);
            this.panelAdjust.TabIndex = 3;
            this.panelAdjust.Paint += new PaintEventHandler(this.panelAdjust_Paint);
            this.panelAdjust.MouseClick += new MouseEventHandler(this.panelAdjust_MouseClick);
            this.panelAdjust.SizeChanged += new EventHandler(this.panelAdjust_SizeChanged);
            // 
            // buttonOnOff
            // 
            this.buttonOnOff.BackColor = Color.Red;
            this.buttonOnOff.Location = new Point(100, 7);
            this.buttonOnOff.Name = "buttonOnOff";
            this.buttonOnOff.Size = new Size(75, 6);
            this.buttonOnOff.TabIndex = 1;
            this.buttonOnOff.UseVisualStyleBackColor = false;
            // 
            // buttonAdjustValue
            // 
            this.buttonAdjustValue.BackColor = Color.Transparent;
            this.buttonAdjustValue.Image = (Image)resources.GetObject("buttonAdjustValue.Image");
            this.buttonAdjustValue.Location = new Point(77, 0);
            this.buttonAdjustValue.Name = "buttonAdjustValue";
            this.buttonAdjustValue.Size = new Size(26, 21);
            this.buttonAdjustValue.TabIndex = 0;
            this.buttonAdjustValue.UseVisualStyleBackColor = false;
            // 
            // IOAdjust
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.myTableLayoutPanel1);
            this.Name = "IOAdjust";
            this.Size = new Size(420, 126);
            this.myTableLayoutPanel1.ResumeLayout(false);
            this.myTableLayoutPanel1.PerformLayout();
            this.panelAdjust.ResumeLayout(false);
            this.ResumeLayout(false);
        }

    }
}
