/*
 * Holds the physical-layer settings of one logical link (protocol name, connector pin pair, baud
 * rate, a string-keyed parameter dictionary and the bus end-point type) and turns them into
 * DeviceConfigParameter lists and a PDU parameter dictionary. The enum constructor fills defaults
 * from a per-type table and stores every type whose name contains "KLine" as plain KLine in
 * EndPointType, while KLine_EndPointType keeps the exact type; the other constructor takes
 * explicit values and clamps the speed. DeviceConfig combines these values with
 * AdditionalParameters, using a CAN, K-line or DS2 builder, and GetPduParameters adds a baud entry
 * to that same dictionary. AdditionalParameters is shared by reference with whoever supplied it
 * through ParseAdditionalParameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TELDAREL.Messaging.Networks;
using TELDAREL.Kernel.Devices;
using TELDAREL.Messaging.Results;

namespace TELDAREL.Kernel.LogicalLink
{
    public class LogicalLinkPhysicalSettings
    {
        #region Private Members
/// <summary>
/// Set by the first DeviceConfig read; after that, reads return an empty list unless EndPointType
/// is KLine.
/// </summary>
bool _firstPassComplete;
        /// <summary>
        /// Static, so shared by all instances; in this class it is used only for trace output in
        /// the CAN builder.
        /// </summary>
        internal static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();
        #endregion

        #region Properties
        public string PhysicalLayer { get; private set; }
        /// <summary>
        /// K-line and DS2 types use 0 for ActiveLowPin, and a pair of zeros means no pin selection
        /// (see GetPassThruPins).
        /// </summary>
        public int ActiveHighPin { get; private set; }
        public int ActiveLowPin { get; private set; }
        public int BaudRate { get; private set; }
        public Dictionary<string, string> AdditionalParameters { get; private set; }
        /// <summary>
        /// After the enum constructor, KLineA to KLineE are all stored here as KLine, so the
        /// builders treat them alike.
        /// </summary>
        public BusEndPointType EndPointType { get; private set; }
        /// <summary>
        /// Keeps the exact type given to the enum constructor so DeviceConfig can tell plain KLine
        /// from its pin-routed variants; the other constructor leaves it at the enum's default
        /// value.
        /// </summary>
        public BusEndPointType KLine_EndPointType { get; private set; }

        public List<DeviceConfigParameter> DeviceConfig
        {
            // Each read builds a new list in a fixed order: DATA_RATE, then pin parameters, then
            // the type-specific extras. Example: CanHs at defaults with an empty dictionary gives
            // DATA_RATE 500000, J1962_PINS 0x060E and no CAN extras.
            get
            {
                // This method was being called twice - which resulted in the DeviceConfig parameters getting set twice!
            if ((!_firstPassComplete) || (EndPointType == BusEndPointType.KLine))
            {
                _firstPassComplete = true;
                //baud rate
                List<DeviceConfigParameter> config = new List<DeviceConfigParameter>();
                config.Add(new DeviceConfigParameter("DATA_RATE", (uint)BaudRate));
                //active pins for can
                    if ((EndPointType != BusEndPointType.Raw) && (EndPointType != BusEndPointType.KLine))
                    {
                        // Reached by every CAN type; Raw and all K-line types skip it.
                        config.Add(GetPassThruPins());
                    }

                    // K-line variants get their pins here, because EndPointType was already folded
                    // to KLine; KLineA at defaults adds J1962_PINS 0x0800 (pin 8 high, 0 low).
                    // Plain KLine adds none.
                    if (KLine_EndPointType.ToString().Contains("KLine"))
                    {
                        if (KLine_EndPointType.ToString() != "KLine")
                        {
                            // No pins for physical KLine connections
                            config.Add(GetPassThruPins());
                        }
                    }
                    // Raw and every CAN type fall through to the CAN builder.
                    if (EndPointType == BusEndPointType.KLine)
                    {
                        config.AddRange(GetKlineOtherDeviceParameters());
                    }
                    else if (EndPointType == BusEndPointType.DS2)
                    {
                        config.AddRange(GetDS2OtherDeviceParameters());
                    }
                    else
                    {
                        
                        config.AddRange(GetCanOtherDeviceParameters());
                    }
                    
                return config;
            }
            // Reached on repeated reads for non-K-line types, so a caller that applies the result
            // twice applies nothing the second time.
            return new List<DeviceConfigParameter>();
            }
        }

        /// <summary>
        /// Maps each key that is present to its ISO 15765 parameter. These four use
        /// Convert.ToUInt32, so an empty or non-numeric value throws FormatException and a negative
        /// or too-large one throws OverflowException.
        /// </summary>
        private DeviceConfigParameter[] GetCanOtherDeviceParameters()
        {
            List<DeviceConfigParameter> returnValue = new List<DeviceConfigParameter>();
            
            if (AdditionalParameters.ContainsKey("CommsBlockSize"))
            {
                logger.Trace("CommsBlockSize=[{0}]", AdditionalParameters["CommsBlockSize"]);
                returnValue.Add(new DeviceConfigParameter("ISO15765_BS", Convert.ToUInt32(AdditionalParameters["CommsBlockSize"])));
            }

            if (AdditionalParameters.ContainsKey("CommsBlockSizeOverride"))
            {
                logger.Trace("CommsBlockSizeOverride=[{0}]", AdditionalParameters["CommsBlockSizeOverride"]);
                returnValue.Add(new DeviceConfigParameter("BS_TX", Convert.ToUInt32(AdditionalParameters["CommsBlockSizeOverride"])));
            }

            if (AdditionalParameters.ContainsKey("TimingCanStMin"))
            {
                logger.Trace("TimingCanStMin = [{0}]", AdditionalParameters["TimingCanStMin"]);
                returnValue.Add(new DeviceConfigParameter("ISO15765_STMIN", Convert.ToUInt32(AdditionalParameters["TimingCanStMin"])));
            }

            if (AdditionalParameters.ContainsKey("TimingCanStMinOverride"))
            {
                logger.Trace("TimingCanStMinOverride = [{0}]", AdditionalParameters["TimingCanStMinOverride"]);
                returnValue.Add(new DeviceConfigParameter("STMIN_TX", Convert.ToUInt32(AdditionalParameters["TimingCanStMinOverride"])));
            }

            uint maxWaitFrames;
            // Unlike the keys above, an empty or unparseable wait-frame count is skipped silently
            // instead of throwing.
            if (AdditionalParameters.ContainsKey("CommsCanMaxWaitFrames") &&
                !string.IsNullOrEmpty(AdditionalParameters["CommsCanMaxWaitFrames"]) &&
                UInt32.TryParse(AdditionalParameters["CommsCanMaxWaitFrames"], out maxWaitFrames))
            {
                logger.Trace("CommsCanMaxWaitFrames = [{0}]", maxWaitFrames);
                returnValue.Add(new DeviceConfigParameter("ISO15765_WFT_MAX", maxWaitFrames));
            }

            return returnValue.ToArray();
        }

        /// <summary>
        /// Builds P1_MAX, P3_MIN and P4_MIN, each doubled before it is sent, so a setting of 20
        /// becomes 40. Missing or empty keys are skipped; non-numeric text still throws from
        /// Convert.ToUInt32.
        /// </summary>
        private DeviceConfigParameter[] GetKlineOtherDeviceParameters()
        {
            List<DeviceConfigParameter> parameters = new List<DeviceConfigParameter>();

            if (AdditionalParameters.ContainsKey("TimingMaxRespInterByte") &&!string.IsNullOrEmpty(AdditionalParameters["TimingMaxRespInterByte"]))
            { 
                uint respInterByte = Convert.ToUInt32(AdditionalParameters["TimingMaxRespInterByte"]);
                respInterByte = respInterByte*2;    //respInterByte is mesaured in 500 uS increments
                parameters.Add(new DeviceConfigParameter("P1_MAX", respInterByte));
            }

            if (AdditionalParameters.ContainsKey("TimingMinRespReqIdle") && !string.IsNullOrEmpty(AdditionalParameters["TimingMinRespReqIdle"]))
            {
                uint respInterByte = Convert.ToUInt32(AdditionalParameters["TimingMinRespReqIdle"]);
                respInterByte = respInterByte*2;    //respInterByte is mesaured in 500 uS increments
                parameters.Add(new DeviceConfigParameter("P3_MIN", respInterByte));
            }

            if (AdditionalParameters.ContainsKey("TimingMinReqInterByte") && !string.IsNullOrEmpty(AdditionalParameters["TimingMinReqInterByte"]))
            {
                uint respInterByte = Convert.ToUInt32(AdditionalParameters["TimingMinReqInterByte"]);
                respInterByte = respInterByte*2;    //respInterByte is mesaured in 500 uS increments
                parameters.Add(new DeviceConfigParameter("P4_MIN", respInterByte));
            }

            return parameters.ToArray();
        }

        /// <summary>
        /// Same P3_MIN and P4_MIN handling as the K-line builder, but with no P1_MAX and with an
        /// added PARITY entry.
        /// </summary>
        private DeviceConfigParameter[] GetDS2OtherDeviceParameters()
        {
            List<DeviceConfigParameter> parameters = new List<DeviceConfigParameter>();

            if (AdditionalParameters.ContainsKey("TimingMinRespReqIdle") && !string.IsNullOrEmpty(AdditionalParameters["TimingMinRespReqIdle"]))
            {
                uint respInterByte = Convert.ToUInt32(AdditionalParameters["TimingMinRespReqIdle"]);
                respInterByte = respInterByte * 2;    //respInterByte is mesaured in 500 uS increments
                parameters.Add(new DeviceConfigParameter("P3_MIN", respInterByte));
            }

            if (AdditionalParameters.ContainsKey("TimingMinReqInterByte") && !string.IsNullOrEmpty(AdditionalParameters["TimingMinReqInterByte"]))
            {
                uint respInterByte = Convert.ToUInt32(AdditionalParameters["TimingMinReqInterByte"]);
                respInterByte = respInterByte * 2;    //respInterByte is mesaured in 500 uS increments
                parameters.Add(new DeviceConfigParameter("P4_MIN", respInterByte));
            }

            if (AdditionalParameters.ContainsKey("LinkUARTParity") && !string.IsNullOrEmpty(AdditionalParameters["LinkUARTParity"]))
            {
                //Parity for the UART should be the same as the data link.  Even parity is required for some control units.

                uint parity = 0;
                // Matching is exact and case-sensitive: "Even" gives 2, "Odd" gives 1, and any
                // other non-empty text, such as "None" or "even", gives 0.
                if (AdditionalParameters["LinkUARTParity"] == "Even")
                {
                    parity = 2;
                }
                else if (AdditionalParameters["LinkUARTParity"] == "Odd")
                {
                    parity = 1;
                }

                parameters.Add(new DeviceConfigParameter("PARITY", parity));
            }

            return parameters.ToArray();
        }

        /// <summary>
        /// Packs the high pin above the low byte and the low pin into the low byte: CanMs defaults
        /// 12 and 13 give 0x0C0D. Each rejected case returns a parameterless DeviceConfigParameter,
        /// which DeviceConfig still adds to its list.
        /// </summary>
        private DeviceConfigParameter GetPassThruPins()
        {
            //This is not specific to SAE-J1962, no values set - leave as is
            if ((ActiveHighPin == 0) && (ActiveLowPin == 0))
            {
                return new DeviceConfigParameter();
            }
            else
            {
				// Rejects a high pin of 0, 4, 5 or 16 and above; the low-pin check below does not
				// reject 0, so K-line pairs such as (7, 0) pass.
				if (ActiveHighPin == 0 || ActiveHighPin == 4 || ActiveHighPin == 5 || ActiveHighPin >= 16)
                {
                    return new DeviceConfigParameter();
                }			

                //pins 4 and 5 are invalid
				if (ActiveLowPin == 4 || ActiveLowPin == 5 || ActiveLowPin >= 16)
                {
                    return new DeviceConfigParameter();
                }
				
                uint param = (uint)(ActiveHighPin << 8);
                param += (uint)ActiveLowPin;
                return new DeviceConfigParameter("J1962_PINS", param);
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Overwrites the rate directly, without the clamping that GetBaudRateFromLinkSpeed
        /// applies; a CP_Baudrate already stored by GetPduParameters is not updated.
        /// </summary>
        public void SetBaudRate(int speed)
        {
            BaudRate = speed;
        }

        /// <summary>
        /// Returns AdditionalParameters itself, not a copy, so the added CP_Baudrate stays in that
        /// dictionary and in any dictionary the caller shared through ParseAdditionalParameters.
        /// Once the key is there, later calls add nothing and so do not throw on a duplicate key.
        /// CanHs links never get the entry.
        /// </summary>
        public Dictionary<string, string> GetPduParameters()
        {
            Dictionary<string, string> returnVal = AdditionalParameters;
            if (!returnVal.ContainsKey("CP_Baudrate") && EndPointType != BusEndPointType.CanHs)
            {
                returnVal.Add("CP_Baudrate", BaudRate.ToString());
            }
            return returnVal;
        }

        /// <summary>
        /// Stores the caller's dictionary by reference, with no parsing or copying, so later
        /// changes on either side, including those made by ClearAdditionalParameters and
        /// GetPduParameters, are seen by both. Passing null makes later lookups throw.
        /// </summary>
        public void ParseAdditionalParameters(Dictionary<string, string> configParameters)
        {
            //Mid link settings may have updated this object, so don't recreate it.
            AdditionalParameters = configParameters;
        }

        /// <summary>
        /// Empties the shared dictionary, so the type-specific builders then add nothing, and
        /// GetPduParameters adds CP_Baudrate again on its next call (except for CanHs).
        /// </summary>
        public void ClearAdditionalParameters()
        {
            AdditionalParameters.Clear();
        }

        #endregion

        #region Constructors
        /// <summary>
        /// Fills rate, pins and layer name from the per-type table; for example, CanLsGa gets
        /// 250000 baud on pins 3 and 11. AdditionalParameters starts empty, and a type not in the
        /// table throws MissingOrInvalidEndPointType.
        /// </summary>
        public LogicalLinkPhysicalSettings(BusEndPointType endPointType)
        {
            KLine_EndPointType = endPointType;
            AdditionalParameters = new Dictionary<string, string>();
            ActiveHighPin = ActiveLowPin = 0;
            bool typeDetermined = true;
            switch (endPointType)
            {
                case BusEndPointType.Raw:
                    // Raw takes the same rate, pins and layer name as CanHs.
                    BaudRate = 500 * 1000;
                    ActiveHighPin = 6;
                    ActiveLowPin = 14;
                    PhysicalLayer = "ISO15765";
                    break;
                case BusEndPointType.CanHs:
                    BaudRate = 500 * 1000;
                    ActiveHighPin = 6;
                    ActiveLowPin = 14;
                    PhysicalLayer = "ISO15765";
                    break;
                case BusEndPointType.CanLs3:
                    BaudRate = 500 * 1000;
                    ActiveHighPin = 3;
                    ActiveLowPin = 11;
                    PhysicalLayer = "ISO15765_PS";
                    break;
                case BusEndPointType.CanLsGa:
                    BaudRate = 250 * 1000;
                    ActiveHighPin = 3;
                    ActiveLowPin = 11;
                    PhysicalLayer = "ISO15765_PS";
                    break;
                case BusEndPointType.CanMs:
                    BaudRate = 500 * 1000;
                    ActiveHighPin = 12;
                    ActiveLowPin = 13;
                    PhysicalLayer = "ISO15765_PS";
                    break;
                case BusEndPointType.CanMsKia:
                    BaudRate = 500 * 1000;
                    ActiveHighPin = 1;
                    ActiveLowPin = 9;
                    PhysicalLayer = "ISO15765_PS";
                    break;
                case BusEndPointType.CanMsRover:
                    BaudRate = 500 * 1000;
                    ActiveHighPin = 2;
                    ActiveLowPin = 10;
                    PhysicalLayer = "ISO15765_PS";
                    break;
                case BusEndPointType.CanVsf:
                    BaudRate = 125 * 1000;
                    ActiveHighPin = 3;
                    ActiveLowPin = 11;
                    PhysicalLayer = "ISO15765_PS";
                    break;
                case BusEndPointType.KLine:
                    BaudRate = 10400;
                    ActiveHighPin = 7;
                    ActiveLowPin = 0;
                    PhysicalLayer = "ISO14230";
                    break;
                case BusEndPointType.KLineA:
                    BaudRate = 10400;
                    ActiveHighPin = 8;
                    ActiveLowPin = 0;
                    PhysicalLayer = "ISO14230_PS";
                    break;
                case BusEndPointType.KLineB:
                    BaudRate = 10400;
                    ActiveHighPin = 9;
                    ActiveLowPin = 0;
                    PhysicalLayer = "ISO14230_PS";
                    break;
                case BusEndPointType.KLineC:
                    BaudRate = 10400;
                    ActiveHighPin = 11;
                    ActiveLowPin = 0;
                    PhysicalLayer = "ISO14230_PS";
                    break;
                case BusEndPointType.KLineD:
                    BaudRate = 10400;
                    ActiveHighPin = 13;
                    ActiveLowPin = 0;
                    PhysicalLayer = "ISO14230_PS";
                    break;
                case BusEndPointType.KLineE:
                    BaudRate = 10400;
                    ActiveHighPin = 15;
                    ActiveLowPin = 0;
                    PhysicalLayer = "ISO14230_PS";
                    break;
                case BusEndPointType.DS2:
                    BaudRate = 9600;
                    ActiveHighPin = 8;
                    ActiveLowPin = 0;
                    PhysicalLayer = "ISO9141_PS";
                    break;
                default:
                    typeDetermined = false;
                    break;
            }
            // This folding comes after the switch, so each K-line variant keeps its own pin and
            // layer name while the builders see it as KLine.
            if (endPointType.ToString().Contains("KLine"))
            {
                EndPointType = BusEndPointType.KLine;
            }
            else
            {
                EndPointType = endPointType;
            }
            if (!typeDetermined)
            {
                throw GenericTeldarelExceptions.MissingOrInvalidEndPointType;
            }
        }

        /// <summary>
        /// Leaves EndPointType and KLine_EndPointType at the enum's default value, so DeviceConfig
        /// picks its branches from that default.
        /// </summary>
        public LogicalLinkPhysicalSettings(string physicalLayer, int pinHigh, int pinLow, decimal speedKbs)
        {
            AdditionalParameters = new Dictionary<string, string>();
            PhysicalLayer = physicalLayer;
            ActiveHighPin = pinHigh;
            ActiveLowPin = pinLow;
            BaudRate = GetBaudRateFromLinkSpeed(speedKbs);
        }

        /// <summary>
        /// Clamps to the range 0.096 to 500 and multiplies by 1000: 10.4 gives 10400, 0.05 gives 96
        /// and 750 gives 500000. Convert.ToInt32 rounds a fractional result to the nearest integer,
        /// with ties to even, so 0.1234 gives 123.
        /// </summary>
        private int GetBaudRateFromLinkSpeed(decimal linkSpeed)
        {
            //don't want a really low link speed, since some devices (KS-575) have a algorithm ready that
            //divides the baud rate by 1000 as an int, resulting in a divsion by 0!
            if (linkSpeed <= 0.096M)
                linkSpeed = 0.096M;

            //want to cap the link speed since some devices will not respond to the test presence
            //if the link speed is too high!
            if (linkSpeed >= 500)
                linkSpeed = 500;

            return Convert.ToInt32(linkSpeed * 1000);
        }
        #endregion

        #region Overrides
        /// <summary>
        /// XORs the baud rate, high pin, end-point type and a character sum of the layer name;
        /// ActiveLowPin, KLine_EndPointType and AdditionalParameters are not used. The sum ignores
        /// character order and XOR cancels equal values, so different settings can share a hash.
        /// For example, "ISO15765" contributes 499.
        /// </summary>
        public override int GetHashCode()
        {

            return 0 ^ BaudRate ^ ActiveHighPin ^ ((int)EndPointType) ^ GetPhysicalLayerId(PhysicalLayer);
        }

        /// <summary>
        /// Adds up the UTF-16 code unit values of the name; null or empty gives 0.
        /// </summary>
        private int GetPhysicalLayerId(string physicalLayer)
        {
            int retVal = 0;
            if (!string.IsNullOrEmpty(physicalLayer))
            {
                foreach (char layer in physicalLayer)
                {
                    retVal += Convert.ToInt32(layer);
                }
            }
            return retVal;
        }
        #endregion

    }
}
