using System;
using System.Collections.Generic;

namespace TELDAREL.Messaging
{
    /// <summary>
    /// Base of the protocols' fault code handlers: the record layout of a fault response (set by
    /// the handler, then overridable by configuration) and the list of faults decoded from it.
    /// </summary>
    public class FaultCodeDecoder
    {
        protected int faultCountPosition;
        protected int firstFaultPostion;
        protected int bytesPerFault;
        protected int statusBytePosition;
        protected int typeBytePosition;
        protected byte statusMask;
        protected byte typeMask;
        protected bool _displayZeroDtcs;

        private readonly Dictionary<string, string> _config;
        private readonly List<TroubleCodeDataType> _faults = new List<TroubleCodeDataType>();

        public FaultCodeDecoder(Dictionary<string, string> config)
        {
            _config = config ?? new Dictionary<string, string>();
        }

        /// <summary>
        /// When set, the count comes from the payload length instead of the count byte.
        /// </summary>
        public bool IgnoreFaultCount { get; protected set; }

        /// <summary>
        /// Bytes per fault record from configuration; 0 keeps the handler's own size.
        /// </summary>
        public int DtcPacketLength { get; protected set; }

        public List<TroubleCodeDataType> Faults
        {
            get { return _faults; }
        }

        /// <summary>
        /// Reads the configuration items named after the properties that override the layout the
        /// handler set.
        /// </summary>
        protected void GetConfigItems()
        {
            bool ignoreFaultCount;
            int dtcPacketLength;
            if (_config.ContainsKey("IgnoreFaultCount") && bool.TryParse(_config["IgnoreFaultCount"], out ignoreFaultCount))
                IgnoreFaultCount = ignoreFaultCount;
            if (_config.ContainsKey("DtcPacketLength") && int.TryParse(_config["DtcPacketLength"], out dtcPacketLength))
                DtcPacketLength = dtcPacketLength;
        }

        /// <summary>
        /// The count byte of a fault response, 0 when the response is too short to hold it.
        /// </summary>
        public virtual int GetFaultCount(byte[] transaction)
        {
            if (transaction == null || transaction.Length <= faultCountPosition)
                return 0;
            return transaction[faultCountPosition];
        }

        /// <summary>
        /// A record's code from its first two bytes, high byte first.
        /// </summary>
        protected int ExtractFaultCode(byte[] record)
        {
            return (record[0] << 8) | record[1];
        }

        protected void StoreFaultDetails(int faultCode, int? status, int? type)
        {
            _faults.Add(new TroubleCodeDataType(faultCode, status, type));
        }

        public void ClearFaults()
        {
            _faults.Clear();
        }
    }
}
