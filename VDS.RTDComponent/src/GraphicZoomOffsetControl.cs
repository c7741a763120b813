using System;
using System.Windows.Forms;

namespace VDS.RTDComponent
{
    public enum GraphicZoomOffsetControlButtons
    {
        BasePointButton,
        RecoverButton,
        ZoomInXButton,
        ZoomInYButton,
        ZoomOutXButton,
        ZoomOutYButton
    }

    /// <summary>
    /// Button strip for a curve: sets the selected point as base point, zooms in/out on X or Y by
    /// the controller's zoom factors, and recovers the original view. It acts on GraphicDisplay,
    /// or, when that is not set, on the active curve of RTDControl.
    /// </summary>
    public class GraphicZoomOffsetControl : UserControl
    {
        private readonly Button[] buttons = new Button[6];

        public GraphicZoomOffsetControl()
        {
            FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false, Margin = new Padding(0) };
            string[] texts = { "Base", "Recover", "X+", "Y+", "X-", "Y-" };
            for (int i = 0; i < buttons.Length; i++)
            {
                GraphicZoomOffsetControlButtons kind = (GraphicZoomOffsetControlButtons)i;
                buttons[i] = new Button { Text = texts[i], AutoSize = true, Margin = new Padding(1) };
                buttons[i].Click += (s, e) => OnButton(kind);
                panel.Controls.Add(buttons[i]);
            }
            Controls.Add(panel);
        }

        public IGraphicDisplay GraphicDisplay { get; set; }

        public RTDControl RTDControl { get; set; }

        public string BasePointBtnText
        {
            get { return buttons[(int)GraphicZoomOffsetControlButtons.BasePointButton].Text; }
            set { buttons[(int)GraphicZoomOffsetControlButtons.BasePointButton].Text = value; }
        }

        public string RecoverBtnText
        {
            get { return buttons[(int)GraphicZoomOffsetControlButtons.RecoverButton].Text; }
            set { buttons[(int)GraphicZoomOffsetControlButtons.RecoverButton].Text = value; }
        }

        public void SetButtonEnabled(GraphicZoomOffsetControlButtons button, bool enabled)
        {
            buttons[(int)button].Enabled = enabled;
        }

        private void OnButton(GraphicZoomOffsetControlButtons button)
        {
            IGraphicDisplay display = GraphicDisplay;
            Controller controller = RTDControl != null ? RTDControl.InternalController : null;
            if (display == null && controller != null)
            {
                display = controller.GraphicDisplay;
            }
            if (display == null)
            {
                return;
            }
            IGraphicZoomFactor f = controller != null ? controller.GraphicZoomFactor : null;
            switch (button)
            {
                case GraphicZoomOffsetControlButtons.BasePointButton:
                    long x = 0;
                    double y = 0;
                    if (display.GetSelectedPoint(ref x, ref y) == 0)
                    {
                        display.SetBasePoint(x, y);
                    }
                    break;
                case GraphicZoomOffsetControlButtons.RecoverButton:
                    display.Recover();
                    break;
                case GraphicZoomOffsetControlButtons.ZoomInXButton:
                    display.ZoomIn(f != null ? f.ZoomInFactorX : 2, 1);
                    break;
                case GraphicZoomOffsetControlButtons.ZoomInYButton:
                    display.ZoomIn(1, f != null ? f.ZoomInFactorY : 2);
                    break;
                case GraphicZoomOffsetControlButtons.ZoomOutXButton:
                    display.ZoomOut(f != null ? f.ZoomOutFactorX : 0.5, 1);
                    break;
                case GraphicZoomOffsetControlButtons.ZoomOutYButton:
                    display.ZoomOut(1, f != null ? f.ZoomOutFactorY : 0.5);
                    break;
            }
        }
    }

    /// <summary>Up/down buttons that move the selected row or curve of RTDControl.</summary>
    public class GraphicMoveUpDownControl : UserControl
    {
        public GraphicMoveUpDownControl()
        {
            Button up = new Button { Text = "▲", Dock = DockStyle.Left, Width = 40 };
            Button down = new Button { Text = "▼", Dock = DockStyle.Left, Width = 40 };
            up.Click += (s, e) => Move(true);
            down.Click += (s, e) => Move(false);
            Controls.Add(down);
            Controls.Add(up);
        }

        public RTDControl RTDControl { get; set; }

        private void Move(bool up)
        {
            IParameterMoveUpDown moveUpDown = RTDControl != null ? RTDControl.InternalController.SingleCurveMoveUpDown : null;
            if (moveUpDown != null)
            {
                if (up) moveUpDown.MoveUp(); else moveUpDown.MoveDown();
            }
        }
    }
}
