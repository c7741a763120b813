/*
 * Provides a flat, borderless button whose whole face is a stretched yellow star image.
 */
using System.Windows.Forms;

namespace Honeywell.Controls
{
    public sealed class StarButton : Button
    {
        private System.Drawing.Image _originalBackgroundImage;
        private System.ComponentModel.IContainer components;

        public StarButton()
        {
            InitializeComponent();
            BackgroundImage = Properties.Resources.Yellow_Star_white;
            //设置按钮背景图片的布局方式；
            BackgroundImageLayout = ImageLayout.Stretch;
            //设置按钮的样式
            FlatStyle = FlatStyle.Flat;
            //设置按钮的边框大小为0；
            FlatAppearance.BorderSize = 0;

        }

        /// <summary>
        /// Releases the components container only on an explicit Dispose, not from a finalizer,
        /// then lets the base Button free its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
        }

    }
}
