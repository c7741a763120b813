/*
 * Draws several SingleCurve series on one shared time axis inside a double-buffered panel, which
 * sits in an auto-scrolling back panel that hosts expose through Control. Every repaint goes
 * through panel_Paint to DrawAll, which locks allCurves and refreshes the shared time range from
 * the curve with the longest span unless a base point is set. It then draws the grid, the axis
 * text and the data. Mouse clicks pick a data point and raise ButtonClicked; SetBasePoint freezes
 * the range so ZoomX, ZoomY and the horizontal scroll bar can narrow or shift it, and Recover
 * undoes that. A Time of -1 on basePoint and selectedPoint, and -1 on the scroll and selection
 * bounds, marks them as unset.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

namespace VDS.RTDComponent
{
  class MultiCurve : IGraphicDisplay
  {
    private Color backColor;
    public Color BackColor
    {
      get { return backColor; }
      set { backColor = value; }
    }
    /// <summary>
    /// Fraction of the full panel width at which DrawGrid draws the vertical base line; 0 hides it.
    /// </summary>
    private float baseLine;
    public float BaseLine
    {
      get { return baseLine; }
      set
      {
        // Values outside 0..1 are ignored and the previous value stays, so 1.5 changes nothing.
        if (value >= 0 && value <= 1.0) 
        {
          baseLine = value;
        }
      }
    }
    /// <summary>
    /// Shared time and grid settings used by every drawing and hit-test method; each curve keeps
    /// its own coordinate for value ranges.
    /// </summary>
    private ICoordinatesProperty coordinate;
    private ICoordinatesProperty Coordinate
    {
      get { return coordinate; }
      set
      {
        if (value != null)
        {
          // Keeps the result of Clone() instead of the passed object; null is ignored, so this
          // property can never clear the field.
          coordinate = value.Clone();
        }
      }
    }
    private LineStyle baseLineStyle;
    /// <summary>
    /// Like the other two style setters, null is ignored, so after the constructor these styles
    /// stay non-null.
    /// </summary>
    public LineStyle BaseLineStyle
    {
      get { return baseLineStyle; }
      set
      {
        if (value != null)
        {
          baseLineStyle = value;
        }
      }
    }
    private LineStyle zoomLineStyle;
    public LineStyle ZoomLineStyle
    {
      get { return zoomLineStyle; }
      set
      {
        if (value != null)
        {
          zoomLineStyle = value;
        }
      }
    }
    private LineStyle boundaryLineStyle;
    public LineStyle BoundaryLineStyle
    {
      get { return boundaryLineStyle; }
      set
      {
        if (value != null)
        {
          boundaryLineStyle = value;
        }
      }
    }

    /// <summary>
    /// Raised with a curve's parameter name and a ButtonType for point selection, scroll start and
    /// end (ViewAll, LookBack), and base point set or unset.
    /// </summary>
    public event EventHandler<ButtonEventArgs> ButtonClicked;

    private SingleCurve selectedCurve;
    private List<SingleCurve> allCurves;
    /// <summary>
    /// Scales raw times to displayed numbers: a time of 30,000,000 times 0.0000001 shows as 3.
    /// </summary>
    private readonly float drawTimeUnit = 0.0000001F;
    /// <summary>
    /// Ratios of 1 mean not zoomed; zoomRatioY below 1 makes the panel 1/zoomRatioY times as tall,
    /// and zoomRatioX is the zoomed time span over the selected span.
    /// </summary>
    private float zoomRatioX = 1;
    private float zoomRatioY = 1;

    /// <summary>
    /// While basePoint.Time is 0 or more, zooming is allowed, clicks do not change the selection
    /// and DrawAll stops refreshing the time range.
    /// </summary>
    private IDataItem basePoint;
    private double basePointMinValue;
    private double basePointMaxValue;
    private IDataItem selectedPoint;
    /// <summary>
    /// Time range captured at the last point selection; ZoomX measures zoom limits against it and
    /// Recover restores it.
    /// </summary>
    private long selectedMinTime;
    private long selectedMaxTime;
    /// <summary>
    /// Largest zoom factor per axis: the X window may not shrink below the selected span over this
    /// value, and zoomRatioY may not drop below its reciprocal.
    /// </summary>
    private int maxZoomTimesX = 15;
    private int maxZoomTimesY = 15;

    private System.Windows.Forms.HScrollBar hScrollBar;
    private System.Windows.Forms.VScrollBar vScrollBar;
    /// <summary>
    /// Time window being dragged with the horizontal scroll bar, -1 while unset; DrawGrid marks its
    /// ends with zoom lines.
    /// </summary>
    private long scrollMinTime, scrollMaxTime;
    private System.Windows.Forms.Label minTimeLabel;
    private System.Windows.Forms.Label midTimeLabel;
    private System.Windows.Forms.Label maxTimeLabel;
    private System.Windows.Forms.Label tipLabel;
    /// <summary>
    /// Pixel inset of the boundary rectangle from the panel edge, also subtracted when spacing the
    /// per-curve value labels.
    /// </summary>
    private int BoundBlack = 5;
    /// <summary>
    /// panel is the drawing surface and a child of backPanel, whose AutoScroll lets a panel made
    /// taller by Y zoom be scrolled.
    /// </summary>
    private DoubleBufferedPanel panel;
    private DoubleBufferedPanel backPanel;

    public System.Windows.Forms.Control Control
    {
      get { return backPanel; }
    }
    
    /// <summary>
    /// The field is assigned directly because the Coordinate property clones its value; the -1
    /// times make both points start unset.
    /// </summary>
    public MultiCurve()
    {
      InitializeUIControls();
      coordinate = new CoordinatesProperty();
      allCurves = new List<SingleCurve>();
      basePoint = new DataItem(-1, -1.0, "");
      selectedPoint = new DataItem(-1, -1.0, "");
      selectedCurve = null;

      BaseLineStyle = new LineStyle(1, Color.Blue, System.Drawing.Drawing2D.DashStyle.Solid);
      BoundaryLineStyle = new LineStyle(1, Color.Black, System.Drawing.Drawing2D.DashStyle.Solid);
      ZoomLineStyle = new LineStyle(2, Color.Red, System.Drawing.Drawing2D.DashStyle.Solid);
    }

    /// <summary>
    /// The panel is not docked because backPanel_SizeChanged sets its size by hand; both scroll
    /// bars run 0..100 so the scroll handler can treat a change in value as a percentage.
    /// </summary>
    private void InitializeUIControls()
    {
      panel = new DoubleBufferedPanel();
      backPanel = new DoubleBufferedPanel();

      backPanel.AutoScroll = true;
      backPanel.SizeChanged += backPanel_SizeChanged;
      backPanel.Scroll += backPanel_Scroll;

      panel.BackColor = Color.White;
      panel.Paint += panel_Paint;
      panel.MouseClick += panel_MouseClick;
      panel.MouseMove += panel_MouseMove;
      panel.DoubleClick += panel_DoubleClick;

      panel.Dock = System.Windows.Forms.DockStyle.None;
      panel.Parent = backPanel;

      Color transparentColor = Color.Transparent;
      minTimeLabel = new System.Windows.Forms.Label();
      minTimeLabel.BackColor = transparentColor;
      minTimeLabel.Parent = panel;
      midTimeLabel = new System.Windows.Forms.Label();
      midTimeLabel.BackColor = transparentColor;
      midTimeLabel.Parent = panel;
      maxTimeLabel = new System.Windows.Forms.Label();
      maxTimeLabel.BackColor = transparentColor;
      maxTimeLabel.Parent = panel;
      tipLabel = new System.Windows.Forms.Label();
      tipLabel.BackColor = transparentColor;
      tipLabel.Parent = panel;
      // Keeps the tip label behind the time labels that share the panel.
      tipLabel.SendToBack();
      hScrollBar = new System.Windows.Forms.HScrollBar();
      hScrollBar.Visible = false;
      hScrollBar.Parent = backPanel;
      hScrollBar.Minimum = 0;
      hScrollBar.Maximum = 100;
      hScrollBar.LargeChange = 5;
      hScrollBar.SmallChange = 2;
      hScrollBar.Scroll += hScrollBar_Scroll;

      vScrollBar = new System.Windows.Forms.VScrollBar();
      vScrollBar.Visible = false;
      vScrollBar.Parent = backPanel;
      vScrollBar.Minimum = 0;
      vScrollBar.Maximum = 100;
      vScrollBar.LargeChange = 5;
      vScrollBar.SmallChange = 2;
      vScrollBar.Scroll += vScrollBar_Scroll;
    }
   
    /// <summary>
    /// Fits the panel to backPanel, leaving room for a scroll bar, and stretches its height while Y
    /// zoom is active; the zoom methods call it with null arguments to relayout.
    /// </summary>
    void backPanel_SizeChanged(object sender, EventArgs e)
    {
      // The system scroll bar height is always reserved so the panel does not jump when backPanel
      // shows its own scroll bar.
      int height = backPanel.ClientRectangle.Height - System.Windows.Forms.SystemInformation.HorizontalScrollBarHeight;
      if (hScrollBar.Visible)
      {
        height -= hScrollBar.Height + hScrollBar.Margin.Top;
      }
      int width = backPanel.ClientRectangle.Width - System.Windows.Forms.SystemInformation.VerticalScrollBarWidth;
      if (vScrollBar.Visible)
      {
        width -= vScrollBar.Width + vScrollBar.Margin.Left;
      }

      // With no base point the panel height follows the back panel; with one, the height changes
      // only when a selected curve with a curve and coordinate exists.
      if (basePoint.Time < 0)
      {
        panel.Height = height;
      }
      else
      {
        try
        {
          if (selectedCurve != null && selectedCurve.Curve != null && selectedCurve.Coordinate != null)
          {
            if (zoomRatioY < 1.0F)
            {
              // Example: 300 available pixels with zoomRatioY 0.5 gives a panel 600 high, which
              // makes backPanel show its vertical scroll bar.
              panel.Height = Convert.ToInt32((backPanel.ClientRectangle.Height - System.Windows.Forms.SystemInformation.HorizontalScrollBarHeight) / zoomRatioY);
            }
            else
            {
              panel.Height = height;
            }
          }
        }
        catch (Exception ex)
        {
          throw ex;
        }
      }
      panel.Width = width;
      ZoomScrollBar();
      panel.Invalidate();
    }
    /// <summary>
    /// Keeps the custom horizontal bar pinned to the bottom of the visible area while backPanel
    /// scrolls.
    /// </summary>
    void backPanel_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
    {
      ZoomScrollBar();
    }
    /// <summary>
    /// Shows a time and value tip beside the first data point under the cursor, asking each curve
    /// in list order and stopping at the first hit.
    /// </summary>
    private void panel_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
    {
      bool display = false;
      foreach(SingleCurve curve in allCurves)
      {
        long index = curve.HitDataItem(e.X, e.Y);
        if (index >= 0)
        {
          // Time is shown relative to FirstUpdateTime when that is set, otherwise as the raw time,
          // both scaled by drawTimeUnit.
          if (curve.Coordinate.FirstUpdateTime < 0)
            tipLabel.Text = string.Format("({0:0.0}, {1:G})",
              curve.Data.Items[index].Time * drawTimeUnit,
              curve.Data.Items[index].Value);
          else
            tipLabel.Text = string.Format("({0:0.0}, {1:G})",
              (curve.Data.Items[index].Time - Coordinate.FirstUpdateTime) * drawTimeUnit,
              curve.Data.Items[index].Value);

          tipLabel.Left = e.X + 2;
          tipLabel.Top = e.Y - curve.Curve.TipStyle.Font.Height / 2;
          try
          {
            tipLabel.Height = Convert.ToInt32(curve.Curve.TipStyle.Font.Height * 1.2);
            // Width is estimated from the character count: a 10 pt font and a 12-character text
            // give 144 pixels.
            tipLabel.Width = Convert.ToInt32(curve.Curve.TipStyle.Font.Size * tipLabel.Text.Length * 1.2);
          }
          catch (Exception ex)
          {
            throw ex;
          }
          display = true;
        }
        // Visibility is updated after each curve checked, so with an empty list the label keeps
        // whatever visibility it had.
        tipLabel.Visible = display;
        if (display)
        {
          break;
        }
      }
    }
    /// <summary>
    /// Selects the clicked data point, but only inside the curve area and only while no base point
    /// is set, so the selection stays fixed during zooming.
    /// </summary>
    private void panel_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
    {
      if (!GetCurveRect().Contains(e.X, e.Y))
      {
        return;
      }

      if (basePoint.Time >= 0)
      {
        return;
      }

      int curveIndex = -1;
      long dataItemIndex = HitDataItem(e.X, e.Y, ref curveIndex);
      if (dataItemIndex >= 0)
      {
        selectedCurve = allCurves[curveIndex];
        selectedPoint.Time = selectedCurve.Data.Items[dataItemIndex].Time;
        selectedPoint.Value = selectedCurve.Data.Items[dataItemIndex].Value; 
        // The current range becomes the unzoomed range used by ZoomX and Recover.
        selectedMinTime = Coordinate.MinTime;
        selectedMaxTime = Coordinate.MaxTime;

        if (ButtonClicked != null)
        {
          ButtonClicked(this, new ButtonEventArgs(selectedCurve.Curve.Parameter.Name, ButtonEventArgs.ButtonType.SelectedPoint));
        }
      }
    }
    /// <summary>
    /// Returns the index of the first data point within hitDistance of (x, y) in both directions
    /// and puts its curve's index in curveIndex; returns -1 outside the curve area and -3 when
    /// nothing is hit.
    /// </summary>
    public int HitDataItem(int x, int y, ref int curveIndex)
    {
      Rectangle rect = GetCurveRect();
      if (!rect.Contains(x, y))
      {
        return -1;
      }
      foreach (SingleCurve curve in allCurves)
      {
        if (curve.Data.Count > 0)
        {
          long minTime = curve.Coordinate.MinTime;
          // Points are placed as in DrawData: x is the offset from the curve's first item over the
          // shared time span, so with rect.Left 50, width 400, span 1000 and offset 250, x is 150.
          long timeLen = Coordinate.MaxTime - Coordinate.MinTime;
          double minVal = curve.Coordinate.MinValue;
          double valLen = curve.Coordinate.MaxValue - minVal;
  
          // A DataPointWidth of 3 accepts clicks less than 6 pixels away on each axis.
          int hitDistance = curve.Coordinate.DataPointWidth * 2;
          for (int i = 0; i < curve.Data.Count; ++i)
          {
            float left, yt;
            left = rect.Left;
            left += rect.Width * (1.0F * (curve.Data.Items[i].Time - curve.Data.Items[0].Time) / timeLen);
            // Points past the right edge end the scan for this curve, so later points are never
            // tested.
            if (left > rect.Right)
            {
              break;
            }
            if (Math.Abs(left - x) < hitDistance)
            {
              yt = 0;
              if (curve.Curve.Parameter.Type == ParameterValueType.Discrete)
              {
                int index = curve.DiscreateValueList.IndexOf(curve.Data.Items[i].Value);
                if (curve.DiscreateValueList.Count <= 1)
                {
                  yt = rect.Bottom - rect.Height / 2;
                }
                else
                {
                  // Discrete values sit on evenly spaced rows by list position: with 4 values,
                  // index 0 is a quarter up from the bottom and index 3 is at the top; a value not
                  // in the list (IndexOf -1) lands on the bottom.
                  yt = rect.Bottom - (index + 1) * rect.Height / curve.DiscreateValueList.Count;
                }
              }
              else
              {
                // A zero value range puts every point halfway up instead of dividing by zero.
                float proportion = (Math.Abs(valLen) <= double.Epsilon) ? 0.5F : (float)(Math.Abs(curve.Data.Items[i].Value - minVal) / valLen);
                yt = (rect.Bottom - rect.Height * proportion);
              }
              if (Math.Abs(y - yt) < hitDistance)
              {
                curveIndex = allCurves.IndexOf(curve);
                return i;
              }
            }
          }
        }
      }
      return -3;
    }
    private void panel_DoubleClick(object sender, EventArgs e)
    { 
    }
    /// <summary>
    /// Handles a drag in three phases switched by beginScroll: the first event prepares the scroll
    /// window, later events move it, and EndScroll applies it to Coordinate; each event then asks
    /// for a repaint.
    /// </summary>
    private void hScrollBar_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
    {
      if (e.Type == System.Windows.Forms.ScrollEventType.EndScroll) // 左右滚完
      {
        if (scrolledTime != 0)
        {
          for (int i = 0; i < allCurves.Count; ++i)
          {
            if (ButtonClicked != null && allCurves[i] != null)
            {
              ButtonClicked(this, 
                new ButtonEventArgs(allCurves[i].Curve.Parameter.Name, ButtonEventArgs.ButtonType.LookBack));
            }
          }

          // Keeps the window from starting before FirstUpdateTime while keeping its length:
          // 800..1800 with FirstUpdateTime 1000 becomes 1000..2000.
          if (scrollMinTime < Coordinate.FirstUpdateTime)
          {
            scrollMaxTime += Coordinate.FirstUpdateTime - scrollMinTime;
            scrollMinTime = Coordinate.FirstUpdateTime;
          }
          Coordinate.MinTime = scrollMinTime;
          Coordinate.MaxTime = scrollMaxTime;
        }
        beginScroll = true;
        scrolledTime = 0;
      }
      else if (beginScroll)  // 刚开始左右拖
      {
        for (int i = 0; i < allCurves.Count; ++i)
        {
          if (ButtonClicked != null && allCurves[i] != null)
          {
            ButtonClicked(this,
              new ButtonEventArgs(allCurves[i].Curve.Parameter.Name, ButtonEventArgs.ButtonType.ViewAll));
          }
          if (ButtonClicked != null && allCurves[i] != null)
          {
            ButtonClicked(this,
              new ButtonEventArgs(allCurves[i].Curve.Parameter.Name, ButtonEventArgs.ButtonType.LookBack));
          }
        }

        // Refreshes the range from the longest curve so the drag starts from the full data, then
        // seeds an unset window from it.
        SetCoordinateTime();
        if (scrollMinTime < 0)
        {
          scrollMinTime = Coordinate.MinTime;
          scrollMaxTime = Coordinate.MaxTime;
        }
        beginScroll = false;
      }
      else   // 之后左右拖
      {
        long minTime = 0L, maxTime = 0L;
        GetDataTime(out minTime, out maxTime);
        // The bar runs 0..100, so a data span of 2,000,000 and a thumb move of 5 shifts the window
        // by 100,000.
        long moved = (maxTime - minTime) * (e.NewValue - e.OldValue) / 100;
        scrollMinTime += moved;
        scrollMaxTime += moved;
        scrolledTime += moved;
      }
      Draw();
    }
    private void vScrollBar_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
    {
    }
  
    /// <summary>
    /// Curve area inside the panel, taken from the first curve's padding only; the left offset adds
    /// left and right padding, and the width loses both plus 10 pixels. A 500x300 panel with
    /// padding left 40, right 10, top 20, bottom 30 gives x 50, width 440, y 20, height 250.
    /// </summary>
    private Rectangle GetCurveRect()
    {
      Rectangle rect = panel.ClientRectangle;
      lock (allCurves)
      {
        if (allCurves.Count > 0)
        {
          rect.X += allCurves[0].Curve.Padding.Left + allCurves[0].Curve.Padding.Right;
          rect.Width -= allCurves[0].Curve.Padding.Left + allCurves[0].Curve.Padding.Right + 10;
          rect.Y += allCurves[0].Curve.Padding.Top;
          rect.Height -= allCurves[0].Curve.Padding.Top + allCurves[0].Curve.Padding.Bottom;
        }
      }
      return rect;
    }

    /// <summary>
    /// Replaces the curve list with the given curves and takes the shared coordinate from the first
    /// curve that has one; null or empty input changes nothing.
    /// </summary>
    public void SetCurves(ICollection<SingleCurve> curves)
    {
      if (curves == null || curves.Count == 0)
      {
        return;
      }
      lock (allCurves)
      {
        // Clear also resets selection, base point, scroll window and zoom, so a new set of curves
        // starts unzoomed.
        Clear();
        allCurves.AddRange(curves);

        for (int i = 0; i < curves.Count; ++i)
        {
          SingleCurve curve = curves.ElementAt(i);
          if (curve.Coordinate != null)
          {
            this.Coordinate = curve.Coordinate;
            break;
          }
        }
        if (Coordinate == null)
        {
          Clear();
        }
      }
    }
    /// <summary>
    /// Removes the first list entry that is this same object and has a Curve; selection, coordinate
    /// and zoom are left as they are.
    /// </summary>
    public void Remove(SingleCurve curve)
    {
      lock (allCurves)
      {
        foreach (SingleCurve c in allCurves)
        {
          if (c.Curve != null && c == curve)
          {
            allCurves.Remove(c);
            // Leaving the loop right after Remove is needed because changing a List ends any
            // foreach over it with an exception.
            break;
          }
        }
      }
    }

    /// <summary>
    /// Removes only the first curve whose parameter name matches.
    /// </summary>
    public void Remove(string curveName)
    {
      lock (allCurves)
      {
        foreach (SingleCurve c in allCurves)
        {
          if (c.Curve != null && c.Curve.Parameter.Name == curveName)
          {
            allCurves.Remove(c);
            break;
          }
        }
      }
    }

    /// <summary>
    /// Returns the data time bounds of the curve with the longest span, counted from
    /// FirstUpdateTime when set, or 0 and 0 when no curve has data; the scroll handler turns bar
    /// percentages into time with it.
    /// </summary>
    private void GetDataTime(out long minTime, out long maxTime)
    {
      long maxLen = 0;
      minTime = maxTime = 0;
      foreach (SingleCurve curve in allCurves)
      {
        if (curve.Coordinate != null && curve.Data.Count > 0)
        {
          long len = 0;
          if (curve.Coordinate.FirstUpdateTime < 0)
          {
            len = curve.Data.MaxTime - curve.Data.MinTime;
          }
          else
          {
            len = curve.Data.MaxTime - curve.Coordinate.FirstUpdateTime;
          }

          if (len > maxLen)
          {
            maxLen = len;
            minTime = curve.Data.MinTime;
            maxTime = curve.Data.MaxTime;
          }
        }
      }
    }
    /// <summary>
    /// Copies the time range and FirstUpdateTime of the longest curve's own coordinate into the
    /// shared one; with equal spans the earlier curve wins, and with no positive span nothing
    /// changes.
    /// </summary>
    private void SetCoordinateTime()
    {
      // 看能否选择数据时间跨度最大的点来确定显示的时间范围
      long maxLen = 0;
      long firstUpdateTime = -1;
      long minTime = 0, maxTime = 0;
      foreach (SingleCurve curve in allCurves)
      {
        if (curve.Coordinate != null && curve.Data.Count > 0)
        {
          long len = 0;
          if (curve.Coordinate.FirstUpdateTime < 0)
          {// 时间轴均与实时时间一致
            len = curve.Data.MaxTime - curve.Data.MinTime;
          }
          else
          {// 和开始基准时间的跨度，用于去掉开始一极坐标的时间
            len = curve.Data.MaxTime - curve.Coordinate.FirstUpdateTime;
          }

          if (len > maxLen)
          {
            maxLen = len;
            minTime = curve.Coordinate.MinTime;
            maxTime = curve.Coordinate.MaxTime;
            firstUpdateTime = curve.Coordinate.FirstUpdateTime;
          }
        }
      }
      if (maxLen > 0)
      {
        Coordinate.MinTime = minTime;
        Coordinate.MaxTime = maxTime;
        Coordinate.FirstUpdateTime = firstUpdateTime;
      }
    }

    /// <summary>
    /// Resets the list and all selection, zoom and scroll state to the unset values; Coordinate and
    /// scroll bar visibility are left alone.
    /// </summary>
    public void Clear()
    {
      lock (allCurves)
      {
        allCurves.Clear();
        basePoint.Time = -1;
        selectedCurve = null;
        // A base line of 0 is not drawn.
        BaseLine = 0.0F;
        basePoint.Time = -1;
        selectedPoint.Time = -1;
        selectedMinTime = selectedMaxTime = -1;
        scrollMinTime = scrollMaxTime = -1;
        zoomRatioX = zoomRatioY = 1.0F;
      }
    }

    private void panel_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
    {
      DrawAll(e.Graphics);
    }
    /// <summary>
    /// Only invalidates the panel; drawing happens in the next Paint event.
    /// </summary>
    public void Draw()
    {
      panel.Invalidate();
    }
    /// <summary>
    /// Holding the lock for the whole paint keeps SetCurves, Remove and Clear from changing the
    /// list midway; an empty list draws nothing, not even the background.
    /// </summary>
    private void DrawAll(Graphics g)
    {
      lock (allCurves)
      {
        if (allCurves.Count == 0)
        {
          return;
        }
        Rectangle rect = GetCurveRect();
        g.Clear(BackColor.IsEmpty ? panel.BackColor : BackColor);
        if (basePoint.Time < 0)
        {
          // The range is refreshed before DrawGrid and DrawText because both read Coordinate; once
          // a base point is set the refresh stops, so zoomed or scrolled ranges survive repaints.
          SetCoordinateTime();
        }
        DrawGrid(g, rect);
        DrawText(g, rect);
        DrawData(g, rect);
      }
    }
    /// <summary>
    /// Draws grid lines, the left and bottom axes, the base line, the inset boundary rectangle and,
    /// while a base point and scroll window exist, the window ends, reusing one pen whose style is
    /// changed for each part.
    /// </summary>
    private void DrawGrid(Graphics g, Rectangle rect)
    {
      using (Pen pen = new Pen(Coordinate.GridLineStyle.Color, Coordinate.GridLineStyle.Width))
      {
        pen.DashStyle = Coordinate.GridLineStyle.DashStyle;
        for (int i = 0; i < Coordinate.Rows; ++i)
        {
          int x1 = rect.X;
          // Each row line is at the top of its row, so 4 rows over a height of 200 give lines at
          // Y, Y+50, Y+100 and Y+150; the bottom edge is the axis.
          int y1 = rect.Y + i * rect.Height / Coordinate.Rows;
          int x2 = rect.Right;
          int y2 = y1;
          g.DrawLine(pen, x1, y1, x2, y2);
        }
        for (int i = 0; i < Coordinate.Columns; ++i)
        {
          // Column lines are at each column's right edge, so the last one falls on rect.Right.
          int x1 = rect.X + (i + 1) * rect.Width / Coordinate.Columns;
          int y1 = rect.Y;
          int x2 = x1;
          int y2 = rect.Bottom;
          g.DrawLine(pen, x1, y1, x2, y2);
        }

        pen.Width = Coordinate.CoordinateLineStyle.Width;
        pen.Color = Coordinate.CoordinateLineStyle.Color;
        pen.DashStyle = Coordinate.CoordinateLineStyle.DashStyle;
        g.DrawLine(pen, rect.Left, rect.Top, rect.Left, rect.Bottom);
        g.DrawLine(pen, rect.Left, rect.Bottom, rect.Right, rect.Bottom);

        Rectangle contRect = panel.ClientRectangle;
        contRect.X += BoundBlack;
        contRect.Y += BoundBlack;
        contRect.Width -= 2 * BoundBlack;
        contRect.Height -= 2 * BoundBlack;
        if (Math.Abs(BaseLine) > float.Epsilon)
        {
          int xBase = 0;
          try
          {
            // Measured across the full panel, not the curve area: 0.5 on a 600-wide panel gives x
            // 300.
            xBase = Convert.ToInt32((panel.ClientRectangle.Width) * BaseLine);
          }
          catch (Exception e)
          {
            throw e;
          }
          if (xBase > 0 && BaseLineStyle != null)
          {
            pen.Width = BaseLineStyle.Width;
            pen.Color = BaseLineStyle.Color;
            pen.DashStyle = BaseLineStyle.DashStyle;
            g.DrawLine(pen, panel.ClientRectangle.Left + xBase, contRect.Top, panel.ClientRectangle.Left + xBase, contRect.Height + BoundBlack);
          }
        }

        if (BoundaryLineStyle != null)
        {
          pen.Width = BoundaryLineStyle.Width;
          pen.Color = BoundaryLineStyle.Color;
          pen.DashStyle = BoundaryLineStyle.DashStyle;

          g.DrawRectangle(pen, contRect);
        }

        if (basePoint.Time >= 0 && scrollMinTime >= 0)
        {
          int xTime = 0;
          if (ZoomLineStyle != null)
          {
            pen.Width = ZoomLineStyle.Width;
            pen.Color = ZoomLineStyle.Color;
            pen.DashStyle = ZoomLineStyle.DashStyle;
          }
          try
          {
            // Maps the window start into the curve area: width 400, range 0..1000 and
            // scrollMinTime 250 give an offset of 100.
            xTime = Convert.ToInt32(1.0F * rect.Width * (scrollMinTime - Coordinate.MinTime) / (Coordinate.MaxTime - Coordinate.MinTime));
          }
          catch (Exception e)
          {
            throw e;
          }
          g.DrawLine(pen, rect.Left + xTime, rect.Top, rect.Left + xTime, rect.Bottom);
          try
          {
            xTime = Convert.ToInt32(1.0F * rect.Width * (scrollMaxTime - Coordinate.MinTime) / (Coordinate.MaxTime - Coordinate.MinTime));
          }
          catch (Exception e)
          {
            throw e;
          }
          g.DrawLine(pen, rect.Left + xTime, rect.Top, rect.Left + xTime, rect.Bottom);
        }
      }
    }
    /// <summary>
    /// Writes the start, middle and end of the shared time range into the three time labels and
    /// draws each curve's value scale left of the curve area.
    /// </summary>
    private void DrawText(Graphics g, Rectangle rect)
    {
      try
      {
        if (Coordinate.FirstUpdateTime < 0)
        {
          // Convert.ToInt64 rounds the scaled time to a whole number; only the start and end
          // labels get the TimeUint suffix.
          minTimeLabel.Text = (Convert.ToInt64(
            Coordinate.MinTime * drawTimeUnit)).ToString() +
              Coordinate.TimeUint;
        }
        else
        {
          minTimeLabel.Text = (Convert.ToInt64(
            (Coordinate.MinTime - Coordinate.FirstUpdateTime) * drawTimeUnit)).ToString() +
              Coordinate.TimeUint;
        }
      }
      catch (Exception e)
      {
        throw e;
      }
      minTimeLabel.TextAlign = ContentAlignment.TopLeft;
      minTimeLabel.Location = new Point(
        (int)(rect.Left - 0 * Coordinate.TimeStyle.Font.Size / 2.0F),
        (int)(rect.Bottom + 0.2 * Coordinate.TimeStyle.Font.Height / 2.0));
      minTimeLabel.Size = new Size(
        (int)(minTimeLabel.Text.Length * Coordinate.TimeStyle.Font.Size * 2.0F),
        3 * Coordinate.TimeStyle.Font.Height / 2);

      try
      {
        if (Coordinate.FirstUpdateTime < 0)
        {
          midTimeLabel.Text = (Convert.ToInt64((Coordinate.MinTime + (Coordinate.MaxTime - Coordinate.MinTime) / 2) * drawTimeUnit)).ToString();
        }
        else
        {
          midTimeLabel.Text = (Convert.ToInt64((Coordinate.MinTime - Coordinate.FirstUpdateTime + (Coordinate.MaxTime - Coordinate.MinTime) / 2) * drawTimeUnit)).ToString();
        }
      }
      catch (Exception e)
      {
        throw e;
      }
      midTimeLabel.TextAlign = ContentAlignment.TopLeft;
      midTimeLabel.Location = new Point(
        (int)(rect.Left + rect.Width / 2 - midTimeLabel.Text.Length * Coordinate.TimeStyle.Font.Size / 2.0F),
        (int)(rect.Bottom + 0.2 * Coordinate.TimeStyle.Font.Height / 2.0));
      midTimeLabel.Size = new Size(
        (int)(midTimeLabel.Text.Length * Coordinate.TimeStyle.Font.Size * 2.0F),
        3 * Coordinate.TimeStyle.Font.Height / 2);

      try
      {
        if (Coordinate.FirstUpdateTime < 0)
        {
          maxTimeLabel.Text = (Convert.ToInt64(Coordinate.MaxTime * drawTimeUnit)).ToString() +
            Coordinate.TimeUint;
        }
        else
        {
          maxTimeLabel.Text = (Convert.ToInt64(
            (Coordinate.MaxTime - Coordinate.FirstUpdateTime) * drawTimeUnit)).ToString() +
            Coordinate.TimeUint;
        }
      }
      catch (Exception e)
      {
        throw e;
      }
      maxTimeLabel.TextAlign = ContentAlignment.TopLeft;
      maxTimeLabel.Location = new Point(
        (int)(rect.Right - 1.5 * maxTimeLabel.Text.Length * Coordinate.TimeStyle.Font.Size / 2.0),
        (int)(rect.Bottom + 0.2 * Coordinate.TimeStyle.Font.Height / 2.0));
      maxTimeLabel.Size = new Size(
        (int)(maxTimeLabel.Text.Length * Coordinate.TimeStyle.Font.Size * 2.0F),
        3 * Coordinate.TimeStyle.Font.Height / 2);

      SolidBrush brush =
        new SolidBrush(System.Drawing.Color.Black);

      // Each later curve's scale is moved further left; rect.Left 85, BoundBlack 5 and 2 curves
      // give steps of 40 pixels. DrawAll returns early on an empty list, so Count is never 0 here.
      int midSpace = (rect.Left - BoundBlack) / allCurves.Count;

      for (int i = 0; i < allCurves.Count; ++i)
      {
        if (allCurves[i].Curve.Parameter.Type == ParameterValueType.Discrete)
        {
          for (int j = 0; j < allCurves[i].DiscreateValueLabelList.Count; ++j)
          {
            System.Windows.Forms.Label label = allCurves[i].DiscreateValueLabelList[j];
            SizeF size = g.MeasureString(label.Text, label.Font);
            float x = rect.Left - i * midSpace - size.Width;
            float y = rect.Bottom;
            if (allCurves[i].DiscreateValueLabelList.Count <= 1)
            {
              y -= rect.Height / 2;
            }
            else
            {
              // Discrete labels go on the same evenly spaced rows used for discrete points, each
              // row lowered by a share of half a label height.
              y -= (j + 1) * (rect.Height - label.Height / 2) / allCurves[i].DiscreateValueLabelList.Count;
            }

            brush.Color = label.ForeColor;
            g.DrawString(label.Text, label.Font, brush, x, y);
          }
        }
        else
        {
          string text = "";

          // 字符串是否靠左具体看字符的大小
          string unit = allCurves[i].Curve.Parameter.Unit;
          brush.Color = allCurves[i].Curve.UnitStyle.FontColor;
          g.DrawString(unit, allCurves[i].Curve.UnitStyle.Font, brush,
            rect.Left - i * midSpace - unit.Length * allCurves[i].Curve.UnitStyle.Font.Size / 2.0F,
            rect.Top - allCurves[i].Curve.UnitStyle.Font.Size);

          // double.MinValue marks an unset bound and is shown as empty text.
          if (allCurves[i].Coordinate.MinValue == double.MinValue)
          {
            text = "";
          }
          else
          {
            text = allCurves[i].Coordinate.MinValue.ToString();
          }
          g.DrawString(text, allCurves[i].Curve.UnitStyle.Font, brush,
            rect.Left - i * midSpace - 2 * text.Length * allCurves[i].Curve.ValueStyle.Font.Size / 2.0F,
            rect.Bottom - 4 * allCurves[i].Curve.ValueStyle.Font.Height / 2.0F);
          if (allCurves[i].Coordinate.MaxValue == double.MinValue)
          {
            text = "";
          }
          else
          {
            text = allCurves[i].Coordinate.MaxValue.ToString();
          }
          g.DrawString(text, allCurves[i].Curve.UnitStyle.Font, brush,
            rect.Left - i * midSpace - 2 * text.Length * allCurves[i].Curve.ValueStyle.Font.Size / 2.0F,
            rect.Top + 2 * allCurves[i].Curve.ValueStyle.Font.Height / 2.0F);
        }
      }

      brush.Dispose();
    }
    /// <summary>
    /// Draws each curve as segments between consecutive points, skipping curves with no data or
    /// marked Updating, then draws that curve's vertical axis line.
    /// </summary>
    private void DrawData(Graphics g, Rectangle rect)
    {
      int midSpace = (rect.Left) / allCurves.Count;
      using (Pen pen = new Pen(Color.Black, 1.0F))
      {
        SolidBrush brush = new SolidBrush(Color.Black);
        for (int i = 0; i < allCurves.Count; ++i)
        {
          if (allCurves[i].Data.Count <= 0)
          {
            continue;
          }
          if (allCurves[i].Updating)
          {
            continue;
          }

          pen.Color = allCurves[i].Coordinate.DataLineStyle.Color;
          pen.Width = allCurves[i].Coordinate.DataLineStyle.Width;
          brush.Color = allCurves[i].Coordinate.DataLineStyle.Color;
          long timeLen = Coordinate.MaxTime - Coordinate.MinTime;
          double valLen = allCurves[i].Coordinate.MaxValue - allCurves[i].Coordinate.MinValue;
          pen.DashStyle = allCurves[i].Coordinate.DataLineStyle.DashStyle;
          for (int j = 1; j < allCurves[i].Data.Count; ++j)
          {
            // double.MinValue marks a gap, so segments touching it are not drawn.
            if (allCurves[i].Data.Items[j].Value == double.MinValue ||
                allCurves[i].Data.Items[j - 1].Value == double.MinValue)
            {
              continue;
            }
            float x1, x2, y1 = 0, y2 = 0;
            x1 = rect.Left;
            x2 = rect.Left;
            // x is the offset from the curve's first item, so all curves start at the left edge of
            // the area whatever their absolute times.
            x1 += rect.Width * (1.0F * (allCurves[i].Data.Items[j - 1].Time - allCurves[i].Data.Items[0].Time) / timeLen);
            x2 += rect.Width * (1.0F * (allCurves[i].Data.Items[j].Time - allCurves[i].Data.Items[0].Time) / timeLen);
            // The first segment with an end outside the area ends this curve.
            if (x1 < rect.Left || x1 > rect.Right ||
              x2 < rect.Left || x2 > rect.Right)
            {
              break;
            }
            if (allCurves[i].Curve.Parameter.Type == ParameterValueType.Discrete)
            {
              int index1 = allCurves[i].DiscreateValueList.IndexOf(allCurves[i].Data.Items[j - 1].Value);
              int index2 = allCurves[i].DiscreateValueList.IndexOf(allCurves[i].Data.Items[j].Value);
              if (allCurves[i].DiscreateValueList.Count <= 1)
              {
                y1 = rect.Bottom - rect.Height / 2;
                y2 = rect.Bottom - rect.Height / 2;
              }
              else
              {
                y1 = rect.Bottom - (index1 + 1) * rect.Height / allCurves[i].DiscreateValueList.Count;
                y2 = rect.Bottom - (index2 + 1) * rect.Height / allCurves[i].DiscreateValueList.Count;
              }
              brush.Color = allCurves[i].Coordinate.DataLineStyle.Color;
              // Markers use DataPointWidth only when it is at least 4 and wider than the line
              // width plus 2; otherwise DataPointWidth 3 with line width 1 gives 2*1+2 = 4.
              int dataPointWidth = allCurves[i].Coordinate.DataPointWidth >= 4 &&
                allCurves[i].Coordinate.DataPointWidth > allCurves[i].Coordinate.DataLineStyle.Width + 2 ?
                allCurves[i].Coordinate.DataPointWidth : 2 * allCurves[i].Coordinate.DataLineStyle.Width + 2;
              int halfDataPointWidth = dataPointWidth / 2;
              g.FillEllipse(brush, x1 - halfDataPointWidth, y1 - halfDataPointWidth, dataPointWidth, dataPointWidth);
              g.FillEllipse(brush, x2 - halfDataPointWidth, y2 - halfDataPointWidth, dataPointWidth, dataPointWidth);
              // Discrete data is drawn as steps: flat at the previous level, then a vertical jump
              // at the new point.
              g.DrawLine(pen, x1, y1, x2, y1);
              if (Math.Abs(y1 - y2) > float.Epsilon)
              {
                // 垂直线
                g.DrawLine(pen, x2, y1, x2, y2);
              }
            }
            else
            {
              float proportion1 = (Math.Abs(valLen) <= double.Epsilon) ? 0.5F : (float)(Math.Abs(allCurves[i].Data.Items[j - 1].Value - allCurves[i].Coordinate.MinValue) / valLen);
              float proportion2 = (Math.Abs(valLen) <= double.Epsilon) ? 0.5F : (float)(Math.Abs(allCurves[i].Data.Items[j].Value - allCurves[i].Coordinate.MinValue) / valLen);
              y1 = (rect.Bottom - rect.Height * proportion1);
              y2 = (rect.Bottom - rect.Height * proportion2);
              bool hasBreak = false;
              if (x2 > rect.Right)
              {
                y2 = y1 + (rect.Right - x1) * (y2 - y1) / (x2 - x1);
                x2 = rect.Right;
                hasBreak = true;
              }
              
              g.DrawLine(pen, x1, y1, x2, y2);

              brush.Color = allCurves[i].Coordinate.DataLineStyle.Color;
              int dataPointWidth = allCurves[i].Coordinate.DataPointWidth >= 4 &&
                allCurves[i].Coordinate.DataPointWidth > allCurves[i].Coordinate.DataLineStyle.Width + 2 ?
                allCurves[i].Coordinate.DataPointWidth : 2 * allCurves[i].Coordinate.DataLineStyle.Width + 2;
              int halfDataPointWidth = dataPointWidth / 2;
              g.FillEllipse(brush, x1 - halfDataPointWidth, y1 - halfDataPointWidth, dataPointWidth, dataPointWidth);
              g.FillEllipse(brush, x2 - halfDataPointWidth, y2 - halfDataPointWidth, dataPointWidth, dataPointWidth);

              if (hasBreak)
              {
                break;
              }
            }

            // 采样点
            brush.Color = allCurves[i].Curve.BasePointStyle.Color;
            int size = allCurves[i].Curve.BasePointStyle.Size;
            // The selected point is marked when both time and value match an end of this segment,
            // so a gap segment never marks it.
            if (selectedPoint.Time == allCurves[i].Data.Items[j - 1].Time &&
              Math.Abs(selectedPoint.Value - allCurves[i].Data.Items[j - 1].Value) <= double.Epsilon)
            {
              g.FillEllipse(brush, x1 - size / 2, y1 - size / 2, size, size);
            }
            else if (selectedPoint.Time == allCurves[i].Data.Items[j].Time &&
              Math.Abs(selectedPoint.Value - allCurves[i].Data.Items[j].Value) <= double.Epsilon)
            {
              g.FillEllipse(brush, x2 - size / 2, y2 - size / 2, size, size);
            }
          }

          // 0轴
          g.DrawLine(pen, rect.Left - i * midSpace, rect.Bottom, rect.Left - i * midSpace, rect.Top);
        }

        brush.Dispose();
      }
    }
    /// <summary>
    /// Puts the horizontal bar under the panel at the bottom of the visible area and in front of
    /// the panel.
    /// </summary>
    private void ZoomScrollBar()
    {
      hScrollBar.Left = panel.Left;
      hScrollBar.Width = panel.Width;
      hScrollBar.Top = backPanel.ClientRectangle.Height - hScrollBar.Height;
      hScrollBar.BringToFront();
    }

    /// <summary>
    /// Narrows (ratio above 1) or widens the time window about its centre while a base point is
    /// set; returns 0 when applied, -1 for bad input or an empty window, and -3 when the result
    /// hits a limit or the conversion throws.
    /// </summary>
    public int ZoomX(double ratio)
    {
      if (basePoint.Time < 0 || ratio <= 0)
      {
        return -1;
      }
      long first = Coordinate.MinTime;
      long last = Coordinate.MaxTime;
      long zMinTime = 0, zMaxTime = 0;
      try
      {
        // Half of span/ratio on each side of the centre: range 0..1,000,000 with ratio 2 gives
        // 250,000..750,000.
        zMinTime = Convert.ToInt64((first + last - (last - first) / ratio) / 2.0);
        zMaxTime = Convert.ToInt64((first + last + (last - first) / ratio) / 2.0);
        long diff = zMaxTime - zMinTime;
        long baseDiff = selectedMaxTime - selectedMinTime;
        // Integer division makes this true when the new span is within 10,000 of the selected
        // span; the view then snaps back to the selected range and the scroll bar hides.
        if (Math.Abs((diff - baseDiff) / 10000) < 1)
        {
          Coordinate.MinTime = selectedMinTime;
          Coordinate.MaxTime = selectedMaxTime;
          hScrollBar.Visible = false;
          backPanel_SizeChanged(null, null);
          return -3;
        }
        else if (diff < baseDiff / maxZoomTimesX || diff > baseDiff)
        {
          if (Math.Abs(diff * ratio - baseDiff) <= double.Epsilon)
          {
            hScrollBar.Visible = false;
            backPanel_SizeChanged(null, null);
          }
          return -3;
        }
        else
        {
          zoomRatioX = 1.0F * diff / baseDiff;
        }
      }
      catch (Exception)
      {
        return -3;
      }
      // A negative start is moved to 0 and the end moved by the same amount, keeping the span.
      if (zMinTime < 0)
      {
        zMaxTime += -zMinTime;
        zMinTime = 0;
      }
      if (zMaxTime > zMinTime)
      {
        ZoomScrollBar();
        hScrollBar.Visible = true;
        Coordinate.MinTime = zMinTime;
        Coordinate.MaxTime = zMaxTime;

        if (backPanel.VerticalScroll.Visible)
        {
          backPanel.VerticalScroll.Value = backPanel.VerticalScroll.Maximum;
        }

        backPanel_SizeChanged(null, null);

        return 0;
      }
      return -1;
    }
    /// <summary>
    /// Divides zoomRatioY by ratio and keeps it only within 1/maxZoomTimesY..1: from 1, ratio 2
    /// gives 0.5 and a twice-taller panel, while ratio 0.5 gives 2 and returns -3.
    /// </summary>
    public int ZoomY(double ratio)
    {
      if (basePoint.Time < 0 || ratio <= 0)
      {
        return -1;
      }
      // 设置最大放大次数
      float zoomRatio = this.zoomRatioY / (float)ratio;
      if (zoomRatio >= 1.0F / maxZoomTimesY && zoomRatio <= 1.0F)
      {
        zoomRatioY = zoomRatio;
      }
      else
      {
        return -3;
      }
      backPanel_SizeChanged(null, null);

      return 0;
    }
    /// <summary>
    /// Both limits must be at least 1, otherwise -1 and nothing changes; the current zoom is not
    /// rechecked against new limits.
    /// </summary>
    public int SetMaxZoomTimes(int maxTimesX, int maxTimesY)
    {
      if (maxTimesX < 1 || maxTimesY < 1)
      {
        return -1;
      }
      maxZoomTimesX = maxTimesX;
      maxZoomTimesY = maxTimesY;

      return 0;
    }

    /// <summary>
    /// An axis with factor 1 is skipped; the ZoomX and ZoomY results are dropped and 0 is always
    /// returned, so the factor alone sets the direction, as in ZoomOut.
    /// </summary>
    public int ZoomIn(double magnificationX, double magnificationY)
    {
      if (Math.Abs(magnificationX - 1.0F) > double.Epsilon)
      {
        ZoomX(magnificationX);
      }
      if (Math.Abs(magnificationY - 1.0F) > double.Epsilon)
      {
        ZoomY(magnificationY);
      }

      return 0;
    }
    public int ZoomOut(double magnificationX, double magnificationY)
    {
      if (Math.Abs(magnificationX - 1.0F) > double.Epsilon)
      {
        ZoomX(magnificationX);
      }
      if (Math.Abs(magnificationY - 1.0F) > double.Epsilon)
      {
        ZoomY(magnificationY);
      }

      return 0;
    }

    /// <summary>
    /// Restores the range captured at the last selection, hides both bars, clears base point,
    /// selection, scroll window and zoom, raises UnsetBasePiont and relayouts.
    /// </summary>
    public int Recover()
    {
      if (Coordinate == null)
      {
        return -1;
      }
      Coordinate.MinTime = selectedMinTime;
      Coordinate.MaxTime = selectedMaxTime;
      hScrollBar.Visible = vScrollBar.Visible = false;
      basePoint.Time = -1;
      selectedPoint.Time = -1;
      scrollMinTime = -1;
      zoomRatioX = zoomRatioY = 1.0F;

      if (ButtonClicked != null)
      {
        ButtonClicked(this, 
          new ButtonEventArgs(selectedCurve == null ? "" : selectedCurve.Curve.Parameter.Name, ButtonEventArgs.ButtonType.UnsetBasePiont));
      }

      backPanel_SizeChanged(null, null);

      return 0;
    }

    /// <summary>
    /// Writes the selected time and value and returns 0 when a point is selected; otherwise returns
    /// -1 and leaves both arguments unchanged.
    /// </summary>
    public int GetSelectedPoint(ref long x, ref double y)
    {
      if (selectedPoint.Time >= 0)
      {
        x = selectedPoint.Time;
        y = selectedPoint.Value; 
        return 0;
      }
      return -1;
    }
    /// <summary>
    /// Sets a base point when none is set and x is positive, storing the coordinate's value range
    /// and resetting the scroll window; any other call clears it. The event reports the resulting
    /// state and the method always returns 0.
    /// </summary>
    public int SetBasePoint(long x, double y)
    {
      if (basePoint.Time < 0 &&  x > 0)
      {
        basePoint.Time = x;
        basePoint.Value = y;
        basePointMinValue = Coordinate.MinValue;
        basePointMaxValue = Coordinate.MaxValue;
        scrollMinTime = -1;
      }
      else
      {
        basePoint.Time = -1;
        basePoint.Value = -1.0;
        basePointMinValue = -1.0;
        basePointMaxValue = -1.0;
      }

      if (ButtonClicked != null)
      {
        ButtonClicked(this, 
          new ButtonEventArgs(selectedCurve == null? "" : selectedCurve.Curve.Parameter.Name, 
          basePoint.Time < 0 ? ButtonEventArgs.ButtonType.UnsetBasePiont : ButtonEventArgs.ButtonType.SetBasePoint));
      }
      return 0;
    }

    /// <summary>
    /// beginScroll is true between drags; scrolledTime sums the shift made during one drag, and 0
    /// at EndScroll means the range is left unchanged.
    /// </summary>
    private bool beginScroll = true;
    private long scrolledTime = 0;
  }
}
