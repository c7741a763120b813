using System;
using System.Collections.Generic;
using System.Linq;
using TELDAREL.Kernel.Configuration;
using TELDAREL.Messaging.Results;
using TELDAREL.Kernel.Protocols;
using System.IO;
using NLog;
using System.Reflection;
using TELDAREL.Kernel.LogicalLink;
using TELDAREL.Messaging.Networks;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition;
using TELDAREL.Kernel.Services;
using TELDAREL.ApplicationException;
using TELDAREL.Kernel.Authentication;
using TELDAREL.Kernel.Devices;
using TELDAREL.Messaging;
using TELDAREL.Messaging.Flash;
using TELDAREL.Messaging.DataFormats;
using TELDAREL.Messaging.DataFormats.Definition;
using TELDAREL.Kernel.Utilities;
using TELDAREL.Messaging.Comms;
using TELDAREL.Messaging.Exceptions;

namespace TELDAREL.Kernel.ControlModules
{
    /// <summary>
    /// This singleton factory creates the specialised Control Modules/Services/Data-Formats that are supported by TELDAREL  
    /// </summary>
    public sealed class ControlModuleFactory
    {
        private const string ConfigurationNameSpace = ".Configuration";
        private const string ProtocolsNameSpace = ".Protocols";
        private const string ServicesNameSpace = ".Services";
        private const string FaultCodeNameSpace = ".AppHandlers";
        private const string FlashHandlerNameSpace = ".FlashHandlers";
        private const string FlashStepNameSpace = ".FlashSteps";
        private const string FlashPreStepNameSpace = ".FlashPreSteps";
        private const string FlashPostStepNameSpace = ".FlashPostSteps";
        private const string FlashBlockExtractorNameSpace = ".FlashExtractors";

        #region Properties and events

        public event EventHandler<LicenseEventArgs> LicenseProtocolNotValidateEvent;

        /// <summary>
        /// A reference to the instance of the ControlModuleFactory Singleton Object.  A
        /// single instance is created when the process is loaded into memory and the system
        /// library is initialised.
        /// </summary>
        public static ControlModuleFactory Instance
        {
            get
            {
                return instance;
            }
        }

        #endregion

        #region Internal variables related to logging and protocols

        /// <summary>
        /// Called by the static field initialiser to create a single instance of the
        /// control module factory
        /// </summary>
        private ControlModuleFactory()
        {
        }

        // Logger instantiate by class name
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        // The single instance of the factory
        private static readonly ControlModuleFactory instance = new ControlModuleFactory();

        #endregion

        #region Internal variables related to devices

        /// <summary>
        /// a singleton to manage devices that are registered and have comm channels created
        /// </summary>
        private DeviceFactory _deviceFactory = DeviceFactory.Instance;
        /// <summary>
        /// new comm object not constructed
        /// </summary>
        private TeldarelResult NoDeviceError = new TeldarelResult(new Exception("No Device"), ExceptionClassification.FALT, (ExceptionNumber)268697605, "", "");
        
        #endregion

        #region Internal methods for instantiate of specific classes from a list of dlls

