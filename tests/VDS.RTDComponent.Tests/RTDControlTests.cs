using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using VDS.Ctrls;
using VDS.RTDComponent;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Run under xvfb-run: the control is shown in a form and driven as a user would.
public class RTDControlTests : IDisposable
{
    private readonly Form form = new Form { Width = 900, Height = 650 };
    private readonly RTDControl rtd = (RTDControl)Factory.CreateController();
    private readonly IParameter speed = Factory.CreateParameter("EngineSpeed", "Engine speed", "rpm");
    private readonly IParameter gear = Factory.CreateParameter("Gear", "Gear",
        new Dictionary<string, double> { { "P", 0 }, { "R", 1 }, { "D", 2 } },
        new Dictionary<double, string> { { 0, "P" }, { 1, "R" }, { 2, "D" } });

    /// <summary>Pumps items on its own thread while Running, as a device reader would.</summary>
    private class Provider : IDataProvider
    {
        private readonly List<Tuple<string, IDataItem>> items;
        public Provider(List<Tuple<string, IDataItem>> items) { this.items = items; }
        public bool Running { get; set; }
        public int Pump(IDataCollection data)
        {
            new Thread(() =>
            {
                Thread.Sleep(300);
                foreach (var item in items)
                {
                    if (!Running) break;
                    data.AddDataItem(item.Item1, item.Item2);
                    Thread.Sleep(20);
                }
            }) { IsBackground = true }.Start();
            return 0;
        }
    }

    public RTDControlTests()
    {
        rtd.Dock = DockStyle.Fill;
        form.Controls.Add(rtd);
        form.Show();
        rtd.Init();
    }

    public void Dispose()
    {
        rtd.Stop();
        form.Close();
        Pump(200);
    }

    private static void Pump(int ms)
    {
        DateTime end = DateTime.Now.AddMilliseconds(ms);
        while (DateTime.Now < end)
        {
            Application.DoEvents();
            Thread.Sleep(10);
        }
    }

    /// <summary>Pumps messages until the condition holds or 5 s have passed.</summary>
    private static void Until(Func<bool> done)
    {
        DateTime end = DateTime.Now.AddSeconds(5);
        while (!done() && DateTime.Now < end)
        {
            Pump(50);
        }
    }

