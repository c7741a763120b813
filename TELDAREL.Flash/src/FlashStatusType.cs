using System;

namespace TELDAREL.Flash
{
    /// <summary>
    /// Kind of status carried in a status event. Stored as a byte, so it allows at most 256
    /// members.
    /// </summary>
    public enum FlashStatusType :byte
    {
        MileStone,
        Progress,
        ProgressMaximum,
        ProgressValue,
        File,
        VIN,
        SoftwareNumber,
        HardwareNumber,
        CalibrationNumber,
        NetworkNumber,
        FeatureKey,
        PifNif, 
        Reset,
        Passed,
        Failed
    }
}
