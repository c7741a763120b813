using System.Windows.Forms;


namespace VDS.RTDComponent
{
    /// <summary>
    /// Panel painted through an off-screen buffer, with erasing done in WM_PAINT, so redrawing the
    /// curves does not flicker.
    /// </summary>
    internal class DoubleBufferedPanel : Panel
    {
        public DoubleBufferedPanel()
        {
            this.SetStyle(ControlStyles.AllPaintingInWmPaint
                | ControlStyles.OptimizedDoubleBuffer, true);
        }
    }
}
