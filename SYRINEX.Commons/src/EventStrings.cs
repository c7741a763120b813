/*
 * Gathers the string keys that parts of the program use to name events, requests and data sets,
 * along with a few process-wide flags and one shared status object. Every member is static or
 * const, so the class is used without an instance and all callers share one copy of each value.
 * Const keys are copied into calling assemblies when those are compiled. Static string fields are
 * read at run time and can be reassigned, which would change the key for every later reader. Keys
 * are grouped by prefixes such as "SYRINEX/", "DataService/" or "CommunicateControl_", and the
 * prefix is part of the matched text.
 */
using System;

namespace SYRINEX.Commons
{
    public class EventStrings
    {
        /// <summary>
        /// The constructor does nothing; since every member is static, an instance carries no state
        /// of its own.
        /// </summary>
        public EventStrings()
        {

        }
        #region VCI, VCN Connect And Remote
        /// <summary>
        /// Process-wide flag that starts false; as a mutable static, any code that sets it changes
        /// what every other reader sees.
        /// </summary>
        public static bool Application_Has_WaitDg = false;
        //获取或设置App的工作状态所用的的全局变量
        public static Global_Working_Statu Global_Working = new Global_Working_Statu();
        /// <summary>
        /// 识别完成
        /// </summary>
        public static string VehicleIdentifierSuccess = "VehicleIdentifierSuccess";
        /// <summary>
        /// The two VCI keys are const and use a "VCI/" prefix with no "SYRINEX/" part, so they are
        /// compared exactly as written.
        /// </summary>
        public const string VCI_Connected = "VCI/Connected";
        public const string VCI_DisConnect = "VCI/DisConnect";

        /// <summary>
        /// These keys are static fields rather than const, so callers read the current value at run
        /// time instead of a copy fixed when they were compiled.
        /// </summary>
        public static string SYRINEX_Log = "SYRINEX/SYRINEX_Log";
        public static string SYRINEX_ClearLog = "SYRINEX/ClearLog";
        public static string SYRINEX_GetVCI_Connect = "SYRINEX/GetVCI/Connect";
        public static string AllModules_Refresh = "AllModules/Refresh";
        /// <summary>
        /// Starts true; like the other flags here, it is one value shared across the whole process.
        /// </summary>
        public static bool VCI_Connect_Flag = true;
        /// <summary>
        /// Also starts true and is shared in the same way.
        /// </summary>
        public static bool ShowVci_DisConnect_Err = true;
        /// <summary>
        /// Integer shared process-wide, starting at 0; nothing in this class changes it.
        /// </summary>
        public static int Application_Memory = 0;
        #endregion

        #region SYRINEX_MainForm

        /// <summary>
        /// Spelled "ECUFunction/" with upper-case ECU, while EcuFunction_Load uses "EcuFunction/";
        /// a case-sensitive comparison treats these as different prefixes.
        /// </summary>
        public const string ECUFunction_LogTrace = "ECUFunction/LogTrace";

        /// <summary>
        /// Disable and enable are paired keys that differ only in their last segment.
        /// </summary>
        public const string MainForm_Disable_All = "SYRINEX/MainForm/DisableAll";
        public const string MainForm_Enable_All = "SYRINEX/MainForm/EnableAll";

