using System.Collections.Generic;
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
    public void MissingOrNonDbcFileGivesNull()
    {
        SAICdbcHandler handler = new SAICdbcHandler();
        Assert.Null(handler.loadDBC("missing.dbc"));
        Assert.Null(handler.loadDBC("VDS.dbcHandler.Tests.dll"));
    }
}
