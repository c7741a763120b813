/*
 * Public entry point for sending logs. The constructor builds and starts a MsgPool, opens the same
 * SaveLogMQ queue that MsgQueue writes to, and starts a background thread that drains the queue
 * over pooled connections. It also starts a heartbeat thread when UseHeartbeat is set. Callers
 * enqueue logs with MsgQueue.addMsg, and this class only sends them; closeMsg clears both queues
 * and closes the pool's sockets.
 */
using System;
using System.Threading;
using MessageQueueCommon;
using MessageQueueCommon.MQInterface;


namespace MessagePool
{
    /// <summary>
    /// 日志发送器
    /// </summary>
    public class SendMsg
    {
        #region 变量

        private static readonly object syncRoot = new object(); //定义对象
        private MsgPool pool;
        private MsgConnection client;
        private MsgConnection hbClient;
        IMQCreate imq;
        System.IO.StreamWriter sw;
        #endregion

        #region 函数

        /// <summary>
        /// 构造器
        /// </summary>
        /// <param name="msgParam">参数集</param>
        public SendMsg(MsgParam msgParam)
        {
            pool = new MsgPool();
            pool.Initial(msgParam);
            //创建消息队列
            string logPath = MessagePoolConfig.getConfig("SaveLogMQ");
            imq = new InitMessageQueue();
            imq.CreateMessageQueue(logPath);
            //线程发送日志
            Thread sendThread = new Thread(new ThreadStart(send));
            sendThread.IsBackground = true;
            // The apartment state must be set before Start, which throws otherwise.
            sendThread.SetApartmentState(ApartmentState.MTA);
            sendThread.Start();//启动线程

            //线程发送心跳
            if (msgParam.UseHeartbeat)
            {
                Thread heartbeatThread = new Thread(new ThreadStart(sendHeartbeat));
                heartbeatThread.IsBackground = true;
                heartbeatThread.SetApartmentState(ApartmentState.MTA);
                heartbeatThread.Start();//启动线程
            }
        }

        /// <summary>
        /// 关闭消息
        /// </summary>
        public void closeMsg() 
        {
            MsgQueue.clearHeartbeat();
            // Log messages still pending in the external queue are discarded, not sent.
            MsgQueue.clearMsg();
            pool.closeAll();
        }

        //发送日志消息
        private void send()
        {
            while (true)
            {
                // When the queue is empty, the cached connection is dropped and the thread checks
                // again after one second.
                if (imq.GetMessageCount() > 0) 
                {
                    // The connection is kept across messages for as long as the queue stays
                    // non-empty.
                    if (client == null)
                    {
                        client = pool.getFreeConnect();
                    }
                    if (client != null)
                    {
                        string msg = MsgQueue.getMsg();
                        // The same msg is retried until some connection accepts it. A failed send
                        // marks the connection Dead, so the next getFreeConnect returns another
                        // Free one, for example position 1 instead of 0. With none Free, the loop
                        // waits one second between tries.
                        while (!string.IsNullOrEmpty(msg) && (client == null || !client.sendDate(msg)))
                        {
                            client = pool.getFreeConnect();
                            if (client == null)
                            {
                                Thread.Sleep(1000);
                            }
                        }
                    }
                }
                else
                {
                    client = null;
                    Thread.Sleep(1000);
                }
            }
        }

        //发送心跳信息
        private void sendHeartbeat()
        {
            while (true)
            {
                // The list count is read without taking the lock.
                if (MsgQueue.heartbeatList.Count > 0)
                {
                    if (hbClient == null)
                    {
                        hbClient = pool.getNextFreeConnect();
                    }
                    if (hbClient != null)
                    {
                        string msg = MsgQueue.getHeartbeat();
                        // On success the token is removed and hbClient is cleared, so the next
                        // heartbeat picks a different connection through getNextFreeConnect. On
                        // failure the token stays and another connection is tried.
                        if (hbClient.sendHeartbeat())
                        {
                            MsgQueue.removeHeartbeat();
                            hbClient = null;
                        }
                        else
                        {
                            hbClient = pool.getNextFreeConnect();
                        }
                    }
                }
            }
        }

        //test
        private bool testSend(string msg)
        {
            Console.WriteLine("send msg:" + msg);
            return true;
        }

        #endregion
    }
}
