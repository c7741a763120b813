/*
 * Static message store shared by all senders. Log messages go to an external MessageQueueCommon
 * queue at the path in the SaveLogMQ setting, while heartbeats are "Heartbeat" strings in an
 * in-memory list. Every method takes the same static lock. Each queue operation creates a fresh
 * InitMessageQueue and calls CreateMessageQueue on the path before using it.
 */
using System.Collections.Generic;
using MessageQueueCommon;
using MessageQueueCommon.MQInterface;

namespace MessagePool
{
    /// <summary>
    /// 交互消息队列
    /// </summary>
    public class MsgQueue
    {
        #region 变量

        private static readonly object syncRoot = new object();//定义对象
        static bool isFirst = true;
        /// <summary>
        /// Read once when the type is initialized, so later edits to the config file are not seen.
        /// </summary>
        static string logPath = MessagePoolConfig.getConfig("SaveLogMQ");
        #endregion

        #region 函数

        /// <summary>
        /// 装入消息
        /// </summary>
        /// <param name="msg">消息内容</param>
        public static void addMsg(string msg) 
        {
            lock (syncRoot) 
            {
                // Null or empty messages are dropped silently.
                if (!string.IsNullOrEmpty(msg))
                {
                    InitMessageQueue mq = new InitMessageQueue();
                    IMQCreate imqc = mq;
                    imqc.CreateMessageQueue(logPath);
                    IMQSend imqs = mq;
                    imqs.MessageSend(msg);
                }
            }
        }

        /// <summary>
        /// 取前一条消息
        /// </summary>
        /// <returns>消息内容</returns>
        public static string getMsg() 
        {
            lock (syncRoot) 
            {
                IMQCreate imqc = new InitMessageQueue();
                imqc.CreateMessageQueue(logPath);
                IMQReceve imqr = imqc;
                // Returns null when the queue is empty instead of blocking on a receive.
                if (imqc.GetMessageCount() > 0)
                { 
                    return imqr.MessageReceve();
                }
            }

            return null;
        }

        /// <summary>
        /// 删除消息
        /// </summary>
        /// <param name="msg">消息内容</param>
        public static void removeMsg(string msg) 
        {
            lock (syncRoot) 
            {
                // Works on the in-memory msgList, not on the external queue that addMsg and getMsg
                // use.
                msgList.Remove(msg);
            }
        }

        /// <summary>
        /// 装入心跳
        /// </summary>
        public static void addHeartbeat() 
        {
            lock (syncRoot) 
            {
                heartbeatList.Add("Heartbeat");
            }
        }

        /// <summary>
        /// 取前一条心跳
        /// </summary>
        /// <returns>心跳内容</returns>
        public static string getHeartbeat()
        {
            lock (syncRoot)
            {
                if (heartbeatList.Count > 0)
                {
                    // Peeks at the oldest token without removing it. removeHeartbeat drops it only
                    // after a send succeeds, so a failed send leaves it for another try.
                    return heartbeatList[0];
                }
            }
            return null;
        }

        /// <summary>
        /// 删除心跳
        /// </summary>
        public static void removeHeartbeat()
        {
            lock (syncRoot)
            {
                if (heartbeatList.Count > 0) 
                {
                    // Removes the oldest token; on an empty list it does nothing.
                    heartbeatList.RemoveAt(0);
                }
            }
        }

        /// <summary>
        /// 清空消息
        /// </summary>
        public static void clearMsg()
        {
            lock (syncRoot) 
            {
                 InitMessageQueue mq = new InitMessageQueue();
                 IMQCreate imqc = mq;
                 imqc.CreateMessageQueue(logPath);
                 // Drops every pending log message in the external queue.
                 imqc.ClearMsgQueue();
            }
        }

        /// <summary>
        /// 清空心跳
        /// </summary>
        public static void clearHeartbeat() 
        {
            lock (syncRoot) 
            {
                heartbeatList.Clear();
            }
        }

        #endregion

        /// <summary>
        /// 要发送的消息
        /// </summary>
        internal static List<string> msgList = new List<string>();
        
        /// <summary>
        /// 要发送的心跳
        /// </summary>
        internal static List<string> heartbeatList = new List<string>();
    }

}
