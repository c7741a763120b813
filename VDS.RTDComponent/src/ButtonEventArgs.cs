/*
 * Event data pairing a curve name with the button action raised for it; both are public fields,
 * set by the constructor but still writable afterwards.
 */
using System;
using System.Windows.Forms;
using VDS.Common;

namespace VDS.RTDComponent
{
  public class ButtonEventArgs : EventArgs
  {
    public string CurveName;
    public ButtonType Button;

    public ButtonEventArgs(string curveName, ButtonType btn)
    {
      CurveName = curveName;
      Button = btn;
    }

    /// <summary>
    /// Nested, so outside code names it ButtonEventArgs.ButtonType.
    /// </summary>
    public enum ButtonType
    {
      Selected,
      SelectedPoint,
      SetBasePoint,
      UnsetBasePiont,
      Max,
      LookBack,
      CancelLookBack,
      ViewAll,
      CancelViewAll,
      MoveLeft,
      MoveRight
    }
  }
}
