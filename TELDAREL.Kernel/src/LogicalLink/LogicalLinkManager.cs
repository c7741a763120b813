/*
 * Maps each logical link's physical endpoint type to one of eight bus slots and keeps a
 * per-protocol table of message filters that have been created on the device. GetChannelId clears
 * the channel's LinkLayerId and refills it only when the matching bus slot already holds a
 * positive id. AddChannel then records the channel's id in that slot, or bumps the slot's system
 * count when it is in use. AddFilter and RemoveFilter forward to the device's CreateFilter and
 * DeleteFilter and keep _protocolFilters in step, while RemoveAllFilters and ClearFilterManager
 * empty that table. Results are reported as TeldarelResult values instead of thrown exceptions.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using TELDAREL.Kernel.Configuration;
using TELDAREL.Kernel.Devices;
using TELDAREL.Kernel.Filters;
using TELDAREL.Messaging.Networks;
using TELDAREL.Messaging.Results;

using Nlog = NLog;
using TELDAREL.Kernel.Configuration.Validation;

#endregion

namespace TELDAREL.Kernel.LogicalLink
{
    /// <summary>
    /// All state is per instance except the logger: the eight bus slots and the filter table are
    /// what later calls on the same manager read back.
    /// </summary>
    public class LogicalLinkManager
    {
        #region Private Instance Fields

        /// <summary>
        /// Static, so every manager instance writes through one logger named after this class.
        /// </summary>
        private static Nlog.Logger _logger = Nlog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Every slot starts with id -1, which fails the BusId &gt; 0 test in GetChannelId, so no
        /// channel is given an id until AddChannel replaces the slot; an id of 0 would be treated
        /// the same way.
        /// </summary>
        private CommsBus _canBus1 = new CommsBus(-1, "Can Bus 1", BusEndPointType.Can1);
        private CommsBus _canBus2 = new CommsBus(-1, "Can Bus 2", BusEndPointType.Can2);
        private CommsBus _canBus3 = new CommsBus(-1, "Can Bus 3", BusEndPointType.Can3);
        private CommsBus _canBus4 = new CommsBus(-1, "Can Bus 4", BusEndPointType.Can4);
        private CommsBus _canBus5 = new CommsBus(-1, "Can Bus 5", BusEndPointType.Can5);
        /// <summary>
        /// KLine1 and KLine both resolve to this single slot in every switch below.
        /// </summary>
        private CommsBus _klBus1 = new CommsBus(-1, "KLine Bus", BusEndPointType.KLine1);
        private CommsBus _ds2000BusBus = new CommsBus(-1, "DS2 Bus", BusEndPointType.Ds2);
        private CommsBus _ipBus = new CommsBus(-1, "IP Bus", BusEndPointType.Ip1);

        /// <summary>
        /// Applies to each protocol's inner dictionary separately, and is only checked when that
        /// protocol already has an entry; the check runs before CreateFilter, so a count of 63
        /// still admits one more filter and a count of 64 rejects the next.
        /// </summary>
        private int maxFiltersPerProtocol = 64;

        /// <summary>
        /// Outer key is the protocol parsed from the channel's protocol name; the inner map stores
        /// each filter against itself, so RemoveFilter can find the stored instance from an equal
        /// argument and read FilterId from it.
        /// </summary>
        protected Dictionary<ConfigProtocolType, Dictionary<MessageFilter, MessageFilter>> _protocolFilters = new Dictionary<ConfigProtocolType, Dictionary<MessageFilter, MessageFilter>>();
        #endregion

        public TeldarelResult GetChannelId(CommsDevice device, TeldarelConfig config, LogicalLinkPort channel)
        {
            _logger.Trace("Getting Channel Id for protocol link [{0}] on device [{1}]", channel.Protocol.Name, device.DeviceIdentification.DeviceFriendlyName);
            var result = new TeldarelResult();

            // Reset first so a channel never keeps an id from an earlier lookup; on an unhandled
            // endpoint type it is left null as well.
            channel.LinkLayerId = null;

            var busEndPointType = channel.PhysicalSettings.EndPointType;
            var isHandled = true;

            _logger.Trace("Link Port Endpoint type is [{0}]", busEndPointType.ToString());

            // Several endpoint aliases share a slot: PowertrainCan with Can1, Can2A and Can2B with
            // Can2, TertiaryCan with Can3, KLine with KLine1. Example: a TertiaryCan channel while
            // _canBus3.BusId is 7 gets LinkLayerId 7.
            switch (busEndPointType)
            {
                case BusEndPointType.KLine1:
                case BusEndPointType.KLine:
                    {
                        // Only a positive id counts as an open bus; the initial -1 leaves
                        // LinkLayerId null.
                        if (_klBus1.BusId > 0)
                        {
                            channel.LinkLayerId = _klBus1.BusId;
                        }
                        break;
                    }
                case BusEndPointType.Ds2:
                    {
                        if (_ds2000BusBus.BusId > 0)
                        {
                            channel.LinkLayerId = _ds2000BusBus.BusId;
                        }
                        break;
                    }
                case BusEndPointType.Can1:
                case BusEndPointType.PowertrainCan:
                    {
                        if (_canBus1.BusId > 0)
                        {
                            channel.LinkLayerId = _canBus1.BusId;
                        }
                        break;
                    }
                case BusEndPointType.Ip1:
                    {
                        if (_ipBus.BusId > 0)
                        {
                            channel.LinkLayerId = _ipBus.BusId;
                        }
                        break;
                    }
                case BusEndPointType.Can2:
                case BusEndPointType.Can2A:
                case BusEndPointType.Can2B:
                    {
                        if (_canBus2.BusId > 0)
                        {
                            channel.LinkLayerId = _canBus2.BusId;
                        }
                        break;
                    }
                case BusEndPointType.Can3:
                case BusEndPointType.TertiaryCan:
                    {
                        if (_canBus3.BusId > 0)
                        {
                            channel.LinkLayerId = _canBus3.BusId;
                        }
                        break;
                    }
                case BusEndPointType.Can4:
                    {
                        if (_canBus4.BusId > 0)
                        {
                            channel.LinkLayerId = _canBus4.BusId;
                        }
                        break;
                    }
                case BusEndPointType.Can5:
                    {
                        if (_canBus5.BusId > 0)
                        {
                            channel.LinkLayerId = _canBus5.BusId;
                        }
                        break;
                    }
                default:
                    {
                        // Any endpoint type outside the listed cases, IP variants other than Ip1
                        // included, ends here and produces the error result below.
                        isHandled = false;
                        break;
                    }
            }

            if (!isHandled)
            {
                return new TeldarelResult(GenericTeldarelExceptions.MissingOrInvalidEndPointType);
            }

            // A null id here is not an error; the result is still the default one, and the caller
            // has to obtain an id before AddChannel, which reads LinkLayerId.Value.
            if (channel.LinkLayerId != null)
            {
                _logger.Trace("Using existing channel id [{0}]", channel.LinkLayerId);
            }
            else
            {
                _logger.Trace("No compatibile channel is in use.  Requesting a new channel...");
            }

            // Returns the default result when the endpoint type was handled, whether or not an id
            // was found.
            return result;
        }

        public TeldarelResult AddChannel(CommsDevice device, TeldarelConfig config, LogicalLinkPort channel)
        {
            _logger.Trace("Initializing protocol link for [{0}] on device [{1}]", channel.Protocol.Name, device.DeviceIdentification.DeviceFriendlyName);
            var result = new TeldarelResult();

            var isHandled = true;

            var busEndPointType = channel.PhysicalSettings.EndPointType;

            // This pass changes no state; its only effect is rejecting unknown endpoint types
            // before any slot is touched.
            switch (busEndPointType)
            {
                case BusEndPointType.KLine1:
                case BusEndPointType.KLine:
                    {
                        if (_klBus1.BusId > 0)
                        {
                            //already in use
                        }
                        break;
                    }
                case BusEndPointType.Ds2:
                    {
                        if (_ds2000BusBus.BusId > 0)
                        {
                            //already in use
                        }
                        break;
                    }
                case BusEndPointType.Can1:
                case BusEndPointType.PowertrainCan:
                    {
                        if (_canBus1.BusId > 0)
                        {
                            //already in use
                        }
                        break;
                    }
                case BusEndPointType.Ip1:
                    {
                        if (_ipBus.BusId > 0)
                        {
                            //already in use
                        }
                        break;
                    }
                case BusEndPointType.Can2:
                case BusEndPointType.Can2A:
                case BusEndPointType.Can2B:
                    {
                        if (_canBus2.BusId > 0)
                        {
                            //already in use
                        }
                        break;
                    }
                case BusEndPointType.Can3:
                case BusEndPointType.TertiaryCan:
                    {
                        if (_canBus3.BusId > 0)
                        {
                            //already in use
                        }
                        break;
                    }
                case BusEndPointType.Can4:
                    {
                        if (_canBus4.BusId > 0)
                        {
                            //already in use
                        }
                        break;
                    }
                case BusEndPointType.Can5:
                    {
                        if (_canBus5.BusId > 0)
                        {
                            //already in use
                        }
                        break;
                    }
                default:
                    {
                        isHandled = false;
                        break;
                    }
            }
            if (!isHandled)
            {
                return new TeldarelResult(GenericTeldarelExceptions.MissingOrInvalidEndPointType);
            }
            isHandled = true;
            // Each branch dereferences channel.LinkLayerId.Value, which throws
            // InvalidOperationException if the id is still null, so the id must be set before this
            // call.
            switch (busEndPointType)
            {
                case BusEndPointType.Can1:
                case BusEndPointType.PowertrainCan:
                    {
                        // A slot not in use is replaced by a new CommsBus named after the endpoint
                        // type; one in use keeps its original id and only has its system count
                        // raised, so a second id passed for the same bus is ignored.
                        if (!_canBus1.InUse)
                        {
                            _canBus1 = new CommsBus(channel.LinkLayerId.Value, busEndPointType.ToString(), busEndPointType);
                        }
                        else
                        {
                            _canBus1.IncrementSystemCount();
                        }
                        break;
                    }
                case BusEndPointType.Ip1:
                    {
                        if (!_ipBus.InUse)
                        {
                            _ipBus = new CommsBus(channel.LinkLayerId.Value, busEndPointType.ToString(), busEndPointType);
                        }
                        else
                        {
                            _ipBus.IncrementSystemCount();
                        }
                        break;
                    }
                case BusEndPointType.Can2:
                case BusEndPointType.Can2A:
                case BusEndPointType.Can2B:
                    {
                        if (!_canBus2.InUse)
                        {
                            _canBus2 = new CommsBus(channel.LinkLayerId.Value, busEndPointType.ToString(), busEndPointType);
                        }
                        else
                        {
                            _canBus2.IncrementSystemCount();
                        }
                        break;
                    }
                case BusEndPointType.Can3:
                case BusEndPointType.TertiaryCan:
                    {
                        if (!_canBus3.InUse)
                        {
                            _canBus3 = new CommsBus(channel.LinkLayerId.Value, busEndPointType.ToString(), busEndPointType);
                        }
                        else
                        {
                            _canBus3.IncrementSystemCount();
                        }
                        break;
                    }
                case BusEndPointType.Can4:
                    {
                        if (!_canBus4.InUse)
                        {
                            _canBus4 = new CommsBus(channel.LinkLayerId.Value, busEndPointType.ToString(), busEndPointType);
                        }
                        else
                        {
                            _canBus4.IncrementSystemCount();
                        }
                        break;
                    }
                case BusEndPointType.Can5:
                    {
                        if (!_canBus5.InUse)
                        {
                            _canBus5 = new CommsBus(channel.LinkLayerId.Value, busEndPointType.ToString(), busEndPointType);
                        }
                        else
                        {
                            _canBus5.IncrementSystemCount();
                        }
                        break;
                    }
                case BusEndPointType.KLine1:
                case BusEndPointType.KLine:
                    {
                        // K-Line and DS2 have no in-use check: each call replaces the slot, so the
                        // latest channel's id wins.
                        _klBus1 = new CommsBus(channel.LinkLayerId.Value, busEndPointType.ToString(), busEndPointType);
                        break;
                    }
                case BusEndPointType.Ds2:
                    {
                        _ds2000BusBus = new CommsBus(channel.LinkLayerId.Value, busEndPointType.ToString(), busEndPointType);
                        break;
                    }
                default:
                    {
                        isHandled = false;
                        break;
                    }
            }
            // Unreachable in practice for types the first switch accepted, since both switches
            // list the same cases.
            if (!isHandled)
            {
                return new TeldarelResult(GenericTeldarelExceptions.MissingOrInvalidEndPointType);
            }

            return result;
        }

        public TeldarelResult AddFilter(
            LogicalLinkPort channel,
            CommsDevice device,
            TeldarelConfig config,
            MessageFilter filter)
        {
            _logger.Trace("Adding filter type [{0}] to link [{1}] on device [{2}] for configuration category [{3}]", 
                filter.FilterType, channel.LinkLayerId, device.DeviceIdentification.DeviceFriendlyName, config.CurrentCategory);
            var result = new TeldarelResult();

            try
            {
                // Enum.Parse throws ArgumentException when the protocol name matches no
                // ConfigProtocolType member; the catch below turns that into a Fatal result.
                var protocolType = (ConfigProtocolType)Enum.Parse(typeof(ConfigProtocolType), channel.Protocol.Name);

                if (_protocolFilters.ContainsKey(protocolType))
                {
                    // A duplicate filter is only logged; CreateFilter is not called and the
                    // default result is returned.
                    if (_protocolFilters[protocolType].ContainsKey(filter))
                    {
                        _logger.Debug( "Filters for [{0}] already exists...", _protocolFilters[protocolType][filter].EcuName );
                    }
                    else
                    {
                        if (_protocolFilters[protocolType].Count < maxFiltersPerProtocol)
                        {
                            // The filter joins the table only if the device reports no error, so
                            // table and device stay in step on failure.
                            result = device.CreateFilter(channel, filter);
                            if (!result.ErrorOccurred)
                            {
                                _protocolFilters[protocolType].Add(filter, filter);
                            }
                        }
                        else
                        {
                            result = new TeldarelResult(new Exception("Too many Filters applied to channel"),
                                ExceptionClassification.Fatal,
                                ExceptionNumber.TELDARELFilterManager,
                                "Max filters already applied to Channel",
                                string.Empty );
                        }
                    }
                }
                else
                {
                    // The first filter of a protocol skips the count check and creates the inner
                    // dictionary only after the device accepts it, so a failed create leaves no
                    // empty protocol entry behind.
                    result = device.CreateFilter(channel, filter);
                    if (!result.ErrorOccurred)
                    {
                        Dictionary<MessageFilter, MessageFilter> newFilter = new Dictionary<MessageFilter, MessageFilter>();
                        newFilter.Add(filter, filter);
                        _protocolFilters.Add(protocolType, newFilter);
                    }
                }
                // Guarded because a failed first create leaves no entry for this protocol.
                if (_protocolFilters.ContainsKey(protocolType))
                {
                    _logger.Debug("Filter Count of protocol [{0}] = [{1}]", protocolType.ToString(), _protocolFilters[protocolType].Count);
                }
            }
            catch(Exception e)
            {
                // Any exception, including one from CreateFilter, is reported as Fatal with the
                // exception message as detail.
                result = new TeldarelResult(new Exception("Exception occurred when adding filter"),
                    ExceptionClassification.Fatal,
                    ExceptionNumber.TELDARELFilterException,
                    e.Message,
                    string.Empty );
            }

            return result;
        }

        public TeldarelResult RemoveFilter(
            LogicalLinkPort channel,
            CommsDevice device,
            TeldarelConfig config,
            MessageFilter filter)
        {
            _logger.Trace("LogicalLinkManager.RemoveFilter");
            TeldarelResult result = new TeldarelResult();

            try
            {
                // Get the protocolType that the filter belongs to
                var protocolType = (ConfigProtocolType)Enum.Parse(typeof(ConfigProtocolType), channel.Protocol.Name );

                // Keyword2000 filters return success at once: nothing is deleted on the device and
                // the table entry stays.
                if( protocolType == ConfigProtocolType.Keyword2000 )
                {
                    return new TeldarelResult();
                }

                // Is the filter we want to remove known to the MessageFilterManager?
                if (_protocolFilters.ContainsKey(protocolType) && _protocolFilters[protocolType].ContainsKey(filter))
                {
                    // Adjusts the stored instance's count, but the entry is removed a few lines
                    // later whatever the count becomes.
                    _protocolFilters[protocolType][filter].FilterCount--;
                    // Is the filter ID not null?
                    if (_protocolFilters[protocolType][filter].FilterId != null)
                    {
                        // Uses the id held by the stored filter, not the argument, so an equal
                        // filter object built by the caller is enough to delete it.
                        result = device.DeleteFilter(channel, _protocolFilters[protocolType][filter].FilterId.Value);
                    }
                    else
                    {
                        // A missing id is reported as an error, yet the entry is still removed
                        // below, as it is when DeleteFilter fails.
                        _logger.Trace("Filter ID: NULL");
                        result = new TeldarelResult(new Exception("Protocol MessageFilter ID is Null"),
                            ExceptionClassification.Error,
                            ExceptionNumber.TELDARELFilterIdNull,
                            "Unable to RemoveFilter Id is null",
                            string.Empty );
                    }

                    // Remove the filter from the MessageFilterManager
                    _protocolFilters[protocolType].Remove(filter);
                    _logger.Debug("Filter Count of protocol [{0}] = [{1}]", protocolType.ToString(), _protocolFilters[protocolType].Count);

                    // Is that the last of the protocol type?
                    if (_protocolFilters[protocolType].Count == 0)
                    {
                        // Then remove that, too.
                        _protocolFilters.Remove(protocolType);
                    }
                }
                else
                {
                    // Removing a filter that was never added, or was already removed, returns
                    // TELDARELFilterNotFound.
                    result = new TeldarelResult(new Exception("MessageFilter - not found"),
                        ExceptionClassification.Error,
                        ExceptionNumber.TELDARELFilterNotFound,
                        "Unable to remove filter - not found",
                        string.Empty );
                }
            }
            catch(Exception e)
            {
                // Parse failures and other exceptions are reported with the TELDARELFilterNotFound
                // number, so callers cannot tell them apart from a missing filter by number alone.
                result = new TeldarelResult(new Exception("Exception occurred when removing filter"),
                    ExceptionClassification.Error,
                    ExceptionNumber.TELDARELFilterNotFound,
                    "Unable to remove filter",
                    e.Message );
            }

            return result;
        }

        public TeldarelResult RemoveChannel(
            CommsDevice device,
            TeldarelConfig config,
            LogicalLinkPort channel)
        {
            // Returns success without touching any bus slot, so ids and system counts recorded by
            // AddChannel remain.
            _logger.Trace("LogicalLinkManager.RemoveChannel", device, config, channel);

            return new TeldarelResult();
        }

        public TeldarelResult RemoveAllChannels(CommsDevice device)
        {
            // Also leaves every bus slot unchanged.
            _logger.Trace("Attempting to remove all channels from device [{0}]", device.DeviceIdentification.DeviceFriendlyName);
            return new TeldarelResult();
        }

        public TeldarelResult RemoveAllFilters(
            LogicalLinkPort channel,
            CommsDevice device,
            TeldarelConfig config)
        {
            _logger.Trace("Attempting to remove all filters from channel [ID:{0}] on device [{1}]", channel.LinkLayerId, device.DeviceIdentification.DeviceFriendlyName);

            TeldarelResult result = new TeldarelResult();
            
            // Keys and values are copied into lists because RemoveFilter removes inner entries and
            // whole protocol keys, and changing a Dictionary while enumerating it throws
            // InvalidOperationException.
            foreach (ConfigProtocolType key in new List<ConfigProtocolType>(_protocolFilters.Keys))
            {
                Dictionary<MessageFilter, MessageFilter> filters = _protocolFilters[key];

                foreach (MessageFilter filter in new List<MessageFilter>(filters.Values))
                {
                    // RemoveFilter looks the filter up under the protocol parsed from this
                    // channel, not under key, so filters filed under another protocol come back as
                    // not found and are only logged; for a Keyword2000 channel every call succeeds
                    // without deleting anything.
                    result = RemoveFilter(channel, device, config, filter);

                    if (result.ErrorOccurred)
                    {
                        _logger.Warn(
                            "Error when attempting to remove filter [ID:{0}] from link [{1}] on device [{2}]",
                            filter.FilterId,
                            channel.PhysicalSettings.EndPointType,
                            device.DeviceIdentification.DeviceFriendlyName);
                    }
                }
                // Clears the inner dictionary even when its key was already removed from the outer
                // table, which does no harm since the local reference is still valid.
                filters.Clear();
            }
            _protocolFilters.Clear();
            // Only the last RemoveFilter outcome is returned; earlier failures appear only in the
            // log, and an empty table yields the default result.
            return result;
        }

        /// <summary>
        /// Empties the local table only; no filter is deleted on the device, so device filters stay
        /// in place.
        /// </summary>
        public TeldarelResult ClearFilterManager()
        {
            var result = new TeldarelResult();

            // Enumerating Keys directly is allowed here because only the inner dictionaries are
            // changed inside the loop; the outer table is cleared after it ends.
            foreach (ConfigProtocolType key in _protocolFilters.Keys)
            {
                Dictionary<MessageFilter, MessageFilter> innerDictionary = _protocolFilters[key];

                // Inner maps created by AddFilter are never null, but the check keeps the loop
                // from throwing if one were.
                if (innerDictionary != null)
                {
                    innerDictionary.Clear();
                }
            }

            _protocolFilters.Clear();
            return result;
        }
    }
}
