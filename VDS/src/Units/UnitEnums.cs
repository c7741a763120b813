/*
 * Declares two enums, one for how an identification is made and one for the update file format,
 * each numbered from zero.
 */
namespace VDS.Units
{
    public enum IdentifyType
    {
        None = 0,
        Auto = 1,
        HalfAuto = 2,
        Manual = 3,
        History = 4,
        Cancel = 5,
    }

    public enum UpdateFileFormat
    {
        S19 = 0,
        MOT = 1,
        HEX = 2,
        PTP = 3,
    }
}
