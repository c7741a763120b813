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
    public void TwoFramesOfOneIdKeepTheirOwnValues()
    {
        SAICdbcHandler handler = new SAICdbcHandler();
        handler.loadDBC("body.dbc");
        List<BO_struct> parsed = handler.parseCANmessages(new List<string> { "00000123010004D200000000", "000001230000000700000000" });
        Assert.Equal(new[] { "1", "1234" }, parsed[0].Signals.Select(s => s.value).ToArray());
        Assert.Equal(new[] { "0", "7" }, parsed[1].Signals.Select(s => s.value).ToArray());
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
    public void AnIntelSignalRunsFromItsStartBitIntoTheNextByte()
    {
        // @1: the start bit is the LSB and the value's bytes are in little-endian order.
        File.WriteAllText("intel.dbc", "BO_ 100 Engine: 8 ECU1\n SG_ EngineSpeed : 0|16@1+ (0.25,0) [0|16383.75] \"rpm\" TCM1\n SG_ GearPos : 16|4@1+ (1,0) [0|15] \"\" TCM1\n\nCM_ BO_ 100 \"Engine\";\n");
        SAICdbcHandler handler = new SAICdbcHandler();
        BO_struct engine = handler.loadDBC("intel.dbc")[0];

        List<BO_struct> parsed = handler.parseCANmessages(new List<string> { "00000064D204F30000000000" });
        Assert.Equal("1234", parsed[0].Signals[0].value);
        Assert.Equal("3", parsed[0].Signals[1].value);
        Assert.Equal(new List<string> { "00000064d204030000000000" }, handler.packCANmessages(new List<BO_struct> { engine }));
    }

    [Fact]
    public void AMultiplexorValueSelectsTheBranchOfTheSameNumber()
    {
        File.WriteAllText("mux.dbc", "BO_ 512 Mux: 8 BCM\n SG_ Page M : 7|8@0+ (1,0) [0|255] \"\" CSM\n SG_ Temp m0 : 15|8@0+ (1,0) [0|255] \"\" CSM\n"
            + " SG_ Volt m1 : 15|8@0+ (1,0) [0|255] \"\" CSM\n\nCM_ BO_ 512 \"Mux\";\n");
        SAICdbcHandler handler = new SAICdbcHandler();
        handler.loadDBC("mux.dbc");

        BO_struct page0 = handler.parseCANmessages(new List<string> { "00000200002A000000000000" })[0];
        Assert.Equal(new[] { "0", "42", null }, page0.Signals.Select(s => s.value).ToArray());
        BO_struct page1 = handler.parseCANmessages(new List<string> { "000002000115000000000000" })[0];
        Assert.Equal(new[] { "1", null, "21" }, page1.Signals.Select(s => s.value).ToArray());
        Assert.Equal(new List<string> { "000002000115000000000000" }, handler.packCANmessages(new List<BO_struct> { page1 }));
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
    public void AnExtendedIdMessageKeepsItsCommentAndValueTable()
    {
        // Bit 31 of the DBC id marks an extended frame.
        File.WriteAllText("extended.dbc", "BO_ 2566914046 Ext: 8 BCM\n SG_ Lamp : 7|8@0+ (1,0) [0|1] \"\" CSM\n\n"
            + "CM_ SG_ 2566914046 Lamp \"Lamp state\";\nVAL_ 2566914046 Lamp 0 \"Off\" 1 \"On\" ;\n");
        BO_struct ext = Assert.Single(new SAICdbcHandler().loadDBC("extended.dbc"));
        Assert.Equal("98fffffe", ext.message_id);
        Assert.Equal("Lamp state", ext.Signals[0].signal_name_char_string);
        Assert.Equal("On", ext.Signals[0].valueTable[1]);
    }

    [Fact]
    public void AFileEndingInsideTheLastMessageStillGivesIt()
    {
        File.WriteAllText("lastblock.dbc", "BO_ 291 BCM_Status: 8 BCM\n SG_ DoorState : 7|8@0+ (1,0) [0|255] \"\" CSM\n");
        BO_struct status = Assert.Single(new SAICdbcHandler().loadDBC("lastblock.dbc"));
        Assert.Equal("DoorState", status.Signals[0].signal_name);
    }

    [Fact]
    public void MissingOrNonDbcFileGivesNull()
    {
        SAICdbcHandler handler = new SAICdbcHandler();
        Assert.Null(handler.loadDBC("missing.dbc"));
        Assert.Null(handler.loadDBC("VDS.dbcHandler.Tests.dll"));
    }
}
