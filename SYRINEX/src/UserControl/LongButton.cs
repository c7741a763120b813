/*
 * A flat button that swaps among three caller-supplied images for normal, hover and selected
 * states, and keeps one fixed font. The image shown depends on the Selected property, which mouse
 * events set. Pressing the button marks it selected and, when it belongs to a LongButtonGroup, the
 * group deselects the button it held before.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Syrinex.UserControl
{
	/// <summary>
	/// Summary description for LongButton.
	/// </summary>
	public class LongButton : Button
	{
        #region 控件的重大
        /// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components =null;

		/// <summary>
		/// These images are public fields that the caller must assign. Any image left null shows no
		/// picture in that state.
		/// </summary>
		public Image overImage = null;
        public Image clickImage = null;
		public Image normalImage = null;

		public LongButton()
		{
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            // normalImage is still null at this point, so the button shows no image until Selected
            // is set or the mouse enters it.
            this.Image = this.normalImage;
			this.FontChanged += new EventHandler(LongButton_FontChanged);
            // The font field is initialized before the constructor body runs, so this assigns a
            // real font.
            this.Font = this.font;
		}

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if(disposing && null != components)
            {
                components.Dispose();
            }
            base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// LongButton
			// 
			this.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.Font = new System.Drawing.Font("Microsoft YaHei", (float) 12, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
            this.Size = new System.Drawing.Size(487, 61);
			this.MouseLeave += new System.EventHandler(LongButton_MouseLeave);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(LongButton_MouseDown);
			this.MouseEnter += new System.EventHandler(LongButton_MouseEnter);
			this.ResumeLayout(false);
		}
		#endregion
		#endregion

		#region 自定义变量、属性
		private Font font = new Font("Microsoft YaHei", 12, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);

		public bool Selected
		{
			set
			{
				// The setter always reapplies the image for the chosen state, so assigning the
				// current value again still refreshes the picture.
				selected = value;
				if(value)
				{
					this.ForeColor = Color.White;
					this.Image = clickImage;
				}
				else
				{
					this.ForeColor = Color.White;
					this.Image = normalImage;
				}
			}
			get {return selected;}
		}
        private bool selected = false;

        public LongButtonGroup ButtonGroup
        {
            set { buttonGroup = value; }
            get { return buttonGroup; }
        }
        private LongButtonGroup buttonGroup = null;
		#endregion

		#region 控件事件
		private void LongButton_FontChanged(object sender, EventArgs e)
		{
            // Any font change is reverted to the private font, which keeps the button's font
            // effectively fixed. Font equality compares the font's properties, so an equal font
            // does not trigger another assignment.
            if (!this.Font.Equals(this.font))
                this.Font = this.font;
		}

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }

		private void LongButton_MouseEnter(object sender, EventArgs e)
		{
			this.Image = overImage;
			this.Cursor = Cursors.Hand;
            this.ForeColor = Color.White;
		}

		private void LongButton_MouseLeave(object sender,	EventArgs e)
		{
			// Re-assigning Selected replaces the hover image with the normal or selected image.
			Selected = Selected;
			this.Cursor = Cursors.Default;

            if (selected)
            {
                this.ForeColor = Color.White;

            }
            else
            {
                this.ForeColor = Color.White;
               
            }
		}

		private void LongButton_MouseDown(object sender,System.Windows.Forms.MouseEventArgs e)
		{
            Selected = true;
            // A button that was never added to a group skips the group update, because buttonGroup
            // is still null.
            if (this.buttonGroup != null)
                this.buttonGroup.SelectButton = this;
            this.Image = this.clickImage;
            this.ForeColor = Color.White;
		}

        private void SetLongBottonGroup(LongButton ctl)
        { 
            
        }
		#endregion
    }
}
