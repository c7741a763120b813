namespace Immo
{
    /// <summary>
    /// Routine status bytes that a BCM reports for its immobiliser routines (31 03 xxxx), with the
    /// values that the other vehicle classes list in their routine error tables.
    /// </summary>
    internal enum RoutineError
    {
        Successful = 0,
        KAF = 1,
        FOW = 2,
        KWF = 3,
        SCV = 4,
        KAB = 11,
        FOA = 12,
        KWB = 13,
        KAZ = 21,
        FOZ = 22
    }

    /// <summary>
    /// Step codes handed to CheckResponseCompletely and reported on failure: the numbers that
    /// ZP11MY13 writes for the same requests.
    /// </summary>
    internal enum SendCmdStep
    {
        MCUTeachCipherKeyRoutine = 4,
        MCUTeachCipherKey = 7,
        MCUTeachCipherKeyToECM = 8,
        SeedKeyBCM = 35,
        WriteData = 36,
        UnLockBCM = 38,
        GetRoutineStatus = 39,
        EmsTeachRoutineBefoer = 40,
        M56EmsTeachRoutineBefoer = 43,
        NxMBcmTeachCipherKey = 44,
        NxMBcmTeachCipherKeyRoutine = 45,
        SetPinBCM = 49
    }

    /// <summary>
    /// The security-access settings that AP1X1 registers with GALBERASetSKVConf: the name they are
    /// kept under and the secret of the key algorithm.
    /// </summary>
    internal static class SeedKeyAPI
    {
        public const string STANDARD = "zhb";
        public const int CIPHER = 0; // placeholder: security access secret
    }
}
