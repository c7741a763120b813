using System;
using System.Collections.Generic;
using System.Linq;
using TELDAREL.Kernel.LogicalLink;
using TELDAREL.Kernel.Configuration;
using TELDAREL.Kernel.Services;
using TELDAREL.Messaging;
using TELDAREL.Messaging.Results;
using NLog;
using TELDAREL.Messaging.Results.Feedback;
using TELDAREL.Messaging.Comms;
using TELDAREL.Messaging.FlashData;
using TELDAREL.Messaging.EcuIdent;
using TELDAREL.Messaging.DataFormats;
using TELDAREL.Messaging.Flash;
using TELDAREL.Messaging.Exceptions;
using TELDAREL.Kernel.Utilities;
using TELDAREL.Support.Security;
using TELDAREL.Messaging.Security;

namespace TELDAREL.Kernel.ControlModules
{
    /// <summary>
    /// This class encapsulates the network and delivery system for a single ECU system, and provides an extended interface to the suite of diagnostic
    /// routines provided by the Automotive Diagnostic Service Kernel.  This allows an TELDAREL application to access a control module as though it was a 
    /// specialised object implemented in the system library.
    /// 
    /// In general, an ECU System provides access to ECU Order Management functions, and if required can extend the underlying ECU System functionality 
    /// with additional nested objects.
    /// </summary>
    public partial class ControlModule : IDisposable, IControlModule, IControlModuleData, IControlModuleFunctions
    {
        /// <summary>
        /// The event handler uses the Feedback event args class to communicate a variety of progress messages including security access information and
        /// flash download progress.
        /// </summary>
        private event EventHandler<FeedbackEventArgs> _ecuSystemFeedbackEvent;
        /// <summary>
        /// Comms related errors are returned by an event trigger
        /// </summary>
        private event EventHandler<TeldarelExceptionEventArgs> _commsErrorEvent;

        // Private members
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();
        private bool _systemIsOpen = false;
        private bool _configLocked = false;
        private ComponentService _services;
        private TeldarelConfig _config;
        bool _inError = false;
        byte[][] _keyBytes;
        /// <summary>
        /// Used for control modules that support a feature where the connection to the module can be shared by multiple topmost plugins in the main application
        /// </summary>
        private bool _isHandlingFirewall = true;

        public bool IsHandlingFirewall
        {
            get
            {
                return _isHandlingFirewall;
            }
            set
            {
                _isHandlingFirewall = value;
            }
        }
        public SessionDetails CurrentDiagnosticSession
        {
            get
            {
                return _session;
            }
        }

        public SessionDetails LastDiagnosticSession
        {
            get
            {
                return _lastSession;
            }
        }

        /// <summary>
        /// If <c>true</c> then the link layer port associated with the ECU System 
        /// has been configured successfully and its state is Open.  If its value is 
        /// <c>false</c> then the link layer port is Closed.  Normally an TELDAREL 
        /// application will open the link layer port associated with a connected ECU 
        /// using the Open method.  This method will try to configure the link port and 
        /// attempt to communicate with the ECU.  If the latter communication is intended,
        /// then ConfigLocked must be set to false to allow the Configuration to be used.
        /// To prevent comms ensure connLayerId is set to 0 
        /// before instantiating a ECU System.
        /// </summary>
        public bool IsSystemOpen
        {
            // The getter can only clear the cached open flag, never set it; losing the channel or
            // its link layer id reports the system as closed even when Open succeeded.
            get
            {
                if (_services == null || _services.Channel == null)
                {
                    _systemIsOpen = false;
                }
                else
                {
                    if (!_services.Channel.LinkLayerId.HasValue)
                    {
                        _systemIsOpen = false;
                    }
                }
                return _systemIsOpen;
            }
        }

        /// <summary>
        /// Read only property that allows the system to identify itself by name.
        /// If the system has no services, then the value is "NotSet".
        /// </summary>
        public string FriendlyName
        {
            get
            {
                if (_services != null)
                {
                    return _services.EcuMnemonic;
                }
                else
                {
                    return "NotSet";
                }
            }
        }

        public string UserScratchPad { get; set; }
        /// <summary>
        /// if the system is not using a Diagnostic Protocol and
        /// does not have any diagnostic services then this property 
        /// will return false, otherwise it will return true.
        /// </summary>
        public bool IsCommsRunning
        {
            get
            {
                if (_services == null)
                {
                    return false;
                }
                else
                {
                    return _services.IsCommsRunning;
                }
            }
        }

