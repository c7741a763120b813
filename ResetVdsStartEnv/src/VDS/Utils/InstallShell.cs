using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Management;
using Microsoft.Win32;

namespace VDS.Utils
{
    public static class InstallShell
    {
        static string GetComputerID()
        {
            // The timestamp is always the first '|'-separated field, so IsRegMatch skips index 0
            // and matches on hardware addresses only.
            DateTime nowTime = DateTime.Now;
            try
            {
                 ManagementClass mc = new ManagementClass("Win32_NetworkAdapterConfiguration");
                 ManagementObjectCollection moc = mc.GetInstances();
                 StringBuilder id = new StringBuilder();
                 foreach (ManagementObject mo in moc)
                 {                     
                     if ((bool)mo["IPEnabled"] == true)
                     {
                         // Adapters whose description contains "ETAS" are left out of the
                         // fingerprint, so attaching or removing one does not change it.
                         if (mo["Description"].ToString().Contains("ETAS"))
                         {
                             continue;
                         }
                          id.Append(string.Format("|{0}", mo["MacAddress"]));
                     }
                 }
                 // Example result: the current time, then "|00:11:22:33:44:55|66:77:88:99:AA:BB",
                 // one field per address.
                 return string.Format("{0}{1}", nowTime, id);
            }
            catch (Exception)
            {
                // With no '|' in the result, IsInstalled sees a single field and reports the
                // installation as not valid.
                return nowTime.ToString();
            }
        }

        /// <summary>
        /// The folders "VDSMMI" and "Middleware" must already exist under workshop, or creating the
        /// files throws.
        /// </summary>
        public static void RegProduct(string workshop)
        {      
            RegistryKey reg = Registry.LocalMachine;
            using (RegistryKey strWindowsKey = reg.CreateSubKey("Software\\TalririxChina\\VDS"))
            {
                strWindowsKey.SetValue("brand", "Talririx.CHINA");

                // Registry and both files receive the same encoded fingerprint; IsInstalled
                // requires all three to match the current machine.
                byte[] macBytes = Encoding.ASCII.GetBytes(GetComputerID());
                string srcId = Convert.ToBase64String(macBytes);
                strWindowsKey.SetValue("InstallProductID", srcId);

                string MMIHWDFile = string.Format(@"{0}\VDSMMI\regxpcom.cgt", workshop);
                string MiddlewareHWDFile = string.Format(@"{0}\Middleware\regxpcom.cgt", workshop);

                FileStream fsMMI = new FileStream(MMIHWDFile, FileMode.Create, FileAccess.Write);
                fsMMI.Close();
                // Overwrites any existing content so only this fingerprint line remains.
                StreamWriter swMMI = new StreamWriter(MMIHWDFile, false, Encoding.ASCII);
                swMMI.WriteLine(srcId);
                swMMI.Close();

                FileStream fsMiddle = new FileStream(MiddlewareHWDFile, FileMode.Create, FileAccess.Write);
                fsMiddle.Close();
                StreamWriter swMiddle = new StreamWriter(MiddlewareHWDFile, false, Encoding.ASCII);
                swMiddle.WriteLine(srcId);
                swMiddle.Close();
                strWindowsKey.SetValue("ManagerData", 671482624, RegistryValueKind.DWord);
                strWindowsKey.SetValue("PCSoftware", Convert.ToBase64String(Encoding.ASCII.GetBytes("SHJTACTIAZ")));
                strWindowsKey.SetValue("VCI", "ETAS");
                // A new random value is written on every registration.
                string str = string.Format("{0}|{1}", Guid.NewGuid().ToString(), new Random().Next());
                strWindowsKey.SetValue("InstallSoftwareID", Convert.ToBase64String(Encoding.ASCII.GetBytes(str)));            
            }
        }

        public static void UninstallVDSReg()
        {   
            // Only the VDS subtree is removed; the parent key stays.
            RegistryKey reg=Registry.LocalMachine.CreateSubKey("Software\\TalririxChina");          
            using (RegistryKey strWindowsKey = reg.CreateSubKey("VDS"))
            {
                reg.DeleteSubKeyTree("VDS");
            }        
        }   


        /// <summary>
        /// 字符串匹配
        /// </summary>
        static bool IsRegMatch(string[] ciAry, string ipi)
        {
            // A value that is null or not valid Base64 counts as no match.
            try
            {
                byte[] macBytes = Convert.FromBase64String(ipi.ToString());
                string myIp = Encoding.ASCII.GetString(macBytes);
                // Starts at 1 because index 0 holds the timestamp, not an address. One shared
                // address is enough for a match, so changing some adapters keeps the registration
                // valid.
                for (int i = 1; i < ciAry.Length; i++)
                {
                    string str = ciAry[i];
                    if (myIp.Contains(str))
                    {
                        return true;
                    }
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static bool IsInstalled(string workshop)
        {
            try
            {
                // The override value is checked first; if it is valid, the fingerprint checks are
                // skipped.
                using (RegistryKey strWindowsKey = Registry.LocalMachine.CreateSubKey(@"Software\Windows Tomato\Secure"))
                {
                    string[] names = strWindowsKey.GetValueNames();
                    foreach (string name in names)
                    {
                        if (name.Equals("SC"))
                        {
                            string val = strWindowsKey.GetValue("SC").ToString();
                            //验证有效期
                            TimeSpan tt = DateTime.Now - DateTime.Parse(val.Substring(32, 19));
                            // Layout: 32 fixed characters, then a 19-character date and time
                            // starting at index 32. A shorter value throws, and the outer catch
                            // returns false.
                            if (val.Substring(0, 32).Equals("A65B84ADF1654fc1849DA6D9850EF34B"))
                            {
                                // Days is truncated, so the override is accepted until just under
                                // 15 days after its stamp.
                                if (tt.Days <= 14)
                                    return true;
                            }
                        }
                    }
                }
                string ciStr = GetComputerID();
                string[] ciAry = ciStr.Split('|');
                // A single field means no address was found, or the WMI query failed.
                if (ciAry.Length <= 1) return false;

                using (RegistryKey strWindowsKey = Registry.LocalMachine.CreateSubKey(@"Software\TalririxChina\VDS"))
                {
                    object InstallProductID = strWindowsKey.GetValue("InstallProductID");
                    // A missing registry value throws here, and the outer catch turns that into
                    // false.
                    if (!IsRegMatch(ciAry, InstallProductID.ToString())) return false;
                }

                string MMIHWDFile = string.Format(@"{0}\VDSMMI\regxpcom.cgt", workshop);
                string MiddlewareHWDFile = string.Format(@"{0}\Middleware\regxpcom.cgt", workshop);

                // Opening first makes a missing file throw, so the outer catch returns false.
                FileStream fsMMI = new FileStream(MMIHWDFile, FileMode.Open, FileAccess.Read);
                fsMMI.Close();
                StreamReader readerMMI = new StreamReader(MMIHWDFile, Encoding.ASCII);
                string readCiStrMMI = readerMMI.ReadLine();
                readerMMI.Close();
                if (!IsRegMatch(ciAry, readCiStrMMI)) return false;

                FileStream fsMiddle = new FileStream(MiddlewareHWDFile, FileMode.Open, FileAccess.Read);
                fsMiddle.Close();
                StreamReader reader = new StreamReader(MiddlewareHWDFile, Encoding.ASCII);
                string readCiStr = reader.ReadLine();
                reader.Close();
                if (!IsRegMatch(ciAry, readCiStr)) return false;

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
