/*
 * Keeps a set of named SingleCurve views and shows them in one of three layouts, each on its own
 * page of a TabControl inside a back panel: a scrolling grid of every curve, one maximized curve,
 * or a MultiCurve summary. Add, SetCurve and SetCoordinate register a curve, and Update and Draw
 * feed it data and repaint only what the current CurveStyle shows. Button clicks from the curves
 * come back through CurveContainer_ButtonClicked. That handler activates a curve, shifts its time
 * window, switches the layout, or raises DisplayModeChanged for the caller to act on. Changing
 * CurveStyle lays the panel out again through AverageRowsHeight. The grid's scroll position
 * decides which names go into visibleCurves, which feeds VisibleCurveChanged and Draw.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace VDS.RTDComponent
{
    /// <summary>
    /// Keeps one SingleCurve per name in mapCurves and hosts them in the grid page. It also owns a
    /// separate maximizedCurve that takes a copy of one grid curve, and a summaryCurve that is
    /// handed all of them.
    /// </summary>
    internal class CurveContainer : IParameterMoveUpDown
    {
        #region fields...

        /// <summary>
        /// Number of grid rows that fill one visible page. AverageRowsHeight divides by it, and the
        /// TopCurveCount setter keeps it above zero.
        /// </summary>
        private int topCurveCount;
        private int curveMargin;
        public CurveStyle curveStyle;
        private GraphicZoomOffsetControl outZoomControl;
        /// <summary>
        /// -1 until the first Move-mode update of the maximized curve records FirstUpdateTime here.
        /// </summary>
        private long restoredStartTime = -1; // 倒看恢复前的正常实时处理开始时间

        /// <summary>
        /// Written by Update in Move mode, zeroed by ResetCoordinate, and read back by the
        /// CancelViewAll button.
        /// </summary>
        private long restoredMinTime; // 倒看恢复前的正常实时处理最小时间（仅与倒看类型按钮有关）
        private long restoredMaxTime; // 倒看恢复前的正常实时处理最大时间（仅与倒看类型按钮有关）
        /// <summary>
        /// Each page-name string is used both as the TabPage key and as its text, so the indexer
        /// lookups below depend on these exact values.
        /// </summary>
        private readonly string gridCurvePage = "GridCurvePage";
        private readonly string maximizedCurvePage = "MaximizedCurvePage";
        private readonly string summaryCurvePage = "SummaryCurvePage";
        private MultiCurve summaryCurve;
        /// <summary>
        /// Curves by parameter name. Most public members lock this dictionary; Exist locks it
        /// again, which Monitor allows on the same thread.
        /// </summary>
        private Dictionary<string, SingleCurve> mapCurves;

        private Panel backPanel;

        TableLayoutPanel gridCurveTablePanel;
        private TableLayoutPanel maximizedCurveTablePanel;
        TableLayoutPanel summaryCurveTablePanel;

        TabControl tabControl;

        /// <summary>
        /// Single view that mirrors whichever grid curve is maximized; its Curve is null while no
        /// curve is maximized.
        /// </summary>
        SingleCurve maximizedCurve;
        /// <summary>
        /// Grid cell of the curve that was last maximized, taken when the Max button turns
        /// maximizing on.
        /// </summary>
        TableLayoutPanelCellPosition maximizedPosition;
        Button baseLineButton;
        TrackBar baseLineTrackBar;

        private GraphicZoomOffsetControl ctrlGraphicZoomOffset;

        /// <summary>
        /// Names whose grid rows are currently on screen. UpdateVisibleCurves rebuilds it under a
        /// lock on the list, and Draw in Grid mode repaints only these.
        /// </summary>
        private List<string> visibleCurves;

        // 基准按钮、恢复按钮的样式
        private ButtonStyle basePointButtonStyle;
        private ButtonStyle recoverButtonStyle;

        /// <summary>
        /// Last vertical scroll value of the grid page, stored by CurveContainer_Scroll.
        /// </summary>
        private int lastPosition;
        #endregion

        #region Properities...

        /// <summary>
        /// Outer panel to place on a form; every other control of the container is a child of it.
        /// </summary>
        public Control Control
        {
            get
            {
                return backPanel;
            }
        }

        /// <summary>
        /// 最少的参数个数
        /// </summary>
        public int TopCurveCount
        {
            // Values of zero or below are ignored, so the divisions by this count in
            // AverageRowsHeight never divide by zero.
            get { return topCurveCount; }
            set
            {
                if (value > 0)
                    topCurveCount = value;
            }
        }

        public int CurveMargin
        {
            get { return curveMargin; }
            set
            {
                // Negative margins are ignored and the old value stays.
                if (value >= 0)
                    curveMargin = value;
            }
        }

        public Color BackColor
        {
            get { return backPanel.BackColor; }
            set
            {
                // Applies the colour to the back panel, all three table panels, the TabControl and
                // its three pages, so the layouts look alike.
                SetBackColor(value);
            }
        }

        public event EventHandler<CurveStyleEventArgs> CurveStyleChanged;
        public event EventHandler<CurveDisplayMode> DisplayModeChanged;
        public event EventHandler<VisibleCurveEventArgs> VisibleCurveChanged;

        public int Count
        {
            get
            {
                // Counts the grid curves only; the maximized and summary views are not included.
                return mapCurves.Count;
            }
        }

        /// <summary>
        /// Name last passed to ActiveCurve. MoveUp, MoveDown and GetActivedCurve work on this name.
        /// </summary>
        public string ActivedCurve
        {
            get;
            private set;
        }

        public CurveStyle CurveStyle
        {
            get
            {
                return curveStyle;
            }
            set
            {
                SetCurveStyle(value);
            }
        }
        public OperationType OperationType { get; set; }
        public LineStyle BaseLineStyle { get; set; }

        public GraphicZoomOffsetControl OutZoomControl
        {
            get { return outZoomControl; }
            // A null value is ignored. An accepted control has all six zoom and offset buttons
            // disabled at once, matching the inner control's starting state.
            set
            {
                if (value != null)
                {
                    outZoomControl = value;
                    EnableZoomControl(outZoomControl, false);
                }
            }
        }

        public GraphicZoomOffsetControl CtrlGraphicZoomOffset
        {
            get => ctrlGraphicZoomOffset;
            set => ctrlGraphicZoomOffset = value;
        }

        #endregion

        #region  functions...
        /// <summary>
        /// Builds the three table panels and their tab pages, then adds the base-line button, track
        /// bar and zoom control on top of the tab control in the back panel. The container starts
        /// with TopCurveCount 3 and CurveMargin 25.
        /// </summary>
        public CurveContainer()
        {
            // 汇总曲线
            summaryCurve = new MultiCurve();

            this.mapCurves = new Dictionary<string, SingleCurve>();

            this.TopCurveCount = 3;
            this.CurveMargin = 25;
            #region layout design

            // 典型曲线
            this.gridCurveTablePanel = new TableLayoutPanel();
            // The grid panel sizes itself, so it can grow taller than its page and the page's own
            // AutoScroll provides the scroll bar.
            this.gridCurveTablePanel.AutoSize = true;
            this.gridCurveTablePanel.AutoScroll = false;
            this.gridCurveTablePanel.BackColor = Color.White;
            this.gridCurveTablePanel.GrowStyle = TableLayoutPanelGrowStyle.AddRows;
            this.gridCurveTablePanel.ColumnCount = 1;
            this.gridCurveTablePanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 1F));
            // Entering a panel with the mouse focuses the grid panel, and its GotFocus handler
            // rebuilds the list of visible curves.
            this.gridCurveTablePanel.MouseEnter += CurveTablePanel_MouseEnter;
            this.gridCurveTablePanel.MouseWheel += CurveTablePanel_MouseWheel;
            this.gridCurveTablePanel.GotFocus += gridCurveTablePanel_GotFocus;

            // 最大化曲线
            this.maximizedCurveTablePanel = new TableLayoutPanel();
            this.maximizedCurveTablePanel.AutoSize = false;
            this.maximizedCurveTablePanel.AutoScroll = false;
            this.maximizedCurveTablePanel.BackColor = Color.White;
            this.maximizedCurveTablePanel.GrowStyle = TableLayoutPanelGrowStyle.AddRows;
            this.maximizedCurveTablePanel.ColumnCount = 1;
            this.maximizedCurveTablePanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.maximizedCurveTablePanel.MouseEnter += CurveTablePanel_MouseEnter;
            this.maximizedCurveTablePanel.MouseWheel += CurveTablePanel_MouseWheel;

            // The maximized view starts with its buttons disabled and fills the single percent row
            // of its panel.
            this.maximizedCurve = new SingleCurve();
            this.maximizedCurve.EnableButtons(false);
            this.maximizedCurve.Control.Dock = DockStyle.Fill;
            this.maximizedCurveTablePanel.Controls.Add(this.maximizedCurve.Control, 0, 0);
            maximizedCurveTablePanel.RowStyles.Add(new RowStyle(SizeType.Percent, 1F));

            // Buttons on the maximized view go to the same handler as those of the grid curves, so
            // the Max button there toggles back to the grid.
            this.maximizedCurve.ButtonClicked += new EventHandler<ButtonEventArgs>(CurveContainer_ButtonClicked);


            // 汇总曲线
            this.summaryCurveTablePanel = new TableLayoutPanel();
            this.summaryCurveTablePanel.AutoSize = false;
            this.summaryCurveTablePanel.AutoScroll = false;
            this.summaryCurveTablePanel.BackColor = Color.White;
            this.summaryCurveTablePanel.GrowStyle = TableLayoutPanelGrowStyle.AddRows;
            this.summaryCurveTablePanel.ColumnCount = 1;
            this.summaryCurveTablePanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.summaryCurveTablePanel.MouseEnter += CurveTablePanel_MouseEnter;
            this.summaryCurveTablePanel.MouseWheel += CurveTablePanel_MouseWheel;

            this.summaryCurve.Control.Dock = DockStyle.Fill;
            this.summaryCurveTablePanel.Controls.Add(this.summaryCurve.Control, 0, 0);

            // 选项卡
            this.tabControl = new TabControl();
            // Scroll and wheel events on the grid page both end in UpdateVisibleCurves, so the
            // visible set follows the scroll position.
            this.tabControl.TabPages.Add(gridCurvePage, gridCurvePage);
            this.tabControl.TabPages[gridCurvePage].Controls.Add(gridCurveTablePanel);
            this.tabControl.TabPages[gridCurvePage].BackColor = gridCurveTablePanel.BackColor;
            this.tabControl.TabPages[gridCurvePage].AutoScroll = true;
            this.tabControl.TabPages[gridCurvePage].VerticalScroll.Maximum = 100;
            this.tabControl.TabPages[gridCurvePage].VerticalScroll.Minimum = 0;
            this.tabControl.TabPages[gridCurvePage].VerticalScroll.LargeChange = 10;
            this.tabControl.TabPages[gridCurvePage].VerticalScroll.SmallChange = 5;
            this.tabControl.TabPages[gridCurvePage].Scroll += new ScrollEventHandler(CurveContainer_Scroll);
            this.tabControl.TabPages[gridCurvePage].MouseWheel += new MouseEventHandler(CurveContainer_MouseWheel);

            this.tabControl.TabPages.Add(maximizedCurvePage, maximizedCurvePage);
            this.tabControl.TabPages[maximizedCurvePage].Controls.Add(maximizedCurveTablePanel);
            this.tabControl.TabPages[maximizedCurvePage].BackColor = this.summaryCurveTablePanel.BackColor;
            this.tabControl.TabPages[maximizedCurvePage].AutoScroll = true;

            this.tabControl.TabPages.Add(summaryCurvePage, summaryCurvePage);
            this.tabControl.TabPages[summaryCurvePage].Controls.Add(summaryCurveTablePanel);
            this.tabControl.TabPages[summaryCurvePage].BackColor = this.summaryCurveTablePanel.BackColor;
            this.tabControl.TabPages[summaryCurvePage].AutoScroll = true;

            // 背景控制板
            this.backPanel = new Panel();
            this.backPanel.BackColor = Color.White;
            this.backPanel.AutoScroll = false;
            this.backPanel.Controls.Add(tabControl);
            // Both SizeChanged and ClientSizeChanged run the same layout, so size changes that
            // alter only the client area, such as borders or scroll bars, are also handled.
            this.backPanel.SizeChanged += new EventHandler(backPanel_SizeChanged);
            this.backPanel.ClientSizeChanged += backPanel_SizeChanged;

            // 基线按钮、基线滚动条
            this.baseLineButton = new Button();
            // A fixed 32 by 24 button; LocateBaseLine moves it to the bottom-right corner, and the
            // track bar takes its height.
            this.baseLineButton.Size = new Size(32, 24);
            this.baseLineButton.Click += baseLineButton_Click;
            this.backPanel.Controls.Add(this.baseLineButton);

            this.baseLineTrackBar = new TrackBar();
            // The 0 to 100 range is turned into a 0.0 to 1.0 base-line fraction in
            // baseLineTrackBar_ValueChanged.
            this.baseLineTrackBar.Maximum = 100;
            this.baseLineTrackBar.Minimum = 0;
            this.baseLineTrackBar.LargeChange = 2;
            this.baseLineTrackBar.SmallChange = 1;
            this.baseLineTrackBar.ValueChanged += baseLineTrackBar_ValueChanged;
            this.backPanel.Controls.Add(this.baseLineTrackBar);
            // Runs the click handler once so the track bar's enabled flag, the button text and the
            // curves' ShowBaseLine agree from the start.
            this.baseLineButton.PerformClick();//保证初始基线启动标志正常

            // 放大、偏移控制控件
            this.ctrlGraphicZoomOffset = new GraphicZoomOffsetControl();
            // The zoom control starts at 0 by 0, so layout reserves no room for it until
            // ShowGraphicZoomOffsetControl gives it a size.
            ctrlGraphicZoomOffset.Size = new Size(0, 0);
            ctrlGraphicZoomOffset.Padding = new Padding(1, 1, 0, 1);
            ctrlGraphicZoomOffset.Anchor = AnchorStyles.Bottom;
            EnableZoomControl(ctrlGraphicZoomOffset, false);
            this.backPanel.Controls.Add(ctrlGraphicZoomOffset);

            // 当前可见的曲线
            this.visibleCurves = new List<string>();
            #endregion
        }
        #region private ...        
        /// <summary>
        /// Gives every background surface the same colour, so no strip of another colour shows
        /// between the panel, the tabs and the table panels.
        /// </summary>
        private void SetBackColor(Color color)
        {
            this.backPanel.BackColor = color;
            this.gridCurveTablePanel.BackColor = color;
            this.maximizedCurveTablePanel.BackColor = color;
            this.summaryCurveTablePanel.BackColor = color;
            this.tabControl.BackColor = color;
            this.tabControl.TabPages[gridCurvePage].BackColor = color;
            this.tabControl.TabPages[maximizedCurvePage].BackColor = color;
            this.tabControl.TabPages[summaryCurvePage].BackColor = color;
        }

        private void gridCurveTablePanel_GotFocus(object sender, EventArgs e)
        {
            UpdateVisibleCurves();
        }

        /// <summary>
        /// Works out which grid rows the grid page's display rectangle shows. For example, a
        /// 600-pixel display rectangle with 6 rows gives rowHeight 100. A Top of -250 gives start
        /// index 2, and a 320-pixel back panel gives count 3. The loop then checks rows 2 to 5 and
        /// maps each control back to its name. The event fires only when at least one name was
        /// found.
        /// </summary>
        private void UpdateVisibleCurves()
        {
            lock (visibleCurves)
            {
                // With no rows there is no row height to divide by, so the previous list is kept.
                if (gridCurveTablePanel.RowStyles.Count <= 0)
                {
                    return;
                }

                Rectangle displayRect = this.tabControl.TabPages[gridCurvePage].DisplayRectangle;

                // 平均高度，每个曲线面板的高度
                int rowHeight = displayRect.Height / gridCurveTablePanel.RowStyles.Count;

                // 开始索引
                int index = -displayRect.Top / rowHeight;

                // 结束索引
                int count = this.backPanel.ClientRectangle.Height / rowHeight;

                visibleCurves.Clear();

                // One row more than fits is checked, so a row that is cut off at the bottom edge
                // still counts as visible; positions past the last row return no control and add
                // nothing.
                for (int row = 0; row < count + 1; row++)
                {
                    Control ctl = gridCurveTablePanel.GetControlFromPosition(0, row + index);

                    foreach (var item in mapCurves.Keys)
                    {
                        if (mapCurves[item].Control == ctl)
                        {
                            visibleCurves.Add(item);
                            break;
                        }
                    }
                }

                // Subscribers get the live list object, not a copy.
                if (visibleCurves.Count > 0 && VisibleCurveChanged != null)
                {
                    VisibleCurveChanged(this, new VisibleCurveEventArgs(visibleCurves));
                }
            }
        }

        void CurveContainer_MouseWheel(object sender, MouseEventArgs e)
        {
            // A wheel turn is treated like a scroll, so the visible set is recomputed with the new
            // position.
            CurveContainer_Scroll(null, null);
        }


        private void CurveContainer_Scroll(object sender, ScrollEventArgs e)
        {
            if (gridCurveTablePanel.RowStyles.Count <= 0)
            {
                return;
            }
            int curPosion = this.tabControl.TabPages[gridCurvePage].VerticalScroll.Value;
            lastPosition = curPosion;
            UpdateVisibleCurves();
        }

        /// <summary>
        /// Changing style while a curve is maximized first replays a Max click on it. That click
        /// turns maximizing off, resets the maximized view and sets CurveStyle to Grid once more;
        /// the inner call sees a null Curve and does not loop. Both zoom controls are then
        /// disabled, and the requested style is stored and laid out. CurveStyleChanged is raised
        /// with the requested style.
        /// </summary>
        private void SetCurveStyle(CurveStyle style)
        {
            if (curveStyle == CurveStyle.Maximized && this.maximizedCurve.Curve != null)
            {
                CurveContainer_ButtonClicked(this.maximizedCurve,
                    new ButtonEventArgs(this.maximizedCurve.Curve.Parameter.Name,
                    ButtonEventArgs.ButtonType.Max));
            }

            EnableZoomControl(this.ctrlGraphicZoomOffset, false);
            EnableZoomControl(OutZoomControl, false);

            this.curveStyle = style;
            switch (this.curveStyle)
            {
                case CurveStyle.Summary:                    
                    ShowSummary();                    
                    break;
                case CurveStyle.Grid:
                    // In Grid mode the visible set is recomputed and rows are resized.
                    // VisibleCurveChanged is then raised with every curve name, not only the rows
                    // on screen, and each curve is sent a Runtime display mode.
                    curveStyle = CurveStyle.Grid;
                    CurveContainer_Scroll(null, null);
                    this.AverageRowsHeight();
                    List<string> curveIds = this.mapCurves.Keys.ToList();
                    if (VisibleCurveChanged != null)
                    {
                        VisibleCurveChanged(this, new VisibleCurveEventArgs(curveIds));
                    }
                    foreach (var curveid in curveIds)
                    {
                        if (DisplayModeChanged != null)
                        {
                            DisplayModeChanged(this, new CurveDisplayMode(curveid, CurveDisplayMode.DisplayMode.Runtime));
                        }
                    }

                    break;
                case CurveStyle.Maximized:
                    // The maximized view was filled by the Max button before this style was set,
                    // so only layout is left to do.
                    backPanel_SizeChanged(null, null);
                    break;
            }
            if (CurveStyleChanged != null)
            {
                CurveStyleChanged(this, new CurveStyleEventArgs(style));
            }
        }

        /// <summary>
        /// Runs for any style. When Summary is current it hands every grid curve, the back colour
        /// and the container's BaseLineStyle to the summary view and reports all names as visible.
        /// Otherwise it detaches and clears the summary, recomputes the grid's visible set and
        /// sends Runtime for each curve that has a Curve set. Layout is redone in both cases.
        /// </summary>
        private void ShowSummary()
        {
            if (curveStyle == CurveStyle.Summary)
            {

                lock (this.mapCurves)
                {
                    this.summaryCurve.BackColor = this.BackColor;
                    this.summaryCurve.SetCurves(this.mapCurves.Values);
                    this.summaryCurve.BaseLineStyle = this.BaseLineStyle;
                    // Any earlier subscription is removed first, so the handler is attached only
                    // once however often Summary is entered.
                    this.summaryCurve.ButtonClicked -= new EventHandler<ButtonEventArgs>(CurveContainer_ButtonClicked);
                    this.summaryCurve.ButtonClicked += new EventHandler<ButtonEventArgs>(CurveContainer_ButtonClicked);
                    if (VisibleCurveChanged != null)
                    {
                        VisibleCurveChanged(this, new VisibleCurveEventArgs(mapCurves.Keys.ToList()));
                    }
                }
            }
            else
            {
                // Removing a handler that was never attached does nothing, so this line is
                // harmless when Summary was never shown.
                this.summaryCurve.ButtonClicked -= new EventHandler<ButtonEventArgs>(CurveContainer_ButtonClicked);
                this.summaryCurve.Clear();
                CurveContainer_Scroll(null, null);
                foreach (var item in this.mapCurves.Values)
                {
                    if (DisplayModeChanged != null && item.Curve != null)
                    {
                        DisplayModeChanged(this,
                            new CurveDisplayMode(item.Curve.Parameter.Name,
                            CurveDisplayMode.DisplayMode.Runtime));
                    }
                }
            }
            this.backPanel_SizeChanged(null, null);
        }

        /// <summary>
        /// The control is bound to the view GetActivedCurve returns and is placed just under the
        /// base-line button, spanning the back panel's width minus its padding. The height of 40
        /// set here is what the layout formulas subtract.
        /// </summary>
        private void ShowGraphicZoomOffsetControl()
        {
            ctrlGraphicZoomOffset.GraphicDisplay = GetActivedCurve();
            ctrlGraphicZoomOffset.Size = new Size(445, 40);
            ctrlGraphicZoomOffset.Left = backPanel.Left + ctrlGraphicZoomOffset.Padding.Left;
            ctrlGraphicZoomOffset.Top = this.baseLineButton.Bottom + ctrlGraphicZoomOffset.Padding.Top;
            ctrlGraphicZoomOffset.Width = backPanel.Width - ctrlGraphicZoomOffset.Padding.Left
                - ctrlGraphicZoomOffset.Padding.Right;
            ctrlGraphicZoomOffset.Visible = true;
            this.ctrlGraphicZoomOffset.BringToFront();
        }

        /// <summary>
        /// A zero size makes LocateBaseLine and the tab height formulas reserve no space for the
        /// control.
        /// </summary>
        private void HideGraphicZoomOffsetControl()
        {
            this.ctrlGraphicZoomOffset.GraphicDisplay = null;
            this.ctrlGraphicZoomOffset.Size = new Size(0, 0);
            this.ctrlGraphicZoomOffset.Visible = false;
        }

        /// <summary>
        /// Sets all six zoom and offset buttons to the same state; a null control is skipped.
        /// </summary>
        private void EnableZoomControl(GraphicZoomOffsetControl zoomControl, bool enabled)
        {
            if (zoomControl != null)
            {
                zoomControl.SetButtonEnabled(GraphicZoomOffsetControlButtons.BasePointButton, enabled);
                zoomControl.SetButtonEnabled(GraphicZoomOffsetControlButtons.RecoverButton, enabled);
                zoomControl.SetButtonEnabled(GraphicZoomOffsetControlButtons.ZoomInXButton, enabled);
                zoomControl.SetButtonEnabled(GraphicZoomOffsetControlButtons.ZoomInYButton, enabled);
                zoomControl.SetButtonEnabled(GraphicZoomOffsetControlButtons.ZoomOutXButton, enabled);
                zoomControl.SetButtonEnabled(GraphicZoomOffsetControlButtons.ZoomOutYButton, enabled);
            }
        }


        /// <summary>
        /// Converts the track-bar position to a fraction of its range; for example, Value 40 on the
        /// 0 to 100 range gives 0.4. The summary view gets 0 while the bar is disabled, but the
        /// maximized and grid views always get the fraction. Each view is redrawn only when it
        /// belongs to the current style.
        /// </summary>
        void baseLineTrackBar_ValueChanged(object sender, EventArgs e)
        {
            float value = (1.0f * this.baseLineTrackBar.Value) / (this.baseLineTrackBar.Maximum - this.baseLineTrackBar.Minimum);

            if (baseLineTrackBar.Enabled)
            {
                summaryCurve.BaseLine = value;
            }
            else
            {
                summaryCurve.BaseLine = 0;
            }

            if (this.CurveStyle == CurveStyle.Summary)
            {
                this.summaryCurve.Draw();
            }

            maximizedCurve.BaseLine = value;
            if (this.CurveStyle == CurveStyle.Maximized)
            {
                this.maximizedCurve.Draw();
            }

            foreach (var item in this.mapCurves.Keys)
            {
                this.mapCurves[item].BaseLine = value;
                if (curveStyle == CurveStyle.Grid)
                {
                    this.mapCurves[item].Draw();
                }
            }
        }

        /// <summary>
        /// Toggles the track bar, shows "x" while it is enabled and "√" while it is disabled, and
        /// copies that flag into ShowBaseLine of the maximized curve and of every grid curve. It
        /// then reruns the value handler so the summary base line drops to 0 or comes back.
        /// </summary>
        void baseLineButton_Click(object sender, EventArgs e)
        {
            this.baseLineTrackBar.Enabled = !this.baseLineTrackBar.Enabled;
            this.baseLineButton.Text = this.baseLineTrackBar.Enabled ? "x" : "√";

            if (this.maximizedCurve.Curve != null)
            {
                this.maximizedCurve.Curve.ShowBaseLine = this.baseLineTrackBar.Enabled;
            }

            foreach (var item in this.mapCurves.Keys)
            {
                // A name added without SetCurve has a null Curve here and is skipped.
                if (this.mapCurves[item].Curve != null)
                {
                    this.mapCurves[item].Curve.ShowBaseLine = this.baseLineTrackBar.Enabled;
                }
            }

            baseLineTrackBar_ValueChanged(null, null);
        }

        /// <summary>
        /// The base line is placed before AverageRowsHeight so the button position is current when
        /// the heights are computed.
        /// </summary>
        void backPanel_SizeChanged(object sender, EventArgs e)
        {
            this.LocateBaseLine();
            this.AverageRowsHeight();
        }

        /// <summary>
        /// Moves the TabControl up and left by its page offsets and widens it by twice the left
        /// offset. This pushes the tab strip and side borders outside the back panel, so pages are
        /// switched only through SelectedTab. The height then leaves room for the base-line row
        /// and, in Maximized and Summary, the zoom control.
        /// </summary>
        private void AverageRowsHeight()
        {
            Rectangle rect = tabControl.DisplayRectangle;
            tabControl.Top = -rect.Top;
            tabControl.Left = -rect.Left;
            tabControl.Width = backPanel.ClientSize.Width + 2 * rect.Left;


            TabPage tabPage = null;
            TableLayoutPanel tablePanel = null;
            if (this.CurveStyle == CurveStyle.Maximized)
            {
                //最大化状态下的放大、偏移控制部件，回放状态才可显示，暂停时实时触发此函数
                tabPage = tabControl.TabPages[maximizedCurvePage];
                tablePanel = this.maximizedCurveTablePanel;
                
                // The zoom control is sized before the height formula below reads its Height, and
                // placed again after LocateBaseLine, because its Top follows the base-line
                // button's new Bottom.
                if (this.OperationType == OperationType.Replay)
                {
                    this.ShowGraphicZoomOffsetControl();
                }
                else
                {
                    HideGraphicZoomOffsetControl();
                }
                // 控制图形的选项卡大小调整
                tabControl.Height = this.backPanel.ClientSize.Height + rect.Top
                    + tabControl.Margin.Size.Height - baseLineButton.Height
                    - ctrlGraphicZoomOffset.Height - ctrlGraphicZoomOffset.Padding.Top
                    - ctrlGraphicZoomOffset.Padding.Bottom;

                // 基线
                this.LocateBaseLine();
                if (this.OperationType == OperationType.Replay)
                {
                    this.ShowGraphicZoomOffsetControl();
                }
                else
                {
                    HideGraphicZoomOffsetControl();
                }
            }
            else if (this.CurveStyle == CurveStyle.Summary)
            {
                tabPage = tabControl.TabPages[summaryCurvePage];
                tablePanel = this.summaryCurveTablePanel;

                // In Summary the zoom control is shown in every operation type, unlike Maximized,
                // which shows it only during Replay.
                this.ShowGraphicZoomOffsetControl();

                // 控制图形的选项卡大小调整
                tabControl.Height = this.backPanel.ClientSize.Height + rect.Top
                    + tabControl.Margin.Size.Height - baseLineButton.Height
                    - ctrlGraphicZoomOffset.Height - ctrlGraphicZoomOffset.Padding.Top
                    - ctrlGraphicZoomOffset.Padding.Bottom;

                // 基线
                this.LocateBaseLine();


                this.ShowGraphicZoomOffsetControl();
            }
            else
            {
                tabPage = tabControl.TabPages[gridCurvePage];
                tablePanel = this.gridCurveTablePanel;
                HideGraphicZoomOffsetControl();

                // 控制图形的选项卡大小调整
                tabControl.Height = this.backPanel.ClientSize.Height + rect.Top
                    + tabControl.Margin.Size.Height - baseLineButton.Height;

                // 基线
                this.LocateBaseLine();
            }

            tabControl.SelectedTab = tabPage;

            tablePanel.SuspendLayout();
            tablePanel.Width = tabControl.DisplayRectangle.Width;
            // In Grid the table is made RowStyles.Count / TopCurveCount pages tall. For example, 5
            // rows, TopCurveCount 3 and a 600-pixel page give 1000 pixels. Each row gets an equal
            // percent weight of 0.2. When there are more rows than TopCurveCount, the width leaves
            // room for the page's vertical scroll bar.
            if (CurveStyle.Grid == this.CurveStyle)
            {
                if (tablePanel.RowStyles.Count > TopCurveCount)
                {
                    tablePanel.Width -= SystemInformation.VerticalScrollBarWidth;
                }
                tablePanel.Height = tablePanel.RowStyles.Count * tabControl.DisplayRectangle.Height / TopCurveCount;

                for (int i = 0; i < tablePanel.RowStyles.Count; i++)
                {
                    tablePanel.RowStyles[i].SizeType = SizeType.Percent;
                    tablePanel.RowStyles[i].Height = 1.0f / tablePanel.RowStyles.Count;
                }
            }
            else
            {
                // The maximized and summary panels hold a single view and just fill the page
                // height.
                tablePanel.Height = tabControl.DisplayRectangle.Height;
            }
            tablePanel.ResumeLayout(true);
        }

        /// <summary>
        /// Focus always goes to the grid panel, whichever panel raised the event.
        /// </summary>
        private void CurveTablePanel_MouseEnter(object sender, EventArgs e)
        {
            this.gridCurveTablePanel.Focus();
        }

        /// <summary>
        /// Every wheel event adds 10 to the grid panel's scroll value when its scroll bar is
        /// visible; the wheel direction in the event is not read.
        /// </summary>
        private void CurveTablePanel_MouseWheel(object sender, MouseEventArgs e)
        {
            if (this.gridCurveTablePanel.VerticalScroll.Visible)
            {
                this.gridCurveTablePanel.VerticalScroll.Value += 10;
            }
        }

        /// <summary>
        /// Puts the button at the bottom-right corner, raised by the zoom control's height, and
        /// spreads the track bar over the rest of that row. BringToFront keeps both above the
        /// TabControl they overlap.
        /// </summary>
        private void LocateBaseLine()
        {
            this.baseLineButton.Left = this.backPanel.ClientRectangle.Right - this.baseLineButton.Width;
            this.baseLineButton.Top = this.backPanel.ClientRectangle.Bottom - this.baseLineButton.Height
                - ctrlGraphicZoomOffset.Height;
            this.baseLineButton.BringToFront();


            this.baseLineTrackBar.Left = this.backPanel.ClientRectangle.Left;
            this.baseLineTrackBar.Top = this.baseLineButton.Top;
            this.baseLineTrackBar.Width = this.backPanel.ClientRectangle.Width - this.baseLineButton.Width;
            this.baseLineTrackBar.Height = this.baseLineButton.Height;
            this.baseLineTrackBar.BringToFront();
        }

        /// <summary>
        /// Summary always returns the summary view. Otherwise the active name must exist: Maximized
        /// returns the maximized view, and Grid returns that name's grid curve. Null is returned
        /// when no curve has been activated or the name has been removed.
        /// </summary>
        public IGraphicDisplay GetActivedCurve()
        {
            if (this.CurveStyle == CurveStyle.Summary)
            {
                return summaryCurve;
            }
            if (Exist(ActivedCurve))
            {
                if (CurveStyle.Maximized == this.CurveStyle)
                {
                    return this.maximizedCurve;
                }
                if (this.mapCurves.ContainsKey(ActivedCurve))
                {
                    return this.mapCurves[ActivedCurve];
                }
                return null;
            }
            return null;
        }

        /// <summary>
        /// Unknown names are ignored. Otherwise every grid curve is deactivated before the named
        /// one is activated, so at most one grid curve is marked active. The maximized view is
        /// activated each time as well.
        /// </summary>
        private void ActiveCurve(string name)
        {
            if (!Exist(name))
            {
                return;
            }

            lock (mapCurves)
            {
                foreach (var item in mapCurves.Keys)
                {
                    if (mapCurves[item].Actived)
                    {
                        mapCurves[item].Active(false);
                    }
                }

                ActivedCurve = name;
                mapCurves[name].Active(true);
                maximizedCurve.Active(true);
            }
        }
        #endregion

        #region IParameterMoveUpDown接口实现

        /// <summary>
        /// Returns false for a name that already exists. A new curve takes the row numbered after
        /// the current control count, gets its own percent row style and becomes the active curve.
        /// Its buttons are routed to CurveContainer_ButtonClicked, and layout is redone so row
        /// heights include it.
        /// </summary>
        public bool Add(string name)
        {
            lock (mapCurves)
            {
                if (Exist(name))
                {
                    return false; // 已存在
                }

                SingleCurve sc = new SingleCurve();
                sc.EnableButtons(false);

                this.mapCurves.Add(name, sc);
                sc.Control.Dock = DockStyle.Fill;

                gridCurveTablePanel.SuspendLayout();
                this.gridCurveTablePanel.Controls.Add(sc.Control, 0, this.gridCurveTablePanel.Controls.Count);
                gridCurveTablePanel.RowStyles.Add(new RowStyle(SizeType.Percent));
                gridCurveTablePanel.ResumeLayout(false);                

                ActiveCurve(name);

                SingleCurve curve = mapCurves[name];
                curve.ButtonClicked += new EventHandler<ButtonEventArgs>(CurveContainer_ButtonClicked);
                backPanel_SizeChanged(null, null);

                return true;
            }
        }
        /// <summary>
        /// The result tells only whether the name was added; what SetCurve and SetCoordinate return
        /// is not checked. A Runtime display mode is raised for the new curve.
        /// </summary>
        public bool Add(string name, ICurveProperty curve, ICoordinatesProperty coor)
        {
            if (Add(name))
            {
                this.SetCurve(name, curve);
                this.SetCoordinate(name, coor);
                if (DisplayModeChanged != null)
                {
                    DisplayModeChanged(this, new CurveDisplayMode(name, CurveDisplayMode.DisplayMode.Runtime));
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Raises Remove first, then drops out of Maximized if needed and takes the name out of the
        /// visible list. The row is then removed and each later control moves up one row. For
        /// example, removing row 1 of rows 0 to 3 moves rows 2 and 3 to rows 1 and 2. Finally the
        /// curve leaves the summary and the dictionary, and layout is redone.
        /// </summary>
        public bool Remove(string name)
        {
            lock (mapCurves)
            {
                if (!Exist(name))
                {
                    return false;
                }

                if(DisplayModeChanged != null)
                {
                    DisplayModeChanged(this, new CurveDisplayMode(name, CurveDisplayMode.DisplayMode.Remove));
                }

                if (curveStyle == CurveStyle.Maximized && this.maximizedCurve.Curve != null)
                {
                    CurveContainer_ButtonClicked(this.maximizedCurve,
                        new ButtonEventArgs(this.maximizedCurve.Curve.Parameter.Name,
                        ButtonEventArgs.ButtonType.Max));
                }

                if (visibleCurves.Contains(name))
                {
                    visibleCurves.Remove(name);
                    if (VisibleCurveChanged != null)
                    {
                        VisibleCurveChanged(this, new VisibleCurveEventArgs(visibleCurves));
                    }
                }

                mapCurves[name].ButtonClicked -= CurveContainer_ButtonClicked;

                gridCurveTablePanel.SuspendLayout();
                TableLayoutPanelCellPosition cellPosition = gridCurveTablePanel.GetCellPosition(mapCurves[name].Control);
                // The row style is removed before the loop, so RowStyles.Count is already the new
                // row count when the loop moves controls up.
                gridCurveTablePanel.RowStyles.RemoveAt(cellPosition.Row);


                gridCurveTablePanel.Controls.Remove(mapCurves[name].Control);
                Control ctrl;

                for (int i = cellPosition.Row; i < gridCurveTablePanel.RowStyles.Count; i++)
                {
                    ctrl = gridCurveTablePanel.GetControlFromPosition(0, i + 1);
                    if (ctrl != null)
                    {
                        gridCurveTablePanel.SetCellPosition(ctrl, new TableLayoutPanelCellPosition(0, i));
                    }
                }
                gridCurveTablePanel.ResumeLayout(true);


                this.summaryCurve.Remove(mapCurves[name]);
                mapCurves.Remove(name);
                backPanel_SizeChanged(null, null);
                return true;
            }
        }

        /// <summary>
        /// Resets the maximized and every grid coordinate system, and zeroes the stored window that
        /// CancelViewAll restores.
        /// </summary>
        public void ResetCoordinate()
        {
            lock (mapCurves)
            {
                this.maximizedCurve.ResetCoordinate();
                foreach (var item in this.mapCurves.Keys)
                {
                    this.mapCurves[item].ResetCoordinate();
                }
                restoredMinTime = restoredMaxTime = 0L;
            }
        }

        /// <summary>
        /// Returns a new list, so callers can keep it while curves are added or removed.
        /// </summary>
        public List<string> GetAllCurves()
        {
            lock (mapCurves)
            {
                return this.mapCurves.Keys.ToList();
            }
        }

        /// <summary>
        /// Switches to Grid first, which also leaves Maximized through SetCurveStyle, and then
        /// empties the grid panel, its row styles, the summary view and the dictionary.
        /// </summary>
        public void ClearAll()
        {
            if (this.CurveStyle != CurveStyle.Grid)
            {
                this.CurveStyle = CurveStyle.Grid;
            }
            lock (mapCurves)
            {
                gridCurveTablePanel.SuspendLayout();
                gridCurveTablePanel.Controls.Clear();
                gridCurveTablePanel.RowStyles.Clear();
                gridCurveTablePanel.ResumeLayout();

                summaryCurve.Clear();
                mapCurves.Clear();
                this.gridCurveTablePanel.Invalidate();
            }
        }

        /// <summary>
        /// Null and empty names always count as missing.
        /// </summary>
        public bool Exist(string name)
        {
            lock (mapCurves)
            {
                if (string.IsNullOrEmpty(name))
                {
                    return false;
                }
                if (!mapCurves.ContainsKey(name))
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// 设置某项曲线的显示样式，
        /// </summary>
        /// <param name="name"></param>
        /// <param name="curve"></param>
        /// <returns></returns>
        public bool SetCurve(string name, ICurveProperty curve)
        {
            lock (mapCurves)
            {
                if (!Exist(name) || curve == null)
                {
                    return false;
                }
                // The curve must describe a parameter with the same name as its key; otherwise
                // nothing changes and false is returned.
                if (name != curve.Parameter.Name)
                {
                    return false;
                }

                this.mapCurves[name].SetCurve(curve, false);                

                // When this name is the one maximized, the maximized view gets the new curve too,
                // so both views stay alike.
                if(this.maximizedCurve.Curve!=null && name == maximizedCurve.Curve.Parameter.Name)
                {
                    maximizedCurve.SetCurve(curve, true);
                }

                // The first curve set while BaseLineStyle is null supplies the container's
                // base-line style, copied field by field. Later curves do not change it.
                if (BaseLineStyle == null)
                {
                    BaseLineStyle = new LineStyle(curve.BaseLineStyle.Width,
                        curve.BaseLineStyle.Color, curve.BaseLineStyle.DashStyle);
                }

                return true;
            }
        }


        /// <summary>
        /// In Grid and Maximized a click for an unknown name is dropped, and a known name becomes
        /// the active curve. Summary clicks skip that check because the summary view is not keyed
        /// by a single grid name.
        /// </summary>
        private void CurveContainer_ButtonClicked(object sender, ButtonEventArgs e)
        {
            if (this.CurveStyle != CurveStyle.Summary)
            {
                if (!Exist(e.CurveName))
                {
                    return;
                }

                ActiveCurve(e.CurveName);
            }


            switch (e.Button)
            {
                case ButtonEventArgs.ButtonType.SelectedPoint:
                    // Picking a point disables every zoom button and then enables only the
                    // base-point button, on both the inner and the outer zoom control.
                    EnableZoomControl(this.ctrlGraphicZoomOffset, false);
                    this.ctrlGraphicZoomOffset.SetButtonEnabled(
                        GraphicZoomOffsetControlButtons.BasePointButton, true);
                    if(OutZoomControl != null)
                    {
                        EnableZoomControl(OutZoomControl, false);
                        OutZoomControl.SetButtonEnabled(GraphicZoomOffsetControlButtons.BasePointButton, true);
                    }
                    break;
                case ButtonEventArgs.ButtonType.SetBasePoint:
                case ButtonEventArgs.ButtonType.UnsetBasePiont:
                    // Setting a base point enables all zoom buttons; unsetting disables them.
                    bool enabled = e.Button == ButtonEventArgs.ButtonType.SetBasePoint;

                    EnableZoomControl(this.ctrlGraphicZoomOffset, enabled);
                    if (OutZoomControl != null)
                    {
                        EnableZoomControl(OutZoomControl, enabled);
                    }
                    break;
                case ButtonEventArgs.ButtonType.MoveLeft:
                case ButtonEventArgs.ButtonType.MoveRight:
                    SingleCurve curve = null;

                    // Moving applies only to the maximized view. In Grid both directions break out
                    // without moving, and Summary has no single curve to move.
                    if (this.CurveStyle == CurveStyle.Maximized)
                    {
                        curve = maximizedCurve;
                    }
                    else if (CurveStyle.Grid == this.CurveStyle)
                    {
                        curve = mapCurves[e.CurveName];
                    }
                    else
                    {
                        break;
                    }

                    if (e.Button == ButtonEventArgs.ButtonType.MoveLeft)
                    {
                        if (curve.Coordinate.MinTime <= 0 || CurveStyle.Grid == this.CurveStyle)
                        {
                            break;
                        }
                        // The shift is MoveOffset times 10^7 in the coordinate's time units. For
                        // example, MoveOffset 0.5 gives 5,000,000, and with MinTime 3,000,000 the
                        // span is cut to 3,000,000 so MinTime stops at 0. Both ends move by the
                        // same span, keeping the window width.
                        long span = (long)(curve.Curve.MoveOffset * Math.Pow(10, 7));
                        if (curve.Coordinate.MinTime - span < 0)
                        {
                            span = curve.Coordinate.MinTime;
                        }
                        if (curve.Coordinate.MinTime >= span)
                        {
                            curve.Coordinate.MinTime -= span;
                            curve.Coordinate.MaxTime -= span;
                        }
                        // LookBack and then Stop are raised so the caller leaves live tracking and
                        // holds the moved window.
                        if (DisplayModeChanged != null)
                        {
                            DisplayModeChanged(this, new CurveDisplayMode(e.CurveName, CurveDisplayMode.DisplayMode.LookBack));
                            DisplayModeChanged(this, new CurveDisplayMode(e.CurveName, CurveDisplayMode.DisplayMode.Stop));
                        }
                    }
                    else
                    {
                        if (CurveStyle.Grid == this.CurveStyle)
                        {
                            break;
                        }
                        // Moving right has no upper clamp; MinTime and MaxTime both grow by the
                        // full span.
                        long span = (long)(curve.Curve.MoveOffset * Math.Pow(10, 7));
                        curve.Coordinate.MinTime += span;
                        curve.Coordinate.MaxTime += span;
                        if (DisplayModeChanged != null)
                        {
                            DisplayModeChanged(this, new CurveDisplayMode(e.CurveName, CurveDisplayMode.DisplayMode.LookBack));
                            DisplayModeChanged(this, new CurveDisplayMode(e.CurveName, CurveDisplayMode.DisplayMode.Stop));
                        }
                    }
                    break;
                case ButtonEventArgs.ButtonType.Max:
                    // Turning maximizing on records the grid cell and copies the grid curve's
                    // curve, coordinate, data and base line into the maximized view, then sets
                    // CurveStyle to Maximized. Turning it off clears the maximized view and
                    // returns to Grid.
                    maximizedCurve.Maximized = !maximizedCurve.Maximized;
                    if (maximizedCurve.Maximized)
                    {
                        this.maximizedPosition = this.gridCurveTablePanel.GetCellPosition(mapCurves[e.CurveName].Control);

                        this.maximizedCurve.SetCurve(this.mapCurves[e.CurveName].Curve, true);
                        this.maximizedCurve.Coordinate = this.mapCurves[e.CurveName].Coordinate;

                        // Data is copied only when the grid curve has items, taking the first and
                        // last item times as the range in Move mode.
                        int n = this.mapCurves[e.CurveName].Data.Count;
                        if (n > 0)
                        {
                            var items = this.mapCurves[e.CurveName].Data.Items;
                            this.maximizedCurve.UpdateData(items, items[0].Time, items[n - 1].Time, CurveFillMode.Move);
                        }

                        this.maximizedCurve.BaseLine = this.mapCurves[e.CurveName].BaseLine;
                        this.maximizedCurve.Draw();

                        this.CurveStyle = CurveStyle.Maximized;
                    }
                    else
                    {
                        this.maximizedCurve.ResetCoordinate();
                        this.maximizedCurve.Active(false);
                        this.maximizedCurve.SetCurve(null, false);
                        this.maximizedCurve.Coordinate = null;
                        this.CurveStyle = CurveStyle.Grid;
                    }

                    if (this.DisplayModeChanged != null)
                    {
                        DisplayModeChanged(this, new CurveDisplayMode(e.CurveName, CurveDisplayMode.DisplayMode.Runtime));
                    }
                    break;
                case ButtonEventArgs.ButtonType.LookBack:                   

                    if (DisplayModeChanged != null)
                    {
                        DisplayModeChanged(this, new CurveDisplayMode(e.CurveName, CurveDisplayMode.DisplayMode.LookBack));
                        DisplayModeChanged(this, new CurveDisplayMode(e.CurveName, CurveDisplayMode.DisplayMode.Stop));
                    }
                    break;
                // Only the inner zoom control is disabled here; the outer one is left as it is.
                case ButtonEventArgs.ButtonType.CancelLookBack:
                    // 取消倒看，返回到倒看前的时间点，并关闭倒看拖动条
                    this.EnableZoomControl(this.ctrlGraphicZoomOffset, false);

                    if (DisplayModeChanged != null)
                    {
                        DisplayModeChanged(this, new CurveDisplayMode(e.CurveName, CurveDisplayMode.DisplayMode.Runtime));
                    }
                    break;
                case ButtonEventArgs.ButtonType.ViewAll:
                    if(DisplayModeChanged != null)
                    {
                        DisplayModeChanged(this, new CurveDisplayMode(e.CurveName, CurveDisplayMode.DisplayMode.ViewAll));
                    }
                    break;
                case ButtonEventArgs.ButtonType.CancelViewAll:
                    // This restores the window recorded by the last Move-mode update of the
                    // maximized curve, or 0 and 0 after ResetCoordinate. It assumes the maximized
                    // curve is updated only when its Coordinate is set.
                    if (maximizedCurve.Coordinate != null)
                    {
                        maximizedCurve.Coordinate.MinTime = this.restoredMinTime;
                        maximizedCurve.Coordinate.MaxTime = this.restoredMaxTime;
                    }

                    // The grid curve of the clicked name gets the same restored window as the
                    // maximized view.
                    this.mapCurves[e.CurveName].Coordinate.MinTime = this.restoredMinTime;
                    this.mapCurves[e.CurveName].Coordinate.MaxTime = this.restoredMaxTime;                    

                    if (DisplayModeChanged != null)
                    {
                        DisplayModeChanged(this, new CurveDisplayMode(e.CurveName, CurveDisplayMode.DisplayMode.Runtime));
                    }
                    break;
                case ButtonEventArgs.ButtonType.Selected:                
                    break;
            }


        }

        /// <summary>
        /// Returns false for unknown names, and true once the coordinate is stored; a null
        /// coordinate is accepted for a known name.
        /// </summary>
        public bool SetCoordinate(string name, ICoordinatesProperty coor)
        {
            lock (mapCurves)
            {
                if (!Exist(name) && coor == null)
                {
                    return false;
                }
                if (!Exist(name))
                {
                    return false;
                }
                this.mapCurves[name].Coordinate = coor;
            }
            return true;
        }

        /// <summary>
        /// Only works in Grid. The named row swaps places with the row above, and the page then
        /// scrolls up by one row height, clamped at the minimum. For example, 4 rows on an
        /// 800-pixel display give a 200-pixel step. True is returned even when the curve is already
        /// in the top row.
        /// </summary>
        private bool MoveUp(string name)
        {
            if (this.CurveStyle != CurveStyle.Grid)
            {
                return false;
            }
            lock (mapCurves)
            {
                if (!Exist(name))
                {
                    return false;
                }

                // 获取曲线位置
                TableLayoutPanelCellPosition cellPosition = this.gridCurveTablePanel.GetCellPosition(this.mapCurves[name].Control);
                if (cellPosition.Row - 1 >= 0)
                {
                    gridCurveTablePanel.SuspendLayout();
                    // 交换位置
                    Control ctl = gridCurveTablePanel.GetControlFromPosition(cellPosition.Column, cellPosition.Row - 1);
                    gridCurveTablePanel.SetRow(ctl, cellPosition.Row);
                    gridCurveTablePanel.SetRow(mapCurves[name].Control, cellPosition.Row - 1);

                    gridCurveTablePanel.ResumeLayout(true);
                }                

                Rectangle displayRect = this.tabControl.TabPages[gridCurvePage].DisplayRectangle;
                int rowHeight = displayRect.Height / gridCurveTablePanel.RowStyles.Count;

                if (this.tabControl.TabPages[gridCurvePage].VerticalScroll.Value >= rowHeight)
                {
                    this.tabControl.TabPages[gridCurvePage].VerticalScroll.Value -= rowHeight;
                }
                else
                {
                    this.tabControl.TabPages[gridCurvePage].VerticalScroll.Value = this.tabControl.TabPages[gridCurvePage].VerticalScroll.Minimum;
                }
                CurveContainer_Scroll(null, null);

                return true;
            }
        }

        /// <summary>
        /// Same as MoveUp but swaps with the row below and scrolls down by one row height, clamped
        /// at the scroll maximum.
        /// </summary>
        private bool MoveDown(string name)
        {
            if (this.CurveStyle != CurveStyle.Grid)
            {
                return false;
            }
            lock (mapCurves)
            {
                if (!Exist(name))
                {
                    return false;
                }

                TableLayoutPanelCellPosition cellPosition = this.gridCurveTablePanel.GetCellPosition(this.mapCurves[name].Control);
                if (cellPosition.Row + 1 < gridCurveTablePanel.RowStyles.Count)
                {
                    gridCurveTablePanel.SuspendLayout();

                    Control ctl = gridCurveTablePanel.GetControlFromPosition(cellPosition.Column, cellPosition.Row + 1);
                    gridCurveTablePanel.SetRow(ctl, cellPosition.Row);
                    gridCurveTablePanel.SetRow(mapCurves[name].Control, cellPosition.Row + 1);
                    gridCurveTablePanel.ResumeLayout(true);
                }

                Rectangle displayRect = this.tabControl.TabPages[gridCurvePage].DisplayRectangle;
                int rowHeight = displayRect.Height / gridCurveTablePanel.RowStyles.Count;

                if (this.tabControl.TabPages[gridCurvePage].VerticalScroll.Value + rowHeight <= this.tabControl.TabPages[gridCurvePage].VerticalScroll.Maximum)
                {
                    this.tabControl.TabPages[gridCurvePage].VerticalScroll.Value += rowHeight;
                }
                else
                {
                    this.tabControl.TabPages[gridCurvePage].VerticalScroll.Value = this.tabControl.TabPages[gridCurvePage].VerticalScroll.Maximum;
                }
                CurveContainer_Scroll(null, null);

                return true;
            }
        }

        /// <summary>
        /// In Maximized the maximized view's times are returned whatever name is passed, as long as
        /// that name exists. Otherwise the named grid curve's first and last update times and its
        /// window are returned. The ref values are left unchanged when false is returned.
        /// </summary>
        public bool GetCurveTime(string name,
            ref long startTime,
            ref long curTime,
            ref long minTime,
            ref long maxTime)
        {
            if (this.Exist(name))
            {
                SingleCurve curve = null;
                if (CurveStyle.Maximized == this.CurveStyle)
                {
                    curve = this.maximizedCurve;
                }
                else
                {
                    curve = this.mapCurves[name];
                }

                if (curve != null)
                {
                    startTime = curve.Coordinate.FirstUpdateTime;
                    curTime = curve.Coordinate.LastUpdateTime;
                    minTime = curve.Coordinate.MinTime;
                    maxTime = curve.Coordinate.MaxTime;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Clears the named grid curve. The maximized view is cleared whenever it holds a curve,
        /// even one with another name.
        /// </summary>
        public void Clear(string name)
        {
            lock (mapCurves)
            {
                if (Exist(name))
                {
                    mapCurves[name].ClearData();
                    if (this.maximizedCurve.Curve != null)
                    {
                        this.maximizedCurve.ClearData();
                    }
                }
            }
        }

        #endregion

        #region...
        /// <summary>
        /// Null or empty input does nothing. Otherwise the first and last items' times become the
        /// begin and end of the update.
        /// </summary>
        public void Update(string name, ICollection<IDataItem> dataItems, CurveFillMode fillMode)
        {
            if (dataItems == null || dataItems.Count <= 0)
            {
                return;
            }
            IDataItem firstItem = dataItems.First();
            IDataItem lastItem = dataItems.Last();

            Update(name, dataItems, firstItem.Time, lastItem.Time, fillMode);
        }
        /// <summary>
        /// 从数据采集系统中获取数据，然后更新曲线显示，填充模式
        /// </summary>
        /// <param name="name"></param>
        /// <param name="beginTime">传入的开始时间，即上一帧数据的结束时间</param>
        /// <param name="endTime">统筹得到的带游标结束时间</param>
        /// <param name="fillMode"></param>
        public void Update(string name, ICollection<IDataItem> dataItems, long beginTime,
            long endTime, CurveFillMode fillMode)
        {
            if (!Exist(name))
            {
                return;
            }

            // While a curve is maximized, its data goes to both the maximized view and its grid
            // curve, so the grid is current when maximizing ends. Each Move-mode update also
            // records the window that CancelViewAll restores.
            if (this.CurveStyle == CurveStyle.Maximized
                && this.maximizedCurve.Curve != null && name == maximizedCurve.Curve.Parameter.Name)
            {
                this.maximizedCurve.UpdateData(dataItems, beginTime, endTime, fillMode);
                if (fillMode == CurveFillMode.Move)
                {
                    restoredMinTime = maximizedCurve.Coordinate.MinTime;
                    restoredMaxTime = maximizedCurve.Coordinate.MaxTime;
                    restoredStartTime = maximizedCurve.Coordinate.FirstUpdateTime;
                }

                this.mapCurves[name].UpdateData(dataItems, beginTime, endTime, fillMode);
            }
            else
            {
                this.mapCurves[name].UpdateData(dataItems, beginTime, endTime, fillMode);
            }
        }

        /// <summary>
        /// Grid repaints only the names in visibleCurves, skipping any that were removed since the
        /// list was built.
        /// </summary>
        public void Draw()
        {
            switch (this.CurveStyle)
            {
                case CurveStyle.Summary:
                    this.summaryCurve.Draw();
                    break;
                case CurveStyle.Grid:
                    foreach (string item in visibleCurves)
                    {
                        if (Exist(item))
                        {
                            mapCurves[item].Draw();
                        }
                    }
                    break;
                case CurveStyle.Maximized:
                    this.maximizedCurve.Draw();
                    break;
            }
        }

        /// <summary>
        /// 通过当前的时间刷新曲线
        /// 从页面渲染的角度上将页面刷新时间改为在curveTable线程中实现
        /// </summary>        
        public void Draw(string name)
        {
            // In Summary the whole summary view is repainted whatever name is given. In Maximized
            // nothing happens unless the name is the maximized one.
            switch (this.CurveStyle)
            {
                case CurveStyle.Summary:
                    this.summaryCurve.Draw();
                    break;
                case CurveStyle.Grid:
                    if (Exist(name))
                    {
                        this.mapCurves[name].Draw();
                    }
                    break;
                case CurveStyle.Maximized:
                    if (this.maximizedCurve.Curve != null && name == maximizedCurve.Curve.Parameter.Name)
                    {
                        this.maximizedCurve.Draw();
                    }
                    break;
            }
        }

        /// <summary>
        /// Null or empty input does nothing; otherwise the items' first and last times are used as
        /// the range.
        /// </summary>
        public void Draw(string name, ICollection<IDataItem> dataItems, CurveFillMode fillMode)
        {
            if (dataItems == null || dataItems.Count <= 0)
            {
                return;
            }
            IDataItem firstItem = dataItems.First();
            IDataItem lastItem = dataItems.Last();
            Draw(name, dataItems, firstItem.Time, lastItem.Time, fillMode);
        }

        public void Draw(string name, ICollection<IDataItem> dataItems,
            long beginTime, long endTime, CurveFillMode fillMode)
        {
            // Data is stored before painting, so the redraw uses the new items.
            this.Update(name, dataItems, beginTime, endTime, fillMode);
            this.Draw(name);
        }

        /// <summary>
        /// 使能按钮，如：最大化按钮
        /// </summary>
        /// <param name="enabled"></param>
        public void EnableButtons(bool enabled)
        {
            // The maximized view's buttons follow the same flag as every grid curve's buttons.
            this.maximizedCurve.EnableButtons(enabled);
            lock (mapCurves)
            {
                foreach (var item in mapCurves.Keys)
                {
                    mapCurves[item].EnableButtons(enabled);
                }
            }
        }

        /// <summary>
        /// 设置基准按钮的样式
        /// </summary>
        /// <param name="style"></param>
        /// <returns></returns>
        public int SetBasePointButtonStyle(ButtonStyle style)
        {
            // Returns -1 for null and 0 otherwise. A new ButtonStyle is built from the given
            // style's font, text, padding and colour, and only its text is passed to the zoom
            // control.
            if (style == null)
            {
                return -1;
            }
            else
            {
                this.basePointButtonStyle = new ButtonStyle(style.Font, style.Text,
                    style.Padding, style.BackColor);
                ctrlGraphicZoomOffset.BasePointBtnText = basePointButtonStyle.Text;
            }

            return 0;
        }

        /// <summary>
        /// 设置恢复按钮样式
        /// </summary>
        /// <param name="style"></param>
        /// <returns></returns>
        public int SetRecoverButtonStyle(ButtonStyle style)
        {
            // Same as SetBasePointButtonStyle, for the recover button's text.
            if (style == null)
            {
                return -1;
            }
            else
            {
                this.recoverButtonStyle = new ButtonStyle(style.Font, style.Text,
                    style.Padding, style.BackColor);
                ctrlGraphicZoomOffset.RecoverBtnText = recoverButtonStyle.Text;
            }

            return 0;
        }

        /// <summary>
        /// 设置每条曲线的放大环境
        /// </summary>
        /// <param name="maxTimesX">横坐标的最大放大倍数</param>
        /// <param name="maxTimesY">纵坐标的最大放大倍数</param>
        /// <returns></returns>
        public int SetMaxZoomTimes(int maxTimesX, int maxTimesY)
        {
            // Applies the limits in order to the summary, the maximized view and each grid curve,
            // and stops at the first non-zero code. Views updated before the failure keep the new
            // limits.
            int errorCode = 0;
            errorCode = this.summaryCurve.SetMaxZoomTimes(maxTimesX, maxTimesY);
            if (errorCode != 0)
            {
                return errorCode;
            }
            errorCode = this.maximizedCurve.SetMaxZoomTimes(maxTimesX, maxTimesY);
            if (errorCode != 0)
            {
                return errorCode;
            }

            lock (mapCurves)
            {
                foreach (var item in this.mapCurves.Keys)
                {
                    errorCode = this.mapCurves[item].SetMaxZoomTimes(maxTimesX, maxTimesY);
                    if (errorCode != 0)
                    {
                        return errorCode;
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Applies the style to the summary and to every view that has a curve, and always returns
        /// 0. The container's BaseLineStyle property is left unchanged, and ShowSummary assigns
        /// that property to the summary each time Summary is entered.
        /// </summary>
        public int SetBaseLineStyle(LineStyle lineStyle)
        {
            this.summaryCurve.BaseLineStyle = lineStyle;
            if (this.maximizedCurve.Curve != null)
            {
                this.maximizedCurve.Curve.BaseLineStyle = lineStyle;
            }

            lock (this.mapCurves)
            {
                foreach (var item in this.mapCurves.Keys)
                {
                    if (this.mapCurves[item].Curve != null)
                    {
                        this.mapCurves[item].Curve.BaseLineStyle = lineStyle;
                    }
                }
            }
            return 0;
        }

        public int SetZoomLineStyle(LineStyle lineStyle)
        {
            // Same pattern as SetBaseLineStyle for the zoom line, always returning 0.
            this.summaryCurve.ZoomLineStyle = lineStyle;
            if (this.maximizedCurve.Curve != null)
            {
                this.maximizedCurve.Curve.ZoomLineStyle = lineStyle;
            }

            lock (this.mapCurves)
            {
                foreach (var item in this.mapCurves.Keys)
                {
                    if (this.mapCurves[item].Curve != null)
                    {
                        this.mapCurves[item].Curve.ZoomLineStyle = lineStyle;
                    }
                }
            }
            return 0;
        }
        #endregion

        #region IParameterMoveUpDown 接口实现        
        /// <summary>
        /// Moves the active curve; returns 0 on success and 1 when the style is not Grid or no
        /// valid curve is active.
        /// </summary>
        public int MoveUp()
        {
            return MoveUp(ActivedCurve) ? 0 : 1;
        }


        /// <summary>
        /// Same as MoveUp, downwards: 0 on success, 1 when the style is not Grid or no valid curve
        /// is active.
        /// </summary>
        public int MoveDown()
        {
            return MoveDown(ActivedCurve) ? 0 : 1;
        }
        #endregion // IParameterMoveUpDown

        #endregion
    }
}
