using System.Collections;
using System.Windows.Forms;

namespace GALBERA_Control
{
    /// <summary>
    /// Base of the controls that the program loads as plug-ins; the host hands them their
    /// settings (e.g. "url", "token") in Paras before they are shown.
    /// </summary>
    public class GALBERAUserControl : UserControl
    {
        public Hashtable Paras { get; } = new Hashtable();
    }
}
