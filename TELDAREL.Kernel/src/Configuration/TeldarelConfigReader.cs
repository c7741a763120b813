/*
 * Reads two kinds of XML configuration file into string dictionaries. The two-argument-free
 * overload that takes only a path loads a whole document with LINQ to XML and copies attributes of
 * ControlModule, the first DataLinkPorts child, ProtocolConfig and its SectionName-bearing
 * sections into a flat dictionary and per-section dictionaries. The other LoadAndParseConfigFile
 * overloads stream a file with XmlReader, collect the Bus ShortName into _busType and Comparam
 * ShortName/Value pairs into _comParams, and then either return that dictionary or translate it
 * into TELDAREL key names in _teldarelConfigParams. The translation picks a branch from _busType
 * and the high/low pin pair, so the streaming parse, or a dictionary carrying a BusType key, must
 * come before any conversion.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Xml;
using System.IO;

using NLog;

namespace TELDAREL.Kernel.Configuration
{
    /// <summary>
    /// This class is T3 interface to LoadAndParse vci.xml and ses.xml
    /// </summary>
    public class TeldarelConfigReader
    {
        /// <summary>
        /// One static logger is shared by every instance; the vci paths and the conversion methods
        /// report their failures only through it, while the ses parse lets its exceptions reach the
        /// caller.
        /// </summary>
        private static Logger _logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Holds the text of the last Bus ShortName read, or the BusType value handed to the public
        /// converter. The converters compare it exactly and case-sensitively against the BUSTYPE
        /// names and the literals "ISO_14230_1_UART" and "IEEE_802_3". The loads do not reset it,
        /// so a file with no Bus element keeps whatever value an earlier call left.
        /// </summary>
        private string _busType = string.Empty;
        /// <summary>
        /// Raw Comparam ShortName to Value pairs from the last vci read; a repeated ShortName keeps
        /// the last value seen. The five-argument load returns this same instance, so a caller's
        /// dictionary is the object the next load replaces, not one it refills.
        /// </summary>
        private Dictionary<string, string> _comParams = new Dictionary<string, string>();
        /// <summary>
        /// Translated output of the converters. The vci loads give it a new instance, while the
        /// converters call Clear on the current one before filling it.
        /// </summary>
        private Dictionary<string, string> _teldarelConfigParams = new Dictionary<string, string>();

        /// <summary>
        /// Only the ToString text of these members is used, as the values _busType is compared
        /// with; renaming a member changes which bus type a file must name to reach its branch.
        /// </summary>
        private enum BUSTYPE
        {
            ISO_11898_2_DWCAN,
            ISO_14230_1_UART,
            DS2_UART,
        }


        /// <summary>
        /// This is the configuration parameters extracted from vci.xml
        /// </summary>
        public Dictionary<string, string> TeldarelConfigParams
        {
            // Returns the current instance, which a later vci load replaces; a reference taken
            // before that load keeps the old contents, but one taken after it sees the converters'
            // Clear and refill.
            get { return _teldarelConfigParams; }
        }


        // CHANGES FOR CR-7535 - List of extended protocol parameters from ses.xml extracted by Kernel
        private List<TeldarelConfigParameter> _extendedProtocolParameters
            = new List<TeldarelConfigParameter>();

        /// <summary>
        /// This is the configuration parameters extracted from ses.xml
        /// </summary>
        public List<TeldarelConfigParameter> ExtendedProtocolParameters
        {
            get { return _extendedProtocolParameters; }
        }


        // CHANGES FOR CR-7535 - Aggregated list of all config parameters extracted by Kernel
        private Dictionary<string, string> _allConfigParameters
            = new Dictionary<string, string>();

        /// <summary>
        /// Combined list of all config parameters, this is ControlModuleParameters + DataLinkParameters + protocol parameters
        /// </summary>
        public Dictionary<string, string> AllConfigParameters
        {
            // Filled in a fixed order by the ses parse: control module attributes, then the first
            // data link port, then ProtocolConfig attributes, all with Add so a name repeated
            // across them throws; section parameter mnemonics come last and are skipped when the
            // key already exists, so the earlier source wins.
            get { return _allConfigParameters; }
        }


        // CHANGES FOR CR-7535 - List of control module parameters extracted by Kernel
        private Dictionary<string, string> _controlModuleParameters =
            new Dictionary<string, string>();

        /// <summary>
        /// This is the configuration parameters extracted from ses.xml
        /// </summary>
        public Dictionary<string, string> ControlModuleParameters
        {
            get { return _controlModuleParameters; }
        }


        // CHANGES FOR CR-7535 - List of data link parameters extracted by Kernel
        private Dictionary<string, string> _dataLinkParameters =
            new Dictionary<string, string>();

        /// <summary>
        /// Known datalink parameters extracted from DataLinkPorts sections in ses.xml
        /// </summary>
        public Dictionary<string, string> DataLinkParameters
        {
            get { return _dataLinkParameters; }
        }


        // CHANGES FOR CR-7535 - List of protocol parameters extracted by Kernel
        private Dictionary<string, Dictionary<string, string>> _protocolParameters =
            new Dictionary<string, Dictionary<string, string>>();

        /// <summary>
        /// Name/value pairs for each ProtocolConfig section found in ses.xml
        /// </summary>
        public Dictionary<string, Dictionary<string, string>> ProtocolParameters
        {
            // Keyed by each section's SectionName attribute; each value is that section's
            // ParamNameMnemonic to Value map.
            get { return _protocolParameters; }
        }



        /// <summary>
        /// Replaced by an empty list at the start of each ses parse, so it reflects only the latest
        /// call.
        /// </summary>
        private List<string> _errorDetails = new List<string>();

        /// <summary>
        /// Any error strings encountered during parse of ses.xml
        /// </summary>
        public List<string> ErrorDetails
        {
            get { return _errorDetails; }
        }


        /// <summary>
        /// Parse ses.xml to extract config parameters
        /// </summary>
        /// <param name="configFile">Full path and filename</param>
        /// <returns>True if successful, False if not, check ErrorDetails for more info</returns>
        public bool LoadAndParseConfigFile(string configFile)
        {
            // reset results structures and private variables
            _errorDetails = new List<string>();
            // New instances rather than Clear, so dictionaries a caller obtained from an earlier
            // parse keep their old contents.
            _allConfigParameters = new Dictionary<string, string>();
            _controlModuleParameters = new Dictionary<string, string>();
            _protocolParameters = new Dictionary<string, Dictionary<string, string>>();
            _dataLinkParameters = new Dictionary<string, string>();

            // Presence flags for the three top-level sections, set by the scan below.
            bool foundControlModule = false;
            bool foundVehicleInterfaceReqs = false;
            bool foundSwitchableConfigurationEntry = false;

            // flip the slashes for IE8 doc.load() method.
            configFile = configFile.Replace("\\", "/");

            // do not resolve DTDs or external entities
            XmlReaderSettings loadSettings = new XmlReaderSettings();
            // Ignoring the DTD and leaving no resolver means neither a DTD nor any external entity
            // is fetched while the document loads.
            loadSettings.DtdProcessing = DtdProcessing.Ignore;
            loadSettings.XmlResolver = null;

            XDocument doc;
            using (XmlReader docReader = XmlReader.Create("file:///" + configFile.TrimStart('/'), loadSettings))
            {
                // The reader is disposed as soon as the document is in memory; everything below
                // works on the loaded XDocument.
                doc = XDocument.Load(docReader);
            }

            // check if the TeldarelConfiguration has all the required sections
            // parameters for all these sections are mandatory
            foreach( XElement higherXmlElement in doc.Element("TELDARELConfiguration").Elements() )
            {
                // Only direct children of the root are checked, with exact case-sensitive names;
                // repeated elements just set the flag again and other names are ignored. If the
                // root is not named TELDARELConfiguration, Element returns null and the Elements
                // call above throws NullReferenceException.
                switch (higherXmlElement.Name.ToString())
                {
                    case "ControlModule":
                        foundControlModule = true;
                        break;
                    case "VehicleInterfaceRequirements":
                        foundVehicleInterfaceReqs = true;
                        break;
                    case "SwitchableConfigurationEntry":
                        foundSwitchableConfigurationEntry = true;
                        break;

                }
            }

            // fail is a required section is missing
            if (!foundControlModule & foundVehicleInterfaceReqs & foundSwitchableConfigurationEntry)
                return (false);

            // Element returns null for a missing child, and that null only fails later, when
            // Attributes or Elements is called on it, as a NullReferenceException that propagates
            // to the caller.
            XElement controlModuleSection = doc.Element("TELDARELConfiguration").Element("ControlModule");
            // The chain throws straight away if VehicleInterfaceRequirements is missing, since
            // Element is then called on null.
            XElement dataLinkSection = doc.Element("TELDARELConfiguration").Element("VehicleInterfaceRequirements").Element("DataLinkPorts");
            XElement protocolSection = doc.Element("TELDARELConfiguration").Element("ProtocolConfig");
            // SwitchableConfigurationEntry is read as a child of ProtocolConfig here, while the
            // presence check above looks for it directly under TELDARELConfiguration.
            XElement switchableConfigurationSection = protocolSection.Element("SwitchableConfigurationEntry");

            // get all the control module parameters
            foreach (XAttribute attrib in controlModuleSection.Attributes())
            {
                // Attribute names are unique within one element, but the flat dictionary also
                // receives data link and protocol attributes, so any name shared between these
                // sections makes a later Add throw ArgumentException.
                _controlModuleParameters.Add(attrib.Name.ToString(), attrib.Value);
                _allConfigParameters.Add(attrib.Name.ToString(), attrib.Value);
            }

            // get all the datalink port parameters
            XElement firstPort = dataLinkSection.Elements().First();
            foreach (XAttribute attrib in firstPort.Attributes())
            {
                _dataLinkParameters.Add(attrib.Name.ToString(), attrib.Value);
                _allConfigParameters.Add(attrib.Name.ToString(), attrib.Value);
            }

            // get all protocol parameters - aka ProtocolConfig section
            foreach (XAttribute attrib in protocolSection.Attributes())
            {
                // ProtocolConfig attributes go only into the flat dictionary; unlike the control
                // module and data link attributes they get no dictionary of their own.
                _allConfigParameters.Add(attrib.Name.ToString(), attrib.Value);
            }


            // get each of the protocol configs stored under active switchable config entries
            // there can be multiple active entries, so loop through them all
            foreach (XElement activeConfigSections in switchableConfigurationSection.Elements())
            {
                // These locals live for one pass of the outer loop and are reused across
                // parameters, so a Parameter element lacking, say, a Value attribute keeps the
                // value of the previous parameter read in that pass.
                string paramName = string.Empty;
                string value = string.Empty;
                string dataType = string.Empty;
                string sectionName = string.Empty;
                string layer = string.Empty;

                // the structure is << SwitchableConfigurationEntry << Sections << Section << Parameter
                foreach (XElement section in protocolSection.Elements())
                {
                    // Each pass of the outer loop walks every child of ProtocolConfig and each of
                    // their children. A child counts as a section only when it carries a
                    // SectionName attribute. With N children under the switchable entry, the same
                    // sections are visited N times, which is why the ContainsKey guards further
                    // down matter.
                    foreach (XElement extendedSection in section.Elements())
                    {
                        foreach (XAttribute attrib in extendedSection.Attributes())
                        {
                            // The attribute loop keeps running after SectionName is found, so an
                            // element with SectionName is processed once per matching attribute,
                            // that is, once.
                            if (attrib.Name.ToString() == "SectionName")
                            {
                                sectionName = attrib.Value;
                                // Each section gets a new dictionary, so a section met again on a
                                // later pass builds a separate copy that the guard below then
                                // discards.
                                Dictionary<string, string> config = new Dictionary<string, string>();

                                foreach (XElement parameter in extendedSection.Elements())
                                {
                                    foreach (XAttribute param in parameter.Attributes())
                                    {
                                        // Each attribute name is tested in turn; other attribute
                                        // names on a Parameter are ignored.
                                        if (param.Name.ToString() == "ParamNameMnemonic")
                                        {
                                            paramName = param.Value;
                                        }
                                        if (param.Name.ToString() == "Value")
                                        {
                                            value = param.Value;
                                        }
                                        if (param.Name.ToString() == "DataType")
                                        {
                                            dataType = param.Value;
                                        }
                                        if (param.Name.ToString() == "Layer")
                                        {
                                            layer = param.Value;
                                        }
                                    }

                                    // add value to your protocol config dictionary
                                    config.Add(paramName, value);

                                    // FIX DEFECT-13142 DO NOT ADD DUPLCIATE KEYS
                                    if (!_allConfigParameters.ContainsKey(paramName))
                                    {
                                        // The per-section dictionary filled just above uses Add,
                                        // which throws on a mnemonic repeated inside one section.
                                        // This flat dictionary keeps the first value for a name:
                                        // if the control module already has an attribute "Baud"
                                        // and a section parameter is also named "Baud", the
                                        // control module value stays.
                                        _allConfigParameters.Add(paramName, value);
                                    }

                                } // eof foreach param

                                // FIX DEFECT 12588 - have to make sure we dont add the same section more than once
                                if (!_protocolParameters.ContainsKey(sectionName))
                                {
                                    // Only the first section seen with a given SectionName is
                                    // stored, even if a later same-named section has different
                                    // parameters; those parameters can still have reached the flat
                                    // dictionary above if their names were new.
                                    _protocolParameters.Add(sectionName, config);
                                }


                            } // IF is a section
                        } // foreach XAttribute

                    } // foreach Sections extended elements

                } // foreach of each Sections element

            } // foreach SwitchableConfigurationEntry element



            // Reached whenever nothing threw; false comes only from the section presence check.
            return (true);
        }


        /// <summary>
        /// Opens the vci.xml file and parses out the PDU config and Comm params
        /// which are stored as a KeyName/KeyValue structures within the given var
        /// </summary>
        /// <param name="ecuName"></param>
        /// <param name="configFile"></param>
        /// <returns></returns>
        public bool LoadAndParseConfigFile(string ecuName, string configFile, int highPin, int lowPin)
        {
            // Checks the arguments before any state changes, so on these early returns _comParams,
            // _teldarelConfigParams and _busType still hold the previous call's results.
            if (string.IsNullOrEmpty(ecuName) || string.IsNullOrEmpty(configFile))
            {
                _logger.Error("The input parameter is null or empty...");
                return (false);
            }

            // The existence check uses the caller's path as given, before the slashes are flipped
            // for the URI below.
            if (!File.Exists(configFile))
            {
                _logger.Error("The file [{0}] does not exist.", configFile);
                return (false);
            }

            // get the bustype and comm params

            _comParams = new Dictionary<string, string>();
            // Both dictionaries are replaced before reading, so a failed read leaves them empty or
            // partly filled rather than holding older data.
            _teldarelConfigParams = new Dictionary<string, string>();

            string fileViaSlashes = configFile.Replace("\\", "/");
            string configFileFullPath = "file:///" + fileViaSlashes.TrimStart('/');


            // need to identify the data groups from the vci.xml:
            //      bus_type
            //      comm params

            // configure the XML reader
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.CloseInput = true;         // allows the reader to close the stream when finished reading
            settings.IgnoreComments = true;     // comments can be ignored

            // Declared outside the loop so the trace call can log the pair just read.
            string key = string.Empty;
            string val = string.Empty;

            try
            {
                // Opening the file or reading malformed XML throws inside the try, so the catch
                // below turns these errors into a logged false.
                XmlReader reader = XmlReader.Create(configFileFullPath, settings);

                // MoveToContent automatically moves to the first node of type element
                reader.MoveToContent();

                // Every node up to the end of the file is visited, so Bus and Comparam elements
                // are picked up wherever they sit in the document.
                while (reader.Read())
                {
                    switch (reader.NodeType)
                    {
                        // look for the element tags
                        case XmlNodeType.Element:

                            // 1 - determine the bus type
                            if (reader.Name.Equals("Bus"))
                            {
                                _logger.Trace("Found Bus type.  Getting data...");
                                // GetAttribute returns null when ShortName is absent; if there are
                                // several Bus elements, the last one read decides the bus type.
                                _busType = reader.GetAttribute("ShortName");
                            }

                            // 2 - determine the comm params
                            else if (reader.Name.Equals("Comparam"))
                            {
                                // A Comparam without ShortName gives a null key, and ContainsKey
                                // then throws ArgumentNullException, which ends the read through
                                // the catch with false.
                                key = reader.GetAttribute("ShortName");
                                val = reader.GetAttribute("Value");

                                // A ShortName seen again overwrites the earlier value, for example
                                // CP_Baudrate 250000 then 500000 leaves "500000".
                                if (_comParams.ContainsKey(key))
                                {
                                    _comParams[key] = val;
                                }
                                else
                                {
                                    _comParams.Add(key, val);
                                }

                                _logger.Trace("[{0}] = [{1}]", key, val);
                            }

                            break;

                        case XmlNodeType.EndElement:
                            // if we reach the end of the PduDescriptor section then stop reading.
                            if (reader.Name.Equals("PduDescriptor"))
                            {
                                // Only a trace line is written here; the loop keeps reading past
                                // the end of PduDescriptor.
                                _logger.Trace("Finished loading parameters from VCI XML file");
                            }
                            break;
                    }
                }

            }
            catch (Exception ex)
            {
                // Any failure while reading is reported only through the log and the false result.
                _logger.Error("Exception occurred: " + ex.Message);
                return (false);
            }

            // The four-argument call resolves to the private converter, which reads _comParams
            // directly and takes the pins from this method's arguments rather than from the
            // dictionary.
            return (ConvertToTeldarelPduConfig(ecuName, _comParams, highPin, lowPin));

        }

        /// <summary>
        /// The last parameter only selects this overload; its value is never read. The result is
        /// the _comParams instance itself, with the bus type stored under a BusType key, which is
        /// the shape the public two-argument converter expects.
        /// </summary>
        public Dictionary<string, string> LoadAndParseConfigFile(string ecuName, string configFile, int highPin, int lowPin, string ForVds2Test)
        {
            if (string.IsNullOrEmpty(ecuName) || string.IsNullOrEmpty(configFile))
            {
                _logger.Error("The input parameter is null or empty...");
                // On bad arguments the dictionary from the previous call, possibly empty, is
                // returned unchanged.
                return _comParams;
            }

            if (!File.Exists(configFile))
            {
                _logger.Error("The file [{0}] does not exist.", configFile);
                return _comParams;
            }

            // get the bustype and comm params

            _comParams = new Dictionary<string, string>();
            _teldarelConfigParams = new Dictionary<string, string>();

            string fileViaSlashes = configFile.Replace("\\", "/");
            string configFileFullPath = "file:///" + fileViaSlashes.TrimStart('/');


            // need to identify the data groups from the vci.xml:
            //      bus_type
            //      comm params

            // configure the XML reader
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.CloseInput = true;         // allows the reader to close the stream when finished reading
            settings.IgnoreComments = true;     // comments can be ignored

            string key = string.Empty;
            string val = string.Empty;

            try
            {
                XmlReader reader = XmlReader.Create(configFileFullPath, settings);

                // MoveToContent automatically moves to the first node of type element
                reader.MoveToContent();

                while (reader.Read())
                {
                    switch (reader.NodeType)
                    {
                        // look for the element tags
                        case XmlNodeType.Element:

                            // 1 - determine the bus type
                            if (reader.Name.Equals("Bus"))
                            {
                                _logger.Trace("Found Bus type.  Getting data...");
                                _busType = reader.GetAttribute("ShortName");
                                // Unlike the boolean overload, this stores the bus type in the
                                // dictionary. A second Bus element, or an earlier Comparam named
                                // BusType, makes this Add throw, and the catch then returns the
                                // partly filled dictionary.
                                _comParams.Add("BusType", _busType);
                            }

                            // 2 - determine the comm params
                            else if (reader.Name.Equals("Comparam"))
                            {
                                key = reader.GetAttribute("ShortName");
                                val = reader.GetAttribute("Value");

                                if (_comParams.ContainsKey(key))
                                {
                                    _comParams[key] = val;
                                }
                                else
                                {
                                    _comParams.Add(key, val);
                                }

                                _logger.Trace("[{0}] = [{1}]", key, val);
                            }

                            break;

                        case XmlNodeType.EndElement:
                            // if we reach the end of the PduDescriptor section then stop reading.
                            if (reader.Name.Equals("PduDescriptor"))
                            {
                                _logger.Trace("Finished loading parameters from VCI XML file");
                            }
                            break;
                    }
                }

            }
            catch (Exception ex)
            {
                _logger.Error("Exception occurred: " + ex.Message);
                // An exception still returns the dictionary, holding whatever was read before the
                // failure, so the caller cannot tell a partial read from a complete one by the
                // result alone.
                return _comParams;
            }

            return _comParams;
        }


        /// <summary>
        /// Converts the Config File into a TELDAREL based Config file since the keynames are different
        /// </summary>
        /// <returns></returns>
        public bool ConvertToTeldarelPduConfig(string ecuName, Dictionary<string, string> ConfigFile)
        {

            // Works on the caller's dictionary and changes it: BusType is removed, and HighPin and
            // LowPin are removed when they parse into 0 to 16. Whatever remains is passed through
            // or translated into _teldarelConfigParams.
            if (ConfigFile == null)
            {
                _logger.Error("The config dictionary is null");
                return (false);
            }

            try
            {
                // Clearing instead of replacing means a reference taken from TeldarelConfigParams
                // earlier sees these new contents.
                _teldarelConfigParams.Clear();


                // Populate the needed values that cannot be obtained from the VCI.XML file
                if (ConfigFile.ContainsKey("BusType"))
                {
                    // The dictionary's bus type overwrites any value an earlier vci read left in
                    // _busType.
                    _busType = ConfigFile["BusType"];
                    // Removing the key keeps it out of the pass-through default cases below.
                    ConfigFile.Remove("BusType"); //remove as it is not needed any more

                    // high/low pin information.
                    int highPin = 0;
                    // Both pins start at 0, so a dictionary without pin keys reaches the branches
                    // with 0/0, which every CAN pin check and the K-line and DS2 checks reject.
                    int lowPin = 0;

                    if ((ConfigFile.ContainsKey("HighPin")) || (ConfigFile.ContainsKey("LowPin")))
                    {
                        if (ConfigFile.ContainsKey("HighPin") && ConfigFile["HighPin"] != null)
                        {
                            // The 20 is overwritten by the conversion. Convert.ToInt16 throws on
                            // text such as "abc" or a number outside the short range; the catch
                            // only logs, so the pin stays 0 and the key stays in the dictionary,
                            // where a pass-through loop copies it as "HighPin".
                            int TempConvertedHigh = 20;
                            try
                            {
                                TempConvertedHigh = Convert.ToInt16(ConfigFile["HighPin"]);
                                // The valid range is 0 to 16 inclusive; "17" is logged and left in
                                // the dictionary, and the pin stays 0.
                                if ((TempConvertedHigh >= 0) && (TempConvertedHigh <= 16))
                                {
                                    highPin = TempConvertedHigh;
                                    ConfigFile.Remove("HighPin");
                                }
                                else
                                {
                                    _logger.Error("Pin information from vci.xml is not correct");
                                }
                            }
                            catch
                            {
                                _logger.Error("Pin information from vci.xml is not correct");
                            }

                        }

                        // Same parsing and range rules as for the high pin.
                        if (ConfigFile.ContainsKey("LowPin") && ConfigFile["LowPin"] != null)
                        {
                            int TempConvertedLow = 20;
                            try
                            {
                                TempConvertedLow = Convert.ToInt16(ConfigFile["LowPin"]);
                                if ((TempConvertedLow >= 0) && (TempConvertedLow <= 16))
                                {
                                    lowPin = TempConvertedLow;
                                    ConfigFile.Remove("LowPin");
                                }
                                else
                                {
                                    _logger.Error("Pin information from vci.xml is not correct");
                                }
                            }
                            catch
                            {
                                _logger.Error("Pin information from vci.xml is not correct");
                            }
                        }
                    }

                    // Exact, case-sensitive comparison with the enum member's name.
                    if (_busType == TeldarelConfigReader.BUSTYPE.ISO_11898_2_DWCAN.ToString())
                    {
                        _teldarelConfigParams.Add("CommsProtocolName", "UDSonCAN");

                        // These names come from the ecuName argument, so the ECU name is supplied
                        // by the caller and not read from the file.
                        _teldarelConfigParams.Add("NodeSystemName", ecuName);
                        _teldarelConfigParams.Add("CommsLogIdentifier", ecuName);


                        // 3. Go through comm params and add them to TELDAREL
                        foreach (var param in ConfigFile.Keys)
                        {
                            // Keys are handled in the dictionary's own order. LinkEndPointType is
                            // only added, and the pins only checked, when a CP_Baudrate key is
                            // present; without one the CAN branch succeeds with no endpoint type.
                            switch (param)
                            {
                                case "CP_Baudrate":
                                    uint baud = 500000;
                                    // The 500000 is replaced at once; text that is not a valid
                                    // unsigned number throws and ends the conversion through the
                                    // outer catch with false.
                                    baud = Convert.ToUInt32(ConfigFile["CP_Baudrate"]);

                                    // Baud and pins together select the endpoint type: 250000 with
                                    // 3/11 gives MediumBodyCan, 125000 with 3/11 gives
                                    // LowSpeedCan, and 500000 accepts the five pairs below, for
                                    // example 6/14 gives PowertrainCan. Any other rate, such as
                                    // 1000000, is rejected in the default case.
                                    switch (baud)
                                    {
                                        // note that the switch() logic requires uint
                                        case 250000:
                                            if ((highPin == 3) && (lowPin == 11))
                                            {
                                                _teldarelConfigParams.Add("LinkEndPointType", "MediumBodyCan");
                                            }
                                            else
                                            {
                                                _logger.Error("Invalid pins: High = {0}, Low = {1}", highPin, lowPin);
                                                return false;
                                            }
                                            break;


                                        case 125000:
                                            if ((highPin == 3) && (lowPin == 11))
                                            {
                                                _teldarelConfigParams.Add("LinkEndPointType", "LowSpeedCan");
                                            }
                                            else
                                            {
                                                _logger.Error("Invalid pins: High = {0}, Low = {1}", highPin, lowPin);
                                                return false;
                                            }
                                            break;

                                        default:
                                            if (baud == 500000)
                                            {
                                                if ((highPin == 6) && (lowPin == 14))
                                                {
                                                    _teldarelConfigParams.Add("LinkEndPointType", "PowertrainCan");
                                                }
                                                else if ((highPin == 3) && (lowPin == 11))
                                                {
                                                    _teldarelConfigParams.Add("LinkEndPointType", "FastBodyCan");
                                                }
                                                else if ((highPin == 12) && (lowPin == 13))
                                                {
                                                    _teldarelConfigParams.Add("LinkEndPointType", "ChassisCan");
                                                }
                                                else if ((highPin == 1) && (lowPin == 9))
                                                {
                                                    _teldarelConfigParams.Add("LinkEndPointType", "TertiaryCan");
                                                }
                                                else if ((highPin == 2) && (lowPin == 10))
                                                {
                                                    _teldarelConfigParams.Add("LinkEndPointType", "FourthCan");
                                                }
                                                else
                                                {
                                                    _logger.Error("Invalid pins: High = {0}, Low = {1}", highPin, lowPin);
                                                    return false;
                                                }
                                            }
                                            else
                                            {
                                                _logger.Error("CAN bus baudrate [{0}] is not supported", baud);
                                                return (false);
                                            }
                                            break;
                                    }

                                    // The rate is written back in normalized form, so "0500000"
                                    // from the file is stored as "500000".
                                    _teldarelConfigParams.Add("CP_Baudrate", baud.ToString());
                                    break;

                                case "CP_TesterPresentHandling":
                                    // see if tester present is enabled/disabled
                                    bool tpEnabled = true;
                                    // Only the exact text "0" disables the keep-alive; any other
                                    // value, including "false" or an empty string, leaves it
                                    // enabled.
                                    if (ConfigFile["CP_TesterPresentHandling"] == "0")
                                    {
                                        tpEnabled = false;
                                    }
                                    // if the pcm has firmwaretphanding as 1 then automatically disable teter present in the xml. 
                                    if (ConfigFile.ContainsKey("FirmwareTPHandling"))
                                    {
                                        if (ConfigFile["FirmwareTPHandling"] == "1")
                                        {
                                            tpEnabled = false;
                                        }
                                    }
                                    // The raw parameter is kept next to the derived key, so output
                                    // holds both CP_TesterPresentHandling and KeepAliveEnabled.
                                    _teldarelConfigParams.Add(param, ConfigFile[param]);
                                    _teldarelConfigParams.Add("KeepAliveEnabled", tpEnabled.ToString());
                                    break;

                                case "CP_TesterPresentAddrMode":
                                    // added for DSM-OPS-275
                                    // always send tester present, and if it's 1 then send 
                                    // functionally but we DO NOT need response
                                    bool sendFunctional = true;
                                    bool responseRequired = false;
                                    // "0" gives physical sending with a response expected; any
                                    // other value gives functional sending with no response.
                                    // Values are stored as bool.ToString, that is "True" or
                                    // "False".
                                    if (ConfigFile["CP_TesterPresentAddrMode"] == "0")
                                    {
                                        sendFunctional = false;
                                        responseRequired = true;
                                    }

                                    _teldarelConfigParams.Add(param, ConfigFile[param]);
                                    _teldarelConfigParams.Add("KeepAliveSendFunctional", sendFunctional.ToString()); // applies to NDSv1
                                    _teldarelConfigParams.Add("KeepAliveResponseRequired", responseRequired.ToString());
                                    break;

                                case "CP_TesterPresentSendType":
                                    // 0 = keep alive is cyclic
                                    // 1 = keep alive is bus idle
                                    string sendType = "Cyclic";
                                    // Only "0" maps to Cyclic; "1" or any other text maps to
                                    // BusIdle.
                                    if (ConfigFile["CP_TesterPresentSendType"] != "0")
                                    {
                                        sendType = "BusIdle";
                                    }
                                    _teldarelConfigParams.Add(param, ConfigFile[param]);
                                    _teldarelConfigParams.Add("KeepAliveCallbackType", sendType);
                                    break;

                                case "CP_TesterPresentTime":
                                    uint tptime = 2000;
                                    // Integer division truncates, so "2000000" becomes "2000" and
                                    // "999" becomes "0"; the original text is stored alongside.
                                    tptime = Convert.ToUInt32(ConfigFile["CP_TesterPresentTime"]);
                                    tptime = tptime / 1000; //convert from microsec to seconds
                                    _teldarelConfigParams.Add(param, ConfigFile[param]);
                                    _teldarelConfigParams.Add("KeepAliveCallbackTime", tptime.ToString());
                                    break;

                                default:
                                    // just pass through
                                    _teldarelConfigParams.Add(param, ConfigFile[param]);
                                    break;
                            }
                        } // eof foreach parameter

                    }
                    else if (_busType == "ISO_14230_1_UART")
                    {
                        // Protocol and node names are written before the pin check, so a pin
                        // failure leaves them in the output next to the false result.
                        _teldarelConfigParams.Add("CommsProtocolName", "Keyword2000");

                        _teldarelConfigParams.Add("NodeSystemName", ecuName);
                        _teldarelConfigParams.Add("CommsLogIdentifier", ecuName);

                        // K-line accepts only a low pin of 0 with a high pin of 7, 8, 9, 11, 13 or
                        // 15; for example 7/0 gives KLine and 13/0 gives KLine_PIN13. Unlike CAN,
                        // the pins are checked before any parameter is read.
                        if ((highPin == 7) && (lowPin == 0))
                        {
                            _teldarelConfigParams.Add("LinkEndPointType", "KLine");

                        }
                        else if ((highPin == 8) && (lowPin == 0))
                        {
                            _teldarelConfigParams.Add("LinkEndPointType", "KLine_PIN8");
                        }
                        else if ((highPin == 9) && (lowPin == 0))
                        {
                            _teldarelConfigParams.Add("LinkEndPointType", "KLine_PIN9");
                        }
                        else if ((highPin == 11) && (lowPin == 0))
                        {
                            _teldarelConfigParams.Add("LinkEndPointType", "KLine_PIN11");
                        }
                        else if ((highPin == 13) && (lowPin == 0))
                        {
                            _teldarelConfigParams.Add("LinkEndPointType", "KLine_PIN13");
                        }
                        else if ((highPin == 15) && (lowPin == 0))
                        {
                            _teldarelConfigParams.Add("LinkEndPointType", "KLine_PIN15");
                        }
                        else
                        {
                            _logger.Error("Invalid pins: High = {0}, Low = {1}", highPin, lowPin);
                            return false;
                        }



                        // 3. Go through comm params and add them to TELDAREL
                        foreach (var param in ConfigFile.Keys)
                        {
                            // Same keep-alive handling as the CAN branch, but with no baud case,
                            // so a CP_Baudrate entry is copied through unchanged.
                            switch (param)
                            {

                                case "CP_TesterPresentHandling":
                                    // see if tester present is enabled/disabled
                                    bool tpEnabled = true;
                                    if (ConfigFile["CP_TesterPresentHandling"] == "0")
                                    {
                                        tpEnabled = false;
                                    }
                                    if (ConfigFile.ContainsKey("FirmwareTPHandling"))
                                    {
                                        if (ConfigFile["FirmwareTPHandling"] == "1")
                                        {
                                            tpEnabled = false;
                                        }
                                    }
                                    _teldarelConfigParams.Add(param, ConfigFile[param]);
                                    _teldarelConfigParams.Add("KeepAliveEnabled", tpEnabled.ToString()); // applies to NDSv1
                                    break;

                                case "CP_TesterPresentAddrMode":
                                    // added for DSM-OPS-275
                                    // always send tester present, and if it's 1 then send 
                                    // functionally but we DO NOT need response
                                    bool sendFunctional = true;
                                    bool responseRequired = false;
                                    if (ConfigFile["CP_TesterPresentAddrMode"] == "0")
                                    {
                                        sendFunctional = false;
                                        responseRequired = true;
                                    }

                                    _teldarelConfigParams.Add(param, ConfigFile[param]);
                                    _teldarelConfigParams.Add("KeepAliveSendFunctional", sendFunctional.ToString()); // applies to NDSv1
                                    _teldarelConfigParams.Add("KeepAliveResponseRequired", responseRequired.ToString());
                                    break;

                                case "CP_TesterPresentSendType":
                                    // 0 = keep alive is cyclic
                                    // 1 = keep alive is bus idle
                                    string sendType = "Cyclic";
                                    if (ConfigFile["CP_TesterPresentSendType"] != "0")
                                    {
                                        sendType = "BusIdle";
                                    }
                                    _teldarelConfigParams.Add(param, ConfigFile[param]);
                                    _teldarelConfigParams.Add("KeepAliveCallbackType", sendType);
                                    break;


                                case "CP_TesterPresentTime":
                                    uint tptime = 2000;
                                    tptime = Convert.ToUInt32(ConfigFile["CP_TesterPresentTime"]);
                                    tptime = tptime / 1000; //convert from microsec to seconds


                                    _teldarelConfigParams.Add(param, ConfigFile[param]);
                                    _teldarelConfigParams.Add("KeepAliveCallbackTime", tptime.ToString());
                                    break;

                                default:
                                    // just pass through
                                    _teldarelConfigParams.Add(param, ConfigFile[param]);
                                    break;
                            }
                        } // eof foreach parameter



                    }
                    else if (_busType == BUSTYPE.DS2_UART.ToString())
                    {
                        // DS2 takes only the 8/0 pin pair and copies every remaining parameter
                        // unchanged, with no keep-alive keys derived.
                        _teldarelConfigParams.Add("CommsProtocolName", "DS2");

                        _teldarelConfigParams.Add("NodeSystemName", ecuName);
                        _teldarelConfigParams.Add("CommsLogIdentifier", ecuName);

                        if ((highPin == 8) && (lowPin == 0))
                        {
                            _teldarelConfigParams.Add("LinkEndPointType", "DS2");

                        }
                        else
                        {
                            _logger.Error("Invalid pins: High = {0}, Low = {1}", highPin, lowPin);
                            return false;
                        }


                        // 3. Go through comm params and add them to TELDAREL
                        foreach (var param in ConfigFile.Keys)
                        {
                            _teldarelConfigParams.Add(param, ConfigFile[param]);
                        } // eof foreach parameter
                    }
                    else if (_busType == "IEEE_802_3")
                    {
                        // This bus type adds no protocol name, node names or endpoint type and
                        // checks no pins. A bus type matching none of these branches adds nothing
                        // and the method still returns true with the output empty.
                        foreach (var param in ConfigFile.Keys)
                        {
                            _teldarelConfigParams.Add(param, ConfigFile[param]);
                        }
                    }

                }
                else // no bus type was found
                {
                    // Reached after the Clear above, so a missing BusType leaves the output empty.
                    _logger.Error("Can not find BusType from VCI.xml");
                    return false;
                }

            }
            catch (Exception ex)
            {
                // Covers numeric conversion failures and duplicate-key Adds from any branch; the
                // output keeps whatever was added before the failure.
                _logger.Error("Exception occurred: " + ex.Message);
                return (false);
            }

            return (true);
        }


        /// <summary>
        /// Only checks OriginalConfig for null; every value is read from _comParams, so it relies
        /// on an earlier vci read. Unlike the Pdu converters, it builds a complete fixed set of
        /// keys with defaults instead of passing raw parameters through.
        /// </summary>
        private bool ConvertToTeldarelPassThruConfig(string EcuName, Dictionary<string, string> OriginalConfig, int highPin, int lowPin)
        {

            if (OriginalConfig == null)
            {
                _logger.Error("The config dictionary is null");
                return (false);
            }

            try
            {
                // Cleared in place, so callers holding the current instance see the new contents.
                _teldarelConfigParams.Clear();

                // Populate the needed values that cannot be obtained from the VCI.XML file
                if (_busType == BUSTYPE.ISO_11898_2_DWCAN.ToString())
                {
                    _teldarelConfigParams.Add("CommsProtocolName", "UDSonCAN");

                    uint baud = 500000;
                    // Without a CP_Baudrate entry the rate defaults to 500000, and the pin pair
                    // alone then selects the endpoint type.
                    if (_comParams.ContainsKey("CP_Baudrate"))
                        baud = Convert.ToUInt32(_comParams["CP_Baudrate"]);

                    // Same rate and pin table as the Pdu converters, except that 125000 with pins
                    // other than 3/11 adds no LinkEndPointType and carries on.
                    switch (baud)
                    {
                        // note that the switch() logic requires uint
                        case 250000:
                            if ((highPin == 3) && (lowPin == 11))
                            {
                                _teldarelConfigParams.Add("LinkEndPointType", "MediumBodyCan");
                            
                            }else{
                                _logger.Error("Invalid pins: High = {0}, Low = {1}", highPin, lowPin);
                                return false;
                            }
                            break;


                        case 125000:
                            if ((highPin == 3) && (lowPin == 11))
                            {
                                _teldarelConfigParams.Add("LinkEndPointType", "LowSpeedCan");
                            }

                            break;

                        default:
                            if (baud == 500000)
                            {
                                if ((highPin == 6) && (lowPin == 14))
                                {
                                    _teldarelConfigParams.Add("LinkEndPointType", "PowertrainCan");
                                }
                                else if ((highPin == 3) && (lowPin == 11))
                                {
                                    _teldarelConfigParams.Add("LinkEndPointType", "FastBodyCan");
                                }
                                else if ((highPin == 12) && (lowPin == 13))
                                {
                                    _teldarelConfigParams.Add("LinkEndPointType", "ChassisCan");
                                }
                                else if ((highPin == 1) && (lowPin == 9))
                                {
                                    _teldarelConfigParams.Add("LinkEndPointType", "TertiaryCan");
                                }
                                else if ((highPin == 2) && (lowPin == 10))
                                {
                                    _teldarelConfigParams.Add("LinkEndPointType", "FourthCan");
                                }
                                else
                                {
                                    _logger.Error("Invalid pins: High = {0}, Low = {1}", highPin, lowPin);
                                    return false;
                                }
                            }
                            else
                            {
                                _logger.Error("CAN bus baudrate [{0}] is not supported", baud);
                                return (false);
                            }
                            break;
                    }

                    _teldarelConfigParams.Add("NodeSystemName", EcuName);
                    _teldarelConfigParams.Add("CommsLogIdentifier", EcuName);
                    // Addressing is always Physical in this translation.
                    _teldarelConfigParams.Add("CommsAddressMode", "Physical");

                    // Ecu Address
                    if (_comParams.ContainsKey("CP_CanPhysReqId") == false)
                        return (false);
                    _teldarelConfigParams.Add("NodeEcuAddress", _comParams["CP_CanPhysReqId"]);

                    // Tester Address
                    if (_comParams.ContainsKey("CP_CanRespUSDTId") == false)
                        return (false);
                    _teldarelConfigParams.Add("NodeTesterAddress", _comParams["CP_CanRespUSDTId"]);

                    // Functional Address
                    if (_comParams.ContainsKey("CP_CanRespUUDTId") == false)
                        return (false);
                    _teldarelConfigParams.Add("NodeFunctionalAddress", _comParams["CP_CanRespUUDTId"]);

                    // Extended Addressing Mode
                    if ((_comParams.ContainsKey("CP_CanPhysReqFormat")) && (_comParams["CP_CanPhysReqFormat"] == "0x0D"))
                    {
                        _teldarelConfigParams.Add("NodeExtendedAddressing", true.ToString());
                    }

                    // Ecu Address for Extended Addressing
                    if (_comParams.ContainsKey("CP_CanPhysReqExtAddr"))
                        _teldarelConfigParams.Add("NodeExtendedEcuAddress", _comParams["CP_CanPhysReqExtAddr"]);

                    // Tester Address for Extended Addressing
                    if (_comParams.ContainsKey("CP_CanRespUSDTExtAddr"))
                        _teldarelConfigParams.Add("NodeExtendedTesterAddress", _comParams["CP_CanRespUSDTExtAddr"]);

                    // Flush, retry and init values are fixed here and cannot be set from the file.
                    _teldarelConfigParams.Add("CommsFlushBeforeTx", false.ToString());
                    _teldarelConfigParams.Add("CommsFlushBeforeRx", false.ToString());
                    _teldarelConfigParams.Add("CommsRetryAttempts", "3");
                    _teldarelConfigParams.Add("CommsInitAttempts", "1");


                    // Timing Parameters
                    _teldarelConfigParams.Add("TimingMaxReqAckTime", "5500"); //value in msec
                    _teldarelConfigParams.Add("TimingMaxReqRespTime", "5500"); //value in msec

                    // Support Response Pending
                    bool handleRespPend = true;
                    uint compTout = 25000;
                    if (_comParams.ContainsKey("CP_RC78Handling"))
                    {
                        if (_comParams["CP_RC78Handling"] == "2")
                        {
                            handleRespPend = true;
                            compTout = 0;
                        }
                        else if (_comParams["CP_RC78Handling"] == "1")
                        {
                            handleRespPend = true;
                            if (_comParams.ContainsKey("CP_RC78CompletionTimeout"))
                            {
                                compTout = Convert.ToUInt32(_comParams["CP_RC78CompletionTimeout"]);
                                compTout = compTout / 1000;
                            }
                        }
                        else
                        {
                            handleRespPend = false;
                        }
                    }
                    _teldarelConfigParams.Add("CommsHandleRespPending", handleRespPend.ToString());
                    _teldarelConfigParams.Add("TimingRespPendingMaxCmpd", compTout.ToString());

                    // Defaults to 5050; a CP_P2Star of "5000000" becomes 5000 by integer division.
                    uint ttl = 5050;
                    if (_comParams.ContainsKey("CP_P2Star"))
                    {
                        ttl = Convert.ToUInt32(_comParams["CP_P2Star"]);
                        ttl = ttl / 1000;
                    }
                    _teldarelConfigParams.Add("TimingRespPendingTimeToLive", ttl.ToString());


                    // Keep Alive Stuff
                    bool tpEnabled = true;
                    // Unlike the Pdu converters, FirmwareTPHandling is not consulted here, and a
                    // missing key leaves the keep-alive enabled.
                    if ((_comParams.ContainsKey("CP_TesterPresentHandling")) && (_comParams["CP_TesterPresentHandling"] == "0"))
                    {
                        tpEnabled = false;
                    }
                    _teldarelConfigParams.Add("KeepAliveEnabled", tpEnabled.ToString());

                    bool sendFunctional = true;
                    bool responseRequired = false;
                    if ((_comParams.ContainsKey("CP_TesterPresentAddrMode")) && (_comParams["CP_TesterPresentAddrMode"] == "0"))
                    {
                        sendFunctional = false;
                        responseRequired = true;
                    }
                    _teldarelConfigParams.Add("KeepAliveSendFunctional", sendFunctional.ToString()); // applies to NDSv1
                    _teldarelConfigParams.Add("KeepAliveResponseRequired", responseRequired.ToString());

                    string sendType = "Cyclic";
                    if ((_comParams.ContainsKey("CP_TesterPresentSendType")) && (_comParams["CP_TesterPresentSendType"] != "0"))
                    {
                        sendType = "BusIdle";
                    }
                    _teldarelConfigParams.Add("KeepAliveCallbackType", sendType);

                    // Defaults to 2000 when no tester present time is given; a given value is
                    // divided by 1000 like the others.
                    uint tptime = 2000;
                    if (_comParams.ContainsKey("CP_TesterPresentTime"))
                    {
                        tptime = Convert.ToUInt32(_comParams["CP_TesterPresentTime"]);
                        tptime = tptime / 1000; //convert from microsec to seconds
                    }
                    _teldarelConfigParams.Add("KeepAliveCallbackTime", tptime.ToString());

                }
                else if (_busType == "ISO_14230_1_UART")
                {
                    // This translation accepts only the 7/0 pin pair for K-line.
                    _teldarelConfigParams.Add("CommsProtocolName", "Keyword2000");

                    // just hardcoded this for K-Line purposes
                    if ((highPin == 7) && (lowPin == 0))
                    {
                        _teldarelConfigParams.Add("LinkEndPointType", "KLine");
                    }
                    else
                    {
                        _logger.Error("Invalid pins: High = {0}, Low = {1}", highPin, lowPin);
                        return false;
                    }

                    _teldarelConfigParams.Add("NodeSystemName", EcuName);
                    _teldarelConfigParams.Add("CommsLogIdentifier", EcuName);
                    _teldarelConfigParams.Add("CommsAddressMode", "Physical");

                    // Ecu Address
                    if (_comParams.ContainsKey("CP_PhysReqTargetAddr") == false)
                        return (false);
                    _teldarelConfigParams.Add("NodeEcuAddress", _comParams["CP_PhysReqTargetAddr"]);

                    // Tester Address
                    if (_comParams.ContainsKey("CP_FuncRespTargetAddr") == false)
                        return (false);
                    _teldarelConfigParams.Add("NodeTesterAddress", _comParams["CP_FuncRespTargetAddr"]);

                    // Other Stuff
                    bool kline = false;
                    // Single-line mode is on only for the exact value "1".
                    if ((_comParams.ContainsKey("CP_K_L_LineInit")) && (_comParams["CP_K_L_LineInit"] == "1"))
                    {
                        kline = true;
                    }
                    _teldarelConfigParams.Add("LinkUARTSingleLine", kline.ToString());

                    // Absent key gives FastInit, "1" gives FiveBaud, "2" gives FastInit, and any
                    // other value gives NormalComms.
                    string initType = "FastInit";
                    if ((_comParams.ContainsKey("CP_InitializationSettings")))
                    {
                        if (_comParams["CP_InitializationSettings"] == "1")
                            initType = "FiveBaud";
                        else if (_comParams["CP_InitializationSettings"] == "2")
                            initType = "FastInit";
                        else
                            initType = "NormalComms";
                    }
                    _teldarelConfigParams.Add("StartCommsType", initType);

                    _teldarelConfigParams.Add("CommsFlushBeforeTx", false.ToString());
                    _teldarelConfigParams.Add("CommsFlushBeforeRx", false.ToString());
                    _teldarelConfigParams.Add("CommsRetryAttempts", "3");
                    _teldarelConfigParams.Add("CommsInitAttempts", "1");


                    // Timing Parameters
                    _teldarelConfigParams.Add("TimingMaxReqAckTime", "5500"); //value in msec
                    _teldarelConfigParams.Add("TimingMaxReqRespTime", "5500"); //value in msec

                    // Support Response Pending
                    bool handleRespPend = false;
                    uint compTout = 25000;
                    if (_comParams.ContainsKey("CP_RC78Handling"))
                    {
                        if (_comParams["CP_RC78Handling"] == "2")
                        {
                            handleRespPend = true;
                            compTout = 0;
                        }
                        else if (_comParams["CP_RC78Handling"] == "1")
                        {
                            handleRespPend = true;
                            if (_comParams.ContainsKey("CP_RC78CompletionTimeout"))
                            {
                                compTout = Convert.ToUInt32(_comParams["CP_RC78CompletionTimeout"]);
                                compTout = compTout / 1000;
                            }
                        }
                        else
                        {
                            handleRespPend = false;
                        }
                    }
                    _teldarelConfigParams.Add("CommsHandleRespPending", handleRespPend.ToString());
                    _teldarelConfigParams.Add("TimingRespPendingMaxCmpd", compTout.ToString());

                    uint ttl = 5000;
                    if (_comParams.ContainsKey("CP_P2Star"))
                    {
                        ttl = Convert.ToUInt32(_comParams["CP_P2Star"]);
                        ttl = ttl / 1000;
                    }
                    _teldarelConfigParams.Add("TimingRespPendingTimeToLive", ttl.ToString());

                    // Line Timings
                    uint p1Max = 20;
                    if (_comParams.ContainsKey("CP_P1Max"))
                    {
                        p1Max = Convert.ToUInt32(_comParams["CP_P1Max"]);
                        p1Max = p1Max / 1000;
                    }
                    _teldarelConfigParams.Add("TimingMaxRespInterByte", p1Max.ToString());

                    uint p3Min = 55;
                    if (_comParams.ContainsKey("CP_P3Min"))
                    {
                        p3Min = Convert.ToUInt32(_comParams["CP_P3Min"]);
                        p3Min = p3Min / 1000;
                    }
                    _teldarelConfigParams.Add("TimingMinRespReqIdle", p3Min.ToString());

                    uint p4Min = 5;
                    if (_comParams.ContainsKey("CP_P4Min"))
                    {
                        p4Min = Convert.ToUInt32(_comParams["CP_P4Min"]);
                        p4Min = p4Min / 1000;
                    }
                    _teldarelConfigParams.Add("TimingMinReqInterByte", p4Min.ToString());

                    // Keep Alive
                    bool tpEnabled = true;
                    if ((_comParams.ContainsKey("CP_TesterPresentHandling")) && (_comParams["CP_TesterPresentHandling"] == "0"))
                    {
                        tpEnabled = false;
                    }
                    _teldarelConfigParams.Add("KeepAliveEnabled", tpEnabled.ToString());

                    bool sendFunctional = true;
                    bool responseRequired = false;
                    if ((_comParams.ContainsKey("CP_TesterPresentAddrMode")) && (_comParams["CP_TesterPresentAddrMode"] == "0"))
                    {
                        sendFunctional = false;
                        responseRequired = true;
                    }
                    _teldarelConfigParams.Add("KeepAliveSendFunctional", sendFunctional.ToString()); // applies to NDSv1
                    _teldarelConfigParams.Add("KeepAliveResponseRequired", responseRequired.ToString());

                    string sendType = "Cyclic";
                    if ((_comParams.ContainsKey("CP_TesterPresentSendType")) && (_comParams["CP_TesterPresentSendType"] != "0"))
                    {
                        sendType = "BusIdle";
                    }
                    _teldarelConfigParams.Add("KeepAliveCallbackType", sendType);

                    uint tptime = 2000;
                    if (_comParams.ContainsKey("CP_TesterPresentTime"))
                    {
                        tptime = Convert.ToUInt32(_comParams["CP_TesterPresentTime"]);
                        tptime = tptime / 1000; //convert from microsec to seconds
                    }
                    _teldarelConfigParams.Add("KeepAliveCallbackTime", tptime.ToString());

                    // Speed change
                    if (_comParams.ContainsKey("CP_ChangeSpeedCtrl"))
                    {
                        if (_comParams["CP_ChangeSpeedCtrl"] == "1")
                        {
                            _teldarelConfigParams.Add("LinkUARTFastSpeedEnabled", true.ToString());
                        }
                        else
                        {
                            _teldarelConfigParams.Add("LinkUARTFastSpeedEnabled", false.ToString());
                        }
                    }

                    if (_comParams.ContainsKey("CP_ChangeSpeedMessage"))
                    {
                        // Removes every space and every "0x", then drops the first four
                        // characters. For example "0x83 0x10 0xF1 0x10 0x86" becomes "8310F11086"
                        // and then "F11086". Text shorter than four characters after stripping
                        // makes Substring throw, which the catch turns into false.
                        string newMessage = _comParams["CP_ChangeSpeedMessage"].Replace(" ", "");
                        newMessage = newMessage.Replace("0x", "");
                        newMessage = newMessage.Substring(4);
                        _teldarelConfigParams.Add("LinkUARTFastSpeedMessage", newMessage);
                    }

                    if (_comParams.ContainsKey("CP_ChangeSpeedRate"))
                    {
                        // Decimal division keeps the fraction, so "10400" is stored as "10.4".
                        decimal fastSpeedKbs = Convert.ToUInt32(_comParams["CP_ChangeSpeedRate"]) / (decimal)1000;
                        _teldarelConfigParams.Add("LinkUARTFastSpeedKbs", fastSpeedKbs.ToString());
                    }

                }
                else if (_busType == BUSTYPE.DS2_UART.ToString())
                {
                    // DS2 here also requires the 8/0 pin pair and the ECU target address. Single
                    // line and even parity are fixed, the timing defaults match the K-line branch,
                    // and no keep-alive or response-pending keys are written.
                    _teldarelConfigParams.Add("CommsProtocolName", "DS2");

                    // just hardcoded this for DS2 purposes
                    if ((highPin == 8) && (lowPin == 0))
                    {
                        _teldarelConfigParams.Add("LinkEndPointType", "DS2");
                    }
                    else
                    {
                        _logger.Error("Invalid pins: High = {0}, Low = {1}", highPin, lowPin);
                        return false;
                    }

                    _teldarelConfigParams.Add("NodeSystemName", EcuName);
                    _teldarelConfigParams.Add("CommsLogIdentifier", EcuName);
                    _teldarelConfigParams.Add("CommsAddressMode", "Physical");
                    if (_comParams.ContainsKey("CP_PhysReqTargetAddr") == false)
                    {
                        return false;
                    }
                    _teldarelConfigParams.Add("NodeEcuAddress", _comParams["CP_PhysReqTargetAddr"]);
                    _teldarelConfigParams.Add("LinkUARTSingleLine", true.ToString());
                    _teldarelConfigParams.Add("LinkUARTParity", "Even");
                    _teldarelConfigParams.Add("CommsFlushBeforeTx", false.ToString());
                    _teldarelConfigParams.Add("CommsFlushBeforeRx", false.ToString());
                    _teldarelConfigParams.Add("CommsRetryAttempts", "3");
                    _teldarelConfigParams.Add("CommsInitAttempts", "1");


                    // Timing Parameters
                    _teldarelConfigParams.Add("TimingMaxReqAckTime", "5500"); //value in msec
                    _teldarelConfigParams.Add("TimingMaxReqRespTime", "5500"); //value in msec

                    // Line Timings
                    uint p1Max = 20;
                    if (_comParams.ContainsKey("CP_P1Max"))
                    {
                        p1Max = Convert.ToUInt32(_comParams["CP_P1Max"]);
                        p1Max = p1Max / 1000;
                    }
                    _teldarelConfigParams.Add("TimingMaxRespInterByte", p1Max.ToString());

                    uint p3Min = 55;
                    if (_comParams.ContainsKey("CP_P3Min"))
                    {
                        p3Min = Convert.ToUInt32(_comParams["CP_P3Min"]);
                        p3Min = p3Min / 1000;
                    }
                    _teldarelConfigParams.Add("TimingMinRespReqIdle", p3Min.ToString());

                    uint p4Min = 5;
                    if (_comParams.ContainsKey("CP_P4Min"))
                    {
                        p4Min = Convert.ToUInt32(_comParams["CP_P4Min"]);
                        p4Min = p4Min / 1000;
                    }
                    _teldarelConfigParams.Add("TimingMinReqInterByte", p4Min.ToString());
                }
            }
            catch (Exception ex)
            {
                _logger.Error("Exception occurred: " + ex.Message);
                return (false);
            }

            // An unrecognized bus type matches no branch and also ends here with true and an empty
            // output.
            return (true);

        }

        /// <summary>
        /// Converts the Config File into a TELDAREL based Config file since the keynames are different
        /// </summary>
        /// <returns></returns>
        private bool ConvertToTeldarelPduConfig(string EcuName, Dictionary<string, string> OriginalConfig, int highPin, int lowPin)
        {

            // OriginalConfig is only checked for null; the loops read _comParams, which is the
            // same dictionary when called from the four-argument load. Unlike the public overload,
            // the pins come from the arguments, and the raw CP_TesterPresent* keys are replaced by
            // their derived keys instead of being kept beside them.
            if (OriginalConfig == null)
            {
                _logger.Error("The config dictionary is null");
                return (false);
            }

            try
            {
                // The Clear happens inside the try, and every branch adds to the freshly emptied
                // dictionary.
                _teldarelConfigParams.Clear();

                // Populate the needed values that cannot be obtained from the VCI.XML file
                if (_busType == TeldarelConfigReader.BUSTYPE.ISO_11898_2_DWCAN.ToString())
                {
                    _teldarelConfigParams.Add("CommsProtocolName", "UDSonCAN");

                    _teldarelConfigParams.Add("NodeSystemName", EcuName);
                    _teldarelConfigParams.Add("CommsLogIdentifier", EcuName);

                    // 3. Go through comm params and add them to TELDAREL
                    foreach (var param in _comParams.Keys)
                    {
                        // As in the public overload, the pin check happens only when CP_Baudrate
                        // is present, and a pass-through key that collides with a derived key
                        // throws into the catch.
                        switch (param)
                        {
                            case "CP_Baudrate":
                                uint baud = 500000;
                                baud = Convert.ToUInt32(_comParams["CP_Baudrate"]);

                                // 250000 and 125000 need pins 3/11.
                                switch (baud)
                                {
                                    // note that the switch() logic requires uint
                                    case 250000:
                                        if ((highPin == 3) && (lowPin == 11))
                                        {
                                            _teldarelConfigParams.Add("LinkEndPointType", "MediumBodyCan");
                                        }
                                        else
                                        {
                                            _logger.Error("Invalid pins: High = {0}, Low = {1}", highPin, lowPin);
                                            return false;
                                        }
                                        break;

                                    case 125000:
                                        if ((highPin == 3) && (lowPin == 11))
                                        {
                                            _teldarelConfigParams.Add("LinkEndPointType", "LowSpeedCan");
                                        }
                                        else
                                        {
                                            _logger.Error("Invalid pins: High = {0}, Low = {1}", highPin, lowPin);
                                            return false;
                                        }
                                        break;

                                    default:
                                        // Inside the default case only 500000 is accepted; every
                                        // other rate ends the conversion with false.
                                        if (baud == 500000)
                                        {
                                            if ((highPin == 6) && (lowPin == 14))
                                            {
                                                _teldarelConfigParams.Add("LinkEndPointType", "PowertrainCan");
                                            }
                                            else if ((highPin == 3) && (lowPin == 11))
                                            {
                                                _teldarelConfigParams.Add("LinkEndPointType", "FastBodyCan");
                                            }
                                            else if ((highPin == 12) && (lowPin == 13))
                                            {
                                                _teldarelConfigParams.Add("LinkEndPointType", "ChassisCan");
                                            }
                                            else if ((highPin == 1) && (lowPin == 9))
                                            {
                                                _teldarelConfigParams.Add("LinkEndPointType", "TertiaryCan");
                                            }
                                            else if ((highPin == 2) && (lowPin == 10))
                                            {
                                                _teldarelConfigParams.Add("LinkEndPointType", "FourthCan");
                                            }
                                            else
                                            {
                                                _logger.Error("Invalid pins: High = {0}, Low = {1}", highPin, lowPin);
                                                return false;
                                            }
                                        }
                                        else
                                        {
                                            _logger.Error("CAN bus baudrate [{0}] is not supported", baud);
                                            return (false);
                                        }
                                        break;
                                }
                                // Written back in normalized form, as in the public converter.
                                _teldarelConfigParams.Add("CP_Baudrate", baud.ToString());
                                break;

                            case "CP_TesterPresentHandling":
                                // see if tester present is enabled/disabled
                                bool tpEnabled = true;
                                // No FirmwareTPHandling override here: only an exact "0" turns the
                                // keep-alive off.
                                if (_comParams["CP_TesterPresentHandling"] == "0")
                                {
                                    tpEnabled = false;
                                }
                                _teldarelConfigParams.Add("KeepAliveEnabled", tpEnabled.ToString());      // applies to NDSv1
                                break;

                            case "CP_TesterPresentAddrMode":
                                // added for DSM-OPS-275
                                // always send tester present, and if it's 1 then send 
                                // functionally but we DO NOT need response
                                bool sendFunctional = true;
                                bool responseRequired = false;
                                // "0" selects physical sending with a response; anything else
                                // selects functional sending with none.
                                if (_comParams["CP_TesterPresentAddrMode"] == "0")
                                {
                                    sendFunctional = false;
                                    responseRequired = true;
                                }

                                _teldarelConfigParams.Add("KeepAliveSendFunctional", sendFunctional.ToString()); // applies to NDSv1
                                _teldarelConfigParams.Add("KeepAliveResponseRequired", responseRequired.ToString());
                                break;

                            case "CP_TesterPresentSendType":
                                // 0 = keep alive is cyclic
                                // 1 = keep alive is bus idle
                                string sendType = "Cyclic";
                                if (_comParams["CP_TesterPresentSendType"] != "0")
                                {
                                    sendType = "BusIdle";
                                }
                                _teldarelConfigParams.Add("KeepAliveCallbackType", sendType);
                                break;


                            case "CP_TesterPresentTime":
                                uint tptime = 2000;
                                // Truncating integer division, so "1500" becomes "1"; the raw
                                // CP_TesterPresentTime key is not written.
                                tptime = Convert.ToUInt32(_comParams["CP_TesterPresentTime"]);
                                tptime = tptime / 1000; //convert from microsec to seconds
                                _teldarelConfigParams.Add("KeepAliveCallbackTime", tptime.ToString());
                                break;

                            default:
                                // just pass through
                                _teldarelConfigParams.Add(param, _comParams[param]);
                                break;
                        }
                    } // eof foreach parameter

                }
                else if (_busType == "ISO_14230_1_UART")
                {
                    // Names are written before the pin check, so a rejected pin pair still leaves
                    // them in the output.
                    _teldarelConfigParams.Add("CommsProtocolName", "Keyword2000");

                    _teldarelConfigParams.Add("NodeSystemName", EcuName);
                    _teldarelConfigParams.Add("CommsLogIdentifier", EcuName);

                    // just hardcoded this for K-Line purposes
                    if ((highPin == 7) && (lowPin == 0))
                    {
                        _teldarelConfigParams.Add("LinkEndPointType", "KLine");

                    }
                    else
                    {
                        _logger.Error("Invalid pins: High = {0}, Low = {1}", highPin, lowPin);
                        return false;
                    }

                    // 3. Go through comm params and add them to TELDAREL
                    foreach (var param in _comParams.Keys)
                    {
                        // Same derived keep-alive keys as the CAN loop, with no baud case, so
                        // CP_Baudrate passes through unchanged.
                        switch (param)
                        {
                            
                            case "CP_TesterPresentHandling":
                                // see if tester present is enabled/disabled
                                bool tpEnabled = true;
                                if (_comParams["CP_TesterPresentHandling"] == "0")
                                {
                                    tpEnabled = false;
                                }
                                _teldarelConfigParams.Add("KeepAliveEnabled", tpEnabled.ToString()); // applies to NDSv1
                                break;

                            case "CP_TesterPresentAddrMode":
                                // added for DSM-OPS-275
                                // always send tester present, and if it's 1 then send 
                                // functionally but we DO NOT need response
                                bool sendFunctional = true;
                                bool responseRequired = false;
                                if (_comParams["CP_TesterPresentAddrMode"] == "0")
                                {
                                    sendFunctional = false;
                                    responseRequired = true;
                                }

                                _teldarelConfigParams.Add("KeepAliveSendFunctional", sendFunctional.ToString()); // applies to NDSv1
                                _teldarelConfigParams.Add("KeepAliveResponseRequired", responseRequired.ToString());
                                break;

                            case "CP_TesterPresentSendType":
                                // 0 = keep alive is cyclic
                                // 1 = keep alive is bus idle
                                string sendType = "Cyclic";
                                if (_comParams["CP_TesterPresentSendType"] != "0")
                                {
                                    sendType = "BusIdle";
                                }
                                _teldarelConfigParams.Add("KeepAliveCallbackType", sendType);
                                break;


                            case "CP_TesterPresentTime":
                                uint tptime = 2000;
                                tptime = Convert.ToUInt32(_comParams["CP_TesterPresentTime"]);
                                tptime = tptime / 1000; //convert from microsec to seconds


                                _teldarelConfigParams.Add("KeepAliveCallbackTime", tptime.ToString());
                                break;

                            default:
                                // just pass through
                                _teldarelConfigParams.Add(param, _comParams[param]);
                                break;
                        }
                    } // eof foreach parameter



                }
                else if (_busType == BUSTYPE.DS2_UART.ToString())
                {
                    // DS2 copies every comm parameter unchanged once the 8/0 pin check passes.
                    _teldarelConfigParams.Add("CommsProtocolName", "DS2");

                    _teldarelConfigParams.Add("NodeSystemName", EcuName);
                    _teldarelConfigParams.Add("CommsLogIdentifier", EcuName);

                    if ((highPin == 8) && (lowPin == 0))
                    {
                        _teldarelConfigParams.Add("LinkEndPointType", "DS2");

                    }
                    else
                    {
                        _logger.Error("Invalid pins: High = {0}, Low = {1}", highPin, lowPin);
                        return false;
                    }

                    // 3. Go through comm params and add them to TELDAREL
                    foreach (var param in _comParams.Keys)
                    {
                        // A comm parameter named NodeSystemName, CommsLogIdentifier,
                        // CommsProtocolName or LinkEndPointType would collide with the keys above
                        // and make Add throw into the catch.
                        _teldarelConfigParams.Add(param, _comParams[param]);
                    } // eof foreach parameter
                }

            }
            catch (Exception ex)
            {
                _logger.Error("Exception occurred: " + ex.Message);
                return (false);
            }

            // Bus types other than the three handled, including IEEE_802_3 and an empty value,
            // also reach this with true and an empty output.
            return (true);
        }


    }
}
