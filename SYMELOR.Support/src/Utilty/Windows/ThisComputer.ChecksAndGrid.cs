/*
 * Holds machine checks and grid helpers: a ping test against a host, a registry probe for an
 * installed pass-through interface driver, and two routines that colour and number the rows of a
 * DataGridView. The methods are independent and share no state.
 */
using System;
using System.Linq;
using System.Windows.Forms;


namespace SYMELOR.Support.Utilty.Windows
{
    /// <summary>
    /// 消息操作
    /// </summary>
    public partial class ThisComputer
    {

        /// <summary>
        /// 检查主机是否连通
        /// </summary>
        /// <param name="host"></param>
        /// <returns></returns>
        public static bool IsHostConnect(string host)
        {
            bool isConnected;

            System.Net.NetworkInformation.Ping pingSend = new System.Net.NetworkInformation.Ping();
            try
            {
                // The second argument is a timeout of 6200 ms; an unresolvable host or any other
                // failure throws and lands in the catch as false.
                System.Net.NetworkInformation.PingReply reply = pingSend.Send(host, 6200);//第一个参数为ip地址，第二个参数为ping的时间 
                if (reply.Status == System.Net.NetworkInformation.IPStatus.Success)
                    isConnected = true;
                else
                    isConnected = false;
            }
            catch (Exception ex)
            {
                isConnected = false;
            }

            pingSend.Dispose();
            return isConnected;

        }

        /// <summary>
        /// 检查电脑是否安装VCDS
        /// 1:没安装VCDS软件
        /// 0:已经安装了VCDS
        /// 2:已安装其它PassThruSupport设备 
        /// </summary>
        /// <returns></returns>
        public static int CheckVCI()
        {
            // The 64-bit registry view is tried first, then the Wow6432Node path where 32-bit
            // installers write; 1 is returned only when both are missing.
            Microsoft.Win32.RegistryKey regKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software\\PassThruSupport.04.04", false); //HKEY_LOCAL_MACHINE
            //判断是否安装驱动
            if (regKey == null)
            {
                regKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software\\Wow6432Node\\PassThruSupport.04.04", false);
                if (regKey == null)
                    return 1;
            }

            string[] regKeyStr = regKey.GetSubKeyNames();
            // The vendor subkey name has to match exactly; any other subkey gives 2, and no
            // subkeys give 1.
            if (regKeyStr != null && regKeyStr.Contains("Bosch - VDI-II")) return 0;
            else if (regKeyStr != null)
            {
                if (regKeyStr.Length == 0)
                    return 1;
                else
                    return 2;
            }
            return 1;
        }

        /// <summary>
        /// 对Datagridview的异常行设置不同的颜色，红色表示DTC未定义，黄色表示RS-
        /// </summary>
        /// <param name="dgvinput"></param>
        public static void SetDgvColor(DataGridView dgvinput)
        {
            int nRow = dgvinput.Rows.Count;
            for (int i = 0; i < nRow; i++)
            {
                // Reads the third column of each row. Every row, including a new-row placeholder
                // if the grid shows one, needs a non-null value there or ToString throws.
                if (dgvinput.Rows[i].Cells[2].Value.ToString() == "DTC未定义")
                    dgvinput.Rows[i].DefaultCellStyle.BackColor = System.Drawing.Color.Red;
                if (dgvinput.Rows[i].Cells[2].Value.ToString().StartsWith("RS-"))
                    dgvinput.Rows[i].DefaultCellStyle.BackColor = System.Drawing.Color.Yellow;
            }
        }

        /// <summary>
        /// 设置Datagridview的行号
        /// </summary>
        /// <param name="dgv"></param>
        public static void RowStateChanged(DataGridView dgv)
        {
            for (int i = 0; i < dgv.Rows.Count; i++)
            {
                DataGridViewRow dr = dgv.Rows[i];
                // Header numbers are 1-based, so the first row shows "1".
                dr.HeaderCell.Value = string.Format("{0}", i + 1);
            }
            dgv.Refresh();
        }

    }
}
