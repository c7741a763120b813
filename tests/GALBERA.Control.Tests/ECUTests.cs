using System.Drawing;
using System.Windows.Forms;
using GALBERA.Control;
using Xunit;

public class ECUTests
{
    [Fact]
    public void ShowsNameAndStatusSideBySideAndPassesLabelClicksOn()
    {
        using (Form form = new Form())
        {
            ECU ecu = new ECU();
            form.Controls.Add(ecu);
            form.Show();
            ecu.Size = new Size(140, 20);
            ecu.Name = "BCM";
            ecu.Status = "OK";
            Label name = (Label)ecu.Controls["ECUName"];
            Label status = (Label)ecu.Controls["ECUStatus"];
            Assert.Equal("BCM", name.Text);
            Assert.Equal(new Rectangle(0, 0, 98, 20), name.Bounds);
            Assert.Equal(new Rectangle(98, 0, 42, 20), status.Bounds);

            int clicks = 0;
            ecu.Click += (s, e) => clicks++;
            typeof(ECU).GetMethod("ECUStatus_Click", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(ecu, new object[] { status, System.EventArgs.Empty });
            Assert.Equal(1, clicks);
        }
    }
}