        /// <summary>
        /// Returns the configuration sub-section used to create this ECDp i.e.
        /// in the case of "Engine", this will be the "Engine" sub-section.
        /// It shouldn't be used to perform configurations after instantiation,
        /// but can be used e.g. to get the correct FlashIdentifier when Flashing.
        /// </summary>
        public TeldarelConfig Config
        {
            get
            {
                return _config;
            }
        }

        /// <summary>
        /// This property exposes the Component Service object that is providing services on a particular
        /// ECUCM channel: such as flash downloading, and security seed key exchanging
        /// </summary>
        public ComponentService Services
        {
            get
            {
                return _services;
            }
        }

        public bool IsSystemInError
        {
            get
            {
                return _inError;
            }
        }

        /// <summary>
        /// Event that is fired when a component service has some additional information to pass back to
        /// the interested party that is using the control module: pass back arguments are Flash Activation Eligibility
        /// Cleaner: Session identification and Security Mode change
        /// </summary>
        public event EventHandler<FeedbackEventArgs> EcuSystemFeedbackEvent
        {
            // Only the first subscriber is kept: while a handler is attached, any further add is
            // silently ignored, and removing that handler frees the slot again.
            add
            {
                if (_ecuSystemFeedbackEvent == null)
                {
                    _ecuSystemFeedbackEvent += value;
                }
            }
            remove
            {
                _ecuSystemFeedbackEvent -= value;
            }
        }
        /// <summary>
        /// An event handler for ECU communications error events
        /// </summary>
        public event EventHandler<TeldarelExceptionEventArgs> CommsErrorEvent
        {
            // Same single-subscriber rule as the feedback event: later subscriptions are dropped
            // while one handler is attached.
            add
            {
                if (_commsErrorEvent == null)
                {
                    _commsErrorEvent += value;
                }
            }
            remove
            {
                _commsErrorEvent -= value;
            }
        }

        public EcuIdentification EcuIdentificationData { get; protected set; }

        /// <summary>
        /// A method to respond to errors reported from the control module services.
        /// 
        /// Re-initialisation of communications is attempted to allow the client app an opportunity to continue with its use of the comms channel.  If this attempt
        /// is successful then the app is not notified, otherwise any stake holders on the error event are informed.  Both cases are logged.
        /// </summary>
        /// <param name="sender">The component service that has reported the error</param>
        /// <param name="e">Details about the error that has occurred</param>
        private void ServiceCommsErrorEvent(object sender, TeldarelExceptionEventArgs e)
        {
            // Only the configured attempt limit is read here; the error arguments are passed on
            // unchanged if every restart attempt fails.
            logger.Trace("A comms exception has been detected");
            int attempt = 0;
            TeldarelResult commsErrorResult = new TeldarelResult();
            // With no usable "CommsInitAttempts" entry the limit stays at 1; values that do not
            // parse or are zero or negative fall back to it as well.
            int limit = 1;
            int parsedLimit;
            if ( (_config.ContainsKey("CommsInitAttempts")) && (int.TryParse(_config["CommsInitAttempts"], out parsedLimit)) && (parsedLimit > 0) )
            {
                limit = parsedLimit;
            }
            logger.Trace(string.Format("Attempting to re-initialize.  Limit is set at {0} attempts", limit));
            // The loop runs while attempt <= limit, so StartComms is called up to limit + 1 times:
            // with a limit of 3 it can be called 4 times (attempts 0 to 3).
            do
            {
                logger.Trace(string.Format("Attempt {0}", attempt));
                // A successful restart replaces the stored key bytes, just as Open does.
                commsErrorResult = _services.StartComms(out _keyBytes);
                if (commsErrorResult.ErrorOccurred)
                {
                    logger.Trace("Error detected, staying in loop until retry limit or no error detected");
                }
                attempt++;
            } while ((attempt <= limit) && (commsErrorResult.ErrorOccurred));

            // Subscribers hear only about failures that survive every restart attempt; a recovered
            // link is logged but never reported.
            if (commsErrorResult.ErrorOccurred)
            {
                
                // A module already flagged as in error raises no further error events, so one
                // failure is reported at most once until the flag is cleared.
                if (_inError == true)
                {
                    logger.Trace("The control modules status is flagged as being In Error.  Skipping further checks");
                }
                else
                {
                    logger.Trace("Checking for event notification subscribers...");
                    if (_commsErrorEvent != null)
                    {
                        logger.Trace(string.Format("Forwarding details of the error [{0}] to the stakeholders", e.exceptionEventData.ExceptionContainer.ErrorDescription));
                        _commsErrorEvent(this, e);
                    }
                    else
                    {
                        logger.Trace("No subscribers found");
                    }
                }
            }
            logger.Trace("Finished with error event handling");
        }

