using System.Windows.Forms;

namespace VDS.Common.Forms
{
    /// <summary>Base of the program's dialogs.</summary>
    public class BaseForm : Form
    {
    }

    /// <summary>Base of the main window; its dialogs are shown over the dimmed window.</summary>
    public class BaseFormDev : Form
    {
        public static void showTransparentForm(Form form)
        {
            MyFlatForm.showTransparentForm(form);
        }
    }

    /// <summary>Base of the pages shown inside the main window.</summary>
    public class BaseUserControl : UserControl
    {
    }

    /// <summary>Base of the newer pages shown inside the main window.</summary>
    public class BaseUserControlDev : UserControl
    {
    }
}