        /// <summary>
        /// This const value follows the "Soft_" resource-key pattern rather than the
        /// slash-separated event paths around it.
        /// </summary>
        public const string SYRINEX_ECUFunction_ConfigurationError = "Soft_ConfigurationError";
        /// <summary>
        /// From here the MainForm keys are static fields sharing the "SYRINEX/MainForm/" prefix.
        /// </summary>
        public static string MainForm_UI_AddUserControl = "SYRINEX/MainForm/AddUserControl";
        public static string MainForm_UI_Loaded = "SYRINEX/MainForm/Loaded";
        public static string MainForm_PathString = "SYRINEX/MainForm/PathString";
        public static string MainForm_Vin = "SYRINEX/MainForm/Vin";
        /// <summary>
        /// The field name does not contain MainForm, yet the value does:
        /// "SYRINEX/MainForm/Voltage".
        /// </summary>
        public static string GetVechileVoltage = "SYRINEX/MainForm/Voltage";
        public static string MainForm_UpdateInfo = "SYRINEX/MainForm/UpdateInfo";
        /// <summary>
        /// ShowWait and CloseWait form a pair, as do ShowFireDg and CloseFireDg below.
        /// </summary>
        public static string MainForm_ShowWait = "SYRINEX/MainForm/ShowWait";
        public static string MainForm_CloseWait = "SYRINEX/MainForm/CloseWait";
        public static string MainForm_ShowFireDg = "SYRINEX/MainForm/ShowFireDg";
        public static string MainForm_CloseFireDg = "SYRINEX/MainForm/CloseFireDg";
        #region Add/ Remove Vehicle
        /// <summary>
        /// The value uses the "SYRINEX/VehicleUI" prefix rather than "SYRINEX/MainForm", so a subscriber
        /// must match this exact text, not the field name.
        /// </summary>
        public static string MainForm_UI_AddVehicleUI = "SYRINEX/VehicleUI/AddVehicleUI";
        /// <summary>
        /// Shares the "SYRINEX/VehicleUI/" prefix with the key above, though the field name says
        /// MainForm.
        /// </summary>
        public static string MainForm_UI_MainVehicleUILoaded = "SYRINEX/VehicleUI/Loaded";

        #endregion
        #endregion
        #region Data Service Events
        /// <summary>
        /// The data service keys are const and share the "DataService/" prefix, so their values are
        /// fixed into any assembly that uses them when it is compiled.
        /// </summary>
        public const string DataServiceNew = "DataService/New";
        public const string DataServiceLogin = "DataService/Login";
        public const string DataServiceSNWLogin = "DataService/SNWLogin";
        public const string DataServiceLogout = "DataService/Logout";
        public const string DataServiceSetLoginInfo = "DataService/SetLoginInfo";

        public const string DataServiceDownloadSYRINEXVersionInformation = "DataService/DownloadSYRINEXVersionInformation";
        public const string DataServiceVehicleFiles = "DataService/VehicleFiles";
        public const string DataServiceVehicleInformation = "DataService/VehicleInformation";
        public const string DataServiceECUInformation = "DataService/ECUInformation";
        public const string DataServiceGetEcuFunctionList = "DataService/GetEcuFunctionList";
        public const string DataServiceGetECUProcessFile = "DataService/GetEcuProcessFile";
        public const string DataServiceGetEcuJobFile = "DataService/GetEcuJobFile";
        public const string DataServiceUploadLogFileInformation = "DataService/UploadLogFileInformation";

        public const string DataServiceUploadFile = "DataService/UploadFile";
        public const string DataServiceCreateUplodLog = "DataService/CreateUplodLog";
        public const string DataServiceDownloadFile = "DataService/DownloadFile";
        /// <summary>
        /// Progress, complete and failure keys form a set of three that differ only in the last
        /// segment.
        /// </summary>
        public const string DataServiceSetProgressEvent = "DataService/SetProgressEvent";
        public const string DataServiceSetCompleteEvent = "DataService/SetCompleteEvent";
        public const string DataServiceSetFailureEvent = "DataService/SetFailureEvent";

        public const string DataServiceWebServiceErrorMsg = "DataService/WebServiceErrorMsg";
        /// <summary>
        /// Same text as the key above with "En" appended.
        /// </summary>
        public const string DataServiceWebServiceErrorMsgEn = "DataService/WebServiceErrorMsgEn";
        public const string DataServiceGetSyrinexDownloadFileFullPath = "DataService/GetSyrinexDownloadFileFullPath";

        public const string DataServiceCommitVTPrelationship = "DataService/CommitVTPrelationship";
        public const string DataServiceGetSoldataAndDCTBoundInformation = "DataService/GetSoldataAndDCTBoundInformation";

        /// <summary>
        /// These three names drop the DataService part, but their values still begin with
        /// "DataService/".
        /// </summary>
        public const string GetVCIEcuInfo = "DataService/GetVCIEcuInfo";
        public const string GetUploadUrl = "DataService/GetUploadUrl";
        public const string UploadFileCount = "DataService/UploadFileCount";

        #endregion

        #region SYRINEX_System

