/*
 * Internal singleton that links the queue of realtime parameter objects with the capture of raw
 * frames for the complex log. Its static fields copy the ComplexLogProcesser settings each time
 * Instance() is called, so they are only as current as the last such call. Parameter objects pass
 * through SetDataToParameterList and GetDataFromParameterList into ParameterList. Raw frames are
 * pulled from GalberaMW by GetFrameAndClear, queued in ParameterRawDataList and written out by
 * WriteData. ParameterList reads and resets the shared Datanumber and maxitem counters to decide
 * when to capture and when to alert.
 */
using MWStub;
using System;
using System.Collections.Generic;
using System.Threading;

namespace VDS.LogComponent.ComplexLogProcesser
{
    /// <summary>
    /// 数据接口实现
    /// </summary>
    internal class DataFactory
    {
        /// <summary>
        /// 记录缓存数据数量计数器
        /// </summary>
        public static int Datanumber = 1;
        /// <summary>
        /// 记录车系统信息1
        /// </summary>
        public static string Familyname = "";
        /// <summary>
        /// 记录车系统信息2
        /// </summary>
        public static string ecuname = "";
        /// <summary>
        /// 记录本次生成日志的名称
        /// </summary>
        public static string filepath = "C:\\logfile_Realtime.xml";
        /// <summary>
        /// 记录是否生成Raw数据标记
        /// </summary>
        public static bool rtdenable = false;
        /// <summary>
        /// 记录缓存Raw数据数量
        /// </summary>
        public static long maxitem = 0;
        /// <summary>
        /// 缓存拼接数据
        /// </summary>
        private ParameterWriteList ParaWriteList = ParameterWriteList.Instance();
        /// <summary>
        /// 模块初始化
        /// </summary>
        private static DataFactory instance = null;
        /// <summary>
        /// 初始化模块
        /// </summary>
        /// <returns>实例对象</returns>
        public static DataFactory Instance()
        {
            // Created lazily on first use; later calls return the same object.
            if (instance == null)
            {
                instance = new DataFactory();
            }
            // These four statics are reloaded from the processor on every Instance() call, so a
            // settings change is seen here only after the next call.
            Familyname = ComplexLogProcesser.Instance().Familyname;
            ecuname = ComplexLogProcesser.Instance().ECUname;
            filepath = ComplexLogProcesser.Instance().FileName;
            rtdenable = ComplexLogProcesser.Instance().RTD_Enable;
            return instance;
        }

        /// <summary>
        /// 初始化
        /// </summary>
        private DataFactory()
        {
        }

        /// <summary>
        /// 手动清理缓存Parameter判断逻辑，预留
        /// </summary>
        public void CleanBufferList() // clear all data that were cached in parameterList
        {
            try
            {
                // Empties the realtime parameter queue; any exception is only printed to the
                // console and not rethrown.
                ParameterList.Instance().ClearData();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
        }

        /// <summary>
        /// UI点击触发获取Raw数据方法
        /// </summary>
        /// <param name="typenum">触发类型</param>
        public void GetFrameAndClear(int typenum) //是否收集RAW
        {
            // Type 0 is the end-of-collection path and captures only when rtdenable is true; any
            // other value captures without checking rtdenable, and in the shown code it is reached
            // from ParameterList.AddData only inside an rtdenable check.
            if (typenum == 0)
            {
                if (rtdenable)
                {
                    GALBERAGetFrameResult fr = null;
                    try
                    {
                        GalberaMW middleware = new GalberaMW();
                        // The frame buffer is read and then cleared with the same channel number;
                        // if either call throws, the error is printed and fr keeps what it had,
                        // null when the read itself failed.
                        fr = middleware.GALBERAGetFrame(0);
                        middleware.GALBERAClearFrame(0);
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex.ToString());
                    }
                    try
                    {
                        // Serializes appends to the raw list on this instance;
                        // ParameterList.AddData can reach here while holding its own lock, so the
                        // lock order is ParameterList first, then DataFactory.
                        Monitor.Enter(this);
                        // fr is queued even when null, so readers of the raw list must allow null
                        // entries, as WriteData does before counting frames.
                        ParameterRawDataList.Instance().AddRawData(fr);
                    }
                    finally
                    {
                        Monitor.Exit(this);
                    }
                }
            }
            else
            {
                GALBERAGetFrameResult fr = null;
                try
                {
                    GalberaMW middleware = new GalberaMW();
                    fr = middleware.GALBERAGetFrame(1);
                    middleware.GALBERAClearFrame(1);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.ToString());
                }
                try
                {
                    Monitor.Enter(this);
                    ParameterRawDataList.Instance().AddRawData(fr);

                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// 结束操作之前读取Raw数据
        /// </summary>
        public void GetRawDataAfterEnd()
        {
            // Final capture before stopping; frames are added only when rtdenable is true, while
            // both counters are reset to 0 in every case.
            GetFrameAndClear(0);
            Datanumber = 0;
            maxitem = 0;
        }

        /// <summary>
        /// 收集完成后将缓存Raw数据写入日志
        /// </summary>
        public void WriteData()
        {
            List<GALBERAGetFrameResult> cacherawlist = new List<GALBERAGetFrameResult>();
            cacherawlist = ParameterRawDataList.Instance().GetRawAllData();
            if (cacherawlist.Count > 0)
            {
                // Each queued result is written to filepath under the current family and ECU
                // names, and maxitem grows by its frame count, e.g. results with 10 and 6 frames
                // add 16.
                foreach (GALBERAGetFrameResult fr in cacherawlist)
                {
                    LogManager.WriteRawData(filepath, Familyname, ecuname, fr);
                    if (fr != null && fr.frames != null)
                        maxitem = maxitem + fr.frames.Length;
                }
                // Empties the list that GetRawAllData returned once every entry has been written.
                cacherawlist.Clear();
            }
            else
            {
                // With nothing queued the calling thread waits 500 ms, so a caller invoking this
                // repeatedly does not loop without pause.
                System.Threading.Thread.Sleep(500);
            }
        }

        /// <summary>
        /// 读取UI实时数据内容
        /// </summary>
        /// <returns>Oject数据存储对象</returns>
        public object GetDataFromParameterList()
        {
            object formatdata = new object();
            // Returns the oldest queued parameter object, or null when the queue is empty.
            return ParameterList.Instance().GetData();
        }

        /// <summary>
        /// 写入UI实时数据内容
        /// </summary>
        /// <param name="obj">Oject数据存储对象</param>
        public void SetDataToParameterList(object obj)
        {
            // Null objects are dropped here, before they reach the queue.
            if (obj != null)
                ParameterList.Instance().AddData(obj);
        }
    }
}
