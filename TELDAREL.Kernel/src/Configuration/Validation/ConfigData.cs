/*
 * Checks configuration key/value strings against a fixed table that maps each parameter to a value
 * type, and answers queries about allowed values. Validation runs from the nested-dictionary
 * overload, through the flat-dictionary overload, to the single-pair overload, and each level
 * stops at the first failure. The private overload turns the key into a ConfigParameter, takes its
 * type from the table, and tests the string against that type. For Enum-typed parameters it also
 * checks the string against the allowed-name lists. The single-pair public overload logs each
 * rejection with its reason through the shared static logger, which is the only state the class
 * holds.
 */
using System;
using System.Collections.Generic;
using System.Linq;

/// @file 
/// This encompasses the code required to enable validation for TELDAREL Config parameters.

namespace TELDAREL.Kernel.Configuration.Validation
{
    /// <summary>
    /// This class is used to Query for configuration data information.  It can also be used to validate configuration data.
    /// </summary>
    public static class ConfigData
    {
        /// <summary>
        /// Shared by every call; only the public single-pair IsDataValid writes to it, so the
        /// dictionary overloads log each rejected entry through that method.
        /// </summary>
        internal static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// This enumeration lists configuration data validity results.
        /// </summary>
        public enum DataValidity
        {
            /// Requested configuration data is valid.
            Valid,
            /// Requested configuration data has a range of values that is not plausible.
            ValueNotPlausible,
            /// Requested configuration data has limited enumerations, but value used is not one of them.
            ValueEnumerationNotSupported,
            /// Requested configuration data value has a format issues.
            ValueFormatInvalid,
            /// Requested configuration data value has a name that is not supported.
            ParameterNameNotSupported
        }

        /// <summary>
        /// Return the minimum value for the requested value
        /// </summary>
        /// <param name="parameterName">The enumerated parmeter name to be queried</param>
        /// <returns>System.Object containing the minimum data value for the requested configuration parameter.  
        /// In the event the configuration parameter has no defined minimum, null will be returned.</returns>
        public static object GetParameterMinValue(ConfigParameter parameterName)
        {
            // Only KeepAliveEnabled has a minimum, which is a boxed bool false; every other
            // parameter, numeric ones included, gets null. IsDataValid does not consult this
            // method, so numeric range limits come from the value type instead.
            switch (parameterName)
            {
                case ConfigParameter.KeepAliveEnabled:
                    return false;
                default:
                    return null;
            }

        }

