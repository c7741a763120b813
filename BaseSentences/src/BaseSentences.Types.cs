/*
 * Declares the shared types of this namespace: structs laid out for native marshaling, which carry
 * communication settings, named data values and module entries in fixed-size inline buffers; enums
 * for levels, protocols, operators, variable kinds, process and response states; and delegates for
 * message output, transfer progress and I/O control. No type here holds behaviour, so callers fill
 * the structs and pass the enum values themselves. The declared field order and sizes in the
 * structs are what fix their native layout.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace BaseSentences
{
    #region 输出信息类
    /// <summary>
    /// 每次返回的信息结构体
    /// </summary>
    public struct OUTPUTINFOMATIONTYPE
    {
        /// <summary>
        /// These fields are private and the struct has no StructLayout attribute, but a C# struct
        /// is sequential by default. Level and the two strings are therefore marshaled in
        /// declaration order, and each string becomes an inline 512-character buffer.
        /// </summary>
        uint Level;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
        string Value;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
        string Description;
    }
    /// <summary>
    /// 该函数用来向外输出信息,如果以DLL动态库的方式的话，
    /// 那么所有向外输出信息的程序段都必须调用该函数进行向外输出。
    /// 该函数将调用程序句柄注册的该函数进行信息输出。
    /// </summary>
    /// <param name="Level">信息级别。Information-[普通]，表明是较为普通的信息。Warning-[警告]，表明信息比较严重，但不会导致处理严重出错。Error-【错误】，表明信息非常严重，已导致处理出现严重错误。</param>
    /// <param name="Information">信息内容</param>
    /// <param name="Description">对该信息的描述</param>
    public delegate void OutputInfo(OUTPUTLEVEL Level, string Information, string Description);
    /// <summary>
    /// The values 1 to 3 match the three levels listed in the OutputInfo Level parameter
    /// description above.
    /// </summary>
    public enum OUTPUTLEVEL
    { 
        Information = 1,
        Warning = 2,
        Error = 3
    }
    #endregion 输出信息类

    #region 方案配置相关类
    
    #region 通讯参数结构
    /// <summary>
    /// Sequential Ansi layout means every field keeps its declared position. Each ByValTStr string
    /// becomes a fixed inline buffer, and a longer string is cut to fit with its terminator.
    /// Adding, reordering or resizing a field changes the native layout.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct COMMUNICATEPARAM
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string ECUName;
        public uint BusType;
        public uint DiagnosticType;
        public uint PIN;
        public uint Baudrate;
        public uint ECUAddress;
        public uint TesterAddress;
        public uint FunctionAddress;
        public uint P2Time;
        public uint P2StarTime;
        public uint P3MinTime;
        public uint FunctionalRequestType;
        public uint TesterPresentTime;
        /// <summary>
        /// When marshaled, the managed array must hold exactly 8 bytes. An array of a different
        /// length makes marshaling throw.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] TestPresentMessage;
        public uint TestPresentMessageSize;
    }
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct DOP
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string Name;
        public uint Type;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
        public string Value;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
        public string Description;
    }
    public enum DOPTYPE
    { 
        Decimal = 1,
        Bool = 2,
        ASCII = 3,
        BCD = 4,
        Hex = 5
    }
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct MODULETYPE
    {
         public uint ModuleID;
         /// <summary>
         /// Without its own MarshalAs, a bool field in a marshaled struct takes four bytes as a
         /// Win32 BOOL, not one byte.
         /// </summary>
         public bool NecessarilyDownLoad;
         [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
         public string Path;
         [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
         public string Description;
    }
    #endregion 通讯参数结构

    #region 配置过程枚举类型定义
    public enum ProcessStatus
    {
        Prepare = 0,
        Executing = 1,
        Pause = 2,
        End = 3
    }
    public enum EndEnum
    {
        Normal = 0,
        Error = 1,
        /// <summary>
        /// EndNotOKEnd is an alias with the same value as Error (1). Both names compare equal, and
        /// ToString on value 1 may give either name.
        /// </summary>
        EndNotOKEnd = Error
    }
    #endregion
    
    #region 基本配置语句类
    /// <summary>
    /// No member is 0, so default(PROTOCOLTYPE) and an unset field hold a value that Enum.IsDefined
    /// rejects. The same holds for every enum here that starts at 1 or 10.
    /// </summary>
    public enum PROTOCOLTYPE
    { 
        UDS = 1,
        KWP2000 = 2,
    }
    public enum FUNCTIONALREQUESTTYPE
    { 
        Bus = 1,
        Vehicle = 2,
    }
    public enum REQUESTADDRMODE
    { 
        Physical = 1,
        Functional = 2
    };
    public enum EnumAssignType
    {
        Const = 10,
        DOP = 20,
        Resource = 30
    }
    /// <summary>
    /// Unlike most enums here, this one starts at 0, so an unset CompareSymbol reads as Great.
    /// </summary>
    public enum CompareSymbol
    { 
        Great = 0,
        GreatEqual = 1,
        Equal = 2,
        NotEqual = 3,
        Little = 4,
        LittleEqual = 5,
        Contains = 6
    }
    public enum EnumMathSymbol
    {
        Add = 10,
        Del = 20,
        Div = 30,
        Mul = 40
    }
    public enum EnumBitOpSymbol
    {
        SHL = 10,
        SHR = 20,
        And = 30,
        Or = 40,
        XOR = 50,
        BitInverted = 60
    }
    public enum EnumMessageStyle
    {
        Normal = 10,
        Note = 20,
        Attention = 30
    }
    public enum EnumMessageType
    {
        Information = 10,
        Warning = 20,
        Error = 30
    }
    public enum VariableType
    { 
        UINT = 10,
        BOOL = 20,
        ASCII = 30,
        HEX = 40,
        BCD = 50,
        INT = 60,
        FLOAT = 70,
        DOUBLE = 80,
        LIST = 90
    }
    #endregion

    #region 服务执行时类型
    public enum ServiceType
    {
        Physical = 0,
        FunctionToECU = 1,
        FunctionToBus = 2,
        FunctionToVehicule = 3
    }
    /// <summary>
    /// Success, Negtive, OtherException and PhysicError share values with earlier members, and
    /// OtherException and PhysicError are both 4. A switch that lists both names of one value fails
    /// to compile as a duplicate case.
    /// </summary>
    public enum RESPONSESTATUS
    {
        Positive = 1,
        Negative = 2,
        Timeout = 3,
        ComError = 4,
        // the configuration step's names for the same statuses
        Success = Positive,
        Negtive = Negative,
        OtherException = ComError,
        PhysicError = ComError
    }
    #endregion 服务执行时类

    #region 功能块
    /// <summary>
    /// With no explicit values, the members are 0, 1 and 2, so an unset value means Continue.
    /// </summary>
    public enum ServiceHandleEnum
    {
        Continue,
        EndProcess,
        EndSubProcess
    }
    /// <summary>
    /// Internal, so this enum cannot appear in any public signature of the assembly.
    /// </summary>
    internal enum ExchangeEnum
    {
        In = 0,
        Out = 1,
        InOut = 2
    }
    #endregion 功能块

    #region 与其它模块交互
    public delegate void ReportTransferData(uint SumSize, uint TransferSize);
    #endregion 与其它模块交互
    #endregion 方案配置相关类

    #region IO控制指令
    /// <summary>
    /// 输入输出控制
    /// </summary>
    public delegate bool IOCTRL(IOCTRLFLAG Flag,uint Value);
    /// <summary>
    /// 这里就是定义IOCTRL中有哪些控制信号。
    /// </summary>
    public enum IOCTRLFLAG
    {
        /// <summary>
        /// CP层波特率信号。
        /// </summary>
        CP_Baudrate = 0x01,
        CP_Loopback = 0x02,
        CP_P1Max = 0x03,
        CP_P3Min = 0x04,
        CP_P4Min = 0x05,
        CP_W1Max = 0x06,
        CP_W2Max = 0x07,
        CP_W3Max = 0x08,
        CP_W4Min = 0x09,
        CP_TIdle = 0x0A,
        CP_TInil = 0x0B,
        CP_TWup = 0x0C,
        CP_BitSamplePoint = 0x0D,
        CP_SyncJumpWidth = 0x0E,
        CP_BlockSize = 0x0F,
        CP_Stmin = 0x10,
        CP_BlockSizeOverride = 0x11,
        CP_StMinOverride = 0x12,
        CP_CanMaxNumWaitFrames = 0x13,
        /// <summary>
        /// The codes run without gaps from 0x01, and J1962_PINS takes the next code, 0x14 (20),
        /// despite not carrying the CP_ prefix.
        /// </summary>
        J1962_PINS = 0x14
    }
    #endregion IO控制指令
}
