namespace VDS.Utils
{
    /// <summary>
    /// Mode6信息
    /// </summary>
    public struct OBDMessageData_Mode6
    {
        public string ServiceName; //服务名称：如MIL Monitor状态
        public string ServiceStatus; //OBD监视状态
        public ECURawData ECU_RawData; //OBD传感器监测数据
    }


    /// <summary>
    /// Mode7信息
    /// </summary>
    public struct OBDMessageData_Mode7
    {

        public string DTCName; //DTC的名称
        public string DTCDescription; //DTC的描述
        public string DTCLink ;

        public ECURawData ECU_RawData; //OBD传感器监测数据
    }
    


    /// <summary>
    /// 请求/响应消息内容
    /// </summary>
    public struct RawMessage
    {
        /// <summary>
        /// Both fields are private with no members exposing them, so code outside this struct
        /// cannot set or read them.
        /// </summary>
        private string TxMessage; //发送信息
        private string RxMessage; //响应信息
    }
    
                              
                              
    /// <summary>
    /// Values start at 0x0400, the Windows WM_USER base, so they never collide with system window
    /// messages.
    /// </summary>
    public enum WM_MSG_OBD : int
    {
        WM_MSG_OBD_START = 0x0400,  //用户定义窗口消息开始点

        //Mode 6 OBD请求
        WM_MSG_OBD_SERVICE_START = 0x0400,//通知UI Param服务开始

        WM_MSG_OBD_MODE6_SERVICE_START = 0x0401,
        WM_MSG_OBD_MODE6_RESPONSED = 0x0402,
        WM_MSG_OBD_MODE6_SERVICE_END = 0x0403,

        //Mode 7 OBD请求
        WM_MSG_OBD_MODE7_SERVICE_START = 0x0404,
        WM_MSG_OBD_MODE7_RESPONSED = 0x0405,
        WM_MSG_OBD_MODE7_SERVICE_END = 0x0406,


        /// <summary>
        /// New messages must stay below this end marker to remain inside the reserved range.
        /// </summary>
        WM_MSG_OBD_SERVICE_END = 0x08FF,
    };
}
