/*
 * Event data naming a curve and the display mode requested for it.
 */
using System;

namespace VDS.RTDComponent
{
    public class CurveDisplayMode : EventArgs
    {
        public string CurveName;
        public DisplayMode Mode;

        public CurveDisplayMode(string curveName, DisplayMode mode)
        {
            CurveName = curveName;
            Mode = mode;
        }
        /// <summary>
        /// Nested here, so callers write CurveDisplayMode.DisplayMode.
        /// </summary>
        public enum DisplayMode { Remove, Stop, LookBack, ViewAll, Runtime }
    }
}
