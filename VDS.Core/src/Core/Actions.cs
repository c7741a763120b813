using System;

namespace VDS.Core
{
    /// <summary>One step of a routine; ActionBase is its base.</summary>
    public interface IAction
    {
        /// <summary>True where the routine goes on to a next action after this one.</summary>
        bool IsContinue { get; }
        /// <summary>The hint shown while the action runs.</summary>
        string HintInfo { get; set; }
        Type ViewType { get; set; }
        System.Windows.Forms.Control CreateView();
        ActionResult Execute();
    }

    /// <summary>The result of an action or routine: whether it passed, and the value it read.</summary>
    public class ActionResult
    {
        public bool IsOK { get; set; }
        public string Value { get; set; }
    }

    /// <summary>An action that only shows its hint; it passes once shown.</summary>
    public class HintAction : ActionBase
    {
        public override ActionResult Execute()
        {
            return new ActionResult { IsOK = true, Value = HintInfo };
        }
    }

    /// <summary>The catalogs of the shortcut page.</summary>
    public enum EShortcut
    {
        PDI,
        Maintain,
        Others,
        StudyAdjust
    }

    /// <summary>The main window's tab logic that the shortcut view locks while a routine runs.</summary>
    public interface ITabJump
    {
        /// <summary>false while a routine runs (other tabs may not be entered), true after it.</summary>
        void Shortcut(bool enabled);
    }
}

namespace VDS.Core
{
    /// <summary>
    /// Sends Command to the routine's ECU; passes on a positive answer, which is its Value.
    /// </summary>
    public class HexaAction : ActionBase
    {
        public IEcu ECU { get; set; }

        public string Command { get; set; }

        public override ActionResult Execute()
        {
            string response;
            bool? ok = ECU.HexaExp(Command, out response);
            return new ActionResult { IsOK = ok == true, Value = response };
        }
    }
}
