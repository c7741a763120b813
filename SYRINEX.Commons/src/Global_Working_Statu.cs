/*
 * Keeps one completion flag and result slot per named step, each Working_Statu created when its
 * owner is built. EventStrings holds a single static instance, so all code using it shares these
 * slots.
 */
namespace SYRINEX.Commons
{
    /// <summary>
    /// 全局变量代表了函数的工作状态和工作结果
    /// </summary>
    public class Global_Working_Statu
    {
        public Working_Statu PassBMS = new Working_Statu();
        public Working_Statu InitDevice = new Working_Statu();
        public Working_Statu AddVehicle = new Working_Statu();
        public Working_Statu LoadIPK = new Working_Statu();
        public Working_Statu ReadIPKVIN = new Working_Statu();
        public Working_Statu LoadPlatWithPlat = new Working_Statu();
        public Working_Statu LoadPlatWithVIN = new Working_Statu();
        public Working_Statu GetPlats = new Working_Statu();
        public Working_Statu GetKeyModules = new Working_Statu();
        public Working_Statu ReadKeyModuleVIN = new Working_Statu();
        public Working_Statu ReadAllSignal = new Working_Statu();
        public Working_Statu ReadOdo = new Working_Statu();
        public Working_Statu LoadVehicle = new Working_Statu();
        public Working_Statu GetVehicleBaseInfo = new Working_Statu();
        public Working_Statu ClearAllDTC = new Working_Statu();
        public Working_Statu DownLoadA3 = new Working_Statu();
    }

    public class Working_Statu
    {
        /// <summary>
        /// Both start unset, Complete false and Value null; nothing in this class changes them.
        /// </summary>
        public bool Complete = false;
        public object Value = null;
    }
}
