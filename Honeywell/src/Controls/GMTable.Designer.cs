namespace VDS.Ctrls
{
    partial class MyTable
    {
        /// <summary> 
        /// 设计器所需的变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolTip toolTip;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true。</param>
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
            this.components = new System.ComponentModel.Container();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // MyTable
            // 
            this.AutoScroll = true;
            this.AutoSize = true;
            this.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.CellPaint += new System.Windows.Forms.TableLayoutCellPaintEventHandler(this.MyTable_CellPaint);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.MyTable_MouseMove);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.MyTable_MouseClick);
            this.SizeChanged += new System.EventHandler(this.MyTable_SizeChanged);
            this.ClientSizeChanged += new System.EventHandler(this.MyTable_ClientSizeChanged);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
