using PrisaTia.View.Dialog.Msg;
using PrisaTia.ViewLogic;

namespace PrisaTia.Common
{
    /// <summary>
    /// The guided repair's shared logic and message box.
    /// </summary>
    public static class CommonFactory
    {
        public static MsgBox msgBox = new MsgBox();
        public static GardetraLogic actionLogicMgr = new GardetraLogic();
    }
}
