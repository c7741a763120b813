using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Honeywell.Common;
using Honeywell.Controls;
using Honeywell.DataContract;
using Honeywell.Services;
using NLog;

namespace Honeywell
{
    /// <summary>
    /// Ends a fault case: fixed, it asks for a rating and a remark and reports the corrective
    /// action fixed; otherwise it asks why the case is closed unfixed. Then the list is shown.
    /// </summary>
    public class FaultConditionClosePage : WizardPage
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        private readonly FaultConditionCloseFixed closeFixed = new FaultConditionCloseFixed { Dock = DockStyle.Fill };
        private readonly Panel pNotFixed = new Panel { Dock = DockStyle.Fill };
        private readonly ComboBox cbClosedOption = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Dock = DockStyle.Top };
        private readonly TextBox tbComment = new TextBox { Multiline = true, Dock = DockStyle.Fill };
        private readonly GMButton btnCancel = new GMButton { Name = "btnCancel", Text = "取消", Width = 120 };
        private readonly GMButton btnConfirm = new GMButton { Name = "btnConfirm", Text = "确认", Width = 120 };

        public FaultConditionClosePage(WizardUserControlBase parent, WizardPageType pageType) : base(parent, pageType)
        {
            pNotFixed.Controls.Add(tbComment);
            pNotFixed.Controls.Add(cbClosedOption);
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 45, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.Add(btnConfirm);
            buttons.Controls.Add(btnCancel);
            Controls.Add(closeFixed);
            Controls.Add(pNotFixed);
            Controls.Add(buttons);

            btnCancel.Click += (s, e) => ((WizardMain)ParentWizardForm).GotoFCAction(FCId);
            btnConfirm.Click += BtnConfirm_Click;
            ParentWizardForm.WizardPageChangeEvent += (s, e) =>
            {
                if (e.ActivatedPage == this)
                {
                    ShowResult();
                }
            };
        }

        public int FCId { get; set; }

        public CorrectiveActionResult Result { get; set; }

        private void ShowResult()
        {
            bool isFixed = Result == CorrectiveActionResult.Fixed;
            closeFixed.Visible = isFixed;
            pNotFixed.Visible = !isFixed;
            closeFixed.Reset();
            tbComment.Text = string.Empty;
            cbClosedOption.Items.Clear();
            if (isFixed)
            {
                return;
            }
            try
            {
                List<FaultConditionClosedOption> options = new DRService(ParentWizardForm.ContextManager).GetClosedOptions();
                cbClosedOption.Items.AddRange(options.ToArray());
                if (cbClosedOption.Items.Count > 0)
                {
                    cbClosedOption.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                Logger.Error($"Class: {GetType().Name}; Method: {MethodBase.GetCurrentMethod().Name}; Error: {ex}, Detail: {ex.Message}");
                ShowError(ex.Message);
            }
        }

        private void BtnConfirm_Click(object sender, EventArgs e)
        {
            try
            {
                var service = new DRService(ParentWizardForm.ContextManager);
                if (Result == CorrectiveActionResult.Fixed)
                {
                    service.DoCorrectiveActionFixed(FCId, null, new CloseRequestFixed
                    {
                        Status = CorrectiveActionStatus.Performed,
                        Comment = closeFixed.HelpUsImprove,
                        Rating = closeFixed.SelectedRating
                    });
                }
                else
                {
                    var option = cbClosedOption.SelectedItem as FaultConditionClosedOption;
                    if (option == null)
                    {
                        return;
                    }
                    service.DoFaultConditionClose(FCId, new CloseRequest { ClosedOptionId = option.Id, Comment = tbComment.Text });
                }
                ((WizardMain)ParentWizardForm).GotoFCList();
            }
            catch (Exception ex)
            {
                Logger.Error($"Class: {GetType().Name}; Method: {MethodBase.GetCurrentMethod().Name}; Error: {ex}, Detail: {ex.Message}");
                ShowError(ex.Message);
            }
        }

        public void SetLocale(string locale)
        {
            LanguageManager.TrySet("FaultConditionClosePage.btnCancel", c => btnCancel.Text = c);
            LanguageManager.TrySet("FaultConditionClosePage.btnConfirm", c => btnConfirm.Text = c);
            closeFixed.SetLocale(locale);
        }
    }
}
