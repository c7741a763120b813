using MessageQueueCommon;
using MessageQueueCommon.MQInterface;
using Xunit;

public class InitMessageQueueTests
{
    [Fact]
    public void QueueNamedByConfigDeliversMessagesInOrderToAnotherHandle()
    {
        IMQCreate sender = new InitMessageQueue();
        Assert.True(sender.CreateMessageQueue(@".\Private$\testmq"));
        sender.ClearMsgQueue();
        sender.MessageSend("first");
        sender.MessageSend("second");

        IMQCreate receiver = new InitMessageQueue();
        receiver.CreateMessageQueue(@".\private$\TESTMQ");
        Assert.Equal(2, receiver.GetMessageCount());
        Assert.Equal("first", receiver.MessageReceve());
        Assert.Equal("second", receiver.MessageReceve());
        Assert.Equal(0, sender.GetMessageCount());
    }
}
