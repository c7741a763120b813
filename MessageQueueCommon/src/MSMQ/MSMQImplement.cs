/*
 * Implements the queue contract on MSMQ, holding one MessageQueue in a public field.
 * CreateMessageQueue must run first, because it is the only place that sets the field the other
 * methods use. Messages travel as XML-serialized strings, with the same formatter on send and
 * receive.
 */
using System;
using System.Messaging;
using MessageQueueCommon.MQInterface;

namespace MessageQueueCommon.MSMQ
{
    public class MSMQImplement : IMQCreate, IMQSend, IMQReceve
    {
        public MessageQueue queue;
        public bool CreateMessageQueue(string mqPath)
        {
            try
            {
                // Opens an existing queue instead of creating it again, so repeated calls with the
                // same path succeed.
                if (!MessageQueue.Exists(mqPath))
                {
                    queue = MessageQueue.Create(mqPath);
                }
                else
                {
                    queue = new MessageQueue(mqPath);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        public MessageQueue getMessageQueue()
        {
            return queue;
        }

        public void ClearMsgQueue()
        {
            queue.Purge();
        }

        public int GetMessageCount()
        {
            return queue.GetAllMessages().Length;
        }

        public void MessageSend(string message)
        {
            Message msg = new Message();
            msg.Body = message;
            msg.Formatter = new XmlMessageFormatter(new Type[] { typeof(string) });
            queue.Send(msg);
        }

        public string MessageReceve()
        {
            // Blocks for up to three seconds, and if nothing arrives, Receive throws instead of
            // returning null.
            Message msg = queue.Receive(new TimeSpan(0, 0, 3));
            msg.Formatter = new XmlMessageFormatter(new Type[] { typeof(String) });
            return msg.Body.ToString();
        }
    }
}
