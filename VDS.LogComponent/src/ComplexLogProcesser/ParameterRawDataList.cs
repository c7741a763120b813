using System.Collections.Generic;

namespace VDS.LogComponent.ComplexLogProcesser
{
    /// <summary>
    /// Raw数据缓存队列
    /// </summary>
    internal class ParameterRawDataList
    {
        private static ParameterRawDataList instance;
        private List<GALBERAGetFrameResult> rawDataList = new List<GALBERAGetFrameResult>();

        public static ParameterRawDataList Instance()
        {
            if (instance == null)
            {
                instance = new ParameterRawDataList();
            }
            return instance;
        }

        private ParameterRawDataList()
        {
        }

        /// <summary>
        /// 缓存一次取得的Raw数据
        /// </summary>
        public void AddRawData(GALBERAGetFrameResult rawData)
        {
            lock (this)
            {
                rawDataList.Add(rawData);
            }
        }

        /// <summary>
        /// 取走全部缓存Raw数据
        /// </summary>
        public List<GALBERAGetFrameResult> GetRawAllData()
        {
            lock (this)
            {
                List<GALBERAGetFrameResult> all = rawDataList;
                rawDataList = new List<GALBERAGetFrameResult>();
                return all;
            }
        }
    }
}
