/*
 * Keeps one MyButton marked as the group's selection. Assigning SelectButton sets Selected to
 * false on the button held before and to true on the new one. Assigning null clears the selection.
 */
using System.ComponentModel;

namespace VDS.Ctrls
{
    public class ButtonGroup : Component
    {
        MyButton selectButton;
        private IContainer components;

        public ButtonGroup()
        {
            InitializeComponent();
        }

        public ButtonGroup(IContainer container)
        {
            // Adding the group to the container means disposing that container also disposes this
            // group.
            container.Add(this);
            InitializeComponent();
        }

        public MyButton SelectButton
        {
            get { return selectButton; }
            set
            {
                // Assigning the button already held returns early, so its Selected flag is not
                // switched off and on again.
                if (selectButton == value)
                {
                    return;
                }
                if (selectButton != null)
                {
                    selectButton.Selected = false;
                }
                selectButton = value;
                if (selectButton != null)
                {
                    selectButton.Selected = true;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }
    }
}