        /// <summary>
        /// A method that generalises the access to diagnostic service feedback events and exposes a single feedback event stream that collates
        /// the feedback events produced by all the diagnostic services used by the control module.  If the control module is flagged as
        /// being in error, then no event is fed back.
        /// </summary>
        /// <param name="sender">The source of the event</param>
        /// <param name="e">The feedback event data</param>
        private void ServiceFeedbackEventHandler(object sender, FeedbackEventArgs e)
        {
            logger.Trace("A feedback event for the control modules diagnostic services has been detected");
            // While the module is in error, feedback from the services is dropped rather than
            // queued, so subscribers miss those events completely.
            if (_inError == true)
            {
                logger.Trace("The control modules status is flagged as being In Error.  Skipping further checks.  No event will be fed back");
            }
            else
            {
                logger.Trace("Checking for event notification subscribers...");
                if (_ecuSystemFeedbackEvent != null)
                {
                    logger.Trace(string.Format("event [{0}] being fed back", e.FeedbackEventData.FeedbackIdentifier.ToString()));
                    _ecuSystemFeedbackEvent(this, e);
                }
                else
                {
                    logger.Trace("No subscribers found");
                }
            }
            logger.Trace("Finished with feedback event handling");

        }

        private SessionDetails _session = new SessionDetails();
        private SessionDetails _lastSession = new SessionDetails();

        /// <summary>
        /// This is the only public constructor for the 
        /// control module class.  Control modules are instantiated
        /// using the ControlModuleFactory class as this class offers
        /// a standardised way of providing TELDAREL Communication Layers (CLs).
        /// 
        /// To ensure correct operation of the ECU System, ensure that the
        /// service refers to the services of an appropriate CLs.  Failure
        /// to do this will result in ECU Configuration failures.
        /// </summary>
        /// <param name="service">The component service providing the diagnostic services of the ECU System.</param>
        /// <param name="config">The configuration section used to create the ECU System.</param>
        public ControlModule(ComponentService service, TeldarelConfig config)
        {
            EcuIdentificationData = new TELDAREL.Messaging.EcuIdent.EcuIdentification();
            _session = new SessionDetails();
            _lastSession = new SessionDetails();
            // The configuration is stored even when no service is supplied; in that case no
            // service events are wired, and later Open and Close report a configuration error.
            _config = config;
            if (service != null)
            {
                // A "NodeSystemName" entry overrides the service's mnemonic before it is logged
                // and exposed through FriendlyName.
                if (config.KeyExists("NodeSystemName"))
                {
                    service.EcuMnemonic = config["NodeSystemName"];
                }
                _services = service;
                logger.Trace("Creating Control Module {0} using config section {1}", service.EcuMnemonic, config.CurrentCategory);
                // The module subscribes to its service's events here and never unsubscribes, so
                // the service keeps a reference to this module.
                _services.ServiceFeedbackEvent += ServiceFeedbackEventHandler;
                _services.CommsErrorEvent += ServiceCommsErrorEvent;
            }
        }

        /// <summary>
        /// This method opens the underlying LinkLayerMod that
        /// handles the comms link to the ECU System.  A comms port
        /// should be associated with the LinkLayerMod before calling
        /// this method.
        /// 
        /// This method will force the ECU System into error
        /// on failure to open the underlying named LinkLayerMod.
        /// Please check the ECU System IsSystemOpen and IsCommsError
        /// properties for confirmation of success.
        /// </summary>
        /// <returns>true if ECU System is open.</returns>
        public TeldarelResult Open(bool startComms)
        {
            logger.Trace(string.Format("ControlModule open communication called.  Parameter startComms is {0}", startComms));
            if (_services == null)
            {
                _inError = true;
                return new TeldarelResult(null, ExceptionClassification.CONF, (ExceptionNumber)TeldarelExceptionNumbers.EcuSystemInvalidConfiguration, "_services is null, can't open.", "");
            }
            if (_services.Channel == null)
            {
                _inError = true;
                return new TeldarelResult(null, ExceptionClassification.CONF, (ExceptionNumber)TeldarelExceptionNumbers.EcuSystemComponentInvalid, "_services.Channel is null, can't open.", "");
            }
            logger.Trace("Attempting to open the logical link port...");
            // The channel must open before comms start; on failure the error is returned at once
            // and the open flag keeps its previous value.
            TeldarelResult result = _services.Channel.Open();
            if (result.ErrorOccurred)
            {
                _inError = true;
                return result;
            }
            if (startComms)
            {
                logger.Trace("Attempting to establish comms with the ECU...");
                result = _services.StartComms(out _keyBytes);
            }
            // Opening without startComms leaves the open state decided only by the channel open
            // result.
            _inError = result.ErrorOccurred;
            _systemIsOpen = !_inError;
            return result;
        }

