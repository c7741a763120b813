using System;
using System.Runtime.InteropServices;

namespace BaseSentences
{
    /// <summary>
    /// Callback through which ProgramingProcessControl.dll sends a diagnostic request and gets
    /// the response back (see ProgramingProcessControl.Request).
    /// </summary>
    public delegate void Request(
        REQUESTADDRMODE RequestAddrMode,
        [In] [Out] [MarshalAs(UnmanagedType.LPArray, SizeConst = 4095)] byte[] Request,
        uint RequestLength,
        [In] [Out] [MarshalAs(UnmanagedType.LPArray, SizeConst = 4095)] byte[] Response,
        ref uint ResponseLength,
        ref RESPONSESTATUS ResponseStatus);

    /// <summary>
    /// Callback through which ProgramingProcessControl.dll asks for the key to a seed.
    /// </summary>
    public delegate bool CalculateKeyFromSeed(
        [In] [Out] [MarshalAs(UnmanagedType.LPArray, SizeConst = 4)] byte[] Seed,
        UInt16 SeedSize,
        [In] [Out] [MarshalAs(UnmanagedType.LPArray, SizeConst = 4)] byte[] Key,
        ref UInt16 KeySize,
        UInt16 AlgorithmNumber);

    /// <summary>
    /// Source of a log line written through CommonEvent.WriteLog (0 is the application).
    /// </summary>
    public enum LogType
    {
        ControlDLL = 1
    }
}
