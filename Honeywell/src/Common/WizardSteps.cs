namespace Honeywell.Common
{

    /// <summary>
    /// The steps participating in this wizard  
    /// </summary>
    public enum WizardSteps
    {
        /// <summary>
        /// Values follow the order of the steps, from 0; inserting a member shifts the later
        /// numbers.
        /// </summary>
        FaultConditionList,
        FaultConditionSummary,
        FaultConditionAction,
        FaultConditionClose,
    }
}
