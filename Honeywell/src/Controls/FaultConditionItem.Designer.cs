namespace Honeywell.Controls
{
    partial class FaultConditionItem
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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.tlpFaultCondition = new System.Windows.Forms.TableLayoutPanel();
            this.lDTCs = new System.Windows.Forms.Label();
            this.lCreateTime = new System.Windows.Forms.Label();
            this.lCloseTime = new System.Windows.Forms.Label();
            this.lCorrectiveAction = new System.Windows.Forms.Label();
            this.lPrimaryDTC = new System.Windows.Forms.Label();
            this.lState = new System.Windows.Forms.Label();
            this.lCloseState = new System.Windows.Forms.Label();
            this.lRepeatFault = new System.Windows.Forms.Label();
            this.lVIN = new System.Windows.Forms.Label();
            this.tlpFaultCondition.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpFaultCondition
            // 
            this.tlpFaultCondition.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tlpFaultCondition.ColumnCount = 9;
            this.tlpFaultCondition.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11.11111F));
            this.tlpFaultCondition.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11.11111F));
            this.tlpFaultCondition.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11.11111F));
            this.tlpFaultCondition.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11.11111F));
            this.tlpFaultCondition.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11.11111F));
            this.tlpFaultCondition.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10.97561F));
            this.tlpFaultCondition.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11.69297F));
            this.tlpFaultCondition.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10.54519F));
            this.tlpFaultCondition.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11.11111F));
            this.tlpFaultCondition.Controls.Add(this.lDTCs, 1, 0);
            this.tlpFaultCondition.Controls.Add(this.lCreateTime, 2, 0);
            this.tlpFaultCondition.Controls.Add(this.lCloseTime, 3, 0);
            this.tlpFaultCondition.Controls.Add(this.lCorrectiveAction, 4, 0);
            this.tlpFaultCondition.Controls.Add(this.lPrimaryDTC, 5, 0);
            this.tlpFaultCondition.Controls.Add(this.lState, 6, 0);
            this.tlpFaultCondition.Controls.Add(this.lCloseState, 7, 0);
            this.tlpFaultCondition.Controls.Add(this.lRepeatFault, 8, 0);
            this.tlpFaultCondition.Controls.Add(this.lVIN, 0, 0);
            this.tlpFaultCondition.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tlpFaultCondition.Location = new System.Drawing.Point(4, 0);
            this.tlpFaultCondition.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.tlpFaultCondition.Name = "tlpFaultCondition";
            this.tlpFaultCondition.RowCount = 1;
            this.tlpFaultCondition.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpFaultCondition.Size = new System.Drawing.Size(1394, 74);
            this.tlpFaultCondition.TabIndex = 0;
            // 
            // lDTCs
            // 
            this.lDTCs.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lDTCs.AutoSize = true;
            this.lDTCs.Location = new System.Drawing.Point(159, 0);
            this.lDTCs.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lDTCs.Name = "lDTCs";
            this.lDTCs.Size = new System.Drawing.Size(147, 74);
            this.lDTCs.TabIndex = 0;
            this.lDTCs.Text = "故障";
            this.lDTCs.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lCreateTime
            // 
            this.lCreateTime.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lCreateTime.AutoSize = true;
            this.lCreateTime.Location = new System.Drawing.Point(314, 0);
            this.lCreateTime.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lCreateTime.Name = "lCreateTime";
            this.lCreateTime.Size = new System.Drawing.Size(147, 74);
            this.lCreateTime.TabIndex = 0;
            this.lCreateTime.Text = "创建时间";
            this.lCreateTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lCloseTime
            // 
            this.lCloseTime.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lCloseTime.AutoSize = true;
            this.lCloseTime.Location = new System.Drawing.Point(469, 0);
            this.lCloseTime.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lCloseTime.Name = "lCloseTime";
            this.lCloseTime.Size = new System.Drawing.Size(147, 74);
            this.lCloseTime.TabIndex = 0;
            this.lCloseTime.Text = "关闭时间";
            this.lCloseTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lCorrectiveAction
            // 
            this.lCorrectiveAction.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lCorrectiveAction.AutoSize = true;
            this.lCorrectiveAction.Location = new System.Drawing.Point(624, 0);
            this.lCorrectiveAction.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lCorrectiveAction.Name = "lCorrectiveAction";
            this.lCorrectiveAction.Size = new System.Drawing.Size(147, 74);
            this.lCorrectiveAction.TabIndex = 0;
            this.lCorrectiveAction.Text = "维修方案";
            this.lCorrectiveAction.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lPrimaryDTC
            // 
            this.lPrimaryDTC.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lPrimaryDTC.AutoSize = true;
            this.lPrimaryDTC.Location = new System.Drawing.Point(779, 0);
            this.lPrimaryDTC.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lPrimaryDTC.Name = "lPrimaryDTC";
            this.lPrimaryDTC.Size = new System.Drawing.Size(145, 74);
            this.lPrimaryDTC.TabIndex = 0;
            this.lPrimaryDTC.Text = "主症状";
            this.lPrimaryDTC.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lState
            // 
            this.lState.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lState.AutoSize = true;
            this.lState.Location = new System.Drawing.Point(940, 12);
            this.lState.Margin = new System.Windows.Forms.Padding(12, 12, 12, 12);
            this.lState.Name = "lState";
            this.lState.Size = new System.Drawing.Size(139, 50);
            this.lState.TabIndex = 0;
            this.lState.Text = "故障案例状态";
            this.lState.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lCloseState
            // 
            this.lCloseState.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lCloseState.AutoSize = true;
            this.lCloseState.Location = new System.Drawing.Point(1095, 0);
            this.lCloseState.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lCloseState.Name = "lCloseState";
            this.lCloseState.Size = new System.Drawing.Size(139, 74);
            this.lCloseState.TabIndex = 0;
            this.lCloseState.Text = "关闭状态";
            this.lCloseState.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lRepeatFault
            // 
            this.lRepeatFault.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lRepeatFault.AutoSize = true;
            this.lRepeatFault.Location = new System.Drawing.Point(1242, 0);
            this.lRepeatFault.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lRepeatFault.Name = "lRepeatFault";
            this.lRepeatFault.Size = new System.Drawing.Size(148, 74);
            this.lRepeatFault.TabIndex = 0;
            this.lRepeatFault.Text = "重复故障";
            this.lRepeatFault.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lVIN
            // 
            this.lVIN.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lVIN.AutoSize = true;
            this.lVIN.Location = new System.Drawing.Point(4, 0);
            this.lVIN.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lVIN.MinimumSize = new System.Drawing.Size(315, 46);
            this.lVIN.Name = "lVIN";
            this.lVIN.Size = new System.Drawing.Size(315, 74);
            this.lVIN.TabIndex = 0;
            this.lVIN.Text = "VIN";
            this.lVIN.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FaultConditionItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlpFaultCondition);
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "FaultConditionItem";
            this.Size = new System.Drawing.Size(1394, 74);
            this.tlpFaultCondition.ResumeLayout(false);
            this.tlpFaultCondition.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tlpFaultCondition;
        private System.Windows.Forms.Label lVIN;
        private System.Windows.Forms.Label lDTCs;
        private System.Windows.Forms.Label lCreateTime;
        private System.Windows.Forms.Label lCloseTime;
        private System.Windows.Forms.Label lCorrectiveAction;
        private System.Windows.Forms.Label lPrimaryDTC;
        private System.Windows.Forms.Label lState;
        private System.Windows.Forms.Label lCloseState;
        private System.Windows.Forms.Label lRepeatFault;
    }
}
