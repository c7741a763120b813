using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using VDS3.Controls;
using VDS3.Controls.Forms;
using Xunit;

public class ErrorHelperTests
{
    [Fact]
    public void ToastShowsAtTheScreenCornerAndClosesAfterThreeSeconds()
    {
        ErrorHelper.Toast("连接断开", "VDS3");
        Notification toast = Application.OpenForms.OfType<Notification>().Single();
        Assert.Equal("VDS3", toast.Text);
        Assert.Contains(toast.Controls.OfType<Label>(), l => l.Text == "连接断开");
        Assert.Equal(Screen.PrimaryScreen.WorkingArea.Right, toast.Bounds.Right);
        Assert.Equal(Screen.PrimaryScreen.WorkingArea.Bottom, toast.Bounds.Bottom);

        Stopwatch watch = Stopwatch.StartNew();
        while (!toast.IsDisposed && watch.ElapsedMilliseconds < 6000)
        {
            Application.DoEvents();
            Thread.Sleep(20);
        }
        Assert.True(toast.IsDisposed);
        Assert.InRange(watch.ElapsedMilliseconds, 2500, 6000);
    }
}
