using System.Collections.Generic;

namespace TELDAREL.Devices.PDU.TELDARELInterface
{
    /// <summary>
    /// The device's state that its logging, open and close code reads: the store of sent and
    /// received frames, how the module is connected, and whether closing also destructs the
    /// D-PDU API.
    /// </summary>
    public partial class PduCommsDevice
    {
        private bool IsEnableStorageFrames;
        private List<string> frames = new List<string>();
        private string connectType;

        public bool IsPDUDestructed { get; set; }
    }
}
