namespace Honeywell.Common
{

    /// <summary>
    /// The different types of Step actions
    /// </summary>
    public enum WizardStepType
    {
        /// <summary>
        /// None is 0, so an unset step type means no step action.
        /// </summary>
        None = 0,
        Previous = 1,
        Next = 2,
        Finished = 3
    }
}
