using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using VDS.Common.Forms;
using VDS.Ctrls;
using VDS.Dico;
using VDS.RTDComponent;

namespace VDS.Pages
{
    /// <summary>
    /// Replays a recorded live-data file (RTDRecorder's XML: Parameter elements with their
    /// DataItems) in an RTD control; the back button shows the file list again.
    /// </summary>
    public class RTDDataReplayPage : BaseUserControl
    {
        public RTDControl rtdControl;
        private readonly VdsButton btnBack;

        public RTDDataReplayPage(FileInfo file)
        {
            rtdControl = (RTDControl)Factory.CreateController();
            rtdControl.Dock = DockStyle.Fill;
            btnBack = new VdsButton { Dock = DockStyle.Top, Height = 30, Text = "<<" };
            btnBack.Click += (s, e) =>
            {
                rtdControl.Stop();
                RealtimeReplayPage replayPage = Parent as RealtimeReplayPage;
                Parent.Controls.Remove(this);
                if (replayPage != null)
                {
                    replayPage.ChangeThePage(true);
                }
            };
            Controls.Add(rtdControl);
            Controls.Add(btnBack);
            rtdControl.Init();
            Replay(file);
        }

        /// <summary>Lists the file's parameters and pumps its data items back in time order.</summary>
        private void Replay(FileInfo file)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(file.FullName);
            rtdControl.TableManagement.SetTable(Factory.CreateTableProperty(new[] { VdsString.GetVdsString(93), VdsString.GetVdsString(91), VdsString.GetVdsString(92) }));
            List<Tuple<string, IDataItem>> items = new List<Tuple<string, IDataItem>>();
            foreach (XmlNode node in doc.SelectNodes("/RTDRecorder/Parameter"))
            {
                string name = node.Attributes["Name"].Value;
                IParameter parameter = Factory.CreateParameter(name, node.Attributes["ShowName"] == null ? name : node.Attributes["ShowName"].Value, node.Attributes["Unit"] == null ? "" : node.Attributes["Unit"].Value);
                rtdControl.TableManagement.AddRow(name, Factory.CreateRowProperty(parameter, rtdControl));
                rtdControl.CurveManagement.AddCurve(name, Factory.CreateCurveProperty(parameter, rtdControl), Factory.CreateCoordinatesProperty());
                foreach (XmlNode item in node.SelectNodes("DataItem"))
                {
                    items.Add(Tuple.Create(name, Factory.CreateDataItem(long.Parse(item.Attributes["Time"].Value),
                        double.Parse(item.Attributes["Value"].Value, System.Globalization.CultureInfo.InvariantCulture), item.Attributes["DispValue"].Value)));
                }
            }
            rtdControl.Start(OperationType.Replay, new FileItems(items.OrderBy(i => i.Item2.Time).ToList()));
        }

        /// <summary>Pumps the file's items on its own thread while Running, spaced as they were recorded (at most 1 s apart).</summary>
        private class FileItems : IDataProvider
        {
            private readonly List<Tuple<string, IDataItem>> items;

            public FileItems(List<Tuple<string, IDataItem>> items)
            {
                this.items = items;
            }

            public bool Running { get; set; }

            public int Pump(IDataCollection data)
            {
                new Thread(() =>
                {
                    long last = items.Count > 0 ? items[0].Item2.Time : 0;
                    foreach (var item in items)
                    {
                        if (!Running)
                        {
                            break;
                        }
                        Thread.Sleep((int)Math.Min(1000, (item.Item2.Time - last) / TimeSpan.TicksPerMillisecond));
                        last = item.Item2.Time;
                        data.AddDataItem(item.Item1, item.Item2);
                    }
                }) { IsBackground = true }.Start();
                return 0;
            }
        }
    }
}
