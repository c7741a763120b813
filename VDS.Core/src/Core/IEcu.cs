/*
 * Declares the contracts the diagnostic core works against. IEcu is one control unit: connection,
 * command exchange, security access, DTC and parameter reads, and opening or closing the vehicle.
 * IRoutine is a runnable step with its own view, status text and last result. IShortcut groups
 * routines by EShortcut catalog, ISimpleRoutine ties a routine to one settable IEcu, and IVehicle
 * exposes the set of ECUs.
 */
using VDS.Common;
using VDS.Common.Constants;
using VDS.LogComponent;
using VDS.Modules;
using VDS.RDL;
using VDS.Units;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using VDS.Common.Interface;
using static VDS.Common.Constants.ReprogrammingConstants;

namespace VDS.Core
{
    /// <summary>
    /// 每一个Routine可能对多个不同的Ecu。
    /// </summary>
    public interface IEcu
    {
        /// <summary>
        /// Name strings that identify this ECU; the three-argument GALBERAReadParameter overload
        /// takes a family and ECU name as arguments instead.
        /// </summary>
        string VehicleName { get; }
        string FamilyName { get; }
        string Variant { get; }
        /// <summary>
        /// 当前诊断会话实际安全锁状态 
        /// </summary>
        SecurityProperty Security { get; set; }
        /// <summary>
        /// 获取ECU当前硬件号！如果不存在返回空串
        /// </summary>
        string CurrentHardwareNumber { get; }
        /// <summary>
        /// Both report the outcome as a bool, so callers must check the return value.
        /// </summary>
        bool Connect();
        bool Disconnect();
        /// <summary>
        /// The result is nullable, so callers must treat null as a third outcome besides true and
        /// false. The overloads add the response text as an out value and the isThrow7FError flag.
        /// </summary>
        bool? HexaExp(string command);
        bool? HexaExp(string command, out string response);
        bool? HexaExp(string command, out string response, bool isThrow7FError);

        /// <summary>
        /// 获取此Ecu的A4Title，文件不存在或者解析失败，返回"0000"
        /// </summary>
        /// <returns></returns>
        string A4Title();

        /// <summary>
        /// 请求下载A1文件名
        /// </summary>
        /// <returns></returns>
        string A1FileName();

        /// <summary>
        /// 请求下载A4文件名
        /// </summary>
        /// <returns></returns>
        string A4FileName();

        /// <summary>
        /// This overload takes no SecurityProperty argument; the next one is given the
        /// SecurityProperty to use explicitly.
        /// </summary>
        bool SecurityAccess(bool isThrow7FError);

        bool SecurityAccess(SecurityProperty security, bool isThrow7FError);

        /// <summary>
        /// Besides the bool result, this variant hands back an int through voltageCheckRet, which
        /// callers must read as well.
        /// </summary>
        bool SecurityAccess_AS28ECM(bool isThrow7FError, out int voltageCheckRet);

        /// <summary>
        /// 清除该ECU下所有网络(or选项)的DTC
        /// 不管上述网络是否可用。 (在flash 20！)
        /// </summary>
        /// <returns></returns>
        int ClearDTC();

        /// <summary>
        /// 清除所有ECU的DTC
        /// </summary>
        void ClearALLDTC();

        GALBERAReadParameterResult GALBERAReadParameter(string para);
        GALBERAReadParameterResult GALBERAReadParameter(string familyName, string ecuName, string para);

        /// <summary>
        /// Returns a GALBERAReadDTCResult object rather than a bool, and takes the same
        /// isThrow7FError flag as HexaExp.
        /// </summary>
        GALBERAReadDTCResult ReadDTC(bool isThrow7FError);

        void HardwareResetOnAllCan(string HSEcuName);

        /// <summary>
        /// Closing and opening return a GALBERAResult object that callers inspect, not a bool.
        /// </summary>
        GALBERAResult GALBERACloseVehicle();

