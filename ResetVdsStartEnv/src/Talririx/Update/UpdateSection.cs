/*
 * Finds the newest update cabinet for the installed release, asks the user, extracts it and hands
 * the new sub-version folders to the updating dialog. CurrentReleaseFullVersion reads release and
 * sp from VersionInfo.xml under the root. DoUpdate validates them, gets matching cabinets from
 * getAvaliableUpdateFiles and shows DetectUpdate. It then extracts into a per-user AppData folder,
 * checks the layout with CheckUpdateFoldersAndFiles, passes one folder per missing sub-version to
 * Updating, and deletes the extraction.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Xml.Linq;
using System.IO;

namespace Talririx.Update
{
    public class UpdateSection
    {
        private string _rootFolder = null;

        public UpdateSection(string workshop)
        {
            _rootFolder = workshop;
        }

        public string CurrentReleaseFullVersion
        {
            get
            {
                string versionFile = _rootFolder + @"\VDSMMI\VersionInfo.xml";
                // A missing file, element or attribute throws here; DoUpdate does not catch it, so
                // from Program it ends in Main's message box.
                var doc = XDocument.Load(versionFile);
                string release = doc.Element("VersionInfo").Attribute("release").Value;
                string sp = doc.Element("VersionInfo").Attribute("sp").Value;

                return string.Format("{0}_{1}", release, sp);
            }
        }

        public void DoUpdate()
        {
            #region Detect next update-file
            // Get current version
            string[] currentVersion = CurrentReleaseFullVersion.Split('_');

            int main = 0;
            int sub = 0;
            // Both parts must be exactly three digits, e.g. "105_002" gives main 105 and sub 2;
            // anything else silently skips the update.
            if (!(currentVersion.Length == 2 && currentVersion[0].Length == 3 && currentVersion[1].Length == 3
                && int.TryParse(currentVersion[0], out main) && int.TryParse(currentVersion[1], out sub)))
            {
                // version info file error!
                return;
            }

            SortedList availableList = getAvaliableUpdateFiles(main, sub);
            if (availableList.Count == 0)
            {
                // no available update files!
                return;
            }

            // Called only once an update exists, and before the first form is created, which
            // SetCompatibleTextRenderingDefault requires.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // The list is keyed by sub-version, so the last entry is the highest. With current
            // 105_002 and files 105_003.cab, 105_005.cab and 106_001.cab, 105_005.cab is chosen
            // and offered as 105 and 005.
            string updateFile = availableList.GetByIndex(availableList.Count - 1).ToString();
            string fileName = Path.GetFileName(updateFile);
            string[] installVersions = new string[2] { fileName.Substring(0, 3), fileName.Substring(4, 3) };
            DetectUpdate form = new DetectUpdate(currentVersion, installVersions);
            form.ShowDialog();

            // Only an explicit cancel stops here; any other result goes on to install.
            if (form.UpdateResult == UpdateReqResult.eCancel)
            {
                // User Cancel
                return;
            }
            #endregion

            //extract update file
            string appdataFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            string extractPath = appdataFolderPath + @"\TalririxAnkor\GalberaVDS";
            // Emptied each run so that folders left by an earlier cabinet cannot pass the check
            // below.
            if (Directory.Exists(extractPath))
            {
                Directory.Delete(extractPath, true);
            }
            Directory.CreateDirectory(extractPath);
            CabLib.Extract cab = new CabLib.Extract();
            cab.SetDecryptionKey("");
            cab.ExtractFile(updateFile, extractPath);

            // On failure the extracted files stay until the next run clears them.
            if (!CheckUpdateFoldersAndFiles(updateFile, extractPath))
            {
                return;
            }

            // get the update folders list
            SortedList updates = new SortedList();

            int last = 0;
            string fn = Path.GetFileName(updateFile);
            int.TryParse(fn.Substring(4, 3), out last);

            // Only sub-versions after the installed one are queued, in ascending order; in the
            // example this gives 105_003, 105_004 and 105_005 under the extraction folder.
            for (int i = sub + 1; i <= last; i++)
            {
                updates.Add(i, extractPath + string.Format(@"\{0}_", currentVersion[0]) + i.ToString("D3"));
            }

            Updating uForm = new Updating(_rootFolder, updates, fn.Substring(0, 7));
            uForm.ShowDialog();

            if (Directory.Exists(extractPath))
            {
                Directory.Delete(extractPath, true);
            }
        }

        private bool CheckUpdateFoldersAndFiles(string newestUpdateFile, string extractPath)
        {
            string fileName = Path.GetFileName(newestUpdateFile);
            int last = int.Parse(fileName.Substring(4, 3));

            // Checks every folder from 001, not just the new ones, so the cabinet must hold the
            // full series. Substring(0, 4) keeps the underscore, giving names like 105_003.
            for (int i = 1; i <= last; i++)
            {
                string subVersionFolder = extractPath + "\\" + fileName.Substring(0, 4) + i.ToString("D3");
                if (!(Directory.Exists(subVersionFolder) && File.Exists(subVersionFolder + @"\Update.exe")
                    && Directory.Exists(subVersionFolder + @"\ACTI_DIAG_WORKSHOP")))
                {
                    MessageBox.Show("Detected invalid update files or folders, please check!");
                    return false;
                }
            }

            return true;
        }

        private SortedList getAvaliableUpdateFiles(int main, int sub)
        {
            SortedList sl = new SortedList();
            string vdsCenterPath = _rootFolder + @"\VDSCenter";
            // Creating the folder first keeps GetFiles from throwing when it is absent; nothing
            // changes if it already exists.
            Directory.CreateDirectory(vdsCenterPath);
            string[] fileNames = Directory.GetFiles(vdsCenterPath, @"???_???.cab");

            foreach (string fn in fileNames)
            {
                int updateMain = 0;
                int updateSub = 0;

                string pureFileName = Path.GetFileName(fn);
                if (!int.TryParse(pureFileName.Substring(0, 3), out updateMain) || !int.TryParse(pureFileName.Substring(4, 3), out updateSub))
                {
                    continue;
                }

                // name check
                if (main == updateMain)
                {
                    // Keeps only files of the same main release with a higher sub-version.
                    if (updateSub > sub)
                    {
                        sl.Add(updateSub, fn);
                    }
                }
            }
            return sl;
        }
    }
}
