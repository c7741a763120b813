using System;
using System.IO;
using TELDAREL.Messaging.CanDatabase;
using Xunit;

namespace TELDAREL.Messaging.Tests
{
    public class CanDatabaseParserTests
    {
        private static string DataFile(string name)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name);
        }

        [Fact]
        public void ReadsNodesFramesAndSignalsOfADbcFile()
        {
            Parser parser = new Parser(DataFile("Vehicle.dbc"));

            Assert.Equal("1.2", parser.Version);
            Assert.Equal(new[] { "ECU1", "TCM1" }, parser.ECUS.ConvertAll(n => n.NodeName));
            MessageFrame engine = Assert.Single(parser.ECUS[0].Frames);
            Assert.Equal("BO_ 100 Engine: 8 ECU1", engine.ToString());
            Assert.Equal("EngineSpeed", Assert.Single(engine.Signals).Name);
            Assert.Equal(200, Assert.Single(parser.ECUS[1].Frames).ArbitrationId);
        }

        [Fact]
        public void RejectsAFrameLineWithTooManyParts()
        {
            Assert.Throws<FormatException>(() => new Parser(DataFile("BadFrame.dbc")));
        }
    }
}
