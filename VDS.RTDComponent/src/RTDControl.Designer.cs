namespace VDS.RTDComponent
{
    partial class RTDControl
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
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
			this.tabControlViewContainer = new VDS.MyTabControl();
			this.tabPageTabularContainer = new System.Windows.Forms.TabPage();
			this.tabPageGraphicContainer = new System.Windows.Forms.TabPage();
			this.tabControlViewContainer.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControlViewContainer
			// 
			this.tabControlViewContainer.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
			this.tabControlViewContainer.Controls.Add(this.tabPageTabularContainer);
			this.tabControlViewContainer.Controls.Add(this.tabPageGraphicContainer);
			this.tabControlViewContainer.DisplayAdjust = new System.Windows.Forms.Padding(-4, -5, 4, 4);
			this.tabControlViewContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControlViewContainer.ItemSize = new System.Drawing.Size(0, 30);
			this.tabControlViewContainer.Location = new System.Drawing.Point(0, 0);
			this.tabControlViewContainer.Margin = new System.Windows.Forms.Padding(0);
			this.tabControlViewContainer.Name = "tabControlViewContainer";
			this.tabControlViewContainer.SelectedIndex = 0;
			this.tabControlViewContainer.Size = new System.Drawing.Size(276, 152);
			this.tabControlViewContainer.TabIndex = 0;
			// 
			// tabPageTabularContainer
			// 
			this.tabPageTabularContainer.Location = new System.Drawing.Point(0, 29);
			this.tabPageTabularContainer.Name = "tabPageTabularContainer";
			this.tabPageTabularContainer.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageTabularContainer.Size = new System.Drawing.Size(276, 123);
			this.tabPageTabularContainer.TabIndex = 0;
			this.tabPageTabularContainer.Text = "TabularContainer";
			this.tabPageTabularContainer.UseVisualStyleBackColor = true;
			// 
			// tabPageGraphicContainer
			// 
			this.tabPageGraphicContainer.Location = new System.Drawing.Point(0, 0);
			this.tabPageGraphicContainer.Name = "tabPageGraphicContainer";
			this.tabPageGraphicContainer.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageGraphicContainer.Size = new System.Drawing.Size(227, 138);
			this.tabPageGraphicContainer.TabIndex = 1;
			this.tabPageGraphicContainer.Text = "GraphicContainer";
			this.tabPageGraphicContainer.UseVisualStyleBackColor = true;
			// 
			// RTDControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tabControlViewContainer);
			this.Name = "RTDControl";
			this.Size = new System.Drawing.Size(276, 152);
			this.tabControlViewContainer.ResumeLayout(false);
			this.ResumeLayout(false);

        } 
		#endregion

		private VDS.MyTabControl tabControlViewContainer;
		private System.Windows.Forms.TabPage tabPageTabularContainer;
		private System.Windows.Forms.TabPage tabPageGraphicContainer;
    }
}
