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

        /// <summary>
        /// The curves call this from pool threads; the repaint request is passed to the UI thread,
        /// as Mono's controls must not be invalidated from other threads.
        /// </summary>
        public new void Invalidate()
        {
            if (!IsHandleCreated)
            {
                return;
            }
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(base.Invalidate));
            }
            else
            {
                base.Invalidate();
            }
        }
    }
}
