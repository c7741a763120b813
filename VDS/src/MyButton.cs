/*
 * Draws a flat button entirely from its ImageList, where ImageIndex picks the frame: 0 idle, 1
 * hovered, 2 pressed or selected, 3 a flashing "working" state. Mouse handlers and the Selected
 * setter move ImageIndex between these slots. OnPaint stretches the chosen image over the client
 * area and centres the text on it. Setting Backworking starts a 500 ms timer whose ticks swap slot
 * 3 between a saved copy of its first image and the idle image, so a deselected working button
 * flashes. A click, or Act, hands the button to its ButtonGroup and refreshes the operation path
 * on the main form, and every instance is kept in a shared static list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace VDS
{
    public class MyButton : Button
    {
        /// <summary>
        /// Created on first use by the Timer property, which is the only place it is assigned.
        /// </summary>
        private Timer timer;
        /// <summary>
        /// Tick counter shared with the tick handlers; timer_Tick1 uses its parity to choose which
        /// frame goes into slot 3.
        /// </summary>
        private int round;
        private bool backworking;

        public static List<MyButton> MyButtons
        {
            get { return myButtons; }
        }

        /// <summary>
        /// Builds the timer lazily and wires timer_Tick1 to it, so each 500 ms tick changes the
        /// frame and a full on/off cycle takes one second.
        /// </summary>
        public Timer Timer
        {
            get
            {
                if (timer == null)
                {
                    timer = new Timer();
                    timer.Interval = 500;
                    timer.Tick += timer_Tick1;
                }
                return timer;
            }
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            round++;
            if (ImageIndex == 3)
            {
                if (ImageList.Images.Count == 4)
                {
                    ImageList.Images.Add(ImageList.Images[3]);
                }
                Bitmap bm = new Bitmap(ImageList.Images[0]);
                Bitmap bm2 = new Bitmap(ImageList.Images[4]);
                int n = Math.Abs(round % 21 - 10);
                for (int i = 0; i < bm.Width; i++)
                {
                    for (int j = 0; j < bm.Height; j++)
                    {
                        Color pix = bm.GetPixel(i, j);
                        Color p2 = bm2.GetPixel(i, j);
                        int r = (pix.R * n + p2.R * (10 - n)) / 10;
                        int g = (pix.G * n + p2.G * (10 - n)) / 10;
                        int b = (pix.B * n + p2.B * (10 - n)) / 10;
                        Color c = Color.FromArgb(r, g, b);
                        bm.SetPixel(i, j, c);
                    }
                }
                if (ImageList.Images[3] != null)
                {
                    ImageList.Images[3].Dispose();
                }
                ImageList.Images[3] = bm;
                BackgroundImage = bm;
            }
        }

        private void timer_Tick1(object sender, EventArgs e)
        {
            round++;
            // Only a button showing slot 3 flashes; while selected or hovered, ImageIndex is not 3
            // and a tick only advances round.
            if (ImageIndex == 3)
            {
                // On the first working tick the list holds slots 0 to 3, so slot 3's image is
                // appended as slot 4 to keep the original working frame before slot 3 is
                // overwritten below.
                if (ImageList.Images.Count == 4)
                {
                    ImageList.Images.Add(ImageList.Images[3]);
                }
                // Odd rounds show the saved working frame and even rounds the idle frame: round 1
                // gives slot 4, round 2 slot 0, round 3 slot 4 again.
                if (round % 2 == 1)
                {
                    ImageList.Images[3] = ImageList.Images[4];
                }
                else
                {
                    ImageList.Images[3] = ImageList.Images[0];
                }
                BackgroundImage = ImageList.Images[3];
            }
        }

        /// <summary>
        /// Turning work on only runs the timer; the button moves to slot 3 when Selected is next
        /// set to false, because that setter reads Backworking to choose between 3 and 0.
        /// </summary>
        public bool Backworking
        {
            get { return backworking; }
            set
            {
                backworking = value;
                if (value)
                {
                    Timer.Start();
                }
                else
                {
                    // Checks the field rather than the property so that turning work off does not
                    // create a timer.
                    if(timer !=null)
                    {
                        timer.Stop();
                    }
                }
            }
        }
        /// <summary>
        /// InitializeComponent runs first, so the 126 by 41 size set here replaces the designer's
        /// 121 by 41. Backworking = false goes through the setter while timer is still null, so no
        /// timer is created.
        /// </summary>
        public MyButton()
        {
            InitializeComponent();
            // Double buffering keeps the full-image redraw in OnPaint from flickering.
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            FlatStyle = FlatStyle.Flat;
            FlatAppearance.BorderSize = 0;
            Size = new Size(126, 41);
            ImageIndex = 0;
            Backworking = false;
            myButtons.Add(this);
        }

        /// <summary>
        /// Each constructor call appends its button here, and MyButtons returns this same list.
        /// </summary>
        private static List<MyButton> myButtons = new List<MyButton>();

        //点击后所在的按钮组
        private VDS.Ctrls.ButtonGroup buttonGroup;
        //快捷键
        private Keys shortcutKey;
        //是否是选中状态
        private bool selected = false;
        //是否伪装
        private bool fake = false;

        public VDS.Ctrls.ButtonGroup ButtonGroup
        {
            get { return buttonGroup; }
            set { buttonGroup = value; }
        }

        public Keys ShortcutKey
        {
            get { return shortcutKey; }
            set { shortcutKey = value; }
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            pe.Graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
            Rectangle r = ClientRectangle;
            if (ImageList != null && ImageList.Images != null && ImageIndex >= 0 &&
                ImageIndex <= ImageList.Images.Count)
            {
                // A disabled button whose selection is turned off shows the idle image whatever
                // ImageIndex says.
                if (!Enabled && !selectEnable)
                {
                    Image img = ImageList.Images[0];
                    pe.Graphics.DrawImage(img, ClientRectangle);
                }
                else
                {
                    Image img = ImageList.Images[ImageIndex];
                    pe.Graphics.DrawImage(img, ClientRectangle);
                }
            }
            else
            {
                // Without a usable image list the button is just a plain fill of BackColor.
                using (Brush bg = new SolidBrush(this.BackColor))
                {
                    pe.Graphics.FillRectangle(bg, r);
                }
            }
            // Text is centred from its measured size: on a 126-wide client area, a string 60 wide
            // starts at x = 0 + (126 - 60) / 2 = 33.
            SizeF sizef = pe.Graphics.MeasureString(Text, Font);
            if (Enabled)
            {
                using (Brush ft = new SolidBrush(this.ForeColor))
                {
                    pe.Graphics.DrawString(Text, Font, ft, r.X + (r.Width - sizef.Width) / 2,
                        r.Y + (r.Height - sizef.Height) / 2);
                }
            }
            else
            {
                // Disabled buttons draw their text grey instead of ForeColor.
                using (Brush ft = new SolidBrush(Color.Gray))
                {
                    pe.Graphics.DrawString(Text, Font, ft, r.X + (r.Width - sizef.Width) / 2,
                        r.Y + (r.Height - sizef.Height) / 2);
                }
            }
        }

        private void MyButton_MouseDown(object sender, MouseEventArgs e)
        {
            if (ImageList != null && !fake)
            {
                ImageIndex = 2;
            }
        }

        private void MyButton_MouseEnter(object sender, EventArgs e)
        {
            if (ImageList != null && !fake)
            {
                ImageIndex = 1;
                ForeColor = Color.White;
            }
        }

        private void MyButton_MouseLeave(object sender, EventArgs e)
        {
            if (ImageList != null && !fake && Enabled)
            {
                // A selected button returns to its pressed frame when the mouse leaves, but only
                // while selection is enabled.
                if (selected && selectEnable)
                {
                    ImageIndex = 2;
                    ForeColor = Color.White;
                }
                else
                {
                    ImageIndex = 0;
                    ForeColor = Color.Black;
                }
            }

            // Reassigning Selected reapplies its frame and colour, so a selected button ends on
            // slot 2 and an unselected one on slot 3 or 0 depending on Backworking. This also runs
            // for fake or disabled buttons, which the checks above skip.
            Selected = Selected;
        }

        private bool selectEnable = true;

        public bool SelectEnable
        {
            get { return selectEnable; }
            set { selectEnable = value; }
        }

        public bool Selected
        {
            get { return selected; }
            set
            {
                selected = value;
                if (selected)
                {
                    ImageIndex = 2;
                    ForeColor = Color.White;
                }
                else
                {
                    // A deselected working button goes back to slot 3 so the timer ticks can flash
                    // it.
                    if (Backworking)
                    {
                        ImageIndex = 3;
                    } else
                    {
                        ImageIndex = 0;
                    }
                    ForeColor = Color.Black;
                }
            }
        }

        private void MyButton_MouseUp(object sender, MouseEventArgs e)
        {
            if (ImageList != null && !fake)
            {
                ImageIndex = 1;
            }
        }

        public bool Fake
        {
            get { return fake; }
            set
            {
                fake = value;
                // Fake buttons cannot take focus, and their mouse handlers leave the frame alone.
                // Setting Fake back to false does not restore the Selectable style.
                if (fake)
                {
                    SetStyle(ControlStyles.Selectable, false);
                }
            }
        }

        private void MyButton_MouseClick(object sender, MouseEventArgs e)
        {
            // Fake or disabled buttons, and buttons with no group, skip the group selection and
            // path refresh.
            if (!fake && Enabled && buttonGroup != null)
            {
                buttonGroup.SelectButton = this;
                VDS.Utils.VDSCenter.VDSForm.setOperationPath();
            }
        }

        /// <summary>
        /// Repeats the group selection of MyButton_MouseClick in code, because PerformClick raises
        /// Click but not MouseClick.
        /// </summary>
        public void Act()
        {
            if (!fake && Enabled && buttonGroup != null)
            {
                buttonGroup.SelectButton = this;
                VDS.Utils.VDSCenter.VDSForm.setOperationPath();
            }

            PerformClick();
        }

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码
        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // MyButton
            // 
            this.BackColor = System.Drawing.SystemColors.Control;
            this.FlatAppearance.BorderSize = 0;
            this.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Size = new System.Drawing.Size(121, 41);
            this.UseVisualStyleBackColor = false;
            this.MouseLeave += new System.EventHandler(this.MyButton_MouseLeave);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.MyButton_MouseClick);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MyButton_MouseDown);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.MyButton_MouseUp);
            this.MouseEnter += new System.EventHandler(this.MyButton_MouseEnter);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
