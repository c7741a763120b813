/*
 * Picks a queue implementation at run time from the MQ_TYPE setting and forwards every queue call
 * to it. The setting must hold a type name that Type.GetType can resolve, and the created object
 * is used through IMQCreate. CreateMessageQueue and GetMessageCount turn any exception into false
 * or 0, while the remaining calls let exceptions through.
 */
using System;
using System.Messaging;
using MessageQueueCommon.MQInterface;

namespace MessageQueueCommon
{
    public class InitMessageQueue : IMQCreate, IMQSend, IMQReceve
    {
        private Type type;
        private IMQCreate imq;
        public InitMessageQueue()
        {
            string mqType = MessageQueueCommonConfig.getConfig("MQ_TYPE");
            type = Type.GetType(mqType);
            object instance = Activator.CreateInstance(type);
            imq = instance as IMQCreate;
        }
        /// <summary>
        /// Calling this first lets implementations such as MSMQImplement set up the queue that the
        /// other calls use.
        /// </summary>
        public bool CreateMessageQueue(string mqPath)
        {
            try
            {
                return imq.CreateMessageQueue(mqPath);
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Returns the inner implementation's queue.
        /// </summary>
        public MessageQueue getMessageQueue()
        {
            return imq.getMessageQueue();
        }
        public void ClearMsgQueue()
        {
            imq.ClearMsgQueue();
        }
        public int GetMessageCount()
        {
            try
            {
                return imq.GetMessageCount();
            }
            catch (Exception)
            {
                return 0;
            }
        }
        public void MessageSend(string message)
        {
            imq.MessageSend(message);
        }
        public string MessageReceve()
        {
            return imq.MessageReceve();
        }
    }
}
