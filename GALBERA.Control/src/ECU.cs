/*
 * A user control with a name label on the left and a status label on the right keeps the two split
 * roughly 70/30 across its width whenever its size or font changes. Name and Status read and write
 * the labels' text directly, and a click on either label is raised as the control's own Click.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GALBERA.Control
{
    public partial class ECU : UserControl
    {
        private Size ECUSize = new Size(30, 10);
        private Color ECUBackColor = Color.White;
        private Color ECUMouseMoveColor = Color.White;
        private BorderStyle ECULastBorderStyle;
        private string ECUPopMsg = "";
        public ECU()
        {
            this.InitializeComponent();
            this.Change_ContentSize();
        }
        public ECU(Size Size)
        {
            InitializeComponent();
            // Assigning Size raises SizeChanged when the value differs, which already re-lays out
            // the labels; the next call covers an unchanged size.
            this.Size = Size;
            this.Change_ContentSize();
            this.ECUSize = Size;
        }
        /// <summary>
        /// Hides the inherited control Name, so this reads and writes the name label's text
        /// instead.
        /// </summary>
        [Browsable(true)]
        public String Name
        {
            get
            {
                return this.ECUName.Text;
            }
            set
            {
                this.ECUName.Text = value;
            }
        }
        /// <summary>The family name the scan page made this button for (Name shows the display form).</summary>
        public string Name2 { get; set; }
        [Browsable(true)]
        public String Status
        {
            get
            {
                return this.ECUStatus.Text;
            }
            set
            {
                this.ECUStatus.Text = value;
            }
        }
        [Browsable(true)]
        public Color ControlBackColor
        {
            get
            {
                return this.ECUBackColor;
            }
            set
            {
                this.ECUBackColor = value;
                // The labels set no BackColor of their own, so they take this color from the
                // control.
                this.BackColor = ECUBackColor;
            }
        }
        [Browsable(true)]
        public Color MouseMoveColor
        {
            get
            {
                return this.ECUMouseMoveColor;
            }
            set
            {
                this.ECUMouseMoveColor = value;
            }
        }
        [Browsable(true)]
        public String PopMsg
        {
            get
            {
                return this.ECUPopMsg;
            }
            set
            {
                this.ECUPopMsg = value;
            }
        }
        private void Change_ContentSize()
        {
            this.ECUStatus.Location = new Point(0, 0);
            // The name label gets 7/10 of the width by integer division, and the status label
            // takes the rest: at 140 wide, the name label is 98 and the status label starts at x
            // 98 with width 42.
            this.ECUName.Size = new Size(this.Size.Width * 7 / 10, this.Size.Height);
            this.ECUStatus.Location = new Point(this.ECUName.Size.Width, 0);
            this.ECUStatus.Size = new Size(this.Size.Width - this.ECUName.Size.Width, this.Size.Height);
        }
        private void Change_ContentFont()
        {
            // Each label has its own font from the designer, so it does not inherit the control's
            // font; copying keeps them in step.
            this.ECUName.Font = this.Font;
            this.ECUStatus.Font = this.Font;
        }
        private void ECU_SizeChanged(object sender, EventArgs e)
        {
            this.ECUSize = this.Size;
            this.Change_ContentSize();
        }
        private void ECU_FontChanged(object sender, EventArgs e)
        {
            this.Change_ContentFont();
            this.Change_ContentSize();
        }
        private void ECUName_Click(object sender, EventArgs e)
        {
            // A click on either label is passed on as the control's own Click.
            OnClick(e);
        }
        private void ECUStatus_Click(object sender, EventArgs e)
        {
            OnClick(e);
        }
    }
}
