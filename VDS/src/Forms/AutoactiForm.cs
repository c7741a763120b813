using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using GALBERA.VDS.Bussiness.Active;
using VDS.Common.Forms;

namespace VDS.Forms
{
    /// <summary>
    /// The activation's progress dialog: shows the description while the work runs on another thread,
    /// then closes; the work's result is DialogResultValue.
    /// </summary>
    public class AutoactiForm : BaseForm
    {
        private readonly Func<object> work;

        public AutoactiForm(string description, Func<ActiveAccount, object> work, ActiveAccount account)
            : this(description, () => work(account))
        {
        }

        public AutoactiForm(string description, Func<ActiveAccount> work)
            : this(description, () => (object)work())
        {
        }

        public AutoactiForm(string description, MethodInvoker work)
            : this(description, () => { work(); return null; })
        {
        }

        private AutoactiForm(string description, Func<object> work)
        {
            this.work = work;
            ClientSize = new Size(400, 120);
            ControlBox = false;
            Controls.Add(new Label { Dock = DockStyle.Fill, Text = description, TextAlign = ContentAlignment.MiddleCenter });
        }

        /// <summary>What the work returned (null where it threw).</summary>
        public object DialogResultValue { get; private set; }

        /// <summary>The result as a bool; null where it is none.</summary>
        public bool? DialogResultValueToBoolean
        {
            get { return DialogResultValue as bool?; }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            new Thread(() =>
            {
                try
                {
                    DialogResultValue = work();
                }
                catch (Exception)
                {
                    DialogResultValue = null;
                }
                BeginInvoke((MethodInvoker)Close);
            }) { IsBackground = true }.Start();
        }
    }
}
