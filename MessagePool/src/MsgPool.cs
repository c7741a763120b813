/*
 * Keeps a list of MsgConnection objects at the configured size using background threads that
 * Initial starts. One thread creates a connection every 300 ms while the list is short, one closes
 * and removes Dead connections every 500 ms, and an optional one queues heartbeat tokens in
 * MsgQueue. Senders borrow connections through getFreeConnect and getNextFreeConnect, which return
 * only connections in the Free state. The list and the two remembered indexes are guarded by
 * syncRoot, which is static and so shared by every MsgPool instance. Initial must run before any
 * other method, because it creates the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Net.Sockets;
namespace MessagePool
{
    /// <summary>
    /// TCP线程池
    /// </summary>
    internal class MsgPool
    {
        #region 变量

        private static readonly object syncRoot = new object();//定义对象
        /// <summary>
        /// List positions of the connection last handed out for logs and for heartbeats; -1 means
        /// none yet.
        /// </summary>
        private int logConIdx = -1;
        private int hbConIdx = -1;

        private string _ip;
        private int _port;
        private int _timeout;
        private int _interval;
        private int _poolLength;
        private Uri _logUrl;
        private Uri _heartbeatUrl;
        private string _apiAccessKey;
        private string _apiAccessToken;
        List<MsgConnection> socketPool;//连接池

        #endregion

        #region 函数


        /// <summary>
        /// 初始化连接池
        /// </summary>
        /// <param name="msgParam">参数集</param>
        public void Initial(MsgParam msgParam)
        {
            this._ip = msgParam.Ip;
            this._port = msgParam.Port;
            this._timeout = msgParam.Timeout;
            this._interval = msgParam.Interval;
            this._poolLength = msgParam.PoolLength;
            this._logUrl = msgParam.LogUrl;
            this._heartbeatUrl = msgParam.HeartbeatUrl;
            this._apiAccessKey = msgParam.ApiAccessKey;
            this._apiAccessToken = msgParam.ApiAccessToken;

            socketPool = new List<MsgConnection>();//初始化池

            Thread connectThread = new Thread(new ThreadStart(newConnect));
            connectThread.IsBackground = true;
            connectThread.Start();

            //定时检查连接的状态
            Thread checkThread = new Thread(new ThreadStart(checkConnect));
            checkThread.IsBackground = true;
            checkThread.Start();

            //定时发送心跳
            if (msgParam.UseHeartbeat)
            {
                Thread heartbeatThread = new Thread(new ThreadStart(sendHeartbeat));
                heartbeatThread.IsBackground = true;
                heartbeatThread.Start();
            }
        }

        /// <summary>
        /// 取一个有用的连接
        /// </summary>
        /// <returns>连接对象</returns>
        public MsgConnection getFreeConnect()
        {
            // Returns the first Free connection in list order, so log sending keeps reusing the
            // lowest-indexed one. Returns null when none is Free, including while the pool is
            // still filling.
            lock (syncRoot)
            {
                for (int i = 0; i < socketPool.Count; i++)
                {
                    if (socketPool[i].getCurrentState() == ClientState.Free)
                    {
                        logConIdx = i;
                        return socketPool[i];
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// 取心跳用的连接
        /// </summary>
        /// <returns>连接对象</returns>
        public MsgConnection getNextFreeConnect()
        {
            lock (syncRoot)
            {
                for (int i = 0; i < socketPool.Count; i++)
                {
                    // The first pass skips the last log and last heartbeat positions so that
                    // heartbeats rotate. With three Free connections and logConIdx 0, successive
                    // calls return 1, then 2, then 1 again.
                    if (i != logConIdx && i != hbConIdx && socketPool[i].getCurrentState() == ClientState.Free)
                    {
                        hbConIdx = i;
                        return socketPool[i];
                    }
                }
                // Fallback: if every other Free connection was excluded, any Free one is reused,
                // even the log connection.
                for (int i = 0; i < socketPool.Count; i++)
                {
                    if (socketPool[i].getCurrentState() == ClientState.Free)
                    {
                        hbConIdx = i;
                        return socketPool[i];
                    }
                }
            }

            return null;
        }

        //检查连接状态
        private void checkConnect()
        {
            while (true)
            {
                for (int i = 0; i < socketPool.Count; i++)
                {
                    // The state check and close happen outside the lock; only the removal is
                    // locked.
                    if (socketPool[i].getCurrentState() == ClientState.Dead)
                    {
                        socketPool[i].close();
                        lock (syncRoot)
                        {
                            socketPool.RemoveAt(i);
                        }
                    }
                }
                Thread.Sleep(500);
            }
        }

        //发送心跳
        private void sendHeartbeat()
        {
            while (true)
            {
                MsgQueue.addHeartbeat();
                // Spreads one heartbeat per connection across each interval: Interval 30 and
                // PoolLength 3 queue a token every 10000 ms. A PoolLength of 0 throws
                // DivideByZeroException here.
                Thread.Sleep(_interval * 1000 / _poolLength);
            }
        }

        //生成连接
        private void newConnect()
        {
            while (true)
            {
                // Adds at most one connection per 300 ms tick. A connection that fails to connect
                // is still added as Dead, then removed by checkConnect and replaced on a later
                // tick.
                if (socketPool.Count < _poolLength)
                {
                    // Connecting happens outside the lock, so a slow handshake does not hold up
                    // threads borrowing connections.
                    MsgConnection msgCon = new MsgConnection(_ip, _port, _timeout);
                    msgCon.LogUrl = _logUrl;
                    msgCon.HeartbeatUrl = _heartbeatUrl;
                    msgCon.ApiAccessKey = _apiAccessKey;
                    msgCon.ApiAccessToken = _apiAccessToken;
                    lock (syncRoot)
                    {
                        socketPool.Add(msgCon);
                    }
                }

                Thread.Sleep(300);
            }
        }

        /// <summary>
        /// 关闭所有连接
        /// </summary>
        public void closeAll()
        {
            // Closes every socket but leaves the connections in the list and the background
            // threads running. Closed connections still count toward the pool size, so newConnect
            // adds no replacements.
            for (int i = 0; i < socketPool.Count; i++)
            {
                socketPool[i].close();
            }
        }

        #endregion

    }
}
