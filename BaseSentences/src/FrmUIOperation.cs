/*
 * Shows one operation step as a dialog. SetUIOperationStep turns the step's ordered operations
 * into rows of a single-column table: consecutive messages are merged into one label, and each
 * data input gets its own panel whose Tag holds the input definition. The Load handler then
 * shrinks or grows the form to fit those rows and re-centres it. On Next, the tagged panels are
 * found again through their Tag, the user's entries are written back into each input's referenced
 * variable, and a summary goes to the step's root log; Exit logs the cancel and closes with
 * Cancel.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SIPS.UserControlBase;
using System.Drawing;
using SYRINEX.Commons;
using EventBus;

namespace BaseSentences
{
    public partial class FrmUIOperation : FrmDialog
    {
        /// <summary>
        /// Font size parsed from the step; 0 means keep each control's default size, since every
        /// font override below is guarded by FontSize != 0.
        /// </summary>
        float FontSize = 0;
        /// <summary>
        /// The step being shown; Next uses it to resolve resource strings and to reach RootStep for
        /// the final log.
        /// </summary>
        UIOperationStep _UIOperationStep = null;
        /// <summary>
        /// Set to true by SetUIOperationStep as soon as any InputData operation is built, and never
        /// reset here; it gates both the re-measuring in Load and the value collection in Next.
        /// </summary>
        bool haveInput = false;                //是否存在需要输入数据的情况   

        //定义常量 MaxHeight=500 和 MinHeight = 191

        const int MaxHeight = 500;
        /// <summary>
        /// Lower bound for the shrinking loop in Load: the form stops shrinking once the next
        /// height would fall below this.
        /// </summary>
        const int MinHeight = 191;
        /// <summary>
        /// Sum of the heights of all controls directly in tlpMain, recomputed before each use
        /// rather than kept current.
        /// </summary>
        int totalHeight = 0;
        /// <summary>
        /// The previously processed operation, used to detect two NewLine operations in a row; as a
        /// field it keeps its value from one SetUIOperationStep call to the next.
        /// </summary>
        private UIOperationStep.MessageAndInput lastOperation;

        /// <summary>
        /// Builds the form without a step, so _UIOperationStep stays null and the designer's
        /// flpBase stays in the table.
        /// </summary>
        public FrmUIOperation()
        {                  
            InitializeComponent();
            btnOK.Visible = false;
        }

        /// <summary>
        /// The font size parsed here is parsed again by SetUIOperationStep, which falls back to 0
        /// rather than 9 on failure, so the 9 does not survive when parsing fails.
        /// </summary>
        public FrmUIOperation(UIOperationStep value)
        {
            try
            {
                FontSize = float.Parse(value.FontSize);
            }
            catch
            {
                FontSize = 9;
            }
                     
            InitializeComponent();
            // The title comes from the ShowName request on the mediator and is requested again
            // inside SetUIOperationStep.
            lblTitle.Text = Mediator.Publish("SYRINEX/EcuFunction/ShowName", "").ToString();
            btnOK.Visible = false;
            SetUIOperationStep(value);
        }

        /// <summary>
        /// Rebuilds the table from the step's operations in order, logging each finished line of
        /// message text to the debug log as it goes.
        /// </summary>
        public void SetUIOperationStep(UIOperationStep value)
        {
            try
            {
                FontSize = float.Parse(value.FontSize);
            }
            catch
            {
                FontSize = 0;
            }


            // The flags are compared to "TRUE" ignoring case; an exception from one flag, such as
            // a null string, is swallowed and skips the flags after it, leaving those buttons
            // visible.
            try
            {
                if (value.ExitButtonInvisible.ToUpper() == "TRUE")
                {
                    btnExit.Visible = false;
                }
                if (value.PringButtonInvisible.ToUpper() == "TRUE")
                {
                    btnPrint.Visible = false;
                }
                if (value.NextButtonInvisible.ToUpper() == "TRUE")
                {
                    btnNext.Visible = false;
                }
            }
            catch
            {
            }
            EventBus.CommonEvent.WriteLog(0, "", LogKind.Debug, "");
          
            _UIOperationStep = value;
            
            NewLabel lbl = null;

            // Only Error, Information and Warning set an icon; any other type leaves ptbTitle's
            // image unchanged.
            if (_UIOperationStep.OperationType == UIOperationStep.EnumOperationType.Error)
            {
                ptbTitle.Image = CommonEvent.GetImage("error");
            }
            else if (_UIOperationStep.OperationType == UIOperationStep.EnumOperationType.Information)
            {
                ptbTitle.Image = CommonEvent.GetImage("information");
            }
            else if (_UIOperationStep.OperationType == UIOperationStep.EnumOperationType.Warning)
            {
                ptbTitle.Image = CommonEvent.GetImage("Waring");
            }
            btnExit.Text = CommonEvent.GetString("Soft_Quit");
            btnNext.Text = CommonEvent.GetString("Soft_Next");
            // Clearing the table first lets a repeated call start from empty, and it also removes
            // the designer's flpBase.
            tlpMain.RowCount = 0;
            tlpMain.Controls.Clear();
            tlpMain.RowStyles.Clear();
         
            lblTitle.Text = Mediator.Publish("SYRINEX/EcuFunction/ShowName", "").ToString();
            EventBus.CommonEvent.WriteLog(0, lblTitle.Text, LogKind.Debug, "");

            // Shifts every operation's row down by one when the information header takes row 0.
            int rowIndex = 0;
            // The optional header is a bold blue label with 5 pixels of bottom padding, replaced
            // by the step's font size when one was given.
            if (_UIOperationStep.InformationResource.Length > 0)
            {
                NewLabel nl= new NewLabel();
                nl.Font = new Font("宋体", 12, FontStyle.Bold);
                nl.ForeColor = Color.Blue;
                nl.Padding = new Padding(0, 0, 0, 5);
                if (FontSize != 0)
                {
                    nl.Font = new Font(nl.Font.FontFamily, this.FontSize, nl.Font.Style);
                }
                nl.Text = _UIOperationStep.GetResourceString(_UIOperationStep.InformationResource);
                nl.AutoSize = true;              
                this.tlpMain.Controls.Add(nl, 0, 0);
                rowIndex++;
            }
            // lbl holds the line currently being filled: Message appends to it, NewLine ends it,
            // and InputData starts its own panel.
            for (int i = 0; i < _UIOperationStep.Operations.Count; i++)
            {
                UIOperationStep.MessageAndInput mai = _UIOperationStep.Operations[i];
                switch (mai.MessageAndInputType)
                {                    
                    case (UIOperationStep.EnumMessageAndInputType.Message):
                        UIOperationStep.UIMessage m = mai as UIOperationStep.UIMessage;
                        // A new label is created only when no line is open; it is placed at row i
                        // + rowIndex, so rows follow operation positions and a message appended to
                        // an open line uses no row of its own.
                        if (lbl == null)
                        {
                            lbl = new NewLabel();
                            lbl.Padding = new Padding(0, 5, 0, 5);
                            lbl.AutoSize = true;
                            lbl.Text = "";
                            if (FontSize != 0)
                            {
                                lbl.Font = new Font(lbl.Font.FontFamily, this.FontSize, lbl.Font.Style);
                            }
                            // The colour comes from the first message of a line; later messages
                            // appended to the same label keep it.
                            if (m.Style == UIOperationStep.EnumMessageStyle.Attention)
                            {
                                lbl.ForeColor = Color.FromArgb(170, 170, 55);
                            }
                            else
                            {
                                lbl.ForeColor = Color.Black;
                            }
                            //*************在表格中添加一行
                            this.tlpMain.Controls.Add(lbl, 0, i + rowIndex);                            
                            this.tlpMain.RowStyles.Add(new RowStyle());

                        }
                        // PreBlank spaces go before each message. Example: "A" with PreBlank 0
                        // followed by "B" with PreBlank 2 gives the label text "A  B".
                        int preBlank = DOPStep.ConvertToInt32(m.PreBlank);
                        for(int iblank=0; iblank< preBlank; iblank++)
                        {
                            lbl.Text += " ";
                        }
                        lbl.Text += _UIOperationStep.GetResourceString(m);
                        break;
                    case (UIOperationStep.EnumMessageAndInputType.NewLine):
                        if (lbl != null && lbl.Text.Length > 0)
                        {
                            EventBus.CommonEvent.WriteLog(0, lbl.Text, LogKind.Debug, "");
                        }
                        
                        // A single NewLine only ends the open line; a NewLine directly after
                        // another NewLine also adds an empty label row, which shows as a blank
                        // line. Example: Message, NewLine, NewLine, Message gives a text row, an
                        // empty row, then a text row.
                        if (lastOperation!=null && lastOperation.MessageAndInputType== UIOperationStep.EnumMessageAndInputType.NewLine)
                        {
                            lbl = new NewLabel();                            
                            lbl.AutoSize = true;
                            lbl.Text = "";
                            if (FontSize != 0)
                            {
                                lbl.Font = new Font(lbl.Font.FontFamily, this.FontSize, lbl.Font.Style);
                            }
                            //*************在表格中添加一行
                            this.tlpMain.Controls.Add(lbl, 0, i + rowIndex);
                            this.tlpMain.RowStyles.Add(new RowStyle());
                        }
                        // Closing the line makes the next Message create a fresh label.
                        lbl = null;
                        break;
                    case (UIOperationStep.EnumMessageAndInputType.InputData):
                         //每次输入前，将之前的字符串写入日志
                        if (lbl != null && lbl.Text.Length > 0)
                        {
                            EventBus.CommonEvent.WriteLog(0, lbl.Text, LogKind.Debug, "");
                        }
                        // Any pending line is closed before the input panel, so its text is not
                        // mixed with the input's controls.
                        haveInput = true;
                        lbl = null;

                        UIOperationStep.UIInputData _UIInputData = mai as UIOperationStep.UIInputData;
                        FlowLayoutPanel flpinput = new FlowLayoutPanel();
                        flpinput.Name = _UIInputData.ID;
                        // The Tag is how btnNext_Click and FrmUIOperation_Load find input panels
                        // among the table's controls and read their definitions.
                        flpinput.Tag = _UIInputData;
                        flpinput.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                        flpinput.AutoSize = true;
                        flpinput.AutoScroll = false;
                        flpinput.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
                        flpinput.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
                        flpinput.Margin = new Padding(0, 0, 0, 0);
                        flpinput.Padding = new Padding(0, 0, 0, 0);
                        //添加tlpMain
                        this.tlpMain.Controls.Add(flpinput, 0, i + rowIndex);
                        this.tlpMain.RowStyles.Add(new RowStyle());
                        // The tip is shown as an empty spacer label followed by a label with the
                        // resolved tip text.
                        if (_UIInputData.TipResource.Length > 0)
                        {
                            lbl = new NewLabel();
                            lbl.AutoSize = true;
                            lbl.Text = "";
                            if (FontSize != 0)
                            {
                                lbl.Font = new Font(lbl.Font.FontFamily, this.FontSize, lbl.Font.Style);
                            }
                            flpinput.Controls.Add(lbl);
                            NewLabel l = new NewLabel();
                            l.Text = _UIOperationStep.GetResourceString(_UIInputData.TipResource);
                            if (FontSize != 0)
                            {
                                l.Font = new Font(l.Font.FontFamily, this.FontSize, l.Font.Style);
                            }
                            l.AutoSize = true;
                            flpinput.Controls.Add(l);
                        }
                        //文本框形式
                        if (_UIInputData.InputType == UIOperationStep.EnumInputType.TextBox)
                        {
                            // lbl ends up pointing at a spacer label inside the input panel, so a
                            // Message that directly follows this input appends to that spacer
                            // rather than starting a new table row.
                            lbl = new NewLabel();
                            lbl.AutoSize = true;
                            lbl.Text = "";
                            if (FontSize != 0)
                            {
                                lbl.Font = new Font(lbl.Font.FontFamily, this.FontSize, lbl.Font.Style);
                            }
                            flpinput.Controls.Add(lbl);
                            this.tlpMain.RowStyles.Add(new RowStyle());
                            TextBox tb = new TextBox();
                            tb.Width = 150;
                            tb.Margin = new Padding(5, 0, 0, 0);
                            tb.Padding = new Padding(0, 0, 0, 0);
                            // The box is prefilled with the current value of the referenced
                            // variable.
                            tb.Text = DOPStep.ConvertToString(_UIInputData.DOPStepRef.Value);
                            flpinput.Controls.Add(tb);
                        }
                        //单选条框形式
                        else if (_UIInputData.InputType == UIOperationStep.EnumInputType.RadioBox)
                        {
                            // The first option is checked to begin with; an option equal to
                            // DefaultValue_Resource takes the check over. Example: Values a, b, c
                            // with default b: a is checked, then unchecked when b is reached, and
                            // b stays checked.
                            int j = 0;
                            RadioButton rbDefault = null;
                            foreach (string option in _UIInputData.Values)
                            {

                                string _value = option;
                                RadioButton rb = new RadioButton();
                                if (j == 0)
                                {
                                    rbDefault = rb;
                                    rb.Checked = true;
                                }
                                rb.Text = _UIOperationStep.GetResourceString(_value);
                                rb.AutoSize = false;
                                rb.Margin = new Padding(20, 3, 3, 3);
                                if (_value == _UIInputData.DefaultValue_Resource)
                                {
                                    if (rbDefault != null)
                                    {
                                        rbDefault.Checked = false;
                                    }
                                    rb.Checked = true;
                                    rbDefault = rb;
                                }
                                flpinput.Controls.Add(rb);
                                j++;
                                rb.CheckAlign = ContentAlignment.TopLeft;
                                rb.TextAlign = ContentAlignment.TopLeft;
                                // SetHeight reads the parent's width, so it must run after the
                                // control is added to flpinput.
                                SetHeight(rb);
                            }
                        }
                        //复选矿形式
                        else if (_UIInputData.InputType == UIOperationStep.EnumInputType.CheckBox)
                        {
                            foreach (string option in _UIInputData.Values)
                            {

                                string _value = option;
                                // Check boxes start unchecked, except the one whose option equals
                                // DefaultValue_Resource.
                                CheckBox rb = new CheckBox();
                                rb.Text = _UIOperationStep.GetResourceString(_value);
                                rb.AutoSize = false;
                                rb.Margin = new Padding(20, 3, 3, 3);
                                if (_value == _UIInputData.DefaultValue_Resource)
                                {
                                    rb.Checked = true;
                                }
                                flpinput.Controls.Add(rb);
                                rb.CheckAlign = ContentAlignment.TopLeft;
                                rb.TextAlign = ContentAlignment.TopLeft;
                                SetHeight(rb);
                            }
                        }
                         
                        break;
                    default:
                        break;
                     

                }
                // Recorded after every operation, including ones the switch ignores, so the
                // NewLine test sees the operation directly before it.
                lastOperation = mai;
            }
            //最后一个如果是message或rn文本，则需要写入日志，否则没有写入
            if (lbl != null && lbl.Text.Length>0)
            {
                // Without this, text of a line not followed by NewLine or InputData would never
                // reach the debug log.
                EventBus.CommonEvent.WriteLog(0, lbl.Text, LogKind.Debug, "");
            }
            EventBus.CommonEvent.WriteLog(0, "", LogKind.Debug, "");
        }

        /// <summary>
        /// Writes the user's entries back into the variables referenced by each input, reports them
        /// to the root log, then closes with OK.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            if (haveInput)
            {
                // The log starts with the title and adds one line per input, in table order, in
                // the form tip=value.
                string logMessage = this.lblTitle.Text + "\r\n";
                foreach (Control ctl in tlpMain.Controls)
                {
                    if (ctl is FlowLayoutPanel)
                    { }
                    else
                    {
                        continue;
                    }
                    FlowLayoutPanel flpinput = ctl as FlowLayoutPanel;
                    if (flpinput == null)
                    {
                        continue;
                    }
                    if (flpinput.Tag == null || (!(flpinput.Tag is UIOperationStep.UIInputData)))
                    {
                        continue;
                    }
                    UIOperationStep.UIInputData _UIInputData = flpinput.Tag as UIOperationStep.UIInputData;
                    // Each input starts on a fresh line; the check avoids a doubled line break
                    // after the title.
                    if (!logMessage.EndsWith("\r\n"))
                    {
                        logMessage += "\r\n";
                    }
                    if (!string.IsNullOrEmpty(_UIInputData.TipResource))
                    {
                        logMessage += _UIOperationStep.GetResourceString(_UIInputData.TipResource) + "=";                       
                    }
                    if (_UIInputData.InputType == UIOperationStep.EnumInputType.TextBox)
                    {
                        foreach (object child in flpinput.Controls)
                        {
                            Control c = (Control)child;
                            if (c != null && c is TextBox)
                            {
                                TextBox txtbox = c as TextBox;
                                // Only the first TextBox in the panel is read; its trimmed text
                                // becomes the variable's value.
                                _UIInputData.DOPStepRef.Value = txtbox.Text.Trim();
                                logMessage += txtbox.Text.Trim(); 
                                break;
                            }
                        }
                    }
                   
                    else if (_UIInputData.InputType == UIOperationStep.EnumInputType.RadioBox)
                    {
                        foreach (object child in flpinput.Controls)
                        {
                            Control c = (Control)child;
                            if (c != null && c is RadioButton)
                            {
                                RadioButton rbox = c as RadioButton;
                                if (rbox.Checked)
                                {
                                    // The stored value is the displayed, resource-resolved text of
                                    // the first checked button, not the raw option string from
                                    // Values.
                                    _UIInputData.DOPStepRef.Value = rbox.Text.Trim();
                                    logMessage += rbox.Text.Trim();

                                    break;
                                }
                            }
                        }
                    }
                    else if (_UIInputData.InputType == UIOperationStep.EnumInputType.CheckBox)
                    {
                        // Check boxes are collected only for a LIST variable; for any other type
                        // nothing is stored and no value is logged. Example: checking X and Z
                        // gives the list [X, Z] and the log text "X;Z".
                        if (_UIInputData.DOPStepRef.Type == VariableType.LIST)
                        {
                            string stringSelected = "";
                            _UIInputData.DOPStepRef.Value = new List<string>();
                            foreach (object child in flpinput.Controls)
                            {
                                Control c = (Control)child;
                                if (c != null && c is CheckBox)
                                {
                                    CheckBox rbox = c as CheckBox;
                                    if (rbox.Checked)
                                    {
                                        if (stringSelected.Length > 0)
                                        {
                                            stringSelected += ";";
                                        }
                                        stringSelected += rbox.Text.Trim();
                                        (_UIInputData.DOPStepRef.Value as List<string>).Add(rbox.Text.Trim());
                                    }
                                }
                            }
                            logMessage += stringSelected;
                        }
                    }
                }
                // Reported once for all inputs, after every panel has been read.
                this._UIOperationStep.RootStep.ReportLog(logMessage, true);
            }
            // Set even when there is no input, so Next always ends the dialog with OK when it is
            // shown with ShowDialog.
            this.DialogResult = DialogResult.OK;            
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            // Recomputes totalHeight from the table's current controls before logging the cancel.
            totalHeight = 0;
            foreach (Control cnt in tlpMain.Controls)
            {
                totalHeight = cnt.Height + totalHeight;
            }
            // The cancel is logged twice: the localized text through the mediator's log-trace
            // event, and the English text to the debug log.
            string cancelText = lblTitle.Text + CommonEvent.GetString("Soft_User Press Cancel");
            string cancelTextEn = lblTitle.Text + CommonEvent.GetStringEn("Soft_User Press Cancel");
            Mediator.Publish(EventStrings.SYRINEX_DataDefine_LogTrace, cancelText);

            EventBus.CommonEvent.WriteLog(0, cancelTextEn, LogKind.Debug, null);
            this.DialogResult = DialogResult.Cancel;            
            this.Close();
        }

        /// <summary>
        /// Disables btnOK, which both constructors hide, before the base class handles the
        /// disconnect.
        /// </summary>
        protected override void VCIDisconnectedEvent(object obj)
        {
            totalHeight = 0;
            foreach (Control cnt in tlpMain.Controls)
            {
                totalHeight = cnt.Height + totalHeight;
            }
            btnOK.Enabled = false;
            base.VCIDisconnectedEvent(obj);
        }

        /// <summary>
        /// 设置函数高度
        /// </summary>
        /// <param name="ctl"></param>
        private void SetHeight(Control ctl)
        {
            // Fixes the width to the parent's width minus 25 and the height to the wrapped text's
            // height. Example: a parent 660 wide gives a width of 635 and a wrap width of 620; a
            // measured height of 24.3 becomes 25.
            ctl.AutoSize = false;
            ctl.Width = ctl.Parent.Width - 25;
            Graphics g = ctl.CreateGraphics();
            SizeF theStringSize = new SizeF();
            // Wrapping at 15 pixels less than the control's width leaves room for the check glyph
            // drawn at the left.
            theStringSize = g.MeasureString(ctl.Text, ctl.Font, ctl.Width-15);
            ctl.Height = (int)(Math.Ceiling(theStringSize.Height));
            g.Dispose();
            g = null;
        }

        /// <summary>
        /// Fits the form to its content: it shrinks step by step while the rows leave spare room,
        /// or resizes at once when they do not fit, then moves the form so its centre stays where
        /// it was.
        /// </summary>
        private void FrmUIOperation_Load(object sender, EventArgs e)
        {
            int orgH = this.Height;      //初始高度
            int orgW = this.Width;       //初始宽度
            int h = this.Height;     //高度
            int w = this.Width;     //宽度
            // Each pass first re-measures the choice controls, whose parent width may have changed
            // since they were built, then decides whether to shrink again or stop.
            while (true)
            {

                //设置TextBox与RadioButton的高度
                if (haveInput)
                {
                    // Only radio buttons and LIST check boxes are re-measured; text boxes keep
                    // their fixed height.
                    foreach (object child in this.tlpMain.Controls)
                    {
                        Control c = (Control)child;
                        if (c is FlowLayoutPanel)
                        { }
                        else
                        {
                            continue;
                        }
                        FlowLayoutPanel flpinput = c as FlowLayoutPanel;

                        if (flpinput == null)
                        {
                            continue;
                        }
                        if (flpinput.Tag == null || (!(flpinput.Tag is UIOperationStep.UIInputData)))
                        {
                            continue;
                        }
                        UIOperationStep.UIInputData _UIInputData = flpinput.Tag as UIOperationStep.UIInputData;
                        if (_UIInputData.InputType == UIOperationStep.EnumInputType.TextBox)
                        {

                        }
                        else if (_UIInputData.InputType == UIOperationStep.EnumInputType.RadioBox)
                        {
                            foreach (object inputChild in flpinput.Controls)
                            {
                                Control c1 = (Control)inputChild;
                                if (c1 != null && c1 is RadioButton)
                                {
                                    SetHeight(c1);
                                }
                            }
                        }
                        else if (_UIInputData.InputType == UIOperationStep.EnumInputType.CheckBox)
                        {
                            if (_UIInputData.DOPStepRef.Type == VariableType.LIST)
                            {
                                // An unset LIST value gets an empty list here. It is filled
                                // again from the checked boxes on Next.
                                if (_UIInputData.DOPStepRef.Value == null)
                                    _UIInputData.DOPStepRef.Value = new List<string>();
                                foreach (object inputChild in flpinput.Controls)
                                {
                                    Control c1 = (Control)inputChild;
                                    if (c1 != null && c1 is CheckBox)
                                    {
                                        SetHeight(c1);
                                    }
                                }
                            }
                        }
                    }
                  }
                    //重新调整大小
                    totalHeight = 0;
                    // The 5-pixel margin keeps the shrinking loop from stopping exactly at the
                    // edge.
                    foreach (object child in this.tlpMain.Controls)
                    {
                        Control c = (Control)child;
                        totalHeight = c.Height + totalHeight;                        
                    }
                    //如果全部高度小于TableLayoutPanel.Height,比TableLayoutPanel大，跳出
                    if (totalHeight+5 < this.tlpMain.Height)                   
                    {
                        //当子控件的总高度小于等于tlpMain的高度，重新调整窗体大小，同比缩放
                        int newH = this.Height-2;    //新高度缩放
                        // Each step takes 2 pixels off the height, and stops before going below
                        // MinHeight.
                        if (newH < MinHeight)
                        {
                            break;
                        }
                        // Width keeps a fixed 400:254 ratio to height. Example: a height of 498
                        // gives 498 * 400 / 254 = 784 with integer division.
                        int newW = newH * 400 / 254;    //新宽度缩放
                        this.Width = newW;
                        this.Height = newH;
                        // Pumps pending messages so anchoring resizes tlpMain and wraps text at
                        // the new width before the heights are summed again.
                        Application.DoEvents();
                        //=========================================
                        //重新确定高度                    
                        totalHeight = 0;
                        foreach (object child in this.tlpMain.Controls)
                        {
                            Control c = (Control)child;
                            totalHeight = c.Height + totalHeight;
                        }
                        // If the last step made the content overflow, the size from the previous
                        // pass is restored and shrinking stops.
                        if (totalHeight > this.tlpMain.Height)
                        {
                            this.Height = h;
                            this.Width = w;
                            //跳出
                            tlpMain.AutoScroll = false;
                            break;
                        }

                        // Remembers this size as the last one at which the content still fit.
                        h = this.Height;
                        w = this.Width;
                    }
                    else
                    {
                         // tlpMain is anchored at top and bottom, so a change in form height
                         // changes its height by the same amount; this makes it totalHeight + 5.
                         // Example: totalHeight 600 with tlpMain 433 adds 172 to the form height.
                         this.Height = totalHeight + 5 - this.tlpMain.Height + this.Height;        //调整顶的高度
                         break;
                    }
            }
            //=====================================
            this.tlpMain.AutoScroll = false;
            //重新布局
            this.Top += (orgH - this.Height) / 2;
            // Half of each size change goes to Top and Left. Example: a height going from 500 to
            // 300 moves the form down by 100.
            this.Left += (orgW - this.Width) / 2;
        }
    }
}