        /// <summary>
        /// These four keys are const; the rest of this region are static fields.
        /// </summary>
        public const string SYRINEX_System_MainForm = "SYRINEX/System/MainForm";
        public const string SYRINEX_System_WorkFolder = "SYRINEX/System/WorkFolder";

        public const string SYRINEX_ShowDialog = "SYRINEX/ShowDialog";
        public const string SYRINEX_ShowConfirm = "SYRINEX/ShowConfirm";

        /// <summary>
        /// The last segment is upper case, unlike its neighbours, and is matched as written.
        /// </summary>
        public static string SYRINEX_System_OnlineOffline = "SYRINEX/System/ONLINEOFFLINE";
        public static string SYRINEX_System_ModuleLoaded = "SYRINEX/System/ModuleLoaded";
        /// <summary>
        /// The value repeats the field name as its last segment.
        /// </summary>
        public static string SYRINEX_System_ShutDown = "SYRINEX/System/SYRINEX_System_ShutDown";
        /// <summary>
        /// Uses "SYRINEX/Resourse/" with a slash, while the resource region below uses
        /// "SYRINEX_Resourse/" with an underscore; these are different keys.
        /// </summary>
        public static string SYRINEX_Resourse_ClearA1 = "SYRINEX/Resourse/ClearA1";
        public static string SYRINEX_System_Logistic_Reread = "SYRINEX/System/Logistic/Reread";
        public static string SYRINEX_System_VIN_Changed = "SYRINEX/System/VIN/Changed";
        /// <summary>
        /// 获取网卡的Mac地址
        /// </summary>
        public static string SYRINEX_System_GetMacByNetworkInterface = "SYRINEX/System/GetMacByNetworkInterface";
        public static string SYRINEX_System_GetUser = "SYRINEX/System/GetUser";
        public static string SYRINEX_System_GetWorkshop = "SYRINEX/System/GetWorkshop";
        /// <summary>
        /// Get and Set keys come in pairs that differ only in the final segment.
        /// </summary>
        public static string SYRINEX_System_VersionNum_Get = "SYRINEX/System/VersionNum/Get";
        public static string SYRINEX_System_VersionNum_Set = "SYRINEX/System/VersionNum/Set";
        public static string SYRINEX_System_Language_Set = "SYRINEX/System/Language/Set";
        public static string SYRINEX_System_Language_Get = "SYRINEX/System/Language/Get";
        /// <summary>
        /// The field name ends in Set but the value ends in "LanguageList/Get"; only the value text
        /// is matched.
        /// </summary>
        public static string SYRINEX_System_LanguageList_Set = "SYRINEX/System/LanguageList/Get";
        public static string SYRINEX_System_Style_Get = "SYRINEX/System/Style/Get";
        public static string SYRINEX_System_StyleList_Set = "SYRINEX/System/StyleList/Set";
        public static string SYRINEX_System_StyleList_Get = "SYRINEX/System/StyleList/Get";
        public static string SYRINEX_System_WorkPath_Get = "SYRINEX/System/WorkPath/Get";

        public static string SYRINEX_System_IsSimulate_Get = "SYRINEX/System/IsSimulate/Get";

        /// <summary>
        /// The value is spelled "ServerConnec/Set", following the Get key on the next line rather
        /// than this field's name.
        /// </summary>
        public static string SYRINEX_System_ServerConnect_Set = "SYRINEX/System/ServerConnec/Set";
        public static string SYRINEX_System_ServerConnec_Get = "SYRINEX/System/ServerConnec/Get";
        public static string SYRINEX_System_DocumentParameter_Set = "SYRINEX/System/DocumentParameter/Set";
        public static string SYRINEX_System_DocumentParameter_Get = "SYRINEX/System/DocumentParameter/Get";
        public static string SYRINEX_System_OtherParameter_Set = "SYRINEX/System/OtherParameter/Set";
        public static string SYRINEX_System_OtherParameter_Get = "SYRINEX/System/OtherParameter/Get";
        /// <summary>
        /// A Set key is the only one declared here for the web service open timeout.
        /// </summary>
        public static string SYRINEX_System_WebServiceOpenTimeout_Set = "SYRINEX/System/WebServiceOpenTimeout/Set";
        #endregion

