/*
 * Intel HEX record types; each value equals the record-type byte the format defines.
 */
namespace TELDAREL.Flash.IntelHex
{
    public enum HexRecordType
    {
        DataRecord = 0,
        EndOfFileRecord = 1,
        ExtendedSegmentAddressRecord = 2,
        StartSegmentAddressRecord = 3,
        ExtendedLinearAddressRecord = 4,
        StartLinearAddressRecord = 5
    }
}
