using HttpSend;
using LibUsbDotNet.DeviceNotify;
using Newtonsoft.Json;
using NLog;
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using VDS.Common.Forms;
using VDS.Dico;
using VDS.Forms;
using VDS.Ctrls;
using VDS.Utils;
using timer = System.Timers.Timer;

namespace VDS
{
    /// <summary>
    /// The main window's members that its other pieces use and that none of them holds: the start-up
    /// handler, the handlers the designer pieces wire, the page clean-up and the system report.
    /// </summary>
    public partial class VDSForm : BaseFormDev
    {
        private static NLog.Logger _logger = LogManager.GetCurrentClassLogger();

        /// <summary>The HDR page address that the last HDR request built (GetHDRUrl hands it out).</summary>
        private static string HDRUrl = string.Empty;

        private static JsonSerializerSettings jsonSerializerSettings = new JsonSerializerSettings();

        /// <summary>Set by the automatic identification form when it has finished.</summary>
        public static AutoResetEvent autoEvent = new AutoResetEvent(false);

        /// <summary>The engineering parameter file chosen for the live data.</summary>
        private string EngineeringParameterPath = string.Empty;

        public delegate void DelegateSetInfo();

        /// <summary>USB arrival and removal of the VCI.</summary>
        public static IDeviceNotifier UsbDeviceNotifier = DeviceNotifier.OpenDeviceNotifier();

        /// <summary>Trims the working set once a minute (TimedEvent).</summary>
        private timer memoryTimer;

        private void VDSForm_Load(object sender, EventArgs e)
        {
            memoryTimer = new timer(60000);
            memoryTimer.Elapsed += TimedEvent;
            memoryTimer.Start();
            if (onlineLog.ToLower() == "true")
            {
                timerHttpSend.Start();
            }
            RunProcess(AFSLOGUOLOAD_PROCESSNAME);
            new ThreadPoolUtils().initialPool();
            Task.Run(() =>
            {
                try
                {
                    GetManual();
                }
                catch (Exception ex)
                {
                    _logger.Log(LogLevel.Error, "GetManual:" + ex.Message);
                }
            });
        }

        /// <summary>Drops what the pages hold of the last vehicle; "ALL" also clears the identification result.</summary>
        private void Cleanup(string scope)
        {
            if (scope == "ALL")
            {
                identifyResultPage.Cleanup();
            }
            configurationPage1.Cleanup();
            ioControlPage1.Cleanup();
            realtimeReplayPage1.Cleanup();
            pdi1.Cleanup();
            maintain1.Cleanup();
            studyAdjust1.Cleanup();
            others1.Cleanup();
            keyMatch1.Cleanup();
        }

        /// <summary>Sends this machine's system, CPU, disk and memory figures to the log server.</summary>
        private void PutSystemInfo()
        {
            if (onlineLog.ToLower() != "true")
            {
                return;
            }
            try
            {
                string info = "OS:" + HttpSend.HttpSend.GetOSystem() + ";CPU:" + HttpSend.HttpSend.GetCPUFrequency() + ";FreeDisk:" + HttpSend.HttpSend.GetFreeSpaceOfDisk() + ";Memory:" + HttpSend.HttpSend.GetTotalPhysicalMemory();
                Log.LogWeb(new NewNLogWebEntity { FuntypeAndInfo = info, VinCode = VDSCenter.Vehicle == null ? null : VDSCenter.Vehicle.VIN });
            }
            catch (Exception ex)
            {
                _logger.Log(LogLevel.Error, "PutSystemInfo:" + ex.Message);
            }
        }

        /// <summary>Asks the service for its state and logs the answer to the log server (on its own thread).</summary>
        private void GetSystemInfo()
        {
            if (onlineLog.ToLower() != "true")
            {
                return;
            }
            WebConnEntity entity = new WebConnEntity();
            entity.parameter = JsonConvert.SerializeObject(new NewNLogWebEntity { VinCode = VDSCenter.Vehicle == null ? null : VDSCenter.Vehicle.VIN });
            Thread thread = new Thread(Log.GetServiceInfo);
            thread.IsBackground = true;
            thread.Start(entity);
        }

        private void etasHelper_VoltageUpdated(string voltage)
        {
            ThreadSafetyUIHelper.ChangeControlVisible(voltageIcon, true);
            SetVehicleVoltageIcon(voltage);
        }

        private void btnOBD_Click(object sender, EventArgs e)
        {
            myTabControlDiag.SelectTab("tpOBD");
            obdInfoPage1.InitOBDInfoUI();
        }

        private void myButtonMBBCSM_Click(object sender, EventArgs e)
        {
            myTabControlDiag.SelectTab("MBBCSM");
        }

        /// <summary>The OBD tab button and the OBD button of the diagnosis bar show together.</summary>
        private void myButtonOBD_VisibleChanged(object sender, EventArgs e)
        {
            btnOBD.Visible = myButtonOBD.Visible && VDSCore.GetLanguage() != "EN";
        }

        /// <summary>Diagnosis guidance of the DTC page: the recommended diagnosis for the read DTCs (vdsButtonHDR_Click).</summary>
        private void myButton3_Click(object sender, EventArgs e)
        {
            vdsButtonHDR_Click(sender, e);
        }

        /// <summary>The DTC trigger button stays disabled (designer and VDSReset); it has nothing to do.</summary>
        private void myButton4_Click(object sender, EventArgs e)
        {
        }

        private void myButtonRTDChart_Click(object sender, EventArgs e)
        {
            realTimeDisplayPage_Total1.Switch2ChartDisplay();
        }

        /// <summary>Record: while live data is read, marks the run to be kept; pressed again, ends the record with its description.</summary>
        private void myButton27_Click(object sender, EventArgs e)
        {
            if (myButton27.Text == VdsString.GetVdsString(179))
            {
                IsRecorder = true;
                myButton27.Text = VdsString.GetVdsString(180);
            }
            else
            {
                DescriptionForm descriptionForm = new DescriptionForm();
                descriptionForm.ShowDialog();
                realTimeDisplayPage_Total1.realTimeDisplayPage1.Description = descriptionForm.Description;
                realTimeDisplayPage_Total1.realTimeDisplayPage1.end = DateTime.Now;
                myButton27.Text = VdsString.GetVdsString(179);
            }
        }

        /// <summary>Step IO control: ON steps up, OFF steps down (IOControlPage.doStepIOControl).</summary>
        private void myButtonIOIncrease_Click(object sender, EventArgs e)
        {
            ioControlPage1.IOControlSwitch(SwitchValue.ON);
        }

        private void myButtonIODecrease_Click(object sender, EventArgs e)
        {
            ioControlPage1.IOControlSwitch(SwitchValue.OFF);
        }

        private void vbnSendNetSignalStart_Click(object sender, EventArgs e)
        {
            if (!mbbcsmNetMessage.SartSendSignals())
            {
                return;
            }
            vbnSendNetSignalStart.Enabled = false;
            vbnSendNetSignalStop.Enabled = true;
            if (vbnReadNetSignalStart.Enabled)
            {
                TabLogicJumpHelper.UILogicOfDiagnosisAndOBD(false);
            }
        }

        /// <summary>Scan report of the last vehicle scan.</summary>
        private void vdsButton1_Click(object sender, EventArgs e)
        {
            vehicleScanPage_Total1.vehicleScanPage1.scanReport();
        }
    }
}
