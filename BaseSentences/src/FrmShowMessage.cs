/*
 * Shows a dialog with the message lines of a ShowMessageStep, an icon for the message kind and one
 * button that closes it. The constructor builds the designer controls first and then assigns the
 * ShowMessageStep property. That setter sets the title, picks the icon and adds one auto-sized
 * label per message to flpMain. On Load those labels get a fixed width and a height scaled by an
 * estimated wrapped line count. The content is then either centered in pelMain or the form height
 * is changed to fit it.
 */
using System;
using System.Windows.Forms;

namespace BaseSentences
{
    public class FrmShowMessage : SIPS.UserControlBase.FrmDialog
    {
        /// <summary>
        /// Set only through the ShowMessageStep property, whose setter also builds the message
        /// labels.
        /// </summary>
        private ShowMessageStep _ShowMessageStep = null;
        /// <summary>
        /// The largest height Load gives the form. Content taller than this scrolls inside pelMain,
        /// which has AutoScroll on.
        /// </summary>
        private const int MaxHeight = 400;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.PictureBox ptbTitle;
        private System.Windows.Forms.Panel pelMain;
        private System.Windows.Forms.FlowLayoutPanel flpMain;

        public ShowMessageStep ShowMessageStep
        {
            get { return _ShowMessageStep; }
            set
            {
                EventBus.CommonEvent.WriteLog(0, "", SYRINEX.Commons.LogKind.Script, "");
                _ShowMessageStep = value;
                // btnOK is hidden, so btnClose is the only way out of the dialog. Its DialogResult
                // is OK.
                this.btnClose.Text = EventBus.CommonEvent.GetString("Soft_Next");//下一步
                this.btnOK.Visible = false;
                // The six designer labels are placeholders and are always hidden. Message lines
                // are added as new labels in flpMain instead.
                for (int i = 1; i < 7; i++)
                {
                    // The lookup is by control name, so it depends on the designer naming these
                    // labels "label1" to "label6" and adding them straight to the form's Controls.
                    this.Controls["label" + i.ToString()].Visible = false;
                }
                this.lblTitle.Text = SYRINEX.Commons.Mediator.Publish("SYRINEX/EcuFunction/ShowName", "").ToString();

                EventBus.CommonEvent.WriteLog(0, this.lblTitle.Text, SYRINEX.Commons.LogKind.Script, "");
                // Any other OperationType leaves ptbTitle without an image.
                if (this._ShowMessageStep.OperationType == EnumMessageType.Error)
                {
                    this.ptbTitle.Image = EventBus.CommonEvent.GetImage("error");
                }
                else if (this._ShowMessageStep.OperationType == EnumMessageType.Information)
                {
                    this.ptbTitle.Image = EventBus.CommonEvent.GetImage("information");
                }
                else if (this._ShowMessageStep.OperationType == EnumMessageType.Warning)
                {
                    this.ptbTitle.Image = EventBus.CommonEvent.GetImage("Waring");
                }

                int messageCount = this._ShowMessageStep.ListMessage.Count;
                if (messageCount > 0)
                {
                    foreach (var message in this._ShowMessageStep.ListMessage)
                    {
                        Label labTemp = new Label();
                        labTemp.BorderStyle = BorderStyle.None;
                        labTemp.AutoSize = true;
                        if (message.Style == EnumMessageStyle.Attention)
                        {
                            // Attention lines are drawn in a dull yellow. All other styles are
                            // drawn in black.
                            labTemp.ForeColor = System.Drawing.Color.FromArgb(170, 170, 55);
                        }
                        else
                        {
                            labTemp.ForeColor = System.Drawing.Color.Black;
                        }
                        // The text comes from the step's resource lookup, not straight from the
                        // message object.
                        labTemp.Text = this._ShowMessageStep.GetResourceString(message);
                        // PreBlank gives a count of leading spaces used to indent the line.
                        int preBlank = DOPStep.ConvertToInt32(message.PreBlank);
                        for (int i = 0; i < preBlank; i++)
                        {
                            labTemp.Text = " " + labTemp.Text;
                        }
                        // flpMain is never cleared, so assigning the property again adds labels
                        // after the existing ones.
                        this.flpMain.Controls.Add(labTemp);

                        EventBus.CommonEvent.WriteLog(0, labTemp.Text, SYRINEX.Commons.LogKind.Script, "");
                    }
                }
                EventBus.CommonEvent.WriteLog(0, "", SYRINEX.Commons.LogKind.Script, "");
            }
        }

        public FrmShowMessage(ShowMessageStep showMessageStep)
        {
            InitializeComponent();
            this.lblTitle.Text = SYRINEX.Commons.Mediator.Publish("SYRINEX/EcuFunction/ShowName", "").ToString();
            // This must follow InitializeComponent, because the setter uses btnClose, btnOK, the
            // labels and flpMain.
            this.ShowMessageStep = showMessageStep;
            this.StartPosition = FormStartPosition.CenterScreen;
        }

        /// <summary>
        /// 关闭
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }


