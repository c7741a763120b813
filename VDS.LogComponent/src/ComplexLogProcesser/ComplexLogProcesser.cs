using System.Threading;

namespace VDS.LogComponent.ComplexLogProcesser
{
    /// <summary>
    /// 复杂日志处理者：UI线程通过ReadDataFromUI放入实时数据，处理线程刷新UI并把缓存Raw数据写入日志
    /// </summary>
    internal class ComplexLogProcesser : IComplexLogProcesser
    {
        private static ComplexLogProcesser instance;
        private IDataBuffer dataBuffer = DataBufferManager.CreatDataBuffer();
        private Thread processor;
        /// <summary>
        /// 本次操作是否还可弹出容量提示
        /// </summary>
        public bool showAlertForm = true;

        public static ComplexLogProcesser Instance()
        {
            if (instance == null)
            {
                instance = new ComplexLogProcesser();
            }
            return instance;
        }

        private ComplexLogProcesser()
        {
        }

        public string Familyname { get; set; } = "";
        public string ECUname { get; set; } = "";
        public int ParameterCount { get; set; }
        public int ParameterNumber { get; set; }
        public ShowAlertMessage ShowAlertMessage { get; set; }
        public GetDataCallback ReadDataFromUI { get; set; }
        public ProcessDataCallback RefresUIData { get; set; }
        public string FileName { get; set; }
        public bool Running { get; set; }
        public long MaxItem { get; set; }
        public bool RTD_Enable { get; set; }
        public int ReadStatus { get; set; }

        /// <summary>
        /// 开始复杂日志：一个线程运行UI的取数回调，另一个线程在Running期间刷新UI并写入Raw数据
        /// </summary>
        public void StartOperation()
        {
            Running = true;
            showAlertForm = true;
            DataFactory.Instance();
            Thread reader = new Thread(() => { GetDataCallback read = ReadDataFromUI; if (read != null) read(dataBuffer); });
            reader.IsBackground = true;
            reader.Start();
            processor = new Thread(() =>
            {
                while (Running)
                {
                    ProcessDataCallback refresh = RefresUIData;
                    if (refresh != null)
                    {
                        refresh(dataBuffer);
                    }
                    DataFactory.Instance().WriteData();
                }
            });
            processor.IsBackground = true;
            processor.Start();
        }

        /// <summary>
        /// 关闭复杂日志：取走剩余Raw数据并写入日志
        /// </summary>
        public void StopOperation()
        {
            Running = false;
            // 等处理线程写完手上的数据，再写入剩余Raw数据
            if (processor != null && processor != Thread.CurrentThread)
            {
                processor.Join();
            }
            DataFactory.Instance().GetRawDataAfterEnd();
            DataFactory.Instance().WriteData();
        }
    }
}
