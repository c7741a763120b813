/*
 * Checks whether processes with a given name are running, using the process name as the system
 * reports it, without the .exe extension.
 */
using System.Windows.Forms;


namespace SYMELOR.Support.Utilty.Windows
{
    /// <summary>
    /// 进程操作
    /// </summary>
    public partial class ThisComputer
    {
        /// <summary>
        /// 判断进程是否存在
        /// </summary>
        /// <param name="exename"></param>
        public static bool ExistinProcess(string exename)
        {
            System.Diagnostics.Process[] p = System.Diagnostics.Process.GetProcessesByName(exename);
            // Only two or more instances count; a single running process of that name gives false.
            if (p.Length > 1)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 检查当前程序是否存在(关)
        /// </summary>
        /// <param name="ProName"></param>
        /// <returns></returns>
        public static bool CheckProcessExist(string ProName)
        {
            System.Diagnostics.Process[] plist = System.Diagnostics.Process.GetProcesses();
            //遍历所有当前的进程，寻找特定的程序  
            foreach (System.Diagnostics.Process process in plist)
            {
                // This is an exact, case-sensitive comparison with the process name.
                if (process.ProcessName == ProName)
                {
                    return true;
                }
            }

            return false;
        }


    }
}
