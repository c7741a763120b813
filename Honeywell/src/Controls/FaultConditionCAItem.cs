/*
 * Shows one corrective action of a fault condition as a table row with benefit and likelihood
 * bars, its name, an instruction link and a result drop-down. BindData stores the action and the
 * fault condition id and fills the row, and the paint handlers size their bars from the stored
 * action. Choosing Performed records it through the service and opens a validation dialog. After
 * that the control either sends a follow-up result and reloads the owning page, or hands over to
 * the wizard's close step.
 */
using Honeywell.Common;
using Honeywell.DataContract;
using Honeywell.DataContract.FaultConditionModel;
using Honeywell.Services;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Honeywell.Controls
{
    public partial class FaultConditionCAItem : UserControl
    {
        private ListDisplayMode _displayMode;
        public ListDisplayMode DisplayMode
        {
            get
            {
                return _displayMode;
            }
            // Column indexes follow the designer layout: 0 benefit bar, 1 name, 2 instruction
            // link, 3 likelihood bar, 4 drop-down, 5 second benefit bar. Summary passes 0, 2 and 4
            // to the helper with true, and Action passes only 5 with false.
            set
            {
                _displayMode = value;
                if (_displayMode == ListDisplayMode.Summary)
                {
                    Helper.HideTableLayoutColumn(tlpItem, 0, true);
                    Helper.HideTableLayoutColumn(tlpItem, 2, true);
                    Helper.HideTableLayoutColumn(tlpItem, 4, true);
                }
                else if (_displayMode == ListDisplayMode.Action)
                {
                    Helper.HideTableLayoutColumn(tlpItem, 5, false);
                }
            }
        }
        /// <summary>
        /// Set only by BindData and read by both paint handlers and the selection handler.
        /// </summary>
        private DataContract.FaultConditionModel.Ca _ca;
        private long _fcId;
        public LinkLabel llInstruction;

        public FaultConditionCAItem()
        {
            InitializeComponent();
            cbAction.SelectedValueChanged += CbAction_SelectedValueChanged;
            cbAction.MouseWheel += CbAction_MouseWheel;
            SetLocale(LanguageManager.Locale);
        }

        /// <summary>
        /// Marks the wheel event handled so scrolling over the drop-down cannot change the
        /// selection and so cannot trigger the service call.
        /// </summary>
        private void CbAction_MouseWheel(object sender, MouseEventArgs e)
        {
            // 禁用鼠标滚动
            ((HandledMouseEventArgs)e).Handled = true;
        }

        public void BindData(DataContract.FaultConditionModel.Ca ca, DataContract.FaultConditionModel.FaultCondition fc)
        {
            if (ca != null)
            {
                _ca = ca;
                _fcId = fc.Id;
                lBenefit.Text = $"{ca.Benefit:0}";
                lBenefitView.Text = $"{ca.Benefit:0}";
                // The 0 format rounds to a whole number, e.g. a likelihood of 37.6 shows as 38%.
                lLikelihood.Text = $"{ca.Likelihood:0}%";
                lText.Text = $"{ca.Name}";
                // Detached while items and selection are set up so that filling the list records
                // nothing through the service; it is reattached at the end.
                cbAction.SelectedValueChanged -= CbAction_SelectedValueChanged;
                cbAction.Enabled = fc.StateCode == 4;
                // A Value of 2 or 1 offers only that single settled result and locks the list
                // whatever the state code; any other value offers Not Performed and Performed.
                if (ca.Value == 2f)
                {
                    cbAction.Items.Add(new CorrectiveActionResultModel
                    {
                        Name = LanguageManager.GetByKey("CorrectiveActionResult.NotFixed", "未修复"),
                        Result = CorrectiveActionResult.NotFixed
                    });
                    cbAction.Enabled = false;
                }
                else if (ca.Value == 1f)
                {
                    cbAction.Items.Add(new CorrectiveActionResultModel
                    {
                        Name = LanguageManager.GetByKey("CorrectiveActionResult.Fixed", "已修复"),
                        Result = CorrectiveActionResult.Fixed
                    });
                    cbAction.Enabled = false;
                }
                else
                {
                    cbAction.Items.Add(new CorrectiveActionResultModel
                    {
                        Name = LanguageManager.GetByKey("CorrectiveActionResult.NotPerformed", "未执行"),
                        Result = CorrectiveActionResult.NotPerformed
                    });
                    cbAction.Items.Add(new CorrectiveActionResultModel
                    {
                        Name = LanguageManager.GetByKey("CorrectiveActionResult.Performed", "已执行"),
                        Result = CorrectiveActionResult.Performed
                    });
                }

                // Preselects the item whose result, as an integer, equals ca.Value; with no match
                // nothing is selected.
                foreach (var item in cbAction.Items)
                {
                    if ((int)((CorrectiveActionResultModel)item).Result == ca.Value)
                    {
                        cbAction.SelectedItem = item;
                        break;
                    }
                }
                cbAction.SelectedValueChanged += CbAction_SelectedValueChanged;
            }
        }

        public void BlockActions()
        {
            cbAction.Enabled = false;
        }

        public void EnableInstruction()
        {
            llInstruction.Enabled = true;
        }

        public void DisableInstruction()
        {
            llInstruction.Enabled = false;
        }

        private void CbAction_SelectedValueChanged(object sender, EventArgs e)
        {
            // Any result other than Performed returns here, so choosing Not Performed sends
            // nothing to the service.
            var strResult = ((CorrectiveActionResultModel)cbAction.SelectedItem).Result == CorrectiveActionResult.Performed ? "PERFORMED" : "NOT_PERFORMED";
            if (strResult == "NOT_PERFORMED")
            {
                return;
            }
            // Five Parent hops must reach the FaultConditionActionPage, or this cast throws.
            var page = (FaultConditionActionPage)Parent.Parent.Parent.Parent.Parent;
            page.BlockActions();
            var drService = new DRService(page.ParentWizardForm.ContextManager);
            drService.DoCorrectiveActionPerformed(_fcId, _ca.CaId, strResult);

            var validationPage = new CorrectiveActionValidationPage();
            // ShowDialog blocks until the dialog closes, so loading starts only afterwards and the
            // option read is the one the user chose.
            validationPage.ShowDialog();
            page.ParentWizardForm.StartLoading();
            var validationResult = validationPage.GetValidatedOption();
            if (validationResult == CorrectiveActionValidation.Undo)
            {
                // Undo reverses the PERFORMED record sent before the dialog.
                drService.DoCorrectiveActionPerformed(_fcId, _ca.CaId, "NOT_PERFORMED");
            }
            if (validationResult == CorrectiveActionValidation.NotFixed)
            {
                drService.DoCorrectiveActionPerformed(_fcId, _ca.CaId, "NOT_FIXED");
            }
            // Fixed skips the detail reload below and passes control to the wizard's close step.
            if (validationResult == CorrectiveActionValidation.Fixed)
            {
                // 直接触发另外一个方法
                var wizardForm = (WizardMain)page.ParentWizardForm;
                wizardForm.GotoFCClose((int)_fcId, CorrectiveActionResult.Fixed);
                return;
            }
            page.ListItemRefresh = true;
            page.LoadFaultConditionDetail();
        }

        private void pBenefit_Paint(object sender, PaintEventArgs e)
        {
            var pBenefit = (Panel)sender;
            // Fills the Benefit percent of the sender's width, truncated: 151 pixels at 98 gives
            // 147. The sender is used because both benefit panels share this handler; a width of
            // zero or less draws nothing.
            int width = (int)(pBenefit.Width * (_ca.Benefit / 100.0f));
            if (width > 0)
            {
                var g = e.Graphics;
                Rectangle rect = new Rectangle(0, 0, width, pBenefit.Height);
                Brush b = new SolidBrush(Color.FromArgb(255, 255, 128, 0));
                g.FillRectangle(b, rect);
            }
        }

        private void pLikelihood_Paint(object sender, PaintEventArgs e)
        {
            // Same sizing as the benefit bar but for pLikelihood only; 151 pixels at 50 gives 75.
            int width = (int)(pLikelihood.Width * (_ca.Likelihood / 100.0f));
            if (width > 0)
            {
                var g = e.Graphics;
                Rectangle rect = new Rectangle(0, 0, width, pLikelihood.Height);
                // Angle 0 runs the gradient left to right across the filled part.
                Brush b = new LinearGradientBrush(rect, Color.FromArgb(255, 253, 108, 0), Color.FromArgb(255, 97, 166, 14), 0f);
                g.FillRectangle(b, rect);
            }
        }

        private void SetLocale(string locale)
        {
            LanguageManager.TrySet("FaultConditionCAItem.llInstruction", s => { llInstruction.Text = s; });
        }
    }
}
