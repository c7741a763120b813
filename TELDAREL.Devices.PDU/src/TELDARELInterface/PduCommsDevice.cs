/*
 * Wraps one module of a PDU API library entry as a CommsDevice and drives its whole life cycle.
 * The constructor, the rematch branch of the parameterless OpenDevice, or MatchDevice for
 * OpenDevice(string) locate the module among the PduDevices.Instance entries. OpenDevice connects
 * the module and caches its version data, and CloseDevice disconnects it. ConnectChannel creates a
 * ComLogicalLink and stores its id in channel.LinkLayerId and _channelIdInUse, and every later
 * per-channel call passes that id back with _moduleData.ModuleHandle. Send, StartComms, StopComms
 * and the update paths start a ComPrimitive and store its handle in channel.ExpectedCopHandle.
 * Receive then uses that handle to pick the matching events out of the link's queue, while
 * messages are logged and, when enabled, buffered as compact strings in frames.
 */
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TELDAREL.Kernel.Configuration.Validation;
using TELDAREL.Kernel.Devices;
using TELDAREL.Messaging.Comms;
using TELDAREL.Messaging.Networks;
using TELDAREL.Messaging.Results;
using TELDAREL.Messaging.Results.Events;
using TELDAREL.Messaging.Results.Feedback;
using TELDAREL.Kernel.Filters;
using TELDAREL.Kernel.LogicalLink;

using TELDAREL.Devices.PDU.DataTypes;
using TELDAREL.Kernel.Protocols;
using TELDAREL.Devices.PDU.Configuration;
using TELDAREL.Support.Conversion;
using System.Threading;
using System.Runtime.InteropServices;
using TELDAREL.Kernel.Configuration;
namespace TELDAREL.Devices.PDU.TELDARELInterface
{
    /// <summary>
    /// Class for PduCommsDevices
    /// </summary>
    public partial class PduCommsDevice : CommsDevice
    {
        /// <summary>
        /// Get information dictionary of device
        /// </summary>
        public override Dictionary<string, string> DeviceInformationDictionary
        {
            get
            {
                // Version data is filled only by OpenDevice after a successful connect, or by
                // ReadDeviceSerialNumber. Until then callers get a fresh empty dictionary rather
                // than null, so they can enumerate it without a null check.
                if (this._versionData == null)
                {
                    return new Dictionary<string, string>();
                }
                return this._versionData.GetVersionDataDictionary();
            }
        }

        /// <summary>
        /// Mvci Module
        /// </summary>
        public PduMvci MvciModule
        {
            // Returns the shared PduMvci entry chosen by the constructor or by a rematch in
            // OpenDevice. Every library call in this class goes through its PduLibraryFunctions.
            get { return this._mvciModule; }
            // Assigning here replaces the library entry used for all calls but leaves _moduleData
            // unchanged. The module handle passed to the library therefore still comes from the
            // previously matched module.
            set { this._mvciModule = value; }
        }

        #region Declarations

        /// <summary>
        /// One static NLog logger, named after the class, shared by every instance.
        /// </summary>
        private static Logger _logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Set together with _moduleData by the constructor, OpenDevice or MatchDevice. CloseDevice
        /// sets it back to null after a successful Destruct, and that null routes the next
        /// OpenDevice through its rematch branch.
        /// </summary>
        private PduMvci _mvciModule = null;

        //When device is open, this class needs to know about the specific module for basic reading and writing functions
        private ModuleData _moduleData = null;
        /// <summary>
        /// Cached result of GetVersion. Once set, it is reused by ReadDeviceSerialNumber and
        /// DeviceInformationDictionary without connecting again, until OpenDevice reads version
        /// data anew.
        /// </summary>
        private VersionData _versionData = null;

        /// <summary>
        /// List of Channel IDs in use on the Module
        /// </summary>
        private List<uint> _channelIdInUse = new List<uint>();
        #endregion
        #region Constructors

        /// <summary>
        /// Constructor for PduCommsDevice
        /// </summary>
        /// <param name="deviceIdent"> DeviceIndentification.TYpeWithId used in the device list </param>
        public PduCommsDevice(CommsDeviceInfoType deviceIdent)
        {
            // The identification comes from the device list. The flags start as loaded, closed and
            // not in error, and only the module search below can set the error flag.
            this.DeviceIdentification = deviceIdent;

            this.DeviceDriverLoaded = true;
            this.DeviceOpen = false;
            this.DeviceInError = false;

            //Loop over Mvci's looking for Module
            foreach (PduMvci Entry in PduDevices.Instance.PduMvciEntries)
            {
                foreach (ModuleData module in Entry.Modules)
                {
                    // A module matches either by its own vendor name or because the whole MVCI
                    // entry carries the requested name. In the second case the first module of
                    // that entry is taken, because the break fires on the first module iteration.
                    if (module.VendorModuleName == deviceIdent.DeviceModuleName || Entry.MvciName == deviceIdent.DeviceModuleName)
                    {
                        this._mvciModule = Entry;
                        this._moduleData = module;
                        // This break leaves only the module loop, so the outer loop keeps scanning
                        // the remaining entries. If two entries match, the later one overwrites
                        // both fields and wins.
                        break;
                    }
                }
            }
            // No match leaves at least one field null and marks the device in error. OpenDevice
            // then tries the match again before it attempts to connect.
            if (this._mvciModule == null || this._moduleData == null)
            {
                this.DeviceInError = true;
            }
        }

        #endregion
        #region Methods
        #region Device Control
        /// <summary>
        /// Returns a list of device identifiers that are blocked by this device.  For example, vSci hardware cannot operate 
        /// alongside a CDII.  Both devices use the same mvci license so to stop the user accessing vSci hardware when CDII
        /// is being used the vSci device driver would return a list containing the CDII device indetifier.
        /// </summary>
        /// <returns> list of blocked devices</returns>
        public override List<string> GetBlockedDeviceList()
        {
            // Returns two spellings of the same blocked identifier: the bare name, and the same
            // name prefixed with "PDU" and the device-class delimiter. Callers comparing either
            // form therefore find it.
            List<string> retVal = new List<string>();
            retVal.Add("6520-GALBERA-Talberio");
            retVal.Add("PDU" + DelimiterCharacters.DeviceClass.ToString() + "6520-GALBERA-Talberio");
            return retVal;
        }

        /// <summary>
        /// Returns a result indicating if the channel ID is a valid supported device channel ID.
        /// </summary>
        /// <param name="channel">Channel to be checked</param>
        /// <param name="operationDescription">Used for error messages to clarify the specific operation being requested</param>
        /// <returns>TELDAREL Result </returns>
        public override TeldarelResult CheckForValidChannelId(LogicalLinkPort channel, string operationDescription)
        {
            // Success is returned only while the channel's link id is registered, that is, after
            // ConnectChannel added it and before DeleteChannel removed it or CloseDevice cleared
            // the list.
            TeldarelResult retVal = new TeldarelResult();

            // A null channel is reported as a fatal kernel error rather than being treated as a
            // missing id.
            if (channel == null)
            {
                return new TeldarelResult(null, ExceptionClassification.Fatal, ExceptionNumber.GeneralKernelError,
                                    "Channel is null", string.Empty);
            }

            // A channel without a LinkLayerId skips the lookup and falls through to the fatal
            // result at the end.
            if (channel.LinkLayerId.HasValue)
            {
                uint id = (uint)channel.LinkLayerId.Value;
                // The id is cast from int to uint, the same way ConnectChannel added it, so a link
                // created on this device is found here. A repeated check only logs at debug level.
                if (_channelIdInUse.Contains(id))
                {
                    _logger.Debug("ComLogicalLink[{0}] has already opened.", id);
                    return retVal;
                }
            }
            // Reached both when the channel has no link id and when its id is not in
            // _channelIdInUse. Both cases give the same fatal result.
            return new TeldarelResult(null, ExceptionClassification.Fatal, ExceptionNumber.GeneralKernelError,
                                    "Channel id is null", string.Empty);
        }

        /// <summary>
        /// Retrieves a new Channel from the device.
        /// </summary>
        /// <param name="protocol">The diagnostic protocol</param>
        /// <param name="config">The vehicle configuration />.</param>
        /// <param name="physicalSettings">The physical settings the channel should use.</param>
        /// <param name="channel"> physical channel object </param>
        /// <returns> Result of channel request </returns>
        public override TeldarelResult GetNewChannel(DiagnosticProtocol protocol, TeldarelConfig config, LogicalLinkPhysicalSettings physicalSettings, out LogicalLinkPort channel)
        {
            // The out value is set first, so it holds null on every return path that does not
            // reach the assignment below.
            channel = null;
            TeldarelResult retVal = new TeldarelResult();

            // The new PduChannel receives this device together with protocol, configuration and
            // physical settings. Its LinkLayerId is filled in later by ConnectChannel.
            PduChannel physicalChannel = new PduChannel(this, protocol, config, physicalSettings);

            if (physicalChannel == null)
            {
                return new TeldarelResult(new Exception(), ExceptionClassification.HardwareFault, ExceptionNumber.VciChannel, "Unable to create channel", "");
            }
            // The created channel is handed out with the success result built at the start of the
            // method.
            channel = physicalChannel;
            return retVal;
        }

