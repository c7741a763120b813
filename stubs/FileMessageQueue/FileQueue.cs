// Stand-in for MSMQ (Windows Message Queuing, a Windows service that Mono does not have).
// A queue is a folder under the system temp folder, one file per message, so several processes on
// this machine share it. MessageQueueCommon.config names this class in MQ_TYPE.
using System;
using System.IO;
using System.Linq;
using System.Messaging;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using MessageQueueCommon.MQInterface;

namespace FileMessageQueue
{
    public class FileQueue : IMQCreate, IMQSend, IMQReceve
    {
        private static int counter;
        private string folder;
        private readonly MessageQueue queue = new MessageQueue();

        /// <summary>
        /// Opens the queue at an MSMQ path such as ".\Private$\scanmq" (names are case-insensitive),
        /// creating its folder when missing.
        /// </summary>
        public bool CreateMessageQueue(string mqPath)
        {
            try
            {
                string name = Regex.Replace(mqPath.ToLowerInvariant(), "[^a-z0-9_-]+", "_");
                folder = Path.Combine(Path.GetTempPath(), "FileMessageQueue", name);
                Directory.CreateDirectory(folder);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// There is no MSMQ queue behind this one: an unbound MessageQueue stands for it, the object
        /// that callers lock on while they send.
        /// </summary>
        public MessageQueue getMessageQueue()
        {
            return queue;
        }

        public void ClearMsgQueue()
        {
            foreach (string file in Directory.GetFiles(folder, "*.msg"))
            {
                File.Delete(file);
            }
        }

        public int GetMessageCount()
        {
            return Directory.GetFiles(folder, "*.msg").Length;
        }

        /// <summary>
        /// Written under a temporary name and renamed, so a receiver never sees half a message.
        /// File names sort in sending order.
        /// </summary>
        public void MessageSend(string message)
        {
            string name = string.Format("{0:D20}-{1:D10}-{2:N}", DateTime.UtcNow.Ticks, Interlocked.Increment(ref counter), Guid.NewGuid());
            string temp = Path.Combine(folder, name + ".tmp");
            File.WriteAllText(temp, message, Encoding.UTF8);
            File.Move(temp, Path.Combine(folder, name + ".msg"));
        }

        /// <summary>
        /// Takes the oldest message off the queue, waiting up to 3 seconds for one, as MSMQ's
        /// Receive does; renaming the file claims it, so each message goes to one receiver only.
        /// </summary>
        public string MessageReceve()
        {
            DateTime end = DateTime.UtcNow.AddSeconds(3);
            while (true)
            {
                foreach (string file in Directory.GetFiles(folder, "*.msg").OrderBy(f => f, StringComparer.Ordinal))
                {
                    string taken = file + ".taken";
                    try
                    {
                        File.Move(file, taken);
                    }
                    catch (IOException)
                    {
                        continue;
                    }
                    string body = File.ReadAllText(taken, Encoding.UTF8);
                    File.Delete(taken);
                    return body;
                }
                if (DateTime.UtcNow > end)
                {
                    throw new TimeoutException("No message arrived in the queue within 3 seconds.");
                }
                Thread.Sleep(50);
            }
        }
    }
}
