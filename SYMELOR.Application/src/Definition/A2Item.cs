/*
 * Holds the in-memory shape of two configuration trees as plain objects whose values are all
 * strings, with no parsing, validation or behaviour of their own. A2Item is the root of the first
 * tree: it owns a string-resource list, vehicle information, a list of ECU families and a revision
 * log. Each family points to one ECU, and its communication parameters, signals and clear/read
 * messages hang off further objects. A5Item is the root of the second tree: general ECU data, DTC,
 * parameter, DID and code lists, and a UI grouping of parameter ids. Collections created in field
 * initializers can be filled straight after construction, but every object-typed property starts
 * null and must be assigned before its members are reached.
 */
using System;
using System.Text;
using System.Collections.ObjectModel;

namespace SYMELOR.Application.Definition
{
    /// <summary>
    /// Root of the first tree. Its four child objects are built in field initializers, so a new
    /// A2Item already has an empty resource list, a VehicleInformation with an Odometer but no
    /// FireWall, an empty family list and an empty revision log. The three string properties start
    /// as empty strings, so string methods can be called on them until something assigns null.
    /// </summary>
    public class A2Item
    {
        #region Definition Â«Encapsulation: Property Of A2ItemÂ»

        /// <summary>
        /// Like every property in this file, the setter stores the value exactly as given: null is
        /// accepted and replaces the empty-string default, and nothing is trimmed or checked.
        /// </summary>
        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                _Name = value;
            }
        }

        /// <summary>
        /// Stored as plain text; no member here resolves it against the Resource entries in
        /// StrRsInfo.
        /// </summary>
        public string ShowName_Resource
        {
            get
            {
                return _ShowName_Resource;
            }
            set
            {
                _ShowName_Resource = value;
            }
        }

        /// <summary>
        /// Stored as text, so ordering versions by plain string comparison puts "10" before "9";
        /// numeric ordering needs parsing by the reader.
        /// </summary>
        public string Version
        {
            get
            {
                return _Version;
            }
            set
            {
                _Version = value;
            }
        }

        #endregion
        #region Module Â«Public Object: StrRs, vehInfo, ecus, verlogÂ»

        /// <summary>
        /// These are public, non-readonly fields. Callers can add to the inner collections at once,
        /// but they can also replace or null a whole object, and every reader of this A2Item then
        /// sees the new value.
        /// </summary>
        public StringResource StrRsInfo = new StringResource();
        public VehicleInformation vehInfo = new VehicleInformation();
        /// <summary>
        /// Each ECUFamily added here has a null ECUobj until one is assigned, so code that walks
        /// from a family to its ECU must set or test that link.
        /// </summary>
        public ECUs ecus = new ECUs();
        /// <summary>
        /// Entries keep the order they were added in; the log is not sorted by date or version.
        /// </summary>
        public RevisionLog verlog = new RevisionLog();

        #endregion
        #region Module Â«Private FieldÂ»

        /// <summary>
        /// Empty-string defaults mean an unfilled A2Item returns "" rather than null from its three
        /// properties.
        /// </summary>
        private string _Name = string.Empty;
        private string _ShowName_Resource = string.Empty;
        private string _Version = string.Empty;

        #endregion
    }
    #region Module Â«Class: ComParameterList, ECUs, ECUFamily, Resource, VehicleInformationÂ»

    /// <summary>
    /// One property per named communication setting, all held as strings. Unlike most classes here,
    /// its backing fields have no initializer, so every property reads null on a new instance, and
    /// callers that compare, trim or parse these values must handle null. ECU does not hold this
    /// type; its settings travel as name/value pairs in ComParameters, which is a separate shape
    /// for such data.
    /// </summary>
    public class ComParameterList
    {
        #region Definition Â«Encapsulation: Property Of ComParameterListÂ»

        public string FireWallHandling
        {
            get
            {
                return _FireWallHandling;
            }
            set
            {
                _FireWallHandling = value;
            }
        }

        /// <summary>
        /// The backing field is _CommsLogIdentifierg, not a field named after the property, so code
        /// that reaches fields by name through reflection must use that exact name.
        /// </summary>
        public string CommsLogIdentifier
        {
            get
            {
                return _CommsLogIdentifierg;
            }
            set
            {
                _CommsLogIdentifierg = value;
            }
        }

        public string NodeSystemName
        {
            get
            {
                return _NodeSystemName;
            }
            set
            {
                _NodeSystemName = value;
            }
        }

        public string LinkEndPointType
        {
            get
            {
                return _LinkEndPointType;
            }
            set
            {
                _LinkEndPointType = value;
            }
        }

        /// <summary>
        /// Address values are text, so a hexadecimal and a decimal spelling of the same address are
        /// different strings, and equality checks on them are textual.
        /// </summary>
        public string NodeEcuAddress
        {
            get
            {
                return _NodeEcuAddress;
            }
            set
            {
                _NodeEcuAddress = value;
            }
        }

        public string NodeTesterAddress
        {
            get
            {
                return _NodeTesterAddress;
            }
            set
            {
                _NodeTesterAddress = value;
            }
        }

        public string NodeFunctionalAddress
        {
            get
            {
                return _NodeFunctionalAddress;
            }
            set
            {
                _NodeFunctionalAddress = value;
            }
        }

        /// <summary>
        /// Counts like this are strings; null or "" is not treated as zero here, and turning the
        /// value into a number is up to whoever reads it.
        /// </summary>
        public string CommsRetryAttempts
        {
            get
            {
                return _CommsRetryAttempts;
            }
            set
            {
                _CommsRetryAttempts = value;
            }
        }

        public string CommsInitAttempts
        {
            get
            {
                return _CommsInitAttempts;
            }
            set
            {
                _CommsInitAttempts = value;
            }
        }

        public string CommsAddressMode
        {
            get
            {
                return _CommsAddressMode;
            }
            set
            {
                _CommsAddressMode = value;
            }
        }

        public string CommsProtocolName
        {
            get
            {
                return _CommsProtocolName;
            }
            set
            {
                _CommsProtocolName = value;
            }
        }

        public string CommsHandleChecksum
        {
            get
            {
                return _CommsHandleChecksum;
            }
            set
            {
                _CommsHandleChecksum = value;
            }
        }

        public string CommsHandleRespPending
        {
            get
            {
                return _CommsHandleRespPending;
            }
            set
            {
                _CommsHandleRespPending = value;
            }
        }

        /// <summary>
        /// Timing values carry no unit or numeric type; whatever text is set is returned unchanged,
        /// so "50" stays "50".
        /// </summary>
        public string TimingMaxReqAckTime
        {
            get
            {
                return _TimingMaxReqAckTime;
            }
            set
            {
                _TimingMaxReqAckTime = value;
            }
        }

        public string TimingMaxReqRespTime
        {
            get
            {
                return _TimingMaxReqRespTime;
            }
            set
            {
                _TimingMaxReqRespTime = value;
            }
        }

        public string TimingMinRespReqIdle
        {
            get
            {
                return _TimingMinRespReqIdle;
            }
            set
            {
                _TimingMinRespReqIdle = value;
            }
        }

        public string TimingRespPendingTimeToLive
        {
            get
            {
                return _TimingRespPendingTimeToLive;
            }
            set
            {
                _TimingRespPendingTimeToLive = value;
            }
        }

        public string TimingMinFuncTxIdle
        {
            get
            {
                return _TimingMinFuncTxIdle;
            }
            set
            {
                _TimingMinFuncTxIdle = value;
            }
        }

        public string TimingMinPhysTxIdle
        {
            get
            {
                return _TimingMinPhysTxIdle;
            }
            set
            {
                _TimingMinPhysTxIdle = value;
            }
        }

        public string TimingRespPendingMaxCmpd
        {
            get
            {
                return _TimingRespPendingMaxCmpd;
            }
            set
            {
                _TimingRespPendingMaxCmpd = value;
            }
        }

        public string CommsCanFramePadding
        {
            get
            {
                return _CommsCanFramePadding;
            }
            set
            {
                _CommsCanFramePadding = value;
            }
        }

        public string KeepAliveSendFunctional
        {
            get
            {
                return _KeepAliveSendFunctional;
            }
            set
            {
                _KeepAliveSendFunctional = value;
            }
        }

        public string KeepAliveResponseRequired
        {
            get
            {
                return _KeepAliveResponseRequired;
            }
            set
            {
                _KeepAliveResponseRequired = value;
            }
        }

        /// <summary>
        /// Flags are strings rather than bool, so "true", "True" and "1" are distinct values and
        /// nothing normalises them on set.
        /// </summary>
        public string KeepAliveEnabled
        {
            get
            {
                return _KeepAliveEnabled;
            }
            set
            {
                _KeepAliveEnabled = value;
            }
        }

        public string KeepAliveCallbackTime
        {
            get
            {
                return _KeepAliveCallbackTime;
            }
            set
            {
                _KeepAliveCallbackTime = value;
            }
        }

        public string CommsIndicationWaitTime
        {
            get
            {
                return _CommsIndicationWaitTime;
            }
            set
            {
                _CommsIndicationWaitTime = value;
            }
        }

        public string TimingP2MaxEquivEnabled
        {
            get
            {
                return _TimingP2MaxEquivEnabled;
            }
            set
            {
                _TimingP2MaxEquivEnabled = value;
            }
        }

        public string TimingP2MaxEquivalent
        {
            get
            {
                return _TimingP2MaxEquivalent;
            }
            set
            {
                _TimingP2MaxEquivalent = value;
            }
        }

        public string StartCommsWithSession
        {
            get
            {
                return _StartCommsWithSession;
            }
            set
            {
                _StartCommsWithSession = value;
            }
        }

        public string KeepAliveCallbackType
        {
            get
            {
                return _KeepAliveCallbackType;
            }
            set
            {
                _KeepAliveCallbackType = value;
            }
        }

        public string StartCommsType
        {
            get
            {
                return _StartCommsType;
            }
            set
            {
                _StartCommsType = value;
            }
        }

        public string CommsFlushBeforeTx
        {
            get
            {
                return _CommsFlushBeforeTx;
            }
            set
            {
                _CommsFlushBeforeTx = value;
            }
        }

        #endregion
        #region Module Â«Private FieldÂ»

        /// <summary>
        /// No initializers: each field starts null, and the matching property returns null until it
        /// is set.
        /// </summary>
        private string _FireWallHandling;
        private string _CommsLogIdentifierg;
        private string _NodeSystemName;
        private string _LinkEndPointType;
        private string _NodeEcuAddress;
        private string _NodeTesterAddress;
        private string _NodeFunctionalAddress;
        private string _CommsRetryAttempts;
        private string _CommsInitAttempts;
        private string _CommsAddressMode;
        private string _CommsProtocolName;
        private string _CommsHandleChecksum;
        private string _CommsHandleRespPending;
        private string _TimingMaxReqAckTime;
        private string _TimingMaxReqRespTime;
        private string _TimingMinRespReqIdle;
        private string _TimingRespPendingTimeToLive;
        private string _TimingMinFuncTxIdle;
        private string _TimingMinPhysTxIdle;
        private string _TimingRespPendingMaxCmpd;
        private string _CommsCanFramePadding;
        private string _KeepAliveSendFunctional;
        private string _KeepAliveResponseRequired;
        private string _KeepAliveEnabled;
        private string _KeepAliveCallbackTime;
        private string _CommsIndicationWaitTime;
        private string _TimingP2MaxEquivEnabled;
        private string _TimingP2MaxEquivalent;
        private string _StartCommsWithSession;
        private string _KeepAliveCallbackType;
        private string _StartCommsType;
        private string _CommsFlushBeforeTx;

        #endregion
    }
    /// <summary>
    /// Wraps the list of families held by A2Item.ecus. Collection&lt;T&gt; keeps insertion order
    /// and accepts duplicates and null elements, so a reader iterating the list should expect a
    /// null element if one was added.
    /// </summary>
    public class ECUs
    {
        #region Module Â«Public ObjectÂ»

        /// <summary>
        /// The field is created eagerly but is not readonly, so it can be swapped for another
        /// Collection or set to null.
        /// </summary>
        public Collection<ECUFamily> _ECUFamilyobj = new Collection<ECUFamily>();

        #endregion
    }
    /// <summary>
    /// Pairs a name and a display-name resource with exactly one ECU reference. Assigning the same
    /// ECU object to two families makes them share it, so a change made through one family is seen
    /// through the other.
    /// </summary>
    public class ECUFamily
    {
        #region Definition Â«Encapsulation: Property Of ECUFamilyÂ»

        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                _Name = value;
            }
        }

        public string ShowName_Resource
        {
            get
            {
                return _ShowName_Resource;
            }
            set
            {
                _ShowName_Resource = value;
            }

        }
        /// <summary>
        /// Null after construction; the family-to-ECU path needs an explicit assignment before ECU
        /// members are read.
        /// </summary>
        public ECU ECUobj
        {
            get
            {
                return _ECUobj;
            }
            set
            {
                _ECUobj = value;
            }
        }

        #endregion
        #region Module Â«Private FieldÂ»

        private ECU _ECUobj;
        private string _Name = string.Empty;
        private string _ShowName_Resource = string.Empty;

        #endregion
    }
    /// <summary>
    /// Holds an ECU's description and protocol resource text plus three child objects:
    /// communication parameters, logistic signals and messages. All three children start null.
    /// Reading ecu.messagesobj._cleardtcobj._messageobj.Data needs every link on that path set
    /// first, or a NullReferenceException is raised at the first null step.
    /// </summary>
    public class ECU
    {
        #region Definition Â«Encapsulation: Property Of ECUÂ»

        public string Protocol_Resource
        {
            get
            {
                return _Protocol_Resource;
            }
            set
            {
                _Protocol_Resource = value;
            }
        }

        public string Description
        {
            get
            {
                return _Description;
            }
            set
            {
                _Description = value;
            }
        }
        /// <summary>
        /// Null until assigned; the Paras list inside only exists once a ComParameters object is
        /// set here.
        /// </summary>
        public ComParameters comparametersobj
        {
            get
            {
                return _comparametersobj;
            }
            set
            {
                _comparametersobj = value;
            }
        }
        public Logistic logisticobj
        {
            get
            {
                return _logisticobj;
            }
            set
            {
                _logisticobj = value;
            }
        }
        /// <summary>
        /// Null until assigned; both message wrappers inside it also start null, so two more
        /// assignments are needed before any Data can be read.
        /// </summary>
        public Messages messagesobj
        {
            get
            {
                return _messagesobj;
            }
            set
            {
                _messagesobj = value;
            }
        }
        #endregion
        #region Module Â«Private FieldÂ»

        private ComParameters _comparametersobj;
        private Logistic _logisticobj;
        private Messages _messagesobj;
       /// <summary>
       /// The description and protocol fields default to empty strings, while the three object
       /// fields above default to null.
       /// </summary>
       private string _Protocol_Resource = string.Empty;
        private string _Description = string.Empty;

        #endregion
    }
    /// <summary>
    /// A generic name/value list of communication settings for one ECU.
    /// </summary>
    public class ComParameters
    {
        #region Module Â«Public ObjectÂ»

        /// <summary>
        /// Because this is a Collection rather than a keyed map, reading a setting by name means
        /// scanning it, and two entries with the same Name can coexist; a scan that stops at the
        /// first match returns the earliest-added one.
        /// </summary>
        public Collection<ComParameter> Paras = new Collection<ComParameter>();

        #endregion
    }
    /// <summary>
    /// One setting. Name and Value both start as empty strings, and Value is kept as text whatever
    /// kind of setting it names.
    /// </summary>
    public class ComParameter
    {
        #region Definition Â«Encapsulation: Property Of ComParameterÂ»

        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                _Name = value;
            }
        }

        public string Value
        {
            get
            {
                return _Value;
            }
            set
            {
                _Value = value;
            }
        }

        #endregion
        #region Module Â«Private FieldÂ»

        private string _Name = string.Empty;
        private string _Value = string.Empty;

        #endregion
    }
    /// <summary>
    /// Holds the Signal definitions for one ECU. Its field is also named Paras, the same name
    /// ComParameters uses for a different element type.
    /// </summary>
    public class Logistic
    {
        #region Module Â«Public ObjectÂ»

        /// <summary>
        /// Insertion order is kept and duplicate Signal entries are not rejected.
        /// </summary>
        public Collection<Signal> Paras = new Collection<Signal>();

        #endregion
    }
    /// <summary>
    /// Describes where one value sits inside a response: a request message, a byte start, a bit
    /// start, a bit length and an encoding name. Because all of these are strings, a Signal with
    /// ByteStart "3", BitStart "2" and BitLength "4" stores exactly those three texts. Computing
    /// offsets or masks from them requires parsing, and an empty field means it was never set.
    /// </summary>
    public class Signal
    {
        #region Definition Â«Encapsulation: Property Of SignalÂ»

        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                _Name = value;
            }
        }

        public string ShowName_Resource
        {
            get
            {
                return _ShowName_Resource;
            }
            set
            {
                _ShowName_Resource = value;
            }
        }

        public string LogisticType
        {
            get
            {
                return _LogisticType;
            }
            set
            {
                _LogisticType = value;
            }
        }

        public string RequestMessage
        {
            get
            {
                return _RequestMessage;
            }
            set
            {
                _RequestMessage = value;
            }
        }

        public string ByteStart
        {
            get
            {
                return _ByteStart;
            }
            set
            {
                _ByteStart = value;
            }
        }

        public string BitStart
        {
            get
            {
                return _BitStart;
            }
            set
            {
                _BitStart = value;
            }
        }

        public string BitLength
        {
            get
            {
                return _BitLength;
            }
            set
            {
                _BitLength = value;
            }
        }

        public string Encoding
        {
            get
            {
                return _Encoding;
            }
            set
            {
                _Encoding = value;
            }
        }

        #endregion
        #region Module Â«Private FieldÂ»

        private string _Name = string.Empty;
        private string _ShowName_Resource = string.Empty;
        private string _LogisticType = string.Empty;
        private string _RequestMessage = string.Empty;
        private string _ByteStart = string.Empty;
        private string _BitStart = string.Empty;
        private string _BitLength = string.Empty;
        private string _Encoding = string.Empty; 

        #endregion
    }
    /// <summary>
    /// Holds the clear and read message pair for an ECU. Here the private fields have plain names
    /// and the public properties carry the leading underscore, so outside code uses _cleardtcobj
    /// and _readdtcobj.
    /// </summary>
    public class Messages
    {
        #region Module Â«Public ObjectÂ»

        private ClearDTC cleardtcobj;
        private ReadDTC readdtcobj;

        /// <summary>
        /// Starts null; a ClearDTC must be assigned before its message is reachable.
        /// </summary>
        public ClearDTC _cleardtcobj
        {
            get
            {
                return cleardtcobj;
            }
            set
            {
                cleardtcobj = value;
            }
        }

        public ReadDTC _readdtcobj
        {
            get
            {
                return readdtcobj;
            }
            set
            {
                readdtcobj = value;
            }
        }

        #endregion
    }
    /// <summary>
    /// Wraps one Message. _messageobj starts null, so a new ClearDTC carries no message data until
    /// a Message is assigned.
    /// </summary>
    public class ClearDTC
    {
        #region Module Â«Private ObjectÂ»

        private Message messageobj;

        public Message _messageobj
        {
            get
            {
                return messageobj;
            }
            set
            {
                messageobj = value;
            }
        }

        #endregion
    }
    /// <summary>
    /// Same shape as ClearDTC but a separate type, so a ClearDTC cannot be assigned where a ReadDTC
    /// is expected, even though both only wrap a Message.
    /// </summary>
    public class ReadDTC
    {
        #region Module Â«Private ObjectÂ»

        private Message messageobj;

        public Message _messageobj
        {
            get
            {
                return messageobj;
            }
            set
            {
                messageobj = value;
            }
        }

        #endregion
    }
    /// <summary>
    /// Holds the message payload as a single string in Data, empty by default; nothing here splits
    /// it into bytes.
    /// </summary>
    public class Message
    {
        #region Definition Â«Encapsulation: Property Of MessageÂ»

        public string Data
        {
            get
            {
                return _Data;
            }
            set
            {
                _Data = value;
            }
        }       

        #endregion
        #region Module Â«Private FieldÂ»

        private string _Data = string.Empty;

        #endregion
    }

    /// <summary>
    /// A list of named items. No type in this file has a FunctionItems member, so it is built and
    /// reached on its own.
    /// </summary>
    public class FunctionItems
    {
        #region Module Â«Public ObjectÂ»

        /// <summary>
        /// Eagerly created, insertion-ordered, and open to duplicate or null entries.
        /// </summary>
        public Collection<Item> Items = new Collection<Item>();

        #endregion
    }
    /// <summary>
    /// Only a name and a display-name resource, both empty strings by default.
    /// </summary>
    public class Item
    {
        #region Definition Â«Encapsulation: Property Of ItemÂ»

        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                _Name = value;
            }
        }

        public string ShowName_Resource
        {
            get
            {
                return _ShowName_Resource;
            }
            set
            {
                _ShowName_Resource = value;
            }
        }  
        #endregion
        #region Module Â«Private FieldÂ»

        private string _Name = string.Empty;
        private string _ShowName_Resource = string.Empty;        

        #endregion
    }
    /// <summary>
    /// A file name and version pair. A5Item declares the same two properties of its own; the two
    /// are separate objects and nothing here keeps them in sync.
    /// </summary>
    public class General
    {
        #region Definition Â«Encapsulation: Property Of GeneralÂ»

        public string FileName
        {
            get
            {
                return _FileName;                
            }
            set
            {
                _FileName = value;
            }
        }

        public string Version
        {
            get
            {
                return _Version;
            }
            set
            {
                _Version = value;
            }
        }   
        #endregion
        #region Module Â«Private FieldÂ»

        private string _FileName = string.Empty;
        private string _Version = string.Empty;

        #endregion
    }
    /// <summary>
    /// Ordered list of Log entries. Entries are appended as given, and nothing checks that
    /// FileVersion values are unique or increasing.
    /// </summary>
    public class RevisionLog
    {
        #region Module Â«Public ObjectÂ»

        /// <summary>
        /// Despite the Dictionary name this is a Collection, so there is no keyed lookup; finding
        /// the entry for a version means a scan.
        /// </summary>
        public Collection<Log> LogDictionary = new Collection<Log>();

        #endregion
    }
    /// <summary>
    /// One revision record. Date is a free-form string, so no date format is enforced, and sorting
    /// by Date is a text sort.
    /// </summary>
    public class Log
    {
        #region Definition Â«Encapsulation: Property Of LogÂ»

        public string Date {
            get {
                return _Date;
            }
            set {
                _Date = value;
            }
        }

        public string Author
        {
            get
            {
                return _Author;
            }
            set
            {
                _Author = value;
            }
        }

        public string FileVersion
        {
            get
            {
                return _FileVersion;
            }
            set
            {
                _FileVersion = value;
            }
        }

        public string Comment
        {
            get
            {
                return _Comment;
            }
            set
            {
                _Comment = value;
            }
        }  
        #endregion
        #region Module Â«Private FieldÂ»

        private string _Date = string.Empty;
        private string _Author = string.Empty;
        private string _FileVersion = string.Empty;
        private string _Comment = string.Empty;

        #endregion
    }
    /// <summary>
    /// List of key/identifier pairs used as a string-resource table.
    /// </summary>
    public class StringResource
    {
        #region Module Â«Public ObjectÂ»
        
        /// <summary>
        /// Finding a resource by Key requires a linear scan, and duplicate keys are not rejected,
        /// so a lookup that stops at the first match returns the earliest-added entry.
        /// </summary>
        public Collection<Resource> ResourceList = new Collection<Resource>();

        #endregion
    }
    /// <summary>
    /// Pairs a Key with a ResourceIdentifier; neither is checked on set.
    /// </summary>
    public class Resource
    {
        #region Definition Â«Encapsulation: Property Of ResourceÂ»

        public string Key
        {
            get
            {
                return _Key;
            }
            set
            {
                _Key = value;
            }
        }

        public string ResourceIdentifier
        {
            get
            {
                return _ResourceIdentifier;
            }
            set
            {
                _ResourceIdentifier = value;
            }
        }        

        #endregion
        #region Module Â«Private FieldÂ»

        private string _Key = string.Empty;
        private string _ResourceIdentifier = string.Empty;        

        #endregion
    }
    #region Module Â«Class: VehicleInformation, Odometer, FireWall, FirstMessage, SencondMessage, SAInfoÂ»

    /// <summary>
    /// Vehicle-level data under A2Item.vehInfo. The Odometer is created with the object, but
    /// FireWallobj stays null until assigned, so readers of vehInfo.FireWallobj.reqSeed must set or
    /// test the FireWall first.
    /// </summary>
    public class VehicleInformation
    {
        #region Definition Â«Encapsulation: Property Of VehicleInformationÂ»

        public FireWall FireWallobj
        {
            get
            {
                return _FireWallobj;
            }
            set
            {
                _FireWallobj = value;
            }
        }

        #endregion
        #region Module Â«Public ObjectÂ»

        /// <summary>
        /// Private backing field placed inside the Public Object region; it is reachable only
        /// through FireWallobj.
        /// </summary>
        private FireWall _FireWallobj;

        /// <summary>
        /// Created eagerly, so vehInfo.odo is non-null on a fresh VehicleInformation unless
        /// something replaces it with null.
        /// </summary>
        public Odometer odo = new Odometer();

        #endregion
    }
    /// <summary>
    /// Names the ECU and request message for the odometer value and locates the value in the
    /// response by byte start, bit start and bit length. It uses the same all-string layout as
    /// Signal, but has no encoding or display name.
    /// </summary>
    public class Odometer
    {
        #region Definition Â«Encapsulation: Property Of OdometerÂ»

        public string ECUName
        {
            get
            {
                return _ECUName;
            }
            set
            {
                _ECUName = value;
            }
        }

        public string RequestMessage
        {
            get
            {
                return _RequestMessage;
            }
            set
            {
                _RequestMessage = value;
            }
        }

        public string ByteStart
        {
            get
            {
                return _ByteStart;
            }
            set
            {
                _ByteStart = value;
            }
        }

        public string BitStart
        {
            get
            {
                return _BitStart;
            }
            set
            {
                _BitStart = value;
            }
        }

        public string BitLength
        {
            get
            {
                return _BitLength;
            }
            set
            {
                _BitLength = value;
            }
        }        

        #endregion
        #region Module Â«Private FieldÂ»

        private string _ECUName = string.Empty;
        private string _RequestMessage = string.Empty;
        private string _ByteStart = string.Empty;
        private string _BitStart = string.Empty;
        private string _BitLength = string.Empty;

        #endregion
    }
    /// <summary>
    /// Holds four request/answer strings named for seeds and keys, two further request/answer
    /// message pairs and an SA algorithm list. These are public fields rather than properties, so
    /// reflection that enumerates only properties, such as Type.GetProperties, does not see them.
    /// </summary>
    public class FireWall
    {
        #region Module Â«Public ObjectÂ»

        public string reqSeed = string.Empty;
        public string answerSeed = string.Empty;
        public string sendKey = string.Empty;
        public string answersendKey = string.Empty;
        /// <summary>
        /// FirstMsg, SecondMsg and sa are created with the FireWall, so their contents can be
        /// written right after construction.
        /// </summary>
        public FirstMessage FirstMsg = new FirstMessage();
        public SencondMessage SecondMsg = new SencondMessage();
        /// <summary>
        /// This SA instance is separate from the one ECUGeneralInfo.SecuritAccessobj holds; the two
        /// are shared only if a caller assigns the same object to both.
        /// </summary>
        public SA sa = new SA();

        #endregion
    }
    /// <summary>
    /// A request string and its answer string, both empty by default.
    /// </summary>
    public class FirstMessage
    {
        #region Definition Â«Encapsulation: Property Of FirstMessageÂ»

        public string reqData
        {
            get
            {
                return _reqData;
            }
            set
            {
                _reqData = value;
            }
        }

        public string answerData
        {
            get
            {
                return _answerData;
            }
            set
            {
                _answerData = value;
            }
        }  

        #endregion
        #region Module Â«Private FieldÂ»

        private string _reqData = string.Empty;
        private string _answerData = string.Empty;

        #endregion
    }
    /// <summary>
    /// Same two fields as FirstMessage, but in a separate type; FireWall.SecondMsg uses this type,
    /// so the two pairs cannot be swapped by assignment.
    /// </summary>
    public class SencondMessage
    {
        #region Definition Â«Encapsulation: Property Of SencondMessageÂ»

        public string reqData
        {
            get
            {
                return _reqData;
            }
            set
            {
                _reqData = value;
            }
        }

        public string answerData
        {
            get
            {
                return _answerData;
            }
            set
            {
                _answerData = value;
            }
        }        

        #endregion
        #region Module Â«Private FieldÂ»

        private string _reqData = string.Empty;
        private string _answerData = string.Empty;

        #endregion
    }
    /// <summary>
    /// Holds seed, key, seed length, algrithmNum and vendor code as strings. No type in this file
    /// has an SAInfo member; the objects used by FireWall and ECUGeneralInfo are the SA class,
    /// which holds an Algorithm list instead.
    /// </summary>
    public class SAInfo
    {
        #region Definition Â«Encapsulation: Property Of SAInfoÂ»

        public string reqSeed
        {
            get
            {
                return _reqSeed;
            }
            set
            {
                _reqSeed = value;
            }
        }

        public string sendKey
        {
            get
            {
                return _sendKey;
            }
            set
            {
                _sendKey = value;
            }
        }

        public string seedLength
        {
            get
            {
                return _seedLength;
            }
            set
            {
                _seedLength = value;
            }
        }

        public string algrithmNum
        {
            get
            {
                return _algrithmNum;
            }
            set
            {
                _algrithmNum = value;
            }
        }

        public string VendorCode
        {
            get
            {
                return _VendorCode;
            }
            set
            {
                _VendorCode = value;
            }
        }      

        #endregion
        #region Module Â«Private FieldÂ»

        private string _reqSeed = string.Empty;
        private string _sendKey = string.Empty;
        private string _seedLength = string.Empty;
        private string _algrithmNum = string.Empty;
        private string _VendorCode = string.Empty;

        #endregion
    }
    #endregion
    #endregion

    /// <summary>
    /// Root of the second tree. All six child objects are created in field initializers, so an
    /// A5Item can be filled through BaseInfo, dtcs, paras, didinfo, uigrp and ecgrp right away.
    /// Deeper links, such as BaseInfo.SecuritAccessobj and the four objects inside uigrp, still
    /// start null.
    /// </summary>
    public class A5Item
    {
        #region Definition Â«Encapsulation: Property Of A5ItemÂ»

        public string FileName
        {
            get
            {
                return _FileName;
            }
            set
            {
                _FileName = value;
            }
        }

        public string Version
        {
            get
            {
                return _Version;
            }
            set
            {
                _Version = value;
            }
        }

        #endregion
        #region Module Â«Public Object: BaseInfo, dtcs, paras, didinfo, uigrp, ecgrpÂ»

        /// <summary>
        /// Public, non-readonly fields: replacing one with a new object drops everything the old
        /// one held for every reader of this A5Item.
        /// </summary>
        public ECUGeneralInfo BaseInfo = new ECUGeneralInfo();
        public DTCs dtcs = new DTCs();
        public Parameters paras = new Parameters();
        public DIDItems didinfo = new DIDItems();
        public UIGroup uigrp = new UIGroup();
        public ECUCodes ecgrp = new ECUCodes();

        #endregion
        #region Module Â«Private FieldÂ»

        private string _FileName = string.Empty;
        private string _Version = string.Empty; 

        #endregion
    }
    #region Module Â«Class: ECUGeneralInfo, SA, Algorithm, DIDItems, DIDItem, DTCsÂ»

    /// <summary>
    /// General settings for one ECU as strings, plus the SA list reached through SecuritAccessobj.
    /// MaxNumberOfDIDPackage is text like the rest, so a limit such as "4" must be parsed before it
    /// can cap a loop, and int.Parse on the empty default throws FormatException.
    /// </summary>
    public class ECUGeneralInfo
    {
        #region Definition Â«Encapsulation: Property Of ECUGeneralInfoÂ»

        public string ECUName
        {
            get
            {
                return _ECUName;
            }
            set
            {
                _ECUName = value;
            }
        }

        public string ECUName_Kw
        {
            get
            {
                return _ECUName_Kw;
            }
            set
            {
                _ECUName_Kw = value;
            }
        }

        public string DiagProtocol
        {
            get
            {
                return _DiagProtocol;
            }
            set
            {
                _DiagProtocol = value;
            }
        }

        public string DTCCodeType
        {
            get
            {
                return _DTCCodeType;
            }
            set
            {
                _DTCCodeType = value;
            }
        }

        public string DTCStatusType
        {
            get
            {
                return _DTCStatusType;
            }
            set
            {
                _DTCStatusType = value;
            }
        }

        public string DTCReadType
        {
            get
            {
                return _DTCReadType;
            }
            set
            {
                _DTCReadType = value;
            }
        }

        public string MaxNumberOfDIDPackage
        {
            get
            {
                return _MaxNumberOfDIDPackage;
            }
            set
            {
                _MaxNumberOfDIDPackage = value;
            }
        }

        /// <summary>
        /// Starts null; the SA's AlgorithmDictionary is only reachable after an SA is assigned
        /// here.
        /// </summary>
        public SA SecuritAccessobj
        {
            get
            {
                return _SecuritAccessobj;
            }
            set
            {
                _SecuritAccessobj = value;
            }
        }   

        #endregion
        #region Module Â«Private FieldÂ»

        private string _ECUName = string.Empty;
        private string _ECUName_Kw = string.Empty;
        private string _DiagProtocol = string.Empty;
        private string _DTCCodeType = string.Empty;
        private string _DTCStatusType = string.Empty;
        private string _DTCReadType = string.Empty;
        private string _MaxNumberOfDIDPackage = string.Empty;
        private SA _SecuritAccessobj;

        #endregion
    }
    /// <summary>
    /// Its code holds one field: an eagerly created list of Algorithm entries. This file uses the
    /// type in two places, FireWall.sa and ECUGeneralInfo.SecuritAccessobj.
    /// </summary>
    public class SA
    {
        #region Module Â«Public ObjectÂ»
        
        /// <summary>
        /// Despite the Dictionary suffix this is a Collection, so finding the Algorithm for a given
        /// SecurityLevel means a scan, and two entries with the same level are both kept.
        /// </summary>
        public Collection<Algorithm> AlgorithmDictionary = new Collection<Algorithm>();

        #endregion
    }
    /// <summary>
    /// Links a security level, the message used for that level and an algorithm number, all as
    /// strings. Levels "1" and "01" are different text, so matching by level compares exact
    /// strings.
    /// </summary>
    public class Algorithm 
    {
        #region Definition Â«Encapsulation: Property Of AlgorithmÂ»

        public string SecurityLevel
        {
            get
            {
                return _SecurityLevel;
            }
            set
            {
                _SecurityLevel = value;
            }
        }

        public string SecurityAccessMsg
        {
            get
            {
                return _SecurityAccessMsg;
            }
            set
            {
                _SecurityAccessMsg = value;
            }
        }
 
        public string AlgorithmNumber
        {
            get
            {
                return _AlgorithmNumber;
            }
            set
            {
                _AlgorithmNumber = value;
            }
        }       

        #endregion
        #region Module Â«Private FieldÂ»

        private string _SecurityLevel = string.Empty;
        private string _SecurityAccessMsg = string.Empty;
        private string _AlgorithmNumber = string.Empty;

        #endregion
    }
    public class DIDItems
    {
        #region Module Â«Public ObjectÂ»

        /// <summary>
        /// Eagerly created list; order follows insertion, and repeated DID values are kept as
        /// separate entries.
        /// </summary>
        public Collection<DIDItem> DIDDictionary = new Collection<DIDItem>();

        #endregion
    }
    /// <summary>
    /// Describes one DID entry: its identifier, data length, English name, the two security-level
    /// strings RDSecurityLevel and IOCSecurityLevel, and a package-support flag. The levels are
    /// plain strings, and no link to the Algorithm entries is held here.
    /// </summary>
    public class DIDItem
    {
        #region Definition Â«Encapsulation: Property Of DIDItemÂ»

        public string DID
        {
            get
            {
                return _DID;
            }
            set
            {
                _DID = value;
            }
        }

        public string DataLength
        {
            get
            {
                return _DataLength;
            }
            set
            {
                _DataLength = value;
            }
        }

        public string DIDNameEng
        {
            get
            {
                return _DIDNameEng;
            }
            set
            {
                _DIDNameEng = value;
            }
        }

        public string RDSecurityLevel
        {
            get
            {
                return _RDSecurityLevel;
            }
            set
            {
                _RDSecurityLevel = value;
            }
        }

        public string IOCSecurityLevel
        {
            get
            {
                return _IOCSecurityLevel;
            }
            set
            {
                _IOCSecurityLevel = value;
            }
        }

        /// <summary>
        /// A flag held as text. It sits alongside ECUGeneralInfo.MaxNumberOfDIDPackage, but nothing
        /// here connects the two.
        /// </summary>
        public string PackageSupport
        {
            get
            {
                return _PackageSupport;
            }
            set
            {
                _PackageSupport = value;
            }
        }

        #endregion
        #region Module Â«Private FieldÂ»

        private string _DID = string.Empty;
        private string _DataLength = string.Empty;
        private string _DIDNameEng = string.Empty;
        private string _RDSecurityLevel = string.Empty;
        private string _IOCSecurityLevel = string.Empty;
        private string _PackageSupport = string.Empty;

        #endregion
    }
    public class DTCs 
    {
        #region Module Â«Public ObjectÂ»

        /// <summary>
        /// List of DTC entries in insertion order, with no check for repeated codes.
        /// </summary>
        public Collection<DTC> DTCDictionary = new Collection<DTC>();

        #endregion
    }
    public class DTC
    {
        #region Definition Â«Encapsulation: Property Of DTCÂ»

        /// <summary>
        /// The code is kept as text, so "0x0100" and "0100" are different strings when compared.
        /// </summary>
        public string DTCCode_Hex
        {
            get
            {
                return _DTCCode_Hex;
            }
            set
            {
                _DTCCode_Hex = value;
            }
        }

        public string DTCName_Kw
        {
            get
            {
                return _DTCName_Kw;
            }
            set
            {
                _DTCName_Kw = value;
            }
        }

        public string DTCName_Eng
        {
            get
            {
                return _DTCName_Eng;
            }
            set
            {
                _DTCName_Eng = value;
            }
        }

        /// <summary>
        /// A string rather than a bool; "1", "true" and "Y" are all stored as given, with no
        /// normalisation.
        /// </summary>
        public string Disable
        {
            get
            {
                return _Disable;
            }
            set
            {
                _Disable = value;
            }
        }      

        #endregion
        #region Module Â«Private FieldÂ»

        private string _DTCCode_Hex = string.Empty;
        private string _DTCName_Kw = string.Empty;
        private string _DTCName_Eng = string.Empty;
        private string _Disable = string.Empty;

        #endregion
    }
    #endregion
    public class ECUCodes
    {
        #region Module Â«Public ObjectÂ»

        /// <summary>
        /// List of ECUCodeItem entries; a lookup by ParameterID or ECUCode is a scan that may find
        /// several matches.
        /// </summary>
        public Collection<ECUCodeItem> ECUCodesDic = new Collection<ECUCodeItem>();

        #endregion
    }
    /// <summary>
    /// Maps a ParameterID and a Value, with a ValueType label, to an ECUCode and its description.
    /// Parameter has ParameterID and ECUCode strings with the same names, but neither class holds a
    /// reference to the other.
    /// </summary>
    public class ECUCodeItem
    {
        #region Definition Â«Encapsulation: Property Of ECUCodeItemÂ»

        public string ParameterID
        {
            get
            {
                return _ParameterID;
            }
            set
            {
                _ParameterID = value;
            }
        }

        /// <summary>
        /// Text like every other value here; its ValueType label sits beside it, and nothing
        /// converts the value according to that label.
        /// </summary>
        public string Value
        {
            get
            {
                return _Value;
            }
            set
            {
                _Value = value;
            }
        }

        public string ValueType
        {
            get
            {
                return _ValueType;
            }
            set
            {
                _ValueType = value;
            }
        }

        public string ECUCode
        {
            get
            {
                return _ECUCode;
            }
            set
            {
                _ECUCode = value;
            }
        }

        public string CodeDescription
        {
            get
            {
                return _CodeDescription;
            }
            set
            {
                _CodeDescription = value;
            }
        }       

        #endregion
        #region Module Â«Private FieldÂ»

        private string _ParameterID = string.Empty;
        private string _Value = string.Empty;
        private string _ValueType = string.Empty;
        private string _ECUCode = string.Empty;
        private string _CodeDescription = string.Empty; 

        #endregion
    }
    #region Module Â«Class: Parameters, Parameter, DiscretValues, DiscretValueÂ»

    public class Parameters
    {
        #region Module Â«Public ObjectÂ»

        /// <summary>
        /// Parameters are kept in insertion order; two entries with the same ParameterID are both
        /// stored.
        /// </summary>
        public Collection<Parameter> ParameterDictionary = new Collection<Parameter>();

        #endregion
    }
    /// <summary>
    /// Full description of one parameter: ids, names and units in two variants, the DID and byte
    /// range it is read from, bit mask, byte order, conversion type with factor, offset and decimal
    /// count, and IO control types. All of these are strings with empty defaults, while the three
    /// object links below start null.
    /// </summary>
    public class Parameter
    {
        #region Definition Â«Encapsulation: Property Of ParameterÂ»

        public string ParameterID
        {
            get
            {
                return _ParameterID;
            }
            set
            {
                _ParameterID = value;
            }
        }

        public string FeatureCode
        {
            get
            {
                return _FeatureCode;
            }
            set
            {
                _FeatureCode = value;
            }
        }

        public string ECUCode
        {
            get
            {
                return _ECUCode;
            }
            set
            {
                _ECUCode = value;
            }
        }

        public string ParaName_Kw
        {
            get
            {
                return _ParaName_Kw;
            }
            set
            {
                _ParaName_Kw = value;
            }
        }

        public string ParaName_Eng
        {
            get
            {
                return _ParaName_Eng;
            }
            set
            {
                _ParaName_Eng = value;
            }
        }

        public string UnitName_Kw
        {
            get
            {
                return _UnitName_Kw;
            }
            set
            {
                _UnitName_Kw = value;
            }
        }

        public string UnitName_Eng
        {
            get
            {
                return _UnitName_Eng;
            }
            set
            {
                _UnitName_Eng = value;
            }
        }

        public string DID
        {
            get
            {
                return _DID;
            }
            set
            {
                _DID = value;
            }
        }

        /// <summary>
        /// The byte position is text; an empty default makes int.Parse throw, so readers need a
        /// default or a TryParse.
        /// </summary>
        public string ByteStartPosition
        {
            get
            {
                return _ByteStartPosition;
            }
            set
            {
                _ByteStartPosition = value;
            }
        }

        public string ByteLenth
        {
            get
            {
                return _ByteLenth;
            }
            set
            {
                _ByteLenth = value;
            }
        }

        /// <summary>
        /// The mask is text, and whether it is written in hex or decimal is not fixed by this
        /// class.
        /// </summary>
        public string BitMask
        {
            get
            {
                return _BitMask;
            }
            set
            {
                _BitMask = value;
            }
        }

        /// <summary>
        /// Byte-order flag kept as text rather than bool; readers must agree on which strings mean
        /// true.
        /// </summary>
        public string LittleEndian
        {
            get
            {
                return _LittleEndian;
            }
            set
            {
                _LittleEndian = value;
            }
        }

        public string ConvertType
        {
            get
            {
                return _ConvertType;
            }
            set
            {
                _ConvertType = value;
            }
        }

        /// <summary>
        /// Factor and Offset are text; double.Parse on "0.5" under a culture that uses a comma as
        /// its decimal separator does not yield 0.5, so parsing these values needs an invariant
        /// culture.
        /// </summary>
        public string Factor
        {
            get
            {
                return _Factor;
            }
            set
            {
                _Factor = value;
            }
        }

        public string Offset
        {
            get
            {
                return _Offset;
            }
            set
            {
                _Offset = value;
            }
        }

        public string DecimalNumber
        {
            get
            {
                return _DecimalNumber;
            }
            set
            {
                _DecimalNumber = value;
            }
        }

        public string IOControlMsgType
        {
            get
            {
                return _IOControlMsgType;
            }
            set
            {
                _IOControlMsgType = value;
            }
        }

        public string IOControlUIType
        {
            get
            {
                return _IOControlUIType;
            }
            set
            {
                _IOControlUIType = value;
            }
        }

        /// <summary>
        /// Null until assigned, so readers must test it before walking DiscretValueDictionary.
        /// </summary>
        public DiscretValues DiscretValuesobj
        {
            get
            {
                return _DiscretValuesobj;
            }
            set
            {
                _DiscretValuesobj = value;
            }
        }
        /// <summary>
        /// Holds ParameterID wrappers, not Parameter objects; resolving them means matching ParaID
        /// against Parameter.ParameterID in A5Item.paras.
        /// </summary>
        public ControlFeedback ControlFeedbackobj
        {
            get
            {
                return _ControlFeedbackobj;
            }
            set
            {
                _ControlFeedbackobj = value;
            }
        }
        /// <summary>
        /// Unlike ControlFeedback, its list holds raw strings rather than ParameterID wrappers.
        /// </summary>
        public IOCInstruction IOCInstructionobj
        {
            get
            {
                return _IOCInstructionobj;
            }
            set
            {
                _IOCInstructionobj = value;
            }
        }

        #endregion
        #region Module Â«Private ObjectÂ»

        private DiscretValues _DiscretValuesobj;
        private ControlFeedback _ControlFeedbackobj;
        private IOCInstruction _IOCInstructionobj;

        #endregion
        #region Module Â«Private FieldÂ»

        private string _ParameterID = string.Empty;
        private string _FeatureCode = string.Empty;
        private string _ECUCode = string.Empty;
        private string _ParaName_Kw = string.Empty;
        private string _ParaName_Eng = string.Empty;
        private string _UnitName_Kw = string.Empty;
        private string _UnitName_Eng = string.Empty;
        private string _DID = string.Empty;
        private string _ByteStartPosition = string.Empty;
        private string _ByteLenth = string.Empty;
        private string _BitMask = string.Empty;
        private string _LittleEndian = string.Empty;
        private string _ConvertType = string.Empty;
        private string _Factor = string.Empty;
        private string _Offset = string.Empty;
        private string _DecimalNumber = string.Empty;
        private string _IOControlMsgType = string.Empty;
        private string _IOControlUIType = string.Empty;

        #endregion
    }
    /// <summary>
    /// Ordered list of value/name pairs for one Parameter; a raw value that appears twice gives two
    /// entries, and nothing chooses between them.
    /// </summary>
    public class DiscretValues
    {
        #region Module Â«Public ObjectÂ»

        public Collection<DiscretValue> DiscretValueDictionary = new Collection<DiscretValue>();

        #endregion
    }
    /// <summary>
    /// Value is text, so "1" and "01" name different entries when matched by string equality.
    /// </summary>
    public class DiscretValue
    {
        #region Definition Â«Encapsulation: Property Of DiscretValueÂ»

        public string Value
        {
            get
            {
                return _Value;
            }
            set
            {
                _Value = value;
            }
        }

        public string ValueName_Kw
        {
            get
            {
                return _ValueName_Kw;
            }
            set
            {
                _ValueName_Kw = value;
            }
        }

        public string ValueName_Eng
        {
            get
            {
                return _ValueName_Eng;
            }
            set
            {
                _ValueName_Eng = value;
            }
        }       

        #endregion
        #region Module Â«Private FieldÂ»

        private string _Value = string.Empty;
        private string _ValueName_Kw = string.Empty;
        private string _ValueName_Eng = string.Empty;

        #endregion
    }
    public class ControlFeedback
    {
        #region Module Â«Public ObjectÂ»

        /// <summary>
        /// Insertion order is kept, so the order of feedback ids is the order in which they were
        /// added.
        /// </summary>
        public Collection<ParameterID> ParaNameCtlFBDictionary = new Collection<ParameterID>();

        #endregion
    }
    /// <summary>
    /// Ordered list of instruction strings; Collection&lt;string&gt; accepts null and empty entries
    /// as well.
    /// </summary>
    public class IOCInstruction
    {
        #region Module Â«Public ObjectÂ»

        public Collection<string> IOCInstructionDictionary = new Collection<string>();

        #endregion
    }
    #endregion
    #region Module Â«Class: UIGroup, LiveData, Allparameters, ParameterID, ParaGroup, Group, IOControl, AllItems, ControlGroupÂ»

    /// <summary>
    /// Groups the UI-side structures of an A5Item. A5Item creates the UIGroup itself, but its four
    /// object properties all start null, so uigrp.LiveDataobj.ParaGroupobj cannot be reached until
    /// both a LiveData and a ParaGroup are assigned.
    /// </summary>
    public class UIGroup
    {
        #region Definition Â«Encapsulation: Property Of UIGroupÂ»

        /// <summary>
        /// The getter and setter only pass the reference through; the LiveData object is shared
        /// with whoever assigned it.
        /// </summary>
        public LiveData LiveDataobj {
            get {
                return _LiveDataobj;
            }
            set {
                _LiveDataobj = value;
            }
        }

        public IOControl IOControlobj
        {
            get
            {
                return _IOControlobj;
            }
            set
            {
                _IOControlobj = value;
            }
        }

        public SnapShot SnapShotobj {
            get
            {
                return _SnapShotobj;
            }
            set {
                _SnapShotobj = value;
            }
        }

        public EcuIdInfo EcuIdInfoobj {
            get {
                return _EcuIdInfoobj;
            }
            set {
                _EcuIdInfoobj = value;
            }
        }       

        #endregion
        #region Module Â«Private ObjectÂ»

        private LiveData _LiveDataobj;
        private IOControl _IOControlobj;
        private SnapShot _SnapShotobj;
        private EcuIdInfo _EcuIdInfoobj;


        #endregion
    }
    /// <summary>
    /// Two views of the live parameters: a flat list of ids in Allparametersobj and named groups in
    /// ParaGroupobj. Both start null, and nothing checks that every grouped id also appears in the
    /// flat list.
    /// </summary>
    public class LiveData
    {
        #region Definition Â«Encapsulation: Property Of LiveDataÂ»

        public Allparameters Allparametersobj
        {
            get
            {
                return _Allparametersobj;
            }
            set
            {
                _Allparametersobj = value;
            }
        }

        public ParaGroup ParaGroupobj {
            get
            {
                return _ParaGroupobj;
            }
            set {
                _ParaGroupobj = value;
            }
        }      

        #endregion
        #region Module Â«Private ObjectÂ»

        private Allparameters _Allparametersobj;
        private ParaGroup _ParaGroupobj;

        #endregion
    }
    public class Allparameters
    {
        #region Module Â«Public ObjectÂ»

        /// <summary>
        /// Flat, insertion-ordered list of ids; the same id may be added more than once.
        /// </summary>
        public Collection<ParameterID> ParaNameAllDictionary = new Collection<ParameterID>();

        #endregion
    }
    /// <summary>
    /// Wraps one id string, ParaID, and appears in Allparameters, Group, AllItems and
    /// ControlFeedback. It holds no reference to a Parameter and does not override Equals, so two
    /// ParameterID objects with the same ParaID count as different, and Collection.Contains finds
    /// only the same instance.
    /// </summary>
    public class ParameterID
    {
        #region Definition Â«Encapsulation: Property Of ParameterIDÂ»

        public string ParaID
        {
            get
            {
                return _ParaID;
            }
            set
            {
                _ParaID = value;
            }
        }        

        #endregion
        #region Module Â«Private FieldÂ»

        private string _ParaID = string.Empty;

        #endregion
    }
    /// <summary>
    /// List of Group entries. ControlGroup also uses Group, so one type serves both the live-data
    /// groups and the IO control groups.
    /// </summary>
    public class ParaGroup
    {
        #region Module Â«Public ObjectÂ»

        /// <summary>
        /// Groups keep their insertion order, which is the only ordering this list has.
        /// </summary>
        public Collection<Group> GroupDictionary = new Collection<Group>();

        #endregion
    }
    /// <summary>
    /// A named list of ParameterID entries. GpNameKw defaults to empty, and two groups with the
    /// same name are kept side by side.
    /// </summary>
    public class Group
    {
        #region Module Â«Public ObjectÂ»

        /// <summary>
        /// Created eagerly, so ids can be added to a new Group without further setup.
        /// </summary>
        public Collection<ParameterID> ParaNameGrpDictionary = new Collection<ParameterID>();

        #endregion
        #region Definition Â«Encapsulation: Property Of GroupÂ»

        public string GpNameKw
        {
            get
            {
                return _GpNameKw;
            }
            set
            {
                _GpNameKw = value;
            }
        }
             
        #endregion
        #region Module Â«Private FieldÂ»

        private string _GpNameKw = string.Empty;

        #endregion
    }
    /// <summary>
    /// Mirrors LiveData for IO control, with a flat id list in AllItemsobj and groups in
    /// ControlGroupobj; both are null until assigned.
    /// </summary>
    public class IOControl
    {
        #region Definition Â«Encapsulation: Property Of IOControlÂ»

        public AllItems AllItemsobj
        {
            get
            {
                return _AllItemsobj;
            }
            set
            {
                _AllItemsobj = value;
            }
        }

        public ControlGroup ControlGroupobj
        {
            get
            {
                return _ControlGroupobj;
            }
            set
            {
                _ControlGroupobj = value;
            }
        } 

        #endregion
        #region Module Â«Private ObjectÂ»

        private AllItems _AllItemsobj;
        private ControlGroup _ControlGroupobj;

        #endregion
    }
    public class AllItems
    {
        #region Module Â«Public ObjectÂ»

        /// <summary>
        /// Flat list of ids for IO control; no check ties it to the ids in ControlGroup's groups.
        /// </summary>
        public Collection<ParameterID> ParaNameAllItemsDictionary = new Collection<ParameterID>();

        #endregion
    }
    public class ControlGroup
    {
        #region Module Â«Public ObjectÂ»

        /// <summary>
        /// Reuses Group, so a group here has the same name-plus-ids shape as a live-data group.
        /// </summary>
        public Collection<Group> GroupIODictionary = new Collection<Group>();

        #endregion
    }
    #endregion
}
