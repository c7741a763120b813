namespace VDS.Dico
{
    /// <summary>Ids of the dictionary texts of the DTC tables; the dictionary file gives each its name.</summary>
    public static class VdsStringId
    {
        public const uint VdsStr_Id_UnknowDTC = 63100;
        public const uint VDS_Str_Id_Confirmed = 63101;
    }
}
