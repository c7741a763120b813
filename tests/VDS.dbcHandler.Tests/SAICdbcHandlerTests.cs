using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using VDS.dbcHandler;
using Xunit;

public class SAICdbcHandlerTests
{
    [Fact]
    public void LoadsMessagesAndDecodesFrames()
    {
        SAICdbcHandler handler = new SAICdbcHandler();
        List<BO_struct> messages = handler.loadDBC("body.dbc");
        BO_struct status = Assert.Single(messages);
        Assert.Equal("00000123", status.message_id);
        Assert.Equal("Body control", status.transmitter_char_string);
        Assert.Equal("Door open state", status.Signals[0].signal_name_char_string);
        Assert.Equal("Open", status.Signals[0].valueTable[1]);
        Assert.Equal("km/h", status.Signals[1].unit);

        // A frame of an unknown id gives a null entry, so results stay aligned with the frames.
        List<BO_struct> parsed = handler.parseCANmessages(new List<string> { "00000999AA", "00000123010004D200000000" });
        Assert.Null(parsed[0]);
        Assert.Equal("1", parsed[1].Signals[0].value);
        Assert.Equal("1234", parsed[1].Signals[1].value);
    }

    [Fact]
    public void PacksSignalValuesIntoAFrame()
    {
        SAICdbcHandler handler = new SAICdbcHandler();
        BO_struct status = handler.loadDBC("body.dbc")[0];
        status.Signals[0].value = "1";
        status.Signals[1].value = "1234";
        Assert.Equal(new List<string> { "00000123010004d200000000" }, handler.packCANmessages(new List<BO_struct> { status }));
    }

    [Fact]
    public void AMessageCommentEndsTheMessageAndTheNextIsRead()
    {
        File.WriteAllText("comments.dbc", "BO_ 291 BCM_Status: 8 BCM\n SG_ DoorState : 7|8@0+ (1,0) [0|255] \"\" CSM\nCM_ BO_ 291 \"Body status\";\n"
            + "BO_ 292 BCM_Lamp: 8 BCM\n SG_ Lamp : 7|8@0+ (1,0) [0|1] \"\" CSM\n\nVAL_ 292 Lamp 0 \"Off\" 1 \"On\" ;\n");
        Task<List<BO_struct>> load = Task.Run(() => new SAICdbcHandler().loadDBC("comments.dbc"));
        Assert.True(load.Wait(5000));
        Assert.Equal(new[] { "00000123", "00000124" }, load.Result.Select(m => m.message_id).ToArray());
    }

    [Fact]
    public void MissingOrNonDbcFileGivesNull()
    {
        SAICdbcHandler handler = new SAICdbcHandler();
        Assert.Null(handler.loadDBC("missing.dbc"));
        Assert.Null(handler.loadDBC("VDS.dbcHandler.Tests.dll"));
    }
}