        /// <summary>
        /// Opens the device
        /// </summary>
        /// <returns> TeldarelResult of operation </returns>
        public override TeldarelResult OpenDevice()
        {
            //Try to match the device if device in error or mvci is null (i.e. devicelist has changed.)
            if (this.DeviceInError || this._mvciModule == null)
            {
                // Rematch path, taken when the constructor found nothing, when a close marked the
                // device in error, or when CloseDevice nulled the entry. The current VCI device
                // list from DeviceFactory restricts the candidates to modules the factory still
                // lists.
                List<CommsDeviceInfoType> devicelist = new List<CommsDeviceInfoType>();
                devicelist = DeviceFactory.Instance.GetDeviceList(ConfigDeviceClass.VCI_Device);
                // Three nested loops over entries, modules and listed devices. A module qualifies
                // only if its vendor name appears in the device list and it identifies this device
                // by module name or entry name.
                foreach (PduMvci Entry in PduDevices.Instance.PduMvciEntries)
                {
                    foreach (ModuleData module in Entry.Modules)
                    {
                        foreach (CommsDeviceInfoType DevicInfo in devicelist)
                        {
                            // Only this device's own module, named as the constructor matches it.
                            if (module.VendorModuleName == DevicInfo.DeviceModuleName &&
                                (module.VendorModuleName == this.DeviceIdentification.DeviceModuleName || Entry.MvciName == this.DeviceIdentification.DeviceModuleName))
                            {
                                // A rematched module is forced to available status, so the switch
                                // below attempts a connect instead of acting on a stale status.
                                this._mvciModule = Entry;
                                this._moduleData = module;
                                this._moduleData.ModuleStatus = T_PDU_STATUS.PDU_MODST_AVAIL;
                                _logger.Trace("DevicInfo.DeviceModuleName: " + DevicInfo.DeviceModuleName);
                                break;
                            }
                        }
                        // Leaves the module loop once this module was taken. The entry loop
                        // continues, so a later matching entry replaces an earlier one.
                        if (this._moduleData == module) break;
                    }
                }

                //reset DeviceInError flag.
                if (this._mvciModule != null || this._moduleData != null)
                {
                    // The error flag is cleared when either field is set. If both remain null the
                    // flag stays set, and the error return below stops the open.
                    this.DeviceInError = false;
                }
            }
            else
            {
                // On the normal path a closed device has its status reset to available. A status
                // left over from an earlier session then does not block a reconnect.
                if (!this.DeviceOpen)
                {
                    this._moduleData.ModuleStatus = T_PDU_STATUS.PDU_MODST_AVAIL;
                }
            }
            _logger.Trace("OpenDevice called against device [{0}]", this.DeviceIdentification.DeviceFriendlyName);
            TeldarelResult retVal = new TeldarelResult();

            T_PDU_ERROR error = T_PDU_ERROR.PDU_STATUS_NOERROR;


            // Opening twice is harmless: an already open device returns success without touching
            // the hardware.
            if (this.DeviceOpen)
            {
                _logger.Trace("Device already opened.");
                return new TeldarelResult();
            }
            else if (this.DeviceInError)
            {
                // A device still in error after the rematch attempt is refused with a hardware
                // fault, and no library call is made.
                _logger.Error("Device In error. Please reset it.");
                return new TeldarelResult(new Exception("Device in error"), ExceptionClassification.HardwareFault, ExceptionNumber.GeneralHardwareFault, "", "");
            }
            else
            {
                // The module status decides the action. Available connects; not-available and
                // not-ready return hardware faults carrying the status text; any other status only
                // logs.
                switch (this._moduleData.ModuleStatus)
                {
                    case T_PDU_STATUS.PDU_MODST_AVAIL:

                        _logger.Trace("Module is available for use - trying to connect...");
                        // A DoIP vehicle module gets a preamble when the library reports exactly
                        // two modules. The first listed module is connected, its Ethernet switch
                        // state is set, and a vehicle identification request is sent, with 500 ms
                        // pauses in between.
                        if (_moduleData.VendorModuleName == "MVCI_ISO_13400_DoIP_Vehicle")
                        {
                            List<ModuleData> moduleList = null;
                            error = _mvciModule.PduLibraryFunctions.GetModuleIds(out moduleList);
                            // With any module count other than two, the preamble is skipped and
                            // only this device's own module is connected below.
                            if (moduleList.Count == 2)
                            {
                                // The first listed module is connected in addition to this one.
                                // CloseDevice disconnects that same first module when it closes a
                                // DoIP vehicle module.
                                error = this._mvciModule.PduLibraryFunctions.ModuleConnect(moduleList[0].ModuleHandle);
                                try
                                {
                                    #region set eth switch state
                                    uint idSetEthSwithState = 0;
                                    // IoCtl commands are addressed by object id, so the command
                                    // name is first resolved through GetObjectId. The id it
                                    // returns is then passed to IoCtl.
                                    error = _mvciModule.PduLibraryFunctions.GetObjectId(T_PDU_OBJT.PDU_OBJT_IO_CTRL, "PDU_IOCTL_SET_ETH_SWITCH_STATE", out idSetEthSwithState);
                                    if (error != T_PDU_ERROR.PDU_STATUS_NOERROR)
                                    {
                                    }
                                    // Sense state 1 and activation pin 8 are the same values that
                                    // SetEthSwithState sends.
                                    PDU_IO_ETH_SWITCH_STATE_DATA ethState = new PDU_IO_ETH_SWITCH_STATE_DATA() { EthernetSenseState = 1, EthernetActPinNumber = 8 };
                                    IoCtrlData pInData_Fid = new IoCtrlData(T_PDU_IT.PDU_IT_ETH_SWITCH_STATE, ethState);
                                    IoCtrlData pOutData_Fid = null;
                                    // Pause before the switch command. Any exception in this block
                                    // is caught, and the open continues with the next step.
                                    Thread.Sleep(500);
                                    // The all-ones value in the link position is the one this
                                    // class passes for every module-level IoCtl, as in
                                    // ReadBatteryVoltage and SetEthSwithState.
                                    error = _mvciModule.PduLibraryFunctions.IoCtl(moduleList[0].ModuleHandle, 0xFFFFFFFF, idSetEthSwithState, pInData_Fid, out pOutData_Fid);
                                    if (error != T_PDU_ERROR.PDU_STATUS_NOERROR)
                                    {
                                    }
                                    #endregion
                                }
                                catch (Exception)
                                {
                                }
                                // Second 500 ms pause, between the switch command and the vehicle
                                // identification request.
                                Thread.Sleep(500);
                                try
                                {
                                    #region vehicle id request
                                    // The vehicle identification command is resolved by name in
                                    // the same way and sent to the first listed module, not to
                                    // this device's own handle.
                                    uint idVehicleIdRequest = 0;
                                    error = _mvciModule.PduLibraryFunctions.GetObjectId(T_PDU_OBJT.PDU_OBJT_IO_CTRL, "PDU_IOCTL_VEHICLE_ID_REQUEST", out idVehicleIdRequest);
                                    if (error != T_PDU_ERROR.PDU_STATUS_NOERROR)
                                    {
                                    }
                                    IoCtrlData pOutData_VehicleIdRequest = null;
                                    // The destination address structure is built for IPv4.
                                    // IpVersion 4 sizes both the managed array and the unmanaged
                                    // block: four ints of value zero, 4 × 4 = 16 bytes.
                                    PDU_IP_ADDR_INFO data_VehicleDiscoveryIp = new PDU_IP_ADDR_INFO();
                                    data_VehicleDiscoveryIp.IpVersion = 4;
                                    int[] ipv = new int[data_VehicleDiscoveryIp.IpVersion];
                                    if (data_VehicleDiscoveryIp.IpVersion == 4)
                                    {
                                        ipv[0] = 0;
                                        ipv[1] = 0;
                                        ipv[2] = 0;
                                        ipv[3] = 0;
                                        // Marshal.SizeOf(int) is 4, so AllocHGlobal reserves 16
                                        // bytes, and Marshal.Copy writes the four ints into them.
                                        data_VehicleDiscoveryIp.pAddress = Marshal.AllocHGlobal((IntPtr)(Marshal.SizeOf(typeof(int)) * data_VehicleDiscoveryIp.IpVersion));
                                        Marshal.Copy(ipv, 0, data_VehicleDiscoveryIp.pAddress, (int)data_VehicleDiscoveryIp.IpVersion);
                                    }
                                    else
                                    {

                                    }
                                    // Compared with VehicleIdRequest, this request uses
                                    // combination mode 0x01 instead of 0x03. Both allow the same
                                    // 5000 ms discovery time.
                                    PDU_IO_VEHICLE_ID_REQUEST_DATA data_VehicleIdRequest = new PDU_IO_VEHICLE_ID_REQUEST_DATA()
                                    {
                                        PreselectionMode = 0x00, // veh id and selectors 
                                        PreselectionValue = IntPtr.Zero, // veh id and selectors          
                                        ////   CombinationMode veh. id and selectors   
                                        CombinationMode = 0x01,// 0x01 and 0x03   
                                        VehicleDiscoveryTime = 5000, // milliseconds  
                                        NumDestinationAddresses = 0x00, // vehicle identification ip addresses 
                                    };
                                    // The request carries a pointer, not the address structure
                                    // itself. The structure is therefore copied into its own
                                    // unmanaged block, and that block's address is stored in
                                    // pDestinationAddresses.
                                    data_VehicleIdRequest.pDestinationAddresses = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(PDU_IP_ADDR_INFO)));
                                    Marshal.StructureToPtr(data_VehicleDiscoveryIp, data_VehicleIdRequest.pDestinationAddresses, false);
                                    IoCtrlData pInData_VehicleIdRequest = new IoCtrlData(T_PDU_IT.PDU_IT_IO_VEHICLE_ID_REQUEST, data_VehicleIdRequest);
                                    // Like the switch command, the request goes to the first
                                    // listed module at module level. A non-success status or an
                                    // exception here does not stop the open.
                                    error = _mvciModule.PduLibraryFunctions.IoCtl(moduleList[0].ModuleHandle, 0xFFFFFFFF, idVehicleIdRequest, pInData_VehicleIdRequest, out pOutData_VehicleIdRequest);
                                    if (error != T_PDU_ERROR.PDU_STATUS_NOERROR)
                                    {
                                    }
                                    #endregion
                                }
                                catch (Exception)
                                {
                                }
                                // A final 500 ms pause separates the preamble from the connect of
                                // this device's own module.
                                Thread.Sleep(500);
                            }
                            
                        }
                        // Only this connect decides whether the device opens. Status codes from
                        // the preamble calls do not change the outcome.
                        error = this._mvciModule.PduLibraryFunctions.ModuleConnect(this._moduleData.ModuleHandle);
                        if (error == T_PDU_ERROR.PDU_STATUS_NOERROR)
                        {
                            // On success the module handle becomes the device id, and the channel
                            // list starts empty because a freshly connected module has no links
                            // yet.
                            this.DeviceOpen = true;
                            this.DeviceID = this._moduleData.ModuleHandle;
                            this._channelIdInUse = new List<uint>();
                        }

                        break;

                    // The not-available and not-ready cases return at once with the status text as
                    // detail. DeviceOpen stays false, and no version data is read.
                    case T_PDU_STATUS.PDU_MODST_NOT_AVAIL:
                        _logger.Trace("Module is not available for use");
                        return new TeldarelResult(new Exception("Module not available"), ExceptionClassification.HardwareFault, ExceptionNumber.GeneralHardwareFault, "Module Not Available for Use", this._moduleData.ModuleStatus.ToString());
                    case T_PDU_STATUS.PDU_MODST_NOT_READY:
                        _logger.Trace("Module is not ready for use. Please wait a while and retry");
                        return new TeldarelResult(new Exception("Module not ready"), ExceptionClassification.HardwareFault, ExceptionNumber.GeneralHardwareFault, "Module Not Ready for Use", this._moduleData.ModuleStatus.ToString());
                    default:
                        // Any other status only logs. DeviceOpen stays false, the version block
                        // below is skipped, and a success result is still returned.
                        _logger.Trace("Module is already in use. Module status [" + this._moduleData.ModuleStatus.ToString() + "]");
                        break;
                }
                try
                {
                    // Version data is read only when the connect above succeeded in this call.
                    if (this.DeviceOpen)//now, get the version data...
                    {
                        _logger.Trace("Device is open.  Getting version information...");
                        PDU_VERSION_DATA pduVersionData = new PDU_VERSION_DATA();
                        // GetVersion fills the structure passed by ref. VersionData wraps it, and
                        // the result is cached for DeviceInformationDictionary and
                        // ReadDeviceSerialNumber.
                        error = _mvciModule.PduLibraryFunctions.GetVersion(this._moduleData.ModuleHandle, ref pduVersionData);
                        this._versionData = new VersionData(pduVersionData);
                        // The hardware serial number is copied into SerialNumber. It is the same
                        // value ReadDeviceSerialNumber later returns from the cache.
                        this.SerialNumber = this._versionData.HwSerialNumber;
                        if(_moduleData.VendorAdditionalInfo != null)
                        {
                            string connectInfo = _moduleData.VendorAdditionalInfo.ToString();
                            // connectType defaults to "Auto", and the checks run in the order
                            // Wireless, USB, Ethernet, each overriding the one before. Text
                            // containing both "USB" and "Ethernet" therefore ends as "LAN".
                            connectType = "Auto";
                            if (connectInfo.Contains("Wireless"))
                            {
                                connectType = "Wireless";
                            }
                            if (connectInfo.Contains("USB"))
                            {
                                connectType = "USB";
                            }
                            if (connectInfo.Contains("Ethernet"))
                            {
                                connectType = "LAN";
                            }
                        }
                    }
                    return new TeldarelResult();
                }
                catch (Exception ex)
                {
                    // An exception here becomes a hardware fault even though DeviceOpen was
                    // already set by the connect, so the device stays marked open.
                    _logger.Error(ex.Message);
                    return new TeldarelResult(ex, ExceptionClassification.HardwareFault, ExceptionNumber.GeneralHardwareFault, "", "");

                }
            }

        }

        /// <summary>
        /// Finds the module for OpenDevice(string) by walking library entries, their modules and
        /// the VCI device list, and stops at the first module whose vendor name is listed. A name
        /// containing "DoIP" must also equal the module name exactly. For any other name, the first
        /// listed module is taken without comparing it to deviceName. When nothing matches, both
        /// fields keep their previous values.
        /// </summary>
        private void MatchDevice(string deviceName)
        {
            List<CommsDeviceInfoType> devicelist = new List<CommsDeviceInfoType>();
            devicelist = DeviceFactory.Instance.GetDeviceList(ConfigDeviceClass.VCI_Device);
            foreach (PduMvci Entry in PduDevices.Instance.PduMvciEntries)
            {
                foreach (ModuleData module in Entry.Modules)
                {
                    foreach (CommsDeviceInfoType DevicInfo in devicelist)
                    {
                        // Only modules that DeviceFactory currently lists as VCI devices are
                        // candidates.
                        if (module.VendorModuleName == DevicInfo.DeviceModuleName)
                        {
                            // A DoIP name that does not equal this module's name lets the search
                            // go on to the next listed device and module.
                            if (deviceName.Contains("DoIP"))
                            {
                                if (module.VendorModuleName.Equals(deviceName))
                                {
                                    this._mvciModule = Entry;
                                    this._moduleData = module;
                                    // The status is forced to available so that the switch in
                                    // OpenDevice(string) attempts a connect.
                                    this._moduleData.ModuleStatus = T_PDU_STATUS.PDU_MODST_AVAIL;
                                    _logger.Trace("DevicInfo.DeviceModuleName: " + DevicInfo.DeviceModuleName);
                                    return;
                                }
                            }
                            else
                            {
                                // For non-DoIP names the first listed module is taken and the
                                // method returns at once.
                                this._mvciModule = Entry;
                                this._moduleData = module;
                                this._moduleData.ModuleStatus = T_PDU_STATUS.PDU_MODST_AVAIL;
                                _logger.Trace("DevicInfo.DeviceModuleName: " + DevicInfo.DeviceModuleName);
                                return;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Opens the device
        /// </summary>
        /// <returns> TeldarelResult of operation </returns>
        public override TeldarelResult OpenDevice(string deviceName)
        {
            //Try to match the device if device in error or mvci is null (i.e. devicelist has changed.)
            if (this.DeviceInError || this._mvciModule == null)
            {
                // Unlike the parameterless overload, matching is driven by the caller's name
                // through MatchDevice rather than by this device's identification.
                MatchDevice(deviceName);
                // An empty name is logged when no module has been matched.
                _logger.Trace("MatchDevice.DeviceModuleName: " + (_moduleData != null ? _moduleData.VendorModuleName : string.Empty));
                //reset DeviceInError flag.
                if (this._mvciModule != null || this._moduleData != null)
                {
                    this.DeviceInError = false;
                }
                // For DoIP names, a found module whose name differs from the requested name is
                // rejected before any connect. Non-DoIP names skip this check.
                if(deviceName.Contains("DoIP"))
                {
                    if(this._mvciModule != null && this._moduleData != null)
                    {
                        if (!_moduleData.VendorModuleName.Equals(deviceName))
                        {
                            _logger.Error("Device not match. Please check it.");
                            return new TeldarelResult(new Exception("Device not match"), ExceptionClassification.HardwareFault, ExceptionNumber.GeneralHardwareFault, "", "");
                        }
                    }
                }
            }
            else
            {
                // As in the other overload, a closed device is reset to available status before
                // the status switch.
                if (!this.DeviceOpen)
                {
                    this._moduleData.ModuleStatus = T_PDU_STATUS.PDU_MODST_AVAIL;
                }
            }
            _logger.Trace("OpenDevice called against device [{0}]", this.DeviceIdentification.DeviceFriendlyName);
            TeldarelResult retVal = new TeldarelResult();

            T_PDU_ERROR error = T_PDU_ERROR.PDU_STATUS_NOERROR;

            // Already-open and in-error devices return here, before the library Construct call
            // below.
            if (this.DeviceOpen)
            {
                _logger.Trace("Device already opened.");
                return new TeldarelResult();
            }
            else if (this.DeviceInError)
            {
                _logger.Error("Device In error. Please reset it.");
                return new TeldarelResult(new Exception("Device in error"), ExceptionClassification.HardwareFault, ExceptionNumber.GeneralHardwareFault, "", "");
            }
            // Construct is called on the library each time this overload gets past the open and
            // error checks, before the status switch. The parameterless overload does not call it.
            // error is reassigned by the calls that follow, so this status does not decide the
            // outcome.
            error = _mvciModule.PduLibraryFunctions.Construct();
            {
                // From here the steps match the parameterless overload: status switch, DoIP
                // preamble, connect of this module, then version data. Here the preamble has no
                // pause before the switch-state IoCtl.
                switch (this._moduleData.ModuleStatus)
                {
                    case T_PDU_STATUS.PDU_MODST_AVAIL:

                        _logger.Trace("Module is available for use - trying to connect...");
                        // Same two-module DoIP preamble as in the parameterless overload. The
                        // first listed module gets the connect, the switch command and the
                        // identification request.
                        if (_moduleData.VendorModuleName == "MVCI_ISO_13400_DoIP_Vehicle")
                        {
                            List<ModuleData> moduleList = null;
                            error = _mvciModule.PduLibraryFunctions.GetModuleIds(out moduleList);
                            if (moduleList.Count == 2)
                            {
                                error = this._mvciModule.PduLibraryFunctions.ModuleConnect(moduleList[0].ModuleHandle);
                                try
                                {
                                    #region set eth switch state
                                    uint idSetEthSwithState = 0;
                                    error = _mvciModule.PduLibraryFunctions.GetObjectId(T_PDU_OBJT.PDU_OBJT_IO_CTRL, "PDU_IOCTL_SET_ETH_SWITCH_STATE", out idSetEthSwithState);
                                    if (error != T_PDU_ERROR.PDU_STATUS_NOERROR)
                                    {
                                    }
                                    PDU_IO_ETH_SWITCH_STATE_DATA ethState = new PDU_IO_ETH_SWITCH_STATE_DATA() { EthernetSenseState = 1, EthernetActPinNumber = 8 };
                                    IoCtrlData pInData_Fid = new IoCtrlData(T_PDU_IT.PDU_IT_ETH_SWITCH_STATE, ethState);
                                    IoCtrlData pOutData_Fid = null;
                                    error = _mvciModule.PduLibraryFunctions.IoCtl(moduleList[0].ModuleHandle, 0xFFFFFFFF, idSetEthSwithState, pInData_Fid, out pOutData_Fid);
                                    if (error != T_PDU_ERROR.PDU_STATUS_NOERROR)
                                    {
                                    }
                                    #endregion
                                }
                                catch (Exception)
                                {
                                }
                                Thread.Sleep(500);
                                try
                                {
                                    #region vehicle id request
                                    uint idVehicleIdRequest = 0;
                                    error = _mvciModule.PduLibraryFunctions.GetObjectId(T_PDU_OBJT.PDU_OBJT_IO_CTRL, "PDU_IOCTL_VEHICLE_ID_REQUEST", out idVehicleIdRequest);
                                    if (error != T_PDU_ERROR.PDU_STATUS_NOERROR)
                                    {
                                    }
                                    IoCtrlData pOutData_VehicleIdRequest = null;
                                    PDU_IP_ADDR_INFO data_VehicleDiscoveryIp = new PDU_IP_ADDR_INFO();
                                    data_VehicleDiscoveryIp.IpVersion = 4;
                                    int[] ipv = new int[data_VehicleDiscoveryIp.IpVersion];
                                    if (data_VehicleDiscoveryIp.IpVersion == 4)
                                    {
                                        ipv[0] = 0;
                                        ipv[1] = 0;
                                        ipv[2] = 0;
                                        ipv[3] = 0;
                                        data_VehicleDiscoveryIp.pAddress = Marshal.AllocHGlobal((IntPtr)(Marshal.SizeOf(typeof(int)) * data_VehicleDiscoveryIp.IpVersion));
                                        Marshal.Copy(ipv, 0, data_VehicleDiscoveryIp.pAddress, (int)data_VehicleDiscoveryIp.IpVersion);
                                    }
                                    else
                                    {

                                    }
                                    PDU_IO_VEHICLE_ID_REQUEST_DATA data_VehicleIdRequest = new PDU_IO_VEHICLE_ID_REQUEST_DATA()
                                    {
                                        PreselectionMode = 0x00, // veh id and selectors 
                                        PreselectionValue = IntPtr.Zero, // veh id and selectors          
                                        ////   CombinationMode veh. id and selectors   
                                        CombinationMode = 0x01,// 0x01 and 0x03   
                                        VehicleDiscoveryTime = 5000, // milliseconds  
                                        NumDestinationAddresses = 0x00, // vehicle identification ip addresses 
                                    };
                                    data_VehicleIdRequest.pDestinationAddresses = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(PDU_IP_ADDR_INFO)));
                                    Marshal.StructureToPtr(data_VehicleDiscoveryIp, data_VehicleIdRequest.pDestinationAddresses, false);
                                    IoCtrlData pInData_VehicleIdRequest = new IoCtrlData(T_PDU_IT.PDU_IT_IO_VEHICLE_ID_REQUEST, data_VehicleIdRequest);
                                    error = _mvciModule.PduLibraryFunctions.IoCtl(moduleList[0].ModuleHandle, 0xFFFFFFFF, idVehicleIdRequest, pInData_VehicleIdRequest, out pOutData_VehicleIdRequest);
                                    if (error != T_PDU_ERROR.PDU_STATUS_NOERROR)
                                    {
                                    }
                                    #endregion
                                }
                                catch (Exception)
                                {
                                }
                                Thread.Sleep(500);
                            }
                        }
                        // As in the other overload, only this connect sets DeviceOpen, DeviceID
                        // and an empty channel list.
                        error = this._mvciModule.PduLibraryFunctions.ModuleConnect(this._moduleData.ModuleHandle);
                        if (error == T_PDU_ERROR.PDU_STATUS_NOERROR)
                        {
                            this.DeviceOpen = true;
                            this.DeviceID = this._moduleData.ModuleHandle;
                            this._channelIdInUse = new List<uint>();
                        }

                        break;

                    case T_PDU_STATUS.PDU_MODST_NOT_AVAIL:
                        _logger.Trace("Module is not available for use");
                        return new TeldarelResult(new Exception("Module not available"), ExceptionClassification.HardwareFault, ExceptionNumber.GeneralHardwareFault, "Module Not Available for Use", this._moduleData.ModuleStatus.ToString());
                    case T_PDU_STATUS.PDU_MODST_NOT_READY:
                        _logger.Trace("Module is not ready for use. Please wait a while and retry");
                        return new TeldarelResult(new Exception("Module not ready"), ExceptionClassification.HardwareFault, ExceptionNumber.GeneralHardwareFault, "Module Not Ready for Use", this._moduleData.ModuleStatus.ToString());
                    // Any other status logs and falls through, so the method returns success with
                    // DeviceOpen still false.
                    default:
                        _logger.Trace("Module is already in use. Module status [" + this._moduleData.ModuleStatus.ToString() + "]");
                        break;
                }
                try
                {
                    // Version data and connection type are derived exactly as in the parameterless
                    // overload, and exceptions become a hardware fault.
                    if (this.DeviceOpen)//now, get the version data...
                    {
                        _logger.Trace("Device is open.  Getting version information...");
                        PDU_VERSION_DATA pduVersionData = new PDU_VERSION_DATA();
                        error = _mvciModule.PduLibraryFunctions.GetVersion(this._moduleData.ModuleHandle, ref pduVersionData);
                        this._versionData = new VersionData(pduVersionData);
                        this.SerialNumber = this._versionData.HwSerialNumber;
                        if (_moduleData.VendorAdditionalInfo != null)
                        {
                            string connectInfo = _moduleData.VendorAdditionalInfo.ToString();
                            connectType = "Auto";
                            if (connectInfo.Contains("Wireless"))
                            {
                                connectType = "Wireless";
                            }
                            if (connectInfo.Contains("USB"))
                            {
                                connectType = "USB";
                            }
                            if (connectInfo.Contains("Ethernet"))
                            {
                                connectType = "LAN";
                            }
                        }
                    }
                    return new TeldarelResult();
                }
                catch (Exception ex)
                {
                    _logger.Error(ex.Message);
                    return new TeldarelResult(ex, ExceptionClassification.HardwareFault, ExceptionNumber.GeneralHardwareFault, "", "");

                }
            }

        }


        /// <summary>
        /// Closes the device (Vci) instance.
        /// Closes all channels relating to this instance.
        /// </summary>
        /// <returns> List of TELDAREL results </returns>
        public override TeldarelResult CloseDevice()
        {
            T_PDU_ERROR error = T_PDU_ERROR.PDU_STATUS_NOERROR;
            TeldarelResult retVal = new TeldarelResult();
            // The channel list is cleared before any hardware call. Even a failed close therefore
            // leaves no ids that CheckForValidChannelId would accept.
            _channelIdInUse.Clear();
            try
            {
                _logger.Trace("CloseDevice called against device [{0}]", this.DeviceIdentification.DeviceFriendlyName);
                // A disconnect failure marks the device in error and produces a failure result.
                // The method still continues with the DoIP cleanup and clears DeviceOpen.
                error = this._mvciModule.PduLibraryFunctions.ModuleDisconnect(this._moduleData.ModuleHandle);
                if (error != T_PDU_ERROR.PDU_STATUS_NOERROR)
                {
                    this.DeviceInError = true;
                    _logger.Error("Unable to close device. Status = {0}", error.ToString());
                    retVal = new TeldarelResult(null, ExceptionClassification.HardwareFault, ExceptionNumber.GeneralKernelError,
                                            "Close Pdu device error", error.ToString());
                }
                else
                {
                    // A clean disconnect clears any earlier error, so the next OpenDevice takes
                    // the normal path instead of rematching.
                    this.DeviceInError = false;
                }

                #region Disconnect base module of the DoIP module pair
                // This mirrors the DoIP preamble of OpenDevice. When the library lists exactly two
                // modules, the first one, connected during open, is disconnected too, and a
                // failure there is only logged.
                if (_moduleData.VendorModuleName == "MVCI_ISO_13400_DoIP_Vehicle")
                {
                    List<ModuleData> moduleList = null;
                    error = _mvciModule.PduLibraryFunctions.GetModuleIds(out moduleList);
                    if (error != T_PDU_ERROR.PDU_STATUS_NOERROR)
                    {
                        _logger.Error("Unable to ges devices");
                    }
                    if (moduleList.Count == 2)
                    {
                        error = this._mvciModule.PduLibraryFunctions.ModuleDisconnect(moduleList[0].ModuleHandle);
                        if (error != T_PDU_ERROR.PDU_STATUS_NOERROR)
                        {
                            _logger.Error("Unable to close base device 1");
                        }
                    }
                }
                #endregion
                // DeviceOpen is cleared whatever the disconnect returned, so a later OpenDevice
                // goes through the connect path again.
                this.DeviceOpen = false;
                // When IsPDUDestructed is set, the library instance is torn down with Destruct.
                if(IsPDUDestructed)
                {
                    error = _mvciModule.PduLibraryFunctions.Destruct();
                    if(error == T_PDU_ERROR.PDU_STATUS_NOERROR)
                    {
                        // Only a successful Destruct clears the device registry and nulls
                        // _mvciModule. That forces the next OpenDevice call into its rematch
                        // branch.
                        PduDevices.Instance.Clear();
                        _mvciModule = null;
                    }
                }

            }
            catch (Exception ex)
            {
                // Any exception marks the device in error and is returned as a hardware fault;
                // DeviceOpen keeps its value if the exception came before it was cleared.
                this.DeviceInError = true;
                _logger.Error(ex.Message);
                retVal = new TeldarelResult(ex, ExceptionClassification.HardwareFault, ExceptionNumber.GeneralHardwareFault,
                    "Close Pdu device error", "");
            }
            return retVal;
        }

        /// <summary>
        /// Perform custom device function
        /// </summary>
        /// <param name="request">Input request</param>
        /// <param name="response">Output response</param>
        /// <returns>TELDAREL Result</returns>
        public override TeldarelResult CustomDeviceFunction(object request, out object response)
        {
            // No custom functions exist for this device: the response is always null and the
            // result always success.
            response = null;
            return new TeldarelResult(); ;
        }

        /// <summary>
        /// Feedback events are accepted and ignored.
        /// </summary>
        public override void OnDeviceFeedback(FeedbackEventArgs e)
        {
        }

        /// <summary>
        /// Received-data events are ignored. Data arrives here only through the polling in Receive.
        /// </summary>
        public override void OnReceivedData(ReceivedDataEventArgs e)
        {
        }
        #endregion
        #region ComLogicalLink Control
        /// <summary>
        /// Disable firmware hardware handling the tester present message by setting
        /// CP_TesterPresentHandling to 0x00 
        /// </summary>
        /// <param name="channel">The channel used in setting the comms param.</param>
        /// <returns>TeldarelResult</returns>
        private TeldarelResult DisableHardwareTPMode(LogicalLinkPort channel)
        {
            // Writes the single comparam CP_TesterPresentHandling with value 0 on the channel's
            // link. SetPduComParam calls this method when firmware tester-present handling is not
            // requested or keep-awake is enabled.
            TeldarelResult resResult = new TeldarelResult();
            try
            {
                T_PDU_ERROR error = T_PDU_ERROR.PDU_STATUS_NOERROR;
                string key = "CP_TesterPresentHandling";
                // The parameter class comes from PduComParamInfo's table for this name, the same
                // lookup the other comparam methods use.
                T_PDU_PC valueOfType = PduComParamInfo.GetParamClass(key);
                uint valueOfComParam = 0x00;
                uint objId = 0;
                // Get Obj-id
                error = _mvciModule.PduLibraryFunctions.GetObjectId(T_PDU_OBJT.PDU_OBJT_COMPARAM, key, out objId);
                // A failed object-id lookup returns at once without touching the link, and the
                // library status goes into the result.
                if (error != T_PDU_ERROR.PDU_STATUS_NOERROR)
                {
                    _logger.Error("Set Config error! Can't Set ComParam [{0}]", key);
                    return new TeldarelResult(new Exception("Failed to DisableHardwareTPMode!"), ExceptionClassification.HardwareFault,
                                    ExceptionNumber.GeneralKernelError, error.ToString(), "");
                }
                ComParam comParam = new ComParam(key, objId, valueOfType, valueOfComParam);
                // The channel must have a link id from ConnectChannel. A missing id throws on
                // .Value, and the catch below turns that into a Critical result.
                error = _mvciModule.PduLibraryFunctions.SetComParam(_moduleData.ModuleHandle,
                                                                     (uint)channel.LinkLayerId.Value, comParam);
                if (error != T_PDU_ERROR.PDU_STATUS_NOERROR)
                {
                    _logger.Error("Failed to set ComPram [{0}]! Status = {1}", key, error.ToString());
                    return new TeldarelResult(new Exception("Failed to SetComPram!"), ExceptionClassification.HardwareFault,
                                    ExceptionNumber.GeneralKernelError, error.ToString(), "");
                }
                return resResult;
            }
            catch (Exception ex)
            {
                return new TeldarelResult(new TeldarelException(ex, ExceptionClassification.Critical,
                                                          ExceptionNumber.GeneralKernelError,
                                                          "PduCommsDevice.DisableHardwareTPMode()",
                                                          ex.Message));
            }
        }

        /// <summary>
        /// Set the configuration settings for the hardware - these are the PduComParams.
        /// </summary>
        /// <param name="channel">The channel used in setting the comms param.</param>
        /// <param name="config">The configuration data to be set.</param>
        /// <returns>TeldarelResult</returns>
        public override TeldarelResult SetConfig(LogicalLinkPort channel, DeviceConfigParameter[] config)
        {
            // Array-based configuration is accepted but not applied. The dictionary-based
            // SetPduComParam and UpdateConfig overloads do the writing.
            return new TeldarelResult();
        }
        /// <summary>
        /// Set the configuration settings for the hardware - these are the PduComParams.
        /// </summary>
        /// <param name="channel">The channel used in setting the comms param.</param>
        /// <param name="comParams">The configuration data to be set.</param>
        /// <returns>TeldarelResult</returns>
        protected internal TeldarelResult SetPduTesterPresentParam(LogicalLinkPort channel, Dictionary<string, string> comParams)
        {
            // Applies only the comparams of class TESTER_PRESENT from the dictionary, with one
            // SetComParam per key in enumeration order; every other class falls to the empty
            // default branch. The first SetComParam failure returns an error and leaves parameters
            // written before it in place.
            _logger.Trace("Trying set Tester_Present Parameter...");
            TeldarelResult resResult = new TeldarelResult();
            try
            {
                T_PDU_ERROR error = T_PDU_ERROR.PDU_STATUS_NOERROR;
                foreach (string key in comParams.Keys)
                {
                    // The class decides which keys this method writes. The same dictionary may
                    // contain parameters meant for SetPduComParam or SetUniqueRespId.
                    T_PDU_PC paramClass = PduComParamInfo.GetParamClass(key);
                    switch (paramClass)
                    {
                        case T_PDU_PC.PDU_PC_TESTER_PRESENT:
                            uint objId = 0;
                            // Get Obj-id
                            error = _mvciModule.PduLibraryFunctions.GetObjectId(T_PDU_OBJT.PDU_OBJT_COMPARAM, key, out objId);
                            // If the name has no object id, this break leaves the class switch,
                            // and the loop continues with the next key.
                            if (error != T_PDU_ERROR.PDU_STATUS_NOERROR)
                            {
                                _logger.Error("Set Config error! Can't Set ComParam [{0}]. Status = {1}", key, error.ToString());
                                break;
                            }
                            ComParam comParam = null;
                            // The value string is parsed according to the parameter type from
                            // PduComParamInfo: plain unsigned 32-bit, byte field, long field or
                            // struct field. The field types use space-separated tokens.
                            T_PDU_PT tempPduParamType = PduComParamInfo.GetParamType(key);
                            switch (tempPduParamType)
                            {
                                case T_PDU_PT.PDU_PT_UNUM32:
                                // UNUM32 values are converted from the whole string with
                                // ConvertUtil.ToUInt32.
                                uint uint32Val = ConvertUtil.ToUInt32(comParams[key]);
                                comParam = new ComParam(key, objId, paramClass, uint32Val);
                                break;
                            case T_PDU_PT.PDU_PT_BYTEFIELD:
                                string byteValStr = comParams[key];
                                // Byte field layout: bit length, byte count, then that many byte
                                // tokens. Example: four tokens with a count of 2 pass, since 4 − 2
                                // = 2, and the last two tokens become the two bytes.
                                string[] byteFieldParts = byteValStr.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                                // Fewer than three tokens cannot hold the two header values plus
                                // one byte, so such input is logged and no ComParam is built.
                                if (byteFieldParts.Length >= 3)
                                {
                                    uint bitLength = ConvertUtil.ToUInt32(byteFieldParts[0]);
                                    uint byteCount = ConvertUtil.ToUInt32(byteFieldParts[1]);
                                    // The declared count must equal the number of tokens after the
                                    // two header tokens. Otherwise the mismatch is logged and no
                                    // ComParam is built.
                                    if (byteCount != (byteFieldParts.Length - 2))
                                    {
                                        _logger.Error("The actual data length of ComParam[{0}] is not equal with the input value!", key);
                                        break;
                                    }
                                    byte[] byteValues = new byte[byteCount];
                                    for (int i = 0; i < byteCount; i++)
                                    {
                                        // Value tokens start at index 2, right after bit length
                                        // and count.
                                        byteValues[i] = ConvertUtil.ToByte(byteFieldParts[i + 2]);
                                    }
                                    ByteFieldData byteField = new ByteFieldData(bitLength, byteCount, byteValues);
                                    comParam = new ComParam(key, objId, paramClass, byteField);
                                }
                                else
                                {
                                    _logger.Error("The input value of ComParam[{0}] is invalid!", key);
                                }
                                break;
                            case T_PDU_PT.PDU_PT_LONGFIELD:
                                string longValStr = comParams[key];
                                // Long fields use the same layout as byte fields, but each value
                                // token is converted to a 32-bit unsigned number.
                                string[] longFieldParts = longValStr.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                                if (longFieldParts.Length >= 3)
                                {
                                    uint bitLength = ConvertUtil.ToUInt32(longFieldParts[0]);
                                    uint longCount = ConvertUtil.ToUInt32(longFieldParts[1]);
                                    if (longCount != (longFieldParts.Length - 2))
                                    {
                                        _logger.Error("The actual data length of ComParam[{0}] is not equal with the input value!", key);
                                        break;
                                    }
                                    uint[] longValues = new uint[longCount];
                                    for (int i = 0; i < longCount; i++)
                                    {
                                        longValues[i] = ConvertUtil.ToUInt32(longFieldParts[i + 2]);
                                    }
                                    LongFieldData longField = new LongFieldData(bitLength, longCount, longValues);
                                    comParam = new ComParam(key, objId, paramClass, longField);
                                }
                                else
                                {
                                    _logger.Error("The input value of ComParam[{0}] is invalid!", key);
                                }
                                break;
                            case T_PDU_PT.PDU_PT_STRUCTFIELD:
                                string structValStr = comParams[key];
                                string[] structFieldParts = structValStr.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries); // structVal = {0x01, 8, 1, 0x55, 0x66, 0x01 ,0x11, 0x21, 0x31, 0x41};
                                // Struct field layout: struct type, size of one struct in bytes,
                                // struct count, then the values. At least 8 tokens are required,
                                // which is exactly three header tokens plus one session record.
                                if (structFieldParts.Length >= 8)
                                {
                                    uint structType = ConvertUtil.ToUInt32(structFieldParts[0]);
                                    uint sizeOfStructByte = ConvertUtil.ToUInt32(structFieldParts[1]);
                                    uint structCount = ConvertUtil.ToUInt32(structFieldParts[2]);
                                    switch (structType)
                                    {
                                        case 1://session 
                                            // Session timing records take 5 tokens each, so the
                                            // count is the remaining tokens divided by 5 with
                                            // integer division. Example: 13 tokens give (13 − 3) /
                                            // 5 = 2 records, and 12 tokens give 1; the result must
                                            // equal the declared count.
                                            uint sessionCount = (uint)((structFieldParts.Length - 3) / 5);
                                            if (structCount != sessionCount)
                                            {
                                                _logger.Error("The input value of ComParam[{0}] is invalid!", key);
                                            }
                                            else
                                            {
                                                PDU_PARAM_STRUCT_SESS_TIMING[] arraySeStruct = new PDU_PARAM_STRUCT_SESS_TIMING[structCount];
                                                for (int i = 0; i < structCount; i++)
                                                {
                                                    // Record i starts at token 3 + i × 5. It holds the
                                                    // session number as 16-bit, then the P2Max high and
                                                    // low bytes, then the P2Star high and low bytes.
                                                    arraySeStruct[i].session = ConvertUtil.ToUInt16(structFieldParts[3 + i * 5]);
                                                    arraySeStruct[i].P2Max_high = ConvertUtil.ToByte(structFieldParts[3 + i * 5 + 1]);
                                                    arraySeStruct[i].P2Max_low = ConvertUtil.ToByte(structFieldParts[3 + i * 5 + 2]);
                                                    arraySeStruct[i].P2Star_high = ConvertUtil.ToByte(structFieldParts[3 + i * 5 + 3]);
                                                    arraySeStruct[i].P2Star_low = ConvertUtil.ToByte(structFieldParts[3 + i * 5 + 4]);
                                                }
                                                // The size token is passed on unchanged. Only the
                                                // record count is checked against the number of
                                                // tokens.
                                                StructFieldData structField = new StructFieldData(sizeOfStructByte, structCount, arraySeStruct);
                                                comParam = new ComParam(key, objId, paramClass, structField);
                                            }
                                            break;
                                        case 2://access timing
                                            // Access timing records take 6 tokens each. One record
                                            // therefore needs 9 tokens; with exactly 8, (8 − 3) /
                                            // 6 is 0, which is accepted only if the declared count
                                            // is 0.
                                            uint accessTimingCount = (uint)((structFieldParts.Length - 3) / 6);
                                            if (structCount != accessTimingCount)
                                            {
                                                _logger.Error("The input value of ComParam[{0}] is invalid!", key);
                                            }
                                            else
                                            {
                                                PDU_PARAM_STRUCT_ACCESS_TIMING[] arrayAccStruct = new PDU_PARAM_STRUCT_ACCESS_TIMING[structCount];
                                                for (int i = 0; i < structCount; i++)
                                                {
                                                    // Record i starts at token 3 + i × 6 and fills
                                                    // P2Min, P2Max, P3Min, P3Max, P4Min and TimingSet,
                                                    // each as one byte.
                                                    arrayAccStruct[i].P2Min = ConvertUtil.ToByte(structFieldParts[3 + i * 6]);
                                                    arrayAccStruct[i].P2Max = ConvertUtil.ToByte(structFieldParts[3 + i * 6 + 1]);
                                                    arrayAccStruct[i].P3Min = ConvertUtil.ToByte(structFieldParts[3 + i * 6 + 2]);
                                                    arrayAccStruct[i].P3Max = ConvertUtil.ToByte(structFieldParts[3 + i * 6 + 3]);
                                                    arrayAccStruct[i].P4Min = ConvertUtil.ToByte(structFieldParts[3 + i * 6 + 4]);
                                                    arrayAccStruct[i].TimingSet = ConvertUtil.ToByte(structFieldParts[3 + i * 6 + 5]);
                                                }
                                                StructFieldData structField = new StructFieldData(sizeOfStructByte, structCount, arrayAccStruct);
                                                comParam = new ComParam(key, objId, paramClass, structField);
                                            }
                                            break;
                                        // Struct types other than 1 (session) and 2 (access
                                        // timing) are logged as invalid, and no ComParam is built.
                                        default:
                                            _logger.Error("The input struct type of ComParam[{0}] is invalid!", key);
                                            break;
                                    }
                                }
                                else
                                {
                                    _logger.Error("The input value of ComParam[{0}] is invalid!", key);
                                }
                                break;
                            default:
                                _logger.Error("Invalid ComParamType[{0}] of [{1}]", tempPduParamType.ToString(), key);
                                break;
                        }
                        // SetComParam runs for every TESTER_PRESENT key whose object id was found.
                        // A non-success status returns immediately with the library status in the
                        // result.
                        error = _mvciModule.PduLibraryFunctions.SetComParam(_moduleData.ModuleHandle, (uint)channel.LinkLayerId.Value, comParam);
                        if (error != T_PDU_ERROR.PDU_STATUS_NOERROR)
                        {
                            _logger.Error("Failed to set ComPram [{0}]! Status = {1}", key, error.ToString());
                            return new TeldarelResult(new Exception("Failed to SetComPram!"), ExceptionClassification.HardwareFault,
                                            ExceptionNumber.GeneralKernelError, error.ToString(), "");
                        }
                        if (error == T_PDU_ERROR.PDU_STATUS_NOERROR)
                        {
                            _logger.Trace(comParam.ComParamName + "," + comParam.DataOfUint.ToString());
                        }
                        break;
                        default:
                            break;
                    }
                }
                _logger.Trace("Set Tester_Present Parameter success");
                return resResult;
            }
            catch (Exception ex)
            {
                return new TeldarelResult(new TeldarelException(ex, ExceptionClassification.Critical,
                                                          ExceptionNumber.GeneralKernelError,
                                                          "PduCommsDevice.SetConfig()",
                                                          ex.Message));
            }
        }
        /// <summary>
        /// Applies every comparam except those of class TESTER_PRESENT and UNIQUE_ID, parsing
        /// values exactly as SetPduTesterPresentParam does, and then decides tester-present
        /// handling. A failing SetComParam stops the method with an error before that final step.
        /// </summary>
        protected internal TeldarelResult SetPduComParam(LogicalLinkPort channel, Dictionary<string, string> comParams)
        {
            _logger.Trace("Tyr to set Pdu ComParam");
            TeldarelResult resResult = new TeldarelResult();

            try
            {
                T_PDU_ERROR error = T_PDU_ERROR.PDU_STATUS_NOERROR;
                foreach (string key in comParams.Keys)
                {
                    T_PDU_PC paramClass = PduComParamInfo.GetParamClass(key);
                    switch (paramClass)
                    {
                        // Tester-present parameters are left for the final step and unique-id
                        // parameters for SetUniqueRespId, so both classes are skipped here.
                        case T_PDU_PC.PDU_PC_TESTER_PRESENT:
                            break;
                        case T_PDU_PC.PDU_PC_UNIQUE_ID:
                            break;
                        default:
                            uint objId = 0;
                            // Get Obj-id
                            error = _mvciModule.PduLibraryFunctions.GetObjectId(T_PDU_OBJT.PDU_OBJT_COMPARAM, key, out objId);
                            // A name without an object id is skipped, and the loop continues with
                            // the next key.
                            if (error != T_PDU_ERROR.PDU_STATUS_NOERROR)
                            {
                                _logger.Error("Set Config error! Can't Set ComParam [{0}]. Status = {1}", key, error.ToString());
                                break;
                            }
                            ComParam comParam = null;

                            T_PDU_PT tempPduParamType = PduComParamInfo.GetParamType(key);
                            switch (tempPduParamType)
                            {
                                case T_PDU_PT.PDU_PT_UNUM32:
                                    // Each remaining key is parsed by the type switch below, using
                                    // the same token layouts as the tester-present method.
                                    uint uint32Val = ConvertUtil.ToUInt32(comParams[key]);
                                    comParam = new ComParam(key, objId, paramClass, uint32Val);
                                    break;
                                case T_PDU_PT.PDU_PT_BYTEFIELD:
                                    string byteValStr = comParams[key];
                                    string[] byteFieldParts = byteValStr.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                                    if (byteFieldParts.Length >= 3)
                                    {
                                        uint bitLength = ConvertUtil.ToUInt32(byteFieldParts[0]);
                                        uint byteCount = ConvertUtil.ToUInt32(byteFieldParts[1]);
                                        if (byteCount != (byteFieldParts.Length - 2))
                                        {
                                            _logger.Error("The actual data length of ComParam[{0}] is not equal with the input value!", key);
                                            break;
                                        }
                                        byte[] byteValues = new byte[byteCount];
                                        for (int i = 0; i < byteCount; i++)
                                        {
                                            byteValues[i] = ConvertUtil.ToByte(byteFieldParts[i + 2]);
                                        }
                                        ByteFieldData byteField = new ByteFieldData(bitLength, byteCount, byteValues);
                                        comParam = new ComParam(key, objId, paramClass, byteField);
                                    }
                                    else
                                    {
                                        _logger.Error("The input value of ComParam[{0}] is invalid!", key);
                                    }

                                    break;
                                case T_PDU_PT.PDU_PT_LONGFIELD:
                                    string longValStr = comParams[key];
                                    string[] longFieldParts = longValStr.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                                    if (longFieldParts.Length >= 3)
                                    {
                                        uint bitLength = ConvertUtil.ToUInt32(longFieldParts[0]);
                                        uint longCount = ConvertUtil.ToUInt32(longFieldParts[1]);
                                        if (longCount != (longFieldParts.Length - 2))
                                        {
                                            _logger.Error("The actual data length of ComParam[{0}] is not equal with the input value!", key);
                                            break;
                                        }
                                        uint[] longValues = new uint[longCount];
                                        for (int i = 0; i < longCount; i++)
                                        {
                                            longValues[i] = ConvertUtil.ToUInt32(longFieldParts[i + 2]);
                                        }
                                        LongFieldData longField = new LongFieldData(bitLength, longCount, longValues);
                                        comParam = new ComParam(key, objId, paramClass, longField);
                                    }
                                    else
                                    {
                                        _logger.Error("The input value of ComParam[{0}] is invalid!", key);
                                    }
                                    break;
                                case T_PDU_PT.PDU_PT_STRUCTFIELD:
                                    string structValStr = comParams[key];
                                    string[] structFieldParts = structValStr.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries); // structVal = {0x01, 8, 1, 0x55, 0x66, 0x01 ,0x11, 0x21, 0x31, 0x41};
                                    if (structFieldParts.Length >= 8)
                                    {
                                        uint structType = ConvertUtil.ToUInt32(structFieldParts[0]);
                                        uint sizeOfStructByte = ConvertUtil.ToUInt32(structFieldParts[1]);
                                        uint structCount = ConvertUtil.ToUInt32(structFieldParts[2]);
                                        switch (structType)
                                        {
                                            case 1://session 
                                                uint sessionCount = (uint)((structFieldParts.Length - 3) / 5);
                                                if (structCount != sessionCount)
                                                {
                                                    _logger.Error("The input value of ComParam[{0}] is invalid!", key);
                                                }
                                                else
                                                {
                                                    PDU_PARAM_STRUCT_SESS_TIMING[] arraySeStruct = new PDU_PARAM_STRUCT_SESS_TIMING[structCount];
                                                    for (int i = 0; i < structCount; i++)
                                                    {
                                                        arraySeStruct[i].session = ConvertUtil.ToUInt16(structFieldParts[3 + i * 5]);
                                                        arraySeStruct[i].P2Max_high = ConvertUtil.ToByte(structFieldParts[3 + i * 5 + 1]);
                                                        arraySeStruct[i].P2Max_low = ConvertUtil.ToByte(structFieldParts[3 + i * 5 + 2]);
                                                        arraySeStruct[i].P2Star_high = ConvertUtil.ToByte(structFieldParts[3 + i * 5 + 3]);
                                                        arraySeStruct[i].P2Star_low = ConvertUtil.ToByte(structFieldParts[3 + i * 5 + 4]);
                                                    }
                                                    StructFieldData structField = new StructFieldData(sizeOfStructByte, structCount, arraySeStruct);
                                                    comParam = new ComParam(key, objId, paramClass, structField);
                                                }
                                                break;
                                            case 2://access timing
                                                uint accessTimingCount = (uint)((structFieldParts.Length - 3) / 6);
                                                if (structCount != accessTimingCount)
                                                {
                                                    _logger.Error("The input value of ComParam[{0}] is invalid!", key);
                                                }
                                                else
                                                {
                                                    PDU_PARAM_STRUCT_ACCESS_TIMING[] arrayAccStruct = new PDU_PARAM_STRUCT_ACCESS_TIMING[structCount];
                                                    for (int i = 0; i < structCount; i++)
                                                    {
                                                        arrayAccStruct[i].P2Min = ConvertUtil.ToByte(structFieldParts[3 + i * 6]);
                                                        arrayAccStruct[i].P2Max = ConvertUtil.ToByte(structFieldParts[3 + i * 6 + 1]);
                                                        arrayAccStruct[i].P3Min = ConvertUtil.ToByte(structFieldParts[3 + i * 6 + 2]);
                                                        arrayAccStruct[i].P3Max = ConvertUtil.ToByte(structFieldParts[3 + i * 6 + 3]);
                                                        arrayAccStruct[i].P4Min = ConvertUtil.ToByte(structFieldParts[3 + i * 6 + 4]);
                                                        arrayAccStruct[i].TimingSet = ConvertUtil.ToByte(structFieldParts[3 + i * 6 + 5]);
                                                    }
                                                    StructFieldData structField = new StructFieldData(sizeOfStructByte, structCount, arrayAccStruct);
                                                    comParam = new ComParam(key, objId, paramClass, structField);
                                                }
                                                break;
                                            default:
                                                _logger.Error("The input struct type of ComParam[{0}] is invalid!", key);
                                                break;
                                        }
                                    }
                                    else
                                    {
                                        _logger.Error("The input value of ComParam[{0}] is invalid!", key);
                                    }
                                    break;
                                default:
                                    _logger.Error("Invalid ComParamType[{0}] of [{1}]", tempPduParamType.ToString(), key);
                                    break;
                            }
                            // Writes the parsed parameter to the link. The first non-success
                            // status returns with that status as the result detail.
                            error = _mvciModule.PduLibraryFunctions.SetComParam(_moduleData.ModuleHandle, (uint)channel.LinkLayerId.Value, comParam);
                            if (error != T_PDU_ERROR.PDU_STATUS_NOERROR)
                            {
                                _logger.Error("Failed to set ComPram [{0}]! Status = {1}", key, error.ToString());
                                return new TeldarelResult(new Exception("Failed to SetComPram!"), ExceptionClassification.HardwareFault,
                                                ExceptionNumber.GeneralKernelError, error.ToString(), "");
                            }
                            if (error == T_PDU_ERROR.PDU_STATUS_NOERROR)
                            {
                                _logger.Trace(comParam.ComParamName + "," + comParam.DataOfUint.ToString());
                            }
                            break;
                    }
                }
                _logger.Trace("Set Pdu ComParam successfully...");

                // FirmwareTPHandling must equal 1 and KeepAwakeEnabled must be false for the
                // tester-present keys to be written. Any other combination disables firmware
                // handling instead.
                if (channel.FirmwareTPHandling == 1 && !channel.KeepAwakeEnabled)//设置TesterPresent 
                {
                    SetPduTesterPresentParam(channel, comParams);
                }
                else//disable TesterPresent
                {
                    // Only this branch replaces resResult, with the outcome of writing
                    // CP_TesterPresentHandling as 0.
                    resResult = DisableHardwareTPMode(channel);
                    _logger.Debug("Disable firmware handling TP success...");
                }
                return resResult;
            }
            catch (Exception ex)
            {
                return new TeldarelResult(new TeldarelException(ex, ExceptionClassification.Critical,
                                                          ExceptionNumber.GeneralKernelError,
                                                          "PduCommsDevice.SetConfig()",
                                                          ex.Message));
            }
        }

        /// <summary>
        /// Writes the same comparams as SetPduComParam, without the tester-present step. It then
        /// makes them effective on the running link with a PDU_COPT_UPDATEPARAM primitive and waits
        /// for its completion through Receive.
        /// </summary>
        protected internal TeldarelResult UpdateConfig(LogicalLinkPort channel, Dictionary<string, string> comParams)
        {
            _logger.Trace("Tyr to set Pdu ComParam");
            TeldarelResult resResult = new TeldarelResult();

            try
            {
                T_PDU_ERROR error = T_PDU_ERROR.PDU_STATUS_NOERROR;
                foreach (string key in comParams.Keys)
                {
                    T_PDU_PC paramClass = PduComParamInfo.GetParamClass(key);
                    switch (paramClass)
                    {
                        // Tester-present keys are skipped here with a debug entry, and unique-id
                        // keys silently.
                        case T_PDU_PC.PDU_PC_TESTER_PRESENT:
                            _logger.Debug("TESTER_PRESENT ComParam[{0}], skipped", key);
                            break;
                        case T_PDU_PC.PDU_PC_UNIQUE_ID:
                            break;
                        default:
                            uint objId = 0;
                            // Get Obj-id
                            error = _mvciModule.PduLibraryFunctions.GetObjectId(T_PDU_OBJT.PDU_OBJT_COMPARAM, key, out objId);
                            if (error != T_PDU_ERROR.PDU_STATUS_NOERROR)
                            {
                                _logger.Error("Set Config error! Can't Set ComParam [{0}]. Status = {1}", key, error.ToString());
                                break;
                            }
                            ComParam comParam = null;

                            T_PDU_PT tempPduParamType = PduComParamInfo.GetParamType(key);
                            switch (tempPduParamType)
                            {
                                case T_PDU_PT.PDU_PT_UNUM32:
                                    uint uint32Val = ConvertUtil.ToUInt32(comParams[key]);
                                    comParam = new ComParam(key, objId, paramClass, uint32Val);
                                    break;
                                case T_PDU_PT.PDU_PT_BYTEFIELD:
                                    string byteValStr = comParams[key];
                                    string[] byteFieldParts = byteValStr.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                                    if (byteFieldParts.Length >= 3)
                                    {
                                        uint bitLength = ConvertUtil.ToUInt32(byteFieldParts[0]);
                                        uint byteCount = ConvertUtil.ToUInt32(byteFieldParts[1]);
                                        if (byteCount != (byteFieldParts.Length - 2))
                                        {
                                            _logger.Error("The actual data length of ComParam[{0}] is not equal with the input value!", key);
                                            break;
                                        }
                                        byte[] byteValues = new byte[byteCount];
                                        for (int i = 0; i < byteCount; i++)
                                        {
                                            byteValues[i] = ConvertUtil.ToByte(byteFieldParts[i + 2]);
                                        }
                                        ByteFieldData byteField = new ByteFieldData(bitLength, byteCount, byteValues);
                                        comParam = new ComParam(key, objId, paramClass, byteField);
                                    }
                                    else
                                    {
                                        _logger.Error("The input value of ComParam[{0}] is invalid!", key);
                                    }

                                    break;
                                case T_PDU_PT.PDU_PT_LONGFIELD:
                                    string longValStr = comParams[key];
                                    string[] longFieldParts = longValStr.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                                    if (longFieldParts.Length >= 3)
                                    {
                                        uint bitLength = ConvertUtil.ToUInt32(longFieldParts[0]);
                                        uint longCount = ConvertUtil.ToUInt32(longFieldParts[1]);
                                        if (longCount != (longFieldParts.Length - 2))
                                        {
                                            _logger.Error("The actual data length of ComParam[{0}] is not equal with the input value!", key);
                                            break;
                                        }
                                        uint[] longValues = new uint[longCount];
                                        for (int i = 0; i < longCount; i++)
                                        {
                                            longValues[i] = ConvertUtil.ToUInt32(longFieldParts[i + 2]);
                                        }
                                        LongFieldData longField = new LongFieldData(bitLength, longCount, longValues);
                                        comParam = new ComParam(key, objId, paramClass, longField);
                                    }
                                    else
                                    {
                                        _logger.Error("The input value of ComParam[{0}] is invalid!", key);
                                    }
                                    break;
                                case T_PDU_PT.PDU_PT_STRUCTFIELD:
                                    string structValStr = comParams[key];
                                    string[] structFieldParts = structValStr.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries); // structVal = {0x01, 8, 1, 0x55, 0x66, 0x01 ,0x11, 0x21, 0x31, 0x41};
                                    if (structFieldParts.Length >= 8)
                                    {
                                        uint structType = ConvertUtil.ToUInt32(structFieldParts[0]);
                                        uint sizeOfStructByte = ConvertUtil.ToUInt32(structFieldParts[1]);
                                        uint structCount = ConvertUtil.ToUInt32(structFieldParts[2]);
                                        switch (structType)
                                        {
                                            case 1://session 
                                                uint sessionCount = (uint)((structFieldParts.Length - 3) / 5);
                                                if (structCount != sessionCount)
                                                {
                                                    _logger.Error("The input value of ComParam[{0}] is invalid!", key);
                                                }
                                                else
                                                {
                                                    PDU_PARAM_STRUCT_SESS_TIMING[] arraySeStruct = new PDU_PARAM_STRUCT_SESS_TIMING[structCount];
                                                    for (int i = 0; i < structCount; i++)
                                                    {
                                                        arraySeStruct[i].session = ConvertUtil.ToUInt16(structFieldParts[3 + i * 5]);
                                                        arraySeStruct[i].P2Max_high = ConvertUtil.ToByte(structFieldParts[3 + i * 5 + 1]);
                                                        arraySeStruct[i].P2Max_low = ConvertUtil.ToByte(structFieldParts[3 + i * 5 + 2]);
                                                        arraySeStruct[i].P2Star_high = ConvertUtil.ToByte(structFieldParts[3 + i * 5 + 3]);
                                                        arraySeStruct[i].P2Star_low = ConvertUtil.ToByte(structFieldParts[3 + i * 5 + 4]);
                                                    }
                                                    StructFieldData structField = new StructFieldData(sizeOfStructByte, structCount, arraySeStruct);
                                                    comParam = new ComParam(key, objId, paramClass, structField);
                                                }
                                                break;
                                            case 2://access timing
                                                uint accessTimingCount = (uint)((structFieldParts.Length - 3) / 6);
                                                if (structCount != accessTimingCount)
                                                {
                                                    _logger.Error("The input value of ComParam[{0}] is invalid!", key);
                                                }
                                                else
                                                {
                                                    PDU_PARAM_STRUCT_ACCESS_TIMING[] arrayAccStruct = new PDU_PARAM_STRUCT_ACCESS_TIMING[structCount];
                                                    for (int i = 0; i < structCount; i++)
                                                    {
                                                        arrayAccStruct[i].P2Min = ConvertUtil.ToByte(structFieldParts[3 + i * 6]);
                                                        arrayAccStruct[i].P2Max = ConvertUtil.ToByte(structFieldParts[3 + i * 6 + 1]);
                                                        arrayAccStruct[i].P3Min = ConvertUtil.ToByte(structFieldParts[3 + i * 6 + 2]);
                                                        arrayAccStruct[i].P3Max = ConvertUtil.ToByte(structFieldParts[3 + i * 6 + 3]);
                                                        arrayAccStruct[i].P4Min = ConvertUtil.ToByte(structFieldParts[3 + i * 6 + 4]);
                                                        arrayAccStruct[i].TimingSet = ConvertUtil.ToByte(structFieldParts[3 + i * 6 + 5]);
                                                    }
                                                    StructFieldData structField = new StructFieldData(sizeOfStructByte, structCount, arrayAccStruct);
                                                    comParam = new ComParam(key, objId, paramClass, structField);
                                                }
                                                break;
                                            default:
                                                _logger.Error("The input struct type of ComParam[{0}] is invalid!", key);
                                                break;
                                        }
                                    }
                                    else
                                    {
                                        _logger.Error("The input value of ComParam[{0}] is invalid!", key);
                                    }
                                    break;
                                default:
                                    _logger.Error("Invalid ComParamType[{0}] of [{1}]", tempPduParamType.ToString(), key);
                                    break;
                            }
                            error = _mvciModule.PduLibraryFunctions.SetComParam(_moduleData.ModuleHandle, (uint)channel.LinkLayerId.Value, comParam);
                            if (error != T_PDU_ERROR.PDU_STATUS_NOERROR)
                            {
                                _logger.Error("Failed to set ComPram [{0}]! Status = {1}", key, error.ToString());
                                return new TeldarelResult(new Exception("Failed to SetComPram!"), ExceptionClassification.HardwareFault,
                                                ExceptionNumber.GeneralKernelError, error.ToString(), "");
                            }
                            if (error == T_PDU_ERROR.PDU_STATUS_NOERROR)
                            {
                                _logger.Trace(comParam.ComParamName + "," + comParam.DataOfUint.ToString());
                            }
                            break;
                    }
                }

                // The update primitive carries no payload and a control block without expected
                // responses. Its completion is therefore seen only as events for its handle.
                uint copHandle = 0x00;
                CopCtrlData pCopCtrlData = new CopCtrlData(0x00, 0x00, 0x00, null, false, null);
                // The primitive runs on the channel's link, so it acts on the parameters just
                // written to that link.
                error = _mvciModule.PduLibraryFunctions.StartComPrimitive(_moduleData.ModuleHandle, (uint)channel.LinkLayerId.Value, T_PDU_COPT.PDU_COPT_UPDATEPARAM, null, pCopCtrlData, ref copHandle);
                if (error != T_PDU_ERROR.PDU_STATUS_NOERROR)
                {
                    resResult = new TeldarelResult(new Exception("Failed to update ComPram!"), ExceptionClassification.HardwareFault,
                                    ExceptionNumber.GeneralKernelError, error.ToString(), "");
                }
                // The handle is stored even when the start failed. In that case it is still 0, and
                // Receive is not called.
                channel.ExpectedCopHandle = copHandle;
                if (!resResult.ErrorOccurred)
                {
                    CommsMessage cpmresponse = null;
                    // Receive's result replaces resResult, so a timeout or an error event while
                    // waiting makes the whole update fail. The response message itself is
                    // discarded.
                    resResult = Receive(channel, out cpmresponse);
                }
                _logger.Trace("change Pdu ComParam permanently successfully...");
                return resResult;
            }
            catch (Exception ex)
            {
                return new TeldarelResult(new TeldarelException(ex, ExceptionClassification.Critical,
                                                          ExceptionNumber.GeneralKernelError,
                                                          "PduCommsDevice.SetConfig()",
                                                          ex.Message));
            }
        }


        /// <summary>
        /// Reading values of PduComParams defined as PDU_PT_UNIQUE_RESP_DATA.
        /// </summary>
        /// <param name="channel">The channel used in setting the comms param.</param>
        /// <param name="comParams">The unique response identifier.</param>
        /// <returns>TeldarelResult.</returns>
        protected internal TeldarelResult SetUniqueRespId(LogicalLinkPort channel, Dictionary<string, string> comParams)
        {
            // Collects every UNIQUE_ID class comparam from the dictionary into one ECU entry and
            // writes it as the link's unique response id table. Parameters of other classes are
            // ignored.
            TeldarelResult resResult = new TeldarelResult();
            try
            {
                T_PDU_ERROR error = T_PDU_ERROR.PDU_STATUS_NOERROR;
                // The list gathers the parameters first, because the table is written in a single
                // call after the loop.
                List<ComParam> tempComparamList = new List<ComParam>();
                foreach (string key in comParams.Keys)
                {
                    T_PDU_PC paramClass = PduComParamInfo.GetParamClass(key);
                    switch (paramClass)
                    {
                        case T_PDU_PC.PDU_PC_UNIQUE_ID:
                            uint objId = 0;
                            error = _mvciModule.PduLibraryFunctions.GetObjectId(T_PDU_OBJT.PDU_OBJT_COMPARAM, key, out objId);
                            if (error != T_PDU_ERROR.PDU_STATUS_NOERROR)
                            {
                                _logger.Error("SetUniqueRespId error! Can't get ComParam Id[{0}]", key);
                                // continue inside the switch moves straight to the next key, so
                                // names without an object id are left out of the table.
                                continue;
                            }
                            // Unique-id values are always parsed as 32-bit unsigned, whatever type
                            // PduComParamInfo lists for them.
                            uint valueOfUint32 = ConvertUtil.ToUInt32(comParams[key]);
                            ComParam comParam = new ComParam(key, objId, paramClass, valueOfUint32);
                            tempComparamList.Add(comParam);
                            break;
                    }
                }
                if (tempComparamList.Count > 0)
                {
                    // All collected parameters form a single EcuUniqueRespData, so the table
                    // written has exactly one entry.
                    EcuUniqueRespData uniqueEcuRespTemp = new EcuUniqueRespData(tempComparamList.ToArray());
                    List<EcuUniqueRespData> uniqueEcuResp = new List<EcuUniqueRespData>();
                    uniqueEcuResp.Add(uniqueEcuRespTemp);
                    error = _mvciModule.PduLibraryFunctions.SetUniqueRespIdTable(_moduleData.ModuleHandle,
                                                                                  (uint)channel.LinkLayerId.Value,
                                                                                  uniqueEcuResp);
                    // A table write failure is logged and returned as a hardware fault with the
                    // library status.
                    if (error != T_PDU_ERROR.PDU_STATUS_NOERROR)
                    {
                        _logger.Error("Failed to SetUniqueRespIdTable!");
                        resResult = new TeldarelResult(new Exception("Failed to SetUniqueRespIdTable!"), ExceptionClassification.HardwareFault,
                                        ExceptionNumber.GeneralKernelError, error.ToString(), "");
                    }
                }
                else
                {
                    // An empty collection is an error, except on J1939DataBroadcast endpoints,
                    // where a channel without unique-id parameters is accepted.
                    if (channel.PhysicalSettings.EndPointType != BusEndPointType.J1939DataBroadcast)
                    {
                        resResult = new TeldarelResult(new Exception("Failed to SetUniqueRespIdTable!"), ExceptionClassification.HardwareFault,
                                        ExceptionNumber.GeneralKernelError, "No PDU_PC_UNIQUE_ID ComParam", "");
                    }

                }

                return resResult;
            }
            catch (Exception ex)
            {
                _logger.Error("Exception occurred when SetUniqueRespId. Details:{0}", ex.Message);
                return new TeldarelResult(new TeldarelException(ex, ExceptionClassification.Critical,
                                                          ExceptionNumber.GeneralKernelError,
                                                          "PduCommsDevice.SetUniqueRespId()",
                                                          string.Empty));
            }
        }

        /// <summary>
        /// Reads the battery voltage of the connected device.
        /// </summary>
        /// <param name="isConnected">Indicates if the battery is connected to the ECU or not.</param>
        /// <param name="voltage">Battery voltage.</param>
        /// <param name="stateOfCharge">Vehicle battery state of charge.</param>
        /// <returns>TeldarelResult.</returns>
        public override TeldarelResult ReadBatteryVoltage(out bool isConnected, out decimal voltage, out VehicleBatteryStateOfCharge stateOfCharge)
        {
            // The outputs default to 0 V, connected and High. They keep these values if the IoCtl
            // returns no data or a reading of 0.
            voltage = 0.0M;
            isConnected = true;
            stateOfCharge = VehicleBatteryStateOfCharge.High;
            uint voltageMv = 0;
            T_PDU_ERROR error = T_PDU_ERROR.PDU_STATUS_NOERROR;

            try
            {
                uint id = 0;
                // The battery voltage is read with PDU_IOCTL_READ_VBATT at module level, not per
                // link, so no channel needs to exist.
                error = this._mvciModule.PduLibraryFunctions.GetObjectId(T_PDU_OBJT.PDU_OBJT_IO_CTRL, "PDU_IOCTL_READ_VBATT", out id);
                if (error != T_PDU_ERROR.PDU_STATUS_NOERROR)
                {
                    return new TeldarelResult(new Exception("Get IoCtlCommandId error"), ExceptionClassification.HardwareFault, ExceptionNumber.GeneralHardwareFault, "Can't get 'PDU_IOCTL_READ_VBATT' Id", "");
                }
                IoCtrlData vbattOutData = null;
                // No input data is sent. The command is addressed to this module with the all-ones
                // link value.
                error = this._mvciModule.PduLibraryFunctions.IoCtl(this._moduleData.ModuleHandle, 0xFFFFFFFF, id, null, out vbattOutData);
                if (error != T_PDU_ERROR.PDU_STATUS_NOERROR)
                {
                    return new TeldarelResult(new Exception("PDU READ_VBATT error"), ExceptionClassification.HardwareFault, ExceptionNumber.GeneralHardwareFault, error.ToString(), "");
                }
                // The reading arrives in UintValue and is treated as millivolts below.
                if (vbattOutData != null)
                {
                    voltageMv = vbattOutData.UintValue;
                }

            }
            catch (Exception ex)
            {
                return new TeldarelResult(ex, ExceptionClassification.HardwareFault, ExceptionNumber.GeneralHardwareFault, "ReadBatteryVoltage error", "");
            }
            // A zero reading skips the conversion, so the defaults set at the top are returned
            // with success.
            if (voltageMv != 0)
            {
                isConnected = true;
                // Millivolts become volts as a decimal: 12600 mV gives 12.6 V, which falls in the
                // 11 to 14 V range and yields High.
                voltage = voltageMv / 1000M;
                //From SAE J537 
                //States for Fully Charged, 75%, 50%, 25% & Discharged
                if (voltage < 5.0M)
                {
                    stateOfCharge = VehicleBatteryStateOfCharge.BelowMinimum;
                }
                else if (voltage > 5.0M && voltage < 9.0M)
                {
                    stateOfCharge = VehicleBatteryStateOfCharge.Low;
                }
                else if (voltage > 9.0M && voltage < 11.0M)
                {
                    stateOfCharge = VehicleBatteryStateOfCharge.Normal;
                }
                else if (voltage > 11.0M && voltage < 14.0M)
                {
                    stateOfCharge = VehicleBatteryStateOfCharge.High;
                }
                else if (voltage > 14.0M && voltage < 15.5M)
                {
                    stateOfCharge = VehicleBatteryStateOfCharge.AboveMaximum;
                }
                else
                {
                    // The ranges use strict comparisons. Readings of exactly 5, 9, 11 or 14 V, and
                    // any reading of 15.5 V or more, therefore end here as Unknown.
                    stateOfCharge = VehicleBatteryStateOfCharge.Unknown;
                }
            }
            return new TeldarelResult();
        }

        /// <summary>
        /// Read the serial number of device.
        /// </summary>
        /// <param name="serialNumber">Serial Number of current device</param>
        /// <returns>TELDAREL Result</returns>
        public override TeldarelResult ReadDeviceSerialNumber(out string serialNumber)
        {
            // The placeholder stays in the output whenever an error result is returned.
            serialNumber = "########";
            // Without cached version data, the module is connected just long enough to read the
            // version and is then disconnected. This path also works before OpenDevice.
            if (this._versionData == null)
            {
                T_PDU_ERROR error = T_PDU_ERROR.PDU_STATUS_NOERROR;
                // A connect failure returns at once, with nothing cached and the placeholder still
                // in serialNumber.
                error = this._mvciModule.PduLibraryFunctions.ModuleConnect(this._moduleData.ModuleHandle);
                if (error != T_PDU_ERROR.PDU_STATUS_NOERROR)
                {
                    return new TeldarelResult(new Exception("ModuleConnect error"), ExceptionClassification.HardwareFault, ExceptionNumber.GeneralHardwareFault, "Can't connect module", "");
                }
                PDU_VERSION_DATA pduVersionData = new PDU_VERSION_DATA();
                error = _mvciModule.PduLibraryFunctions.GetVersion(this._moduleData.ModuleHandle, ref pduVersionData);
                this._versionData = new VersionData(pduVersionData);
                // The version is cached before the disconnect. A disconnect failure therefore
                // still leaves _versionData set, and the next call returns the serial without
                // connecting.
                error = this._mvciModule.PduLibraryFunctions.ModuleDisconnect(this._moduleData.ModuleHandle);
                if (error != T_PDU_ERROR.PDU_STATUS_NOERROR)
                {
                    return new TeldarelResult(new Exception("ModuleDisconnect error"), ExceptionClassification.HardwareFault, ExceptionNumber.GeneralHardwareFault, "Can't disconnect module", "");
                }
            }
            // Any later call returns this cached serial without touching the hardware.
            serialNumber = this._versionData.HwSerialNumber;
            return new TeldarelResult();
        }

        /// <summary>
        /// Perform a wake up call to wake the ECU.  This is sometimes also known as a 'slow init' or 'fast init'.
        /// </summary>
        /// <param name="channel">Channel to be used in wakeup call</param>
        /// <param name="request">Wakeup request message.</param>
        /// <param name="response">Wakeup response - data returned in the response.</param>
        /// <returns>TELDAREL Result</returns>
        public override TeldarelResult FastInit(LogicalLinkPort channel, CommsMessage request, out CommsMessage response)
        {
            // No wake-up sequence is sent on this device. The response is null and the result
            // always success.
            response = null;
            return new TeldarelResult();
        }
        /// <summary>
        /// Clears the transmit queue and then the receive queue of one link with two IoCtl commands
        /// resolved by name. The first lookup or IoCtl failure returns at once, so a failed
        /// transmit clear leaves the receive queue untouched.
        /// </summary>
        public override TeldarelResult FlushBuffers(LogicalLinkPort channel)
        {
            T_PDU_ERROR error = T_PDU_ERROR.PDU_STATUS_NOERROR;
            try
            {
                uint id = 0;
                // Both command ids are resolved before either command is sent, so a missing name
                // stops the method before any queue is cleared.
                error = _mvciModule.PduLibraryFunctions.GetObjectId(T_PDU_OBJT.PDU_OBJT_IO_CTRL, "PDU_IOCTL_CLEAR_TX_QUEUE", out id);
                if (error != T_PDU_ERROR.PDU_STATUS_NOERROR)
                {
                    return new TeldarelResult(new Exception("Get IoCtlCommandId error"), ExceptionClassification.HardwareFault, ExceptionNumber.GeneralHardwareFault, "Can't get 'PDU_IOCTL_CLEAR_TX_QUEUE' Id", "");
                }

                uint clearrx = 0;
                error = _mvciModule.PduLibraryFunctions.GetObjectId(T_PDU_OBJT.PDU_OBJT_IO_CTRL, "PDU_IOCTL_CLEAR_RX_QUEUE", out clearrx);
                if (error != T_PDU_ERROR.PDU_STATUS_NOERROR)
                {
                    return new TeldarelResult(new Exception("Get IoCtlCommandId error"), ExceptionClassification.HardwareFault, ExceptionNumber.GeneralHardwareFault, "Can't get 'PDU_IOCTL_CLEAR_RX_QUEUE' Id", "");
                }

                IoCtrlData vbattOutData = null;
                // Unlike the module-level IoCtls, these commands target the channel's own link id,
                // which must have been set by ConnectChannel.
                error = this._mvciModule.PduLibraryFunctions.IoCtl(this._moduleData.ModuleHandle, (uint)channel.LinkLayerId.Value, id, null, out vbattOutData);
                if (error != T_PDU_ERROR.PDU_STATUS_NOERROR)
                {
                    return new TeldarelResult(new Exception("PDU CLEAR_TX error"), ExceptionClassification.HardwareFault, ExceptionNumber.GeneralHardwareFault, error.ToString(), "");
                }
                vbattOutData = null;
                error = this._mvciModule.PduLibraryFunctions.IoCtl(this._moduleData.ModuleHandle, (uint)channel.LinkLayerId.Value, clearrx, null, out vbattOutData);
                if (error != T_PDU_ERROR.PDU_STATUS_NOERROR)
                {
                    return new TeldarelResult(new Exception("PDU CLEAR_RX error"), ExceptionClassification.HardwareFault, ExceptionNumber.GeneralHardwareFault, error.ToString(), "");
                }
            }
            catch (Exception ex)
            {
                return new TeldarelResult(ex, ExceptionClassification.HardwareFault, ExceptionNumber.GeneralHardwareFault, "FlushBuffers error", "");
            }
            return new TeldarelResult();
        }

        /// <summary>
        /// Brings an existing ComLogicalLink online, then polls its status up to 20 times, 100 ms
        /// apart, until it reports PDU_CLLST_ONLINE.
        /// </summary>
        public override TeldarelResult Connect(LogicalLinkPort channel)
        {
            TeldarelResult retVal = new TeldarelResult();
            T_PDU_ERROR error = T_PDU_ERROR.PDU_STATUS_NOERROR;

            try
            {

                //Lets try it:
                error = _mvciModule.PduLibraryFunctions.Connect(_moduleData.ModuleHandle, (uint)channel.LinkLayerId.Value);

                // A link that the library reports as already connected counts as success without
                // any polling.
                if (error == T_PDU_ERROR.PDU_ERR_CLL_CONNECTED)
                {
                    _logger.Debug("ComLogicalLink[{0}] has already been physically connected", channel.LinkLayerId.ToString());
                    return new TeldarelResult();
                }

                _logger.Debug("Wait the status of ComLogicalLink change to PDU_CLLST_ONLINE");
                // The status variable starts with a module status value and is overwritten by the
                // first GetStatus call.
                T_PDU_STATUS p_status_Code = T_PDU_STATUS.PDU_MODST_AVAIL;
                uint timeStamp = 0;
                uint extraInfo = 0;

                // Loop as long as there is no error, waiting for transition to happen
                int timeLimit = 20;  // Loop at most 20 times with at most 0.1 second pause between each.
                // The loop runs only while every library call succeeds. A failing GetStatus ends
                // it with that error.
                while (error == T_PDU_ERROR.PDU_STATUS_NOERROR)
                {
                    timeLimit--;
                    error = _mvciModule.PduLibraryFunctions.GetStatus(_moduleData.ModuleHandle, (uint)channel.LinkLayerId.Value, 0xFFFFFFFF, ref p_status_Code , ref timeStamp, ref extraInfo);
                    _logger.Trace("Status code of CLL[{0}] = {1}", channel.LinkLayerId, p_status_Code.ToString());

                    // The loop ends on ONLINE, or when timeLimit reaches 0 at the 20th poll, after
                    // at least 1.9 s of sleep. Reaching the limit without an error code still
                    // gives success; only an error status makes the result fail.
                    if (p_status_Code == T_PDU_STATUS.PDU_CLLST_ONLINE || timeLimit <= 0 )
                        break;
                    Thread.Sleep(100);
                }
            }
            catch (Exception ex)
            {
                error = T_PDU_ERROR.PDU_ERR_UNKNOWN;
                _logger.Error("Channel Connect error! Exception occurred -- [{0}]", ex.Message);
            }

            // Exceptions are turned into PDU_ERR_UNKNOWN above, so they reach this same failure
            // result as library errors do.
            if (error != T_PDU_ERROR.PDU_STATUS_NOERROR)
            {
                _logger.Error("Connect channel[{0}] error. Status = [{1}].", channel.LinkLayerId.ToString(), error.ToString());
                retVal = new TeldarelResult(new Exception("Channel Connect error"), ExceptionClassification.HardwareFault, ExceptionNumber.GeneralHardwareFault, error.ToString(), "");
            }
            return retVal;
        }

        /// <summary>
        /// Creates the ComLogicalLink to be used in communication using information from the channel to test for
        /// device specific configuration parameters.
        /// </summary>
        /// <param name="channel">The physical channel that speciefies the protocol and physical connection properties (eg. device class, hardware properties).</param>
        /// <returns>TeldarelResult.</returns>
        public override TeldarelResult ConnectChannel(LogicalLinkPort channel)
        {
            // Builds the resource description for the channel's protocol, resolves bus type,
            // protocol and pin names to object ids, creates a ComLogicalLink on this module and
            // registers the new id. Any lookup failure returns before the link is created.
            _logger.Trace("Try to Create ComLogicalLink on Module[{0}].", this._moduleData.VendorModuleName);
            try
            {

                uint resul_ResourceId;
                // ConnectFlagValue must have a value. With endType true the flags are laid out
                // least significant byte first: 0x00000102 becomes 02 01 00 00.
                byte[] flags = ConvertToByteArray(channel.ConnectFlagValue.Value, true);

                uint idBusType = 0;
                uint idProtocol = 0;
                uint idPinH = 0;
                uint idPinL = 0;
                uint idIp_ArpaNetwork = 0xFFFFFFFE; // PDU_PROTOCOL_ARPA_NETWORK_IP  IP数据检出协议

                // Define Protocol relevant names here...
                string busStr = string.Empty;
                string protocolStr = string.Empty;
                string pinHighStr = string.Empty;
                string pinLowStr = string.Empty;
                uint numOfPins = 0;

                // The protocol name must parse as a ConfigProtocolType member. An unknown name
                // throws, and the catch returns it as a hardware fault with the exception message.
                ConfigProtocolType ecuProtocol = (ConfigProtocolType)Enum.Parse(typeof(ConfigProtocolType), channel.Protocol.Name);

                PDU_PIN_TYPE_ITEM[] pinUses = null;

                // CAN, DoIP, ISO9141 and PreKWP2000 each map to a bus type name, a protocol name
                // and a pin count: 2 for CAN, 4 for DoIP and 1 for the two K-line variants.
                if (ecuProtocol == ConfigProtocolType.CAN)
                {
                    busStr = "ISO_11898_2_DWCAN";
                    protocolStr = "ISO_15765_3_on_ISO_15765_2"; // 通讯协议名称
                    pinHighStr = "HI"; // CAN high("HI")
                    pinLowStr = "LOW"; // CAN low("LOW")
                    numOfPins = 2;
                }
                else if (ecuProtocol == ConfigProtocolType.DoIP)
                {
                    busStr = "IEEE_802_3";
                    protocolStr = "ISO_14229_5_on_ISO_13400_2";
                    pinHighStr = "HI";
                    pinLowStr = "LOW";
                    // DoIP uses a fixed pin table instead of the channel's physical settings. The
                    // module pin numbers are written into the items, and only their type ids are
                    // looked up below.
                    numOfPins = 4;
                    pinUses = new PDU_PIN_TYPE_ITEM[numOfPins];
                    pinUses[0] = new PDU_PIN_TYPE_ITEM();
                    pinUses[1] = new PDU_PIN_TYPE_ITEM();
                    pinUses[2] = new PDU_PIN_TYPE_ITEM();
                    pinUses[3] = new PDU_PIN_TYPE_ITEM();

                    pinUses[0].pinShortName = "LOW";
                    pinUses[0].pinOnModule = 13;

                    pinUses[1].pinShortName = "TX";
                    pinUses[1].pinOnModule = 12;

                    pinUses[2].pinShortName = "RX";
                    pinUses[2].pinOnModule = 3;

                    pinUses[3].pinShortName = "MINUS";
                    pinUses[3].pinOnModule = 11;
                }
                else if (ecuProtocol == ConfigProtocolType.ISO9141)
                {
                    // For the single-pin K-line protocols only the K pin is used. The L name is
                    // set but never looked up, because numOfPins is 1.
                    busStr = "ISO_14230_1_UART";
                    protocolStr = "ISO_14230_3_on_ISO_14230_2";
                    pinHighStr = "K";
                    pinLowStr = "L";
                    numOfPins = 1;
                }
                else if (ecuProtocol == ConfigProtocolType.PreKWP2000)
                {
                    busStr = "DS2_UART";
                    protocolStr = "DS2_ON_DS2_UART"; // 通讯协议名称
                    pinHighStr = "K";
                    pinLowStr = "L";
                    numOfPins = 1;
                }

                // Get bus type and protocol IDs
                T_PDU_ERROR errPduBusId = _mvciModule.PduLibraryFunctions.GetObjectId(T_PDU_OBJT.PDU_OBJT_BUSTYPE, busStr, out idBusType);
                // A bus type name the library does not know stops the method before the protocol
                // lookup.
                if (errPduBusId != T_PDU_ERROR.PDU_STATUS_NOERROR)
                {
                    _logger.Error("Failed to get BusType Id!");
                    return new TeldarelResult(new Exception("Get BusType Id error"), ExceptionClassification.HardwareFault, ExceptionNumber.GeneralHardwareFault, errPduBusId.ToString(), "");
                }
                // The protocol id is resolved next. Together with the bus type id it forms the
                // ResourceData passed to CreateComLogicalLink.
                T_PDU_ERROR errPduProtId = _mvciModule.PduLibraryFunctions.GetObjectId(T_PDU_OBJT.PDU_OBJT_PROTOCOL, protocolStr, out idProtocol);
                if (errPduProtId != T_PDU_ERROR.PDU_STATUS_NOERROR)
                {
                    _logger.Error("Failed to get Protocol Id!");
                    return new TeldarelResult(new Exception("Get Protocol Id error"), ExceptionClassification.HardwareFault, ExceptionNumber.GeneralHardwareFault, errPduProtId.ToString(), "");
                }
                // One PinData slot per pin, sized by the pin count of the chosen protocol.
                PinData[] resoul_pinItem = new PinData[numOfPins];

                if (ecuProtocol == ConfigProtocolType.DoIP)
                {
                    uint p_numOfPinsItems = (uint)pinUses.Length;
                    for (int i = 0; i < (int)p_numOfPinsItems; i++)
                    {
                        if (pinUses != null)
                        {
                            // Each DoIP pin type id is written straight into the pinId field of
                            // its table item, which the second loop then copies into PinData.
                            T_PDU_ERROR errPinType = _mvciModule.PduLibraryFunctions.GetObjectId(T_PDU_OBJT.PDU_OBJT_PINTYPE, pinUses[i].pinShortName, out pinUses[i].pinId);
                            if (errPinType != T_PDU_ERROR.PDU_STATUS_NOERROR)
                            {
                                _logger.Error("Failed to get " + pinUses[i].pinShortName + " Pin Id!");
                                return new TeldarelResult(new Exception("Get " + pinUses[i].pinShortName + " Pin Id error"), ExceptionClassification.HardwareFault, ExceptionNumber.GeneralHardwareFault, errPinType.ToString(), "");
                            }
                        }
                    }

                    // The second loop runs only after every pin type id was found, so PinData is
                    // never built from a partly resolved table.
                    for (int i = 0; i < (int)p_numOfPinsItems; i++)
                    {
                        resoul_pinItem[i] = new PinData(pinUses[i].pinShortName, pinUses[i].pinOnModule, pinUses[i].pinId);
                    }
                }
                else
                {
                    // Getting pin types, will depend on pin values.
                    T_PDU_ERROR errPinType = _mvciModule.PduLibraryFunctions.GetObjectId(T_PDU_OBJT.PDU_OBJT_PINTYPE, pinHighStr, out idPinH);
                    if (errPinType != T_PDU_ERROR.PDU_STATUS_NOERROR)
                    {
                        _logger.Error("Failed to get High Pin Id!");
                        return new TeldarelResult(new Exception("Get High Pin Id error"), ExceptionClassification.HardwareFault, ExceptionNumber.GeneralHardwareFault, errPinType.ToString(), "");
                    }
                    // The low pin is resolved only for protocols with more than one pin, which
                    // among the non-DoIP protocols here is only CAN.
                    if (numOfPins > 1)
                    {
                        errPinType = _mvciModule.PduLibraryFunctions.GetObjectId(T_PDU_OBJT.PDU_OBJT_PINTYPE, pinLowStr, out idPinL);
                        if (errPinType != T_PDU_ERROR.PDU_STATUS_NOERROR)
                        {
                            _logger.Error("Failed to get Low Pin Id!");
                            return new TeldarelResult(new Exception("Get Low Pin Id error"), ExceptionClassification.HardwareFault, ExceptionNumber.GeneralHardwareFault, errPinType.ToString(), "");
                        }
                    }

                    // Non-DoIP protocols take the module pin numbers from ActiveHighPin and
                    // ActiveLowPin of the channel's physical settings.
                    uint pinOnModuleH = ((uint)channel.PhysicalSettings.ActiveHighPin);
                    uint pinOnModuleL = ((uint)channel.PhysicalSettings.ActiveLowPin);
                    // Slot 0 always holds the high or K pin. Slot 1 is filled only for two-pin
                    // protocols.
                    resoul_pinItem[0] = new PinData(pinHighStr, pinOnModuleH, idPinH);
                    if (numOfPins > 1)
                    {
                        resoul_pinItem[1] = new PinData(pinLowStr, pinOnModuleL, idPinL);
                    }
                }
                ResourceData resource = new ResourceData(idBusType, idProtocol, resoul_pinItem);




                _logger.Trace("PduCommsDevices.CreateComLogicalLink: Should CreateComLogicalLink");
                T_PDU_ERROR errCreateComLogicLink;
                // DoIP passes 0x02 as the third CreateComLogicalLink argument, and every other
                // protocol 0xFFFFFFFE. The remaining arguments are the same.
                if (ecuProtocol == ConfigProtocolType.DoIP)
                {
                    _logger.Trace("PduCommsDevices.CreateComLogicalLink: UDSonIP");
                    errCreateComLogicLink = _mvciModule.PduLibraryFunctions.CreateComLogicalLink(_moduleData.ModuleHandle, resource, 0x02, IntPtr.Zero, flags, out resul_ResourceId);
                }
                else
                {
                    _logger.Trace("PduCommsDevices.CreateComLogicalLink: UDSonCAN");
                    errCreateComLogicLink = _mvciModule.PduLibraryFunctions.CreateComLogicalLink(_moduleData.ModuleHandle, resource, 0xFFFFFFFE, IntPtr.Zero, flags, out resul_ResourceId);
                }

                // A failed create returns with the library status. The channel keeps its previous
                // LinkLayerId, and nothing is added to _channelIdInUse.
                if (errCreateComLogicLink != T_PDU_ERROR.PDU_STATUS_NOERROR)
                {
                    _logger.Error("Failed to Create ComLogicalLink!");
                    return new TeldarelResult(new Exception("Create ComLogicalLink error"), ExceptionClassification.HardwareFault, ExceptionNumber.GeneralHardwareFault, errCreateComLogicLink.ToString(), "");
                }
                // The link id returned by the library becomes the channel's LinkLayerId, which
                // every later call passes back as the link handle.
                channel.LinkLayerId = (int)resul_ResourceId;
                // Adding only when absent keeps the list free of duplicates if the library hands
                // out an id again.
                if (!_channelIdInUse.Contains(resul_ResourceId))
                {
                    _channelIdInUse.Add(resul_ResourceId);
                }

                _logger.Debug("Successfully Create ComLogicalLink on Module[{0}].", this._moduleData.VendorModuleName);
            }
            catch (Exception ex)
            {
                // Exceptions, including the one from an unparseable protocol name, become a
                // hardware fault carrying the exception message.
                return new TeldarelResult(ex, ExceptionClassification.HardwareFault, ExceptionNumber.GeneralHardwareFault, ex.Message, "");
            }

            return new TeldarelResult();
        }

        /// <summary>
        /// Send a data using the channel.
        /// </summary>
        /// <param name="channel">Channel that has been opened and configuration accordingly  to send the data.</param>
        /// <param name="message">The message to be sent.</param>
        /// <returns>TeldarelResult.</returns>
        public override TeldarelResult Send(LogicalLinkPort channel, CommsMessage message)
        {
            // Checks run in a fixed order: device open, not in error, link id present, message not
            // null, message not empty. Each failure logs and returns without contacting the
            // library.
            if (!this.DeviceOpen)
            {
                string txt = "Device not open";
                _logger.Error(txt);
                return new TeldarelResult(null, ExceptionClassification.HardwareFault, ExceptionNumber.VciChannel, txt, string.Empty);
            }
            if (this.DeviceInError)
            {
                string txt = "Device in error";
                _logger.Error(txt);
                return new TeldarelResult(null, ExceptionClassification.HardwareFault, ExceptionNumber.GeneralOutOfResources, txt, string.Empty);
            }
            if (!channel.LinkLayerId.HasValue)
            {
                string txt = "Channel not defined";
                _logger.Error(txt);
                return new TeldarelResult(null, ExceptionClassification.HardwareFault, ExceptionNumber.GeneralOutOfResources, txt, string.Empty);
            }
            if (message == null)
            {
                string txt = "No message to send - null";
                _logger.Error(txt);
                return new TeldarelResult(null, ExceptionClassification.HardwareFault, ExceptionNumber.MessageStructurePayloadNullOrEmpty, txt, string.Empty);
            }
            else if (message.IsEmptyMessage)
            {
                string txt = "No message to send - empty";
                _logger.Error(txt);
                return new TeldarelResult(null, ExceptionClassification.HardwareFault, ExceptionNumber.MessageStructurePayloadNullOrEmpty, txt, string.Empty);
            }

            TeldarelResult retVal = new TeldarelResult();

            try
            {
                #region Get Protocol and pass to PduMystery.
                // The protocol's ECU name names the comms logger. Functional addressing appends
                // "-Broadcast", so broadcast traffic is logged under a separate logger name.
                string serialId = channel.Protocol.EcuName;
                byte[] inputBytes = message.Data;
                byte[] matchingBuffer = null;
                CopCtrlData pCopCtrlData = null;
                bool isBroadcast = false;
                // Functional addressing also sets the broadcast flag of the control block, so the
                // library treats the request as broadcast.
                if (message.AddressingType == AddressingMode.Functional) //Broadcast flag
                {
                    isBroadcast = true;
                    serialId = serialId + "-Broadcast";
                }
                #endregion

                #region PDU_COPT_SENDRECV
                // When a response is required, the primitive gets expected-response entries that
                // the library matches replies against. Otherwise it is sent with none.
                if (message.IsResponseRequired)
                {
                     ExpectedRespData[] expectedResps = null;
                    // J1939DataBroadcast links use a fixed table of eight entries, one positive
                    // and seven negative. Each compares the first response byte under mask 0xff
                    // with one fixed value.
                    if(channel.PhysicalSettings.EndPointType == BusEndPointType.J1939DataBroadcast)
                    {
                        expectedResps = new ExpectedRespData[8];
                        expectedResps[0] = new ExpectedRespData(ExpectedRespType.Positive, 0x01, new byte[] { 0xff }, new byte[] { 0xa0 }, null);
                        expectedResps[1] = new ExpectedRespData(ExpectedRespType.Negative, 0x02, new byte[] { 0xff }, new byte[] { 0xa1 }, null);
                        expectedResps[2] = new ExpectedRespData(ExpectedRespType.Negative, 0x03, new byte[] { 0xff }, new byte[] { 0xa2 }, null);
                        expectedResps[3] = new ExpectedRespData(ExpectedRespType.Negative, 0x04, new byte[] { 0xff }, new byte[] { 0xb0 }, null);
                        expectedResps[4] = new ExpectedRespData(ExpectedRespType.Negative, 0x05, new byte[] { 0xff }, new byte[] { 0xb1 }, null);
                        expectedResps[5] = new ExpectedRespData(ExpectedRespType.Negative, 0x06, new byte[] { 0xff }, new byte[] { 0xb2 }, null);
                        expectedResps[6] = new ExpectedRespData(ExpectedRespType.Negative, 0x07, new byte[] { 0xff }, new byte[] { 0xd3 }, null);
                        expectedResps[7] = new ExpectedRespData(ExpectedRespType.Negative, 0x08, new byte[] { 0xff }, new byte[] { 0xff }, null);
                    }
                    else
                    {
                        // Other links use the UDS convention: a positive reply starts with the
                        // request's service id plus 0x40, and a negative one with 0x7F. Example:
                        // request 0x22 expects 0x62. The sum is cast to byte, so a first byte of
                        // 0xC0 gives 0x00.
                        expectedResps = new ExpectedRespData[2];
                        expectedResps[0] = new ExpectedRespData(ExpectedRespType.Positive, 0x01, new byte[] { 0xff }, new byte[] { (byte)(inputBytes[0] + (uint)0x40) }, null);
                        expectedResps[1] = new ExpectedRespData(ExpectedRespType.Negative, 0x02, new byte[] { 0xff }, new byte[] { 0x7f }, null);
                    }

                    pCopCtrlData = new CopCtrlData(0x00, 0x01, 0x01, matchingBuffer, isBroadcast, expectedResps); // size = 2, payload= [58,7f], 设定正则回复为0x7f，负则回复为0x7f
                }
                else
                {
                    // Without a required response, the control block carries no expectations and
                    // no matching buffer.
                    pCopCtrlData = new CopCtrlData(0x00, 0x01, 0x00, null, isBroadcast, null); // size = 0
                }
                uint copHandle = 0x00;
                // The primitive starts asynchronously and yields a handle. Its replies are picked
                // up later by Receive, not inside this method.
                T_PDU_ERROR errorStartCmd = _mvciModule.PduLibraryFunctions.StartComPrimitive(_moduleData.ModuleHandle, (uint)channel.LinkLayerId.Value,
                                                                                              T_PDU_COPT.PDU_COPT_SENDRECV, inputBytes, pCopCtrlData, ref copHandle);
                if (errorStartCmd != T_PDU_ERROR.PDU_STATUS_NOERROR)
                {
                    _logger.Error("Failed to Send Command. Status = {0}", errorStartCmd.ToString());
                    retVal = new TeldarelResult(null, ExceptionClassification.HardwareFault, ExceptionNumber.VciChannel, "Failed to Send Command", string.Empty);
                    // The raw library status is stored in DeviceReturnCode alongside the generic
                    // VciChannel error.
                    retVal.DeviceReturnCode = (uint)errorStartCmd;
                }
                else
                {
                    // Only a started primitive updates ExpectedCopHandle, because Receive filters
                    // events by this handle. A failed start leaves the previous handle in place.
                    channel.ExpectedCopHandle = copHandle;
                }
                #endregion

                //log message sent without the hex prefix to save audit time later;
                LogCommsMessage(message, CommsLogger.CommsDirection.Sent, serialId);
            }
            catch (Exception ex)
            {
                // Logging happens after the start, whether or not the start succeeded. Exceptions
                // turn into a VciChannel hardware fault.
                retVal = new TeldarelResult(ex, ExceptionClassification.HardwareFault, ExceptionNumber.VciChannel, "Exception Occurred when sending command", string.Empty);
            }
            return retVal;
        }
        /// <summary>
        /// Receives data for a previously sent request or asynchronously for a 'listen' only channel.
        /// </summary>
        /// <param name="channel">The channel to be used when reading</param>
        /// <param name="response">The data received</param>
        /// <returns>TeldarelResult</returns>
        /// <remarks>
        /// Calls the PDU driver's method PDUGetEventItem to see if there are any events. The TELDAREL API uses a
        /// multi-threaded mechanism that does not match up well to this. Therefore we have a state machine that can block
        /// until all responses for the next send have been received. The blocking phase ensures that we do not miss frames
        /// that arrive after the send operation returned.
        /// We cannot completely ignore frames, not matching the current expected cophandle, because some devices only generate
        /// an event when the physical frame is read from the bus on the device. They do not generate an event when the request
        /// is written to the bus (which is useful for logging but not for detecting timing conditions.)
        /// </remarks>
        public override TeldarelResult Receive(LogicalLinkPort channel, out CommsMessage response)
        {
            response = null; //ensure something is always in the out variable.
            TeldarelResult retVal = new TeldarelResult();

            T_PDU_ERROR error = T_PDU_ERROR.PDU_STATUS_NOERROR;

            try
            {

                // doLoop, set by a final status event, ends the wait normally; endLoop ends it as
                // a failure.
                bool doLoop = false;
                bool endLoop = false;
                int cycletimes = 0;
                int testerPresentCycle = 0;
                // maxcycles bounds only polls that find the queue empty. Each such poll sleeps 3
                // ms plus 2 ms, so 30000 of them amount to at least 150 s before the queue-empty
                // status is reported as an error.
                int maxcycles = 30000;
                do // Loop as long as we don't have a complete message, fail due to time out, or fail due to an error.
                {
                    // Every iteration starts with a 3 ms pause, so even an immediate reply takes
                    // at least that long to return.
                    System.Threading.Thread.Sleep(3);
                    EventItem pduEvent = null;
                    // One event is fetched per iteration from the queue of the channel's link.
                    error = _mvciModule.PduLibraryFunctions.GetEventItem(_moduleData.ModuleHandle, (uint)channel.LinkLayerId.Value, out pduEvent);
                    if (error != T_PDU_ERROR.PDU_STATUS_NOERROR)
                    {
                        // An empty queue is the normal waiting state. The poll sleeps 2 ms more,
                        // and continue jumps to the loop condition, which accepts
                        // PDU_ERR_EVENT_QUEUE_EMPTY.
                        if (error == T_PDU_ERROR.PDU_ERR_EVENT_QUEUE_EMPTY)
                        {
                            // cycletimes is never reset when events arrive, so the 30000-poll
                            // budget covers the whole call rather than one gap between events.
                            if (cycletimes < maxcycles)
                            {
                                cycletimes++;
                                System.Threading.Thread.Sleep(2);
                                continue;
                            }
                        }

                        // Any other library status, or an empty queue after the budget is spent,
                        // ends the loop with a Critical result.
                        _logger.Error("Failed to Get Event Item! status code = {0}", error.ToString());
                        retVal = new TeldarelResult(new Exception("Failed to Get Event Item!"), ExceptionClassification.Critical, ExceptionNumber.VciChannel, error.ToString(), "");
                        break;
                    }
                    // hCop identifies the primitive the event belongs to. It is compared with the
                    // handle stored by the last Send, StartComms, StopComms, SpeedChange or update
                    // call.
                    uint cophandle = pduEvent.hCop;

                    // Events of other primitives are counted and otherwise ignored.
                    if (cophandle != channel.ExpectedCopHandle)
                    {
                        // The counter is compared before it is incremented, so the 52nd foreign
                        // event, seen as 51 > 50, ends the wait as a failure.
                        if (testerPresentCycle++ > 50)
                        {
                            endLoop = true;
                            _logger.Error("Too much cop handle[{0}] does not match expected Cop handle[{1}].", cophandle, channel.ExpectedCopHandle);
                        }

                    }
                    else
                    {
                        switch (pduEvent.ItemType)
                        {
                            // A result event with data replaces response and is logged as
                            // received.
                            case T_PDU_IT.PDU_IT_RESULT:
                                ResultData tempResdata = pduEvent.PduResultData;
                                // The loop keeps going after a result. When several results arrive
                                // before the final status, the last one with data is returned.
                                if (tempResdata.NumDataBytes != 0)
                                {
                                    response = new CommsMessage(tempResdata.DataBytes, (int)tempResdata.NumDataBytes);
                                    LogCommsMessage(response, CommsLogger.CommsDirection.Received, channel.Protocol.EcuName);
                                }
                                break;
                            case T_PDU_IT.PDU_IT_STATUS:
                                uint statusData = pduEvent.StatusData;
                                switch (statusData)
                                {
                                    // Status values 0x8012 and 0x8013 finish the wait
                                    // successfully. Every other status value is passed over.
                                    case 0x8012:
                                    case 0x8013:
                                        doLoop = true;
                                        break;
                                    default:
                                        break;
                                }
                                break;
                            // An error event ends the wait. The error code is only logged, and the
                            // returned result carries the loop's library status text.
                            case T_PDU_IT.PDU_IT_ERROR:
                                endLoop = true;
                                PDU_ERROR_DATA errData = pduEvent.ErrorData;
                                _logger.Error("Error = {0}", errData.ErrorCodeId.ToString());
                                break;

                            // Info events are traced and do not affect the outcome.
                            case T_PDU_IT.PDU_IT_INFO:
                                PDU_INFO_DATA infData = pduEvent.InfoData;
                                _logger.Trace("Info = {0}", infData.InfoCode);
                                _logger.Trace("ExtraInfo = {0}", infData.ExtraInfoData);
                                break;
                        }
                    }
                } while (((error == T_PDU_ERROR.PDU_STATUS_NOERROR) || (error == T_PDU_ERROR.PDU_ERR_EVENT_QUEUE_EMPTY)) && (!doLoop) && (!endLoop));

                // endLoop covers both the error event and too many foreign handles, and both give
                // the same Critical result.
                if (endLoop)
                {
                    retVal = new TeldarelResult(new Exception("Receive ERROR!"), ExceptionClassification.Critical, ExceptionNumber.VciChannel, error.ToString(), "");
                }
            }
            catch (Exception ex)
            {
                _logger.Error("Exception occurred when receiving data");
                string respStr = string.Empty;
                // Any response collected before an exception is attached to the failure as text.
                if (response != null)
                {
                    respStr = response.ToString();
                }
                retVal = new TeldarelResult(ex, ExceptionClassification.Critical, ExceptionNumber.VciChannel, ex.Message, respStr);
            }

            return retVal;
        }

        /// <summary>
        /// Starts the communications.
        /// </summary>
        /// <param name="channel">The channel to be used to perform start comms.</param>
        /// <param name="request">The start comms request.</param>
        /// <param name="response">The response from starting commumications.</param>
        /// <returns>TeldarelResult.</returns>
        public override TeldarelResult StartComms(LogicalLinkPort channel, CommsMessage request, out CommsMessage response)
        {
            //Prepare return variable
            response = null;
            TeldarelResult retVal = new TeldarelResult();

            byte[] inputBytes = null;
            CopCtrlData pCopCtrlData = null;

            // request must not be null, because IsEmptyMessage is read without a check. A
            // non-empty request is sent as the payload with the same expectations as Send; an
            // empty one starts comms with no payload and no expectations.
            if (!request.IsEmptyMessage)
            {
                inputBytes = request.Data;

                ExpectedRespData[] expectedResps = new ExpectedRespData[2];
                // Same UDS rule as Send: the request's first byte plus 0x40 is the positive reply,
                // so 0x10 expects 0x50.
                expectedResps[0] = new ExpectedRespData(ExpectedRespType.Positive, 0x01, new byte[] { 0xff }, new byte[] { (byte)(inputBytes[0] + (uint)0x40) }, null);
                expectedResps[1] = new ExpectedRespData(ExpectedRespType.Negative, 0x02, new byte[] { 0xff }, new byte[] { 0x7f }, null);

                pCopCtrlData = new CopCtrlData(0x00, 0x01, 0x01, null, false, expectedResps); // size = 2, payload= [58,7f], 设定正则回复为0x7f，负则回复为0x7f
            }
            else
            {
                pCopCtrlData = new CopCtrlData(0x00, 0x00, 0x00, null, false, null); // size = 0
            }

            //use PDU driver to start communications.
            _logger.Debug("Try to Start Communication on channel[{0}]", channel.LinkLayerId);

            uint copHandle = 0x00;
            // The primitive type is PDU_COPT_STARTCOMM. Everything else follows the Send pattern:
            // the link id comes from ConnectChannel, and a handle is returned on success.
            T_PDU_ERROR errorStartCmd = _mvciModule.PduLibraryFunctions.StartComPrimitive(_moduleData.ModuleHandle, (uint)channel.LinkLayerId.Value,
                                                                    T_PDU_COPT.PDU_COPT_STARTCOMM, inputBytes, pCopCtrlData, ref copHandle);
            if (errorStartCmd != T_PDU_ERROR.PDU_STATUS_NOERROR)
            {
                _logger.Error("Failed to Start comms");
                retVal = new TeldarelResult(new Exception("Start Comms error"), ExceptionClassification.HardwareFault, ExceptionNumber.GeneralHardwareFault, errorStartCmd.ToString(), "");
            }
            else
            {
                // The handle of the started primitive is what Receive waits on below.
                channel.ExpectedCopHandle = copHandle;
            }
            if (!request.IsEmptyMessage)
            {
                //log message sent without the hex prefix to save audit time later;
                LogCommsMessage(request, CommsLogger.CommsDirection.Sent, channel.Protocol.EcuName);
            }

            // Only a successful start waits for completion. Receive's result and response become
            // the method's result.
            if (!retVal.ErrorOccurred)
            {
                //wait to see if the start comms completed successfully.
                retVal = Receive(channel, out response);
            }

            return retVal;
        }

        /// <summary>
        /// Stops the communications for a channel.
        /// </summary>
        /// <param name="channel">The channel to be used when performing stop coms.</param>
        /// <param name="request">The communications request.</param>
        /// <param name="response">The response to the stop comms.</param>
        /// <returns>TeldarelResult.</returns>
        public override TeldarelResult StopComms(LogicalLinkPort channel, CommsMessage request, out CommsMessage response)
        {
            // Mirrors StartComms with PDU_COPT_STOPCOMM: the same payload and expectation rules,
            // the same logging of non-empty requests, and a blocking Receive after a successful
            // start.
            response = null;
            TeldarelResult retVal = new TeldarelResult();

            byte[] inputBytes = null;
            CopCtrlData pCopCtrlData = null;

            // As in StartComms, request must not be null, and its emptiness decides whether a
            // payload and expectations are sent.
            if (!request.IsEmptyMessage)
            {
                inputBytes = request.Data;

                ExpectedRespData[] expectedMatchingResponse = new ExpectedRespData[2];
                expectedMatchingResponse[0] = new ExpectedRespData(ExpectedRespType.Positive, 0x01, new byte[] { 0xff }, new byte[] { (byte)(inputBytes[0] + (uint)0x40) }, null);
                expectedMatchingResponse[1] = new ExpectedRespData(ExpectedRespType.Negative, 0x02, new byte[] { 0xff }, new byte[] { 0x7f }, null);

                pCopCtrlData = new CopCtrlData(0x00, 0x01, 0x01, null, false, expectedMatchingResponse); // size = 2, payload= [58,7f], 设定正则回复为0x7f，负则回复为0x7f
            }
            else
            {
                pCopCtrlData = new CopCtrlData(0x00, 0x00, 0x00, null, false, null); // size = 0
            }


            _logger.Debug("Stop Communication on channel[{0}]", channel.LinkLayerId);
            uint copHandle = 0x00;
            // A failed stop returns a hardware fault with the library status, and
            // ExpectedCopHandle keeps its previous value.
            T_PDU_ERROR errorStartCmd = _mvciModule.PduLibraryFunctions.StartComPrimitive(_moduleData.ModuleHandle, (uint)channel.LinkLayerId.Value,
                                                    T_PDU_COPT.PDU_COPT_STOPCOMM, inputBytes, pCopCtrlData, ref copHandle);
            if (errorStartCmd != T_PDU_ERROR.PDU_STATUS_NOERROR)
            {
                _logger.Error("Failed to Stop Comms");
                retVal = new TeldarelResult(new Exception("Stop Comms error"), ExceptionClassification.HardwareFault, ExceptionNumber.GeneralHardwareFault, errorStartCmd.ToString(), "");
            }
            else
            {
                channel.ExpectedCopHandle = copHandle;
            }
            if (!request.IsEmptyMessage)
            {
                //log message sent without the hex prefix to save audit time later;
                LogCommsMessage(request, CommsLogger.CommsDirection.Sent, channel.Protocol.EcuName);
            }
            // Receive runs only after a successful start, and its result replaces retVal.
            if (!retVal.ErrorOccurred)
            {
                retVal = Receive(channel, out response);
            }
            return retVal;
        }

        /// <summary>
        /// Receives multiple messages.
        /// </summary>
        /// <param name="channel">The channel to be used in the operation.</param>
        /// <param name="responses">The list of responses expected.</param>
        /// <returns>TeldarelResult.</returns>
        public override TeldarelResult ReceiveMultiple(LogicalLinkPort channel, out List<CommsMessage> responses)
        {
            // Not supported on this device: responses is always null and the result always
            // success.
            responses = null;
            return new TeldarelResult();
        }
        /// <summary>
        /// Request filters be applied on the channel.
        /// </summary>
        /// <param name="channel">The channel to be used in the operation.</param>
        /// <param name="filters">List of filters to be added to the channel.</param>
        /// <returns>TeldarelResult.</returns>
        public override TeldarelResult AddFilters(LogicalLinkPort channel, List<MessageFilter> filters)
        {
            // Filters are accepted and ignored, and the result is always success.
            TeldarelResult retVal = new TeldarelResult();
            return retVal;
        }

        /// <summary>
        /// Creates a filter on the channel.
        /// </summary>
        /// <param name="channel">The channel to be used in the operation.</param>
        /// <param name="requiredFilter">The filter to be applied.</param>
        /// <returns>TeldarelResult.</returns>
        public override TeldarelResult CreateFilter(LogicalLinkPort channel, MessageFilter requiredFilter)
        {
            // No filter is created, and the result is always success.
            return new TeldarelResult();
        }


        /// <summary>
        /// Deletes a filter on the channel.
        /// </summary>
        /// <param name="channel">The channel to be used in the operation.</param>
        /// <param name="filterId">The id of the filter to be deleted.</param>
        /// <returns>TeldarelResult.</returns>
        public override TeldarelResult DeleteFilter(LogicalLinkPort channel, int filterId)
        {
            // No filter is deleted, and the result is always success.
            return new TeldarelResult();
        }

        /// <summary>
        /// Disconnects a channel.
        /// </summary>
        /// <param name="channel">The channel to be used in the operation.</param>
        /// <returns>TeldarelResult.</returns>
        public override TeldarelResult Disconnect(LogicalLinkPort channel)
        {
            // Takes the link offline, then polls its status up to 20 times, 100 ms apart, until
            // PDU_CLLST_OFFLINE. As in Connect, only an error status makes it fail; reaching the
            // poll limit does not.
            TeldarelResult retVal = new TeldarelResult();
            T_PDU_ERROR error = T_PDU_ERROR.PDU_STATUS_NOERROR;

            try
            {
                error = _mvciModule.PduLibraryFunctions.Disconnect(_moduleData.ModuleHandle, (uint)channel.LinkLayerId.Value);

                // A link the library already reports as not connected counts as success without
                // polling.
                if (error == T_PDU_ERROR.PDU_ERR_CLL_NOT_CONNECTED)
                {
                    _logger.Debug("Channel is already disconnect");
                    return new TeldarelResult();
                }

                _logger.Debug("Wait for the status of ComLogicalLink change to PDU_CLLST_OFFLINE");

                T_PDU_STATUS p_status_Code = T_PDU_STATUS.PDU_MODST_AVAIL;
                uint timeStamp = 0;
                uint extraInfo = 0;

                // Loop as long as there is no error, waiting for transition to happen
                int timeLimit = 20;  // Loop at most 20 times with at most 0.1 second pause between each.
                while (error == T_PDU_ERROR.PDU_STATUS_NOERROR)
                {
                    timeLimit--;
                    error = _mvciModule.PduLibraryFunctions.GetStatus(_moduleData.ModuleHandle, (uint)channel.LinkLayerId.Value, 0xFFFFFFFF, ref p_status_Code, ref timeStamp, ref extraInfo);
                    _logger.Debug("Status code of CLL[{0}] = {1}", channel.LinkLayerId, p_status_Code.ToString());
                    // The loop stops on OFFLINE or after the 20th poll, with at least 1.9 s of
                    // sleep in total.
                    if (p_status_Code == T_PDU_STATUS.PDU_CLLST_OFFLINE ||timeLimit <= 0)
                        break;
                    Thread.Sleep(100);
                }
            }
            catch (Exception ex)
            {
                error = T_PDU_ERROR.PDU_ERR_UNKNOWN;
                _logger.Error("Channel Disconnect error! Exception occurred -- [{0}]", ex.Message);
            }

            // Exceptions were turned into PDU_ERR_UNKNOWN above, so they end here like library
            // errors.
            if (error != T_PDU_ERROR.PDU_STATUS_NOERROR)
            {
                _logger.Error("Disconnect channel[{0}] error. Status = [{1}]", channel.LinkLayerId.ToString(), error.ToString());
                retVal = new TeldarelResult(new Exception("Channel Disconnect error"), ExceptionClassification.HardwareFault, ExceptionNumber.GeneralHardwareFault, error.ToString(), "");
            }
            return retVal;
        }

        /// <summary>
        /// 关闭某一端口，释放资源
        /// </summary>
        /// <param name="channel"></param>
        /// <returns>TeldarelResult.</returns>
        public override TeldarelResult DeleteChannel(LogicalLinkPort channel)
        {
            // Disconnects and destroys the link, then always forgets its id locally, even if the
            // library calls failed.
            TeldarelResult retVal = new TeldarelResult();
            T_PDU_ERROR error = T_PDU_ERROR.PDU_STATUS_NOERROR;

            try
            {

                //Lets try it:
                error = _mvciModule.PduLibraryFunctions.Disconnect(_moduleData.ModuleHandle, (uint)channel.LinkLayerId.Value);
                // The Disconnect status is replaced by DestroyComLogicalLink's, so only the
                // destroy status decides the result.
                error = _mvciModule.PduLibraryFunctions.DestroyComLogicalLink(_moduleData.ModuleHandle, (uint)channel.LinkLayerId.Value);
            }
            catch (Exception)
            {
                error = T_PDU_ERROR.PDU_ERR_UNKNOWN;
            }

            if (channel.LinkLayerId != null)
            {
                _channelIdInUse.Remove((uint)channel.LinkLayerId.Value);
            }
            // Clearing LinkLayerId makes CheckForValidChannelId and Send reject the channel until
            // ConnectChannel creates a new link.
            channel.LinkLayerId = null;
            if (error != T_PDU_ERROR.PDU_STATUS_NOERROR)
            {
                retVal = new TeldarelResult(new Exception("DeleteChannel error"), ExceptionClassification.HardwareFault, ExceptionNumber.GeneralHardwareFault, error.ToString(), "");
            }
            return retVal;
        }

        /// <summary>
        /// Updating  the values of PduComParams when communication is start.
        /// </summary>
        /// <param name="channel">The channel used in setting the comms param.</param>
        /// <param name="configArray">The configuration data to be updated.</param>
        /// <param name="TempParamUpdateFlag">True = Temp update(Set PDU_COPT_SENDRECV to SNIFF_MODE); False = Permanent update</param>
        /// <returns>TeldarelResult.</returns>
        protected internal TeldarelResult UpdateConfig(LogicalLinkPort channel, DeviceConfigParameter[] configArray, bool TempParamUpdateFlag)
        {
            // Writes each configuration parameter whose class is timing, com, error handling or
            // bus type, using its value as given. Init, unique-id and tester-present parameters
            // are refused with a log entry, and other classes are passed over without a message.
            TeldarelResult retVal = new TeldarelResult();
            try
            {
                T_PDU_ERROR error = T_PDU_ERROR.PDU_STATUS_NOERROR;
                foreach (DeviceConfigParameter config in configArray)
                {
                    // The class from PduComParamInfo decides whether the parameter may be changed
                    // here at all.
                    T_PDU_PC paramClass = PduComParamInfo.GetParamClass(config.Parameter);
                    switch (paramClass)
                    {
                        case T_PDU_PC.PDU_PC_INIT://Don't supported
                        case T_PDU_PC.PDU_PC_UNIQUE_ID:
                        case T_PDU_PC.PDU_PC_TESTER_PRESENT:
                            _logger.Error("Refuse to update ComPram [{0}] of {{1}]!", config.Parameter, paramClass.ToString());
                            break;
                        case T_PDU_PC.PDU_PC_TIMING:
                        case T_PDU_PC.PDU_PC_COM:
                        case T_PDU_PC.PDU_PC_ERRHDL:
                        case T_PDU_PC.PDU_PC_BUSTYPE:
                            uint objId = 0;
                            // Get Obj-id
                            error = _mvciModule.PduLibraryFunctions.GetObjectId(T_PDU_OBJT.PDU_OBJT_COMPARAM, config.Parameter, out objId);
                            // A missing object id skips just this parameter, and the loop moves
                            // on.
                            if (error != T_PDU_ERROR.PDU_STATUS_NOERROR)
                            {
                                _logger.Error("Set Config error! Can't Set ComParam [{0}]", config.Parameter);
                                break;
                            }
                            // config.Value is handed to ComParam as it is, without the string
                            // parsing done by the dictionary-based methods.
                            ComParam comParam = new ComParam(config.Parameter, objId, paramClass, config.Value);
                            error = _mvciModule.PduLibraryFunctions.SetComParam(_moduleData.ModuleHandle,
                                                                                 (uint)channel.LinkLayerId.Value, comParam);
                            // The first SetComParam failure returns at once. Earlier parameters
                            // stay set, and the update primitive is not sent.
                            if (error != T_PDU_ERROR.PDU_STATUS_NOERROR)
                            {
                                _logger.Error("Failed to set ComPram [{0}]! Status = {1}", config.Parameter, error.ToString());
                                return new TeldarelResult(new Exception("Failed to set ComPram!"), ExceptionClassification.HardwareFault,
                                                ExceptionNumber.GeneralKernelError, error.ToString(), "");
                            }
                            break;
                    }
                }
                // Permanent updates are sent only when comms are already running. A
                // PDU_COPT_UPDATEPARAM primitive applies the new values, and Receive waits for
                // it to complete.
                if (!TempParamUpdateFlag && channel.IsCommsRunning)//Permanent Update
                {
                    uint copHandle = 0x00;
                    CopCtrlData pCopCtrlData = new CopCtrlData(0x00, 0x00, 0x00, null, false, null);
                    error = _mvciModule.PduLibraryFunctions.StartComPrimitive(_moduleData.ModuleHandle, (uint)channel.LinkLayerId.Value, T_PDU_COPT.PDU_COPT_UPDATEPARAM, null, pCopCtrlData, ref copHandle);
                    if (error != T_PDU_ERROR.PDU_STATUS_NOERROR)
                    {
                        retVal = new TeldarelResult(new Exception("Failed to update ComPram!"), ExceptionClassification.HardwareFault,
                                        ExceptionNumber.GeneralKernelError, error.ToString(), "");
                    }
                    // As in the dictionary overload, the handle is stored before the start result
                    // is checked. Receive runs only on success.
                    channel.ExpectedCopHandle = copHandle;
                    if (!retVal.ErrorOccurred)
                    {
                        CommsMessage cpmresponse = null;
                        retVal = Receive(channel, out cpmresponse);
                    }
                }
                // A temporary update, or a permanent one on a link without running comms, returns
                // success right after the parameter writes.
                return retVal;

            }
            catch (Exception ex)
            {
                return new TeldarelResult(new TeldarelException(ex, ExceptionClassification.Critical,
                                                          ExceptionNumber.GeneralKernelError,
                                                          "PduCommsDevice.UpdateConfig()",
                                                          ""));
            }
        }

        /// <summary>
        /// Reading current values of PduComParams: p_ComparamResults.
        /// </summary>
        /// <param name="channel">The channel to be used when reading.</param>
        /// <param name="parameters">The list of comparam names.</param>
        /// <param name="outputData">The parameter values when calling the function.</param>
        /// <returns>TeldarelResult.</returns>
        protected internal TeldarelResult GetDeviceConfig(LogicalLinkPort channel, List<string> parameters, out Dictionary<string, string> outputData)
        {
            // Reads each named comparam from the link into outputData as its ToString text.
            // Unique-id parameters and names the library cannot read are skipped with a log entry,
            // so the dictionary may hold fewer keys than were requested.
            TeldarelResult retVal = new TeldarelResult();
            T_PDU_ERROR error = T_PDU_ERROR.PDU_STATUS_NOERROR;
            // outputData is created before the null check, so callers always receive a dictionary,
            // empty on this error.
            outputData = new Dictionary<string, string>();
            if (parameters == null)
            {
                _logger.Error("Input parameter lis is null");
                return new TeldarelResult(null, ExceptionClassification.HardwareFault,
                                ExceptionNumber.GeneralKernelError, "Parameter is null", string.Empty);
            }
            try
            {
                // Read till end of ComParamsNameItems.
                for (int i = 0; i < parameters.Count; i++)
                {
                    if (PduComParamInfo.GetParamClass(parameters[i]) == T_PDU_PC.PDU_PC_UNIQUE_ID)
                    {
                        _logger.Error("The Class of ComParam[{0}] is PDU_PC_UNIQUE_ID. Not support...", parameters[i]);
                        continue;
                    }
                    // if param name wrong , here will store empty into dictionary Key = ComParam, val = String.Empty
                    ComParam comParam = null;
                    // GetComParam takes the parameter by name, so no separate object-id lookup is
                    // needed here.
                    error = _mvciModule.PduLibraryFunctions.GetComParam(_moduleData.ModuleHandle, (uint)channel.LinkLayerId.Value,
                                                                        parameters[i], out comParam);
                    if (error != T_PDU_ERROR.PDU_STATUS_NOERROR)
                    {
                        _logger.Error("Failed to Get value of ComParam[{0}]", parameters[i]);
                        continue;
                    }
                    if (comParam != null)
                    {
                        string resultStr = comParam.ToString();
                        // The indexer overwrites existing keys, so a name listed twice yields one
                        // entry with the value read last.
                        outputData[parameters[i]] = resultStr;
                    }
                }
            }
            catch (Exception ex)
            {
                // On exception the entries read so far stay in outputData, and the failure result
                // carries the exception message.
                retVal = new TeldarelResult(null, ExceptionClassification.HardwareFault,
                                ExceptionNumber.GeneralKernelError, "Exception Occurred.", ex.Message);
            }

            return retVal;
        }

        /// <summary>
        /// Change unit32 to array with "endType"
        /// </summary>
        /// <param name="value">unit32 value</param>
        /// <param name="endType">true 大端（高字节放在内存的低位）  false 小端（高字节放在内存的高位）</param>
        /// <returns>array</returns>
        private byte[] ConvertToByteArray(uint value, bool endType)
        {
            // Splits a 32-bit value into four bytes. With endType true the least significant byte
            // goes to index 0, so 0x12345678 gives 78 56 34 12; with false the most significant
            // byte comes first, giving 12 34 56 78.
            byte[] arryResult = new byte[4];
            if (endType)
            {
                arryResult[3] = (byte)((value & 0xff000000) >> 24);
                arryResult[2] = (byte)((value & 0x00ff0000) >> 16);
                arryResult[1] = (byte)((value & 0x0000ff00) >> 8);
                arryResult[0] = (byte)((value & 0x000000ff));
            }
            else
            {
                arryResult[0] = (byte)((value & 0xff000000) >> 24);
                arryResult[1] = (byte)((value & 0x00ff0000) >> 16);
                arryResult[2] = (byte)((value & 0x0000ff00) >> 8);
                arryResult[3] = (byte)((value & 0x000000ff));
            }
            return arryResult;
        }

        /// <summary>
        /// Writes each message through a CommsLogger named by loggerName. When frame storage is on,
        /// it also appends a compact copy to frames; a null message is ignored entirely.
        /// </summary>
        protected override void LogCommsMessage(CommsMessage commsMessage, CommsLogger.CommsDirection commsDirection, string loggerName)
        {

            if (commsMessage != null)
            {
                string logMessage = commsMessage.ToLogMessage();
                // A new CommsLogger is created for every message, keyed only by loggerName.
                CommsLogger logger = new CommsLogger(loggerName, null);

                logger.WriteMessage(logMessage, commsDirection);
                // Frame storage is switched by EnableStoreFrames. Frames are stored in addition to
                // the log entry written above, never instead of it.
                if (IsEnableStorageFrames)
                {
                    if (logMessage != "3E 00" && logMessage != "7E 00")//过滤testpresent
                    {
                        // Only exact matches of the two filtered texts are dropped. A longer
                        // message that starts with the same bytes is still stored.
                        StringBuilder frame = new StringBuilder();
                        frame.Append(logMessage);
                        // Spaces are removed and a direction prefix is added. A sent log text such
                        // as "22 F1 90" becomes "Q000022F190", and a received "62 F1 90" becomes
                        // "R62F190".
                        frame.Replace(" ", "");   //消除空格
                        if (commsDirection == CommsLogger.CommsDirection.Sent)
                            frame.Insert(0, "Q0000");
                        if (commsDirection == CommsLogger.CommsDirection.Received)
                            frame.Insert(0, "R");
                        frames.Add(frame.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// 外设是否需要开启缓存帧
        /// </summary>
        /// <param name="isenable">为true是需要，为false时不需要</param>
        /// <returns>bool</returns>
        public override uint EnableStoreFrames(bool isenable)
        {
            // Sets the flag read by LogCommsMessage and returns 0 for either input.
            if (isenable)
            {
                IsEnableStorageFrames = true;
                return 0;
            }
            else if (!isenable)
            {
                IsEnableStorageFrames = false;
                return 0;
            }
            else
                return 1;
        }

        /// <summary>
        /// 获取外设收发的帧
        /// </summary>		
        /// <returns>List<string></returns>
        public override List<string> GetFrames()
        {
            // Returns the frames list itself, so a later ClearFrames also empties the list a
            // caller already holds.
            return frames;
        }

        /// <summary>
        /// 清空命令缓存
        /// </summary>
        /// <returns>bool</returns>
        public override uint ClearFrames()
        {
            frames.Clear();
            // Reports 0 when the list is empty after clearing, and 1 otherwise.
            if (frames.Count > 0)
                return 1;
            else
                return 0;
        }

        /// <summary>
        /// Updating  the values of PduComParams when communication is start.
        /// </summary>
        /// <param name="channel">The channel used in setting the comms param.</param>
        /// <param name="comParams">The ComParams to be updated.</param>
        ///  <param name="message">The message to be sent.</param>
        /// <returns>TeldarelResult.</returns>
        public override TeldarelResult SpeedChange(LogicalLinkPort channel, Dictionary<string, string> comParams, byte[] message, out CommsMessage res)
        {
            // Writes the comparams from the dictionary like UpdateConfig, skipping tester-present
            // and unique-id classes, then sends message as a SENDRECV primitive and waits for its
            // reply through Receive. Unlike Send, the primitive is always marked broadcast and
            // always carries expectations, and no PDU_COPT_UPDATEPARAM is sent.
            _logger.Trace("Tyr to set Pdu ComParam by SpeedChange function");
            TeldarelResult resResult = new TeldarelResult();
            // resp starts as an empty message, so res is assigned a non-null value on the
            // early-failure paths.
            CommsMessage resp = new CommsMessage();

            try
            {
                T_PDU_ERROR error = T_PDU_ERROR.PDU_STATUS_NOERROR;
                // Parameter parsing follows the same token layouts as SetPduComParam.
                foreach (string key in comParams.Keys)
                {
                    T_PDU_PC paramClass = PduComParamInfo.GetParamClass(key);
                    switch (paramClass)
                    {
                        case T_PDU_PC.PDU_PC_TESTER_PRESENT:
                            _logger.Debug("TESTER_PRESENT ComParam[{0}], skipped", key);
                            break;
                        case T_PDU_PC.PDU_PC_UNIQUE_ID:
                            break;
                        default:
                            uint objId = 0;
                            // Get Obj-id
                            error = _mvciModule.PduLibraryFunctions.GetObjectId(T_PDU_OBJT.PDU_OBJT_COMPARAM, key, out objId);
                            if (error != T_PDU_ERROR.PDU_STATUS_NOERROR)
                            {
                                _logger.Error("Set Config error! Can't Set ComParam [{0}]. Status = {1}", key, error.ToString());
                                break;
                            }
                            ComParam comParam = null;

                            T_PDU_PT tempPduParamType = PduComParamInfo.GetParamType(key);
                            switch (tempPduParamType)
                            {
                                case T_PDU_PT.PDU_PT_UNUM32:
                                    uint uint32Val = ConvertUtil.ToUInt32(comParams[key]);
                                    comParam = new ComParam(key, objId, paramClass, uint32Val);
                                    break;
                                case T_PDU_PT.PDU_PT_BYTEFIELD:
                                    string byteValStr = comParams[key];
                                    string[] byteFieldParts = byteValStr.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                                    if (byteFieldParts.Length >= 3)
                                    {
                                        uint bitLength = ConvertUtil.ToUInt32(byteFieldParts[0]);
                                        uint byteCount = ConvertUtil.ToUInt32(byteFieldParts[1]);
                                        if (byteCount != (byteFieldParts.Length - 2))
                                        {
                                            _logger.Error("The actual data length of ComParam[{0}] is not equal with the input value!", key);
                                            break;
                                        }
                                        byte[] byteValues = new byte[byteCount];
                                        for (int i = 0; i < byteCount; i++)
                                        {
                                            byteValues[i] = ConvertUtil.ToByte(byteFieldParts[i + 2]);
                                        }
                                        ByteFieldData byteField = new ByteFieldData(bitLength, byteCount, byteValues);
                                        comParam = new ComParam(key, objId, paramClass, byteField);
                                    }
                                    else
                                    {
                                        _logger.Error("The input value of ComParam[{0}] is invalid!", key);
                                    }

                                    break;
                                case T_PDU_PT.PDU_PT_LONGFIELD:
                                    string longValStr = comParams[key];
                                    string[] longFieldParts = longValStr.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                                    if (longFieldParts.Length >= 3)
                                    {
                                        uint bitLength = ConvertUtil.ToUInt32(longFieldParts[0]);
                                        uint longCount = ConvertUtil.ToUInt32(longFieldParts[1]);
                                        if (longCount != (longFieldParts.Length - 2))
                                        {
                                            _logger.Error("The actual data length of ComParam[{0}] is not equal with the input value!", key);
                                            break;
                                        }
                                        uint[] longValues = new uint[longCount];
                                        for (int i = 0; i < longCount; i++)
                                        {
                                            longValues[i] = ConvertUtil.ToUInt32(longFieldParts[i + 2]);
                                        }
                                        LongFieldData longField = new LongFieldData(bitLength, longCount, longValues);
                                        comParam = new ComParam(key, objId, paramClass, longField);
                                    }
                                    else
                                    {
                                        _logger.Error("The input value of ComParam[{0}] is invalid!", key);
                                    }
                                    break;
                                case T_PDU_PT.PDU_PT_STRUCTFIELD:
                                    string structValStr = comParams[key];
                                    string[] structFieldParts = structValStr.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries); // structVal = {0x01, 8, 1, 0x55, 0x66, 0x01 ,0x11, 0x21, 0x31, 0x41};
                                    if (structFieldParts.Length >= 8)
                                    {
                                        uint structType = ConvertUtil.ToUInt32(structFieldParts[0]);
                                        uint sizeOfStructByte = ConvertUtil.ToUInt32(structFieldParts[1]);
                                        uint structCount = ConvertUtil.ToUInt32(structFieldParts[2]);
                                        switch (structType)
                                        {
                                            case 1://session 
                                                uint sessionCount = (uint)((structFieldParts.Length - 3) / 5);
                                                if (structCount != sessionCount)
                                                {
                                                    _logger.Error("The input value of ComParam[{0}] is invalid!", key);
                                                }
                                                else
                                                {
                                                    PDU_PARAM_STRUCT_SESS_TIMING[] arraySeStruct = new PDU_PARAM_STRUCT_SESS_TIMING[structCount];
                                                    for (int i = 0; i < structCount; i++)
                                                    {
                                                        arraySeStruct[i].session = ConvertUtil.ToUInt16(structFieldParts[3 + i * 5]);
                                                        arraySeStruct[i].P2Max_high = ConvertUtil.ToByte(structFieldParts[3 + i * 5 + 1]);
                                                        arraySeStruct[i].P2Max_low = ConvertUtil.ToByte(structFieldParts[3 + i * 5 + 2]);
                                                        arraySeStruct[i].P2Star_high = ConvertUtil.ToByte(structFieldParts[3 + i * 5 + 3]);
                                                        arraySeStruct[i].P2Star_low = ConvertUtil.ToByte(structFieldParts[3 + i * 5 + 4]);
                                                    }
                                                    StructFieldData structField = new StructFieldData(sizeOfStructByte, structCount, arraySeStruct);
                                                    comParam = new ComParam(key, objId, paramClass, structField);
                                                }
                                                break;
                                            case 2://access timing
                                                uint accessTimingCount = (uint)((structFieldParts.Length - 3) / 6);
                                                if (structCount != accessTimingCount)
                                                {
                                                    _logger.Error("The input value of ComParam[{0}] is invalid!", key);
                                                }
                                                else
                                                {
                                                    PDU_PARAM_STRUCT_ACCESS_TIMING[] arrayAccStruct = new PDU_PARAM_STRUCT_ACCESS_TIMING[structCount];
                                                    for (int i = 0; i < structCount; i++)
                                                    {
                                                        arrayAccStruct[i].P2Min = ConvertUtil.ToByte(structFieldParts[3 + i * 6]);
                                                        arrayAccStruct[i].P2Max = ConvertUtil.ToByte(structFieldParts[3 + i * 6 + 1]);
                                                        arrayAccStruct[i].P3Min = ConvertUtil.ToByte(structFieldParts[3 + i * 6 + 2]);
                                                        arrayAccStruct[i].P3Max = ConvertUtil.ToByte(structFieldParts[3 + i * 6 + 3]);
                                                        arrayAccStruct[i].P4Min = ConvertUtil.ToByte(structFieldParts[3 + i * 6 + 4]);
                                                        arrayAccStruct[i].TimingSet = ConvertUtil.ToByte(structFieldParts[3 + i * 6 + 5]);
                                                    }
                                                    StructFieldData structField = new StructFieldData(sizeOfStructByte, structCount, arrayAccStruct);
                                                    comParam = new ComParam(key, objId, paramClass, structField);
                                                }
                                                break;
                                            default:
                                                _logger.Error("The input struct type of ComParam[{0}] is invalid!", key);
                                                break;
                                        }
                                    }
                                    else
                                    {
                                        _logger.Error("The input value of ComParam[{0}] is invalid!", key);
                                    }
                                    break;
                                default:
                                    _logger.Error("Invalid ComParamType[{0}] of [{1}]", tempPduParamType.ToString(), key);
                                    break;
                            }

                            // Each parameter is written before the request is sent, so the request
                            // goes out with the new settings already on the link.
                            error = _mvciModule.PduLibraryFunctions.SetComParam(_moduleData.ModuleHandle, (uint)channel.LinkLayerId.Value, comParam);
                            if (error != T_PDU_ERROR.PDU_STATUS_NOERROR)
                            {
                                _logger.Error("Failed to set ComPram [{0}]! Status = {1}", key, error.ToString());
                                // res is assigned before every return because it is an out
                                // parameter.
                                res = resp; 
                                return new TeldarelResult(new Exception("Failed to SetComPram!"), ExceptionClassification.HardwareFault,
                                                ExceptionNumber.GeneralKernelError, error.ToString(), "");
                            }
                            break;
                    }
                }
                _logger.Trace("Set Pdu ComParam successfully...");
                uint copHandle = 0x00;
                byte[] inputBytes = message;
                byte[] matchingBuffer = null;
                CopCtrlData pCopCtrlData = null;
                // The broadcast flag is fixed to true, whatever addressing the caller intends.
                bool isBroadcast = true;
                ExpectedRespData[] expectedMatchingResponse = null;

                expectedMatchingResponse = new ExpectedRespData[2];
                // message must hold at least one byte, because its first byte plus 0x40 is the
                // expected positive reply; 0x10, for example, gives 0x50.
                expectedMatchingResponse[0] = new ExpectedRespData(ExpectedRespType.Positive, 0x01, new byte[] { 0xff }, new byte[] { (byte)(inputBytes[0] + (uint)0x40) }, null);
                expectedMatchingResponse[1] = new ExpectedRespData(ExpectedRespType.Negative, 0x02, new byte[] { 0xff }, new byte[] { 0x7f }, null);

                pCopCtrlData = new CopCtrlData(0x00, 0x01, 0x01, matchingBuffer, isBroadcast, expectedMatchingResponse); // size = 2, payload= [58,7f], 设定正则回复为0x7f，负则回复为0x7f

                // On success the handle is stored below, and Receive uses it to wait for this
                // request's reply.
                T_PDU_ERROR errorStartCmd = _mvciModule.PduLibraryFunctions.StartComPrimitive(_moduleData.ModuleHandle, (uint)channel.LinkLayerId.Value,
                                                        T_PDU_COPT.PDU_COPT_SENDRECV, inputBytes, pCopCtrlData, ref copHandle);
                if (errorStartCmd != T_PDU_ERROR.PDU_STATUS_NOERROR)
                {
                    _logger.Error("Failed to Send Command. Status = {0}", errorStartCmd.ToString());
                    resResult = new TeldarelResult(null, ExceptionClassification.HardwareFault, ExceptionNumber.VciChannel, "Failed to Send Command", string.Empty);
                    // As in Send, the raw library status is kept in DeviceReturnCode.
                    resResult.DeviceReturnCode = (uint)errorStartCmd;
                }
                else
                {
                    channel.ExpectedCopHandle = copHandle;
                }

                // The log copy wraps the whole message array and is written even when the start
                // failed.
                CommsMessage retVal = new CommsMessage(message, message.Length);
                LogCommsMessage(retVal, CommsLogger.CommsDirection.Sent, channel.Protocol.EcuName);

                // Receive runs only if the start succeeded, and its result replaces resResult.
                if (!resResult.ErrorOccurred)
                {
                    // Receive sets resp to null first and fills it only from result data. res
                    // therefore ends as null when no data arrived.
                    resResult = Receive(channel, out resp);
                }

                if(resp != null)
                {
                    res = resp;
                }
            }
            catch (Exception ex)
            {
                // On exception, res gets whatever resp holds at that point, the initial empty
                // message or Receive's output.
                res = resp;
                return new TeldarelResult(new TeldarelException(ex, ExceptionClassification.Critical,
                                                            ExceptionNumber.GeneralKernelError,
                                                            "PduCommsDevice.SetConfig()",
                                                            ex.Message));
            }
            res = resp;
            return resResult;
        }


        /// <summary>
        /// Sets the Ethernet switch state (activation pin) of the module.
        /// </summary>
        /// <returns>TELDAREL Result.</returns>
        public override TeldarelResult SetEthSwithState()
        {
            uint vbatt_millivolt = 0;
            T_PDU_ERROR error = T_PDU_ERROR.PDU_STATUS_NOERROR;

            try
            {
                uint id = 0;
                // Resolves PDU_IOCTL_SET_ETH_SWITCH_STATE by name and sends it at module level on
                // this device's own handle.
                error = this._mvciModule.PduLibraryFunctions.GetObjectId(T_PDU_OBJT.PDU_OBJT_IO_CTRL, "PDU_IOCTL_SET_ETH_SWITCH_STATE", out id);
                if (error != T_PDU_ERROR.PDU_STATUS_NOERROR)
                {
                    return new TeldarelResult(new Exception("Get IoCtlCommandId error"), ExceptionClassification.HardwareFault, ExceptionNumber.GeneralHardwareFault, "Can't get 'PDU_IOCTL_SET_ETH_SWITCH_STATE' Id", "");
                }
                // These are the same sense state and pin values that OpenDevice sends during the
                // DoIP preamble.
                PDU_IO_ETH_SWITCH_STATE_DATA ethState = new PDU_IO_ETH_SWITCH_STATE_DATA() { EthernetSenseState = 1, EthernetActPinNumber = 8 };
                IoCtrlData pInData_Fid = new IoCtrlData(T_PDU_IT.PDU_IT_ETH_SWITCH_STATE, ethState);
                IoCtrlData pOutData_Fid = null;
                // A non-success status returns as a hardware fault with the library status. Any
                // output data is not read.
                error = _mvciModule.PduLibraryFunctions.IoCtl(_moduleData.ModuleHandle, 0xFFFFFFFF, id, pInData_Fid, out pOutData_Fid);
                if (error != T_PDU_ERROR.PDU_STATUS_NOERROR)
                {
                    return new TeldarelResult(new Exception("PDU SetEthSwithState error"), ExceptionClassification.HardwareFault, ExceptionNumber.GeneralHardwareFault, error.ToString(), "");
                }
            }
            catch (Exception ex)
            {
                return new TeldarelResult(ex, ExceptionClassification.HardwareFault, ExceptionNumber.GeneralHardwareFault, "SetEthSwithState error", "");
            }
            return new TeldarelResult();
        }

        /// <summary>
        /// VehicleIdRequest.
        /// </summary>
        /// <returns>TeldarelResult.</returns>
        public override TeldarelResult VehicleIdRequest()
        {
            uint vbatt_millivolt = 0;
            T_PDU_ERROR error = T_PDU_ERROR.PDU_STATUS_NOERROR;

            try
            {
                uint id = 0;
                // Sends PDU_IOCTL_VEHICLE_ID_REQUEST on this device's own module handle. The
                // OpenDevice preamble instead targets the first listed module and uses combination
                // mode 0x01 rather than 0x03.
                error = this._mvciModule.PduLibraryFunctions.GetObjectId(T_PDU_OBJT.PDU_OBJT_IO_CTRL, "PDU_IOCTL_VEHICLE_ID_REQUEST", out id);
                if (error != T_PDU_ERROR.PDU_STATUS_NOERROR)
                {
                    return new TeldarelResult(new Exception("Get IoCtlCommandId error"), ExceptionClassification.HardwareFault, ExceptionNumber.GeneralHardwareFault, "Can't get 'PDU_IOCTL_VEHICLE_ID_REQUEST' Id", "");
                }
                IoCtrlData pOutData_VehicleIdRequest = null;
                
                PDU_IP_ADDR_INFO data_VehicleDiscoveryIp = new PDU_IP_ADDR_INFO();
                data_VehicleDiscoveryIp.IpVersion = 4;
                byte[] ipv = new byte[data_VehicleDiscoveryIp.IpVersion];
                if (data_VehicleDiscoveryIp.IpVersion == 4)
                {
                    ipv[0] = 172;
                    ipv[0] = 31;
                    ipv[0] = 7;
                    ipv[0] = 1;
                }
                else
                {

                }
                // The request carries a pointer to a separately allocated address block, which
                // StructureToPtr fills below.
                PDU_IO_VEHICLE_ID_REQUEST_DATA data_VehicleIdRequest = new PDU_IO_VEHICLE_ID_REQUEST_DATA()
                {
                    PreselectionMode = 0x00, // veh id and selectors 
                    PreselectionValue = IntPtr.Zero, // veh id and selectors          
                    ////   CombinationMode veh. id and selectors   
                    CombinationMode = 0x03,// 0x01 and 0x03   
                    VehicleDiscoveryTime = 5000, // milliseconds  
                    NumDestinationAddresses = 0x00, // vehicle identification ip addresses  
                    pDestinationAddresses = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(PDU_IP_ADDR_INFO))),
                };
                Marshal.StructureToPtr(data_VehicleDiscoveryIp, data_VehicleIdRequest.pDestinationAddresses, false);
                IoCtrlData pInData_VehicleIdRequest = new IoCtrlData(T_PDU_IT.PDU_IT_IO_VEHICLE_ID_REQUEST, data_VehicleIdRequest);
                // A failed IoCtl returns the library status as a hardware fault. On success the
                // method returns without reading any output.
                error = _mvciModule.PduLibraryFunctions.IoCtl(_moduleData.ModuleHandle, 0xFFFFFFFF, id, pInData_VehicleIdRequest, out pOutData_VehicleIdRequest);
                if (error != T_PDU_ERROR.PDU_STATUS_NOERROR)
                {
                    return new TeldarelResult(new Exception("PDU VehicleIdRequest error"), ExceptionClassification.HardwareFault, ExceptionNumber.GeneralHardwareFault, error.ToString(), "");
                }
            }
            catch (Exception ex)
            {
                return new TeldarelResult(ex, ExceptionClassification.HardwareFault, ExceptionNumber.GeneralHardwareFault, "VehicleIdRequest error", "");
            }
            return new TeldarelResult();
        }
        #endregion
        #endregion
    }
}