        public TeldarelResult Close()
        {
            TeldarelResult result = new TeldarelResult();
            if (_services == null)
            {
                _inError = true;
                result = new TeldarelResult(null, ExceptionClassification.CONF, (ExceptionNumber)TeldarelExceptionNumbers.EcuSystemInvalidConfiguration, "_services is null, can't close.", "");
            }
            else if (_services.Channel == null)
            {
                _inError = true;
                result = new TeldarelResult(null, ExceptionClassification.CONF, (ExceptionNumber)TeldarelExceptionNumbers.EcuSystemComponentInvalid, "_services.Channel is null, can't close.", "");
            }
            else if (_services.IsCommsRunning)
            {
                byte[] keyBytes;
                result = _services.StopComms(out keyBytes);
                result = _services.Close();
                _inError = result.ErrorOccurred;
            }
            else if (_services.Channel.PhysicalSettings.KLine_EndPointType.ToString().Contains("KLine"))
            {
                result = _services.Close();
            }
            _systemIsOpen = false;
            return result;
        }

        public TeldarelResult ResetComms()
        {
            TeldarelResult result;
            result = Close();
            // The error flag is also cleared by a successful close, so a reset can bring a module
            // that was in error back out of that state.
            _inError = result.ErrorOccurred;
            if (result.ErrorOccurred)
            {
                return result;
            }
            // The reset reopens only the channel; comms with the ECU are not restarted.
            return Open(false);
        }

        public TeldarelResult ResetController()
        {
            return new TeldarelResult();
        }

        /// <summary>
        /// Override provided to ensure that each control
        /// module is assigned an appropriate hash identification
        /// </summary>
        /// <returns>Integer hash code representing this control module instance</returns>
        public override int GetHashCode()
        {
            // This gives reference-based hashing, so two modules that Equals treats as equal can
            // still have different hash codes.
            return base.GetHashCode();
        }

        /// <summary>
        /// Overridden to ensure that the underlying services, protocol and 
        /// link layer end point type are used as criteria for comparison
        /// </summary>
        /// <param name="obj">an object to be compared</param>
        /// <returns>Standard equality operator</returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            if (!(obj is ControlModule))
            {
                return false;
            }
            ControlModule ecuSystem = obj as ControlModule;
            // Equality compares only the service type, protocol type and end point type, not
            // configuration or ECU identity; it assumes both modules have a service and a channel.
            if (this._services.GetType() == ecuSystem.Services.GetType())
            {
                if (this._services.Channel.Protocol.GetType() == ecuSystem.Services.Channel.Protocol.GetType())
                {
                    if (this._services.Channel.PhysicalSettings.EndPointType == ecuSystem.Services.Channel.PhysicalSettings.EndPointType)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        #region IDisposable Members

        /// <summary>
        /// Disposing only closes the link; the result of Close is discarded.
        /// </summary>
        public void Dispose()
        {
            Close(); 
        }

        #endregion

        #region IControlModuleFunctions Members

        public TeldarelResult ReadEcuIdentification(out List<EncodedDataType> identData)
        {
            identData = new List<EncodedDataType>();

            // Only identifiers that read without error are added to identData; failed reads are
            // skipped, and the method always returns a result with no error.
            foreach (EcuIdentData ecuDataIdentifier in EcuIdentificationData.ScanList.Values)
            {
                // MSB (most significant byte) first in payload
                byte[] payload = new byte[] { (byte)((ecuDataIdentifier.Data.DiagnosticDataIdentifier & 0xff00) >> 8), (byte)(ecuDataIdentifier.Data.DiagnosticDataIdentifier & 0xff) };
                CommsDataStream ecuResponse = Services.DoServiceTransaction(ServiceID.ReadDataByIdentifier, payload);
                if (!ecuResponse.ErrorOccurred)
                {
                    // Copy raw data, skipping the mode+DID bytes
                    byte[] dataCopy = new byte[ecuResponse.ResponsePayload.Data.Length - 3];
                    Array.Copy(ecuResponse.ResponsePayload.Data, 3, dataCopy, 0, dataCopy.Length);
                    ecuDataIdentifier.Data.RawData = dataCopy;
                    identData.Add(ecuDataIdentifier.Data);
                }
            }
            return new TeldarelResult();
        }

        #endregion
    }
}
