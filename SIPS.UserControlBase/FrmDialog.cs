using System;
using System.Drawing;
using System.Windows.Forms;
using EventBus;
using SYRINEX.Commons;

namespace SIPS.UserControlBase
{
    /// <summary>
    /// Base of the SYRINEX dialogs: a title line, an OK button that closes the dialog with OK and
    /// a print button that sends the dialog to the print subscriber. While it is open it follows
    /// the VCI: a lost connection calls VCIDisconnectedEvent on the dialog's thread.
    /// </summary>
    public class FrmDialog : Form
    {
        protected Label lblTitle;
        protected Button btnOK;
        protected Button btnPrint;
        private Action<object> _vciHandler;

        public FrmDialog()
        {
            lblTitle = new Label();
            btnOK = new Button();
            btnPrint = new Button();
            SuspendLayout();
            lblTitle.Name = "lblTitle";
            btnOK.Name = "btnOK";
            btnPrint.Name = "btnPrint";
            lblTitle.Location = new Point(0, 0);
            lblTitle.Size = new Size(400, 23);
            lblTitle.TextAlign = ContentAlignment.MiddleLeft;
            lblTitle.Font = new Font(Font.FontFamily, 10F, FontStyle.Bold);
            btnOK.Size = new Size(90, 30);
            btnOK.Location = new Point(300, 160);
            btnOK.Text = "OK";
            btnOK.Click += btnOK_Click;
            btnPrint.Size = new Size(90, 30);
            btnPrint.Location = new Point(5, 160);
            btnPrint.Text = "Print";
            btnPrint.Click += btnPrint_Click;
            Controls.Add(lblTitle);
            Controls.Add(btnOK);
            Controls.Add(btnPrint);
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            BackColor = Color.White;
            ClientSize = new Size(400, 200);
            ResumeLayout(false);
        }

        protected override void OnLoad(EventArgs e)
        {
            _vciHandler = obj =>
            {
                if (IsHandleCreated)
                    BeginInvoke(new Action<object>(VCIDisconnectedEvent), obj);
            };
            Mediator.Subscribe(EventStrings.VCI_DisConnect, _vciHandler);
            base.OnLoad(e);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            Mediator.Unsubscribe(EventStrings.VCI_DisConnect, _vciHandler);
            base.OnFormClosed(e);
        }

        /// <summary>
        /// Called when the VCI is disconnected while the dialog is open; the print button stays
        /// usable so the state can still be printed.
        /// </summary>
        protected virtual void VCIDisconnectedEvent(object obj)
        {
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            Mediator.PublishOne(EventStrings.SYRINEX_Print, new object[] { CommonEvent.GetString("Soft_PrintReport"), new Form[] { this } });
        }
    }
}
