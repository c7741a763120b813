using System.Collections.Generic;
using TELDAREL.Messaging.Comms;
using Xunit;

namespace TELDAREL.Messaging.Tests
{
    public class CommsMessageTests
    {
        [Fact]
        public void MessagesWithTheSameBytesAreFoundInAHashSet()
        {
            HashSet<CommsMessage> sent = new HashSet<CommsMessage> { new CommsMessage("22 F1 90") };
            Assert.Contains(new CommsMessage(new byte[] { 0x22, 0xF1, 0x90 }, 3), sent);
        }
    }
}
