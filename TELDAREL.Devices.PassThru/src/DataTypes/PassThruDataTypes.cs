using System;
using System.Runtime.InteropServices;

// The SAE J2534 structures that the pass-through library marshals.
namespace TELDAREL.Devices.PassThru.DataTypes
{
    /// <summary>
    /// One message to or from the adapter (PASSTHRU_MSG).
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct PassThruMessage
    {
        public const int MaxDataSize = 4128;

        public uint ProtocolID;
        public uint RxStatus;
        public uint TxFlags;
        public uint Timestamp;
        public uint DataSize;
        public uint ExtraDataIndex;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = MaxDataSize)]
        public byte[] Data;

        public PassThruMessage(uint protocolId, uint txFlags, byte[] data)
        {
            ProtocolID = protocolId;
            RxStatus = 0;
            TxFlags = txFlags;
            Timestamp = 0;
            DataSize = (uint)data.Length;
            ExtraDataIndex = 0;
            Data = new byte[MaxDataSize];
            Array.Copy(data, Data, data.Length);
        }
    }

    /// <summary>
    /// A byte buffer for the I/O controls that take one (SBYTE_ARRAY).
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct PassThruByteArray
    {
        public uint NumOfBytes;
        public IntPtr BytePtr;
    }

    /// <summary>
    /// The parameters of SET_CONFIG / GET_CONFIG (SCONFIG_LIST of SCONFIG parameter/value pairs);
    /// marshalled by reference.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public class PassThruConfigurationList
    {
        public uint NumOfParams;
        public IntPtr ConfigPtr;
    }
}