        /// <summary>
        /// Only the first class whose namespace ends with the postfix is used, and only its first
        /// public constructor; parameters must match that constructor, and null is returned when no
        /// class matches.
        /// </summary>
        public T InstantiateClass<T>(string nameSpacePostfix, object[] parameters, List<AssemblyClassData> serviceClassList, out TeldarelResult error) where T : class
        {
            T instance;

            if (logger.IsTraceEnabled)
            {
                logger.Trace("Service Class List:");
                foreach (AssemblyClassData assemblyClassData in serviceClassList)
                {
                    logger.Trace("Class [" + assemblyClassData.ClassName + "] DLL [" + assemblyClassData.DLLName + "] Namespace [" + assemblyClassData.NameSpace + "]");
                }
            }

            instance = null;
            error = new TeldarelResult();

            // Find specified plugins to instantiate in the service class list
            foreach (AssemblyClassData ecuSystemClass in serviceClassList)
            {
                if (ecuSystemClass.NameSpace.EndsWith(nameSpacePostfix))
                {
                    logger.Trace("Namespace postfix match: " + nameSpacePostfix);

                    Assembly pluginDLL;
                    // A path that exists loads through LoadFrom; otherwise the name is treated as
                    // an assembly name, and a failure there is thrown to the caller, not captured
                    // in error.
                    if (File.Exists(ecuSystemClass.DLLName))
                    {
                        pluginDLL = Assembly.LoadFrom(ecuSystemClass.DLLName);
                    }
                    else
                    {
                        logger.Trace("File does not exist.  Attempting Assembly.Load(" + ecuSystemClass.DLLName + ")");
                        pluginDLL = Assembly.Load(ecuSystemClass.DLLName);
                    }

                    string namespaceClass = ecuSystemClass.NameSpace + "." + ecuSystemClass.ClassName;
                    // GetType returns null for an unknown class name; the NullReferenceException
                    // that follows is caught below and reported as a constructor error.
                    Type classType = pluginDLL.GetType(namespaceClass);

                    try
                    {
                        ConstructorInfo constructorInfo = classType.GetConstructors()[0];

                        try
                        {
                            // Attempt to instantiate the plugin with the appropriate data
                            instance = constructorInfo.Invoke(parameters) as T;
                            return instance;
                        }
                        catch (Exception ex)
                        {
                            error = new TeldarelResult(new Exception(string.Format("Error in constructor of {0}", namespaceClass), ex), 
                                                    ExceptionClassification.FALT, 
                                                    (ExceptionNumber)TeldarelExceptionNumbers.EcuSystemFactoryFailedToCreateEcu, 
                                                    string.Format("Error in constructor of {0}", namespaceClass), string.Empty);
                        }
                        break;
                    }
                    catch (Exception ex)
                    {
                        error = new TeldarelResult(new Exception(string.Format("Error in constructor of {0}", namespaceClass), ex), 
                                                ExceptionClassification.FALT, 
                                                (ExceptionNumber)TeldarelExceptionNumbers.EcuSystemFactoryFailedToCreateEcu, 
                                                string.Format("Error in constructor of {0}", namespaceClass), 
                                                string.Empty);
                        break;
                    }
                }
            }

            return instance;
        }

        #endregion

        #region Methods of controller creation: Instantiation methods, constructors to set up connections and open


        #region ControlModules

        /// <summary>
        /// create an ECU system with only 1 control module
        /// </summary>
        /// <param name="config"></param>
        /// <param name="serviceClassList"></param>
        /// <param name="connect"></param>
        /// <param name="ecuSystem"></param>
        /// <returns></returns>
        private TeldarelResult CreateEcu(TeldarelConfig config, List<AssemblyClassData> serviceClassList, bool connect, out IControlModule ecuSystem)
        {
            return CreateEcu(config, serviceClassList, null, connect, out ecuSystem);
        }

