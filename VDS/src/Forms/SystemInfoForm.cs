using System.Drawing;
using System.Windows.Forms;
using VDS.Common.Forms;

namespace VDS.Forms
{
    /// <summary>The system information: the program's and data's versions and this machine's system, CPU, disk and memory.</summary>
    public class SystemInfoForm : BaseForm
    {
        public SystemInfoForm()
        {
            Text = "System information";
            ClientSize = new Size(460, 260);
            TextBox text = new TextBox { Multiline = true, ReadOnly = true, Dock = DockStyle.Fill };
            text.Text = "VDS: " + Version.VDS.Instance.VDSVersion + " (" + Version.VDS.Instance.VDSPackTime + ")\r\n"
                + "Vehicle data: " + Version.VehicleData.Instance.VehicleDataVersion + "\r\n"
                + "ELC: " + Version.ELC.Instance.ELCVersion + "\r\n"
                + "OS: " + HttpSend.HttpSend.GetOSystem() + "\r\n"
                + "CPU: " + HttpSend.HttpSend.GetCPUFrequency() + "\r\n"
                + "Free disk: " + HttpSend.HttpSend.GetFreeSpaceOfDisk() + "\r\n"
                + "Memory: " + HttpSend.HttpSend.GetTotalPhysicalMemory();
            Button buttonOk = new Button { Text = "确定", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            Controls.AddRange(new Control[] { text, buttonOk });
            AcceptButton = buttonOk;
        }
    }
}
