/*
 * Lets the user pick one of three outcomes for a corrective action and then confirm it. Three
 * buttons share one click handler, which reads the enum value stored in the clicked button's Tag,
 * highlights that button and stores the value in ValidatedOption. The confirm button closes the
 * hosting form, so a caller reads ValidatedOption after the form closes. SetLocale replaces the
 * designer's default texts with localized ones.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Honeywell.Common;

namespace Honeywell.Controls
{
    public partial class CorrectiveActionValidationStep : UserControl
    {
        public CorrectiveActionValidation ValidatedOption { get; set; }

        public CorrectiveActionValidationStep()
        {
            InitializeComponent();

            // Matches the designer, where bFixed starts highlighted, so the stored default and the
            // visible selection agree before any click.
            ValidatedOption = CorrectiveActionValidation.Fixed;

            this.bFixed.Click += this.BFixed_Click;
            this.bNotFixed.Click += this.BFixed_Click;
            this.bUndo.Click += this.BFixed_Click;

            // The handler casts Tag to CorrectiveActionValidation, so every button wired to
            // BFixed_Click needs a Tag of that type.
            this.bFixed.Tag = CorrectiveActionValidation.Fixed;
            this.bNotFixed.Tag = CorrectiveActionValidation.NotFixed;
            this.bUndo.Tag = CorrectiveActionValidation.Undo;
        }

        private void BFixed_Click(object sender, EventArgs e)
        {
            // All three buttons are reset first so that only the clicked one stays highlighted
            // after each click.
            this.bFixed.BackColor = SystemColors.Control;
            this.bNotFixed.BackColor = SystemColors.Control;
            this.bUndo.BackColor = SystemColors.Control;

            this.bFixed.ForeColor = SystemColors.ControlText;
            this.bNotFixed.ForeColor = SystemColors.ControlText;
            this.bUndo.ForeColor = SystemColors.ControlText;

            Button btn = (Button)sender;
            btn.BackColor = SystemColors.Highlight;
            btn.ForeColor = SystemColors.Control;

            ValidatedOption = (CorrectiveActionValidation)btn.Tag;
        }

        private void bConfirm_Click(object sender, System.EventArgs e)
        {
            // Does nothing when the control is not hosted in a form.
            this.ParentForm?.Close();
        }

        public void SetLocale(string locale)
        {
            // Keys are the class name, a dot and the control name, e.g.
            // "CorrectiveActionValidationStep.bFixed". The lambda assigns the text found for that
            // key.
            LanguageManager.TrySet($"{nameof(CorrectiveActionValidationStep)}.{this.bFixed.Name}", c => this.bFixed.Text = c);
            LanguageManager.TrySet($"{nameof(CorrectiveActionValidationStep)}.{this.bNotFixed.Name}", c => this.bNotFixed.Text = c);
            LanguageManager.TrySet($"{nameof(CorrectiveActionValidationStep)}.{this.bUndo.Name}", c => this.bUndo.Text = c);
            LanguageManager.TrySet($"{nameof(CorrectiveActionValidationStep)}.{this.bConfirm.Name}", c => this.bConfirm.Text = c);
            LanguageManager.TrySet($"{nameof(CorrectiveActionValidationStep)}.{this.lStatus.Name}", c => this.lStatus.Text = c);
            LanguageManager.TrySet($"{nameof(CorrectiveActionValidationStep)}.{this.lTheSteps.Name}", c => this.lTheSteps.Text = c);
            LanguageManager.TrySet($"{nameof(CorrectiveActionValidationStep)}.{this.lValidationSteps.Name}", c => this.lValidationSteps.Text = c);
        }
    }
}
