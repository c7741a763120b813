/*
 * Holds communication, timing, logging and node settings as typed protected fields, with defaults
 * set in the constructor, and turns them into a string map keyed by field name. A subclass can
 * change the fields after the base constructor runs. Create must then be called, because the map
 * behind Config stays empty until CreateDictionary walks the fields by reflection. A failure while
 * building the map is caught and turned into a TeldarelResult.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using TELDAREL.Messaging.Results;

namespace TELDAREL.Kernel.Configuration
{
    public abstract class DefaultParameters
    {
        /// <summary>
        /// CreateDictionary replaces this with a new instance on each call, so a reference obtained
        /// from Config before that call keeps the old contents.
        /// </summary>
        protected Dictionary<string, string> _defaultConfiguration = new Dictionary<string, string>();

        /// <summary>
        /// These three are nullable so that an unset value reaches the map as null rather than as a
        /// number; the value-type fields below always produce a string.
        /// </summary>
        protected int? TimingMaxRespInterByte;
        protected int? TimingMinRespReqIdle;
        protected int? TimingMinReqInterByte;
        protected int TimingMaxReqAckTime;
        protected int TimingMaxReqRespTime;
        protected int TimingRespPendingMaxCmpd;
        protected int TimingRespPendingTimeToLive;
        protected int TimingRespRepeatReqDelay;
        protected int TimingMinFuncTxIdle;
        protected int TimingMinPhysTxIdle;
        protected bool TimingAutoAdjust;
        protected bool TimingP2MaxEquivEnabled;
        protected int TimingP2MaxEquivalent;
        protected int CommsIndicationWaitTime;
        protected bool ProtocolDevLogging;
        protected bool TimingDevLogging;
        protected bool NodeDevLogging;
        protected bool LinkDevLogging;
        protected bool ServicesDevLogging;
        protected bool CommsDevLogging;
        protected string TextNonPrintableCharSub;
        protected int NodeEcuAddress;
        protected int NodeFunctionalAddress;
        protected int NodeTesterAddress;
        protected bool CommsHandleRespPending;
        protected bool CommsFlushBeforeTx;
        protected bool CommsFlushBeforeRx;
        protected string CommsAddressMode;
        protected int CommsRetryAttempts;
        protected int CommsInitAttempts;
        protected int CommsReceiveRetryAttempts;
        protected int CommsRespBusyRetries;
        protected bool CommsAutoStopEnabled;
        protected string NodeSystemName ;
        protected string CommsLogIdentifier;
        protected string CommsProtocolName;
        protected bool KeepAliveEnabled;
        protected int KeepAliveCallbackTime;
        protected bool KeepAliveSendFunctional;
        protected bool KeepAliveResponseRequired;
        protected string KeepAliveCallbackType;
        protected string StartCommsType;
        protected bool StartCommsWithSession;
        protected byte StartCommsSession;
        protected bool StartCommsWithSecurity;
        protected int StartCommsSecurity;
        /// <summary>
        /// Byte fields are written by ToString in decimal, so ProtocolPosRespSIDOffset = 0x40
        /// appears in the map as "64", not as hex text.
        /// </summary>
        protected byte ProtocolPosRespSIDOffset;
        protected byte ProtocolNegRespSID;

        /// <summary>
        /// Each value set here is only a field default; none of them reaches Config until Create
        /// runs after construction.
        /// </summary>
        public DefaultParameters()
        {
            NodeSystemName = "GalberaControlModule";

            ProtocolDevLogging = false;
            ServicesDevLogging = false;
            NodeDevLogging = false;
            CommsDevLogging = false;
            LinkDevLogging = false;
            TimingDevLogging = false;

            KeepAliveEnabled = false;
            KeepAliveCallbackTime = 2000;
            KeepAliveSendFunctional = false;
            KeepAliveCallbackType = "BusIdle";
            KeepAliveResponseRequired = true;

            StartCommsWithSession = false;
            StartCommsWithSecurity = false;
            StartCommsSecurity = 0;
            
            CommsFlushBeforeTx = false;
            CommsFlushBeforeRx = false;   
            
            CommsLogIdentifier = "NA";

            //Placeholder values 
            TimingMaxRespInterByte = null;
            // Null here means no default. Readers of the map get a null value, and TeldarelConfig
            // lookups on the default category treat that as absent.
            TimingMinRespReqIdle = null;
            TimingMinReqInterByte = null;
            TimingRespPendingMaxCmpd = 0;

            CommsAddressMode = "Physical";
            CommsRetryAttempts = 3;
            CommsInitAttempts = 1;
            CommsHandleRespPending = true;
            CommsReceiveRetryAttempts = 1;
            CommsRespBusyRetries = 50;
            CommsAutoStopEnabled = true;

            TimingMinFuncTxIdle = 0;
            TimingMinPhysTxIdle = 0;
            TimingRespPendingTimeToLive = 10000;

            TimingMaxReqAckTime = 5500;
            TimingMaxReqRespTime = 5500;

            ProtocolPosRespSIDOffset = 0x40;
            ProtocolNegRespSID = 0x7F;

            TimingAutoAdjust = false;
            TimingP2MaxEquivEnabled = false;
            TimingP2MaxEquivalent = 50;    // P2Max equivalent

            CommsIndicationWaitTime = 1000;
            TextNonPrintableCharSub = "@";
        }
  
        /// <summary>
        /// Returns the live dictionary rather than a copy, so edits made through it are seen by
        /// later readers until the next Create replaces the instance.
        /// </summary>
        public Dictionary<string, string> Config
        {
            get
            {
                return _defaultConfiguration;
            }
        }

        protected virtual TeldarelResult CreateDictionary()
        {
            TeldarelResult result = new TeldarelResult();

            try
            {
                _defaultConfiguration = new Dictionary<string, string>();

                // GetType() gives the runtime type, so the protected fields here and the
                // non-public instance fields declared by the subclass are all found. The static
                // logger is left out by BindingFlags.Instance. Each field name becomes a key as
                // written, for example CommsRetryAttempts maps to "3".
                FieldInfo[] fields = GetType().GetFields( BindingFlags.Instance | BindingFlags.NonPublic );

                logger.Trace(string.Format(Messaging.InfoStrings.LogStrings.KernelFunctions.CreateGlobalConf_n, this));

                for (int i = 0; i < fields.Length;i++ )
                {
                    // The map field itself is skipped so that it is not stored inside its own
                    // contents.
                    if (fields[i].FieldType != typeof(Dictionary<string, string>))
                    {
                        object fieldValue = fields[i].GetValue(this);

                        if (fieldValue != null)
                        {
                            // Bool fields are stored as "True" or "False". Add throws on a
                            // repeated key, and the catch turns that into a failure result.
                            _defaultConfiguration.Add(fields[i].Name, fieldValue.ToString());
                        }
                        else
                        {
                            _defaultConfiguration.Add(fields[i].Name, null );
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Fields added before the exception stay in _defaultConfiguration, so the map can
                // be partly filled; only the returned result shows the error.
                result = new TeldarelResult(ex, ExceptionClassification.Fatal, ExceptionNumber.UnableToCreateConfig, Messaging.InfoStrings.LogStrings.KernelFunctions.UnableToCreateConfig, "");
            }

            return result;
        }

        public virtual void Create()
        {
            // The TeldarelResult from CreateDictionary is discarded here, so callers of Create
            // never see a build failure.
            CreateDictionary();
        }

        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();
    }
}
