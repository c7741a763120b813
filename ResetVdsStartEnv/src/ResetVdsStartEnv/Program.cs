/*
 * Resets the workstation and launches the diagnostic UI, but only while no process named VDS is
 * running. Main reads PathSetting.xml from the current directory and takes that directory's parent
 * as the install root. It then kills MCComm and VdsStart, runs the update step on the root,
 * rewrites the ETAS section of the middleware ini through SetEtasConfig, and starts the UI
 * executable named in the XML. Any exception in Main ends in a message box.
 */
using System;
using System.Windows.Forms;

using Microsoft.Win32;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Xml;

namespace ResetVdsStartEnv
{
    static class Program
    {
        /// <summary>
        /// Win32 call that writes key=value into the named section of an ini file, creating the
        /// file or section when absent.
        /// </summary>
        [DllImport("Kernel32.dll", CharSet = CharSet.Unicode)]
        private static extern bool WritePrivateProfileStringW(string lpAppName, string lpKeyName, string lpString, string lpFileName);

        /// <summary>
        /// Reset Vds start evn, whatever need to do.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            try
            {              
                string startFolder = Environment.CurrentDirectory;
                // The root is the current directory minus its last segment, e.g. C:\VDS\Start
                // gives C:\VDS; a directory with no separator makes Substring throw, which the
                // catch reports.
                string rootFolder = startFolder.Substring(0, startFolder.LastIndexOf(Path.DirectorySeparatorChar));

                XmlDocument doc = new XmlDocument();
                // Resolved against the current directory; Root must have Welcome and UI children
                // with the attributes read below, or an exception is shown instead of a launch.
                doc.Load(@"PathSetting.xml");
                XmlNode root = doc.SelectSingleNode(@"Root");
                string strText = root["Welcome"].Attributes["text"].Value;

                Process[] process = Process.GetProcessesByName("VDS");
                if (process.Length < 1)
                {
                    Process[] pro = Process.GetProcesses();
                    foreach (var x in pro)
                    {
                        // A Kill that throws skips the update, the ini rewrite and the launch,
                        // since all of them follow in the same try.
                        if (x.ProcessName == "MCComm" || x.ProcessName == "VdsStart")
                        {
                            x.Kill();
                        }
                    }

                    // The update runs before the ini rewrite and the launch; DoUpdate may show
                    // dialogs and blocks here until they close.
                    Talririx.Update.UpdateSection updateSection = new Talririx.Update.UpdateSection(rootFolder);
                    updateSection.DoUpdate();

                    //Bosch Vci
                    SetEtasConfig();

                    //Start ui
                    ProcessStartInfo pi = new ProcessStartInfo(rootFolder + root["UI"].Attributes["path"].Value);

                    // The UI's working directory comes from the XML too; both path values must
                    // start with a separator because they are appended directly to the root.
                    pi.WorkingDirectory = rootFolder + root["UI"].Attributes["directory"].Value;
                    Process startUi = Process.Start(pi);
                }

            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString());
            }
        }


        //////////////////////////////////////////////////////////////////////////
        private static void SetEtasConfig()
        {
            try
            {
                // If GALBERA cannot be opened directly, the parent VTX-VCI key is opened and kept
                // only when it reports a GALBERA subkey, so the version is then read from the
                // parent.
                RegistryKey soft = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Bosch\VTX-VCI\GALBERA");
                if (soft == null)
                {
                    soft = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Bosch\VTX-VCI");
                    soft = soft.OpenSubKey("GALBERA") == null ? null : soft; 
                }
                if (soft == null)
                {
                    return;  //Don't install vci.
                }

                // A missing value leaves the string default, which cannot be cast to int; the
                // exception is swallowed below and the ini is not written.
                int softVersion = (int)soft.GetValue("PCSoftwareVersion", "");

                // Resolved against the current directory, so from C:\VDS\Start this is
                // C:\VDS\Middleware\vdsstart.ini.
                string middlewareIniPath = Path.GetFullPath(@"../Middleware/vdsstart.ini");
                string saveInfo = string.Empty;
                switch (softVersion)
                {
                    // Only this exact version value selects the ETAS DLL names and registry keys;
                    // every other value takes the default branch.
                    case 0x01045700:                      //Etas version
                        WritePrivateProfileStringW("ETAS", "PDUDll", "ETAS-VCI.dll", middlewareIniPath);
                        WritePrivateProfileStringW("ETAS", "PassThruDll", "ETAR0432.dll", middlewareIniPath);
                        WritePrivateProfileStringW("ETAS", "MDIMgrKey", @"SOFTWARE\ETAS\ETAS_VCI", middlewareIniPath);
                        WritePrivateProfileStringW("ETAS", "MDIMgrValueName", "MDIManager", middlewareIniPath);
                        WritePrivateProfileStringW("ETAS", "PCVersionKey", @"SOFTWARE\ETAS\ETAS_VCI", middlewareIniPath);
                        WritePrivateProfileStringW("ETAS", "PCVersionValueName", "PCSoftwareVersion", middlewareIniPath);
                        WritePrivateProfileStringW("ETAS", "PDUKey", @"SOFTWARE\ETAS\ETAS_VCI\PDU API Support", middlewareIniPath);
                        WritePrivateProfileStringW("ETAS", "PDUValueName", "FunctionLibrary", middlewareIniPath);
                        saveInfo = "The new configuration of Etas version: 1.4.87";
                        break;
                    // Still writes to the ETAS section, but only six entries, leaving any existing
                    // PDUKey and PDUValueName as they were.
                    default:                              //Vci version               
                        WritePrivateProfileStringW("ETAS", "PDUDll", "BVTX-VCI-PDU.dll", middlewareIniPath);
                        WritePrivateProfileStringW("ETAS", "PassThruDll", "BVTX4J32.dll", middlewareIniPath);
                        WritePrivateProfileStringW("ETAS", "MDIMgrKey", @"SOFTWARE\Bosch\VTX-VCI\GALBERA", middlewareIniPath);
                        WritePrivateProfileStringW("ETAS", "MDIMgrValueName", "MDIManager", middlewareIniPath);
                        WritePrivateProfileStringW("ETAS", "PCVersionKey", @"SOFTWARE\Bosch\VTX-VCI\GALBERA", middlewareIniPath);
                        WritePrivateProfileStringW("ETAS", "PCVersionValueName", "PCSoftwareVersion", middlewareIniPath);
                        saveInfo = "The new configuration of VCI version: 2.4.33.??";
                        break;
                }
            }
            catch (Exception)
            {}
        } 
     }
}
