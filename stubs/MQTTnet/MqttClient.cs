// Stand-in for the MQTTnet client (v4 names): a small MQTT 3.1.1 client over TCP with the members
// that MqttDiag calls (connect, subscribe at QoS 0, receive publishes, keep-alive, disconnect).
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace MQTTnet
{
    public class MqttApplicationMessage
    {
        public string Topic { get; set; }
        public ArraySegment<byte> PayloadSegment { get; set; }
    }

    public class MqttFactory
    {
        public Client.MqttClient CreateMqttClient()
        {
            return new Client.MqttClient();
        }
    }
}

namespace MQTTnet.Client
{
    public class MqttApplicationMessageReceivedEventArgs : EventArgs
    {
        public MqttApplicationMessageReceivedEventArgs(MqttApplicationMessage message)
        {
            ApplicationMessage = message;
        }

        public MqttApplicationMessage ApplicationMessage { get; private set; }
    }

    public class MqttClientOptions
    {
        public string Server { get; set; }
        public int Port { get; set; }
        public TimeSpan KeepAlivePeriod { get; set; }
        public string ClientId { get; set; }
    }

    public class MqttClient : IDisposable
    {
        private TcpClient _tcp;
        private NetworkStream _stream;
        private readonly SemaphoreSlim _writeLock = new SemaphoreSlim(1, 1);
        private TaskCompletionSource<byte[]> _pendingAck;
        private Timer _pingTimer;
        private ushort _packetId;

        public event Func<MqttApplicationMessageReceivedEventArgs, Task> ApplicationMessageReceivedAsync;

        public bool IsConnected
        {
            get { return _tcp != null && _tcp.Connected; }
        }

        public async Task ConnectAsync(MqttClientOptions options, CancellationToken cancellationToken)
        {
            _tcp = new TcpClient();
            using (cancellationToken.Register(() => _tcp.Close()))
            {
                await _tcp.ConnectAsync(options.Server, options.Port).ConfigureAwait(false);
            }
            _stream = _tcp.GetStream();
            string clientId = options.ClientId ?? Guid.NewGuid().ToString("N");
            ushort keepAlive = (ushort)options.KeepAlivePeriod.TotalSeconds;
            var body = new MemoryStream();
            WriteString(body, "MQTT");
            body.WriteByte(4);                          // protocol level 3.1.1
            body.WriteByte(0x02);                       // clean session
            body.WriteByte((byte)(keepAlive >> 8));
            body.WriteByte((byte)keepAlive);
            WriteString(body, clientId);
            await SendAsync(0x10, body.ToArray()).ConfigureAwait(false);
            byte[] connack = await ReadPacketAsync().ConfigureAwait(false);
            if (connack == null || (connack[0] >> 4) != 2 || connack.Length < 3 || connack[connack.Length - 1] != 0)
            {
                _tcp.Close();
                throw new IOException("MQTT broker refused the connection");
            }
            var receive = Task.Run(ReceiveLoopAsync);
            if (keepAlive > 0)
            {
                int period = keepAlive * 500;
                _pingTimer = new Timer(_ => { var t = SendAsync(0xC0, new byte[0]); }, null, period, period);
            }
        }

        public async Task SubscribeAsync(string topic, CancellationToken cancellationToken)
        {
            var body = new MemoryStream();
            ushort id = ++_packetId;
            body.WriteByte((byte)(id >> 8));
            body.WriteByte((byte)id);
            WriteString(body, topic);
            body.WriteByte(0);                          // QoS 0
            _pendingAck = new TaskCompletionSource<byte[]>();
            await SendAsync(0x82, body.ToArray()).ConfigureAwait(false);
            using (cancellationToken.Register(() => _pendingAck.TrySetCanceled()))
            {
                await _pendingAck.Task.ConfigureAwait(false);
            }
        }

