/*
 * Queue management operations, combined with sending and receiving, that a backing implementation
 * must provide.
 */
using System.Messaging;

namespace MessageQueueCommon.MQInterface
{
    public interface IMQCreate : IMQSend, IMQReceve
    {
        bool CreateMessageQueue(string mqPath);
        MessageQueue getMessageQueue();
        void ClearMsgQueue();
        int GetMessageCount();
    }
}