        #region EcuFunction

        /// <summary>
        /// Const, with the "EcuFunction/" prefix; the keys that follow are static fields and use
        /// other prefixes.
        /// </summary>
        public const string EcuFunction_Load = "EcuFunction/Load";
        public static string EcuFunction_MainUI = "ECUFunction/UI";
        /// <summary>
        /// Image and compare keys use "ECUFunctionLeft/", a prefix distinct from "ECUFunction/".
        /// </summary>
        public static string ECUFunction_Left_Image = "ECUFunctionLeft/Image";
        public static string ECUFunction_ECUFunctionCompare = "ECUFunctionLeft/ECUFunctionCompare";
        /// <summary>
        /// Show Name
        /// </summary>
        public const string SYRINEX_EcuFunction_ShowName = "SYRINEX/EcuFunction/ShowName";
        /// <summary>
        /// 强制重刷
        /// </summary>
        public const string SYRINEX_EcuFunction_ForcibleProgramming = "SYRINEX/EcuFunction/ForcibleProgramming";

        /// <summary>
        /// Button Events
        /// </summary>
        public static string ECUFunction_Button_Next_String = "ECUFunction/NextButton/String";
        /// <summary>
        /// These two keys use "SYRINEX_ECUFunction/", joining the first two parts with an
        /// underscore.
        /// </summary>
        public static string SYRINEX_ECUFunction_ControlList = "SYRINEX_ECUFunction/ControlList";
        public static string SYRINEX_ECUFunction_ControlSignalList = "SYRINEX_ECUFunction/ControlSignalList";
        /// <summary>
        /// Paired with SYRINEX_ECUFunction_EndBigFlow. StartFlow and EndFlow form a second, separate
        /// pair.
        /// </summary>
        public static string SYRINEX_ECUFunction_StartBigFlow = "SYRINEX_ECUFunction/StartBigFlow";
        public static string SYRINEX_ECUFunction_EndBigFlow = "SYRINEX_ECUFunction/EndBigFlow";
        /// <summary>
        /// Start and end keys for the plain flow, separate from the BigFlow pair above.
        /// </summary>
        public static string SYRINEX_ECUFunction_StartFlow = "SYRINEX_ECUFunction/StartFlow";
        public static string SYRINEX_ECUFunction_EndFlow = "SYRINEX_ECUFunction/EndFlow";
        #endregion

        /// <summary>
        /// 打印
        /// </summary>
        public const string SYRINEX_Print = "SYRINEX/Print";

        /// <summary>
        /// ECU功能中 设置执行的进度条
        /// </summary>
        public const string SYRINEX_ECUFUNCTION_SetExecuteProcessBar = "SYRINEX/ECUFUNCTION/SetExecuteProcessBar";
        /// <summary>
        /// 显示模糊的窗体
        /// </summary>
        public const string SYRINEX_ECUFUNCTION_ShowStepDialog = "SYRINEX_ECUFUNCTION/ShowStepDialog";

        #region SYRINEX_DataDefine

        /// <summary>
        /// Names in this block use "SYRINEX_DataDefine/", while the next block uses "SYRINEX/DataDefine/".
        /// The separator is part of the key.
        /// </summary>
        public static string SYRINEX_DataDefine_LogTrace = "SYRINEX_DataDefine/LogTrace";
        /// <summary>
        /// LogTrace and Log are separate keys in this block, each with its own value.
        /// </summary>
        public static string SYRINEX_DataDefine_Log = "SYRINEX_DataDefine/Log";
        public static string SYRINEX_DataDefine_ModifyECUParameter = "SYRINEX_DataDefine/ModifyECUParameter";
        public static string SYRINEX_DataDefine_GetECUParameter = "SYRINEX_DataDefine/GetECUParameter";
        public static string SYRINEX_DataDefine_CaculateKey = "SYRINEX_DataDefine/CaculateKey";

