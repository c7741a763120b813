/*
 * Takes the operator through an ignition off/on cycle using dialogs shown by the main form. Excute
 * runs four phases in order: two with the off time and tip (flags true, then false), then the same
 * pair with the on values. Each phase stores its parameters in Para and starts the
 * BackgroundWorker, whose DoWork publishes MainForm_ShowFireDg. The UI thread polls between phases
 * until the worker is idle. ReadKeyStatu sends the configured request to DetectEcu and reports
 * whether the status counts as success. ReadOpen and ReadClose poll it and publish
 * MainForm_CloseFireDg once the awaited result appears.
 */
using System;
using System.Collections.Generic;
using System.Text;
using SYRINEX.Commons;
using System.Xml;
using EventBus;
using System.Windows.Forms;
using System.Threading;
using SYRINEX.Resource;

namespace BaseSentences
{
    public class IgnitionCycleStep : Step
    {
        private string _IgnitionOffTipResource;// 无钥匙时关闭钥匙显示提示

        public string IgnitionOffTipResource
        {
            get { return _IgnitionOffTipResource; }
            set { _IgnitionOffTipResource = value; }
        }
        private string _IgnitionOnTipResource;// 有钥匙时关闭钥匙的显示提示

        public string IgnitionOnTipResource
        {
            get { return _IgnitionOnTipResource; }
            set { _IgnitionOnTipResource = value; }
        }
        private int _IgnitionOffTime;

        public int IgnitionOffTime
        {
            get { return _IgnitionOffTime; }
            set { _IgnitionOffTime = value; }
        }

        private int _IgnitionOnTime;
        private int IgnitionOnTime
        {
            get { return _IgnitionOnTime; }
            set { _IgnitionOnTime = value; }
        }
        private bool _IsFrocible;

        public bool IsForcible
        {
            get { return _IsFrocible; }
            set { _IsFrocible = value; }
        }
        private float _DetectPeriods;

        public float DetectPeriods
        {
            get { return _DetectPeriods; }
            set { _DetectPeriods = value; }
        }
        private string _DetectEcu;

        public string DetectEcu
        {
            get { return _DetectEcu; }
            set { _DetectEcu = value; }
        }
        private string _DetectMessage;

        public string DetectMessage
        {
            get { return _DetectMessage; }
            set { _DetectMessage = value; }
        }
        private string _Request;

        public string Request
        {
            get { return _Request; }
            set { _Request = value; }
        }
        /// <summary>
        /// Polling interval, in milliseconds, for ReadOpen and ReadClose.
        /// </summary>
        private int CycleTime = 500;
        private System.Windows.Forms.Timer readtime = new System.Windows.Forms.Timer();
        FireLoopDg dg = null;
        private System.ComponentModel.BackgroundWorker Bgw_Wait = new System.ComponentModel.BackgroundWorker();
        FireLoopDg FireDg = null;
        /// <summary>
        /// Para is shared between Excute and the worker. Excute assigns it before each
        /// RunWorkerAsync and only replaces it once the worker is idle again, so DoWork always
        /// reads the current phase.
        /// </summary>
        Prarmers Para = null;
        
        public IgnitionCycleStep()
        {
            Bgw_Wait.DoWork += new System.ComponentModel.DoWorkEventHandler(Bgw_Wait_DoWork);
        }

        /// <summary>
        /// Runs on a thread-pool thread. The list order (time, tip, ISOK, TipOrCount, IsForcible)
        /// is the payload layout for MainForm_ShowFireDg. The worker stays busy until Publish
        /// returns, and that is what Excute's polling waits for.
        /// </summary>
        private void Bgw_Wait_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            var p = new List<object> { Para.IgnitionTime, Para.IgnitionTipResource, Para.ISOK, Para.TipOrCount, this.IsForcible };
            Mediator.Publish(EventStrings.MainForm_ShowFireDg, p);
        }

        public IgnitionCycleStep(string keyWord, string xmlNodeName)
            : base(keyWord, xmlNodeName)
        {

            // This constructor also enables progress reporting and cancellation. Each constructor
            // attaches DoWork exactly once.
            Bgw_Wait.WorkerReportsProgress = true;
            Bgw_Wait.WorkerSupportsCancellation = true;
            Bgw_Wait.DoWork += new System.ComponentModel.DoWorkEventHandler(Bgw_Wait_DoWork);

        }

        public override void ImportChildNodes(XmlNode node)
        {
            // The tip resources are turned into display text here at import time through
            // CommonEvent.GetString, not when the step runs.
            IgnitionOffTipResource = CommonEvent.GetString(LoadAttributeValue(node, "IgnitionOffTipResource"));
            IgnitionOnTipResource = CommonEvent.GetString(LoadAttributeValue(node, "IgnitionOnTipResource"));
            // An empty attribute leaves the time at its current value, which is 0 by default.
            // Non-numeric text makes int.Parse throw.
            if (LoadAttributeValue(node, "IgnitionOffTime") != string.Empty)
            {
                IgnitionOffTime = int.Parse(LoadAttributeValue(node, "IgnitionOffTime"));
            }
            if (LoadAttributeValue(node, "IgnitionOnTime") != string.Empty)
            {
                IgnitionOnTime = int.Parse(LoadAttributeValue(node, "IgnitionOnTime"));
            }
            // Only "true" or "false", in any casing, change IsForcible. Any other text leaves it
            // unchanged.
            if (LoadAttributeValue(node, "IsForcible") != null && LoadAttributeValue(node, "IsForcible").ToLower() == "false")
            {
                IsForcible = false;
            }
            if (LoadAttributeValue(node, "IsForcible") != null && LoadAttributeValue(node, "IsForcible").ToLower() == "true")
            {
                IsForcible = true;
            }
            if (LoadAttributeValue(node, "DetectPeriods") != string.Empty)
            {
                DetectPeriods = float.Parse(LoadAttributeValue(node, "DetectPeriods"));
            }
            if (LoadAttributeValue(node, "DetectEcuMessage") != string.Empty)
            {
                DetectMessage = CommonEvent.GetString(LoadAttributeValue(node, "DetectEcuMessage"));
            }
            DetectEcu = LoadAttributeValue(node, "DetectECU");
            // The Message attribute of DetectCondition/Request becomes the request that
            // ReadKeyStatu sends to DetectEcu.
            XmlNode nodeCondition = node.SelectSingleNode("DetectCondition/Request");
            if (nodeCondition != null)
            {
                if (LoadAttributeValue(nodeCondition, "Message") != string.Empty)
                {
                    this.Request = LoadAttributeValue(nodeCondition, "Message");
                }
            }
        }
        private void Close()
        {
            Mediator.Publish(EventStrings.MainForm_CloseFireDg, null);
        }

