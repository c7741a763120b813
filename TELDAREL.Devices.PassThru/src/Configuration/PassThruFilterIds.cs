/*
 * Defines the three filter types that both PassThruLibrary.PassThruStartMsgFilter overloads check
 * with IsDefined, throwing ArgumentException before any native call if the code isn't one of them.
 */
using TELDAREL.Kernel.Configuration;
using System;

namespace TELDAREL.Devices.PassThru.Configuration
{
    public class PassThruFilterIds : TeldarelCodeType
    {
        public PassThruFilterIds() : 
            base(TeldarelCodeTypes.ParameterCollection) 
        {
            ParameterTypeFriendlyName = "PassThru Message - Filter Type";
        }

        protected override void SetupParameters()
        {
            // Values run from 1 to 3; none of them is zero.
            CreateParameter("PASS_FILTER", 0x00000001, "Message acceptance filter");
            CreateParameter("BLOCK_FILTER", 0x00000002, "Message rejection filter");
            CreateParameter("FLOW_CONTROL_FILTER", 0x00000003, "Segmented message filter");
        }
    }
}
