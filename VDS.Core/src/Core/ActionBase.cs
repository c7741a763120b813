/*
 * Base for actions run through Execute that can build their view from a stored Type and keep the
 * created control in ViewControl. Only subclasses can set IsContinue, which starts as false.
 */
using System;
using System.Windows.Forms;

namespace VDS.Core
{
    public abstract class ActionBase : IAction
    {
        private bool isContinue = false;
        public virtual bool IsContinue
        {
            get { return isContinue; }
            protected set { isContinue = value; }
        }
        public string HintInfo { get; set; }

        /// <summary>
        /// The View/Form class type corresponding to the action
        /// </summary>
        private Type _viewType;
        public Type ViewType
        {
            get { return _viewType; }
            set { _viewType = value; }
        }

        /// <summary>
        /// The UserControl created to execute this action
        /// </summary>
        public System.Windows.Forms.Control ViewControl;

        public virtual System.Windows.Forms.Control CreateView()
        {
            Control c = null;
            if (this._viewType != null)
            {
                // Uses the type's public parameterless constructor. A type that is not a Control
                // gives null, which also overwrites ViewControl. With no ViewType, null is
                // returned and ViewControl is left as it was.
                c = System.Activator.CreateInstance(this._viewType) as Control;
                this.ViewControl = c;
            }
            return c;
        }

        public abstract ActionResult Execute();
    }
}
