/*
 * Wraps one TCP socket to the log server and sends hand-built HTTP/1.1 requests over a kept-alive
 * connection. The constructor connects at once and sets the state to Free, or to Dead if the
 * connect fails; MsgPool reads that state to hand connections out and to drop Dead ones. sendDate
 * and sendHeartbeat each format a request and pass it to httpSend, which marks the connection Dead
 * when sending throws. The URL and credential properties must be set before either send, because
 * they are written straight into the request.
 */
using System;
using System.Linq;
using System.Text;
using System.Net;
using System.Net.Sockets;
using System.IO;
using NLog;

namespace MessagePool
{
    /// <summary>
    /// TCP通道
    /// </summary>
    internal class MsgConnection
    {
        #region 变量

        /// <summary>
        /// Seconds; socketClient multiplies it by 1000 for the socket send and receive timeouts.
        /// </summary>
        private int _timeout = 0;
        private ClientState _clientState;
        Socket _socketClient;
        private Uri logUrl;
        private Uri heartbeatUrl;
        private string apiAccessKey;
        private string apiAccessToken;
        #endregion

        public System.Uri LogUrl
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

        public System.Uri HeartbeatUrl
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

        private static Logger _logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// HTTP line terminator, written after every header line and once more on its own to end
        /// the headers.
        /// </summary>
        private string crlf = "\r\n";

        /// <summary>
        /// 构造器
        /// </summary>
        /// <param name="ip">IP</param>
        /// <param name="port">端口</param>
        /// <param name="timeout">连接超时时间</param>
        public MsgConnection(string ip, int port, int timeout)
        {
            this._clientState = ClientState.Free;
            this._timeout = timeout;

            // Connect is synchronous, so the constructor blocks until the TCP handshake succeeds
            // or fails.
            this.socketClient(ip, port);
        }

        /// <summary>
        /// 生成TCP连接
        /// </summary>
        /// <param name="ip">IP</param>
        /// <param name="port">端口</param>
        private void socketClient(string ip, int port)
        {
            // IPAddress.Parse throws FormatException for a host name or a malformed address; this
            // runs outside the try below, so the exception propagates out of the constructor.
            IPAddress sIP = IPAddress.Parse(ip);
            _socketClient = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            // A timeout of 5 gives 5000 ms; 0 leaves both socket timeouts infinite.
            _socketClient.ReceiveTimeout = _timeout * 1000;
            _socketClient.SendTimeout = _timeout * 1000;
            try
            {
                _socketClient.Connect(new IPEndPoint(sIP, port));
            }
            catch
            {
                // A failed connect leaves the object in place but Dead, so the pool's check thread
                // closes and removes it and no exception reaches the caller.
                _clientState = ClientState.Dead;
            }
        }

        /// <summary>
        /// 取连接状态
        /// </summary>
        /// <returns>连接状态</returns>
        public ClientState getCurrentState()
        {
            return _clientState;
        }

        /// <summary>
        /// 释放状态
        /// </summary>
        public void releaseConnect()
        {
            // Sets the state to Free whatever it was before; the socket is left as it is.
            _clientState = ClientState.Free;
        }

        /// <summary>
        /// 发送日志
        /// </summary>
        /// <param name="data">日志</param>
        /// <returns>成功与否</returns>
        public bool sendDate(string data)
        {
            // Null or empty data is rejected before anything goes on the wire.
            if (string.IsNullOrEmpty(data))
            {
                return false;
            }
            // Content-Length must count UTF-8 bytes, not chars: "ab中" is 3 chars but 5 bytes, and
            // the server reads exactly that many body bytes.
            int chCount = Encoding.UTF8.GetBytes(data).Length;
            StringBuilder postBuilder = new StringBuilder();
            // Only the path, query and host of logUrl go into the request; the socket already
            // points at the IP and port given to the constructor.
            postBuilder.Append("PUT ").Append(logUrl.PathAndQuery).Append(" HTTP/1.1").Append(crlf);
            postBuilder.Append("Host: ").Append(logUrl.Host).Append(crlf);
            postBuilder.Append("Connection: Keep-Alive").Append(crlf);
            postBuilder.Append("ApiAccessKey: ").Append(apiAccessKey).Append(crlf);
            postBuilder.Append("ApiAccessToken: ").Append(apiAccessToken).Append(crlf);
            postBuilder.Append("Expect: 100-continue").Append(crlf);
            postBuilder.Append("Content-Encoding: UTF-8").Append(crlf);
            postBuilder.Append("Content-Type: application/json").Append(crlf);
            postBuilder.Append("Content-Length: ").Append(chCount).Append(crlf);
            postBuilder.Append(crlf);
            postBuilder.Append(data);

            return httpSend(postBuilder.ToString());
        }

        /// <summary>
        /// 发送心跳
        /// </summary>
        /// <returns>成功与否</returns>
        public bool sendHeartbeat()
        {
            StringBuilder postBuilder = new StringBuilder();
            // The heartbeat is a GET with no body, sent to the heartbeat URL on the same socket
            // that log requests use.
            postBuilder.Append("GET ").Append(HeartbeatUrl.PathAndQuery).Append(" HTTP/1.1").Append(crlf);
            postBuilder.Append("Host: ").Append(HeartbeatUrl.Host).Append(crlf);
            postBuilder.Append("Connection: Keep-Alive").Append(crlf);
            postBuilder.Append(crlf);

            return httpSend(postBuilder.ToString());
        }

        /// <summary>
        /// 关闭链接
        /// </summary>
        public void close()
        {
            try
            {
                // Close runs only if Shutdown succeeded, and the state becomes Close only if both
                // succeeded. Any exception, such as one from a socket that never connected, is
                // swallowed and the state stays as it was.
                _socketClient.Shutdown(SocketShutdown.Both);
                _socketClient.Close();
                _clientState = ClientState.Close;
            }
            catch
            {
            }
        }

        /// <summary>
        /// 发送HTTP请求
        /// </summary>
        /// <param name="data">要发送的内容</param>
        /// <returns></returns>
        private bool httpSend(string data) 
        {
            bool isSucced = false;
            try 
            {
                byte[] bytes = Encoding.UTF8.GetBytes(data);
                // Send blocks for up to SendTimeout; a timeout or a broken connection throws into
                // the catch below.
                _socketClient.Send(bytes);
                byte[] buffer = new byte[10240];
                StringBuilder html = new StringBuilder();
                // Only bytes already waiting are drained. The loop does not wait for the reply,
                // and the text it gathers plays no part in the result.
                while (_socketClient.Available > 0)
                {
                    _socketClient.Receive(buffer, 0, buffer.Length, SocketFlags.None);
                    html.Append(Encoding.UTF8.GetString(buffer));
                }
                // Success means the request was handed to the socket without an exception, not
                // that the server answered with a success status.
                isSucced = true;
            }
            catch (Exception e)
            {
                _logger.Log(LogLevel.Info, "Send Log Error:" + e.Message);
                // Marking the connection Dead removes it from getFreeConnect's choices and lets
                // MsgPool.checkConnect close and remove it.
                _clientState = ClientState.Dead;
            }
            return isSucced;
        }
    }
}
