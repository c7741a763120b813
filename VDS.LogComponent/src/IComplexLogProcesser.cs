namespace VDS.LogComponent
{
    /// <summary>
    /// Called with the data buffer so the consumer can process buffered data and refresh the UI.
    /// </summary>
    public delegate void ProcessDataCallback(IDataBuffer Databuffer);
    /// <summary>
    /// Called with the data buffer so the UI can place its realtime data into it.
    /// </summary>
    public delegate void GetDataCallback(IDataBuffer Databuffer);
    /// <summary>
    /// Raised once when the logged frame count exceeds MaxItem.
    /// </summary>
    public delegate void ShowAlertMessage();
    /// <summary>
    /// 复杂日志接口类
    /// </summary>
    public interface IComplexLogProcesser
    {
        /// <summary>
        /// Family name copied into DataFactory and written with each raw data block.
        /// </summary>
        string Familyname { get; set; }
        string ECUname { get; set; }
        /// <summary>
        /// Counter threshold at which raw frames are collected; 0 turns the trigger off.
        /// </summary>
        int ParameterCount { get; set; }
        /// <summary>
        /// Amount added to the counter for each realtime data object accepted.
        /// </summary>
        int ParameterNumber { get; set; }
        /// <summary>
        /// 日志达到最大存储后触发该事件
        /// </summary>
        ShowAlertMessage ShowAlertMessage { set; get; }

        /// <summary>
        /// 使用者向复杂日志类DataFactory取数据
        /// </summary>
        GetDataCallback ReadDataFromUI { set; get; }
        /// <summary>
        /// 通知使用者刷新UI
        /// </summary>
        ProcessDataCallback RefresUIData { set; get; }
        /// <summary>
        /// 日志路径
        /// </summary>
        string FileName { set; get; }
        /// <summary>
        /// 复杂日志线程状态
        /// </summary>
        bool Running { set; get; }

        /// <summary>
        /// 开始复杂日志
        /// </summary>
        void StartOperation();

        /// <summary>
        /// 关闭复杂日志
        /// </summary>
        void StopOperation();

        /// <summary>
        /// 复杂日志最大接收数量
        /// </summary>
        long MaxItem { set; get; }
        /// <summary>
        /// Enables raw frame collection on type 0 requests and the threshold and capacity checks.
        /// </summary>
        bool RTD_Enable { set; get; }
        int ReadStatus { set; get; }
    }
}
