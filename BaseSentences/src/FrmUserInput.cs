using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using EventBus;
using SIPS.UserControlBase;
using SYRINEX.Commons;

namespace BaseSentences
{
    /// <summary>
    /// Dialog of a UserInputStep: the information text, then per input its tip and a text box,
    /// a group of radio buttons or check boxes (one per value). OK writes each input into its DOP
    /// as FrmUIOperation does (the text, the chosen text, the checked texts into a LIST); Quit
    /// closes with Cancel.
    /// </summary>
    public class FrmUserInput : FrmDialog
    {
        private readonly UserInputStep _Step;
        private readonly FlowLayoutPanel flpMain = new FlowLayoutPanel();
        private readonly Button btnClose = new Button();
        private readonly List<Control> _Inputs = new List<Control>();

        public FrmUserInput(UserInputStep step)
        {
            _Step = step;
            lblTitle.Text = Convert.ToString(Mediator.Publish(EventStrings.SYRINEX_EcuFunction_ShowName, ""));
            ClientSize = new Size(500, 400);
            flpMain.Location = new Point(5, 30);
            flpMain.Size = new Size(490, 320);
            flpMain.FlowDirection = FlowDirection.TopDown;
            flpMain.WrapContents = false;
            flpMain.AutoScroll = true;
            flpMain.Controls.Add(NewLabel(step.RootStep.GetResourceString(step.InformationResource)));
            foreach (UserInputStep.UserInputData data in step.Datas)
            {
                flpMain.Controls.Add(NewLabel(step.RootStep.GetResourceString(data.TipResource)));
                Control input = NewInput(data);
                flpMain.Controls.Add(input);
                _Inputs.Add(input);
            }
            btnOK.Location = new Point(400, 360);
            btnOK.Text = CommonEvent.GetString("Soft_Next");
            btnOK.Click += (s, e) => SaveInputs();
            btnPrint.Location = new Point(5, 360);
            btnClose.Size = btnOK.Size;
            btnClose.Location = new Point(300, 360);
            btnClose.Text = CommonEvent.GetString("Soft_Quit");
            btnClose.DialogResult = DialogResult.Cancel;
            Controls.Add(flpMain);
            Controls.Add(btnClose);
        }

        private static Label NewLabel(string text)
        {
            return new Label { Text = text, AutoSize = true, MaximumSize = new Size(460, 0) };
        }

        private Control NewInput(UserInputStep.UserInputData data)
        {
            if (data.InputType == UserInputStep.EnumInputType.TextBox)
            {
                return new TextBox { Width = 300, Text = Convert.ToString(data.DOPStepRef == null ? "" : data.DOPStepRef.Value) };
            }
            FlowLayoutPanel group = new FlowLayoutPanel { AutoSize = true, FlowDirection = FlowDirection.TopDown };
            foreach (string value in data.Values)
            {
                ButtonBase choice = data.InputType == UserInputStep.EnumInputType.RadioBox ? new RadioButton() : new CheckBox();
                choice.Text = _Step.RootStep.GetResourceString(value);
                choice.AutoSize = true;
                group.Controls.Add(choice);
            }
            return group;
        }

        /// <summary>
        /// Writes each input into the DOP it refers to.
        /// </summary>
        internal void SaveInputs()
        {
            for (int i = 0; i < _Inputs.Count; i++)
            {
                DOPStep dop = _Step.FindDop(_Step.Datas[i].DOPRef);
                if (_Inputs[i] is TextBox)
                {
                    dop.Value = _Inputs[i].Text.Trim();
                    continue;
                }
                List<string> chosen = new List<string>();
                foreach (Control choice in _Inputs[i].Controls)
                {
                    if ((choice is RadioButton && ((RadioButton)choice).Checked) || (choice is CheckBox && ((CheckBox)choice).Checked))
                        chosen.Add(choice.Text.Trim());
                }
                if (_Step.Datas[i].InputType == UserInputStep.EnumInputType.CheckBox)
                {
                    if (dop.Type == VariableType.LIST)
                        dop.Value = chosen;
                }
                else if (chosen.Count > 0)
                {
                    dop.Value = chosen[0];
                }
            }
        }
    }
}
