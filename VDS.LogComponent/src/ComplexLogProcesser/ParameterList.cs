/*
 * Singleton FIFO queue of realtime parameter objects that one side fills and the log side drains;
 * it also decides when raw frames are captured. Each accepted object raises DataFactory.Datanumber
 * by ParameterNumber, and once the counter reaches ParameterCount it is reset and DataFactory
 * captures frames. While raw capture is on, it also compares the frame total in
 * DataFactory.maxitem with MaxItem and fires the processor's alert callback when the total is
 * exceeded.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace VDS.LogComponent.ComplexLogProcesser
{
    /// <summary>
    /// 实时数据队列
    /// </summary>
    internal class ParameterList
    {
        /// <summary>
        /// 接收的最大数据数初始化
        /// </summary>
        private static long MaxItemNum;
        /// <summary>
        /// 实时数据处理判定数值实例化
        /// </summary>
        private static int changnum;
        /// <summary>
        /// 实时数据读取个数实例化
        /// </summary>
        private static int count;

        /// <summary>
        /// ParameterList模块初始化
        /// </summary>
        private static ParameterList instance;
        /// <summary>
        /// 实时数据队列初始化
        /// </summary>
        /// <returns></returns>
        public static ParameterList Instance()
        {
            // Lazily created; each call also reloads MaxItem, ParameterCount and ParameterNumber
            // into the statics, so AddData uses the values read on the most recent Instance()
            // call.
            if (instance == null)
            {
                instance = new ParameterList();
            }
            MaxItemNum = ComplexLogProcesser.Instance().MaxItem;
            changnum = ComplexLogProcesser.Instance().ParameterCount;
            count = ComplexLogProcesser.Instance().ParameterNumber;
            return instance;
        }
        /// <summary>
        /// 实时数据缓存List队列实例化
        /// </summary>
        public List<object> ReadparameterList = new List<object>();
        /// <summary>
        /// 构造方法
        /// </summary>
        private ParameterList()
        {
        }

        /// <summary>
        /// 接收UI实时数据
        /// </summary>
        /// <param name="parameter">实时数据对象</param>
        public void AddData(object parameter)
        {
            try
            {
                Monitor.Enter(this);
                // Null and already queued objects (found by List.Contains, i.e. Equals) are
                // ignored and do not advance the counter.
                if (parameter != null && !ReadparameterList.Contains(parameter))
                {

                    try
                    {
                        // Example with ParameterNumber 5 and ParameterCount 20: Datanumber starts
                        // at 1 and goes 6, 11, 16, 21, so the fourth add triggers a capture and
                        // resets it to 0, and after that captures fire every fourth add (5, 10,
                        // 15, 20). The counter grows even with raw capture off. If the addition
                        // throws, the counter keeps its old value.
                        DataFactory.Datanumber = DataFactory.Datanumber + count;

                    }
                    catch
                    {
                        DataFactory.Datanumber = DataFactory.Datanumber;
                    }

                    //接收实时数据
                    ReadparameterList.Add(parameter);

                    if (DataFactory.rtdenable)
                    {
                        // 读取实时数据数超过设定值后，调用Raw数据处理方法
                        if (DataFactory.Datanumber >= changnum && changnum != 0)
                        {
                            // A ParameterCount of 0 disables this trigger; without that check,
                            // Datanumber >= 0 would hold after nearly every add.
                            ParameterList_DataNumChager(DataFactory.Datanumber);
                        }

                        if (MaxItemNum >= changnum) //用户设置了最大，非最大数时，对超出部分弹窗提示。
                        {
                            // Locking this again is re-entrant, because the thread already owns
                            // the same monitor from Monitor.Enter, so these nested locks do not
                            // block.
                            lock (this)
                            {
                                if (DataFactory.maxitem > MaxItemNum)
                                {
                                    // maxitem is reset before alerting so the same excess is not
                                    // reported again, and showAlertForm is cleared after the
                                    // callback so the alert shows at most once until the flag is
                                    // set back to true.
                                    DataFactory.maxitem = 0;
                                    lock (this)
                                    {
                                        if (ComplexLogProcesser.Instance().showAlertForm)
                                        {
                                            ComplexLogProcesser.Instance().ShowAlertMessage();
                                            ComplexLogProcesser.Instance().showAlertForm = false;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// 读取数据个数设定值超过后的缓存Raw数据逻辑
        /// </summary>
        /// <param name="datanum">实时数据个数</param>
        public void ParameterList_DataNumChager(int datanum)
        {
            // Resetting first makes the next count start from 0, then channel 1 frames are
            // captured through DataFactory.
            DataFactory.Datanumber = 0;
            DataFactory.Instance().GetFrameAndClear(1);
        }

        /// <summary>
        /// 读取实时数据
        /// </summary>
        /// <returns>实时数据对象</returns>
        public object GetData()
        {
            object currentparameterlist = null;

            try
            {
                Monitor.Enter(this);
                // Dequeues from the front, so objects come out in the order AddData accepted them.
                if (ReadparameterList.Count > 0 && ReadparameterList[0] != null)
                {
                    currentparameterlist = ReadparameterList[0];
                    ReadparameterList.RemoveAt(0);
                }
            }
            finally
            {
                Monitor.Exit(this);
            }

            return currentparameterlist;
        }

        /// <summary>
        /// 清理实时数据队列预留
        /// </summary>
        public void ClearData()
        {
            // Empties the queue; the counters in DataFactory are left unchanged.
            ReadparameterList.Clear();
        }

    }
}