        /// <summary>
        /// Return the maximum value for the requested value
        /// </summary>
        /// <param name="parameterName">The enumerated parmeter name to be queried</param>
        /// <returns>System.Object containing the maximum data value for the requested configuration parameter.  
        /// In the event the configuration parameter has no defined maximum, null will be returned.</returns>
        public static object GetParameterMaxValue(ConfigParameter parameterName)
        {
            // Mirrors GetParameterMinValue: only KeepAliveEnabled has a maximum, a boxed true; all
            // other parameters return null.
            switch (parameterName)
            {
                case ConfigParameter.KeepAliveEnabled:
                    return true;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Return an enumeration list for the requested config parameter.
        /// </summary>
        /// <param name="parameterName">The enumerated parmeter name to be queried</param>
        /// <returns>The requested parameter's valid enumertion list.  If no data is contained in the list, the requested parameter has no enumerations.</returns>
        public static List<string> GetValidParameterEnumerations(ConfigParameter parameterName)
        {
            // Every call builds a new list, so a caller can change the returned list without
            // affecting later calls. IsDataValid compares entries case-insensitively against the
            // trimmed value. Parameters stacked on one case share the same allowed names.
            switch (parameterName)
            {
                // Consulted by IsDataValid because CommsAddressMode is typed Enum in the type
                // table.
                case ConfigParameter.CommsAddressMode:
                    return new List<string>()
                    {
                        "Physical",
                        "Functional",
                        "None"
                    };
                case ConfigParameter.CommsProtocolName:
                    return new List<string>()
                    {
                        "UDSonCAN",
                        "UDSonIP",
                        "Keyword2000",
                        "DS2"
                    };
                // KeepAliveCallbackType and KeepAwakeType accept the same two names, for example
                // "cyclic" or "BusIdle ", after IsDataValid trims and upper-cases both sides.
                case ConfigParameter.KeepAliveCallbackType:
                case ConfigParameter.KeepAwakeType:
                    return new List<string>()
                    {
                        "BusIdle",
                        "Cyclic"
                    };
                // StartCommsType and WakeupMode share this list, so a name added here becomes
                // valid for both.
                case ConfigParameter.StartCommsType:
                case ConfigParameter.WakeupMode:
                    return new List<string>()
                    {
                        "NormalComms",
                        "FastInit",
                        "DS2Comms",
                        "None"
                    };
                // These three endpoint parameters share one list. The names are compared without
                // regard to case, so "kline_pin8" is accepted for any of them.
                case ConfigParameter.LinkEndPointType:
                case ConfigParameter.BusEndPointType:
                case ConfigParameter.PhysicalConnection:
                    return new List<string>()
                    {
	                    "PowertrainCan",
	                    "PowertrainIP",
	                    "MediumBodyCan",
	                    "KLine",
	                    "ChassisCan",
	                    "TertiaryCan",
	                    "FourthCan",
	                    "UserDefined",
	                    "FastBodyCan",
	                    "LowSpeedCan",
	                    "DS2",
	                    "KLine_PIN8",
	                    "KLine_PIN9",
	                    "KLine_PIN11",
	                    "KLine_PIN13",
	                    "KLine_PIN15"
                    };
                // NodeSubNetworkIdentifier accepts only these four names. The numeric
                // NodeSubAddress parameter is checked separately as UInt32.
                case ConfigParameter.NodeSubNetworkIdentifier:
                    return new List<string>()
                    {
                        "Lin1",
                        "Lin2",
                        "Lin3",
                        "Lin4"
                    };
                // An empty list means the parameter has no enumerations. If such a parameter is
                // typed Enum in the table, IsDataValid rejects every value for it with
                // ValueEnumerationNotSupported.
                default:
                    return new List<string>();
            }

        }

        /// <summary>
        /// Query a configuration parameter's data for validity.
        /// </summary>
        /// <param name="parameterName">The name in the configuration file to be queried (this is the key_name attribute in the configuration file).</param>
        /// <param name="dataValue">The string value of the key to be validated.</param>
        /// <returns>True for valid configuration data, false otherwise.</returns>
        public static bool IsDataValid(string parameterName, string dataValue)
        {
            // The starting value is only a placeholder, because the private overload assigns the
            // out reason on every return path.
            ConfigData.DataValidity reason = ConfigData.DataValidity.Valid;
            bool result = ConfigData.IsDataValid(parameterName, dataValue, out reason);

            if (!result)
            {
                // Only rejections are logged, with the raw key, the raw value and the DataValidity
                // reason; accepted values produce no log entry.
                logger.Error("Configuration parameter [{0}] with data [{1}] was rejected with error [{2}]", parameterName, dataValue, reason);
            }
            return result;
        }

        /// <summary>
        /// Validate all parameters in a configuration data dictionary.
        /// </summary>
        /// <param name="configData">Configuration Data Dictionary to be validated.</param>
        /// <returns>True if all configuration parameters were valid, false otherwise.</returns>
        public static bool IsDataValid(Dictionary<string,string> configData)
        {
            // Starts as true, so an empty dictionary counts as valid.
            bool valid = true;

            // Keys are checked in the dictionary's enumeration order. After the first invalid
            // entry the loop stops, so later entries are neither validated nor logged.
            foreach (string key in configData.Keys)
            {
                string value = configData[key];
                // Each call goes through the logging overload, so the failing key is logged before
                // the loop breaks.
                valid = IsDataValid(key, value);
                if (!valid)
                {
                    break;
                }
            }
            return valid;
        }

        /// <summary>
        /// Validate all parameters in a configuration dictionary.
        /// </summary>
        /// <param name="configDictionary">Configuration Dictionary to be validated.</param>
        /// <returns>True if all configuration parameters were valid, false otherwise.</returns>
        public static bool IsDataValid(Dictionary<string,Dictionary<string, string>> configDictionary)
        {
            // Starts as true, so an empty outer dictionary, or outer entries that all hold empty
            // inner dictionaries, count as valid.
            bool valid = true;

            // The outer keys are ignored; only the inner key/value sets are validated, in
            // enumeration order, and validation stops at the first set holding an invalid entry.
            foreach (Dictionary<string, string> configData in configDictionary.Values)
            {
                valid = IsDataValid(configData);
                if (!valid)
                {
                    break;
                }
            }
            return valid;
        }

        /// <summary>
        /// Query a configuration parameter's data for validity.
        /// </summary>
        /// <param name="parameterName">The name in the configuration file to be queried (this is the key_name attribute in the configuration file).</param>
        /// <param name="dataValue">The string value containing the object to be validated.</param>
        /// <param name="invalidReason">An enumerated type containing the reason for the data's invalidity.</param>
        /// <returns>True for valid configuration data, false otherwise.</returns>
        private static bool IsDataValid(string parameterName, string dataValue, out ConfigData.DataValidity invalidReason)
        {
            ConfigParameter configKey;

            // An unknown name makes GetParameterNameFromConfigName throw NotSupportedException.
            // The catch turns that into ParameterNameNotSupported, so bad keys never escape as
            // exceptions from here.
            try
            {
                configKey = GetParameterNameFromConfigName(parameterName);
            }
            catch
            {
                invalidReason = ConfigData.DataValidity.ParameterNameNotSupported;
                return false;
            }

            // This sits outside the try, so a name that parses to a ConfigParameter with no entry
            // in the type table throws NotSupportedException out to the caller instead of
            // returning false.
            ConfigValueType dataType = GetValueType(configKey);
            // Starts false so that any branch which does not set it is reported as
            // ValueFormatInvalid at the end. This covers the default branch for value types with
            // no case here.
            bool validData = false;

            //Empty values in the configuration file are deliberately used to null the custom configuration sets.
            if (dataValue != null)
            {
                // Each case either sets validData or returns early with a specific reason; the
                // cases that only set validData fall through to the final ValueFormatInvalid
                // check.
                switch (dataType)
                {
                    // Exactly one character is required; "" or "ab" leave validData false and are
                    // reported as ValueFormatInvalid.
                    case ConfigValueType.Character:
                        if (dataValue.Length == 1)
                        {
                            validData = true;
                        }
                        break;
                    // Any non-null text, including an empty string, is accepted for String
                    // parameters.
                    case ConfigValueType.String:
                        validData = true;
                        break;
                    // Boolean.TryParse accepts "true" or "false" in any case, with surrounding
                    // whitespace; "1" or "yes" fail with ValueFormatInvalid.
                    case ConfigValueType.Boolean:
                        bool bResult;
                        validData = Boolean.TryParse(dataValue, out bResult);
                        break;
                    // All six integer types share one path. The text is parsed as a signed 32-bit
                    // value whatever the declared width or sign, and then bounded below.
                    case ConfigValueType.UInt8:
                    case ConfigValueType.UInt16:
                    case ConfigValueType.UInt32:
                    case ConfigValueType.Int8:
                    case ConfigValueType.Int16:
                    case ConfigValueType.Int32:
                        int intValue = -1;
                        int radix = 10;
                        string value = dataValue;

                        // The prefix test works on a trimmed, upper-cased copy, but the two
                        // characters removed come from the original string. For example, "0x1F"
                        // becomes "1F" with radix 16, which parses to 31.
                        if (dataValue.Trim().ToUpper().StartsWith("0X")) //Radix == 16 when string begins with "0x" or "0X"
                        {
                            value = dataValue.Remove(0, 2);
                            radix = 16;
                        }

                        try
                        {
                            // A text that cannot be converted, or a decimal value above 2147483647
                            // such as "4294967295", throws and is reported as ValueFormatInvalid.
                            // In radix 16 up to eight hex digits are read as two's complement, so
                            // "0xFFFFFFFF" becomes -1.
                            intValue = Convert.ToInt32(value, radix);
                            validData = true;
                        }
                        catch
                        {
                            invalidReason = ConfigData.DataValidity.ValueFormatInvalid;
                            return false;
                        }

                        // Always true at this point, since a failed conversion has already
                        // returned.
                        if (validData)
                        {
                            // Negative results are rejected for every integer type, signed ones
                            // included. Examples are "-5" in decimal and "0x80000000", which reads
                            // as Int32.MinValue. So Int32 and UInt32 values effectively range from
                            // 0 to 2147483647.
                            if (intValue < 0)
                            {
                                invalidReason = ConfigData.DataValidity.ValueNotPlausible;
                                return false;
                            }

                            // 8-bit types are limited to 0..255. For example, "0xFF" passes and
                            // "256" or "0x100" fail with ValueNotPlausible.
                            if (dataType == ConfigValueType.Int8 || dataType == ConfigValueType.UInt8)
                            {
                                if (intValue > 0xff)
                                {
                                    invalidReason = ConfigData.DataValidity.ValueNotPlausible;
                                    return false;
                                }
                            }

                            // 16-bit types are limited to 0..65535. For example, "65536" fails
                            // with ValueNotPlausible, while 32-bit types have no cap beyond the
                            // Int32 conversion.
                            if (dataType == ConfigValueType.Int16 || dataType == ConfigValueType.UInt16)
                            {
                                if (intValue > 0xffff)
                                {
                                    invalidReason = ConfigData.DataValidity.ValueNotPlausible;
                                    return false;
                                }
                            }
                        }
                        break;
                    // Decimal.TryParse uses the current culture's number format, so whether "10.4"
                    // or "10,4" is accepted depends on the machine's culture settings.
                    case ConfigValueType.Decimal:
                        decimal decimalValue;
                        validData = Decimal.TryParse(dataValue, out decimalValue);
                        break;
                    case ConfigValueType.Enum:

                        // An Enum-typed parameter whose list is empty cannot accept any value and
                        // is rejected before the comparison loop.
                        List<string> enumerations = GetValidParameterEnumerations(configKey);
                        if (enumerations.Count < 1)
                        {
                            invalidReason = ConfigData.DataValidity.ValueEnumerationNotSupported;
                            return false;
                        }

                        bool valueFound = false;
                        foreach (string s in enumerations)
                        {
                            // Both sides are upper-cased and the value is trimmed. For example, "
                            // fastinit " for StartCommsType matches "FastInit" and is accepted.
                            if (s.ToUpper() == dataValue.Trim().ToUpper())
                            {
                                valueFound = true;
                                validData = true;
                                break;
                            }
                        }
                        // A value that matches no listed name is reported as
                        // ValueEnumerationNotSupported rather than as a format error.
                        if (!valueFound)
                        {
                            invalidReason = ConfigData.DataValidity.ValueEnumerationNotSupported;
                            return false;
                        }

                        break;
                    case ConfigValueType.UInt8Array:

                        // An empty or whitespace-only array text is a format error, unlike String
                        // parameters, where empty text is valid.
                        if (String.IsNullOrWhiteSpace(dataValue))
                        {
                            invalidReason = ConfigData.DataValidity.ValueFormatInvalid;
                            return false;
                        }

                        // Exactly "[]" after trimming is accepted as an empty array.
                        if (dataValue.Trim() == "[]")
                        {
                            validData = true;
                            break;
                        }

                        // Brackets are stripped from both ends and the rest is split on single
                        // spaces. For example, "[0x01 0x2A]" yields "0x01" and "0x2A". Two
                        // adjacent spaces produce an empty token, which then fails the prefix
                        // check.
                        string[] valueStr = dataValue.Trim().TrimEnd("[]".ToCharArray()).TrimStart("[]".ToCharArray()).Split(" ".ToCharArray());
                        if (valueStr == null)
                        {
                            invalidReason = ConfigData.DataValidity.ValueFormatInvalid;
                            return false;
                        }

                        if (valueStr.Length < 1)
                        {
                            invalidReason = ConfigData.DataValidity.ValueFormatInvalid;
                            return false;
                        }

                        // Every token must carry a 0x or 0X prefix. Bare digits such as "12" are
                        // rejected as ValueNotPlausible.
                        foreach (string s in valueStr)
                        {
                            if (!s.ToUpper().StartsWith("0X"))
                            {
                                invalidReason = ConfigData.DataValidity.ValueNotPlausible;
                                return false;
                            }

                            if (s.Length < 2)
                            {
                                invalidReason = ConfigData.DataValidity.ValueNotPlausible;
                                return false;
                            }

                            try
                            {
                                // Only whether the hex digits after the prefix parse matters. The
                                // number itself is discarded without a byte-range check, so
                                // "0x1FF" is accepted.
                                Convert.ToInt32(s.Remove(0, 2), 16);
                            }
                            catch
                            {
                                invalidReason = ConfigData.DataValidity.ValueNotPlausible;
                                return false;
                            }
                        }

                        validData = true;
                        break;
                    // Value types without a case leave validData false and end as
                    // ValueFormatInvalid.
                    default:
                        break;
                }

                // This reports the cases that only cleared validData: a wrong-length Character, a
                // failed Boolean or Decimal parse, and unhandled types.
                if (!validData)
                {
                    invalidReason = ConfigData.DataValidity.ValueFormatInvalid;
                    return false;
                }

            }

            // Reached both by values that passed their type check and by a null dataValue, which
            // skips all checks and counts as valid.
            invalidReason = ConfigData.DataValidity.Valid;
            return true;
        }

        /// <summary>
        /// Query the External name of a defined enumeration parameter
        /// </summary>
        /// <param name="parameterName">The configuration paramter name for which the external name is desired.</param>
        /// <returns>The external name of the parameter.</returns>
        public static string GetConfigNameFromConfigParameter(ConfigParameter parameterName)
        {
            // Returns the enum member name, which GetParameterNameFromConfigName parses back to
            // the same member. The renamed aliases go one way only: TimingMaxReqRespTime yields
            // "TimingMaxReqRespTime", never "RxResponseTimeout".
            return parameterName.ToString();
        }

        /// <summary>
        /// Query the configuration enumeration name from a given config name.
        /// </summary>
        /// <param name="configName">The configuration name for which the enumerated type is cross-referenced.</param>
        /// <returns>Defined ConfigParameter enumerated type for the corresponding requested configuration name.</returns>
        /// <example>
        /// GetParameterNameFromConfigName("NodeEcuAddress") returns an enum of ConfigParameter.NodeEcuAddress
        /// </example>
        public static ConfigParameter GetParameterNameFromConfigName(string configName)
        {
            // Names match regardless of case, so "nodeecuaddress" resolves to NodeEcuAddress.
            // Enum.TryParse also accepts numeric strings, so a key such as "5" succeeds here as a
            // numeric member value rather than by name.
            bool ignoreCase = true;
            ConfigParameter enumParameterName;
            Boolean success = Enum.TryParse<ConfigParameter>(configName, ignoreCase, out enumParameterName);

            if (success)
            {
                return enumParameterName;
            }

            // Special case for parameter names that were renamed.
            switch (configName)
            {
                // The alias names are compared case-sensitively, unlike the enum parse above;
                // "rxresponsetimeout" falls through to the exception.
                case "RxResponseTimeout":
                    return ConfigParameter.TimingMaxReqRespTime;
                case "TxResponseTimeout":
                    return ConfigParameter.TimingMaxReqAckTime;
                default:
                    // The private IsDataValid catches this exception and turns it into
                    // ParameterNameNotSupported; other callers receive it directly.
                    throw new NotSupportedException(String.Format("Configuration parameter [{0}] is not supported in this version of TELDAREL.  Consult the latest documentation", configName));
            }
        }

        /// <summary>
        /// Return the enumerated data type for the requested config name.
        /// </summary>
        /// <param name="parameterName">The requested parameter for which the enumerated data type is desired.</param>
        /// <returns>Configuration Data Type</returns>
        /// <example>
        /// GetValueType(ConfigParameter.NodeEcuAddress) returns an enum of enum ConfigValueType.UInt32
        /// </example>
        public static ConfigValueType GetValueType(ConfigParameter parameterName)
        {
            // The whole type table is rebuilt on every call, so each validated key pays for a full
            // dictionary build.
            Dictionary<ConfigParameter, ConfigValueType> theList = GetAllParameterDataTypes();

            // The linear scan over the keys returns the same type a direct dictionary lookup
            // would.
            foreach (ConfigParameter paramKey in theList.Keys)
            {
                if (paramKey == parameterName)
                {
                    return theList[paramKey];
                }
            }

            // Thrown for any ConfigParameter value missing from the table, including numeric
            // values that GetParameterNameFromConfigName accepted. The private IsDataValid does
            // not catch it.
            throw new NotSupportedException(String.Format("Parameter [{0}] dataType is undefined", parameterName));
        }

        /// <summary>
        /// Return a dictionary containing the a list of parameter names to the data type associated.
        /// </summary>
        /// <returns>Dictionary contaiing ConfigParameter that is mapped to it's expected Configuration Data Type.</returns>
        private static Dictionary<ConfigParameter,ConfigValueType> GetAllParameterDataTypes()
        {
            // Dictionary.Add throws ArgumentException on a repeated key, so each parameter may
            // appear only once. A duplicate line would make every GetValueType call, and with it
            // every validation, throw.
            Dictionary<ConfigParameter, ConfigValueType> theList = new Dictionary<ConfigParameter, ConfigValueType>();

            // The type chosen here decides which branch of IsDataValid checks the value. String
            // entries accept any non-null text, while the integer types are bounded by the ranges
            // enforced there.
            theList.Add(ConfigParameter.NodeSystemName, ConfigValueType.String);
            // Addresses typed UInt32 pass through the Int32 parse, so they accept 0 through
            // 2147483647 in decimal or 0x-prefixed hex.
            theList.Add(ConfigParameter.NodeEcuAddress, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.NodeTesterAddress, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.NodeFunctionalAddress, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.NodeExtendedTesterAddress, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.TimingRespRepeatReqDelay, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.NodeExtendedEcuAddress, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.NodeExtendedAddressing, ConfigValueType.Boolean);
            theList.Add(ConfigParameter.NodeCanIs29Bit, ConfigValueType.Boolean);
            theList.Add(ConfigParameter.CommsFlushBeforeTx, ConfigValueType.Boolean);
            theList.Add(ConfigParameter.CommsFlushBeforeRx, ConfigValueType.Boolean);
            theList.Add(ConfigParameter.CommsRetryAttempts, ConfigValueType.Int32);
            theList.Add(ConfigParameter.CommsInitAttempts, ConfigValueType.Int32);
            theList.Add(ConfigParameter.CommsRespBusyRetries, ConfigValueType.Int32);
            theList.Add(ConfigParameter.CommsReceiveRetryAttempts, ConfigValueType.Int32);
            theList.Add(ConfigParameter.CommsLogIdentifier, ConfigValueType.String);
            theList.Add(ConfigParameter.CommsAddressMode, ConfigValueType.Enum);
            theList.Add(ConfigParameter.CommsProtocolName, ConfigValueType.Enum);
            theList.Add(ConfigParameter.CommsHandleChecksum, ConfigValueType.Boolean);
            theList.Add(ConfigParameter.CommsHandleRespPending, ConfigValueType.Boolean);
            theList.Add(ConfigParameter.CommsCanFramePadding, ConfigValueType.Boolean);
            theList.Add(ConfigParameter.CommsCanFuncReqFormat, ConfigValueType.Int32);
            theList.Add(ConfigParameter.CommsCanPhysReqFormat, ConfigValueType.Int32);
            theList.Add(ConfigParameter.CommsCanMaxWaitFrames, ConfigValueType.Int32);
            theList.Add(ConfigParameter.CommsCanRespUUDTExtAddr, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CommsCanRespUUDTFormat, ConfigValueType.Int32);
            
            // UInt8 limits CommsBlockSize to 0..255, whereas the neighbouring
            // CommsBlockSizeOverride, typed Int32, only has to be non-negative.
            theList.Add(ConfigParameter.CommsBlockSize, ConfigValueType.UInt8);
            theList.Add(ConfigParameter.CommsBlockSizeOverride, ConfigValueType.Int32);
            
            theList.Add(ConfigParameter.TimingMaxReqAckTime, ConfigValueType.Int32);
            theList.Add(ConfigParameter.TimingMaxReqRespTime, ConfigValueType.Int32);
            theList.Add(ConfigParameter.TimingMaxRespInterByte, ConfigValueType.Int32);
            theList.Add(ConfigParameter.TimingMinRespReqIdle, ConfigValueType.Int32);
            theList.Add(ConfigParameter.TimingMinReqInterByte, ConfigValueType.Int32);
            theList.Add(ConfigParameter.TimingOverrideReqResp, ConfigValueType.Boolean);
            theList.Add(ConfigParameter.TimingRespPendingTimeToLive, ConfigValueType.Int32);
            theList.Add(ConfigParameter.TimingCanTxDelay, ConfigValueType.Int32);
            theList.Add(ConfigParameter.TimingAutoAdjust, ConfigValueType.Boolean);
            theList.Add(ConfigParameter.TimingMinFuncTxIdle, ConfigValueType.Int32);
            theList.Add(ConfigParameter.TimingMinPhysTxIdle, ConfigValueType.Int32);
            theList.Add(ConfigParameter.TimingRespPendingMaxCmpd, ConfigValueType.Int32);
            theList.Add(ConfigParameter.TimingCanRxNextCF, ConfigValueType.Int32);
            theList.Add(ConfigParameter.TimingCanStMin, ConfigValueType.Int32);
            theList.Add(ConfigParameter.TimingCanStMinOverride, ConfigValueType.Int32);
            theList.Add(ConfigParameter.TimingCanRxProcessTime, ConfigValueType.Int32);
            theList.Add(ConfigParameter.TimingCanTxProcessTime, ConfigValueType.Int32);
            
            theList.Add(ConfigParameter.ProtocolPayloadOffset, ConfigValueType.Int32);
            // Both service-identifier settings are UInt8, so values such as "0x40" pass and
            // anything above 0xFF is rejected as ValueNotPlausible.
            theList.Add(ConfigParameter.ProtocolPosRespSIDOffset, ConfigValueType.UInt8);
            theList.Add(ConfigParameter.ProtocolNegRespSID, ConfigValueType.UInt8);
            
            theList.Add(ConfigParameter.KeepAliveSendFunctional, ConfigValueType.Boolean);
            theList.Add(ConfigParameter.KeepAliveResponseRequired, ConfigValueType.Boolean);
            theList.Add(ConfigParameter.KeepAliveEnabled, ConfigValueType.Boolean);
            theList.Add(ConfigParameter.KeepAliveCallbackTime, ConfigValueType.Int32);
            theList.Add(ConfigParameter.KeepAliveCallbackType, ConfigValueType.Enum);
            
            theList.Add(ConfigParameter.FirmwareTPHandling, ConfigValueType.Int32);

            theList.Add(ConfigParameter.StartCommsWithSession, ConfigValueType.Boolean);
            // StartCommsSession is checked as UInt8 (0..255), while StartCommsSecurity below is
            // UInt32 and is only bounded by the Int32 parse.
            theList.Add(ConfigParameter.StartCommsSession, ConfigValueType.UInt8);
            theList.Add(ConfigParameter.StartCommsWithSecurity, ConfigValueType.Boolean);
            theList.Add(ConfigParameter.StartCommsSecurity, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.StartCommsType, ConfigValueType.Enum);

            theList.Add(ConfigParameter.LinkEndPointType, ConfigValueType.Enum);
            // LinkUARTParity is plain String, so any text passes validation without an
            // allowed-name check.
            theList.Add(ConfigParameter.LinkUARTParity, ConfigValueType.String);
            theList.Add(ConfigParameter.LinkUARTPinActiveLow, ConfigValueType.Int32);
            theList.Add(ConfigParameter.LinkUARTSingleLine, ConfigValueType.Boolean);
            theList.Add(ConfigParameter.LinkUARTFastSpeedEnabled, ConfigValueType.Boolean);
            // Decimal is the only type that accepts fractional values such as "10.4", subject to
            // the culture-dependent parse.
            theList.Add(ConfigParameter.LinkUARTFastSpeedKbs, ConfigValueType.Decimal);
            theList.Add(ConfigParameter.LinkUARTFastSpeedTxDelay, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.LinkUARTFastSpeedMessage, ConfigValueType.String);
            theList.Add(ConfigParameter.TimingP2MaxEquivEnabled, ConfigValueType.Boolean);
            theList.Add(ConfigParameter.TimingP2MaxEquivalent, ConfigValueType.Int32);
            theList.Add(ConfigParameter.CommsIndicationWaitTime, ConfigValueType.Int32);
            theList.Add(ConfigParameter.CommsAutoStopEnabled, ConfigValueType.Boolean);
            theList.Add(ConfigParameter.LinkDevLogging, ConfigValueType.Boolean);
            theList.Add(ConfigParameter.CommsDevLogging, ConfigValueType.Boolean);
            theList.Add(ConfigParameter.ProtocolDevLogging, ConfigValueType.Boolean);
            theList.Add(ConfigParameter.ServicesDevLogging, ConfigValueType.Boolean);
            theList.Add(ConfigParameter.TimingDevLogging, ConfigValueType.Boolean);
            theList.Add(ConfigParameter.NodeDevLogging, ConfigValueType.Boolean);
            theList.Add(ConfigParameter.NodeSubAddress, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.NodeSubNetworkIdentifier, ConfigValueType.Enum);
            theList.Add(ConfigParameter.NodeVerificationMessage, ConfigValueType.String);

            // The one Character-typed parameter; its value must be exactly one character long.
            theList.Add(ConfigParameter.TextNonPrintableCharSub, ConfigValueType.Character);

            theList.Add(ConfigParameter.TimingCanEcuScan, ConfigValueType.Int32);
            theList.Add(ConfigParameter.TimingUsingFastEcuScan, ConfigValueType.Boolean);

            // CP_ parameters are mostly UInt32 and so accept 0..2147483647. The String-typed ones
            // among them, such as the timing records and J1939 names, accept any text.
            theList.Add(ConfigParameter.CP_CanTransmissionTime, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_ChangeSpeedCtrl, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_ChangeSpeedMessage, ConfigValueType.String);
            theList.Add(ConfigParameter.CP_ChangeSpeedRate, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_ChangeSpeedResCtrl, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_ChangeSpeedTxDelay, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_CyclicRespTimeout, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_EnablePerformanceTest, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_Loopback, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_MessageIndicationRate, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_ModifyTiming, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_P2Max, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_P2Max_Ecu, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_P2Min, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_P2Star, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_P2Star_Ecu, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_P3Func, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_P3Max_Ecu, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_P3Min, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_P3Phys, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_RC21CompletionTimeout, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_RC21Handling, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_RC21RequestTime, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_RC23CompletionTimeout, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_RC23Handling, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_RC23RequestTime, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_RC78CompletionTimeout, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_RC78Handling, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_RCByteOffset, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_RepeatReqCountApp, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_SessionTiming_Ecu, ConfigValueType.String);
            theList.Add(ConfigParameter.CP_SessionTimingOverride, ConfigValueType.String);
            theList.Add(ConfigParameter.CP_StartMsgIndEnable, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_SuspendQueueOnError, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_SwCan_HighVoltage, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_TesterPresentAddrMode, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_TesterPresentExpPosResp, ConfigValueType.String);
            theList.Add(ConfigParameter.CP_TesterPresentExpNegResp, ConfigValueType.String);
            theList.Add(ConfigParameter.CP_TesterPresentHandling, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_TesterPresentMessage, ConfigValueType.String);
            theList.Add(ConfigParameter.CP_TesterPresentReqRsp, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_TesterPresentSendType, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_TesterPresentTime, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_TesterPresentTime_Ecu, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_TransmitIndEnable, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_5BaudAddressFunc, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_5BaudAddressPhys, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_5BaudMode, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_AccessTiming_Ecu, ConfigValueType.String);
            theList.Add(ConfigParameter.CP_AccessTimingOverride, ConfigValueType.String);
            theList.Add(ConfigParameter.CP_Ar, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_Ar_Ecu, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_As, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_As_Ecu, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_BlockSize, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_BlockSize_Ecu, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_BlockSizeOverride, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_Br, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_Br_Ecu, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_Bs, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_Bs_Ecu, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_CanDataSizeOffset, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_CanFillerByte, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_CanFillerByteHandling, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_CanFirstConsecutiveFrameValue, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_CanFuncReqExtAddr, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_CanFuncReqFormat, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_CanFuncReqId, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_CanMaxNumWaitFrames, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_CanPhysReqExtAddr, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_CanPhysReqFormat, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_CanPhysReqId, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_CanRespUSDTExtAddr, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_CanRespUSDTFormat, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_CanRespUSDTId, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_CanRespUUDTExtAddr, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_CanRespUUDTFormat, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_CanRespUUDTId, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_Cr, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_Cr_Ecu, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_Cs, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_Cs_Ecu, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_EcuRespSourceAddress, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_EnableConcatenation, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_ExtendedTiming, ConfigValueType.String);
            theList.Add(ConfigParameter.CP_FillerByte, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_FillerByteHandling, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_FillerByteLength, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_FuncReqFormatPriorityType, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_FuncReqTargetAddr, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_FuncRespFormatPriorityType, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_FuncRespTargetAddr, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_HeaderFormatJ1850, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_HeaderFormatKW, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_InitializationSettings, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_J1939AddrClaimTimeout, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_J1939AddressNegotiationRule, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_J1939DataPage, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_J1939MaxPacketTx, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_J1939Name, ConfigValueType.String);
            theList.Add(ConfigParameter.CP_J1939Name_Ecu, ConfigValueType.String);
            theList.Add(ConfigParameter.CP_J1939PDUFormat, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_J1939PDUSpecific, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_J1939PreferredAddress, ConfigValueType.String);
            theList.Add(ConfigParameter.CP_J1939PreferredAddress_Ecu, ConfigValueType.String);
            theList.Add(ConfigParameter.CP_J1939SourceAddress, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_J1939SourceName, ConfigValueType.String);
            theList.Add(ConfigParameter.CP_J1939TargetAddress, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_J1939TargetName, ConfigValueType.String);
            theList.Add(ConfigParameter.CP_MessagePriority, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_MidReqId, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_MidRespId, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_P1Max, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_P1Min, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_P4Max, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_P4Min, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_PhysReqFormatPriorityType, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_PhysReqTargetAddr, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_PhysRespFormatPriorityType, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_RepeatReqCountTrans, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_RequestAddrMode, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_SCITransmitMode, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_SendRemoteFrame, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_StMin, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_StMin_Ecu, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_StMinOverride, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_T1Max, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_T2Max, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_T3Max, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_T4Max, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_T5Max, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_TesterSourceAddress, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_TIdle, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_TInil, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_TPConnectionManagement, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_TWup, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_W1Max, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_W1Min, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_W2Max, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_W2Min, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_W3Max, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_W3Min, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_W4Max, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_W4Min, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_P6Max, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_P6Star, ConfigValueType.UInt32);
            
            theList.Add(ConfigParameter.CP_DoIPLogicalGatewayAddress, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_DoIPLogicalTesterAddress, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_DoIPLogicalEcuAddress, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_DoIPSecondaryLogicalECUResponseAddress, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_DoIPLogicalFunctionalAddress, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_DoIPNumberOfRetries, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_DoIPDiagnosticAckTimeout, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_DoIPRetryPeriod, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_DoIPRoutingActivationTimeout, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_DoIPRoutingActivationType, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_NetworkTransmissionTime, ConfigValueType.UInt32);

            theList.Add(ConfigParameter.CP_Baudrate, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_BitSamplePoint, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_BitSamplePoint_Ecu, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_CanBaudrateRecord, ConfigValueType.String);
            theList.Add(ConfigParameter.CP_K_L_LineInit, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_K_LinePullup, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_ListenOnly, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_NetworkLine, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_SamplesPerBit, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_SamplesPerBit_Ecu, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_SyncJumpWidth, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_SyncJumpWidth_Ecu, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_TerminationType, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_TerminationType_Ecu, ConfigValueType.UInt32);
            theList.Add(ConfigParameter.CP_UartConfig, ConfigValueType.UInt32);

            // the device drivers' names of the link and keep-alive settings
            theList.Add(ConfigParameter.BusEndPointType, ConfigValueType.Enum);
            // ProtocolKeepAwakeRequestType is Boolean-typed, so it accepts only "true" or "false",
            // unlike the Enum-typed KeepAwakeType next to it.
            theList.Add(ConfigParameter.ProtocolKeepAwakeEnable, ConfigValueType.Boolean);
            theList.Add(ConfigParameter.KeepAwakeType, ConfigValueType.Enum);
            theList.Add(ConfigParameter.ProtocolKeepAwakeRequestType, ConfigValueType.Boolean);
            theList.Add(ConfigParameter.KeepAwakeEnableResponse, ConfigValueType.Boolean);
            theList.Add(ConfigParameter.KeepAwakeTimeout, ConfigValueType.Int32);
            // WakeupMode and PhysicalConnection share their allowed-name lists with StartCommsType
            // and the endpoint parameters in GetValidParameterEnumerations.
            theList.Add(ConfigParameter.WakeupMode, ConfigValueType.Enum);
            theList.Add(ConfigParameter.PhysicalConnection, ConfigValueType.Enum);
            // KeepAliveForcedSending is typed String, so any text, including an empty string,
            // passes validation.
            theList.Add(ConfigParameter.KeepAliveForcedSending, ConfigValueType.String);
            theList.Add(ConfigParameter.ECUReceiveTimeout, ConfigValueType.Int32);

            // A new dictionary is returned on each call, so nothing a caller does to it affects
            // later lookups.
            return theList;
        }
    }
}
