using System.Collections.Generic;
using TELDAREL.Wrapper;
using Xunit;

namespace TELDAREL.Wrapper.Tests
{
    public class TeldarelWrapperTests
    {
        // The simulated ECU of the simulator's sim file, on powertrain CAN (500 kbit/s, pins 6/14).
        private static Dictionary<string, string> SimEcuParameters()
        {
            return new Dictionary<string, string>
            {
                { "BusType", "ISO_11898_2_DWCAN" }, { "HighPin", "6" }, { "LowPin", "14" }, { "CP_Baudrate", "500000" },
                { "NodeEcuAddress", "0x740" }, { "NodeTesterAddress", "0x748" }
            };
        }

        [Fact]
        public void SendsCommandsToAnEcuOpenedOnTheSimulator()
        {
            TeldarelWrapper wrapper = TeldarelWrapper.Instance;
            Assert.Equal(0u, wrapper.OpenDevice("Sim", "SIM01"));
            Assert.True(wrapper.OpenECU("BCM", SimEcuParameters()));

            string rx = null;
            Assert.Equal(0u, wrapper.SendCommand("BCM", "22F190", CmdType.SingleFrame, ref rx));
            Assert.Equal("62F1904C53474243353345374453313233343536", rx);

            // A request the ECU does not support comes back as its negative reply.
            Assert.Equal(0u, wrapper.SendCommand("BCM", "22F199", CmdType.SingleFrame, ref rx));
            Assert.StartsWith("7F22", rx);

            wrapper.CloseECU("BCM");
            Assert.Equal(1u, wrapper.SendCommand("BCM", "22F190", CmdType.SingleFrame, ref rx));
            Assert.Equal(string.Empty, rx);
            wrapper.CloseDevice(true);
        }

        [Fact]
        public void MonitorsAndSendsFramesOnACanBus()
        {
            TeldarelWrapper wrapper = TeldarelWrapper.Instance;
            Assert.True(wrapper.OpenCanMonitorDevice("SIM01"));
            Assert.True(wrapper.OpenCanMonitor("PowertrainCAN", null));
            Assert.True(wrapper.ClearBuffer("PowertrainCAN"));
            // A functional request (0x7DF) is answered by the simulated ECU from 0x748.
            Assert.True(wrapper.Send("PowertrainCAN", new List<string> { "000007DF0211810000000000" }));
            Assert.Equal(new List<string> { "000007484211810000000000" }, wrapper.Receive("PowertrainCAN", 1, new List<string> { "00000748" }));
            Assert.Empty(wrapper.Receive("PowertrainCAN", 1, new List<string> { "00000092" }));
            wrapper.CloseCanMonitor("PowertrainCAN");
            Assert.False(wrapper.Send("PowertrainCAN", new List<string> { "000007DF0211810000000000" }));
            wrapper.CloseCanMonitorDevice();
        }

        [Fact]
        public void ReportsADeviceThatIsNotThere()
        {
            Assert.Equal(3u, TeldarelWrapper.Instance.OpenDevice("Sim", "NoSuchDevice"));
            Assert.False(TeldarelWrapper.Instance.OpenCanMonitorDevice("NoSuchDevice"));
        }
    }
}
