/*
 * Coordinates one data store with two views of it, a table and a curve, each built into a panel
 * passed to the constructor. Init must run before the display properties, OperationType or Start
 * are used, because it creates the store and both displays, which stay null until then, and it
 * attaches only the tabular display. Setting DisplayType moves that single attachment between the
 * two displays. Start sets the operation type on both displays, hands the provider the store to
 * pump into, and starts the store and both displays. Stop clears the provider's Running flag and
 * stops them.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace VDS.RTDComponent
{
    internal class Controller : IController
    {
        /// <summary>
        /// The store, exposed both as ParameterManagement and as DataCollection. Each Init detaches
        /// its observers, clears its parameters and replaces it with a new one.
        /// </summary>
        private DataManagement m_subject;
        private GraphicDisplay m_observerGraphic;
        private TabularDisplay m_observerTabular;
        /// <summary>
        /// Whichever of the two displays is currently attached to the store.
        /// UpdatingParameterNameList reads from it, and it is null only before Init.
        /// </summary>
        private IObserver m_observerActive;
        /// <summary>
        /// Start sets this and its Running flag, and Init resets it to null. Init and Stop both
        /// clear its Running flag first.
        /// </summary>
        private IDataProvider m_provider;

        private Panel m_TabularContainer;
        private Panel m_GraphicContainer;

        /// <summary>
        /// Only Single_curve attaches the graphic display; every other value attaches the tabular
        /// one.
        /// </summary>
        private DisplayType m_DisplayType;

        private GraphicZoomFactorImpl m_GraphicZoomFactor;

        /// <summary>
        /// Kept here as well as in the graphic display, because Init builds a new graphic display
        /// and hands it this same object again.
        /// </summary>
        private GraphicZoomOffsetControl m_GraphicZoomOffsetControl;
        /// <summary>
        /// 构造函数
        /// </summary>
        public Controller(Panel TabularContainer, Panel GraphicContainer)
        {
            m_subject = null;
            m_observerGraphic = null;
            m_observerTabular = null;
            m_observerActive = null;
            m_provider = null;

            m_TabularContainer = TabularContainer;
            m_GraphicContainer = GraphicContainer;

            m_DisplayType = DisplayType.Tabular;

            m_GraphicZoomFactor = new GraphicZoomFactorImpl();

            // 图形拐点到窗口边沿距离控制接口
            m_GraphicZoomOffsetControl = null;
        }

        public ITableManagement TableManagement
        {
            get { return m_observerTabular; }
        }

        public ICurveManagement CurveManagement
        {
            get { return m_observerGraphic; }
        }

        public IGraphicZoomFactor GraphicZoomFactor
        {
            get { return m_GraphicZoomFactor; }
        }
        /// <summary>
        /// 图形显示对象接口
        /// </summary>
        internal IGraphicDisplay GraphicDisplay
        {
            // Throws before Init, as the graphic display is still null.
            get { return m_observerGraphic.GetGraphicDisplay(); }
        }
        /// <summary>
        /// 图形参数的上下移动接口
        /// </summary>
        internal IParameterMoveUpDown SingleCurveMoveUpDown
        {
            get
            {
                IParameterMoveUpDown moveUpDown = null;
                // Only Single_curve and Tabular have a move interface; any other display type
                // gives null.
                if (DisplayType.Single_curve == DisplayType)
                {
                    moveUpDown = m_observerGraphic.GetSingleCurveMoveUpDown();
                }
                else if (DisplayType.Tabular == DisplayType)
                {
                    moveUpDown = m_observerTabular.GetTabularMoveUpDown();
                }

                return moveUpDown;
            }
        }

        internal GraphicZoomOffsetControl GraphicZoomOffsetControl
        {
            get { return m_GraphicZoomOffsetControl; }
            set
            {
                m_GraphicZoomOffsetControl = value;
                // Before Init there is no graphic display yet, and the stored value is handed to
                // it when Init creates one.
                if (null != m_observerGraphic)
                {
                    m_observerGraphic.GraphicZoomOffsetControl = m_GraphicZoomOffsetControl;
                }
            }
        }

        internal double ZoomInFactorX
        {
            get { return m_GraphicZoomFactor.ZoomInFactorX; }
        }

        internal double ZoomOutFactorX
        {
            get { return m_GraphicZoomFactor.ZoomOutFactorX; }
        }

        internal double ZoomInFactorY
        {
            get { return m_GraphicZoomFactor.ZoomInFactorY; }
        }

        internal double ZoomOutFactorY
        {
            get { return m_GraphicZoomFactor.ZoomOutFactorY; }
        }

        internal IParameterManagement ParameterManagement
        {
            get { return m_subject; }
        }

        internal List<string> UpdatingParameterNameList
        {
            get
            {
                if (null == m_observerActive)
                    return null;

                return m_observerActive.UpdatingParameterNameList;
            }
        }

        public IDataCollection DataCollection
        {
            get { return m_subject; }
        }

        public DisplayType DisplayType
        {
            get { return m_DisplayType; }
            set
            {
                // The value is kept even without a store, but Init resets it to Tabular, so a
                // value set before Init is lost.
                m_DisplayType = value;
                if (null != m_subject)
                {
                    // Detaching everything first leaves exactly one display attached after the
                    // switch.
                    m_subject.DetachAll();
                    if (DisplayType.Single_curve == m_DisplayType)
                    {
                        m_subject.Attach(m_observerGraphic);
                        m_observerActive = m_observerGraphic;
                    }
                    else
                    {
                        m_subject.Attach(m_observerTabular);
                        m_observerActive = m_observerTabular;
                    }
                }
            }
        }

        public OperationType OperationType
        {
            // Read from the tabular display only. The setter writes both displays, so they hold
            // the same value.
            get { return m_observerTabular.OperationType; }
            set
            {
                m_observerTabular.OperationType = value;
                m_observerGraphic.OperationType = value;
            }
        }

        public void Init()
        {
            // The old provider is told to stop before the store it pumps into is discarded.
            if (null != m_provider)
            {
                m_provider.Running = false;
            }

            if (null != m_subject)
            {
                m_subject.DetachAll();
                m_subject.ClearParameter();
            }

            m_subject = new DataManagement();

            if (null != m_observerGraphic)
            {
                // The old graphic display drops its link to the shared offset control before it is
                // replaced.
                m_observerGraphic.GraphicZoomOffsetControl = null;
            }
            m_observerGraphic = new GraphicDisplay(m_subject, m_GraphicContainer);
            m_observerGraphic.GraphicZoomOffsetControl = m_GraphicZoomOffsetControl;

            m_observerTabular = new TabularDisplay(m_subject, m_TabularContainer);

            m_subject.Attach(m_observerTabular);
            m_observerActive = m_observerTabular;

            // Matches the attachment made just above, whatever DisplayType was before.
            m_DisplayType = DisplayType.Tabular;
            m_provider = null;

            // Replaces the factors with defaults. Callers still holding the object returned
            // earlier by GraphicZoomFactor keep the old instance, whose values no longer reach
            // this controller.
            m_GraphicZoomFactor = new GraphicZoomFactorImpl();
        }

        public int Start(OperationType type, IDataProvider provider)
        {
            // Goes through the property setter, so both displays get the type before any data is
            // pumped.
            OperationType = type;

            m_provider = provider;
            if (null != m_provider)
            {
                m_provider.Running = true;
                // The provider receives the store itself, since DataCollection returns it.
                m_provider.Pump(DataCollection);

                // The store is null only before Init. In that case the provider is marked running
                // and pumped, but nothing is started.
                if (null != m_subject)
                {
                    m_subject.SetRefreshRate(200);
                    m_subject.Start();

                    m_observerTabular.Start();
                    m_observerGraphic.Start();
                }
            }

            return 0;
        }

        public int Stop()
        {
            if (null != m_provider)
            {
                m_provider.Running = false;
            }

            if (null != m_subject)
            {
                m_subject.Stop(false);

                // Displays are stopped in the reverse of the order Start used.
                m_observerGraphic.Stop();
                m_observerTabular.Stop();
            }

            return 0;
        }

        /// <summary>
        /// Defaults give a zoom-in factor of 2 and a zoom-out factor of 0.5 on each axis, with 15
        /// as the maximum zoom-in on each. The setters store any value as given, without checking
        /// it against those maximums.
        /// </summary>
        private class GraphicZoomFactorImpl : IGraphicZoomFactor
        {
            public GraphicZoomFactorImpl()
            {
                m_ZoomInFactorX = 2;
                m_ZoomOutFactorX = 0.5;
                m_ZoomInFactorY = 2;
                m_ZoomOutFactorY = 0.5;

                m_MaxZoomInFactorX = 15;
                m_MaxZoomInFactorY = 15;
            }

            private double m_ZoomInFactorX;
            private double m_ZoomOutFactorX;
            private double m_ZoomInFactorY;
            private double m_ZoomOutFactorY;
            private double m_MaxZoomInFactorX;
            private double m_MaxZoomInFactorY;

            public double ZoomInFactorX
            {
                get { return m_ZoomInFactorX; }
                set { m_ZoomInFactorX = value; }
            }
            public double ZoomOutFactorX
            {
                get { return m_ZoomOutFactorX; }
                set { m_ZoomOutFactorX = value; }
            }
            public double ZoomInFactorY
            {
                get { return m_ZoomInFactorY; }
                set { m_ZoomInFactorY = value; }
            }
            public double ZoomOutFactorY
            {
                get { return m_ZoomOutFactorY; }
                set { m_ZoomOutFactorY = value; }
            }
            public double MaxZoomInFactorX
            {
                get { return m_MaxZoomInFactorX; }
                set { m_MaxZoomInFactorX = value; }
            }
            public double MaxZoomInFactorY
            {
                get { return m_MaxZoomInFactorY; }
                set { m_MaxZoomInFactorY = value; }
            }
        }
    }
}
