namespace GALBERADiagASALib
{
    /// <summary>
    /// Results of opening the vehicle that need the user (galberaResult): the interface asks for
    /// its pass, refuses the pass's security, or does not speak the vehicle's protocol.
    /// </summary>
    public enum ErrorCode
    {
        DiagASA_ERR_BAD_PROTOCOL = 301,
        DiagASA_ERR_PASS_REQUIRED = 302,
        DiagASA_ERR_PASS_SECURITYS = 303
    }
}
