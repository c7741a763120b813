using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

public class LogAnalyseTests
{
    private static T Control<T>(Form form, string name)
    {
        return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
    }

    private static LogAnalyse.LogAnalyse OpenLog()
    {
        string path = Path.Combine(Path.GetTempPath(), "loganalyse-test.csv");
        File.WriteAllLines(path, new[]
        {
            "10:00:01,INFO,VDS,Version: 1.0",
            "10:00:02,INFO,VDS,ReadDTC START",
            "10:00:03,INFO,BCM,[7E0] 1902FF",
            "",
            "10:00:04,INFO,BCM,[7E8] 7F1911,extra",
            "10:00:05,INFO,VDS,ReadDTC STOP",
            "10:00:06,INFO,VDS,Clear START",
        });
        LogAnalyse.LogAnalyse form = new LogAnalyse.LogAnalyse();
        form.Show();
        Control<TextBox>(form, "txtPath").Text = path;
        Control<Button>(form, "btnRefresh").PerformClick();
        return form;
    }

    [Fact]
    public void LoadsTheTraceAndReturnsTheTickedEntries()
    {
        using (LogAnalyse.LogAnalyse form = OpenLog())
        {
            Assert.Equal(6, Control<DataGridView>(form, "dgvLog").Rows.Count);
            Assert.Equal(new object[] { "Version", "ReadDTC", "Clear" }, Control<ComboBox>(form, "cmbItems").Items.Cast<object>());
            Control<Button>(form, "btnSelectAll").PerformClick();
            Control<Button>(form, "btnOK").PerformClick();
            Assert.Equal(6, LogAnalyse.LogAnalyse.LogInfos.Count);
            LogAnalyse.LogInfo response = LogAnalyse.LogAnalyse.LogInfos[3];
            Assert.Equal(new[] { "10:00:04", "INFO", "BCM", "[7E8] 7F1911" }, new[] { response.time, response.level, response.source, response.message });
            Assert.EndsWith("loganalyse-test.csv", LogAnalyse.LogAnalyse.FileName);
        }
    }

    [Fact]
    public void RefreshIIShowsOnlyTheChosenBlock()
    {
        using (LogAnalyse.LogAnalyse form = OpenLog())
        {
            Control<ComboBox>(form, "cmbItems").SelectedItem = "ReadDTC";
            Control<Button>(form, "btnRefreshII").PerformClick();
            DataGridView grid = Control<DataGridView>(form, "dgvLog");
            Assert.Equal(new[] { "ReadDTC START", "[7E0] 1902FF", "[7E8] 7F1911", "ReadDTC STOP" },
                grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[4].Value));
        }
    }
}