        public async Task DisconnectAsync()
        {
            if (_pingTimer != null)
            {
                _pingTimer.Dispose();
            }
            try
            {
                await SendAsync(0xE0, new byte[0]).ConfigureAwait(false);
            }
            catch (Exception)
            {
            }
            Dispose();
        }

        public void Dispose()
        {
            if (_tcp != null)
            {
                _tcp.Close();
            }
        }

        private async Task ReceiveLoopAsync()
        {
            try
            {
                byte[] packet;
                while ((packet = await ReadPacketAsync().ConfigureAwait(false)) != null)
                {
                    int type = packet[0] >> 4;
                    if (type == 9)
                    {
                        _pendingAck.TrySetResult(packet);
                    }
                    else if (type == 3)
                    {
                        await OnPublishAsync(packet).ConfigureAwait(false);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        private async Task OnPublishAsync(byte[] packet)
        {
            int qos = (packet[0] >> 1) & 3;
            int start = RemainingLengthEnd(packet);
            int topicLength = (packet[start] << 8) | packet[start + 1];
            string topic = Encoding.UTF8.GetString(packet, start + 2, topicLength);
            int pos = start + 2 + topicLength;
            if (qos > 0)
            {
                await SendAsync(0x40, new[] { packet[pos], packet[pos + 1] }).ConfigureAwait(false);
                pos += 2;
            }
            var message = new MqttApplicationMessage { Topic = topic, PayloadSegment = new ArraySegment<byte>(packet, pos, packet.Length - pos) };
            var handler = ApplicationMessageReceivedAsync;
            if (handler != null)
            {
                await handler(new MqttApplicationMessageReceivedEventArgs(message)).ConfigureAwait(false);
            }
        }

        private async Task SendAsync(byte header, byte[] body)
        {
            var packet = new MemoryStream();
            packet.WriteByte(header);
            int length = body.Length;
            do
            {
                byte digit = (byte)(length % 128);
                length /= 128;
                packet.WriteByte(length > 0 ? (byte)(digit | 0x80) : digit);
            } while (length > 0);
            packet.Write(body, 0, body.Length);
            await _writeLock.WaitAsync().ConfigureAwait(false);
            try
            {
                await _stream.WriteAsync(packet.ToArray(), 0, (int)packet.Length).ConfigureAwait(false);
            }
            finally
            {
                _writeLock.Release();
            }
        }

        /// <summary>Reads one whole packet (fixed header included); null when the connection ends.</summary>
        private async Task<byte[]> ReadPacketAsync()
        {
            var head = new MemoryStream();
            byte[] one = new byte[1];
            if (!await ReadExactAsync(one, 1).ConfigureAwait(false)) return null;
            head.WriteByte(one[0]);
            int length = 0, multiplier = 1;
            do
            {
                if (!await ReadExactAsync(one, 1).ConfigureAwait(false)) return null;
                head.WriteByte(one[0]);
                length += (one[0] & 0x7F) * multiplier;
                multiplier *= 128;
            } while ((one[0] & 0x80) != 0);
            byte[] rest = new byte[length];
            if (!await ReadExactAsync(rest, length).ConfigureAwait(false)) return null;
            head.Write(rest, 0, length);
            return head.ToArray();
        }

        private async Task<bool> ReadExactAsync(byte[] buffer, int count)
        {
            int read = 0;
            while (read < count)
            {
                int n = await _stream.ReadAsync(buffer, read, count - read).ConfigureAwait(false);
                if (n == 0) return false;
                read += n;
            }
            return true;
        }

        private static int RemainingLengthEnd(byte[] packet)
        {
            int i = 1;
            while ((packet[i] & 0x80) != 0) i++;
            return i + 1;
        }

        private static void WriteString(Stream stream, string text)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            stream.WriteByte((byte)(bytes.Length >> 8));
            stream.WriteByte((byte)bytes.Length);
            stream.Write(bytes, 0, bytes.Length);
        }
    }
}
