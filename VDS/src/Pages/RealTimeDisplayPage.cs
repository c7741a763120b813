using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using VDS.Common.Forms;
using VDS.Ctrls;
using VDS.Dico;
using VDS.RTDComponent;
using VDS.Units;
using VDS.Utils;

namespace VDS.Pages
{
    /// <summary>
    /// The live-data page of the family in operation: the ECU's parameters (its "ECU_All_Parameters"
    /// screen) are listed, the user picks some, and StartRtdOperation reads them from the ECU over
    /// and over into the RTD control (table or chart) and records them into RealtimeDisplayDirectory
    /// as VIN_date_time.xml, kept when the run is stopped as a recording.
    /// </summary>
    public class RealTimeDisplayPage : BaseUserControl
    {
        public VDSTitleBarWithSearch vdsTitleBarWithSearch1;
        public MyTable myTableAllParameter;
        public RTDControl rtdControl;
        /// <summary>The picked parameters' rows, by parameter name.</summary>
        public Dictionary<string, TableItem> Temp_LstTableitem = new Dictionary<string, TableItem>();
        /// <summary>True while the ECU is being read.</summary>
        public bool RealtimeDisplay;
        /// <summary>True while the values are shown as curves.</summary>
        public bool IsChart;
        public DateTime begin;
        public DateTime end;
        public string Description = "";
        private readonly List<TableItem> allItems = new List<TableItem>();
        private IRTDRecorder recorder;
        private string recordFile;

