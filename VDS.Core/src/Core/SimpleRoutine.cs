using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using VDS.Pages.PDI;

namespace VDS.Core
{
    /// <summary>
    /// A routine of one ECU: each Execute runs its next action, in a transaction with the ECU
    /// opened at the first action and closed when the routine exits. A failed action, or an ECU
    /// that does not connect, ends it.
    /// </summary>
    public class SimpleRoutine : ISimpleRoutine, INotifyPropertyChanged
    {
        private int next;
        private bool connected;

        public List<IAction> Actions { get; } = new List<IAction>();

        public string Name { get; set; }

        public IEcu ECU { get; set; }

        public bool HasAction
        {
            get { return next < Actions.Count; }
        }

        public string PreInfo { get; set; }

        public string Information { get; private set; }

        public Control View { get; private set; }

        public ActionResult LastResult { get; private set; }

        public ShortcutView ParentShortcutView { get; set; }

        public event EventHandler RoutineExit;

        public event PropertyChangedEventHandler PropertyChanged;

        public void Initialize()
        {
            next = 0;
            Information = null;
            View = null;
            LastResult = new ActionResult();
        }

        public ActionResult Execute()
        {
            if (!HasAction)
            {
                Exit();
                return LastResult;
            }
            IAction action = Actions[next];
            View = action.CreateView();
            if (next == 0 && ECU != null && !(connected = ECU.Connect()))
                LastResult = new ActionResult();
            else
                LastResult = action.Execute();
            next = LastResult.IsOK ? next + 1 : Actions.Count;
            Information = LastResult.Value ?? action.HintInfo;
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(null));
            return LastResult;
        }

        public void Exit()
        {
            if (connected)
                ECU.Disconnect();
            connected = false;
            if (RoutineExit != null)
                RoutineExit(this, EventArgs.Empty);
            Initialize();
        }
    }
}