    private static IEnumerable<Control> All(Control c)
    {
        return c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x)));
    }

    private List<Tuple<string, IDataItem>> Data(int count)
    {
        var list = new List<Tuple<string, IDataItem>>();
        long t0 = DateTime.Now.Ticks;
        for (int i = 0; i < count; i++)
        {
            long t = t0 + i * 1000000L;
            list.Add(Tuple.Create("EngineSpeed", Factory.CreateDataItem(t, 800 + 10 * i, "")));
            list.Add(Tuple.Create("Gear", Factory.CreateDataItem(t, i < count / 2 ? "P" : "D", "", gear)));
        }
        return list;
    }

    private void AddParameters(bool curves)
    {
        rtd.TableManagement.SetTable(Factory.CreateTableProperty(new[] { "Name", "Value", "Unit" }));
        foreach (var p in new[] { speed, gear })
        {
            rtd.TableManagement.AddRow(p.Name, Factory.CreateRowProperty(p, rtd));
            if (curves)
            {
                var coordinate = Factory.CreateCoordinatesProperty();
                coordinate.MaxValue = 1000;
                rtd.CurveManagement.AddCurve(p.Name, Factory.CreateCurveProperty(p, rtd), coordinate);
            }
        }
    }

    private string[] Row(string showName)
    {
        // The first table is the single-table view, the one the default style fills.
        return All(rtd).OfType<MyTable>().First().getItems()
            .Select(i => i.getText()).FirstOrDefault(r => r[0] == showName) ?? new string[3];
    }

    [Fact]
    public void TableShowsTheLatestValueOfEachParameter()
    {
        AddParameters(false);
        rtd.Start(OperationType.Realtime, new Provider(Data(20)));
        Until(() => Row("Engine speed")[1] == "990");

        Assert.Equal(new[] { "Engine speed", "990", "rpm" }, Row("Engine speed"));
        // A discrete parameter shows the label its mapping gives for the number.
        Assert.Equal("D", Row("Gear")[1]);
    }

    [Fact]
    public void LabelLearnedForAnAlreadyLabelledNumberIsShown()
    {
        AddParameters(false);
        var items = new[] { "Fault A↲", "Fault B↲" }.Select(label => Tuple.Create("Gear",
            Factory.CreateDataItem(DateTime.Now.Ticks, label, "5", gear))).ToList();
        rtd.Start(OperationType.Realtime, new Provider(items));
        Until(() => Row("Gear")[1] == "Fault B↲");

        Assert.Equal("Fault B↲", Row("Gear")[1]);
    }

    [Fact]
    public void RowDraggedByMouseIsTheOneReportedSelected()
    {
        AddParameters(false);
        MyTable table = All(rtd).OfType<MyTable>().First();
        Action<string, int> mouse = (name, y) => typeof(Control).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic)
            .Invoke(table, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 10, y, 0) });
        // Drag the engine speed row (row 1) onto the gear row (row 2), then select row 1.
        foreach (int[] press in new[] { new[] { 37, 62 }, new[] { 37, 37 } })
        {
            mouse("OnMouseDown", press[0]);
            mouse("OnMouseClick", press[1]);
            mouse("OnMouseUp", press[1]);
        }

        Assert.Equal("Gear", table.getItems()[1].getText()[0]);
        Assert.Equal(new List<string> { "Gear" }, rtd.TableManagement.SelectIndex);
    }

    [Fact]
    public void UnreadableNumberIsShownBlank()
    {
        AddParameters(false);
        var items = Enumerable.Range(0, 30).Select(i => Tuple.Create("EngineSpeed",
            Factory.CreateDataItem(DateTime.Now.Ticks + i, i < 29 ? "900" : "n/a", "", speed))).ToList();
        rtd.Start(OperationType.Realtime, new Provider(items));
        Until(() => Row("Engine speed")[1] == "900");
        Assert.Equal("900", Row("Engine speed")[1]);
        Until(() => Row("Engine speed")[1] == "");

        Assert.Equal("", Row("Engine speed")[1]);
    }

    [Fact]
    public void DecimalReadingKeepsItsValueWhereCommaIsTheDecimalSeparator()
    {
        CultureInfo culture = Thread.CurrentThread.CurrentCulture;
        Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
        try
        {
            Assert.Equal(12.5, Factory.CreateDataItem(0, "12.5", "", speed).Value);
        }
        finally
        {
            Thread.CurrentThread.CurrentCulture = culture;
        }
    }

    [Fact]
    public void CurvesAreDrawnAndZoomedAroundTheBasePoint()
    {
        AddParameters(true);
        rtd.DisplayType = DisplayType.Graphic;
        rtd.Start(OperationType.Replay, new Provider(Data(40)));
        Until(() => All(rtd).OfType<Label>().Any(l => l.Visible && l.Text == "1190"));

        // The engine speed curve shows the received range on its value axis.
        Assert.Contains(All(rtd).OfType<Label>(), l => l.Visible && l.Text == "800");
        Assert.Contains(All(rtd).OfType<Label>(), l => l.Visible && l.Text == "1190");

        // Maximise the first curve, look back, pick a drawn point and make it the base point.
        All(rtd).OfType<Button>().First(b => b.Visible && b.Width == 24 && b.Height == 24).PerformClick();
        Pump(200);
        All(rtd).OfType<Button>().First(b => b.Visible && b.Text == "回看").PerformClick();
        Pump(200);
        var controller = typeof(RTDControl).GetProperty("InternalController", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(rtd);
        Func<IGraphicDisplay> active = () => (IGraphicDisplay)controller.GetType().GetProperty("GraphicDisplay", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(controller);
        Control panel = All(rtd).OfType<Panel>().First(p => p.Visible && p.GetType().Name == "DoubleBufferedPanel" && p.Controls.OfType<Label>().Any(l => l.Text == "Engine speed") && p.Parent.Parent.Visible && p.Width > 600);
        MethodInfo click = typeof(Control).GetMethod("OnMouseClick", BindingFlags.Instance | BindingFlags.NonPublic);
        click.Invoke(panel, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0) });
        IGraphicDisplay curve = active();
        MethodInfo hit = curve.GetType().GetMethod("HitDataItem", new[] { typeof(int), typeof(int) });
        var point = (from x in Enumerable.Range(0, panel.Width) from y in Enumerable.Range(0, panel.Height)
                     where (int)hit.Invoke(curve, new object[] { x, y }) >= 10 select new { x, y }).First();
        click.Invoke(panel, new object[] { new MouseEventArgs(MouseButtons.Left, 1, point.x, point.y, 0) });

        GraphicZoomOffsetControl zoom = All(rtd).OfType<GraphicZoomOffsetControl>().Single();
        Button baseButton = zoom.Controls[0].Controls.OfType<Button>().First();
        Button zoomInX = zoom.Controls[0].Controls.OfType<Button>().ElementAt(2);
        Assert.True(baseButton.Enabled);
        Assert.False(zoomInX.Enabled);
        baseButton.PerformClick();
        Assert.True(zoomInX.Enabled);

        long x0 = 0; double y0 = 0;
        Assert.Equal(0, curve.GetSelectedPoint(ref x0, ref y0));
        string[] before = panel.Controls.OfType<Label>().Select(l => l.Text).ToArray();
        zoomInX.PerformClick();
        Pump(300);
        string[] after = panel.Controls.OfType<Label>().Select(l => l.Text).ToArray();

        // Zooming in on X narrows the time axis and brings up the horizontal scroll bar.
        Assert.NotEqual(before, after);
        Assert.True(panel.Parent.Controls.OfType<HScrollBar>().Single().Visible);
    }

    [Fact]
    public void RecorderWritesTheRunAndTheFileReplays()
    {
        AddParameters(false);
        string dir = Path.Combine(Path.GetTempPath(), "rtd" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        string path = Path.Combine(dir, "run.xml");
        IRTDRecorder recorder = Factory.CreateRecorder(rtd, new Provider(Data(20)));
        recorder.FlushInterval = 1;
        recorder.RTDRecorderContext.Vehicle = "V1";

        Assert.Equal(-1, recorder.StartFilter(""));
        Assert.Equal(0, recorder.StartFilter(path));
        rtd.Start(OperationType.Realtime, recorder);
        Pump(1500);
        string[] slices = Directory.GetFiles(dir, "*_RTD_Slice.xml");
        recorder.StopFilter();
        rtd.Stop();

        // While recording, each parameter had its slice file; stopping merges them into the file.
        Assert.Equal(2, slices.Length);
        Assert.Empty(Directory.GetFiles(dir, "*_RTD_Slice.xml"));
        var doc = new XmlDocument();
        doc.Load(path);
        Assert.Equal("V1", doc.SelectSingleNode("/RTDRecorder/Header/@Vehicle").Value);
        XmlNode node = doc.SelectSingleNode("/RTDRecorder/Parameter[@Name='EngineSpeed']");
        Assert.Equal("rpm", node.Attributes["Unit"].Value);
        Assert.Null(node.Attributes["DataFileName"]);
        XmlNodeList recorded = node.SelectNodes("DataItem");
        Assert.Equal(20, recorded.Count);

        // Replay: the recorded items are pumped back and the table shows the last one.
        var replay = doc.SelectNodes("/RTDRecorder/Parameter").Cast<XmlNode>().SelectMany(p => p.SelectNodes("DataItem").Cast<XmlNode>()
            .Select(d => Tuple.Create(p.Attributes["Name"].Value, Factory.CreateDataItem(long.Parse(d.Attributes["Time"].Value),
                double.Parse(d.Attributes["Value"].Value), d.Attributes["DispValue"].Value)))).ToList();
        rtd.Start(OperationType.Replay, new Provider(replay));
        Until(() => Row("Engine speed")[1] == "990");
        Assert.Equal("990", Row("Engine speed")[1]);
        Directory.Delete(dir, true);
    }

    [Fact]
    public void RecordingStartedBeforeTheFirstReadingKeepsTheRun()
    {
        AddParameters(false);
        string dir = Path.Combine(Path.GetTempPath(), "rtd" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        string path = Path.Combine(dir, "run.xml");
        IRTDRecorder recorder = Factory.CreateRecorder(rtd, new Provider(Data(20)));
        recorder.FlushInterval = 1;

        Assert.Equal(0, recorder.StartFilter(path));
        // The first flush comes before the device delivers anything.
        Pump(1500);
        rtd.Start(OperationType.Realtime, recorder);
        Pump(1500);
        recorder.StopFilter();
        rtd.Stop();

        Assert.Empty(Directory.GetFiles(dir, "*_RTD_Slice.xml"));
        var doc = new XmlDocument();
        doc.Load(path);
        Assert.Equal(20, doc.SelectNodes("/RTDRecorder/Parameter[@Name='EngineSpeed']/DataItem").Count);
        Directory.Delete(dir, true);
    }

    [Fact]
    public void ParameterFirstReadAfterTheFirstFlushKeepsTheOthersRecording()
    {
        AddParameters(false);
        string dir = Path.Combine(Path.GetTempPath(), "rtd" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        string path = Path.Combine(dir, "run.xml");
        // Engine speed is read alone past the first flush; the gear comes after it.
        var items = Data(60).Where(i => i.Item1 == "EngineSpeed").Concat(Data(20).Where(i => i.Item1 == "Gear")).ToList();
        IRTDRecorder recorder = Factory.CreateRecorder(rtd, new Provider(items));
        recorder.FlushInterval = 1;

        Assert.Equal(0, recorder.StartFilter(path));
        rtd.Start(OperationType.Realtime, recorder);
        Pump(3000);
        recorder.StopFilter();
        rtd.Stop();

        var doc = new XmlDocument();
        doc.Load(path);
        Assert.Equal(60, doc.SelectNodes("/RTDRecorder/Parameter[@Name='EngineSpeed']/DataItem").Count);
        Directory.Delete(dir, true);
    }
}
