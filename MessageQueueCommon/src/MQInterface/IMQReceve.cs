/*
 * Contract for taking one message off a queue as a string.
 */
namespace MessageQueueCommon.MQInterface
{
    public interface IMQReceve
    {
        string MessageReceve();
    }
}
