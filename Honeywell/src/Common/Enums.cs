namespace Honeywell.Common
{
    /// <summary>
    /// The result of a corrective action; the number is the value the service stores for it
    /// (a corrective action not yet tried holds NotPerformed).
    /// </summary>
    public enum CorrectiveActionResult
    {
        Fixed = 1,
        NotFixed = 2,
        NotPerformed = 3,
        Performed = 4
    }

    /// <summary>
    /// The technician's answer after performing a corrective action.
    /// </summary>
    public enum CorrectiveActionValidation
    {
        Fixed,
        NotFixed,
        Undo
    }

    /// <summary>
    /// Transitions of the fault case state machine; the number goes into the doTransition path.
    /// </summary>
    public enum FCSMTransition
    {
        Start = 1,
        Resolve = 2,
        Unresolve = 3,
        Reopen = 4
    }
}
