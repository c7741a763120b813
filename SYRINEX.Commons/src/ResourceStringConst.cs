/*
 * Holds the keys used to look up display text, most prefixed with "Soft_". The constants are
 * compiled into any caller that uses them, so a changed value reaches callers only after they are
 * rebuilt. Several values contain spaces or dots, and these are part of the key.
 */
namespace SYRINEX.Commons
{
    public class ResourceStringConst
    {
        /// <summary>
        /// Unlike the next key, this one has no "Soft_" prefix.
        /// </summary>
        public const string Harddiskerror = "Harddiskerror";
        public const string ECUName = "Soft_ECUName";
        #region ConfigConst
        public const string SelectDBpathError = "SelectDBpathError";
        public const string SelectDBpath = "SelectDBpath";
        /// <summary>
        /// Four error-code keys; the MIBENIX, exception and software forms are separate keys from
        /// the plain ErrorCode.
        /// </summary>
        public const string MIBENIX_ErrorCode = "Soft_MIBENIX_ErrorCode";
        public const string ErrorCode = "Soft_ErrorCode";
        public const string Exception_ErrorCode = "Soft_Exception_ErrorCode";
        public const string Software_Exception = "Soft_Software_Exception";
        /// <summary>
        /// Begin, Succeed, Finish, Failed, End and NotRun are separate status keys, each with the
        /// "Soft_" prefix.
        /// </summary>
        public const string Begin = "Soft_Begin";
        public const string Succeed = "Soft_Succeed";
        public const string Finish = "Soft_Finish";
        public const string Failed = "Soft_Failed";
        public const string End = "Soft_End";
        public const string NotRun = "Soft_NotRun";
        public const string FindFileError = "Soft_FindFileError";
        public const string UserNameUnable = "Soft_UserNameUnable";
        public const string Useraccountexpire = "Soft_Useraccountexpire";
        public const string Verificationcodetimeout = "Soft_Verificationcodetimeout";
        public const string Verificationcodeerror = "Soft_Verificationcodeerror";
        #endregion

        #region SYRINEX
        public const string Soft_Syrinex = "Soft_Syrinex";
        public const string Soft_print = "Soft_print";
        public const string Soft_PrintReport = "Soft_PrintReport";
        public const string Soft_NotInstallBullzipPDFPrinter = "Soft_NotInstallBullzipPDFPrinter";
        public const string Soft_NotInstallVCI = "Soft_NotInstallVCI";
        public const string Soft_UpdateVCI = "Soft_UpdateVCI";
        public const string Soft_loginFailed1 = "Soft_loginFailed1";
        public const string Soft_HelpFile = "Soft_HelpFile";
        public const string Soft_Realeasenote = "Soft_Realeasenote";
        public const string Soft_NoInstallSoftOpenPDF = "Soft_NoInstallSoftOpenPDF";
        /// <summary>
        /// A4Copy carries no "Soft_" prefix, unlike its neighbours.
        /// </summary>
        public const string A4Copy = "A4Copy";
        public const string Soft_btnOk = "Soft_btnOk";

        /// <summary>
        /// The language dialog keys start with "SYRINEX_" instead of "Soft_".
        /// </summary>
        public const string SYRINEX_SetLanguage_Tip = "SYRINEX_SetLanguage_Tip";
        public const string SYRINEX_SetLanguage_Title = "SYRINEX_SetLanguage_Title";
        public const string SYRINEX_SetLanguage_Selected = "SYRINEX_SetLanguage_Selected";

        public const string Soft_logining = "Soft_logining";
        public const string Soft_UpdateFailed = "Soft_UpdateFailed";
        #endregion

        #region ECUFunction
        /// <summary>
        /// Many ECU function keys use a dot after "Soft_Function", so "Soft_Function.Status" and an
        /// underscore form would be different keys.
        /// </summary>
        public const string Function_Status = "Soft_Function.Status";

        /// <summary>
        /// These values contain spaces, for example "Soft_Configure File"; the space is part of the
        /// key.
        /// </summary>
        public const string Configure_File = "Soft_Configure File";
        public const string Calibration_File = "Soft_Calibration File";
        public const string Dianostic_Protocol = "Soft_Dianostic Protocol";
        public const string Function_Function = "Soft_Function.Function";
        public const string Function_Chunnel = "Soft_Function.Chunnel";
        public const string Please_Select_Control = "Soft_Please Select Control";
        public const string Please_Select_Function = "Soft_Please Select Function";
        public const string Function_BigFlow = "Soft_Function.BigFlow";
        /// <summary>
        /// Normal and ByPass carry no prefix and are distinct from the "Soft_Function.Normal" and
        /// "Soft_Function.ByPass" keys below.
        /// </summary>
        public const string Normal = "Normal";
        public const string ByPass = "ByPass";
        public const string Function_Normal = "Soft_Function.Normal";
        public const string Function_ByPass = "Soft_Function.ByPass";
        public const string ECUFunction = "Soft_ECUFunction";
        public const string FunctionJobFile_Invalid = "Soft_FunctionJobFile_Invalid";
        public const string WorkFLow_Invalid = "Soft_WorkFLow_Invalid";
        /// <summary>
        /// The failure and success JSON keys differ only in one word.
        /// </summary>
        public const string Soft_WorkFLow_Failed_Json = "Soft_WorkFLow_Failed_Json";
        public const string Soft_WorkFLow_Success_Json = "Soft_WorkFLow_Success_Json";
        public const string Function_Step = "Soft_Function.Step";
        public const string Function_gbxDownload = "Soft_Function.gbxDownload";
        public const string Function_gbxExecute = "Soft_Function.gbxExecute";
        public const string DownLoadFunction = "Soft_DownLoadFunction";
        public const string DownLoadFlow = "Soft_DownLoadFlow";
        public const string Downloading = "Soft_Downloading";
        public const string have_not = "Soft_have not";
        public const string Execute_failed = "Soft_Execute failed";
        public const string ExecuteNext = "Soft_ExecuteNext";
        public const string DownLoadError = "Soft_DownLoadError";
        public const string MacAddressError = "Soft_MacAddressError";
        public const string DownLoadFunctionFileError = "Soft_DownLoadFunctionFileError";
        public const string DownLoadFlowFileError = "Soft_DownLoadFlowFileError";
        public const string Function_Flow = "Soft_Function.Flow";
        public const string runing = "Soft_runing";
        public const string RunTime = "Soft_Function.RunTime";
        public const string DownloadFinish = "Soft_DownloadFinish";
        public const string wait_for = "Soft_wait for";

