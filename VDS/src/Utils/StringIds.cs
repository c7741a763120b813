namespace VDS.Dico
{
    /// <summary>
    /// Named ids of the translation file's texts (VdsString.GetVdsString) that the scan table uses.
    /// The DTC-count and ECU ids are the ones the scan map and the scan report use for the same
    /// texts; the other ids are not named anywhere else in the program.
    /// </summary>
    public enum AppIDVal
    {
        VDS_SRID_VDS_CURRENTDTC_COUNT = 237,
        VDS_SRID_DTC_COUNT = 237,
        VDS_SRID_TABHEADER_ECU = 243,
        VDS_SRID_F0_TABINFO_ECU = 60001,
        VDS_SRID_TABHEADER_NODE,
        VDS_SRID_TABHEADER_STAUTS,
        VDS_SRID_TABHEADER_DTC,
        VDS_SRID_ECUINFO_COUNT,
        VDS_SRID_PAGE_COMM_TYPE_DES,
        VDS_SRID_SCAN_OK,
        VDS_SRID_RECOGNITION_NOT_SUPPORT,
        VDS_SRID_SCAN_NO_SUPPORT
    }

    /// <summary>
    /// Named ids of the texts that automatic identification shows while it reads the VIN, the FK
    /// and the mileage; VdsStrNNNN is text NNNN. The three reading texts are not named anywhere
    /// else in the program.
    /// </summary>
    public enum StrIndex
    {
        VdsStr1594 = 1594,
        ReadVin = 60101,
        ReadFK,
        StrMilege
    }
}
