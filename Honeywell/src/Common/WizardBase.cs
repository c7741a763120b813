using System.Windows.Forms;

namespace Honeywell.Common
{
    #region Events

    /// <summary>
    /// Event sent when a wizard is created
    /// </summary>
    public delegate void WizardFormStartedHandler(object sender, WizardFormStartedArgs e);

    /// <summary>
    /// Event connected to wizard form
    /// </summary>
    public delegate void WizardPageCreatedHandler(object sender, WizardPageCreatedArgs e);

    /// <summary>
    /// Event used when the wizard needs to change to a different 
    /// page
    /// </summary>
    public delegate void WizardPageChangeHandler(object sender, WizardPageChangeArgs e);

    /// <summary>
    /// Event used when a wizard page is activated
    /// </summary>
    public delegate void WizardPageActivateHandler(object sender, WizardPageActivateArgs e);

    #endregion
}
