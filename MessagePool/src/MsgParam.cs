/*
 * Settings bag that the caller fills and hands to the SendMsg constructor, which passes it on to
 * MsgPool.Initial; nothing here checks the values.
 */
using System;

namespace MessagePool
{
    /// <summary>
    /// 发送器参数集
    /// </summary>
    public class MsgParam
    { 
        //服务器IP地址（必须）
        private string ip;

        //端口
        private int port;

        //TCP连接超时时间（单位：秒）
        private int timeout;

        //心跳发送间隔时间（单位：秒）
        private int interval;

        //连接池大小
        private int poolLength;

        //产生日志的网址（必须）
        private Uri logUrl;

        //心跳发送的网址（必须）
        private Uri heartbeatUrl;

        //apiAccessKey
        private string apiAccessKey;

        //apiAccessToken
        private string apiAccessToken;

        //使用心跳
        private bool useHeartbeat;


        /// <summary>
        /// Parsed with IPAddress.Parse for an IPv4 socket, so it must be a literal address, not a
        /// host name.
        /// </summary>
        public string Ip
        {
            get
            {
                return ip;
            }

            set
            {
                ip = value;
            }
        }

        public int Port
        {
            get
            {
                return port;
            }

            set
            {
                port = value;
            }
        }

        /// <summary>
        /// Seconds; it becomes the socket send and receive timeout in milliseconds, and 0 means no
        /// timeout.
        /// </summary>
        public int Timeout
        {
            get
            {
                return timeout;
            }

            set
            {
                timeout = value;
            }
        }

        /// <summary>
        /// Seconds per full heartbeat round. MsgPool queues one heartbeat every
        /// Interval*1000/PoolLength ms, so 30 and 3 give one every 10000 ms.
        /// </summary>
        public int Interval
        {
            get
            {
                return interval;
            }

            set
            {
                interval = value;
            }
        }

        /// <summary>
        /// The number of connections the pool keeps topping up to. It is also the divisor in the
        /// heartbeat spacing, so it must not be 0 when UseHeartbeat is true.
        /// </summary>
        public int PoolLength
        {
            get
            {
                return poolLength;
            }

            set
            {
                poolLength = value;
            }
        }

        /// <summary>
        /// Only the path, query and host are written into requests; the socket connects to Ip and
        /// Port whatever host and port the URL names.
        /// </summary>
        public Uri LogUrl
        {
            get
            {
                return logUrl;
            }

            set
            {
                logUrl = value;
            }
        }

        public Uri HeartbeatUrl
        {
            get
            {
                return heartbeatUrl;
            }

            set
            {
                heartbeatUrl = value;
            }
        }

        public string ApiAccessKey
        {
            get
            {
                return apiAccessKey;
            }

            set
            {
                apiAccessKey = value;
            }
        }

        public string ApiAccessToken
        {
            get
            {
                return apiAccessToken;
            }

            set
            {
                apiAccessToken = value;
            }
        }

        /// <summary>
        /// Starts both the pool's heartbeat-queuing thread and SendMsg's heartbeat-sending thread.
        /// </summary>
        public bool UseHeartbeat
        {
            get
            {
                return useHeartbeat;
            }

            set
            {
                useHeartbeat = value;
            }
        }
    }

}
