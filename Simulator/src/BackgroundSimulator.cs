/*
 * Picks one of two script simulators by the files in the script folder, then passes every request
 * on to it. A folder with one *.ecu file selects BackgroundSimulatorVds, one with one *.xml file
 * selects BackgroundSimulatorSyrinex, and an empty folder makes the user pick a file, which is
 * copied in first. The choice and the last status are kept in the single shared instance.
 * CheckScriptFile has to succeed before GetResponse can be used, because until then no simulator
 * is chosen.
 */
using System;
using System.Windows.Forms;

namespace Simulator
{
    public class BackgroundSimulator
    {
        private static Form _mainForm = null;
        /// <summary>
        /// Setting the form also hands it to BackgroundSimulatorSyrinex, so dialogs from both
        /// simulators share one owner window.
        /// </summary>
        public static Form mainForm
        {
            get { return _mainForm; }
            set { _mainForm = value; BackgroundSimulatorSyrinex.mainForm = value; }
        }

        /// <summary>
        /// The folder is resolved from the application's startup folder: one level up, then
        /// Diagnostic\Simulation Script.
        /// </summary>
        private static string ScriptPath = Application.StartupPath + "\\..\\Diagnostic\\Simulation Script\\";
        private static bool IsVds = false;

        /// <summary>
        /// Once this holds SCRIPT_SUCCESS, CheckScriptFile returns at once, without looking at the
        /// folder again.
        /// </summary>
        private CheckScriptResult m_ScriptStatus;
        private static BackgroundSimulator backGroundSimulator = null;
        /// <summary>
        /// The instance is created on the first read and then reused, so the chosen simulator and
        /// status last for the life of the process.
        /// </summary>
        public static BackgroundSimulator Instance
        {
            get
            {
                if (backGroundSimulator == null)
                {
                    backGroundSimulator = new BackgroundSimulator();
                }
                return backGroundSimulator;
            }
        }


        /// <summary>
        /// Stays null until CheckScriptFile chooses a simulator; after that it is never replaced.
        /// </summary>
        private ISimulator simulator = null;

        /// <summary>
        /// The folder is created if it is missing and re-read afterwards. The method returns an
        /// error status when either extension has more than one file, or when the user cancels the
        /// dialog or the copy fails. Otherwise the chosen simulator runs its own check, and that
        /// result is stored and returned.
        /// </summary>
        public CheckScriptResult CheckScriptFile()
        {
            if (m_ScriptStatus != CheckScriptResult.SCRIPT_SUCCESS)
            {
                System.IO.DirectoryInfo dir = new System.IO.DirectoryInfo(BackgroundSimulator.ScriptPath);
                if (!dir.Exists)
                {
                    System.IO.Directory.CreateDirectory(BackgroundSimulator.ScriptPath);
                }
                dir = new System.IO.DirectoryInfo(BackgroundSimulator.ScriptPath);
                if (dir.Exists)
                {
                    // Each pass lists the folder again, so a file copied in by the dialog is found
                    // on the next pass and chosen there. The loop is left only when a simulator is
                    // set or through a return.
                    while (simulator == null)
                    {
                        System.IO.FileInfo[] fileInfos = dir.GetFiles("*.ecu");
                        System.IO.FileInfo[] syrinexFInfos = dir.GetFiles("*.xml");

                        if (fileInfos.Length > 1)
                        {
                            System.Windows.Forms.MessageBox.Show("有多个仿真文件(*.ecu)！", "仿真脚本提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            m_ScriptStatus = CheckScriptResult.SCRIPT_TOO_MANY;
                            return m_ScriptStatus;
                        }
                        if (syrinexFInfos.Length > 1)
                        {
                            System.Windows.Forms.MessageBox.Show("有多个仿真文件(*.xml)！", "仿真脚本提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            m_ScriptStatus = CheckScriptResult.SCRIPT_TOO_MANY;
                            return m_ScriptStatus;
                        }
                        // The .ecu test comes first. With one .ecu and one .xml file present, the
                        // VDS simulator is chosen.
                        if (fileInfos.Length == 1)
                        {
                            IsVds = true;
                            simulator = BackgroundSimulatorVds.Instance;
                        }
                        else if (syrinexFInfos.Length == 1)
                        {
                            IsVds = false;
                            simulator = BackgroundSimulatorSyrinex.Instance;
                        }
                        else
                        {
                            // The folder holds no script of either kind, so the user is asked for
                            // one.
                            OpenFileDialog scriptFileDialog = new OpenFileDialog();
                            scriptFileDialog.Title = "选择仿真文件";
                            scriptFileDialog.Filter = "AFS仿真文件|*.xml|VDS仿真文件|*.ecu";
                            if (scriptFileDialog.ShowDialog(mainForm) == DialogResult.OK && !string.IsNullOrEmpty(scriptFileDialog.FileName) &&
                                System.IO.File.Exists(scriptFileDialog.FileName.Trim()))
                            {
                                try
                                {
                                    System.IO.FileInfo fileInfo = new System.IO.FileInfo(scriptFileDialog.FileName.Trim());
                                    // File.Copy is called without overwrite, so an existing file
                                    // of the same name makes it throw. The catch below then
                                    // reports SCRIPT_NOT_EXIST.
                                    System.IO.File.Copy(scriptFileDialog.FileName, BackgroundSimulator.ScriptPath + fileInfo.Name);
                                    scriptFileDialog.Dispose();
                                }
                                catch (Exception err)
                                {
                                    m_ScriptStatus = CheckScriptResult.SCRIPT_NOT_EXIST;
                                    System.Windows.Forms.MessageBox.Show("复制仿真文件失败");
                                    System.Windows.Forms.MessageBox.Show(err.StackTrace);
                                    return m_ScriptStatus;
                                }
                            }
                            else
                            {
                                scriptFileDialog.Dispose();
                                // SCRIPT_ERR is returned here but not stored, so m_ScriptStatus
                                // keeps its earlier value.
                                return CheckScriptResult.SCRIPT_ERR;
                            }
                        }
                    }
                    m_ScriptStatus = simulator.CheckScriptFile();
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(BackgroundSimulator.ScriptPath + " 仿真文件目录不存在！", "仿真脚本提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    m_ScriptStatus = CheckScriptResult.SCRIPT_NOT_EXIST;
                    return m_ScriptStatus;
                }
            }

            return m_ScriptStatus;
        }

        /// <summary>
        /// Needs a simulator chosen by CheckScriptFile first. The field is null before that.
        /// </summary>
        public string GetResponse(string family, string ecu, string cmd)
        {
            return simulator.GetResponse(family, ecu, cmd);
        }

        /// <summary>
        /// The request of the script's entry named nom for this family and ecu; null when the
        /// script has none, or is not a VDS script (whose entries have no names).
        /// </summary>
        public string GetQuestion(string family, string ecu, string nom)
        {
            BackgroundSimulatorVds vds = simulator as BackgroundSimulatorVds;
            return vds == null ? null : vds.GetQuestion(family, ecu, nom);
        }
    }
}