        private delegate void FormCallback();

        private void DestroyForm()
        {
            FireDg.Close();
        }

        public override bool Excute(ExcuteControl excuteControl, ref Step NextStep)
        {
            // IsForcible is cleared before any dialog is shown, so every dialog payload carries
            // false whatever the attribute said.
            this.IsForcible = false;
            // This waits out a run left over from an earlier Excute, because RunWorkerAsync throws
            // InvalidOperationException while the worker is busy.
            while (Bgw_Wait.IsBusy)
            {
                Thread.Sleep(5);
            }
            Para = new Prarmers(this.IgnitionOffTime, this.IgnitionOffTipResource, true, true);
            Bgw_Wait.RunWorkerAsync();
            // The short sleep and DoEvents give the worker a moment to start. The following loop
            // keeps the UI thread processing window messages, including work marshalled to it,
            // while it waits.
            Thread.Sleep(10);
            Application.DoEvents();
            while (Bgw_Wait.IsBusy)
            {
                Thread.Sleep(5);
                Application.DoEvents();
            }
            // This is the second off phase, with the same time and tip but both flags false.
            Para = new Prarmers(this.IgnitionOffTime, this.IgnitionOffTipResource, false, false);
            Bgw_Wait.RunWorkerAsync();
            Thread.Sleep(10);
            Application.DoEvents();
            while (Bgw_Wait.IsBusy)
            {
                Thread.Sleep(5);
                Application.DoEvents();
            }
            // The same two-phase pattern follows for ignition on, using IgnitionOnTime and
            // IgnitionOnTipResource.
            Para = new Prarmers(this.IgnitionOnTime, this.IgnitionOnTipResource, true, true);
            Bgw_Wait.RunWorkerAsync();
            Thread.Sleep(10);
            Application.DoEvents();
            while (Bgw_Wait.IsBusy)
            {
                Thread.Sleep(5);
                Application.DoEvents();
            }
            Para = new Prarmers(this.IgnitionOnTime, this.IgnitionOnTipResource, false, false);
            Bgw_Wait.RunWorkerAsync();
            Thread.Sleep(10);
            Application.DoEvents();
            while (Bgw_Wait.IsBusy)
            {
                Thread.Sleep(5);
                Application.DoEvents();
            }

            NextStep = FindNextStep();
            return true;
        }
        /// <summary>
        /// Blocks the calling thread and polls every CycleTime milliseconds until ReadKeyStatu
        /// reports a failure status, then publishes the close event. It does not return while the
        /// request keeps succeeding.
        /// </summary>
        public void ReadClose()
        {
            while (true)
            {
                if (!ReadKeyStatu())
                {
                    Close();
                    break;
                }
                else
                {
                    Thread.Sleep(CycleTime);
                }
            }

        }
        /// <summary>
        /// The mirror of ReadClose: it polls until ReadKeyStatu reports success, then publishes the
        /// close event.
        /// </summary>
        public void ReadOpen()
        {
            while (true)
            {
                if (ReadKeyStatu())
                {
                    Close();
                    break;
                }
                else
                {
                    Thread.Sleep(CycleTime);
                }
            }
        }
        /// <summary>
        /// Returns true for SYS_NO_ERROR or SYS_OPERATELIST_END and false for any other status. The
        /// payload is [DetectEcu, Request]. If the reply is not a ResponseDataStuct, the 'as' cast
        /// yields null and reading status throws.
        /// </summary>
        public bool ReadKeyStatu()
        {
            List<object> DetectCondition = new List<object>();
            DetectCondition.Add(this.DetectEcu);
            DetectCondition.Add(this.Request);
            ResponseDataStuct Response = Mediator.Publish(EventStrings.SYRINEX_DataDefine_StartPhysicalSession, DetectCondition) as ResponseDataStuct;
            if (!(Response.status == Response_Status.SYS_NO_ERROR || Response.status == Response_Status.SYS_OPERATELIST_END))
            {

                return false;
            }
            else
            {
                return true;
            }
        }

        private void readtime_Tick(object sender, EventArgs e)
        {

        }
    }
    /// <summary>
    /// Parameter bundle for one dialog phase. The constructor arguments map in order to
    /// IgnitionTime, IgnitionTipResource, ISOK and TipOrCount.
    /// </summary>
    public class Prarmers
    {

        public int IgnitionTime;
        public string IgnitionTipResource;
        public bool ISOK;
        public bool TipOrCount;
        public Prarmers(int p1, string p2, bool p3, bool p4)
        {
            IgnitionTime = p1;
            IgnitionTipResource = p2;
            ISOK = p3;
            TipOrCount = p4;
        }
    }
}
