/*
 * A WinForms user control that hosts two tab pages, one for a tabular view and one for a graphic
 * view, and passes both pages to a Controller built in the constructor. The public properties and
 * the Init, Start and Stop methods forward to that controller. When the controller is absent they
 * fall back to null, DisplayType.Tabular or -1. Setting DisplayType updates the controller first
 * and then selects the matching tab, so the visible page follows the controller's value. Init
 * clears both pages, calls the controller's Init, docks whatever controls the pages then hold, and
 * resets the view to tabular.
 */
using System.Windows.Forms;

namespace VDS.RTDComponent
{
    public partial class RTDControl : UserControl, IController
    {
        #region 字段
        private Controller m_Controller;
        #endregion

        #region 构造方法
        public RTDControl()
        {
            InitializeComponent();
            // This overrides the designer's 30-pixel item height with 1 pixel, so the tab headers
            // are practically invisible and pages change only through the DisplayType setter.
            tabControlViewContainer.ItemSize = new System.Drawing.Size(0, 1);

            m_Controller = new Controller(tabPageTabularContainer,
                tabPageGraphicContainer);
        } 
        #endregion

        #region 内部属性
        internal Controller InternalController
        {
            get
            {
                return this.m_Controller;
            }
        }
        #endregion

        #region Tabular、Graphic切换
        private void SwitchToTabular()
        {
            if (this.tabControlViewContainer.SelectedTab != this.tabPageTabularContainer)
            {
                this.tabControlViewContainer.SelectTab(this.tabPageTabularContainer);
            }
        }
        private void SwitchToGraphic()
        {
            if (this.tabControlViewContainer.SelectedTab != this.tabPageGraphicContainer)
            {
                this.tabControlViewContainer.SelectTab(this.tabPageGraphicContainer);
            }
        }
        #endregion

        #region 接口属性：TableManagement、CurveManagement、GraphicZoomFactor、DisplayType
        public ITableManagement TableManagement
        {
            get
            {
				if(this.m_Controller == null)
				{
					return null;
				}
				return this.m_Controller.TableManagement;
            }
        }
        public ICurveManagement CurveManagement
        {
            get
            {
				if(this.m_Controller == null)
				{
					return null;
				}
				return this.m_Controller.CurveManagement;
            }
        }
        public IGraphicZoomFactor GraphicZoomFactor
        {
            get
            {
				if(this.m_Controller == null)
				{
					return null;
				}
				return this.m_Controller.GraphicZoomFactor;
            }
        }
        public DisplayType DisplayType
        {
			get
			{
				if(this.m_Controller == null)
				{
					return DisplayType.Tabular;
				}
				return this.m_Controller.DisplayType;
			}
			set
			{
				if(this.m_Controller != null)
				{
					this.m_Controller.DisplayType = value;
					// This reads back the controller's DisplayType rather than using value, so the
					// selected tab matches whatever the controller actually kept.
					if(this.m_Controller.DisplayType == DisplayType.Graphic)
					{
						this.SwitchToGraphic();
					}
					else
					{
						this.SwitchToTabular();
					}
				}
			}
        }
        #endregion

        #region 接口方法：Init、Clear、Start、Stop
        public void Init()
        {
            if (this.m_Controller != null)
            {
                // Clearing both pages first keeps repeated Init calls from stacking old controls
                // under the new ones.
                this.tabPageTabularContainer.Controls.Clear();
                this.tabPageGraphicContainer.Controls.Clear();
                this.m_Controller.Init();

                // Only controls present after m_Controller.Init are docked, so any control added
                // to these pages later keeps its own layout.
                foreach (Control ctrl in this.tabPageTabularContainer.Controls)
                {
                    ctrl.Dock = DockStyle.Fill;
                }
                foreach (Control ctrl in this.tabPageGraphicContainer.Controls)
                {
                    ctrl.Dock = DockStyle.Fill;
                }

                // Assigning through the property, not the field, also selects the tabular tab.
                this.DisplayType = DisplayType.Tabular;
            }
        }
		public int Start(OperationType type, IDataProvider provider)
		{
            if(this.m_Controller == null)
			{
				// -1 means there is no controller; otherwise the controller's return value is
				// passed through unchanged.
				return -1;
			}
            return this.m_Controller.Start(type, provider);
        }
        public int Stop()
        {
            if(this.m_Controller == null)
            {
                return -1;
            }
            return this.m_Controller.Stop();
        } 
        #endregion
    }
}