        public static string SYRINEX_DataDefine_GetExternalData = "SYRINEX_DataDefine/GetExternalData";
        public static string SYRINEX_DataDefine_SetExternalData = "SYRINEX_DataDefine/SetExternalData";
        /// <summary>
        /// The field name is spelled ReadAllSinal while the value reads "ReadAllSignal"; only the
        /// value is matched.
        /// </summary>
        public static string SYRINEX_DataDefine_ReadAllSinal = "SYRINEX_DataDefine/ReadAllSignal";
        public static string SYRINEX_DataDefine_StopCommunicate = "SYRINEX_DataDefine/StopCommunicate";
        /// <summary>
        /// The value ends in "PastSA", not the field's PassSA.
        /// </summary>
        public static string SYRINEX_DataDefine_PassSA = "SYRINEX_DataDefine/PastSA";
        public static string SYRINEX_DataDefine_StartPhysicalSession = "SYRINEX_DataDefine/StartPhysicalSession";

        /// <summary>
        /// From here the DataDefine keys switch to the slash-separated "SYRINEX/DataDefine/"
        /// prefix.
        /// </summary>
        public static string SYRINEX_DataDefine_InitDevice = "SYRINEX/DataDefine/InitDevice";
        public static string SYRINEX_DataDefine_LoadIpk = "SYRINEX/DataDefine/LoadIpk";
        public static string SYRINEX_DataDefine_LoadPlat = "SYRINEX/DataDefine/LoadPlat";
        public static string SYRINEX_DataDefine_GetProjectResource = "SYRINEX/DataDefine/GetProjectResource";
        public static string SYRINEX_DataDefine_LoadVehicles = "SYRINEX/DataDefine/LoadVehicles";
        public static string SYRINEX_DataDefine_PassBMS = "SYRINEX/DataDefine/PassBMS";
        /// <summary>
        /// The value ends in "GetVolatage", so a lookup using "GetVoltage" would not find it.
        /// </summary>
        public static string SYRINEX_DataDefine_GetVoltage = "SYRINEX/DataDefine/GetVolatage";
        public static string SYRINEX_DataDefine_ReadVin = "SYRINEX/DataDefine/ReadVin";
        public static string SYRINEX_DataDefine_ReadOdo = "SYRINEX/DataDefine/ReadOdo";
        /// <summary>
        /// The CloseDevice value on the next line is a leading part of this one, so only exact
        /// comparison keeps the two apart; a StartsWith test with "SYRINEX/DataDefine/CloseDevice"
        /// would also match this key.
        /// </summary>
        public static string SYRINEX_DataDefine_CloseDeviceAndSetNull = "SYRINEX/DataDefine/CloseDeviceAndSetNull";
        public static string SYRINEX_DataDefine_CloseDevice = "SYRINEX/DataDefine/CloseDevice";
        public static string SYRINEX_DataDefine_AddVehicle = "SYRINEX/DataDefine/AddVehicle";
        public static string SYRINEX_DataDefine_IndentifySuccess_Get_Vehicle_DBInfo = "SYRINEX/DataDefine/IndentifySuccess_Get_Vehicle_DBInfo";
        public static string SYRINEX_DataDefine_ClearDTC = "SYRINEX/DataDefine/ClearDTC";
        public static string SYRINEX_DataDefine_ClearAllDTC = "SYRINEX/DataDefine/ClearAllDTC";
        public static string SYRINEX_DataDefine_ReadDTC = "SYRINEX/DataDefine/ReadDTC";
        public static string SYRINEX_DataDefine_SetProjectVin = "SYRINEX/DataDefine/SetProjectVin";
        public static string SYRINEX_DataDefine_SetSoftWareVersion = "SYRINEX/DataDefine/SetSoftWareVersion";
        /// <summary>
        /// The value ends in "SetSetWaterNumber", with Set repeated.
        /// </summary>
        public static string SYRINEX_DataDefine_SetWaterNumber = "SYRINEX/DataDefine/SetSetWaterNumber";
        public static string SYRINEX_DataDefine_SetConnectType = "SYRINEX/DataDefine/SetConnectType";
        public static string SYRINEX_DataDefine_SetSignalMatchStatu = "SYRINEX/DataDefine/SetSignalMatchStatu";
        public static string SYRINEX_DataDefine_DisConnectAll = "SYRINEX/DataDefine/DisConnectAll";
        #endregion
        #region CommunicateControl

