/*
 * Event data holding a list of curve names.
 */
using System;
using System.Collections.Generic;

namespace VDS.RTDComponent
{
    public class VisibleCurveEventArgs : EventArgs
    {
        public List<string> Names;

        public VisibleCurveEventArgs(List<string> names)
        {
            // Keeps the caller's list itself, not a copy.
            Names = names;
        }
    }
}
