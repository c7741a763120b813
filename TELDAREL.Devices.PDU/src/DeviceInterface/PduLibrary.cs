using TELDAREL.Devices.PDU.Configuration;
using TELDAREL.Devices.PDU.DataTypes;
using TELDAREL.Support.Interop;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace TELDAREL.Devices.PDU.DeviceInterface
{
    /// <summary>
    /// Defines a .Net object to interact with the MVCI D-PDU API library.
    /// Fulfills .Net requirements of a library binder. Performs the 
    /// Platform Invokes and Structure Marshalling needed to get a C# reference
    /// to the native D-PDU API library and interact with it.
    /// </summary>
    public class PduLibrary : ExternalLibrary, IDisposable
    {
        #region C style functions and signatures

        /// <summary>
        /// A reference to the PDUConnect native library function.
        /// </summary>
        protected PDUConnectDelegate PDUConnect;
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate T_PDU_ERROR PDUConnectDelegate(UInt32 hMod, UInt32 hCLL);

        /// <summary>
        /// A reference to the PDUConstruct native library function.
        /// </summary>
        protected PDUConstructDelegate PDUConstruct;
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate T_PDU_ERROR PDUConstructDelegate([MarshalAs(UnmanagedType.LPStr)] string optionStr, IntPtr pApiTag);

        /// <summary>
        /// A reference to the PDUModuleConnect native library function.
        /// </summary>
        protected PDUModuleConnectDelegate PDUModuleConnect;
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate T_PDU_ERROR PDUModuleConnectDelegate(UInt32 hMod);

        /// <summary>
        /// A reference to the PDUModuleDisconnect native library function.
        /// </summary>
        protected PDUModuleDisconnectDelegate PDUModuleDisconnect;
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate T_PDU_ERROR PDUModuleDisconnectDelegate(UInt32 hMod);

        /// <summary>
        /// A reference to the PDUGetModuleIds native library function.
        /// </summary>
        protected PDUGetModuleIdsDelegate PDUGetModuleIds;
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate T_PDU_ERROR PDUGetModuleIdsDelegate(out IntPtr pModuleIdList);

        /// <summary>
        /// A reference to the PDUDestroyItem native library function.
        /// </summary>
        protected PDUDestroyItemDelegate PDUDestroyItem;
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate T_PDU_ERROR PDUDestroyItemDelegate(IntPtr pItem);

        /// <summary>
        /// A reference to the PDUGetObjectId native library function.
        /// </summary>
        protected PDUGetObjectIdDelegate PDUGetObjectId;
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate T_PDU_ERROR PDUGetObjectIdDelegate(T_PDU_OBJT pduObjectType, [MarshalAs(UnmanagedType.LPStr)] string pShortName, out UInt32 pPduObjectId);

        /// <summary>
        /// A reference to the PDUGetResourceIds native library function.
        /// </summary>
        protected PDUGetResourceIdsDelegate PDUGetResourceIds;
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate T_PDU_ERROR PDUGetResourceIdsDelegate(UInt32 hMod, ref PDU_RSC_DATA pResourceIdData, ref IntPtr pResourceIdList);

        /// <summary>
        /// A reference to the PDUCreateComLogicalLink native library function.
        /// </summary>
        protected PDUCreateComLogicalLinkDelegate PDUCreateComLogicalLink;
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate T_PDU_ERROR PDUCreateComLogicalLinkDelegate(UInt32 hMod, ref PDU_RSC_DATA pRscData, UInt32 resourceId, IntPtr pCllTag,
                                     ref UInt32 phCLL, ref PDU_FLAG_DATA pCllCreateFlag);

        /// <summary>
        /// A reference to the PDUGetUniqueRespIdTable native library function.
        /// </summary>
        protected PDUGetUniqueRespIdTableDelegate PDUGetUniqueRespIdTable;
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate T_PDU_ERROR PDUGetUniqueRespIdTableDelegate(UInt32 hMod, UInt32 hCLL, ref IntPtr pUniqueRespIdTable);

        /// <summary>
        /// A reference to the PDUDestroyComLogicalLink native library function.
        /// </summary>
        protected PDUDestroyComLogicalLinkDelegate PDUDestroyComLogicalLink;
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate T_PDU_ERROR PDUDestroyComLogicalLinkDelegate(UInt32 hMod, UInt32 hCLL);

        /// <summary>
        /// A reference to the PDUDestruct native library function.
        /// </summary>
        protected PDUDestructDelegate PDUDestruct;
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate T_PDU_ERROR PDUDestructDelegate();

        /// <summary>
        /// A reference to the PDUDisconnect native library function.
        /// </summary>
        protected PDUDisconnectDelegate PDUDisconnect;
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate T_PDU_ERROR PDUDisconnectDelegate(UInt32 hMod, UInt32 hCLL);

        /// <summary>
        /// A reference to the PDUGetComParam native library function.
        /// </summary>
        protected PDUGetComParamDelegate PDUGetComParam;
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate T_PDU_ERROR PDUGetComParamDelegate(UInt32 hMod, UInt32 hCLL, UInt32 paramId, ref IntPtr pParamItem);

        /// <summary>
        /// A reference to the PDUGetEventItem native library function.
        /// </summary>
        protected PDUGetEventItemDelegate PDUGetEventItem;
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate T_PDU_ERROR PDUGetEventItemDelegate(UInt32 hMod, UInt32 hCLL, ref IntPtr pEventItem);

        /// <summary>
        /// A reference to the PDUGetLastError native library function.
        /// </summary>
        protected PDUGetLastErrorDelegate PDUGetLastError;
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate T_PDU_ERROR PDUGetLastErrorDelegate(UInt32 hMod, UInt32 hCLL, ref T_PDU_ERR_EVT pErrorCode, ref UInt32 phCoP, ref UInt32 pTimeStamp,
                                        ref UInt32 pExtraErrorInfo);

        /// <summary>
        /// A reference to the PDUGetResourceStatus native library function.
        /// </summary>
        protected PDUGetResourceStatusDelegate PDUGetResourceStatus;
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate T_PDU_ERROR PDUGetResourceStatusDelegate(ref PDU_RSC_STATUS_ITEM pResourceStatus);

        /// <summary>
        /// A reference to the PDUGetStatus native library function.
        /// </summary>
        protected PDUGetStatusDelegate PDUGetStatus;
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate T_PDU_ERROR PDUGetStatusDelegate(UInt32 hMod, UInt32 hCLL, UInt32 hCoP, ref T_PDU_STATUS pStatusCode, ref UInt32 pTimeStamp, ref UInt32 pExtraInfo);

        /// <summary>
        /// A reference to the PDUGetVersion native library function.
        /// </summary>
        protected PDUGetVersionDelegate PDUGetVersion;
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate T_PDU_ERROR PDUGetVersionDelegate(UInt32 hMod, ref PDU_VERSION_DATA pVersionData);

        /// <summary>
        /// A reference to the PDUIoCtl native library function.
        /// </summary>
        protected PDUIoCtlDelegate PDUIoCtl;
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate T_PDU_ERROR PDUIoCtlDelegate(UInt32 hMod, UInt32 hCLL, UInt32 ioCtlCommandId, IntPtr pInputData, ref IntPtr pOutputData);

        /// <summary>
        /// A reference to the PDULockResource native library function.
        /// </summary>
        protected PDULockResourceDelegate PDULockResource;
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate T_PDU_ERROR PDULockResourceDelegate(UInt32 hMod, UInt32 hCLL, UInt32 lockMask);

        /// <summary>
        /// A reference to the PDUUnlockResource native library function.
        /// </summary>
        protected PDUUnlockResourceDelegate PDUUnlockResource;
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate T_PDU_ERROR PDUUnlockResourceDelegate(UInt32 hMod, UInt32 hCLL, UInt32 lockMask);

        /// <summary>
        /// A reference to the PDUGetConflictingResources native library function.
        /// </summary>
        protected PDUGetConflictingResourcesDelegate PDUGetConflictingResources;
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate T_PDU_ERROR PDUGetConflictingResourcesDelegate(UInt32 resourceId, ref PDU_MODULE_ITEM pInputModuleList, ref IntPtr pOutputConflictList);

        /// <summary>
        /// A reference to the PDURegisterEventCallback native library function.
        /// </summary>
        protected PDURegisterEventCallbackDelegate PDURegisterEventCallback;
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate T_PDU_ERROR PDURegisterEventCallbackDelegate(UInt32 hMod, UInt32 hCLL, IntPtr eventCallbackFunction);

        /// <summary>
        /// The prototype for the ECU Event call back functions.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        public delegate T_PDU_ERROR CallBackFunctionDelegate(T_PDU_EVT_DATA eventType, UInt32 hMod, UInt32 hCLL, IntPtr pCllTag, IntPtr pApiTag);

        /// <summary>
        /// A reference to the PDUSetComParam native library function.
        /// </summary>
        protected PDUSetComParamDelegate PDUSetComParam;
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate T_PDU_ERROR PDUSetComParamDelegate(UInt32 hMod, UInt32 hCLL, ref PDU_PARAM_ITEM pParamItem);

        /// <summary>
        /// A reference to the PDUSetUniqueRespIdTable native library function.
        /// </summary>
        protected PDUSetUniqueRespIdTableDelegate PDUSetUniqueRespIdTable;
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate T_PDU_ERROR PDUSetUniqueRespIdTableDelegate(UInt32 hMod, UInt32 hCLL, ref PDU_UNIQUE_RESP_ID_TABLE_ITEM pUniqueRespIdTable);

        /// <summary>
        /// A reference to the PDUStartComPrimitive native library function.
        /// </summary>
        protected PDUStartComPrimitiveDelegate PDUStartComPrimitive;
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate T_PDU_ERROR PDUStartComPrimitiveDelegate(UInt32 hMod, UInt32 hCLL, T_PDU_COPT copType, UInt32 copDataSize,
                                                            IntPtr pCoPData, IntPtr pCopCtrlData, IntPtr pCoPTag, ref UInt32 phCoP);

        /// <summary>
        /// A reference to the PDUCancelComPrimitive native library function.
        /// </summary>
        protected PDUCancelComPrimitiveDelegate PDUCancelComPrimitive;
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate T_PDU_ERROR PDUCancelComPrimitiveDelegate(UInt32 hMod, UInt32 hCLL, UInt32 phCoP);

        /// <summary>
        /// A reference to the PDUGetTimestamp native library function.
        /// </summary>
        protected PDUGetTimestampDelegate PDUGetTimestamp;
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate T_PDU_ERROR PDUGetTimestampDelegate(UInt32 hMod, ref UInt32 pTimeStamp);

        #endregion C style function signatures

        #region Private Data Members

        /// <summary>
        /// PDU Return Code Type
        /// </summary>
        protected PduReturnCodes _returnCodes = null;

        /// <summary>
        /// Property to return the PDU return codes.
        /// </summary>
        public TELDAREL.Kernel.Configuration.ITeldarelCodeType ReturnCodes
        {
            get
            {
                return _returnCodes;
            }
        }

        /// <summary>
        /// Method to configure the PDU return code class.
        /// </summary>
        protected void CreateReturnCodes()
        {
            // Create the PduReturnCodes object
            _returnCodes = new PduReturnCodes();
        }
        #endregion Private Data Members

        /// <summary>
        /// Library Description
        /// </summary>
        public override string LibraryDescription { get { return "MVCI D-PDU API Library"; } }

        /// <summary>
        /// Binds the library's referenced functions
        /// </summary>
        protected override void BindLibrary()
        {
            _logger.Trace("Binding D-PDU API Functions...");
            // Every entry point is bound by its exported name, and all must be bound before any
            // wrapper method below is called.
            PDUConstruct = (PDUConstructDelegate)GetDelegateForFunction(typeof(PDUConstructDelegate), "PDUConstruct");
            PDUConnect = (PDUConnectDelegate)GetDelegateForFunction(typeof(PDUConnectDelegate), "PDUConnect");
            PDUModuleConnect = (PDUModuleConnectDelegate)GetDelegateForFunction(typeof(PDUModuleConnectDelegate), "PDUModuleConnect");
            PDUModuleDisconnect = (PDUModuleDisconnectDelegate)GetDelegateForFunction(typeof(PDUModuleDisconnectDelegate), "PDUModuleDisconnect");
            PDUGetModuleIds = (PDUGetModuleIdsDelegate)GetDelegateForFunction(typeof(PDUGetModuleIdsDelegate), "PDUGetModuleIds");
            PDUDestroyItem = (PDUDestroyItemDelegate)GetDelegateForFunction(typeof(PDUDestroyItemDelegate), "PDUDestroyItem");
            PDUGetObjectId = (PDUGetObjectIdDelegate)GetDelegateForFunction(typeof(PDUGetObjectIdDelegate), "PDUGetObjectId");
            PDUGetResourceIds = (PDUGetResourceIdsDelegate)GetDelegateForFunction(typeof(PDUGetResourceIdsDelegate), "PDUGetResourceIds");
            PDUCreateComLogicalLink = (PDUCreateComLogicalLinkDelegate)GetDelegateForFunction(typeof(PDUCreateComLogicalLinkDelegate), "PDUCreateComLogicalLink");
            PDUGetUniqueRespIdTable = (PDUGetUniqueRespIdTableDelegate)GetDelegateForFunction(typeof(PDUGetUniqueRespIdTableDelegate), "PDUGetUniqueRespIdTable");
            PDUDestroyComLogicalLink = (PDUDestroyComLogicalLinkDelegate)GetDelegateForFunction(typeof(PDUDestroyComLogicalLinkDelegate), "PDUDestroyComLogicalLink");
            PDUDestruct = (PDUDestructDelegate)GetDelegateForFunction(typeof(PDUDestructDelegate), "PDUDestruct");
            PDUDisconnect = (PDUDisconnectDelegate)GetDelegateForFunction(typeof(PDUDisconnectDelegate), "PDUDisconnect");
            PDUGetComParam = (PDUGetComParamDelegate)GetDelegateForFunction(typeof(PDUGetComParamDelegate), "PDUGetComParam");
            PDUGetEventItem = (PDUGetEventItemDelegate)GetDelegateForFunction(typeof(PDUGetEventItemDelegate), "PDUGetEventItem");
            PDUGetLastError = (PDUGetLastErrorDelegate)GetDelegateForFunction(typeof(PDUGetLastErrorDelegate), "PDUGetLastError");
            PDUGetResourceStatus = (PDUGetResourceStatusDelegate)GetDelegateForFunction(typeof(PDUGetResourceStatusDelegate), "PDUGetResourceStatus");
            PDUGetStatus = (PDUGetStatusDelegate)GetDelegateForFunction(typeof(PDUGetStatusDelegate), "PDUGetStatus");
            PDUGetVersion = (PDUGetVersionDelegate)GetDelegateForFunction(typeof(PDUGetVersionDelegate), "PDUGetVersion");
            PDUIoCtl = (PDUIoCtlDelegate)GetDelegateForFunction(typeof(PDUIoCtlDelegate), "PDUIoCtl");
            PDULockResource = (PDULockResourceDelegate)GetDelegateForFunction(typeof(PDULockResourceDelegate), "PDULockResource");
            PDUUnlockResource = (PDUUnlockResourceDelegate)GetDelegateForFunction(typeof(PDUUnlockResourceDelegate), "PDUUnlockResource");
            PDUGetConflictingResources = (PDUGetConflictingResourcesDelegate)GetDelegateForFunction(typeof(PDUGetConflictingResourcesDelegate), "PDUGetConflictingResources");
            PDURegisterEventCallback = (PDURegisterEventCallbackDelegate)GetDelegateForFunction(typeof(PDURegisterEventCallbackDelegate), "PDURegisterEventCallback");
            PDUSetComParam = (PDUSetComParamDelegate)GetDelegateForFunction(typeof(PDUSetComParamDelegate), "PDUSetComParam");
            PDUSetUniqueRespIdTable = (PDUSetUniqueRespIdTableDelegate)GetDelegateForFunction(typeof(PDUSetUniqueRespIdTableDelegate), "PDUSetUniqueRespIdTable");
            PDUStartComPrimitive = (PDUStartComPrimitiveDelegate)GetDelegateForFunction(typeof(PDUStartComPrimitiveDelegate), "PDUStartComPrimitive");
            PDUCancelComPrimitive = (PDUCancelComPrimitiveDelegate)GetDelegateForFunction(typeof(PDUCancelComPrimitiveDelegate), "PDUCancelComPrimitive");
            PDUGetTimestamp = (PDUGetTimestampDelegate)GetDelegateForFunction(typeof(PDUGetTimestampDelegate), "PDUGetTimestamp");
            _logger.Trace("Function Binding Complete");
        }

        /// <summary>
        /// Defines the instance of the .Net NLog Logger Class.
        /// </summary>
        private static NLog.Logger _logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Name of the MVCI interface served by this library.
        /// </summary>
        private string _teldarelMvciName = string.Empty;

        /// <summary>
        /// Constructor for the DeviceLibrary object.
        /// </summary>
        /// <param name="mvciName">The name of the MVCI interface.</param>
        /// <param name="dllPath">The file path used to load the library.</param>
        public PduLibrary(string mvciName, string dllPath) : base(dllPath)
        {
            // The MVCI name is used only in log output here.
            _teldarelMvciName = mvciName;
            // Create the error codes. 
            CreateReturnCodes();
        }

        /// <summary>
        /// Creates an instance of the PduAPI for the specified Device.
        /// </summary>
        /// <param name="optionStr">String option parameters supported by the library.</param>
        /// <param name="pApiTag">Client generated reference tag.</param>
        /// <returns>One of the return values including resource creation failure.
        ///</returns>
        protected T_PDU_ERROR Construct(string optionStr, IntPtr pApiTag)
        {
            T_PDU_ERROR pduStatus = T_PDU_ERROR.PDU_STATUS_NOERROR;

            // Create the instance of the D-PDU API library
            pduStatus = PDUConstruct(optionStr, pApiTag);
            _logger.Trace("PDUConstruct returned [{0}]", pduStatus.ToString());
            return pduStatus;
        }

        /// <summary>
        /// Creates an instance of the PduAPI for the specified Device.
        /// </summary>
        /// <returns>One of the return values including resource creation failure.
        ///</returns>
        public T_PDU_ERROR Construct()
        {
            // Null options and a zero API tag ask the library for its defaults.
            return Construct(null,System.IntPtr.Zero);
        }


        /// <summary>
        /// Frees shared resources.
        /// </summary>
        /// <returns></returns>
        public T_PDU_ERROR Destruct()
        {
            T_PDU_ERROR pduStatus = T_PDU_ERROR.PDU_STATUS_NOERROR;
            try
            {
                // Exceptions from the native call are turned into PDU_ERR_UNKNOWN, so callers
                // always get a status code, never an exception.
                pduStatus = PDUDestruct();
                _logger.Trace("PDUDestruct returned [{0}]", pduStatus.ToString());
            }
            catch(Exception ex)
            {
                pduStatus = T_PDU_ERROR.PDU_ERR_UNKNOWN;
                _logger.Error("PDUDestruct failed with exception [{0}]", ex.Message);
            }
            return pduStatus;
        }

        /// <summary>
        /// Queries a D-PDU API for module IDs corresponding to modules that can be connected
        /// and that match the contents of the inlist and instancefilter options, if specified.
        /// </summary>
        /// <param name="pduModuleDataList">The list of data of the connectible modules.</param>
        /// <returns>One of the return values.
        ///</returns>
        public T_PDU_ERROR GetModuleIds(out List<ModuleData> pduModuleDataList)
        {
            // The list is created up front, so callers get an empty list, not null, on any
            // failure.
            pduModuleDataList = new List<ModuleData>();
            IntPtr pModuleIdList = System.IntPtr.Zero;
            T_PDU_ERROR pduStatus = T_PDU_ERROR.PDU_STATUS_NOERROR;
            _logger.Trace("Getting data for all connectible modules...");
            try
            {
                // Get the Module ID list
                pduStatus = PDUGetModuleIds(out pModuleIdList);
                if (pduStatus == T_PDU_ERROR.PDU_STATUS_NOERROR)
                {
                    PDU_MODULE_ITEM pduModuleItem = (PDU_MODULE_ITEM)Marshal.PtrToStructure(pModuleIdList, typeof(PDU_MODULE_ITEM));
                    // ToInt32 keeps pointer arithmetic in 32-bit ints. Element i is read at base +
                    // i * sizeof(PDU_MODULE_DATA).
                    long pModuleData = pduModuleItem.pModuleData.ToInt64();
                    int moduleSize = Marshal.SizeOf(typeof(PDU_MODULE_DATA));

                    // With exactly one module listed, that module is connected and configured here
                    // before the list is read. With zero or several entries, this block is skipped
                    // and the first list is enumerated as returned.
                    if (1 == pduModuleItem.NumEntries)
                    {
                        PDU_MODULE_DATA pduModuleData = (PDU_MODULE_DATA)Marshal.PtrToStructure(new IntPtr(pModuleData), typeof(PDU_MODULE_DATA));
                        pduStatus = PDUModuleConnect(pduModuleData.hMod);

                        {
                            IntPtr pPDUResult = IntPtr.Zero;
                            IntPtr pIoCtrlData = IntPtr.Zero;
                            // Each I/O control sits in its own try with an empty catch. A failure
                            // in the switch-state command therefore does not stop the vehicle-id
                            // request or the module list refresh that follow.
                            try
                            {
                                UInt32 ioctrlCode = 0;
                                // The I/O control id is looked up by short name at run time, so
                                // ioctrlCode is only meaningful for this loaded library. If the
                                // lookup fails, ioctrlCode stays 0 and PDUIoCtl is still called
                                // with it.
                                pduStatus = PDUGetObjectId(T_PDU_OBJT.PDU_OBJT_IO_CTRL, "PDU_IOCTL_SET_ETH_SWITCH_STATE", out ioctrlCode);
                                PDU_IO_ETH_SWITCH_STATE_DATA cmdData = new PDU_IO_ETH_SWITCH_STATE_DATA()
                                {
                                    EthernetSenseState = 1
                                    ,
                                    EthernetActPinNumber = 8

                                };
                                IoCtrlData ethSwithchStateio = new IoCtrlData(T_PDU_IT.PDU_IT_ETH_SWITCH_STATE, cmdData);
                                PDU_DATA_ITEM pIoItem = new PDU_DATA_ITEM()
                                {
                                    ItemType = ethSwithchStateio.ItemType,
                                    pData = IntPtr.Zero
                                };
                                pIoItem.pData = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(PDU_IO_ETH_SWITCH_STATE_DATA)));
                                Marshal.StructureToPtr(ethSwithchStateio.EthSwithchStateData, pIoItem.pData, false);

                                pIoCtrlData = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(PDU_DATA_ITEM)));
                                Marshal.StructureToPtr(pIoItem, pIoCtrlData, false);

                                // UInt32.MaxValue is passed as the link handle because no logical
                                // link exists yet. The command is addressed to the module handle
                                // alone.
                                pduStatus = this.PDUIoCtl(pduModuleData.hMod, UInt32.MaxValue, ioctrlCode, pIoCtrlData, ref pPDUResult);
                            }
                            catch (Exception)
                            {
                                // continue
                            }

                            // The vehicle-id request follows the Ethernet switch-state command and
                            // reuses pIoCtrlData and pPDUResult. The second allocation replaces
                            // the first pointer, and neither is released in this method.
                            try
                            {
                                UInt32 ioctrlCode = 0;
                                pduStatus = PDUGetObjectId(T_PDU_OBJT.PDU_OBJT_IO_CTRL, "PDU_IOCTL_VEHICLE_ID_REQUEST", out ioctrlCode);

                                PDU_IP_ADDR_INFO pDestinationAddresses = new PDU_IP_ADDR_INFO();
                                {
                                    pDestinationAddresses.IpVersion = 4;

                                    // The array length equals IpVersion, so for version 4 it holds
                                    // four Int32 elements, one per address octet.
                                    int[] IP = new int[pDestinationAddresses.IpVersion];

                                    if (4 == pDestinationAddresses.IpVersion)
                                    {
                                        //IPv4 address
                                        IP[0] = 0;
                                        IP[1] = 0;
                                        IP[2] = 0;
                                        IP[3] = 0;

                                        // Size is sizeof(Int32) times IpVersion: 4 * 4 = 16 bytes
                                        // for an IPv4 address written as four ints.
                                        pDestinationAddresses.pAddress = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(Int32)) * (int)pDestinationAddresses.IpVersion);
                                        Marshal.Copy(IP, 0, pDestinationAddresses.pAddress, (int)pDestinationAddresses.IpVersion);
                                    }
                                }


                                // NumDestinationAddresses is 0 even though a destination address
                                // block is allocated and linked below. The native side sees the
                                // count and the pointer as set here.
                                PDU_IO_VEHICLE_ID_REQUEST_DATA cmdData = new PDU_IO_VEHICLE_ID_REQUEST_DATA()
                                {
                                    PreselectionMode = 0,
                                    PreselectionValue = System.IntPtr.Zero,
                                    CombinationMode = 1,
                                    VehicleDiscoveryTime = 5000,
                                    NumDestinationAddresses = 0,
                                };
                                cmdData.pDestinationAddresses = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(PDU_IP_ADDR_INFO)));
                                Marshal.StructureToPtr(pDestinationAddresses, cmdData.pDestinationAddresses, false);

                                IoCtrlData ethSwithchStateio = new IoCtrlData(T_PDU_IT.PDU_IT_IO_VEHICLE_ID_REQUEST, cmdData);
                                PDU_DATA_ITEM pIoItem = new PDU_DATA_ITEM()
                                {
                                    ItemType = ethSwithchStateio.ItemType,
                                    pData = IntPtr.Zero
                                };

                                // A field-by-field copy of the request data held inside
                                // IoCtrlData. This copy is what gets marshalled into unmanaged
                                // memory.
                                PDU_IO_VEHICLE_ID_REQUEST_DATA ret = new PDU_IO_VEHICLE_ID_REQUEST_DATA()
                                {
                                    PreselectionMode = ethSwithchStateio.VehicleIdRequestData.PreselectionMode,
                                    PreselectionValue = ethSwithchStateio.VehicleIdRequestData.PreselectionValue,
                                    CombinationMode = ethSwithchStateio.VehicleIdRequestData.CombinationMode,
                                    VehicleDiscoveryTime = ethSwithchStateio.VehicleIdRequestData.VehicleDiscoveryTime,
                                    NumDestinationAddresses = ethSwithchStateio.VehicleIdRequestData.NumDestinationAddresses,
                                    pDestinationAddresses = ethSwithchStateio.VehicleIdRequestData.pDestinationAddresses
                                };

                                pIoItem.pData = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(PDU_IO_VEHICLE_ID_REQUEST_DATA)));
                                Marshal.StructureToPtr(ret, pIoItem.pData, false);

                                pIoCtrlData = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(PDU_DATA_ITEM)));
                                Marshal.StructureToPtr(pIoItem, pIoCtrlData, false);

                                pduStatus = this.PDUIoCtl(pduModuleData.hMod, UInt32.MaxValue, ioctrlCode, pIoCtrlData, ref pPDUResult);
                            }
                            catch (Exception)
                            {
                                // continue
                            }
                            // The module list is fetched again after the two I/O controls, and the
                            // loop below reads this second list. The pointer from the first
                            // PDUGetModuleIds call is overwritten here, so only the second list
                            // reaches PDUDestroyItem in the finally block.
                            pduStatus = PDUGetModuleIds(out pModuleIdList);
                            // The module is disconnected again after its list is refreshed, so on
                            // return it is back in the unconnected state. Callers still need
                            // ModuleConnect before using it.
                            pduStatus = PDUModuleDisconnect(pduModuleData.hMod);
                        }
                    }

                    // The item header is marshalled again because pModuleIdList may now point at
                    // the refreshed list, not the one read above.
                    pduModuleItem = (PDU_MODULE_ITEM)Marshal.PtrToStructure(pModuleIdList, typeof(PDU_MODULE_ITEM));

                    _logger.Trace("{0} connectible modules found for interface [{1}]", pduModuleItem.NumEntries, _teldarelMvciName);

                    pModuleData = pduModuleItem.pModuleData.ToInt64();
                    moduleSize = Marshal.SizeOf(typeof(PDU_MODULE_DATA));


                    for (int i = 0; i < pduModuleItem.NumEntries; i++)
                    {
                        // Entries sit contiguously after pModuleData. For example, with a 40-byte
                        // struct, entry 2 starts at base + 80.
                        PDU_MODULE_DATA pduModuleData = (PDU_MODULE_DATA)Marshal.PtrToStructure(new IntPtr(pModuleData + (i * moduleSize)), typeof(PDU_MODULE_DATA));
                        _logger.Trace("Name [{0}] Handle [{1}] Other info [{2}]", pduModuleData.pVendorModuleName, pduModuleData.hMod.ToString(), pduModuleData.pVendorAdditionalInfo);
                        pduModuleDataList.Add(new ModuleData(pduModuleData));
                    }
                }
                _logger.Trace("GetModuleIds function returned [{0}]", pduStatus.ToString());
            }
            catch (Exception ex)
            {
                _logger.Error("GetModuleIds failed with exception [{0}]", ex.Message);
                pduStatus = T_PDU_ERROR.PDU_ERR_UNKNOWN;
            }
            finally
            {
                // Destroy the module ID item allocated by PDU API
                if (pModuleIdList != IntPtr.Zero)
                {
                    // The status from PDUDestroyItem replaces the method's result. A failed
                    // destroy is reported even if enumeration succeeded, and an earlier error is
                    // lost if destroy succeeds.
                    pduStatus = PDUDestroyItem(pModuleIdList);
                    _logger.Trace("PDUDestroyItem function returned [{0}]", pduStatus.ToString());
                }
            }
            return pduStatus;
        }

        /// <summary>
        /// Enables the communication with a certain module instance.
        /// </summary>
        /// <param name="hMod">Module handle uniquely identifying the representative of a module instance inside the D-PDU API.</param>
        /// <returns>One of the return values.
        ///</returns>
        public T_PDU_ERROR ModuleConnect(UInt32 hMod)
        {
            _logger.Trace("Connecting to module handle [{0}]", hMod.ToString());

            T_PDU_ERROR pduStatus = T_PDU_ERROR.PDU_STATUS_NOERROR;

            try
            {
                pduStatus = PDUModuleConnect(hMod);
                _logger.Trace("ModuleConnect returned [{0}]", pduStatus.ToString());
            }
            catch (Exception ex)
            {
                _logger.Error("ModuleConnect failed with exception [{0}]", ex.Message);
                pduStatus = T_PDU_ERROR.PDU_ERR_UNKNOWN;
            }

            return pduStatus;

       }



        /// <summary>
        /// Disables the communication with a certain module instance and releases all associated resources.
        /// </summary>
        /// <param name="hMod">Module handle uniquely identifying the representative of a module instance inside the D-PDU API.</param>
        /// <returns>One of the return values.
        ///</returns>
        public T_PDU_ERROR ModuleDisconnect(UInt32 hMod)
        {
            _logger.Trace("Disconnecting module with handle [{0}]", hMod.ToString());

            T_PDU_ERROR pduStatus = T_PDU_ERROR.PDU_STATUS_NOERROR;
            try
            {
                pduStatus = PDUModuleDisconnect(hMod);
                // An invalid-handle result is turned into success, so disconnecting an already
                // disconnected module counts as done. Other errors pass through unchanged.
                if (pduStatus == T_PDU_ERROR.PDU_ERR_INVALID_HANDLE)
                {
                    _logger.Warn("Handle is invalid. Module was most likely disconnected previously. Resetting error.");
                    pduStatus = T_PDU_ERROR.PDU_STATUS_NOERROR;
                }
                _logger.Trace("ModuleDisconnect returned [{0}]", pduStatus.ToString());
            }
            catch (Exception ex)
            {
                pduStatus = T_PDU_ERROR.PDU_ERR_UNKNOWN;
                _logger.Error("PDU_ModuleDisconnect failed with exception [{0}]", ex.Message);
            }
            return pduStatus;
        }

        public T_PDU_ERROR GetTimestamp(UInt32 hMod,ref uint pTimeStamp)
        {
            _logger.Trace("Getting timestamp of module handle[{0}]", hMod.ToString());

            T_PDU_ERROR pduStatus = T_PDU_ERROR.PDU_STATUS_NOERROR;
            pduStatus = PDUGetTimestamp(hMod, ref pTimeStamp);
            return pduStatus;

        }

        /// <summary>
        /// Sends an I/O control command to the D-PDU API.
        /// </summary>
        /// <param name="hMod">A valid module handle identifying the representative of a module instance inside the D-PDU API.</param>
        /// <param name="hCLL">A valid communications logic link handle identifying a communications logic link established previously.</param>
        /// <param name="ioCtlCommandId">The type of the I/O control command to be executed.</param>
        /// <param name="inputData">Any data required for executing an I/O control command in a structure.</param>
        /// <returns>One of the return values.
        ///</returns>
        public T_PDU_ERROR IoCtl(UInt32 hMod, UInt32 hCLL, UInt32 ioCtlCommandId, IoCtrlData InputData, out IoCtrlData OutputData)
        {

            T_PDU_ERROR pduStatus = T_PDU_ERROR.PDU_STATUS_NOERROR;
            // OutputData stays null unless the call succeeds and the library returns a
            // PDU_IT_IO_UNUM32 item. Other result item types are released without being converted.
            OutputData = null;
            IntPtr pPDUResult = IntPtr.Zero;
            IntPtr pIoCtrlData = IntPtr.Zero;

            try
            {
                // A null InputData sends IntPtr.Zero, for I/O controls that take no input.
                if (InputData != null)
                {
                    PDU_DATA_ITEM pIoItem = new PDU_DATA_ITEM()
                    {
                        ItemType = InputData.ItemType,
                        pData = IntPtr.Zero
                    };
                    // Each item type is laid out by hand into unmanaged memory, and a
                    // PDU_DATA_ITEM pointing at it is built after the switch. pData stays
                    // IntPtr.Zero for the default case and for null arrays, and the item is still
                    // sent.
                    switch (pIoItem.ItemType)
                    {
                        case T_PDU_IT.PDU_IT_IO_UNUM32: //A 32 Bit (4 Bytes) unsigned value. The memory of value needs to be de-allocated by the client.
                                                        // Ex: PDU_IOCTL_CONTROL_DLC_PINS; PDU_IOCTL_VPP_STATUS_REQUEST; PDU_IOCTL_FPULSE;
                                                        //     PDU_IOCTL_T1_SENDPTCLIQ; PDU_IOCTL_T1_SENDPTCLIS; PDU_IOCTL_VPP_CONTROL;
                                                        //     PDU_IOCTL_VCC_CONTROL; PDU_IOCTL_PGM_CONTROL; PDU_IOCTL_REQUEST_ACTIVE_VSPS;
                                                        //     PDU_IOCTL_ACTIVE_CAN_VSP; PDU_IOCTL_REQUEST_VERSION; PDU_IOCTL_VEHICLE_ID_REQUEST;
                            pIoItem.pData = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(UInt32)));
                            // The unsigned value is written through WriteInt32. The cast keeps the
                            // bit pattern, so values above Int32.MaxValue arrive unchanged.
                            Marshal.WriteInt32(pIoItem.pData, (int)InputData.UintValue);
                            break;
                        case T_PDU_IT.PDU_IT_IO_PROG_VOLTAGE: //The volumlink to the vehicle's network is defined as a PDU_IO_PROG_VOLTAGE_DATA
                                                              //structure. If the voltageunit parameter of the PDU_IO_PROG_VOLTAGE_DATA structure is set to
                                                              //zero,the weighting of the inputvalue is Volt, if it is set to one the weighting is Milivolt. The voltage
                                                              //value may have any weighting describable via this structure.The memory of
                                                              //contained volumalue needs to be de-allocated by the client.
                                                              // Ex: PDU_IOCTL_CONTROL_DLC
                                                              //     PDU_IOCTL_SET_PROG_VOLTAGE
                            pIoItem.pData = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(PDU_IO_PROG_VOLTAGE_DATA)));
                            Marshal.StructureToPtr(InputData.ProVoltageData, pIoItem.pData, false);
                            break;

                        case T_PDU_IT.PDU_IT_IO_BYTEARRAY: //See PDU_IO_BYTEARRAY_DATA. The memory of array needs to be de-allocated by
                                                           //the client.
                                                           //Ex: PDU_IOCTL_T1_SENDRECEIVE
                                                           //    PDU_IOCTL_T1_SENDBLOCK
                                                           //    PDU_IOCTL_T1_ADD_FILTER
                                                           //    PDU_IOCTL_VPP_PROGRAM
                                                           //    PDU_IOCTL_PGM_PROGRAM
                                                           //    PDU_IOCTL_SEND_RECEIVE_CAN
                                                           //    PDU_IOCTL_ATTACH_J1850_VSP
                            if (InputData.ByteArrayData != null)
                            {
                                // DataSize counts bytes. A 3-byte array gives DataSize 3 and a
                                // 3-byte buffer.
                                int dataSize = InputData.ByteArrayData.Length;
                                PDU_IO_BYTEARRAY_DATA bytearrayData = new PDU_IO_BYTEARRAY_DATA()
                                {
                                    DataSize = Convert.ToUInt32(dataSize),
                                    pData = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(byte)) * dataSize)
                                };
                                Marshal.Copy(InputData.ByteArrayData, 0, bytearrayData.pData, dataSize);

                                pIoItem.pData = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(PDU_IO_BYTEARRAY_DATA)));
                                Marshal.StructureToPtr(bytearrayData, pIoItem.pData, false);
                            }
                            else
                            {
                                _logger.Error("IoCtl error: Input byte array data invalid.");
                            }
                            break;

                        case T_PDU_IT.PDU_IT_IO_EVENT_QUEUE_PROPERTY: //See PDU_IO_EVENT_QUEUE_PROPERTY_DATA. The memory of array needs
                                                                      //to be de-allocated by the client.
                                                                      //Ex: PDU_IOCTL_UPDATE_EVENT_QUEUE
                            pIoItem.pData = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(PDU_IO_EVENT_QUEUE_PROPERTY_DATA)));
                            Marshal.StructureToPtr(InputData.EventQueuePropertyData, pIoItem.pData, false);
                            break;

                        case T_PDU_IT.PDU_IT_IO_FILTER:
                            if (InputData.FilterDataArray != null)
                            {
                                // Filters are laid out back to back. Entry i goes at pFilterData +
                                // i * sizeof(PDU_IO_FILTER_DATA), and NumFilterEntries matches the
                                // array length.
                                int filterDataSize = Marshal.SizeOf(typeof(PDU_IO_FILTER_DATA));
                                PDU_IO_FILTER_LIST filterList = new PDU_IO_FILTER_LIST()
                                {
                                    NumFilterEntries = Convert.ToUInt32(InputData.FilterDataArray.Length),
                                    pFilterData = Marshal.AllocHGlobal((filterDataSize * InputData.FilterDataArray.Length))
                                };

                                long pFilterData = filterList.pFilterData.ToInt64();

                                for (int i = 0; i < InputData.FilterDataArray.Length; i++)
                                {
                                    Marshal.StructureToPtr(InputData.FilterDataArray[i], new IntPtr(pFilterData + (i * filterDataSize)), false);
                                }
                                pIoItem.pData = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(PDU_IO_FILTER_LIST)));
                                Marshal.StructureToPtr(filterList, pIoItem.pData, false);
                            }
                            else
                            {
                                _logger.Error("IoCtl error: Invalid FilterDataArray.");
                            }
                            break;

                        case T_PDU_IT.PDU_IT_ETH_SWITCH_STATE: //See PDU_IO_ETH_SWITCH_STATE_DATA.
                            //Ex: PDU_IOCTL_SET_ETH_SWITCH_STATE
                            pIoItem.pData = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(PDU_IO_ETH_SWITCH_STATE_DATA)));
                            Marshal.StructureToPtr(InputData.EthSwithchStateData, pIoItem.pData, false);
                            break;

                        case T_PDU_IT.PDU_IT_IO_VEHICLE_ID_REQUEST:
                            PDU_IO_VEHICLE_ID_REQUEST_DATA VehicleIdRequestData = new PDU_IO_VEHICLE_ID_REQUEST_DATA() 
                            {
                                PreselectionMode = InputData.VehicleIdRequestData.PreselectionMode,
                                PreselectionValue = InputData.VehicleIdRequestData.PreselectionValue,
                                CombinationMode = InputData.VehicleIdRequestData.CombinationMode,
                                VehicleDiscoveryTime = InputData.VehicleIdRequestData.VehicleDiscoveryTime,
                                NumDestinationAddresses = InputData.VehicleIdRequestData.NumDestinationAddresses,
                                pDestinationAddresses = InputData.VehicleIdRequestData.pDestinationAddresses
                            };

                            pIoItem.pData = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(PDU_IO_VEHICLE_ID_REQUEST_DATA)));
                            Marshal.StructureToPtr(VehicleIdRequestData, pIoItem.pData, false);
                            break;

                        default:
                            _logger.Error("IoCtl error: Invalid ItemType[{0}].", InputData.ItemType.ToString());
                            break;
                    }
                    // The outer PDU_DATA_ITEM is the only block freed in finally. Nested buffers
                    // reached through pData are not released by this method.
                    pIoCtrlData = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(PDU_DATA_ITEM)));
                    Marshal.StructureToPtr(pIoItem, pIoCtrlData, false);
                }
                else
                {
                    pIoCtrlData = IntPtr.Zero;
                }

                pduStatus = PDUIoCtl(hMod, hCLL, ioCtlCommandId, pIoCtrlData, ref pPDUResult);
                if (pduStatus == T_PDU_ERROR.PDU_STATUS_NOERROR)
                {
                    //if the PDU_IOCTL API returns a memory allocated by the PDU API, the PDU_DestroyItem() function can be used to de-allocate that memory.
                    if (pPDUResult != IntPtr.Zero)
                    {
                        PDU_DATA_ITEM pduResult = (PDU_DATA_ITEM)Marshal.PtrToStructure(pPDUResult, typeof(PDU_DATA_ITEM));

                        if (T_PDU_IT.PDU_IT_IO_UNUM32 == pduResult.ItemType)
                        {
                            // ReadInt32 followed by a cast to UInt32 restores the full unsigned
                            // range that was written.
                            UInt32 pduIoUnum32Data = (UInt32)Marshal.ReadInt32(pduResult.pData);
                            OutputData = new IoCtrlData(pduResult.ItemType,pduIoUnum32Data);
                        }
                    }

                }
                _logger.Trace("PDUIoCtl function returned [{0}]", pduStatus.ToString());
            }
            catch (Exception ex)
            {
                _logger.Error("PDUIoCtl failed with exception [{0}]", ex.Message);
                pduStatus = T_PDU_ERROR.PDU_ERR_UNKNOWN;
            }
            finally
            {
                // De-allocate any memory allocated to pIoItem structure  
                if (pIoCtrlData != IntPtr.Zero)
                {
                    // Frees only the outer item allocated with AllocHGlobal. Library-owned memory
                    // is released separately below.
                    Marshal.FreeHGlobal(pIoCtrlData);
                }

                // De-allocate any memory allocated by PDU API
                if (pPDUResult != IntPtr.Zero)
                {
                    PDUDestroyItem(pPDUResult);
                }
            }
            return pduStatus;
        }

        /// <summary>
        /// Queries version of the D-PDU API version information.
        /// The referenced client should deallocate the memory when no longer in use.
        /// </summary>
        /// <param name="hMod">Module handle uniquely identifying the representative of a module instance inside the D-PDU API.</param>
        /// <param name="pVersionData">Pointer to a PDU_VERSION_DATA which contains comprehensive version information about the API.</param>
        /// <returns>One of the return values.
        ///</returns>
        public T_PDU_ERROR GetVersion(UInt32 hMod, ref PDU_VERSION_DATA pVersionData)
        {
            T_PDU_ERROR pduStatus = T_PDU_ERROR.PDU_STATUS_NOERROR;
            pduStatus = PDUGetVersion(hMod, ref pVersionData);
            return pduStatus;
        }
        /// <summary>
        ///  Queries a D-PDU API for the current communication link state.
        /// </summary>
        /// <param name="hMod">Module handle uniquely identifying the representative of a module instance inside the D-PDU API.</param>
        /// <param name="hCLL">Logical Communication channel handle uniquely identifying a communication channel.</param>
        /// <param name="hCoP">Handle of the communications primitive.</param>
        /// <param name="pStatusCode">State of the communication link.</param>
        /// <param name="pTimeStamp">Timestamp when an event triggered the link state change.</param>
        /// <param name="pExtraInfo">Further optional/additional information related to the message.</param>
        /// <returns>One of the return values.</returns>
        public T_PDU_ERROR GetStatus(UInt32 hMod, UInt32 hCLL, UInt32 hCoP, ref T_PDU_STATUS pStatusCode, ref UInt32 pTimeStamp, ref UInt32 pExtraInfo)
        {
            T_PDU_ERROR pduStatus = T_PDU_ERROR.PDU_STATUS_NOERROR;
            pduStatus = PDUGetStatus(hMod, hCLL, hCoP, ref pStatusCode, ref pTimeStamp, ref pExtraInfo);
            return pduStatus;
        }

        /// <summary>
        /// Queries a D-PDU API for information about the last occurred environment or communications error.
        /// </summary>
        /// <param name="hMod">Module handle uniquely identifying the representative of a module instance inside the D-PDU API.</param>
        /// <param name="hCLL">Module handle uniquely identifying the representative of a module instance inside the D-PDU API.</param>
        /// <param name="pErrorCode">Pointer to a value identifying the error which occured.</param>
        /// <param name="phCoP">Pointer to receive handle of the communications primitive, in case an error was caused by a communications primitive.</param>
        /// <param name="pTimeStamp">Pointer to receive timestamp when the related error is reported.</param>
        /// <param name="pExtraErrorInfo">Points to further optional/additional error information depending on the error itself.</param>
        /// <returns>One of the return values.</returns>
        public T_PDU_ERROR GetLastError(UInt32 hMod, UInt32 hCLL, ref T_PDU_ERR_EVT pErrorCode, ref UInt32 phCoP, ref UInt32 pTimeStamp, ref UInt32 pExtraErrorInfo)
        {
            T_PDU_ERROR pduStatus = T_PDU_ERROR.PDU_STATUS_NOERROR;
            pduStatus = PDUGetLastError(hMod, hCLL, ref pErrorCode, ref phCoP, ref pTimeStamp, ref pExtraErrorInfo);
            return pduStatus;
        }

        /// <summary>
        /// Queries a D-PDU API for the resource status of the module instance based on the resource status items provided.
        /// </summary>
        /// <returns>One of the return values.</returns>
        public T_PDU_ERROR GetResourceStatus(List<PDU_RSC_STATUS_DATA> inputRscStatusData,out List<PDU_RSC_STATUS_DATA> outputRscStatusData)
        {
            T_PDU_ERROR pduStatus = T_PDU_ERROR.PDU_STATUS_NOERROR;
            outputRscStatusData = new List<PDU_RSC_STATUS_DATA>();

            try
            {
                // A null or empty input list returns PDU_ERR_INVALID_TELDAREL_PARAMETER before any
                // native call, with an empty output list.
                if (inputRscStatusData != null && inputRscStatusData.Count > 0)
                {
                    int rscStatusDataSize = System.Runtime.InteropServices.Marshal.SizeOf(typeof(PDU_RSC_STATUS_DATA));
                    // The buffer is count times struct size. Three entries of a 12-byte struct
                    // take 36 bytes.
                    int rscStatusSize = inputRscStatusData.Count * rscStatusDataSize;
                    PDU_RSC_STATUS_ITEM PDURscStatusItem = new PDU_RSC_STATUS_ITEM()
                    {
                        ItemType = T_PDU_IT.PDU_IT_RSC_STATUS,
                        NumEntries = (uint)inputRscStatusData.Count,
                        pResourceStatusData = System.Runtime.InteropServices.Marshal.AllocHGlobal(rscStatusSize)
                    };

                    long rscStatusData = PDURscStatusItem.pResourceStatusData.ToInt64();

                    for (int i = 0; i < inputRscStatusData.Count; i++)
                    {
                        System.Runtime.InteropServices.Marshal.StructureToPtr(inputRscStatusData[i], new IntPtr(rscStatusData + (i * rscStatusDataSize)), false);
                    }

                    // The struct is passed by ref, so the library can rewrite NumEntries and
                    // pResourceStatusData. The results are read back through those fields, not
                    // through the input list.
                    pduStatus = PDUGetResourceStatus(ref PDURscStatusItem);
                    if (pduStatus == T_PDU_ERROR.PDU_STATUS_NOERROR)
                    {
                        if (0 != PDURscStatusItem.NumEntries)
                        {
                            rscStatusData = PDURscStatusItem.pResourceStatusData.ToInt64();

                            for (int i = 0; i < PDURscStatusItem.NumEntries; i++)
                            {
                                PDU_RSC_STATUS_DATA outRscStatusData = (PDU_RSC_STATUS_DATA)Marshal.PtrToStructure(new IntPtr(rscStatusData + (i * rscStatusDataSize)), typeof(PDU_RSC_STATUS_DATA));
                                outputRscStatusData.Add(outRscStatusData);
                            }
                        }
                    }
                    //Free memory that was allocated by this function above
                    if (PDURscStatusItem.pResourceStatusData != IntPtr.Zero)
                    {
                        // This frees whatever pResourceStatusData points to after the call, which
                        // is the buffer allocated above as long as the library leaves the pointer
                        // unchanged.
                        Marshal.FreeHGlobal(PDURscStatusItem.pResourceStatusData);
                    }
                }
                else
                {
                    _logger.Error("PDUGetResourceStatus failed. Invalid input parameter.");
                    return T_PDU_ERROR.PDU_ERR_INVALID_TELDAREL_PARAMETER;
                }
            }
            catch (Exception ex)
            {
                _logger.Error("PDUGetResourceStatus failed with exception [{0}]", ex.Message);
                pduStatus = T_PDU_ERROR.PDU_ERR_UNKNOWN;
            }

            return pduStatus;
        }

        /// <summary>
        /// Creates new communications logic link with the specified resource as well as all resources required to support this logic link.
        /// </summary>
        /// <param name="hMod">Module handle uniquely identifying the representative of a module instance inside the D-PDU API.</param>
        /// <param name="pRscData">Pointer to a PDU_RSC_DATA structure containing Pin Configurations.</param>
        /// <param name="resourceId">Handle to specify a certain communication channel or pin configuration.</param>
        /// <param name="pCllTag">A user-defined value included inside the parameter list to pass information via the client/server to a required application.</param>
        /// <param name="pCllCreateFlag">Contains flags to indicate various states of communication link.</param>
        /// <returns>One of the return values.</returns>
        public T_PDU_ERROR CreateComLogicalLink(UInt32 hMod, ResourceData resourceData, UInt32 resourceId, IntPtr pCLLTag, Byte[] pFlagData, out UInt32 phCLL)
        {
            phCLL = 0;
            T_PDU_ERROR pduStatus = T_PDU_ERROR.PDU_STATUS_NOERROR;

            _logger.Trace("CreateComLogicalLink with parameters:");
            _logger.Trace("Module handle [{0}]", hMod.ToString());
            _logger.Trace("Resource Data [{0}]", resourceData);
            _logger.Trace("Resource Id [{0}]", resourceId.ToString());

            PDU_RSC_DATA pRscData = new PDU_RSC_DATA();
            PDU_FLAG_DATA pCllCreateFlag = new PDU_FLAG_DATA();

            try
            {
                // With null resourceData, a zero-filled PDU_RSC_DATA is passed and no pin buffer
                // is allocated.
                if (resourceData != null)
                {
                    //allocate the DLC pied data, should be free after use.
                    int DLCData_size = Marshal.SizeOf(typeof(PDU_PIN_DATA));
                    pRscData.BusTypeId = resourceData.BusTypeId;
                    pRscData.ProtocolId = resourceData.ProtocolId;
                    pRscData.NumPinData = resourceData.NumPinData;
                    PDU_PIN_DATA[] pDLCPinData = resourceData.DlcPinData;
                    // NumPinData drives both the buffer size and the copy loop. DlcPinData must
                    // hold at least that many entries, or indexing throws and the method returns
                    // PDU_ERR_UNKNOWN.
                    pRscData.pDLCPinData = Marshal.AllocHGlobal((int)resourceData.NumPinData * DLCData_size);
                    long pData = pRscData.pDLCPinData.ToInt64();
                    for (int i = 0; i < resourceData.NumPinData; i++)
                    {
                        Marshal.StructureToPtr(pDLCPinData[i], new IntPtr(pData + (i * DLCData_size)), false);
                    }
                }

                // pFlagData must not be null. Its Length becomes NumFlagBytes, and a null array
                // throws here and is reported as PDU_ERR_UNKNOWN.
                pCllCreateFlag.NumFlagBytes = (UInt32)pFlagData.Length;
                pCllCreateFlag.pFlagData = Marshal.AllocHGlobal(pFlagData.Length * Marshal.SizeOf(typeof(byte)));
                Marshal.Copy(pFlagData, 0, pCllCreateFlag.pFlagData, pFlagData.Length);

                // The pin and flag buffers are freed right after this call, so they only need to
                // outlive the call itself.
                pduStatus = PDUCreateComLogicalLink(hMod, ref pRscData, resourceId, pCLLTag, ref phCLL, ref pCllCreateFlag);
                _logger.Trace("CreateComLogicalLink returned [{0}]", pduStatus.ToString());
            }
            catch (Exception ex)
            {
                pduStatus = T_PDU_ERROR.PDU_ERR_UNKNOWN;
                _logger.Error("CreateComLogicalLink failed with exception [{0}]", ex.Message);
            }
            finally
            {
                if (IntPtr.Zero != pRscData.pDLCPinData)
                {
                    Marshal.FreeHGlobal(pRscData.pDLCPinData);
                }

                if (IntPtr.Zero != pCllCreateFlag.pFlagData)
                {
                    Marshal.FreeHGlobal(pCllCreateFlag.pFlagData);
                }
            }
            return pduStatus;
        }

        /// <summary>
        /// Disables connection with a valid communication logic link on a valid module instance.
        /// </summary>
        /// <param name="hMod">Module handle uniquely identifying the representative of a module instance inside the D-PDU API.</param>
        /// <param name="hCLL">Handle to specify a certain communication channel or pin configuration.</param>
        /// <returns>One of the return values.</returns>
        public T_PDU_ERROR DestroyComLogicalLink(UInt32 hMod, UInt32 hCLL)
        {
            T_PDU_ERROR pduStatus = T_PDU_ERROR.PDU_STATUS_NOERROR;
            pduStatus = PDUDestroyComLogicalLink(hMod, hCLL);
            return pduStatus;
        }

        /// <summary>
        /// Causes information to flow to the logically connected peer device/module.
        /// </summary>
        /// <param name="hMod">Module handle uniquely identifying the representative of a module instance inside the D-PDU API.</param>
        /// <param name="hCLL">Logical Communication channel handle uniquely identifying a communication channel.</param>
        /// <returns>One of the return values.</returns>
        public T_PDU_ERROR Connect(UInt32 hMod, UInt32 hCLL)
        {
            T_PDU_ERROR pduStatus = T_PDU_ERROR.PDU_STATUS_NOERROR;
            pduStatus = PDUConnect(hMod, hCLL);
            return pduStatus;
        }

        /// <summary>
        /// Causes information to stop flowing to the logically connected peer device/module.
        /// </summary>
        /// <param name="hMod">Module handle uniquely identifying the representative of a module instance inside the D-PDU API.</param>
        /// <param name="hCLL">Logical Communication channel handle uniquely identifying a communication channel.</param>
        /// <returns>One of the return values.</returns>
        public T_PDU_ERROR Disconnect(UInt32 hMod, UInt32 hCLL)
        {
            T_PDU_ERROR pduStatus = T_PDU_ERROR.PDU_STATUS_NOERROR;
            pduStatus = PDUDisconnect(hMod, hCLL);
            return pduStatus;
        }

        /// <summary>
        /// Locks one or more module resources and prevents other client applications to connect to the
        /// resources specified in the resource mask parameter. A specific resource is locked or unlocked
        /// by a communication logic link, which is identified by its handle.
        /// The resources are locked or unlocked by using a resource-mask based access. The resource mask
        /// (lockmask) defines which resource should be locked.
        /// The API library or module hardware is not responsible for selecting or configuring any
        /// resources. A host application (also a client application), executed by e.g. a tester or an
        /// operator, is responsible for resource access mechanism, client-server connection manager and
        /// their respective interfaces to other modules, e.g. database module and flash module.
        /// </summary>
        /// <param name="lockmask">Resource mask to identify the resources to be locked.</param>
        /// <returns>One of the return values.</returns>
        public T_PDU_ERROR LockResource(UInt32 hMod, UInt32 hCLL, UInt32 lockMask)
        {
            T_PDU_ERROR pduStatus = T_PDU_ERROR.PDU_STATUS_NOERROR;
            pduStatus = PDULockResource(hMod, hCLL, lockMask);
            return pduStatus;
        }

        /// <summary>
        /// Unlocks one or more module resources and allows other client applications to connect to the
        /// resources previously locked with this handle or to retrieve information about the resources. A
        /// specific resource is locked or unlocked by a communication logic link, which is identified by
        /// its handle.
        /// </summary>
        /// <param name="lockmask">Resource mask to identify the resources to be unlocked.</param>
        /// <returns>One of the return values.</returns>
        public T_PDU_ERROR UnlockResource(UInt32 hMod, UInt32 hCLL, UInt32 lockMask)
        {
            T_PDU_ERROR pduStatus = T_PDU_ERROR.PDU_STATUS_NOERROR;
            pduStatus = PDUUnlockResource(hMod, hCLL, lockMask);
            return pduStatus;
        }

        /// <summary>
        ///  Queries a D-PDU API for the current value of a given communcation parameter.
        /// </summary>
        /// <param name="hCLL"> Logical Communication channel handle uniquely identifying a communication channel.</param>
        /// <param name="paramId"> Byte offset of the communication parameter structure within the pFirstNcp  list. </param>
        /// <param name="teldarelParamItem">Structure as PDU_PARAM_ITEM containing the resulting parameter value item.</param>
        /// <returns>One of the return values.</returns>
        public T_PDU_ERROR GetComParam(UInt32 hMod, UInt32 hCLL, UInt32 paramId, out ComParam teldarelParamItem)
        {
            T_PDU_ERROR pduStatus = T_PDU_ERROR.PDU_STATUS_NOERROR;
            teldarelParamItem = null;

            IntPtr pParamItem = IntPtr.Zero;
            // Two ComParam constructors are used: by numeric id here, and by short name in the
            // overload, which also records the name.
            PDU_PARAM_ITEM paramItem;
            try
            {
                pduStatus = PDUGetComParam(hMod, hCLL, paramId, ref pParamItem);
                if (pduStatus == T_PDU_ERROR.PDU_STATUS_NOERROR)
                {
                    paramItem = new PDU_PARAM_ITEM();
                    paramItem = (PDU_PARAM_ITEM)Marshal.PtrToStructure(pParamItem, typeof(PDU_PARAM_ITEM));

                    teldarelParamItem = new ComParam(paramItem);
                }
                _logger.Trace("PDUGetComParam returned [{0}]", pduStatus.ToString());
            }
            catch (Exception ex)
            {
                pduStatus = T_PDU_ERROR.PDU_ERR_UNKNOWN;
                _logger.Error("PDUGetComParam failed with exception [{0}]", ex.Message);
            }
            finally
            {
                if (pParamItem != IntPtr.Zero)
                {
                    // The parameter item comes from the library, so it goes back through
                    // PDUDestroyItem even when marshalling it throws.
                    PDUDestroyItem(pParamItem);
                }
            }
            return pduStatus;
        }

        /// <summary>
        /// Queries a D-PDU API for the current value of a given communcation parameter.
        /// </summary>
        /// <param name="hCLL"> Module handle uniquely identifying the representative of a module instance inside the D-PDU API.</param>
        /// <param name="shortName"> string of a communication parameter defined in D-PDU API. </param>
        /// <param name="teldarelParamItem">Structure as PDU_PARAM_ITEM containing the resulting parameter value item.</param>
        /// <returns>One of the return values.</returns>
        public T_PDU_ERROR GetComParam(UInt32 hMod, UInt32 hCLL, string shortName, out ComParam teldarelParamItem)
        {
            T_PDU_ERROR pduStatus = T_PDU_ERROR.PDU_STATUS_NOERROR;
            teldarelParamItem = null;
            IntPtr pParamItem = IntPtr.Zero;

            try
            {
                UInt32 paraId = 0;
                // The short name is resolved to a numeric id first. If the lookup fails,
                // PDUGetComParam is never called and that lookup status is returned.
                pduStatus = PDUGetObjectId(T_PDU_OBJT.PDU_OBJT_COMPARAM, shortName, out paraId);
                if (pduStatus == T_PDU_ERROR.PDU_STATUS_NOERROR)
                {
                    pduStatus = PDUGetComParam(hMod, hCLL, paraId, ref pParamItem);
                    if (pduStatus == T_PDU_ERROR.PDU_STATUS_NOERROR)
                    {
                        PDU_PARAM_ITEM paramItem = new PDU_PARAM_ITEM();
                        paramItem = (PDU_PARAM_ITEM)Marshal.PtrToStructure(pParamItem, typeof(PDU_PARAM_ITEM));
                        teldarelParamItem = new ComParam(shortName, paramItem);
                    }
                }
                _logger.Trace("PDUGetComParam[{0}] returned [{1}]", shortName, pduStatus.ToString());
            }
            catch (Exception ex)
            {
                pduStatus = T_PDU_ERROR.PDU_ERR_UNKNOWN;
                _logger.Error("PDUGetComParam failed with exception [{0}]", ex.Message);
            }
            finally
            {
                if (pParamItem != IntPtr.Zero)
                {
                    PDUDestroyItem(pParamItem);
                }
            }
            return pduStatus;
        }

        /// <summary>
        /// Sets the value of a communication parameter to a specified value.
        /// </summary>
        /// <param name="hCLL"> Logical Communication channel handle uniquely identifying a communication channel.</param>
        /// <param name="paramId"> Byte offset of the communication parameter structure within the pFirstNcp list or the
        /// target acceptance ID for a communication parameter data item of class PDU_PC_UNIQUE_ID.</param>
        /// <param name="paramItem">Structure as PDU_PARAM_ITEM defined comunication parameter.</param>
        /// <returns>One of the return values.</returns>
        public T_PDU_ERROR SetComParam(UInt32 hMod, UInt32 hCLL, ComParam teldarelComParam)
        {
            // A null parameter is rejected before anything is logged or allocated.
            if (teldarelComParam == null)
                return T_PDU_ERROR.PDU_ERR_INVALID_PARAMETERS;

            T_PDU_ERROR pduStatus = T_PDU_ERROR.PDU_STATUS_NOERROR;
            PDU_PARAM_ITEM paramItem = new PDU_PARAM_ITEM() 
            {
                ItemType = T_PDU_IT.PDU_IT_PARAM,
                ComParamId = teldarelComParam.ComParamId,
                ComParamClass = teldarelComParam.ComParamClass,
                ComParamDataType = teldarelComParam.ComParamDataType,
                pComParamData = IntPtr.Zero
            };

            try
            {
                // Only UNUM32, BYTEFIELD, STRUCTFIELD and LONGFIELD are marshalled. Any other data
                // type returns PDU_ERR_INVALID_PARAMETERS without a native call.
                switch (paramItem.ComParamDataType)
                {
                    case T_PDU_PT.PDU_PT_UNUM32:
                        paramItem.pComParamData = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(UInt32)));
                        // The value is stored in a 4-byte block that pComParamData points at, not
                        // in the pointer field itself.
                        Marshal.WriteInt32(paramItem.pComParamData, (int)teldarelComParam.DataOfUint);
                        break;

                    case T_PDU_PT.PDU_PT_BYTEFIELD:
                        if (teldarelComParam.DataOfByteField != null)
                        {
                            paramItem.pComParamData = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(PDU_PARAM_BYTEFIELD_DATA)));

                            PDU_PARAM_BYTEFIELD_DATA ParamBytefieldData = new PDU_PARAM_BYTEFIELD_DATA()
                            {
                                ParamMaxLen = teldarelComParam.DataOfByteField.ParamMaxLen,
                                ParamActLen = teldarelComParam.DataOfByteField.ParamActLen,
                                pDataArray = IntPtr.Zero
                            };
                            int byteSize = Marshal.SizeOf(typeof(byte));
                            // The data buffer is sized by ParamActLen, not ParamMaxLen. DataArray
                            // must hold at least ParamActLen bytes for the copy below.
                            ParamBytefieldData.pDataArray = Marshal.AllocHGlobal(byteSize * Convert.ToInt32(ParamBytefieldData.ParamActLen));

                            Marshal.Copy(teldarelComParam.DataOfByteField.DataArray, 0, ParamBytefieldData.pDataArray, (int)teldarelComParam.DataOfByteField.ParamActLen);

                            Marshal.StructureToPtr(ParamBytefieldData, paramItem.pComParamData, false);
                        }
                        else
                        {
                            _logger.Error("ComParam[{0}] Data value is null", teldarelComParam.ComParamName);
                        }
                        break;

                    case T_PDU_PT.PDU_PT_STRUCTFIELD:
                        if (teldarelComParam.DataOfStructField != null)
                        {
                            paramItem.pComParamData = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(PDU_PARAM_STRUCTFIELD_DATA)));

                            PDU_PARAM_STRUCTFIELD_DATA paramStructfieldData = new PDU_PARAM_STRUCTFIELD_DATA()
                            {
                                ComParamStructType = teldarelComParam.DataOfStructField.ComParamStructType,
                                ParamMaxEntries = teldarelComParam.DataOfStructField.ParamMaxEntries,
                                ParamActEntries = teldarelComParam.DataOfStructField.ParamActEntries,
                                pStructArray = IntPtr.Zero
                            };

                            // Any struct type other than SESSION_TIMING is laid out as
                            // ACCESS_TIMING. Entry sizes differ between the two, so the wrong type
                            // misplaces every entry after the first.
                            if (paramStructfieldData.ComParamStructType == T_PDU_CPST.PDU_CPST_SESSION_TIMING)
                            {
                                int structArraySize = Marshal.SizeOf(typeof(PDU_PARAM_STRUCT_SESS_TIMING));
                                paramStructfieldData.pStructArray = Marshal.AllocHGlobal(structArraySize * (int)paramStructfieldData.ParamActEntries);

                                long pTemp = paramStructfieldData.pStructArray.ToInt64();

                                for (int i = 0; i < paramStructfieldData.ParamActEntries; i++)
                                {
                                    // Entries are written contiguously, for example entry 2 at
                                    // pStructArray + 2 * sizeof(struct).
                                    Marshal.StructureToPtr(teldarelComParam.DataOfStructField.SessStructArray[i], new IntPtr(pTemp + i * structArraySize), false);
                                }
                            }
                            else //PDU_CPST_ACCESS_TIMING
                            {
                                int structArraySize = Marshal.SizeOf(typeof(PDU_PARAM_STRUCT_ACCESS_TIMING));
                                paramStructfieldData.pStructArray = Marshal.AllocHGlobal(structArraySize * (int)paramStructfieldData.ParamActEntries);

                                long pTemp = paramStructfieldData.pStructArray.ToInt64();

                                for (int i = 0; i < paramStructfieldData.ParamActEntries; i++)
                                {
                                    Marshal.StructureToPtr(teldarelComParam.DataOfStructField.AccessStructArray[i], new IntPtr(pTemp + i * structArraySize), false);
                                }
                            }
                            Marshal.StructureToPtr(paramStructfieldData, paramItem.pComParamData, false);
                        }
                        else
                        {
                            _logger.Error("ComParam[{0}] Data value is null", teldarelComParam.ComParamName);
                        }
                        break;

                    case T_PDU_PT.PDU_PT_LONGFIELD:
                        if (teldarelComParam.DataOfLongField != null)
                        {
                            paramItem.pComParamData = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(PDU_PARAM_LONGFIELD_DATA)));
                            PDU_PARAM_LONGFIELD_DATA paramLongfieldData = new PDU_PARAM_LONGFIELD_DATA()
                            {
                                ParamMaxLen = teldarelComParam.DataOfLongField.ParamMaxLen,
                                ParamActLen = teldarelComParam.DataOfLongField.ParamActLen,
                                pDataArray = IntPtr.Zero
                            };
                            int uint32Size = Marshal.SizeOf(typeof(UInt32));
                            // Long fields are 4-byte values. ParamActLen 3 gives a 12-byte buffer.
                            paramLongfieldData.pDataArray = Marshal.AllocHGlobal(uint32Size * (int)paramLongfieldData.ParamActLen);
                            long pTemp = paramLongfieldData.pDataArray.ToInt64();
                            for (int i = 0; i < paramLongfieldData.ParamActLen; i++)
                            {
                                Marshal.WriteInt32(new IntPtr(pTemp + (i * uint32Size)), (int)teldarelComParam.DataOfLongField.DataArray[i]);
                            }
                            Marshal.StructureToPtr(paramLongfieldData, paramItem.pComParamData, false);
                        }
                        else
                        {
                            _logger.Error("ComParam[{0}] Data value is null", teldarelComParam.ComParamName);
                        }
                        break;
                    default:
                        _logger.Error("Current PDU standard havn't define parameter of type[{0}]", paramItem.ComParamDataType.ToString());
                        // Returning inside try still runs finally. pComParamData is zero here, so
                        // nothing is freed.
                        return T_PDU_ERROR.PDU_ERR_INVALID_PARAMETERS;
                }

                // paramItem is passed by ref, so the library reads the pointers while they are
                // still allocated, before finally runs.
                pduStatus = PDUSetComParam(hMod, hCLL, ref paramItem);

            }
            catch (Exception ex)
            {
                pduStatus = T_PDU_ERROR.PDU_ERR_UNKNOWN;
                _logger.Error("SetComParam failed with exception [{0}]", ex.Message);
            }
            finally
            {
                if (paramItem.pComParamData != IntPtr.Zero)
                {
                    // Only the top-level pComParamData block is freed. Arrays it points to
                    // (pDataArray, pStructArray) are not released here.
                    Marshal.FreeHGlobal(paramItem.pComParamData);
                }
            }

            return pduStatus;
        }

        /// <summary>
        /// Starts a communication primitive to the vehicle network via a D-PDU API. One or more
        /// communications primitives can be active for a given channel at any time. It is recommended to
        /// perform confirmation or response handling for each COP individually via the API call.
        /// </summary>
        /// <param name="hCLL">Logical Communication channel handle uniquely identifying a communication channel.</param>
        /// <param name="copType">Type of the communications primitive.</param>
        /// <param name="pCoPData">Pointer to the XPDU specified within a PDU_DATA_ITEM structure.</param>
        /// <param name="pCopCtrlData">Pointer to the communications primitive control data.</param>
        /// <returns>One of the return values.</returns>
        public T_PDU_ERROR StartComPrimitive(UInt32 hMod, UInt32 hCLL, T_PDU_COPT copType, Byte[] coPData, CopCtrlData teldarelCopCtrlData, ref UInt32 phCoP)
        {
            T_PDU_ERROR pduStatus = T_PDU_ERROR.PDU_STATUS_NOERROR;
            IntPtr pCoPData = IntPtr.Zero;
            IntPtr pCopCtrlData = IntPtr.Zero;
            PDU_COP_CTRL_DATA copCtrlData = new PDU_COP_CTRL_DATA();
            PDU_EXP_RESP_DATA[] expectedResponseData = null;
            try
            {
                UInt32 copDataSize = 0;
                // A null request gives size 0 and a null pointer.
                if (coPData != null)
                {
                    copDataSize = (UInt32)coPData.Length;
                    pCoPData = Marshal.AllocHGlobal((int)copDataSize);
                    Marshal.Copy(coPData, 0, pCoPData, (int)copDataSize);
                }

                // With null control data, pCopCtrlData stays IntPtr.Zero and the library receives
                // no control block.
                if (teldarelCopCtrlData != null)
                {
                    copCtrlData.Time = teldarelCopCtrlData.Time;
                    copCtrlData.NumSendCycles = teldarelCopCtrlData.NumSendCycles;
                    copCtrlData.NumReceiveCycles = teldarelCopCtrlData.NumReceiveCycles;
                    copCtrlData.TempParamUpdate = teldarelCopCtrlData.TempParamUpdate;
                    // TxFlag is zeroed first, so the finally check sees IntPtr.Zero when no flags
                    // are given.
                    copCtrlData.TxFlag = new PDU_FLAG_DATA()
                    {
                        NumFlagBytes = 0,
                        pFlagData = IntPtr.Zero
                    };

                    if (teldarelCopCtrlData.TxFlag != null)
                    {
                        if (teldarelCopCtrlData.TxFlag.Length != 0)
                        {
                            copCtrlData.TxFlag.NumFlagBytes = (UInt32)teldarelCopCtrlData.TxFlag.Length;
                            copCtrlData.TxFlag.pFlagData = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(byte)) * teldarelCopCtrlData.TxFlag.Length);
                            Marshal.Copy(teldarelCopCtrlData.TxFlag, 0, copCtrlData.TxFlag.pFlagData, teldarelCopCtrlData.TxFlag.Length);
                        }
                    }

                    copCtrlData.NumPossibleExpectedResponses = teldarelCopCtrlData.NumPossibleExpectedResponses;

                    int responseSize = Marshal.SizeOf(typeof(PDU_EXP_RESP_DATA));
                    // Each expected response holds its own mask, pattern and unique-id buffers.
                    // Their pointers are recorded in expectedResponseData so finally can free them
                    // one by one.
                    if (copCtrlData.NumPossibleExpectedResponses != 0)
                    {
                        copCtrlData.pExpectedResponseArray = Marshal.AllocHGlobal(responseSize * (int)copCtrlData.NumPossibleExpectedResponses);
                        expectedResponseData = new PDU_EXP_RESP_DATA[(int)copCtrlData.NumPossibleExpectedResponses];

                        long pExpRespData = copCtrlData.pExpectedResponseArray.ToInt64();
                        for (int i = 0; i < copCtrlData.NumPossibleExpectedResponses; i++)
                        {
                            expectedResponseData[i] = new PDU_EXP_RESP_DATA()
                            {
                                ResponseType = teldarelCopCtrlData.ExpectedResponseArray[i].ResponseType,
                                AcceptanceId = teldarelCopCtrlData.ExpectedResponseArray[i].AcceptanceId,
                                NumMaskPatternBytes = teldarelCopCtrlData.ExpectedResponseArray[i].NumMaskPatternBytes,
                                NumUniqueRespIds = teldarelCopCtrlData.ExpectedResponseArray[i].NumUniqueRespIds,
                                pMaskData = IntPtr.Zero,
                                pPatternData = IntPtr.Zero,
                                pUniqueRespIds = IntPtr.Zero
                            };
                            // Mask and pattern both use NumMaskPatternBytes, so MaskData and
                            // PatternData must each hold at least that many bytes.
                            expectedResponseData[i].pMaskData = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(byte)) * (int)expectedResponseData[i].NumMaskPatternBytes);

                            Marshal.Copy(teldarelCopCtrlData.ExpectedResponseArray[i].MaskData, 0, expectedResponseData[i].pMaskData, (int)expectedResponseData[i].NumMaskPatternBytes);

                            expectedResponseData[i].pPatternData = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(byte)) * (int)expectedResponseData[i].NumMaskPatternBytes);

                            Marshal.Copy(teldarelCopCtrlData.ExpectedResponseArray[i].PatternData, 0, expectedResponseData[i].pPatternData, (int)expectedResponseData[i].NumMaskPatternBytes);

                            if (expectedResponseData[i].NumUniqueRespIds != 0)
                            {
                                expectedResponseData[i].pUniqueRespIds = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(UInt32)) * (int)expectedResponseData[i].NumUniqueRespIds);
                                long pDtemp = expectedResponseData[i].pUniqueRespIds.ToInt64();

                                for (int n = 0; n < expectedResponseData[i].NumUniqueRespIds; n++)
                                {
                                    // Unique response ids are 4 bytes each. Id n goes at
                                    // pUniqueRespIds + n * 4.
                                    Marshal.WriteInt32(new IntPtr(pDtemp + (n * Marshal.SizeOf(typeof(UInt32)))), (int)teldarelCopCtrlData.ExpectedResponseArray[i].UniqueRespIds[n]);
                                }
                            }
                            // The struct is written after its inner pointers are set. Writing it
                            // earlier would store zero pointers.
                            Marshal.StructureToPtr(expectedResponseData[i], new IntPtr(pExpRespData + i * responseSize), false);
                        }
                    }
                    else
                    {
                        copCtrlData.pExpectedResponseArray = IntPtr.Zero;
                    }
                    pCopCtrlData = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(PDU_COP_CTRL_DATA)));

                    Marshal.StructureToPtr(copCtrlData, pCopCtrlData, false);
                }

                //for pCoPTag param, call 'PDU_CancelComPrimitive' with the 'phCoP' handle to cancel the started COP.
                pduStatus = PDUStartComPrimitive(hMod, hCLL, copType, copDataSize, pCoPData, pCopCtrlData, IntPtr.Zero, ref phCoP);
            }
            catch (Exception ex)
            {
                pduStatus = T_PDU_ERROR.PDU_ERR_UNKNOWN;
                _logger.Error("StartComPrimitive failed with exception [{0}]", ex.Message);
            }
            finally
            {
                // New de-allocate any memory allocated for pCoPData structure
                if (pCoPData != IntPtr.Zero)
                {
                    // All buffers are freed once the call returns. Nothing passed here needs to
                    // outlive PDUStartComPrimitive.
                    Marshal.FreeHGlobal(pCoPData);
                }

                if (expectedResponseData != null)
                {
                    for (int i = 0; i < expectedResponseData.Length; i++)
                    {
                        if (expectedResponseData[i].pMaskData != IntPtr.Zero)
                        {
                            Marshal.FreeHGlobal(expectedResponseData[i].pMaskData);
                        }
                        if (expectedResponseData[i].pPatternData != IntPtr.Zero)
                        {
                            Marshal.FreeHGlobal(expectedResponseData[i].pPatternData);
                        }
                        if (expectedResponseData[i].pUniqueRespIds != IntPtr.Zero)
                        {
                            Marshal.FreeHGlobal(expectedResponseData[i].pUniqueRespIds);
                        }
                    }
                }

                //new de-aloocate
                if (copCtrlData.TxFlag.pFlagData != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(copCtrlData.TxFlag.pFlagData);
                }

                if (copCtrlData.pExpectedResponseArray != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(copCtrlData.pExpectedResponseArray);
                }

                //new de-allocate any memory allocated for pCopCtrlData structure
                if (pCopCtrlData != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(pCopCtrlData);
                }
            }
            return pduStatus;
        }

        /// <summary>
        /// Cancels sending of a communication primitive to the vehicle network via a given D-PDU API.
        /// </summary>
        /// <param name="hCLL">Logical Communication channel handle uniquely identifying a communication channel.</param>
        /// <param name="phCoP">Handle of the communications primitive that was also sent by the client at the beginning.</param>
        /// <returns>One of the return values.</returns>
        public T_PDU_ERROR CancelComPrimitive(UInt32 hMod, UInt32 hCLL, UInt32 phCoP)
        {
            T_PDU_ERROR pduStatus = T_PDU_ERROR.PDU_STATUS_NOERROR;
            pduStatus = PDUCancelComPrimitive(hMod, hCLL, phCoP);
            return pduStatus;
        }

        /// <summary>
        /// Queries a D-PDU API for a message of a specific type and a certain logical link.
        /// </summary>
        /// <param name="hMod">Module handle uniquely identifying the representative of a module instance inside the D-PDU API.</param>
        /// <param name="hCLL">Logical Communication channel handle uniquely identifying a communication channel.</param>
        /// <param name="evtItem">The event item read from the queue.</param>
        /// <returns>One of the return values.</returns>
        public T_PDU_ERROR GetEventItem(UInt32 hMod, UInt32 hCLL, out EventItem evtItem)
        {
            T_PDU_ERROR pduStatus = T_PDU_ERROR.PDU_STATUS_NOERROR;
            evtItem = null;
            IntPtr pPDUEventItem = IntPtr.Zero;
            try
            {
                // The event item belongs to the library and is passed to PDUDestroyItem in this
                // method once it has been copied into the EventItem.
                pduStatus = PDUGetEventItem(hMod, hCLL, ref pPDUEventItem);
                if (pduStatus == T_PDU_ERROR.PDU_STATUS_NOERROR)
                {
                    PDU_EVENT_ITEM pduEventItem = new PDU_EVENT_ITEM();
                    // EventItem is built from the marshalled copy of the native structure.
                    pduEventItem = (PDU_EVENT_ITEM)Marshal.PtrToStructure(pPDUEventItem, typeof(PDU_EVENT_ITEM));
                    evtItem = new EventItem(pduEventItem);
                }
            }
            catch (Exception ex)
            {
                pduStatus = T_PDU_ERROR.PDU_ERR_UNKNOWN;
                _logger.Error("StartComPrimitive failed with exception [{0}]", ex.Message);
            }
            finally
            {
                if (pPDUEventItem != IntPtr.Zero)
                {
                    PDUDestroyItem(pPDUEventItem);
                }
            }
            return pduStatus;
        }

        /// <summary>
        /// Destroys items allocated by the D-PDU API. A D-PDU API can then release the memory for such
        /// items and invalidate the passed memory handle.
        /// </summary>
        /// <param name="pItem">Item referencing such an object allocated by a D-PDU API function.</param>
        /// <returns>One of the return values.</returns>
        public T_PDU_ERROR DestroyItem(IntPtr pItem)
        {
            T_PDU_ERROR pduStatus = T_PDU_ERROR.PDU_STATUS_NOERROR;
            pduStatus = PDUDestroyItem(pItem);
            return pduStatus;
        }

        /// <summary>
        /// Registers an event to be called back when a message becomes available on a given communication channel.
        /// </summary>
        /// <param name="hMod">Module handle uniquely identifying the representative of a module instance inside the D-PDU API.</param>
        /// <param name="hCLL">Logical Communication channel handle uniquely identifying a communication channel.</param>
        /// <param name="eventCallbackFunction">Event callback function to be called by the server, can be null.</param>
        /// <returns>One of the return values.</returns>
        public T_PDU_ERROR RegisterEventCallback(UInt32 hMod, UInt32 hCLL, IntPtr eventCallbackFunction)
        {
            T_PDU_ERROR pduStatus = T_PDU_ERROR.PDU_STATUS_NOERROR;
            pduStatus = PDURegisterEventCallback(hMod, hCLL, eventCallbackFunction);
            return pduStatus;
        }

        /// <summary>
        /// Queries a D-PDU API for a collection of numeric object indices given a collection of symbolic object names.
        /// </summary>
        /// <param name="pduObjectType">The type of the PDU object.</param>
        /// <param name="shortName">A valid short name of a communications parameter, protocol, I/O control command, environment condition, event or data object.</param>
        /// <param name="pduObjectId">The ID of the PDU Object.</param>
        /// <returns>One of the return values.</returns>
        public T_PDU_ERROR GetObjectId(T_PDU_OBJT pduObjectType, string shortName, out UInt32 pduObjectId)
        {
            T_PDU_ERROR pduStatus = T_PDU_ERROR.PDU_STATUS_NOERROR;
            // This preset value is what the caller sees if the native call throws before writing
            // the out parameter.
            pduObjectId = 0xFFFFFFFE;
            try
            {
                pduStatus = PDUGetObjectId(pduObjectType, shortName, out pduObjectId);
            }
            catch (Exception ex)
            {
                pduStatus = T_PDU_ERROR.PDU_ERR_UNKNOWN;
                _logger.Error("GetObjectId failed with exception [{0}]", ex.Message);
            }
            return pduStatus;
        }

        /// <summary>
        /// Queries a D-PDU API for resources that a would be suitable for use to communicate with a specific vehicle module.
        /// </summary>
        /// <param name="hMod">Module handle uniquely identifying the representative of a module instance inside the D-PDU API.</param>
        /// <param name="rscIdData">A module ID identifying a vehicle module or a single pin or pin group.</param>
        /// <param name="RscIdItemDataList">The list of returned ResourceIdItemData.</param>
        /// <returns>One of the return values.</returns>        
        public T_PDU_ERROR GetResourceIds(UInt32 hMod, ResourceData rscIdData, out List<ResourceIdItemData> RscIdItemDataList)
        {
            T_PDU_ERROR pduStatus = T_PDU_ERROR.PDU_STATUS_NOERROR;
            RscIdItemDataList = new List<ResourceIdItemData>();
            IntPtr pResourceIdList = IntPtr.Zero;
            PDU_RSC_DATA pdurscIdData = new PDU_RSC_DATA();
            try
            {
                // With null resource data, a zero-filled PDU_RSC_DATA is sent and no pin buffer is
                // allocated.
                if (rscIdData != null)
                {
                    //allocate the DLC pied data, should be free after use.
                    int DLCData_size = Marshal.SizeOf(typeof(PDU_PIN_DATA));
                    pdurscIdData.BusTypeId = rscIdData.BusTypeId;
                    pdurscIdData.ProtocolId = rscIdData.ProtocolId;
                    pdurscIdData.NumPinData = rscIdData.NumPinData;
                    PDU_PIN_DATA[] pDLCPinData = rscIdData.DlcPinData;
                    pdurscIdData.pDLCPinData = Marshal.AllocHGlobal((int)rscIdData.NumPinData * DLCData_size);
                    long pData = pdurscIdData.pDLCPinData.ToInt64();
                    for (int i = 0; i < rscIdData.NumPinData; i++)
                    {
                        Marshal.StructureToPtr(pDLCPinData[i], new IntPtr(pData + (i * DLCData_size)), false);
                    }
                }

                pduStatus = PDUGetResourceIds(hMod, ref pdurscIdData, ref pResourceIdList);
                if (pduStatus == T_PDU_ERROR.PDU_STATUS_NOERROR)
                {
                    PDU_RSC_ID_ITEM pictItem = (PDU_RSC_ID_ITEM)Marshal.PtrToStructure(pResourceIdList, typeof(PDU_RSC_ID_ITEM));

                    // Despite its name, NumModules is the count of PDU_RSC_ID_ITEM_DATA entries
                    // read from pResourceIdDataArray.
                    if (0 != pictItem.NumModules)
                    {
                        int manufSize = System.Runtime.InteropServices.Marshal.SizeOf(typeof(PDU_RSC_ID_ITEM_DATA));
                        long pTemp = pictItem.pResourceIdDataArray.ToInt64();

                        for (int i = 0; i < pictItem.NumModules; i++)
                        {
                            PDU_RSC_ID_ITEM_DATA pdurscIdItemData = (PDU_RSC_ID_ITEM_DATA)Marshal.PtrToStructure(new IntPtr(pTemp + (i * manufSize)), typeof(PDU_RSC_ID_ITEM_DATA));
                            RscIdItemDataList.Add(new ResourceIdItemData(pdurscIdItemData));
                        }

                    }
                }

            }
            catch (Exception ex)
            {
                pduStatus = T_PDU_ERROR.PDU_ERR_UNKNOWN;
                _logger.Error("GetResourceIds failed with exception [{0}]", ex.Message);
            }
            finally
            {
                if (pdurscIdData.pDLCPinData != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(pdurscIdData.pDLCPinData);
                }
                if (pResourceIdList != IntPtr.Zero)
                {
                    // The resource id list belongs to the library and is released with
                    // PDUDestroyItem. The pin buffer above was allocated here and is released with
                    // FreeHGlobal.
                    PDUDestroyItem(pResourceIdList);
                }
            }
            return pduStatus;
        }

        /// <summary>
        /// Queries a D-PDU API for generically whether a specific resource is actively be used by other PDU modules or matches predefined conflicting setups.
        /// </summary>
        /// <param name="resourceId">ID of the resource to be analyzed.</param>
        /// <param name="inputModuleDataList">list of PDU_MODUULE_DATA describes the userdata of a module.</param>
        /// <param name="outputConflictDataList">The API fills the item with conflicting resource data.</param>
        /// <returns>One of the return values.</returns>
        public T_PDU_ERROR GetConflictingResources(UInt32 resourceId, List<PDU_MODULE_DATA> inputModuleDataList, out List<PDU_RSC_CONFLICT_DATA> outputConflictDataList)
        {
            T_PDU_ERROR pduStatus = T_PDU_ERROR.PDU_STATUS_NOERROR;
            outputConflictDataList = new List<PDU_RSC_CONFLICT_DATA>();

            IntPtr pOutputConflictList = IntPtr.Zero;
            PDU_MODULE_ITEM pInputModuleList = new PDU_MODULE_ITEM();

            try
            {
                // A null or empty module list sends a zero-filled PDU_MODULE_ITEM instead of
                // failing.
                if (inputModuleDataList != null && inputModuleDataList.Count > 0)
                {
                    int InputModuleDataSize = Marshal.SizeOf(typeof(PDU_MODULE_DATA));
                    pInputModuleList.ItemType = T_PDU_IT.PDU_IT_MODULE_ID;
                    pInputModuleList.NumEntries = (uint)inputModuleDataList.Count;
                    pInputModuleList.pModuleData = Marshal.AllocHGlobal(InputModuleDataSize * inputModuleDataList.Count);
                    long pData = pInputModuleList.pModuleData.ToInt64();
                    for (int i = 0; i < inputModuleDataList.Count; i++)
                    {
                        Marshal.StructureToPtr(inputModuleDataList[i], new IntPtr(pData + i * InputModuleDataSize), false);
                    }
                }

                pduStatus = PDUGetConflictingResources(resourceId, ref pInputModuleList, ref pOutputConflictList);
                if (pduStatus == T_PDU_ERROR.PDU_STATUS_NOERROR)
                {
                    PDU_RSC_CONFLICT_ITEM conflictData = (PDU_RSC_CONFLICT_ITEM)Marshal.PtrToStructure(pOutputConflictList, typeof(PDU_RSC_CONFLICT_ITEM));
                    if (conflictData.NumEntries != 0)
                    {
                        long pTemp = conflictData.pRscConflictData.ToInt64();
                        int conflictDataSize = Marshal.SizeOf(typeof(PDU_RSC_CONFLICT_DATA));
                        for (int i = 0; i < conflictData.NumEntries; i++)
                        {
                            PDU_RSC_CONFLICT_DATA rscData = (PDU_RSC_CONFLICT_DATA)Marshal.PtrToStructure(new IntPtr(pTemp + (i * conflictDataSize)), typeof(PDU_RSC_CONFLICT_DATA));
                            outputConflictDataList.Add(rscData);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                pduStatus = T_PDU_ERROR.PDU_ERR_UNKNOWN;
                _logger.Error("GetConflictingResources failed with exception [{0}]", ex.Message);
            }
            finally
            {
                if (pInputModuleList.pModuleData != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(pInputModuleList.pModuleData);
                }
                if (pOutputConflictList != IntPtr.Zero)
                {
                    // The conflict list is library-owned, and it is destroyed only after each
                    // entry has been copied into the managed list.
                    PDUDestroyItem(pOutputConflictList);
                }
            }
            return pduStatus;
        }

        /// <summary>
        /// Queries a D-PDU API for the unique response ID table for a given communication channel.
        /// </summary>
        /// <param name="hMod">Module handle uniquely identifying the representative of a module instance inside the D-PDU API.</param>
        /// <param name="hCLL">Logical Communication channel handle uniquely identifying a communication channel.</param>
        /// <param name="ecuUniqueRespDataList">The result of uniqueid response data table.</param>
        /// <returns>Code representing success or failure.</returns>
        public T_PDU_ERROR GetUniqueRespIdTable(uint hMod, uint hCLL, out List<EcuUniqueRespData> ecuUniqueRespDataList)
        {
            _logger.Trace("GetUniqueRespIdTable for hCLL [{0}] on hMod [{1}]", hCLL.ToString(), hMod.ToString());

            ecuUniqueRespDataList = new List<EcuUniqueRespData>();
            IntPtr pUniqueRespIdTable = IntPtr.Zero;
            T_PDU_ERROR pduStatus = T_PDU_ERROR.PDU_STATUS_NOERROR;
            try
            {
                pduStatus = PDUGetUniqueRespIdTable(hMod, hCLL, ref pUniqueRespIdTable);
                if (pduStatus == T_PDU_ERROR.PDU_STATUS_NOERROR)
                {
                    PDU_UNIQUE_RESP_ID_TABLE_ITEM pduUniqueIdItem = (PDU_UNIQUE_RESP_ID_TABLE_ITEM)Marshal.PtrToStructure(pUniqueRespIdTable, typeof(PDU_UNIQUE_RESP_ID_TABLE_ITEM));
                    var pUniqueData = pduUniqueIdItem.pUniqueData.ToInt64();
                    var uniqueDataSize = Marshal.SizeOf(typeof(PDU_ECU_UNIQUE_RESP_DATA));
                    for (int i = 0; i < pduUniqueIdItem.NumEntries; i++)
                    {
                        PDU_ECU_UNIQUE_RESP_DATA pduUnuiqueRespData = (PDU_ECU_UNIQUE_RESP_DATA)Marshal.PtrToStructure(
                            new IntPtr(pUniqueData + i * uniqueDataSize),
                            typeof(PDU_ECU_UNIQUE_RESP_DATA));

                        // Each ECU entry carries its own param item array, walked as pParams +
                        // index * sizeof(PDU_PARAM_ITEM).
                        int paramItemCount = (int)(pduUnuiqueRespData.NumParamItems);
                        ComParam[] paramItems = new ComParam[paramItemCount];
                        var pParams = pduUnuiqueRespData.pParams.ToInt64();
                        var paramItemSize = Marshal.SizeOf(typeof(PDU_PARAM_ITEM));
                        for (int pIndex = 0; pIndex < paramItemCount; pIndex++)
                        {
                            PDU_PARAM_ITEM pduParamItem = (PDU_PARAM_ITEM)Marshal.PtrToStructure(
                                new IntPtr(pParams + pIndex * paramItemSize),
                                typeof(PDU_PARAM_ITEM));
                            paramItems[pIndex] = new ComParam(pduParamItem);
                        }
                        // The EcuUniqueRespData is built from the param items only.
                        // UniqueRespIdentifier from the native entry is not passed to it.
                        ecuUniqueRespDataList.Add(new EcuUniqueRespData(paramItems));
                    }
                }
                _logger.Trace("PDUGetUniqueRespIdTable returned [{0}]", pduStatus.ToString());
            }
            catch (Exception ex)
            {
                pduStatus = T_PDU_ERROR.PDU_ERR_UNKNOWN;
                _logger.Error("PDUGetUniqueRespIdTable failed with exception [{0}]", ex.Message);
            }
            finally
            {
                if (IntPtr.Zero != pUniqueRespIdTable)
                {
                    PDUDestroyItem(pUniqueRespIdTable);
                }
            }
            return pduStatus;
        }

        /// <summary>
        /// Set the unique response ID table for a given communication channel.
        /// </summary>
        /// <param name="hMod">Module handle uniquely identifying the representative of a module instance inside the D-PDU API.</param>
        /// <param name="hCLL">Logical Communication channel handle uniquely identifying a communication channel.</param>
        /// <param name="pUniqueRespIdTable">The para  of uniqueid response data table.</param>
        /// <returns>Code representing success or failure.</returns>
        public T_PDU_ERROR SetUniqueRespIdTable(uint hMod, uint hCLL, ref PDU_UNIQUE_RESP_ID_TABLE_ITEM pUniqueRespIdTable)
        {
            T_PDU_ERROR pduStatus = T_PDU_ERROR.PDU_STATUS_NOERROR;
            pduStatus = PDUSetUniqueRespIdTable(hMod, hCLL, ref pUniqueRespIdTable);
            return pduStatus;
        }

        /// <summary>
        /// Set the unique response ID table for a given communication channel.
        /// </summary>
        /// <param name="hMod">Module handle uniquely identifying the representative of a module instance inside the D-PDU API.</param>
        /// <param name="hCLL">Logical Communication channel handle uniquely identifying a communication channel.</param>
        /// <param name="ecuUniqueRespDataList">The para  of uniqueid response data table.</param>
        /// <returns>Code representing success or failure.</returns>
        public T_PDU_ERROR SetUniqueRespIdTable(uint hMod, uint hCLL, List<EcuUniqueRespData> ecuUniqueRespDataList)
        {
            _logger.Trace("SetUniqueRespIdTable");
            T_PDU_ERROR pduStatus = T_PDU_ERROR.PDU_STATUS_NOERROR;

            PDU_UNIQUE_RESP_ID_TABLE_ITEM uniqueRespIdTableItem = new PDU_UNIQUE_RESP_ID_TABLE_ITEM();
            PDU_ECU_UNIQUE_RESP_DATA[] uniqueRespIdTableData = null;
            try
            {
                uniqueRespIdTableItem.ItemType = T_PDU_IT.PDU_IT_UNIQUE_RESP_ID_TABLE;
                // A null list throws here and is reported as PDU_ERR_UNKNOWN. An empty list
                // returns PDU_ERR_INVALID_TELDAREL_PARAMETER without a native call.
                uniqueRespIdTableItem.NumEntries = (uint)ecuUniqueRespDataList.Count;
                int uniqueDataSize = Marshal.SizeOf(typeof(PDU_ECU_UNIQUE_RESP_DATA));

                if (uniqueRespIdTableItem.NumEntries != 0)
                {
                    uniqueRespIdTableData = new PDU_ECU_UNIQUE_RESP_DATA[uniqueRespIdTableItem.NumEntries];
                    uniqueRespIdTableItem.pUniqueData = Marshal.AllocHGlobal(ecuUniqueRespDataList.Count * uniqueDataSize);
                    long pData = uniqueRespIdTableItem.pUniqueData.ToInt64();

                    int paramItemSize = Marshal.SizeOf(typeof(PDU_PARAM_ITEM));
                    for (int i = 0; i < uniqueRespIdTableItem.NumEntries; i++)
                    {
                        // uniqueRespIdTableData keeps each pParams pointer so finally can free the
                        // per-entry arrays.
                        uniqueRespIdTableData[i].UniqueRespIdentifier = ecuUniqueRespDataList[i].UniqueRespIdentifier;
                        uniqueRespIdTableData[i].NumParamItems = ecuUniqueRespDataList[i].NumParamItems;
                        uniqueRespIdTableData[i].pParams = Marshal.AllocHGlobal((int)uniqueRespIdTableData[i].NumParamItems * paramItemSize);

                        long pParams = uniqueRespIdTableData[i].pParams.ToInt64();
                        for (int j = 0; j < uniqueRespIdTableData[i].NumParamItems; j++)
                        {
                            PDU_PARAM_ITEM pduParamItem = new PDU_PARAM_ITEM();
                            pduParamItem.ItemType = T_PDU_IT.PDU_IT_PARAM;
                            pduParamItem.ComParamId = ecuUniqueRespDataList[i].ParamItems[j].ComParamId;
                            pduParamItem.ComParamClass = ecuUniqueRespDataList[i].ParamItems[j].ComParamClass;
                            pduParamItem.ComParamDataType = ecuUniqueRespDataList[i].ParamItems[j].ComParamDataType;

                            // Only PDU_PC_UNIQUE_ID parameters get a value buffer. Other classes
                            // are written with a zero pComParamData and a warning.
                            if (pduParamItem.ComParamClass == T_PDU_PC.PDU_PC_UNIQUE_ID)
                            {
                                pduParamItem.pComParamData = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(uint)));
                                Marshal.WriteInt32(pduParamItem.pComParamData, (int)ecuUniqueRespDataList[i].ParamItems[j].DataOfUint);
                            }
                            else
                            {
                                _logger.Warn("PDU SetUniqueRespIdTable do not support ComParam Class[{0}]", pduParamItem.ComParamClass.ToString());
                            }
                            // Parameter j of entry i goes at pParams + j * sizeof(PDU_PARAM_ITEM).
                            Marshal.StructureToPtr(pduParamItem, new IntPtr(pParams + j * paramItemSize), false);
                        }
                        Marshal.StructureToPtr(uniqueRespIdTableData[i], new IntPtr(pData + i * uniqueDataSize), false);
                    }
                    pduStatus = PDUSetUniqueRespIdTable(hMod, hCLL, ref uniqueRespIdTableItem);
                    _logger.Trace("SetUniqueRespIdTable returned [{0}]", pduStatus.ToString());
                }
                else
                {
                    _logger.Error("SetUniqueRespIdTable Error -- uniqueRespIdTableItem is empty.");
                    pduStatus = T_PDU_ERROR.PDU_ERR_INVALID_TELDAREL_PARAMETER;
                }
            }
            catch (Exception ex)
            {
                pduStatus = T_PDU_ERROR.PDU_ERR_UNKNOWN;
                _logger.Error("PDUSetUniqueRespIdTable failed with exception [{0}]", ex.Message);
            }
            finally
            {
                if (uniqueRespIdTableData != null)
                {
                    for (int i = 0; i < uniqueRespIdTableData.Length; i++)
                    {
                        // Per-entry parameter arrays are freed before the outer table. The
                        // per-parameter value blocks from AllocHGlobal are not freed here.
                        if (uniqueRespIdTableData[i].pParams != IntPtr.Zero)
                        {
                            Marshal.FreeHGlobal(uniqueRespIdTableData[i].pParams);
                        }
                    }
                }
                if (uniqueRespIdTableItem.pUniqueData != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(uniqueRespIdTableItem.pUniqueData);
                }
            }

            return pduStatus;
        }
    }
}
