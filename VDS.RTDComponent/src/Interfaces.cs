using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace VDS.RTDComponent
{
    // The component's public contracts and enums, written from the classes in this part that
    // implement or use them.

    /// <summary>Int is the name the scan page gives a parameter with discrete values.</summary>
    public enum ParameterValueType { Numerical, Discrete, Int = Discrete }

    /// <summary>RTDControl names the curve view Graphic and the Controller Single_curve: one view.</summary>
    public enum DisplayType { Tabular, Graphic, Single_curve = Graphic }

    public enum OperationType { Realtime, Replay }

    public enum CurveStyle { Grid, Maximized, Summary }

    public enum CurveFillMode { Move, Stretch }

    public enum TableStyle { SINGLE, DOUBLE }

    public delegate void RecordTimeoutEvent(IRTDRecorder recorder);

    public interface IDataItem
    {
        long Time { get; set; }
        double Value { get; set; }
        string DispValue { get; set; }
        string ParameterSaveValue { get; set; }
    }

    public interface IDiscreteMapping
    {
        IDictionary<string, double> Discrete2NumericalMap { get; set; }
        IDictionary<double, string> Numerical2DiscreteMap { get; set; }
        int GetDiscreteValue(double valueNumerical, string dispValue, ref string valueDiscrete);
        int GetNumericalValue(string valueDiscrete, string valueRaw, ref double valueNumerical, ref string dispValue);
    }

    public interface IParameter
    {
        string Name { get; set; }
        string ShowName { get; set; }
        string Unit { get; set; }
        ParameterValueType Type { get; set; }
        IDiscreteMapping DiscreteMapping { get; set; }
        string DataTypeName { get; set; }
        string ParaDataEncode { get; set; }
        string ParaDataType { get; set; }
        string ParameterType { get; set; }
        string DispValue { get; set; }
        string ParameterSaveValue { get; set; }
        double Factor { get; set; }
        double Offset { get; set; }
    }

    public interface IDataCollection
    {
        int AddDataItem(string name, IDataItem item);
        int AddDataItem(string name, List<IDataItem> items);
        int GetDataItemCount(string name);
        IDataItem GetDataItem(string name);
        int GetDataItem(string name, int count, List<IDataItem> lstItem);
        int GetDataItem2(string name, long iTimeSpan100Nanosecond, List<IDataItem> lstItem);
        int GetDataItem(string name, long timeFrom, long timeTo, List<IDataItem> lstItem);
        void RemoveDataItem(string name, IDataItem item);
        List<IDataItem> RemoveDataItem(string name, long timeFrom, long timeTo);
        void ClearDataItem(string name);
        void ClearDataItem();
    }

    public interface IParameterManagement
    {
        int AddParameter(IParameter parameter);
        int RemoveParameter(IParameter parameter);
        int ClearParameter();
        int GetParameterCount();
        IParameter GetParameter(string name);
        IParameter CreateParameter(string name);
        IDiscreteMapping CreateDiscreteMapping(IDictionary<string, double> mapDiscrete2Numerical, IDictionary<double, string> mapNumerical2Discrete);
    }

    /// <summary>Fills the collection it is handed while Running is true.</summary>
    public interface IDataProvider
    {
        bool Running { get; set; }
        int Pump(IDataCollection data);
    }

    public interface IObserver
    {
        List<string> UpdatingParameterNameList { get; }
        int Start();
        int Update();
        int Stop();
    }

    public interface IRowProperty
    {
        IParameter Parameter { get; set; }
        string FontName { get; set; }
        int FontSize { get; set; }
        int FontStyle { get; set; }
    }

    public interface ITableProperty
    {
        int RowCount { get; set; }
        int ColumnCount { get; set; }
        string[] Columnheader { get; set; }
        Color[] ForntgroundColor { get; set; }
        Color[] BackgroundColor { get; set; }
        Color GridLineColor { get; set; }
        int GridLineWidth { get; set; }
    }

    public interface ICurveProperty
    {
        ICurveProperty Clone();
        IParameter Parameter { get; set; }
        Color BackColor { get; set; }
        int MoveOffset { get; set; }
        Size Size { get; set; }
        Padding Padding { get; set; }
        bool ShowBasePoint { get; set; }
        PointStyle BasePointStyle { get; set; }
        bool ShowBaseLine { get; set; }
        LineStyle BaseLineStyle { get; set; }
        LineStyle ZoomLineStyle { get; set; }
        LineStyle BoundaryLineStyle { get; set; }
        LineStyle ActiveBoundaryLineStyle { get; set; }
        ButtonStyle MaxButtonStyle { get; set; }
        ButtonStyle LookBackButtonStyle { get; set; }
        ButtonStyle ViewAllButtonStyle { get; set; }
        LabelStyle TitleStyle { get; set; }
        LabelStyle UnitStyle { get; set; }
        LabelStyle ValueStyle { get; set; }
        LabelStyle TipStyle { get; set; }
    }

    public interface ICoordinatesProperty
    {
        ICoordinatesProperty Clone();
        int Rows { get; set; }
        int Columns { get; set; }
        double MinValue { get; set; }
        double MaxValue { get; set; }
        string TimeUint { get; set; }
        LabelStyle TimeStyle { get; set; }
        long MinTime { get; set; }
        long MaxTime { get; set; }
        long DefaultTimeSpan { get; set; }
        long FirstUpdateTime { get; set; }
        long LastUpdateTime { get; set; }
        string RecordTimeText { get; set; }
        LineStyle GridLineStyle { get; set; }
        LineStyle CoordinateLineStyle { get; set; }
        LineStyle DataLineStyle { get; set; }
        int DataPointWidth { get; set; }
    }

    /// <summary>A drawn curve (single or summary) that the zoom/offset buttons act on.</summary>
    public interface IGraphicDisplay
    {
        event EventHandler<ButtonEventArgs> ButtonClicked;
        Control Control { get; }
        float BaseLine { get; set; }
        int ZoomX(double ratio);
        int ZoomY(double ratio);
        int SetMaxZoomTimes(int maxTimesX, int maxTimesY);
        int ZoomIn(double magnificationX, double magnificationY);
        int ZoomOut(double magnificationX, double magnificationY);
        int Recover();
        int GetSelectedPoint(ref long x, ref double y);
        int SetBasePoint(long x, double y);
    }

    public interface IGraphicZoomFactor
    {
        double ZoomInFactorX { get; set; }
        double ZoomOutFactorX { get; set; }
        double ZoomInFactorY { get; set; }
        double ZoomOutFactorY { get; set; }
        double MaxZoomInFactorX { get; set; }
        double MaxZoomInFactorY { get; set; }
    }

    public interface IParameterMoveUpDown
    {
        int MoveUp();
        int MoveDown();
    }

    public interface ICurveManagement
    {
        CurveStyle CurveStyle { get; set; }
        event EventHandler<CurveStyleEventArgs> CurveStyleChanged;
        int AddCurve(string name, ICurveProperty curveProperty, ICoordinatesProperty coordinateProperty);
        int RemoveCurve(string name);
        int ClearCurve();
        int SetCurve(string name, ICurveProperty curveProperty, ICoordinatesProperty coordinateProperty);
        int SetBasePointButtonStyle(ButtonStyle style);
        int SetRecoverButtonStyle(ButtonStyle style);
        int SetMaxZoomTimes(int maxTimesX, int maxTimesY);
        int SetZoomInOutTimes(int TimesX, int TimesY);
        void SetZoomInOutControl(RTDControl rTDControl);
        int SetBaseLineStyle(LineStyle lineStyle);
        int SetZoomLineStyle(LineStyle lineStyle);
    }

    public interface ITableManagement
    {
        TableStyle tableStyle { get; set; }
        List<string> SelectIndex { get; set; }
        int AddRow(string name);
        int AddRow(string name, IRowProperty parameter);
        int AddRowWithoutRefresh(string name, IRowProperty parameter);
        int AddRow(IDictionary<string, IRowProperty> parameterDic);
        void RefreshTable();
        int SetRow(string name, IRowProperty parameter);
        int RemoveRow(string name);
        int ClearRow();
        int SetTable(ITableProperty table);
        int UpdateRow(string name, IDataItem dataitem);
    }

    public interface IController
    {
        ITableManagement TableManagement { get; }
        ICurveManagement CurveManagement { get; }
        IGraphicZoomFactor GraphicZoomFactor { get; }
        DisplayType DisplayType { get; set; }
        void Init();
        int Start(OperationType type, IDataProvider provider);
        int Stop();
    }

    public interface IRTDRecorderContext
    {
        string Vehicle { get; set; }
        string Family { get; set; }
        string ECU { get; set; }
        string Description { get; set; }
        string VDSVersion { get; set; }
        string Account { get; set; }
    }

    /// <summary>A provider that wraps another one and can record what it pumps into slice files.</summary>
    public interface IRTDRecorder : IDataProvider
    {
        bool FilterEnabled { get; }
        int FlushInterval { get; set; }
        int MaxRecordTime { get; set; }
        IRTDRecorderContext RTDRecorderContext { get; }
        RecordTimeoutEvent OnRecordTimeout { get; set; }
        int StartFilter(string path);
        void StopFilter();
    }

    /// <summary>
    /// Base of the tabular and graphic views: an observer of one DataManagement, drawn into one
    /// panel. The subject notifies from pool threads; Start and Stop lay out controls, so they are
    /// run on the panel's UI thread (Mono's controls must not be changed from other threads).
    /// </summary>
    internal abstract class DataDisplay : IObserver
    {
        protected DataDisplay(DataManagement data, Panel container)
        {
            DataManagement = data;
            Container = container;
        }

        protected DataManagement DataManagement { get; private set; }

        protected Panel Container { get; private set; }

        public OperationType OperationType { get; set; }

        public abstract List<string> UpdatingParameterNameList { get; }
        public abstract int Start();
        public abstract int Update();
        public abstract int Stop();

        int IObserver.Start() { return OnUiThread(Start); }
        int IObserver.Stop() { return OnUiThread(Stop); }

        private int OnUiThread(Func<int> call)
        {
            if (Container.InvokeRequired)
            {
                return (int)Container.Invoke(call);
            }
            return call();
        }
    }
}

// TabularDisplay, DataManagement, RTDRecorder and ButtonEventArgs import these namespaces but use
// nothing from them; declared here so the imports resolve.
namespace VDS.Common.Tools { }
