using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Simulator;
using Xunit;

namespace Simulator.Tests
{
    /// <summary>
    /// The VDS (.ecu) script simulator: replies looked up under the script lock, which a reload
    /// of the script (the watcher's, on a thread of its own) takes to write.
    /// </summary>
    public class VdsSimulatorTests
    {
        private static readonly BackgroundSimulatorVds sim = BackgroundSimulatorVds.Instance;

        // The script is loaded on a thread of its own, as on a change of the file; false when the
        // load has not finished within five seconds.
        private static bool Reload(string trames)
        {
            string path = Path.Combine(Path.GetTempPath(), "vds" + Guid.NewGuid().ToString("N") + ".ecu");
            File.WriteAllText(path, "<SpyAndSimCal><Calc><TrameDef>" + trames + "</TrameDef></Calc></SpyAndSimCal>");
            typeof(BackgroundSimulatorVds).GetField("m_scriptPath", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(sim, path);
            MethodInfo load = typeof(BackgroundSimulatorVds).GetMethod("LoadScriptFile", BindingFlags.NonPublic | BindingFlags.Instance);
            Thread thread = new Thread(() => load.Invoke(sim, null)) { IsBackground = true };
            thread.Start();
            return thread.Join(5000);
        }

        private const string RoutineStart = "<Trame nom=\"RoutineStart\"><Question>3101.*</Question><ReponseDyn><Reponse>71010000</Reponse><Copie SrcOffset=\"2\" DstOffset=\"2\" Mask=\"0000\"/></ReponseDyn></Trame>";

        [Fact]
        public void ARequestTooShortForTheCopyLeavesTheScriptReloadable()
        {
            Assert.True(Reload(RoutineStart));
            Assert.Equal("7101FF00", sim.GetResponse("3101FF00"));
            Assert.Throws<ArgumentOutOfRangeException>(() => sim.GetResponse("3101"));
            Assert.True(Reload(RoutineStart));
            Assert.Equal("7101AB00", sim.GetResponse("3101AB00"));
        }

        [Fact]
        public void AScriptThatFailsToLoadLeavesRequestsAndReloadsRunning()
        {
            // A dynamic reply without its Copie: the load stops there and reports failure.
            Assert.True(Reload("<Trame nom=\"RoutineStart\"><Question>3101.*</Question><ReponseDyn><Reponse>71010000</Reponse></ReponseDyn></Trame>"));
            Assert.True(Task.Run(() => sim.GetResponse("3101FF00")).Wait(5000));
            Assert.True(Reload(RoutineStart));
            Assert.Equal("7101FF00", sim.GetResponse("3101FF00"));
        }

        [Fact]
        public void AScriptWhoseFirstLoadFailedIsLoadedOnceMended()
        {
            string dir = Path.Combine(Path.GetTempPath(), "vds" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(dir);
            File.WriteAllText(dir + "EP21.ecu", "<SpyAndSimCal><Calc>");
            typeof(BackgroundSimulatorVds).GetField("ScriptPath", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, dir);
            typeof(BackgroundSimulatorVds).GetField("m_scriptPath", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(sim, "");
            Assert.Equal("", sim.GetResponse("1003"));
            File.WriteAllText(dir + "EP21.ecu", "<SpyAndSimCal><Calc><TrameDef><Trame><Question>1003</Question><Reponse>5003</Reponse></Trame></TrameDef></Calc></SpyAndSimCal>");
            Assert.Equal("5003", sim.GetResponse("1003"));
        }
    }
}
