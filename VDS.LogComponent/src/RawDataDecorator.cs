/*
 * Collects raw bus frames per ECU and writes them out later. GetRawData takes the frames buffered
 * on channel 0 of GalberaMW, clears that buffer and queues them with the ECU family and name;
 * WriteRawData drains the queue through RawDataWriter into a file. A static mutex brackets both
 * methods.
 */
using System.Collections.Generic;
using System.Threading;
using MWStub;

namespace VDS.LogComponent{
/*************************************************
Function:       RawDataDecorator
Description:    RawData类;类型名：RawDataDecorator
描  述：VDS原始数据装饰类。<br>

备  注：如果没有特别说明，则本模块的API线程不安全、且当前有阻塞
*************************************************/
public class RawDataDecorator
{
    private Mutex synWriteMutex = new Mutex();
    protected struct ECURawData
    {
        public string family;
        public string name;
        public List<string> rawData;
    }
    /// <summary>
    /// Static, so all instances share one writer and its single ECU address mapping.
    /// </summary>
    private static RawDataWriter m_rawDataWriter = new RawDataWriter();
    private Queue<ECURawData> m_rawDataQueue = new Queue<ECURawData>();
    /// <summary>
    /// Static while the queue belongs to each instance, so calls on every instance wait on this one
    /// mutex.
    /// </summary>
    private static Mutex logMutex = new Mutex();

    public int GetRawData(string strFamily, string strName)
    {
        logMutex.WaitOne();

        ECURawData ecuData = new ECURawData();
        ecuData.family = strFamily;
        ecuData.name = strName;
        ecuData.rawData = new List<string>();

        GALBERAGetFrameResult galberaRet = null;
        GalberaMW sMW = new GalberaMW();
        try
        {
            // If the clear call throws, the frames already fetched are still recorded; if the
            // fetch throws, an entry with no frames is queued.
            galberaRet = sMW.GALBERAGetFrame(0);
            sMW.GALBERAClearFrame(0);
        }
        catch (System.Exception)
        {
        }

        if (galberaRet != null && galberaRet.frames != null)
        {
            for (int i = 0; i < galberaRet.frames.Length; i++)
            {
                ecuData.rawData.Add(galberaRet.frames[i].frame);
            }
        }

        m_rawDataQueue.Enqueue(ecuData);

        logMutex.ReleaseMutex();

        // Returns 1 whether or not any frames were found.
        return 1;
    }

    /// <summary>
    /// Each queued entry is appended to the file at path, in the order of the GetRawData calls.
    /// </summary>
    public void WriteRawData(string path)
    {
        logMutex.WaitOne();
        try
        {
        while (m_rawDataQueue.Count > 0)
        {
            ECURawData item = m_rawDataQueue.Dequeue();
            m_rawDataWriter.Write(path, item.family, item.name, item.rawData);

            item.rawData.Clear();
        }
        }
        finally
        {
        logMutex.ReleaseMutex();
        }
    }
}
}