        private void FrmShowMessage_Load(object sender, EventArgs e)
        {
            int height = 0;
            // The cast assumes flpMain holds only the Label controls added by the ShowMessageStep
            // setter.
            foreach (Label item in this.flpMain.Controls)
            {
                // This estimates the wrapped line count from the natural width against the panel
                // width less 25. For example, width 600 on a 320 panel gives ceil(600/295) = 3
                // lines, so 12 px text becomes 36 + 6 = 42.
                int lineCount = (int)Math.Ceiling(item.Width / (decimal)(pelMain.Width - 25));
                int curHeight = item.Height * lineCount;

                // AutoSize is turned off first, because an auto-sized label would otherwise
                // override the width and height set below.
                item.AutoSize = false;
                item.Width = pelMain.Width - 25;
                item.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                item.Height = curHeight + 6;
                height += item.Height;
            }
            // pelMain is anchored on all four sides, so its height here is the room the current
            // form gives the messages.
            int maxheight = this.pelMain.Height;

            // flpMain is auto-sized, so its height follows the labels that were just resized.
            int oldHeightArea = this.flpMain.Height;
            // Content that fits is centered vertically in the panel. Otherwise the form grows.
            if (oldHeightArea < maxheight)
            {
                this.flpMain.Top = (maxheight - oldHeightArea) / 2;
            }
            else
            {
                // This is the part of the form outside pelMain: the title, the borders and the
                // button row. It is kept fixed while the form is resized.
                int _TitleHeight = this.Height - maxheight;

                int _ArearHeight = _TitleHeight + height + 5;
                // Form heights up to 191 are kept. Heights from 192 to 253 become 254. Anything
                // from 254 up jumps straight to MaxHeight, and taller content scrolls inside
                // pelMain.
                if (_ArearHeight > 191)
                {
                    if (_ArearHeight < 254)
                    {
                        _ArearHeight = 254;
                    }
                    else
                    {
                        _ArearHeight = MaxHeight;
                    }
                }
                // This is positive when the form shrinks and negative when it grows. For example,
                // going from 230 to 400 gives -170, so the form and the icon each move up by 85.
                int deltHeight = this.Height - _ArearHeight; 

                this.Height = _ArearHeight;
                // The icon and the form move by half the height change, so the dialog stays
                // centered where it was.
                this.ptbTitle.Top = this.ptbTitle.Top - deltHeight / 2;
                this.Top = this.Top + deltHeight / 2;
            }
        }

        /// <summary>
        /// Disposes the designer component container, if there is one, before the base dialog's own
        /// cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// lblTitle, btnOK and btnPrint come from the base dialog and are only resized or moved
        /// here.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnClose = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.ptbTitle = new System.Windows.Forms.PictureBox();
            this.pelMain = new System.Windows.Forms.Panel();
            this.flpMain = new System.Windows.Forms.FlowLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.ptbTitle)).BeginInit();
            this.pelMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(379, 23);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(291, 160);
            // 
            // btnPrint
            // 
            this.btnPrint.Location = new System.Drawing.Point(5, 160);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnClose.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnClose.ForeColor = System.Drawing.Color.Transparent;
            this.btnClose.Image = BaseSentences.Properties.Resources.back;
            this.btnClose.Location = new System.Drawing.Point(304, 160);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 28);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "下一步";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(59, 42);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "label1";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(59, 67);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "label2";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(59, 92);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(41, 12);
            this.label3.TabIndex = 4;
            this.label3.Text = "label3";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(59, 117);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(41, 12);
            this.label4.TabIndex = 3;
            this.label4.Text = "label4";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(59, 142);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(41, 12);
            this.label5.TabIndex = 8;
            this.label5.Text = "label5";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(59, 167);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(41, 12);
            this.label6.TabIndex = 7;
            this.label6.Text = "label6";
            // 
            // ptbTitle
            // 
            this.ptbTitle.Location = new System.Drawing.Point(20, 88);
            this.ptbTitle.Name = "ptbTitle";
            this.ptbTitle.Size = new System.Drawing.Size(30, 30);
            this.ptbTitle.TabIndex = 12;
            this.ptbTitle.TabStop = false;
            // 
            // pelMain
            // 
            this.pelMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pelMain.AutoScroll = true;
            this.pelMain.Controls.Add(this.flpMain);
            this.pelMain.Location = new System.Drawing.Point(61, 29);
            this.pelMain.Name = "pelMain";
            this.pelMain.Size = new System.Drawing.Size(320, 116);
            this.pelMain.TabIndex = 43;
            // 
            // flpMain
            // 
            this.flpMain.AutoSize = true;
            this.flpMain.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flpMain.Location = new System.Drawing.Point(0, 1);
            this.flpMain.Name = "flpMain";
            this.flpMain.Size = new System.Drawing.Size(100, 13);
            this.flpMain.TabIndex = 0;
            // 
            // FrmShowMessage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 191);
            this.Controls.Add(this.pelMain);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.ptbTitle);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Name = "FrmShowMessage";
            this.Load += new System.EventHandler(this.FrmShowMessage_Load);
            this.Controls.SetChildIndex(this.btnPrint, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.label4, 0);
            this.Controls.SetChildIndex(this.label3, 0);
            this.Controls.SetChildIndex(this.label6, 0);
            this.Controls.SetChildIndex(this.label5, 0);
            this.Controls.SetChildIndex(this.ptbTitle, 0);
            this.Controls.SetChildIndex(this.lblTitle, 0);
            this.Controls.SetChildIndex(this.btnOK, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.Controls.SetChildIndex(this.pelMain, 0);
            ((System.ComponentModel.ISupportInitialize)(this.ptbTitle)).EndInit();
            this.pelMain.ResumeLayout(false);
            this.pelMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
