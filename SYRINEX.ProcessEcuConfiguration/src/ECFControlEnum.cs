/*
 * Declares the two application protocols an ECU can use, and a fixed-layout DID record for
 * marshalling to unmanaged code.
 */
using System;
using System.Runtime.InteropServices;

namespace SYRINEX.ProcessEcuConfiguration
{
    /// <summary>
    ///ECU应用层通信协议枚举定义
    /// </summary>
    public enum APPLICATIONPROTOCOLTYPE
    {
        /// <summary>
        /// ISO14229 is the only value ConfigurationStep tests for. Every other value takes the
        /// ISO14230 service and DID layout.
        /// </summary>
        ISO14229 = 0x01,
        ISO14230 = 0x02
    }

   
    /// <summary>
    /// Marshals with fixed sizes: DidName as an inline 256-character buffer that includes its
    /// terminator, and Value as exactly 253 bytes.
    /// </summary>
    internal struct DataIdentifierStruct
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public String DidName;
        public uint DidNo;
        /// <summary>
        /// 窗口内显示DID值的方式，0表示String,1表示Byte
        /// </summary>
        public uint DidIndication;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 253)]
        public Byte[] Value;
        /// <summary>
        /// Did数据长度
        /// </summary>
        public uint DidLength;
        /// <summary>
        /// 写Did之前的延时
        /// </summary>
        public uint WriteDelayTime;

    }
}
