using System.Windows.Forms;

namespace VDS.Core.UI
{
    /// <summary>
    /// A routine's view that takes input; the shortcut view calls Verify before the next step,
    /// which throws with the message to show when the input is not valid.
    /// </summary>
    public class ParameterControlBase : UserControl
    {
        public virtual void Verify()
        {
        }
    }
}
