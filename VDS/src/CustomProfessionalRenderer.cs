/*
 * Tool strip renderer that skips background painting and keeps all other professional rendering.
 */
using System.Windows.Forms;

namespace VDS
{
    class CustomProfessionalRenderer : ToolStripProfessionalRenderer
    {
        protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
        {
        }
    }
}
