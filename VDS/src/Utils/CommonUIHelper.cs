/*
 * Provides a shared KeyDown handler that marks the four arrow keys as handled for any control it
 * is attached to, and leaves every other key unhandled.
 */
using System.Windows.Forms;

namespace VDS.Utils
{
    public class CommonUIHelper
    {
        /// <summary>
        /// 屏蔽方向键的方法
        /// </summary>
        public static void Control_Forbidden_Directionkey_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Right
                || e.KeyCode == Keys.Left
                || e.KeyCode == Keys.Up
                || e.KeyCode == Keys.Down)
            {
                e.Handled = true;
            }
        }
    }
}
