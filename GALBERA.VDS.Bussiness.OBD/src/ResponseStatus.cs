namespace GALBERA.VDS.Bussiness.OBD
{
    /// <summary>
    /// Response Status
    /// </summary>
    public enum ResponseStatus
    {
        /// <summary>
        /// These values match the status numbers documented on Mode02_GetSupportPIDRequestData.
        /// </summary>
        Positive = 1,
        Negative = 2,
        NoResponse = 3
    }
}