        public RealTimeDisplayPage()
        {
            rtdControl = (RTDControl)Factory.CreateController();
            rtdControl.Dock = DockStyle.Fill;
            myTableAllParameter = new MyTable { Dock = DockStyle.Left, Width = 320, AutoSize = false, SelectEnable = true };
            // Three columns: the pick mark, the name, the unit.
            myTableAllParameter.ColumnCount = 3;
            myTableAllParameter.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 30F));
            myTableAllParameter.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            myTableAllParameter.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 70F));
            myTableAllParameter.RowSelectedRaiser += PickRow;
            vdsTitleBarWithSearch1 = new VDSTitleBarWithSearch(this) { Dock = DockStyle.Top, Title = VdsString.GetVdsString(322u) };
            Controls.Add(rtdControl);
            Controls.Add(myTableAllParameter);
            Controls.Add(vdsTitleBarWithSearch1);
            rtdControl.Init();
        }

        /// <summary>Lists the parameters of the family in operation, none picked.</summary>
        public void InitRtdNewPage()
        {
            allItems.Clear();
            Temp_LstTableitem.Clear();
            Family family = VDSCenter.Vehicle.OperationFamily;
            ScreenP screen;
            if (family != null && family.ActionEcu != null && family.ActionEcu.Screens.TryGetValue("ECU_All_Parameters", out screen))
            {
                foreach (IParameter parameter in screen.DataParameters.Values)
                {
                    TableItem item = new TableItem(3);
                    item.setText(new[] { "", parameter.ShowName, parameter.Unit });
                    item.RefObject = parameter;
                    allItems.Add(item);
                }
            }
            myTableAllParameter.setItems(new List<TableItem>(allItems));
            ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm.vdsButtonRealtimeDisplaySS, false);
        }

        /// <summary>Shows only the parameters whose shown name holds the text.</summary>
        public void RefreshmyTableAllParameter(string text)
        {
            myTableAllParameter.setItems(allItems.Where(i => i.getText(1).IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0).ToList());
        }

        /// <summary>A click picks a parameter, or drops it when picked; start is possible with one picked.</summary>
        private void PickRow(int row)
        {
            if (row < 0 || RealtimeDisplay)
            {
                return;
            }
            TableItem item = myTableAllParameter.getItem(row);
            IParameter parameter = item.RefObject as IParameter;
            if (Temp_LstTableitem.Remove(parameter.Name))
            {
                item.setText(0, "");
            }
            else
            {
                Temp_LstTableitem.Add(parameter.Name, item);
                item.setText(0, "√");
            }
            myTableAllParameter.Invalidate();
            VDSCenter.VDSForm.vdsButtonRealtimeDisplaySS.Enabled = Temp_LstTableitem.Count > 0;
            VDSCenter.VDSForm.vdsButtonRTDChart.Enabled = Temp_LstTableitem.Count > 0;
        }

        private List<IParameter> Picked
        {
            get { return Temp_LstTableitem.Values.Select(i => (IParameter)i.RefObject).ToList(); }
        }

        /// <summary>Starts reading the picked parameters and recording them.</summary>
        public void StartRtdOperation()
        {
            Family family = VDSCenter.Vehicle.OperationFamily;
            rtdControl.Init();
            rtdControl.TableManagement.SetTable(Factory.CreateTableProperty(new[] { VdsString.GetVdsString(93), VdsString.GetVdsString(91), VdsString.GetVdsString(92) }));
            foreach (IParameter parameter in Picked)
            {
                rtdControl.TableManagement.AddRow(parameter.Name, Factory.CreateRowProperty(parameter, rtdControl));
                rtdControl.CurveManagement.AddCurve(parameter.Name, Factory.CreateCurveProperty(parameter, rtdControl), Factory.CreateCoordinatesProperty());
            }
            rtdControl.DisplayType = IsChart ? DisplayType.Graphic : DisplayType.Tabular;
            recorder = Factory.CreateRecorder(rtdControl, new EcuReader(family.Name, family.ActionEcu.Name, Picked));
            recorder.RTDRecorderContext.Vehicle = VDSCenter.Vehicle.InternalModel;
            recorder.RTDRecorderContext.Family = family.Name;
            recorder.RTDRecorderContext.ECU = family.ActionEcu.Name;
            begin = DateTime.Now;
            Directory.CreateDirectory(VDSCenter.RealtimeDisplayDirectory);
            recordFile = VDSCenter.RealtimeDisplayDirectory + VDSCenter.Vehicle.VIN + "_" + begin.ToString("yyyy-MM-dd_HH-mm-ss") + ".xml";
            recorder.StartFilter(recordFile);
            RealtimeDisplay = true;
            rtdControl.Start(OperationType.Realtime, recorder);
            ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm.vdsButtonRealtimeDisplaySS, true);
        }

        /// <summary>Stops the reads, the start button back to its start text; the recording is kept (with its description) only when isRecorder.</summary>
        public void StopRtdOperation(bool isRecorder)
        {
            RealtimeDisplay = false;
            rtdControl.Stop();
            ThreadSafetyUIHelper.ChangeControlText(VDSCenter.VDSForm.vdsButtonRealtimeDisplaySS, VdsString.GetVdsString(205));
            if (recorder == null)
            {
                return;
            }
            recorder.RTDRecorderContext.Description = Description;
            recorder.StopFilter();
            recorder = null;
            if (!isRecorder && File.Exists(recordFile))
            {
                File.Delete(recordFile);
            }
        }

        /// <summary>Reads the picked parameters without recording them (the engineering read).</summary>
        public void DataProviderEnFile()
        {
            Family family = VDSCenter.Vehicle.OperationFamily;
            RealtimeDisplay = true;
            rtdControl.Start(OperationType.Realtime, new EcuReader(family.Name, family.ActionEcu.Name, Picked));
        }

        /// <summary>Reads each parameter from the ECU in turn while Running, as data items of the RTD control.</summary>
        private class EcuReader : IDataProvider
        {
            private readonly string family;
            private readonly string ecu;
            private readonly List<IParameter> parameters;

            public EcuReader(string family, string ecu, List<IParameter> parameters)
            {
                this.family = family;
                this.ecu = ecu;
                this.parameters = parameters;
            }

            public bool Running { get; set; }

            public int Pump(IDataCollection data)
            {
                new Thread(() =>
                {
                    while (Running)
                    {
                        foreach (IParameter parameter in parameters)
                        {
                            var read = VDSCore.MiddleWare.GALBERAReadParameter(family, ecu, parameter.Name);
                            if (read.galberaResult == 0)
                            {
                                var value = read.vecArrayParamId[0].vecArrayParamIdInner[0];
                                double number;
                                bool raw = value.typeConvert == value.typeRaw;
                                if (raw || !double.TryParse(value.typeConvert, out number))
                                {
                                    // No text for the value (the raw hex again) or not a number: the raw value, scaled by the parameter, shown as that number.
                                    number = value.typeRaw.Length > 0 && value.typeRaw.Length <= 8 ? Convert.ToInt64(value.typeRaw, 16) : 0;
                                    number = number * (parameter.Factor == 0 ? 1 : parameter.Factor) + parameter.Offset;
                                }
                                data.AddDataItem(parameter.Name, Factory.CreateDataItem(DateTime.Now.Ticks, number, raw ? number.ToString() : value.typeConvert));
                            }
                        }
                        Thread.Sleep(200);
                    }
                }) { IsBackground = true }.Start();
                return 0;
            }
        }
    }
}
