using System.Collections.Generic;
using TELDAREL.Kernel.Services;

namespace TELDAREL.Kernel.ControlModules
{
    /// <summary>
    /// A control module reached over several links; it runs through the composite's services.
    /// </summary>
    public class CompositeControlModule : ControlModule
    {
        public CompositeControlModule(Dictionary<ServiceAllocationType, ControlModule> controlModules, CompositeService service)
            : base(service, service.Channel.Config)
        {
            ControlModules = controlModules;
        }

        public Dictionary<ServiceAllocationType, ControlModule> ControlModules { get; private set; }
    }
}
