/*
 * S-record types the S19 reader distinguishes, each with an explicit ushort value.
 */
namespace TELDAREL.Flash.S19
{
    public enum SRecordType:ushort
    {
        S0 = 0x5330,
        S1 = 0x5331,
        S2 = 0x5332,
        S3 = 0x5333,
        S5 = 0x5335,
        S6 = 0x5336,
        S7 = 0x5337,
        S8 = 0x5338,
        S9 = 0x5339
    }
}
