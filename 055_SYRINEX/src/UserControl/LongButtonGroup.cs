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
                // The previous button is deselected before the new one is stored, so setting the
                // same button again deselects it and leaves it as the stored one.
                if (selectButton != null)
                    selectButton.Selected = false;
                selectButton = value;
            }
        }
    }
}
