using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.IO;
using System.Linq;
using TELDAREL.Kernel.Configuration;
using TELDAREL.Kernel.Configuration.Validation;
using TELDAREL.Kernel.LogicalLink;
using TELDAREL.Kernel.Protocols;
using TELDAREL.Messaging.Results;

namespace TELDAREL.Kernel.Devices
{
    /// <summary>
    /// Finds the device drivers (exported as ICommsInterface) and protocol plug-ins (exported as
    /// ITeldarelProtocol) among the TELDAREL assemblies beside the kernel, and hands out devices
    /// and channels from them.
    /// </summary>
    public sealed class DeviceFactory
    {
        private static readonly NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();
        private static readonly DeviceFactory instance = new DeviceFactory();

        [ImportMany(typeof(ICommsInterface))]
        private List<ICommsInterface> _commsInterfaces = new List<ICommsInterface>();

        [ImportMany(typeof(ITeldarelProtocol))]
        private List<ITeldarelProtocol> _protocols = new List<ITeldarelProtocol>();

        private DeviceFactory()
        {
            AggregateCatalog catalog = new AggregateCatalog();
            // CodeBase is where the kernel was loaded from, also when the runner shadow-copies it.
            string folder = Path.GetDirectoryName(new Uri(typeof(DeviceFactory).Assembly.CodeBase).LocalPath);
            foreach (string file in Directory.GetFiles(folder, "TELDAREL.*.dll"))
            {
                try
                {
                    AssemblyCatalog assemblyCatalog = new AssemblyCatalog(file);
                    // Enumerating the parts loads the types, so a plug-in that cannot load is
                    // skipped here rather than failing the whole composition.
                    assemblyCatalog.Parts.ToList();
                    catalog.Catalogs.Add(assemblyCatalog);
                }
                catch (Exception ex)
                {
                    logger.Warn("Skipping plug-in assembly [{0}]: {1}", file, ex.Message);
                }
            }
            new CompositionContainer(catalog).ComposeParts(this);
        }

        public static DeviceFactory Instance
        {
            get { return instance; }
        }

        public List<ICommsInterface> CommsInterfaces
        {
            get { return _commsInterfaces; }
        }

        public List<ITeldarelProtocol> Protocols
        {
            get { return _protocols; }
        }

        /// <summary>
        /// The device whose friendly or module name is deviceName, from the first driver that has
        /// it; null when none has.
        /// </summary>
        public TeldarelResult GetDevice(string deviceName, out CommsDevice device)
        {
            device = null;
            foreach (ICommsInterface commsInterface in _commsInterfaces)
            {
                foreach (CommsDeviceInfoType info in commsInterface.GetAvailableDevices())
                {
                    if (info.DeviceFriendlyName == deviceName || info.DeviceModuleName == deviceName)
                    {
                        return commsInterface.GetCommsHandler(info, out device);
                    }
                }
            }
            return new TeldarelResult(null, ExceptionClassification.HardwareFault, ExceptionNumber.GeneralHardwareFault, "No device named " + deviceName, string.Empty);
        }

        /// <summary>
        /// The available devices of every comms interface that are of the class deviceClass.
        /// </summary>
        public List<CommsDeviceInfoType> GetDeviceList(ConfigDeviceClass deviceClass)
        {
            List<CommsDeviceInfoType> devices = new List<CommsDeviceInfoType>();
            foreach (ICommsInterface commsInterface in _commsInterfaces)
            {
                devices.AddRange(commsInterface.GetAvailableDevices().Where(d => d.DeviceClass == deviceClass));
            }
            return devices;
        }

        /// <summary>
        /// The plug-in classes of the protocol named protocolName, as the control module factory
        /// instantiates them.
        /// </summary>
        public List<AssemblyClassData> GetServiceClassList(string protocolName)
        {
            List<AssemblyClassData> classes = new List<AssemblyClassData>();
            foreach (ITeldarelProtocol protocol in _protocols.Where(p => p.ProtocolName == protocolName))
            {
                string dll = protocol.ProtocolAssembly.Location;
                foreach (string className in new[] { protocol.PhysicalLayerClass, protocol.ProtocolClass, protocol.FaultCodeDecoderClass, protocol.ServiceClass })
                {
                    classes.Add(new AssemblyClassData(className, dll, AssemblyUseType.ProtocolHandler));
                }
            }
            return classes;
        }

        /// <summary>
        /// A new channel on the device for the protocol; a device that cannot give one throws.
        /// </summary>
        public LogicalLinkPort GetChannel(CommsDevice device, DiagnosticProtocol protocol, LogicalLinkPhysicalSettings physicalSettings, TeldarelConfig config)
        {
            LogicalLinkPort channel;
            TeldarelResult result = device.GetNewChannel(protocol, config, physicalSettings, out channel);
            if (result.ErrorOccurred)
            {
                throw result.ExceptionContainer;
            }
            return channel;
        }
    }
}