        /// <summary>
        /// Create a ECU system with only one ECU, based off the configuration and connection to a device
        /// </summary>
        /// <param name="config"></param>
        /// <param name="serviceClassList"></param>
        /// <param name="device"></param>
        /// <param name="connect"></param>
        /// <param name="ecuSystem"></param>
        /// <returns></returns>
        public TeldarelResult CreateEcu(TeldarelConfig config, List<AssemblyClassData> serviceClassList, CommsDevice device, bool connect, out IControlModule ecuSystem)
        {
            TeldarelResult result = new TeldarelResult();
            ecuSystem = null;

            // A device is required because the channel comes from the DeviceFactory for that
            // device.
            if (device == null)
            {
                return NoDeviceError;
            }

            Dictionary<string, string> parameters = new Dictionary<string, string>();
            Dictionary<string,string> defaultParameters= new Dictionary<string,string>();
            try
            {
                
                // load default parameters
                DefaultParameters defaultConfig = InstantiateClass<DefaultParameters>(ConfigurationNameSpace, null, serviceClassList, out result);
                logger.Debug("Getting protocol default configuration...");
                defaultParameters = config.GetDefaultDictionary();
                // update config
                defaultConfig.Create();
                //overwrite any default parameters from the protocol defaults
                config = new TeldarelConfig(defaultConfig.Config);
                logger.Debug("Setting controller specific configuration...");
                //overwrite with any controller specific settings
                foreach (string identifier in defaultParameters.Keys)
                {
                    config[identifier] = defaultParameters[identifier];
                }

                // Display some helpful logging data
                logger.Debug("Constructing control module with configuration:");
                // This dictionary is never filled, so this loop logs nothing.
                foreach (string identifier in parameters.Keys)
                {
                    if (parameters[identifier] != null)
                    {
                        logger.Debug(identifier + ": " + parameters[identifier]);
                    }
                    else
                    {
                        logger.Debug(identifier + ": (null)");
                    }
                }

                DiagnosticProtocol protocol = null;
                // Instantiate and configure the underlying protocol
                object[] construxorParams = { config };
                // Each later InstantiateClass call replaces result, so only the outcome of the
                // fault code decoder is checked before the services are created.
                protocol = InstantiateClass<DiagnosticProtocol>(ProtocolsNameSpace, construxorParams, serviceClassList, out result);

                // determine if this is a raw phys ecu - may need it to flag that comms raw mode is good mandated
                if (device.DeviceIdentification.DeviceClass == TELDAREL.Kernel.Configuration.Validation.ConfigDeviceClass.PDU)
                {
                    protocol.IsCommsRawMod = false;
                }
                else
                {
                    protocol.IsCommsRawMod = true;
                }

                // link services and protocol
                LogicalLinkPort channel = null;
                FaultCodeDecoder decoder = null;

                if (!config.KeyExists("LinkEndPointType"))
                {
                    return new TeldarelResult(GenericTeldarelExceptions.MissingOrInvalidEndPointType);
                }

                string endPointType = config["LinkEndPointType"];

                // create channel settings
                LogicalLinkPhysicalSettings physSettings = new LogicalLinkPhysicalSettings((BusEndPointType)Enum.Parse(typeof(BusEndPointType), endPointType, true));
                physSettings.ParseAdditionalParameters(config.GetDefaultDictionary()); // just get some default settings in this case
                // Use the DeviceFactory to get an appropriate communication channel
                channel = _deviceFactory.GetChannel(device, protocol, physSettings, config);

                // Instantiate the fault code decoder
                decoder = InstantiateClass<FaultCodeDecoder>(FaultCodeNameSpace, new object[] { config }, serviceClassList, out result);

                // Instantiate the default services
                ComponentService services = null;

                if (!result.ErrorOccurred)
                {
                    construxorParams = new object[] { channel, decoder, config };
                    services = InstantiateClass<ComponentService>(ServicesNameSpace, construxorParams, serviceClassList, out result);
                }

                // Create the ECU using out the default architecture (ie only create a control module if there is a matching architecture)
                // for a composite you must use CompositeControlModule
                bool createControlModule = true;
                // Any ControlModuleHandler entry prevents a plain ControlModule from being
                // created, so ecuSystem stays null and the caller must build the module.
                foreach (AssemblyClassData data in serviceClassList)
                {
                    if (data.HandlerType == AssemblyUseType.ControlModuleHandler)
                    {
                        createControlModule = false;
                        break;
                    }
                }

                if (createControlModule)
                {
                    ecuSystem = new ControlModule(services, config);
                }
            }
            catch (Exception ex)
            {
                return new TeldarelResult(ex, ExceptionClassification.FALT, (ExceptionNumber)TeldarelExceptionNumbers.EcuSystemFactoryFailedToCreateEcu, "SystemFactory failed to create an EcuSystem", string.Empty);
            }

            if (connect)
            {
                // When connecting, the module is opened without starting comms, and it is closed
                // again if the open fails.
                if (!result.ErrorOccurred)
                {
                    result = ecuSystem.Open(false);
                }

                if ((result.ErrorOccurred) && (ecuSystem != null))
                {
                    ecuSystem.Close();
                }
            }

            return result;
        }