        GALBERAResult GALBERAOpenVehicle();
    }

    /// <summary>
    /// 第一层Routine，基本调度功能。
    /// 
    /// </summary>
    public interface IRoutine
    {
        string Name { get; set; }
        /// <summary>
        /// 是否存在需要执行的Action。
        /// 不存在则：后面不执行。存在则进入下一步！
        /// </summary>
        /// <returns></returns>
        bool HasAction { get; }

        /// <summary>
        /// 将要显示的View前给出的例如注意事项，或者配置信息，帮助信息等
        /// 不存在则返回null或者空串。诊断过程中UI左下角会显示此信息！
        /// </summary>
        string PreInfo { get; }

        /// <summary>
        /// Action正常执行过程中，的提示类信息。
        /// 诊断过程中UI左下角会显示此信息！
        /// </summary>
        string Information { get; }

        /// <summary>
        /// 测量项、读数、配置项目、确认项等
        /// 初始化：隔离处理可能出现错误！
        /// </summary>
        void Initialize();

        /// <summary>
        /// Execute功能：正常执行一次需要执行的Action
        /// 且加入了异常退出的情况。（线程方式才有）
        /// </summary>
        /// <returns></returns>
        ActionResult Execute();
        /// <summary>
        /// 退出本Routine
        /// </summary>
        void Exit();

        /// <summary>
        /// 后退出Routine需要触发事件！（是的，你没有看错）
        /// <remarks>后退出->先触发事件->再RoutineExit</remarks>
        /// </summary>
        event EventHandler RoutineExit;

        #region 工作区
        /// <summary>
        /// 工作区：菜单显示显示的View
        /// </summary>
        Control View { get; }
        #endregion

        /// <summary>
        /// 最近的result!
        /// 主要是为了在Vehicle层判断返回值！
        /// 若属于isVINROutine；isFlash20OtherRountine的一个则会写入Vehicle！   
        /// （CommonHelper.SetVehicleAction， ActionHistory在VDS.Page中的BasePage这一层完成！）
        /// </summary>
        ActionResult LastResult { get; }

        /// <summary>
        /// 记录切换菜单时的ShortcutView，供执行Routine的Action里使用
        /// </summary>
        VDS.Pages.PDI.ShortcutView ParentShortcutView { set; }
    }

    /// <summary>
    /// Keeps routines per EShortcut catalog: AddRoutine puts a routine under a catalog and
    /// GetRoutines returns that catalog's collection.
    /// </summary>
    public interface IShortcut
    {
        System.Collections.Generic.ICollection<IRoutine> GetRoutines(
            EShortcut catalog);

        void AddRoutine(EShortcut catalog, IRoutine routine);
    }

    /// <summary>
    /// Adds a single target ECU to IRoutine.
    /// </summary>
    public interface ISimpleRoutine : IRoutine
    {
        /// <summary>
        /// The setter lets whoever holds the routine assign or replace the ECU it targets.
        /// </summary>
        IEcu ECU { get; set; }
    }

    /// <summary>
    /// The payload is typed as object, so handlers must cast data to the type they expect.
    /// </summary>
    public delegate void UpdateParameterHandler(object data);

    /// <summary>
    /// 1) 构造函数始终
    ///  从Config.xml文件里读取（类反射为具体的实例对象）应该使用的IEcu实例对象
    ///  
    /// 2) 常用诊断功能置于IVehicle接口内
    ///     多个相同功能的Routine可以一次性调度。 如
    ///     StartDiagnosticSession，LaunchConsumptionMonitor，ReadDCC，Clear_All_DTCs
    ///     ControlCentralTimingClock等
    /// </summary>
    public interface IVehicle
    {
        /// <summary>
        /// Every IEcu the vehicle exposes, as an ICollection that callers can count and enumerate.
        /// </summary>
        System.Collections.Generic.ICollection<IEcu> AllModels { get; }
    }

}
