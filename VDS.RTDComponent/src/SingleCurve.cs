/*
 * Draws one time-value curve into a double-buffered panel nested inside an auto-scrolling back
 * panel, with overlay labels, a maximize button and two toggle buttons. Callers push samples
 * through Draw or UpdateData, which merge them into Data under a lock on Data and move the
 * Coordinate time and value window. Painting then runs panel_Paint, DrawAll, DrawGrid, DrawData
 * and DrawText, and each of them maps times and values into the padded rectangle from
 * GetCurveRect. Clicks, scroll drags and button toggles are mostly passed outward as ButtonClicked
 * notifications, and the host answers through SetBasePoint, ZoomX/ZoomY, Recover and similar
 * calls. SetCurve and the Coordinate setter must run before anything is drawn; while either is
 * null most methods return early or return -1. A time of -1 in basePoint, selectedPoint and the
 * scroll and selected bounds means "unset".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;

namespace VDS.RTDComponent
{
    /// <summary>
    /// Its visible root is backPanel, which Control returns. backPanel hosts the drawing panel and
    /// the two scroll bars, and the labels and buttons are children of panel.
    /// </summary>
    internal class SingleCurve : IGraphicDisplay
    {
        #region Private Member Varaibales

        /// <summary>
        /// Clone of the settings passed to SetCurve. Null means no curve, and most members then
        /// return early.
        /// </summary>
        private ICurveProperty curve;
        /// <summary>
        /// Clone of the coordinate settings. Its MinTime/MaxTime and MinValue/MaxValue form the
        /// visible window, and UpdateData, ZoomX, the scroll handler and RestoreGraphics all
        /// rewrite that window.
        /// </summary>
        private ICoordinatesProperty coordinate;
        /// <summary>
        /// Fraction of panel client width, kept within 0..1, at which DrawGrid draws the vertical
        /// base line. For example, 0.25 on an 800 px panel puts the line at 200 px.
        /// </summary>
        private float baseLine;
        /// <summary>
        /// Set by SetBasePoint. While its Time is negative, ZoomX and ZoomY refuse to work,
        /// backPanel_SizeChanged ignores the vertical zoom, and no zoom lines are drawn.
        /// </summary>
        private IDataItem basePoint;
        /// <summary>
        /// Copies of Coordinate.MinValue/MaxValue taken when a base point is set, and reset to -1
        /// when it is cleared.
        /// </summary>
        private double basePointMinValue;
        private double basePointMaxValue;
        /// <summary>
        /// Point picked by clicking in look-back mode. DrawData highlights it and GetSelectedPoint
        /// returns it; Time -1 means none is picked.
        /// </summary>
        private IDataItem selectedPoint;
        /// <summary>
        /// Time window in effect when selectedPoint was picked. ZoomX measures every zoom against
        /// this span and puts it back on reset; -1 means unset.
        /// </summary>
        private long selectedMinTime;
        private long selectedMaxTime;
        /// <summary>
        /// Hidden until ZoomX zooms in. Its 0..100 range is treated as a percentage of the data
        /// span when drag steps are turned into time.
        /// </summary>
        private HScrollBar hScrollBar;
        private VScrollBar vScrollBar;
        /// <summary>
        /// Time window being panned by hScrollBar, which DrawGrid draws as the two zoom lines. -1
        /// means not yet captured; the first drag event then copies the Coordinate window into it.
        /// </summary>
        private long scrollMinTime;
        private long scrollMaxTime;
        /// <summary>
        /// Scroll bar position from 0 to 100. DrawGrid derives it from where the zoom lines land,
        /// and hScrollBar_Scroll writes it back to the bar when a drag ends.
        /// </summary>
        private int scrollPosition;
        /// <summary>
        /// DrawText re-sets the text, font, size and location of these overlay labels on every
        /// paint, so values set elsewhere are overwritten.
        /// </summary>
        private System.Windows.Forms.Label titleLabel;
        private System.Windows.Forms.Label unitLabel;
        private System.Windows.Forms.Label minTimeLabel;
        private System.Windows.Forms.Label midTimeLabel;
        private System.Windows.Forms.Label maxTimeLabel;
        private System.Windows.Forms.Label recordTimeLabel;
        private System.Windows.Forms.Label minValueLabel;
        private System.Windows.Forms.Label maxValueLabel;
        /// <summary>
        /// Shows the time and value of the point under the mouse; panel_MouseMove sizes, positions
        /// and hides it.
        /// </summary>
        private System.Windows.Forms.Label tipLabel;
        /// <summary>
        /// FlatStyle.Flat on this button is the maximized state itself; the Maximized getter reads
        /// nothing else.
        /// </summary>
        private Button maxButton;
        /// <summary>
        /// For this button and viewAllButton, FlatStyle.Flat means pressed and Popup means
        /// released; each click handler flips the style before notifying the host.
        /// </summary>
        private Button lookBackButton;
        private Button viewAllButton;
        /// <summary>
        /// Drawing surface. Because it is not docked, backPanel_SizeChanged can make it taller than
        /// backPanel when zoomed vertically, and backPanel's auto-scroll then lets the user scroll
        /// it.
        /// </summary>
        private DoubleBufferedPanel panel;
        /// <summary>
        /// Outer container handed to the host through Control. Its size changes drive the layout of
        /// panel and hScrollBar.
        /// </summary>
        private DoubleBufferedPanel backPanel;
        /// <summary>
        /// Total time shifted during the current scroll drag. Zero at EndScroll means the bar was
        /// not really moved, so nothing is restored or reported.
        /// </summary>
        private long scrolledTime;
        
        #endregion

        #region Public Properties

        /// <summary>
        /// Read only; it changes only through SetCurve, which stores a clone.
        /// </summary>
        public ICurveProperty Curve
        {
            get { return this.curve; }
        }

        /// <summary>
        /// Setting a non-null value first resets the previous coordinate and clears the data, then
        /// stores a clone; null is ignored and the old coordinate stays.
        /// </summary>
        public ICoordinatesProperty Coordinate
        {
            get { return this.coordinate;  }
            set { SetCoordinate(value);  }
        }

        /// <summary>
        /// Also serves as the lock object that HitDataItem, UpdateData, ResetCoordinate, ClearData
        /// and the zoom methods share.
        /// </summary>
        public CurveData Data { get; private set; }

        /// <summary>
        /// The host places this control in its layout; everything this class draws lives inside it.
        /// </summary>
        public Control Control
        {
            get { return backPanel; }
        }

        /// <summary>
        /// Values outside 0..1 are ignored without error, so the previous fraction stays.
        /// </summary>
        public float BaseLine
        {
            get { return baseLine;  }
            set
            {
                // baseLine是相对(panel.ClientRect.Width)的一个比值
                if (value >= 0 && value <= 1)
                {
                    baseLine = value;
                }
            }
        }

        /// <summary>
        /// Changed only by Active. A point can be selected only while this is true, and it chooses
        /// between the normal and active boundary styles.
        /// </summary>
        public bool Actived { get; private set; }

        /// <summary>
        /// The getter reads the maximize button's style. The setter also shows or hides the
        /// look-back and view-all buttons, because they are visible only while maximized.
        /// </summary>
        public bool Maximized
        {
            get 
            {
                return (maxButton.FlatStyle == FlatStyle.Flat);
            }
            set
            {
                SetMaxButton(value);
            }
        }

        /// <summary>
        /// True only while UpdateData merges data; it is set outside the lock, so another thread
        /// can see it just before the merge starts.
        /// </summary>
        public bool Updating { get; private set; }
        /// <summary>
        /// Labels for discrete values, one for each entry of DiscreateValueList and in the same
        /// sorted order. SetCurve rebuilds them and DrawText places them.
        /// </summary>
        public List<Label> DiscreateValueLabelList { get; private set; }
        /// <summary>
        /// Sorted numeric codes of the discrete values. A value's index in this list picks its row,
        /// in the same way in HitDataItem, DrawData and DrawText.
        /// </summary>
        public List<double> DiscreateValueList { get; private set; }
        /// <summary>
        /// Carries the curve's Parameter.Name and a ButtonType. Most user actions reach the host
        /// only through this event, and several paths do nothing when it has no subscribers.
        /// </summary>
        public event EventHandler<ButtonEventArgs> ButtonClicked;

        #endregion

        #region Private Const Variables

        // data的时间单位
        private readonly float drawTimeUnit = 0.0000001f;
        // 横(纵)向放大倍数
        private float zoomRatioX = 1f;
        /// <summary>
        /// Vertical zoom is stored as an inverse. ZoomY divides it by the ratio, so 2x
        /// magnification gives 0.5, and backPanel_SizeChanged then makes the panel 1/0.5 = 2 times
        /// the client height. ZoomY keeps it within 1/maxZoomTimesY..1.
        /// </summary>
        private float zoomRatioY = 1f;
        // 允许的横(纵)向放大倍数
        private int maxZoomTimesX = 15;
        /// <summary>
        /// Both limits can be changed only through SetMaxZoomTimes. ZoomX rejects spans shorter
        /// than the selected span divided by maxZoomTimesX, and ZoomY rejects factors below
        /// 1/maxZoomTimesY.
        /// </summary>
        private int maxZoomTimesY = 15;
        // 标识滑块时间轴开始滑动时的状态
        private bool beginScroll = true;

        #endregion
        
        #region Public Member Functions

        /// <summary>
        /// The controls are built before Data exists. basePoint and selectedPoint start with time
        /// -1, which every check in this class reads as unset.
        /// </summary>
        public SingleCurve()
        {
            InitializeUIControls();
            Data = new CurveData();
            this.Actived = false;
            this.basePoint = new DataItem(-1, -1, "");
            this.selectedPoint = new DataItem(-1, -1, "");
        }

        #region Debug Functions

        /// <summary>
        /// Builds backPanel &gt; panel &gt; labels and buttons. The scroll bars are parented to
        /// backPanel rather than panel, so they are not covered by the drawing and stay put when
        /// panel grows.
        /// </summary>
        private void InitializeUIControls()
        {
            this.panel = new DoubleBufferedPanel();
            this.backPanel = new DoubleBufferedPanel();
            this.backPanel.AutoScroll = true;
            this.backPanel.SizeChanged += backPanel_SizeChanged;
            this.backPanel.Scroll += new ScrollEventHandler(backPanel_Scroll);
            this.panel.BackColor = Color.White;
            this.panel.Paint += new PaintEventHandler(panel_Paint);
            this.panel.MouseClick += new MouseEventHandler(panel_MouseClick);
            this.panel.MouseMove += new MouseEventHandler(panel_MouseMove);
            // The panel is not docked because backPanel_SizeChanged sets its size by hand; docking
            // would stop it from growing past backPanel for vertical zoom.
            this.panel.Dock = DockStyle.None;
            this.panel.Parent = this.backPanel;

            Color transparentColor = Color.Transparent;

            this.titleLabel = new System.Windows.Forms.Label();
            this.titleLabel.BackColor = transparentColor;
            this.titleLabel.Parent = this.panel;

            this.unitLabel = new System.Windows.Forms.Label();
            this.unitLabel.BackColor = transparentColor;
            this.unitLabel.Parent = this.panel;

            this.minTimeLabel = new System.Windows.Forms.Label();
            this.minTimeLabel.BackColor = transparentColor;
            this.minTimeLabel.Parent = this.panel;

            this.midTimeLabel = new System.Windows.Forms.Label();
            this.midTimeLabel.BackColor = transparentColor;
            this.midTimeLabel.Parent = this.panel;

            this.maxTimeLabel = new System.Windows.Forms.Label();
            this.maxTimeLabel.BackColor = transparentColor;
            this.maxTimeLabel.Parent = this.panel;

            this.recordTimeLabel = new System.Windows.Forms.Label();
            this.recordTimeLabel.BackColor = transparentColor;
            this.recordTimeLabel.Parent = this.panel;

            this.minValueLabel = new System.Windows.Forms.Label();
            this.minValueLabel.BackColor = transparentColor;
            this.minValueLabel.Parent = this.panel;

            this.maxValueLabel = new System.Windows.Forms.Label();
            this.maxValueLabel.BackColor = transparentColor;
            this.maxValueLabel.Parent = this.panel;

            this.DiscreateValueLabelList = new System.Collections.Generic.List<System.Windows.Forms.Label>();
            this.DiscreateValueList = new System.Collections.Generic.List<double>();

            this.tipLabel = new System.Windows.Forms.Label();
            this.tipLabel.BackColor = transparentColor;
            this.tipLabel.Parent = this.panel;
            // Sent to the back so the buttons and other labels stay on top of the tip.
            this.tipLabel.SendToBack();

            this.hScrollBar = new HScrollBar();
            // The 0..100 range matches the percentage arithmetic in hScrollBar_Scroll and the
            // clamp in DrawGrid.
            this.hScrollBar.Visible = false;
            this.hScrollBar.Parent = this.backPanel;
            this.hScrollBar.Minimum = 0;
            this.hScrollBar.Maximum = 100;
            this.hScrollBar.LargeChange = 5;
            this.hScrollBar.SmallChange = 2;
            this.hScrollBar.Value = 0;
            this.hScrollBar.Scroll += new ScrollEventHandler(hScrollBar_Scroll);

            this.vScrollBar = new VScrollBar();
            this.vScrollBar.Visible = false;
            this.vScrollBar.Parent = this.backPanel;
            this.vScrollBar.Minimum = 0;
            this.vScrollBar.Maximum = 100;
            this.vScrollBar.LargeChange = 5;
            this.vScrollBar.SmallChange = 2;
            this.vScrollBar.Scroll += new ScrollEventHandler(vScrollBar_Scroll);

            // Fixed at 24x24; SetCurve sets the same size again after applying the style font.
            this.maxButton = new Button();
            this.maxButton.FlatStyle = FlatStyle.Popup;
            this.maxButton.Size = new Size(24, 24);
            this.maxButton.Parent = this.panel;
            this.maxButton.Click += new EventHandler(MaxButton_Click);

            this.lookBackButton = new Button();
            this.lookBackButton.FlatStyle = FlatStyle.Popup;
            this.lookBackButton.Parent = this.panel;
            this.lookBackButton.Click += new EventHandler(LookBackButton_Click);

            this.viewAllButton = new Button();
            this.viewAllButton.FlatStyle = FlatStyle.Popup;
            this.viewAllButton.Parent = this.panel;
            this.viewAllButton.Click += new EventHandler(ViewAllButton_Click);
        }

        #endregion

        #region Debug Functions

        /// <summary>
        /// Recomputes panel size. Besides real resizes, it is called directly with null arguments
        /// after every zoom, coordinate or base-point change. Room for backPanel's own scroll bars
        /// is always reserved, plus the custom bars when they are visible. For example, with a
        /// client height of 600, a 17 px system bar and zoomRatioY 0.5, the panel becomes (600 -
        /// 17) / 0.5 = 1166 px tall.
        /// </summary>
        private void backPanel_SizeChanged(object sender, EventArgs e)
        {
            int debugPanelHeight = this.backPanel.ClientRectangle.Height - SystemInformation.HorizontalScrollBarHeight;
            if (hScrollBar.Visible)
            {
                debugPanelHeight = debugPanelHeight - (hScrollBar.Height + hScrollBar.Margin.Top);
            }
            int debugPanelWidth = this.backPanel.ClientRectangle.Width - SystemInformation.VerticalScrollBarWidth;
            if (vScrollBar.Visible)
            {
                debugPanelWidth = debugPanelWidth - (vScrollBar.Width + vScrollBar.Margin.Left);
            }

            // Without a base point, vertical zoom is ignored and the panel just fits the client
            // area.
            if (basePoint.Time < 0)
            {
                this.panel.Height = debugPanelHeight;
            }
            else
            {
                try
                {
                    if (this.Curve != null && this.Coordinate != null)
                    {
                        // zoomRatioY never exceeds 1, so below 1 means zoomed in vertically. Note
                        // that this height formula does not subtract the custom scroll bars.
                        if (zoomRatioY < 1)
                        {
                            this.panel.Height = Convert.ToInt32((backPanel.ClientRectangle.Height - SystemInformation.HorizontalScrollBarHeight) / zoomRatioY);
                        }
                        else
                        {
                            this.panel.Height = debugPanelHeight;
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }

            // The width always fits the client area; only the height grows with zoom.
            this.panel.Width = debugPanelWidth;

            // hScrollBar tracks panel's left edge and width, so it must be repositioned after the
            // panel is resized.
            ZoomScrollBar();

            this.panel.Invalidate();
        }

        /// <summary>
        /// Auto-scrolling backPanel moves panel, so hScrollBar is realigned with it.
        /// </summary>
        private void backPanel_Scroll(object sender, ScrollEventArgs e)
        {
            ZoomScrollBar();
        }

        /// <summary>
        /// Pins hScrollBar to the bottom of backPanel's client area and across the panel's
        /// horizontal extent, then raises it above the panel.
        /// </summary>
        private void ZoomScrollBar()
        {
            hScrollBar.Left = panel.Left;
            hScrollBar.Width = panel.Width;
            hScrollBar.Top = backPanel.ClientRectangle.Height - hScrollBar.Height;
            hScrollBar.BringToFront();
        }

        /// <summary>
        /// Shows the tooltip only when HitDataItem finds a point; every miss code hides it.
        /// </summary>
        private void panel_MouseMove(object sender, MouseEventArgs e)
        {
            if (this.Curve == null || this.Coordinate == null)
            {
                return;
            }

            int index = HitDataItem(e.X, e.Y);
            bool visibled = false;
            if (index >= 0)
            {
                // Times are shown relative to the first update once there is one, and otherwise as
                // absolute values. Both are scaled by drawTimeUnit and shown with one decimal, so
                // 35,000,000 units after the first update shows as 3.5.
                if (Coordinate.FirstUpdateTime < 0)
                {
                    tipLabel.Text = string.Format("({0:0.0}, {1:G})", (Data.Items[index].Time) * this.drawTimeUnit, Data.Items[index].Value);
                }
                else
                {
                    tipLabel.Text = string.Format("({0:0.0}, {1:G})", (Data.Items[index].Time - Coordinate.FirstUpdateTime) * this.drawTimeUnit, Data.Items[index].Value);
                }
                tipLabel.Left = e.X + 2;
                // Centres the tip vertically on the cursor and starts it 2 px to the right of it.
                tipLabel.Top = e.Y - Curve.TipStyle.Font.Height / 2;
                try
                {
                    tipLabel.Height = Convert.ToInt32(Curve.TipStyle.Font.Height * 1.2);
                    // The width is an estimate of characters × font size × 1.2 and is not
                    // measured.
                    tipLabel.Width = Convert.ToInt32(Curve.TipStyle.Font.Size * tipLabel.Text.Length * 1.2);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                visibled = true;
            }
            tipLabel.Visible = visibled;
        }

        /// <summary>
        /// Any click reports Selected so the host knows which curve was clicked. A point is picked
        /// only inside the plot area, while active, with a subscriber present and with look-back
        /// pressed.
        /// </summary>
        private void panel_MouseClick(object sender, MouseEventArgs e)
        {
            if (this.Curve == null || this.Coordinate == null)
            {
                return;
            }

            // 通知图形显示部件，当前光标在哪个图形上
            if (this.ButtonClicked != null)
            {
                this.ButtonClicked(this, new ButtonEventArgs(this.Curve.Parameter.Name, ButtonEventArgs.ButtonType.Selected));
            }
            // 判断图形是激活状态，查看回顾已经按下
            if (GetCurveRect().Contains(e.X, e.Y) && this.Actived && this.ButtonClicked != null && lookBackButton.FlatStyle == FlatStyle.Flat)
            {
                // 设置并通知基准点
                int index = HitDataItem(e.X, e.Y);

                // A click that misses every point leaves the earlier selection as it was.
                if (index >= 0)
                {
                    selectedPoint.Time = this.Data.Items[index].Time;
                    selectedPoint.Value = Data.Items[index].Value;
                    // The window at pick time becomes the reference span for ZoomX and what
                    // RestoreGraphics puts back.
                    selectedMinTime = Coordinate.MinTime;
                    selectedMaxTime = Coordinate.MaxTime;
                    // 通知基准点改变
                    this.ButtonClicked(this, new ButtonEventArgs(this.Curve.Parameter.Name, ButtonEventArgs.ButtonType.SelectedPoint));
                }
            }
        }

        /// <summary>
        /// Handles a drag in three phases. The first non-end event captures the window and reports
        /// ViewAll then LookBack, and its own movement is not counted. Later events shift
        /// scrollMinTime/scrollMaxTime by a share of the full data span. EndScroll applies the
        /// shifted window to Coordinate and resets the drag state.
        /// </summary>
        private void hScrollBar_Scroll(object sender, ScrollEventArgs e)
        {
            if (this.Curve == null || this.Coordinate == null)
            {
                return;
            }

            // EndScroll closes the drag; beginScroll and scrolledTime are reset so the next drag
            // starts fresh.
            if (e.Type == ScrollEventType.EndScroll)
            {
                // Only a drag that really moved changes the window and notifies the host.
                if (scrolledTime != 0)
                {
                    // 还原时间区间(因为滚动时Coordinate.MinTime, MaxTime都做了修改)
                    Coordinate.MinTime = scrollMinTime;
                    Coordinate.MaxTime = scrollMaxTime;
                    hScrollBar.Value = scrollPosition;

                    if (ButtonClicked != null && this.Curve != null)
                    {
                        ButtonClicked(this, new ButtonEventArgs(this.Curve.Parameter.Name, ButtonEventArgs.ButtonType.LookBack));
                    }
                }
                beginScroll = true;
                scrolledTime = 0;
            }
            else
            {
                // scrollMinTime is captured only while it is unset (-1), so once a drag has
                // happened, later drags keep panning from the last scrolled window until
                // SetBasePoint, ResetCoordinate or RestoreGraphics clears it.
                if (beginScroll)
                {
                    // Only the first drag after scrollMinTime is cleared copies the Coordinate
                    // window; later drags reuse the stored one.
                    if (scrollMinTime < 0)
                    {
                        scrollMinTime = Coordinate.MinTime;
                        scrollMaxTime = Coordinate.MaxTime;
                    }
                    beginScroll = false;
                    // 设置整体观察按钮为False
                    if (ButtonClicked != null && this.Curve != null)
                    {
                        ButtonClicked(this, new ButtonEventArgs(this.Curve.Parameter.Name, ButtonEventArgs.ButtonType.ViewAll));
                    }
                    if (ButtonClicked != null && this.Curve != null)
                    {
                        ButtonClicked(this, new ButtonEventArgs(this.Curve.Parameter.Name, ButtonEventArgs.ButtonType.LookBack));
                    }
                }
                else
                {
                    // 计算滚动过的时间
                    long scrollTime = (Data.MaxTime - Data.MinTime) 
                                    * (e.NewValue - e.OldValue) / 100;

                    // 滚动时间轴
                    scrollMinTime = scrollMinTime + scrollTime;
                    scrollMaxTime = scrollMaxTime + scrollTime;
                    scrolledTime = scrolledTime + scrollTime;
                }
            }

            // Repaints on every event so the zoom lines follow the drag.
            Draw();
        }

        /// <summary>
        /// Only repaints; the vertical scroll state is not read anywhere here.
        /// </summary>
        private void vScrollBar_Scroll(object sender, ScrollEventArgs e)
        {
            panel.Invalidate();
        }

        /// <summary>
        /// Plot area is the panel client rectangle minus the curve padding. For example, an 800x400
        /// panel with padding L60 R80 T30 B40 gives x 60, y 30, width 660, height 330. Without a
        /// curve or coordinate, the whole client rectangle is returned.
        /// </summary>
        private Rectangle GetCurveRect()
        {
            Rectangle rect = panel.ClientRectangle;

            if (this.Curve == null || this.Coordinate == null)
            {
                return rect;
            }
            // 限制绘制区域
            rect.X = rect.X + Curve.Padding.Left;
            rect.Width = rect.Width - (Curve.Padding.Left + Curve.Padding.Right);
            rect.Y = rect.Y + Curve.Padding.Top;
            rect.Height = rect.Height - (Curve.Padding.Top + Curve.Padding.Bottom);

            return rect;
        }

        #endregion
        
        // 启用或禁用激活按钮
        public void EnableButtons(bool enabled)
        {
            // Only enables or disables the two toggle buttons; their pressed state is not changed.
            lookBackButton.Enabled = enabled;
            viewAllButton.Enabled = enabled;
        }

        /// <summary>
        /// Returns the index of the first item whose plotted point lies strictly within 2 ×
        /// DataPointWidth px of (x, y) on both axes, or one of the negative codes. Point positions
        /// use the same mapping as DrawData, so hits agree with what is drawn.
        /// </summary>
        public int HitDataItem(int x, int y)
        {
            // 失败原因：
            // -3 没有命中的数据
            // -2 在图形显示区域外
            // -1 图形正在下线或已经删除
            if (this.Curve == null || this.Coordinate == null)
            {
                return -1;
            }
            // Locked so that UpdateData cannot change Data or the window in the middle of the
            // scan.
            lock (this.Data)
            {
                // 判断是否在图形区域
                Rectangle rect = GetCurveRect();
                if (rect.Contains(x, y) == false)
                {
                    return -2;
                }
                // 计算命中数据
                if (Data.Count <= 0)
                {
                    return -3;
                }
                // coorMaxTime and max hold spans, not end points, despite their names.
                long coorMinTime = Coordinate.MinTime;
                long coorMaxTime = Coordinate.MaxTime - coorMinTime;
                double min = Coordinate.MinValue;
                double max = Coordinate.MaxValue - min;

                // With DataPointWidth 3, a click lands within 6 px. The comparison is strict, so
                // exactly 6 px is a miss.
                int epsilon = this.Coordinate.DataPointWidth * 2;
                for (int i = 0; i < Data.Count; ++i)
                {
                    float originalX = rect.Left;
                    // X is measured from Coordinate.MinTime, as in DrawData. With
                    // span 1,000,000,000, width 500 and an item 200,000,000 after MinTime, X is
                    // 100 px right of rect.Left.
                    originalX = originalX + rect.Width * (1f * (Data.Items[i].Time - coorMinTime) / coorMaxTime);
                    // Stops at the first item plotted past the right edge, which relies on items
                    // being in time order.
                    if (originalX > rect.Right)
                    {
                        break;
                    }
                    if (Math.Abs(originalX - x) < epsilon)
                    {
                        float originalY = 0;
                        // Discrete rows count up from the bottom: the value at sorted index k sits
                        // at Bottom - (k + 1) × Height / N, using integer division. With N = 4 and
                        // Height 300, index 0 is at Bottom - 75 and index 3 at Top.
                        if (this.Curve.Parameter.Type == ParameterValueType.Discrete)
                        {
                            int screenIndex = this.DiscreateValueList.IndexOf(this.Data.Items[i].Value);
                            // A single discrete value is placed mid-height. A value missing from
                            // the list gets IndexOf -1, which places it at rect.Bottom.
                            if (this.DiscreateValueList.Count <= 1)
                            {
                                originalY = rect.Bottom - rect.Height / 2;
                            }
                            else
                            {
                                originalY = rect.Bottom - (screenIndex + 1) * rect.Height / this.DiscreateValueList.Count;
                            }
                        }
                        else
                        {
                            // Numeric value as a share of the value span; a zero span puts every
                            // point mid-height. For example, min 10, max 30 and value 25 give
                            // 0.75, so the point is 75% of the way up.
                            float rate = Math.Abs(max) <= double.Epsilon ? 0.5f : (float)(System.Math.Abs(this.Data.Items[i].Value - min) / max);
                            originalY = rect.Bottom - rect.Height * rate;
                        }
                        // Both axes must pass, and the first item in list order that passes wins.
                        if (Math.Abs(originalY - y) < epsilon)
                        {
                            // 命中某个数据点
                            return i;
                        }
                    }
                }
                return -3;
            }
        }

        /// <summary>
        /// Also copies the flag into Curve.ShowBasePoint, then repaints so the boundary style
        /// changes.
        /// </summary>
        public void Active(bool value)
        {
            Actived = value;
            if (this.Curve != null)
            {
                Curve.ShowBasePoint = this.Actived;
            }
            panel.Invalidate();
        }

        /// <summary>
        /// Stores a clone of the curve and rebuilds every style-dependent control. A null curve
        /// only clears the curve and updates the maximize button; labels and colours stay as they
        /// were. The max flag sets the maximized state in either case.
        /// </summary>
        public void SetCurve(ICurveProperty curve, bool max)
        {
            // A null curve makes most other members return early from then on.
            if (curve == null)
            {
                this.curve = null;
                SetMaxButton(max);
                return;
            }
            // The clone is stored, but the styles below are read from the argument, which at this
            // point carries the same values.
            this.curve = curve.Clone();

            this.panel.BackColor = curve.BackColor;

            // Old discrete labels must be detached from the panel before the list is cleared, or
            // they would stay on screen without being tracked.
            foreach (Label label in this.DiscreateValueLabelList)
            {
                this.panel.Controls.Remove(label);
            }
            // Both lists are cleared for numeric curves too, so switching from discrete to numeric
            // leaves no stale rows.
            this.DiscreateValueList.Clear();
            this.DiscreateValueLabelList.Clear();
            if (curve.Parameter.Type == ParameterValueType.Discrete)
            {
                this.minValueLabel.Visible = this.maxValueLabel.Visible = false;

                // The values of the discrete-to-numeric map become the rows. Duplicate codes would
                // give duplicate rows, and IndexOf would then match only the first of them.
                this.DiscreateValueList = curve.Parameter.DiscreteMapping.Discrete2NumericalMap.Values.ToList<double>();
                // The sort order fixes the bottom-to-top row order, which must match HitDataItem,
                // DrawData and DrawText.
                this.DiscreateValueList.Sort();
                // This Graphics is used only to measure label text.
                using (System.Drawing.Graphics graph = lookBackButton.CreateGraphics())
                {
                    for (int i = 0; i < this.DiscreateValueList.Count; i++)
                    {
                        string labelText = "";
                        Label valueLabel = new Label();
                        curve.Parameter.DiscreteMapping.GetDiscreteValue(this.DiscreateValueList[i], "", ref labelText);
                        valueLabel.Text = labelText;
                        valueLabel.Font = curve.ValueStyle.Font;
                        valueLabel.ForeColor = curve.ValueStyle.FontColor;
                        valueLabel.BackColor = Color.Transparent;
                        valueLabel.TextAlign = System.Drawing.ContentAlignment.BottomRight;
                        SizeF sizef = graph.MeasureString(valueLabel.Text, valueLabel.Font);
                        // The width equals the left padding, so each label fills the margin left
                        // of the plot; DrawText then places it 1 px further left.
                        valueLabel.Width = curve.Padding.Left;
                        // The height is the measured text height plus twice the vertical margin.
                        valueLabel.Height = (int)(sizef.Height + 2 * valueLabel.Margin.Vertical);

                        valueLabel.Parent = this.panel;
                        DiscreateValueLabelList.Add(valueLabel);
                    }
                }
            }
            else
            {
                this.minValueLabel.Visible = this.maxValueLabel.Visible = true;
                this.minValueLabel.Font = curve.ValueStyle.Font;
                this.minValueLabel.ForeColor = curve.ValueStyle.FontColor;
                this.maxValueLabel.Font = curve.ValueStyle.Font;
                this.maxValueLabel.ForeColor = curve.ValueStyle.FontColor;
            }
            this.unitLabel.Font = curve.UnitStyle.Font;
            this.unitLabel.ForeColor = curve.UnitStyle.FontColor;
            this.tipLabel.Font = curve.ValueStyle.Font;
            this.tipLabel.ForeColor = curve.ValueStyle.FontColor;
            this.maxButton.BackColor = curve.MaxButtonStyle.BackColor;
            this.maxButton.Font = curve.MaxButtonStyle.Font;
            this.maxButton.Size = new Size(24, 24);  // 恢复按钮，尺寸不变
            SetMaxButton(max);

            using (System.Drawing.Graphics graph = lookBackButton.CreateGraphics())
            {
                this.lookBackButton.BackColor = curve.LookBackButtonStyle.BackColor;
                this.lookBackButton.Font = curve.LookBackButtonStyle.Font;
                this.lookBackButton.Text = curve.LookBackButtonStyle.Text;
                this.lookBackButton.TextAlign = ContentAlignment.BottomCenter;
                SizeF sizef = graph.MeasureString(this.lookBackButton.Text, this.lookBackButton.Font);
                // Each toggle button fits inside the right padding less its horizontal margins on
                // both sides; its height is the measured text height plus 1.5 × its vertical
                // margin.
                this.lookBackButton.Width = curve.Padding.Right - 2 * lookBackButton.Margin.Horizontal;
                // Both buttons are sized the same way, then forced to a common width below.
                this.lookBackButton.Height = (int)(sizef.Height + 1.5 * lookBackButton.Margin.Vertical);
            }
            using (System.Drawing.Graphics graph = viewAllButton.CreateGraphics())
            {
                this.viewAllButton.BackColor = curve.ViewAllButtonStyle.BackColor;
                this.viewAllButton.Font = curve.ViewAllButtonStyle.Font;
                this.viewAllButton.Text = curve.ViewAllButtonStyle.Text;
                this.viewAllButton.TextAlign = ContentAlignment.BottomCenter;
                SizeF sizef = graph.MeasureString(this.viewAllButton.Text, this.viewAllButton.Font);
                this.viewAllButton.Width = curve.Padding.Right - 2 * viewAllButton.Margin.Horizontal;
                this.viewAllButton.Height = (int)(sizef.Height + 1.5 * viewAllButton.Margin.Vertical);
            }

            // 查看回顾或者整体观察按钮的大小，应该一致
            int buttonWidth = Math.Max(lookBackButton.Width, viewAllButton.Width);
            this.lookBackButton.Width = this.viewAllButton.Width = buttonWidth;

            panel.Invalidate();
        }


        /// <summary>
        /// The button style is the state: Flat means maximized and Popup means normal, and the
        /// image is swapped to match.
        /// </summary>
        private void SetMaxButton(bool max)
        {
            if (max)
            {
                this.maxButton.BackgroundImage = VDS.RTDComponent.Properties.Resources.MaxButton;
                // Maximized reads this style back, so style and state cannot drift apart.
                this.maxButton.FlatStyle = FlatStyle.Flat;
            }
            else
            {
                this.maxButton.BackgroundImage = VDS.RTDComponent.Properties.Resources.NormalButton;
                this.maxButton.FlatStyle = FlatStyle.Popup;
            }

            // The look-back and view-all buttons are reachable only while maximized.
            lookBackButton.Visible = max;
            viewAllButton.Visible = max;

            this.maxButton.Parent = this.panel;
        }

        /// <summary>
        /// Before reporting Max, any pressed toggle is released through its own handler, so the
        /// host first gets CancelLookBack and/or CancelViewAll. The button's own look is not
        /// changed here; it changes only through Maximized or SetCurve.
        /// </summary>
        private void MaxButton_Click(object sender, EventArgs e)
        {
            // Releasing look-back first also clears the selected point and the base point.
            if (this.lookBackButton.FlatStyle == FlatStyle.Flat)
            {
                LookBackButton_Click(this, null);
            }
            if (this.viewAllButton.FlatStyle == FlatStyle.Flat)
            {
                ViewAllButton_Click(this, null);
            }

            // 通知相关图形变大或变小
            if (ButtonClicked != null && this.Curve != null)
            {
                ButtonClicked(this, new ButtonEventArgs(this.Curve.Parameter.Name, ButtonEventArgs.ButtonType.Max));
            }
        }

        /// <summary>
        /// Toggles look-back, and is also called directly with null arguments from MaxButton_Click
        /// and Recover to release it. The style flips even when there is no subscriber or curve,
        /// but the points are cleared and the host notified only when both exist.
        /// </summary>
        private void LookBackButton_Click(object sender, EventArgs e)
        {
            if (lookBackButton.FlatStyle == FlatStyle.Popup)
            {
                lookBackButton.FlatStyle = FlatStyle.Flat;
            }
            else
            {
                lookBackButton.FlatStyle = FlatStyle.Popup;
            }

            // Without a subscriber the button changes look but the points are not cleared.
            if (ButtonClicked != null && this.Curve != null)
            {
                // Releasing look-back clears both points, which ends the highlight in DrawData and
                // makes ZoomX and ZoomY return -2.
                if (lookBackButton.FlatStyle == FlatStyle.Popup)
                {
                    // 重置基准点
                    selectedPoint.Time = basePoint.Time = -1;
                    
                    ButtonClicked(this, new ButtonEventArgs(this.Curve.Parameter.Name, ButtonEventArgs.ButtonType.CancelLookBack));
                }
                else
                {
                    ButtonClicked(this, new ButtonEventArgs(this.Curve.Parameter.Name, ButtonEventArgs.ButtonType.LookBack));
                }
            }
        }

        /// <summary>
        /// Same toggle as look-back, but it only notifies ViewAll or CancelViewAll and changes no
        /// local state.
        /// </summary>
        private void ViewAllButton_Click(object sender, EventArgs e)
        {
            if (viewAllButton.FlatStyle == FlatStyle.Popup)
            {
                viewAllButton.FlatStyle = FlatStyle.Flat;
            }
            else
            {
                viewAllButton.FlatStyle = FlatStyle.Popup;
            }

            // Both this check and the style flip above also run when the handler is called
            // directly from MaxButton_Click or Recover.
            if (ButtonClicked != null && this.Curve != null)
            {
                if (viewAllButton.FlatStyle == FlatStyle.Popup)
                {
                    ButtonClicked(this, new ButtonEventArgs(this.Curve.Parameter.Name, ButtonEventArgs.ButtonType.CancelViewAll));
                }
                else
                {
                    ButtonClicked(this, new ButtonEventArgs(this.Curve.Parameter.Name, ButtonEventArgs.ButtonType.ViewAll));
                }
            }
        }

        /// <summary>
        /// ResetCoordinate runs while the old coordinate is still stored, so the old one is reset
        /// and the data cleared. The new clone keeps whatever window it arrives with. The time
        /// fonts come from the argument, and the layout is then recomputed.
        /// </summary>
        private void SetCoordinate(ICoordinatesProperty coor)
        {
            if (coor == null)
            {
                return;
            }

            // This must come before the new clone is stored; otherwise the reset would overwrite
            // the incoming window.
            ResetCoordinate();

            // A clone is stored, so later changes to the caller's object have no effect here.
            this.coordinate = coor.Clone();

            this.minTimeLabel.Font = coor.TimeStyle.Font;
            this.minTimeLabel.ForeColor = coor.TimeStyle.FontColor;
            this.midTimeLabel.Font = coor.TimeStyle.Font;
            this.midTimeLabel.ForeColor = coor.TimeStyle.FontColor;
            this.maxTimeLabel.Font = coor.TimeStyle.Font;
            this.maxTimeLabel.ForeColor = coor.TimeStyle.FontColor;

            // The layout is recomputed because base point and zoom state may have been reset.
            backPanel_SizeChanged(null, null);

            // The horizontal scroll bar appears again only after ZoomX succeeds.
            hScrollBar.Visible = false;
        }

        /// <summary>
        /// Puts the window back to its defaults and drops all selection, scroll and zoom state and
        /// all data, under the same lock as UpdateData. With no coordinate nothing happens, and the
        /// data is not cleared either.
        /// </summary>
        public void ResetCoordinate()
        {
            // 刷新数据和坐标时加锁，以防同时操作
            lock (this.Data)
            {
                if (Coordinate != null)
                {
                    Coordinate.FirstUpdateTime = -1;
                    Coordinate.LastUpdateTime = -1;
                    // The default span is DefaultTimeSpan × 10^7 data units, the inverse of
                    // drawTimeUnit; a DefaultTimeSpan of 60 gives 0..600,000,000.
                    Coordinate.MaxTime = (long)(Coordinate.DefaultTimeSpan * Math.Pow(10, 7));
                    Coordinate.MinTime = 0;
                    Coordinate.MinValue = 0;
                    Coordinate.MaxValue = 0;
                    // Goes through the BaseLine setter, so its 0..1 check applies.
                    BaseLine = 0f;
                    this.basePoint.Time = -1;
                    this.selectedPoint.Time = -1;
                    this.selectedMinTime = this.selectedMaxTime = -1;
                    this.scrollMinTime = this.scrollMaxTime = -1;
                    this.zoomRatioX = this.zoomRatioY = 1;
                    // ClearData takes the same lock again; monitor locks are re-entrant on the
                    // same thread, so this does not block.
                    ClearData();
                }
            }
        }

        /// <summary>
        /// Empties the data under the lock and asks for a repaint; the window is left unchanged.
        /// </summary>
        public void ClearData()
        {
            lock (this.Data)
            {
                this.Data.Clear();
                this.panel.Invalidate();
            }
        }

        /// <summary>
        /// Every repaint of the panel, including those from Invalidate, goes through DrawAll.
        /// </summary>
        private void panel_Paint(object sender, PaintEventArgs e)
        {
            DrawAll(e.Graphics);
        }

        /// <summary>
        /// Only asks for a repaint; drawing happens later in panel_Paint on the UI thread.
        /// </summary>
        public void Draw()
        {
            panel.Invalidate();
        }

        // 绘制动态数据前的动作
        public void Draw(ICollection<IDataItem> dataItems, long beginTime, long endTime, CurveFillMode fillMode)
        {
            // Repaints only when UpdateData reports a positive result, so codes 0 and below leave
            // the screen untouched.
            int updated = UpdateData(dataItems, beginTime, endTime, fillMode);
            // 绘制曲线
            if (updated > 0)
            {
                panel.Invalidate();
            }
        }

        /// <summary>
        /// Merges the items into Data and moves the window to match. The return value is
        /// Data.Update's result, or -1, -2 or -3 as the comments below list. Both the data and the
        /// window change inside one lock, so a paint or hit test never sees one updated without the
        /// other.
        /// </summary>
        public int UpdateData(ICollection<IDataItem> dataItems, long beginTime, long endTime, CurveFillMode fillMode)
        {
            // 失败原因
            // -3 接收的数据为空或起始时间戳早于终止时间戳，或者起始时间为负
            // -2 从Logic层运算出来的数据dataItems为空
            // -1 图形正在下线或已经删除
            if (this.Curve == null || this.Coordinate == null)
            {
                return -1;
            }
            if (dataItems == null)
            {
                return -2;
            }
            if (dataItems.Count == 0 || beginTime >= endTime || beginTime < 0)
            {
                return -3;
            }
            int updated = -1;

            // Set before the lock is taken, so it is already true while this thread waits for the
            // lock.
            this.Updating = true;
            // 刷新数据和坐标时加锁，以防同时操作
            lock (this.Data)
            {
                // The point cap is the plot width in pixels, one per pixel; for example, 800 - 60
                // - 80 = 660.
                int maxPointCount =
                    (panel.ClientRectangle.Width
                    - Curve.Padding.Left - Curve.Padding.Right) / 1;
                // The window and values are changed below only when this result is positive.
                updated = this.Data.Update(dataItems, beginTime, endTime, maxPointCount, true);

                if (updated > 0)
                {
                    // The first successful update fixes the zero of the time axis; later updates
                    // leave it alone until ResetCoordinate.
                    if (this.Coordinate.FirstUpdateTime < 0)
                    {
                        Coordinate.FirstUpdateTime = Data.MinTime;
                    }

                    Coordinate.LastUpdateTime = Data.MaxTime;

                    // 先判断时间区间如何更新，然后修改坐标系参数
                    if (fillMode == CurveFillMode.Move)
                    {
                        //修改时间区间
                        long deltaTime = (Coordinate.MaxTime - Coordinate.MinTime);
                        // Move mode keeps the current span and slides it to start at the oldest
                        // sample. A 0..600,000,000 window with Data.MinTime 150,000,000 becomes
                        // 150,000,000..750,000,000.
                        Coordinate.MinTime = Data.MinTime;
                        Coordinate.MaxTime = Coordinate.MinTime + deltaTime;
                    }
                    else
                    {
                        // Other fill modes show exactly the requested interval.
                        Coordinate.MinTime = beginTime;
                        Coordinate.MaxTime = endTime;
                    }

                    //修改值区间
                    Coordinate.MinValue = Data.MinValue;
                    Coordinate.MaxValue = Data.MaxValue;
                }
            }

            this.Updating = false;

            return updated;
        }

        /// <summary>
        /// The order matters: the background is cleared, then the grid and axes, then the curve on
        /// top of them, then the overlay label controls are repositioned.
        /// </summary>
        private void DrawAll(Graphics g)
        {
            if (this.Curve == null || this.Coordinate == null)
            {
                return;
            }
            // The same padded rectangle is used by the grid, the curve and the labels.
            Rectangle rect = GetCurveRect();
            g.Clear(Curve.BackColor);
            DrawGrid(g, rect);
            DrawData(g, rect);
            // DrawText moves child controls during a paint; see the Mono note inside it for why
            // fonts are changed only when different.
            DrawText(rect);
        }

        // 绘制坐标线和坐标值
        private void DrawGrid(Graphics g, Rectangle rect)
        {
            // One pen is restyled in turn for the grid, axes, base line, zoom lines and boundary.
            // This method also positions the three buttons.
            using (Pen pen = new Pen (Coordinate.GridLineStyle.Color, Coordinate.GridLineStyle.Width))
            {
                pen.DashStyle = this.Coordinate.GridLineStyle.DashStyle;
                // For numeric curves, horizontal lines start at the top (i = 0 at rect.Y) and
                // vertical lines end at rect.Right, so the left and bottom edges come from the
                // axes. With Rows 4 and Height 300, lines fall at 0, 75, 150 and 225.
                if (Curve.Parameter.Type != ParameterValueType.Discrete)
                {
                    // 横线
                    for (int i = 0; i < Coordinate.Rows; i++)
                    {
                        g.DrawLine(pen,
                            rect.X, rect.Y + i * rect.Height / Coordinate.Rows,
                            rect.Right, rect.Y + i * rect.Height / Coordinate.Rows);
                    }
                    // 竖线
                    for (int i = 0; i < Coordinate.Columns; i++)
                    {
                        g.DrawLine(pen,
                            rect.X + (i + 1) * rect.Width / Coordinate.Columns, rect.Y,
                            rect.X + (i + 1) * rect.Width / Coordinate.Columns, rect.Bottom);
                    }
                }
                else
                {
                    g.DrawLine(pen,
                        rect.Left, rect.Top, rect.Right, rect.Top);
                    g.DrawLine(pen,
                        rect.Right, rect.Top, rect.Right, rect.Bottom);
                }
                // 绘制坐标轴
                pen.Width = this.Coordinate.CoordinateLineStyle.Width;
                pen.Color = this.Coordinate.CoordinateLineStyle.Color;
                pen.DashStyle = this.Coordinate.CoordinateLineStyle.DashStyle;

                g.DrawLine(pen, rect.Left, rect.Top, rect.Left, rect.Bottom);
                g.DrawLine(pen, rect.Left, rect.Bottom, rect.Right, rect.Bottom);

                // 绘制边界标准线(相对于当前的panel边界而言的)
                int epsilonWidth = 3;
                // The boundary frame is inset 3 px from the panel edges, not from the plot area.
                Rectangle boundaryRect = panel.ClientRectangle;
                boundaryRect.X += epsilonWidth;
                boundaryRect.Y += epsilonWidth;
                boundaryRect.Width = boundaryRect.Width - 2 * epsilonWidth;
                boundaryRect.Height = boundaryRect.Height - 2 * epsilonWidth;

                // 绘制基准线
                if (Curve.ShowBaseLine)
                {
                    // 将基准线的相对比置，转化为绝对位置
                    int baseLinePosition = 0;
                    try
                    {
                        // The base-line fraction is applied to the whole panel width, not the plot
                        // area; 0 means it is not drawn.
                        baseLinePosition = Convert.ToInt32(panel.ClientRectangle.Width * BaseLine);
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                    // A zero position is skipped, so BaseLine 0 hides the line even when
                    // ShowBaseLine is set.
                    if (baseLinePosition > 0)
                    {
                        pen.Width = Curve.BaseLineStyle.Width;
                        pen.Color = Curve.BaseLineStyle.Color;
                        pen.DashStyle = this.Curve.BaseLineStyle.DashStyle;
                        // The bottom end, boundaryRect.Height + 3, equals boundaryRect.Bottom, so
                        // the line spans exactly the inset frame.
                        g.DrawLine(pen, 
                                    panel.ClientRectangle.Left+baseLinePosition, boundaryRect.Top,
                                    panel.ClientRectangle.Left+baseLinePosition, (boundaryRect.Height + epsilonWidth)
                                    );
                    }
                }

                // 绘制缩放线
                if (basePoint.Time >= 0 && scrollMinTime >= 0)
                {
                    // Zoom lines are drawn only while a base point exists and a scroll drag has
                    // captured the scroll window since the last SetBasePoint.
                    int scrollLinePosition = 0;
                    int scrollMinLinePosition = 0;
                    int scrollMaxLinePosition = 0;

                    // The zoom-line style is applied even when only the left line ends up drawn.
                    pen.Width = Curve.ZoomLineStyle.Width;
                    pen.Color = Curve.ZoomLineStyle.Color;
                    pen.DashStyle = this.Curve.ZoomLineStyle.DashStyle;

                    // 将基准点对应的左右缩放线的相对比置，转化为绝对位置
                    try
                    {
                        // Maps scrollMinTime into the plot. With width 660, window 0..600,000,000
                        // and scrollMinTime 150,000,000, this gives 165 px.
                        scrollLinePosition = Convert.ToInt32(1f*rect.Width*(scrollMinTime - Coordinate.MinTime) / (Coordinate.MaxTime - Coordinate.MinTime));
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                    // Spacing between the two zoom lines, kept at zero.
                    int minMaxEpsilon = 0;  // 设置最大最小缩放线的间距
                    // The left line is always drawn, even when it falls outside the plot.
                    scrollMinLinePosition = rect.Left + scrollLinePosition + minMaxEpsilon;
                    g.DrawLine(pen, scrollMinLinePosition, rect.Top, scrollMinLinePosition, rect.Bottom);

                    try
                    {
                        // The same mapping is used for the right edge of the scrolled window.
                        scrollLinePosition = Convert.ToInt32(1f * rect.Width * (scrollMaxTime - Coordinate.MinTime) / (Coordinate.MaxTime - Coordinate.MinTime));
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }

                    // The right line and the bar position are updated only when the right edge
                    // lands right of rect.Left.
                    if (scrollLinePosition > 0)
                    {
                        scrollMaxLinePosition = rect.Left + scrollLinePosition + minMaxEpsilon;
                        g.DrawLine(pen, scrollMaxLinePosition, rect.Top, scrollMaxLinePosition, rect.Bottom);

                        // 计算出hScrollBar控件的位置
                        if (scrollMinLinePosition < rect.Left)
                        {
                            scrollPosition = 0;
                        }
                        else if (scrollMaxLinePosition > rect.Right)
                        {
                            scrollPosition = 100;
                        }
                        else
                        {
                            // Bar position is the midpoint of the two lines as a percentage of
                            // backPanel's client width. Lines at 200 and 400 on an 800 px client
                            // give 37.5, which Convert.ToInt32 rounds to 38.
                            scrollPosition = Convert.ToInt32(100f * ((scrollMaxLinePosition + scrollMinLinePosition) / 2f) / this.backPanel.ClientSize.Width);
                        }
                        // 对浮点数转换为整数时的截取问题进行矫正
                        if (scrollPosition < 0 || scrollPosition > 100)
                        {
                            scrollPosition++;
                        }
                        // The result is kept within the bar's 0..100 range.
                        scrollPosition = scrollPosition < 0 ? 0 : (scrollPosition > 100 ? 100 : scrollPosition);
                    }
                }

                // 绘制边界框(logic定义的激活图形的宽度/颜色和高亮度显示图形的宽度/颜色，应用于渲染曲线)
                if (Actived == false)
                {
                    // The frame style shows whether this curve is active.
                    pen.Width = Curve.BoundaryLineStyle.Width;
                    pen.Color = Curve.BoundaryLineStyle.Color;
                    pen.DashStyle = this.Curve.BoundaryLineStyle.DashStyle;
                }
                else
                {
                    pen.Width = Curve.ActiveBoundaryLineStyle.Width;
                    pen.Color = Curve.ActiveBoundaryLineStyle.Color;
                    pen.DashStyle = this.Curve.ActiveBoundaryLineStyle.DashStyle;
                }

                // The frame is drawn last so it sits over the grid and base line.
                g.DrawRectangle(pen, boundaryRect);

                // 设置按钮的位置
                // maxButton
                this.maxButton.Left = boundaryRect.Right - maxButton.Width - Curve.MaxButtonStyle.Padding.Right;
                // The maximize button sits in the top-right corner inside the frame, offset by its
                // style padding.
                this.maxButton.Top = boundaryRect.Top + Curve.MaxButtonStyle.Padding.Top;
                // lookBackButton
                this.lookBackButton.Left = boundaryRect.Right - lookBackButton.Width - lookBackButton.Margin.Right - Curve.LookBackButtonStyle.Padding.Right;
                // The two toggle buttons are stacked and centred as a pair on the frame's vertical
                // midline, along the right edge.
                this.lookBackButton.Top = boundaryRect.Top + boundaryRect.Height / 2
                    - (lookBackButton.Height + viewAllButton.Height + Curve.LookBackButtonStyle.Padding.Bottom + Curve.ViewAllButtonStyle.Padding.Top) / 2;
                // viewAllButton
                this.viewAllButton.Left = lookBackButton.Left;
                this.viewAllButton.Top = lookBackButton.Bottom + Curve.LookBackButtonStyle.Padding.Bottom
                                         + viewAllButton.Margin.Vertical;
            }
        }

        // 绘制标签
        private void DrawText(Rectangle rect)
        {
            // 绘制标题
            titleLabel.Text = Curve.Parameter.ShowName;
            // The title is left-aligned inside the label; centring is done by its position below.
            titleLabel.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // Set only on a change: under Mono a new Font always repaints the transparent label,
            // which repaints this panel and comes back here without end.
            if (titleLabel.Font.Size != 10.5f)
                titleLabel.Font = new Font(titleLabel.Font.FontFamily, 10.5f);
            // The label is centred on the plot using an estimate of characters × font size / 2,
            // and placed 1.5 title-font heights above the plot.
            titleLabel.Location = new Point(
                (int)(rect.Left + rect.Width / 2 - titleLabel.Text.Length * Curve.TitleStyle.Font.Size / 2.0f),
                rect.Top - 3 * Curve.TitleStyle.Font.Height / 2);
            titleLabel.AutoSize = true;

            // 绘制单位
            unitLabel.Text = Curve.Parameter.Unit;
            // The unit text sits at the top-left of the plot, level with the title.
            unitLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // The unit label is placed at the same height as the title, using the title font
            // height.
            unitLabel.Location = new Point(
                (int)(rect.Left - unitLabel.Text.Length * Curve.UnitStyle.Font.Size / 2.0f),
                rect.Top - 3 * Curve.TitleStyle.Font.Height / 2);

            // The label is sized from an estimate of characters × font size × 2.
            unitLabel.Size = new Size(
                (int)(unitLabel.Text.Length * Curve.UnitStyle.Font.Size * 2f),
                3 * Curve.UnitStyle.Font.Height / 2);

            // 绘制最小时间标签
            try
            {
                // Time labels count from the first update when there is one, otherwise from zero.
                // For example, MinTime 450,000,000 with FirstUpdateTime 150,000,000 shows 30.
                long time = 0;
                // FirstUpdateTime is negative until the first successful UpdateData.
                if (this.Coordinate.FirstUpdateTime < 0)
                {
                    time = Convert.ToInt64(this.Coordinate.MinTime * drawTimeUnit);
                }
                else
                {
                    time = Convert.ToInt64((this.Coordinate.MinTime - this.Coordinate.FirstUpdateTime) * drawTimeUnit);
                }
                // The min and max labels carry the TimeUint suffix; the middle label does not.
                this.minTimeLabel.Text = time.ToString() + Coordinate.TimeUint;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            this.minTimeLabel.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // The label sits at the plot's left edge, just under the bottom axis.
            this.minTimeLabel.Location = new Point(
                (int)(rect.Left - (0) * Coordinate.TimeStyle.Font.Size / 2.0f),
                (int)(rect.Bottom + 0.2 * Coordinate.TimeStyle.Font.Height / 2));

            // The same width estimate is used as for the other labels.
            this.minTimeLabel.Size = new Size(
                (int)(minTimeLabel.Text.Length * Coordinate.TimeStyle.Font.Size * 2f),
                3 * Coordinate.TimeStyle.Font.Height / 2);

            // 绘制中间时间标签
            try
            {
                if (this.Coordinate.FirstUpdateTime < 0)
                {
                    // Midpoint of the window. For 150,000,000..750,000,000 with no first update,
                    // this gives (150,000,000 + 300,000,000) × 1e-7 = 45.
                    midTimeLabel.Text = Convert.ToInt64((Coordinate.MinTime + (Coordinate.MaxTime - Coordinate.MinTime) / 2) * drawTimeUnit).ToString();
                }
                else
                {
                    midTimeLabel.Text = Convert.ToInt64((Coordinate.MinTime - Coordinate.FirstUpdateTime + (Coordinate.MaxTime - Coordinate.MinTime) / 2) * drawTimeUnit).ToString();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            this.midTimeLabel.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // The label is centred under the plot by the same character-width estimate.
            this.midTimeLabel.Location = new Point(
                (int)(rect.Left + rect.Width / 2 - midTimeLabel.Text.Length * Coordinate.TimeStyle.Font.Size / 2.0f),
                (int)(rect.Bottom + 0.2 * Coordinate.TimeStyle.Font.Height / 2));

            this.midTimeLabel.Size = new Size(
                (int)(midTimeLabel.Text.Length * Coordinate.TimeStyle.Font.Size * 2f),
                3 * Coordinate.TimeStyle.Font.Height / 2);

            // 绘制最大时间标签
            try
            {
                // Same relative-or-absolute rule as the min label, for the window end.
                if (this.Coordinate.FirstUpdateTime < 0)
                {
                    maxTimeLabel.Text = Convert.ToInt64(Coordinate.MaxTime * drawTimeUnit).ToString() + Coordinate.TimeUint;
                }
                else
                {
                    maxTimeLabel.Text = Convert.ToInt64((Coordinate.MaxTime - Coordinate.FirstUpdateTime) * drawTimeUnit).ToString() + Coordinate.TimeUint;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            this.maxTimeLabel.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // The label is right-aligned to the plot edge by the estimate.
            this.maxTimeLabel.Location = new Point(
                (int)(rect.Right - 1.5 * maxTimeLabel.Text.Length * Coordinate.TimeStyle.Font.Size / 2.0f),
                (int)(rect.Bottom + 0.2 * Coordinate.TimeStyle.Font.Height / 2));

            this.maxTimeLabel.Size = new Size(
                (int)(maxTimeLabel.Text.Length * Coordinate.TimeStyle.Font.Size * 2f),
                (int)(1.2 * Coordinate.TimeStyle.Font.Height));

            // 绘制记录时间标签
            recordTimeLabel.Text = Coordinate.RecordTimeText;
            // This label depends on maxTimeLabel.Bottom, so maxTimeLabel must be placed first.
            recordTimeLabel.TextAlign = ContentAlignment.TopRight;
            recordTimeLabel.Size = new Size(
               (int)(recordTimeLabel.Text.Length * Coordinate.TimeStyle.Font.Size * 2f),
               (int)(1.2 * Coordinate.TimeStyle.Font.Height));
            // The record time sits directly below the max time label, near the right edge.
            recordTimeLabel.Location = new Point(
                (int)(rect.Right - 3 * recordTimeLabel.Text.Length * Coordinate.TimeStyle.Font.Size / 2.0f),
                maxTimeLabel.Bottom);

            // 绘制最小值标签
            if (this.Curve.Parameter.Type == ParameterValueType.Numerical)
            {
                // Double.MinValue serves as the "no value" marker here and in DrawData, so it
                // shows as an empty label instead of a number.
                if (this.Coordinate.MinValue == Double.MinValue)
                {
                    this.minValueLabel.Text = "";
                }
                else
                {
                    // The min label is right-aligned against the plot's left edge near the bottom,
                    // and the max label near the top.
                    this.minValueLabel.Text = Coordinate.MinValue.ToString();
                }
                this.minValueLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
                this.minValueLabel.Size = new Size(
                    (int)(minValueLabel.Text.Length * curve.ValueStyle.Font.Size * 2f),
                    3 * curve.ValueStyle.Font.Height / 2);
                // The min label is placed one value-font height above the bottom axis.
                this.minValueLabel.Location = new Point(
                    (rect.Left - minValueLabel.Width),
                    (rect.Bottom - 2 * curve.ValueStyle.Font.Height / 2));

                // 绘制最大值标签
                if (this.Coordinate.MaxValue == Double.MinValue)
                {
                    this.maxValueLabel.Text = "";
                }
                else
                {
                    this.maxValueLabel.Text = Coordinate.MaxValue.ToString();
                }
                this.maxValueLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
                this.maxValueLabel.Size = new Size(
                    (int)(maxValueLabel.Text.Length * curve.ValueStyle.Font.Size * 2f),
                    3 * curve.ValueStyle.Font.Height / 2);
                // The max label sits just below the plot's top edge.
                this.maxValueLabel.Location = new Point(
                    (rect.Left - maxValueLabel.Width),
                    (rect.Top + curve.ValueStyle.Font.Height / 14));
            }
            else
            {
                // Discrete labels use the same row formula as HitDataItem and DrawData, so each
                // label lines up with its step level.
                for (int i = 0; i < this.DiscreateValueLabelList.Count; i++)
                {
                    System.Windows.Forms.Label valueLabel = this.DiscreateValueLabelList[i];
                    valueLabel.Parent = this.panel;
                    // Each label ends 1 px left of the plot.
                    valueLabel.Left = rect.Left - valueLabel.Width - 1;
                    // A single discrete value is labelled at mid-height, matching where DrawData
                    // puts it.
                    if (this.DiscreateValueLabelList.Count <= 1)
                    {
                        valueLabel.Top = rect.Bottom - rect.Height / 2;
                    }
                    else
                    {
                        valueLabel.Top = rect.Bottom - (i + 1) * rect.Height / this.DiscreateValueLabelList.Count;
                    }
                }
            }
        }

        // 绘制曲线
        private void DrawData(Graphics g, Rectangle rect)
        {
            // Draws the curve one segment at a time between items i-1 and i. It needs at least two
            // items and a window of positive span; otherwise nothing is drawn.
            if (g == null || this.Data.Count < 1)
            {
                return;
            }
            // A window of zero or negative span would divide by zero in the mapping below.
            long coorTime = Coordinate.MaxTime - Coordinate.MinTime;
            if (coorTime <= 0)
            {
                return;
            }
            // A zero value span is handled per point below by placing the point mid-height.
            double coorValue = Coordinate.MaxValue - Coordinate.MinValue;

            // The brush is created here and disposed by hand at the end of the loop.
            using (Pen pen = new Pen(this.Coordinate.DataLineStyle.Color, Coordinate.DataLineStyle.Width))
            {
                pen.DashStyle = this.Coordinate.DataLineStyle.DashStyle;
                System.Drawing.SolidBrush dataPointBrush = new System.Drawing.SolidBrush(Coordinate.DataLineStyle.Color);
                for (int i = 1; i < Data.Count; i++)
                {
                    // A segment touching a Double.MinValue item is skipped, which leaves a gap in
                    // the line.
                    if (this.Data.Items[i].Value != double.MinValue && this.Data.Items[i - 1].Value != double.MinValue)
                    {
                        // x0 and x1 use the same time-to-pixel mapping as HitDataItem.
                        float x0 = rect.Left;
                        float x1 = rect.Left;
                        float y0 = 0;
                        float y1 = 0;
                        // For example, width 660, window 0..600,000,000 and an item at 300,000,000
                        // put x at rect.Left + 330.
                        x0 += rect.Width * (1f * (Data.Items[i - 1].Time - Coordinate.MinTime) / coorTime);
                        x1 += rect.Width * (1f * (Data.Items[i].Time - Coordinate.MinTime) / coorTime);

                        // Any endpoint outside the plot horizontally ends the whole loop,
                        // including one left of rect.Left, so no later segments are drawn.
                        if (x0 < rect.Left || x0 > rect.Right || x1 < rect.Left || x1 > rect.Right)
                        {
                            break;
                        }
                        // Discrete values are drawn as steps: a horizontal run at the old level to
                        // x1, then a vertical jump to the new level, with dots at both ends.
                        if (Curve.Parameter.Type == ParameterValueType.Discrete)
                        {
                            // 找出值在一屏中的序号
                            int screenIndex0 = this.DiscreateValueList.IndexOf(this.Data.Items[i - 1].Value);
                            // Values missing from the sorted list get index -1, which places them
                            // at rect.Bottom.
                            int screenIndex1 = this.DiscreateValueList.IndexOf(this.Data.Items[i].Value);
                            // As in HitDataItem, one discrete value sits mid-height.
                            if (this.DiscreateValueList.Count <= 1)
                            {
                                y0 = rect.Bottom - rect.Height / 2;
                                y1 = rect.Bottom - rect.Height / 2;
                            }
                            else
                            {
                                // The integer formula here matches HitDataItem and DrawText, so
                                // drawn steps, hit tests and labels agree.
                                y0 = rect.Bottom - (screenIndex0 + 1) * rect.Height / this.DiscreateValueList.Count;
                                y1 = rect.Bottom - (screenIndex1 + 1) * rect.Height / this.DiscreateValueList.Count;
                            }
                            if (x1 > rect.Right)
                            {
                                break;
                            }

                            dataPointBrush.Color = this.Coordinate.DataLineStyle.Color;
                            // Dot size is DataPointWidth when it is at least 4 and more than line
                            // width + 2, otherwise 2 × line width + 2. DataPointWidth 3 with line
                            // width 1 gives 4; DataPointWidth 6 with line width 1 gives 6.
                            int pointSize = this.Coordinate.DataPointWidth >= 4
                                         && this.Coordinate.DataPointWidth > this.Coordinate.DataLineStyle.Width + 2
                                ? this.Coordinate.DataPointWidth : 2 * this.Coordinate.DataLineStyle.Width + 2; // 数据个数点的大小
                            int pointSizeHalf = pointSize / 2;
                            g.FillEllipse(dataPointBrush, x0 - pointSizeHalf, y0 - pointSizeHalf, pointSize, pointSize);
                            g.FillEllipse(dataPointBrush, x1 - pointSizeHalf, y1 - pointSizeHalf, pointSize, pointSize);

                            // The level is held until x1, then the vertical line changes it.
                            g.DrawLine(pen, x0, y0, x1, y0);
                            // 序号不同，则需要绘制竖线
                            if (Math.Abs(y0 - y1) > float.Epsilon)
                            {
                                // The vertical line is drawn only when the level actually changes.
                                g.DrawLine(pen, x1, y0, x1, y1);
                            }
                        }
                        else
                        {
                            // Numeric values use the same share-of-span mapping as HitDataItem; a
                            // zero span puts them mid-height.
                            float yRate0 = Math.Abs(coorValue) <= double.Epsilon
                                ? 0.5f : (float)(System.Math.Abs(Data.Items[i - 1].Value - Coordinate.MinValue) / coorValue);
                            float yRate1 = Math.Abs(coorValue) <= double.Epsilon
                                ? 0.5f : (float)(System.Math.Abs(Data.Items[i].Value - Coordinate.MinValue) / coorValue);
                            y0 = rect.Bottom - rect.Height * yRate0;
                            y1 = rect.Bottom - rect.Height * yRate1;

                            // Set when the segment had to be clipped at the right edge, which also
                            // ends the loop.
                            bool isBreak = false;
                            if (x1 > rect.Right)
                            {
                                // Linear clip at the right edge: y at rect.Right on the line from
                                // (x0, y0) to (x1, y1).
                                y1 = y0 + (rect.Right - x0) * (y1 - y0) / (x1 - x0);
                                x1 = rect.Right;
                                isBreak = true;
                            }

                            g.DrawLine(pen, x0, y0, x1, y1);

                            dataPointBrush.Color = this.Coordinate.DataLineStyle.Color;
                            int pointSize = this.Coordinate.DataPointWidth >= 4
                                         && this.Coordinate.DataPointWidth > this.Coordinate.DataLineStyle.Width + 2
                                ? this.Coordinate.DataPointWidth : 2 * this.Coordinate.DataLineStyle.Width + 2; // 数据个数点的大小
                            int pointSizeHalf = pointSize / 2;
                            g.FillEllipse(dataPointBrush, x0 - pointSizeHalf, y0 - pointSizeHalf, pointSize, pointSize);
                            g.FillEllipse(dataPointBrush, x1 - pointSizeHalf, y1 - pointSizeHalf, pointSize, pointSize);

                            if (isBreak)
                            {
                                break;
                            }
                        }

                        // The selected point is matched by exact time and by value within
                        // double.Epsilon, then overdrawn with the base-point style.
                        if (selectedPoint.Time >= 0)
                        {
                            // The highlight colour replaces the brush colour; the next iteration
                            // sets it back before drawing data dots.
                            dataPointBrush.Color = this.Curve.BasePointStyle.Color;
                            int barSize = this.Curve.BasePointStyle.Size;
                            // Only one end of each segment is highlighted; the start is checked
                            // first.
                            if (selectedPoint.Time == this.Data.Items[i - 1].Time
                                && (Math.Abs (selectedPoint.Value - Data.Items[i - 1].Value) <= double.Epsilon))
                            {
                                g.FillEllipse(dataPointBrush, x0 - barSize / 2, y0 - barSize / 2, barSize, barSize);
                            }
                            else if (selectedPoint.Time == this.Data.Items[i].Time
                                && (Math.Abs(selectedPoint.Value - Data.Items[i].Value) <= double.Epsilon))
                            {
                                g.FillEllipse(dataPointBrush, x1 - barSize / 2, y1 - barSize / 2, barSize, barSize);
                            }
                        }
                    }
                }
                // Disposed after the loop; the pen is disposed by its using block.
                dataPointBrush.Dispose();
            }
        }

        /// <summary>
        /// Zooms the time axis around basePoint. The new span is the current span divided by the
        /// ratio, so a ratio above 1 zooms in, and it is checked against the span recorded when the
        /// point was picked. With window 0..600,000,000 and ratio 2, the span becomes 300,000,000;
        /// against a selected span of 600,000,000 that gives zoomRatioX 0.5, and a base point at
        /// 200,000,000 gives the window 50,000,000..350,000,000.
        /// </summary>
        public int ZoomX(double ratio)
        {
            // 失败原因：
            // -1 picDebug没有数据
            // -2 数据显示部件为搜索到选中的点、选中的基准点或传入的比率为0
            // -3 放大倍数小于1/12或大于12倍
            // -4 乘积溢出
            // -5 新的时间范围偏离现象过大
            if (this.Curve == null || this.Coordinate == null)
            {
                return -1;
            }
            // Reading and rewriting the window is locked against UpdateData.
            lock (this.Data)
            {
                // Zooming needs a base point, a positive ratio and a recorded selected window.
                if (basePoint.Time < 0 || ratio <= double.Epsilon || selectedMinTime < 0)
                {
                    return -2;
                }
                // The current window is the starting point; the new bounds are centred on its
                // midpoint.
                long mintime = Coordinate.MinTime;
                long maxtime = Coordinate.MaxTime;
                long newMinTime = 0;
                long newMaxTime = 0;

                try 
                {
                    //01新的最小值 
                    newMinTime = Convert.ToInt64((mintime + maxtime - (maxtime - mintime) / ratio) / 2.0);
                    //02新的最大值
                    newMaxTime = Convert.ToInt64((mintime + maxtime + (maxtime - mintime) / ratio) / 2.0);

                    // Only the span matters from here on; the final window is recentred on
                    // basePoint.
                    long timeSpan = newMaxTime - newMinTime;
                    long selectedTimeSpan = selectedMaxTime - selectedMinTime;

                    // The integer division means any difference under 10,000 units counts as back
                    // to the selected span, which resets the zoom instead of applying it.
                    if (Math.Abs((timeSpan - selectedTimeSpan) / 10000) < 1)
                    {
                        // 还原原始状态
                        zoomRatioX = 1;
                        hScrollBar.Visible = false;
                        Coordinate.MinTime = this.selectedMinTime;
                        Coordinate.MaxTime = this.selectedMaxTime;

                        if (ButtonClicked != null && this.Curve != null)
                        {
                            ButtonClicked(this, new ButtonEventArgs(this.Curve.Parameter.Name, ButtonEventArgs.ButtonType.LookBack));
                        }

                        backPanel_SizeChanged(null, null);

                        return 0;
                    }

                    // Allowed spans lie between the selected span divided by maxZoomTimesX and the
                    // selected span itself, so it cannot zoom out past the original view.
                    if (timeSpan < selectedTimeSpan / maxZoomTimesX || timeSpan > selectedTimeSpan)
                    {
                        // Exact floating-point equality is needed here, so most out-of-range
                        // requests return -3.
                        if (Math.Abs(timeSpan * ratio - selectedTimeSpan) <= double.Epsilon)
                        {
                            // 还原原始状态
                            zoomRatioX = 1;
                            hScrollBar.Visible = false;
                            Coordinate.MinTime = this.selectedMinTime;
                            Coordinate.MaxTime = this.selectedMaxTime;

                            if (ButtonClicked != null && this.Curve != null)
                            {
                                ButtonClicked(this, new ButtonEventArgs(this.Curve.Parameter.Name, ButtonEventArgs.ButtonType.LookBack));
                            }

                            backPanel_SizeChanged(null, null);

                            return 0;
                        }

                        return -3;
                    }

                    // The horizontal zoom factor is a share of the selected span, 1 meaning none.
                    zoomRatioX = 1f * timeSpan / selectedTimeSpan;
                }
                catch (Exception)
                {
                    // Any exception from the conversions, such as overflow, becomes -4 with the
                    // window unchanged.
                    return -4;
                }

                // 计算过程中会有误差，导致偏离过大
                if (newMinTime < 0)
                {
                    // Shifts the bounds so the start is not negative, keeping the span.
                    newMaxTime = newMaxTime + (-newMinTime);
                    newMinTime = 0;
                }

                // A zero span returns -5 and leaves the window unchanged.
                if (newMaxTime > newMinTime)
                {
                    hScrollBar.Visible = true;
                    // The window is recentred on the base point, so zooming keeps that point in
                    // the middle.
                    Coordinate.MinTime = basePoint.Time - (newMaxTime - newMinTime) / 2;
                    Coordinate.MaxTime = basePoint.Time + (newMaxTime - newMinTime) / 2;

                    // 通知updateCoordinate的界面图标变大时间线变大(在向左偏移的情况下，最小时间小于基准点的情况下)
                    // 此外，也可以限制偏移时，最小时间不小于基准点和另一方向的偏移界限
                    if (ButtonClicked != null && this.Curve != null)
                    {
                        ButtonClicked(this, new ButtonEventArgs(this.Curve.Parameter.Name, ButtonEventArgs.ButtonType.LookBack));
                    }

                    backPanel_SizeChanged(null, null);

                    return 0;
                }

                // Returned only when the span came out zero or negative.
                return -5;
            }
        }

        /// <summary>
        /// Zooms the value axis by making the panel taller. Starting from 1, ratio 2 gives 0.5, and
        /// two panel heights become scrollable. A request that would leave the 1/maxZoomTimesY..1
        /// range returns -3 with nothing changed; from 1, ratio 0.5 would give 2 and is rejected.
        /// </summary>
        public int ZoomY(double ratio)
        {
            // 失败原因：
            // -1 picDebug没有数据
            // -2 数据显示部件为搜索到选中的点、选中的基准点或传入的比率为0
            // -3 纵向放大倍数不在允许的范围
            if (this.Curve == null || this.Coordinate == null)
            {
                return -1;
            }
            lock (this.Data)
            {
                if (basePoint.Time < 0 || ratio <= double.Epsilon)
                {
                    return -2;
                }
                // Dividing by the ratio keeps the inverse form: a bigger ratio gives a smaller
                // factor and a taller panel.
                float tempZoomRatioY = zoomRatioY / (float)ratio;

                // Above 1 would shrink the panel below its client area, so zooming out past the
                // start is refused.
                if (tempZoomRatioY < (1f / maxZoomTimesY) || tempZoomRatioY > 1)
                {
                    return -3;
                }
                else
                {
                    zoomRatioY = tempZoomRatioY;
                    backPanel_SizeChanged(null, null);
                }

                return 0;
            }
        }

        /// <summary>
        /// Both limits are changed together, or neither is when either is below 1.
        /// </summary>
        public int SetMaxZoomTimes(int maxTimesX, int maxTimesY)
        {
            // 失败原因
            // -1 参数有误
            if (maxTimesX < 1 || maxTimesY < 1)
            {
                return -1;
            }

            // 设置最大放大倍数 
            maxZoomTimesX = maxTimesX;
            maxZoomTimesY = maxTimesY;

            return 0;
        }

        /// <summary>
        /// Forwards each axis whose factor is not 1 to ZoomX or ZoomY. Their results are discarded,
        /// so after the null check this always returns 0.
        /// </summary>
        public int ZoomIn(double magnificationX, double magnificationY)
        {
            // 失败原因：
            // -1 picDebug没有数据,无法放大
            if (this.Curve == null || this.Coordinate == null)
            {
                return -1;
            }
            // A factor of exactly 1 skips that axis, so ZoomX/ZoomY never see a no-op request.
            if (Math.Abs(magnificationX - 1) > double.Epsilon)
            {
                ZoomX(magnificationX);
            }

            if (Math.Abs(magnificationY - 1) > double.Epsilon)
            {
                ZoomY(magnificationY);
            }

            return 0;
        }

        /// <summary>
        /// Makes the same calls as ZoomIn, so the direction depends only on the factors: below 1
        /// widens the view. Results are discarded as in ZoomIn.
        /// </summary>
        public int ZoomOut(double magnificationX, double magnificationY)
        {
            // 失败原因：
            // -1 picDebug没有数据,无法缩小
            if (this.Curve == null || this.Coordinate == null)
            {
                return -1;
            }
            if (Math.Abs(magnificationX - 1) > double.Epsilon)
            {
                ZoomX(magnificationX);
            }

            if (Math.Abs(magnificationY - 1) > double.Epsilon)
            {
                ZoomY(magnificationY);
            }

            return 0;
        }

        /// <summary>
        /// Hides the custom scroll bars, restores the picked window, tells the host the base point
        /// is gone, and releases any pressed toggle. The toggles are released only when there is a
        /// subscriber, and the result is always 0.
        /// </summary>
        public int Recover()
        {
            // 关闭滚动条
            hScrollBar.Visible = vScrollBar.Visible = false;
            // Returns at once when there is no curve, coordinate or base point; the scroll bars
            // above are hidden in every case.
            RestoreGraphics();

            // 通知基准点改变(置灰导出按钮)
            if (ButtonClicked != null && this.Curve != null)
            {
                ButtonClicked(this, new ButtonEventArgs(this.Curve.Parameter.Name, ButtonEventArgs.ButtonType.UnsetBasePiont));
            }
            // 设置按钮复原，判断回顾已经按下
            if (ButtonClicked != null)
            {
                if (this.lookBackButton.FlatStyle == FlatStyle.Flat)
                {
                    LookBackButton_Click(this, null);
                }
                if (this.viewAllButton.FlatStyle == FlatStyle.Flat)
                {
                    ViewAllButton_Click(this, null);
                }
            }

            return 0;
        }

        /// <summary>
        /// Undoes zoom and scroll state and clears both points. With no base point nothing happens,
        /// because the selected window might not have been recorded.
        /// </summary>
        private void RestoreGraphics()
        {
            if (this.Curve == null || this.Coordinate == null)
            {
                return;
            }
            // Without a base point there may be no recorded window to restore.
            if (basePoint.Time < 0)
            {
                return;
            }
            // 还原原始状态
            Coordinate.MinTime = this.selectedMinTime;
            // The window returns to the one recorded when the point was picked.
            Coordinate.MaxTime = this.selectedMaxTime;
            this.selectedPoint.Time = -1;
            this.basePoint.Time = -1;
            this.scrollMinTime = -1;
            this.scrollPosition = 0;
            // The bar is parked mid-range while scrollPosition drops to 0; DrawGrid computes
            // scrollPosition again after the next drag.
            hScrollBar.Value = 50;
            zoomRatioX = zoomRatioY = 1;
            backPanel_SizeChanged(null, null);
        }

        /// <summary>
        /// Writes the picked point to the ref arguments; on failure they keep whatever the caller
        /// passed.
        /// </summary>
        public int GetSelectedPoint(ref long x, ref double y)
        {
            // 失败原因
            // -1 picDebug没有数据
            // -2 没有选中的点
            if (this.Curve == null || this.Coordinate == null)
            {
                return -1;
            }
            // Time -1 means nothing is picked.
            if (selectedPoint.Time >= 0)
            {
                x = selectedPoint.Time;
                y = selectedPoint.Value;
                return 0;
            }
          
            return -2;
        }

        /// <summary>
        /// A positive x sets the base point and recomputes layout, while zero or below clears it.
        /// The host is then told SetBasePoint or UnsetBasePiont whenever it has a subscriber.
        /// Always returns 0 once a curve and coordinate exist.
        /// </summary>
        public int SetBasePoint(long x, double y)
        {
            // 失败原因：
            // -1 picDebug没有数据
            // 0 成功
            if (this.Curve == null || this.Coordinate == null)
            {
                return -1;
            }
            // A time of exactly 0 counts as clearing, not setting.
            if (x > 0)
            {
                this.basePoint.Time = x;
                this.basePoint.Value = y;
                this.basePointMinValue = Coordinate.MinValue;
                this.basePointMaxValue = Coordinate.MaxValue;
                // Layout is recomputed now that vertical zoom may apply again.
                backPanel_SizeChanged(null, null);
                // 不能提前恢复scrollMinTime的原因是
                // 1、还原之前的滚动条会在画边界线时，因为无法获取正确的scrollMinTime而绘制在左右两端
                // 2、还原之前的滚动条在设置坐标系时会被MouseHitTest误判为多次命中
                scrollMinTime = -1;
            }
            else   // 取消激活
            {
                // Clearing resets everything to -1; zoom and the window are left as they are.
                this.basePoint.Time = -1;
                this.basePoint.Value = -1;
                this.basePointMinValue = -1;
                this.basePointMaxValue = -1;
            }

            // 通知消息
            if (this.ButtonClicked != null)
            {
                // The event type follows the resulting state, so a failed set reads as
                // UnsetBasePiont.
                this.ButtonClicked(this, new ButtonEventArgs(this.Curve.Parameter.Name, basePoint.Time < 0 ? ButtonEventArgs.ButtonType.UnsetBasePiont : ButtonEventArgs.ButtonType.SetBasePoint));
            }

            return 0;
        }
        
        #endregion
    }
}
