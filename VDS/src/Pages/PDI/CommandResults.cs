namespace VDS.Pages.PDI
{
    /// <summary>
    /// Codes of the PDI routines; 0 to 8 index GotoPowerMode3's message tables, so the order is
    /// the one the literal codes of ChangeMode and Maintain_ZP11 use.
    /// </summary>
    public enum CommandResults
    {
        Success = 0,
        Failed = 1,
        Connect_Failed = 2,
        SetSK_Failed = 3,
        Excure_Command_2102_Failed = 4,
        Excure_Command_2101_Failed = 5,
        Excure_Command_Timeout = 6,
        Excure_Command_Excpetion = 7,
        Excure_Command_Failed = 8,
        Session_NegativeResponse = 9,
        MiddleWare_Not_Response = 10
    }

    /// <summary>The middleware's result code of a call.</summary>
    public enum EResult
    {
        Success = 0
    }
}