        /// <summary>
        /// These keys use an underscore after "CommunicateControl" and no slash; most values equal
        /// their field name.
        /// </summary>
        public static string CommunicateControl_IntialDevice = "CommunicateControl_IntialDevice";
        /// <summary>
        /// Here the value differs from the field name:
        /// "CommunicateControl_CloseDeviceCloseDeviceAndSetNull".
        /// </summary>
        public static string CommunicateControl_CloseDeviceAndSetNull = "CommunicateControl_CloseDeviceCloseDeviceAndSetNull";
        /// <summary>
        /// The value "CommunicateControl_CloseDeviceCloseDevice" is a leading part of the key
        /// above, so only exact matching separates the two.
        /// </summary>
        public static string CommunicateControl_CloseDevice = "CommunicateControl_CloseDeviceCloseDevice";
        public static string CommunicateControl_GetVehicleVoltage = "CommunicateControl_GetVehicleVoltage";
        public static string CommunicateControl_AddVehicle = "CommunicateControl_AddVehicle";
        public static string CommunicateControl_AddIPKGWPar = "CommunicateControl_AddIPKGWPar";
        public static string CommunicateControl_AddA2GWPar = "CommunicateControl_AddA2GWPar";
        public static string CommunicateControl_AddFireWall = "CommunicateControl_AddFireWall";
        public static string CommunicateControl_Programon = "CommunicateControl_Programon";
        public static string CommunicateControl_AddEcu = "CommunicateControl_AddEcu";
        public static string CommunicateControl_StartEcuSession = "CommunicateControl_StartEcuSession";
        public static string CommunicateControl_StartGlobalSilentEnd = "CommunicateControl_StartGlobalSilentEnd"; //36服务是否被屏蔽
        public static string CommunicateControl_ModifyECUParameter = "CommunicateControl_ModifyECUParameter";
        public static string CommunicateControl_GetECUParameter = "CommunicateControl_GetECUParameter";
        public static string CommunicateControl_SendRequest = "CommunicateControl_SendRequest";
        public static string CommunicateControl_StopECUCommunication = "CommunicateControl_StopECUCommunication";
        public static string CommunicateControl_CloseTeldarelChannelEvent = "CommunicateControl_CloseTeldarelChannelEvent";

        public static string CommunicateControl_CloseFireWall = "CommunicateControl_CloseFireWall";
        public static string CommunicateControl_FireWallCloseECU = "CommunicateControl_FireWallCloseECU";
        /// <summary>
        /// The value repeats "CommunicateControl_" twice, so it does not equal the field name.
        /// </summary>
        public static string CommunicateControl_GWCloseECU = "CommunicateControl_CommunicateControl_GWCloseECU";
        public static string CommunicateControl_StartPhysicalSession = "CommunicateControl_StartPhysicalSession";

        public static string CommunicateControl_ReAddEcu = "CommunicateControl_ReAddEcu";
        public static string CommunicateControl_ReOpenAllEcu = "CommunicateControl_ReOpenAllEcu";
        //执行A4的当前的ECU
        public static string CommunicateControl_CurrentExecuteA4 = "CommunicateControl_CurrentExecuteA4";
        #endregion

        #region Dataset
        /// <summary>
        /// Data set keys have no separator character, and each value equals its field name.
        /// </summary>
        public static string Data_IPK = "Data_IPK";
        public static string Data_Vehicle = "Data_Vehicle";
        public static string Data_Plat = "Data_Plat";
        public static string Data_KeyModule = "Data_KeyModule";
        public static string Data_VehiclePlat = "Data_VehiclePlat";
        public static string Data_AllEcu = "Data_AllEcu";
        public static string Data_ControlInfo = "Data_ControlInfo";
        public static string Data_CodeInfo = "Data_CodeInfo";

