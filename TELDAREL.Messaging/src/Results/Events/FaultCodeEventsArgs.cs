/*
 * Event arguments that carry an array of trouble-code items; the array reference is stored and
 * returned as given, not copied.
 */
using System;

namespace TELDAREL.Messaging.Results.Events
{
    public class FaultCodeEventsArgs : EventArgs
    {
        private TroubleCodeDataType[] _faults;

        public FaultCodeEventsArgs(TroubleCodeDataType[] faults)
        {
            _faults = faults;
        }

        public TroubleCodeDataType[] Faults
        {
            get { return _faults; }
        }
    }
}
