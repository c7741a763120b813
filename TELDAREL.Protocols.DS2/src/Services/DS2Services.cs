/*
 * Provides the DS2 component service on top of ComponentService. It passes the logical link port,
 * fault code decoder and configuration to the base constructor, then sets its own payload offset
 * default.
 */
using TELDAREL.Kernel.LogicalLink;
using TELDAREL.Kernel.Configuration;
using TELDAREL.Kernel.Services;

using TELDAREL.Messaging;
using TELDAREL.Messaging.Exceptions;
using TELDAREL.Messaging.Comms;
using TELDAREL.Messaging.Results;

using System;
using System.Linq;

using NLog;

namespace TELDAREL.Protocols.DS2.Services {
    /// <summary>
    /// All the services from the DS2 Diagnostic specifications are contained in this file
    /// </summary>
    public class DS2Services : ComponentService {
        protected const UInt32 VendorCode = 0xFFFFFFFF;
        protected const string _defaultLibraryName = "Seed2Key.dll";
        public DS2Services(LogicalLinkPort channel, FaultCodeDecoder faultCodeDecoder, TeldarelConfig config)
            : base(channel, faultCodeDecoder, config) {
                SetDefaultPropertyValues();
        }
        private void SetDefaultPropertyValues()
        {
            // This runs after the base constructor has finished, so any value the base gave this
            // offset is replaced by 4.
            _dataPayloadOffset = 4;
        }

        private static Logger logger = LogManager.GetCurrentClassLogger();
    }
}
