using System;
using System.Drawing;
using System.Windows.Forms;

namespace PrisaTia.Views.BaseView
{
    /// <summary>
    /// The title bar of the guided repair's dialogs: the title and a close button.
    /// </summary>
    public class GardetraBaseTitle : UserControl
    {
        public GardetraBaseTitle(string title, int width)
        {
            Width = width;
            Height = 36;
            Dock = DockStyle.Top;
            BackColor = Color.FromArgb(152, 18, 19);
            var close = new Button { Name = "btnClose", Text = "×", Dock = DockStyle.Right, Width = 36, FlatStyle = FlatStyle.Flat, ForeColor = Color.White };
            close.Click += (s, e) => ParentForm?.Close();
            Controls.Add(new Label { Name = "lTitle", Text = title, Dock = DockStyle.Fill, ForeColor = Color.White, TextAlign = ContentAlignment.MiddleLeft });
            Controls.Add(close);
        }
    }

    /// <summary>
    /// A borderless dialog of the given size with its title bar on top and one page below it.
    /// </summary>
    public class GardetraBaseForm : Form
    {
        private readonly Panel pBody = new Panel { Dock = DockStyle.Fill };

        public GardetraBaseForm(string title, GardetraBaseTitle titleControl, int width, int height)
        {
            Text = title;
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(width, height);
            Controls.Add(pBody);
            Controls.Add(titleControl);
        }

        public Control Page { get; private set; }

        public void InitUserControl(Control page)
        {
            Page = page;
            page.Dock = DockStyle.Fill;
            pBody.Controls.Clear();
            pBody.Controls.Add(page);
        }
    }
}
