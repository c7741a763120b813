/*
 * Shows parameter data as curves inside a host panel by wrapping a CurveContainer and feeding it
 * items from DataManagement. The container reports user actions through events for visible curves,
 * display modes and style changes. This class records the first two in visibleCurves and
 * displayModes and re-raises the third. Each Update walks the visible curves and chooses what data
 * to fetch from each curve's mode. It then either draws everything at once in summary style or
 * queues one thread-pool draw per curve. Start clears the recorded state and enables the buttons,
 * and Stop refreshes every curve once and disables them.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;

namespace VDS.RTDComponent
{
	internal class GraphicDisplay : DataDisplay, ICurveManagement
	{
		/// <summary>
		/// Owns the actual curve controls. Most ICurveManagement calls below are passed straight to
		/// it, with its bool results turned into 0 for success or -1 for failure.
		/// </summary>
		private CurveContainer curveContainer;
		/// <summary>
		/// Maps a curve name to its mode. A curve with no entry is treated as real-time by
		/// Update(object). It is locked because thread-pool draws read it.
		/// </summary>
		private Dictionary<string, CurveDisplayMode.DisplayMode> displayModes;		//显示模式集合
		/// <summary>
		/// Names the container last reported as visible. The list is replaced wholesale on each
		/// VisibleCurveChanged and locked while Update iterates it.
		/// </summary>
		private List<string> visibleCurves;											//可见曲线名称集合

		public OperationType OperationType
		{
			get { return this.curveContainer.OperationType; }
			set { this.curveContainer.OperationType = value; }
		}

		public CurveStyle CurveStyle
		{
			get { return this.curveContainer.CurveStyle; }
			set { this.curveContainer.CurveStyle = value; }
		}

#pragma warning disable 67
		public event EventHandler<CurveStyleEventArgs> CurveStyleChanged;
#pragma warning restore      

		public GraphicDisplay(DataManagement data, Panel container)
			: base(data, container)
		{
			this.curveContainer = new CurveContainer();
			this.displayModes = new Dictionary<string, CurveDisplayMode.DisplayMode>();
			this.visibleCurves = new List<string>();

			// Docking is off, so the control's size comes only from Container_SizeChanged, which
			// keeps it equal to the panel's client area.
			this.curveContainer.Control.Dock = DockStyle.None;
			this.curveContainer.DisplayModeChanged += new EventHandler<CurveDisplayMode>(curveContainer_DisplayModeChanged);
			this.curveContainer.CurveStyleChanged += new EventHandler<CurveStyleEventArgs>(curveContainer_CurveStyleChanged);
			this.curveContainer.VisibleCurveChanged += new EventHandler<VisibleCurveEventArgs>(curveContainer_VisibleCurveChanged);
			this.Container.Controls.Add(this.curveContainer.Control);
			this.Container.SizeChanged += new EventHandler(Container_SizeChanged);
		}

		private void curveContainer_VisibleCurveChanged(object sender, VisibleCurveEventArgs e)
		{
			// Clearing and refilling under the same lock that Update holds keeps an Update loop
			// from seeing a half-built list.
			lock (this.visibleCurves)
			{
				this.visibleCurves.Clear();
				foreach (string name in e.Names)
				{
					this.visibleCurves.Add(name);
				}
			}
		}

		private void curveContainer_CurveStyleChanged(object sender, CurveStyleEventArgs e)
		{
			if (this.CurveStyleChanged != null)
			{
				this.CurveStyleChanged(this, e);
			}
		}

		private void curveContainer_DisplayModeChanged(object sender, CurveDisplayMode e)
		{
			// A non-Stop mode is stored, overwriting any earlier one, and the curve is redrawn at
			// once on the calling thread. That draw reaches Update(object), which locks
			// displayModes again; this works because a thread may re-enter a lock it already
			// holds. A Stop mode removes the entry, so later updates for that curve take the
			// default real-time path.
			lock (this.displayModes)
			{
				if (e.Mode != CurveDisplayMode.DisplayMode.Stop)
				{
					if (this.displayModes.ContainsKey(e.CurveName))
						this.displayModes[e.CurveName] = e.Mode;
					else
						this.displayModes.Add(e.CurveName, e.Mode);

					this.Draw(e.CurveName);
				}
				else if (this.displayModes.ContainsKey(e.CurveName))
					this.displayModes.Remove(e.CurveName);
			}
		}

		private void Container_SizeChanged(object sender, EventArgs e)
		{
			this.curveContainer.Control.Size = this.Container.ClientSize;
		}

		/// <summary>
		/// Returns the live list itself, not a copy, so callers see later changes, and any change
		/// they make alters what Update draws.
		/// </summary>
		public override List<string> UpdatingParameterNameList
		{
			get
			{
				return this.visibleCurves;
			}
		}

		public override int Update()
		{
			lock (this.visibleCurves)
			{
				// In summary style, each visible curve's data is refreshed synchronously and the
				// container is drawn once at the end. Other styles queue one thread-pool draw per
				// curve, so Update returns before those draws finish.
				if (CurveStyle == CurveStyle.Summary)
				{
					foreach (string name in this.visibleCurves)
						this.Update(name);
					this.curveContainer.Draw();
				}
				else
				{
					// Queued work runs after the lock is released and reads displayModes under
					// its own lock.
					foreach (string name in this.visibleCurves)
						this.AsyncDraw(name);
				}
			}

			return 0;
		}

		private void AsyncDraw(string name)
		{
			ThreadPool.QueueUserWorkItem(new WaitCallback(Draw), name);
		}

		/// <summary>
		/// Runs on a thread-pool thread when queued by AsyncDraw, or directly from the mode-change
		/// handler. The object argument is always the curve name.
		/// </summary>
		private void Draw(object objParameter)
		{
			this.Update(objParameter);
			this.curveContainer.Draw((string)objParameter);
		}

        /// <summary>
        /// Refreshes one curve's data according to its recorded mode. GetCurveTime fills lastTime,
        /// updateTime, minTime and maxTime from the curve. When it returns false, the LookBack and
        /// real-time paths fetch nothing.
        /// </summary>
        private void Update(object objParameter)
        {

            //获得曲线名
            string name = (string)objParameter;
            //最后数据的时间
            long lastTime = -1;
            //最后更新时间
            long updateTime = 0;
            //时间轴最小时间
            long minTime = 0;
            //时间轴最大时间
            long maxTime = 0;
            //获取数据集合
            List<IDataItem> items = new List<IDataItem>();


            CurveDisplayMode.DisplayMode setMode;
            bool hasMode;
            // Only the lookup is locked; the data fetch below runs without holding displayModes.
            lock (this.displayModes)
            {
                hasMode = this.displayModes.TryGetValue(name, out setMode);
            }

            //若不包含曲线名，返回默认实时模式
            if (hasMode)
            {
                //设置的显示模式
                CurveDisplayMode.DisplayMode displayMode = setMode;

                switch (displayMode)
                {
                    //停止模式
                    case CurveDisplayMode.DisplayMode.Stop:
                        break;
                    //查看模式
                    case CurveDisplayMode.DisplayMode.ViewAll:
                        // ViewAll asks for items over a span of long.MaxValue and stretches
                        // whatever comes back to fit the axis.
                        this.DataManagement.GetDataItem2(name, long.MaxValue, items);
                        if (items.Count > 0)
                            this.curveContainer.Update(name, items, CurveFillMode.Stretch);
                        break;
                    //回翻模式
                    case CurveDisplayMode.DisplayMode.LookBack:
                        // LookBack fetches items between the axis minimum and the curve's update
                        // time. An empty result clears the curve rather than leaving old points
                        // drawn.
                        if (this.curveContainer.GetCurveTime(name, ref lastTime, ref updateTime, ref minTime, ref maxTime))
                        {
                            this.DataManagement.GetDataItem(name, minTime, updateTime, items);
                            if (items.Count > 0)
                                this.curveContainer.Update(name, items, CurveFillMode.Move);
                            else
                                this.curveContainer.Clear(name);
                        }
                        break;
                    //实时模式
                    case CurveDisplayMode.DisplayMode.Runtime:
                        if (this.curveContainer.GetCurveTime(name, ref lastTime, ref updateTime, ref minTime, ref maxTime))
                        {
                            //获得最新数据
                            this.DataManagement.GetDataItem2(name, maxTime - minTime, items);
                            if (items.Count > 0)
                                this.curveContainer.Update(name, items, CurveFillMode.Move);
                        }
                        break;
                }
            }
            else
            {
                //默认实时模式
                if (this.curveContainer.GetCurveTime(name, ref lastTime, ref updateTime, ref minTime, ref maxTime))
                {
                    //获得最新数据
                    this.DataManagement.GetDataItem2(name, maxTime - minTime, items);
                    if (items.Count > 0)
                        this.curveContainer.Update(name, items, CurveFillMode.Move);
                }
            }

        }

		/// <summary>
		/// Returns 0 when the container accepts the curve and -1 otherwise; CurveContainer.Add
		/// decides what counts as a refusal.
		/// </summary>
		public int AddCurve(string name, ICurveProperty curveProperty, ICoordinatesProperty coordinateProperty)
		{
			if (this.curveContainer.Add(name, curveProperty, coordinateProperty))
				return 0;
			return -1;
		}

		public int RemoveCurve(string name)
		{
			if (this.curveContainer.Remove(name))
				return 0;
			return -1;
		}

		public int ClearCurve()
		{
			this.curveContainer.ClearAll();
			return 0;
		}

		/// <summary>
		/// Curve and coordinate settings are applied only if the curve already exists. An unknown
		/// name returns -1 and changes nothing.
		/// </summary>
		public int SetCurve(string name, ICurveProperty curveProperty, ICoordinatesProperty coordinateProperty)
		{
			if (this.curveContainer.Exist(name))
			{
				this.curveContainer.SetCurve(name, curveProperty);
				this.curveContainer.SetCoordinate(name, coordinateProperty);
				return 0;
			}
			return -1;
		}

		public int SetBasePointButtonStyle(ButtonStyle style)
		{
			return this.curveContainer.SetBasePointButtonStyle(style);
		}

		public int SetRecoverButtonStyle(ButtonStyle style)
		{
			return this.curveContainer.SetRecoverButtonStyle(style);
		}

		public int SetMaxZoomTimes(int maxTimesX, int maxTimesY)
		{
			return this.curveContainer.SetMaxZoomTimes(maxTimesX, maxTimesY);
		}

		public int SetZoomInOutTimes(int TimesX, int TimesY)          //设置曲线按钮缩放倍数
		{
			// Zoom-out is the reciprocal of zoom-in, so TimesX 2 gives factors 2 and 0.5. An
			// argument of 0 gives an infinite double rather than an exception, because 1d makes
			// this floating-point division.
			this.curveContainer.CtrlGraphicZoomOffset.RTDControl.InternalController.GraphicZoomFactor.ZoomInFactorX = TimesX;
			this.curveContainer.CtrlGraphicZoomOffset.RTDControl.InternalController.GraphicZoomFactor.ZoomOutFactorX = 1d / TimesX;
			this.curveContainer.CtrlGraphicZoomOffset.RTDControl.InternalController.GraphicZoomFactor.ZoomInFactorY = TimesY;
			this.curveContainer.CtrlGraphicZoomOffset.RTDControl.InternalController.GraphicZoomFactor.ZoomOutFactorY = 1d / TimesY;
			return 0;
		}

		public void SetZoomInOutControl(RTDControl rTDControl)
		{
			this.curveContainer.CtrlGraphicZoomOffset.RTDControl = rTDControl;
		}

		public int SetBaseLineStyle(LineStyle lineStyle)
		{
			return this.curveContainer.SetBaseLineStyle(lineStyle);
		}

		public int SetZoomLineStyle(LineStyle lineStyle)
		{
			return this.curveContainer.SetZoomLineStyle(lineStyle);
		}

		public IGraphicDisplay GetGraphicDisplay()
		{
			return this.curveContainer.GetActivedCurve();
		}

		public GraphicZoomOffsetControl GraphicZoomOffsetControl
		{
			get { return this.curveContainer.OutZoomControl; }
			set { this.curveContainer.OutZoomControl = value; }
		}

		public IParameterMoveUpDown GetSingleCurveMoveUpDown()
		{
			return this.curveContainer;
		}
		/// <summary>
		/// Prepares a new run: recorded visibility and modes are emptied, so every curve starts on
		/// the default real-time path. Coordinates are then reset, buttons enabled and the style
		/// forced back to Grid.
		/// </summary>
		public override int Start()
		{
			this.visibleCurves.Clear();
			this.displayModes.Clear();
			this.curveContainer.ResetCoordinate();
			this.curveContainer.EnableButtons(true);
			this.curveContainer.CurveStyle = CurveStyle.Grid;
			return 0;
		}

		public override int Stop()
		{
			// Makes every curve visible and runs one final Update under the lock; Update takes the
			// same lock again, which the holding thread may do. In non-summary style those draws
			// are only queued, so they can still be running after the buttons are disabled and
			// Stop returns.
			lock (this.visibleCurves)
			{
				this.visibleCurves.Clear();
				this.visibleCurves.AddRange(this.curveContainer.GetAllCurves());
				this.Update();
			}
			this.curveContainer.EnableButtons(false);
			return 0;
		}
	}
}
