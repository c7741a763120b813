using System.Collections.Generic;

namespace BaseSentences
{
    /// <summary>
    /// 通讯参数类
    /// </summary>
    public class ComPara
    {
        #region Public Fields

        /// <summary>
        /// 当前Step的ECU名称
        /// </summary>
        public string ECUName = string.Empty;

        /// <summary>
        /// Bus对应的网络层
        /// </summary>
        public BUSTYPE BusType = BUSTYPE.CANBUS;

        /// <summary>
        /// Bus对应的功能层
        /// </summary>
        public PROTOCOLTYPE DiagnosticType = PROTOCOLTYPE.UDS;

        /// <summary>
        ///  当BusType===CAN 时有效，表示所使用的CAN物理连接。
        ///  当BusType===LIN 时有效，表示所使用的LIN Bus的索引。
        ///  当BusType===K-Line时有效，表示所使用的ISO9141 连接。
        /// </summary>
        public uint PIN = 0;

        /// <summary>
        /// CAN通道 的 波特率
        /// </summary>
        public uint Baudrate = 0;

        /// <summary>
        /// 目标控制器的寻址地址
        /// </summary>
        public uint ECUAddress = 0;

        /// <summary>
        /// 外部测试设备地址
        /// </summary>
        public uint TesterAddress = 0;

        /// <summary>
        /// 功能寻址地址
        /// </summary>
        public uint FunctionAddress = 0;

        public uint P2Time = 0;

        public uint P2StarTime = 0;

        /// <summary>
        /// 功能寻址相邻请求间的最小间隔时间
        /// </summary>
        public uint P3MinTime = 0;

        /// <summary>
        /// 功能请求模式
        /// </summary>
        public FUNCTIONALREQUESTTYPE FunctionalRequestType = FUNCTIONALREQUESTTYPE.Bus;

        /// <summary>
        /// 测试者存在报文的发送周期
        /// </summary>
        public uint TesterPresentTime = 0;

        /// <summary>
        /// 测试者存在报文的数据
        /// </summary>
        public List<byte> TesterPresentData = new List<byte>();

        #endregion

        /// <summary>
        /// 展开数据
        /// </summary>
        /// <param name="paraStruct"></param>
        internal void SetData(COMMUNICATEPARAM paraStruct)
        {
            // Copies the native communication settings into managed fields; enum fields are cast
            // directly, so unknown numeric codes pass through as undefined enum values.
            ECUName = paraStruct.ECUName;
            FunctionAddress = paraStruct.FunctionAddress;
            FunctionalRequestType = (FUNCTIONALREQUESTTYPE)paraStruct.FunctionalRequestType;
            P2StarTime = paraStruct.P2StarTime;
            P2Time = paraStruct.P2Time;
            P3MinTime = paraStruct.P3MinTime;
            PIN = paraStruct.PIN;
            TesterAddress = paraStruct.TesterAddress;
            // Only the first TestPresentMessageSize bytes are valid; the list is appended to, not
            // cleared, so calling this twice on one instance duplicates the data.
            for (int i = 0; i < (int)paraStruct.TestPresentMessageSize; i++)
            {
                TesterPresentData.Add(paraStruct.TestPresentMessage[i]);
            }
            TesterPresentTime = paraStruct.TesterPresentTime;
            Baudrate = paraStruct.Baudrate;
            BusType = (BUSTYPE)paraStruct.BusType;
            DiagnosticType = (PROTOCOLTYPE)paraStruct.DiagnosticType;
            ECUAddress = paraStruct.ECUAddress;
        }
    }
}
