namespace VDS.LogComponent {
using System.Threading;


/*************************************************
类型名： LogPostprocessor
描  述： 日志后处理
备  注： 如果没有特别说明，则本模块的API线程安全、且无阻塞
*************************************************/
public class LogPostprocessor
{
    public static void MergeXMLLog(string strDirectory)
    {
        // Starts the merge in the background and returns without waiting for it to finish.
        XMLLogMerger.GetInstance().Merge(strDirectory, null);
    }

    /// <summary>
    /// 合并log文件中的日志，合并完成后通知传入的信号量
    /// </summary>
    /// <param name="strDirectory"></param>
    /// <param name="waiter"></param>
    public static void MergeXMLLog(string strDirectory, EventWaitHandle waiter)
    {
        // The handle is set when the merge ends, or at once when the directory is missing.
        XMLLogMerger.GetInstance().Merge(strDirectory, waiter);
    }
}
}
