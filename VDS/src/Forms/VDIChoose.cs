using System;
using System.Configuration;
using System.Linq;
using System.Windows.Forms;
using VDS.Common.Forms;

namespace VDS.Forms
{
    /// <summary>
    /// Asks which vehicle interface (VDI) to open for the CAN tool: the interfaces the program is
    /// configured with (appSettings DefaultDeviceName, ',' separated). VDIName is the one picked, or
    /// "" when the dialog was cancelled.
    /// </summary>
    public class VDIChoose : BaseForm
    {
        public static string VDIName = string.Empty;
        private readonly ListBox listDevices;

        public VDIChoose()
        {
            VDIName = string.Empty;
            Text = "VDI";
            StartPosition = FormStartPosition.CenterParent;
            listDevices = new ListBox { Dock = DockStyle.Fill };
            listDevices.Items.AddRange((ConfigurationManager.AppSettings["DefaultDeviceName"] ?? "").Split(',').Select(d => d.Trim()).Where(d => d.Length > 0).ToArray());
            Button ok = new Button { Dock = DockStyle.Bottom, Text = "OK", DialogResult = DialogResult.OK };
            ok.Click += (s, e) => VDIName = listDevices.SelectedItem as string ?? string.Empty;
            Controls.Add(listDevices);
            Controls.Add(ok);
            AcceptButton = ok;
            if (listDevices.Items.Count > 0)
            {
                listDevices.SelectedIndex = 0;
            }
        }
    }
}
