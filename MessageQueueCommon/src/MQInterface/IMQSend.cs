/*
 * Contract for putting one string message onto a queue.
 */
namespace MessageQueueCommon.MQInterface
{
    public interface IMQSend
    {
        void MessageSend(string message);
    }
}
