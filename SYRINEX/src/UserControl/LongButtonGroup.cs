using System.ComponentModel;
using System.Windows.Forms;

namespace Syrinex.UserControl
{
    public class LongButtonGroup
    {
        /// <summary>
        /// At most one button in the group is selected at a time.
        /// </summary>
        private LongButton selectButton = null;

        /// <summary>
        /// The designer hands in its container; the group holds nothing to dispose, so it is not added.
        /// </summary>
        public LongButtonGroup(IContainer container = null)
        {
        }

        public void AddButton(LongButton ctl)
        {
            ctl.ButtonGroup = this;
        }

        public LongButton SelectButton
        {
            get { return selectButton; }
            set
            {
                // The previous button is deselected before the new one is stored; setting the
                // same button again leaves it selected and stored.
                if (selectButton != null && selectButton != value)
                    selectButton.Selected = false;
                selectButton = value;
            }
        }
    }
}