        /// <summary>
        /// create an ECU system that has multiple control modules.  Only create a composite control module 
        /// When you have several control modules
        /// </summary>
        /// <param name="configurations"></param>
        /// <param name="serviceClassLists"></param>
        /// <param name="device">the device whose channels every control module uses</param>
        /// <param name="connect"></param>
        /// <param name="ecuSystem">the first control module created is used as the interface</param>
        /// <returns></returns>
        public TeldarelResult CreateEcu(Dictionary<string, TeldarelConfig> configurations, Dictionary<string, List<AssemblyClassData>> serviceClassLists, CommsDevice device, bool connect, out IControlModule ecuSystem)
        {
            string[] keys = new string[configurations.Count];
            configurations.Keys.CopyTo(keys, 0);

            // With no configurations, keys[0] throws; the first key in dictionary order becomes
            // the default instance.
            return CreateEcu(configurations, serviceClassLists, device, connect, keys[0], out ecuSystem);
        }

        /// <summary>
        /// Create a composite of ECUs that are different. hence the different configurations
        /// </summary>
        /// <param name="configurations">different user configurations</param>
        /// <param name="serviceClassLists">dll that can be used to instantiate stuff</param>
        /// <param name="device">the device whose channels every control module uses</param>
        /// <param name="connect">flag saying to connect or not</param>
        /// <param name="defaultEcuInstance">key into the dictionary config for the default control module to be used to call into</param>
        /// <param name="ecuSystem">the ECU system composite that is created</param>
        /// <returns></returns>
        public TeldarelResult CreateEcu(Dictionary<string, TeldarelConfig> configurations, Dictionary<string, List<AssemblyClassData>> serviceClassLists, CommsDevice device, bool connect, string defaultEcuInstance, out IControlModule ecuSystem)
        {
            Dictionary<ServiceAllocationType, ControlModule> ecuSystems = new Dictionary<ServiceAllocationType, ControlModule>();
            Dictionary<ServiceAllocationType, ComponentService> services = new Dictionary<ServiceAllocationType, ComponentService>(); ;

            string[] keys = new string[configurations.Count];
            configurations.Keys.CopyTo(keys, 0);

            TeldarelResult result = new TeldarelResult();
            ecuSystem = null;
            // A single configuration builds a plain module named after its key instead of a
            // composite.
            if (configurations.Count == 1)
            {
                result = CreateEcu(configurations[keys[0]], serviceClassLists[keys[0]], device, connect, out ecuSystem);
                if (ecuSystem != null)
                {
                    ecuSystem.Services.EcuMnemonic = keys[0];
                }
            }
            else
            {
                // create the n notes for the composite
                for (int i = 1; i < keys.Length; i++)
                {
                    IControlModule newEcu;
                    result = CreateEcu(configurations[keys[i]], serviceClassLists[keys[i]], device, connect, out newEcu);
                    if (result.ErrorOccurred)
                    {
                        break;
                    }
                    newEcu.Services.EcuMnemonic = keys[i];

                    // Keys from index 1 onward must be ServiceAllocationType names
                    // (case-sensitive), and each value may appear only once, or Add throws.
                    ServiceAllocationType allocation = (ServiceAllocationType)Enum.Parse(typeof(ServiceAllocationType), keys[i]);
                    ecuSystems.Add(allocation, newEcu as ControlModule);
                    services.Add(allocation, newEcu.Services);
                }

                // create the composite using use the first architecture from the list of architectures given for 
                // the specific plug-in service, subsequent architectures are ignored.
                if (!result.ErrorOccurred)
                {
                    CompositeService service = InstantiateClass<CompositeService>(ServicesNameSpace, new object[] { services, defaultEcuInstance }, serviceClassLists[keys[0]], out result);
                    ecuSystem = new CompositeControlModule(ecuSystems, service);
                }
            }

            return result;
        }

        #endregion

        /// <summary>
        /// Factory method for the instantiation of a ControlModule from an ECU
        /// database record.  Not supported: no control module is created.
        /// </summary>
        /// <param name="ecuDatabaseIdentifier">ECU database record primary key</param>
        /// <param name="connect">true if the ECU should open a comms connection to the LL Port.  False does not attempt to make comms with the ECU</param>
        /// <param name="ecuSystem">Always null</param>
        /// <returns>An invalid configuration result</returns>
        public TeldarelResult CreateEcu(Guid ecuDatabaseIdentifier, bool connect, out IControlModule ecuSystem)
        {
            ecuSystem = null;
            return new TeldarelResult(GenericTeldarelExceptions.InvalidConfiguraration);
        }


        #endregion
    }
}
