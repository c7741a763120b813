/*
 * Collects raw-data batches for the log manager as a process-wide singleton: each appended batch
 * becomes its own converted log, reading concatenates their items in arrival order into the
 * caller's list, and clearing drops them all. Every member locks the instance, so appends from the
 * worker thread and reads from the stopping thread do not interleave.
 */
using System.Collections.Generic;

namespace VDS.LogComponent
{
    internal class SimpleLogProcessor : ILogProcessor
    {
        private List<SynchronizedRawDataLog> rawDataLogList;

        private SimpleLogProcessor()
        {
            rawDataLogList = new List<SynchronizedRawDataLog>();
        }

        static public SimpleLogProcessor Create()
        {
            if (onlyOneInstance == null)
            {
                onlyOneInstance = new SimpleLogProcessor();
            }
            return onlyOneInstance;
        }

        public void ClearAllRawData()
        {
            lock (this)
            {
                rawDataLogList.Clear();
            }
        }

        public void AppendRawData(ECUInfo ecu, ICollection<string> data)
        {
            lock (this)
            {
                rawDataLogList.Add(new SynchronizedRawDataLog(ecu, data));
            }
        }

        public void GetAllRawDataLog(ref List<IItem> rawDataLog)
        {
            lock (this)
            {
                foreach (var item in rawDataLogList)
                {
                    rawDataLog.AddRange(item.Log);
                }
            }
        }

        private static SimpleLogProcessor onlyOneInstance;
    }
}
