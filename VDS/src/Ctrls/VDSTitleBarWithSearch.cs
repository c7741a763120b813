/*
 * Draws a title bar from three image-backed cells, with the title on the left and, when built with
 * a RealTimeDisplayPage, a search box in the middle. Each text change in the box is forwarded as a
 * filter to the page's RefreshmyTableAllParameter, except the grey placeholder text. Textbox_Leave
 * puts the placeholder back when the box is left empty and records in textboxHasText whether real
 * text remains. Textbox_Enter reads that flag to decide whether to clear the box.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using VDS.Common.Forms;
using VDS.Pages;

namespace VDS.Ctrls
{
    public class VDSTitleBarWithSearch : BaseUserControl
    {
        /// <summary>
        /// False until Textbox_Leave sees non-empty text, so the first Enter clears the box.
        /// </summary>
        private bool textboxHasText;
        private IContainer components;
        private MyTableLayoutPanel tableLayoutPanel1;
        private MyTableLayoutPanel panel3;
        private MyTableLayoutPanel tableLayoutPanel2;
        private MyTableLayoutPanel tableLayoutPanel3;
        private Label label1;
        private TextBox textBox1;

        public string Title
        {
            get { return label1.Text; }
            set { label1.Text = value; }
        }

        /// <summary>
        /// Stays null when the parameterless constructor is used.
        /// </summary>
        private RealTimeDisplayPage realTimeDisplayPage;

        public VDSTitleBarWithSearch()
        {
            InitializeComponent();

            this.label1.ForeColor = Color.White;
            // Without a page to filter, the search box stays hidden.
            this.textBox1.Visible = false;
        }

        public VDSTitleBarWithSearch(RealTimeDisplayPage RealtimeDisplay)
        {
            InitializeComponent();

            this.label1.ForeColor = Color.White;
            // TextChanged forwards the filter to this page.
            this.textBox1.Visible = true;

            this.realTimeDisplayPage = RealtimeDisplay;
        }


        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            // 取得输入值
            TextBox tb = sender as TextBox;
            // MaxLength of 20 caps the filter at 20 characters.
            string filter = tb.Text;

            // The grey placeholder is not used as a filter, and neither is typing that exact text.
            if (filter.Equals("请输入查询条件..."))
                return;

            // Clearing the placeholder on Enter raises this with an empty string, which is passed
            // on as the filter.
            this.realTimeDisplayPage.RefreshmyTableAllParameter(filter);

        }

        /// <summary>
        /// 鼠标光标进入查询框
        /// </summary>
        private void Textbox_Enter(object sender, EventArgs e)
        {
            // The box is cleared only while it shows the placeholder, so typed text survives
            // leaving and coming back.
            if (!textboxHasText)
            {
                textBox1.Text = "";
            }

            // Restores the regular black style that Textbox_Leave replaced with grey italic.
            textBox1.Font = new System.Drawing.Font("宋体", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            textBox1.ForeColor = System.Drawing.Color.Black;
        }
        /// <summary>
        /// 鼠标光标离开查询框
        /// </summary>
        private void Textbox_Leave(object sender, EventArgs e)
        {
            // An empty box gets the placeholder back in grey italic. The flag tells Enter whether
            // to clear it.
            if (textBox1.Text == "")
            {
                // This assignment raises TextChanged, which skips the placeholder, so the page
                // keeps the empty filter sent when the text was deleted.
                textBox1.Text = "请输入查询条件...";
                textBox1.ForeColor = System.Drawing.Color.LightGray;
                textBox1.Font = new System.Drawing.Font("宋体", 9.0F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, 134);

                textboxHasText = false;
            }
            else
            {
                textboxHasText = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Three columns: an 80-pixel title cell, a stretching middle cell holding the search box,
        /// and a 10-pixel end cap; the box starts hidden and its TextChanged, Enter and Leave
        /// handlers are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new MyTableLayoutPanel();
            this.panel3 = new MyTableLayoutPanel();
            this.tableLayoutPanel2 = new MyTableLayoutPanel();
            this.textBox1 = new TextBox();
            this.tableLayoutPanel3 = new MyTableLayoutPanel();
            this.label1 = new Label();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = Color.FromArgb(240, 240, 212);
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 80F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 110F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 10F));
            this.tableLayoutPanel1.Controls.Add(this.panel3, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel3, 0, 0);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point(0, 0);
            this.tableLayoutPanel1.Margin = new Padding(0);
            this.tableLayoutPanel1.MyShowBorder = true;
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RoundCornerBottom = false;
            this.tableLayoutPanel1.RoundCornerTop = false;
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new Size(210, 24);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // panel3
            // 
            this.panel3.BackColor = Color.Transparent;
            this.panel3.BackgroundImage = Properties.Resources.BlueR20X25;
            this.panel3.BackgroundImageLayout = ImageLayout.None;
            this.panel3.ColumnCount = 1;
            this.panel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20F));
            this.panel3.Dock = DockStyle.Fill;
            this.panel3.Location = new Point(200, 0);
            this.panel3.Margin = new Padding(0);
            this.panel3.MyShowBorder = false;
            this.panel3.Name = "panel3";
            this.panel3.RoundCornerBottom = false;
            this.panel3.RoundCornerTop = false;
            this.panel3.Size = new Size(10, 24);
            this.panel3.TabIndex = 2;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.BackColor = Color.Transparent;
            this.tableLayoutPanel2.BackgroundImage = Properties.Resources.BlueM20X25;
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel2.Controls.Add(this.textBox1, 0, 0);
            this.tableLayoutPanel2.Dock = DockStyle.Fill;
            this.tableLayoutPanel2.Location = new Point(80, 0);
            this.tableLayoutPanel2.Margin = new Padding(0);
            this.tableLayoutPanel2.MyShowBorder = false;
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RoundCornerBottom = false;
            this.tableLayoutPanel2.RoundCornerTop = false;
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel2.Size = new Size(120, 24);
            this.tableLayoutPanel2.TabIndex = 3;
            // 
            // textBox1
            // 
            this.textBox1.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.textBox1.Location = new Point(3, 3);
            this.textBox1.MaxLength = 20;
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new Size(114, 21);
            this.textBox1.TabIndex = 3;
            this.textBox1.Visible = false;
            this.textBox1.TextChanged += new EventHandler(this.textBox1_TextChanged);
            this.textBox1.Enter += new EventHandler(this.Textbox_Enter);
            this.textBox1.Leave += new EventHandler(this.Textbox_Leave);
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.BackColor = Color.Transparent;
            this.tableLayoutPanel3.BackgroundImage = Properties.Resources.BlueL20X25;
            this.tableLayoutPanel3.BackgroundImageLayout = ImageLayout.None;
            this.tableLayoutPanel3.ColumnCount = 1;
            this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel3.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel3.Dock = DockStyle.Fill;
            this.tableLayoutPanel3.Location = new Point(0, 0);
            this.tableLayoutPanel3.Margin = new Padding(0);
            this.tableLayoutPanel3.MyShowBorder = false;
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RoundCornerBottom = false;
            this.tableLayoutPanel3.RoundCornerTop = false;
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            this.tableLayoutPanel3.Size = new Size(80, 24);
            this.tableLayoutPanel3.TabIndex = 4;
            // 
            // label1
            // 
            this.label1.Anchor = AnchorStyles.Left;
            this.label1.AutoSize = true;
            this.label1.BackColor = Color.Transparent;
            this.label1.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new Point(5, 1);
            this.label1.Margin = new Padding(5, 0, 0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(42, 21);
            this.label1.TabIndex = 2;
            this.label1.Text = "Title";
            this.label1.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // VDSTitleBarWithSearch
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "VDSTitleBarWithSearch";
            this.Size = new Size(210, 24);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
