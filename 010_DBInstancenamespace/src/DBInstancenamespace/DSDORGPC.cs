namespace DBInstancenamespace
{
    /// <summary>
    /// Shared setting telling which of the two target kinds is meant.
    /// </summary>
    public enum DSDORGPC
    {
        DSD, GPC
    }
}
