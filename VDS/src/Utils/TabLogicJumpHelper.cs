using System.Windows.Forms;
using VDS.Core;

namespace VDS.Utils
{
    /// <summary>
    /// Locks the main window while a function runs: called with false when it starts, the other main
    /// buttons and the other buttons of the function's group are disabled, so no other tab can be
    /// entered; called with true when it ends, they get back the state they had. Safe from any thread.
    /// </summary>
    public class TabLogicJumpHelper : ITabJump
    {
        /// <summary>The helper the shortcut views lock the window through.</summary>
        public static readonly TabLogicJumpHelper Instance = new TabLogicJumpHelper();

        /// <summary>The state each locked button had before the lock.</summary>
        private static readonly System.Collections.Generic.Dictionary<MyButton, bool> lockedStates = new System.Collections.Generic.Dictionary<MyButton, bool>();

        public void Shortcut(bool enabled)
        {
            UILogicOfShortcut(enabled);
        }

        public static void UILogicOfProgramAndCode(bool enabled = true)
        {
            VDSForm f = VDSCenter.VDSForm;
            SetEnabled(enabled, f.myButtonProgramAndCode, f.myButtonConfiguration, f.myButtonPersionalization, f.myButtonProgramECU, f.myButtonReplaceECU, f.myButtonKeyMatch, f.myButtonTelecontrollerMatch);
        }

        public static void UILogicOfShortcut(bool disableAllButtons)
        {
            VDSForm f = VDSCenter.VDSForm;
            SetEnabled(disableAllButtons, f.myButtonShortCut, f.myButtonPDI, f.myButtonMaintain, f.myButtonStudyvalueAdjust, f.myButtonElse);
        }

        public static void UILogicOfDiagnosisAndOBD(bool enabled)
        {
            VDSForm f = VDSCenter.VDSForm;
            SetEnabled(enabled, f.myButtonDiag, f.myButtonVehicleScan, f.myButtonDTC, f.myButtonRealtimeDisplay, f.myButtonIOC, f.myButtonECUInfo, f.myButtonMBBCSM, f.myButtonOBD, f.myButtonHDR, f.myButtonHDR2);
        }

        public static void UILogicOfRealtimeDisplayAndIOC(bool enabled)
        {
            UILogicOfDiagnosisAndOBD(enabled);
        }

        /// <summary>
        /// The main buttons other than the area's own, and the area's buttons other than the one shown,
        /// are disabled (their state kept), or get their kept state back.
        /// </summary>
        private static void SetEnabled(bool enabled, MyButton area, params MyButton[] group)
        {
            VDSForm f = VDSCenter.VDSForm;
            if (f == null)
            {
                return;
            }
            foreach (MyButton button in new[] { f.myButtonVehIdentify, f.myButtonDiag, f.myButtonProgramAndCode, f.myButtonShortCut, f.myButtonDataManager, f.myButtonHonywell, f.myButtonMaintenanceServiceManual })
            {
                if (button != area)
                {
                    SetButton(button, enabled);
                }
            }
            foreach (MyButton button in group)
            {
                if (!button.Selected && button != area)
                {
                    SetButton(button, enabled);
                }
            }
        }

        private static void SetButton(MyButton button, bool enabled)
        {
            lock (lockedStates)
            {
                bool state;
                if (!enabled)
                {
                    if (!lockedStates.ContainsKey(button))
                    {
                        lockedStates[button] = button.Enabled;
                    }
                    state = false;
                }
                else if (lockedStates.TryGetValue(button, out state))
                {
                    lockedStates.Remove(button);
                }
                else
                {
                    return;
                }
                ThreadSafetyUIHelper.ChangeControlEnable(button, state);
            }
        }
    }
}
