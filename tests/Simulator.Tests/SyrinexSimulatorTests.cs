using System;
using System.IO;
using System.Reflection;
using System.Xml;
using Simulator;
using Xunit;

namespace Simulator.Tests
{
    /// <summary>
    /// The interactive AFS simulator: requests it has no reply for are asked through
    /// Mediator.handler, answered the way the main window does (a FrmInputResponse and its
    /// GetMessage), stored in the script and replayed.
    /// </summary>
    public class SyrinexSimulatorTests
    {
        private static int asked;
        private static string repeatCount = "";

        // VDSForm.InputResponse, without showing the dialog: the user confirms its proposal.
        private static InputMessage InputResponse(string request, string ecu, string respone, string responseType, string count)
        {
            asked++;
            using (FrmInputResponse form = new FrmInputResponse(request, ecu, respone, repeatCount == "" ? responseType : "Repeat", repeatCount == "" ? count : repeatCount))
            {
                return form.GetMessage();
            }
        }

        [Fact]
        public void AsksOnceForAReplyAndReplaysItFromTheScript()
        {
            string dir = Path.Combine(Path.GetTempPath(), "sim" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(dir);
            string script = Path.Combine(dir, "EP21.xml");
            File.WriteAllText(script, "<Simulation><Ecu name=\"EMS\" channel=\"7E0\"/><Response key=\"EMS_22F190\" type=\"Normal\" repeat=\"0\">62F19031</Response></Simulation>");
            typeof(BackgroundSimulatorSyrinex).GetField("ScriptPath", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, dir);
            Mediator.handler = InputResponse;
            BackgroundSimulatorSyrinex sim = BackgroundSimulatorSyrinex.Instance;

            Assert.Equal(CheckScriptResult.SCRIPT_SUCCESS, sim.CheckScriptFile());
            Assert.Equal("EMS", BackgroundSimulatorSyrinex.GetEcuFamily("7e0"));
            Assert.Equal("62F19031", sim.GetResponse("", "EMS", "22 F1 90"));
            Assert.Equal(0, asked);

            // Unknown: the dialog proposes the positive reply (service + 0x40), which is kept.
            Assert.Equal("5003", sim.GetResponse("", "EMS", "1003"));
            Assert.Equal("5003", sim.GetResponse("", "EMS", "1003"));
            Assert.Equal(1, asked);
            XmlDocument saved = new XmlDocument();
            saved.Load(script);
            Assert.Equal("5003", saved.SelectSingleNode("/Simulation/Response[@key='EMS_1003']").InnerText);

            // A repeated reply is given RepeatCount times, then asked for again.
            repeatCount = "2";
            Assert.Equal("5101", sim.GetResponse("", "EMS", "1101"));
            Assert.Equal("5101", sim.GetResponse("", "EMS", "1101"));
            Assert.Equal(2, asked);
            Assert.Equal("5101", sim.GetResponse("", "EMS", "1101"));
            Assert.Equal(3, asked);
            repeatCount = "";
        }

        [Fact]
        public void ImportedLogRepliesComeInTurn()
        {
            ImportLog log = new ImportLog();
            string reply = "none";
            Assert.False(log.GetRespone(ref reply));
            Assert.Equal("none", reply);
            log.AddRespone("7F2278");
            log.AddRespone("6701AABB");
            Assert.True(log.GetRespone(ref reply));
            Assert.Equal("7F2278", reply);
            log.GetRespone(ref reply);
            Assert.Equal("6701AABB", reply);
            log.GetRespone(ref reply);
            Assert.Equal("7F2278", reply);
        }
    }
}
