/*
 * Numbered identifiers for the logged diagnostic functions, followed by alias names that share
 * earlier members' values and by further functions numbered after them.
 */
namespace VDS.LogComponent
{
    /// <summary>
    /// 功能类型
    /// </summary>
    public enum FunctionType
    {
        SemiAutomaticIdentify,       // 半自动识别
        ManualIdentify,              // 手动识别
        ScanVehicle,                 // 全车扫描
        ClearAllDTC,                 // 清除所有DTC
        ReadDTC,                     // 读取DTC
        ClearDTC,                    // 清除DTC
        ReadSnapshot,                // 读取快照
        RealtimeDisplay,             // 实时数据显示
        IOControl,                   // IO控制
        ECUInformation,              // ECU信息
        ReadConfiguration,           // 读取配置
        ModifyConfiguration,         // 修改配置
        SaveConfiguration,           // 保存配置
        ImportConfiguration,         // 导入配置
        Replacement,                 // 匹配
        SearchCalibration,           // 数据搜索
        Calibrate,                   // 刷写
        Authorize,                   // 授权
        ImportAuthorization,         // 导入授权
        ReadKey,                     // 读取钥匙
        AddKey,                      // 添加钥匙
        DisableKey,                  // 钥匙失效
        ActiveKey,                   // 钥匙激活
        PDI,                         // PDI整备
        Maintenance,                 // 车辆维护
        ResetAdaptions,              // 复位自适应
        Others,                      // 其它
        ScanReport,                  // 扫描报告
        ReadRemote,                  // 读取遥控器
        TestRemote,                  // 测试遥控器
        DisableRemote,               // 挂失遥控器
        ActiveRemote,                // 激活遥控器
        AddRemote,                   // 添加遥控器
        // VDS/VDS.Core的调用者使用的名称：与上面同一功能的名称取其值，其余为新功能
        KeyRead = ReadKey,
        /// <summary>
        /// Each alias equals its target's value, so KeyAdd == AddKey and switch or dictionary code
        /// treats them as one function; Enum.ToString on such a value may return either name, so
        /// compare values rather than names.
        /// </summary>
        KeyAdd = AddKey,
        KeyDisable = DisableKey,
        KeyActive = ActiveKey,
        VehicleFaultCodeRead = ReadDTC,
        VehicleFaultCodeClear = ClearDTC,
        VehicleFaultCodeAllClear = ClearAllDTC,
        VehicleDTCSnapshotRead = ReadSnapshot,
        VehicleConfigurationRead = ReadConfiguration,
        VehicleConfigurationUpdated = ModifyConfiguration,
        VehicleConfigurationSave = SaveConfiguration,
        FullVehicleScanning = ScanVehicle,
        RTD = RealtimeDisplay,
        ReadECUInfo = ECUInformation,
        Maintain = Maintenance,
        其他 = Others,
        /// <summary>
        /// Numbering resumes one past AddRemote: the 33 members above are 0 to 32, so
        /// AutomaticRecognition is 33, VehicleIdentify 34 and so on up to FUNCTION_05 at 47.
        /// Inserting a member above AddRemote shifts every value from that point on, including
        /// these.
        /// </summary>
        AutomaticRecognition = AddRemote + 1,
        VehicleIdentify,
        StudyAdjust,
        ShortCut,
        TempDefineJob,
        PCByOS,
        PrintPDI,
        ProgramAndCode,
        Reprogramming,
        reprogram,
        startExtract,
        importfile,
        VDS_BASELINE_REPROGRAM,
        生成严格证书,
        FUNCTION_05,
    }
}