        #endregion
        #region SYRINEX_Resourse
        /// <summary>
        /// Resource keys use "SYRINEX_Resourse/"; GetString and GetStringEn differ only by the "En"
        /// ending.
        /// </summary>
        public static string SYRINEX_Resourse_SetCommonResourceXmlName = "SYRINEX_Resourse/SetCommonResourceXmlName";
        public static string SYRINEX_Resourse_GetString = "SYRINEX_Resourse/GetString";
        public static string SYRINEX_Resourse_GetStringEn = "SYRINEX_Resourse/GetStringEn";
        public static string SYRINEX_Resourse_GetMIBENIXString = "SYRINEX_Resourse/GetMIBENIXString";
        public static string SYRINEX_Resourse_GetExceptionString = "SYRINEX_Resourse/GetExceptionString";
        public static string SYRINEX_Resourse_GetCode = "SYRINEX_Resourse/GetCode";
        public static string SYRINEX_Resourse_GetImage = "SYRINEX_Resourse/GetImage";
        public static string SYRINEX_Resourse_GetImageBytes = "SYRINEX_Resourse/GetImageBytes";
        public static string SYRINEX_Resourse_AddVehicleResourseFile = "SYRINEX_Resourse/AddVehicleResourseFile";
        /// <summary>
        /// Change Font Size In Task
        /// </summary>
        public static string SYRINEX_ChangeThFontSize = "SYRINEX_ChangeThFontSize";
        #endregion

        #region SYRINEX_LOG
        /// <summary>
        /// GetLogData is const while the other log keys are static fields that can be reassigned at
        /// run time.
        /// </summary>
        public const string SYRINEX_LOG_GetLogData = "SYRINEX_LOG/GetLogData";
        public static string SYRINEX_LOG_Start_Log = "SYRINEX_LOG/Start_Log";
        public static string SYRINEX_LOG_Write_Log = "SYRINEX_LOG/Write_Log";
        public static string SYRINEX_LOG_Upload_Log = "SYRINEX_LOG/Upload_Log";
        public static string SYRINEX_LOG_Upload_AllLogs = "SYRINEX_LOG/Upload_AllLogs";
        public static string SYRINEX_LOG_Save_Log = "SYRINEX_LOG/Save_Log";
        public static string SYRINEX_LOG_Get_Content = "SYRINEX_LOG/Get_Content";
        public static string SYRINEX_LOG_Write_KeyInformation = "SYRINEX_LOG/Write_KeyInformation";
        #endregion

        #region Vehicle Information
        /// <summary>
        /// These vehicle information keys are const names with no prefix.
        /// </summary>
        public const string LoadVehicle = "LoadVehicle";
        public const string InitVehicles = "";
        public const string VIN = "VIN";
        public const string ECUPartNumber = "ECUPartNumber";
        public const string ECUHardwarePartNumber = "ECUHardwarePartNumber";
        public const string Odometer = "Odometer";
        public const string SystemSupplierIdentifier = "SystemSupplierIdentifier";
        public const string SupplierECUHardwareReferenceNumber = "SupplierECUHardwareReferenceNumber";
        public const string ECUApplicationSoftwareNumber = "ECUApplicationSoftwareNumber";
        public const string ECUCalibrationSoftwareNumber = "ECUCalibrationSoftwareNumber";
        public const string ECUNCFReferenceNumber = "ECUNCFReferenceNumber";
        public const string ECUConfigurationFileNumber = "ECUConfigurationFileNumber";
        public const string ECUManufactureDate = "ECUManufactureDate";
        #endregion

        #region SYRINEXFileConfigration
        /// <summary>
        /// File configuration keys share "SYRINEX/FileConfiguration/"; encrypt and decipher, and
        /// compress and uncompress, are separate keys.
        /// </summary>
        public static string SYRINEX_FileConfiguration_SaveFile = "SYRINEX/FileConfiguration/SaveFile";
        public static string SYRINEX_FileConfiguration_GetFile = "SYRINEX/FileConfiguration/GetFile";
        public static string SYRINEX_FileConfiguration_EncryptFile = "SYRINEX/FileConfiguration/EncryptFile";
        public static string SYRINEX_FileConfiguration_DecipherFile = "SYRINEX/FileConfiguration/DecipherFile";
        public static string SYRINEX_FileConfiguration_CompressFile = "SYRINEX/FileConfiguration/CompressFile";
        public static string SYRINEX_FileConfiguration_CompressFolder = "SYRINEX/FileConfiguration/CompressFolder";
        public static string SYRINEX_FileConfiguration_UnCompress = "SYRINEX/FileConfiguration/UnCompress";
        #endregion
    }
}
