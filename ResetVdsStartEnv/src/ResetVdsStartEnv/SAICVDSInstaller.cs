/*
 * Setup custom action that stops the Firebird service, and on commit copies fonts, runs the
 * Firebird install batch file and registers the product. On uninstall it removes the registry
 * entries and the install folder. The constructor stops the service first, so every install action
 * starts with it stopped. Commit derives the install folder from the target parameter and stores
 * it in toDir, which startService and Uninstall read. Commit and Uninstall catch and discard all
 * exceptions from their work.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using System.ServiceProcess;
using System.Configuration.Install;
using VDS.Utils;
using LauncherCommon;


using System.ComponentModel;
using System.Diagnostics;

namespace ResetVdsStartEnv
{
    [RunInstaller(true)]
    public class SAICVDSInstaller : Installer
    {
        /// <summary>
        /// Set only in Commit; when Uninstall runs on an instance where Commit has not run, this is
        /// null and DeleteFolder removes nothing.
        /// </summary>
        private string toDir;
        private string closeDir;

        public SAICVDSInstaller()
        {
            closeService();
            InitializeComponent();
        }
        public override void Install(IDictionary stateSaver)
        {
            base.Install(stateSaver);
        }
        public override void Commit(IDictionary stateSaver)
        {
            base.Commit(stateSaver);
            try
            {
                string targetDir = Context.Parameters["target"];
                // Strips the first and last characters and then any trailing backslash, e.g.
                // "C:\VDS\" with its quotes gives C:\VDS and toDir C:\VDS\ACTI_DIAG_WORKSHOPVDS2.
                // A missing or too short parameter throws, and the catch drops the rest of Commit.
                targetDir = targetDir.Substring(1, targetDir.Length - 2);
                string suffix ="";
                suffix = targetDir.Substring(targetDir.Length - 1, 1);
                if (suffix == "\\")
                {
                    targetDir = targetDir.Substring(0, targetDir.Length - 1);
                }         
                closeDir = targetDir;
                toDir = targetDir+"\\ACTI_DIAG_WORKSHOPVDS2";
                //////////////////////////////////////////////////////////////////////////
                // Copy the free-font to system fonts folder.
                DirFileOperation.CopyFiles(toDir + @"\Common\Fonts\", @"C:\WINDOWS\Fonts");
                //////////////////////////////////////////////////////////////////////////

                startService();
                // Can run while the batch file started just above is still executing, since
                // startService does not wait for it.
                InstallShell.RegProduct(toDir);
            }
            catch (Exception){ }
        }

        public override void Uninstall(IDictionary savedState)
        {
            try
            {
                // The service is stopped before the base uninstall and the registry cleanup; any
                // exception silently skips the remaining steps.
                closeService();
                base.Uninstall(savedState);
                InstallShell.UninstallVDSReg();
                DirFileOperation.DeleteFolder(toDir);
            }
            catch (Exception)
            {

            }
            finally
            {
            }
        }

        #region Handle with ini file.

        #region Private protected method.

        //////////////////////////////////////////////////////////////////////////
        private void startService()
        {
            // The working directory is the Firebird bin folder; Start returns without waiting for
            // the batch file to finish.
            string serviceDir = toDir + @"\Common\Firebird\bin\";
            string serviceBat = serviceDir + @"install_super.bat";

            Process p = new Process();
            p.StartInfo.FileName = serviceBat;
            p.StartInfo.WorkingDirectory = serviceDir;
            p.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            p.StartInfo.UseShellExecute = false;
            p.StartInfo.RedirectStandardOutput = false;
            p.StartInfo.RedirectStandardInput = false;
            p.Start();
        }
        //////////////////////////////////////////////////////////////////////////
        private void closeService()
        {
            try
            {
                // Requests a stop only when the service is neither stopped nor stopping. Stop does
                // not wait for the Stopped state, and a missing service throws on Status, which is
                // ignored.
                ServiceController service = new ServiceController("Firebird Server - DefaultInstance");
                if (!service.Status.Equals(ServiceControllerStatus.Stopped) &&
                    !service.Status.Equals(ServiceControllerStatus.StopPending))
                {
                    service.Stop();
                }
                service.Refresh();
            }
            catch (Exception)
            {
            }
            finally
            {
            }
        }

        #endregion Private protected method.        
        #endregion Handle with ini file.

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on explicit disposal, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
        }

        #endregion
        #region The component designer genrated code. 
        private IContainer components = null;

        #endregion
    }
}