        public const string ReadAllSinalError = "Soft_ReadAllSinalError";
        public const string VCIInvalid = "Soft_VCIInvalid";
        public const string FindFunctionListError = "Soft_FindFunctionListError";
        public const string FindFunctionFlowError = "Soft_FindFunctionFlowError";
        public const string Function_HWNotsame = "Soft_Function.HWNotsame";
        public const string Function_oldValue = "Soft_Function.oldValue";
        public const string Function_newValue = "Soft_Function.newValue";
        public const string Function_HWSame = "Soft_Function.HWSame";
        public const string Function_VINNotsame = "Soft_Function.VINNotsame";
        public const string Function_EcuVin = "Soft_Function.EcuVin";
        public const string Function_VehicleVin = "Soft_Function.VehicleVin";
        public const string Function_VINNSame = "Soft_Function.VINNSame";
        public const string Function_WorkFlow = "Soft_Function.WorkFlow";
        public const string ReExecute = "Soft_ReExecute";
        public const string Function_ReExecute = "Soft_Function.ReExecute";
        public const string Execute_succeed = "Soft_Execute succeed";
        public const string ECUFunction_SoftWareHaveNotUpdate = "Soft_ECUFunction.SoftWareHaveNotUpdate";
        /// <summary>
        /// The clear DTC keys use underscores after "Soft_ECUFunction", while the key above uses a
        /// dot.
        /// </summary>
        public const string ECUFunction_ClearDTC_Msg = "Soft_ECUFunction_ClearDTC_Msg";
        public const string ECUFunction_DeleteAllDTC = "Soft_ECUFunction_DeleteAllDTC";
        public const string ECUFunction_ClearDTCSuccess = "Soft_ECUFunction_ClearDTCSuccess";
        public const string ECUFunction_ClearDTCFail = "Soft_ECUFunction_ClearDTCFail";
        public const string ECUFunction_ClearDTCFailCode = "Soft_ECUFunction_ClearDTCFailCode";
        /// <summary>
        /// The value ends in "ClearDTCTimeOut" without "Fail", so it differs from the field name.
        /// </summary>
        public const string ECUFunction_ClearDTCFailTimeOut = "Soft_ECUFunction_ClearDTCTimeOut";
        public const string ECUFunction_HaveNotMatchSignal = "Soft_ECUFunction_HaveNotMatchSignal";

        public const string serialNumber = "Soft_serialNumber";
        public const string item = "Soft_item";
        public const string VehicleInfo = "Soft_VehicleInfo";
        public const string DatabaseInfo = "Soft_DatabaseInfo";
        public const string Description = "Soft_Description";
        /// <summary>
        /// This value is "Soft_Match", a different key from the plain "Match" in ImageConst.
        /// </summary>
        public const string Match = "Soft_Match";
        public const string VehicleBaseInfo = "Soft_VehicleInfo_BaseInfo";
        public const string Print_VehicleFeatureCode = "Soft_Print_VehicleFeatureCode";
        public const string ECUInfo = "Soft_ECUInfo";
        public const string CommunicationStatu_Normal = "Soft_CommunicationStatu_Normal";
        public const string print_userName = "Soft_print_userName";
        public const string print_Workshop_Name = "Soft_print_Workshop_Name";
        public const string print_Time = "Soft_print_Time";
        public const string Prompt_Information = "Soft_Prompt_Information";
        public const string NotInstallPdfPrinter = "Soft_NotInstallPdfPrinter";
        public const string CountDown = "Soft_CountDown";
        public const string Quit = "Soft_Quit";
        public const string Next = "Soft_Next";
        public const string User_Press_Cancel = "Soft_User Press Cancel";
        /// <summary>
        /// This retry key starts with "SYRINEX_" rather than "Soft_".
        /// </summary>
        public const string SYRINEX_Process_Retery = "SYRINEX_Process_Retery";

        public const string Function_Result = "Soft_Function.Result";
        public const string Function_In = "Soft_Function.In";
        public const string Function_Out = "Soft_Function.Out";
        /// <summary>
        /// The value has a space between "WebService" and "ExceptionError".
        /// </summary>
        public const string Soft_WebService_ExceptionError = "Soft_WebService ExceptionError";

        /// <summary>
        /// This key has no "Soft_" prefix and is all upper case.
        /// </summary>
        public const string RS_COMMON_ERROR_UNKNOWNRC = "RS_COMMON_ERROR_UNKNOWNRC";

        #endregion
    }
}
