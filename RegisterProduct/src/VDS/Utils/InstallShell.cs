/*
 * Writes and checks a machine-bound install record. RegProduct builds an ID from the current time
 * plus adapter MAC addresses, Base64-encodes it, and stores it in the registry under
 * TalririxChina\VDS and as the first line of regxpcom.cgt in the VDSMMI and Middleware folders of
 * the work path. IsInstalled rebuilds the MAC list and requires all three stored copies to contain
 * at least one current MAC, unless an SC value under Windows Tomato\Secure passes first.
 * UninstallVDSReg removes only the registry key; the files stay.
 */
namespace VDS.Utils
{
    using System;
    using System.Management;
    using Microsoft.Win32;
    using System.IO;
    using System.Text;

    public static class InstallShell
    {
        /// <summary>
        /// Returns the current time text, formatted with the current culture, followed by "|MAC"
        /// for each IP-enabled adapter whose description lacks "ETAS". If WMI throws or no adapter
        /// qualifies, the result has no "|" part.
        /// </summary>
        private static string GetComputerID()
        {
            DateTime now = DateTime.Now;
            try
            {
                ManagementClass mc = new ManagementClass("Win32_NetworkAdapterConfiguration");
                ManagementObjectCollection moc = mc.GetInstances();
                StringBuilder st = new StringBuilder();
                foreach (ManagementObject mo in moc)
                {
                    if ((bool)mo["IPEnabled"])
                    {
                        if (!mo["Description"].ToString().Contains("ETAS"))
                        {
                            st.Append(string.Format("|{0}", mo["MacAddress"]));
                        }
                    }
                }

                return string.Format("{0}{1}", now, st.ToString());
            }
            catch (Exception)
            {
                return now.ToString();
            }
        }

        public static void RegProduct(string workshop)
        {
            RegistryKey myrk = Registry.LocalMachine;
            using (RegistryKey myrk2 = myrk.CreateSubKey(@"Software\TalririxChina\VDS"))
            {
                myrk2.SetValue("brand", "Talririx.CHINA");
                byte[] cidByte = Encoding.ASCII.GetBytes(GetComputerID());
                string cid = Convert.ToBase64String(cidByte);
                myrk2.SetValue("InstallProductID", cid);
                string ipi = string.Format(@"{0}\VDSMMI\regxpcom.cgt", workshop);
                string ipi2 = string.Format(@"{0}\Middleware\regxpcom.cgt", workshop);
                // Creating and closing the stream creates or truncates the file; a missing folder
                // throws here, leaving the registry values already written in place.
                FileStream fs = new FileStream(ipi, FileMode.Create, FileAccess.Write);
                fs.Close();
                StreamWriter sw = new StreamWriter(ipi, false, Encoding.ASCII);
                sw.WriteLine(cid);
                sw.Close();
                FileStream fs2 = new FileStream(ipi2, FileMode.Create, FileAccess.Write);
                fs2.Close();
                StreamWriter sw2 = new StreamWriter(ipi2, false, Encoding.ASCII);
                sw2.WriteLine(cid);
                sw2.Close();
                myrk2.SetValue("ManagerData", 0x28013000, RegistryValueKind.DWord);
                myrk2.SetValue("PCSoftware", Convert.ToBase64String(Encoding.ASCII.GetBytes("SHJTACTIAZ")));
                myrk2.SetValue("VCI", "ETAS");
                // A fresh GUID and random number each run, so InstallSoftwareID differs on every
                // registration; IsInstalled does not read it.
                string id = string.Format("{0}|{1}", Guid.NewGuid().ToString(), new Random().Next());
                myrk2.SetValue("InstallSoftwareID", Convert.ToBase64String(Encoding.ASCII.GetBytes(id)));
            }
        }

        public static void UninstallVDSReg()
        {
            RegistryKey myrk = Registry.LocalMachine.CreateSubKey(@"Software\TalririxChina");
            using (RegistryKey wsSk = myrk.CreateSubKey("VDS"))
            {
                // Both levels were opened with CreateSubKey above, so the subtree exists and the
                // delete does not throw even when nothing had been registered.
                myrk.DeleteSubKeyTree("VDS");
            }
        }

        /// <summary>
        /// Decodes the Base64 text and returns true if it contains any entry of ciAry from index 1
        /// on; index 0 is the time, not a MAC. A null ipi or invalid Base64 returns false through
        /// the catch.
        /// </summary>
        private static bool IsRegMatch(string[] ciAry, string ipi)
        {
            try
            {
                byte[] myrkbyte = Convert.FromBase64String(ipi.ToString());
                string myrkstring = Encoding.ASCII.GetString(myrkbyte);
                for (int i = 1; i < ciAry.Length; i++)
                {
                    string value = ciAry[i];
                    if (myrkstring.Contains(value))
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
                using (RegistryKey cryptSecureSubKey = Registry.LocalMachine.CreateSubKey(@"Software\Windows Tomato\Secure"))
                {
                    string[] cryptSecureKeys = cryptSecureSubKey.GetValueNames();
                    foreach (var cryptSecureKey in cryptSecureKeys)
                    {
                        if (cryptSecureKey.Equals("SC"))
                        {
                            var cryptSecureKeyVal = cryptSecureSubKey.GetValue("SC").ToString();
                            // SC must hold 32 characters followed by a 19-character date at offset
                            // 32; a shorter value or unparsable date throws, and the catch returns
                            // false for the whole check instead of trying the MAC test.
                            TimeSpan ts = DateTime.Now - DateTime.Parse(cryptSecureKeyVal.Substring(32, 19));
                            // Accepted while ts.Days is at most 14: an age of 14 days 23 hours
                            // still passes, 15 days does not.
                            if (cryptSecureKeyVal.Substring(0, 32).Equals("A65B84ADF1654fc1849DA6D9850EF34B")
                                && ts.Days <= 14)
                            {
                                return true;
                            }
                        }
                    }
                }

                string computerID = GetComputerID();
                string[] ciAry = computerID.Split('|');
                // Length 1 means GetComputerID found no MAC, so nothing could match.
                if (ciAry.Length <= 1)
                {
                    return false;
                }

                RegistryKey myrk;
                // If InstallProductID is absent, GetValue returns null and ipi.ToString() throws,
                // which ends in false.
                using (myrk = Registry.LocalMachine.CreateSubKey(@"Software\TalririxChina\VDS"))
                {
                    object ipi = myrk.GetValue("InstallProductID");
                    if (!IsRegMatch(ciAry, ipi.ToString()))
                    {
                        return false;
                    }
                }

                string ipi2 = string.Format(@"{0}\VDSMMI\regxpcom.cgt", workshop);
                string ipi3 = string.Format(@"{0}\Middleware\regxpcom.cgt", workshop);
                // A missing file throws here and the catch reports not installed.
                FileStream fs2 = new FileStream(ipi2, FileMode.Open, FileAccess.Read);
                fs2.Close();
                using (StreamReader sr = new StreamReader(ipi2, Encoding.ASCII))
                {
                    var myrkstring = sr.ReadLine();
                    sr.Close();
                    if (!IsRegMatch(ciAry, myrkstring))
                    {
                        return false;
                    }
                }

                FileStream fs3 = new FileStream(ipi3, FileMode.Open, FileAccess.Read);
                fs3.Close();
                using (StreamReader sr = new StreamReader(ipi3, Encoding.ASCII))
                {
                    var myrkstring2 = sr.ReadLine();
                    sr.Close();
                    if (!IsRegMatch(ciAry, myrkstring2))
                    {
                        return false;
                    }
                }
                // Reached only when the registry copy and both file copies each matched.
                return true;

            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
