using System.Collections.Generic;

namespace TELDAREL.Kernel.Services
{
    /// <summary>
    /// The services of a control module made of several links, one per allocation; requests go
    /// through the default link.
    /// </summary>
    public class CompositeService : ComponentService
    {
        public CompositeService(Dictionary<ServiceAllocationType, ComponentService> services, string defaultEcuInstance)
            : base(services[DefaultAllocation(defaultEcuInstance)].Channel, services[DefaultAllocation(defaultEcuInstance)].FaultCodes,
                   services[DefaultAllocation(defaultEcuInstance)].Channel.Config)
        {
            Services = services;
            EcuMnemonic = defaultEcuInstance;
        }

        public Dictionary<ServiceAllocationType, ComponentService> Services { get; private set; }

        private static ServiceAllocationType DefaultAllocation(string defaultEcuInstance)
        {
            ServiceAllocationType allocation;
            return System.Enum.TryParse(defaultEcuInstance, out allocation) ? allocation : ServiceAllocationType.Default;
        }
    }
}
