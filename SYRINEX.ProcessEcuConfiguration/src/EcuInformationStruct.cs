using System;

namespace SYRINEX.ProcessEcuConfiguration
{
    /// <summary>
    /// 物理总线类型
    /// </summary>
    public enum PHSICALPROTOCOLTYPE
    {
        /// <summary>
        /// The explicit values start at 1, so a default-initialised field holding 0 matches neither
        /// bus type.
        /// </summary>
        ISO11898 = 1,
        /// <summary>
        /// These values are plain ints, so any code or unmanaged layout that reads them depends on
        /// 1 and 2 staying fixed; renumbering would misread existing data.
        /// </summary>
        ISO9141 = 2,
    }
    /// <summary>
    /// ECU及网络的相关参数
    /// </summary>
    internal struct EcuInformationStruct
    {
        /// <summary>
        /// ECU名称
        /// </summary>
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 128)]
        public String ECUName;
        /// <summary>
        /// 应用层通讯协议
        /// </summary>
        public APPLICATIONPROTOCOLTYPE ApplicationProtocolType;
        /// <summary>
        /// 物理层总线类型
        /// </summary>
        public PHSICALPROTOCOLTYPE PhsicalProtocolType;
        /// <summary>
        /// 是否需要鉴权
        /// </summary>
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 13)]
        public Byte[] PIN;
        /// <summary>
        /// PIN码长度
        /// </summary>
        public uint PINNumber;
        /// <summary>
        /// 波特率
        /// </summary>
        public uint Baudrate;
        /// <summary>
        /// 请求Id
        /// </summary>
        public uint RequestID;
        /// <summary>
        /// 响应Id
        /// </summary>
        public uint ResponseID;
        /// <summary>
        /// P2定时器
        /// </summary>
        public uint P2Time;
        /// <summary>
        /// P2*定时器
        /// </summary>
        public uint P2StarTime;
        /// <summary>
        /// S3定时器
        /// </summary>
        public uint S3Time;
        /// <summary>
        /// 安全等级
        /// </summary>
        public byte SecurityLevel;
        /// <summary>
        /// 算法编号，用于生成算法库，对需要解锁ECU解锁
        /// </summary>
        public byte AlgorithmNumber;
        /// <summary>
        /// ECU序号，用于设置发送与响应
        /// </summary>
        public byte ECUIndex;
        /// <summary>
        /// ECU配置版本号
        /// </summary>
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 5)]
        public Byte[] ConfigVersion;
    }
    /// <summary>
    /// 功能代码结构
    /// </summary>
    internal struct FeatureCodeStruct
    {
        /// <summary>
        /// 功能代码
        /// </summary>
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 128)]
        public String Value;
        /// <summary>
        /// 功能描述
        /// </summary>
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 256)]
        public String Describle;
    }
    /// <summary>
    /// 型号结构
    /// </summary>
    internal struct ModelDesignatorStruct
    {
        /// <summary>
        /// 型号
        /// </summary>
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 128)]
        public String Value;
        /// <summary>
        /// 功能描述
        /// </summary>
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 256)]
        public String Describle;
    }
    /// <summary>
    /// 修改参数结构
    /// </summary>
    internal struct ModifyParameterStruct
    {
        /// <summary>
        /// 参数名
        /// </summary>
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 256)]
        public String ParameterName;
        /// <summary>
        /// 标知符序号
        /// </summary>
        public uint DidNo;
        /// <summary>
        /// 参数起始字节
        /// </summary>
        public uint ByteStart;
        /// <summary>
        /// 参数起始BIT
        /// </summary>
        public uint BitStart;
        /// <summary>
        /// 参数BIT长度
        /// </summary>
        public uint BitLength;
        /// <summary>
        /// 修改标志
        /// </summary>
        public bool ModifyFlag;
        /// <summary>
        /// 参数值
        /// </summary>
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 253)]
        public Byte[] ParameterValue;
        /// <summary>
        /// 参数字节数
        /// </summary>
        public uint ValueLength;
        /// <summary>
        /// 计算表达式
        /// </summary>
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 512)]
        public String Express;
    }
}
