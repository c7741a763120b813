using System;

namespace Honeywell.Common
{
    public class WizardFormStartedArgs : EventArgs
    {
        public WizardFormStartedArgs(WizardUserControlBase wizard)
        {
            Wizard = wizard;
        }

        public WizardUserControlBase Wizard { get; }
    }

    public class WizardPageCreatedArgs : EventArgs
    {
        public WizardPageCreatedArgs(WizardPage page)
        {
            Page = page;
        }

        public WizardPage Page { get; }
    }

    public class WizardPageChangeArgs : EventArgs
    {
        public WizardPageChangeArgs(WizardPage activatedPage, WizardStepType stepType)
        {
            ActivatedPage = activatedPage;
            StepType = stepType;
        }

        public WizardPage ActivatedPage { get; }
        public WizardStepType StepType { get; }
    }

    public class WizardPageActivateArgs : EventArgs
    {
        public WizardPageActivateArgs(WizardPage page)
        {
            Page = page;
        }

        public WizardPage Page { get; }
    }
}
