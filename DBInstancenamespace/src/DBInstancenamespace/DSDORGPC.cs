namespace DBInstancenamespace
{
    /// <summary>
    /// Shared setting telling which of the two target kinds is meant.
    /// </summary>
    public enum DSDORGPC
    {
        DSD, GPC,
        // The diagnostic data (services, parameters, states) lives in the DSD file, the vehicle
        // data (vehicles, families, ECUs, screens, jobs) in the GPC file.
        SESSIONOBJECTS = DSD, D_PC_ORG = DSD, PC = DSD, PCDV_DIAGNOSE = DSD,
        ORG = GPC, PCDV_VMD = GPC
    }
}
