/*
 * Turns a UIOperationExtStep into a dialog and writes the user's answers back into the step.
 * SetUIOperationStep empties tlpMain and walks Operations in order: message text becomes labels,
 * input items and hyperlinks become flow panels whose Tag holds their step object, and the label
 * text is written to the print log. When the form loads, it shrinks in small steps for as long as
 * the content still fits, then re-centres itself. btnNext_Click finds the tagged panels again,
 * copies the control values into the step's variables, reports them through RootStep and returns
 * OK. btnExit_Click logs a cancel and closes the form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using SYRINEX.Commons;
using SYRINEX.Resource;
using EventBus;
using SIPS.UserControlBase;

namespace BaseSentences
{
    public partial class FrmUIOperationExt : FrmDialog
    {
        private UIOperationExtStep _UIOperationStep = null;//传入的数据
        private bool haveInput = false;//界面上是否有输入的控件
        /// <summary>
        /// Sum of the heights of tlpMain's direct children. It is recomputed before each use, so
        /// the value left over from an earlier call does not matter.
        /// </summary>
        private int totalHeight = 0;//界面上加载的控件总高度
        private const int MaxHeight = 500;//窗体最大高度
        private const int MinHeight = 191;//窗体最小高度
        /// <summary>
        /// Operation handled just before the current one. It is a field, not a local, and
        /// SetUIOperationStep does not reset it, so a second call starts by comparing against the
        /// last item of the previous call.
        /// </summary>
        private UIOperationExtStep.MessageAndInput lastOperation;

        /// <summary>
        /// Designer-style constructor. No step is loaded, so _UIOperationStep stays null until
        /// SetUIOperationStep is called, and haveInput stays false.
        /// </summary>
        public FrmUIOperationExt()
        {

            InitializeComponent();
            // btnOK comes from the FrmDialog base. It is hidden because btnNext (DialogResult OK)
            // and btnExit (Cancel) take its place.
            btnOK.Visible = false;
        }
        /// <summary>
        /// 构造对象时 初始化所有的控件 传入的对象值加载到窗体上
        /// </summary>
        /// <param name="value"></param>
        public FrmUIOperationExt(UIOperationExtStep value)
        {
            // Any parse failure, such as a null or non-numeric FontSize string, falls back to 9
            // pt. An explicit "0" gives 0, which the later FontSize != 0 checks treat as "keep
            // each control's own font".
            try
            {
                FontSize = float.Parse(value.FontSize);
            }
            catch
            {
                FontSize = 9;
            }


            // InitializeComponent must run before SetUIOperationStep, because that method writes
            // to lblTitle, ptbTitle, tlpMain and the buttons that are created here.
            InitializeComponent();
            // The title text comes back from the mediator topic as an object and is turned into a
            // string. SetUIOperationStep sets it again in the same way.
            lblTitle.Text = Mediator.Publish("SYRINEX/EcuFunction/ShowName", "").ToString();
            btnOK.Visible = false;
            this.SetUIOperationStep(value);
        }
        /// <summary>
        ///  显示数据
        /// </summary>
        /// <param name="value"></param>
        public void SetUIOperationStep(UIOperationExtStep value)
        {
            // The font size is parsed again here, so a step loaded later into an existing form
            // brings its own size.
            try
            {
                FontSize = float.Parse(value.FontSize);
            }
            catch
            {
                FontSize = 9;
            }
            try
            {
                // Each flag counts only when its text equals "TRUE" in any letter case. All three
                // checks share one try block, so an exception from one flag, for example a null
                // string, skips the flags after it and leaves those buttons visible.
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
            // This empty log line and the one at the end of the method bracket the title and
            // message text written to the print log for this step.
            CommonEvent.WriteLog(0, "", LogKind.Print, ""); 
            this._UIOperationStep = value;//把对象赋值成全局变量
            NewLabel lastNewLabel = null;//一共重复出现的变量
            // Only the Error, Information and Warning types set an icon. Any other type leaves
            // whatever image ptbTitle already had.
            if (this._UIOperationStep.OperationType == UIOperationExtStep.EnumOperationType.Error)
            {
                this.ptbTitle.Image = CommonEvent.GetImage("error");
            }
            else if (this._UIOperationStep.OperationType == UIOperationExtStep.EnumOperationType.Information)
            {
                this.ptbTitle.Image = CommonEvent.GetImage("information");
            }
            else if (this._UIOperationStep.OperationType == UIOperationExtStep.EnumOperationType.Warning)
            {
                this.ptbTitle.Image = CommonEvent.GetImage("Waring");
            }
            btnExit.Text = CommonEvent.GetString("Soft_Quit");
            btnNext.Text = CommonEvent.GetString("Soft_Next");
            //先清空 
            this.tlpMain.RowCount = 0;
            // Clearing controls and row styles first means that loading a second step replaces the
            // previous content instead of adding to it.
            this.tlpMain.Controls.Clear();
            this.tlpMain.RowStyles.Clear();
            lblTitle.Text = Mediator.Publish("SYRINEX/EcuFunction/ShowName", "").ToString();
            CommonEvent.WriteLog(0, lblTitle.Text, LogKind.Print, "");
            // count is 1 when the information label takes row 0 and 0 otherwise. Operation i then
            // goes to row i + count; for example, with an information label, Operations[0] lands
            // in row 1.
            int count = 0;
            if (this._UIOperationStep.InformationResource.Length > 0) //首先是显示怎么操作的说明,
            {
                NewLabel label = new NewLabel();
               // The default for the instruction label is 12 pt bold blue. A non-zero FontSize
               // keeps the family and bold style but replaces the size.
               label.Font = new Font("宋体", 12F, FontStyle.Bold);
                label.ForeColor = Color.Blue;
                label.Padding = new Padding(0, 0, 0, 5);
                if (this.FontSize != 0.0f)
                {
                    label.Font = new Font(label.Font.FontFamily, this.FontSize, label.Font.Style);
                }
                label.Text = this._UIOperationStep.GetResourceString(this._UIOperationStep.InformationResource);
                label.AutoSize = true;
                
                this.tlpMain.Controls.Add(label, 0, 0);
                count++;
            }
            //绘制详细的操作步骤
            for (int i = 0; i < this._UIOperationStep.Operations.Count; i++)
            {
                UIOperationExtStep.MessageAndInput op = this._UIOperationStep.Operations[i];//取出每一个步骤
                // Consecutive Message items are joined into one label (lastNewLabel) until a
                // NewLine, input or validate item sets it back to null. The joined label takes the
                // row of the first message, so the indices of the messages after it get no control
                // of their own.
                if (op.MessageAndInputType == UIOperationExtStep.EnumMessageAndInputType.Message)
                {
                    UIOperationExtStep.UIMessage message = op as UIOperationExtStep.UIMessage;
                    if (lastNewLabel == null)
                    {
                        lastNewLabel = new NewLabel();
                        lastNewLabel.Padding = new Padding(0, 5, 0, 5);
                        lastNewLabel.AutoSize = true;
                        lastNewLabel.Text = "";
                        if (this.FontSize != 0.0f)
                        {
                            lastNewLabel.Font = new Font(lastNewLabel.Font.FontFamily, this.FontSize, lastNewLabel.Font.Style);
                        }
                        // The colour is chosen from the first message of a joined label only.
                        // Later messages appended to the same label do not change it.
                        if (message.Style == UIOperationExtStep.EnumMessageStyle.Attention)
                        {
                            lastNewLabel.ForeColor = Color.FromArgb(170, 170, 55);
                        }
                        else
                        {
                            lastNewLabel.ForeColor = Color.Black;
                        }
                        this.tlpMain.Controls.Add(lastNewLabel, 0, i + count);
                        this.tlpMain.RowStyles.Add(new RowStyle());
                    }
                    // PreBlank adds that many spaces before the message text. For example, "3"
                    // followed by message "Press" appends "   Press" to the current label.
                    int preBlank = DOPStep.ConvertToInt32(message.PreBlank);
                    for (int iblank = 0; iblank < preBlank; iblank++)
                    {
                        lastNewLabel.Text = lastNewLabel.Text + " ";
                    }
                    lastNewLabel.Text = lastNewLabel.Text + this._UIOperationStep.GetResourceString(message);
                }
                else if (op.MessageAndInputType == UIOperationExtStep.EnumMessageAndInputType.NewLine)
                {
                    // The finished line is written to the print log here, before the NewLine ends
                    // it. Empty labels are not logged.
                    if (lastNewLabel != null)
                    {
                        if (lastNewLabel.Text.Length > 0)
                        {
                            CommonEvent.WriteLog(0, lastNewLabel.Text, LogKind.Print, "");
                        }
                    }
                    // A NewLine that directly follows another NewLine adds an empty label, which
                    // shows as a blank line. For example, Message A, NewLine, NewLine, Message B
                    // gives label "A", an empty label, then label "B".
                    if (lastOperation != null && lastOperation.MessageAndInputType == UIOperationExtStep.EnumMessageAndInputType.NewLine)
                    {
                        lastNewLabel = new NewLabel();
                        lastNewLabel.AutoSize = true;
                        lastNewLabel.Text = "";
                        if (this.FontSize != 0.0f)
                        {
                            lastNewLabel.Font = new Font(lastNewLabel.Font.FontFamily, this.FontSize, lastNewLabel.Font.Style);
                        }
                        this.tlpMain.Controls.Add(lastNewLabel, 0, i + count);
                        this.tlpMain.RowStyles.Add(new RowStyle());
                    }
                    // Setting lastNewLabel to null makes the next Message start a new label in its
                    // own row instead of appending to the previous one.
                    lastNewLabel = null;
                }
                else if (op.MessageAndInputType == UIOperationExtStep.EnumMessageAndInputType.InputData)
                {
                    if (lastNewLabel != null)
                    {
                        if (lastNewLabel.Text.Length > 0)
                        {
                            CommonEvent.WriteLog(0, lastNewLabel.Text, LogKind.Print, "");
                        }
                    }
                    // haveInput is never set back to false. Once any input is shown, btnNext_Click
                    // and the Load handler scan the panels for values.
                    this.haveInput = true;//代表界面上有可以输入的控制
                    lastNewLabel = null;
                    UIOperationExtStep.UIInputData inputData = op as UIOperationExtStep.UIInputData;

                    FlowLayoutPanel flp = new FlowLayoutPanel();
                    // The panel keeps the step object in Tag. btnNext_Click and
                    // FrmUIOperation_Load use that Tag to find the panels and read their values,
                    // so removing or changing it breaks the read-back.
                    flp.Name = inputData.ID;
                    flp.Tag = inputData;
                    flp.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left
            | System.Windows.Forms.AnchorStyles.Right);
                    flp.AutoSize = true;
                    flp.AutoScroll = false;
                    flp.FlowDirection = FlowDirection.TopDown;
                    flp.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
                    flp.Margin = new Padding(0, 0, 0, 0);
                    flp.Padding = new Padding(0, 0, 0, 0);
                    this.tlpMain.Controls.Add(flp, 0, i + count);
                    this.tlpMain.RowStyles.Add(new RowStyle());
                    if (inputData.TipResource.Length > 0)
                    {
                        NewLabel inputTip = new NewLabel();
                        inputTip.Text = this._UIOperationStep.GetResourceString(inputData.TipResource);
                        inputTip.AutoSize = true;
                        if (this.FontSize != 0.0f)
                        {
                            inputTip.Font = new Font(inputTip.Font.FontFamily, this.FontSize, inputTip.Font.Style);
                        }
                        flp.Controls.Add(inputTip);
                    }
                    if (inputData.InputType == UIOperationExtStep.EnumInputType.TextBox)
                    {
                        TextBox box = new TextBox();
                        box.Width = 300;
                        box.Margin = new Padding(20, 3, 3, 3);
                        // The text box starts with the current value of the referenced variable,
                        // so a value from an earlier pass is shown again.
                        box.Text = DOPStep.ConvertToString(inputData.DOPStepRef.Value);
                        flp.Controls.Add(box);
                    }
                    else if (inputData.InputType == UIOperationExtStep.EnumInputType.RadioBox)
                    {
                        // The first radio button is checked by default. If an item equals
                        // DefaultValue_Resource, that item takes over the check instead.
                        int RadIndex = 0;
                        RadioButton rad_old = null;
                        foreach (string item in inputData.Values)
                        {
                            string itemValue = item;
                            RadioButton rad = new RadioButton();
                            if (RadIndex == 0)
                            {
                                rad_old = rad;
                                rad.Checked = true;
                            }
                            rad.Text = this._UIOperationStep.GetResourceString(itemValue);
                            rad.AutoSize = false;
                            rad.Margin = new Padding(20, 3, 3, 3);
                            // rad is set to Checked before it is added to flp, so the earlier
                            // choice is cleared by hand through rad_old. Only one button stays
                            // checked: with items X, Y, Z and default Y, X is checked first, then
                            // X is unchecked and Y checked.
                            if (itemValue == inputData.DefaultValue_Resource)
                            {
                                if (rad_old != null)
                                {
                                    rad_old.Checked = false;
                                }
                                rad.Checked = true;
                                rad_old = rad;
                            }
                            flp.Controls.Add(rad);
                            RadIndex++;
                            rad.CheckAlign = ContentAlignment.TopLeft;
                            rad.TextAlign = ContentAlignment.TopLeft;
                            // SetHeight reads ctl.Parent.Width, so it can run only after the
                            // control has been added to flp. FrmUIOperation_Load measures again
                            // once the form has its real layout.
                            SetHeight(rad);
                        }
                    }
                    else if (inputData.InputType == UIOperationExtStep.EnumInputType.CheckBox)
                    {
                        foreach (string item in inputData.Values)
                        {
                            string itemValue = item;
                            CheckBox chk = new CheckBox();
                            chk.Text = this._UIOperationStep.GetResourceString(itemValue);
                            chk.AutoSize = false;
                            chk.Margin = new Padding(20, 3, 3, 3);
                            // Only the item equal to DefaultValue_Resource starts checked. Check
                            // boxes allow several checked items, so nothing else is cleared.
                            if (itemValue == inputData.DefaultValue_Resource)
                            {
                                chk.Checked = true;
                            }
                            flp.Controls.Add(chk);
                            chk.CheckAlign = ContentAlignment.TopLeft;
                            chk.TextAlign = ContentAlignment.TopLeft;
                            SetHeight(chk);

                        }
                    }
                }
                else if (op.MessageAndInputType == UIOperationExtStep.EnumMessageAndInputType.VaildateInput)
                {
                    if (lastNewLabel != null)
                    {
                        if (lastNewLabel.Text.Length > 0)
                        {
                            CommonEvent.WriteLog(0, lastNewLabel.Text, LogKind.Print, "");
                        }
                    }
                    this.haveInput = true;//代表界面上有可以输入的控制
                    lastNewLabel = null;
                    UIOperationExtStep.UIVaildateInput vaildateInput = op as UIOperationExtStep.UIVaildateInput;

                    // Holds a VaildateInput control. btnNext_Click later reads both of its text
                    // boxes into DopFirstInputStep and DopLastInputStep.
                    FlowLayoutPanel flowPanel = CreateNewFlowLayoutPanel(vaildateInput.ID, vaildateInput);
                    this.tlpMain.Controls.Add(flowPanel, 0, i + count);
                    this.tlpMain.RowStyles.Add(new RowStyle());
                    VaildateInput inputControl = new VaildateInput() { Width = 300, Length = vaildateInput.Length };
                    inputControl.TransferUpper = vaildateInput.TransferUpper;
                    flowPanel.Controls.Add(inputControl);
                }
                else if (op.MessageAndInputType == UIOperationExtStep.EnumMessageAndInputType.HyperLink)
                {
                    if (lastNewLabel != null)
                    {
                        if (lastNewLabel.Text.Length > 0)
                        {
                            CommonEvent.WriteLog(0, lastNewLabel.Text, LogKind.Print, "");
                        }
                    }
                    UIOperationExtStep.UIHyperLink hyperLink = op as UIOperationExtStep.UIHyperLink;
                    FlowLayoutPanel flowPanel = CreateNewFlowLayoutPanel(hyperLink.ID, hyperLink);
                    this.tlpMain.Controls.Add(flowPanel, 0, i + count);
                    this.tlpMain.RowStyles.Add(new RowStyle());
                    // A Button type gives a push button, and any other type gives a LinkLabel.
                    // Both carry the hyperlink step in Tag and share Link_Click.
                    if (hyperLink.HyperType == UIOperationExtStep.UIHyperLinkType.Button)
                    {
                        Button btn = new Button();
                        btn.Text = this._UIOperationStep.GetResourceString(hyperLink.TipResource);
                        btn.Click += new System.EventHandler(this.Link_Click);
                        btn.Tag = hyperLink;
                        flowPanel.Controls.Add(btn);
                    }
                    else
                    {
                        LinkLabel lab = new LinkLabel();
                        lab.Text = this._UIOperationStep.GetResourceString(hyperLink.TipResource);
                        lab.Click += new System.EventHandler(this.Link_Click);
                        lab.Tag = hyperLink;
                        flowPanel.Controls.Add(lab);
                    }
                }
                // lastOperation is updated after every item, whatever its type, so the NewLine
                // check above sees only the item directly before it.
                lastOperation = op;
            }
            // A label still open after the last operation, such as a message with no NewLine after
            // it, is written to the print log here.
            if (lastNewLabel != null)
            {
                if (lastNewLabel.Text.Length > 0)
                {
                    CommonEvent.WriteLog(0, lastNewLabel.Text, LogKind.Print, "");
                }
            }
            CommonEvent.WriteLog(0, "", LogKind.Print, ""); 
        }

        /// <summary>
        /// Handles clicks from both hyperlink buttons and LinkLabels. It reads the step from the
        /// sender's Tag and looks up a path text through the step's ResourceName.
        /// </summary>
        public void Link_Click(object sender, EventArgs e)
        {
            Control ctr = (Control)sender;
            UIOperationExtStep.UIHyperLink hyperLink = (UIOperationExtStep.UIHyperLink)ctr.Tag;
            // The looked-up text is appended directly to the startup folder path with no separator
            // added, so the resource text itself must begin with one for the path to resolve.
            string startName = System.Windows.Forms.Application.StartupPath + CommonEvent.GetString(hyperLink.ResourceName);
            if (string.IsNullOrEmpty(startName)) return;
            // A file that does not exist ends the click silently. Errors from Process.Start are
            // also swallowed, so a failed launch shows nothing to the user.
            if (!File.Exists(startName))
            {
                return;
            }
            try
            {
                System.Diagnostics.Process.Start(new ProcessStartInfo() { FileName = startName });
            }
            catch
            {
            }
        }
        /// <summary>
        /// Builds the same top-down, auto-sizing, borderless panel that the InputData branch builds
        /// inline. The Tag carries the step object that the read-back and sizing code look for.
        /// </summary>
        private FlowLayoutPanel CreateNewFlowLayoutPanel(string ctrlId, object bindInTag)
        {
            FlowLayoutPanel flp = new FlowLayoutPanel();
            flp.Name = ctrlId;
            flp.Tag = bindInTag;
            flp.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left
| System.Windows.Forms.AnchorStyles.Right);
            flp.AutoSize = true;
            flp.AutoScroll = false;
            flp.FlowDirection = FlowDirection.TopDown;
            flp.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            flp.Margin = new Padding(0, 0, 0, 0);
            flp.Padding = new Padding(0, 0, 0, 0);
            return flp;
        }
        /// <summary>
        /// 下一步
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNext_Click(object sender, EventArgs e)
        {
            // Without inputs, the dialog only returns OK and nothing is reported.
            if (this.haveInput)//界面上有输入的控件
            {
                // The report starts with the title and a line break. Each input adds "tip=value"
                // on its own line; for example, title "T" with text inputs A=1 and B=2 gives
                // "T\r\nA=1\r\nB=2".
                string print = lblTitle.Text + "\r\n";
                // Only FlowLayoutPanels tagged with UIInputData or UIVaildateInput are read.
                // Hyperlink panels and labels are skipped.
                foreach (Control ctrl in tlpMain.Controls)//开始取值
                {
                    if (!(ctrl is FlowLayoutPanel))
                    {
                        continue;
                    }
                    FlowLayoutPanel formControl = ctrl as FlowLayoutPanel;
                    if (formControl == null)
                    {
                        continue;
                    }
                    if (formControl.Tag == null)
                    {
                        continue;
                    }

                    if (!(formControl.Tag is UIOperationExtStep.UIInputData) && !(formControl.Tag is UIOperationExtStep.UIVaildateInput))
                    {
                        continue;
                    }
                    if (formControl.Tag is UIOperationExtStep.UIInputData)
                    {
                        UIOperationExtStep.UIInputData inputData = formControl.Tag as UIOperationExtStep.UIInputData;
                        // This adds a line break only when the previous entry did not end with
                        // one, so each input starts on a new line without leaving blank lines.
                        if (!print.EndsWith("\r\n"))
                        {
                            print = print + "\r\n";
                        }
                        if (!string.IsNullOrEmpty(inputData.TipResource))
                        {
                            print = print + this._UIOperationStep.GetResourceString(inputData.TipResource) + "=";
                        }
                        if (inputData.InputType == UIOperationExtStep.EnumInputType.TextBox)
                        {
                            foreach (object childctrl in formControl.Controls)
                            {
                                Control c = (Control)childctrl;
                                if (c != null && c is TextBox)
                                {
                                    TextBox t = c as TextBox;
                                    // The value stored is the trimmed text, and the first TextBox
                                    // in the panel is the only one read.
                                    inputData.DOPStepRef.Value = t.Text.Trim();
                                    print = print + t.Text.Trim();
                                    break;
                                }
                            }
                        }
                        else if (inputData.InputType == UIOperationExtStep.EnumInputType.RadioBox)
                        {
                            foreach (object childctrl in formControl.Controls)
                            {
                                Control c = (Control)childctrl;
                                if (c != null && c is RadioButton)
                                {
                                    RadioButton t = c as RadioButton;
                                    if (t.Checked)
                                    {
                                        // The radio button's Text is stored, which is the
                                        // resource-translated caption and not the raw item from
                                        // Values.
                                        inputData.DOPStepRef.Value = t.Text.Trim();
                                        print = print + t.Text.Trim();
                                        break;
                                    }
                                }
                            }
                        }
                        else if (inputData.InputType == UIOperationExtStep.EnumInputType.CheckBox)
                        {
                            // Check boxes are read only when the variable is of LIST type. Any
                            // other type leaves its value unchanged and adds nothing after the
                            // tip.
                            if (inputData.DOPStepRef.Type == VariableType.LIST)
                            {
                                string selectedTexts = "";
                                // A new list replaces the old value, so items unchecked since the
                                // last pass are dropped. Checked captions go into the list and
                                // into the report joined by ";", for example "A;C".
                                inputData.DOPStepRef.Value = new List<string>();
                                foreach (object childctrl in formControl.Controls)
                                {
                                    Control c = (Control)childctrl;
                                    if (c != null && c is CheckBox)
                                    {
                                        CheckBox t = c as CheckBox;
                                        if (t.Checked)
                                        {
                                            if (selectedTexts.Length > 0)
                                            {
                                                selectedTexts = selectedTexts + ";";
                                            }
                                            selectedTexts = selectedTexts + t.Text.Trim();
                                            (inputData.DOPStepRef.Value as List<string>).Add(t.Text.Trim());
                                        }
                                    }
                                }
                                print = print + selectedTexts;
                            }
                        }
                    }
                    else if (formControl.Tag is UIOperationExtStep.UIVaildateInput)
                    {
                        UIOperationExtStep.UIVaildateInput vaildateInput = formControl.Tag as UIOperationExtStep.UIVaildateInput;
                        if (!print.EndsWith("\r\n"))
                        {
                            print = print + "\r\n";
                        }
                        string value = string.Empty;
                        foreach (object childctrl in formControl.Controls)
                        {
                            Control c = (Control)childctrl;
                            if (c != null && c is VaildateInput)
                            {
                                VaildateInput t = c as VaildateInput;
                                // The report gets both text boxes in the form "first;second;".
                                // Each box's value is also stored in its own variable.
                                value = string.Format("{0};{1};", t.InputValue_FirstTextBox, t.InputValue_SecondTextBox);
                                vaildateInput.DopFirstInputStep.Value = t.InputValue_FirstTextBox;
                                vaildateInput.DopLastInputStep.Value = t.InputValue_SecondTextBox;
                                break;
                            }
                        }
                        print = print + value;
                    }
                }
                // The collected text is written through the step's root step. The second argument
                // is true.
                this._UIOperationStep.RootStep.ReportLog(print, true);//打印输入的log
            }
            // DialogResult is set even though btnNext also carries DialogResult OK from the
            // designer, so the result is the same whether or not that property is changed.
            this.DialogResult = DialogResult.OK;
        }



        /// <summary>
        /// 退出 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnExit_Click(object sender, EventArgs e)
        {
            // totalHeight is recomputed here, but the exit path does not read it.
            this.totalHeight = 0;
            foreach (Control ctrl in this.tlpMain.Controls)
            {
                this.totalHeight = ctrl.Height + this.totalHeight;
            }
          
                // The cancel text is built twice. The localized version goes to the trace topic
                // and the English version goes to the print log.
                string cancel = lblTitle.Text + CommonEvent.GetString("Soft_User Press Cancel");
                string cancel_En = lblTitle.Text + CommonEvent.GetStringEn("Soft_User Press Cancel");
                Mediator.Publish(EventStrings.SYRINEX_DataDefine_LogTrace, cancel); 
                CommonEvent.WriteLog(0, cancel_En, LogKind.Print, null);//打印到日志中
                this.DialogResult = DialogResult.Cancel;
        
            // Close runs after DialogResult is set, so the caller sees Cancel even when the form
            // is shown modelessly.
            this.Close();
        }

        /// <summary>
        /// Called when the VCI connection drops. It disables btnOK and then hands on to the base
        /// handler.
        /// </summary>
        protected override void VCIDisconnectedEvent(object obj)
        {
            this.totalHeight = 0;
            foreach (Control ctrl in this.tlpMain.Controls)
            {
                this.totalHeight = ctrl.Height + this.totalHeight;
            }
            this.btnOK.Enabled = false;
            base.VCIDisconnectedEvent(obj);
        }



        /// <summary>
        /// Gives a check box or radio button a fixed width 25 px narrower than its parent and a
        /// height that fits its wrapped text. For example, a parent 660 px wide gives a width of
        /// 635, and the text is measured at 620 px wide with the result rounded up.
        /// </summary>
        private void SetHeight(Control ctl)
        {
            ctl.AutoSize = false;
            ctl.Width = ctl.Parent.Width - 25;
            // The Graphics object from CreateGraphics is disposed after measuring.
            Graphics g = ctl.CreateGraphics();
            SizeF sizef;
            sizef = new SizeF();
            sizef = g.MeasureString(ctl.Text, ctl.Font, ctl.Width - 15);
            ctl.Height = (int)Math.Ceiling(sizef.Height);
            g.Dispose();
            g = null;
        }

        /// <summary>
        /// Shrinks the form while the content still fits, then moves it so its centre stays where
        /// it was. The original size is kept in height and width for that final move.
        /// </summary>
        private void FrmUIOperation_Load(object sender, EventArgs e)
        {
            int height = this.Height;
            int width = this.Width;
            int minheight_old = height;
            int minwidth_old = width;
            while (true)
            {
                if (this.haveInput)//界面上有输入的控件
                {

                    // Radio and check box heights are measured again here because the panels now
                    // have their final width. Text boxes keep their own height.
                    foreach (object ctrl in tlpMain.Controls)
                    {
                        Control tlpctrl = (Control)ctrl;
                        if (!(tlpctrl is FlowLayoutPanel))
                        {
                            continue;
                        }
                        FlowLayoutPanel formControl = tlpctrl as FlowLayoutPanel;
                        if (formControl == null)
                        {
                            continue;
                        }
                        if (formControl.Tag == null || !(formControl.Tag is UIOperationExtStep.UIInputData))
                        {
                            continue;
                        }

                        UIOperationExtStep.UIInputData inputData = formControl.Tag as UIOperationExtStep.UIInputData;
                        if (inputData.InputType == UIOperationExtStep.EnumInputType.TextBox)
                        {

                        }
                        else if (inputData.InputType == UIOperationExtStep.EnumInputType.RadioBox)
                        {
                            foreach (object childctrl in formControl.Controls)
                            {
                                Control childctl = (Control)childctrl;
                                if (childctl != null && childctl is RadioButton)
                                {
                                    SetHeight(childctl);
                                }
                            }
                        }
                        else if (inputData.InputType == UIOperationExtStep.EnumInputType.CheckBox)
                        {
                            if (inputData.DOPStepRef.Type == VariableType.LIST)
                            {
                                inputData.DOPStepRef.Value = new List<string>();
                                foreach (object childctrl in formControl.Controls)
                                {
                                    Control childctl = (Control)childctrl;
                                    if (childctl != null && childctl is CheckBox)
                                    {
                                        SetHeight(childctl);
                                    }
                                }
                            }
                        }
                    }
                }
                //计算界面上加载的高度
                this.totalHeight = 0;
                foreach (object ctrl in this.tlpMain.Controls)
                {
                    Control tlpctrl = (Control)ctrl;
                    this.totalHeight = tlpctrl.Height + this.totalHeight;
                }
                // More than 5 px of spare room in tlpMain means the form can get smaller. tlpMain
                // is anchored on all sides, so it shrinks with the form.
                if (this.totalHeight + 5 < this.tlpMain.Height)
                {
                    // Each pass takes 2 px off the height and sets the width from that height with
                    // integer arithmetic. For example, 498 gives 498*400/254 = 784. The loop stops
                    // before the height would fall below MinHeight.
                    int nHeight = this.Height - 2;
                    if (nHeight < MinHeight)
                    {
                        break;
                    }
                    int nWidth = nHeight * 400 / 254;
                    this.Width = nWidth;
                    this.Height = nHeight;
                    // DoEvents lets the new size run through layout, so the child heights measured
                    // next reflect the smaller form.
                    Application.DoEvents();
                    this.totalHeight = 0;
                    foreach (object ctrl in this.tlpMain.Controls)
                    {
                        Control tlpctrl = (Control)ctrl;
                        this.totalHeight = tlpctrl.Height + this.totalHeight;
                    }
                    // If the content now overflows, the form goes back to the last size that
                    // fitted and the loop ends.
                    if (this.totalHeight > this.tlpMain.Height)
                    {
                        this.Height = minheight_old;
                        this.Width = minwidth_old;
                        this.tlpMain.AutoScroll = false;
                        break;
                    }
                    // This size fitted, so it is kept as the fallback for the next pass.
                    minheight_old = this.Height;
                    minwidth_old = this.Width;
                }
                else
                {
                    break;
                }
            }
            this.tlpMain.AutoScroll = false;
            // Moving the form by half the height and width it lost keeps it centred. For example,
            // losing 100 px of height moves Top down by 50.
            this.Top = this.Top + (height - this.Height) / 2;
            this.Left = this.Left + (width - this.Width) / 2;
        }
    }
}
