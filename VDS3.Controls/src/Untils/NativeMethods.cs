/*
 * Win32 imports for the control library: AnimateWindow, GetForegroundWindow and
 * SetForegroundWindow from user32, and CreateRoundRectRgn from Gdi32 for a rectangle region with
 * elliptical corners.
 */
using System;
using System.Runtime.InteropServices;

namespace VDS3.Controls.Untils
{
    internal static class NativeMethods
    {
        // Methods
        [DllImport("user32")]
        internal static extern bool AnimateWindow(IntPtr hWnd, int dwTime, int dwFlags);
        [DllImport("Gdi32.dll")]
        internal static extern IntPtr CreateRoundRectRgn(int nLeftRect, int nTopRect, int nRightRect, int nBottomRect, int nWidthEllipse, int nHeightEllipse);
        [DllImport("user32")]
        internal static extern IntPtr GetForegroundWindow();
        [DllImport("user32")]
        internal static extern bool SetForegroundWindow(IntPtr hWnd);
    }
}
